/*
 * Fills a form with one row of the Melvovex_TalbeTra_Client table, chosen by the id or StrName
 * query-string value. Page_Load first checks the level that Employee.Employee.getint returns for
 * "a1" and the session's EmployeeCode, and ends the response with an alert when that level is
 * below 1. It then calls ReadData on every request, postbacks included. ReadData builds the query,
 * copies each column into the control of the same name and turns flag columns into check-box
 * states. The image buttons redirect to TimePast.aspx with one of four date fields, and Button4
 * toggles Panel2.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace VelsaTor.CL
{
	/// <summary>
	/// ClView 的摘要说明。
	/// </summary>
	public class ClView : System.Web.UI.Page
	{
		/// <summary>
		/// ASP.NET binds each protected field to the markup control with the same ID, so renaming
		/// one side only leaves the field null and its first use throws a NullReferenceException.
		/// </summary>
		protected System.Web.UI.WebControls.Button Button1;
	
		/// <summary>
		/// Each Melvovex_TalbeTra_* text box receives the column of exactly the same name in
		/// ReadData, so a column rename has to be matched in both places.
		/// </summary>
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Id;

		protected System.Web.UI.WebControls.Label LabelCF;
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Name;
		protected System.Web.UI.WebControls.Label Label3;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Linkman;
		protected System.Web.UI.WebControls.Label Label14;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_ClinetType;
		protected System.Web.UI.WebControls.Label Label11;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Character;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Vocation;
		protected System.Web.UI.WebControls.Label Label4;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Relation;
		protected System.Web.UI.WebControls.Label Label15;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Phone;
		protected System.Web.UI.WebControls.Label Label16;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Fax;
		protected System.Web.UI.WebControls.Label Label7;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_LatelyTime;
		protected System.Web.UI.WebControls.ImageButton Imagebutton2;
		protected System.Web.UI.WebControls.Label Label6;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_FirstTime;
		protected System.Web.UI.WebControls.ImageButton ImageButton1;
		protected System.Web.UI.WebControls.Label Label17;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Email;
		protected System.Web.UI.WebControls.Label Label13;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_URL;
		protected System.Web.UI.WebControls.Label Label8;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Country;
		protected System.Web.UI.WebControls.Label Label9;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Provine;
		protected System.Web.UI.WebControls.Label Label12;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_City;
		protected System.Web.UI.WebControls.Label Label10;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Region;
		protected System.Web.UI.WebControls.Label Label19;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Postnum;
		protected System.Web.UI.WebControls.Label Label18;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Address;
		protected System.Web.UI.WebControls.Label Label34;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Department;
		protected System.Web.UI.WebControls.Label Label5;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Employee;
		protected System.Web.UI.WebControls.Label Label37;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Recorder;
		protected System.Web.UI.WebControls.Label Label36;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Time;
		protected System.Web.UI.WebControls.ImageButton Imagebutton4;
		/// <summary>
		/// IsClient, IsProvide, IsCompany and IsOther are checked when their column reads "True",
		/// while Melvovex_TalbeTra_IsPublic looks for "Y" instead.
		/// </summary>
		protected System.Web.UI.WebControls.CheckBox IsClient;
		protected System.Web.UI.WebControls.CheckBox IsProvide;
		protected System.Web.UI.WebControls.CheckBox IsCompany;
		protected System.Web.UI.WebControls.CheckBox IsOther;
		protected System.Web.UI.WebControls.CheckBox Melvovex_TalbeTra_IsPublic;
		protected System.Web.UI.WebControls.Panel Panel1;
		protected System.Web.UI.WebControls.Button Button4;
		protected System.Web.UI.WebControls.Label Label20;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Mproduct;
		protected System.Web.UI.WebControls.Label Label33;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Tax;
		protected System.Web.UI.WebControls.Label Label21;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Muser;
		protected System.Web.UI.WebControls.Label Label22;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Pdetp;
		protected System.Web.UI.WebControls.Label Label23;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Mdept;
		protected System.Web.UI.WebControls.Label Label24;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Corporation;
		protected System.Web.UI.WebControls.Label Label25;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Manager;
		protected System.Web.UI.WebControls.Label Label26;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Peoples;
		protected System.Web.UI.WebControls.Label Label27;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Turnover;
		protected System.Web.UI.WebControls.Label Label28;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Fstatus;
		protected System.Web.UI.WebControls.Label Label29;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_RegTime;
		protected System.Web.UI.WebControls.ImageButton Imagebutton3;
		protected System.Web.UI.WebControls.Label Label30;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Bank;
		protected System.Web.UI.WebControls.Label Label31;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_BankAccount;
		protected System.Web.UI.WebControls.Label Label32;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Farea;
		protected System.Web.UI.WebControls.Panel Panel2;
		protected System.Web.UI.WebControls.Button Button7;
		protected System.Web.UI.WebControls.Label LabelstrA;
		/// <summary>
		/// strA to strH, decA to decD, intA, intB, dateA and dateB each show the column of the same
		/// name as plain text through ToString, whatever its type.
		/// </summary>
		protected System.Web.UI.WebControls.TextBox strA;
		protected System.Web.UI.WebControls.Label LabelstrB;
		protected System.Web.UI.WebControls.TextBox strB;
		protected System.Web.UI.WebControls.Label LabelstrC;
		protected System.Web.UI.WebControls.TextBox strC;
		protected System.Web.UI.WebControls.Label LabelstrD;
		protected System.Web.UI.WebControls.TextBox strD;
		protected System.Web.UI.WebControls.Label LabelstrE;
		protected System.Web.UI.WebControls.TextBox strE;
		protected System.Web.UI.WebControls.Label LabelstrF;
		protected System.Web.UI.WebControls.TextBox strF;
		protected System.Web.UI.WebControls.Label LabelstrG;
		protected System.Web.UI.WebControls.TextBox strG;
		protected System.Web.UI.WebControls.Label LabelstrH;
		protected System.Web.UI.WebControls.TextBox strH;
		protected System.Web.UI.WebControls.Label LabeldecA;
		protected System.Web.UI.WebControls.TextBox decA;
		protected System.Web.UI.WebControls.Label LabeldecB;
		protected System.Web.UI.WebControls.TextBox decB;
		protected System.Web.UI.WebControls.Label LabeldecC;
		protected System.Web.UI.WebControls.TextBox decC;
		protected System.Web.UI.WebControls.Label LabeldecD;
		protected System.Web.UI.WebControls.TextBox decD;
		protected System.Web.UI.WebControls.Label LabelintA;
		protected System.Web.UI.WebControls.TextBox intA;
		protected System.Web.UI.WebControls.Label LabelintB;
		protected System.Web.UI.WebControls.TextBox intB;
		protected System.Web.UI.WebControls.Label LabeldateA;
		protected System.Web.UI.WebControls.TextBox dateA;
		protected System.Web.UI.WebControls.Label LabeldateB;
		protected System.Web.UI.WebControls.TextBox dateB;
		protected System.Web.UI.WebControls.Panel Panel4;
		protected System.Web.UI.WebControls.Button Button5;
		protected System.Web.UI.WebControls.Panel Panel3;
		/// <summary>
		/// Rich-text editor that receives the Info column as its Text.
		/// </summary>
		protected FreeTextBoxControls.FreeTextBox Melvovex_TalbeTra_Info;

		protected System.Web.UI.WebControls.Button btPrint;
		/// <summary>
		/// Shows the message of any exception thrown while the record is read.
		/// </summary>
		protected System.Web.UI.WebControls.Label Msg;

		/// <summary>
		/// Runs on every request, not only the first, so ReadData refills every control from the
		/// database on each postback and replaces whatever was typed before the click handlers run.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
			//权限控制
			if (Employee.Employee.getint("a1",Convert.ToInt32(Session["EmployeeCode"])) < 1)
			{
				// Reached when the returned level is below 1, for example 0; the alert script is
				// written and Response.End stops the request, so ReadData never runs for that
				// user.
				string message;
				message="<Script language=javascript>";			
				message+=" alert('很抱歉，您没有访问这个页面的权限。');";
				message+="</script>";	
				Response.Write(message);
				Response.End();
			}
			// Sets a client-side onclick that calls print() and lets the postback go ahead only
			// when that call returns a true value.
			btPrint.Attributes["OnClick"]="{return print();}";	
			ReadData();
			
		}

		#region Web 窗体设计器生成的代码
		/// <summary>
		/// InitializeComponent runs before base.OnInit so the Load and click handlers are attached
		/// before the page raises those events.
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
			this.Button1.Click += new System.EventHandler(this.Button1_Click);			
			this.Imagebutton2.Click += new System.Web.UI.ImageClickEventHandler(this.Imagebutton2_Click);
			this.ImageButton1.Click += new System.Web.UI.ImageClickEventHandler(this.ImageButton1_Click);
			this.Imagebutton4.Click += new System.Web.UI.ImageClickEventHandler(this.Imagebutton4_Click);
			this.Button4.Click += new System.EventHandler(this.Button4_Click);
			this.Imagebutton3.Click += new System.Web.UI.ImageClickEventHandler(this.Imagebutton3_Click);
			this.Button7.Click += new System.EventHandler(this.Button7_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void DataGridFile_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		
		}

		/// <summary>
		/// Sends the LatelyTime text, wrapped in single quotes, to TimePast.aspx as StrTime;
		/// Response.Redirect ends this page's processing.
		/// </summary>
		private void Imagebutton2_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			Response.Redirect("../include/TimePast.aspx?StrTime='"+Melvovex_TalbeTra_LatelyTime.Text+"'");
		}

		/// <summary>
		/// Same redirect, carrying the FirstTime text.
		/// </summary>
		private void ImageButton1_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			Response.Redirect("../include/TimePast.aspx?StrTime='"+Melvovex_TalbeTra_FirstTime.Text+"'");
		}
		/// <summary>
		/// Same redirect, carrying the Time text.
		/// </summary>
		private void Imagebutton4_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			Response.Redirect("../include/TimePast.aspx?StrTime='"+Melvovex_TalbeTra_Time.Text+"'");
		}

		/// <summary>
		/// Same redirect, carrying the RegTime text.
		/// </summary>
		private void Imagebutton3_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			Response.Redirect("../include/TimePast.aspx?StrTime='"+Melvovex_TalbeTra_RegTime.Text+"'");
		}

		private void Button1_Click(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Inverts Panel2's visibility on each click, so two clicks bring it back to where it
		/// started.
		/// </summary>
		private void Button4_Click(object sender, System.EventArgs e)
		{
			Panel2.Visible=!Panel2.Visible;

		}

		/// <summary>
		/// Looks the record up by id or by name and copies its columns into the form. When no row
		/// matches, the loop body never runs and the controls keep the values they already had.
		/// </summary>
		private void ReadData()
		{
			//获得编号时，按编号查得信息		
			string strsql="";
			// Both values come straight from the query string, and either may be absent.
			string strid=Request.QueryString ["id"];
			string StrName=Request.QueryString ["StrName"];
			int idValue;
			// The id is used only when it parses as an int, so ?id=42 gives "... where
			// Melvovex_TalbeTra_Id=42" and ?id=abc leaves strsql empty. The parsed int is
			// concatenated without quotes.
			if(strid!=null && int.TryParse(strid,out idValue))
				strsql= "select * from  [Melvovex_TalbeTra_Client] where  Melvovex_TalbeTra_Id=" + idValue ;
			// This is assigned after the id query, so when both are given, as in ?id=42&StrName=X,
			// the name lookup wins. Single quotes are doubled, so O'Neil becomes 'O''Neil', and
			// top 1 keeps only the first row returned.
			if(StrName!=null)
				strsql= "select top 1 * from  [Melvovex_TalbeTra_Client] where  Melvovex_TalbeTra_Name='" + StrName.Replace("'","''") +"'";
			// Any exception raised from here through the reading loop is shown in Msg instead of
			// failing the page.
			try
			{
				WebHelp.ADOHelper conn=new WebHelp.ADOHelper();
				System.Data.OleDb.OleDbDataReader dr=conn.ExecuteRead(strsql);
				// Every returned row overwrites all the controls, so if a query returned several
				// rows, the last row's values would remain.
				while(dr.Read())
				{
					// Columns are read by name and rendered with ToString, so a DBNull becomes an
					// empty string, and dates and numbers take the server's default format.
					Melvovex_TalbeTra_Id.Text=dr["Melvovex_TalbeTra_Id"].ToString();
					Melvovex_TalbeTra_Name.Text=dr["Melvovex_TalbeTra_Name"].ToString();
					Melvovex_TalbeTra_Linkman.Text=dr["Melvovex_TalbeTra_Linkman"].ToString();
					Melvovex_TalbeTra_ClinetType.Text=dr["Melvovex_TalbeTra_ClinetType"].ToString();
					Melvovex_TalbeTra_Character.Text=dr["Melvovex_TalbeTra_Character"].ToString();
					Melvovex_TalbeTra_Vocation.Text=dr["Melvovex_TalbeTra_Vocation"].ToString();
					Melvovex_TalbeTra_Relation.Text=dr["Melvovex_TalbeTra_Relation"].ToString();
					Melvovex_TalbeTra_Employee.Text=dr["Melvovex_TalbeTra_Employee"].ToString();
					Melvovex_TalbeTra_FirstTime.Text=dr["Melvovex_TalbeTra_FirstTime"].ToString();
					Melvovex_TalbeTra_LatelyTime.Text=dr["Melvovex_TalbeTra_LatelyTime"].ToString();
					Melvovex_TalbeTra_Country.Text=dr["Melvovex_TalbeTra_Country"].ToString();
					Melvovex_TalbeTra_Provine.Text=dr["Melvovex_TalbeTra_Provine"].ToString();
					Melvovex_TalbeTra_Region.Text=dr["Melvovex_TalbeTra_Region"].ToString();
					Melvovex_TalbeTra_City.Text=dr["Melvovex_TalbeTra_City"].ToString();                    
					Melvovex_TalbeTra_Phone.Text=dr["Melvovex_TalbeTra_Phone"].ToString();
					Melvovex_TalbeTra_Fax.Text=dr["Melvovex_TalbeTra_Fax"].ToString();
					Melvovex_TalbeTra_Email.Text=dr["Melvovex_TalbeTra_Email"].ToString();
					Melvovex_TalbeTra_URL.Text=dr["Melvovex_TalbeTra_URL"].ToString();
					Melvovex_TalbeTra_Address.Text=dr["Melvovex_TalbeTra_Address"].ToString();
					Melvovex_TalbeTra_Postnum.Text=dr["Melvovex_TalbeTra_Postnum"].ToString();
					Melvovex_TalbeTra_Mproduct.Text=dr["Melvovex_TalbeTra_Mproduct"].ToString();
					Melvovex_TalbeTra_Muser.Text=dr["Melvovex_TalbeTra_Muser"].ToString();
					Melvovex_TalbeTra_Pdetp.Text=dr["Melvovex_TalbeTra_Pdetp"].ToString();
					Melvovex_TalbeTra_Mdept.Text=dr["Melvovex_TalbeTra_Mdept"].ToString();
					Melvovex_TalbeTra_Corporation.Text=dr["Melvovex_TalbeTra_Corporation"].ToString();
					Melvovex_TalbeTra_Manager.Text=dr["Melvovex_TalbeTra_Manager"].ToString();
					Melvovex_TalbeTra_Peoples.Text=dr["Melvovex_TalbeTra_Peoples"].ToString();
					Melvovex_TalbeTra_Turnover.Text=dr["Melvovex_TalbeTra_Turnover"].ToString();
					Melvovex_TalbeTra_RegTime.Text=dr["Melvovex_TalbeTra_RegTime"].ToString();
					Melvovex_TalbeTra_Bank.Text=dr["Melvovex_TalbeTra_Bank"].ToString();
					Melvovex_TalbeTra_BankAccount.Text=dr["Melvovex_TalbeTra_BankAccount"].ToString();
					Melvovex_TalbeTra_Fstatus.Text=dr["Melvovex_TalbeTra_Fstatus"].ToString();
					Melvovex_TalbeTra_Farea.Text=dr["Melvovex_TalbeTra_Farea"].ToString();
					Melvovex_TalbeTra_Tax.Text=dr["Melvovex_TalbeTra_Tax"].ToString();
					// Info goes into the FreeTextBox editor rather than a TextBox.
					Melvovex_TalbeTra_Info.Text=dr["Melvovex_TalbeTra_Info"].ToString();
					Melvovex_TalbeTra_Department.Text=dr["Melvovex_TalbeTra_Department"].ToString();
					Melvovex_TalbeTra_Time.Text=dr["Melvovex_TalbeTra_Time"].ToString();
					Melvovex_TalbeTra_Recorder.Text=dr["Melvovex_TalbeTra_Recorder"].ToString();
					strA.Text=dr["strA"].ToString();
					strB.Text=dr["strB"].ToString();
					strC.Text=dr["strC"].ToString();
					strD.Text=dr["strD"].ToString();
					strE.Text=dr["strE"].ToString();
					strF.Text=dr["strF"].ToString();
					strG.Text=dr["strG"].ToString();
					strH.Text=dr["strH"].ToString();
					decA.Text=dr["decA"].ToString();
					decB.Text=dr["decB"].ToString();
					decC.Text=dr["decC"].ToString();
					decD.Text=dr["decD"].ToString();
					intA.Text=dr["intA"].ToString();
					intB.Text=dr["intB"].ToString();
					dateA.Text=dr["dateA"].ToString();
					dateB.Text=dr["dateB"].ToString();
					// IsPublic is stored as text. Only exactly "Y" checks the box, and "y", "N" or
					// an empty value from DBNull all clear it.
					if("Y"==dr["Melvovex_TalbeTra_IsPublic"].ToString())Melvovex_TalbeTra_IsPublic.Checked=true;
					else  Melvovex_TalbeTra_IsPublic.Checked=false;					
					// These four columns are compared with "True", the ToString form of a boolean
					// true, so "False" or an empty value from NULL clears the box.
					if("True"==dr["IsProvide"].ToString())IsProvide.Checked=true;
					else IsProvide.Checked=false;
					if("True"==dr["IsCompany"].ToString())IsCompany.Checked=true;
					else IsCompany.Checked=false;
					if("True"==dr["IsClient"].ToString())IsClient.Checked=true;
					else IsClient.Checked=false;
					if("True"==dr["IsOther"].ToString())IsOther.Checked=true;
					else IsOther.Checked=false;

				}
				// Reached only when the query and every row read succeed; on an exception, the
				// catch below runs instead.
				conn.DisposeD();
				dr.Close();

			}
			catch (Exception ee)
			{
				// Only the exception message is shown. Controls filled before the failure keep
				// their new values, and the rest keep their previous ones.
				Msg.Text=ee.Message.ToString();
			}

		}

		private void Button7_Click(object sender, System.EventArgs e)
		{
		

		}

	}
}
