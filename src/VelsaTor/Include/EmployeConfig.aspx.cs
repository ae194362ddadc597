/*
 * A page whose only code-behind action is the help button. Clicking it writes a script block into
 * the response that opens help.aspx with id 4 in a new window.
 */
namespace VelsaTor.Include
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.Data.OleDb;
	using WebHelp;

	/// <summary>
	/// employeConfig 的摘要说明。
	/// </summary>
	public class EmployeConfig : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Button Button3;
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.Button Button2;
		protected System.Web.UI.WebControls.Button Button4;

		protected System.Web.UI.WebControls.Panel Panel1;
		protected System.Web.UI.WebControls.Panel Panel2;
		protected System.Web.UI.WebControls.Panel Panel3;
		protected System.Web.UI.WebControls.Panel Panel8;
		protected System.Web.UI.WebControls.Panel Panel7;
		protected System.Web.UI.WebControls.ImageButton btHelp;
		protected System.Web.UI.WebControls.Panel Panel5;

		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
		}

		#region Web Form Designer generated code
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
            this.btHelp.Click += new System.Web.UI.ImageClickEventHandler(this.btHelp_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void btHelp_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			// The script runs when the browser renders the response, so the window opens after the
			// postback returns. Response.Write places it ahead of the page's rendered markup.
			string openstr="<Script language=javascript>";
			openstr=openstr+" window.open('../help/help.aspx?id=4','_blank','left=200,top=100,width=700,height=400,toolbar=1,resizable=1,scrollbars=1,');";
			openstr=openstr+"</script>";
			Response.Write(openstr);
		}
	}
}
