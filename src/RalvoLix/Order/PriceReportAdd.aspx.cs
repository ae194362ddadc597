/*
 * Lets an employee create a price report record. Page_Load turns away users whose permission value
 * is below 2 and, on first display, fills the form with a new report number, the session's name
 * and department, and the current time. Makeid builds that number from today's date plus a
 * three-digit counter that continues the newest stored number. Button3 takes a fresh number,
 * inserts the row and redirects to PriceReportAdd1.aspx with every field in the query string.
 * Button2 transfers to that same page without saving, and Button1 returns to PriceReport.aspx.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using WebHelp;

namespace RalvoLix.Order
{
	public class PriceReportAdd : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.Label Label2;
		/// <summary>
		/// Holds the report number from Makeid, shaped as "Bj" plus a year, month, day and
		/// three-digit counter; Button3 overwrites it before saving.
		/// </summary>
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Id;
		protected System.Web.UI.WebControls.Label Label3;
		protected System.Web.UI.WebControls.Label Label4;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Employee;
		protected System.Web.UI.WebControls.Label Label5;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Department;
		protected System.Web.UI.WebControls.Label Label6;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Time;
		protected System.Web.UI.WebControls.Label Label7;
		protected System.Web.UI.WebControls.Label Msg;
		protected System.Web.UI.WebControls.Button Button3;
		protected System.Web.UI.WebControls.CheckBox Melvovex_TalbeTra_IsPublic;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Clientid;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Client;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Info;
		protected System.Web.UI.WebControls.Button Button2;

	
		/// <summary>
		/// The check runs on every request, postbacks included; Response.End stops the page after
		/// the alert script is written, so nothing below runs for a user without permission.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			if (Employee.Employee.getint("e1",System.Convert.ToInt32(Session["EmployeeCode"]))<2)
			{
				string s="<Script language=javascript>";
				s+=" alert('很抱歉，您没有访问这个页面的权限。');";
				s+="</script>";
				Response.Write(s);
				Response.End();
			}
			// Filling only on the first request keeps user edits across postbacks; Session["Name"]
			// and Session["Department"] must be set or ToString throws.
			if(!IsPostBack)
			{
				Melvovex_TalbeTra_Id.Text=Makeid();
				Melvovex_TalbeTra_Employee.Text=Session["Name"].ToString();
				Melvovex_TalbeTra_Department.Text=Session["Department"].ToString();
				Melvovex_TalbeTra_Time.Text=System.DateTime.Now.ToString();
			}
		}

		#region Web 窗体设计器生成的代码
		/// <summary>
		/// Handlers are attached here so the Load and button events are wired before the page
		/// raises them.
		/// </summary>
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.Button1.Click += new System.EventHandler(this.Button1_Click);
			this.Button2.Click += new System.EventHandler(this.Button2_Click);
			this.Button3.Click += new System.EventHandler(this.Button3_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		/// <summary>
		/// Doubles each single quote so the value can sit inside a quoted SQL string literal; null
		/// passes through unchanged.
		/// </summary>
		private static string SqlText(string value)
		{
			return value == null ? null : value.Replace("'", "''");
		}

		/// <summary>
		/// Moves to PriceReportAdd1.aspx without inserting anything; each field is URL-encoded, and
		/// the checkbox travels as Y or N.
		/// </summary>
		private void Button2_Click(object sender, System.EventArgs e)
		{
			string url;
			url="PriceReportAdd1.aspx?Melvovex_TalbeTra_Id="+Server.UrlEncode(Melvovex_TalbeTra_Id.Text)+"&Melvovex_TalbeTra_Client="+Server.UrlEncode(Melvovex_TalbeTra_Client.Text)+"&Melvovex_TalbeTra_Clientid="+Server.UrlEncode(Melvovex_TalbeTra_Clientid.Text)+"&";
			url=url + "Melvovex_TalbeTra_Employee=" + Server.UrlEncode(Melvovex_TalbeTra_Employee.Text) + "&Melvovex_TalbeTra_Department=" + Server.UrlEncode(Melvovex_TalbeTra_Department.Text) +"&";
			url=url + "Melvovex_TalbeTra_Time=" + Server.UrlEncode(Melvovex_TalbeTra_Time.Text)+ "&Melvovex_TalbeTra_Info=" + Server.UrlEncode(Melvovex_TalbeTra_Info.Text) +"&";
			url=url+ "Melvovex_TalbeTra_IsPublic=";
			if(Melvovex_TalbeTra_IsPublic.Checked)
				url =url +"Y";
			else
				url =url +"N";
			Server.Transfer(url);
		}

		/// <summary>
		/// Returns to the report list; the form is not saved.
		/// </summary>
		private void Button1_Click(object sender, System.EventArgs e)
		{
			Response.Redirect("PriceReport.aspx");
		}

		/// <summary>
		/// The newest row by the id column supplies the last number; its characters from index 2
		/// give a four-digit year, two-digit month, two-digit day, and from index 10 a three-digit
		/// counter.
		/// </summary>
		private string Makeid()
		{
			string SqlString="select top 1 Melvovex_TalbeTra_Id from  [Melvovex_TalbeTra_PriceReport] order by id desc ";
			ADOHelper objADOHelper=new ADOHelper();
			System.Data.OleDb.OleDbDataReader objDataread=objADOHelper.ExecuteRead(SqlString);
			string nowYear=System.DateTime.Now.Year.ToString();
			// Month and day are zero-padded to two digits so every number has the same fixed
			// positions that the Substring calls read back.
			string nowMonth="";
			if(System.DateTime.Now.Month>9)
				nowMonth=System.DateTime.Now.Month.ToString();
			else
				nowMonth="0"+System.DateTime.Now.Month.ToString();
			string nowDay="";
			if(System.DateTime.Now.Day>9)
				nowDay=System.DateTime.Now.Day.ToString();
			else
				nowDay="0"+System.DateTime.Now.Day.ToString();
			try
			{
			if(objDataread.Read())
			{
				string j=objDataread["Melvovex_TalbeTra_Id"].ToString();
				string year=j.Substring(2,4);
				string month=j.Substring(6,2);
				string day=j.Substring(8,2);
				int num=System.Convert.ToInt32(j.Substring(10,3));
				// Only a stored number from today continues the sequence; any other date, or an
				// empty table, starts again at 001.
				if(System.Convert.ToInt32(System.DateTime.Now.Year)==System.Convert.ToInt32(year) && System.Convert.ToInt32(System.DateTime.Now.Month)==System.Convert.ToInt32(month) && System.Convert.ToInt32(System.DateTime.Now.Day)==System.Convert.ToInt32(day))
				{
					num=num+1;
					// Pads the counter to three digits, for example a stored 009 becomes 10 and
					// then "010", and 1 becomes "001".
					string ssu="";
					if(num>9 && num<100)
						ssu="0"+num.ToString();
					else if(num>99 && num<1000)
						ssu =num.ToString();
					else
						ssu="00"+num.ToString();
					return "Bj" + year + month + day + ssu ;
				}
				else
					return "Bj" + nowYear + nowMonth +nowDay + "001" ;
			}
			else
			{
				return "Bj" + nowYear+ nowMonth+ nowDay + "001";
			}
			}
			finally
			{
				// Runs even when parsing the stored number throws, so the reader and the helper
				// are released on every path.
				objDataread.Close();
				objADOHelper.DisposeD();
			}
		}

		private void Button3_Click(object sender, System.EventArgs e)
		{
			// 保存时重新取号：两人同时打开新增页时不会得到同一单号
			Melvovex_TalbeTra_Id.Text=Makeid();
			ADOHelper objADOHelper = new ADOHelper();
			string strSql="insert into Melvovex_TalbeTra_PriceReport(Melvovex_TalbeTra_Id,";
			strSql = strSql +"Melvovex_TalbeTra_Client,";
			strSql = strSql +"Melvovex_TalbeTra_Clientid,";
			strSql = strSql +"Melvovex_TalbeTra_Employee,";
			strSql = strSql +"Melvovex_TalbeTra_Time,";
			strSql = strSql +"Melvovex_TalbeTra_Info,";
			strSql = strSql +"Melvovex_TalbeTra_Department,";
			strSql = strSql +"Melvovex_TalbeTra_IsPublic,";
			strSql = strSql +"DeleteFlag) values ('";
			strSql = strSql +  SqlText(Melvovex_TalbeTra_Id.Text)   + "','";
			strSql = strSql +  SqlText(Melvovex_TalbeTra_Client.Text)   + "',";
			// A blank client id is stored as 0; any other text goes through Convert.ToInt64, which
			// throws on non-numeric input before the insert runs.
			strSql = strSql +  (Melvovex_TalbeTra_Clientid.Text.Trim()==""?"0":Convert.ToInt64(Melvovex_TalbeTra_Clientid.Text).ToString())   + ",'";
			strSql = strSql +  SqlText(Melvovex_TalbeTra_Employee.Text)   + "','";
			strSql = strSql +  SqlText(Melvovex_TalbeTra_Time.Text)   + "','"; 
			strSql = strSql +  SqlText(Melvovex_TalbeTra_Info.Text)   + "','"; 
			strSql = strSql +  SqlText(Melvovex_TalbeTra_Department.Text)   + "','"; 
			if(Melvovex_TalbeTra_IsPublic.Checked)
				strSql = strSql +  "Y"  + "','";
			else
				strSql = strSql +  "N"  + "','";
			// New rows always get DeleteFlag N.
			strSql = strSql +  "N')";
			objADOHelper.ExecuteUpdate(strSql);
			objADOHelper.DisposeD();
			Msg.Text = "已成功添加记录";
			string url;
			// After saving, the redirect carries the same query string Button2 builds, using the
			// number taken at save time.
			url="PriceReportAdd1.aspx?Melvovex_TalbeTra_Id="+Server.UrlEncode(Melvovex_TalbeTra_Id.Text)+"&Melvovex_TalbeTra_Client="+Server.UrlEncode(Melvovex_TalbeTra_Client.Text)+"&Melvovex_TalbeTra_Clientid="+Server.UrlEncode(Melvovex_TalbeTra_Clientid.Text)+"&";
			url=url + "Melvovex_TalbeTra_Employee=" + Server.UrlEncode(Melvovex_TalbeTra_Employee.Text) + "&Melvovex_TalbeTra_Department=" + Server.UrlEncode(Melvovex_TalbeTra_Department.Text) +"&";
			url=url + "Melvovex_TalbeTra_Time=" + Server.UrlEncode(Melvovex_TalbeTra_Time.Text)+ "&Melvovex_TalbeTra_Info=" + Server.UrlEncode(Melvovex_TalbeTra_Info.Text) +"&";
			url=url+ "Melvovex_TalbeTra_IsPublic=";
			if(Melvovex_TalbeTra_IsPublic.Checked)
				url =url +"Y";
			else
				url =url +"N";
			Response.Redirect(url);
		}

		private void ImageClient_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
		
		}

		private void Melvovex_TalbeTra_Clientid_TextChanged(object sender, System.EventArgs e)
		{
		
		}
	}
}
