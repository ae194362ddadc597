/*
 * Page class whose only behaviour is wiring an empty Page_Load during Init.
 */
namespace CydaNex.Office
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;


	public class Record : System.Web.UI.Page
	{

		private void Page_Load(object sender, System.EventArgs e)
		{

		}
		override protected void OnInit(EventArgs e)
		{
			InitializeComponent();
			base.OnInit(e);
		}
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);

		}

	}
}
