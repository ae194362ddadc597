/*
 * Shows and edits one stored record of company settings: name, contact details, mail server
 * settings, a tip text and a tax rate. On the first load, Page_Load calls ReadData, which fills
 * the text boxes from the first row of the Melvovex_TalbeTra_Company table. It then enables the
 * save button only for sessions whose RightCode passes the administrator-role check. On postback,
 * Button1_Click passes every box's text to EditData, which validates the tax rate, builds one
 * UPDATE statement and runs it. Msg is shared by both paths to report read errors, validation
 * failures and success.
 */
namespace CydaNex.Config
{
	using System;
	using System.Data.OleDb;
	using System.Web;
	using System.Web.SessionState;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using WebHelp ;
	
	public class Config : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.Label Label2;
		/// <summary>
		/// Each Melvovex_TalbeTra_ text box, plus tip and Tax, is filled from and saved to the
		/// table column of the same name.
		/// </summary>
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Name;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Director;
		protected System.Web.UI.WebControls.Label Label9;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Linkman;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_BuildTime;
		protected System.Web.UI.WebControls.Label Label4;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Phone;
		protected System.Web.UI.WebControls.Label Label5;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Fax;
		protected System.Web.UI.WebControls.Label Label6;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Address;
		protected System.Web.UI.WebControls.Label Label7;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Postnum;
		protected System.Web.UI.WebControls.Label Label8;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_URL;
		protected System.Web.UI.WebControls.Label Label11;
		protected System.Web.UI.WebControls.Label Label10;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Email;
		protected System.Web.UI.WebControls.Label Label12;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Smtp;
		protected System.Web.UI.WebControls.Label Label13;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_SmtpPassword;
		/// <summary>
		/// The save button, wired to Button1_Click in InitializeComponent; Page_Load decides
		/// whether it is enabled.
		/// </summary>
		protected System.Web.UI.WebControls.Button Button1;
		/// <summary>
		/// Shared status label: ReadData writes exception messages here and EditData writes the
		/// validation or success text.
		/// </summary>
		protected System.Web.UI.WebControls.Label Msg;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Info;
		protected System.Web.UI.WebControls.Label Label14;
		protected System.Web.UI.WebControls.TextBox tip;
		protected System.Web.UI.WebControls.Label Label15;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Manager;
		protected System.Web.UI.WebControls.Label Label16;
		protected System.Web.UI.WebControls.TextBox Tax;
		protected System.Web.UI.WebControls.Label Label17;
		protected System.Web.UI.WebControls.Label Label3;


		private void Page_Load(object sender, System.EventArgs e)
		{
			// Loading and the permission check run only on the first request, so a postback keeps
			// the user's edits in the boxes instead of reloading them from the database.
			if(!IsPostBack)
			{
                ReadData();
                // Disabled first, so any session whose RightCode fails the role test, including
                // one with no RightCode (Convert.ToString gives an empty string for null), cannot
                // save.
                Button1.Enabled = false;
				if(WebHelp.Stringhelp.IsIn(Convert.ToString(Session["RightCode"]),"系统管理员"))
					Button1.Enabled = true;
				Msg.Visible=true;
			}
		}
	
		private void ReadData()
		{
			string strSql="";
			string id=Request.QueryString["id"];
			// "top 1" limits the read to at most one row, so the loop below runs at most once;
			// with an empty table the boxes keep their markup values.
			strSql = "select top 1 * from  [Melvovex_TalbeTra_Company] " ;
			try
			{
				WebHelp.ADOHelper DbClass = new ADOHelper();
				OleDbDataReader dr = DbClass.ExecuteRead(strSql);
				while(dr.Read())
				{
					Melvovex_TalbeTra_Name.Text = dr["Melvovex_TalbeTra_Name"].ToString();
					Melvovex_TalbeTra_Director.Text = dr["Melvovex_TalbeTra_Director"].ToString();
					Melvovex_TalbeTra_BuildTime.Text = dr["Melvovex_TalbeTra_BuildTime"].ToString();
					Melvovex_TalbeTra_Phone.Text = dr["Melvovex_TalbeTra_Phone"].ToString();
					Melvovex_TalbeTra_Fax.Text = dr["Melvovex_TalbeTra_Fax"].ToString();
					Melvovex_TalbeTra_Address.Text = dr["Melvovex_TalbeTra_Address"].ToString();
					Melvovex_TalbeTra_Postnum.Text = dr["Melvovex_TalbeTra_Postnum"].ToString();
					Melvovex_TalbeTra_URL.Text = dr["Melvovex_TalbeTra_URL"].ToString();
					Melvovex_TalbeTra_Linkman.Text = dr["Melvovex_TalbeTra_Linkman"].ToString();
					Melvovex_TalbeTra_Email.Text = dr["Melvovex_TalbeTra_Email"].ToString();
					Melvovex_TalbeTra_Info.Text = dr["Melvovex_TalbeTra_Info"].ToString();
					tip.Text = dr["tip"].ToString();
					Melvovex_TalbeTra_Smtp.Text = dr["Melvovex_TalbeTra_Smtp"].ToString();
					Melvovex_TalbeTra_Manager.Text = dr["Melvovex_TalbeTra_Manager"].ToString();
					Tax.Text = dr["Tax"].ToString();
					Melvovex_TalbeTra_SmtpPassword.Text = dr["Melvovex_TalbeTra_SmtpPassword"].ToString();
				}
				// The helper is disposed and the reader closed only when every read succeeds; on
				// an exception control jumps to the catch block and skips both calls.
				DbClass.DisposeD();
				dr.Close();
			}
			catch (Exception ee)
			{
				// Any failure in opening, reading or a missing column is only shown in Msg; the
				// page still renders with whatever boxes were filled before the error.
				Msg.Text = ee.Message.ToString();
			}
		}

		private static string Quote(string value)
		{
			// Doubles each single quote so the value stays inside its SQL string literal, e.g.
			// O'Brien becomes O''Brien; null becomes an empty string.
			return value == null ? "" : value.Replace("'", "''");
		}

		private void EditData(string Melvovex_TalbeTra_Name,string Melvovex_TalbeTra_Director,string Melvovex_TalbeTra_BuildTime,string Melvovex_TalbeTra_Phone,string Melvovex_TalbeTra_Fax,string Melvovex_TalbeTra_Address,string Melvovex_TalbeTra_Postnum,string Melvovex_TalbeTra_URL,string Melvovex_TalbeTra_Linkman,string Melvovex_TalbeTra_Email,string Melvovex_TalbeTra_Info,string tip,string Melvovex_TalbeTra_Smtp,string Melvovex_TalbeTra_Manager,string Tax,string Melvovex_TalbeTra_SmtpPassword)
		{
			double taxValue;
			// TryParse uses the current culture. In a culture whose decimal separator is a comma,
			// "0,17" parses to 0.17. A non-numeric entry stops the save before any SQL is built.
			if (!double.TryParse(Tax, out taxValue))
			{
				Msg.Text = "税率必须为数字";
				return;
			}
			WebHelp.ADOHelper DbClass = new ADOHelper();
			string strSql;
			// The statement has no WHERE clause, so it sets these columns on every row of the
			// table, matching the single row ReadData shows.
			strSql="update Melvovex_TalbeTra_Company set " ;
			strSql=strSql+" Melvovex_TalbeTra_Name='" + Quote(Melvovex_TalbeTra_Name) + "'";
			strSql=strSql+", Melvovex_TalbeTra_Director='" + Quote(Melvovex_TalbeTra_Director) + "'";
			strSql=strSql+", Melvovex_TalbeTra_BuildTime='" + Quote(Melvovex_TalbeTra_BuildTime) + "'";
			strSql=strSql+", Melvovex_TalbeTra_Phone='" + Quote(Melvovex_TalbeTra_Phone) + "'";
			strSql=strSql+", Melvovex_TalbeTra_Fax='" + Quote(Melvovex_TalbeTra_Fax) + "'";
			strSql=strSql+", Melvovex_TalbeTra_Address='" + Quote(Melvovex_TalbeTra_Address) + "'";
			strSql=strSql+", Melvovex_TalbeTra_Postnum='" + Quote(Melvovex_TalbeTra_Postnum) + "'";
			strSql=strSql+", Melvovex_TalbeTra_URL='" + Quote(Melvovex_TalbeTra_URL) + "'";
			strSql=strSql+", Melvovex_TalbeTra_Linkman='" + Quote(Melvovex_TalbeTra_Linkman) + "'";
			strSql=strSql+", Melvovex_TalbeTra_Email='" + Quote(Melvovex_TalbeTra_Email) + "'";
			// Info and tip double their quotes inline rather than through Quote; for non-null
			// input the result is the same.
			strSql=strSql+", Melvovex_TalbeTra_Info='" + Melvovex_TalbeTra_Info.Replace("'", "''") + "'";
			strSql=strSql+", tip='" + tip.Replace("'", "''") + "'";
			strSql=strSql+", Melvovex_TalbeTra_Smtp='" + Quote(Melvovex_TalbeTra_Smtp) + "'";
			strSql=strSql+", Melvovex_TalbeTra_Manager='" + Quote(Melvovex_TalbeTra_Manager) + "'";
			// Tax is written unquoted as a number, formatted with the invariant culture so 0.17 is
			// always emitted as 0.17 whatever the server culture.
			strSql=strSql+", Tax=" + taxValue.ToString(System.Globalization.CultureInfo.InvariantCulture) + "";
            strSql = strSql + ", Melvovex_TalbeTra_SmtpPassword='" + Quote(Melvovex_TalbeTra_SmtpPassword) + "'";
			// No try/catch here: if the update throws, the success message is not set and the
			// exception propagates out of the click handler.
			DbClass.ExecuteUpdate(strSql);
			Msg.Text="已成功修改记录";
		}

		private void Button1_Click(object sender, System.EventArgs e)
		{
            EditData(Melvovex_TalbeTra_Name.Text, Melvovex_TalbeTra_Director.Text, Melvovex_TalbeTra_BuildTime.Text, Melvovex_TalbeTra_Phone.Text, Melvovex_TalbeTra_Fax.Text, Melvovex_TalbeTra_Address.Text, Melvovex_TalbeTra_Postnum.Text, Melvovex_TalbeTra_URL.Text, Melvovex_TalbeTra_Linkman.Text, Melvovex_TalbeTra_Email.Text, Melvovex_TalbeTra_Info.Text, tip.Text, Melvovex_TalbeTra_Smtp.Text, Melvovex_TalbeTra_Manager.Text, Tax.Text, Melvovex_TalbeTra_SmtpPassword.Text);
		}

		#region Web 窗体设计器生成的代码
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
			//
			InitializeComponent();
			// InitializeComponent runs before base.OnInit, so the Load and Click handlers are
			// attached before either event can be raised.
			base.OnInit(e);
		}
		
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    

			this.Button1.Click += new System.EventHandler(this.Button1_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
	}
}
