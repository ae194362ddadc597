/*
 * Shows the closing page after logout. On load it makes Label1 visible at 500 pixels wide with a
 * thank-you text. On unload it clears the EmployeeCode and css session entries.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace CydaNex.include
{
	/// <summary>
	/// nothing_logout
	/// </summary>
	public class nothing_logout : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.Label Label2;

		private void Page_Load(object sender, System.EventArgs e)
		{
			Label1.Text = "示例公司荣誉出品，请多提宝贵意见，谢谢！";
			Label1.Visible=true;
			// Casting an int to Unit gives a width measured in pixels.
			Label1.Width=(System.Web.UI.WebControls.Unit)500;
			// This overwrites the text set a few lines above, so only this message reaches the
			// page.
			Label1.Text="感谢您的使用，请多提宝贵意见，谢谢！";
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
			this.Unload += new System.EventHandler(this.nothing_logout_Unload);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		private void nothing_logout_Unload(object sender, System.EventArgs e)
		{
			Session["EmployeeCode"]=null;
			Session["css"]=null ;
		}
	}
}
