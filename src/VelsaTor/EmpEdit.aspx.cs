/*
 * Adds, edits, copies and prints one employee record held in the Melvovex_TalbeTra_Employee table.
 * On the first request, Page_Load sets the buttons for add mode (query mode=add), or else for edit
 * mode, where it fills the form from the row picked by the id or StrName query value and binds two
 * related grids. BtNew, BtEdit and Btcopy read the form back, run ValidateCustom, and hand every
 * field to AddData or EditData, which build one insert or update statement with single quotes
 * doubled by SqlText. On success they put the posttype, postnew and postlist session values in
 * place and redirect to Isok.aspx. BtPrint copies the non-empty fields into a DataTable in Session
 * for a print page. The form controls are the shared state, together with the session values Name,
 * Department, PageSizeB and PageSizeS that the handlers read.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Data.OleDb;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace VelsaTor
{
	/// <summary>
	/// Code-behind page class: InitializeComponent wires the control fields below to the handlers,
	/// and every handler reads and writes those controls directly rather than passing a model
	/// object around.
	/// </summary>
	public class EmpEdit : System.Web.UI.Page
	{

    protected System.Web.UI.WebControls.Button Button3;
    protected System.Web.UI.WebControls.Label LabelCF;
    /// <summary>
    /// Holds the numeric key of the loaded row. ReadData fills it, and EditData, ResetPw, BtFile
    /// and BindDbGridFile all take the record identity from its text, so it stays empty in add
    /// mode.
    /// </summary>
    protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Id;
    protected System.Web.UI.WebControls.Label Label52;
    /// <summary>
    /// Grid that lists the failures found by ValidateCustom. It is shown only while the last
    /// validation failed.
    /// </summary>
    protected System.Web.UI.WebControls.DataGrid DGValidate;
    protected System.Web.UI.WebControls.Label Label1;
    /// <summary>
    /// Employee name used as a unique key. NotOnly checks it for duplicates, BindDbGrid1 filters on
    /// it, and Estate makes it read-only once a record is loaded.
    /// </summary>
    protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Name;
    protected System.Web.UI.WebControls.Label Label2;
    protected System.Web.UI.WebControls.RadioButtonList Melvovex_TalbeTra_Sex;
    protected System.Web.UI.WebControls.Label Label30;
    protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_OldName;
    protected System.Web.UI.WebControls.Label Label31;
    protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Ename;
    protected System.Web.UI.WebControls.Label Label3;
    protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Department;
    protected System.Web.UI.WebControls.Label Label7;
    protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Postion;
    protected System.Web.UI.WebControls.Label Label8;
    protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Tech;
    protected System.Web.UI.WebControls.Label Label25;
    protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_JoinCompanyTime;
    protected System.Web.UI.WebControls.ImageButton ImageButton1;
    protected System.Web.UI.WebControls.Label Label26;
    protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_FirstWorkTime;
    protected System.Web.UI.WebControls.ImageButton Imagebutton2;
    protected System.Web.UI.WebControls.Label Label33;
    protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Cphone;
    protected System.Web.UI.WebControls.Label Label34;
    protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Email;
    protected System.Web.UI.WebControls.Label Label35;
    protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Address;
    protected System.Web.UI.WebControls.Label Label36;
    protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Postnum;
    protected System.Web.UI.WebControls.Label Label37;
    protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_RegPlace;
    protected System.Web.UI.WebControls.Label Label38;
    protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_NationPlace;
    protected System.Web.UI.WebControls.Label Label39;
    protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Nation;
    protected System.Web.UI.WebControls.Label Label40;
    protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Mobile;
    protected System.Web.UI.WebControls.Label Label41;
    protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Fphone;
    protected System.Web.UI.WebControls.Label Label42;
    protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Birthday;
    protected System.Web.UI.WebControls.ImageButton Imagebutton3;
    protected System.Web.UI.WebControls.Label Label49;
    protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_BargainBeginTime;
    protected System.Web.UI.WebControls.ImageButton Imagebutton4;
    protected System.Web.UI.WebControls.Label Label50;
    protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_BargainEndTime;
    protected System.Web.UI.WebControls.ImageButton Imagebutton5;
    protected System.Web.UI.WebControls.Label Label24;
    /// <summary>
    /// Rights list. Each selected item's Text is saved as part of one comma-joined string, and
    /// ReadData reselects items by matching their Text against that stored string.
    /// </summary>
    protected System.Web.UI.WebControls.CheckBoxList RightCode;
    protected System.Web.UI.WebControls.Label Label28;
    /// <summary>
    /// Role choice. It is saved from the selected item's Text but restored with FindByValue, so
    /// each item's text and value have to be equal for a record to load back.
    /// </summary>
    protected System.Web.UI.WebControls.RadioButtonList RoleCode;
    protected System.Web.UI.WebControls.CheckBox Melvovex_TalbeTra_IsPublic;
    protected System.Web.UI.WebControls.CheckBox Melvovex_TalbeTra_Ismerry;
    protected System.Web.UI.WebControls.CheckBox Melvovex_TalbeTra_IsStay;
    /// <summary>
    /// Checked means the row is saved with DeleteFlag 'Y'. BindDbGrid1 and BindDbGridFile list only
    /// rows whose own DeleteFlag is 'N'.
    /// </summary>
    protected System.Web.UI.WebControls.CheckBox DeleteFlag;
    protected System.Web.UI.WebControls.Label Label23;
    protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_LeaveTime;
    protected System.Web.UI.WebControls.ImageButton Imagebutton7;
    /// <summary>
    /// Collapsible section shown and hidden by Button3, like Panel2, Panel3 and Panel4 with their
    /// buttons.
    /// </summary>
    protected System.Web.UI.WebControls.Panel Panel1;
    protected System.Web.UI.WebControls.Button Button4;
    protected System.Web.UI.WebControls.Label Label9;
    protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_School;
    protected System.Web.UI.WebControls.Label Label10;
    protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Speciality;
    protected System.Web.UI.WebControls.Label Label11;
    protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Degree;
    protected System.Web.UI.WebControls.Label Label12;
    protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Graduate;
    protected System.Web.UI.WebControls.ImageButton Imagebutton6;
    protected System.Web.UI.WebControls.Label Label13;
    protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_EduLanguage;
    protected System.Web.UI.WebControls.Label Label14;
    protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_EduLangLevel;
    protected System.Web.UI.WebControls.Label Label15;
    protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_EduComputer;
    protected System.Web.UI.WebControls.Label Label16;
    protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_EduInfo;
    protected System.Web.UI.WebControls.Panel Panel2;
    protected System.Web.UI.WebControls.Button Button6;
    protected System.Web.UI.WebControls.Label Label27;
    protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Politi;
    protected System.Web.UI.WebControls.Label Label29;
    protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_OfficePlace;
    protected System.Web.UI.WebControls.Label Label32;
    protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_GoodAt;
    protected System.Web.UI.WebControls.Label Label5;
    protected System.Web.UI.WebControls.DropDownList Melvovex_TalbeTra_SalaryType;
    protected System.Web.UI.WebControls.Label Label4;
    protected System.Web.UI.WebControls.DropDownList Melvovex_TalbeTra_EngageType;
    protected System.Web.UI.WebControls.Label Label43;
    protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_ICQ;
    protected System.Web.UI.WebControls.Label Label44;
    protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_OICQ;
    protected System.Web.UI.WebControls.Label Label45;
    protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_MSN;
    protected System.Web.UI.WebControls.Label Label46;
    protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_LT;
    protected System.Web.UI.WebControls.Label Label17;
    protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_MateName;
    protected System.Web.UI.WebControls.Label Label18;
    protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_ContactName;
    protected System.Web.UI.WebControls.Label Label19;
    protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_ContactPhone;
    protected System.Web.UI.WebControls.Label Label21;
    protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_SocietyNO;
    protected System.Web.UI.WebControls.Label Label22;
    protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_MedicaNO;
    protected System.Web.UI.WebControls.Label Label47;
    protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Bank;
    protected System.Web.UI.WebControls.Label Label48;
    protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_BankAccount;
    protected System.Web.UI.WebControls.Panel Panel4;
    protected System.Web.UI.WebControls.Button Button5;
    /// <summary>
    /// Rich text editor for the free-form details. Its Text goes to the Info column and, when
    /// CheckBox1 is ticked, to the print table.
    /// </summary>
    protected FreeTextBoxControls.FreeTextBox Melvovex_TalbeTra_Info;
    protected System.Web.UI.WebControls.Panel Panel3;
    protected System.Web.UI.WebControls.Button Btcopy;
    protected System.Web.UI.WebControls.Button PwReset;
    protected System.Web.UI.WebControls.Button Button2;
    protected System.Web.UI.WebControls.Button BtPrint;
    /// <summary>
    /// Print target. Index 0 redirects to PrintInfo.aspx, and any other index redirects to
    /// PrintInfoWord.aspx.
    /// </summary>
    protected System.Web.UI.WebControls.DropDownList PrintList;
    /// <summary>
    /// When checked, BtPrint includes the main block of employee fields in the print table.
    /// </summary>
    protected System.Web.UI.WebControls.CheckBox CheckBox2;
    /// <summary>
    /// When checked, BtPrint adds the rich text details as the last print row.
    /// </summary>
    protected System.Web.UI.WebControls.CheckBox CheckBox1;
    protected System.Web.UI.WebControls.Button BtFile;
    protected System.Web.UI.WebControls.Label Label51;
    protected System.Web.UI.WebControls.Button BtEdit;
    protected System.Web.UI.WebControls.Button BtNew;
    /// <summary>
    /// Status line. Handlers put success text or caught exception messages here, and Istate and
    /// Estate clear it.
    /// </summary>
    protected System.Web.UI.WebControls.Label Msg;
    protected System.Web.UI.WebControls.Label Label53;
    protected System.Web.UI.WebControls.Label Label6;
    /// <summary>
    /// Salary text. ValidateCustom checks it with IsInt, and the save handlers turn "" into 0 and
    /// pass any other value through Convert.ToInt32.
    /// </summary>
    protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Salary;
    protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Identity;
    protected System.Web.UI.WebControls.Label Label20;
    protected System.Web.UI.WebControls.Label Label54;
    /// <summary>
    /// Grid of Melvovex_TalbeTra_Object rows whose employee column matches the name, bound by
    /// BindDbGrid1.
    /// </summary>
    protected System.Web.UI.WebControls.DataGrid DataGrid1;
    /// <summary>
    /// Grid of file rows attached to this record, bound by BindDbGridFile.
    /// </summary>
    protected System.Web.UI.WebControls.DataGrid DataGridFile;
	/// <summary>
	/// Sets up the page only on the first request. Postbacks keep control values through view
	/// state, so re-running this would overwrite the user's edits with database values.
	/// </summary>
	private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			if (!IsPostBack)
			{
				// 在首次加载页面时执行
				if(Request.QueryString["mode"] == "add")
				{
					// Add mode: no row is loaded, so the form starts empty apart from the defaults
					// Istate sets.
					Istate();
				}
				else
				{
					// Edit mode. The order matters: ReadData has to fill the Id and Name text
					// boxes before BindDbGridFile and BindDbGrid1 run, because both build their
					// filters from those boxes.
					Estate();
					ReadData();
				  BindDbGridFile();
					// Label53 is hidden in edit mode only. In add mode it keeps its markup
					// visibility.
					Label53.Visible=false;
					BindDbGrid1();
				}
		
			}

		}
		/// <summary>
		/// Binds DataGrid1 to the non-deleted object rows for the employee named in the Name box.
		/// It is called only after ReadData has filled that box.
		/// </summary>
		private void BindDbGrid1()
		{   
			string Sqlstr;
			// Matches on the name text, not the numeric Id. If the name in the box were empty, the
			// filter would compare against ''.
			Sqlstr="select * from Melvovex_TalbeTra_Object where DeleteFlag='N' and  Melvovex_TalbeTra_Employee='"+SqlText(Melvovex_TalbeTra_Name.Text)+"'";
			DataSet MyDataset = new DataSet();
			WebHelp.ADOHelper MyADOData = new WebHelp.ADOHelper();
			MyDataset=MyADOData.ExecuteGet(Sqlstr);
			MyADOData.DisposeD();
			// Session["PageSizeB"] has to be set to an integer string. A missing key throws at
			// ToString, and non-numeric text throws in Convert.ToInt32.
			DataGrid1.PageSize=Convert.ToInt32(Session["PageSizeB"].ToString());	
			// Only the first table of the returned DataSet is bound.
			DataGrid1.DataSource=MyDataset.Tables[0].DefaultView;
			DataGrid1.DataBind();
		}
		
		  /// <summary>
		  /// Puts the page in add mode: only BtNew is enabled, and the defaults below are
		  /// preselected.
		  /// </summary>
		  private void Istate()
		  {
		  //初始状态
						  
			  BtNew.Enabled=true;
			  // Edit, copy, password reset and file upload all need an existing Id, so they stay
			  // disabled until a record is loaded.
			  BtEdit.Enabled=false;
			  Msg.Text="";
		  PwReset.Enabled=false;
		  Btcopy.Enabled = false;

		  // Preselects the first three rights. The list needs at least three items, or the indexer
		  // throws ArgumentOutOfRangeException.
		  RightCode.Items[0].Selected = true;
		  RightCode.Items[1].Selected = true;
		  RightCode.Items[2].Selected = true;
		  // Preselects the second role item, so RoleCode needs at least two items.
		  RoleCode.Items[1].Selected = true;

		  // Uploading needs a record id to attach files to, which does not exist before the first
		  // save.
		  BtFile.Enabled=false;
		  // LabelCF is hidden in add mode only.
		  LabelCF.Visible=false;
		  }
		  /// <summary>
		  /// Puts the page in edit mode. It locks the name box against edits, enables copy, reset
		  /// and edit, and disables BtNew so the loaded row cannot be inserted again under the same
		  /// name.
		  /// </summary>
		  private void Estate()
		  {
		  //在编辑状态
			Melvovex_TalbeTra_Name.ReadOnly=true;
		  Btcopy.Enabled = true;
			PwReset.Enabled=true;
			BtNew.Enabled=false;
			BtEdit.Enabled=true;
			  Msg.Text="";
		  }

		/// <summary>
		/// Returns true when an employee row with the given name already exists. The name is odd,
		/// but a true result means "name already taken".
		/// </summary>
		private bool NotOnly(string str)
		{
			string strsql;
			// Only the name column is selected, because the check needs only to know whether a row
			// exists.
			strsql="select Melvovex_TalbeTra_Name from  [Melvovex_TalbeTra_Employee] where  Melvovex_TalbeTra_Name='"+SqlText(str)+"'";
			WebHelp.ADOHelper MyData = null;
			OleDbDataReader MyDataReader = null;
			try
			{
				MyData = new WebHelp.ADOHelper();
				MyDataReader = MyData.ExecuteRead(strsql);
				// A single Read is enough: any first row means a duplicate, and further rows are
				// not examined.
				if(MyDataReader.Read())
				{
					return true;
				}
				else
				{
					return false;
				}
				
			}
			catch(Exception ex)
			{
				// A failed query puts its message in Msg and falls through to return false, so
				// callers then treat the name as not taken.
				Msg.Text=ex.Message.ToString();
			}
			finally
			{
				// Runs even after the return statements inside try, so the reader and helper are
				// released on every path.
				if(MyDataReader!=null) MyDataReader.Close();
				if(MyData!=null) MyData.DisposeD();
			}
			// Reached only through the catch branch.
			return false;

		}	


		#region Web 窗体设计器生成的代码
		/// <summary>
		/// Wires the event handlers before the base Init runs, so the handlers exist before the
		/// page processes any postback events.
		/// </summary>
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
			//
			InitializeComponent();
			// Calls the base implementation after wiring the handlers, keeping the normal Init
			// event behaviour.
			base.OnInit(e);
		}
		
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.Button3.Click += new System.EventHandler(this.Button3_Click);
			this.ImageButton1.Click += new System.Web.UI.ImageClickEventHandler(this.ImageButton1_Click);
			this.Imagebutton2.Click += new System.Web.UI.ImageClickEventHandler(this.Imagebutton2_Click);
			this.Imagebutton3.Click += new System.Web.UI.ImageClickEventHandler(this.Imagebutton3_Click);
			this.Imagebutton4.Click += new System.Web.UI.ImageClickEventHandler(this.Imagebutton4_Click);
			this.Imagebutton5.Click += new System.Web.UI.ImageClickEventHandler(this.Imagebutton5_Click);
			this.Imagebutton7.Click += new System.Web.UI.ImageClickEventHandler(this.Imagebutton7_Click);
			this.Button4.Click += new System.EventHandler(this.Button4_Click);
			this.Imagebutton6.Click += new System.Web.UI.ImageClickEventHandler(this.Imagebutton6_Click);
			this.Button6.Click += new System.EventHandler(this.Button6_Click);
			this.Button5.Click += new System.EventHandler(this.Button5_Click);
			this.BtNew.Click += new System.EventHandler(this.BtNew_Click);
			this.BtEdit.Click += new System.EventHandler(this.BtEdit_Click);
			this.Btcopy.Click += new System.EventHandler(this.Btcopy_Click);
			this.PwReset.Click += new System.EventHandler(this.PwReset_Click);
			this.BtPrint.Click += new System.EventHandler(this.BtPrint_Click);
			this.BtFile.Click += new System.EventHandler(this.BtFile_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		/// <summary>
		/// Toggles Panel2. The new visibility survives postbacks through view state, so each click
		/// reverses the last one.
		/// </summary>
		private void Button4_Click(object sender, System.EventArgs e)
		{
			Panel2.Visible = !Panel2.Visible;
		}

		/// <summary>
		/// Toggles Panel4 the same way Button4 toggles Panel2.
		/// </summary>
		private void Button6_Click(object sender, System.EventArgs e)
		{
			Panel4.Visible = !Panel4.Visible;
		}

		/// <summary>
		/// Toggles Panel3, the section that holds the rich text editor.
		/// </summary>
		private void Button5_Click(object sender, System.EventArgs e)
		{
			Panel3.Visible = !Panel3.Visible;
		}

		/// <summary>
		/// Toggles Panel1.
		/// </summary>
		private void Button3_Click(object sender, System.EventArgs e)
		{
			Panel1.Visible = !Panel1.Visible;
		}
		#region 生成打印数据表，只显示有内容的项目。
		/// <summary>
		/// Builds a two-column table of label text and value for the print pages, then redirects.
		/// Rows appear in the order they are added here, and most fields are skipped when their
		/// text is empty. For example, with only the name filled, CheckBox2 ticked and CheckBox1
		/// clear, the table holds four rows: name, sex, engage type and salary type.
		/// </summary>
		private void BtPrint_Click(object sender, System.EventArgs e)
		{
			// A new table is built on every click, so the earlier content in Session["PrintInfo"]
			// is replaced, not appended to.
			DataTable MyTable=new DataTable();
			MyTable.Columns.Add(new DataColumn("描述",typeof(string)));
			MyTable.Columns.Add(new DataColumn("对应值",typeof(string)));
			DataRow MyRow;
			
			// Everything up to the rich text details depends on this box. When it is clear, only
			// the Info row can be added.
			if(CheckBox2.Checked==true)
			{
				if(Melvovex_TalbeTra_Id.Text!="")
				{
					MyRow=MyTable.NewRow();
					MyRow[0]="编号";
					MyRow[1]=Melvovex_TalbeTra_Id.Text;
					MyTable.Rows.Add(MyRow);
				}
				if(Melvovex_TalbeTra_Name.Text!="")
				{
					MyRow=MyTable.NewRow();
					MyRow[0]="员工ID";
					MyRow[1]=Melvovex_TalbeTra_Name.Text;
					MyTable.Rows.Add(MyRow);
				}
				// Sex is added without an emptiness check. If no item is selected, SelectedItem is
				// null and the handler throws here.
				MyRow=MyTable.NewRow();
				MyRow[0]="性别";
				MyRow[1]=Melvovex_TalbeTra_Sex.SelectedItem.Text;
				MyTable.Rows.Add(MyRow);
				if(Melvovex_TalbeTra_Department.Text!="")
				{
					MyRow=MyTable.NewRow();
					MyRow[0]="所属部门";
					MyRow[1]=Melvovex_TalbeTra_Department.Text;
					MyTable.Rows.Add(MyRow);
				}
				// Engage type and salary type are always added from the selected item's Text, so
				// both lists need a selection.
				MyRow=MyTable.NewRow();
				MyRow[0]="雇佣类型";
				MyRow[1]=Melvovex_TalbeTra_EngageType.SelectedItem.Text;
				MyTable.Rows.Add(MyRow);
				MyRow=MyTable.NewRow();
				MyRow[0]="工资类型";
				MyRow[1]=Melvovex_TalbeTra_SalaryType.SelectedItem.Text;
				MyTable.Rows.Add(MyRow);
				if(Melvovex_TalbeTra_Salary.Text!="")
				{
					MyRow=MyTable.NewRow();
					MyRow[0]="年薪";
					MyRow[1]=Melvovex_TalbeTra_Salary.Text;
					MyTable.Rows.Add(MyRow);
				}
				if(Melvovex_TalbeTra_Postion.Text!="")
				{
					MyRow=MyTable.NewRow();
					MyRow[0]="职位";
					MyRow[1]=Melvovex_TalbeTra_Postion.Text;
					MyTable.Rows.Add(MyRow);
				}
				if(Melvovex_TalbeTra_JoinCompanyTime.Text!="")
				{
					MyRow=MyTable.NewRow();
					MyRow[0]="加入公司日期";
					MyRow[1]=Melvovex_TalbeTra_JoinCompanyTime.Text;
					MyTable.Rows.Add(MyRow);
				}
				if(Melvovex_TalbeTra_FirstWorkTime.Text!="")
				{
					MyRow=MyTable.NewRow();
					MyRow[0]="参加工作时间";
					MyRow[1]=Melvovex_TalbeTra_FirstWorkTime.Text;
					MyTable.Rows.Add(MyRow);
				}
				if(Melvovex_TalbeTra_Politi.Text!="")
				{
					MyRow=MyTable.NewRow();
					MyRow[0]="政治面貌";
					MyRow[1]=Melvovex_TalbeTra_Politi.Text;
					MyTable.Rows.Add(MyRow);
				}
				if(Melvovex_TalbeTra_OfficePlace.Text!="")
				{
					MyRow=MyTable.NewRow();
					MyRow[0]="办公室座位位置";
					MyRow[1]=Melvovex_TalbeTra_OfficePlace.Text;
					MyTable.Rows.Add(MyRow);
				}
				if(Melvovex_TalbeTra_BargainBeginTime.Text!="")
				{
					MyRow=MyTable.NewRow();
					MyRow[0]="人事合同开始日期";
					MyRow[1]=Melvovex_TalbeTra_BargainBeginTime.Text;
					MyTable.Rows.Add(MyRow);
				}
				if(Melvovex_TalbeTra_BargainEndTime.Text!="")
				{
					MyRow=MyTable.NewRow();
					MyRow[0]="人事合同到期时间";
					MyRow[1]=Melvovex_TalbeTra_BargainEndTime.Text;
					MyTable.Rows.Add(MyRow);
				}
				if(Melvovex_TalbeTra_GoodAt.Text!="")
				{
					MyRow=MyTable.NewRow();
					MyRow[0]="特长";
					MyRow[1]=Melvovex_TalbeTra_GoodAt.Text;
					MyTable.Rows.Add(MyRow);
				}
				if(Melvovex_TalbeTra_LeaveTime.Text!="")
				{
					MyRow=MyTable.NewRow();
					MyRow[0]="离职时间";
					MyRow[1]=Melvovex_TalbeTra_LeaveTime.Text;
					MyTable.Rows.Add(MyRow);
				}
				if(Melvovex_TalbeTra_OldName.Text!="")
				{
					MyRow=MyTable.NewRow();
					MyRow[0]="真实姓名";
					MyRow[1]=Melvovex_TalbeTra_OldName.Text;
					MyTable.Rows.Add(MyRow);
				}
				if(Melvovex_TalbeTra_Ename.Text!="")
				{
					MyRow=MyTable.NewRow();
					MyRow[0]="英文名";
					MyRow[1]=Melvovex_TalbeTra_Ename.Text;
					MyTable.Rows.Add(MyRow);
				}
				if(Melvovex_TalbeTra_Cphone.Text!="")
				{
					MyRow=MyTable.NewRow();
					MyRow[0]="工作电话";
					MyRow[1]=Melvovex_TalbeTra_Cphone.Text;
					MyTable.Rows.Add(MyRow);
				}
				if(Melvovex_TalbeTra_Email.Text!="")
				{
					MyRow=MyTable.NewRow();
					MyRow[0]="电子邮件";
					MyRow[1]=Melvovex_TalbeTra_Email.Text;
					MyTable.Rows.Add(MyRow);
				}
				if(Melvovex_TalbeTra_Address.Text!="")
				{
					MyRow=MyTable.NewRow();
					MyRow[0]="住址";
					MyRow[1]=Melvovex_TalbeTra_Address.Text;
					MyTable.Rows.Add(MyRow);
				}
				if(Melvovex_TalbeTra_Postnum.Text!="")
				{
					MyRow=MyTable.NewRow();
					MyRow[0]="邮政编码";
					MyRow[1]=Melvovex_TalbeTra_Postnum.Text;
					MyTable.Rows.Add(MyRow);
				}
				if(Melvovex_TalbeTra_RegPlace.Text!="")
				{
					MyRow=MyTable.NewRow();
					MyRow[0]="户口";
					MyRow[1]=Melvovex_TalbeTra_RegPlace.Text;
					MyTable.Rows.Add(MyRow);
				}
				if(Melvovex_TalbeTra_NationPlace.Text!="")
				{
					MyRow=MyTable.NewRow();
					MyRow[0]="籍贯";
					MyRow[1]=Melvovex_TalbeTra_NationPlace.Text;
					MyTable.Rows.Add(MyRow);
				}
				if(Melvovex_TalbeTra_Nation.Text!="")
				{
					MyRow=MyTable.NewRow();
					MyRow[0]="民族";
					MyRow[1]=Melvovex_TalbeTra_Nation.Text;
					MyTable.Rows.Add(MyRow);
				}
				if(Melvovex_TalbeTra_Mobile.Text!="")
				{
					MyRow=MyTable.NewRow();
					MyRow[0]="手机号码";
					MyRow[1]=Melvovex_TalbeTra_Mobile.Text;
					MyTable.Rows.Add(MyRow);
				}
				if(Melvovex_TalbeTra_Fphone.Text!="")
				{
					MyRow=MyTable.NewRow();
					MyRow[0]="家庭电话";
					MyRow[1]=Melvovex_TalbeTra_Fphone.Text;
					MyTable.Rows.Add(MyRow);
				}
				if(Melvovex_TalbeTra_Birthday.Text!="")
				{
					MyRow=MyTable.NewRow();
					MyRow[0]="生日";
					MyRow[1]=Melvovex_TalbeTra_Birthday.Text;
					MyTable.Rows.Add(MyRow);
				}
				if(Melvovex_TalbeTra_ICQ.Text!="")
				{
					MyRow=MyTable.NewRow();
					MyRow[0]="ICQ";
					MyRow[1]=Melvovex_TalbeTra_ICQ.Text;
					MyTable.Rows.Add(MyRow);
				}
				if(Melvovex_TalbeTra_OICQ.Text!="")
				{
					MyRow=MyTable.NewRow();
					MyRow[0]="OICQ";
					MyRow[1]=Melvovex_TalbeTra_OICQ.Text;
					MyTable.Rows.Add(MyRow);
				}
				if(Melvovex_TalbeTra_MSN.Text!="")
				{
					MyRow=MyTable.NewRow();
					MyRow[0]="MSN";
					MyRow[1]=Melvovex_TalbeTra_MSN.Text;
					MyTable.Rows.Add(MyRow);
				}
				if(Melvovex_TalbeTra_LT.Text!="")
				{
					MyRow=MyTable.NewRow();
					MyRow[0]="小灵通";
					MyRow[1]=Melvovex_TalbeTra_LT.Text;
					MyTable.Rows.Add(MyRow);
				}
				if(Melvovex_TalbeTra_School.Text!="")
				{
					MyRow=MyTable.NewRow();
					MyRow[0]="毕业学校";
					MyRow[1]=Melvovex_TalbeTra_School.Text;
					MyTable.Rows.Add(MyRow);
				}
				if(Melvovex_TalbeTra_Speciality.Text!="")
				{
					MyRow=MyTable.NewRow();
					MyRow[0]="所学专业";
					MyRow[1]=Melvovex_TalbeTra_Speciality.Text;
					MyTable.Rows.Add(MyRow);
				}
				if(Melvovex_TalbeTra_Degree.Text!="")
				{
					MyRow=MyTable.NewRow();
					MyRow[0]="学位";
					MyRow[1]=Melvovex_TalbeTra_Degree.Text;
					MyTable.Rows.Add(MyRow);
				}
				if(Melvovex_TalbeTra_Graduate.Text!="")
				{
					MyRow=MyTable.NewRow();
					MyRow[0]="毕业时间";
					MyRow[1]=Melvovex_TalbeTra_Graduate.Text;
					MyTable.Rows.Add(MyRow);
				}
				if(Melvovex_TalbeTra_EduLanguage.Text!="")
				{
					MyRow=MyTable.NewRow();
					MyRow[0]="外语语种";
					MyRow[1]=Melvovex_TalbeTra_EduLanguage.Text;
					MyTable.Rows.Add(MyRow);
				}
				if(Melvovex_TalbeTra_EduLangLevel.Text!="")
				{
					MyRow=MyTable.NewRow();
					MyRow[0]="外语水平";
					MyRow[1]=Melvovex_TalbeTra_EduLangLevel.Text;
					MyTable.Rows.Add(MyRow);
				}
				if(Melvovex_TalbeTra_EduComputer.Text!="")
				{
					MyRow=MyTable.NewRow();
					MyRow[0]="计算机水平";
					MyRow[1]=Melvovex_TalbeTra_EduComputer.Text;
					MyTable.Rows.Add(MyRow);
				}
				if(Melvovex_TalbeTra_EduInfo.Text!="")
				{
					MyRow=MyTable.NewRow();
					MyRow[0]="其他教育情况";
					MyRow[1]=Melvovex_TalbeTra_EduInfo.Text;
					MyTable.Rows.Add(MyRow);
				}
				if(Melvovex_TalbeTra_Bank.Text!="")
				{
					MyRow=MyTable.NewRow();
					MyRow[0]="开户银行";
					MyRow[1]=Melvovex_TalbeTra_Bank.Text;
					MyTable.Rows.Add(MyRow);
				}
				if(Melvovex_TalbeTra_BankAccount.Text!="")
				{
					MyRow=MyTable.NewRow();
					MyRow[0]="银行账号";
					MyRow[1]=Melvovex_TalbeTra_BankAccount.Text;
					MyTable.Rows.Add(MyRow);
				}
				if(Melvovex_TalbeTra_MateName.Text!="")
				{
					MyRow=MyTable.NewRow();
					MyRow[0]="配偶姓名";
					MyRow[1]=Melvovex_TalbeTra_MateName.Text;
					MyTable.Rows.Add(MyRow);
				}
				if(Melvovex_TalbeTra_ContactName.Text!="")
				{
					MyRow=MyTable.NewRow();
					MyRow[0]="紧急联系人姓名";
					MyRow[1]=Melvovex_TalbeTra_ContactName.Text;
					MyTable.Rows.Add(MyRow);
				}
				if(Melvovex_TalbeTra_ContactPhone.Text!="")
				{
					MyRow=MyTable.NewRow();
					MyRow[0]="紧急联系电话";
					MyRow[1]=Melvovex_TalbeTra_ContactPhone.Text;
					MyTable.Rows.Add(MyRow);
				}
				if(Melvovex_TalbeTra_Identity.Text!="")
				{
					MyRow=MyTable.NewRow();
					MyRow[0]="身份证号码";
					MyRow[1]=Melvovex_TalbeTra_Identity.Text;
					MyTable.Rows.Add(MyRow);
				}
				if(Melvovex_TalbeTra_SocietyNO.Text!="")
				{
					MyRow=MyTable.NewRow();
					MyRow[0]="养老保险号";
					MyRow[1]=Melvovex_TalbeTra_SocietyNO.Text;
					MyTable.Rows.Add(MyRow);
				}
				if(Melvovex_TalbeTra_MedicaNO.Text!="")
				{
					MyRow=MyTable.NewRow();
					MyRow[0]="医疗保险号";
					MyRow[1]=Melvovex_TalbeTra_MedicaNO.Text;
					MyTable.Rows.Add(MyRow);
				}
			}
			
			// The details row is added last, after the main block, so it prints at the end.
			if(CheckBox1.Checked==true)
			{
				if(Melvovex_TalbeTra_Info.Text!="")
				{
					MyRow=MyTable.NewRow();
					MyRow[0]="其他详细资料";
					MyRow[1]=Melvovex_TalbeTra_Info.Text;
					MyTable.Rows.Add(MyRow);
				}
			}

			// The print pages read the table from Session["PrintInfo"] and the heading from
			// Session["title"], so both have to be set before the redirect.
			Session["PrintInfo"]=MyTable;
			Session["title"]="员工资料";
			// Response.Redirect with one argument ends the current response, so no code after the
			// chosen redirect runs.
			if(PrintList.SelectedIndex==0)			
                Response.Redirect("../include/PrintInfo.aspx");
			else
                Response.Redirect("../include/PrintInfoWord.aspx");
		}

		#endregion

		/// <summary>
		/// Loads one employee row into the form. It chooses the query from the id or StrName query
		/// values, and exceptions are shown in Msg instead of escaping.
		/// </summary>
		private void ReadData()
		{
			string strsql="";
			// The id comes from the query string. It is used only after int.TryParse succeeds, and
			// the parsed integer goes into the statement without quotes.
			string mid=Request.QueryString["id"];
			string strName=Request.QueryString["StrName"];
			int midValue;
			if (mid != null && int.TryParse(mid, out midValue))
				strsql="select * from  [Melvovex_TalbeTra_Employee] where  Melvovex_TalbeTra_Id=" + midValue; 
			// Checked after the id, so when both values are present the name query replaces the id
			// query. When neither is valid, strsql stays "" and that empty text is passed to
			// ExecuteRead.
			if (strName != null)
				strsql="select * from  [Melvovex_TalbeTra_Employee] where  Melvovex_TalbeTra_Name='" + SqlText(strName) + "'"; 
			try
			{
				WebHelp.ADOHelper MyData = new WebHelp.ADOHelper();
				OleDbDataReader MyDataReader = MyData.ExecuteRead(strsql);
				// Each row read overwrites the text fields, so when the query returns several rows
				// the last one's values remain.
				while(MyDataReader.Read())
				{
					Melvovex_TalbeTra_Id.Text=MyDataReader["Melvovex_TalbeTra_Id"].ToString();
					Melvovex_TalbeTra_Name.Text=MyDataReader["Melvovex_TalbeTra_Name"].ToString();
					Melvovex_TalbeTra_Salary.Text=MyDataReader["Melvovex_TalbeTra_Salary"].ToString();
					Melvovex_TalbeTra_Postion.Text=MyDataReader["Melvovex_TalbeTra_Postion"].ToString();
					Melvovex_TalbeTra_Tech.Text=MyDataReader["Melvovex_TalbeTra_Tech"].ToString();
					Melvovex_TalbeTra_JoinCompanyTime.Text=MyDataReader["Melvovex_TalbeTra_JoinCompanyTime"].ToString();
					Melvovex_TalbeTra_FirstWorkTime.Text=MyDataReader["Melvovex_TalbeTra_FirstWorkTime"].ToString();
					Melvovex_TalbeTra_Politi.Text=MyDataReader["Melvovex_TalbeTra_Politi"].ToString();
					Melvovex_TalbeTra_OfficePlace.Text=MyDataReader["Melvovex_TalbeTra_OfficePlace"].ToString();
					Melvovex_TalbeTra_BargainBeginTime.Text=MyDataReader["Melvovex_TalbeTra_BargainBeginTime"].ToString();
					Melvovex_TalbeTra_BargainEndTime.Text=MyDataReader["Melvovex_TalbeTra_BargainEndTime"].ToString();
					Melvovex_TalbeTra_GoodAt.Text=MyDataReader["Melvovex_TalbeTra_GoodAt"].ToString();
					Melvovex_TalbeTra_LeaveTime.Text=MyDataReader["Melvovex_TalbeTra_LeaveTime"].ToString();
					Melvovex_TalbeTra_OldName.Text=MyDataReader["Melvovex_TalbeTra_OldName"].ToString();
					Melvovex_TalbeTra_Ename.Text=MyDataReader["Melvovex_TalbeTra_Ename"].ToString();
					Melvovex_TalbeTra_Cphone.Text=MyDataReader["Melvovex_TalbeTra_Cphone"].ToString();
					Melvovex_TalbeTra_Email.Text=MyDataReader["Melvovex_TalbeTra_Email"].ToString();
					Melvovex_TalbeTra_Address.Text=MyDataReader["Melvovex_TalbeTra_Address"].ToString();
					Melvovex_TalbeTra_Postnum.Text=MyDataReader["Melvovex_TalbeTra_Postnum"].ToString();
					Melvovex_TalbeTra_RegPlace.Text=MyDataReader["Melvovex_TalbeTra_RegPlace"].ToString();
					Melvovex_TalbeTra_NationPlace.Text=MyDataReader["Melvovex_TalbeTra_NationPlace"].ToString();
					Melvovex_TalbeTra_Nation.Text=MyDataReader["Melvovex_TalbeTra_Nation"].ToString();
					Melvovex_TalbeTra_Mobile.Text=MyDataReader["Melvovex_TalbeTra_Mobile"].ToString();
					Melvovex_TalbeTra_Fphone.Text=MyDataReader["Melvovex_TalbeTra_Fphone"].ToString();
					Melvovex_TalbeTra_Birthday.Text=MyDataReader["Melvovex_TalbeTra_Birthday"].ToString();
					Melvovex_TalbeTra_ICQ.Text=MyDataReader["Melvovex_TalbeTra_ICQ"].ToString();
					Melvovex_TalbeTra_OICQ.Text=MyDataReader["Melvovex_TalbeTra_OICQ"].ToString();
					Melvovex_TalbeTra_MSN.Text=MyDataReader["Melvovex_TalbeTra_MSN"].ToString();
					Melvovex_TalbeTra_LT.Text=MyDataReader["Melvovex_TalbeTra_LT"].ToString();
					Melvovex_TalbeTra_School.Text=MyDataReader["Melvovex_TalbeTra_School"].ToString();
					Melvovex_TalbeTra_Speciality.Text=MyDataReader["Melvovex_TalbeTra_Speciality"].ToString();
					Melvovex_TalbeTra_Degree.Text=MyDataReader["Melvovex_TalbeTra_Degree"].ToString();
					Melvovex_TalbeTra_Graduate.Text=MyDataReader["Melvovex_TalbeTra_Graduate"].ToString();
					Melvovex_TalbeTra_EduLanguage.Text=MyDataReader["Melvovex_TalbeTra_EduLanguage"].ToString();
					Melvovex_TalbeTra_EduLangLevel.Text=MyDataReader["Melvovex_TalbeTra_EduLangLevel"].ToString();
					Melvovex_TalbeTra_EduComputer.Text=MyDataReader["Melvovex_TalbeTra_EduComputer"].ToString();
					Melvovex_TalbeTra_EduInfo.Text=MyDataReader["Melvovex_TalbeTra_EduInfo"].ToString();
					Melvovex_TalbeTra_Bank.Text=MyDataReader["Melvovex_TalbeTra_Bank"].ToString();
					Melvovex_TalbeTra_BankAccount.Text=MyDataReader["Melvovex_TalbeTra_BankAccount"].ToString();
					Melvovex_TalbeTra_MateName.Text=MyDataReader["Melvovex_TalbeTra_MateName"].ToString();
					Melvovex_TalbeTra_ContactName.Text=MyDataReader["Melvovex_TalbeTra_ContactName"].ToString();
					Melvovex_TalbeTra_ContactPhone.Text=MyDataReader["Melvovex_TalbeTra_ContactPhone"].ToString();
					Melvovex_TalbeTra_Identity.Text=MyDataReader["Melvovex_TalbeTra_Identity"].ToString();
					Melvovex_TalbeTra_SocietyNO.Text=MyDataReader["Melvovex_TalbeTra_SocietyNO"].ToString();
					Melvovex_TalbeTra_MedicaNO.Text=MyDataReader["Melvovex_TalbeTra_MedicaNO"].ToString();
					Melvovex_TalbeTra_Info.Text=MyDataReader["Melvovex_TalbeTra_Info"].ToString();
					// Only an exact "Y" checks the box. "N", any other text, and DBNull (which
					// ToString turns into "") all leave it unchecked.
					if("Y"==MyDataReader["DeleteFlag"].ToString())
					{
						DeleteFlag.Checked=true;
					}
					else
					{
						DeleteFlag.Checked=false;
					}
					if("Y"==MyDataReader["Melvovex_TalbeTra_IsPublic"].ToString())
					{
						Melvovex_TalbeTra_IsPublic.Checked=true;
					}
					else
					{
						Melvovex_TalbeTra_IsPublic.Checked=false;
					}
					if("Y"==MyDataReader["Melvovex_TalbeTra_IsStay"].ToString())
					{
						Melvovex_TalbeTra_IsStay.Checked=true;
					}
					else
					{
						Melvovex_TalbeTra_IsStay.Checked=false;
					}
						if("Y"==MyDataReader["Melvovex_TalbeTra_Ismerry"].ToString())
					{
						Melvovex_TalbeTra_Ismerry.Checked=true;
					}
					else
					{
						Melvovex_TalbeTra_Ismerry.Checked=false;
					}

					// FindByValue returns null when the stored value matches no item. Setting
					// Selected on that null throws, the catch at the end reports it in Msg, and
					// the fields below this line stay unfilled.
					Melvovex_TalbeTra_Sex.Items.FindByValue(MyDataReader["Melvovex_TalbeTra_Sex"].ToString()).Selected=true;
					for(int i=0;i<RightCode.Items.Count;i++)
					{
						// Selection only ever turns on here. An item is ticked when
						// WebHelp.Stringhelp.IsIn reports its Text against the stored comma-joined
						// string, and items already selected in markup stay selected.
						if (WebHelp.Stringhelp.IsIn(MyDataReader["RightCode"].ToString(),RightCode.Items[i].Text))
						{
							RightCode.Items[i].Selected = true;
						}
					}
					// The role is matched by Value, while the save handlers store the selected
					// item's Text.
					RoleCode.Items.FindByValue(MyDataReader["RoleCode"].ToString()).Selected=true;
					// Department is assigned after the FindByValue calls above, so it stays unset
					// if any of those throws.
					Melvovex_TalbeTra_Department.Text=MyDataReader["Melvovex_TalbeTra_Department"].ToString();
					// Engage type and salary type are stored with SelectedValue by BtNew and
					// BtEdit, which matches this lookup by value.
					Melvovex_TalbeTra_EngageType.Items.FindByValue(MyDataReader["Melvovex_TalbeTra_EngageType"].ToString()).Selected=true;
					Melvovex_TalbeTra_SalaryType.Items.FindByValue(MyDataReader["Melvovex_TalbeTra_SalaryType"].ToString()).Selected=true;

				}	
				// Closing the reader and disposing the helper happen only when the loop finishes
				// without an exception.
				MyDataReader.Close();
				MyData.DisposeD();
			}
			catch(Exception ex)
			{
				// Any failure in the read or in the control lookups ends here as a visible
				// message. The page keeps whatever fields were already filled.
				Msg.Text=ex.Message.ToString();
			}
		}

		/// <summary>
		/// Inserts a new employee after validation and a name-uniqueness check, logs the action,
		/// and redirects to the confirmation page.
		/// </summary>
		private void BtNew_Click(object sender, System.EventArgs e)
		{
			string Locked;
			string RightCode="";


			// Joins the Text of every selected right, each followed by a comma. For example, with
			// items A, B and C and only A and C ticked, the result is "A,C,". With none ticked it
			// is "".
			for(int i=0;i<this.RightCode.Items.Count;i++)
			{
				if(this.RightCode.Items[i].Selected==true)
				{
					RightCode+=this.RightCode.Items[i].Text;
					RightCode+=",";
				}
			}

			// New rows are always saved with Locked "N".
			Locked="N";

			// Validation runs before the database lookup, so an empty name or a non-integer salary
			// stops the add without any query.
			if(!ValidateCustom()) return;

			// A duplicate name only sets the message. Nothing is inserted, and the page stays on
			// screen for correction.
			if(NotOnly(Melvovex_TalbeTra_Name.Text)==true)
			{
				Msg.Text="您输入了相同的员工ID,请查认后输入不同的员工ID！";
			}
			else
			{
				// The log entry is written before the insert and needs the Name and Department
				// session values, because ToString on a missing key throws.
				Include.Include.LogDo(Session["Name"].ToString(),"添加",Session["Department"].ToString(),"添加员工"+Melvovex_TalbeTra_Name.Text);

				// Salary "" becomes 0, and any other text goes through Convert.ToInt32 after the
				// IsInt check, then widens to double. Sex and role pass their selected Text, and
				// engage and salary type pass SelectedValue. Each checkbox becomes "Y" or "N".
				AddData(Melvovex_TalbeTra_Name.Text,Melvovex_TalbeTra_Sex.SelectedItem.Text,RightCode,this.RoleCode.SelectedItem.Text,Melvovex_TalbeTra_Department.Text,Melvovex_TalbeTra_EngageType.SelectedValue,Melvovex_TalbeTra_SalaryType.SelectedValue,Melvovex_TalbeTra_Salary.Text==""?0:Convert.ToInt32(Melvovex_TalbeTra_Salary.Text),Melvovex_TalbeTra_Postion.Text,Melvovex_TalbeTra_Tech.Text,Melvovex_TalbeTra_JoinCompanyTime.Text,Melvovex_TalbeTra_FirstWorkTime.Text,Melvovex_TalbeTra_Politi.Text,Melvovex_TalbeTra_OfficePlace.Text,Melvovex_TalbeTra_BargainBeginTime.Text,Melvovex_TalbeTra_BargainEndTime.Text,Melvovex_TalbeTra_GoodAt.Text,Melvovex_TalbeTra_LeaveTime.Text,Melvovex_TalbeTra_OldName.Text,Melvovex_TalbeTra_Ename.Text,Melvovex_TalbeTra_Cphone.Text,Melvovex_TalbeTra_Email.Text,Melvovex_TalbeTra_Address.Text,Melvovex_TalbeTra_Postnum.Text,Melvovex_TalbeTra_RegPlace.Text,Melvovex_TalbeTra_NationPlace.Text,Melvovex_TalbeTra_Nation.Text,Melvovex_TalbeTra_Mobile.Text,Melvovex_TalbeTra_Fphone.Text,Melvovex_TalbeTra_Birthday.Text,Melvovex_TalbeTra_ICQ.Text,Melvovex_TalbeTra_OICQ.Text,Melvovex_TalbeTra_MSN.Text,Melvovex_TalbeTra_LT.Text,Melvovex_TalbeTra_School.Text,Melvovex_TalbeTra_Speciality.Text,Melvovex_TalbeTra_Degree.Text,Melvovex_TalbeTra_Graduate.Text,Melvovex_TalbeTra_EduLanguage.Text,Melvovex_TalbeTra_EduLangLevel.Text,Melvovex_TalbeTra_EduComputer.Text,Melvovex_TalbeTra_EduInfo.Text,Melvovex_TalbeTra_Bank.Text,Melvovex_TalbeTra_BankAccount.Text,Melvovex_TalbeTra_Ismerry.Checked==true?"Y":"N",Melvovex_TalbeTra_MateName.Text,Melvovex_TalbeTra_ContactName.Text,Melvovex_TalbeTra_ContactPhone.Text,Melvovex_TalbeTra_Identity.Text,Melvovex_TalbeTra_SocietyNO.Text,Melvovex_TalbeTra_MedicaNO.Text,Melvovex_TalbeTra_IsStay.Checked==true?"Y":"N",Melvovex_TalbeTra_Info.Text,Melvovex_TalbeTra_IsPublic.Checked==true?"Y":"N",(this.DeleteFlag.Checked==true?"Y":"N"),Locked);
				// Isok.aspx reads these three session values: "a" marks an add, and the two paths
				// are the links it can offer next.
				Session["posttype"]="a";
				Session["postnew"]="../Human/EmpEdit.aspx?mode=add";
				Session["postlist"]="../Human/EmpList.aspx";
				// The redirect ends the response, so the success text that AddData put in Msg is
				// not rendered on this path.
				Page.Response.Redirect("../include/Isok.aspx");
			}
		}
		/// <summary>
		/// Inserts one employee row. The column list and the values list are in the same order, and
		/// each position depends on the parameter order the three callers use.
		/// </summary>
		private void AddData(string Melvovex_TalbeTra_Name, string Melvovex_TalbeTra_Sex, string RightCode, string RoleCode, string Melvovex_TalbeTra_Department, string Melvovex_TalbeTra_EngageType, string Melvovex_TalbeTra_SalaryType,double Melvovex_TalbeTra_Salary,string Melvovex_TalbeTra_Postion,string Melvovex_TalbeTra_Tech,string Melvovex_TalbeTra_JoinCompanyTime,string Melvovex_TalbeTra_FirstWorkTime,string Melvovex_TalbeTra_Politi,string Melvovex_TalbeTra_OfficePlace,string Melvovex_TalbeTra_BargainBeginTime,string Melvovex_TalbeTra_BargainEndTime,string Melvovex_TalbeTra_GoodAt,string Melvovex_TalbeTra_LeaveTime,string Melvovex_TalbeTra_OldName,string Melvovex_TalbeTra_Ename,string Melvovex_TalbeTra_Cphone,string Melvovex_TalbeTra_Email,string Melvovex_TalbeTra_Address,string Melvovex_TalbeTra_Postnum,string Melvovex_TalbeTra_RegPlace,string Melvovex_TalbeTra_NationPlace,string Melvovex_TalbeTra_Nation,string Melvovex_TalbeTra_Mobile,string Melvovex_TalbeTra_Fphone,string Melvovex_TalbeTra_Birthday,string Melvovex_TalbeTra_ICQ,string Melvovex_TalbeTra_OICQ,string Melvovex_TalbeTra_MSN,string Melvovex_TalbeTra_LT,string Melvovex_TalbeTra_School,string Melvovex_TalbeTra_Speciality,string Melvovex_TalbeTra_Degree,string Melvovex_TalbeTra_Graduate,string Melvovex_TalbeTra_EduLanguage,string Melvovex_TalbeTra_EduLangLevel,string Melvovex_TalbeTra_EduComputer,string Melvovex_TalbeTra_EduInfo,string Melvovex_TalbeTra_Bank,string Melvovex_TalbeTra_BankAccount,string Melvovex_TalbeTra_Ismerry,string Melvovex_TalbeTra_MateName,string Melvovex_TalbeTra_ContactName,string Melvovex_TalbeTra_ContactPhone,string Melvovex_TalbeTra_Identity,string Melvovex_TalbeTra_SocietyNO,string Melvovex_TalbeTra_MedicaNO,string Melvovex_TalbeTra_IsStay,string Melvovex_TalbeTra_Info,string Melvovex_TalbeTra_IsPublic,string DeleteFlag,string Locked)
		{
            // The helper is created before the statement is built and disposed after it runs. An
            // exception in ExecuteUpdate leaves the dispose call unreached.
            WebHelp.ADOHelper MyData = new WebHelp.ADOHelper();
            string strsql;
			// Every text value is wrapped in quotes with single quotes doubled, so O'Neil becomes
			// 'O''Neil'. Salary is concatenated as a number without quotes. Info is doubled with
			// Replace directly, which has the same effect as SqlText for non-null text.
			strsql = "insert into Melvovex_TalbeTra_Employee(Melvovex_TalbeTra_Name, Melvovex_TalbeTra_Sex, RightCode, RoleCode, Melvovex_TalbeTra_Department, Melvovex_TalbeTra_EngageType, Melvovex_TalbeTra_SalaryType,  Melvovex_TalbeTra_Salary, Melvovex_TalbeTra_Postion, Melvovex_TalbeTra_Tech, Melvovex_TalbeTra_JoinCompanyTime, Melvovex_TalbeTra_FirstWorkTime, Melvovex_TalbeTra_Politi, Melvovex_TalbeTra_OfficePlace, Melvovex_TalbeTra_BargainBeginTime, Melvovex_TalbeTra_BargainEndTime, Melvovex_TalbeTra_GoodAt, Melvovex_TalbeTra_LeaveTime, Melvovex_TalbeTra_OldName, Melvovex_TalbeTra_Ename, Melvovex_TalbeTra_Cphone, Melvovex_TalbeTra_Email, Melvovex_TalbeTra_Address, Melvovex_TalbeTra_Postnum, Melvovex_TalbeTra_RegPlace, Melvovex_TalbeTra_NationPlace, Melvovex_TalbeTra_Nation, Melvovex_TalbeTra_Mobile, Melvovex_TalbeTra_Fphone, Melvovex_TalbeTra_Birthday, Melvovex_TalbeTra_ICQ, Melvovex_TalbeTra_OICQ, Melvovex_TalbeTra_MSN, Melvovex_TalbeTra_LT, Melvovex_TalbeTra_School, Melvovex_TalbeTra_Speciality, Melvovex_TalbeTra_Degree, Melvovex_TalbeTra_Graduate, Melvovex_TalbeTra_EduLanguage, Melvovex_TalbeTra_EduLangLevel, Melvovex_TalbeTra_EduComputer, Melvovex_TalbeTra_EduInfo, Melvovex_TalbeTra_Bank, Melvovex_TalbeTra_BankAccount, Melvovex_TalbeTra_Ismerry, Melvovex_TalbeTra_MateName, Melvovex_TalbeTra_ContactName, Melvovex_TalbeTra_ContactPhone, Melvovex_TalbeTra_Identity, Melvovex_TalbeTra_SocietyNO, Melvovex_TalbeTra_MedicaNO, Melvovex_TalbeTra_IsStay, Melvovex_TalbeTra_Info, Melvovex_TalbeTra_IsPublic, DeleteFlag, Locked)"
				+ " values ('" + SqlText(Melvovex_TalbeTra_Name) + "','" + SqlText(Melvovex_TalbeTra_Sex) + "','" + SqlText(RightCode) + "','" + SqlText(RoleCode) + "','" + SqlText(Melvovex_TalbeTra_Department) + "','" + SqlText(Melvovex_TalbeTra_EngageType) + "','" + SqlText(Melvovex_TalbeTra_SalaryType) + "'," + Melvovex_TalbeTra_Salary + ",'" +							 SqlText(Melvovex_TalbeTra_Postion) + "','" +							 SqlText(Melvovex_TalbeTra_Tech) + "','" +							 SqlText(Melvovex_TalbeTra_JoinCompanyTime) + "','" +							 SqlText(Melvovex_TalbeTra_FirstWorkTime) + "','" +							 SqlText(Melvovex_TalbeTra_Politi) + "','" +							 SqlText(Melvovex_TalbeTra_OfficePlace) + "','" +							 SqlText(Melvovex_TalbeTra_BargainBeginTime) + "','" +							 SqlText(Melvovex_TalbeTra_BargainEndTime) + "','" +							 SqlText(Melvovex_TalbeTra_GoodAt) + "','" +							 SqlText(Melvovex_TalbeTra_LeaveTime) + "','" +							 SqlText(Melvovex_TalbeTra_OldName) + "','" +							 SqlText(Melvovex_TalbeTra_Ename) + "','" +							 SqlText(Melvovex_TalbeTra_Cphone) + "','" +							 SqlText(Melvovex_TalbeTra_Email) + "','" +							 SqlText(Melvovex_TalbeTra_Address) + "','" +							 SqlText(Melvovex_TalbeTra_Postnum) + "','" +							 SqlText(Melvovex_TalbeTra_RegPlace) + "','" +							 SqlText(Melvovex_TalbeTra_NationPlace) + "','" +							 SqlText(Melvovex_TalbeTra_Nation) + "','" +							 SqlText(Melvovex_TalbeTra_Mobile) + "','" +							 SqlText(Melvovex_TalbeTra_Fphone) + "','" +							 SqlText(Melvovex_TalbeTra_Birthday) + "','" +							 SqlText(Melvovex_TalbeTra_ICQ) + "','" +							 SqlText(Melvovex_TalbeTra_OICQ) + "','" +							 SqlText(Melvovex_TalbeTra_MSN) + "','" +							 SqlText(Melvovex_TalbeTra_LT) + "','" +							 SqlText(Melvovex_TalbeTra_School) + "','" +							 SqlText(Melvovex_TalbeTra_Speciality) + "','" +							 SqlText(Melvovex_TalbeTra_Degree) + "','" +							 SqlText(Melvovex_TalbeTra_Graduate) + "','" +							 SqlText(Melvovex_TalbeTra_EduLanguage) + "','" +							 SqlText(Melvovex_TalbeTra_EduLangLevel) + "','" +							 SqlText(Melvovex_TalbeTra_EduComputer) + "','" +							 SqlText(Melvovex_TalbeTra_EduInfo) + "','" +							 SqlText(Melvovex_TalbeTra_Bank) + "','" +							 SqlText(Melvovex_TalbeTra_BankAccount) + "','" +							 SqlText(Melvovex_TalbeTra_Ismerry) + "','" +							 SqlText(Melvovex_TalbeTra_MateName) + "','" +							 SqlText(Melvovex_TalbeTra_ContactName) + "','" +							 SqlText(Melvovex_TalbeTra_ContactPhone) + "','" +							 SqlText(Melvovex_TalbeTra_Identity) + "','" +							 SqlText(Melvovex_TalbeTra_SocietyNO) + "','" +							 SqlText(Melvovex_TalbeTra_MedicaNO) + "','" +							 SqlText(Melvovex_TalbeTra_IsStay) + "','" +							 Melvovex_TalbeTra_Info.Replace("'","''") + "','" +							 SqlText(Melvovex_TalbeTra_IsPublic) +"','"+SqlText(DeleteFlag)+ "','" +SqlText(Locked)+  "')";

            // Runs the insert built above.
            MyData.ExecuteUpdate(strsql);
            MyData.DisposeD();
            // Success text for the page. The current callers redirect right away, so it does not
            // reach the browser from them.
            Msg.Text = "已成功添加记录";
			
		}
		/// <summary>
		/// Updates every column of the row whose key equals the given id, including the name, and
		/// then writes the full statement to the log.
		/// </summary>
		private void EditData(int Melvovex_TalbeTra_Id,string Melvovex_TalbeTra_Name, string Melvovex_TalbeTra_Sex, string RightCode,string RoleCode, string Melvovex_TalbeTra_Department, string Melvovex_TalbeTra_EngageType, string Melvovex_TalbeTra_SalaryType,double Melvovex_TalbeTra_Salary,string Melvovex_TalbeTra_Postion,string Melvovex_TalbeTra_Tech,string Melvovex_TalbeTra_JoinCompanyTime,string Melvovex_TalbeTra_FirstWorkTime,string Melvovex_TalbeTra_Politi,string Melvovex_TalbeTra_OfficePlace,string Melvovex_TalbeTra_BargainBeginTime,string Melvovex_TalbeTra_BargainEndTime,string Melvovex_TalbeTra_GoodAt,string Melvovex_TalbeTra_LeaveTime,string Melvovex_TalbeTra_OldName,string Melvovex_TalbeTra_Ename,string Melvovex_TalbeTra_Cphone,string Melvovex_TalbeTra_Email,string Melvovex_TalbeTra_Address,string Melvovex_TalbeTra_Postnum,string Melvovex_TalbeTra_RegPlace,string Melvovex_TalbeTra_NationPlace,string Melvovex_TalbeTra_Nation,string Melvovex_TalbeTra_Mobile,string Melvovex_TalbeTra_Fphone,string Melvovex_TalbeTra_Birthday,string Melvovex_TalbeTra_ICQ,string Melvovex_TalbeTra_OICQ,string Melvovex_TalbeTra_MSN,string Melvovex_TalbeTra_LT,string Melvovex_TalbeTra_School,string Melvovex_TalbeTra_Speciality,string Melvovex_TalbeTra_Degree,string Melvovex_TalbeTra_Graduate,string Melvovex_TalbeTra_EduLanguage,string Melvovex_TalbeTra_EduLangLevel,string Melvovex_TalbeTra_EduComputer,string Melvovex_TalbeTra_EduInfo,string Melvovex_TalbeTra_Bank,string Melvovex_TalbeTra_BankAccount,string Melvovex_TalbeTra_Ismerry,string Melvovex_TalbeTra_MateName,string Melvovex_TalbeTra_ContactName,string Melvovex_TalbeTra_ContactPhone,string Melvovex_TalbeTra_Identity,string Melvovex_TalbeTra_SocietyNO,string Melvovex_TalbeTra_MedicaNO,string Melvovex_TalbeTra_IsStay,string Melvovex_TalbeTra_Info,string Melvovex_TalbeTra_IsPublic,string DeleteFlag,string Locked )
		{
            WebHelp.ADOHelper MyData = new WebHelp.ADOHelper();
            string strsql;
			// Built the same way as the insert: quoted, quote-doubled text, with the salary and
			// the integer id unquoted. The where clause limits the update to the single key value.
			strsql = "update Melvovex_TalbeTra_Employee set Melvovex_TalbeTra_Name='" + SqlText(Melvovex_TalbeTra_Name)+ "', Melvovex_TalbeTra_Sex='" + SqlText(Melvovex_TalbeTra_Sex)+ "', RightCode='" + SqlText(RightCode)+ "', RoleCode='" + SqlText(RoleCode) + "', Melvovex_TalbeTra_Department='" + SqlText(Melvovex_TalbeTra_Department) + "', Melvovex_TalbeTra_EngageType='" + SqlText(Melvovex_TalbeTra_EngageType) + "', Melvovex_TalbeTra_SalaryType='" + SqlText(Melvovex_TalbeTra_SalaryType) + "', Melvovex_TalbeTra_Salary=" + Melvovex_TalbeTra_Salary+ ", Melvovex_TalbeTra_Postion='" + SqlText(Melvovex_TalbeTra_Postion) +"', Melvovex_TalbeTra_Tech='" + SqlText(Melvovex_TalbeTra_Tech) +"', Melvovex_TalbeTra_JoinCompanyTime='" + SqlText(Melvovex_TalbeTra_JoinCompanyTime) +"', Melvovex_TalbeTra_FirstWorkTime='" + SqlText(Melvovex_TalbeTra_FirstWorkTime) +"', Melvovex_TalbeTra_Politi='" + SqlText(Melvovex_TalbeTra_Politi) +"', Melvovex_TalbeTra_OfficePlace='" + SqlText(Melvovex_TalbeTra_OfficePlace) +"', Melvovex_TalbeTra_BargainBeginTime='" + SqlText(Melvovex_TalbeTra_BargainBeginTime) +"', Melvovex_TalbeTra_BargainEndTime='" + SqlText(Melvovex_TalbeTra_BargainEndTime) +"', Melvovex_TalbeTra_GoodAt='" + SqlText(Melvovex_TalbeTra_GoodAt) +"', Melvovex_TalbeTra_LeaveTime='" + SqlText(Melvovex_TalbeTra_LeaveTime) +"', Melvovex_TalbeTra_OldName='" + SqlText(Melvovex_TalbeTra_OldName) +"', Melvovex_TalbeTra_Ename='" + SqlText(Melvovex_TalbeTra_Ename) +"', Melvovex_TalbeTra_Cphone='" + SqlText(Melvovex_TalbeTra_Cphone) +"', Melvovex_TalbeTra_Email='" + SqlText(Melvovex_TalbeTra_Email) +"', Melvovex_TalbeTra_Address='" + SqlText(Melvovex_TalbeTra_Address) +"', Melvovex_TalbeTra_Postnum='" + SqlText(Melvovex_TalbeTra_Postnum) +"', Melvovex_TalbeTra_RegPlace='" + SqlText(Melvovex_TalbeTra_RegPlace) +"', Melvovex_TalbeTra_NationPlace='" + SqlText(Melvovex_TalbeTra_NationPlace) +"', Melvovex_TalbeTra_Nation='" + SqlText(Melvovex_TalbeTra_Nation) +"', Melvovex_TalbeTra_Mobile='" + SqlText(Melvovex_TalbeTra_Mobile) +"', Melvovex_TalbeTra_Fphone='" + SqlText(Melvovex_TalbeTra_Fphone) +"', Melvovex_TalbeTra_Birthday='" + SqlText(Melvovex_TalbeTra_Birthday) +"', Melvovex_TalbeTra_ICQ='" + SqlText(Melvovex_TalbeTra_ICQ) +"', Melvovex_TalbeTra_OICQ='" + SqlText(Melvovex_TalbeTra_OICQ) +"', Melvovex_TalbeTra_MSN='" + SqlText(Melvovex_TalbeTra_MSN) +"', Melvovex_TalbeTra_LT='" + SqlText(Melvovex_TalbeTra_LT) +"', Melvovex_TalbeTra_School='" + SqlText(Melvovex_TalbeTra_School) +"', Melvovex_TalbeTra_Speciality='" + SqlText(Melvovex_TalbeTra_Speciality) +"', Melvovex_TalbeTra_Degree='" + SqlText(Melvovex_TalbeTra_Degree) +"', Melvovex_TalbeTra_Graduate='" + SqlText(Melvovex_TalbeTra_Graduate) +"', Melvovex_TalbeTra_EduLanguage='" + SqlText(Melvovex_TalbeTra_EduLanguage) +"', Melvovex_TalbeTra_EduLangLevel='" + SqlText(Melvovex_TalbeTra_EduLangLevel) +"', Melvovex_TalbeTra_EduComputer='" + SqlText(Melvovex_TalbeTra_EduComputer) +"', Melvovex_TalbeTra_EduInfo='" + SqlText(Melvovex_TalbeTra_EduInfo) +"', Melvovex_TalbeTra_Bank='" + SqlText(Melvovex_TalbeTra_Bank) +"', Melvovex_TalbeTra_BankAccount='" + SqlText(Melvovex_TalbeTra_BankAccount) +"', Melvovex_TalbeTra_Ismerry='" + SqlText(Melvovex_TalbeTra_Ismerry) +"', Melvovex_TalbeTra_MateName='" + SqlText(Melvovex_TalbeTra_MateName) +"', Melvovex_TalbeTra_ContactName='" + SqlText(Melvovex_TalbeTra_ContactName) +"', Melvovex_TalbeTra_ContactPhone='" + SqlText(Melvovex_TalbeTra_ContactPhone) +"', Melvovex_TalbeTra_Identity='" + SqlText(Melvovex_TalbeTra_Identity) +"', Melvovex_TalbeTra_SocietyNO='" + SqlText(Melvovex_TalbeTra_SocietyNO) +"', Melvovex_TalbeTra_MedicaNO='" + SqlText(Melvovex_TalbeTra_MedicaNO) +"', Melvovex_TalbeTra_IsStay='" + SqlText(Melvovex_TalbeTra_IsStay) +"', Melvovex_TalbeTra_Info='" + Melvovex_TalbeTra_Info.Replace("'","''")+"', Melvovex_TalbeTra_IsPublic='"+ SqlText(Melvovex_TalbeTra_IsPublic) +"',DeleteFlag='"+SqlText(DeleteFlag)+"',Locked='"+SqlText(Locked)+"' where Melvovex_TalbeTra_Id=" + Melvovex_TalbeTra_Id +"";

            // Runs the update built above.
            MyData.ExecuteUpdate(strsql);
            MyData.DisposeD();
            Msg.Text = "已成功修改记录";
           
			// Logged only after the update returns. Single quotes in the logged text are replaced
			// by a curly quote mark, so the log call receives no ASCII single quotes.
			Include.Include.LogDo(Session["Name"].ToString(),"修改",Session["Department"].ToString(),strsql.Replace("'","“"));
            
		}
		
		/// <summary>
		/// Checks that the name is not empty, that the salary is an integer, and that the
		/// department is not empty. It returns false and shows the failures in DGValidate when
		/// WebHelp.Validator.ValidateList returns any rows.
		/// </summary>
		private bool ValidateCustom()
		{
			ArrayList objCheckData = new ArrayList();
			objCheckData.Add(new WebHelp.ValidateInfo("员工ID",Melvovex_TalbeTra_Name.Text,WebHelp.CheckType.IsNotEmpty));
			objCheckData.Add(new WebHelp.ValidateInfo("年薪",Melvovex_TalbeTra_Salary.Text,WebHelp.CheckType.IsInt));
			objCheckData.Add(new WebHelp.ValidateInfo("所属部门",Melvovex_TalbeTra_Department.Text,WebHelp.CheckType.IsNotEmpty));
			// Each row of errTable is one failed rule, so an empty table means the form passed.
			DataTable errTable=WebHelp.Validator.ValidateList(objCheckData);
			if (errTable.Rows.Count>0)
			{
				DGValidate.DataSource=errTable.DefaultView;
				DGValidate.DataBind();
				// The grid is shown only on failure and hidden again on the next successful check,
				// so old errors do not linger.
				DGValidate.Visible=true;
				return false;
			}
			else
			{
				DGValidate.Visible=false;
				return true;
			}
		}

		/// <summary>
		/// Saves the loaded record through EditData and then redirects to the confirmation page.
		/// Unlike BtNew, it has no name-uniqueness check and writes no separate log entry here.
		/// </summary>
		private void BtEdit_Click(object sender, System.EventArgs e)
		{
			string Locked;
			string RightCode="";
			// Builds the same trailing-comma rights string as BtNew, so ReadData can read either
			// result back.
			for(int i=0;i<this.RightCode.Items.Count;i++)
			{
				if(this.RightCode.Items[i].Selected==true)
				{
					RightCode+=this.RightCode.Items[i].Text;
					RightCode+=",";
				}
			}

			// Edits also save the row with Locked "N".
			Locked="N";

			if(!ValidateCustom()) return;
			// The Id text that ReadData loaded is converted with Convert.ToInt32, so an empty or
			// non-numeric Id box throws here. The remaining arguments follow the same order and
			// conversions as BtNew.
			EditData(Convert.ToInt32(Melvovex_TalbeTra_Id.Text),Melvovex_TalbeTra_Name.Text,Melvovex_TalbeTra_Sex.SelectedItem.Text,RightCode,this.RoleCode.SelectedItem.Text,Melvovex_TalbeTra_Department.Text,Melvovex_TalbeTra_EngageType.SelectedValue,Melvovex_TalbeTra_SalaryType.SelectedValue,Melvovex_TalbeTra_Salary.Text==""?0:Convert.ToInt32(Melvovex_TalbeTra_Salary.Text),Melvovex_TalbeTra_Postion.Text,Melvovex_TalbeTra_Tech.Text,Melvovex_TalbeTra_JoinCompanyTime.Text,Melvovex_TalbeTra_FirstWorkTime.Text,Melvovex_TalbeTra_Politi.Text,Melvovex_TalbeTra_OfficePlace.Text,Melvovex_TalbeTra_BargainBeginTime.Text,Melvovex_TalbeTra_BargainEndTime.Text,Melvovex_TalbeTra_GoodAt.Text,Melvovex_TalbeTra_LeaveTime.Text,Melvovex_TalbeTra_OldName.Text,Melvovex_TalbeTra_Ename.Text,Melvovex_TalbeTra_Cphone.Text,Melvovex_TalbeTra_Email.Text,Melvovex_TalbeTra_Address.Text,Melvovex_TalbeTra_Postnum.Text,Melvovex_TalbeTra_RegPlace.Text,Melvovex_TalbeTra_NationPlace.Text,Melvovex_TalbeTra_Nation.Text,Melvovex_TalbeTra_Mobile.Text,Melvovex_TalbeTra_Fphone.Text,Melvovex_TalbeTra_Birthday.Text,Melvovex_TalbeTra_ICQ.Text,Melvovex_TalbeTra_OICQ.Text,Melvovex_TalbeTra_MSN.Text,Melvovex_TalbeTra_LT.Text,Melvovex_TalbeTra_School.Text,Melvovex_TalbeTra_Speciality.Text,Melvovex_TalbeTra_Degree.Text,Melvovex_TalbeTra_Graduate.Text,Melvovex_TalbeTra_EduLanguage.Text,Melvovex_TalbeTra_EduLangLevel.Text,Melvovex_TalbeTra_EduComputer.Text,Melvovex_TalbeTra_EduInfo.Text,Melvovex_TalbeTra_Bank.Text,Melvovex_TalbeTra_BankAccount.Text,Melvovex_TalbeTra_Ismerry.Checked==true?"Y":"N",Melvovex_TalbeTra_MateName.Text,Melvovex_TalbeTra_ContactName.Text,Melvovex_TalbeTra_ContactPhone.Text,Melvovex_TalbeTra_Identity.Text,Melvovex_TalbeTra_SocietyNO.Text,Melvovex_TalbeTra_MedicaNO.Text,Melvovex_TalbeTra_IsStay.Checked==true?"Y":"N",Melvovex_TalbeTra_Info.Text,Melvovex_TalbeTra_IsPublic.Checked==true?"Y":"N",(this.DeleteFlag.Checked==true?"Y":"N"),Locked);
			// "e" tells Isok.aspx that this was an edit. postnew still points at add mode, so the
			// next action offered starts a new record.
			Session["posttype"]="e";
			Session["postnew"]="../Human/EmpEdit.aspx?mode=add";
			Session["postlist"]="../Human/EmpList.aspx";
		
			// Ends the response, so the success text set in EditData is not rendered.
			Page.Response.Redirect("../include/Isok.aspx");
		}

		/// <summary>
		/// Inserts the current form contents as a new employee, leaving the loaded row untouched.
		/// The insert happens only when the name does not already exist.
		/// </summary>
		private void Btcopy_Click(object sender, System.EventArgs e)
		{

			// Unlike BtNew and BtEdit, this validates before building the rights string. Neither
			// step depends on the other.
			if(!ValidateCustom()) return;
			string RightCode="";
			for(int i=0;i<this.RightCode.Items.Count;i++)
				if(this.RightCode.Items[i].Selected==true)
					RightCode+=this.RightCode.Items[i].Text+",";

			// Same duplicate rule as BtNew: a matching name only sets the message.
			if(NotOnly(Melvovex_TalbeTra_Name.Text)==true)
			{
				Msg.Text="您输入了相同的员工ID,请查认后输入不同的员工ID！";
			}
			else
			{
				// Engage type and salary type are passed as the selected item's Text here, while
				// BtNew passes SelectedValue. The two give the same stored value only when each
				// item's text equals its value. Locked is the literal "N", and no log entry is
				// written.
				AddData(Melvovex_TalbeTra_Name.Text, Melvovex_TalbeTra_Sex.SelectedItem.Text, RightCode, RoleCode.SelectedItem.Text, Melvovex_TalbeTra_Department.Text, Melvovex_TalbeTra_EngageType.SelectedItem.Text, Melvovex_TalbeTra_SalaryType.SelectedItem.Text,Melvovex_TalbeTra_Salary.Text==""?0:Convert.ToInt32(Melvovex_TalbeTra_Salary.Text),Melvovex_TalbeTra_Postion.Text,Melvovex_TalbeTra_Tech.Text,Melvovex_TalbeTra_JoinCompanyTime.Text,Melvovex_TalbeTra_FirstWorkTime.Text,Melvovex_TalbeTra_Politi.Text,Melvovex_TalbeTra_OfficePlace.Text,Melvovex_TalbeTra_BargainBeginTime.Text,Melvovex_TalbeTra_BargainEndTime.Text,Melvovex_TalbeTra_GoodAt.Text,Melvovex_TalbeTra_LeaveTime.Text,Melvovex_TalbeTra_OldName.Text,Melvovex_TalbeTra_Ename.Text,Melvovex_TalbeTra_Cphone.Text,Melvovex_TalbeTra_Email.Text,Melvovex_TalbeTra_Address.Text,Melvovex_TalbeTra_Postnum.Text,Melvovex_TalbeTra_RegPlace.Text,Melvovex_TalbeTra_NationPlace.Text,Melvovex_TalbeTra_Nation.Text,Melvovex_TalbeTra_Mobile.Text,Melvovex_TalbeTra_Fphone.Text,Melvovex_TalbeTra_Birthday.Text,Melvovex_TalbeTra_ICQ.Text,Melvovex_TalbeTra_OICQ.Text,Melvovex_TalbeTra_MSN.Text,Melvovex_TalbeTra_LT.Text,Melvovex_TalbeTra_School.Text,Melvovex_TalbeTra_Speciality.Text,Melvovex_TalbeTra_Degree.Text,Melvovex_TalbeTra_Graduate.Text,Melvovex_TalbeTra_EduLanguage.Text,Melvovex_TalbeTra_EduLangLevel.Text,Melvovex_TalbeTra_EduComputer.Text,Melvovex_TalbeTra_EduInfo.Text,Melvovex_TalbeTra_Bank.Text,Melvovex_TalbeTra_BankAccount.Text,Melvovex_TalbeTra_Ismerry.Checked==true?"Y":"N",Melvovex_TalbeTra_MateName.Text,Melvovex_TalbeTra_ContactName.Text,Melvovex_TalbeTra_ContactPhone.Text,Melvovex_TalbeTra_Identity.Text,Melvovex_TalbeTra_SocietyNO.Text,Melvovex_TalbeTra_MedicaNO.Text,Melvovex_TalbeTra_IsStay.Checked==true?"Y":"N",Melvovex_TalbeTra_Info.Text,Melvovex_TalbeTra_IsPublic.Checked==true?"Y":"N",(this.DeleteFlag.Checked==true?"Y":"N"),"N");
				// "c" tells Isok.aspx that the record was a copy.
				Session["posttype"]="c";
				Session["postnew"]="../Human/EmpEdit.aspx?mode=add";
				Session["postlist"]="../Human/EmpList.aspx";
				Response.Redirect("../include/Isok.aspx");
			}
		}

		/// <summary>
		/// Resets the password of the loaded record. The Id box has to hold an integer, or
		/// Convert.ToInt32 throws.
		/// </summary>
		private void PwReset_Click(object sender, System.EventArgs e)
		{
			// Passes the loaded row's numeric key.
			ResetPw(Convert.ToInt32(Melvovex_TalbeTra_Id.Text));
		}
		/// <summary>
		/// Sets the password column of the row with the given id to the number 1 and reports this
		/// in Msg.
		/// </summary>
		private void ResetPw(int id)
		{
			string strsql;
            WebHelp.ADOHelper MyData = new WebHelp.ADOHelper();

			// The id is an int, so it goes into the statement without quotes. The value 1 is
			// written as a numeric literal.
			strsql="update Melvovex_TalbeTra_Employee set password=1 where Melvovex_TalbeTra_Id="+id+"";

            MyData.ExecuteUpdate(strsql);
            MyData.DisposeD();
            // Unlike the save handlers, this does not redirect, so the message is rendered on the
            // same page.
            Msg.Text = "已成功将该用户密码复位，该用户的密码为1";
			
		}

		/// <summary>
		/// Opens the upload page for this record and passes the current absolute URL as the return
		/// address.
		/// </summary>
		private void BtFile_Click(object sender, System.EventArgs e)
		{
			// thisid is the raw Id text and url is encoded with Server.UrlEncode. The filetype
			// value here is the same text that BindDbGridFile filters on, which links uploaded
			// files to this listing.
			Response.Redirect("../include/fileup.aspx?thisid="+Melvovex_TalbeTra_Id.Text+"&url="+Server.UrlEncode(Request.Url.AbsoluteUri)+"&filetype=员工&Status=相关文件");
		}
		/// <summary>
		/// Binds DataGridFile to the non-deleted file rows whose type text matches the filetype
		/// used by BtFile and whose object id equals this record's Id.
		/// </summary>
		private void BindDbGridFile()
		{			   
			string Sqlstr;
			// The object id is compared as quoted text, so the Id box's text is matched as a
			// string.
			Sqlstr="select * from Melvovex_TalbeTra_Url where DeleteFlag='N' and Melvovex_TalbeTra_Type='员工' and Melvovex_TalbeTra_ObjectId='"+SqlText(Melvovex_TalbeTra_Id.Text)+"'";
			// Newest first by the time column.
			Sqlstr +=" order by Melvovex_TalbeTra_Time desc";

			DataSet MyDataset = new DataSet();
			WebHelp.ADOHelper MyADOData = new WebHelp.ADOHelper();
			MyDataset=MyADOData.ExecuteGet(Sqlstr);
			MyADOData.DisposeD();
			
			
			// Uses Session["PageSizeS"], a different key from the one used for DataGrid1. It has
			// the same need to be present and numeric.
			DataGridFile.PageSize=Convert.ToInt32(Session["PageSizeS"].ToString());
			DataGridFile.DataSource=MyDataset.Tables[0].DefaultView;
			DataGridFile.DataBind();
		}

		/// <summary>
		/// Each image button sends one date box's raw text to TimePast.aspx in the StrTime query
		/// value, wrapped in single quotes. This one sends the join-company date.
		/// </summary>
		private void ImageButton1_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			Response.Redirect("../include/TimePast.aspx?StrTime='"+Melvovex_TalbeTra_JoinCompanyTime.Text+"'");
		}

		/// <summary>
		/// Sends the first-work date the same way.
		/// </summary>
		private void Imagebutton2_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			Response.Redirect("../include/TimePast.aspx?StrTime='"+Melvovex_TalbeTra_FirstWorkTime.Text+"'");
		}

		/// <summary>
		/// Sends the birthday.
		/// </summary>
		private void Imagebutton3_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			Response.Redirect("../include/TimePast.aspx?StrTime='"+Melvovex_TalbeTra_Birthday.Text+"'");
		}

		/// <summary>
		/// Sends the contract start date.
		/// </summary>
		private void Imagebutton4_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			Response.Redirect("../include/TimePast.aspx?StrTime='"+Melvovex_TalbeTra_BargainBeginTime.Text+"'");
		}

		/// <summary>
		/// Sends the contract end date.
		/// </summary>
		private void Imagebutton5_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			Response.Redirect("../include/TimePast.aspx?StrTime='"+Melvovex_TalbeTra_BargainEndTime.Text+"'");
		}

		/// <summary>
		/// Sends the leave date.
		/// </summary>
		private void Imagebutton7_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			Response.Redirect("../include/TimePast.aspx?StrTime='"+Melvovex_TalbeTra_LeaveTime.Text+"'");
		}

		/// <summary>
		/// Sends the graduation date.
		/// </summary>
		private void Imagebutton6_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			Response.Redirect("../include/TimePast.aspx?StrTime='"+Melvovex_TalbeTra_Graduate.Text+"'");
		}

		// 转义 SQL 字符串中的单引号
		private static string SqlText(string value)
		{
			// Null stays null, and string concatenation turns that into nothing, so "'" +
			// SqlText(null) + "'" gives ''. Each single quote in the input becomes two, so "a'b"
			// becomes "a''b".
			return value == null ? null : value.Replace("'", "''");
		}

	}
}
