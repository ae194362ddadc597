/*
 * Loads six text settings from the StarHR_ProfType table into text boxes, then saves edited values
 * back on Button1 or redirects to Perform.aspx on Button2. OnInit calls InitializeComponent before
 * base.OnInit, which wires the two Click handlers and Page_Load so that the Load event reaches it.
 * Reading happens only on the first request, so the values the user edits survive until the save
 * handler reads them.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace FenneLio.HR
{
	/// <summary>
	/// Perform 的控件摘要说明。
	/// </summary>
	public class PerfSetup : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.Button Button2;
		protected System.Web.UI.WebControls.Label Msg;
		protected System.Web.UI.WebControls.TextBox StarHR_ex1;
		protected System.Web.UI.WebControls.TextBox StarHR_ex2;
		protected System.Web.UI.WebControls.TextBox StarHR_ex3;
		protected System.Web.UI.WebControls.TextBox StarHR_ex4;
		protected System.Web.UI.WebControls.TextBox StarHR_ex5;
		protected System.Web.UI.WebControls.TextBox StarHR_ex6;
		protected System.Web.UI.WebControls.Label Label1;

	
	
		/// <summary>
		/// On postbacks the boxes keep the user's edits from view state, and Button1_Click saves
		/// those rather than reloaded values.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
            if(!IsPostBack)
                ReadData ();
		}

        private void ReadData ()
        {
            string sSql="";
            // Top 1 limits the read to one row, so the loop below fills the boxes at most once;
            // with an empty table they stay blank.
            sSql = "select top 1 * from  [StarHR_ProfType]";
            try
            {

                WebHelp.ADOHelper objADOHelper = new WebHelp.ADOHelper();
                System.Data.OleDb.OleDbDataReader sqlRow = objADOHelper.ExecuteRead(sSql.ToString());
                while(sqlRow.Read())
                {
                    this.StarHR_ex1.Text = sqlRow["StarHR_ex1"].ToString();
                    this.StarHR_ex2.Text = sqlRow["StarHR_ex2"].ToString();   
                    this.StarHR_ex3.Text = sqlRow["StarHR_ex3"].ToString();  
                    this.StarHR_ex4.Text = sqlRow["StarHR_ex4"].ToString();  
                    this.StarHR_ex5.Text = sqlRow["StarHR_ex5"].ToString();  
                    this.StarHR_ex6.Text = sqlRow["StarHR_ex6"].ToString();   
                }
                objADOHelper.DisposeD();
                sqlRow.Close();
            }
            catch(Exception e)
            {
                // Any failure during the read is shown in Msg instead of being thrown.
                Msg.Text = e.Message.ToString();
            }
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
			this.Button1.Click+=new EventHandler(Button1_Click);
			this.Button2.Click+=new EventHandler(Button2_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

	
		
        private void Button2_Click(object sender, System.EventArgs e)
        {
            Response.Redirect("Perform.aspx");
        }

        private void Button1_Click(object sender, System.EventArgs e)
        {
            WebHelp.ADOHelper objADOHelper = new WebHelp.ADOHelper();
            // With no WHERE clause, every row of the table receives the six values. Doubling each
            // quote keeps input such as O'Neil inside its literal as O''Neil.
            string sSql = "update StarHR_ProfType set StarHR_ex1='"+this.StarHR_ex1.Text.Replace("'", "''")+"'";
            sSql = sSql + ",StarHR_ex2='" + this.StarHR_ex2.Text.Replace("'", "''") + "'";
            sSql = sSql + ",StarHR_ex3='" + this.StarHR_ex3.Text.Replace("'", "''") + "'";
            sSql = sSql + ",StarHR_ex4='" + this.StarHR_ex4.Text.Replace("'", "''") + "'";
            sSql = sSql + ",StarHR_ex5='" + this.StarHR_ex5.Text.Replace("'", "''") + "'";
            sSql = sSql + ",StarHR_ex6='" + this.StarHR_ex6.Text.Replace("'", "''") + "'";
            
            objADOHelper.ExecuteUpdate(sSql.ToString());
            objADOHelper.DisposeD();
            // Set only once ExecuteUpdate returns without throwing.
            Msg.Text="已成功配置记录";
        }
	}
}
