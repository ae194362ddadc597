/*
 * Guards a page that has no other code-behind logic: each load reads the session employee code
 * (Convert.ToInt32 turns a missing value into 0), looks up its "a14" level, and denies access
 * below 3.
 */
namespace VelsaTor.Analyse
{
	/// <summary>
	///分析可视
	/// </summary>
	public class Viewclient : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.HyperLink HyperLink2;
		protected System.Web.UI.WebControls.HyperLink HyperLink1;

		private void Page_Load( object sender , System.EventArgs e )
		{
			// 在此处放置用户代码以初始化页面
			if ( Employee.Employee.getint( "a14" , System.Convert.ToInt32( Session[ "EmployeeCode" ] ) ) < 3 )
			{
				// The alert script is written raw, then Response.End stops the request, so the
				// page itself never renders.
				string log = "<Script language=javascript>";
				log = log + " alert('很抱歉，您没有访问这个页面的权限。');";
				log = log + "</script>";
				this.Response.Write( log );
				this.Response.End();
			}
		}

		#region Web 窗体设计器生成的代码
		override protected void OnInit( System.EventArgs e )
		{
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
			InitializeComponent();
			base.OnInit( e );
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
