/*
 * ASP.NET Web Forms page that shows one row of the Melvovex_TalbeTra_Action table, chosen by the
 * "id" query value, in text boxes, a checkbox and a FreeTextBox. Page_Load first checks permission
 * "c4" for the session's employee and stops the response when the check fails. Otherwise it sets
 * up the print button in the browser and calls ReadData, which copies the row's columns into the
 * controls. The three image buttons post back and redirect to TimePast.aspx with the text of one
 * of the three time fields.
 */
using System;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using WebHelp;
using Employee;
namespace VelsaTor.Office
{
	public class ActionView : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Id;
		protected System.Web.UI.WebControls.Label LabelCF;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Clientid;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Linkmanid;
		protected System.Web.UI.WebControls.Label Label2;
	
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Title;
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Name;
		protected System.Web.UI.WebControls.Label Label3;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_CoName;
		protected System.Web.UI.WebControls.Label Label6;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Time;
		protected System.Web.UI.WebControls.ImageButton ImageButton1;
		protected System.Web.UI.WebControls.Label Label4;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Type;
		protected System.Web.UI.WebControls.Label Label7;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Way;
		protected System.Web.UI.WebControls.Label Label10;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Rate;
		protected System.Web.UI.WebControls.Label Label5;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_FromTime;
		protected System.Web.UI.WebControls.ImageButton Imagebutton2;
		protected System.Web.UI.WebControls.Label Label8;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_ToTime;
		protected System.Web.UI.WebControls.ImageButton Imagebutton3;
		protected System.Web.UI.WebControls.Label Label9;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Prior;
		
		protected System.Web.UI.WebControls.Label Label13;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Client;
		
		protected System.Web.UI.WebControls.Label Label12;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Linkman;
		protected System.Web.UI.WebControls.Label Label11;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Project;
		protected System.Web.UI.WebControls.Label Label14;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Department;
		protected System.Web.UI.WebControls.CheckBox Melvovex_TalbeTra_IsPublic;
		protected System.Web.UI.WebControls.Panel Panel1;
		protected System.Web.UI.WebControls.Button Button5;
		protected FreeTextBoxControls.FreeTextBox Melvovex_TalbeTra_Info;
		protected System.Web.UI.WebControls.Label Msg;
		protected System.Web.UI.WebControls.Button btPrint;
		protected System.Web.UI.WebControls.Panel Panel3;
		
		private void Page_Load(object sender, System.EventArgs e)
		{
			// Convert.ToInt32 turns a missing EmployeeCode session value into 0. Any result of
			// getint below 1 refuses access.
			if (Employee.Employee.getint("c4",Convert.ToInt32(Session["EmployeeCode"]))<1)
			{
				string StrTemp = "<Script language=javascript>";
				StrTemp += " alert('很抱歉，您没有访问这个页面的权限。');";
				StrTemp += "</script>";
				Response.Write(StrTemp);
				// Response.End stops the page here, so nothing below runs for a refused user.
				Response.End();	
			}
				// Sets only the client-side onclick so the browser calls print(). The server
				// handler btPrint_Click does nothing.
				btPrint.Attributes["OnClick"] = "{return print();}";//添加打印方法
			// QueryString returns null when "id" is absent, and null also passes this test.
			// ReadData then runs with actionId 0.
			if (Request.QueryString["id"] != "") ReadData();
		}
		private void ReadData()
		{
			string SelectCommand ="";
			string strA = Request.QueryString["id"];
			int actionId;
			// If parsing fails, actionId stays 0. The SQL below is built only from this integer,
			// never from the raw query text, so "abc" becomes "...Melvovex_TalbeTra_Id=0".
			int.TryParse(strA, out actionId);
			SelectCommand = "select * from  [Melvovex_TalbeTra_Action] where  Melvovex_TalbeTra_Id=" + actionId.ToString();
			try 
			{
				ADOHelper myRss = new ADOHelper();
				System.Data.OleDb.OleDbDataReader objReader;
				objReader=myRss.ExecuteRead(SelectCommand);
				try
				{
				// Each row read overwrites every control. If no row matches, the controls keep
				// their markup values and no error is shown.
				while (objReader.Read())
				{
					Melvovex_TalbeTra_Id.Text = objReader["Melvovex_TalbeTra_Id"].ToString();
					Melvovex_TalbeTra_Name.Text = objReader["Melvovex_TalbeTra_Name"].ToString();
					Melvovex_TalbeTra_Title.Text = objReader["Melvovex_TalbeTra_Title"].ToString();
					Melvovex_TalbeTra_Time.Text = objReader["Melvovex_TalbeTra_Time"].ToString();
					Melvovex_TalbeTra_CoName.Text = objReader["Melvovex_TalbeTra_CoName"].ToString();
					Melvovex_TalbeTra_Type.Text = objReader["Melvovex_TalbeTra_Type"].ToString();					
					Melvovex_TalbeTra_Way.Text = objReader["Melvovex_TalbeTra_Way"].ToString();
					Melvovex_TalbeTra_Rate.Text = objReader["Melvovex_TalbeTra_Rate"].ToString();
					Melvovex_TalbeTra_FromTime.Text = objReader["Melvovex_TalbeTra_FromTime"].ToString();
					Melvovex_TalbeTra_Prior.Text = objReader["Melvovex_TalbeTra_Prior"].ToString();
					Melvovex_TalbeTra_ToTime.Text = objReader["Melvovex_TalbeTra_ToTime"].ToString();
					Melvovex_TalbeTra_Client.Text = objReader["Melvovex_TalbeTra_Client"].ToString();
					// The client and linkman id boxes come from columns add_x and add_y, not from
					// columns named after the fields.
					Melvovex_TalbeTra_Clientid.Text = objReader["add_x"].ToString();
					Melvovex_TalbeTra_Linkman.Text = objReader["Melvovex_TalbeTra_Linkman"].ToString();
					Melvovex_TalbeTra_Linkmanid.Text = objReader["add_y"].ToString();
					
					Melvovex_TalbeTra_Project.Text = objReader["Melvovex_TalbeTra_Project"].ToString();
					Melvovex_TalbeTra_Department.Text = objReader["Melvovex_TalbeTra_Department"].ToString();
					Melvovex_TalbeTra_Info.Text = objReader["Melvovex_TalbeTra_Info"].ToString();
					// Only the exact string "Y" ticks the box. Any other value, including "y" or
					// DBNull, clears it.
					if ("Y" == objReader["Melvovex_TalbeTra_IsPublic"].ToString()) 
						Melvovex_TalbeTra_IsPublic.Checked = true;
					else
						Melvovex_TalbeTra_IsPublic.Checked = false;
				}
				}
				finally
				{
					// Runs even if reading a column throws, so the reader is closed and the helper
					// released before the outer catch shows the error.
					objReader.Close();
					myRss.DisposeD();
				}
			}catch(Exception e1)
			{
				// Any failure, including in ExecuteRead before the inner try, is reported in the
				// Msg label instead of an error page.
				Msg.Text = e1.Message.ToString();
			}
			
		}


		#region Web Form Designer generated code
		/// <summary>
		/// InitializeComponent runs before base.OnInit, so the Load and click handlers are attached
		/// before those events fire.
		/// </summary>
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.ImageButton1.Click += new System.Web.UI.ImageClickEventHandler(this.ImageButton1_Click);
			this.Imagebutton2.Click += new System.Web.UI.ImageClickEventHandler(this.Imagebutton2_Click);
			this.Imagebutton3.Click += new System.Web.UI.ImageClickEventHandler(this.Imagebutton3_Click);
			this.btPrint.Click += new System.EventHandler(this.btPrint_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		
		}
		#endregion

		/// <summary>
		/// The text box value is wrapped in single quotes and sent as StrTime. With an empty field
		/// the query becomes StrTime=''.
		/// </summary>
		private void ImageButton1_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			Response.Redirect("../include/TimePast.aspx?StrTime='" + Melvovex_TalbeTra_Time.Text + "'");
		}

		/// <summary>
		/// Same redirect as ImageButton1_Click, using the start time field.
		/// </summary>
		private void Imagebutton2_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			Response.Redirect("../include/TimePast.aspx?StrTime='" + Melvovex_TalbeTra_FromTime.Text + "'");
		}

		/// <summary>
		/// Same redirect again, using the end time field.
		/// </summary>
		private void Imagebutton3_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			Response.Redirect("../include/TimePast.aspx?StrTime='" + Melvovex_TalbeTra_ToTime.Text + "'");
		}

		/// <summary>
		/// Left empty because printing is done by the client-side onclick set in Page_Load.
		/// </summary>
		private void btPrint_Click(object sender, System.EventArgs e)
		{
			
		}

	}
}
