/*
 * Shows one help entry read-only: its title, short name and info text, chosen by the id
 * query-string parameter. ReadData runs only on the first request, so postbacks keep the labels
 * restored from view state.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace VelsaTor.Help
{
	/// <summary>
	/// help 的摘要说明。
	/// </summary>
	public class help : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.Label Melvovex_TalbeTra_title;
		protected System.Web.UI.WebControls.Label Label3;
		protected System.Web.UI.WebControls.Label Melvovex_TalbeTra_sname;
		protected System.Web.UI.WebControls.Label thisid;
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.Label Label5;
		protected System.Web.UI.WebControls.Label Melvovex_TalbeTra_Info;
		protected System.Web.UI.WebControls.Label msg;
		protected System.Web.UI.WebControls.Button btPrint;
		protected System.Web.UI.WebControls.Label Label6;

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
            // Clicking runs the browser's print() and returns its result as the click outcome.
            btPrint.Attributes["OnClick"] = "{return print();}";
          
            if(!IsPostBack)
			{
				ReadData(Request.QueryString["id"]);
			}
			
		}

		
		private void ReadData(string id)
		{
			string strsql = "";   

            // The id is quoted with its single quotes doubled; a missing id becomes an empty
            // string inside the quotes.
            strsql = "select * from  [Melvovex_TalbeTra_help] where  Melvovex_TalbeTra_Id='"+(id==null ? "" : id.Replace("'","''"))+"'";
			try
			{
				WebHelp.ADOHelper ADOH = new WebHelp.ADOHelper();
				System.Data.OleDb.OleDbDataReader OleDbDR	= ADOH.ExecuteRead(strsql);
				// If several rows matched, the last one's values would remain in the labels.
				while(OleDbDR.Read())
				{
					Melvovex_TalbeTra_title.Text = OleDbDR["Melvovex_TalbeTra_title"].ToString();
					Melvovex_TalbeTra_sname.Text = OleDbDR["Melvovex_TalbeTra_sname"].ToString();
					Melvovex_TalbeTra_Info.Text = OleDbDR["Melvovex_TalbeTra_Info"].ToString();
				}
				ADOH.DisposeD();
				OleDbDR.Close();

			}
			catch(Exception er)
			{
				// Failures are shown in msg and not rethrown.
				msg.Text = er.Message.ToString();
			}

		
		}

		
	}
}
