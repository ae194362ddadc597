/*
 * Adds, edits, copies and prints one row of the Melvovex_TalbeTra_Action table from a single form.
 * Page_Load checks the session employee's level from Employee.Employee.getint and ends the
 * response below 1. On the first request it sets button states by level and then either prefills
 * defaults in add mode or loads the row named by the id query value through ReadData, redirecting
 * non-owners away unless department or role lets them in. Submit and copy run ValidateCustom, then
 * AddData or EditData build SQL text from the form and run it through ADOHelper, after which
 * session keys are set and the browser goes to Isok.aspx. The record id travels between requests
 * in ViewState, while print rows and the title go to the print pages through Session.
 */
using System;
using System.Web;
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Collections;
using WebHelp;
using FreeTextBoxControls;   
 
namespace VelsaTor.Crm
{
	/// <summary>
	/// ActionEdit 的摘要说明。
	/// </summary>
	public class ActionEdit : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Button Button1;
		/// <summary>
		/// Filled only from a loaded record; it stays empty in add mode, where the custom-field
		/// link that uses it is hidden.
		/// </summary>
		protected System.Web.UI.WebControls.TextBox Wsdn_TalbeTra_Id;
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.TextBox Wsdn_TalbeTra_Name;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.TextBox Wsdn_TalbeTra_Title;
		protected System.Web.UI.WebControls.Label Label3;
		protected System.Web.UI.WebControls.TextBox Wsdn_TalbeTra_CoName;
		protected System.Web.UI.WebControls.Label Label6;
		protected System.Web.UI.WebControls.TextBox Wsdn_TalbeTra_Time;
		protected System.Web.UI.WebControls.Label Label4;
		protected System.Web.UI.WebControls.TextBox Wsdn_TalbeTra_Type;
		protected System.Web.UI.WebControls.Label Label7;
		protected System.Web.UI.WebControls.TextBox Wsdn_TalbeTra_Way;
		protected System.Web.UI.WebControls.Label Label10;
		protected System.Web.UI.WebControls.TextBox Wsdn_TalbeTra_Rate;
		protected System.Web.UI.WebControls.Label Label5;
		protected System.Web.UI.WebControls.TextBox Wsdn_TalbeTra_FromTime;
		protected System.Web.UI.WebControls.Label Label8;
		protected System.Web.UI.WebControls.TextBox Wsdn_TalbeTra_ToTime;
		protected System.Web.UI.WebControls.Label Label9;
		protected System.Web.UI.WebControls.TextBox Wsdn_TalbeTra_Prior;
		protected System.Web.UI.WebControls.Label Label13;
		protected System.Web.UI.WebControls.TextBox Wsdn_TalbeTra_Client;
		protected System.Web.UI.WebControls.Label Label12;
		protected System.Web.UI.WebControls.TextBox Wsdn_TalbeTra_Linkman;
		protected System.Web.UI.WebControls.Label Label11;
		protected System.Web.UI.WebControls.TextBox Wsdn_TalbeTra_Project;
		protected System.Web.UI.WebControls.Label Label14;
		protected System.Web.UI.WebControls.TextBox Wsdn_TalbeTra_Department;
		protected System.Web.UI.WebControls.CheckBox Wsdn_TalbeTra_IsPublic;
		protected System.Web.UI.WebControls.Panel Panel1;
		protected System.Web.UI.WebControls.Button Button5;
		protected System.Web.UI.WebControls.Panel Panel3;
		protected System.Web.UI.WebControls.Button BtSubmit;
		protected System.Web.UI.WebControls.Button BtPrint;
		protected System.Web.UI.WebControls.Button Button3;
		protected System.Web.UI.WebControls.Button Button2;
		protected System.Web.UI.WebControls.Label Msg;
		protected System.Web.UI.WebControls.Button Btcopy;
		protected System.Web.UI.WebControls.ImageButton ImageButton1;
		protected System.Web.UI.WebControls.ImageButton Imagebutton2;
		protected System.Web.UI.WebControls.ImageButton Imagebutton3;
		/// <summary>
		/// Shows the failure rows returned by WebHelp.Validator when ValidateCustom rejects the
		/// form.
		/// </summary>
		protected System.Web.UI.WebControls.DataGrid DGValidate;
		protected System.Web.UI.WebControls.Label LabelCF;
		/// <summary>
		/// Rich text body of the record; on first load its DesignModeCss is taken from the session
		/// Css value.
		/// </summary>
		protected FreeTextBoxControls.FreeTextBox Wsdn_TalbeTra_Info;
		/// <summary>
		/// Numeric client id that ReadData loads from column add_x and AddData or EditData write
		/// back; add mode starts it at "0".
		/// </summary>
		protected System.Web.UI.WebControls.TextBox Wsdn_TalbeTra_Clientid;
		/// <summary>
		/// Numeric linkman id paired with column add_y, handled the same way as the client id.
		/// </summary>
		protected System.Web.UI.WebControls.TextBox Wsdn_TalbeTra_Linkmanid;
		/// <summary>
		/// The three Before lists carry integer item values that are parsed with Convert.ToInt32 on
		/// save, and they are enabled only while IsNotify is checked.
		/// </summary>
		protected System.Web.UI.WebControls.DropDownList BeforeMinute;
		protected System.Web.UI.WebControls.DropDownList BeforeHour;
		protected System.Web.UI.WebControls.DropDownList BeforeDay;
		protected System.Web.UI.WebControls.CheckBox DeleteFlag;
		protected System.Web.UI.WebControls.CheckBox IsNotify;
		/// <summary>
		/// Index 0 sends printing to PrintInfo.aspx, any other index to PrintInfoWord.aspx.
		/// </summary>
		protected System.Web.UI.WebControls.DropDownList PrintList;
	

		/// <summary>
		/// The permission check runs on every request, postbacks included, while everything inside
		/// the IsPostBack block only fills and configures the form on the first request, so values
		/// typed by the user are not replaced when they submit.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			//权限判定
			if(Employee.Employee.getint("c4",System.Convert.ToInt32(base.Session["EmployeeCode"]))<1)
			{
				//没有权限
				string rStr="<Script language=javascript>";
				// A level below 1 writes a script alert and calls Response.End, which stops the
				// page, so no later code in Page_Load runs for that user.
				rStr=rStr+" alert('很抱歉，您没有访问这个页面的权限。');";
				rStr=rStr+"</script>";
				Response.Write(rStr);
				Response.End();
			}
			if(!Page.IsPostBack) 
			{
				//================================================
				//在修改页面，指定浏览者只能修改自己的（便有相应的数据访问权限）
				//================================================
				//valid
				this.DeleteFlag.Enabled = false;
				// Buttons start disabled and are turned on by level: above 1 enables submit and
				// copy, above 3 also enables the delete flag; for example level 2 gets submit and
				// copy with DeleteFlag still disabled, and level 4 gets all three.
				this.BtSubmit.Enabled = false;
				this.Btcopy.Enabled = false;
				if(Employee.Employee.getint("c4",System.Convert.ToInt32(base.Session["EmployeeCode"]))>1)
				{
					//基于不同角色对应不同的数据操作权限
					this.BtSubmit.Enabled = true;
					this.Btcopy.Enabled = true;
				}
				if(Employee.Employee.getint("c4",System.Convert.ToInt32(base.Session["EmployeeCode"]))>3)
				{
					this.DeleteFlag.Enabled = true;
					this.BtSubmit.Enabled = true;
					this.Btcopy.Enabled = true;
				}
				//InitInfo
				this.Wsdn_TalbeTra_Info.DesignModeCss= Session["Css"].ToString();
				// Add mode is taken only when the mode query value equals "add" exactly; any other
				// value, or none, takes the edit branch.
				if(Request.QueryString["mode"] == "add") 
				{
					//add
					BtSubmit.Text = "添加记录";
					this.BtPrint.Enabled = false;
					this.Btcopy.Enabled = false;
					// A new record defaults its fill time to the server's current time and takes
					// name and department from session; the name box is read-only, so the saved
					// name is the logged-in user's.
					Wsdn_TalbeTra_Time.Text = System.DateTime.Now.ToString();//DateStr
					this.Wsdn_TalbeTra_Name.ReadOnly = true;
					Wsdn_TalbeTra_Name.Text = base.Session["Name"].ToString();
					Wsdn_TalbeTra_Department.Text = base.Session["Department"].ToString();
					// There is no record id yet, so the custom-field link built at the end of
					// Page_Load would carry an empty id; the label is hidden instead.
					LabelCF.Visible=false;
					// Both ids start at "0" so that SqlNumber writes 0 into add_x and add_y when
					// no client or linkman is chosen.
					Wsdn_TalbeTra_Clientid.Text = "0";
					Wsdn_TalbeTra_Linkmanid.Text ="0";
			
				}
				else 
				{
					//Edit
					BtSubmit.Text = "修改记录";
					//权限控制
					this.Wsdn_TalbeTra_Name.ReadOnly = true;
					// Panel3 is shown only in edit mode; Button5_Click toggles it afterwards.
					this.Panel3.Visible = true;
					 
					// A missing id query value is null, which is not equal to "", so ReadData
					// still runs and SqlNumber turns the null into id 0.
					if(Request.QueryString["id"] != "") ReadData();//访问修改
					// ReadData must have run first, because this ownership test compares the
					// session name with the name loaded from the record.
					if (Session["Name"].ToString() != Wsdn_TalbeTra_Name.Text) 
					{
						this.BtSubmit.Enabled =false;
						this.Btcopy.Enabled =false;
						// Non-owners lose submit and copy and may still view the record only when
						// their level is above 3 and the record's department equals their session
						// department, or when Stringhelp.IsIn matches their RightCode against the
						// administrator role name; everyone else is redirected away.
						if (Employee.Employee.getint("c4",System.Convert.ToInt32(base.Session["EmployeeCode"]))>3&& Wsdn_TalbeTra_Department.Text == Session["Department"].ToString())
						{
							//无权限通过
						}
						else
						{
							if(Stringhelp.IsIn (this.Session["RightCode"].ToString(),"系统管理员"))
							{
								//无权限通过
							}
							else
							{
								this.Response.Redirect("../include/nothing.aspx") ;//无权编辑
							}
						}
					}
					else if(Employee.Employee.getint("c4",System.Convert.ToInt32(base.Session["EmployeeCode"]))>1)
					{
						// Owners get submit and copy back only at a level above 1, the same
						// threshold as the general rule above.
						this.BtSubmit.Enabled =true;
						this.Btcopy.Enabled =true;
					}
					// The id shown in the form, not the raw query value, is kept in ViewState; the
					// edit path of BtSubmit_Click takes its update key from here.
					ViewState["Melvovex_TalbeTra_Id"] = Wsdn_TalbeTra_Id.Text;


				}
				//Time
				if (IsNotify.Checked == true) 
				{
					// The notify checkbox decides whether the Before lists can be picked; in add
					// mode its checked state is whatever the markup gives, in edit mode ReadData
					// has already set it.
					this.IsNotify.Text = "开始时间前提醒";
					this.BeforeDay.Enabled = true ;this.BeforeHour.Enabled = true ;this.BeforeMinute.Enabled = true ;
				}
				else
				{
					this.IsNotify.Text = "定时提醒";
					this.BeforeDay.Enabled = false ;this.BeforeHour.Enabled = false ;this.BeforeMinute.Enabled = false ;
				}
				// Each time image button is shown only when its time box has text, since its click
				// handler passes that text on to TimePast.aspx.
				ImageButton1.Visible = (Wsdn_TalbeTra_Time.Text !="") ;
				Imagebutton2.Visible = (Wsdn_TalbeTra_FromTime.Text !="") ;
				Imagebutton3.Visible = (Wsdn_TalbeTra_ToTime.Text !="") ;
				// The custom-field link passes the record id and the table name as Fid and Atype
				// query values to ShowField.aspx.
				LabelCF.Text="<a HREF=../config/ShowField.aspx?Fid="+Wsdn_TalbeTra_Id.Text+"&Atype=Melvovex_TalbeTra_Action ><B>*自定义字段信息*</B></A>&nbsp;&nbsp;";
			}
		}

		#region Web 窗体设计器生成的代码
		/// <summary>
		/// InitializeComponent attaches the click handlers and Page_Load during Init, before Load
		/// and before postback events are dispatched.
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
			this.Imagebutton2.Click += new System.Web.UI.ImageClickEventHandler(this.Imagebutton2_Click);
			this.Imagebutton3.Click += new System.Web.UI.ImageClickEventHandler(this.Imagebutton3_Click);
			this.BtSubmit.Click += new System.EventHandler(this.BtSubmit_Click);
			this.Btcopy.Click += new System.EventHandler(this.Btcopy_Click);
			this.Button3.Click += new System.EventHandler(this.Button3_Click);
			this.Button2.Click += new System.EventHandler(this.Button2_Click);
			this.BtPrint.Click += new System.EventHandler(this.BtPrint_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void Button1_Click(object sender, System.EventArgs e)
		{
			// Each click flips Panel1 between shown and hidden.
			Panel1.Visible = !Panel1.Visible;
		}

		private void Button5_Click(object sender, System.EventArgs e)
		{
			// Each click flips Panel3, which Page_Load shows in edit mode.
			Panel3.Visible = !Panel3.Visible;
		}

		/// <summary>
		/// Nothing is written unless ValidateCustom passes; the mode query value, unchanged across
		/// the postback, again picks insert or update.
		/// </summary>
		private void BtSubmit_Click(object sender, System.EventArgs e)
		{
			if (ValidateCustom())
			{
				if(Request.QueryString["mode"] == "add") 
				{
					// The Before lists are parsed to ints and each checkbox becomes "Y" or "N",
					// the same values ReadData compares against when loading.
					AddData(Wsdn_TalbeTra_Name.Text, 
						Wsdn_TalbeTra_Title.Text, 
						Wsdn_TalbeTra_Time.Text, 
						Wsdn_TalbeTra_CoName.Text, 
						Wsdn_TalbeTra_Type.Text, 
						Wsdn_TalbeTra_Way.Text, 
						Wsdn_TalbeTra_FromTime.Text, 
						Wsdn_TalbeTra_ToTime.Text, 
						Wsdn_TalbeTra_Rate.Text, 
						Wsdn_TalbeTra_Prior.Text, 
						Wsdn_TalbeTra_Client.Text, 
						Wsdn_TalbeTra_Clientid.Text, 
						Wsdn_TalbeTra_Linkman.Text, 
						Wsdn_TalbeTra_Linkmanid.Text, 
						Wsdn_TalbeTra_Project.Text, 
						Wsdn_TalbeTra_Department.Text, 
						Wsdn_TalbeTra_Info.Text,
						Convert.ToInt32(BeforeDay.SelectedItem.Value),
						Convert.ToInt32(BeforeHour.SelectedItem.Value),
						Convert.ToInt32(BeforeMinute.SelectedItem.Value),
						((IsNotify.Checked)?"Y":"N"),
						((Wsdn_TalbeTra_IsPublic.Checked)?"Y":"N"),
						((DeleteFlag.Checked)?"Y":"N"));
					//Go Is.aspx
					Session["posttype"] ="a";  
					// Post type "a" plus the new-entry and list pages are stored in session before
					// redirecting to the result page; edit uses "e" and copy uses "c".
					Session["postnew"] = "../Office/ActionEdit.aspx?mode=add"; 
					Session["postlist"] = "../Office/Action.aspx";
					Response.Redirect("../include/Isok.aspx");
				}
				else 
				{
					// The key comes from ViewState, set from the loaded record on the first
					// request, so the update targets that row.
					EditData(Convert.ToInt32(ViewState["Melvovex_TalbeTra_Id"]), 
						Wsdn_TalbeTra_Name.Text, 
						Wsdn_TalbeTra_Title.Text, 
						Wsdn_TalbeTra_Time.Text, 
						Wsdn_TalbeTra_CoName.Text, 
						Wsdn_TalbeTra_Type.Text, 
						Wsdn_TalbeTra_Way.Text, 
						Wsdn_TalbeTra_FromTime.Text, 
						Wsdn_TalbeTra_ToTime.Text, 
						Wsdn_TalbeTra_Rate.Text, 
						Wsdn_TalbeTra_Prior.Text, 
						Wsdn_TalbeTra_Client.Text, 
						Wsdn_TalbeTra_Clientid.Text, 
						Wsdn_TalbeTra_Linkman.Text, 
						Wsdn_TalbeTra_Linkmanid.Text, 
						Wsdn_TalbeTra_Project.Text, 
						Wsdn_TalbeTra_Department.Text, 
						Wsdn_TalbeTra_Info.Text,
						Convert.ToInt32(BeforeDay.SelectedItem.Value),
						Convert.ToInt32(BeforeHour.SelectedItem.Value),
						Convert.ToInt32(BeforeMinute.SelectedItem.Value),
						((IsNotify.Checked)?"Y":"N"),
						((Wsdn_TalbeTra_IsPublic.Checked)?"Y":"N"),
						((DeleteFlag.Checked)?"Y":"N"));
					//Go Is.aspx
					Session["posttype"] ="e";  
					Session["postnew"] = "../Office/ActionEdit.aspx?mode=add"; 
					Session["postlist"] = "../Office/Action.aspx";
					Response.Redirect("../include/Isok.aspx");
				}
			}
		}

		#region Sql 执行添加修改事件

		/// <summary>
		/// Builds a two-column label and value table for the print pages, adding a row only for
		/// each non-empty field in the fixed order below; for example with only title and fill time
		/// filled, the table has two rows, fill time first and title second.
		/// </summary>
		private void BtPrint_Click(object sender, System.EventArgs e)
		{
			DataTable Dt = new DataTable();
			Dt.Columns.Add(new DataColumn("描述",typeof(string)));
			Dt.Columns.Add(new DataColumn("对应值",typeof(string)));
			//==============
			DataRow Dr;
			if (Wsdn_TalbeTra_Id.Text!= "") 
			{
				Dr = Dt.NewRow();
				Dr[0] = "编号";
				Dr[1] = Wsdn_TalbeTra_Id.Text ;
				Dt.Rows.Add(Dr);
			}
			if (Wsdn_TalbeTra_Name.Text!= "") 
			{
				Dr = Dt.NewRow();
				Dr[0] = "员工ID";
				Dr[1] = Wsdn_TalbeTra_Name.Text ;
				Dt.Rows.Add(Dr);
			}
			if (Wsdn_TalbeTra_Time.Text!= "") 
			{
				Dr = Dt.NewRow();
				Dr[0] = "填写日期";
				Dr[1] = Wsdn_TalbeTra_Time.Text ;
				Dt.Rows.Add(Dr);
			}
			
			if (Wsdn_TalbeTra_CoName.Text!= "") 
			{
				Dr = Dt.NewRow();
				Dr[0] = "配合人员";
				Dr[1] = Wsdn_TalbeTra_CoName.Text ;
				Dt.Rows.Add(Dr);
			}
			if (Wsdn_TalbeTra_Title.Text!= "") 
			{
				Dr = Dt.NewRow();
				Dr[0] = "行动标题";
				Dr[1] = Wsdn_TalbeTra_Title.Text ;
				Dt.Rows.Add(Dr);
			}
			
			if (Wsdn_TalbeTra_Way.Text!= "") 
			{
				Dr = Dt.NewRow();
				Dr[0] = "解决方法";
				Dr[1] = Wsdn_TalbeTra_Way.Text ;
				Dt.Rows.Add(Dr);
			}
			if (Wsdn_TalbeTra_Type.Text!= "") 
			{
				Dr = Dt.NewRow();
				Dr[0] = "行动类型";
				Dr[1] = Wsdn_TalbeTra_Type.Text ;
				Dt.Rows.Add(Dr);
			}

			if (Wsdn_TalbeTra_FromTime.Text!= "") 
			{
				Dr = Dt.NewRow();
				Dr[0] = "开始时间";
				Dr[1] = Wsdn_TalbeTra_FromTime.Text ;
				Dt.Rows.Add(Dr);
			}
			if (Wsdn_TalbeTra_ToTime.Text!= "") 
			{
				Dr = Dt.NewRow();
				Dr[0] = "结束时间";
				Dr[1] = Wsdn_TalbeTra_ToTime.Text ;
				Dt.Rows.Add(Dr);
			}
			if (Wsdn_TalbeTra_Rate.Text!= "") 
			{
				Dr = Dt.NewRow();
				Dr[0] = "完成率";
				Dr[1] = Wsdn_TalbeTra_Rate.Text ;
				Dt.Rows.Add(Dr);
			}
			if (Wsdn_TalbeTra_Prior.Text!= "") 
			{
				Dr = Dt.NewRow();
				Dr[0] = "重要性";
				Dr[1] = Wsdn_TalbeTra_Prior.Text ;
				Dt.Rows.Add(Dr);
			}
			if (Wsdn_TalbeTra_Client.Text!= "") 
			{
				Dr = Dt.NewRow();
				Dr[0] = "涉及客户";
				Dr[1] = Wsdn_TalbeTra_Client.Text ;
				Dt.Rows.Add(Dr);
			}
			if (Wsdn_TalbeTra_Linkman.Text!= "") 
			{
				Dr = Dt.NewRow();
				Dr[0] = "涉及联系人";
				Dr[1] = Wsdn_TalbeTra_Linkman.Text ;
				Dt.Rows.Add(Dr);
			}
			if (Wsdn_TalbeTra_Project.Text!= "") 
			{
				Dr = Dt.NewRow();
				Dr[0] = "相关项目";
				Dr[1] = Wsdn_TalbeTra_Project.Text ;
				Dt.Rows.Add(Dr);
			}
			if (Wsdn_TalbeTra_Department.Text!= "") 
			{
				Dr = Dt.NewRow();
				Dr[0] = "所在部门";
				Dr[1] = Wsdn_TalbeTra_Department.Text ;
				Dt.Rows.Add(Dr);
			}
			if (Wsdn_TalbeTra_Info.Text!= "") 
			{
				Dr = Dt.NewRow();
				Dr[0] = "内容";
				Dr[1] = Wsdn_TalbeTra_Info.Text ;
				Dt.Rows.Add(Dr);
			}
			
		
			// Table and title travel through Session; PrintList picks which print page receives
			// them.
			Session["PrintInfo"] = Dt;
			Session["title"] = "行动计划";
			if (PrintList.SelectedIndex ==0)
				Response.Redirect("../include/PrintInfo.aspx");
			else
				Response.Redirect("../include/PrintInfoWord.aspx");
		}

		/// <summary>
		/// Leaves the form without saving, as Button2_Click does; unsaved changes are dropped.
		/// </summary>
		private void Button3_Click(object sender, System.EventArgs e)
		{
			Response.Redirect("ActionCal.aspx");
		}

		private void Button2_Click(object sender, System.EventArgs e)
		{
			Response.Redirect("Action.aspx");
		}

		/// <summary>
		/// Loads the record named by the id query value into the form; the id passes through
		/// SqlNumber, so text that is not a number selects id 0.
		/// </summary>
		private void ReadData()
		{
			System.Data.OleDb.OleDbDataReader myReader;
			string strsql = "";
			string myId = Request.QueryString["id"];
			strsql = "select * from " 
				+ " [Melvovex_TalbeTra_Action]"
				+ " where "
				+ " Melvovex_TalbeTra_Id=" + SqlNumber(myId);

			try 
			{
				ADOHelper However = new ADOHelper();
				myReader = However.ExecuteRead(strsql);
				// With no matching row the loop body never runs and every control keeps its
				// default.
				while(myReader.Read())
				{
					
					Wsdn_TalbeTra_Id.Text =myReader["Melvovex_TalbeTra_Id"].ToString();
					Wsdn_TalbeTra_Name.Text =myReader["Melvovex_TalbeTra_Name"].ToString();
					Wsdn_TalbeTra_Title.Text =myReader["Melvovex_TalbeTra_Title"].ToString();
					Wsdn_TalbeTra_Time.Text =myReader["Melvovex_TalbeTra_Time"].ToString();
					Wsdn_TalbeTra_CoName.Text =myReader["Melvovex_TalbeTra_CoName"].ToString();
					Wsdn_TalbeTra_Type.Text =myReader["Melvovex_TalbeTra_Type"].ToString();
					Wsdn_TalbeTra_Way.Text =myReader["Melvovex_TalbeTra_Way"].ToString();
					Wsdn_TalbeTra_Rate.Text =myReader["Melvovex_TalbeTra_Rate"].ToString();
					Wsdn_TalbeTra_FromTime.Text =myReader["Melvovex_TalbeTra_FromTime"].ToString();
					Wsdn_TalbeTra_Prior.Text =myReader["Melvovex_TalbeTra_Prior"].ToString();
					Wsdn_TalbeTra_ToTime.Text =myReader["Melvovex_TalbeTra_ToTime"].ToString();
					Wsdn_TalbeTra_Client.Text =myReader["Melvovex_TalbeTra_Client"].ToString();
					// Client and linkman ids come from columns add_x and add_y, which AddData and
					// EditData write back from these same boxes.
					Wsdn_TalbeTra_Clientid.Text =myReader["add_x"].ToString();
					Wsdn_TalbeTra_Linkman.Text =myReader["Melvovex_TalbeTra_Linkman"].ToString();
					Wsdn_TalbeTra_Linkmanid.Text =myReader["add_y"].ToString();
					Wsdn_TalbeTra_Project.Text =myReader["Melvovex_TalbeTra_Project"].ToString();
					Wsdn_TalbeTra_Department.Text =myReader["Melvovex_TalbeTra_Department"].ToString();
					Wsdn_TalbeTra_Info.Text =myReader["Melvovex_TalbeTra_Info"].ToString();
					// FindByValue returns null when no list item has the stored value; the
					// exception that follows is caught below and shown in Msg.
					BeforeDay.Items.FindByValue(myReader["BeforeDay"].ToString()).Selected =true;
					BeforeHour.Items.FindByValue(myReader["BeforeHour"].ToString()).Selected =true;
					BeforeMinute.Items.FindByValue(myReader["BeforeMinute"].ToString()).Selected =true;
				
					//===============
					if ("Y" == myReader["DeleteFlag"].ToString()) 
						this.DeleteFlag.Checked = true ;
					else
					
						this.DeleteFlag.Checked = false ;
					//===============
					if ("Y" == myReader["Melvovex_TalbeTra_IsPublic"].ToString()) 
						this.Wsdn_TalbeTra_IsPublic.Checked = true ;
					else
						this.Wsdn_TalbeTra_IsPublic.Checked = false ;
					//===============
					if ("Y" == myReader["IsNotify"].ToString()) 
						this.IsNotify.Checked = true ;
					else
					
						this.IsNotify.Checked = false ;

					//===============
					//===============
					if (IsNotify.Checked == true) 
					{
						this.IsNotify.Text = "开始时间前提醒";
						this.BeforeDay.Enabled = true ;this.BeforeHour.Enabled = true ;this.BeforeMinute.Enabled = true ;
					}
					else
					{
						this.IsNotify.Text = "不定时提醒";
						this.BeforeDay.Enabled = false ;this.BeforeHour.Enabled = false ;this.BeforeMinute.Enabled = false ;
					}

				}
				myReader.Close();
				However.DisposeD();
			} 
			catch(Exception e) 
			{
				// Any failure while reading, including the query itself, puts the exception
				// message in Msg instead of failing the page; controls set before the failure keep
				// their values.
				Msg.Text = e.Message.ToString();
			}
		}

		/// <summary>
		/// Prepares text for a single-quoted SQL literal by doubling each single quote, so O'Brien
		/// becomes O''Brien; null becomes an empty string.
		/// </summary>
		private static string SqlText(string value)
		{
			if (value == null) return "";
			return value.Replace("'", "''");
		}

		/// <summary>
		/// Keeps numeric SQL values numeric: "42" comes back as "42", while null, empty text, "12a"
		/// or a value too large for int all come back as "0".
		/// </summary>
		private static string SqlNumber(string value)
		{
			int number;
			if (int.TryParse(value, out number)) return number.ToString();
			return "0";
		}

		/// <summary>
		/// Column list and value list must stay in the same order; text values go through SqlText
		/// inside quotes, the two ids through SqlNumber, and the Before ints are written bare. The
		/// id column is not listed, so its value comes from the database.
		/// </summary>
		private void AddData(string  Wsdn_TalbeTra_Name,string  Wsdn_TalbeTra_Title,string  Wsdn_TalbeTra_Time,string  Wsdn_TalbeTra_CoName,string  Wsdn_TalbeTra_Type,string  Wsdn_TalbeTra_Way,string  Wsdn_TalbeTra_FromTime,string  Wsdn_TalbeTra_ToTime,string  Wsdn_TalbeTra_Rate,string  Wsdn_TalbeTra_Prior,string  Wsdn_TalbeTra_Client,string  Wsdn_TalbeTra_Clientid,string  Wsdn_TalbeTra_Linkman,string  Wsdn_TalbeTra_Linkmanid,string  Wsdn_TalbeTra_Project,string  Wsdn_TalbeTra_Department,string Wsdn_TalbeTra_Info,int BeforeDay,int BeforeHour,int BeforeMinute,string IsNotify,string Wsdn_TalbeTra_IsPublic,string DeleteFlag)
		{
			ADOHelper DataOperate = new ADOHelper();
			string strsql ;
			strsql = "insert into "
				+ " Melvovex_TalbeTra_Action("
				+ " Melvovex_TalbeTra_Name,"
				+ " Melvovex_TalbeTra_Title,"
				+ " Melvovex_TalbeTra_Time,"
				+ " Melvovex_TalbeTra_CoName,"
				+ " Melvovex_TalbeTra_Type,"
				+ " Melvovex_TalbeTra_Way,"
				+ " Melvovex_TalbeTra_FromTime,"
				+ " Melvovex_TalbeTra_ToTime,"
				+ " Melvovex_TalbeTra_Rate,"
				+ " Melvovex_TalbeTra_Prior,"
				+ " Melvovex_TalbeTra_Client,"
				+ " add_x,"
				+ " Melvovex_TalbeTra_Linkman,"
				+ " add_y,"
				+ " Melvovex_TalbeTra_Project,"
				+ " Melvovex_TalbeTra_Department,"
				+ " Melvovex_TalbeTra_Info,"
				+ " BeforeDay,"
				+ " BeforeHour,"
				+ " BeforeMinute,"
				+ " IsNotify,"
				+ " Melvovex_TalbeTra_IsPublic,"
				+ " DeleteFlag)"
				+ " values ("
				+ "'" + SqlText(Wsdn_TalbeTra_Name) + "',"
				+ "'" + SqlText(Wsdn_TalbeTra_Title) + "',"
				+ "'" + SqlText(Wsdn_TalbeTra_Time) + "',"
				+ "'" + SqlText(Wsdn_TalbeTra_CoName) + "',"
				+ "'" + SqlText(Wsdn_TalbeTra_Type) + "',"
				+ "'" + SqlText(Wsdn_TalbeTra_Way) + "',"
				+ "'" + SqlText(Wsdn_TalbeTra_FromTime) + "',"
				+ "'" + SqlText(Wsdn_TalbeTra_ToTime) + "',"
				+ "'" + SqlText(Wsdn_TalbeTra_Rate) + "',"
				+ "'" + SqlText(Wsdn_TalbeTra_Prior) + "',"
				+ "'" + SqlText(Wsdn_TalbeTra_Client) + "',"
				+  SqlNumber(Wsdn_TalbeTra_Clientid) + ","
				+ "'" + SqlText(Wsdn_TalbeTra_Linkman) + "',"
				+  SqlNumber(Wsdn_TalbeTra_Linkmanid) + ","
				+ "'" + SqlText(Wsdn_TalbeTra_Project) + "',"
				+ "'" + SqlText(Wsdn_TalbeTra_Department) + "',"
				+ "'" + Wsdn_TalbeTra_Info.Replace("'","''") + "',"
				+ BeforeDay + ","
				+ BeforeHour + ","
				+ BeforeMinute + ","
				+ "'" + SqlText(IsNotify) + "',"
				+ "'" + SqlText(Wsdn_TalbeTra_IsPublic) + "',"
				+ "'" + SqlText(DeleteFlag) + "')";
			// Runs the insert, disposes the helper and sets Msg; every caller redirects right
			// after.
			DataOperate.ExecuteUpdate(strsql);
			DataOperate.DisposeD();
	
			Msg.Text = "已成功添加记录";
		}
		/// <summary>
		/// Updates every editable column of the row with the given id; the key is an int argument,
		/// so the where clause is always numeric.
		/// </summary>
		private void EditData(int Wsdn_TalbeTra_Id,string  Wsdn_TalbeTra_Name,string  Wsdn_TalbeTra_Title,string  Wsdn_TalbeTra_Time,string  Wsdn_TalbeTra_CoName,string  Wsdn_TalbeTra_Type,string  Wsdn_TalbeTra_Way,string  Wsdn_TalbeTra_FromTime,string  Wsdn_TalbeTra_ToTime,string  Wsdn_TalbeTra_Rate,string  Wsdn_TalbeTra_Prior,string  Wsdn_TalbeTra_Client,string  Wsdn_TalbeTra_Clientid,string  Wsdn_TalbeTra_Linkman,string  Wsdn_TalbeTra_Linkmanid,string  Wsdn_TalbeTra_Project,string  Wsdn_TalbeTra_Department, string Wsdn_TalbeTra_Info,int BeforeDay,int BeforeHour,int BeforeMinute,string IsNotify,string Wsdn_TalbeTra_IsPublic,string DeleteFlag)
		{
			ADOHelper DataOperate = new ADOHelper();
			string strsql ;

			strsql = "update Melvovex_TalbeTra_Action set "
				+ " Melvovex_TalbeTra_Name='" + SqlText(Wsdn_TalbeTra_Name) + "',"
				+ "Melvovex_TalbeTra_Time='" + SqlText(Wsdn_TalbeTra_Time) + "',"
				+ "Melvovex_TalbeTra_CoName='" + SqlText(Wsdn_TalbeTra_CoName) + "',"
				+ "Melvovex_TalbeTra_Title='" + SqlText(Wsdn_TalbeTra_Title) + "',"
				+ "Melvovex_TalbeTra_Way='" + SqlText(Wsdn_TalbeTra_Way) + "',"
				+ "Melvovex_TalbeTra_Type='" + SqlText(Wsdn_TalbeTra_Type) + "',"
				+ "Melvovex_TalbeTra_FromTime='" + SqlText(Wsdn_TalbeTra_FromTime) + "',"
				+ "Melvovex_TalbeTra_Rate='" + SqlText(Wsdn_TalbeTra_Rate) + "',"
				+ "Melvovex_TalbeTra_Prior='" + SqlText(Wsdn_TalbeTra_Prior) + "',"
				+ "Melvovex_TalbeTra_ToTime='" + SqlText(Wsdn_TalbeTra_ToTime) + "',"
				+ "Melvovex_TalbeTra_Client='" + SqlText(Wsdn_TalbeTra_Client) + "',"
				+ "add_x=" + SqlNumber(Wsdn_TalbeTra_Clientid) + ","
				+ "Melvovex_TalbeTra_Linkman='" + SqlText(Wsdn_TalbeTra_Linkman) + "',"
				+ "add_y=" + SqlNumber(Wsdn_TalbeTra_Linkmanid) + ","
				+ "Melvovex_TalbeTra_Project='" + SqlText(Wsdn_TalbeTra_Project) + "',"
				+ "Melvovex_TalbeTra_Department='" + SqlText(Wsdn_TalbeTra_Department) + "',"
				+ "Melvovex_TalbeTra_Info='" + Wsdn_TalbeTra_Info.Replace("'","''") + "',"
				+ "BeforeDay=" + BeforeDay + ","
				+ "BeforeHour=" + BeforeHour + ","
				+ "BeforeMinute=" + BeforeMinute + ","
				+ "IsNotify='" + SqlText(IsNotify) + "',"
				+ "Melvovex_TalbeTra_IsPublic='" + SqlText(Wsdn_TalbeTra_IsPublic) + "',"
				+ "DeleteFlag='" + SqlText(DeleteFlag) + "'"
				+ " where Melvovex_TalbeTra_Id=" + Wsdn_TalbeTra_Id + "";

			DataOperate.ExecuteUpdate(strsql);
			DataOperate.DisposeD();

			Msg.Text = "已成功修改记录";
		}


		/// <summary>
		/// Runs four checks through WebHelp.Validator: name not empty, start and end times are
		/// dates, title not empty. Any row in the returned table counts as failure and is bound to
		/// DGValidate; an empty table hides the grid and returns true.
		/// </summary>
		private bool ValidateCustom() 
		{
			ArrayList ValidateInfoList = new ArrayList();
			ValidateInfoList.Add(new ValidateInfo("员工ID",Wsdn_TalbeTra_Name.Text,CheckType.IsNotEmpty)); 
			ValidateInfoList.Add(new ValidateInfo("开始时间",Wsdn_TalbeTra_FromTime.Text,CheckType.IsDate)); 
			ValidateInfoList.Add(new ValidateInfo("结束时间",Wsdn_TalbeTra_ToTime.Text,CheckType.IsDate)); 
			ValidateInfoList.Add(new ValidateInfo("行动标题",Wsdn_TalbeTra_Title.Text,CheckType.IsNotEmpty)); 
			DataTable Dt = WebHelp.Validator.ValidateList(ValidateInfoList);
			if (Dt.Rows.Count > 0) {
				DGValidate.DataSource = Dt.DefaultView;
				DGValidate.DataBind();
				DGValidate.Visible = true;
				return false;
			} 
			else 
			{
				DGValidate.Visible = false;
				return true;

			}
			
		}

		#endregion

		//================================================
		#region Private Event
		
		private void ImageButton1_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			// Sends the fill time text, wrapped in single quotes, as the StrTime query value; the
			// two handlers below do the same for the start and end times.
			this.Response.Redirect("../include/TimePast.aspx?StrTime='" + Wsdn_TalbeTra_Time.Text + "'");
		}

		private void Imagebutton2_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			this.Response.Redirect("../include/TimePast.aspx?StrTime='" + Wsdn_TalbeTra_FromTime.Text + "'");
		}

		private void Imagebutton3_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			this.Response.Redirect("../include/TimePast.aspx?StrTime='" + Wsdn_TalbeTra_ToTime.Text + "'");
		}

		private void ImageClient_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			// Opens the client by the id in Wsdn_TalbeTra_Clientid, which is "0" for a new record
			// with no client chosen.
			this.Response.Redirect("../Cl/ClEdit.aspx?id=" + Wsdn_TalbeTra_Clientid.Text + ""); 

		}

		private void ImageLinkman_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			this.Response.Redirect("../Cl/LinkmanEdit.aspx?id=" + Wsdn_TalbeTra_Linkmanid.Text + "");
		}

		private void ImageProject_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			// The project is looked up by its name text rather than by an id.
			this.Response.Redirect("../Cl/ProjectEdit.aspx?StrName=" + Wsdn_TalbeTra_Project.Text + "");
		}

		#endregion

		/// <summary>
		/// Same enabling rule as in Page_Load and ReadData: checking notify enables the three
		/// Before lists, unchecking disables them.
		/// </summary>
		private void IsNotify_CheckedChanged_1(object sender, System.EventArgs e)
		{
			if (IsNotify.Checked == true) 
			{
				this.IsNotify.Text = "开始时间前提醒";
				this.BeforeDay.Enabled = true ;this.BeforeHour.Enabled = true ;this.BeforeMinute.Enabled = true ;
			}
			else
			{
				this.IsNotify.Text = "不定时提醒";
				this.BeforeDay.Enabled = false ;this.BeforeHour.Enabled = false ;this.BeforeMinute.Enabled = false ;
			}
		}
		
		/// <summary>
		/// Copy inserts a new row from the current form values through AddData even in edit mode,
		/// so the loaded record is left as it was; it needs the same validation as submit.
		/// </summary>
		private void Btcopy_Click(object sender, System.EventArgs e)
		{
			if (ValidateCustom()) 
			{
				AddData(Wsdn_TalbeTra_Name.Text, 
					Wsdn_TalbeTra_Title.Text, 
					Wsdn_TalbeTra_Time.Text, 
					Wsdn_TalbeTra_CoName.Text, 
					Wsdn_TalbeTra_Type.Text, 
					Wsdn_TalbeTra_Way.Text, 
					Wsdn_TalbeTra_FromTime.Text, 
					Wsdn_TalbeTra_ToTime.Text, 
					Wsdn_TalbeTra_Rate.Text, 
					Wsdn_TalbeTra_Prior.Text, 
					Wsdn_TalbeTra_Client.Text, 
					Wsdn_TalbeTra_Clientid.Text, 
					Wsdn_TalbeTra_Linkman.Text, 
					Wsdn_TalbeTra_Linkmanid.Text, 
					Wsdn_TalbeTra_Project.Text, 
					Wsdn_TalbeTra_Department.Text, 
					Wsdn_TalbeTra_Info.Text,
					Convert.ToInt32(BeforeDay.SelectedItem.Value),
					Convert.ToInt32(BeforeHour.SelectedItem.Value),
					Convert.ToInt32(BeforeMinute.SelectedItem.Value),
					((IsNotify.Checked)?"Y":"N"),
					((Wsdn_TalbeTra_IsPublic.Checked)?"Y":"N"),
					((DeleteFlag.Checked)?"Y":"N"));

				Msg.Text = "已成功复制记录";
				//Go Is.aspx
				Session["posttype"] ="c";  
				Session["postnew"] = "../Office/ActionEdit.aspx?mode=add"; 
				Session["postlist"] = "../Office/Action.aspx";
				Response.Redirect("../include/Isok.aspx");
			}
		}
	}
}
