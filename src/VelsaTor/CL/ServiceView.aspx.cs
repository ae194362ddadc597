/*
 * Shows one record from the Melvovex_TalbeTra_Service table in the page's form controls, with a
 * print button and two links to a time page. On load, the current employee must pass the "a9"
 * check from Employee.getint. If not, the page writes an alert script and ends the response.
 * Otherwise ReadData loads the row named by the "id" query string into the controls. Read errors
 * are shown in Msg instead of being thrown.
 */
using System;
using System.Data.OleDb;
using System.Web.UI.WebControls;
using WebHelp;

namespace VelsaTor.CL 
{
	public class ServiceView : System.Web.UI.Page
	{
		protected Button Button1;
		protected Label LabelCF;
		protected TextBox Melvovex_TalbeTra_Id;
		protected TextBox Melvovex_TalbeTra_Clientid;
		protected Label Label2;
		protected TextBox Melvovex_TalbeTra_Title;
		protected Label Label1;
		protected TextBox Melvovex_TalbeTra_Name;
		protected Label Label3;
		protected TextBox Melvovex_TalbeTra_CoName;
		protected Label Label16;
		protected TextBox Melvovex_TalbeTra_Client;
		protected Label Label4;
		protected TextBox Melvovex_TalbeTra_Type;
		protected Label Label7;
		protected TextBox Melvovex_TalbeTra_Way;
		protected Label Label10;
		protected TextBox Melvovex_TalbeTra_Rate;
		protected Label Label5;
		protected TextBox Melvovex_TalbeTra_FromTime;
		protected ImageButton Imagebutton2;
		protected Label Label8;
		protected TextBox Melvovex_TalbeTra_ToTime;
		protected ImageButton Imagebutton3;
		protected Label Label9;
		protected TextBox Melvovex_TalbeTra_Prior;
		protected Label Label13;
		protected TextBox Melvovex_TalbeTra_Money;
		protected Label Label6;
		protected TextBox Melvovex_TalbeTra_Time;
		protected ImageButton ImageButton1;
		protected Label Label12;
		protected TextBox Melvovex_TalbeTra_Linkman;
		protected Label Label14;
		protected TextBox Melvovex_TalbeTra_Department;
		protected Label Label11;
		protected TextBox Melvovex_TalbeTra_Project;
		protected CheckBox Melvovex_TalbeTra_IsPublic;
		protected Panel Panel1;
		protected Button Button5;
		protected Panel Panel3;
		protected FreeTextBoxControls.FreeTextBox Melvovex_TalbeTra_Info;
		protected Button btPrint;
		protected Label Msg;

		private void Page_Load(object sender, System.EventArgs e)
		{
			// A missing EmployeeCode in the session converts to 0, so the check runs with code 0.
			// Response.End stops the request, so ReadData is never reached for a refused user.
			if (Employee.Employee.getint("a9",Convert.ToInt32(Session["EmployeeCode"])) < 1)
			{
					string rStr = "<Script language=javascript>";
					rStr += " alert('很抱歉，您没有访问这个页面的权限。');";
					rStr += "</script>";
					Response.Write(rStr);
					Response.End();	
			}
			// Adds a browser-side click handler, so pressing the print button calls the script's
			// print() before any postback.
			this.btPrint.Attributes["OnClick"] = "{return print();}";
			ReadData();		
		}

		private void ReadData()
		{
			string strSql = "";
			// This is null when the URL has no id parameter, and Convert.ToInt32 then yields 0.
			string melvovex_TalbeTra_Id = Request.QueryString["id"];
			
			try
			{
				// Converting the id to an integer before joining it into the SQL keeps non-numeric
				// text out of the query. Text such as "abc" throws FormatException, which the
				// catch below turns into a message.
				strSql = "select * from  [Melvovex_TalbeTra_Service] where  Melvovex_TalbeTra_Id=" + Convert.ToInt32(melvovex_TalbeTra_Id);
				ADOHelper DBConn = new ADOHelper();
				OleDbDataReader sdr = DBConn.ExecuteRead(strSql);
				// If several rows share the id, each one overwrites the controls, so the last row
				// read wins. If no row matches, the controls keep their markup values.
				while(sdr.Read())
				{
					this.Melvovex_TalbeTra_Id.Text       = sdr["Melvovex_TalbeTra_Id"].ToString();
					this.Melvovex_TalbeTra_Name.Text     = sdr["Melvovex_TalbeTra_Name"].ToString();
					this.Melvovex_TalbeTra_Title.Text    = sdr["Melvovex_TalbeTra_Title"].ToString();
					this.Melvovex_TalbeTra_Time.Text     = sdr["Melvovex_TalbeTra_Time"].ToString();
					this.Melvovex_TalbeTra_CoName.Text   = sdr["Melvovex_TalbeTra_CoName"].ToString();
					this.Melvovex_TalbeTra_Type.Text     = sdr["Melvovex_TalbeTra_Type"].ToString();
					this.Melvovex_TalbeTra_Way.Text      = sdr["Melvovex_TalbeTra_Way"].ToString();
					this.Melvovex_TalbeTra_Rate.Text     = sdr["Melvovex_TalbeTra_Rate"].ToString();
					this.Melvovex_TalbeTra_Money.Text    = sdr["Melvovex_TalbeTra_Money"].ToString();
					this.Melvovex_TalbeTra_FromTime.Text = sdr["Melvovex_TalbeTra_FromTime"].ToString();
					this.Melvovex_TalbeTra_Prior.Text    = sdr["Melvovex_TalbeTra_Prior"].ToString();
					this.Melvovex_TalbeTra_ToTime.Text   = sdr["Melvovex_TalbeTra_ToTime"].ToString();
					this.Melvovex_TalbeTra_Client.Text   = sdr["Melvovex_TalbeTra_Client"].ToString();
					// The client id box is filled from the add_x column, not from a column with
					// its own name.
					this.Melvovex_TalbeTra_Clientid.Text = sdr["add_x"].ToString();
					this.Melvovex_TalbeTra_Linkman.Text  = sdr["Melvovex_TalbeTra_Linkman"].ToString();
					this.Melvovex_TalbeTra_Project.Text  = sdr["Melvovex_TalbeTra_Project"].ToString();
					this.Melvovex_TalbeTra_Department.Text = sdr["Melvovex_TalbeTra_Department"].ToString();
					this.Melvovex_TalbeTra_Info.Text     = sdr["Melvovex_TalbeTra_Info"].ToString();
					// Only the exact string "Y" ticks the box. "y", an empty value or a database
					// null all leave it unticked.
					if ("Y" == sdr["Melvovex_TalbeTra_IsPublic"].ToString())
						this.Melvovex_TalbeTra_IsPublic.Checked = true;
					else
						this.Melvovex_TalbeTra_IsPublic.Checked = false;

				}
				sdr.Close();
							
			}	
			catch(Exception err)
			{
				// Only the exception text reaches the user. Fields filled before the failure keep
				// their values.
				Msg.Text = err.Message.ToString();
			}			
		}

		#region Web 窗体设计器生成的代码
		override protected void OnInit(System.EventArgs e)
		{
			//
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
			//
			InitializeComponent();
			// InitializeComponent runs first, so Page_Load is attached before the base class
			// raises the page's later events.
			base.OnInit(e);
		}
		
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.Imagebutton2.Click += new System.Web.UI.ImageClickEventHandler(this.Imagebutton2_Click);
			this.Imagebutton3.Click += new System.Web.UI.ImageClickEventHandler(this.Imagebutton3_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void Imagebutton2_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			// The from-time text is sent wrapped in single quotes, so "10:30" becomes
			// StrTime='10:30'. Redirect ends the current response.
			Response.Redirect("../include/TimePast.aspx?StrTime='" + Melvovex_TalbeTra_FromTime.Text + "'");
		}

		private void Imagebutton3_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			Response.Redirect("../include/TimePast.aspx?StrTime='" + Melvovex_TalbeTra_ToTime.Text + "'");
		}
	}
}
