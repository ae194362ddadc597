/*
 * Adds or edits a help entry depending on the mode query-string parameter. On the first request,
 * mode=add clears the fields and enables only BtNew. Any other mode enables only BtEdit and loads
 * the entry named by id. BtNew inserts a row from the three fields, and BtEdit updates the row
 * whose id comes from the query string. Both then log the executed SQL with each single quote
 * replaced by the “ character.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace VelsaTor.Help
{
	/// <summary>
	/// helpedit 的摘要说明。
	/// </summary>
	public class Helpedit : System.Web.UI.Page
	{

		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.Label Label3;
		protected System.Web.UI.WebControls.Label msg;
		protected System.Web.UI.WebControls.Button BtNew;
		protected System.Web.UI.WebControls.Label Label1;
		protected FreeTextBoxControls.FreeTextBox Melvovex_TalbeTra_Info;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_title;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_sname;
		protected System.Web.UI.WebControls.Button BtEdit;
		protected System.Web.UI.WebControls.Label thisid;
		protected System.Web.UI.WebControls.Label Label4;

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
			this.BtNew.Click += new System.EventHandler(this.BtNew_Click);
			this.BtEdit.Click += new System.EventHandler(this.BtEdit_Click);

   
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		/// <summary>
		/// Doubles each single quote so the value fits inside a '...' literal; null becomes an
		/// empty string.
		/// </summary>
		private static string SqlText(string value)
		{
			return value==null ? "" : value.Replace("'","''");
		}

		private void Page_Load(object sender, System.EventArgs e)
		{
			
			// The mode is applied only on the first request; on postback the button states and
			// field text come from view state.
			if(!IsPostBack)
			{
				if (Request.QueryString["mode"]=="add")
				{
					Insertstate();	
				}
				else
				{
					Editstate();
					ReadData(Request.QueryString["id"]);
				}
			}
			
		}

		private void Insertstate()
		{
            BtNew.Enabled = true;
            BtEdit.Enabled = false;
			msg.Text="";
			Melvovex_TalbeTra_title.Text="";
			Melvovex_TalbeTra_sname.Text="";
			Melvovex_TalbeTra_Info.Text="";

		}
		private void Editstate()
		{
            BtNew.Enabled = false;
            BtEdit.Enabled = true;
			msg.Text="";
		}
		private void BtNew_Click(object sender, System.EventArgs e)
		{
			AddData(Melvovex_TalbeTra_title.Text,Melvovex_TalbeTra_sname.Text,Melvovex_TalbeTra_Info.Text);
		}

		private void BtEdit_Click(object sender, System.EventArgs e)
		{
			EditData();
		}

	
		private void ReadData(string id)
		{
			string strsql = "";   

            // The id is compared as a quoted string here, while EditData uses it as a number.
            strsql = "select * from  [Melvovex_TalbeTra_help] where  Melvovex_TalbeTra_Id='"+SqlText(id)+"'";
			try
			{
				WebHelp.ADOHelper ADOH = new WebHelp.ADOHelper();
				System.Data.OleDb.OleDbDataReader OleDbDR	= ADOH.ExecuteRead(strsql);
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
				msg.Text = er.Message.ToString();
			}

		
		}
		private void AddData(string Melvovex_TalbeTra_title,string Melvovex_TalbeTra_sname,string Melvovex_TalbeTra_Info)
		{
			WebHelp.ADOHelper ADOH = new WebHelp.ADOHelper();
			string strsql="insert into Melvovex_TalbeTra_help ";
			strsql+="(Melvovex_TalbeTra_title,Melvovex_TalbeTra_sname,Melvovex_TalbeTra_Info) VALUES ";
			// Each value is quoted with its single quotes doubled, in the column order listed
			// above.
			strsql+="('"+SqlText(Melvovex_TalbeTra_title)+"','"+SqlText(Melvovex_TalbeTra_sname)+"','"+SqlText(Melvovex_TalbeTra_Info)+"')";
			ADOH.ExecuteUpdate(strsql);
			ADOH.DisposeD();
			msg.Text="已成功添加记录";
			// Single quotes in the SQL are swapped for “ before it is handed to LogDo.
			VelsaTor.Include.Include.LogDo(Session["Name"].ToString(),"添加",Session["Department"].ToString(),strsql.Replace("'","“"));
		}

		private void EditData()
		{
			WebHelp.ADOHelper ADOH = new WebHelp.ADOHelper();
			int editId;
			// A missing or non-numeric id gives 0, so the update targets Melvovex_TalbeTra_Id=0.
			int.TryParse(Request.QueryString["id"], out editId);
            string strsql = "update Melvovex_TalbeTra_help set Melvovex_TalbeTra_title='" + SqlText(Melvovex_TalbeTra_title.Text) + "',Melvovex_TalbeTra_sname='" + SqlText(Melvovex_TalbeTra_sname.Text) + "',Melvovex_TalbeTra_Info='" + SqlText(Melvovex_TalbeTra_Info.Text) + "' where Melvovex_TalbeTra_Id=" + editId + "";
			ADOH.ExecuteUpdate(strsql);
			ADOH.DisposeD();
			msg.Text="已成功修改记录";
			// Logs the update the same way AddData logs the insert, with quotes swapped for “.
			VelsaTor.Include.Include.LogDo(Session["Name"].ToString(),"修改",Session["Department"].ToString(),strsql.Replace("'","“"));
		}

		private void Button1_Click(object sender, System.EventArgs e)
		{
			EditData();
		}

	
	}
}
