/*
 * Adds, edits, copies, approves and prints one leave record in the Melvovex_TalbeTra_Leave table,
 * and lets users attach notes to it. On the first request, Page_Load picks add or edit mode from
 * the "mode" query value. It prefills the fields from the session or from ReadData, sets which
 * buttons are enabled, and binds the note grid, which is keyed on the Id text box. Submit and copy
 * first pass ValidateCustom, then call AddData or EditData, store follow-up links in session and
 * redirect to a shared result page. Every database step builds SQL by string concatenation through
 * SqlText or SqlId, creating its own ADOHelper and calling DisposeD afterwards.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.OleDb;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using WebHelp;

namespace VelsaTor.Office 
{
	/// <summary>
	/// Code-behind for the page. The protected control fields are matched by ID to the controls
	/// declared in the page markup.
	/// </summary>
	public class LeaveEdit : System.Web.UI.Page 
	{
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Id;
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Title;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Author;
		protected System.Web.UI.WebControls.Label Label3;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Time;
		protected System.Web.UI.WebControls.ImageButton ImageButton1;
		protected System.Web.UI.WebControls.Label Label6;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Department;
		protected System.Web.UI.WebControls.Label Label4;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_StartTime;
		protected System.Web.UI.WebControls.ImageButton Imagebutton2;
		protected System.Web.UI.WebControls.Label Label5;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_EndTime;
		protected System.Web.UI.WebControls.Label Label7;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Type;
		/// <summary>
		/// Visibility flag, stored in the table as "Y" or "N".
		/// </summary>
		protected System.Web.UI.WebControls.CheckBox Melvovex_TalbeTra_IsPublic;
		protected System.Web.UI.WebControls.CheckBox DeleteFlag;
		protected System.Web.UI.WebControls.Panel Panel1;
		protected System.Web.UI.WebControls.Button Button5;
		protected System.Web.UI.WebControls.Panel Panel3;
		protected System.Web.UI.WebControls.Button BtSubmit;
		protected System.Web.UI.WebControls.Button Btcopy;
		protected System.Web.UI.WebControls.Button BtPrint;
		protected System.Web.UI.WebControls.Button Button2;
		protected System.Web.UI.WebControls.Label Msg;
		/// <summary>
		/// Approval flag, stored as "Y" or "N". It is never editable here; only ReadData sets it
		/// from the database.
		/// </summary>
		protected System.Web.UI.WebControls.CheckBox Melvovex_TalbeTra_IsChecked;
		protected System.Web.UI.WebControls.ImageButton ImageButton3;
		/// <summary>
		/// Chooses the print target in BtPrint_Click: index 0 goes to PrintInfo.aspx, and any other
		/// index goes to PrintInfoWord.aspx.
		/// </summary>
		protected System.Web.UI.WebControls.DropDownList PrintList;
		protected System.Web.UI.WebControls.Label Label8;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_OKTime;
		protected System.Web.UI.WebControls.ImageButton ImageButton4;
		protected System.Web.UI.WebControls.Label Label9;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_OKMan;
		protected System.Web.UI.WebControls.Label Label38;
		protected System.Web.UI.WebControls.TextBox TextBox1;
		protected System.Web.UI.WebControls.Button Button6;
		/// <summary>
		/// Shows the error table returned by Validator.ValidateList when validation fails.
		/// </summary>
		protected System.Web.UI.WebControls.DataGrid DGValidate;
		protected System.Web.UI.WebControls.Label LabelCF;
		protected FreeTextBoxControls.FreeTextBox Melvovex_TalbeTra_Info;
		protected System.Web.UI.WebControls.Button Btcheck;
		protected System.Web.UI.WebControls.DataGrid DataGridNote;
	
		private void Page_Load(object sender, System.EventArgs e)
		{
			// Setup runs only on the first request. On postbacks the controls keep their state
			// through view state, so running this again would overwrite the user's edits.
			if (!IsPostBack)
			{
				// The approval fields and button start disabled. The edit branch may turn Btcheck
				// back on.
				Melvovex_TalbeTra_IsChecked.Enabled=false;
				Melvovex_TalbeTra_OKTime.Enabled=false;
				Melvovex_TalbeTra_OKMan.Enabled=false;
				Btcheck.Enabled=false;
				// Any other mode value, including a missing one, falls into the edit branch.
				if (Request.QueryString["mode"] == "add")
				{
					BtSubmit.Text="添加记录";
					// These session values must be set, because ToString on a missing entry
					// throws.
					Melvovex_TalbeTra_Author.Text = Session["Name"].ToString();
					Melvovex_TalbeTra_Department.Text = Session["Department"].ToString();
					Melvovex_TalbeTra_Time.Text=System.DateTime.Now.ToString();
					BtPrint.Enabled=false;
					Btcopy.Enabled=false;
					Button6.Enabled=false;
					LabelCF.Visible=false;
				}
				else
				{
					// Approval is offered only when getint returns more than 3 for "c9" and this
					// employee. For example, 4 enables Btcheck and 3 leaves it off.
					if (Employee.Employee.getint("c9",Convert.ToInt32(Session["EmployeeCode"]))>3)
						Btcheck.Enabled=true;
					BtSubmit.Text="修改记录";
					Panel3.Visible=true;
					// A missing id gives null, not "", so ReadData still runs. SqlId then turns
					// the null into 0.
					if (Request.QueryString["id"]!="")
					ReadData();
					// Once a record is approved, submit, copy and approve are all switched off.
					// EditData's WHERE clause also skips approved rows.
					if (Melvovex_TalbeTra_IsChecked.Checked)
					{
						BtSubmit.Enabled=false;
						Btcopy.Enabled=false;
						Btcheck.Enabled=false;
					}
													
				}
				// Each date button is shown only when its field has text, because its click
				// handler redirects with that text.
				ImageButton1.Visible=(Melvovex_TalbeTra_Time.Text !="");
				Imagebutton2.Visible=(Melvovex_TalbeTra_StartTime.Text !="");
				ImageButton3.Visible=(Melvovex_TalbeTra_EndTime.Text !="");
				ImageButton4.Visible=(Melvovex_TalbeTra_OKTime.Text !="");
				// In add mode the Id box is empty, so the grid lists the notes whose ObjectId is
				// an empty string.
				BindDbGridNote();
			}	
		}

		#region Web 窗体设计器生成的代码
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
			Button1.Click += new System.EventHandler(this.Button1_Click);
			ImageButton1.Click+=new ImageClickEventHandler(ImageButton1_Click);
			Imagebutton2.Click+=new ImageClickEventHandler(Imagebutton2_Click);
			ImageButton3.Click+=new ImageClickEventHandler(ImageButton3_Click);
			ImageButton4.Click+=new ImageClickEventHandler(ImageButton4_Click);						
			Button5.Click+=new EventHandler(Button5_Click);
			BtSubmit.Click += new System.EventHandler(this.BtSubmit_Click);
			Btcheck.Click += new System.EventHandler(this.Btcheck_Click);
			Btcopy.Click += new EventHandler(Btcopy_Click);
			Button2.Click += new System.EventHandler(this.Button2_Click);
			BtPrint.Click += new EventHandler(BtPrint_Click);
			Button6.Click += new EventHandler(Button6_Click);
			DataGridNote.PageIndexChanged += new DataGridPageChangedEventHandler(DataGridNote_PageIndexChanged);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		/// <summary>
		/// Toggles Panel1 on each click. The state persists across postbacks through view state.
		/// </summary>
		private void Button1_Click(object sender, System.EventArgs e)
		{
			Panel1.Visible=!Panel1.Visible;
		}
		
		private void Button5_Click(object sender, System.EventArgs e)
		{
			Panel3.Visible=!Panel3.Visible;
		}
		
	
		/// <summary>
		/// If validation fails, the page re-renders with the error grid and nothing is saved.
		/// </summary>
		private void BtSubmit_Click(object sender, System.EventArgs e)
		{
			if (!ValidateCustom())
				return ;
			// The postback URL keeps the original query string, so the mode chosen in Page_Load
			// still applies here.
			if (Request.QueryString["mode"]=="add")
			{
								
				AddData(Melvovex_TalbeTra_Type.Text,Melvovex_TalbeTra_Title.Text,Melvovex_TalbeTra_Author.Text,Melvovex_TalbeTra_Time.Text,Melvovex_TalbeTra_StartTime.Text,
					Melvovex_TalbeTra_EndTime.Text,Melvovex_TalbeTra_Info.Text,Melvovex_TalbeTra_Department.Text,Melvovex_TalbeTra_OKTime.Text,
					Melvovex_TalbeTra_OKMan.Text,Melvovex_TalbeTra_IsChecked.Checked?"Y":"N",Melvovex_TalbeTra_IsPublic.Checked?"Y":"N",
					DeleteFlag.Checked?"Y":"N");
				// The session keys record the action ("a" for add, "e" for edit, "c" for copy) and
				// the add-new and list links, ready for the shared result page.
				Session["posttype"]="a";
				Session["postnew"]="../Office/LeaveEdit.aspx?mode=add";
				Session["postlist"]="../Office/Leave.aspx";
				// Response.Redirect ends the current response. The Msg text set inside AddData is
				// therefore never rendered.
				Response.Redirect("../include/Isok.aspx");
			}
			else
			{
				// Convert.ToInt32 returns 0 for a null id but throws on non-numeric text, unlike
				// SqlId.
				EditData(Convert.ToInt32(Request.QueryString["id"]),Melvovex_TalbeTra_Type.Text,Melvovex_TalbeTra_Title.Text,Melvovex_TalbeTra_Author.Text,Melvovex_TalbeTra_Time.Text,
					Melvovex_TalbeTra_StartTime.Text,Melvovex_TalbeTra_EndTime.Text,Melvovex_TalbeTra_Info.Text,Melvovex_TalbeTra_Department.Text,
					Melvovex_TalbeTra_OKTime.Text,Melvovex_TalbeTra_OKMan.Text,Melvovex_TalbeTra_IsChecked.Checked?"Y":"N",
					Melvovex_TalbeTra_IsPublic.Checked?"Y":"N",DeleteFlag.Checked?"Y":"N");
				Session["posttype"]="e";
				Session["postnew"]="../Office/LeaveEdit.aspx?mode=add";
				Session["postlist"]="../Office/Leave.aspx";
				Response.Redirect("../include/Isok.aspx");
			}
		}

		/// <summary>
		/// Inserts the current field values as a new row and leaves the row being viewed unchanged.
		/// Page_Load disables this button in add mode and on approved records.
		/// </summary>
		private void Btcopy_Click(object sender, System.EventArgs e)
		{
			if (!ValidateCustom())
				return ;
			AddData(Melvovex_TalbeTra_Type.Text,Melvovex_TalbeTra_Title.Text,Melvovex_TalbeTra_Author.Text,Melvovex_TalbeTra_Time.Text,Melvovex_TalbeTra_StartTime.Text,
				Melvovex_TalbeTra_EndTime.Text,Melvovex_TalbeTra_Info.Text,Melvovex_TalbeTra_Department.Text,Melvovex_TalbeTra_OKTime.Text,
				Melvovex_TalbeTra_OKMan.Text,Melvovex_TalbeTra_IsChecked.Checked?"Y":"N",Melvovex_TalbeTra_IsPublic.Checked?"Y":"N",
				DeleteFlag.Checked?"Y":"N");
			Msg.Text="已成功复制记录";
			Session["posttype"]="c";
			Session["postnew"]="../Office/LeaveEdit.aspx?mode=add";
			Session["postlist"]="../Office/Leave.aspx";
			Response.Redirect("../include/Isok.aspx");
	
		}


		/// <summary>
		/// Builds a two-column table of description/value pairs, adding a row only for fields that
		/// are not empty, in a fixed order. For example, if only the title and applicant are filled
		/// in, the table has exactly two rows.
		/// </summary>
		private void BtPrint_Click(object sender, System.EventArgs e)
		{
			DataTable ListTable=new DataTable();
			ListTable.Columns.Add( new DataColumn("描述",typeof(string)));
			ListTable.Columns.Add( new DataColumn("对应值",typeof(string)));
			DataRow ListTableRow;

			if (Melvovex_TalbeTra_Id.Text!="" )
			{
				ListTableRow=ListTable.NewRow();
				ListTableRow[0]="编号";
				ListTableRow[1]=Melvovex_TalbeTra_Id.Text;
				ListTable.Rows.Add(ListTableRow);
			}
			if (Melvovex_TalbeTra_Type.Text!="" )
			{
				ListTableRow=ListTable.NewRow();
				ListTableRow[0]="请假类型";
				ListTableRow[1]=Melvovex_TalbeTra_Type.Text;
				ListTable.Rows.Add(ListTableRow);
			}
			if (Melvovex_TalbeTra_Title.Text!="" )
			{
				ListTableRow=ListTable.NewRow();
				ListTableRow[0]="请假事由";
				ListTableRow[1]=Melvovex_TalbeTra_Title.Text;
				ListTable.Rows.Add(ListTableRow);
			}
			if (Melvovex_TalbeTra_Author.Text!="" )
			{
				ListTableRow=ListTable.NewRow();
				ListTableRow[0]="申请人";
				ListTableRow[1]=Melvovex_TalbeTra_Author.Text;
				ListTable.Rows.Add(ListTableRow);
			}
			if (Melvovex_TalbeTra_Time.Text!="" )
			{
				ListTableRow=ListTable.NewRow();
				ListTableRow[0]="申请日期";
				ListTableRow[1]=Melvovex_TalbeTra_Time.Text;
				ListTable.Rows.Add(ListTableRow);
			}
			if (Melvovex_TalbeTra_StartTime.Text!="" )
			{
				ListTableRow=ListTable.NewRow();
				ListTableRow[0]="请假开始时间";
				ListTableRow[1]=Melvovex_TalbeTra_StartTime.Text;
				ListTable.Rows.Add(ListTableRow);
			}
			if (Melvovex_TalbeTra_EndTime.Text!="" )
			{
				ListTableRow=ListTable.NewRow();
				ListTableRow[0]="请假结束时间";
				ListTableRow[1]=Melvovex_TalbeTra_EndTime.Text;
				ListTable.Rows.Add(ListTableRow);
			}
			if (Melvovex_TalbeTra_Department.Text!="" )
			{
				ListTableRow=ListTable.NewRow();
				ListTableRow[0]="所在部门";
				ListTableRow[1]=Melvovex_TalbeTra_Department.Text;
				ListTable.Rows.Add(ListTableRow);
			}
			if (Melvovex_TalbeTra_OKTime.Text!="" )
			{
				ListTableRow=ListTable.NewRow();
				ListTableRow[0]="批准日期";
				ListTableRow[1]=Melvovex_TalbeTra_OKTime.Text;
				ListTable.Rows.Add(ListTableRow);
			}
			if (Melvovex_TalbeTra_OKMan.Text!="" )
			{
				ListTableRow=ListTable.NewRow();
				ListTableRow[0]="批准人";
				ListTableRow[1]=Melvovex_TalbeTra_OKMan.Text;
				ListTable.Rows.Add(ListTableRow);
			}
			if (Melvovex_TalbeTra_Info.Text!="" )
			{
				ListTableRow=ListTable.NewRow();
				ListTableRow[0]="详情";
				ListTableRow[1]=Melvovex_TalbeTra_Info.Text;
				ListTable.Rows.Add(ListTableRow);
			}
			// The table and the report title go to the session, where the print page reached by
			// the redirect below can pick them up.
			Session["PrintInfo"]=ListTable;
			Session["title"]="请假登记表";
			if (PrintList.SelectedIndex==0)
				Response.Redirect("../include/PrintInfo.aspx");
			else
				Response.Redirect("../include/PrintInfoWord.aspx");
			
		}

		/// <summary>
		/// Returns to the leave list without saving.
		/// </summary>
		private void Button2_Click(object sender, System.EventArgs e)
		{
			Response.Redirect("Leave.aspx");
		}

		/// <summary>
		/// Loads the row whose Id matches the query id into the controls. If no row matches, the
		/// fields keep their current values. If several rows match, the last one read wins.
		/// </summary>
		private void ReadData()
		{
			string strsql="";
			string id=Request.QueryString["id"];
			
				// SqlId turns non-numeric input into an integer before concatenation. For example,
				// "abc" becomes 0.
				strsql="select * from  [Melvovex_TalbeTra_Leave] where  Melvovex_TalbeTra_Id="+SqlId(id);
			
			try
			{
				ADOHelper adp=new ADOHelper();
				OleDbDataReader SqlDR=adp.ExecuteRead(strsql);
				while (SqlDR.Read())
				{
					Melvovex_TalbeTra_Id.Text = SqlDR["Melvovex_TalbeTra_Id"].ToString();
					Melvovex_TalbeTra_Type.Text = SqlDR["Melvovex_TalbeTra_Type"].ToString();
					Melvovex_TalbeTra_Title.Text = SqlDR["Melvovex_TalbeTra_Title"].ToString();
					Melvovex_TalbeTra_Author.Text = SqlDR["Melvovex_TalbeTra_Author"].ToString();
					Melvovex_TalbeTra_Time.Text = SqlDR["Melvovex_TalbeTra_Time"].ToString();
					Melvovex_TalbeTra_StartTime.Text = SqlDR["Melvovex_TalbeTra_StartTime"].ToString();
					Melvovex_TalbeTra_EndTime.Text = SqlDR["Melvovex_TalbeTra_EndTime"].ToString();
					Melvovex_TalbeTra_Department.Text=SqlDR["Melvovex_TalbeTra_Department"].ToString();
					Melvovex_TalbeTra_OKTime.Text = SqlDR["Melvovex_TalbeTra_OKTime"].ToString();
					Melvovex_TalbeTra_OKMan.Text= SqlDR["Melvovex_TalbeTra_OKMan"].ToString();
					Melvovex_TalbeTra_Info.Text = SqlDR["Melvovex_TalbeTra_Info"].ToString();
					// A flag counts as set only for exactly "Y". Any other value, including null
					// or empty, unchecks the box.
					if ("Y"==SqlDR["DeleteFlag"].ToString())
						DeleteFlag.Checked=true;
					else
						DeleteFlag.Checked=false;
					if ("Y"==SqlDR["Melvovex_TalbeTra_IsPublic"].ToString())
						Melvovex_TalbeTra_IsPublic.Checked=true;
					else
						Melvovex_TalbeTra_IsPublic.Checked=false;
					if ("Y"==SqlDR["Melvovex_TalbeTra_IsChecked"].ToString())
						Melvovex_TalbeTra_IsChecked.Checked=true;
					else
						Melvovex_TalbeTra_IsChecked.Checked=false;
				}
				adp.DisposeD();
				SqlDR.Close();
			}
			catch(Exception e11)
			{
				Msg.Text =e11.Message.ToString();
			}
			
		}

		/// <summary>
		/// Inserts a new leave row from the thirteen values passed in. The Id column is not
		/// supplied. All yes/no values arrive already converted to "Y" or "N".
		/// </summary>
		private void AddData(string Melvovex_TalbeTra_Type,string Melvovex_TalbeTra_Title,string Melvovex_TalbeTra_Author,string Melvovex_TalbeTra_Time,
			string Melvovex_TalbeTra_StartTime,string Melvovex_TalbeTra_EndTime,string Melvovex_TalbeTra_Info,
			string Melvovex_TalbeTra_Department,string Melvovex_TalbeTra_OKTime,string Melvovex_TalbeTra_OKMan,
			string Melvovex_TalbeTra_IsChecked,string Melvovex_TalbeTra_IsPublic,string DeleteFlag)
		{
			ADOHelper adp=new ADOHelper();
			string sql;
			// Each value is placed between single quotes with embedded quotes doubled. For
			// example, O'Neil becomes 'O''Neil'. Info gets the same doubling through Replace
			// instead of SqlText.
			sql = "insert into Melvovex_TalbeTra_Leave(Melvovex_TalbeTra_Type,Melvovex_TalbeTra_Title,Melvovex_TalbeTra_Author,Melvovex_TalbeTra_Time,Melvovex_TalbeTra_StartTime,Melvovex_TalbeTra_EndTime,Melvovex_TalbeTra_Info,Melvovex_TalbeTra_Department,Melvovex_TalbeTra_OKTime,Melvovex_TalbeTra_OKMan,Melvovex_TalbeTra_IsChecked,Melvovex_TalbeTra_IsPublic,DeleteFlag) values ('"+SqlText(Melvovex_TalbeTra_Type)+"','"+SqlText(Melvovex_TalbeTra_Title)+"','"+SqlText(Melvovex_TalbeTra_Author)+"','"+SqlText(Melvovex_TalbeTra_Time)+"','"+SqlText(Melvovex_TalbeTra_StartTime)+"','"+SqlText(Melvovex_TalbeTra_EndTime)+"','"+Melvovex_TalbeTra_Info.Replace("'","''")+"','"+SqlText(Melvovex_TalbeTra_Department)+"','"+SqlText(Melvovex_TalbeTra_OKTime)+"','"+SqlText(Melvovex_TalbeTra_OKMan)+"','"+SqlText(Melvovex_TalbeTra_IsChecked)+"','"+SqlText(Melvovex_TalbeTra_IsPublic)+"','"+SqlText(DeleteFlag)+"')";
			adp.ExecuteUpdate(sql);
			adp.DisposeD();
			Msg.Text="已成功添加记录";
		}


		/// <summary>
		/// Overwrites every editable column of the row with the given Id. Because of the
		/// IsChecked&lt;&gt;'Y' condition, an already approved row matches nothing and stays
		/// unchanged.
		/// </summary>
		private void EditData(int Melvovex_TalbeTra_Id,string Melvovex_TalbeTra_Type,string Melvovex_TalbeTra_Title,string Melvovex_TalbeTra_Author,string Melvovex_TalbeTra_Time,
			string Melvovex_TalbeTra_StartTime,string Melvovex_TalbeTra_EndTime,string Melvovex_TalbeTra_Info,
			string Melvovex_TalbeTra_Department,string Melvovex_TalbeTra_OKTime,string Melvovex_TalbeTra_OKMan,
			string Melvovex_TalbeTra_IsChecked,string Melvovex_TalbeTra_IsPublic,string DeleteFlag)
		{
			ADOHelper adp=new ADOHelper();
			string sql;
			sql = "update Melvovex_TalbeTra_Leave set Melvovex_TalbeTra_Type='"+SqlText(Melvovex_TalbeTra_Type)+"',Melvovex_TalbeTra_Title='"+SqlText(Melvovex_TalbeTra_Title)+"',Melvovex_TalbeTra_Author='"+SqlText(Melvovex_TalbeTra_Author)+"',Melvovex_TalbeTra_Time='"+SqlText(Melvovex_TalbeTra_Time)+"',Melvovex_TalbeTra_StartTime='"+SqlText(Melvovex_TalbeTra_StartTime)+"',Melvovex_TalbeTra_EndTime='"+SqlText(Melvovex_TalbeTra_EndTime)+"',Melvovex_TalbeTra_Department='"+SqlText(Melvovex_TalbeTra_Department)+"',Melvovex_TalbeTra_OKMan='"+SqlText(Melvovex_TalbeTra_OKMan)+"',Melvovex_TalbeTra_OKTime='"+SqlText(Melvovex_TalbeTra_OKTime)+"',Melvovex_TalbeTra_Info='"+Melvovex_TalbeTra_Info.Replace("'","''")+"',Melvovex_TalbeTra_IsChecked='"+SqlText(Melvovex_TalbeTra_IsChecked)+"',Melvovex_TalbeTra_IsPublic='"+SqlText(Melvovex_TalbeTra_IsPublic)+"',DeleteFlag='"+SqlText(DeleteFlag)+"' where Melvovex_TalbeTra_Id="+Melvovex_TalbeTra_Id+" and Melvovex_TalbeTra_IsChecked<>'Y'";
			// The affected-row count is not read, so the success message below is set whether or
			// not a row was updated.
			adp.ExecuteUpdate(sql);
			adp.DisposeD();
			Msg.Text="已成功修改记录";
		}



		/// <summary>
		/// Each ValidateInfo pairs a display label, a field value and the check to apply.
		/// ValidateList returns one row per failed check, and any row at all blocks saving.
		/// </summary>
		private bool ValidateCustom()
		{
			ArrayList arryList=new ArrayList();
			arryList.Add(new ValidateInfo("请假事由",Melvovex_TalbeTra_Title.Text,CheckType.IsNotEmpty));
			arryList.Add(new ValidateInfo("发表日期",Melvovex_TalbeTra_Time.Text,CheckType.IsDate));
			arryList.Add(new ValidateInfo("请假开始时间",Melvovex_TalbeTra_StartTime.Text,CheckType.IsDate));
			arryList.Add(new ValidateInfo("请假结束时间",Melvovex_TalbeTra_EndTime.Text,CheckType.IsDate));
			arryList.Add(new ValidateInfo("请假开始时间",Melvovex_TalbeTra_StartTime.Text,CheckType.IsDate));
			
			DataTable ErrTable=Validator.ValidateList(arryList);
			// With errors present, the grid is bound and shown and false is returned. Otherwise
			// the grid is hidden so errors from an earlier attempt disappear.
			if (ErrTable.Rows.Count>0)
			{
				DGValidate.DataSource=ErrTable.DefaultView;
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
		/// Sends the date text, wrapped in single quotes, as the StrTime query value. The other
		/// three image buttons do the same for their own date fields.
		/// </summary>
		private void ImageButton1_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			Response.Redirect("../include/TimePast.aspx?StrTime='"+Melvovex_TalbeTra_Time.Text+"'");
		}
		private void Imagebutton2_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			Response.Redirect("../include/TimePast.aspx?StrTime='"+Melvovex_TalbeTra_StartTime.Text+"'");
		}
		private void ImageButton3_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			Response.Redirect("../include/TimePast.aspx?StrTime='"+Melvovex_TalbeTra_EndTime.Text+"'");
		}
		private void ImageButton4_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			Response.Redirect("../include/TimePast.aspx?StrTime='"+Melvovex_TalbeTra_OKTime.Text+"'");
		}
		/// <summary>
		/// Posts the text in TextBox1 as a note on this record. ObjectId is the Id box text and the
		/// type literal matches the filter in BindDbGridNote, so the new note appears once the grid
		/// is rebound.
		/// </summary>
		private void Button6_Click(object sender, EventArgs e)
		{
			ADOHelper adp=new ADOHelper();
			string sql;
			sql = "insert into Melvovex_TalbeTra_Note(Melvovex_TalbeTra_Name,Melvovex_TalbeTra_Type,Melvovex_TalbeTra_ObjectId," +
				"Melvovex_TalbeTra_Employee,Melvovex_TalbeTra_Department,Melvovex_TalbeTra_Time,Melvovex_TalbeTra_Status,DeleteFlag) " +
				"values ('"
				+SqlText(TextBox1.Text) +"','休假','" + SqlText(Melvovex_TalbeTra_Id.Text) +
				"','"+SqlText(Session["Name"])+"','"+SqlText(Session["Department"])+"','"+System.DateTime.Now.ToString()+
				"','留讯','N')";
			adp.ExecuteUpdate(sql);
			adp.DisposeD();
			Msg.Text="已成功发表备忘！";
			BindDbGridNote();
		}

		/// <summary>
		/// Loads the non-deleted notes for this record, newest first, and rebinds the grid at its
		/// current page index.
		/// </summary>
		private void BindDbGridNote()
		{
			string sqltext="select * from Melvovex_TalbeTra_Note where DeleteFlag='N' and Melvovex_TalbeTra_Type='休假' and Melvovex_TalbeTra_ObjectId='"+SqlText(Melvovex_TalbeTra_Id.Text)+"'";
			sqltext=sqltext+" order by Melvovex_TalbeTra_Time desc";
			DataSet Ds=new DataSet();
			ADOHelper Adp=new ADOHelper();
			Ds=Adp.ExecuteGet(sqltext);
			Adp.DisposeD();

			// Session["PageSizeS"] must be present and numeric. Otherwise ToString or
			// Convert.ToInt32 throws.
			DataGridNote.PageSize=Convert.ToInt32(Session["PageSizeS"].ToString());
			DataGridNote.DataSource=Ds.Tables[0].DefaultView;
			DataGridNote.DataBind();
		}

		/// <summary>
		/// A DataGrid needs its data source bound again after the page index changes, so the query
		/// is rerun here.
		/// </summary>
		private void DataGridNote_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
			DataGridNote.CurrentPageIndex=e.NewPageIndex;
			BindDbGridNote();
		}

		/// <summary>
		/// Marks the record as approved, using the Id box rather than the query string, and records
		/// the approver from the session with the current time. The fields on screen are not
		/// reloaded, so they keep showing the pre-approval values until the next visit.
		/// </summary>
		private void Btcheck_Click(object sender, System.EventArgs e)
		{
			ADOHelper adp=new ADOHelper();
			string sql;
			sql = "update Melvovex_TalbeTra_Leave set Melvovex_TalbeTra_IsChecked='Y',Melvovex_TalbeTra_OKMan='"+SqlText(Session["Name"])+"',Melvovex_TalbeTra_OKTime='"+System.DateTime.Now.ToString()+"' where Melvovex_TalbeTra_Id="+SqlId(Melvovex_TalbeTra_Id.Text)+"";
			adp.ExecuteUpdate(sql);
			adp.DisposeD();
			Msg.Text="已成功审核记录";
		}

		/// <summary>
		/// Convert.ToString turns null into "", and each single quote is then doubled so the value
		/// can sit inside a quoted SQL literal.
		/// </summary>
		private string SqlText(object value)
		{
			return Convert.ToString(value).Replace("'","''");
		}

		/// <summary>
		/// TryParse leaves 0 when parsing fails. For example, "12" gives 12, while "abc", "" or
		/// null gives 0.
		/// </summary>
		private int SqlId(string value)
		{
			int id;
			int.TryParse(value,out id);
			return id;
		}
}
}
