/*
 * Static helpers shared by the pages: writing a log row, looking up a client or config name by id
 * with a fixed fallback text, and formatting a number with a currency symbol. Each database call
 * builds its SQL text and runs it through a new ADOHelper.
 */
namespace VelsaTor.Include
{
	using System;
	using System.Web;
	using System.Data.OleDb;
	using WebHelp;

	/// <summary>
	/// Include 的摘要说明。
	/// 所有类的公共类
	/// </summary>
	public class Include
	{
		private static string SqlText(string value)
		{
			// Null becomes an empty string and single quotes are doubled, for use inside quoted
			// SQL literals.
			return value==null?"":value.Replace("'","''");
		}

		/*********************************************************
		 *写日誌
		 ********************************************************
		 */
		public static void LogDo(string Melvovex_TalbeTra_Name,string Melvovex_TalbeTra_Type,string Melvovex_TalbeTra_Department,string Melvovex_TalbeTra_Info)
		{
			// The time column gets DateTime.Now in the server culture's default format.
			string SQLstring="INSERT INTO Melvovex_TalbeTra_LogDo (Melvovex_TalbeTra_Name,Melvovex_TalbeTra_Time,Melvovex_TalbeTra_Type,Melvovex_TalbeTra_Department,Melvovex_TalbeTra_Info) VALUES ('"+SqlText(Melvovex_TalbeTra_Name)+"','"+DateTime.Now.ToString()+"','"+SqlText(Melvovex_TalbeTra_Type)+"','"+SqlText(Melvovex_TalbeTra_Department)+"','"+SqlText(Melvovex_TalbeTra_Info)+"')";
			ADOHelper ad=new ADOHelper();
			ad.ExecuteUpdate(SQLstring);
		}
		/*********************************************************
		 *读取客户名称
		 ********************************************************
		 */
		public static string getclientname(int id)
		{
			string getstr="";
			getstr="select Melvovex_TalbeTra_name from  [Melvovex_TalbeTra_Client] where Melvovex_TalbeTra_Id="+id+"";
			ADOHelper ad=null;
			// The using block closes the reader, and finally calls DisposeD even after a return.
			// An error is traced and the fallback text returned, the same result as for an unknown
			// id.
			try
			{
				ad=new ADOHelper();
				using(OleDbDataReader read =ad.ExecuteRead(getstr))

				if(read.Read())
				{  return read["Melvovex_TalbeTra_name"].ToString();}
				else
					return "未知";
			}
			catch(Exception Err)
			{
				HttpContext.Current.Trace.Warn("Error  - "+Err.Message+"\n"+Err.StackTrace );
				return "未知";
			}
			finally
			{
				if(ad!=null) ad.DisposeD();
			}
		}


		/*********************************************************
		 *读取配置名称
		 ********************************************************
		 */
		public static string getPtypename(int id)
		{
			string getstr="";
			getstr="select Melvovex_TalbeTra_Name from  [Melvovex_TalbeTra_Config] where Melvovex_TalbeTra_Id="+id+"";
			ADOHelper ad=null;
			try
			{
				ad=new ADOHelper();
				// Selects Melvovex_TalbeTra_Name but reads Melvovex_TalbeTra_name; OleDbDataReader
				// falls back to a case-insensitive column match.
				using(OleDbDataReader read =ad.ExecuteRead(getstr))

				if(read.Read())
				{  return read["Melvovex_TalbeTra_name"].ToString();}
				else
					return "未知";
			}
			catch(Exception Err)
			{
				HttpContext.Current.Trace.Warn("Error  - "+Err.Message+"\n"+Err.StackTrace );
				return "未知";
			}
			finally
			{
				if(ad!=null) ad.DisposeD();
			}
		}

		/*********************************************************
		 * 
		 *格式化币种
		 
		 **********************************************************
		 */

		public static string FormatCurrencyValue(string location,double number,bool bPosNeg ) 
		{	
			string ret_str=""; 
			string unit_str="";
			
			if(location=="us")
				unit_str="$";
			else if(location=="ca")
				unit_str="C $";
				else if(location=="cn")
					unit_str="RMB ￥";
			
			// The format string has three sections: positive, negative in parentheses without a
			// minus sign, and zero. For us, -1234.5 gives ($1,234.50) and 0 gives $0.00. An
			// unknown location leaves no symbol, so -1234.5 gives (1,234.50).
			ret_str = number.ToString(unit_str+"##,##0.00;("+unit_str+"##,##0.00);"+unit_str+"##,##0.00" ); 

			return ret_str; 
		}

	}
}
