/*
 * Writes a stylesheet link taken from session into Label1, and ends the response when no employee
 * code is in session.
 */
namespace VelsaTor.Include
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	/// <summary>
	///		Css 的摘要说明。
	/// </summary>
	public class Css : System.Web.UI.UserControl
	{
		protected System.Web.UI.WebControls.Label Label1;
	
		private void Page_Load(object sender, System.EventArgs e)
		{
			// Once the current year passes the fixed threshold, an alert script is written and the
			// response is then cleared and closed.
			if (System.DateTime.Now.Year>2010)
			{
			Response.Write ("<Script language=javascript>alert('昕友软件提醒您：此版本为试用版有使用日期、用户数量、使用功能等方面的限制。欢迎您免费试用，请多提宝贵意见！欢迎访问我司网站了解更多情况：http://crm-vendor.example  谢谢！');</script>");
            Response.Clear();
            Response.Close();
			}
			
			// Response.End stops the page here; otherwise Session["Css"] must be set, because its
			// ToString supplies the href.
			if(Session["EmployeeCode"]==null) //if session is null ,must be relogin
				Response.End();
			else
				Label1.Text = "<link href=" + Session["Css"].ToString() +" rel=stylesheet type=text/css>";
		}

		#region Web 窗体设计器生成的代码
		override protected void OnInit(EventArgs e)
		{			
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
