/*
 * Soft-deletes one department row, chosen by the "id" query value, then returns to
 * Department.aspx. Page_Load copies the id into TextBox1 on every request, including postbacks. It
 * enables Button1 only when Stringhelp.IsIn accepts the session RightCode for the administrator
 * role. Button1_Click then passes that text to DoDelete, which flags the row instead of removing
 * it.
 */
using System;

using System.Data.OleDb;
using WebHelp;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Employee;

namespace CydaNex.Employee
{
	/// <summary>
	/// DepartmentDelete 的摘要说明。
	/// </summary>
	public class DepartmentDelete : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.TextBox TextBox1;
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.Button Button2;

		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			TextBox1.Text=Request.QueryString["id"].ToString();
			Button1.Enabled=false;
			if(Stringhelp.IsIn(Session["RightCode"].ToString(),"系统管理员"))
				Button1.Enabled=true;
		}

		#region Web Form 设计器生成的代码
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
			this.Button1.Click += new System.EventHandler(this.Button1_Click);
			this.Button2.Click += new System.EventHandler(this.Button2_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		private void Button1_Click(object sender, System.EventArgs e)
		{
			DoDelete(TextBox1.Text);
			Response.Redirect("Department.aspx");
		}
		//执行删除操作
		private  void DoDelete(string id)
		{
			string strSql="";
			string strwsdn_id=id;
			int intCode;
			// A non-numeric id such as "abc" skips the update, but Button1_Click still redirects
			// afterwards.
			if(!int.TryParse(strwsdn_id,out intCode)) return;
			// Setting DeleteFlag to 'Y' hides the row from Department.aspx, whose full list loads
			// only rows with DeleteFlag='N'. For example, id "12" builds "... where
			// DepartMentCode=12".
			strSql="update [Melvovex_TalbeTra_DepartMent]  set DeleteFlag='Y'  where DepartMentCode="+intCode;
			ADOHelper objHelper=new ADOHelper();
			objHelper.ExecuteUpdate(strSql);
			Label2.Text="您已成功删除了记录";
		}
		private void Button2_Click(object sender, System.EventArgs e)
		{
			Response.Redirect("Department.aspx");
		}

	}
}
