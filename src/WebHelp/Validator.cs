/*
 * Checks string input against the kinds in CheckType and reports a user-facing message through an
 * out parameter. The three-argument overload forwards to the main overload with an empty second
 * value. The main overload handles IsNotEmpty first and lets empty or null input pass every other
 * kind. It then rejects bad values through parse exceptions or explicit character tests.
 * ValidateList runs the main overload over a list of ValidateInfo items and gathers only the
 * failures into a DataTable of caption, value and message.
 */
namespace WebHelp
{
	using System;
	using System.Data;
	using System.Collections;
	//***************************************************************************
	//类名：Validator
	//描述：值类型验证类
	public class Validator
	{
		/// <summary>
		/// 构造方法.
		/// </summary>
		public Validator()
		{}

		/// <summary>
		/// 验证一个指定的值的类型.
		/// </summary>
		/// <param name="FirstValue">指定的值</param>
		/// <param name="checkType">类型枚举</param>
		/// <param name="PromptMessage">验证的出错信息.</param>
		/// <returns>如果通过验证返回True,否则返回False.</returns>
		public static bool CheckValueType(string FirstValue, CheckType checkType, out string PromptMessage)
		{
			// With an empty second value, the two comparison kinds fail while parsing and return
			// false with an empty message.
			return CheckValueType(FirstValue,"",checkType,out PromptMessage);
		}

		
		/// <summary>
		///  验证一个指定的值的类型.
		/// </summary>
		/// <param name="FirstValue">指定的值</param>
		/// <param name="SecondValue">被比对的值.</param>
		/// <param name="checkType">类型枚举</param>
		/// <param name="PromptMessage">验证的出错信息.</param>
		/// <returns>如果通过验证返回True,否则返回False.</returns>
		public static bool CheckValueType(string FirstValue,string SecondValue, CheckType checkType, out string PromptMessage)
		{
			bool YesOrNo = false;
			PromptMessage = string.Empty;

			//首先验证是否为**不能为空值**类型
			if(checkType == CheckType.IsNotEmpty)
			{
				// Whitespace-only input such as three spaces counts as empty here.
				if(FirstValue == null || FirstValue.Trim() == string.Empty)
				{
					PromptMessage = "示例软件(demo.example)提醒您：该值不能为空值!";
					return false;
				}
				else
					return true;
			}
			else
			{
				// Null or empty input passes every other kind, so optional fields are only checked
				// when filled in. Whitespace-only input still goes on to the checks below.
				if(FirstValue == string.Empty || FirstValue == null)
                    return true;
			}

			
			// The parse-only cases discard the parsed value. A parse failure throws into the catch
			// below, which picks the message.
			try
			{
				switch(checkType)
				{
					case CheckType.IsDecimal:
						decimal.Parse(FirstValue);
						break;
						#region
					case CheckType.IsInt:
						int.Parse(FirstValue);
						break;
					case CheckType.IsDate:
						DateTime.Parse(FirstValue);
						break;
					case CheckType.IsBool:
						bool.Parse(FirstValue);
						break;
					case CheckType.IsTelOrFax:
						char[] ch = FirstValue.ToCharArray();
						for(int i = 0;i < ch.Length; i++)
						{
							char CharTemp = ch[i];
							// Allowed characters are digits, whitespace, parentheses and hyphen:
							// "(020) 1234-5678" passes, while "020-1234x" fails at the x.
							YesOrNo = char.IsDigit(CharTemp) || char.IsWhiteSpace(CharTemp) || CharTemp == '(' || CharTemp == ')' || CharTemp == '-';
							if(!YesOrNo)
							{
								PromptMessage = "示例软件(demo.example)提醒您：请输入正确的电话或传真号,如:020-12345678";
								return false;
							}
						}
						break;
					case CheckType.IsEMail:
						// Both '@' and '.' must appear after the first character, in either order,
						// so "a.b@c" passes and "@x.com" fails.
						YesOrNo = FirstValue.IndexOf("@") > 0;
						YesOrNo &= FirstValue.IndexOf(".") > 0;
						if(YesOrNo == false)
						{
							PromptMessage = "示例软件(demo.example)提醒您：请输入正确的E-Mail,如:name@mail.example";
							return false;
						}
						break;
					case CheckType.IsPostCode:
						// Non-numeric text throws and is reported by the catch. Numeric text must
						// then be exactly six characters, so "51000" fails on length.
						int.Parse(FirstValue);
						if(FirstValue.Length != 6)
						{
							PromptMessage = "示例软件(demo.example)提醒您：请输入正确的邮政编码,如:510001";
							return false;
						}
						break;
					case CheckType.IsCampareDecimal://**大于**判断
						decimal decTemp1 = decimal.Parse(FirstValue);
						decimal decTemp2 = decimal.Parse(SecondValue);
						// Only a strictly greater first value fails and equal values pass; for
						// example, 5 against 3 fails with both numbers in the message.
						if(decTemp1 > decTemp2)
						{
							PromptMessage = "“" + decTemp1 + "”不能大于“" + decTemp2 + "”！";
							return false;
						}
						break;
					case CheckType.IsCampareDate://**大于**判断
						DateTime DateTemp1 = DateTime.Parse(FirstValue);
						DateTime DateTemp2 = DateTime.Parse(SecondValue);
						// Days counts whole days only, so a first value 23 hours later gives 0 and
						// passes, while one 24 hours later gives 1 and fails.
						TimeSpan tsTemp = DateTemp1.Subtract(DateTemp2);
						//如果天数的长度大于0,就表示第一个日月大于第二个日月
						if(tsTemp.Days > 0)
						{
							PromptMessage = "“" + DateTemp1.Date.ToShortDateString() + "”不能大于“" + DateTemp2.Date.ToShortDateString() +"”！";
							return false;
						}
						break;
						#endregion
					case CheckType.HasNotDoc:
						char[] chs = FirstValue.ToCharArray();
						for(int i = 0;i < chs.Length; i++)
						{
							char Charstemp = chs[i];
							if(Charstemp == '\'')
							{
								PromptMessage = "该值中不能包含“'”值！";
								return false;
							}
						}	
						break;
					default:
						break;
				}
				return true;
			}
			catch
			{
				// The comparison kinds have no case here, so a parse failure in either of their
				// values returns false with an empty message.
				switch(checkType)
				{
					case CheckType.IsDecimal:
						PromptMessage = "示例软件(demo.example)提醒您：请输入正确的小数值！";
						break;
					case CheckType.IsInt:
						PromptMessage = "示例软件(demo.example)提醒您：请输入正确的整数值！";
						break;
					case CheckType.IsDate:
						PromptMessage = "示例软件(demo.example)提醒您：请输入正确的日期,如:2003-3-23";
						break;
					case CheckType.IsBool:
						PromptMessage = "示例软件(demo.example)提醒您：请输入正确的布尔值,如:False或True";
						break;
					case CheckType.IsNotEmpty:
						PromptMessage = "示例软件(demo.example)提醒您：请输入不为空的值！";
						break;
					case CheckType.IsPostCode:
						PromptMessage = "示例软件(demo.example)提醒您：请输入正确的邮政编码,如:510001";
						break;
					default:
						break;
				}
				return false;
			}
		}
		//验证表单匹配
		/// <summary>
		/// 通过集合来验证错误,并返回错误消息集合DataTable.
		/// </summary>
		/// <param name="ValidateList">集合ArrayList.</param>
		/// <returns>返回错误消息集合DataTable.</returns>
		public static DataTable ValidateList(ArrayList ValidateList)
		{
			//建立一个结构
			DataTable dt = new DataTable("Validate");
			DataColumnCollection dcCollection = dt.Columns;
			dcCollection.Add("MainCaption",System.Type.GetType("System.String"));
			dcCollection.Add("Value",System.Type.GetType("System.String"));
			dcCollection.Add("ValidateMessage",System.Type.GetType("System.String"));

			for(int i = 0;i < ValidateList.Count;i++)
			{
				// Each item is unboxed to ValidateInfo, and any other element type throws
				// InvalidCastException.
				ValidateInfo validate = (ValidateInfo)ValidateList[i];
				string PromptMessage;
				bool status = CheckValueType(validate.ValidateFirstValue,validate.ValidateSecendValue,validate.checkType,out PromptMessage);
				
				// Only failures become rows, in list order. MainCaption holds the item's own
				// caption, and ValidateMessage holds the message from the check.
				if(!status)
				{
					DataRow drHasNot = dt.NewRow();
					drHasNot["MainCaption"] = validate.PromptMessage;   
					drHasNot["Value"] = validate.ValidateFirstValue;
					drHasNot["ValidateMessage"] = PromptMessage;
					dt.Rows.Add(drHasNot);
				}
			}
			
			return dt;
		}
	}
}
