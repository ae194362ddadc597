/*
 * Page with three hyperlinks and an empty load handler. It also has two checks that query for
 * unread, undeleted messages and unchecked tasks addressed to Session["Name"]. Each check reports
 * whether any row came back.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
namespace VelsaTor.Include
{
	/// <summary>
	/// msgbox
	/// </summary>
	public class msgbox : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.HyperLink HyperLink1;
		protected System.Web.UI.WebControls.HyperLink HyperLink2;
		protected System.Web.UI.WebControls.HyperLink HyperLink3;
	
		private void Page_Load (object sender, System.EventArgs e)
		{
	
		}
		/// <summary>
		/// 检测是否有新消息
		/// </summary>
		/// <returns></returns>
		private bool HasNewMsg()
		{
			DataSet ds=new DataSet();
			WebHelp.ADOHelper ado=new WebHelp.ADOHelper();
			// Doubling single quotes keeps the name inside the SQL string literal.
			// Convert.ToString gives an empty string when the session entry is missing.
			ds=ado.ExecuteGet("select Melvovex_TalbeTra_Id from Melvovex_TalbeTra_Message where Melvovex_TalbeTra_IsChecked = 'N' and Melvovex_TalbeTra_Status!='del' and Melvovex_TalbeTra_To='"+Convert.ToString(Session["Name"]).Replace("'","''")+"'");
			ado.DisposeD ();
			// True as soon as at least one matching row exists; the row count itself is not used
			// further.
			if (ds.Tables[0].Rows.Count>0) return true;
			else return false;
		}

		private bool HasNewTask()
		{
			DataSet ds=new DataSet();
			WebHelp.ADOHelper ado=new WebHelp.ADOHelper ();
			// The recipient is compared with =, so only a task whose recipient field equals the
			// name exactly is found.
			ds=ado.ExecuteGet("select Melvovex_TalbeTra_Id from Melvovex_TalbeTra_Task where Melvovex_TalbeTra_IsChecked = 'N' and DeleteFlag='N' and Melvovex_TalbeTra_TO='"+Convert.ToString(Session["Name"]).Replace("'","''")+"'");
			ado.DisposeD (); 
			if (ds.Tables[0].Rows.Count>0)
				return true;
			else
				return false; 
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
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
	}
}
