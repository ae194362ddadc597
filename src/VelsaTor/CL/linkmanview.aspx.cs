/*
 * Shows one stored contact record to staff whose "a6" level, looked up through
 * Employee.Employee.getint for the session's EmployeeCode, is at least 1. On every request
 * Page_Load checks that level, gives the print button its script, then calls ReadData. ReadData
 * builds a query from the id or StrName query parameter, reads the row through WebHelp.ADOHelper
 * and copies each column into the control with the matching suffix. Button4 shows or hides Panel2.
 * The three image buttons send the text of a date field to the shared TimePast page. OnInit wires
 * all of these handlers before the page loads.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
namespace VelsaTor.CL
{
	/// <summary>
	/// The page only reads the contact table and fills its controls; no handler here writes
	/// anything back.
	/// </summary>
	public class LinkmanView : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.Label LabelCF;
		protected System.Web.UI.WebControls.TextBox Wsdn_TalbeTra_Id;
		protected System.Web.UI.WebControls.TextBox Wsdn_TalbeTra_Clientid;
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.TextBox Wsdn_TalbeTra_Name;
		protected System.Web.UI.WebControls.Label Label3;
		/// <summary>
		/// ReadData picks the item whose value equals the stored Sex column.
		/// </summary>
		protected System.Web.UI.WebControls.RadioButtonList Wsdn_TalbeTra_Sex;
		protected System.Web.UI.WebControls.Label Label14;
		protected System.Web.UI.WebControls.TextBox Wsdn_TalbeTra_Client;
		protected System.Web.UI.WebControls.Label Label11;
		protected System.Web.UI.WebControls.TextBox Wsdn_TalbeTra_Dept;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.TextBox Wsdn_TalbeTra_Class;
		protected System.Web.UI.WebControls.Label Label4;
		protected System.Web.UI.WebControls.TextBox Wsdn_TalbeTra_Work;
		protected System.Web.UI.WebControls.Label Label15;
		protected System.Web.UI.WebControls.TextBox Wsdn_TalbeTra_Postion;
		protected System.Web.UI.WebControls.Label Label16;
		protected System.Web.UI.WebControls.TextBox Wsdn_TalbeTra_Tech;
		protected System.Web.UI.WebControls.Label Label5;
		protected System.Web.UI.WebControls.TextBox Wsdn_TalbeTra_Phone;
		protected System.Web.UI.WebControls.Label Label6;
		protected System.Web.UI.WebControls.TextBox Wsdn_TalbeTra_Mobile;
		protected System.Web.UI.WebControls.Label Label7;
		protected System.Web.UI.WebControls.TextBox Wsdn_TalbeTra_Fax;
		protected System.Web.UI.WebControls.Label Label8;
		protected System.Web.UI.WebControls.TextBox Wsdn_TalbeTra_Email;
		protected System.Web.UI.WebControls.Label Label9;
		protected System.Web.UI.WebControls.TextBox Wsdn_TalbeTra_Birthday;
		/// <summary>
		/// Clicking sends the Birthday text to the TimePast page.
		/// </summary>
		protected System.Web.UI.WebControls.ImageButton ImageButton1;
		protected System.Web.UI.WebControls.Label Label13;
		protected System.Web.UI.WebControls.TextBox Wsdn_TalbeTra_URL;
		protected System.Web.UI.WebControls.Label Label23;
		protected System.Web.UI.WebControls.TextBox Wsdn_TalbeTra_NationPlace;
		protected System.Web.UI.WebControls.Label Label12;
		protected System.Web.UI.WebControls.TextBox Wsdn_TalbeTra_City;
		protected System.Web.UI.WebControls.Label Label19;
		protected System.Web.UI.WebControls.TextBox Wsdn_TalbeTra_Postnum;
		protected System.Web.UI.WebControls.Label Label18;
		protected System.Web.UI.WebControls.TextBox Wsdn_TalbeTra_Address;
		protected System.Web.UI.WebControls.Label Label36;
		protected System.Web.UI.WebControls.TextBox Wsdn_TalbeTra_Time;
		protected System.Web.UI.WebControls.ImageButton Imagebutton4;
		protected System.Web.UI.WebControls.Label Label37;
		protected System.Web.UI.WebControls.TextBox Wsdn_TalbeTra_Recorder;
		protected System.Web.UI.WebControls.Label Label35;
		protected System.Web.UI.WebControls.TextBox Wsdn_TalbeTra_Department;
		/// <summary>
		/// Set from the IsPublic column by ReadData. Only the value "Y" checks it.
		/// </summary>
		protected System.Web.UI.WebControls.CheckBox Wsdn_TalbeTra_IsPublic;
		protected System.Web.UI.WebControls.Panel Panel1;
		protected System.Web.UI.WebControls.Button Button4;
		protected System.Web.UI.WebControls.Label Label17;
		protected System.Web.UI.WebControls.TextBox Wsdn_TalbeTra_Like;
		protected System.Web.UI.WebControls.Label Label20;
		protected System.Web.UI.WebControls.TextBox Wsdn_TalbeTra_FirstTime;
		protected System.Web.UI.WebControls.ImageButton Imagebutton2;
		protected System.Web.UI.WebControls.Label Label21;
		protected System.Web.UI.WebControls.TextBox Wsdn_TalbeTra_LatelyTime;
		protected System.Web.UI.WebControls.ImageButton Imagebutton3;
		protected System.Web.UI.WebControls.Label Label22;
		protected System.Web.UI.WebControls.TextBox Wsdn_TalbeTra_Salary;
		protected System.Web.UI.WebControls.Label Label10;
		protected System.Web.UI.WebControls.TextBox Wsdn_TalbeTra_Country;
		protected System.Web.UI.WebControls.Label Label24;
		protected System.Web.UI.WebControls.TextBox Wsdn_TalbeTra_Nation;
		protected System.Web.UI.WebControls.Label Label25;
		protected System.Web.UI.WebControls.TextBox Wsdn_TalbeTra_Mate;
		protected System.Web.UI.WebControls.Label Label26;
		protected System.Web.UI.WebControls.TextBox Wsdn_TalbeTra_ContactName;
		protected System.Web.UI.WebControls.Label Label27;
		protected System.Web.UI.WebControls.TextBox Wsdn_TalbeTra_ContactPhone;
		protected System.Web.UI.WebControls.Label Label28;
		protected System.Web.UI.WebControls.TextBox Wsdn_TalbeTra_Identity;
		protected System.Web.UI.WebControls.Label Label29;
		protected System.Web.UI.WebControls.TextBox Wsdn_TalbeTra_Bank;
		protected System.Web.UI.WebControls.Label Label30;
		protected System.Web.UI.WebControls.TextBox Wsdn_TalbeTra_ATM;
		protected System.Web.UI.WebControls.Label Label31;
		protected System.Web.UI.WebControls.TextBox Wsdn_TalbeTra_ICQ;
		protected System.Web.UI.WebControls.Label Label32;
		protected System.Web.UI.WebControls.TextBox Wsdn_TalbeTra_OICQ;
		protected System.Web.UI.WebControls.Label Label33;
		protected System.Web.UI.WebControls.TextBox Wsdn_TalbeTra_MSN;
		protected System.Web.UI.WebControls.Label Label34;
		protected System.Web.UI.WebControls.TextBox Wsdn_TalbeTra_LT;
		/// <summary>
		/// Toggled by Button4_Click.
		/// </summary>
		protected System.Web.UI.WebControls.Panel Panel2;
		protected System.Web.UI.WebControls.Button Button5;
		protected System.Web.UI.WebControls.Panel Panel3;
		/// <summary>
		/// Rich text editor control from the FreeTextBox library. ReadData places the Info column
		/// in it like the text boxes.
		/// </summary>
		protected FreeTextBoxControls.FreeTextBox Wsdn_TalbeTra_Info;
		/// <summary>
		/// No server Click handler is attached to this button. Page_Load only gives it a client
		/// OnClick that calls the script function print.
		/// </summary>
		protected System.Web.UI.WebControls.Button btPrint;
		/// <summary>
		/// Receives the exception message when ReadData fails.
		/// </summary>
		protected System.Web.UI.WebControls.Label Msg;
	
		/// <summary>
		/// The steps run in a fixed order: permission gate, print script, then ReadData. ReadData
		/// runs after posted values are loaded, so whenever a row is found the stored values
		/// replace anything the user typed before any click handler reads the fields.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
						// Only staff whose "a6" level is at least 1 may see this page.
						// Response.End stops the request here, so nothing below runs for anyone
						// else.
						if (Employee.Employee.getint("a6",Convert.ToInt32(Session["EmployeeCode"])) < 1)
			{
				// The alert script is written directly into the response before the request ends.
				string s="<Script language=javascript>";			
				s=s+" alert('很抱歉，您没有访问这个页面的权限。');";
				s=s+"</script>";
				Response.Write(s);
				Response.End();
			}		
			// Returning the result of print() lets the script cancel the button's postback.
			btPrint.Attributes["OnClick"]="{return print();}";
			// This runs on every request, postbacks included, so the fields are always refilled
			// with the stored values.
			ReadData();		
		}		
		

		#region Web 窗体设计器生成的代码
		/// <summary>
		/// InitializeComponent attaches Page_Load and the click handlers, so it has to run before
		/// the Load event fires.
		/// </summary>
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
			this.ImageButton1.Click += new System.Web.UI.ImageClickEventHandler(this.ImageButton1_Click);
			this.Imagebutton4.Click += new System.Web.UI.ImageClickEventHandler(this.Imagebutton4_Click);
			this.Button4.Click += new System.EventHandler(this.Button4_Click);
			this.Imagebutton3.Click += new System.Web.UI.ImageClickEventHandler(this.Imagebutton3_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		/// <summary>
		/// Each click flips Panel2. View state keeps the current visibility between postbacks.
		/// </summary>
		private void Button4_Click(object sender, System.EventArgs e)
		{
			Panel2.Visible=! Panel2.Visible;
		}

		/// <summary>
		/// Loads one contact into the form, either by numeric id or by exact name taken from the
		/// query string.
		/// </summary>
		private void  ReadData()
		{	
			// Both parameters come straight from the query string and may be absent.
			string id=Request.QueryString["id"];	
			string StrName = Request.QueryString["StrName"];	
			// With neither parameter present, StrSql stays empty and is passed as it is to
			// ExecuteRead.
			string StrSql="";	
			int idValue;
			// An id that does not parse as an integer is ignored rather than placed in the SQL.
			if(id != null && int.TryParse(id, out idValue))
				StrSql="select * from  [Melvovex_TalbeTra_Linkman] where  Melvovex_TalbeTra_Id="+idValue;
			// When both parameters are given, the name query wins because it is assigned last.
			if(StrName != null)
				StrSql="select top 1 * from  [Melvovex_TalbeTra_Linkman] where  Melvovex_TalbeTra_Name='"+StrName.Replace("'","''")+"'";
			// Everything from opening the reader to closing it is inside this try, so a bad query
			// or column lands in the catch.
			try
			{		
				WebHelp.ADOHelper adoh=new WebHelp.ADOHelper();
				// The reader is forward only and is read row by row below.
				System.Data.OleDb.OleDbDataReader adodr=adoh.ExecuteRead(StrSql);			
				// The id query has no top 1. If several rows share the id, each row overwrites the
				// fields and the last row read is what shows.
				while(adodr.Read())
				{	
				// Each column is copied as text. Database nulls become empty strings through
				// ToString.
				Wsdn_TalbeTra_Id.Text=adodr["Melvovex_TalbeTra_Id"].ToString();
				Wsdn_TalbeTra_Name.Text=adodr["Melvovex_TalbeTra_Name"].ToString();
				// The stored value must equal one of the list item values. Otherwise FindByValue
				// returns null, the catch below reports the error, and the fields after this one
				// stay unfilled.
				Wsdn_TalbeTra_Sex.Items.FindByValue(adodr["Melvovex_TalbeTra_Sex"].ToString()).Selected=true;
				Wsdn_TalbeTra_Clientid.Text=adodr["Melvovex_TalbeTra_Clientid"].ToString();
				Wsdn_TalbeTra_Dept.Text=adodr["Melvovex_TalbeTra_Dept"].ToString();
				Wsdn_TalbeTra_Class.Text=adodr["Melvovex_TalbeTra_Class"].ToString();
				Wsdn_TalbeTra_Work.Text=adodr["Melvovex_TalbeTra_Work"].ToString();
				Wsdn_TalbeTra_Postion.Text=adodr["Melvovex_TalbeTra_Postion"].ToString();
				Wsdn_TalbeTra_Tech.Text=adodr["Melvovex_TalbeTra_Tech"].ToString();
				Wsdn_TalbeTra_Phone.Text=adodr["Melvovex_TalbeTra_Phone"].ToString();
				Wsdn_TalbeTra_Mobile.Text=adodr["Melvovex_TalbeTra_Mobile"].ToString();
				Wsdn_TalbeTra_Fax.Text=adodr["Melvovex_TalbeTra_Fax"].ToString();
				Wsdn_TalbeTra_Email.Text=adodr["Melvovex_TalbeTra_Email"].ToString();
				// Birthday, FirstTime, LatelyTime and Time are shown as the text form of whatever
				// the column holds. The TimePast redirects later send that same text.
				Wsdn_TalbeTra_Birthday.Text=adodr["Melvovex_TalbeTra_Birthday"].ToString();
				Wsdn_TalbeTra_Country.Text=adodr["Melvovex_TalbeTra_Country"].ToString();
				Wsdn_TalbeTra_City.Text=adodr["Melvovex_TalbeTra_City"].ToString();
				Wsdn_TalbeTra_Address.Text=adodr["Melvovex_TalbeTra_Address"].ToString();
				Wsdn_TalbeTra_Postnum.Text=adodr["Melvovex_TalbeTra_Postnum"].ToString();
				Wsdn_TalbeTra_URL.Text=adodr["Melvovex_TalbeTra_URL"].ToString();
				Wsdn_TalbeTra_Like.Text=adodr["Melvovex_TalbeTra_Like"].ToString();
				Wsdn_TalbeTra_FirstTime.Text=adodr["Melvovex_TalbeTra_FirstTime"].ToString();
				Wsdn_TalbeTra_LatelyTime.Text=adodr["Melvovex_TalbeTra_LatelyTime"].ToString();
				Wsdn_TalbeTra_Salary.Text=adodr["Melvovex_TalbeTra_Salary"].ToString();
				Wsdn_TalbeTra_NationPlace.Text=adodr["Melvovex_TalbeTra_NationPlace"].ToString();
				Wsdn_TalbeTra_Nation.Text=adodr["Melvovex_TalbeTra_Nation"].ToString();
				Wsdn_TalbeTra_Mate.Text=adodr["Melvovex_TalbeTra_Mate"].ToString();
				Wsdn_TalbeTra_ContactName.Text=adodr["Melvovex_TalbeTra_ContactName"].ToString();
				Wsdn_TalbeTra_ContactPhone.Text=adodr["Melvovex_TalbeTra_ContactPhone"].ToString();
				Wsdn_TalbeTra_Identity.Text=adodr["Melvovex_TalbeTra_Identity"].ToString();
				Wsdn_TalbeTra_Bank.Text=adodr["Melvovex_TalbeTra_Bank"].ToString();
				Wsdn_TalbeTra_ATM.Text=adodr["Melvovex_TalbeTra_ATM"].ToString();
				Wsdn_TalbeTra_ICQ.Text=adodr["Melvovex_TalbeTra_ICQ"].ToString();
				Wsdn_TalbeTra_OICQ.Text=adodr["Melvovex_TalbeTra_OICQ"].ToString();
				Wsdn_TalbeTra_MSN.Text=adodr["Melvovex_TalbeTra_MSN"].ToString();
				Wsdn_TalbeTra_LT.Text=adodr["Melvovex_TalbeTra_LT"].ToString();
				// The Info column goes into the rich text editor in the same way as the plain text
				// boxes.
				Wsdn_TalbeTra_Info.Text=adodr["Melvovex_TalbeTra_Info"].ToString();
				Wsdn_TalbeTra_Department.Text=adodr["Melvovex_TalbeTra_Department"].ToString();
				Wsdn_TalbeTra_Time.Text=adodr["Melvovex_TalbeTra_Time"].ToString();
				Wsdn_TalbeTra_Recorder.Text=adodr["Melvovex_TalbeTra_Recorder"].ToString();
				// Only an exact "Y" checks the box. Any other value, including empty, clears it.
				if("Y"==adodr["Melvovex_TalbeTra_IsPublic"].ToString())
				    Wsdn_TalbeTra_IsPublic.Checked=true;
				else
					Wsdn_TalbeTra_IsPublic.Checked=false; 
				 
				}
				// These two calls are reached only when every row was read without an exception.
				adoh.DisposeD();
				adodr.Close();
			}
			catch (System.Exception e) 
			{
				// Any failure while reading is shown in Msg. Fields already filled keep their
				// values.
				Msg.Text=e.Message.ToString();
			}
		
		}

		
		
		
		/// <summary>
		/// Because ReadData has already run in Page_Load, the text sent is the stored birthday
		/// whenever a row was found, not a value typed on this postback.
		/// </summary>
		private void ImageButton1_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			// The date text is sent wrapped in single quotes, so the target page receives the
			// quotes as part of StrTime.
			Response.Redirect("../include/TimePast.aspx?StrTime='"+Wsdn_TalbeTra_Birthday.Text+"'");
		}

		/// <summary>
		/// Same redirect as ImageButton1_Click, using the Time field.
		/// </summary>
		private void Imagebutton4_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			Response.Redirect("../include/TimePast.aspx?StrTime='"+Wsdn_TalbeTra_Time.Text+"'");
		}

		private void Imagebutton3_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			// Same redirect again, using the LatelyTime field.
			Response.Redirect("../include/TimePast.aspx?StrTime='"+Wsdn_TalbeTra_LatelyTime.Text+"'");
		}
		
	
	}
}
