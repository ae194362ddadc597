/*
 * Runs an ASP.NET page that adds, edits, copies and prints one row of the Melvovex_TalbeTra_Task
 * table, and shows the notes and files attached to it. On the first request Page_Load checks the
 * session user's permission level. It then either prepares an empty form (mode=add) or loads the
 * row named by the id query value through ReadData and enables fields by comparing the session
 * name with the task's issuer and assignees. The save, copy and progress buttons build SQL text by
 * concatenation through SqlText and SqlInt, log it with LogDo, and redirect to a shared
 * confirmation page after setting Session keys; save and copy run ValidateCustom first. Every
 * request, postback or not, rebinds the notes and files grids by the key held in the
 * Melvovex_TalbeTra_Id text box.
 */
using System;
using System.Data;
using System.Data.OleDb;

using FreeTextBoxControls;

using WebHelp;
using VelsaTor.Include;

using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace VelsaTor
{
	/// <summary>
	/// PlanEdit 添加、修改任务
	/// </summary>

	public class PlanEdit : System.Web.UI.Page
	{
		/// <summary>
		/// Controls bound by ID to the page markup. Each Melvovex_TalbeTra_* box mirrors one task
		/// column, with two exceptions: the Employee box holds the Melvovex_TalbeTra_TO column and
		/// the Clientid box holds add_x. The Id box carries the record key across postbacks.
		/// </summary>
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Id;
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Name;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Time;
		protected System.Web.UI.WebControls.Label Label6;
		protected System.Web.UI.WebControls.Label Label4;
		protected System.Web.UI.WebControls.Label Label7;
		protected System.Web.UI.WebControls.Label Label5;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_From;
		protected System.Web.UI.WebControls.Label Label10;
		protected System.Web.UI.WebControls.Label Label8;
		protected System.Web.UI.WebControls.Label Label9;
		protected System.Web.UI.WebControls.Label Label13;
		protected System.Web.UI.WebControls.Label Label12;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Linkman;
		protected System.Web.UI.WebControls.Label Label11;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Client;
		protected System.Web.UI.WebControls.CheckBox Melvovex_TalbeTra_IsPublic;
		protected System.Web.UI.WebControls.CheckBox DeleteFlag;
		protected System.Web.UI.WebControls.Panel Panel1;
		protected System.Web.UI.WebControls.Button Button5;
		protected System.Web.UI.WebControls.Panel Panel3;
		protected System.Web.UI.WebControls.Button BtSubmit;
		protected System.Web.UI.WebControls.Button BtPrint;
		protected System.Web.UI.WebControls.Button Button2;
		protected System.Web.UI.WebControls.Label Msg;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Value;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Prior;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_StartTime;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_EndTime;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Percent;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Problem;
		protected System.Web.UI.WebControls.Button Button3;
		protected System.Web.UI.WebControls.Button Btcopy;
		protected System.Web.UI.WebControls.CheckBox Melvovex_TalbeTra_IsChecked;
		protected System.Web.UI.WebControls.ImageButton ImageButton1;
		protected System.Web.UI.WebControls.ImageButton Imagebutton2;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Employee;
		protected System.Web.UI.WebControls.Label Labelinfo;
		protected System.Web.UI.WebControls.Label Label3;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_WriteTime;
		protected System.Web.UI.WebControls.DropDownList PrintList;
		protected System.Web.UI.WebControls.Label Label38;
		protected System.Web.UI.WebControls.TextBox TextBox1;
		protected System.Web.UI.WebControls.Button Button6;
		protected System.Web.UI.WebControls.DataGrid DataGridNote;
		protected System.Web.UI.WebControls.Button BtFile;
		protected System.Web.UI.WebControls.DataGrid DataGridFile;
		protected System.Web.UI.WebControls.Label LabelCF;
		/// <summary>
		/// Rich text editor for the task content. ReadData also copies its value into Labelinfo so
		/// assignees can read it.
		/// </summary>
		protected FreeTextBoxControls.FreeTextBox Melvovex_TalbeTra_Info;
		/// <summary>
		/// Holds the add_x column. Add mode sets it to "0", and SqlInt writes it into the SQL
		/// unquoted as a number.
		/// </summary>
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Clientid;
		/// <summary>
		/// Shows the table of failed checks that Validator.ValidateList returns; ValidateCustom
		/// hides it when every check passes.
		/// </summary>
		protected System.Web.UI.WebControls.DataGrid DGValidate;
		protected System.Web.UI.WebControls.Button Button4;
		protected System.Web.UI.WebControls.Label Label14;

		/// <summary>
		/// Access checks and field layout run only on the first request. The grids are rebound on
		/// every request, including postbacks.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
			// The Enabled and Visible values set here are kept in view state, so they still hold
			// when later postbacks run the button handlers.
			if (!IsPostBack) 
			{
 
				//检查用户权限。
				if (Employee.Employee.getint("b4",Convert.ToInt32(Session["EmployeeCode"]))<1) 
				{
					// Response.End stops the rest of the page from running, so the user gets only
					// the alert script.
					string str;
					str="<Script language=javascript>";
					str+=" alert('很抱歉，您没有访问这个页面的权限。');";
					str+="</script>";
					Response.Write(str);
					Response.End();
				}
				if(Employee.Employee.getint("b4",Convert.ToInt32(Session["EmployeeCode"]))<2)
				{
					Btcopy.Enabled=false;					
					BtSubmit.Enabled=false;
					
				}
				// Add mode has no record id yet. The issuer and time are prefilled from the
				// session and the clock, and progress fields, note posting and file upload stay
				// off, because they all key on the Id box.
				if(Request.QueryString["mode"]=="add")
				{
					BtSubmit.Text="添加记录";
					BtPrint.Enabled=false;
					Btcopy.Enabled=false;
					Melvovex_TalbeTra_From.Text=Session["Name"].ToString();
					 Melvovex_TalbeTra_Time.Text=System.DateTime.Now.ToString();
					Melvovex_TalbeTra_IsChecked.Visible=false;
					Label1.Enabled=false;
					Melvovex_TalbeTra_Percent.Enabled=false;
					Label2.Enabled=false;
					Melvovex_TalbeTra_Problem.Enabled=false;
					Button6.Enabled=false;
					BtFile.Enabled=false;
					LabelCF.Visible=false;
					// "0" makes SqlInt write 0 into add_x when no client has been picked.
					Melvovex_TalbeTra_Clientid.Text="0";
				}
				else
				{
					// Edit mode locks every field first and then unlocks fields by role. The
					// assignee block runs before the issuer block, so a user who is both the
					// issuer and among the assignees ends up with the issuer layout.
					BtSubmit.Text="修改记录";
					//调整字段设置
					Panel3.Visible=true;
					// QueryString returns null when id is missing, and null differs from "", so
					// ReadData still runs. SqlInt then turns null into 0 and the query looks up id
					// 0.
					if(Request.QueryString["id"]!="") ReadData();
					Label6.Enabled=false;
					Label4.Enabled=false;
					Label7.Enabled=false;
					Label5.Enabled=false;
					Label10.Enabled=false;
					Label8.Enabled=false;
					Label13.Enabled=false;
					Label9.Enabled=false;
					Label11.Enabled=false;
					Label12.Enabled=false;
					Melvovex_TalbeTra_IsPublic.Enabled=false;
					DeleteFlag.Enabled=false;
					Panel3.Enabled=false;
					Melvovex_TalbeTra_Linkman.Enabled=false;
					Melvovex_TalbeTra_Client.Enabled=false;
					Melvovex_TalbeTra_EndTime.Enabled=false;
					Melvovex_TalbeTra_StartTime.Enabled=false;
					Melvovex_TalbeTra_Prior.Enabled=false;
					Melvovex_TalbeTra_Time.Enabled=false;
					Melvovex_TalbeTra_Employee.Enabled=false;
					Melvovex_TalbeTra_From.Enabled=false;
					Melvovex_TalbeTra_Value.Enabled=false;
					Melvovex_TalbeTra_Name.Enabled=false;
					Labelinfo.Visible=false;
					BtSubmit.Enabled=false;
					Btcopy.Enabled=false;
					// IndexOf is a substring test, so the assignee text can list several names. A
					// session name "Li" also matches an assignee text such as "Li Wei".
					if(Melvovex_TalbeTra_Employee.Text.IndexOf(Session["Name"].ToString())>=0)
					{
						Label1.Enabled=true;
						Melvovex_TalbeTra_Percent.Enabled=true;
						Label2.Enabled=true;
						Melvovex_TalbeTra_Problem.Enabled=true;
						Labelinfo.Visible=true;
						// Stamps the moment the assignee opened the form; Button4 saves this value
						// with the progress fields.
						Melvovex_TalbeTra_WriteTime.Text=System.DateTime.Now.ToString();
					}
					// The issuer must match exactly. This branch re-enables every header field and
					// both save buttons, and disables the assignee's progress fields.
					if(Session["Name"].ToString()==Melvovex_TalbeTra_From.Text)
					{
						Label1.Enabled=false;
						Melvovex_TalbeTra_Percent.Enabled=false;
						Label2.Enabled=false;
						Melvovex_TalbeTra_Problem.Enabled=false;
						Label6.Enabled=true;
						Label4.Enabled=true;
						Label7.Enabled=true;
						Label5.Enabled=true;
						Label10.Enabled=true;
						Label8.Enabled=true;
						Label13.Enabled=true;
						Label9.Enabled=true;
						Label11.Enabled=true;
						Label12.Enabled=true;
						Melvovex_TalbeTra_IsPublic.Enabled=true;
						DeleteFlag.Enabled=true;
						Panel3.Enabled=true;
						Melvovex_TalbeTra_Linkman.Enabled=true;
						Melvovex_TalbeTra_Client.Enabled=true;
						Melvovex_TalbeTra_EndTime.Enabled=true;
						Melvovex_TalbeTra_StartTime.Enabled=true;
						Melvovex_TalbeTra_Prior.Enabled=true;
						Melvovex_TalbeTra_Time.Enabled=true;
						Melvovex_TalbeTra_Employee.Enabled=true;
						Melvovex_TalbeTra_From.Enabled=true;
						Melvovex_TalbeTra_Value.Enabled=true;
						Melvovex_TalbeTra_Name.Enabled=true;
						BtSubmit.Enabled=true;
						Btcopy.Enabled=true;
						// The issuer saves through BtSubmit, so the progress-only button is turned
						// off for the issuer.
						Button4.Enabled=false;
					}
					// A hidden checkbox keeps its Checked value in view state, so a later EditData
					// still writes Y for an already checked task.
					if(Melvovex_TalbeTra_IsChecked.Checked) 
						Melvovex_TalbeTra_IsChecked.Visible=false ;				
				}

				// The two time buttons appear only when the matching date box has text, because
				// they pass that text to TimePast.aspx.
				ImageButton1.Visible= Melvovex_TalbeTra_StartTime.Text=="" ? false : true;
				Imagebutton2.Visible= Melvovex_TalbeTra_EndTime.Text=="" ? false : true;
			}
			// Rebinding here runs before click handlers. In add mode the Id box is empty, so both
			// grids filter on ObjectId=''.
			BindDbGridNote();
			BindDbGridFile();
		}
        /// <summary>
        /// InitializeComponent must run before base.OnInit so that Page_Load and the click handlers
        /// are attached before their events fire.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            //
            // CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
            //
            InitializeComponent();
            base.OnInit(e);
        }

		#region Web 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.Button1.Click += new System.EventHandler(this.Button1_Click);
			this.DGValidate.SelectedIndexChanged += new System.EventHandler(this.DGValidate_SelectedIndexChanged);
			this.ImageButton1.Click += new System.Web.UI.ImageClickEventHandler(this.ImageButton1_Click);
			this.Imagebutton2.Click += new System.Web.UI.ImageClickEventHandler(this.Imagebutton2_Click);
			this.Button4.Click += new System.EventHandler(this.Button4_Click);
		
			this.Button5.Click += new System.EventHandler(this.Button5_Click);
			this.BtSubmit.Click += new System.EventHandler(this.BtSubmit_Click);
			
			this.Btcopy.Click += new System.EventHandler(this.Btcopy_Click);
			this.Button3.Click += new System.EventHandler(this.Button3_Click);
			this.BtFile.Click += new System.EventHandler(this.BtFile_Click);
			this.Button2.Click += new System.EventHandler(this.Button2_Click);
			this.BtPrint.Click += new System.EventHandler(this.BtPrint_Click);
			this.Button6.Click += new System.EventHandler(this.Button6_Click);
			this.DataGridNote.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.DataGridNote_PageIndexChanged);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		/// <summary>
		/// Toggles Panel1 on each click; view state keeps the visibility between postbacks.
		/// </summary>
		private void Button1_Click(object sender, System.EventArgs e)
		{
			Panel1.Visible = !Panel1.Visible;
		}
		
		/// <summary>
		/// Toggles Panel3, which edit mode makes visible and disables for users who are not the
		/// issuer.
		/// </summary>
		private void Button5_Click(object sender, System.EventArgs e)
		{
			Panel3.Visible = !Panel3.Visible;
		}
		
		/// <summary>
		/// The mode query value decides between insert and update, so the same button serves both
		/// forms. The posttype key is set to "a" for add and "e" for edit before the redirect.
		/// </summary>
		private void BtSubmit_Click(object sender, System.EventArgs e)
		{           
			// 如果自定义验证失败则返回
			if( !ValidateCustom() ) return;

			if(Request.QueryString["mode"]=="add")
			{
				
				 		// On add, the write-time column gets today's date from DateTime.Now.Date,
				 		// with a zero time of day, rather than the WriteTime box.
				 		AddData(Melvovex_TalbeTra_Name.Text ,Melvovex_TalbeTra_Value.Text ,Melvovex_TalbeTra_From.Text ,Melvovex_TalbeTra_Employee.Text ,
						Melvovex_TalbeTra_Time.Text ,Melvovex_TalbeTra_Prior.Text ,Melvovex_TalbeTra_StartTime.Text ,
						Melvovex_TalbeTra_EndTime.Text ,Melvovex_TalbeTra_Linkman.Text ,Melvovex_TalbeTra_Client.Text ,Melvovex_TalbeTra_Clientid.Text ,
						Melvovex_TalbeTra_Percent.Text ,Melvovex_TalbeTra_Problem.Text ,Melvovex_TalbeTra_Info.Text ,
						System.DateTime.Now.Date.ToString(),Melvovex_TalbeTra_IsPublic.Checked? "Y":"N" ,
						DeleteFlag.Checked?"Y":"N");
				Session["posttype"]="a";
				Session["postnew"]="../Human/PlanEdit.aspx?mode=add";
				Session["postlist"]="../Human/Plan.aspx";
				Response.Redirect("../include/Isok.aspx");
			}
			else //修改记录
			{

						// Convert.ToInt32 needs the Id box to hold the key that ReadData loaded.
						// An empty or non-numeric box throws FormatException before any SQL runs.
						EditData(Convert.ToInt32(Melvovex_TalbeTra_Id.Text),  Melvovex_TalbeTra_Name.Text ,Melvovex_TalbeTra_Value.Text ,
						Melvovex_TalbeTra_From.Text ,Melvovex_TalbeTra_Employee.Text ,Melvovex_TalbeTra_Time.Text ,Melvovex_TalbeTra_Prior.Text ,
						Melvovex_TalbeTra_StartTime.Text ,Melvovex_TalbeTra_EndTime.Text ,
						Melvovex_TalbeTra_Linkman.Text ,Melvovex_TalbeTra_Client.Text ,Melvovex_TalbeTra_Clientid.Text ,Melvovex_TalbeTra_Percent.Text ,
						Melvovex_TalbeTra_Problem.Text ,Melvovex_TalbeTra_Info.Text ,Melvovex_TalbeTra_WriteTime.Text ,
						Melvovex_TalbeTra_IsChecked.Checked? "Y":"N" ,
						Melvovex_TalbeTra_IsPublic.Checked? "Y":"N" ,
						DeleteFlag.Checked?"Y":"N" );

				Session["posttype"]="e";
				Session["postnew"]="../Human/PlanEdit.aspx?mode=add";
				Session["postlist"]="../Human/Plan.aspx";
				Response.Redirect("../include/Isok.aspx");
			}
		}
		
		/// <summary>
		/// Builds a two-column label/value table for printing. It adds one row per non-empty field,
		/// in a fixed order, so blank fields never appear on the printout.
		/// </summary>
		private void BtPrint_Click(object sender, System.EventArgs e)
		{
			System.Data.DataTable dt=new DataTable();
			dt.Columns.Add(new DataColumn("描述",typeof(string)));
			dt.Columns.Add(new DataColumn("对应值",typeof(string)));
					
			System.Data.DataRow myrow;
			if(Melvovex_TalbeTra_Id.Text!="")
			{
				myrow=dt.NewRow();
				myrow[0]="编号" ;
				myrow[1]=Melvovex_TalbeTra_Id.Text;
				dt.Rows.Add(myrow);
			}			 
			if(Melvovex_TalbeTra_Name.Text!="")
			{
				myrow=dt.NewRow();
				myrow[0]="任务描述" ;
				myrow[1]=Melvovex_TalbeTra_Name.Text;
				dt.Rows.Add(myrow);
			}
			if(Melvovex_TalbeTra_Value.Text!="")
			{
				myrow=dt.NewRow();
				myrow[0]="上级评语" ;
				myrow[1]=Melvovex_TalbeTra_Value.Text;
				dt.Rows.Add(myrow);
			}
			if(Melvovex_TalbeTra_From.Text!="")
			{
				myrow=dt.NewRow();
				myrow[0]="下达任务者" ;
				myrow[1]=Melvovex_TalbeTra_From.Text;
				dt.Rows.Add(myrow);
			}
			if(Melvovex_TalbeTra_Employee.Text!="")
			{
				myrow=dt.NewRow();
				myrow[0]="接受任务者" ;
				myrow[1]=Melvovex_TalbeTra_Employee.Text;
				dt.Rows.Add(myrow);
			}
			if(Melvovex_TalbeTra_Time.Text!="")
			{
				myrow=dt.NewRow();
				myrow[0]="发表日期" ;
				myrow[1]=Melvovex_TalbeTra_Time.Text;
				dt.Rows.Add(myrow);
			}
			if(Melvovex_TalbeTra_Prior.Text!="")
			{
				myrow=dt.NewRow();
				myrow[0]="重要性" ;
				myrow[1]=Melvovex_TalbeTra_Prior.Text;
				dt.Rows.Add(myrow);
			}
			if(Melvovex_TalbeTra_StartTime.Text!="")
			{
				myrow=dt.NewRow();
				myrow[0]="任务开始时间" ;
				myrow[1]=Melvovex_TalbeTra_StartTime.Text;
				dt.Rows.Add(myrow);
			}
			if(Melvovex_TalbeTra_EndTime.Text!="")
			{
				myrow=dt.NewRow();
				myrow[0]="任务结束时间" ;
				myrow[1]=Melvovex_TalbeTra_EndTime.Text;
				dt.Rows.Add(myrow);
			}
			if(Melvovex_TalbeTra_Linkman.Text!="")
			{
				myrow=dt.NewRow();
				myrow[0]="相关联系人" ;
				myrow[1]=Melvovex_TalbeTra_Linkman.Text;
				dt.Rows.Add(myrow);
			}
			if(Melvovex_TalbeTra_Client.Text!="")
			{
				myrow=dt.NewRow();
				myrow[0]="涉及客户" ;
				myrow[1]=Melvovex_TalbeTra_Client.Text;
				dt.Rows.Add(myrow);
			}
			if(Melvovex_TalbeTra_Percent.Text!="")
			{
				myrow=dt.NewRow();
				myrow[0]="完成程度" ;
				myrow[1]=Melvovex_TalbeTra_Percent.Text;
				dt.Rows.Add(myrow);
			}
			if(Melvovex_TalbeTra_Problem.Text!="")
			{
				myrow=dt.NewRow();
				myrow[0]="问题及解决方法" ;
				myrow[1]=Melvovex_TalbeTra_Problem.Text;
				dt.Rows.Add(myrow);
			}
			if(Melvovex_TalbeTra_WriteTime.Text!="")
			{
				myrow=dt.NewRow();
				myrow[0]="任务接收者填写时间" ;
				myrow[1]=Melvovex_TalbeTra_WriteTime.Text;
				dt.Rows.Add(myrow);
			}
			if(Melvovex_TalbeTra_Info.Text!="")
			{
				myrow=dt.NewRow();
				myrow[0]="任务内容" ;
				myrow[1]=Melvovex_TalbeTra_Info.Text;
				dt.Rows.Add(myrow);
			}
			
			// The print pages take their data from the session. PrintList index 0 picks the HTML
			// page, and any other index picks the Word page.
			Session["PrintInfo"]=dt;
			Session["title"]="工作任务";
			if(PrintList.SelectedIndex==0)
				Response.Redirect("../include/PrintInfo.aspx"); 
			else
				Response.Redirect("../include/PrintInfoWord.aspx"); 
		}

		private void Button2_Click(object sender, System.EventArgs e)
		{
			Response.Redirect("Plan.aspx");
		}


		/// <summary>
		/// Loads the task row named by the id query value into the form. The while loop would
		/// overwrite the fields once per returned row, so only the last row read stays shown.
		/// </summary>
		private void ReadData()
		{
			string strSql="";
			string id = Request.QueryString["id"];

			// SqlInt reduces the query value to an integer, so the WHERE clause always compares
			// against a number.
			strSql="select * from  [Melvovex_TalbeTra_Task] where  Melvovex_TalbeTra_Id="+SqlInt(id);
			
			try
			{
				WebHelp.ADOHelper myAdoHelper=new WebHelp.ADOHelper();
				OleDbDataReader myReader;
				myReader=myAdoHelper.ExecuteRead(strSql);				
				while(myReader.Read())
				{							
					Melvovex_TalbeTra_Id.Text = myReader["Melvovex_TalbeTra_Id"].ToString() ;
					Melvovex_TalbeTra_Name.Text = myReader["Melvovex_TalbeTra_Name"].ToString() ;
					Melvovex_TalbeTra_Value.Text = myReader["Melvovex_TalbeTra_Value"].ToString() ;
					Melvovex_TalbeTra_From.Text = myReader["Melvovex_TalbeTra_From"].ToString() ;
					Melvovex_TalbeTra_Employee.Text = myReader["Melvovex_TalbeTra_TO"].ToString() ;
					Melvovex_TalbeTra_Time.Text = myReader["Melvovex_TalbeTra_Time"].ToString() ;
					Melvovex_TalbeTra_Prior.Text = myReader["Melvovex_TalbeTra_Prior"].ToString() ;
					Melvovex_TalbeTra_StartTime.Text = myReader["Melvovex_TalbeTra_StartTime"].ToString() ;
					Melvovex_TalbeTra_EndTime.Text = myReader["Melvovex_TalbeTra_EndTime"].ToString() ;
					Melvovex_TalbeTra_Linkman.Text = myReader["Melvovex_TalbeTra_Linkman"].ToString() ;
					Melvovex_TalbeTra_Client.Text = myReader["Melvovex_TalbeTra_Client"].ToString() ;
					Melvovex_TalbeTra_Clientid.Text = myReader["add_x"].ToString() ;
					Melvovex_TalbeTra_Percent.Text = myReader["Melvovex_TalbeTra_Percent"].ToString() ;
					Melvovex_TalbeTra_Problem.Text = myReader["Melvovex_TalbeTra_Problem"].ToString() ;
					Melvovex_TalbeTra_Info.Text = myReader["Melvovex_TalbeTra_Info"].ToString() ;
					Labelinfo.Text = myReader["Melvovex_TalbeTra_Info"].ToString() ;
					Melvovex_TalbeTra_WriteTime.Text = myReader["Melvovex_TalbeTra_WriteTime"].ToString() ;
					// Only the exact string "Y" checks a box; "N", an empty value or a DBNull all
					// leave it unchecked.
					if ( "Y" == myReader["DeleteFlag"].ToString() ) DeleteFlag.Checked = true ; else DeleteFlag.Checked = false ;
					if ( "Y" == myReader["Melvovex_TalbeTra_IsPublic"].ToString() ) Melvovex_TalbeTra_IsPublic.Checked = true ; else Melvovex_TalbeTra_IsPublic.Checked = false ;
					if ( "Y" == myReader["Melvovex_TalbeTra_IsChecked"].ToString() ) Melvovex_TalbeTra_IsChecked.Checked = true ; else Melvovex_TalbeTra_IsChecked.Checked = false ;

				}
				myAdoHelper.DisposeD();
				myReader.Close();
			}
			catch(Exception Exp)
			{
				// On any failure the message is shown in Msg and the fields keep whatever was
				// already loaded.
				Msg.Text = Exp.Message.ToString();
			}			
		}
		/// <summary>
		/// Inserts one task row. The column list and the values list are built in the same order,
		/// so a column added to one list needs its value at the same position in the other.
		/// </summary>
		private void  AddData(string Melvovex_TalbeTra_Name,string Melvovex_TalbeTra_Value,string Melvovex_TalbeTra_From,string Melvovex_TalbeTra_TO,
			string Melvovex_TalbeTra_Time,string Melvovex_TalbeTra_Prior,
			string Melvovex_TalbeTra_StartTime,string Melvovex_TalbeTra_EndTime,
			string Melvovex_TalbeTra_Linkman,string Melvovex_TalbeTra_Client,string Melvovex_TalbeTra_Clientid,string Melvovex_TalbeTra_Percent,
			string Melvovex_TalbeTra_Problem,string Melvovex_TalbeTra_Info,
			string Melvovex_TalbeTra_WriteTime,
			string Melvovex_TalbeTra_IsPublic,
			string DeleteFlag)
		{
			string strSql;
			WebHelp.ADOHelper myAdoHelper=new WebHelp.ADOHelper();
			
			strSql="insert into Melvovex_TalbeTra_Task(" ;
			strSql = strSql +"Melvovex_TalbeTra_Name," ;
			strSql = strSql +"Melvovex_TalbeTra_Value," ;
			strSql = strSql +"Melvovex_TalbeTra_From," ;
			strSql = strSql +"Melvovex_TalbeTra_TO," ;
			strSql = strSql +"Melvovex_TalbeTra_Time," ;
			strSql = strSql +"Melvovex_TalbeTra_Prior," ;
			strSql = strSql +"Melvovex_TalbeTra_StartTime," ;
			strSql = strSql +"Melvovex_TalbeTra_EndTime," ;
			strSql = strSql +"Melvovex_TalbeTra_Linkman," ;
			strSql = strSql +"Melvovex_TalbeTra_Client," ;
			strSql = strSql +"add_x," ;
			strSql = strSql +"Melvovex_TalbeTra_Percent," ;
			strSql = strSql +"Melvovex_TalbeTra_Problem," ;
			strSql = strSql +"Melvovex_TalbeTra_Info," ;
			strSql = strSql +"Melvovex_TalbeTra_WriteTime," ;
			strSql = strSql +"Melvovex_TalbeTra_IsPublic," ;
			strSql = strSql +"DeleteFlag)";
			strSql = strSql +" values ('"+SqlText(Melvovex_TalbeTra_Name)+"'";
			strSql = strSql +",'"+SqlText(Melvovex_TalbeTra_Value)+"'";
			strSql = strSql +",'"+SqlText(Melvovex_TalbeTra_From)+"'";
			strSql = strSql +",'"+SqlText(Melvovex_TalbeTra_TO)+"'";
			strSql = strSql +",'"+SqlText(Melvovex_TalbeTra_Time)+"'";
			strSql = strSql +",'"+SqlText(Melvovex_TalbeTra_Prior)+"'";
			strSql = strSql +",'"+SqlText(Melvovex_TalbeTra_StartTime)+"'";
			strSql = strSql +",'"+SqlText(Melvovex_TalbeTra_EndTime)+"'";
			strSql = strSql +",'"+SqlText(Melvovex_TalbeTra_Linkman)+"'";
			strSql = strSql +",'"+SqlText(Melvovex_TalbeTra_Client)+"'";
			// add_x is numeric, so it goes in unquoted through SqlInt; every other value is quoted
			// after SqlText doubles its apostrophes.
			strSql = strSql +","+SqlInt(Melvovex_TalbeTra_Clientid)+"";
			strSql = strSql +",'"+SqlText(Melvovex_TalbeTra_Percent)+"'";
			strSql = strSql +",'"+SqlText(Melvovex_TalbeTra_Problem)+"'";
			strSql = strSql +",'"+SqlText(Melvovex_TalbeTra_Info)+"'";
			strSql = strSql +",'"+SqlText(Melvovex_TalbeTra_WriteTime)+"'";
			strSql = strSql +",'"+SqlText(Melvovex_TalbeTra_IsPublic)+"'";
			strSql = strSql +",'"+SqlText(DeleteFlag)+"'";
			strSql = strSql +")";

			myAdoHelper.ExecuteUpdate(strSql);
			// The log gets the SQL with every single quote turned into "=". For example,
			// Name='abc' is logged as Name==abc=.
			Include.Include.LogDo(Session["Name"].ToString(),"添加",Session["Department"].ToString(),strSql.Replace("'","="));
			myAdoHelper.DisposeD();
			// Callers redirect right after this call, so the message is set but the user sees the
			// confirmation page instead.
			Msg.Text = "已成功添加记录";
		}
	
		/// <summary>
		/// Overwrites every editable column of the row whose key is the int argument. Because the
		/// key is typed int, it is concatenated directly into the WHERE clause. IsChecked is
		/// written here but not in AddData.
		/// </summary>
		private  void EditData(int Melvovex_TalbeTra_Id,  string Melvovex_TalbeTra_Name,string Melvovex_TalbeTra_Value,string Melvovex_TalbeTra_From,string Melvovex_TalbeTra_TO ,
			string Melvovex_TalbeTra_Time,string Melvovex_TalbeTra_Prior,
			string Melvovex_TalbeTra_StartTime,string Melvovex_TalbeTra_EndTime,
			string Melvovex_TalbeTra_Linkman,string Melvovex_TalbeTra_Client,string Melvovex_TalbeTra_Clientid,
			string Melvovex_TalbeTra_Percent,
			string Melvovex_TalbeTra_Problem,string Melvovex_TalbeTra_Info,string Melvovex_TalbeTra_WriteTime,
			string Melvovex_TalbeTra_IsChecked,
			string Melvovex_TalbeTra_IsPublic,
			string DeleteFlag)
		{
			string strSql;
			WebHelp.ADOHelper myAdoHelper=new WebHelp.ADOHelper();
			
			strSql="update Melvovex_TalbeTra_Task set ";
			strSql = strSql +"Melvovex_TalbeTra_Name='"+ SqlText(Melvovex_TalbeTra_Name)+"'";
			strSql = strSql +",Melvovex_TalbeTra_Value='"+ SqlText(Melvovex_TalbeTra_Value)+"'";
			strSql = strSql +",Melvovex_TalbeTra_From='"+ SqlText(Melvovex_TalbeTra_From)+"'";
			strSql = strSql +",Melvovex_TalbeTra_TO='"+ SqlText(Melvovex_TalbeTra_TO)+"'";
			strSql = strSql +",Melvovex_TalbeTra_Time='"+ SqlText(Melvovex_TalbeTra_Time)+"'";
			strSql = strSql +",Melvovex_TalbeTra_Prior='"+ SqlText(Melvovex_TalbeTra_Prior)+"'";
			strSql = strSql +",Melvovex_TalbeTra_StartTime='"+ SqlText(Melvovex_TalbeTra_StartTime)+"'";
			strSql = strSql +",Melvovex_TalbeTra_EndTime='"+ SqlText(Melvovex_TalbeTra_EndTime)+"'";
			strSql = strSql +",Melvovex_TalbeTra_Linkman='"+ SqlText(Melvovex_TalbeTra_Linkman)+"'";
			strSql = strSql +",Melvovex_TalbeTra_Client='"+ SqlText(Melvovex_TalbeTra_Client)+"'";
			strSql = strSql +",add_x="+ SqlInt(Melvovex_TalbeTra_Clientid)+"";
			strSql = strSql +",Melvovex_TalbeTra_Percent='"+ SqlText(Melvovex_TalbeTra_Percent)+"'";
			strSql = strSql +",Melvovex_TalbeTra_Problem='"+ SqlText(Melvovex_TalbeTra_Problem)+"'";
			strSql = strSql +",Melvovex_TalbeTra_Info='"+SqlText(Melvovex_TalbeTra_Info)+"'";
			strSql = strSql +",Melvovex_TalbeTra_WriteTime='"+SqlText(Melvovex_TalbeTra_WriteTime)+"'";
			strSql = strSql +",Melvovex_TalbeTra_IsChecked='"+ SqlText(Melvovex_TalbeTra_IsChecked)+"'";
			strSql = strSql +",Melvovex_TalbeTra_IsPublic='"+ SqlText(Melvovex_TalbeTra_IsPublic)+"'";
			strSql = strSql +",DeleteFlag='"+SqlText(DeleteFlag)+"'";
			strSql = strSql +" where Melvovex_TalbeTra_Id="+Melvovex_TalbeTra_Id+"";
			myAdoHelper.ExecuteUpdate(strSql);
			Include.Include.LogDo(Session["Name"].ToString(),"修改",Session["Department"].ToString(),strSql.Replace("'","="));
			myAdoHelper.DisposeD();
			Msg.Text = "已成功修改记录";			

		}
		/// <summary>
		/// Each ValidateInfo pairs a label shown to the user with a field value and a check type.
		/// Validator.ValidateList returns one table row per failed check, so any row blocks the
		/// save and is shown in DGValidate.
		/// </summary>
		private bool ValidateCustom()
		{
			System.Collections.ArrayList myAl=new System.Collections.ArrayList();
			myAl.Add( new ValidateInfo("任务描述",Melvovex_TalbeTra_Name.Text ,CheckType.IsNotEmpty) );		
			myAl.Add( new ValidateInfo("接受任务者",Melvovex_TalbeTra_Employee.Text,CheckType.IsNotEmpty) );
			myAl.Add( new ValidateInfo("任务开始时间",Melvovex_TalbeTra_StartTime.Text ,CheckType.IsDate) );
			myAl.Add( new ValidateInfo("任务结束时间",Melvovex_TalbeTra_EndTime.Text,CheckType.IsDate) );		
			myAl.Add( new ValidateInfo("任务开始时间",Melvovex_TalbeTra_StartTime.Text ,CheckType.IsDate) );		
			myAl.Add( new ValidateInfo("任务结束时间",Melvovex_TalbeTra_EndTime.Text,CheckType.IsDate) );		
			
			System.Data.DataTable dt=Validator.ValidateList(myAl);
			if( dt.Rows.Count >0)
			{
				DGValidate.DataSource=dt.DefaultView;			
				DGValidate.DataBind();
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
		/// Leaves for the calendar view of tasks.
		/// </summary>
		private void Button3_Click(object sender, System.EventArgs e)
		{
			Response.Redirect("PlanCal.aspx");
		}
		
		/// <summary>
		/// Inserts a new row from the fields as they stand, whatever the mode, so an edited task
		/// can be duplicated. IsChecked is not carried over, and the WriteTime box is copied as it
		/// stands.
		/// </summary>
		private void Btcopy_Click(object sender, System.EventArgs e)
		{
			// 如果自定义验证失败则返回
			if( !ValidateCustom() ) return;
			AddData(Melvovex_TalbeTra_Name.Text ,Melvovex_TalbeTra_Value.Text ,Melvovex_TalbeTra_From.Text ,Melvovex_TalbeTra_Employee.Text ,
				Melvovex_TalbeTra_Time.Text ,Melvovex_TalbeTra_Prior.Text ,Melvovex_TalbeTra_StartTime.Text ,
				Melvovex_TalbeTra_EndTime.Text ,Melvovex_TalbeTra_Linkman.Text ,Melvovex_TalbeTra_Client.Text ,Melvovex_TalbeTra_Clientid.Text ,
				Melvovex_TalbeTra_Percent.Text ,Melvovex_TalbeTra_Problem.Text ,Melvovex_TalbeTra_Info.Text ,
				Melvovex_TalbeTra_WriteTime.Text,Melvovex_TalbeTra_IsPublic.Checked? "Y":"N" ,
				DeleteFlag.Checked?"Y":"N");
			Msg.Text = "已成功复制记录";
			// The posttype key is set to "c" for copy, alongside the "a" and "e" used by submit.
			Session["posttype"]="c";
			Session["postnew"]="../Human/PlanEdit.aspx?mode=add";
			Session["postlist"]="../Human/Plan.aspx";
			Response.Redirect("../include/Isok.aspx");

		}

		private void ImageButton1_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			// Passes the start time to TimePast.aspx wrapped in single quotes.
			Response.Redirect("../include/TimePast.aspx?StrTime="+"'"+Melvovex_TalbeTra_StartTime.Text+"'");
		}

		private void Imagebutton2_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			// Same as the start button, but for the end time.
			Response.Redirect("../include/TimePast.aspx?StrTime="+"'"+Melvovex_TalbeTra_EndTime.Text+"'");
		}

		private void ImageClient_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			// Opens the client edit page for the add_x id held in the Clientid box.
			Response.Redirect("../Cl/ClEdit.aspx?id="+Melvovex_TalbeTra_Clientid.Text+"");
		}
		private void ImageLinkman_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			// Opens the linkman edit page by the linkman name in the box.
			Response.Redirect("../Cl/LinkmanEdit.aspx?StrName="+Melvovex_TalbeTra_Linkman.Text+"");
		}

		/// <summary>
		/// Posts a note against this task. Its type, ObjectId and DeleteFlag values are the ones
		/// BindDbGridNote filters on, so the new note appears after the rebind.
		/// </summary>
		private void Button6_Click(object sender, System.EventArgs e)
		{
			WebHelp.ADOHelper myAdoHelper=new WebHelp.ADOHelper();
			string strSql;			
			strSql="insert into Melvovex_TalbeTra_Note(";
			strSql = strSql +"Melvovex_TalbeTra_Name," ;
			strSql = strSql +"Melvovex_TalbeTra_Type," ;
			strSql = strSql +"Melvovex_TalbeTra_ObjectId," ;
			strSql = strSql +"Melvovex_TalbeTra_Employee," ;
			strSql = strSql +"Melvovex_TalbeTra_Department," ;
			strSql = strSql +"Melvovex_TalbeTra_Time," ;
			strSql = strSql +"Melvovex_TalbeTra_Status," ;
			strSql = strSql +"DeleteFlag)";
			strSql = strSql +" values ('"+SqlText(TextBox1.Text)+"'";
			strSql = strSql +",'任务'";
			// ObjectId is stored as quoted text taken from the Id box, and both grid queries
			// compare it as text.
			strSql = strSql +",'"+SqlText(Melvovex_TalbeTra_Id.Text)+"'";
			strSql = strSql +",'"+SqlText(Session["Name"])+"'";
			strSql = strSql +",'"+SqlText(Session["Department"])+"'";
			strSql = strSql +",'"+DateTime.Now.ToString()+"'";
			strSql = strSql +",'留讯'";
			strSql = strSql +",'N')";

			myAdoHelper.ExecuteUpdate(strSql);
			myAdoHelper.DisposeD();
			
			Msg.Text = "已成功发表留讯！";
			// The grid sorts by time descending, so the new note shows first.
			BindDbGridNote();
		}
		/// <summary>
		/// Loads the undeleted notes of type '任务' for the key in the Id box, newest first.
		/// Session["PageSizeS"] must be set, because ToString on a missing session value throws
		/// NullReferenceException.
		/// </summary>
		private void BindDbGridNote()
		{
			string strSql="select * from Melvovex_TalbeTra_Note where DeleteFlag='N' and Melvovex_TalbeTra_Type='任务' and Melvovex_TalbeTra_ObjectId='"+SqlText(Melvovex_TalbeTra_Id.Text)+"'";
			strSql +=" order by Melvovex_TalbeTra_Time desc";
			
			System.Data.DataSet ds=new DataSet();
			WebHelp.ADOHelper myAdoHelper= new WebHelp.ADOHelper();
			ds=myAdoHelper.ExecuteGet(strSql);
			myAdoHelper.DisposeD();

			DataGridNote.PageSize=Convert.ToInt32(Session["PageSizeS"].ToString());
			DataGridNote.DataSource=ds.Tables[0].DefaultView;
			DataGridNote.DataBind();
			
		}

		/// <summary>
		/// Stores the new page index before rebinding; DataBind then shows that page of the notes.
		/// </summary>
		private void DataGridNote_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
			DataGridNote.CurrentPageIndex=e.NewPageIndex;
			BindDbGridNote();				
		}

		/// <summary>
		/// Sends the id, type and status to the upload page, with this page's address URL-encoded
		/// as the return target.
		/// </summary>
		private void BtFile_Click(object sender, System.EventArgs e)
		{
			Response.Redirect("../include/fileup.aspx?thisid="+Melvovex_TalbeTra_Id.Text+"&url="+Server.UrlEncode(Request.Url.AbsoluteUri)+"&filetype=任务&Status=相关文件");
		}

		/// <summary>
		/// Same filter and page size as BindDbGridNote, but reads the attached-file table.
		/// </summary>
		private void BindDbGridFile()
		{
			string strSql="select * from Melvovex_TalbeTra_Url where DeleteFlag='N' and Melvovex_TalbeTra_Type='任务' and Melvovex_TalbeTra_ObjectId='"+SqlText(Melvovex_TalbeTra_Id.Text)+"'";
			strSql +=" order by Melvovex_TalbeTra_Time desc";
			
			System.Data.DataSet ds=new DataSet();
			WebHelp.ADOHelper myAdoHelper= new WebHelp.ADOHelper();
			ds=myAdoHelper.ExecuteGet(strSql);
			myAdoHelper.DisposeD();

			DataGridFile.PageSize=Convert.ToInt32(Session["PageSizeS"].ToString());
			DataGridFile.DataSource=ds.Tables[0].DefaultView;
			DataGridFile.DataBind();
			
		}

		private void DGValidate_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		
		}

		/// <summary>
		/// Saves only the assignee's progress columns (Percent, WriteTime and Problem) and leaves
		/// the issuer's fields untouched. It skips ValidateCustom and sets posttype "e" like an
		/// edit.
		/// </summary>
		private void Button4_Click(object sender, System.EventArgs e)
		{
			WebHelp.ADOHelper myAdoHelper=new WebHelp.ADOHelper();
			string strSql;			
			strSql="update Melvovex_TalbeTra_Task set ";
			strSql = strSql +"Melvovex_TalbeTra_Percent='"+ SqlText(Melvovex_TalbeTra_Percent.Text)+"'";
			strSql = strSql +",Melvovex_TalbeTra_WriteTime='"+SqlText(Melvovex_TalbeTra_WriteTime.Text)+"'";
			strSql = strSql +",Melvovex_TalbeTra_Problem='"+ SqlText(Melvovex_TalbeTra_Problem.Text)+"'";
			// The key comes from the Id box, so an empty box throws FormatException before the
			// update runs.
			strSql = strSql +" where Melvovex_TalbeTra_Id="+Convert.ToInt32(Melvovex_TalbeTra_Id.Text)+"";
			myAdoHelper.ExecuteUpdate(strSql);
			Include.Include.LogDo(Session["Name"].ToString(),"修改",Session["Department"].ToString(),strSql.Replace("'","="));
			myAdoHelper.DisposeD();
			Msg.Text = "已成功修改记录";			

			Session["posttype"]="e";
			Session["postnew"]="../Human/PlanEdit.aspx?mode=add";
			Session["postlist"]="../Human/Plan.aspx";
			Response.Redirect("../include/Isok.aspx");

		}

		/// <summary>
		/// A null value gives "" and every apostrophe is doubled, so O'Neil becomes O''Neil inside
		/// the quoted SQL literal. The parameter is typed object so session values can be passed
		/// without casting.
		/// </summary>
		private static string SqlText(object value)
		{
			return value == null ? "" : value.ToString().Replace("'", "''");
		}

		/// <summary>
		/// A value that fails to parse leaves number at 0: null, "", "abc" and "99999999999" (too
		/// large for int) all give "0". Surrounding spaces are allowed, so " 42 " gives "42".
		/// </summary>
		private static string SqlInt(string value)
		{
			int number;
			int.TryParse(value, out number);
			return number.ToString();
		}

	}
}
