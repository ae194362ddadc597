/*
 * Names the checks Validator.CheckValueType understands and bundles one check's caption, value,
 * optional second value and kind for Validator.ValidateList.
 */
namespace WebHelp
{
	/// <summary>
	/// 验证的类型
	/// </summary>
	public enum  CheckType
	{
		IsDecimal,
		IsInt,
		IsDate,
		IsBool,
		IsTelOrFax,
		IsEMail,
		IsNotEmpty,
		IsPostCode,
		/// <summary>
		/// Both comparison kinds fail when the first value is greater than ValidateSecendValue.
		/// </summary>
		IsCampareDecimal,
		IsCampareDate,
		HasNotDoc
	}
	
	/// <summary>
	/// 验证的消息
	/// </summary>
	public struct ValidateInfo
	{
		/// <summary>
		/// 提示信息
		/// </summary>
		public string PromptMessage;

		/// <summary>
		/// 要验证的值
		/// </summary>
		public string ValidateFirstValue;
		
		/// <summary>
		/// 比对时的第2个值
		/// </summary>
		public string ValidateSecendValue;
		
		/// <summary>
		/// 验证类型
		/// </summary>
		public CheckType checkType;

		public ValidateInfo(string PromptMessage,string ValidateFirstValue,string ValidateSecendValue,CheckType checkType)
		{
			this.PromptMessage = PromptMessage;
			this.ValidateFirstValue = ValidateFirstValue;
			this.ValidateSecendValue = ValidateSecendValue;
			this.checkType = checkType;
		}
					
		/// <summary>
		/// Used for single-value checks; the empty second value is read only by the two comparison
		/// kinds.
		/// </summary>
		public ValidateInfo(string PromptMessage,string ValidateFirstValue,CheckType checkType):this(PromptMessage,ValidateFirstValue,"",checkType)
		{}		
	}
	
}
