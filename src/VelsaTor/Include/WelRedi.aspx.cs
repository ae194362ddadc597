/*
 * Sends a visitor to a role-specific welcome page. Page_Load looks up the rightnumber value for
 * the employee code held in session and redirects on it. Values 1, 3, 4 and 5 each have their own
 * page, and a missing value or any other value goes to Welcome1.aspx.
 */
namespace VelsaTor.Include
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using WebHelp;

	/// <summary>
	///		WelRedi 的摘要说明。
	/// </summary>
	public class WelRedi : System.Web.UI.Page
	{

		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			if (Employee.Employee.getstring("rightnumber",Convert.ToInt32(Session["EmployeeCode"])) == null)
				Response.Redirect("Welcome1.aspx");
			else
			{
				if ("1" == Employee.Employee.getstring("rightnumber",Convert.ToInt32(Session["EmployeeCode"]))) 
					Response.Redirect("WelcomeOffice.aspx");
				if ("3" == Employee.Employee.getstring("rightnumber",Convert.ToInt32(Session["EmployeeCode"]))) 
					Response.Redirect("WelcomeSale.aspx");
				if ("4" == Employee.Employee.getstring("rightnumber",Convert.ToInt32(Session["EmployeeCode"]))) 
					Response.Redirect("WelcomeStore.aspx");
				// Response.Redirect ends the response by default, so a value of 1, 3 or 4 has
				// already left the page before this check runs. Only 5 escapes the else; for
				// example "2" lands on Welcome1.aspx.
				if ("5" == Employee.Employee.getstring("rightnumber",Convert.ToInt32(Session["EmployeeCode"]))) 
					Response.Redirect("WelcomeMoney.aspx");
				else
					Response.Redirect("Welcome1.aspx");
			}
		}

		#region Web 窗体设计器生成的代码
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
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
	}
}
