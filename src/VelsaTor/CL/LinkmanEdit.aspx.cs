/*
 * Shows, creates, copies and edits one row of the Melvovex_TalbeTra_Linkman table through a large
 * set of form controls. On the first request Page_Load either pre-fills an empty form when the
 * query string has mode=add, or calls ReadData to load the row chosen by the id or StrName query
 * value. It then applies the permission level returned by Employee.Employee.getint and binds the
 * note and file grids for that row. Submit and copy run ValidateCustom first, then pass the form
 * values by position to AddData or EditData, which build SQL text (quotes doubled by SqlText, some
 * numbers passed through SqlNumber) and write a log entry; the handler then redirects to
 * ../include/Isok.aspx after leaving follow-up links in session. Print gathers the non-empty
 * fields into a two-column DataTable in session, and the remaining buttons toggle panels, add a
 * note, or redirect to related pages.
 */
using System;
using System.Collections;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.OleDb;
using WebHelp;

namespace VelsaTor.CL
{
	/// <summary>
	/// Page class whose protected control fields are bound by ID to the controls declared in the
	/// matching .aspx markup, so renaming a field also means renaming the control's ID there.
	/// </summary>
	public class LinkmanEdit : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.Label LabelCF;
		/// <summary>
		/// Holds the row key loaded by ReadData and stays empty in add mode; EditData converts it
		/// to int, and the note grid, file grid, upload link and custom-field link all use its text
		/// as the object id.
		/// </summary>
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Id;
		/// <summary>
		/// Client key of the loaded row; Page_Load converts it to int to look up the client name
		/// shown in Melvovex_TalbeTra_Client.
		/// </summary>
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Clientid;
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Name;
		protected System.Web.UI.WebControls.Label Label3;
		/// <summary>
		/// ReadData selects the item whose value equals the stored text, and submit saves
		/// SelectedValue, while printing shows the item's display text instead.
		/// </summary>
		protected System.Web.UI.WebControls.RadioButtonList Melvovex_TalbeTra_Sex;
		protected System.Web.UI.WebControls.Label Label14;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Client;
		protected System.Web.UI.WebControls.Label Label11;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Dept;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Class;
		protected System.Web.UI.WebControls.Label Label4;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Work;
		protected System.Web.UI.WebControls.Label Label15;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Postion;
		protected System.Web.UI.WebControls.Label Label16;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Tech;
		protected System.Web.UI.WebControls.Label Label5;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Phone;
		protected System.Web.UI.WebControls.Label Label6;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Mobile;
		protected System.Web.UI.WebControls.Label Label7;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Fax;
		protected System.Web.UI.WebControls.Label Label8;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Email;
		protected System.Web.UI.WebControls.Label Label9;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Birthday;
		protected System.Web.UI.WebControls.ImageButton ImageButton1;
		protected System.Web.UI.WebControls.Label Label13;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_URL;
		protected System.Web.UI.WebControls.Label Label10;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Country;
		protected System.Web.UI.WebControls.Label Label12;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_City;
		protected System.Web.UI.WebControls.Label Label19;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Postnum;
		protected System.Web.UI.WebControls.Label Label18;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Address;
		protected System.Web.UI.WebControls.Label Label36;
		/// <summary>
		/// Entry time: set to the server clock in add mode, shown as text and saved as text.
		/// </summary>
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Time;
		protected System.Web.UI.WebControls.ImageButton Imagebutton4;
		protected System.Web.UI.WebControls.Label Label37;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Recorder;
		protected System.Web.UI.WebControls.Label Label35;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Department;
		/// <summary>
		/// Checked from the row's Locked flag; when it is set on load, BtSubmit is disabled. Only
		/// users whose level is above 3 can change it.
		/// </summary>
		protected System.Web.UI.WebControls.CheckBox Locked;
		protected System.Web.UI.WebControls.CheckBox Melvovex_TalbeTra_IsWeb;
		protected System.Web.UI.WebControls.CheckBox Melvovex_TalbeTra_IsMailList;
		protected System.Web.UI.WebControls.CheckBox Melvovex_TalbeTra_IsPublic;
		/// <summary>
		/// Saved as Y or N like the other flags; it can be changed only by users whose level is
		/// above 3.
		/// </summary>
		protected System.Web.UI.WebControls.CheckBox DeleteFlag;
		protected System.Web.UI.WebControls.Panel Panel1;
		protected System.Web.UI.WebControls.Button Button4;
		protected System.Web.UI.WebControls.Label Label17;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Like;
		protected System.Web.UI.WebControls.Label Label20;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_FirstTime;
		protected System.Web.UI.WebControls.ImageButton Imagebutton2;
		protected System.Web.UI.WebControls.Label Label21;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_LatelyTime;
		protected System.Web.UI.WebControls.ImageButton Imagebutton3;
		protected System.Web.UI.WebControls.Label Label22;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Salary;
		protected System.Web.UI.WebControls.Label Label23;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_NationPlace;
		protected System.Web.UI.WebControls.Label Label24;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Nation;
		protected System.Web.UI.WebControls.Label Label25;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Mate;
		protected System.Web.UI.WebControls.Label Label26;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_ContactName;
		protected System.Web.UI.WebControls.Label Label27;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_ContactPhone;
		protected System.Web.UI.WebControls.Label Label28;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Identity;
		protected System.Web.UI.WebControls.Label Label29;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Bank;
		protected System.Web.UI.WebControls.Label Label30;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_ATM;
		protected System.Web.UI.WebControls.Label Label31;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_ICQ;
		protected System.Web.UI.WebControls.Label Label32;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_OICQ;
		protected System.Web.UI.WebControls.Label Label33;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_MSN;
		protected System.Web.UI.WebControls.Label Label34;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_LT;
		protected System.Web.UI.WebControls.Panel Panel2;
		protected System.Web.UI.WebControls.Button Button5;
		/// <summary>
		/// Rich-text remark whose design-mode stylesheet comes from Session["Css"]; AddData and
		/// EditData escape it with a direct Replace instead of SqlText.
		/// </summary>
		protected FreeTextBoxControls.FreeTextBox Melvovex_TalbeTra_Info;
		protected System.Web.UI.WebControls.Panel Panel3;
		/// <summary>
		/// The caption switches between the add and edit texts by mode; hidden for levels below 2
		/// and disabled for locked rows.
		/// </summary>
		protected System.Web.UI.WebControls.Button BtSubmit;
		protected System.Web.UI.WebControls.Button Btcopy;
		protected System.Web.UI.WebControls.Button Btsearch;
		protected System.Web.UI.WebControls.Button Button3;
		protected System.Web.UI.WebControls.Button Button2;
		protected System.Web.UI.WebControls.Button BtPrint;
		/// <summary>
		/// Index 0 sends the print table to PrintInfo.aspx; any other index sends it to
		/// PrintInfoWord.aspx.
		/// </summary>
		protected System.Web.UI.WebControls.DropDownList PrintList;
		/// <summary>
		/// When checked, BtPrint includes the field rows; CheckBox1 governs only the remark row.
		/// </summary>
		protected System.Web.UI.WebControls.CheckBox CheckBox2;
		protected System.Web.UI.WebControls.CheckBox CheckBox1;
		protected System.Web.UI.WebControls.Button BtFile;
		/// <summary>
		/// Status line for success texts and for exception messages caught in ReadData, NotOnly and
		/// getclientname.
		/// </summary>
		protected System.Web.UI.WebControls.Label Msg;
		protected System.Web.UI.WebControls.Label Label38;
		protected System.Web.UI.WebControls.TextBox TextBox1;
		protected System.Web.UI.WebControls.Button Button6;
		protected System.Web.UI.WebControls.DataGrid DataGridNote;
		protected System.Web.UI.WebControls.Label Label39;
		/// <summary>
		/// Lists validation failures from ValidateCustom; it is hidden again once validation
		/// passes.
		/// </summary>
		protected System.Web.UI.WebControls.DataGrid DGValidate;
		protected System.Web.UI.WebControls.DataGrid DataGridFile;

		/// <summary>
		/// All setup runs only on the first request; on postbacks the controls keep their posted
		/// values through view state, so handlers read what the user entered.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
			if(!IsPostBack)
			{
				// Session["Css"].ToString() throws when the key is missing, as do the Department,
				// Name and PageSizeS lookups below, so a populated session is required.
				Melvovex_TalbeTra_Info.DesignModeCss=Session["Css"].ToString();
				// Any other mode value, including a missing one, is treated as opening an existing
				// row.
				if(Request.QueryString["mode"]=="add")
				{
					this.BtSubmit.Text="添加记录";
					this.BtPrint.Enabled=false;
					this.Btcopy.Enabled=false;
					// Add mode pre-fills department, entry time and recorder from the session and
					// the server clock; DateTime.Now.ToString() follows the server culture's
					// format.
					Melvovex_TalbeTra_Department.Text=Session["Department"].ToString();
					Melvovex_TalbeTra_Time.Text=System.DateTime.Now.ToString();
					Melvovex_TalbeTra_Recorder.Text=Session["Name"].ToString();
					// Notes and files are keyed on the row id, which is empty in add mode, so both
					// buttons are disabled.
					this.Button6.Enabled=false;
					this.BtFile.Enabled=false;
					this.LabelCF.Visible=false;
				}
				else
				{
					this.BtSubmit.Text="修改记录";
					Panel3.Visible=true;
					// ReadData must run first because it fills Melvovex_TalbeTra_Clientid, which
					// the next line reads.
					ReadData();
					// An empty client id, as left when ReadData found no row, makes
					// Convert.ToInt32 throw a FormatException here; an id with no client row gets
					// the 未知 placeholder from getclientname.
					Melvovex_TalbeTra_Client.Text=getclientname(Convert.ToInt32(Melvovex_TalbeTra_Clientid.Text));
					// A locked row can still be viewed, but it can't be resubmitted.
					if(this.Locked.Checked==true)
						BtSubmit.Enabled=false;
				}
				// Both flag boxes start read-only for everyone; only the level check further down
				// re-enables them.
				this.Locked.Enabled=false;
				this.DeleteFlag.Enabled=false;
				string strTemp;
				// getint is called again for each threshold. A level below 1 writes an alert
				// script and calls Response.End, so nothing after this point runs or renders.
				if(Employee.Employee.getint("a6",Convert.ToInt32(Session["EmployeeCode"]))<1)
				{	
					strTemp="<Script language=javascript>";
					strTemp=strTemp+" alert('很抱歉，您没有访问这个页面的权限。');";
					strTemp=strTemp+"</script>";
					Response.Write(strTemp);
					Response.End();
				}
				// A level below 2 (that is, exactly 1 once the check above passes) leaves the page
				// read-only: submit and copy are hidden and notes can't be added.
				if(Employee.Employee.getint("a6",Convert.ToInt32(Session["EmployeeCode"]))<2)
				{
					this.Btcopy.Visible=false;
					this.BtSubmit.Visible=false;
					this.Button6.Enabled=false;
				}
				// Only levels of 4 or more may change Locked and DeleteFlag; levels 2 and 3 can
				// save the row but can't touch those flags.
				if(Employee.Employee.getint("a6",Convert.ToInt32(Session["EmployeeCode"]))>3)
				{
					this.Locked.Enabled=true;
					this.DeleteFlag.Enabled=true;
				}
				// Each date image button is shown only when its date box holds text, because its
				// handler sends that text to TimePast.aspx.
				if(Melvovex_TalbeTra_Birthday.Text!="")
					this.ImageButton1.Visible=true;
				else
					this.ImageButton1.Visible=false;
				if(Melvovex_TalbeTra_FirstTime.Text!="")
					this.Imagebutton2.Visible=true;
				else
					this.Imagebutton2.Visible=false;
				if(Melvovex_TalbeTra_LatelyTime.Text!="")
					this.Imagebutton3.Visible=true;
				else
					this.Imagebutton3.Visible=false;
				if(Melvovex_TalbeTra_Time.Text!="")
					this.Imagebutton4.Visible=true;
				else
					this.Imagebutton4.Visible=false;
				// The grids bind after ReadData so they filter on the loaded id; in add mode the
				// id is empty, so both query ObjectId=''.
				BindDbGridNote();
				BindDbGridFile();
				// Link to the custom-field page for this row's id; LabelCF is hidden in add mode,
				// where the id is empty.
				LabelCF.Text="<a HREF=../config/ShowField.aspx?Fid="+this.Melvovex_TalbeTra_Id.Text+"&Atype=Melvovex_TalbeTra_Linkman ><B>*自定义字段信息*</B></A>&nbsp;&nbsp;";
			}
		}

		#region Web 窗体设计器生成的代码
		/// <summary>
		/// InitializeComponent attaches every handler, Page_Load included, so dropping a line from
		/// it silently disconnects that event.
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
			this.ImageButton1.Click += new System.Web.UI.ImageClickEventHandler(this.ImageButton1_Click);
			this.Imagebutton4.Click += new System.Web.UI.ImageClickEventHandler(this.Imagebutton4_Click);
			this.Button4.Click += new System.EventHandler(this.Button4_Click);
			this.Imagebutton2.Click += new System.Web.UI.ImageClickEventHandler(this.Imagebutton2_Click);
			this.Imagebutton3.Click += new System.Web.UI.ImageClickEventHandler(this.Imagebutton3_Click);
			this.Button5.Click += new System.EventHandler(this.Button5_Click);
			this.BtSubmit.Click += new System.EventHandler(this.BtSubmit_Click);
			this.Btcopy.Click += new System.EventHandler(this.Btcopy_Click);
			this.Btsearch.Click += new System.EventHandler(this.Btsearch_Click);
			this.Button3.Click += new System.EventHandler(this.Button3_Click);
			this.Button2.Click += new System.EventHandler(this.Button2_Click);
			this.BtPrint.Click += new System.EventHandler(this.BtPrint_Click);
			this.BtFile.Click += new System.EventHandler(this.BtFile_Click);
			this.Button6.Click += new System.EventHandler(this.Button6_Click);
			this.DataGridNote.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.DataGridNote_PageIndexChanged);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		/// <summary>
		/// On a validation failure the handler returns with the errors shown in DGValidate.
		/// Otherwise the mode selects insert or update, and because Response.Redirect ends the
		/// request, the Msg text set by AddData or EditData is never rendered.
		/// </summary>
		private void BtSubmit_Click(object sender, System.EventArgs e)
		{
			if(!ValidateCustom())
				return;
			if(Request.QueryString["mode"]=="add")
			{
				// Arguments are positional and must follow AddData's parameter order. An empty
				// salary becomes 0, other salary text goes through Convert.ToInt32, and the
				// checkboxes become Y or N.
				this.AddData(Melvovex_TalbeTra_Name.Text,Melvovex_TalbeTra_Sex.SelectedValue==null?"":Melvovex_TalbeTra_Sex.SelectedValue,Melvovex_TalbeTra_Client.Text,Melvovex_TalbeTra_Clientid.Text,Melvovex_TalbeTra_Dept.Text,Melvovex_TalbeTra_Class.Text,Melvovex_TalbeTra_Work.Text,Melvovex_TalbeTra_Postion.Text,Melvovex_TalbeTra_Tech.Text,Melvovex_TalbeTra_Phone.Text,Melvovex_TalbeTra_Mobile.Text,Melvovex_TalbeTra_Fax.Text,Melvovex_TalbeTra_Email.Text,Melvovex_TalbeTra_Birthday.Text,Melvovex_TalbeTra_Country.Text,Melvovex_TalbeTra_City.Text,Melvovex_TalbeTra_Address.Text,Melvovex_TalbeTra_Postnum.Text,Melvovex_TalbeTra_URL.Text,Melvovex_TalbeTra_Like.Text,Melvovex_TalbeTra_FirstTime.Text,Melvovex_TalbeTra_LatelyTime.Text,Melvovex_TalbeTra_Salary.Text==""?0:Convert.ToInt32(Melvovex_TalbeTra_Salary.Text),Melvovex_TalbeTra_NationPlace.Text,Melvovex_TalbeTra_Nation.Text,Melvovex_TalbeTra_Mate.Text,Melvovex_TalbeTra_ContactName.Text,Melvovex_TalbeTra_ContactPhone.Text,Melvovex_TalbeTra_Identity.Text,Melvovex_TalbeTra_Bank.Text,Melvovex_TalbeTra_ATM.Text,Melvovex_TalbeTra_ICQ.Text,Melvovex_TalbeTra_OICQ.Text,Melvovex_TalbeTra_MSN.Text,Melvovex_TalbeTra_LT.Text,Melvovex_TalbeTra_Department.Text,Melvovex_TalbeTra_Time.Text,Melvovex_TalbeTra_Recorder.Text,Melvovex_TalbeTra_Info.Text,this.Melvovex_TalbeTra_IsMailList.Checked==true?"Y":"N",this.Melvovex_TalbeTra_IsPublic.Checked==true?"Y":"N",this.DeleteFlag.Checked==true?"Y":"N",this.Locked.Checked==true?"Y":"N");
				// Session keys hand the result type ('a' for add) and the next-step links to
				// ../include/Isok.aspx.
				Session["posttype"]="a";
				Session["postnew"]="../Cl/LinkmanEdit.aspx?mode=add";
				Session["postlist"]="../Cl/Linkman.aspx";
				Response.Redirect("../include/Isok.aspx");
			}
			else
			{
				// The row key is read back from the Id text box that ReadData filled on the first
				// request.
				this.EditData(Convert.ToInt32(Melvovex_TalbeTra_Id.Text),Melvovex_TalbeTra_Name.Text,Melvovex_TalbeTra_Sex.SelectedValue==null?"":Melvovex_TalbeTra_Sex.SelectedValue,Melvovex_TalbeTra_Client.Text,Melvovex_TalbeTra_Clientid.Text,Melvovex_TalbeTra_Dept.Text,Melvovex_TalbeTra_Class.Text,Melvovex_TalbeTra_Work.Text,Melvovex_TalbeTra_Postion.Text,Melvovex_TalbeTra_Tech.Text,Melvovex_TalbeTra_Phone.Text,Melvovex_TalbeTra_Mobile.Text,Melvovex_TalbeTra_Fax.Text,Melvovex_TalbeTra_Email.Text,Melvovex_TalbeTra_Birthday.Text,Melvovex_TalbeTra_Country.Text,Melvovex_TalbeTra_City.Text,Melvovex_TalbeTra_Address.Text,Melvovex_TalbeTra_Postnum.Text,Melvovex_TalbeTra_URL.Text,Melvovex_TalbeTra_Like.Text,Melvovex_TalbeTra_FirstTime.Text,Melvovex_TalbeTra_LatelyTime.Text,Melvovex_TalbeTra_Salary.Text==""?0:Convert.ToInt32(Melvovex_TalbeTra_Salary.Text),Melvovex_TalbeTra_NationPlace.Text,Melvovex_TalbeTra_Nation.Text,Melvovex_TalbeTra_Mate.Text,Melvovex_TalbeTra_ContactName.Text,Melvovex_TalbeTra_ContactPhone.Text,Melvovex_TalbeTra_Identity.Text,Melvovex_TalbeTra_Bank.Text,Melvovex_TalbeTra_ATM.Text,Melvovex_TalbeTra_ICQ.Text,Melvovex_TalbeTra_OICQ.Text,Melvovex_TalbeTra_MSN.Text,Melvovex_TalbeTra_LT.Text,Melvovex_TalbeTra_Department.Text,Melvovex_TalbeTra_Time.Text,Melvovex_TalbeTra_Recorder.Text,Melvovex_TalbeTra_Info.Text,this.Melvovex_TalbeTra_IsMailList.Checked==true?"Y":"N",this.Melvovex_TalbeTra_IsPublic.Checked==true?"Y":"N",this.DeleteFlag.Checked==true?"Y":"N",this.Locked.Checked==true?"Y":"N");
				// 'e' marks an edit; the new-record link still points at add mode.
				Session["posttype"]="e";
				Session["postnew"]="../Cl/LinkmanEdit.aspx?mode=add";
				Session["postlist"]="../Cl/Linkman.aspx";
				Response.Redirect("../include/Isok.aspx");
			}

		}

		/// <summary>
		/// Builds a description/value table that holds only the non-empty fields. For example, with
		/// CheckBox2 checked, CheckBox1 unchecked, and only the id 12 and a name filled in, the
		/// table has exactly two rows: 编号/12 and the name row.
		/// </summary>
		private void BtPrint_Click(object sender, System.EventArgs e)
		{
			System.Data.DataTable dt=new System.Data.DataTable();
			dt.Columns.Add(new System.Data.DataColumn("描述",typeof(string)));
			dt.Columns.Add(new System.Data.DataColumn("对应值",typeof(string)));
			System.Data.DataRow workRow;
			// CheckBox2 gates every field row; the remark row is gated separately by CheckBox1
			// further down.
			if(CheckBox2.Checked==true)
			{
				if(Melvovex_TalbeTra_Id.Text!="")
				{	
					workRow=dt.NewRow();
					workRow[0]="编号";
					workRow[1]=Melvovex_TalbeTra_Id.Text;
					dt.Rows.Add(workRow);
				}
				if(Melvovex_TalbeTra_Name.Text!="")
				{	
					workRow=dt.NewRow();
					workRow[0]="联系人姓名";
					workRow[1]=Melvovex_TalbeTra_Name.Text;
					dt.Rows.Add(workRow);
				}
				// SelectedItem is null when no radio button is chosen, so it is tested before its
				// Text is read.
				if(Melvovex_TalbeTra_Sex.SelectedItem!=null && Melvovex_TalbeTra_Sex.SelectedItem.Text!="")
				{	
					workRow=dt.NewRow();
					workRow[0]="性别";
					workRow[1]=Melvovex_TalbeTra_Sex.SelectedItem.Text;
					dt.Rows.Add(workRow);
				}
				if(Melvovex_TalbeTra_Client.Text!="")
				{	
					workRow=dt.NewRow();
					workRow[0]="公司";
					workRow[1]=Melvovex_TalbeTra_Client.Text;
					dt.Rows.Add(workRow);
				}
				if(Melvovex_TalbeTra_Dept.Text!="")
				{	
					workRow=dt.NewRow();
					workRow[0]="客户部门";
					workRow[1]=Melvovex_TalbeTra_Dept.Text;
					dt.Rows.Add(workRow);
				}
				if(Melvovex_TalbeTra_Class.Text!="")
				{	
					workRow=dt.NewRow();
					workRow[0]="联系人类型";
					workRow[1]=Melvovex_TalbeTra_Class.Text;
					dt.Rows.Add(workRow);
				}
				if(Melvovex_TalbeTra_Work.Text!="")
				{	
					workRow=dt.NewRow();
					workRow[0]="职业";
					workRow[1]=Melvovex_TalbeTra_Work.Text;
					dt.Rows.Add(workRow);
				}
				if(Melvovex_TalbeTra_Postion.Text!="")
				{	
					workRow=dt.NewRow();
					workRow[0]="职位";
					workRow[1]=Melvovex_TalbeTra_Postion.Text;
					dt.Rows.Add(workRow);
				}
				if(Melvovex_TalbeTra_Tech.Text!="")
				{	
					workRow=dt.NewRow();
					workRow[0]="职称";
					workRow[1]=Melvovex_TalbeTra_Tech.Text;
					dt.Rows.Add(workRow);
				}
				if(Melvovex_TalbeTra_Phone.Text!="")
				{	
					workRow=dt.NewRow();
					workRow[0]="电话";
					workRow[1]=Melvovex_TalbeTra_Phone.Text;
					dt.Rows.Add(workRow);
				}
				if(Melvovex_TalbeTra_Mobile.Text!="")
				{	
					workRow=dt.NewRow();
					workRow[0]="手机";
					workRow[1]=Melvovex_TalbeTra_Mobile.Text;
					dt.Rows.Add(workRow);
				}
				if(Melvovex_TalbeTra_Fax.Text!="")
				{	
					workRow=dt.NewRow();
					workRow[0]="传真号码";
					workRow[1]=Melvovex_TalbeTra_Fax.Text;
					dt.Rows.Add(workRow);
				}
				if(Melvovex_TalbeTra_Email.Text!="")
				{	
					workRow=dt.NewRow();
					workRow[0]="电子邮件";
					workRow[1]=Melvovex_TalbeTra_Email.Text;
					dt.Rows.Add(workRow);
				}
				if(Melvovex_TalbeTra_Birthday.Text!="")
				{	
					workRow=dt.NewRow();
					workRow[0]="生日";
					workRow[1]=Melvovex_TalbeTra_Birthday.Text;
					dt.Rows.Add(workRow);
				}
				if(Melvovex_TalbeTra_Country.Text!="")
				{	
					workRow=dt.NewRow();
					workRow[0]="国家";
					workRow[1]=Melvovex_TalbeTra_Country.Text;
					dt.Rows.Add(workRow);
				}
				if(Melvovex_TalbeTra_City.Text!="")
				{	
					workRow=dt.NewRow();
					workRow[0]="城市";
					workRow[1]=Melvovex_TalbeTra_City.Text;
					dt.Rows.Add(workRow);
				}
				if(Melvovex_TalbeTra_Email.Text!="")
				{	
					workRow=dt.NewRow();
					workRow[0]="电子邮件";
					workRow[1]=Melvovex_TalbeTra_Email.Text;
					dt.Rows.Add(workRow);
				}
				if(Melvovex_TalbeTra_Address.Text!="")
				{	
					workRow=dt.NewRow();
					workRow[0]="地址";
					workRow[1]=Melvovex_TalbeTra_Address.Text;
					dt.Rows.Add(workRow);
				}
				if(Melvovex_TalbeTra_Postnum.Text!="")
				{	
					workRow=dt.NewRow();
					workRow[0]="邮编";
					workRow[1]=Melvovex_TalbeTra_Postnum.Text;
					dt.Rows.Add(workRow);
				}
				if(Melvovex_TalbeTra_URL.Text!="")
				{	
					workRow=dt.NewRow();
					workRow[0]="主页";
					workRow[1]=Melvovex_TalbeTra_URL.Text;
					dt.Rows.Add(workRow);
				}
				if(Melvovex_TalbeTra_Like.Text!="")
				{	
					workRow=dt.NewRow();
					workRow[0]="兴趣爱好";
					workRow[1]=Melvovex_TalbeTra_Like.Text;
					dt.Rows.Add(workRow);
				}
				if(Melvovex_TalbeTra_FirstTime.Text!="")
				{	
					workRow=dt.NewRow();
					workRow[0]="第一次会谈时间";
					workRow[1]=Melvovex_TalbeTra_FirstTime.Text;
					dt.Rows.Add(workRow);
				}
				if(Melvovex_TalbeTra_LatelyTime.Text!="")
				{	
					workRow=dt.NewRow();
					workRow[0]="最近联络时间";
					workRow[1]=Melvovex_TalbeTra_LatelyTime.Text;
					dt.Rows.Add(workRow);
				}
				// Salary is printed as raw text, not as the converted int.
				if(Melvovex_TalbeTra_Salary.Text!="")
				{	
					workRow=dt.NewRow();
					workRow[0]="年薪";
					workRow[1]=Melvovex_TalbeTra_Salary.Text;
					dt.Rows.Add(workRow);
				}
				if(Melvovex_TalbeTra_NationPlace.Text!="")
				{	
					workRow=dt.NewRow();
					workRow[0]="籍贯";
					workRow[1]=Melvovex_TalbeTra_NationPlace.Text;
					dt.Rows.Add(workRow);
				}
				if(Melvovex_TalbeTra_Nation.Text!="")
				{	
					workRow=dt.NewRow();
					workRow[0]="民族";
					workRow[1]=Melvovex_TalbeTra_Nation.Text;
					dt.Rows.Add(workRow);
				}
				if(Melvovex_TalbeTra_Mate.Text!="")
				{	
					workRow=dt.NewRow();
					workRow[0]="配偶姓名";
					workRow[1]=Melvovex_TalbeTra_Mate.Text;
					dt.Rows.Add(workRow);
				}
				if(Melvovex_TalbeTra_ContactName.Text!="")
				{	
					workRow=dt.NewRow();
					workRow[0]="紧急联系人姓名";
					workRow[1]=Melvovex_TalbeTra_ContactName.Text;
					dt.Rows.Add(workRow);
				}
				if(Melvovex_TalbeTra_ContactPhone.Text!="")
				{	
					workRow=dt.NewRow();
					workRow[0]="紧急联系电话";
					workRow[1]=Melvovex_TalbeTra_ContactPhone.Text;
					dt.Rows.Add(workRow);
				}
				if(Melvovex_TalbeTra_Identity.Text!="")
				{	
					workRow=dt.NewRow();
					workRow[0]="身份证号码";
					workRow[1]=Melvovex_TalbeTra_Identity.Text;
					dt.Rows.Add(workRow);
				}
				if(Melvovex_TalbeTra_Bank.Text!="")
				{	
					workRow=dt.NewRow();
					workRow[0]="开户银行";
					workRow[1]=Melvovex_TalbeTra_Bank.Text;
					dt.Rows.Add(workRow);
				}
				if(Melvovex_TalbeTra_ATM.Text!="")
				{	
					workRow=dt.NewRow();
					workRow[0]="银行账户";
					workRow[1]=Melvovex_TalbeTra_ATM.Text;
					dt.Rows.Add(workRow);
				}
				if(Melvovex_TalbeTra_ICQ.Text!="")
				{	
					workRow=dt.NewRow();
					workRow[0]="ICQ";
					workRow[1]=Melvovex_TalbeTra_ICQ.Text;
					dt.Rows.Add(workRow);
				}
				if(Melvovex_TalbeTra_OICQ.Text!="")
				{	
					workRow=dt.NewRow();
					workRow[0]="OICQ";
					workRow[1]=Melvovex_TalbeTra_OICQ.Text;
					dt.Rows.Add(workRow);
				}
				if(Melvovex_TalbeTra_MSN.Text!="")
				{	
					workRow=dt.NewRow();
					workRow[0]="MSN";
					workRow[1]=Melvovex_TalbeTra_MSN.Text;
					dt.Rows.Add(workRow);
				}
				if(Melvovex_TalbeTra_LT.Text!="")
				{	
					workRow=dt.NewRow();
					workRow[0]="小灵通";
					workRow[1]=Melvovex_TalbeTra_LT.Text;
					dt.Rows.Add(workRow);
				}
				if(Melvovex_TalbeTra_Department.Text!="")
				{	
					workRow=dt.NewRow();
					workRow[0]="相关部门";
					workRow[1]=Melvovex_TalbeTra_Department.Text;
					dt.Rows.Add(workRow);
				}
				if(Melvovex_TalbeTra_Time.Text!="")
				{	
					workRow=dt.NewRow();
					workRow[0]="录入时间";
					workRow[1]=Melvovex_TalbeTra_Time.Text;
					dt.Rows.Add(workRow);
				}
				if(Melvovex_TalbeTra_Recorder.Text!="")
				{	
					workRow=dt.NewRow();
					workRow[0]="录入人员";
					workRow[1]=Melvovex_TalbeTra_Recorder.Text;
					dt.Rows.Add(workRow);
				}
			}	
			// The remark row holds the FreeTextBox text unchanged, markup included.
			if(CheckBox1.Checked==true)
				if(Melvovex_TalbeTra_Info.Text!="")
				{	
					workRow=dt.NewRow();
					workRow[0]="备注";
					workRow[1]=Melvovex_TalbeTra_Info.Text;
					dt.Rows.Add(workRow);
				}
			// The table and its title travel to the print page through session, not the query
			// string; the drop-down then chooses the target page.
			Session["PrintInfo"]=dt;
			Session["title"]="联系人资料";
			if(this.PrintList.SelectedIndex==0)
				Response.Redirect("../include/PrintInfo.aspx");
			else
				Response.Redirect("../include/PrintInfoWord.aspx");
		}

		private void Button2_Click(object sender, System.EventArgs e)
		{
			// Returns to Linkman.aspx without saving anything.
			Response.Redirect("Linkman.aspx");
		}

		private void Button1_Click(object sender, System.EventArgs e)
		{
		}

		private void Button5_Click(object sender, System.EventArgs e)
		{
			// The panel state persists across postbacks through view state; Page_Load makes Panel3
			// visible whenever an existing row is opened.
			this.Panel3.Visible=!Panel3.Visible;
		}

		/// <summary>
		/// Loads one row into the controls. When both id and StrName are given, the name query wins
		/// because its assignment comes second.
		/// </summary>
		private void ReadData()
		{
			string strSql="",idS,StrName;
			idS=Request.QueryString["id"];
			StrName=Request.QueryString["StrName"];

			// SqlNumber turns a non-integer id into NULL. For example, id=abc gives
			// Melvovex_TalbeTra_Id=NULL, which matches no row in SQL, so the form stays empty.
			// With neither query value set, strSql stays an empty string.
			if(idS!=null)
				strSql="select * from  [Melvovex_TalbeTra_Linkman] where  Melvovex_TalbeTra_Id="+SqlNumber(idS);
			// top 1 keeps the name lookup to a single row even when several rows share the name.
			if(StrName!=null)
				strSql="select top 1 * from  [Melvovex_TalbeTra_Linkman] where  Melvovex_TalbeTra_Name='"+SqlText(StrName)+"'";

			try
			{	
				WebHelp.ADOHelper ad=new ADOHelper();
				OleDbDataReader dr=ad.ExecuteRead(strSql);
				// Each row read overwrites the controls, so if several rows came back, the last
				// one would be what remains.
				while(dr.Read())
				{
					Melvovex_TalbeTra_Id.Text=dr["Melvovex_TalbeTra_Id"].ToString();
					Melvovex_TalbeTra_Name.Text=dr["Melvovex_TalbeTra_Name"].ToString();
					// FindByValue returns null when no item has the stored value, and the radio
					// list is then left without a selection.
					ListItem sexItem=Melvovex_TalbeTra_Sex.Items.FindByValue(dr["Melvovex_TalbeTra_Sex"].ToString());
					if(sexItem!=null)
						sexItem.Selected=true;
					Melvovex_TalbeTra_Clientid.Text=dr["Melvovex_TalbeTra_Clientid"].ToString();
					Melvovex_TalbeTra_Dept.Text=dr["Melvovex_TalbeTra_Dept"].ToString();
					Melvovex_TalbeTra_Class.Text=dr["Melvovex_TalbeTra_Class"].ToString();
					Melvovex_TalbeTra_Work.Text=dr["Melvovex_TalbeTra_Work"].ToString();
					Melvovex_TalbeTra_Postion.Text=dr["Melvovex_TalbeTra_Postion"].ToString();
					Melvovex_TalbeTra_Tech.Text=dr["Melvovex_TalbeTra_Tech"].ToString();	
					Melvovex_TalbeTra_Phone.Text=dr["Melvovex_TalbeTra_Phone"].ToString();
					Melvovex_TalbeTra_Mobile.Text=dr["Melvovex_TalbeTra_Mobile"].ToString();
					Melvovex_TalbeTra_Fax.Text=dr["Melvovex_TalbeTra_Fax"].ToString();	
					Melvovex_TalbeTra_Email.Text=dr["Melvovex_TalbeTra_Email"].ToString();
					Melvovex_TalbeTra_Birthday.Text=dr["Melvovex_TalbeTra_Birthday"].ToString();
					Melvovex_TalbeTra_Country.Text=dr["Melvovex_TalbeTra_Country"].ToString();	
					Melvovex_TalbeTra_City.Text=dr["Melvovex_TalbeTra_City"].ToString();	
					Melvovex_TalbeTra_Address.Text=dr["Melvovex_TalbeTra_Address"].ToString();	
					Melvovex_TalbeTra_Postnum.Text=dr["Melvovex_TalbeTra_Postnum"].ToString();
					Melvovex_TalbeTra_URL.Text=dr["Melvovex_TalbeTra_URL"].ToString();	
					Melvovex_TalbeTra_Like.Text=dr["Melvovex_TalbeTra_Like"].ToString();	
					Melvovex_TalbeTra_FirstTime.Text=dr["Melvovex_TalbeTra_FirstTime"].ToString();	
					Melvovex_TalbeTra_LatelyTime.Text=dr["Melvovex_TalbeTra_LatelyTime"].ToString();	
					Melvovex_TalbeTra_Salary.Text=dr["Melvovex_TalbeTra_Salary"].ToString();	
					Melvovex_TalbeTra_NationPlace.Text=dr["Melvovex_TalbeTra_NationPlace"].ToString();	
					Melvovex_TalbeTra_Nation.Text=dr["Melvovex_TalbeTra_Nation"].ToString();
					Melvovex_TalbeTra_Mate.Text=dr["Melvovex_TalbeTra_Mate"].ToString();
					Melvovex_TalbeTra_ContactName.Text=dr["Melvovex_TalbeTra_ContactName"].ToString();
					Melvovex_TalbeTra_ContactPhone.Text=dr["Melvovex_TalbeTra_ContactPhone"].ToString();	
					Melvovex_TalbeTra_Identity.Text=dr["Melvovex_TalbeTra_Identity"].ToString();	
					Melvovex_TalbeTra_Bank.Text=dr["Melvovex_TalbeTra_Bank"].ToString();	
					Melvovex_TalbeTra_ATM.Text=dr["Melvovex_TalbeTra_ATM"].ToString();
					Melvovex_TalbeTra_ICQ.Text=dr["Melvovex_TalbeTra_ICQ"].ToString();
					Melvovex_TalbeTra_OICQ.Text=dr["Melvovex_TalbeTra_OICQ"].ToString();	
					Melvovex_TalbeTra_MSN.Text=dr["Melvovex_TalbeTra_MSN"].ToString();	
					Melvovex_TalbeTra_LT.Text=dr["Melvovex_TalbeTra_LT"].ToString();	
					Melvovex_TalbeTra_Info.Text=dr["Melvovex_TalbeTra_Info"].ToString();
					Melvovex_TalbeTra_Department.Text=dr["Melvovex_TalbeTra_Department"].ToString();
					Melvovex_TalbeTra_Time.Text=dr["Melvovex_TalbeTra_Time"].ToString();
					Melvovex_TalbeTra_Recorder.Text=dr["Melvovex_TalbeTra_Recorder"].ToString();
					// Flags are Y/N text. Anything other than exactly Y, including a DBNull (whose
					// ToString is empty), unchecks the box.
					if("Y"==dr["DeleteFlag"].ToString())
						this.DeleteFlag.Checked=true;
					else
						this.DeleteFlag.Checked=false;
					if("Y"==dr["Melvovex_TalbeTra_IsPublic"].ToString())
						this.Melvovex_TalbeTra_IsPublic.Checked=true;
					else
						Melvovex_TalbeTra_IsPublic.Checked=false;
					if("Y"==dr["Locked"].ToString())
						this.Locked.Checked=true;
					else
						this.Locked.Checked=false;
					if("Y"==dr["Melvovex_TalbeTra_IsMailList"].ToString())
						this.Melvovex_TalbeTra_IsMailList.Checked=true;
					else
						Melvovex_TalbeTra_IsMailList.Checked=false;
					if("Y"==dr["Melvovex_TalbeTra_IsWeb"].ToString())
						this.Melvovex_TalbeTra_IsWeb.Checked=true;
					else
						Melvovex_TalbeTra_IsWeb.Checked=false;
					
				}
				ad.DisposeD();
				dr.Close();
			}
			catch(Exception Error)
			{				
				// On any exception the message appears in Msg, and the controls keep whatever was
				// filled before the failure.
				Msg.Text=Error.Message.ToString();
			}
		}

		/// <summary>
		/// Inserts one row from 43 values matched by position. A new column must be added at the
		/// same place in the column list, the value list, the parameter list and every caller.
		/// </summary>
		private void AddData( string Melvovex_TalbeTra_Name,
			string Melvovex_TalbeTra_Sex,
			string Melvovex_TalbeTra_Client,
			string Melvovex_TalbeTra_Clientid,
			string Melvovex_TalbeTra_Dept,
			string Melvovex_TalbeTra_Class,
			string Melvovex_TalbeTra_Work,
			string Melvovex_TalbeTra_Postion,
			string Melvovex_TalbeTra_Tech,
			string Melvovex_TalbeTra_Phone,
			string Melvovex_TalbeTra_Mobile,
			string Melvovex_TalbeTra_Fax,
			string Melvovex_TalbeTra_Email,
			string Melvovex_TalbeTra_Birthday,
			string Melvovex_TalbeTra_Country,
			string Melvovex_TalbeTra_City,
			string Melvovex_TalbeTra_Address,
			string Melvovex_TalbeTra_Postnum,
			string Melvovex_TalbeTra_URL,
			string Melvovex_TalbeTra_Like,
			string Melvovex_TalbeTra_FirstTime,
			string Melvovex_TalbeTra_LatelyTime,
			int Melvovex_TalbeTra_Salary,
			string Melvovex_TalbeTra_NationPlace,
			string Melvovex_TalbeTra_Nation,
			string Melvovex_TalbeTra_Mate,
			string Melvovex_TalbeTra_ContactName,
			string Melvovex_TalbeTra_ContactPhone,
			string Melvovex_TalbeTra_Identity,
			string Melvovex_TalbeTra_Bank,
			string Melvovex_TalbeTra_ATM,
			string Melvovex_TalbeTra_ICQ,
			string Melvovex_TalbeTra_OICQ,
			string Melvovex_TalbeTra_MSN,
			string Melvovex_TalbeTra_LT,
			string Melvovex_TalbeTra_Department,
			string Melvovex_TalbeTra_Time,
			string Melvovex_TalbeTra_Recorder,
			string Melvovex_TalbeTra_Info,
			string Melvovex_TalbeTra_IsMailList,
			string Melvovex_TalbeTra_IsPublic,
			string DeleteFlag,
			string Locked
			)
		{
			WebHelp.ADOHelper ad=new ADOHelper();
			// Text values are quoted after SqlText doubles any single quote, so it's becomes
			// 'it''s'. Salary is an int and goes in unquoted, and Clientid is inserted as quoted
			// text here, while EditData writes it as a bare number.
			string strSql="insert into Melvovex_TalbeTra_Linkman (Melvovex_TalbeTra_Name, Melvovex_TalbeTra_Sex, Melvovex_TalbeTra_Client, Melvovex_TalbeTra_Clientid, Melvovex_TalbeTra_Dept, Melvovex_TalbeTra_Class, Melvovex_TalbeTra_Work, Melvovex_TalbeTra_Postion, Melvovex_TalbeTra_Tech, Melvovex_TalbeTra_Phone, Melvovex_TalbeTra_Mobile, Melvovex_TalbeTra_Fax, Melvovex_TalbeTra_Email, Melvovex_TalbeTra_Birthday, Melvovex_TalbeTra_Country, Melvovex_TalbeTra_City, Melvovex_TalbeTra_Address, Melvovex_TalbeTra_Postnum, Melvovex_TalbeTra_URL, Melvovex_TalbeTra_Like, Melvovex_TalbeTra_FirstTime, Melvovex_TalbeTra_LatelyTime, Melvovex_TalbeTra_Salary, Melvovex_TalbeTra_NationPlace, Melvovex_TalbeTra_Nation, Melvovex_TalbeTra_Mate, Melvovex_TalbeTra_ContactName, Melvovex_TalbeTra_ContactPhone, Melvovex_TalbeTra_Identity, Melvovex_TalbeTra_Bank, Melvovex_TalbeTra_ATM, Melvovex_TalbeTra_ICQ, Melvovex_TalbeTra_OICQ, Melvovex_TalbeTra_MSN, Melvovex_TalbeTra_LT, Melvovex_TalbeTra_Department, Melvovex_TalbeTra_Time, Melvovex_TalbeTra_Recorder, Melvovex_TalbeTra_Info, Melvovex_TalbeTra_IsMailList, Melvovex_TalbeTra_IsPublic, DeleteFlag, Locked) values ('"+
				SqlText(Melvovex_TalbeTra_Name)+"','"+
				SqlText(Melvovex_TalbeTra_Sex)+"','"+
				SqlText(Melvovex_TalbeTra_Client)+"','"+
				SqlText(Melvovex_TalbeTra_Clientid)+"','"+
				SqlText(Melvovex_TalbeTra_Dept)+"','"+
				SqlText(Melvovex_TalbeTra_Class)+"','"+
				SqlText(Melvovex_TalbeTra_Work)+"','"+
				SqlText(Melvovex_TalbeTra_Postion)+"','"+
				SqlText(Melvovex_TalbeTra_Tech)+"','"+
				SqlText(Melvovex_TalbeTra_Phone)+"','"+
				SqlText(Melvovex_TalbeTra_Mobile)+"','"+
				SqlText(Melvovex_TalbeTra_Fax)+"','"+
				SqlText(Melvovex_TalbeTra_Email)+"','"+
				SqlText(Melvovex_TalbeTra_Birthday)+"','"+
				SqlText(Melvovex_TalbeTra_Country)+"','"+
				SqlText(Melvovex_TalbeTra_City)+"','"+
				SqlText(Melvovex_TalbeTra_Address)+"','"+
				SqlText(Melvovex_TalbeTra_Postnum)+"','"+
				SqlText(Melvovex_TalbeTra_URL)+"','"+
				SqlText(Melvovex_TalbeTra_Like)+"','"+
				SqlText(Melvovex_TalbeTra_FirstTime)+"','"+
				SqlText(Melvovex_TalbeTra_LatelyTime)+"',"+
				Melvovex_TalbeTra_Salary+",'"+
				SqlText(Melvovex_TalbeTra_NationPlace)+"','"+
				SqlText(Melvovex_TalbeTra_Nation)+"','"+
				SqlText(Melvovex_TalbeTra_Mate)+"','"+
				SqlText(Melvovex_TalbeTra_ContactName)+"','"+
				SqlText(Melvovex_TalbeTra_ContactPhone)+"','"+
				SqlText(Melvovex_TalbeTra_Identity)+"','"+
				SqlText(Melvovex_TalbeTra_Bank)+"','"+
				SqlText(Melvovex_TalbeTra_ATM)+"','"+
				SqlText(Melvovex_TalbeTra_ICQ)+"','"+
				SqlText(Melvovex_TalbeTra_OICQ)+"','"+
				SqlText(Melvovex_TalbeTra_MSN)+"','"+
				SqlText(Melvovex_TalbeTra_LT)+"','"+
				SqlText(Melvovex_TalbeTra_Department)+"','"+
				SqlText(Melvovex_TalbeTra_Time)+"','"+
				SqlText(Melvovex_TalbeTra_Recorder)+"','"+
				Melvovex_TalbeTra_Info.Replace("'","''")+"','"+
				SqlText(Melvovex_TalbeTra_IsMailList)+"','"+
				SqlText(Melvovex_TalbeTra_IsPublic)+"','"+
				SqlText(DeleteFlag)+"','"+
				SqlText(Locked)+"')";
			// There is no try block here, so a failing insert throws to the caller before the log
			// entry is written.
			ad.ExecuteUpdate(strSql);
			// Logs the session user, the action text, the session department and a description
			// that ends with the new name.
			Include.Include.LogDo(Session["Name"].ToString(),"添加",Session["Department"].ToString(),"添加联系人"+Melvovex_TalbeTra_Name);
			ad.DisposeD();
			Msg.Text="已成功添加记录";
		}

		/// <summary>
		/// Rewrites all 43 stored columns of the row whose key equals the given id with the values
		/// passed in, so every column is replaced, not only the changed ones.
		/// </summary>
		private void EditData(int Melvovex_TalbeTra_Id,
			string Melvovex_TalbeTra_Name,
			string Melvovex_TalbeTra_Sex,
			string Melvovex_TalbeTra_Client,
			string Melvovex_TalbeTra_Clientid,
			string Melvovex_TalbeTra_Dept,
			string Melvovex_TalbeTra_Class,
			string Melvovex_TalbeTra_Work,
			string Melvovex_TalbeTra_Postion,
			string Melvovex_TalbeTra_Tech,
			string Melvovex_TalbeTra_Phone,
			string Melvovex_TalbeTra_Mobile,
			string Melvovex_TalbeTra_Fax,
			string Melvovex_TalbeTra_Email,
			string Melvovex_TalbeTra_Birthday,
			string Melvovex_TalbeTra_Country,
			string Melvovex_TalbeTra_City,
			string Melvovex_TalbeTra_Address,
			string Melvovex_TalbeTra_Postnum,
			string Melvovex_TalbeTra_URL,
			string Melvovex_TalbeTra_Like,
			string Melvovex_TalbeTra_FirstTime,
			string Melvovex_TalbeTra_LatelyTime,
			int Melvovex_TalbeTra_Salary,
			string Melvovex_TalbeTra_NationPlace,
			string Melvovex_TalbeTra_Nation,
			string Melvovex_TalbeTra_Mate,
			string Melvovex_TalbeTra_ContactName,
			string Melvovex_TalbeTra_ContactPhone,
			string Melvovex_TalbeTra_Identity,
			string Melvovex_TalbeTra_Bank,
			string Melvovex_TalbeTra_ATM,
			string Melvovex_TalbeTra_ICQ,
			string Melvovex_TalbeTra_OICQ,
			string Melvovex_TalbeTra_MSN,
			string Melvovex_TalbeTra_LT,
			string Melvovex_TalbeTra_Department,
			string Melvovex_TalbeTra_Time,
			string Melvovex_TalbeTra_Recorder,
			string Melvovex_TalbeTra_Info,
			string Melvovex_TalbeTra_IsMailList,
			string Melvovex_TalbeTra_IsPublic,
			string DeleteFlag,
			string Locked
			)
		{
			WebHelp.ADOHelper ad=new ADOHelper();
			// Clientid goes through SqlNumber, so '15' is written as 15 and an empty or
			// non-numeric id is written as NULL.
			string strSql="update Melvovex_TalbeTra_Linkman set Melvovex_TalbeTra_Name='"+
				SqlText(Melvovex_TalbeTra_Name)+"', Melvovex_TalbeTra_Sex='"+
				SqlText(Melvovex_TalbeTra_Sex)+"', Melvovex_TalbeTra_Client='"+
				SqlText(Melvovex_TalbeTra_Client)+"', Melvovex_TalbeTra_Clientid="+
				SqlNumber(Melvovex_TalbeTra_Clientid)+", Melvovex_TalbeTra_Dept='"+
				SqlText(Melvovex_TalbeTra_Dept)+"', Melvovex_TalbeTra_Class='"+
				SqlText(Melvovex_TalbeTra_Class)+"', Melvovex_TalbeTra_Work='"+
				SqlText(Melvovex_TalbeTra_Work)+"', Melvovex_TalbeTra_Postion='"+
				SqlText(Melvovex_TalbeTra_Postion)+"', Melvovex_TalbeTra_Tech='"+
				SqlText(Melvovex_TalbeTra_Tech)+"', Melvovex_TalbeTra_Phone='"+
				SqlText(Melvovex_TalbeTra_Phone)+"', Melvovex_TalbeTra_Mobile='"+
				SqlText(Melvovex_TalbeTra_Mobile)+"', Melvovex_TalbeTra_Fax='"+
				SqlText(Melvovex_TalbeTra_Fax)+"', Melvovex_TalbeTra_Email='"+
				SqlText(Melvovex_TalbeTra_Email)+"', Melvovex_TalbeTra_Birthday='"+
				SqlText(Melvovex_TalbeTra_Birthday)+"', Melvovex_TalbeTra_Country='"+
				SqlText(Melvovex_TalbeTra_Country)+"', Melvovex_TalbeTra_City='"+
				SqlText(Melvovex_TalbeTra_City)+"', Melvovex_TalbeTra_Address='"+
				SqlText(Melvovex_TalbeTra_Address)+"', Melvovex_TalbeTra_Postnum='"+
				SqlText(Melvovex_TalbeTra_Postnum)+"', Melvovex_TalbeTra_URL='"+
				SqlText(Melvovex_TalbeTra_URL)+"', Melvovex_TalbeTra_Like='"+
				SqlText(Melvovex_TalbeTra_Like)+"', Melvovex_TalbeTra_FirstTime='"+
				SqlText(Melvovex_TalbeTra_FirstTime)+"', Melvovex_TalbeTra_LatelyTime='"+
				SqlText(Melvovex_TalbeTra_LatelyTime)+"', Melvovex_TalbeTra_Salary="+
				Melvovex_TalbeTra_Salary+", Melvovex_TalbeTra_NationPlace='"+
				SqlText(Melvovex_TalbeTra_NationPlace)+"', Melvovex_TalbeTra_Nation='"+
				SqlText(Melvovex_TalbeTra_Nation)+"', Melvovex_TalbeTra_Mate='"+
				SqlText(Melvovex_TalbeTra_Mate)+"', Melvovex_TalbeTra_ContactName='"+
				SqlText(Melvovex_TalbeTra_ContactName)+"', Melvovex_TalbeTra_ContactPhone='"+
				SqlText(Melvovex_TalbeTra_ContactPhone)+"', Melvovex_TalbeTra_Identity='"+
				SqlText(Melvovex_TalbeTra_Identity)+"', Melvovex_TalbeTra_Bank='"+
				SqlText(Melvovex_TalbeTra_Bank)+"', Melvovex_TalbeTra_ATM='"+
				SqlText(Melvovex_TalbeTra_ATM)+"', Melvovex_TalbeTra_ICQ='"+
				SqlText(Melvovex_TalbeTra_ICQ)+"', Melvovex_TalbeTra_OICQ='"+
				SqlText(Melvovex_TalbeTra_OICQ)+"', Melvovex_TalbeTra_MSN='"+
				SqlText(Melvovex_TalbeTra_MSN)+"', Melvovex_TalbeTra_LT='"+
				SqlText(Melvovex_TalbeTra_LT)+"', Melvovex_TalbeTra_Department='"+
				SqlText(Melvovex_TalbeTra_Department)+"', Melvovex_TalbeTra_Time='"+
				SqlText(Melvovex_TalbeTra_Time)+"', Melvovex_TalbeTra_Recorder='"+
				SqlText(Melvovex_TalbeTra_Recorder)+"', Melvovex_TalbeTra_Info='"+
				Melvovex_TalbeTra_Info.Replace("'","''")+"', Melvovex_TalbeTra_IsMailList='"+
				SqlText(Melvovex_TalbeTra_IsMailList)+"',Melvovex_TalbeTra_IsPublic='"+
				SqlText(Melvovex_TalbeTra_IsPublic)+"',DeleteFlag='"+
				SqlText(DeleteFlag)+"',Locked='"+
				SqlText(Locked)+"' where Melvovex_TalbeTra_Id="+
				Melvovex_TalbeTra_Id+"";
			// Like AddData, this doesn't catch exceptions, so a failed update reaches the caller
			// before the log entry is written.
			ad.ExecuteUpdate(strSql);
			// The log description is the whole update statement with each single quote replaced by
			// “.
			Include.Include.LogDo(Session["Name"].ToString(),"修改",Session["Department"].ToString(),"修改联系人"+strSql.Replace("'","“"));
			ad.DisposeD();
			Msg.Text="已成功修改记录";
		}

		/// <summary>
		/// Doubles single quotes so the value can sit inside a quoted SQL literal, and turns null
		/// into an empty string; for example, it's becomes it''s.
		/// </summary>
		private static string SqlText(string value)
		{
			return value==null?"":value.Replace("'","''");
		}

		/// <summary>
		/// Returns the parsed integer as text or the literal NULL. For example, "42" gives 42, " 7
		/// " gives 7 (int.TryParse allows surrounding spaces by default), and "", "1.5", "abc" or
		/// an overflowing "99999999999" give NULL.
		/// </summary>
		private static string SqlNumber(string value)
		{
			int number;
			return int.TryParse(value,out number)?number.ToString():"NULL";
		}

		/// <summary>
		/// Each ValidateInfo pairs a caption, the text to test and a CheckType.
		/// Validator.ValidateList returns a table with one row per failure, and any row blocks the
		/// save by showing the table in DGValidate and returning false.
		/// </summary>
		private bool ValidateCustom()
		{
			ArrayList valueList = new ArrayList();
			valueList.Add(new ValidateInfo("联系人姓名",this.Melvovex_TalbeTra_Name.Text, CheckType.IsNotEmpty));
			valueList.Add(new ValidateInfo("第一次会谈时间", this.Melvovex_TalbeTra_FirstTime.Text, CheckType.IsDate));
			valueList.Add(new ValidateInfo("生日", this.Melvovex_TalbeTra_Birthday.Text, CheckType.IsDate));
			valueList.Add(new ValidateInfo("最近联络时间", this.Melvovex_TalbeTra_LatelyTime.Text, CheckType.IsDate));
			valueList.Add(new ValidateInfo("年薪", this.Melvovex_TalbeTra_Salary.Text, CheckType.IsDecimal));
			valueList.Add(new ValidateInfo("电子邮件", this.Melvovex_TalbeTra_Email.Text, CheckType.IsEMail));


			// Rows are bound through DefaultView so DGValidate shows every failure at once, not
			// just the first.
			DataTable dt = Validator.ValidateList(valueList);
			if(dt.Rows.Count>0)
			{
				this.DGValidate.DataSource=dt.DefaultView;
				this.DGValidate.DataBind();
				this.DGValidate.Visible=true;
				return false;
			}
			else
			{
				this.DGValidate.Visible=false;
				return true;
			}

		}
			
		
		/// <summary>
		/// Returns true when at least one row has exactly this name. It returns false when none
		/// does or when the query throws, and in that case the message goes to Msg.
		/// </summary>
		private bool NotOnly(string str)
		{
			string strSql="";
			
			strSql="select Melvovex_TalbeTra_Name from  [Melvovex_TalbeTra_Linkman] where  Melvovex_TalbeTra_Name='"+SqlText(str)+"'";

			try
			{	
				WebHelp.ADOHelper ad=new ADOHelper();
				OleDbDataReader dr=ad.ExecuteRead(strSql);
				if(dr.Read())
				{
					return true;
				}
				else
				{
					return false;
				}
			}
			catch(Exception Error)
			{				
				Msg.Text=Error.Message.ToString();
				return false;
			}
		}

		/// <summary>
		/// Saves the current form values as a new row through AddData and leaves the loaded row
		/// unchanged; validation runs first, as it does for submit.
		/// </summary>
		private void Btcopy_Click(object sender, System.EventArgs e)
		{
			if(!ValidateCustom())
				return;
			// Uses the same positional order as the add call in BtSubmit_Click, including the
			// empty-salary-to-0 rule and Y/N flags.
			AddData(Melvovex_TalbeTra_Name.Text,Melvovex_TalbeTra_Sex.SelectedItem.Text,Melvovex_TalbeTra_Client.Text,Melvovex_TalbeTra_Clientid.Text,Melvovex_TalbeTra_Dept.Text,Melvovex_TalbeTra_Class.Text,Melvovex_TalbeTra_Work.Text,Melvovex_TalbeTra_Postion.Text,Melvovex_TalbeTra_Tech.Text,Melvovex_TalbeTra_Phone.Text,Melvovex_TalbeTra_Mobile.Text,Melvovex_TalbeTra_Fax.Text,Melvovex_TalbeTra_Email.Text,Melvovex_TalbeTra_Birthday.Text,Melvovex_TalbeTra_Country.Text,Melvovex_TalbeTra_City.Text,Melvovex_TalbeTra_Address.Text,Melvovex_TalbeTra_Postnum.Text,Melvovex_TalbeTra_URL.Text,Melvovex_TalbeTra_Like.Text,Melvovex_TalbeTra_FirstTime.Text,Melvovex_TalbeTra_LatelyTime.Text,Melvovex_TalbeTra_Salary.Text==""?0:Convert.ToInt32(Melvovex_TalbeTra_Salary.Text),Melvovex_TalbeTra_NationPlace.Text,Melvovex_TalbeTra_Nation.Text,Melvovex_TalbeTra_Mate.Text,Melvovex_TalbeTra_ContactName.Text,Melvovex_TalbeTra_ContactPhone.Text,Melvovex_TalbeTra_Identity.Text,Melvovex_TalbeTra_Bank.Text,Melvovex_TalbeTra_ATM.Text,Melvovex_TalbeTra_ICQ.Text,Melvovex_TalbeTra_OICQ.Text,Melvovex_TalbeTra_MSN.Text,Melvovex_TalbeTra_LT.Text,Melvovex_TalbeTra_Department.Text,Melvovex_TalbeTra_Time.Text,Melvovex_TalbeTra_Recorder.Text,Melvovex_TalbeTra_Info.Text,this.Melvovex_TalbeTra_IsMailList.Checked==true?"Y":"N",this.Melvovex_TalbeTra_IsPublic.Checked==true?"Y":"N",this.DeleteFlag.Checked==true?"Y":"N",this.Locked.Checked==true?"Y":"N");
			// The redirect below ends the response, so this message is not rendered.
			Msg.Text="已成功复制记录";
			// 'c' marks a copy for ../include/Isok.aspx; the follow-up links match the add and
			// edit paths.
			Session["posttype"]="c";
			Session["postnew"]="../Cl/LinkmanEdit.aspx?mode=add";
			Session["postlist"]="../Cl/Linkman.aspx";
			Response.Redirect("../include/Isok.aspx");
		}

		private void Btsearch_Click(object sender, System.EventArgs e)
		{
			// Leaves the page without saving and opens AnalyseLinkman.aspx.
			Response.Redirect("AnalyseLinkman.aspx");	
		}

		private void ImageButton1_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			// Sends the birthday text to TimePast.aspx wrapped in single quotes; the button is
			// visible only when that box was non-empty on load.
			Response.Redirect("../include/TimePast.aspx?StrTime='"+Melvovex_TalbeTra_Birthday.Text+"'");
		}

		private void Imagebutton2_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			// Same as the birthday button, but for the first-meeting time.
			Response.Redirect("../include/TimePast.aspx?StrTime='"+Melvovex_TalbeTra_FirstTime.Text+"'");
		}

		private void Imagebutton3_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			// Same as the birthday button, but for the latest-contact time.
			Response.Redirect("../include/TimePast.aspx?StrTime='"+Melvovex_TalbeTra_LatelyTime.Text+"'");
		}

		private void Imagebutton4_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			// Same as the birthday button, but for the entry time.
			Response.Redirect("../include/TimePast.aspx?StrTime='"+Melvovex_TalbeTra_Time.Text+"'");
		}

		private void ImageClient_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			// Opens the client edit page for the client id held in Melvovex_TalbeTra_Clientid.
			Response.Redirect("../Cl/ClEdit.aspx?id="+this.Melvovex_TalbeTra_Clientid.Text);
		}

		private void Button3_Click(object sender, System.EventArgs e)
		{
			// Opens LinkmanGroup.aspx without saving.
			Response.Redirect("LinkmanGroup.aspx");
		}

		private void Button4_Click(object sender, System.EventArgs e)
		{
			// Toggles Panel2; like Panel3, its state persists through view state.
			this.Panel2.Visible=!Panel2.Visible;	
		}

		/// <summary>
		/// Adds a note tied to this row, then rebinds the note grid so the new entry shows
		/// immediately.
		/// </summary>
		private void Button6_Click(object sender, System.EventArgs e)
		{
			WebHelp.ADOHelper ad=new ADOHelper();
			// The note stores the row id as quoted text, the type 联系人, the session user and
			// department (Convert.ToString turns a missing key into ""), the current server time,
			// the status 备忘 and DeleteFlag N.
			string strSql="insert into Melvovex_TalbeTra_Note(Melvovex_TalbeTra_Name,Melvovex_TalbeTra_Type,Melvovex_TalbeTra_ObjectId,Melvovex_TalbeTra_Employee,Melvovex_TalbeTra_Department,Melvovex_TalbeTra_Time,Melvovex_TalbeTra_Status,DeleteFlag) values ('"+SqlText(this.TextBox1.Text)+"','联系人','"+SqlText(this.Melvovex_TalbeTra_Id.Text)+"','"+SqlText(Convert.ToString(Session["Name"]))+"','"+SqlText(Convert.ToString(Session["Department"]))+"','"+System.DateTime.Now.ToString()+"','备忘','N')";
			ad.ExecuteUpdate(strSql);
			ad.DisposeD();
			this.Msg.Text="已成功发表备忘！";
			// Rebinding here is what makes the new note appear, because the grid otherwise keeps
			// the data bound on the first request.
			BindDbGridNote();		
		}
		/// <summary>
		/// Loads the undeleted notes of type 联系人 for this row id, newest first by
		/// Melvovex_TalbeTra_Time, and binds them to DataGridNote.
		/// </summary>
		private void BindDbGridNote()
		{
			string strSql="select * from Melvovex_TalbeTra_Note where DeleteFlag='N' and Melvovex_TalbeTra_Type='联系人' and Melvovex_TalbeTra_ObjectId='"+SqlText(this.Melvovex_TalbeTra_Id.Text)+"'";
			strSql=strSql+" order by Melvovex_TalbeTra_Time desc";
			System.Data.DataSet myDs=new System.Data.DataSet();
			ADOHelper ad=new ADOHelper();
			myDs=ad.ExecuteGet(strSql);
			ad.DisposeD();

			// Page size is read from Session["PageSizeS"] on every bind; a missing key throws on
			// ToString.
			DataGridNote.PageSize=Convert.ToInt32(Session["PageSizeS"].ToString());

			DataGridNote.DataSource=myDs.Tables[0].DefaultView;
			DataGridNote.DataBind();
		}
		private void DataGridNote_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
			// A DataGrid shows the new page only after the index is set and DataBind runs again,
			// so both steps are required.
			DataGridNote.CurrentPageIndex=e.NewPageIndex;
			this.BindDbGridNote();
		}

		private void BtFile_Click(object sender, System.EventArgs e)
		{
			// The current URL is URL-encoded so that its own query string stays one parameter; for
			// example, ...?mode=edit&id=5 would otherwise split at & into separate parameters of
			// the upload page.
			Response.Redirect("../include/fileup.aspx?thisid="+Melvovex_TalbeTra_Id.Text+"&url="+Server.UrlEncode(Request.Url.AbsoluteUri)+"&filetype=联系人&Status=相关文件");
		}
		
		/// <summary>
		/// Same pattern as BindDbGridNote, but over Melvovex_TalbeTra_Url rows of type 联系人 for this
		/// row id, newest first.
		/// </summary>
		private void BindDbGridFile()
		{
			string strSql="select * from Melvovex_TalbeTra_Url where DeleteFlag='N' and Melvovex_TalbeTra_Type='联系人' and Melvovex_TalbeTra_ObjectId='"+SqlText(this.Melvovex_TalbeTra_Id.Text)+"'";
			strSql=strSql+" order by Melvovex_TalbeTra_Time desc";
			System.Data.DataSet myDs=new System.Data.DataSet();
			ADOHelper ad=new ADOHelper();
			myDs=ad.ExecuteGet(strSql);
			ad.DisposeD();

			DataGridFile.PageSize=Convert.ToInt32(Session["PageSizeS"].ToString());

			DataGridFile.DataSource=myDs.Tables[0].DefaultView;
			DataGridFile.DataBind();
		}
		
		/// <summary>
		/// Looks up a client name by integer id; it returns the 未知 placeholder when no row matches
		/// or when the query throws.
		/// </summary>
		private string getclientname(int id)
		{
			string strSql="";
			
			strSql="select Melvovex_TalbeTra_name from  [Melvovex_TalbeTra_Client] where Melvovex_TalbeTra_Id="+id+"";

			try
			{	
				WebHelp.ADOHelper ad=new ADOHelper();
				OleDbDataReader dr=ad.ExecuteRead(strSql);
				// The inner finally closes the reader and the helper on both return paths before
				// the value leaves the method.
				try
				{
					if(dr.Read())
					{
						return dr["Melvovex_TalbeTra_name"].ToString();
					}
					else
					{
						return "未知";
					}
				}
				finally
				{
					dr.Close();
					ad.DisposeD();
				}
			}
			catch(Exception Error)
			{				
				// Errors from ExecuteRead or from the cleanup land here; the message goes to Msg,
				// and the placeholder keeps the page rendering.
				Msg.Text=Error.Message.ToString();
				return "未知";
			}
		}
	}
}
