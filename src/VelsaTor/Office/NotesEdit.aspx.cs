/*
 * Edits one notice record. On first load it either fills the form with session values for a new
 * record, or loads an existing record by the query-string id and fills the message and file grids
 * for that id. Access depends on a level returned by Employee.Employee.getint for "c3": below 1
 * the request ends, and below 2 saving and copying are disabled. Submit, copy and message posting
 * build SQL text, with quotes doubled by SqlText, and run it through WebHelp.ADOHelper. Submit and
 * copy then store follow-up links in session and redirect to a shared result page.
 */
namespace VelsaTor.Office
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	public class NotesEdit : System.Web.UI.Page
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
		protected System.Web.UI.WebControls.CheckBox Melvovex_TalbeTra_IsPublic;
		protected System.Web.UI.WebControls.CheckBox DeleteFlag;
		protected System.Web.UI.WebControls.Panel Panel1;
		protected System.Web.UI.WebControls.Button Button5;
		protected System.Web.UI.WebControls.Panel Panel3;
		protected System.Web.UI.WebControls.Button BtSubmit;
		protected System.Web.UI.WebControls.Button BtPrint;
		protected System.Web.UI.WebControls.Button Button2;
		protected System.Web.UI.WebControls.Label Msg;
		protected System.Web.UI.WebControls.Button Btcopy;
		protected System.Web.UI.WebControls.CheckBox Melvovex_TalbeTra_IsChecked;
		protected System.Web.UI.WebControls.TextBox NotifyTime;
		protected FreeTextBoxControls.FreeTextBox Melvovex_TalbeTra_Info;
		protected System.Web.UI.WebControls.DropDownList PrintList;
		protected System.Web.UI.WebControls.Button BtFile;
		protected System.Web.UI.WebControls.Label Label38;
		protected System.Web.UI.WebControls.Label Label4;
		protected System.Web.UI.WebControls.DataGrid DataGridFile;
		protected System.Web.UI.WebControls.DataGrid DataGridNote;
		protected System.Web.UI.WebControls.Button Button6;
		protected System.Web.UI.WebControls.TextBox TextBox1;
		protected System.Web.UI.WebControls.DataGrid DGValidate;
		protected System.Web.UI.WebControls.Label LabelCF;

		/// <summary>
		/// The permission check runs on every request, postbacks included, before anything else.
		/// Response.End stops the page right after the alert script is written.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			if(Employee.Employee.getint("c3",Convert.ToInt32(Session["EmployeeCode"]))<1)
			{
				string ls_temp = "<Script language=javascript>";
				ls_temp += " alert('很抱歉，您没有访问这个页面的权限。');";
				ls_temp += "</script>";
				Response.Write(ls_temp);
				Response.End();
			}
			// A level of exactly 1 renders the page with save and copy disabled. In edit mode the
			// !IsPostBack branch below sets both buttons again from the author comparison.
			if(Employee.Employee.getint("c3",Convert.ToInt32(Session["EmployeeCode"]))<2)
			{
				Btcopy.Enabled=false;
				BtSubmit.Enabled=false;
			}
			if(!IsPostBack)
			{
				// Session["Css"], Session["Name"] and Session["Department"] must be set here,
				// because calling ToString on a missing session value throws.
				Melvovex_TalbeTra_Info.DesignModeCss = Session["Css"].ToString();
				// Any other mode value, including no mode at all, takes the edit branch.
				if(Request.QueryString["mode"]=="add")
				{
					BtSubmit.Text="添加记录";
					Melvovex_TalbeTra_Author.Text=Session["Name"].ToString();
					Melvovex_TalbeTra_Time.Text=System.DateTime.Now.ToString();
					BtPrint.Enabled=false;
					Btcopy.Enabled=false;
					// The default reminder time is thirty minutes after now, e.g. a form opened at
					// 10:00 gets 10:30.
					NotifyTime.Text=System.DateTime.Now.AddMinutes(30).ToString();
					Melvovex_TalbeTra_Department.Text=Session["Department"].ToString();
			        // Messages and uploads are keyed on the record id, which a new record does not
			        // have until it is saved.
			        Button6.Enabled=false;
			        BtFile.Enabled=false;
					LabelCF.Visible=false;
				}
				else
				{
					BtSubmit.Text="修改记录";
					Panel3.Visible=true;
					// ReadData is skipped only for an id that is present but empty. A missing id
					// (null) still calls it, and TryParse then turns it into 0.
					if(Request.QueryString["id"]!="")
						ReadData();
					Btcopy.Enabled=false;
					BtSubmit.Enabled=false;
					// Save and copy are enabled only when the session name exactly equals the
					// author text that ReadData loaded. The comparison is case-sensitive.
					if(Session["Name"].ToString() != this.Melvovex_TalbeTra_Author.Text)
					{
						this.BtSubmit.Enabled=false;
						this.Btcopy.Enabled=false;
					}
					else
					{
						this.BtSubmit.Enabled=true;
						this.Btcopy.Enabled=true;
					}
				}
				// The elapsed-time button shows only when a publish time is present. In add mode
				// the time is always filled, so the button always shows.
				ImageButton1.Visible=Melvovex_TalbeTra_Time.Text!=""?true:false;
				// Both grids filter on the id box, so they must run after ReadData has filled it.
				this.BindDbGridNote();
				this.BindDbGridFile();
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
			this.Button1.Click += new System.EventHandler(this.Button1_Click);
			this.ImageButton1.Click += new System.Web.UI.ImageClickEventHandler(this.ImageButton1_Click);
			this.Melvovex_TalbeTra_IsChecked.CheckedChanged += new System.EventHandler(this.Melvovex_TalbeTra_IsChecked_CheckedChanged);
			this.Button5.Click += new System.EventHandler(this.Button5_Click);
			this.BtSubmit.Click += new System.EventHandler(this.BtSubmit_Click);
			this.Btcopy.Click += new System.EventHandler(this.Btcopy_Click);
			this.BtFile.Click += new System.EventHandler(this.BtFile_Click);
			this.Button2.Click += new System.EventHandler(this.Button2_Click);
			this.BtPrint.Click += new System.EventHandler(this.BtPrint_Click);
			this.Button6.Click += new System.EventHandler(this.Button6_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void Button1_Click(object sender, System.EventArgs e)
		{
			// Each click flips the panel, so two clicks restore it.
			Panel1.Visible=!Panel1.Visible;
		}

		private void Button5_Click(object sender, System.EventArgs e)
		{
			Panel3.Visible=!Panel3.Visible;
		}

		/// <summary>
		/// If validation fails, the method returns before anything is written, and DGValidate lists
		/// the errors. The mode in the query string, not the id box, decides between insert and
		/// update. Checkboxes are stored as "Y"/"N", which is the form ReadData reads back.
		/// </summary>
		private void BtSubmit_Click(object sender, System.EventArgs e)
		{
			//校验录入信息
			if(!this.ValidateCustom())
				return;
			if(Request.QueryString["mode"]=="add")
			{
				AddData(Melvovex_TalbeTra_Title.Text,Melvovex_TalbeTra_Author.Text,Melvovex_TalbeTra_Time.Text,Melvovex_TalbeTra_Info.Text,Melvovex_TalbeTra_Department.Text,NotifyTime.Text,Melvovex_TalbeTra_IsChecked.Checked?"Y":"N",Melvovex_TalbeTra_IsPublic.Checked?"Y":"N",DeleteFlag.Checked?"Y":"N");
			
			    //转入成功提示页面
			    Session["posttype"]="a";
			    // posttype is "a" here, "e" after an edit and "c" after a copy. postnew and
			    // postlist hold the same two links in all three cases.
			    Session["postnew"] = "../Office/NotesEdit.aspx?mode=add"; 
			    Session["postlist"]="../Office/Notes.aspx";
			    Response.Redirect("../include/Isok.aspx");
			}
			else
			{
				// Convert.ToInt32 throws if the id box is empty or not numeric. This happens, for
				// example, when edit mode was opened with an empty id, so ReadData never filled
				// the box.
				EditData(Convert.ToInt32(Melvovex_TalbeTra_Id.Text),Melvovex_TalbeTra_Title.Text,Melvovex_TalbeTra_Author.Text,Melvovex_TalbeTra_Time.Text,Melvovex_TalbeTra_Info.Text,Melvovex_TalbeTra_Department.Text,NotifyTime.Text,Melvovex_TalbeTra_IsChecked.Checked?"Y":"N",Melvovex_TalbeTra_IsPublic.Checked?"Y":"N",DeleteFlag.Checked?"Y":"N");
			
			    //转入成功提示页面
			    Session["posttype"]="e";
			    Session["postnew"] = "../Office/NotesEdit.aspx?mode=add"; 
			    Session["postlist"]="../Office/Notes.aspx";
			    Response.Redirect("../include/Isok.aspx");
			}
		}
		/// <summary>
		/// Only fields with text become rows. A record with no department, for example, gives a
		/// table without that row.
		/// </summary>
		private void BtPrint_Click(object sender, System.EventArgs e)
		{
			DataTable table = new DataTable();           
			table.Columns.Add(new DataColumn("描述", typeof(string)));   
			table.Columns.Add(new DataColumn("对应值", typeof(string)));                   
			//建立行
			DataRow row;

			//写入编号
			if(Melvovex_TalbeTra_Id.Text!="")
			{
				row=table.NewRow();
				row[0]="编号";
				row[1]=Melvovex_TalbeTra_Id.Text;
				table.Rows.Add(row);
			}

			//写入通知简述
			if(Melvovex_TalbeTra_Title.Text!="")
			{
				row=table.NewRow();
				row[0]="通知简述";
				row[1]=Melvovex_TalbeTra_Title.Text;
				table.Rows.Add(row); 
			}
			//写入发表人
			if(Melvovex_TalbeTra_Author.Text!="")
			{
				row=table.NewRow();
				row[0]="发表人";
				row[1]=Melvovex_TalbeTra_Author.Text;
				table.Rows.Add(row); 
			}
			//写入发表日期
			if(Melvovex_TalbeTra_Time.Text!="")
			{
				row=table.NewRow();
				row[0]="发表日期";
				row[1]=Melvovex_TalbeTra_Time.Text;
				table.Rows.Add(row); 
			}
			//写入所在部门
			if(Melvovex_TalbeTra_Department.Text!="")
			{
				row=table.NewRow();
				row[0]="所在部门";
				row[1]=Melvovex_TalbeTra_Department.Text;
				table.Rows.Add(row); 
			}
			//写入通知内容
			if(Melvovex_TalbeTra_Info.Text!="")
			{
				row=table.NewRow();
				row[0]="通知内容";
				row[1]=Melvovex_TalbeTra_Info.Text;
				table.Rows.Add(row); 
			}
			
			//转入打印页面
			Session["PrintInfo"]=table;
			Session["title"]="公告通知";
			if(PrintList.SelectedIndex==0)
				Response.Redirect("../include/PrintInfo.aspx");
			else
				Response.Redirect("../include/PrintInfoWord.aspx");
		}

		private void Button2_Click(object sender, System.EventArgs e)
		{
			Response.Redirect("Notes.aspx");
		}

		private static string SqlText(string value)
		{
			// Null becomes an empty string, and each single quote is doubled so the value fits
			// inside a quoted SQL literal, e.g. O'Neil becomes O''Neil.
			return value==null?"":value.Replace("'","''");
		}

		private void ReadData()//读取数据
		{
			string mySqlStr="";
			string id=Request.QueryString["id"];
			int idValue;
			// If parsing fails, idValue stays 0, so a non-numeric id queries id 0. The number is
			// appended without quotes.
			int.TryParse(id,out idValue);
			mySqlStr="select * from  [Melvovex_TalbeTra_Notes] where  Melvovex_TalbeTra_Id="+idValue;
			try
			{
				//创建数据库对象
				WebHelp.ADOHelper ado=new WebHelp.ADOHelper();
				//使用sql语句查询数据，返回DataReader对象
				System.Data.OleDb.OleDbDataReader dr=ado.ExecuteRead(mySqlStr);
				//循环读取数据
				while(dr.Read())
				{
					//将数据分别显示在各个字段中
					Melvovex_TalbeTra_Id.Text=dr["Melvovex_TalbeTra_Id"].ToString();
					Melvovex_TalbeTra_Title.Text=dr["Melvovex_TalbeTra_Title"].ToString();
					Melvovex_TalbeTra_Author.Text=dr["Melvovex_TalbeTra_Author"].ToString();
					Melvovex_TalbeTra_Time.Text=dr["Melvovex_TalbeTra_Time"].ToString();
					Melvovex_TalbeTra_Department.Text=dr["Melvovex_TalbeTra_Department"].ToString();
					Melvovex_TalbeTra_Info.Text=dr["Melvovex_TalbeTra_Info"].ToString();
					NotifyTime.Text=dr["NotifyTime"].ToString();
					if("Y"==dr["DeleteFlag"].ToString())
						DeleteFlag.Checked=true;
					else
						DeleteFlag.Checked=false;
					if("Y"==dr["Melvovex_TalbeTra_IsPublic"].ToString())
						Melvovex_TalbeTra_IsPublic.Checked=true;
					else
						Melvovex_TalbeTra_IsPublic.Checked=false;
					if("Y"==dr["Melvovex_TalbeTra_IsChecked"].ToString())
						Melvovex_TalbeTra_IsChecked.Checked=true;
					else
						Melvovex_TalbeTra_IsChecked.Checked=false;
					// The caption and NotifyTime enabling match the CheckedChanged handler, so a
					// loaded record looks the same as one toggled by hand.
					if(Melvovex_TalbeTra_IsChecked.Checked==true)
					{
						Melvovex_TalbeTra_IsChecked.Text="提醒大家";
						NotifyTime.Enabled=true;
					}
					else
					{
						Melvovex_TalbeTra_IsChecked.Text="不提醒大家";
						NotifyTime.Enabled=false;
					}
				}
				//释放资源
				ado.DisposeD();
				dr.Close();
			}
			catch(Exception e)
			{
				// Any error, such as a failed connection, is shown in Msg instead of being thrown.
				// The page then renders with whatever fields were set before the error.
				Msg.Text=e.Message.ToString();
			}	
		
		}

		private void AddData(string Melvovex_TalbeTra_Title,string Melvovex_TalbeTra_Author,string Melvovex_TalbeTra_Time,string Melvovex_TalbeTra_Info,string Melvovex_TalbeTra_Department,string NotifyTime,string Melvovex_TalbeTra_IsChecked,string Melvovex_TalbeTra_IsPublic,string DeleteFlag)//添加过程
		{

			WebHelp.ADOHelper ado=new WebHelp.ADOHelper();
			string mySqlStr;
			// Every value goes in as a quoted string literal, including both time texts, so the
			// database parses the date text itself.
			mySqlStr="insert into Melvovex_TalbeTra_Notes(Melvovex_TalbeTra_Title,Melvovex_TalbeTra_Author,Melvovex_TalbeTra_Time,Melvovex_TalbeTra_Info,Melvovex_TalbeTra_Department,NotifyTime,Melvovex_TalbeTra_IsChecked,Melvovex_TalbeTra_IsPublic,DeleteFlag) values ('"+SqlText(Melvovex_TalbeTra_Title)+"','"+SqlText(Melvovex_TalbeTra_Author)+"','"+SqlText(Melvovex_TalbeTra_Time)+"','"+Melvovex_TalbeTra_Info.Replace("'","''")+"','"+SqlText(Melvovex_TalbeTra_Department)+"','"+SqlText(NotifyTime)+"','"+SqlText(Melvovex_TalbeTra_IsChecked)+"','"+SqlText(Melvovex_TalbeTra_IsPublic)+"','"+SqlText(DeleteFlag)+"')";
			ado.ExecuteUpdate(mySqlStr);
			ado.DisposeD();
			// Both callers redirect right after this, so the message is not rendered.
			Msg.Text="已成功添加记录";
		}

		private void EditData(int Melvovex_TalbeTra_Id,string Melvovex_TalbeTra_Title,string Melvovex_TalbeTra_Author,string Melvovex_TalbeTra_Time,string Melvovex_TalbeTra_Info,string Melvovex_TalbeTra_Department,string NotifyTime,string Melvovex_TalbeTra_IsChecked,string Melvovex_TalbeTra_IsPublic,string DeleteFlag)//修改过程
		{
			
			WebHelp.ADOHelper ado=new WebHelp.ADOHelper();
			string mySqlStr;
			// All editable columns are overwritten on the row that matches the numeric id, which
			// is appended unquoted.
			mySqlStr="update Melvovex_TalbeTra_Notes set Melvovex_TalbeTra_Title='"+SqlText(Melvovex_TalbeTra_Title)+"',Melvovex_TalbeTra_Author='"+SqlText(Melvovex_TalbeTra_Author)+"',Melvovex_TalbeTra_Time='"+SqlText(Melvovex_TalbeTra_Time)+"',Melvovex_TalbeTra_Department='"+SqlText(Melvovex_TalbeTra_Department)+"',NotifyTime='"+SqlText(NotifyTime)+"',Melvovex_TalbeTra_Info='"+Melvovex_TalbeTra_Info.Replace("'","''")+"',Melvovex_TalbeTra_IsChecked='"+SqlText(Melvovex_TalbeTra_IsChecked)+"',Melvovex_TalbeTra_IsPublic='"+SqlText(Melvovex_TalbeTra_IsPublic)+"',DeleteFlag='"+SqlText(DeleteFlag)+"' where Melvovex_TalbeTra_Id="+Melvovex_TalbeTra_Id+"";
			ado.ExecuteUpdate(mySqlStr);
			ado.DisposeD();
			Msg.Text="已成功修改记录";
		
		}

		private bool ValidateCustom()
		{
			System.Collections.ArrayList infos=new System.Collections.ArrayList();
			// There are three checks: the title must be non-empty, and both time fields must parse
			// as dates. ValidateList returns one row per failure, and zero rows means the form
			// passes.
			infos.Add(new WebHelp.ValidateInfo("通知简述",Melvovex_TalbeTra_Title.Text,WebHelp.CheckType.IsNotEmpty));
			infos.Add(new WebHelp.ValidateInfo("发表日期",Melvovex_TalbeTra_Time.Text,WebHelp.CheckType.IsDate));
			infos.Add(new WebHelp.ValidateInfo("提醒时间",NotifyTime.Text,WebHelp.CheckType.IsDate));
			DataTable dt=WebHelp.Validator.ValidateList(infos);
			if(dt.Rows.Count>0)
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

		private void ImageButton1_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			// The publish time is sent wrapped in single quotes.
			Response.Redirect("../include/TimePast.aspx?StrTime='"+Melvovex_TalbeTra_Time.Text+"'");
		}

		private void Btcopy_Click(object sender, System.EventArgs e)
		{
			//校验录入信息
			if(!this.ValidateCustom())
				return;
			// A new record is always inserted from the current form values, even in edit mode, and
			// the loaded record stays unchanged.
			AddData(Melvovex_TalbeTra_Title.Text,Melvovex_TalbeTra_Author.Text,Melvovex_TalbeTra_Time.Text,Melvovex_TalbeTra_Info.Text,Melvovex_TalbeTra_Department.Text,NotifyTime.Text,Melvovex_TalbeTra_IsChecked.Checked?"Y":"N",Melvovex_TalbeTra_IsPublic.Checked?"Y":"N",DeleteFlag.Checked?"Y":"N");
			Msg.Text="已成功复制记录";
			//转入成功提示页面
			Session["posttype"]="c";
			Session["postnew"] = "../Office/NotesEdit.aspx?mode=add"; 
			Session["postlist"]="../Office/Notes.aspx";
			Response.Redirect("../include/Isok.aspx");
		}

		private void Melvovex_TalbeTra_IsChecked_CheckedChanged(object sender, System.EventArgs e)
		{
			// This decides whether a reminder time can be entered. The same rule is applied on
			// load in ReadData.
			if(Melvovex_TalbeTra_IsChecked.Checked==true)
			{
				Melvovex_TalbeTra_IsChecked.Text="提醒大家";
				NotifyTime.Enabled=true;
			}
			else
			{
				Melvovex_TalbeTra_IsChecked.Text="不提醒大家";
				NotifyTime.Enabled=false;
			}
		}

		private void BtFile_Click(object sender, System.EventArgs e)
		{
			// The upload page receives the record id, the current URL encoded as the return
			// address, and fixed type and status labels. The type label is the same text the file
			// grid filters on.
			Response.Redirect("../include/fileup.aspx?thisid="+this.Melvovex_TalbeTra_Id.Text+"&url="+Server.UrlEncode(Request.Url.AbsoluteUri)+"&filetype=公告&Status=相关文件");
		}

		private void Button6_Click(object sender, System.EventArgs e)
		{
			WebHelp.ADOHelper ado=new WebHelp.ADOHelper();
			string mySqlStr;
			// The message row is tied to this record by the id text, with type '公告', author and
			// department from session, the current time, a fixed status, and DeleteFlag 'N'. This
			// matches the BindDbGridNote filter, so the new row appears in that grid.
			mySqlStr="insert into Melvovex_TalbeTra_Note(Melvovex_TalbeTra_Name,Melvovex_TalbeTra_Type,Melvovex_TalbeTra_ObjectId,Melvovex_TalbeTra_Employee,Melvovex_TalbeTra_Department,Melvovex_TalbeTra_Time,Melvovex_TalbeTra_Status,DeleteFlag) values ('"+SqlText(this.TextBox1.Text)+"','公告','"+SqlText(this.Melvovex_TalbeTra_Id.Text)+"','"+SqlText(Convert.ToString(this.Session["Name"]))+"','"+SqlText(Convert.ToString(this.Session["Department"]))+"','"+System.DateTime.Now.ToString()+"','留言','N')";
			ado.ExecuteUpdate(mySqlStr);
			ado.DisposeD();
			Msg.Text="已成功发表留言！";
			// The grid is rebound at once so the new message shows on this postback.
			this.BindDbGridNote();
		}
		private void BindDbGridNote()//绑定数据网格
		{
			// Only rows not flagged deleted, of type '公告' and belonging to this record are
			// selected, newest first.
			string mySqlStr="select * from Melvovex_TalbeTra_Note where DeleteFlag='N' and Melvovex_TalbeTra_Type='公告' and Melvovex_TalbeTra_ObjectId='"+SqlText(this.Melvovex_TalbeTra_Id.Text)+"'";
		    mySqlStr+=" order by Melvovex_TalbeTra_Time desc";
			DataSet ds=new DataSet();
			WebHelp.ADOHelper ado=new WebHelp.ADOHelper();
			ds=ado.ExecuteGet(mySqlStr);
			ado.DisposeD();
			// The page size comes from Session["PageSizeS"], which must hold a number, or
			// Convert.ToInt32 throws.
			this.DataGridNote.PageSize=Convert.ToInt32(Session["PageSizeS"].ToString());
			this.DataGridNote.DataSource=ds.Tables[0].DefaultView;
			this.DataGridNote.DataBind();
		}
		private void BindDbGridFile()//绑定数据网格
		{
			// This uses the same filter and ordering as BindDbGridNote, but reads the file-link
			// table instead.
			string mySqlStr="select * from Melvovex_TalbeTra_Url where DeleteFlag='N' and Melvovex_TalbeTra_Type='公告' and Melvovex_TalbeTra_ObjectId='"+SqlText(this.Melvovex_TalbeTra_Id.Text)+"'";
            mySqlStr+=" order by Melvovex_TalbeTra_Time desc";
			DataSet ds=new DataSet();
			WebHelp.ADOHelper ado=new WebHelp.ADOHelper();
			ds=ado.ExecuteGet(mySqlStr);
			ado.DisposeD();
			this.DataGridFile.PageSize=Convert.ToInt32(Session["PageSizeS"].ToString());
			this.DataGridFile.DataSource=ds.Tables[0].DefaultView;
			this.DataGridFile.DataBind();
		}
	}
}
