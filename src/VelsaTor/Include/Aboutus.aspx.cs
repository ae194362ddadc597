/*
 * Sets the Drarevia1 hyperlink's Text to a fixed site address on every load; Drarevia5 and
 * DrareviaCom are declared but not touched by this code.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace VelsaTor.Include
{
	/// <summary>
	/// Aboutus 的摘要说明。
	/// </summary>
	public class Aboutus : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.HyperLink Drarevia1;
		protected System.Web.UI.WebControls.HyperLink Drarevia5;
		protected System.Web.UI.WebControls.Label DrareviaCom;
	
		private void Page_Load(object sender, System.EventArgs e)
		{
			// Only the displayed text is set here; NavigateUrl is left as the control already has
			// it.
			Drarevia1.Text="http://www.vendor-site.example";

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
