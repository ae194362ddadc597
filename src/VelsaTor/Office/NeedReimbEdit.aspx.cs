/*
 * Web Forms page for one row of Melvovex_TalbeTra_NeedReimb: it adds, edits, copies, approves and
 * prints that row, and lists the notes attached to it. On the first request Page_Load uses the
 * "mode" query value to choose a path. In "add" mode it prefills author, department and time from
 * the session. In any other mode ReadData loads the row named by "id", and an approved row has its
 * submit, copy and approve buttons disabled. Submit and copy run ValidateCustom first, then
 * AddData or EditData, store the result-page keys in the session and redirect. Notes live in
 * Melvovex_TalbeTra_Note, keyed by the text of the Id box, and BindDbGridNote shows them newest
 * first.
 */
using System;
using System.Collections;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using WebHelp;
using System.Data.OleDb;

namespace VelsaTor.Office
{
	public class NeedReimbEdit : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Button Button1;
		/// <summary>
		/// Holds the record key as text, filled only by ReadData. It stays empty in add mode. The
		/// note insert, the note query, printing and Btcheck all read their key from this box, not
		/// from the query string.
		/// </summary>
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
		protected System.Web.UI.WebControls.Label Label8;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_OKTime;
		protected System.Web.UI.WebControls.ImageButton ImageButton4;
		protected System.Web.UI.WebControls.Label Label9;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_OKMan;
		protected System.Web.UI.WebControls.Label Label7;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Type;
		protected System.Web.UI.WebControls.CheckBox Melvovex_TalbeTra_IsPublic;
		protected System.Web.UI.WebControls.CheckBox DeleteFlag;
        protected System.Web.UI.WebControls.CheckBox Melvovex_TalbeTra_IsChecked;
        protected System.Web.UI.WebControls.Panel Panel1;
		protected System.Web.UI.WebControls.Button Button5;
		protected System.Web.UI.WebControls.Panel Panel3;
		protected System.Web.UI.WebControls.Button BtSubmit;
		protected System.Web.UI.WebControls.Button Btcopy;
		protected System.Web.UI.WebControls.Button Button2;
		protected System.Web.UI.WebControls.Button BtPrint;
		protected System.Web.UI.WebControls.DropDownList PrintList;
		protected System.Web.UI.WebControls.Label Msg;
		protected System.Web.UI.WebControls.Label Label38;
		protected System.Web.UI.WebControls.TextBox TextBox1;
		protected System.Web.UI.WebControls.Button Button6;
		protected System.Web.UI.WebControls.DataGrid DGValidate;
		protected System.Web.UI.WebControls.Label LabelCF;
		protected FreeTextBoxControls.FreeTextBox Melvovex_TalbeTra_Info;
        protected System.Web.UI.WebControls.Button Btcheck;
        protected System.Web.UI.WebControls.DataGrid DataGridNote;

		#region Web 窗体设计器生成的代码
		/// <summary>
		/// InitializeComponent runs before base.OnInit so that all handlers, Load included, are
		/// attached before the framework raises those events.
		/// </summary>
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: 该调用是ASP.NET Web窗体设计器所必需的。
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
            this.ImageButton4.Click += new System.Web.UI.ImageClickEventHandler(this.ImageButton4_Click);
            this.Button5.Click += new System.EventHandler(this.Button5_Click);
            this.BtSubmit.Click += new System.EventHandler(this.BtSubmit_Click);
            this.Btcheck.Click += new System.EventHandler(this.Btcheck_Click);
            this.Btcopy.Click += new System.EventHandler(this.Btcopy_Click);
            this.Button2.Click += new System.EventHandler(this.Button2_Click);
            this.BtPrint.Click += new System.EventHandler(this.BtPrint_Click);
            this.Button6.Click += new System.EventHandler(this.Button6_Click);
            this.DataGridNote.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.DataGridNote_PageIndexChanged);
            this.Load += new System.EventHandler(this.Page_Load);

        }
		#endregion

		/// <summary>
		/// Does its work only on the first GET. On postbacks the control values come back from view
		/// state, so they are not reloaded from the database.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
			if(!IsPostBack)
			{
				// Approval fields are never editable here. In edit mode only Btcheck may be
				// re-enabled, and approval then happens through that button.
				Melvovex_TalbeTra_IsChecked.Enabled = false;
                Melvovex_TalbeTra_OKTime.Enabled = false;
                Melvovex_TalbeTra_OKMan.Enabled = false;
                Btcheck.Enabled = false;
				// Any other "mode" value, including a missing one, takes the edit branch.
				if(Request.QueryString["mode"] =="add")
				{
					BtSubmit.Text = "添加记录";
					// Session["Name"] and Session["Department"] must be set; if either is null,
					// ToString throws NullReferenceException.
					Melvovex_TalbeTra_Author.Text = Session["Name"].ToString();
					Melvovex_TalbeTra_Department.Text=Session["Department"].ToString();			
					Melvovex_TalbeTra_Time.Text = DateTime.Now.ToString();
					BtPrint.Enabled = false;				
					Btcopy.Enabled = false;	
					Button6.Enabled = false;	
					LabelCF.Visible = false;
				}
				else
				{
                    // The approve button appears only when Employee.getint for "c10" with the
                    // session employee code returns more than 3.
                    if (Employee.Employee.getint("c10", Convert.ToInt32(Session["EmployeeCode"])) > 3)
                        Btcheck.Enabled = true;
					BtSubmit.Text = "修改记录";
					Panel3.Visible = true;
					// A missing "id" gives null, which is not equal to "", so ReadData still runs.
					// SqlId then yields NULL, the query matches no row, and the fields stay empty.
					if(Request.QueryString["id"]!="")
						ReadData();
                    // This must come after ReadData so the checkbox holds the stored value. An
                    // approved record can then no longer be resubmitted, copied or approved again.
                    if (Melvovex_TalbeTra_IsChecked.Checked)
                    {
                        BtSubmit.Enabled = false;
                        Btcopy.Enabled = false;
                        Btcheck.Enabled = false;
                    }
				}
				// A date-picker button shows only when its field has text. In add mode Time is
				// prefilled, so ImageButton1 shows, while the empty OKTime hides ImageButton4.
				ImageButton1.Visible=(Melvovex_TalbeTra_Time.Text != "") ? true : false;	
				ImageButton4.Visible=(Melvovex_TalbeTra_OKTime.Text != "") ? true : false;	
				//显示留言
				 BindDbGridNote();
			}	
		}
		
		private void Button1_Click(object sender, System.EventArgs e)
		{//自定义字段的设置功能
			Panel1.Visible = !(Panel1.Visible);
		}

		private void Button5_Click(object sender, System.EventArgs e)
		{
			Panel3.Visible = !(Panel3.Visible);
		}

		private void BtSubmit_Click(object sender, System.EventArgs e)
		{
			// On failure DGValidate lists the broken rules and nothing is written.
			if(!ValidateCustom())
				return;

			if(Request.QueryString["mode"] =="add")
			{
			
				// Checkboxes are stored as "Y"/"N", the same strings ReadData compares against
				// when it reloads the row.
				AddData(Melvovex_TalbeTra_Type.Text,Melvovex_TalbeTra_Title.Text,Melvovex_TalbeTra_Author.Text,Melvovex_TalbeTra_Time.Text,Melvovex_TalbeTra_Info.Text,Melvovex_TalbeTra_Department.Text,Melvovex_TalbeTra_OKTime.Text,Melvovex_TalbeTra_OKMan.Text,Melvovex_TalbeTra_IsChecked.Checked?"Y":"N",Melvovex_TalbeTra_IsPublic.Checked?"Y":"N",DeleteFlag.Checked?"Y":"N");
				// These three keys are read by Isok.aspx: posttype "a", "e" or "c" marks add, edit
				// or copy, postnew opens a blank add form and postlist opens the list page.
				Session["posttype"] = "a";
				Session["postnew"]="../Office/NeedReimbEdit.aspx?mode=add";
				Session["postlist"]="../Office/NeedReimb.aspx";
				Response.Redirect("../include/Isok.aspx");	
			}
			else
			{
				
				// Convert.ToInt32 turns a null "id" into 0 and throws FormatException for
				// non-numeric text.
				EditData(Convert.ToInt32(Request.QueryString["id"]), Melvovex_TalbeTra_Type.Text,Melvovex_TalbeTra_Title.Text,Melvovex_TalbeTra_Author.Text,Melvovex_TalbeTra_Time.Text,Melvovex_TalbeTra_Info.Text,Melvovex_TalbeTra_Department.Text,Melvovex_TalbeTra_OKTime.Text,Melvovex_TalbeTra_OKMan.Text,Melvovex_TalbeTra_IsChecked.Checked?"Y":"N",Melvovex_TalbeTra_IsPublic.Checked?"Y":"N",DeleteFlag.Checked?"Y":"N");
				Session["posttype"] = "e";
				Session["postnew"]="../Office/NeedReimbEdit.aspx?mode=add";
				Session["postlist"]="../Office/NeedReimb.aspx";
				Response.Redirect("../include/Isok.aspx");	
			}		
		}

		/// <summary>
		/// Inserts the current form values as a new row, approval fields included. The Id box is
		/// not part of the insert, so the new row's key is left to the table.
		/// </summary>
		private void Btcopy_Click(object sender, System.EventArgs e)
		{
			if(!ValidateCustom())
				return;
			AddData(Melvovex_TalbeTra_Type.Text,Melvovex_TalbeTra_Title.Text,Melvovex_TalbeTra_Author.Text,Melvovex_TalbeTra_Time.Text,Melvovex_TalbeTra_Info.Text,Melvovex_TalbeTra_Department.Text,Melvovex_TalbeTra_OKTime.Text,Melvovex_TalbeTra_OKMan.Text,Melvovex_TalbeTra_IsChecked.Checked?"Y":"N",Melvovex_TalbeTra_IsPublic.Checked?"Y":"N",DeleteFlag.Checked?"Y":"N");
			Msg.Text ="已成功复制记录";
			Session["posttype"] = "c";
			Session["postnew"]="../Office/NeedReimbEdit.aspx?mode=add";
			Session["postlist"]="../Office/NeedReimb.aspx";
			Response.Redirect("../include/Isok.aspx");	
		}

		/// <summary>
		/// Builds a two-column description/value table that the print pages read from
		/// Session["PrintInfo"]. A row is added only for a non-empty field, in a fixed order. For
		/// example, an unapproved record with empty OKTime and OKMan gives 7 rows: id, type, title,
		/// author, time, department and details. The three checkboxes are never printed.
		/// </summary>
		private void BtPrint_Click(object sender, System.EventArgs e)
		{
			DataTable dt=new DataTable();
			dt.Columns.Add(new DataColumn("描述",typeof(string)));
			dt.Columns.Add(new DataColumn("对应值",typeof(string)));
			DataRow drNew;

			if(Melvovex_TalbeTra_Id.Text!="")
			{
				drNew=dt.NewRow();
				drNew[0]="编号";
				drNew[1]=Melvovex_TalbeTra_Id.Text;
				dt.Rows.Add(drNew);
			}
			if(Melvovex_TalbeTra_Type.Text!="")
			{
				drNew=dt.NewRow();
				drNew[0]="报销类型";
				drNew[1]=Melvovex_TalbeTra_Type.Text;
				dt.Rows.Add(drNew);
			}
			if(Melvovex_TalbeTra_Title.Text!="")
			{
				drNew=dt.NewRow();
				drNew[0]="报销事由";
				drNew[1]=Melvovex_TalbeTra_Title.Text;
				dt.Rows.Add(drNew);
			}
			if(Melvovex_TalbeTra_Author.Text!="")
			{
				drNew=dt.NewRow();
				drNew[0]="申请人";
				drNew[1]=Melvovex_TalbeTra_Author.Text;
				dt.Rows.Add(drNew);
			}
			if(Melvovex_TalbeTra_Time.Text!="")
			{
				drNew=dt.NewRow();
				drNew[0]="申请日期";
				drNew[1]=Melvovex_TalbeTra_Time.Text;
				dt.Rows.Add(drNew);
			}
			if(Melvovex_TalbeTra_Department.Text!="")
			{
				drNew=dt.NewRow();
				drNew[0]="所在部门";
				drNew[1]=Melvovex_TalbeTra_Department.Text;
				dt.Rows.Add(drNew);
			}
			if(Melvovex_TalbeTra_OKTime.Text!="")
			{
				drNew=dt.NewRow();
				drNew[0]="批准日期";
				drNew[1]=Melvovex_TalbeTra_OKTime.Text;
				dt.Rows.Add(drNew);
			}
			if(Melvovex_TalbeTra_OKMan.Text!="")
			{
				drNew=dt.NewRow();
				drNew[0]="批准人";
				drNew[1]=Melvovex_TalbeTra_OKMan.Text;
				dt.Rows.Add(drNew);
			}
			
			if(Melvovex_TalbeTra_Info.Text!="")
			{
				drNew=dt.NewRow();
				drNew[0]="详情";
				drNew[1]=Melvovex_TalbeTra_Info.Text;
				dt.Rows.Add(drNew);
			}
			Session["PrintInfo"]=dt;
			Session["title"]="报销登记表";
			// Index 0 of PrintList goes to the HTML print page; any other index goes to the Word
			// version.
			if(PrintList.SelectedIndex==0)
				Response.Redirect("../include/PrintInfo.aspx");
			else
				Response.Redirect("../include/PrintInfoWord.aspx");
		}

		private void Button2_Click(object sender, System.EventArgs e)
		{
			Response.Redirect("NeedReimb.aspx");
		}

		/// <summary>
		/// Null becomes an empty string, and each single quote is doubled so the value stays inside
		/// a '...' literal. For example, it's becomes it''s.
		/// </summary>
		private static string SqlQuote(object value)
		{
			return value == null ? "" : value.ToString().Replace("'", "''");
		}

		/// <summary>
		/// Emits a canonical integer or the bare word NULL. For example, "42" and " 42" both give
		/// 42, while "abc", "" or null give NULL. Because of this the result can be appended
		/// unquoted.
		/// </summary>
		private static string SqlId(string value)
		{
			int idValue;
			return int.TryParse(value, out idValue) ? idValue.ToString() : "NULL";
		}

		/// <summary>
		/// Copies the row into the controls. If several rows matched, the last one wins. If none
		/// matched, the controls keep their current values. Any exception is shown in Msg and not
		/// rethrown.
		/// </summary>
		private void ReadData()
		{
			string strSql="";
			string Id=Request.QueryString["id"];
			strSql="select * from  [Melvovex_TalbeTra_NeedReimb] where  Melvovex_TalbeTra_Id="+SqlId(Id);
				
			try
			{
				ADOHelper MyData = new ADOHelper();
				OleDbDataReader Dr = MyData.ExecuteRead(strSql);
				while (Dr.Read())
				{  
					Melvovex_TalbeTra_Id.Text = Dr["Melvovex_TalbeTra_Id"].ToString();
					Melvovex_TalbeTra_Type.Text = Dr["Melvovex_TalbeTra_Type"].ToString();
					Melvovex_TalbeTra_Title.Text = Dr["Melvovex_TalbeTra_Title"].ToString();
					Melvovex_TalbeTra_Author.Text = Dr["Melvovex_TalbeTra_Author"].ToString();	
					Melvovex_TalbeTra_Time.Text = Dr["Melvovex_TalbeTra_Time"].ToString();
					Melvovex_TalbeTra_Department.Text = Dr["Melvovex_TalbeTra_Department"].ToString();
					Melvovex_TalbeTra_OKTime.Text =Dr["Melvovex_TalbeTra_OKTime"].ToString();	
					Melvovex_TalbeTra_OKMan.Text = Dr["Melvovex_TalbeTra_OKMan"].ToString();
					Melvovex_TalbeTra_Info.Text = Dr["Melvovex_TalbeTra_Info"].ToString();				
					// Only an exact "Y" checks the box. A DBNull value becomes "" and so leaves it
					// unchecked.
					if ("Y" == Dr["DeleteFlag"].ToString())
						DeleteFlag.Checked=true;
					else
						DeleteFlag.Checked=false;
					if ("Y" == Dr["Melvovex_TalbeTra_IsPublic"].ToString())
						Melvovex_TalbeTra_IsPublic.Checked=true;
					else
						Melvovex_TalbeTra_IsPublic.Checked=false;
                    if ("Y" == Dr["Melvovex_TalbeTra_IsChecked"].ToString())
                        Melvovex_TalbeTra_IsChecked.Checked = true;
                    else
                        Melvovex_TalbeTra_IsChecked.Checked = false;
				}
				MyData.DisposeD();
				Dr.Close();   //关闭DataReader
			}
			catch(Exception exp)
			{
				Msg.Text=exp.Message.ToString();
			}
		}

		/// <summary>
		/// The parameters share the names of the page's control fields and shadow them here, so
		/// each name inside this method is the plain string that was passed in.
		/// </summary>
		private void AddData(string Melvovex_TalbeTra_Type,string Melvovex_TalbeTra_Title,string Melvovex_TalbeTra_Author,string Melvovex_TalbeTra_Time,string Melvovex_TalbeTra_Info,string Melvovex_TalbeTra_Department,string Melvovex_TalbeTra_OKTime,string Melvovex_TalbeTra_OKMan,string Melvovex_TalbeTra_IsChecked,string Melvovex_TalbeTra_IsPublic,string DeleteFlag)
		{
			ADOHelper MyData = new ADOHelper();
			string strSql;

			strSql="insert into Melvovex_TalbeTra_NeedReimb(Melvovex_TalbeTra_Type,Melvovex_TalbeTra_Title,Melvovex_TalbeTra_Author,Melvovex_TalbeTra_Time,Melvovex_TalbeTra_Info,Melvovex_TalbeTra_Department,Melvovex_TalbeTra_OKTime,Melvovex_TalbeTra_OKMan,Melvovex_TalbeTra_IsChecked,Melvovex_TalbeTra_IsPublic,DeleteFlag) values ('"+SqlQuote(Melvovex_TalbeTra_Type)+"','"+SqlQuote(Melvovex_TalbeTra_Title)+"','"+SqlQuote(Melvovex_TalbeTra_Author)+"','"+SqlQuote(Melvovex_TalbeTra_Time)+"','"+Melvovex_TalbeTra_Info.Replace("'","''")+"','"+SqlQuote(Melvovex_TalbeTra_Department)+"','"+SqlQuote(Melvovex_TalbeTra_OKTime)+"','"+SqlQuote(Melvovex_TalbeTra_OKMan)+"','"+SqlQuote(Melvovex_TalbeTra_IsChecked)+"','"+SqlQuote(Melvovex_TalbeTra_IsPublic)+"','"+SqlQuote(DeleteFlag)+"')";
			
			MyData.ExecuteUpdate(strSql);
			MyData.DisposeD();
			Msg.Text ="已成功添加记录";
		}
		
		private void EditData(int Melvovex_TalbeTra_Id, string Melvovex_TalbeTra_Type,string Melvovex_TalbeTra_Title,string Melvovex_TalbeTra_Author,string Melvovex_TalbeTra_Time,string Melvovex_TalbeTra_Info,string Melvovex_TalbeTra_Department,string Melvovex_TalbeTra_OKTime,string Melvovex_TalbeTra_OKMan,string Melvovex_TalbeTra_IsChecked,string Melvovex_TalbeTra_IsPublic,string DeleteFlag)
		{
			ADOHelper MyData = new ADOHelper();
			string strSql;
			
			// The where clause adds IsChecked<>'Y', so an approved row is never changed even if an
			// edit is posted. A row whose IsChecked is NULL also fails that comparison and is not
			// updated.
			strSql="update Melvovex_TalbeTra_NeedReimb set Melvovex_TalbeTra_Type='"+SqlQuote(Melvovex_TalbeTra_Type)+"',Melvovex_TalbeTra_Title='"+SqlQuote(Melvovex_TalbeTra_Title)+"',Melvovex_TalbeTra_Author='"+SqlQuote(Melvovex_TalbeTra_Author)+"',Melvovex_TalbeTra_Time='"+SqlQuote(Melvovex_TalbeTra_Time)+"',Melvovex_TalbeTra_Department='"+SqlQuote(Melvovex_TalbeTra_Department)+"',Melvovex_TalbeTra_OKMan='"+SqlQuote(Melvovex_TalbeTra_OKMan)+"',Melvovex_TalbeTra_OKTime='"+SqlQuote(Melvovex_TalbeTra_OKTime)+"',Melvovex_TalbeTra_Info='"+Melvovex_TalbeTra_Info.Replace("'","''")+"',Melvovex_TalbeTra_IsChecked='"+SqlQuote(Melvovex_TalbeTra_IsChecked)+"',Melvovex_TalbeTra_IsPublic='"+SqlQuote(Melvovex_TalbeTra_IsPublic)+"',DeleteFlag='"+SqlQuote(DeleteFlag)+"' where Melvovex_TalbeTra_Id="+Melvovex_TalbeTra_Id+" and Melvovex_TalbeTra_IsChecked<>'Y'";

			MyData.ExecuteUpdate(strSql);
			MyData.DisposeD();
			Msg.Text ="已成功修改记录";
		}

		/// <summary>
		/// Both rules are checked in one call, and Validator.ValidateList returns one row per
		/// failure. An empty title or a time that does not parse as a date blocks the save.
		/// </summary>
		private bool ValidateCustom()
		{
			ArrayList mylist = new ArrayList();

			mylist.Add(new ValidateInfo("申请报销事由",Melvovex_TalbeTra_Title.Text, CheckType.IsNotEmpty));
			mylist.Add(new ValidateInfo("发表日期",Melvovex_TalbeTra_Time.Text, CheckType.IsDate));
			
			DataTable dtValidate = Validator.ValidateList(mylist);
			
			if (dtValidate.Rows.Count > 0)
			{
				DGValidate.DataSource =dtValidate.DefaultView;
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

		private void ImageButton1_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			// Sends the raw time text to the picker page, wrapped in single quotes inside the
			// query value.
			Response.Redirect("../include/TimePast.aspx?StrTime='"+Melvovex_TalbeTra_Time.Text+"'");
		}

		private void ImageButton4_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			Response.Redirect("../include/TimePast.aspx?StrTime='"+Melvovex_TalbeTra_OKTime.Text+"'");
		}

		/// <summary>
		/// Adds a note linked to the record through the Id box text, with the fixed type label and
		/// status, and with DeleteFlag 'N' so that BindDbGridNote picks it up. The button is
		/// disabled in add mode, so notes attach only to loaded records.
		/// </summary>
		private void Button6_Click(object sender, System.EventArgs e)
		//留言添加
		{
			ADOHelper MyData = new ADOHelper();
			string strSql;
			
			strSql="insert into Melvovex_TalbeTra_Note(Melvovex_TalbeTra_Name,Melvovex_TalbeTra_Type,Melvovex_TalbeTra_ObjectId,Melvovex_TalbeTra_Employee,Melvovex_TalbeTra_Department,Melvovex_TalbeTra_Time,Melvovex_TalbeTra_Status,DeleteFlag) values ('"+SqlQuote(TextBox1.Text)+"','报销申请','"+SqlQuote(Melvovex_TalbeTra_Id.Text)+"','"+SqlQuote(Session["Name"])+"','"+SqlQuote(Session["Department"])+"','"+DateTime.Now.ToString()+"','留讯','N')";

			MyData.ExecuteUpdate(strSql);
			MyData.DisposeD();
			Msg.Text ="已成功发表留讯！";
			// Rebinds so the new note shows without a reload.
			BindDbGridNote();
		}

		/// <summary>
		/// Filters by DeleteFlag 'N', the fixed type label and the record id as quoted text. In add
		/// mode that id is "", so the grid shows only notes stored with an empty object id.
		/// </summary>
		private void BindDbGridNote()
		{
			//绑定用户留言
			string Sqlselect="select * from Melvovex_TalbeTra_Note where DeleteFlag='N' and Melvovex_TalbeTra_Type='报销申请' and Melvovex_TalbeTra_ObjectId='"+SqlQuote(Melvovex_TalbeTra_Id.Text)+"'";
		
			Sqlselect=Sqlselect+" order by Melvovex_TalbeTra_Time desc";
			//为结果集定义数据集对象
			DataSet MyDataSet = new DataSet();
			//创建ADO.NET的帮助器对象
			ADOHelper MyData = new ADOHelper();
			MyDataSet = MyData.ExecuteGet(Sqlselect);
			MyData.DisposeD();
			//DataGrid控件的数据装帧
			DataGridNote.PageSize=Convert.ToInt32(Session["PageSizeS"].ToString());
			DataGridNote.DataSource = MyDataSet.Tables[0].DefaultView;
			DataGridNote.DataBind();
		}

		private void DataGridNote_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		//用户留言分页
		{
			// A DataGrid page change only takes effect if the data is bound again, so the grid is
			// rebound after the new index is set.
			DataGridNote.CurrentPageIndex = e.NewPageIndex;
			BindDbGridNote();
		}

        /// <summary>
        /// Approves the stored row: IsChecked becomes Y, the approver is the session name and the
        /// approval time is now. Unsaved form edits are ignored, and the controls on this page
        /// still show the old approval fields until the record is reopened.
        /// </summary>
        private void Btcheck_Click(object sender, EventArgs e)
        {
            ADOHelper MyData = new ADOHelper();
            string strSql;
            strSql = "update Melvovex_TalbeTra_NeedReimb set Melvovex_TalbeTra_IsChecked='Y',Melvovex_TalbeTra_OKMan='" + SqlQuote(Session["Name"]) + "',Melvovex_TalbeTra_OKTime='" + DateTime.Now.ToString() + "' where Melvovex_TalbeTra_Id=" + SqlId(Melvovex_TalbeTra_Id.Text) + "";

            MyData.ExecuteUpdate(strSql);
            MyData.DisposeD();
            Msg.Text = "已成功审核记录";
        }
    }
}
