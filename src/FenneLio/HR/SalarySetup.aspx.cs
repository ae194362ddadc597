/*
 * Shows and edits one pay-type row: nine "plus" and nine "reduce" values from the StarHR_PayType
 * table, each in a text box named like its column. Page_Load checks the session employee's level
 * for "b9" before anything else. ReadData fills the boxes on first load only. Button1 writes all
 * eighteen box values back in one UPDATE. Button2 returns to Salary.aspx.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;


namespace FenneLio.HR
{
	public class SalarySetup : System.Web.UI.Page {
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.Button Button2;
		/// <summary>
		/// Each of these boxes is read from and written to the column with the same name, so adding
		/// one means touching ReadData and Button1_Click too.
		/// </summary>
		protected System.Web.UI.WebControls.TextBox StarHR_plus1;
		protected System.Web.UI.WebControls.TextBox StarHR_plus2;
		protected System.Web.UI.WebControls.TextBox StarHR_plus3;
		protected System.Web.UI.WebControls.TextBox StarHR_plus4;
		protected System.Web.UI.WebControls.TextBox StarHR_plus5;
		protected System.Web.UI.WebControls.TextBox StarHR_plus6;
		protected System.Web.UI.WebControls.TextBox StarHR_plus7;
		protected System.Web.UI.WebControls.TextBox StarHR_plus8;
		protected System.Web.UI.WebControls.TextBox StarHR_plus9;
		protected System.Web.UI.WebControls.TextBox StarHR_reduce1;
		protected System.Web.UI.WebControls.TextBox StarHR_reduce2;
		protected System.Web.UI.WebControls.TextBox StarHR_reduce3;
		protected System.Web.UI.WebControls.TextBox StarHR_reduce4;
		protected System.Web.UI.WebControls.TextBox StarHR_reduce5;
		protected System.Web.UI.WebControls.TextBox StarHR_reduce6;
		protected System.Web.UI.WebControls.TextBox StarHR_reduce7;
		protected System.Web.UI.WebControls.TextBox StarHR_reduce8;
		protected System.Web.UI.WebControls.TextBox StarHR_reduce9;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.Label Msg;

		private void Page_Load(object sender, System.EventArgs e)
		{
			//检查是否有权限
			if (Employee.Employee.getint("b9",Convert.ToInt32(Session["EmployeeCode"]))<1)
			{
				// A level below 1 gets a script alert, and Response.End stops the request so the
				// form is never served.
				string str = "<Script language=javascript>";
				str += " alert('很抱歉，您没有访问这个页面的权限。');";
				str += "</script>";
				Response.Write(str);
				Response.End();
			}
			// A level of exactly 1 can view the values, but the save button is hidden.
			if (Employee.Employee.getint("b9",Convert.ToInt32(Session["EmployeeCode"]))<2) //检查新增权限
				Button1.Visible=false;
			// Loading only on the first request keeps the user's edits on postback instead of
			// overwriting them with stored values.
			if (!IsPostBack)
				ReadData();
		}
		private void ReadData()
		{
			string SQLStr="";
			// With "top 1" the loop below runs at most once. On an empty table the boxes keep
			// their markup defaults.
			SQLStr="select top 1 * from  [StarHR_PayType]";
			try
			{
				WebHelp.ADOHelper db=new WebHelp.ADOHelper();
				System.Data.OleDb.OleDbDataReader dr;
				dr=db.ExecuteRead(SQLStr);
				while (dr.Read())
				{
					StarHR_plus1.Text=dr["StarHR_plus1"].ToString();
					StarHR_plus2.Text=dr["StarHR_plus2"].ToString();
					StarHR_plus3.Text=dr["StarHR_plus3"].ToString();
					StarHR_plus4.Text=dr["StarHR_plus4"].ToString();
					StarHR_plus5.Text=dr["StarHR_plus5"].ToString();
					StarHR_plus6.Text=dr["StarHR_plus6"].ToString();
					StarHR_plus7.Text=dr["StarHR_plus7"].ToString();
					StarHR_plus8.Text=dr["StarHR_plus8"].ToString();
					StarHR_plus9.Text=dr["StarHR_plus9"].ToString();
					StarHR_reduce1.Text=dr["StarHR_reduce1"].ToString();
					StarHR_reduce2.Text=dr["StarHR_reduce2"].ToString();
					StarHR_reduce3.Text=dr["StarHR_reduce3"].ToString();
					StarHR_reduce4.Text=dr["StarHR_reduce4"].ToString();
					StarHR_reduce5.Text=dr["StarHR_reduce5"].ToString();
					StarHR_reduce6.Text=dr["StarHR_reduce6"].ToString();
					StarHR_reduce7.Text=dr["StarHR_reduce7"].ToString();
					StarHR_reduce8.Text=dr["StarHR_reduce8"].ToString();
					StarHR_reduce9.Text=dr["StarHR_reduce9"].ToString();
				}
				db.DisposeD();
				dr.Close();
			}
			catch (Exception Err)
			{
				// Any database or column error is shown in Msg instead of failing the page.
				Msg.Text=Err.Message.ToString();
			}
		}

		#region Web 窗体设计器生成的代码
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
			//
			InitializeComponent();
			// Handlers are wired before base.OnInit so Page_Load and the button clicks are
			// attached before any of those events fire.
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
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
		

		private void Button2_Click(object sender, System.EventArgs e)
		{
			Response.Redirect("Salary.aspx");
		}
		private static string Quote(string value)
		{
			// Doubles single quotes so the text fits inside a single-quoted SQL literal, e.g.
			// O'Neil becomes O''Neil. Null becomes an empty string.
			return value==null ? "" : value.Replace("'","''");
		}
		private void Button1_Click(object sender, System.EventArgs e)
		{			
			WebHelp.ADOHelper db=new WebHelp.ADOHelper();
			String SQLStr="";
			// There is no WHERE clause, so every row in StarHR_PayType gets these eighteen values.
			SQLStr="update StarHR_PayType set StarHR_plus1='"+Quote(StarHR_plus1.Text)+"',StarHR_plus2='"+Quote(StarHR_plus2.Text)+"',StarHR_plus3='"+Quote(StarHR_plus3.Text)+"',StarHR_plus4='"+Quote(StarHR_plus4.Text)+"',StarHR_plus5='"+Quote(StarHR_plus5.Text)+"',StarHR_plus6='"+Quote(StarHR_plus6.Text)+"',StarHR_plus7='"+Quote(StarHR_plus7.Text)+"',StarHR_plus8='"+Quote(StarHR_plus8.Text)+"',StarHR_plus9='"+Quote(StarHR_plus9.Text)+"',StarHR_reduce1='"+Quote(StarHR_reduce1.Text)+"',StarHR_reduce2='"+Quote(StarHR_reduce2.Text)+"',StarHR_reduce3='"+Quote(StarHR_reduce3.Text)+"',StarHR_reduce4='"+Quote(StarHR_reduce4.Text)+"',StarHR_reduce5='"+Quote(StarHR_reduce5.Text)+"',StarHR_reduce6='"+Quote(StarHR_reduce6.Text)+"',StarHR_reduce7='"+Quote(StarHR_reduce7.Text)+"',StarHR_reduce8='"+Quote(StarHR_reduce8.Text)+"',StarHR_reduce9='"+Quote(StarHR_reduce9.Text)+"'";
			db.ExecuteUpdate(SQLStr);
			db.DisposeD();
			// This is set only once ExecuteUpdate returns without throwing.
			Msg.Text="已成功配置记录";
		}
	}
}
