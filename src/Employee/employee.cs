/*
 * Holds one employee's profile and runs lookups and password updates against the
 * Melvovex_TalbeTra_Employee table through ADOHelper, with SQL built by string concatenation.
 * Login fills the public fields from the matching row and returns the employee id. The getters
 * only return meaningful values after Login, or after the constructor for EmployeeCode alone.
 * SqlText doubles single quotes in every string value placed inside quotes. getint and getstring
 * take an int id, so that id is concatenated unquoted. The private Sql field is written and read
 * only by Login.
 */
using System.Data;
using System;
using System.Data.OleDb;
using WebHelp;

namespace Employee
{
	public class Employee
	{
		public string EmployeeCode;
		public string Name;
		public string RightCode;
		public string RoleCode;
		public string Department;
		public string Css;
		public int PageSizeB;
		public int PageSizeS;
        public string NavType;
		public int WelcType;
		private string Sql;

		public string GetEmployeeCode()
		{
			return EmployeeCode;
		}
		public string GetEmployeeCss()
		{
			return Css;
		}
		public int GetEmployeePageSizeB()
		{
			return PageSizeB;
		}
		public int GetEmployeePageSizeS()
		{
			return PageSizeS;
		}
		public string GetEmployeeNavType()
		{
			return NavType;
		}
		public int GetWelcType()
		{
			return WelcType;
		}
		public string GetRoleCode()
		{
			return RoleCode;
		}
		public Employee()
		{
		}
		public Employee(string EmployeeCode)
		{
			this.EmployeeCode=EmployeeCode;
		}

		/// <summary>
		/// Doubles each single quote so the value can sit inside a '...' literal, for example
		/// O'Brien becomes O''Brien; null becomes an empty string.
		/// </summary>
		private static string SqlText(string value)
		{
			return value==null ? "" : value.Replace("'","''");
		}

		/// <summary>
		/// Returns -1 without querying when a quote or equals sign appears after the first
		/// character of either argument. It returns 0 when the matched row has an empty RightCode
		/// or no row matched. Otherwise it returns EmployeeCode parsed as an int.
		/// </summary>
		public int Login(string strUserName, string strPassWord)
		{	
			//防止sql注入
			if(strUserName.IndexOf("'")>0|strPassWord.IndexOf("'")>0|strUserName.IndexOf("=")>0|strPassWord.IndexOf("=")>0)
				return -1;

			//取出密码
			Sql="SELECT * FROM Melvovex_TalbeTra_Employee WHERE DeleteFlag='N' AND Melvovex_TalbeTra_Name='"+SqlText(strUserName)+"' AND PassWord='"+SqlText(strPassWord)+"'";
			ADOHelper ADOH=new ADOHelper();
			OleDbDataReader OleDbDR=ADOH.ExecuteRead(Sql);
            // If several rows match, the fields keep the last row's values. If none match, they
            // keep whatever they held before the call.
            while (OleDbDR.Read())
			{
				RoleCode=OleDbDR["RoleCode"].ToString();
				EmployeeCode=OleDbDR["Melvovex_TalbeTra_Id"].ToString();
				Name=OleDbDR["Melvovex_TalbeTra_Name"].ToString();
				Department=OleDbDR["Melvovex_TalbeTra_Department"].ToString();
				Css=OleDbDR["Css"].ToString();
				PageSizeB=Convert.ToInt32(OleDbDR["PageSizeB"].ToString());
				PageSizeS=Convert.ToInt32(OleDbDR["PageSizeS"].ToString());
                NavType=OleDbDR["NavType"].ToString();
				// An empty rightnumber column becomes 0 rather than reaching Convert.ToInt32,
				// which would throw on "".
				WelcType=(OleDbDR["rightnumber"].ToString()=="")?0:Convert.ToInt32(OleDbDR["rightnumber"].ToString());
				RightCode=OleDbDR["RightCode"].ToString();
			}
			OleDbDR.Close();
			ADOH.DisposeD();
			//判断是否有权限访问
			if(RightCode==""|RightCode==null)
				return 0;
			else
				return int.Parse(EmployeeCode);
		  
		}
      //取得字段
		public static int getint(string str,int id)
		{
			// Loads the whole row for the id and converts column str to int. A missing row, an
			// unknown column or a non-numeric value is rethrown as a new Exception that wraps the
			// cause.
			string sqlexc;
			sqlexc="SELECT * FROM Melvovex_TalbeTra_Employee WHERE Melvovex_TalbeTra_id="+id+"";

			try
			{
				DataSet cDataSet=new DataSet();
				ADOHelper MyAh=new ADOHelper();
				cDataSet=MyAh.ExecuteGet(sqlexc);
				MyAh.DisposeD();
				return System.Convert.ToInt32(cDataSet.Tables[0].Rows[0][str]);
			}
			catch(Exception ex)
			{
				throw new Exception("错误",ex);
			}
		
		
		}
		//取得字段
		public static string getstring(string str,int id)
		{
			// Same lookup as getint, but returns the column's text. A DBNull value yields an empty
			// string.
			string sqlexc;
			sqlexc="SELECT * FROM Melvovex_TalbeTra_Employee WHERE Melvovex_TalbeTra_id="+id+"";

			try
			{
				DataSet cDataSet=new DataSet();
				ADOHelper MyAh=new ADOHelper();
				cDataSet=MyAh.ExecuteGet(sqlexc);
				MyAh.DisposeD();
				return cDataSet.Tables[0].Rows[0][str].ToString();
			}
			catch(Exception ex)
			{
				throw new Exception("错误",ex);
			}
		
		
		}



		/// <summary>
		/// The update only changes a row when both the id and the old password match. The returned
		/// message is a constant and does not reflect how many rows changed.
		/// </summary>
		public string EmployeePassWordChange(string strEmployeeCode,string strOldPassWord,string strNewPassWord)
		{   
			string sql = "UPDATE Melvovex_TalbeTra_Employee SET Password='"+SqlText(strNewPassWord)
				+"' WHERE Melvovex_TalbeTra_Id='"+SqlText(strEmployeeCode)
				+"' AND Password='"+SqlText(strOldPassWord)+"'"; 
			ADOHelper ADOH=new ADOHelper();
			ADOH.ExecuteUpdate(sql);
			return ("您已成功更改了信息！");
		}
		public bool CanLogin(string RightCode)
		{
			// int.Parse throws on null or non-numeric text; any positive number returns true.
			if(int.Parse(RightCode)>0)
				return true;
			else
				return false;
		}
		public  string ChangePassword(string EmployeeCode,string OldPassword,string Newpassword)
		{
			string sql = "UPDATE Melvovex_TalbeTra_Employee SET Password='"+SqlText(Newpassword)
				+"' WHERE Password='"+SqlText(OldPassword)
				+"' and Melvovex_TalbeTra_Id='"+SqlText(EmployeeCode)+"'"
				; 
			ADOHelper ADOH=new ADOHelper();
			ADOH.ExecuteUpdate(sql);
			// Returns the SQL text that was executed rather than a status.
			return sql;
			
		}
		
	}
}
