/*
 * Builds a left-hand menu with per-user permission links. On the first load it asks
 * Employee.Employee.getint for each key "f1" to "f15" with the session's employee code. When the
 * returned value is below 1, it disables the matching HyperLink1 to HyperLink15. A postback skips
 * all checks, so the links keep the Enabled state restored from view state.
 */
using System;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
namespace VelsaTor.Include
{
	/// <summary>
	/// leftST
	/// </summary>
	public class leftST : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.HyperLink HyperLink1;
		protected System.Web.UI.WebControls.HyperLink HyperLink2;
		protected System.Web.UI.WebControls.HyperLink HyperLink3;
		protected System.Web.UI.WebControls.HyperLink HyperLink4;
		protected System.Web.UI.WebControls.HyperLink HyperLink5;
		protected System.Web.UI.WebControls.HyperLink HyperLink6;
		protected System.Web.UI.WebControls.HyperLink HyperLink7;
		protected System.Web.UI.WebControls.HyperLink HyperLink8;
		protected System.Web.UI.WebControls.HyperLink HyperLink9;
		protected System.Web.UI.WebControls.HyperLink HyperLink10;
		protected System.Web.UI.WebControls.HyperLink HyperLink11;
		protected System.Web.UI.WebControls.HyperLink HyperLink12;
		protected System.Web.UI.WebControls.HyperLink HyperLink13;
		protected System.Web.UI.WebControls.HyperLink HyperLink14;
		protected System.Web.UI.WebControls.HyperLink HyperLink15;
		/// <summary>
		/// Hyperlink16 and Hyperlink8 differ from the HyperLink fields only in letter case. C#
		/// names are case-sensitive, so these are separate controls, and the loop of checks below
		/// never touches them.
		/// </summary>
		protected System.Web.UI.WebControls.HyperLink Hyperlink16;
		protected System.Web.UI.WebControls.HyperLink Hyperlink8;
		protected System.Web.UI.WebControls.Panel Panelconfig;
		
		private void Page_Load (object sender, System.EventArgs e)
		{

			// Checks run only on the first request, because a disabled link keeps its state across
			// postbacks.
			if (!IsPostBack) 
			{
				// Convert.ToInt32 turns a missing session entry into 0, so that code is what
				// getint receives. Each key is checked on its own: a result of 0 disables the
				// link, while 1 or more leaves it as the markup defines it.
				if (Employee.Employee.getint("f1",Convert.ToInt32(Session["EmployeeCode"]))<1)
					HyperLink1.Enabled=false; 
				if(Employee.Employee.getint("f2",Convert.ToInt32(Session["EmployeeCode"]))<1)
					HyperLink2.Enabled=false; 
				if (Employee.Employee.getint("f3",Convert.ToInt32(Session["EmployeeCode"]))<1) 
					HyperLink3.Enabled=false; 
				if (Employee.Employee.getint("f4",Convert.ToInt32(Session["EmployeeCode"]))<1)
					HyperLink4.Enabled=false;
				if (Employee.Employee.getint("f5",Convert.ToInt32(Session["EmployeeCode"]))<1)
					HyperLink5.Enabled=false;
				if (Employee.Employee.getint("f6",Convert.ToInt32(Session["EmployeeCode"]))<1)
					HyperLink6.Enabled=false;
				if (Employee.Employee.getint("f7",Convert.ToInt32(Session["EmployeeCode"]))<1)
					HyperLink7.Enabled=false;
				if (Employee.Employee.getint("f8",Convert.ToInt32(Session["EmployeeCode"]))<1)
					HyperLink8.Enabled=false; 
				if (Employee.Employee.getint("f9",Convert.ToInt32(Session["EmployeeCode"]))<1)
					HyperLink9.Enabled=false;
				if (Employee.Employee.getint("f10",Convert.ToInt32(Session["EmployeeCode"]))<1) 
					HyperLink10.Enabled=false;
				if (Employee.Employee.getint("f11",Convert.ToInt32(Session["EmployeeCode"]))<1) 
					HyperLink11.Enabled=false;
				if (Employee.Employee.getint("f12",Convert.ToInt32(Session["EmployeeCode"]))<1) 
					HyperLink12.Enabled=false; 
				if (Employee.Employee.getint("f13",Convert.ToInt32(Session["EmployeeCode"]))<1)
					HyperLink13.Enabled=false;
				if (Employee.Employee.getint("f14",Convert.ToInt32(Session["EmployeeCode"]))<1) 
					HyperLink14.Enabled=false;
				if (Employee.Employee.getint("f15",Convert.ToInt32(Session["EmployeeCode"]))<1) 
					HyperLink15.Enabled=false;
			}

		}

		#region Web Form Designer generated code
		protected override void OnInit(EventArgs e)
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
