/*
 * Creates, shows and edits one meeting record, and lets users post memos and see attached files
 * for it. On the first request, "mode=add" sets up a blank form; any other mode calls ReadData,
 * which fills the controls from the row whose id is in the query string if the session may see it.
 * Submit and copy first run ValidateCustom, then AddData or EditData build SQL text from the
 * control values, run it through ADOHelper, log it with Include.LogDo, fill session keys and
 * redirect to Isok.aspx. Memos and files are matched on the text in the id box, so their grids
 * must bind after ReadData has filled it.
 */
using System;
using System.Collections;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using WebHelp;
using VelsaTor.Include;

namespace CydaNex.Office
{
	public class MeetingEdit : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Name;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Chair;
		protected System.Web.UI.WebControls.Label Label3;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_StartTime;
		protected System.Web.UI.WebControls.Label Label5;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_EndTime;
		protected System.Web.UI.WebControls.Label Label4;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_People;
		protected System.Web.UI.WebControls.Label Label7;
		protected System.Web.UI.WebControls.Label Label10;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Department;
		protected System.Web.UI.WebControls.ImageButton ImageButton1;
		protected System.Web.UI.WebControls.Panel Panel1;
		protected System.Web.UI.WebControls.Button Button5;
		protected System.Web.UI.WebControls.Panel Panel3;
		protected System.Web.UI.WebControls.Button BtSubmit;
		protected System.Web.UI.WebControls.Button BtPrint;
		protected System.Web.UI.WebControls.Label Msg;
		protected System.Web.UI.WebControls.ImageButton Imagebutton2;
		protected System.Web.UI.WebControls.CheckBox Melvovex_TalbeTra_IsPublic;
		protected System.Web.UI.WebControls.CheckBox DeleteFlag;
		/// <summary>
		/// Holds the record id that ReadData fills; EditData parses it with Convert.ToInt32, and
		/// the memo, file, upload and print steps use its text to link to this meeting.
		/// </summary>
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Id;
		protected System.Web.UI.WebControls.Button Button2;
		protected System.Web.UI.WebControls.Button Btcopy;
		/// <summary>
		/// When ReadData checks this box, Page_Load disables BtSubmit; Btcopy ignores it and always
		/// writes "N".
		/// </summary>
		protected System.Web.UI.WebControls.CheckBox Locked;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Prior;
		/// <summary>
		/// Index 0 sends BtPrint to PrintInfo.aspx; any other index sends it to PrintInfoWord.aspx.
		/// </summary>
		protected System.Web.UI.WebControls.DropDownList PrintList;
		protected System.Web.UI.WebControls.Label Label38;
		protected System.Web.UI.WebControls.TextBox TextBox1;
		protected System.Web.UI.WebControls.Button Button6;
		protected System.Web.UI.WebControls.DataGrid DataGridNote;
		protected System.Web.UI.WebControls.DataGrid DataGridFile;
		protected System.Web.UI.WebControls.Label Label6;
		protected System.Web.UI.WebControls.DataGrid DGValidate;
		protected System.Web.UI.WebControls.Label LabelCF;
		protected FreeTextBoxControls.FreeTextBox Melvovex_TalbeTra_Info;
		#region Web 窗体设计器生成的代码
        protected System.Web.UI.WebControls.Button BtFile;

		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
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
			this.Imagebutton2.Click += new System.Web.UI.ImageClickEventHandler(this.Imagebutton2_Click);
			this.Button5.Click += new System.EventHandler(this.Button5_Click);
			this.BtSubmit.Click += new System.EventHandler(this.BtSubmit_Click);
			this.Btcopy.Click += new System.EventHandler(this.Btcopy_Click);
			this.BtFile.Click += new System.EventHandler(this.BtFile_Click);
			this.Button2.Click += new System.EventHandler(this.Button2_Click);
			this.BtPrint.Click += new System.EventHandler(this.BtPrint_Click);
			this.Button6.Click += new System.EventHandler(this.Button6_Click);
			this.DataGridNote.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.DataGridNote_PageIndexChanged);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void Page_Load(object sender, System.EventArgs e)
		{
			// Setup runs only on the first request, so values posted back on later requests are
			// not overwritten by defaults or by a fresh read.
			if(!IsPostBack)
			{
				// Session["Css"] must be set; a missing key makes ToString throw.
				Melvovex_TalbeTra_Info.DesignModeCss=Session["Css"].ToString();
				if(Request.QueryString["mode"]=="add")         //添加时的初始化
				{
					BtSubmit.Text="添加会议记录";
					BtPrint.Enabled=false;
                    this.Btcopy.Enabled = false;
					// New records start with the user's own department from the session.
					Melvovex_TalbeTra_Department.Text=Session["Department"].ToString();
					this.Button6.Enabled =false;                  
                    BtFile.Enabled=false;
					LabelCF.Visible=false;
				}
				else         //查看、修改记录时的初始化
				{
					BtSubmit.Text="修改会议记录";
					Panel3.Visible=true;
					// A missing id gives null, which is not "", so ReadData still runs and its
					// TryParse turns it into 0.
					if(Request.QueryString["id"]!="")
					{
						ReadData();
                        // A locked record can still be viewed, printed and copied, but not saved.
                        if (Locked.Checked)
                            BtSubmit.Enabled = false;
                    }
				}
				// Each time button shows only when its field has text, so in add mode both start
				// hidden.
				ImageButton1.Visible=(Melvovex_TalbeTra_StartTime.Text!="");
				Imagebutton2.Visible=(Melvovex_TalbeTra_EndTime.Text!="");
				// Both grids bind after ReadData so they can filter on the id box; in add mode it
				// is empty and they match ObjectId=''.
				BindDbGridNote();
				BindDbGridFile();
			}
		}
		
		#region 自己的代码开始

		//SQL字符串转义
		private static string SqlText(string value)
		{
			// Doubles each single quote so the value can sit inside a quoted SQL literal: it's
			// becomes it''s, and null becomes "".
			return value==null ? "" : value.Replace("'","''");
		}

		//添加修改及校验函数开始
		private void BtSubmit_Click(object sender, System.EventArgs e)
		{
			// On failure ValidateCustom has already shown the errors in DGValidate, so nothing is
			// saved.
			if (ValidateCustom()==false) return;
			if(Request.QueryString["mode"] == "add")
			{
				this.AddData(Melvovex_TalbeTra_Name.Text,Melvovex_TalbeTra_Chair.Text,Melvovex_TalbeTra_StartTime.Text,Melvovex_TalbeTra_EndTime.Text,Melvovex_TalbeTra_People.Text,Melvovex_TalbeTra_Prior.Text,Melvovex_TalbeTra_Department.Text,Melvovex_TalbeTra_Info.Text,(Melvovex_TalbeTra_IsPublic.Checked ?"Y":"N"),(Locked.Checked ?"Y":"N"),(DeleteFlag.Checked ?"Y":"N"));
				// These keys are left in the session for Isok.aspx; posttype marks the action ("a"
				// add, "e" edit, "c" copy), and the other two hold the new-record and list pages.
				Session["posttype"]= "a";
				Session["postnew"]="../Office/MeetingEdit.aspx?mode=add";
				Session["postlist"]= "../Office/Meeting.aspx";
				Response.Redirect("../include/Isok.aspx");
			}
			else
			{
				// Convert.ToInt32 throws if the id box is empty or not numeric.
				this.EditData(Convert.ToInt32(Melvovex_TalbeTra_Id.Text),Melvovex_TalbeTra_Name.Text,Melvovex_TalbeTra_Chair.Text,Melvovex_TalbeTra_StartTime.Text,Melvovex_TalbeTra_EndTime.Text,Melvovex_TalbeTra_People.Text,Melvovex_TalbeTra_Prior.Text,Melvovex_TalbeTra_Department.Text,Melvovex_TalbeTra_Info.Text,(Melvovex_TalbeTra_IsPublic.Checked ?"Y":"N"),(Locked.Checked ?"Y":"N"),(DeleteFlag.Checked ?"Y":"N"));
				Session["posttype"]= "e";
				Session["postnew"]="../Office/MeetingEdit.aspx?mode=add";
				Session["postlist"]= "../Office/Meeting.aspx";
				Response.Redirect("../include/Isok.aspx");
			}
		}
		//隐藏部分函数
		private void Button5_Click(object sender, System.EventArgs e)
		{
			Panel3.Visible = !Panel3.Visible ;
		}
		private void Button1_Click(object sender, System.EventArgs e)
		{
			Panel1.Visible = !Panel1.Visible ;		
		}
		//读取数据函数
		private void ReadData()
		{
			string sql="";
			string id=Request.QueryString["id"];
			int idValue;
			int.TryParse(id, out idValue);
			sql="select * from  [Melvovex_TalbeTra_Meeting] where  Melvovex_TalbeTra_Id="+idValue;
			try
			{
				ADOHelper objado=new ADOHelper();
				System.Data.OleDb.OleDbDataReader obdr=objado.ExecuteRead(sql);
				// Controls are filled from each row read; a row that fails the visibility test
				// ends the loop, leaving the fields as they were, blank on a first load.
				while(obdr.Read())
				{
					//非公开的会议只有本部门和系统管理员可以查看
					if("Y"!=obdr["Melvovex_TalbeTra_IsPublic"].ToString() && obdr["Melvovex_TalbeTra_Department"].ToString()!=Session["Department"].ToString() && !WebHelp.Stringhelp.IsIn(Session["RightCode"].ToString(),"系统管理员"))
						break;
					Melvovex_TalbeTra_Id.Text=obdr["Melvovex_TalbeTra_Id"].ToString();
					Melvovex_TalbeTra_Name.Text=obdr["Melvovex_TalbeTra_Name"].ToString();
					Melvovex_TalbeTra_Chair.Text=obdr["Melvovex_TalbeTra_Chair"].ToString();
					Melvovex_TalbeTra_StartTime.Text=obdr["Melvovex_TalbeTra_StartTime"].ToString();
					Melvovex_TalbeTra_EndTime.Text=obdr["Melvovex_TalbeTra_EndTime"].ToString();
					Melvovex_TalbeTra_People.Text=obdr["Melvovex_TalbeTra_People"].ToString();
					Melvovex_TalbeTra_Prior.Text=obdr["Melvovex_TalbeTra_Prior"].ToString();
					Melvovex_TalbeTra_Department.Text=obdr["Melvovex_TalbeTra_Department"].ToString();
					Melvovex_TalbeTra_Info.Text=obdr["Melvovex_TalbeTra_Info"].ToString();
					// Flags are stored as "Y" or "N"; any value other than "Y", including null,
					// leaves the box unchecked.
					if("Y"== obdr["DeleteFlag"].ToString())
						DeleteFlag.Checked =true;
					else
						DeleteFlag.Checked=false;
					if("Y"== obdr["Melvovex_TalbeTra_IsPublic"].ToString())
						Melvovex_TalbeTra_IsPublic.Checked =true;
					else
						Melvovex_TalbeTra_IsPublic.Checked=false;
                    if ("Y" == obdr["Locked"].ToString())
                        Locked.Checked = true;
                    else
                        Locked.Checked = false;
				}
				objado.DisposeD();
				obdr.Close();
			}
			catch(Exception ee)
			{
				// Any failure in the query or the reads is shown in Msg and does not stop the
				// page.
				Msg.Text = ee.Message.ToString(); 
			}
		}

		//添加按钮调用的方法
		private void AddData(string Melvovex_TalbeTra_Name,string Melvovex_TalbeTra_Chair,string Melvovex_TalbeTra_StartTime,string Melvovex_TalbeTra_EndTime,string Melvovex_TalbeTra_People,string Melvovex_TalbeTra_Prior,string Melvovex_TalbeTra_Department,string Melvovex_TalbeTra_Info,string Melvovex_TalbeTra_IsPublic,string Locked,string DeleteFlag)
		{   
			ADOHelper objado=new ADOHelper();
			// One insert carries every field as a quoted literal; the three flag arguments are "Y"
			// or "N" as built by the callers.
			string strSql="insert into Melvovex_TalbeTra_Meeting(Melvovex_TalbeTra_Name,Melvovex_TalbeTra_Chair,Melvovex_TalbeTra_StartTime,Melvovex_TalbeTra_EndTime,Melvovex_TalbeTra_People,Melvovex_TalbeTra_Prior,Melvovex_TalbeTra_Department,Melvovex_TalbeTra_Info,Melvovex_TalbeTra_IsPublic,Locked,DeleteFlag) values ('"+SqlText(Melvovex_TalbeTra_Name)+"','"+SqlText(Melvovex_TalbeTra_Chair)+"','"+SqlText(Melvovex_TalbeTra_StartTime)+"','"+SqlText(Melvovex_TalbeTra_EndTime)+"','"+SqlText(Melvovex_TalbeTra_People)+"','"+SqlText(Melvovex_TalbeTra_Prior)+"','"+SqlText(Melvovex_TalbeTra_Department)+"','"+Melvovex_TalbeTra_Info.Replace("'","''")+"','"+Melvovex_TalbeTra_IsPublic+"','"+Locked+"','"+DeleteFlag+"')";
			objado.ExecuteUpdate(strSql);
			// The log entry records user, action and department, with each single quote in the SQL
			// replaced by "=".
			Include.LogDo(Session["Name"].ToString(),"添加", Session["Department"].ToString(),strSql.Replace("'","="));
			objado.DisposeD();
			Msg.Text = "已成功添加记录";
		}
		//修改按钮调用的方法
		private void EditData( int Melvovex_TalbeTra_Id,string Melvovex_TalbeTra_Name,string Melvovex_TalbeTra_Chair,string Melvovex_TalbeTra_StartTime,string Melvovex_TalbeTra_EndTime,string Melvovex_TalbeTra_People,string Melvovex_TalbeTra_Prior,string Melvovex_TalbeTra_Department,string Melvovex_TalbeTra_Info,string Melvovex_TalbeTra_IsPublic,string Locked,string DeleteFlag)
		{
			ADOHelper objado=new ADOHelper();
			// Updates every column of the row matching the numeric id, so unchanged fields are
			// written back as they are.
			string strSql="update Melvovex_TalbeTra_Meeting set Melvovex_TalbeTra_Name='"+SqlText(Melvovex_TalbeTra_Name)+"',Melvovex_TalbeTra_Chair='"+SqlText(Melvovex_TalbeTra_Chair)+"',Melvovex_TalbeTra_StartTime='"+SqlText(Melvovex_TalbeTra_StartTime)+"',Melvovex_TalbeTra_EndTime='"+SqlText(Melvovex_TalbeTra_EndTime)+"',Melvovex_TalbeTra_People='"+SqlText(Melvovex_TalbeTra_People)+"',Melvovex_TalbeTra_Prior='"+SqlText(Melvovex_TalbeTra_Prior)+"',Melvovex_TalbeTra_Department='"+SqlText(Melvovex_TalbeTra_Department)+"',Melvovex_TalbeTra_Info='"+Melvovex_TalbeTra_Info.Replace("'","''")+"',"+"Melvovex_TalbeTra_IsPublic='"+Melvovex_TalbeTra_IsPublic+"',Locked='"+Locked+"',DeleteFlag='"+DeleteFlag+"' where Melvovex_TalbeTra_Id="+Melvovex_TalbeTra_Id+"";
			objado.ExecuteUpdate(strSql);
			Include.LogDo(Session["Name"].ToString(),"修改", Session["Department"].ToString(),strSql.Replace("'","="));
			objado.DisposeD();
			Msg.Text = "已成功修改记录";
		}

		//校验函数
		private bool ValidateCustom()
		{
			System.Collections.ArrayList AlCheck= new ArrayList();
			// Subject must not be empty, and start and end time must pass Validator's date check.
			AlCheck.Add(new ValidateInfo("会议主题",Melvovex_TalbeTra_Name.Text,CheckType.IsNotEmpty));
			AlCheck.Add(new ValidateInfo("会议开始时间",Melvovex_TalbeTra_StartTime.Text,CheckType.IsDate));
			AlCheck.Add(new ValidateInfo("会议结束时间",Melvovex_TalbeTra_EndTime.Text,CheckType.IsDate));
			DataTable errTables= Validator.ValidateList(AlCheck);
			// Each row of errTables is one failed check; any row at all blocks the save.
			if(errTables.Rows.Count>0)
			{
				DGValidate.DataSource=errTables.DefaultView;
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
		//添加修改函数结束

		//打印的函数
		private void BtPrint_Click(object sender, System.EventArgs e)
		{
			// The print table has one row per field as label and value, and skips empty fields.
			DataTable dt=new DataTable();
			dt.Columns.Add(new DataColumn("描述",typeof(string)));
			dt.Columns.Add(new DataColumn("对应值",typeof(string)));
			DataRow row;
			if(Melvovex_TalbeTra_Id.Text!="")
			{
				row=dt.NewRow();
				row["描述"]="编号";
				row["对应值"]=Melvovex_TalbeTra_Id.Text;
				dt.Rows.Add(row);
			}
			if(Melvovex_TalbeTra_Name.Text!="")
			{
				row=dt.NewRow();
				row["描述"]="会议主题";
				row["对应值"]=Melvovex_TalbeTra_Name.Text;
				dt.Rows.Add(row);
			}
			if(Melvovex_TalbeTra_Chair.Text!="")
			{
				row=dt.NewRow();
				row["描述"]="会议主持";
				row["对应值"]=Melvovex_TalbeTra_Chair.Text;
				dt.Rows.Add(row);
			}
			if(Melvovex_TalbeTra_StartTime.Text!="")
			{
				row=dt.NewRow();
				row["描述"]="会议开始时间";
				row["对应值"]=Melvovex_TalbeTra_StartTime.Text;
				dt.Rows.Add(row);
			}
			if(Melvovex_TalbeTra_EndTime.Text!="")
			{
				row=dt.NewRow();
				row["描述"]="会议结束时间";
				row["对应值"]=Melvovex_TalbeTra_EndTime.Text;
				dt.Rows.Add(row);
			}
			if(Melvovex_TalbeTra_People.Text!="")
			{
				row=dt.NewRow();
				row["描述"]="与会人员";
				row["对应值"]=Melvovex_TalbeTra_People.Text;
				dt.Rows.Add(row);
			}
			// Priority is always added, even when empty.
			row=dt.NewRow();
			row["描述"]="重要性";
			row["对应值"]=Melvovex_TalbeTra_Prior.Text;
			dt.Rows.Add(row);
			if(Melvovex_TalbeTra_Department.Text!="")
			{
				row=dt.NewRow();
				row["描述"]="所在部门";
				row["对应值"]=Melvovex_TalbeTra_Department.Text;
				dt.Rows.Add(row);
			}
			if(Melvovex_TalbeTra_Info.Text!="")
			{
				row=dt.NewRow();
				row["描述"]="会议内容";
				row["对应值"]=Melvovex_TalbeTra_Info.Text;
				dt.Rows.Add(row);
			}
			// The print pages read the table and title from the session after the redirect.
			Session["PrintInfo"]=dt;
			Session["title"]="会议记录";
			if(PrintList.SelectedIndex == 0)
				Response.Redirect("../include/PrintInfo.aspx");
			else
				Response.Redirect("../include/PrintInfoWord.aspx");
		}
		private void ImageButton1_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			// The start time goes into the query string wrapped in single quotes.
			Response.Redirect("../include/TimePast.aspx?StrTime='"+Melvovex_TalbeTra_StartTime.Text+"'");		
		}

		private void Imagebutton2_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			Response.Redirect("../include/TimePast.aspx?StrTime='"+Melvovex_TalbeTra_EndTime.Text+"'");
		}

		private void Button2_Click(object sender, System.EventArgs e)
		{
			Response.Redirect("Meeting.aspx");		
		}

        private void Btcopy_Click(object sender, System.EventArgs e)
        {
            if (ValidateCustom() == false) return;
            // Copying inserts the current form values as a new row with Locked forced to "N",
            // whatever the checkbox shows.
            this.AddData(Melvovex_TalbeTra_Name.Text, Melvovex_TalbeTra_Chair.Text, Melvovex_TalbeTra_StartTime.Text, Melvovex_TalbeTra_EndTime.Text, Melvovex_TalbeTra_People.Text, Melvovex_TalbeTra_Prior.Text, Melvovex_TalbeTra_Department.Text, Melvovex_TalbeTra_Info.Text, (Melvovex_TalbeTra_IsPublic.Checked ? "Y" : "N"), "N", (DeleteFlag.Checked ? "Y" : "N"));
            Msg.Text = "已成功复制记录";
            Session["posttype"] = "c";
            Session["postnew"] = "../Office/MeetingEdit.aspx?mode=add";
            Session["postlist"] = "../Office/Meeting.aspx";
            Response.Redirect("../include/Isok.aspx");
        }

		private void Button6_Click(object sender, System.EventArgs e)
		{
			ADOHelper objado=new ADOHelper();
			// The memo row links to this meeting by type '会议' and ObjectId set to the id text,
			// with the current user, department and the server's current time.
			string strSql="insert into Melvovex_TalbeTra_Note(Melvovex_TalbeTra_Name,Melvovex_TalbeTra_Type,Melvovex_TalbeTra_ObjectId,Melvovex_TalbeTra_Employee,Melvovex_TalbeTra_Department,Melvovex_TalbeTra_Time,Melvovex_TalbeTra_Status,DeleteFlag) values ('"+SqlText(TextBox1.Text)+"','会议','"+SqlText(Melvovex_TalbeTra_Id.Text)+"','"+Session["Name"]+"','"+Session["Department"]+"','"+DateTime.Now+"','备忘','N')";
			objado.ExecuteUpdate(strSql);
			objado.DisposeD();
			Msg.Text="已成功发表备忘！";
			// Rebinding shows the new memo at the top, since the grid sorts by time, newest first.
			this.BindDbGridNote();
		}
		private void BindDbGridNote()
		{
			string sql="select * from Melvovex_TalbeTra_Note where DeleteFlag='N' and Melvovex_TalbeTra_Type='会议' and Melvovex_TalbeTra_ObjectId='"+SqlText(Melvovex_TalbeTra_Id.Text)+"'";
			sql=sql+" order by Melvovex_TalbeTra_Time desc";
			DataSet ds=new DataSet();
			ADOHelper objado=new ADOHelper();
			ds=objado.ExecuteGet(sql);
			objado.DisposeD();
			// Session["PageSizeS"] must hold an integer string, or Convert.ToInt32 throws.
			DataGridNote.PageSize=Convert.ToInt32(Session["PageSizeS"].ToString());
			DataGridNote.DataSource=ds.Tables[0].DefaultView;
			DataGridNote.DataBind();
		}
		private void DataGridNote_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
			// A DataGrid does not change page on its own; setting the index and rebinding shows
			// the new page.
			DataGridNote.CurrentPageIndex =e.NewPageIndex;
			this.BindDbGridNote();
		}	
	
		#endregion		

        private void BtFile_Click(object sender, System.EventArgs e)
        {
            // The current URL is encoded so its own query string passes as one parameter; the id,
            // type '会议' and status '相关文件' tag the upload.
            Response.Redirect("../include/fileup.aspx?thisid=" + Melvovex_TalbeTra_Id.Text + "&url=" + Server.UrlEncode(Request.Url.AbsoluteUri) + "&filetype=会议&Status=相关文件");
        }

        private void BindDbGridFile()
        {
            // Attached files are matched to this meeting by type and id text like the memos, and
            // listed newest first.
            string sql = "select * from Melvovex_TalbeTra_Url where DeleteFlag='N' and Melvovex_TalbeTra_Type='会议' and Melvovex_TalbeTra_ObjectId='" + SqlText(Melvovex_TalbeTra_Id.Text) + "'";
            sql = sql + " order by Melvovex_TalbeTra_Time desc";
            DataSet ds=new DataSet();
            ADOHelper objado=new ADOHelper();
            ds=objado.ExecuteGet (sql);
            objado.DisposeD();
            DataGridFile.PageSize=Convert.ToInt32(Session["PageSizeS"].ToString());
            DataGridFile.DataSource=ds.Tables[0].DefaultView;
            DataGridFile.DataBind ();
        }
	}

}
