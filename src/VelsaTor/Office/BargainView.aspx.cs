/*
 * Fills a form with one row of the Melvovex_TalbeTra_Bargain table, chosen by the id query-string
 * value, once the session employee passes the "a11" check. Page_Load runs that check, hooks the
 * print button and calls ReadData, which copies the row's columns into the controls. The two image
 * buttons redirect with a sign date.
 */
using System;
using WebHelp;

namespace VelsaTor.Office
{
	public class BargainView : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Id;
		protected System.Web.UI.WebControls.Label LabelCF;
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Project;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_subscribe;
		protected System.Web.UI.WebControls.Label Label3;
		protected System.Web.UI.WebControls.Label Label6;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_B;
		protected System.Web.UI.WebControls.Label Label4;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Aagent;
		protected System.Web.UI.WebControls.Label Label5;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Bagent;
		protected System.Web.UI.WebControls.Label Label7;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_ASignDate;
		protected System.Web.UI.WebControls.ImageButton ImageButton1;
		protected System.Web.UI.WebControls.Label Label8;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_BSginDate;
		protected System.Web.UI.WebControls.ImageButton ImageButton2;
		protected System.Web.UI.WebControls.Label Label9;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Department;
		protected System.Web.UI.WebControls.CheckBox Melvovex_TalbeTra_IsPublic;
		protected System.Web.UI.WebControls.Panel Panel1;
		protected System.Web.UI.WebControls.Button Button5;
		protected FreeTextBoxControls.FreeTextBox Melvovex_TalbeTra_Info;
		protected System.Web.UI.WebControls.Panel Panel3;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_A;
		protected System.Web.UI.WebControls.Button btPrint;
		protected System.Web.UI.WebControls.Label Msg;

		private void Page_Load(object sender, System.EventArgs e)
		{
			// A getint result below 1 writes an alert script and Response.End stops the page, so
			// nothing after this runs; a missing session value converts to 0.
			if(Employee.Employee.getint("a11",Convert.ToInt32(Session["EmployeeCode"]))<1)
			{
				String strScript ="<Script language=javascript>";
				strScript+=" alert('很抱歉，您没有访问这个页面的权限。');";
				strScript+="</script>";
				Response.Write(strScript);
				Response.End();
			}
			// The client click returns the result of the page script's print(); a false result
			// cancels the postback.
			this.btPrint.Attributes["OnClick"]="{return print();}";
			// A missing id is null, not "", so ReadData still runs and looks up id 0.
			if(Request.QueryString["id"]!="")
				ReadData();
		}
		
		private  void ReadData()
		{
			string strsql="";  
			string id=Request.QueryString["id"];
			int idValue;
			// TryParse leaves 0 on non-numeric input, so only an integer reaches the SQL text; for
			// example "12abc" becomes 0.
			int.TryParse(id,out idValue);
			strsql="select * from  [Melvovex_TalbeTra_Bargain] where  Melvovex_TalbeTra_Id="+idValue;
        try
		{
			ADOHelper ado=new ADOHelper();
			System.Data.OleDb.OleDbDataReader dr=ado.ExecuteRead(strsql);

			// Each row overwrites the controls, so with several matches the last one shows; with
			// none the controls keep their values.
			while(dr.Read())
			{	
				this.Melvovex_TalbeTra_Id.Text=dr["Melvovex_TalbeTra_Id"].ToString();
				this.Melvovex_TalbeTra_Project.Text=dr["Melvovex_TalbeTra_Project"].ToString();
				this.Melvovex_TalbeTra_subscribe.Text=dr["Melvovex_TalbeTra_subscribe"].ToString();
				this.Melvovex_TalbeTra_A.Text=dr["Melvovex_TalbeTra_A"].ToString();
				this.Melvovex_TalbeTra_B.Text=dr["Melvovex_TalbeTra_B"].ToString();
				this.Melvovex_TalbeTra_Aagent.Text=dr["Melvovex_TalbeTra_Aagent"].ToString();
				this.Melvovex_TalbeTra_Bagent.Text=dr["Melvovex_TalbeTra_Bagent"].ToString();
				this.Melvovex_TalbeTra_ASignDate.Text=dr["Melvovex_TalbeTra_ASignDate"].ToString();
				this.Melvovex_TalbeTra_BSginDate.Text=dr["Melvovex_TalbeTra_BSginDate"].ToString();
				this.Melvovex_TalbeTra_Info.Text=dr["Melvovex_TalbeTra_Info"].ToString();
				this.Melvovex_TalbeTra_Department.Text=dr["Melvovex_TalbeTra_Department"].ToString();
				// Any value other than exactly "Y", including "y" or a null column, clears the
				// box.
				if("Y"==dr["Melvovex_TalbeTra_IsPublic"].ToString())
					this.Melvovex_TalbeTra_IsPublic.Checked=true;
				else
					this.Melvovex_TalbeTra_IsPublic.Checked=false;
			}
				ado.DisposeD();
				dr.Close();
		}
		catch(Exception er)
		{
			// Any failure while opening, reading or closing shows only its message in Msg;
			// controls already filled stay filled.
			this.Msg.Text=er.Message.ToString();
		}
		}



	
		#region Web 窗体设计器生成的代码
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
			//
			InitializeComponent();
			// InitializeComponent runs first so Page_Load is attached before the Load event is
			// raised.
			base.OnInit(e);
		}
		
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.ImageButton1.Click += new System.Web.UI.ImageClickEventHandler(this.ImageButton1_Click);
			this.ImageButton2.Click += new System.Web.UI.ImageClickEventHandler(this.ImageButton2_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void ImageButton1_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			// Passes the A sign date text, wrapped in single quotes, as StrTime; the redirect ends
			// this response.
			Response.Redirect("../include/TimePast.aspx?StrTime='"+this.Melvovex_TalbeTra_ASignDate.Text+"'");
		}

		private void ImageButton2_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			// Same as ImageButton1_Click, but for the B sign date box.
			Response.Redirect("../include/TimePast.aspx?StrTime='"+this.Melvovex_TalbeTra_BSginDate.Text+"'");
		}
	}
}
