/*
 * Shows one work-log record, chosen by the id query-string value, in the page's form controls.
 * Page_Load first checks the level that Employee.Employee.getint returns for the session's
 * EmployeeCode, wires the print button to the browser's print dialog, then calls ReadData on every
 * request, so the controls are refilled from the database on postbacks as well. The two image
 * buttons send the browser to a time page, passing the from or to time text.
 */
namespace VelsaTor.Human {
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using WebHelp;
	using System.Data.OleDb;
	public class LogsView : System.Web.UI.Page {
		 
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Id;
		protected System.Web.UI.WebControls.Label LabelCF;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Clientid;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Linkmanid;
		protected System.Web.UI.WebControls.Label Label6;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Result;
		protected System.Web.UI.WebControls.Label Label4;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Way;
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Name;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Time;
		protected System.Web.UI.WebControls.Label Label3;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_CoName;
		protected System.Web.UI.WebControls.Label Label7;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_FromTime;
		protected System.Web.UI.WebControls.ImageButton ImageButton1;
		protected System.Web.UI.WebControls.Label Label10;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_ToTime;
		protected System.Web.UI.WebControls.ImageButton Imagebutton2;
		protected System.Web.UI.WebControls.Label Label5;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_From;
		protected System.Web.UI.WebControls.Label Label8;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_To;
		protected System.Web.UI.WebControls.Label Label9;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Department;
		protected System.Web.UI.WebControls.Label Label13;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Money;
		protected System.Web.UI.WebControls.Label Label11;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Client;
		protected System.Web.UI.WebControls.Label Label12;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Linkman;
		protected System.Web.UI.WebControls.CheckBox Melvovex_TalbeTra_IsPublic;
		protected System.Web.UI.WebControls.Panel Panel1;
		protected System.Web.UI.WebControls.Button Button5;
		protected System.Web.UI.WebControls.Panel Panel3;
		protected System.Web.UI.WebControls.Button btPrint;
		protected FreeTextBoxControls.FreeTextBox Melvovex_TalbeTra_Info;
		protected System.Web.UI.WebControls.Label Msg;

		private void Page_Load(object sender, System.EventArgs e) {
			// Any level below 1 ends the request after the alert script, so ReadData never runs
			// for such users.
			if(Employee.Employee.getint("b5",System.Convert.ToInt32(Session["EmployeeCode"]))<1)
			{
				string strScript =  "<Script language=javascript>"; strScript = strScript +  " alert('很抱歉，您没有访问这个页面的权限。');";strScript = strScript +  "</script>"; 
				Response.Write(strScript );
				Response.End();
			}
			// Printing happens entirely in the browser through the client-side print() call.
			this.btPrint.Attributes["OnClick"]="{return print();}";
			// 在此处放置初始化页面的用户代码
			this.ReadData();
		}
		#region Web 窗体设计器生成的代码
		override protected void OnInit(EventArgs e) {
			//
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
			//
			InitializeComponent();
			base.OnInit(e);
		}

		// 设计器支持所需的方法 - 不要使用代码编辑器修改
		// 此方法的内容。
		private void InitializeComponent() {
			this.ImageButton1.Click += new System.Web.UI.ImageClickEventHandler(this.ImageButton1_Click);
			this.Imagebutton2.Click += new System.Web.UI.ImageClickEventHandler(this.Imagebutton2_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
		
		private void ImageButton1_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			// Passes the from-time text to TimePast.aspx as StrTime, wrapped in single quotes.
			Response.Redirect("../include/TimePast.aspx?StrTime='"+this.Melvovex_TalbeTra_FromTime.Text+"'");
		}

		private void Imagebutton2_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			// Same redirect as ImageButton1_Click, but with the to-time text.
			Response.Redirect("../include/TimePast.aspx?StrTime='"+this.Melvovex_TalbeTra_ToTime.Text+"'");
		}
 
		/// <summary>
		/// Loads the record whose Melvovex_TalbeTra_Id equals the id parameter into the form
		/// controls and shows the message of any exception in Msg.
		/// </summary>
		private void ReadData()
		{
			string strSQL="";
			string id=Request.QueryString["id"];
			int logId;
			// A missing or non-numeric id becomes 0, so the query is always built from an int;
			// e.g. id=abc queries id 0.
			if(!int.TryParse(id,out logId))
				logId=0;
			strSQL="select * from  [Melvovex_TalbeTra_WorkLogs] where  Melvovex_TalbeTra_Id="+logId;
			//ADOHelper访问数据
			try
			{
				ADOHelper ado1 = new ADOHelper();
				OleDbDataReader dr= ado1.ExecuteRead(strSQL);
				// If several rows match, each overwrites the controls and the last one read is
				// shown; with no match the controls keep whatever values they already had.
				while(dr.Read())
				{
					this.Melvovex_TalbeTra_Id.Text=dr["Melvovex_TalbeTra_Id"].ToString();
					this.Melvovex_TalbeTra_Name.Text=dr["Melvovex_TalbeTra_Name"].ToString();
					this.Melvovex_TalbeTra_Time.Text=dr["Melvovex_TalbeTra_Time"].ToString(); 
					this.Melvovex_TalbeTra_CoName.Text=dr["Melvovex_TalbeTra_CoName"].ToString();
					this.Melvovex_TalbeTra_Result.Text=dr["Melvovex_TalbeTra_Result"].ToString(); 
					this.Melvovex_TalbeTra_Way.Text=dr["Melvovex_TalbeTra_Way"].ToString(); 
					this.Melvovex_TalbeTra_From.Text=dr["Melvovex_TalbeTra_From"].ToString(); 
					this.Melvovex_TalbeTra_FromTime.Text=dr["Melvovex_TalbeTra_FromTime"].ToString(); 
					this.Melvovex_TalbeTra_To.Text=dr["Melvovex_TalbeTra_To"].ToString(); 
					this.Melvovex_TalbeTra_ToTime.Text=dr["Melvovex_TalbeTra_ToTime"].ToString(); 
					this.Melvovex_TalbeTra_Client.Text=dr["Melvovex_TalbeTra_Client"].ToString(); 
					// Clientid is filled from the add_x column, not from a column named after it.
					this.Melvovex_TalbeTra_Clientid.Text=dr["add_x"].ToString(); 
					this.Melvovex_TalbeTra_Linkman.Text=dr["Melvovex_TalbeTra_Linkman"].ToString(); 
					this.Melvovex_TalbeTra_Money.Text=dr["Melvovex_TalbeTra_Money"].ToString(); 
					this.Melvovex_TalbeTra_Department.Text=dr["Melvovex_TalbeTra_Department"].ToString(); 
					this.Melvovex_TalbeTra_Info.Text=dr["Melvovex_TalbeTra_Info"].ToString(); 
					// Only the exact string Y checks the box; any other value, including the empty
					// string a DBNull gives, clears it.
					if("Y"==dr["Melvovex_TalbeTra_IsPublic"].ToString())
						this.Melvovex_TalbeTra_IsPublic.Checked=true;
					else
						this.Melvovex_TalbeTra_IsPublic.Checked=false;
				}
				ado1.DisposeD();
			dr.Close();
			}
			catch(Exception ex)
			{
				// Errors from the query or from reading a missing column are shown in Msg instead
				// of failing the page.
				this.Msg.Text=ex.Message.ToString();
			}
		}
	}
}
