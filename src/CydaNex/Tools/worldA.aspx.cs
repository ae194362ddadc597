using System;



namespace CydaNex.Tools
{
	/// <summary>
	/// worldA 的摘要说明。
	/// </summary>
	public class Worlda : System.Web.UI.Page
	{
		private void Page_Load(object sender, System.EventArgs e)
		{
		}
	
	#region Web 窗体设计器生成的代码
		/// <summary>
		/// Page_Load is attached only in InitializeComponent, so this call must precede
		/// base.OnInit.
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
		/// 设计器支持所需的方法 - 不要使用代码编辑器 
		/// 修改此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
	}
}
