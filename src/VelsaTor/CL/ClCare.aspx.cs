/*
 * Its load handler does nothing, and OnInit only attaches that handler to the Load event before
 * base initialization.
 */
using System;
using System.Web;
using System.Web.UI.WebControls;

namespace VelsaTor.CL

{
	public class ClCare : System.Web.UI.Page
	{
		private void Page_Load(object sender, System.EventArgs e)
		{
		   		
		}

		#region Web 窗体设计器生成的代码

		protected override void OnInit(EventArgs e)
		{
		
			InitializeComponent();
			base.OnInit(e);
		}
		
		private void InitializeComponent()
		{
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
	}
}
