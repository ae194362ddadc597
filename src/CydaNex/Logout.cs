/*
 * Logs the current user out. On load it marks the employee named in Session["Name"] as offline,
 * clears the session's right code, name and department, then redirects to the logout notice page.
 * The update must run before Session["Name"] is cleared, because it reads the name from there.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using WebHelp;
namespace CydaNex
{
	/// <summary>
	/// Logout
    /// </summary>
	public class Logout : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.Label Label2;
		
		#region 方法
		/// <summary>
		/// 设置退出记录
		/// </summary>
		/// <param name="str">员工名称</param>
		private void Offline(string str)
		{

			ADOHelper ado=new ADOHelper ();
			// Single quotes in the name are doubled so the value stays inside the SQL string
			// literal. The match is on name, so every row with that name is set offline.
			string sql="update Melvovex_TalbeTra_Employee set IsOnline='N',Status='离线' where Melvovex_TalbeTra_Name='"+str.Replace("'","''")+"'";
			ado.ExecuteUpdate (sql);
			ado.DisposeD (); 
		}
		#endregion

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

        private void Page_Load(object sender, System.EventArgs e)
        {
            // Session["Name"] must be present here; a null entry makes ToString throw before
            // anything is cleared.
            Offline(Session["Name"].ToString ());
            Session["RightCode"]=null;
            Session["Name"]=null;
            Session["Department"]=null;    
            Response.Redirect("nothing_logout.aspx");
        }
    }
}
