/*
 * Soft-deletes one project. The page shows the query-string id and enables the delete button only
 * above level 3. On click it checks the level again, sets DeleteFlag to 'Y' for that integer id,
 * and then redirects to Project.aspx.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
namespace VelsaTor.Crm
{
	public class ProjectDelete : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Button Button2;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.TextBox TextBox1;
		protected System.Web.UI.WebControls.Label Label1;
		
		private void Page_Load(object sender, System.EventArgs e)
		{
			if (Employee.Employee.getint("a7",Convert.ToInt32(Session["EmployeeCode"])) < 1)
			{
				string s="<Script language=javascript>";			
				s=s+" alert('很抱歉，您没有访问这个页面的权限。');";
				s=s+"</script>";
				Response.Write(s);
				Response.End();
			}
			
			// Runs on every load, including postbacks, so the click handler reads the id from the
			// query string.
			TextBox1.Text=Request.QueryString["id"].ToString();
			Button1.Enabled=false;		
			if (Employee.Employee.getint("a7",Convert.ToInt32(Session["EmployeeCode"])) > 3)
				Button1.Enabled=true;
		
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
			this.Button1.Click += new System.EventHandler(this.Button1_Click);
			this.Button2.Click += new System.EventHandler(this.Button2_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void Button1_Click(object sender, System.EventArgs e)
		{
			// The level is checked again here, so for level 3 or below the handler does nothing,
			// whatever state the button is in.
			if (Employee.Employee.getint("a7",Convert.ToInt32(Session["EmployeeCode"])) <= 3)
				return;
			DoDelete(TextBox1.Text); 
			Response.Redirect("Project.aspx");
		}
		
		private void DoDelete(string id)

		{
			string StrSql="";
			int sid;
			// An id that is not an integer returns with no update, and the caller still redirects.
			if(!int.TryParse(id,out sid))
				return;
			
			StrSql="update [Melvovex_TalbeTra_Project]  set DeleteFlag='Y'  where ProjectId="+sid;
			
		    WebHelp.ADOHelper adoh=new WebHelp.ADOHelper();       
		    adoh.ExecuteUpdate(StrSql);          	

			
			// This label is set, but the caller's redirect follows straight after.
			Label2.Text="您已成功删除了记录";
		}

		
		private void Button2_Click(object sender, System.EventArgs e)
		{
			Response.Redirect("Project.aspx");
		}
		
                

	}
}
