/*
 * Serves a page for creating, editing and copying one project record and for attaching notes and
 * files to it. Page_Load checks the session employee's "a7" permission level. On first load it
 * either prepares blank controls for a new project or fills them from the database by the ID or
 * StrName query parameter, then binds the note and file grids, both keyed on ProjectId.Text. Save
 * and copy run ValidateCustom, replace empty dates with 1900-1-1 and write through AddProject or
 * EditProject, which build SQL text from SqlText and SqlNumber. After a write the page stores an
 * action code and follow-up URLs in session and redirects to a confirmation page.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using WebHelp;

namespace VelsaTor.Crm
{
	public class ProjectEdit : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.TextBox ProjectId;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.TextBox Wsdn_TalbeTra_Project;
		protected System.Web.UI.WebControls.Label Label3;
		protected System.Web.UI.WebControls.Label Label4;
		protected System.Web.UI.WebControls.Label Label5;
		protected System.Web.UI.WebControls.Label Label6;
		protected System.Web.UI.WebControls.TextBox SumCount;
		protected System.Web.UI.WebControls.Label Label7;
		protected System.Web.UI.WebControls.TextBox StartTime;
		protected System.Web.UI.WebControls.Label Label8;
		protected System.Web.UI.WebControls.TextBox EndTime;
		/// <summary>
		/// Mirrors the DeleteFlag column: checked is saved as "Y" and unchecked as "N", and only
		/// "Y" read back checks it.
		/// </summary>
		protected System.Web.UI.WebControls.CheckBox DeleteFlag;
		protected System.Web.UI.WebControls.Panel Panel1;
		protected System.Web.UI.WebControls.Button Button2;
		protected System.Web.UI.WebControls.TextBox Info;
		protected System.Web.UI.WebControls.Panel Panel2;
		protected System.Web.UI.WebControls.Button Back;
		/// <summary>
		/// Shows status and error text, and BtEdit_Click also reads it to tell whether EditProject
		/// succeeded.
		/// </summary>
		protected System.Web.UI.WebControls.Label Msg;
		protected System.Web.UI.WebControls.Button Button3;
		protected System.Web.UI.WebControls.Button Btcopy;
		protected System.Web.UI.WebControls.ImageButton ImageButton1;
		protected System.Web.UI.WebControls.ImageButton Imagebutton2;
		protected System.Web.UI.WebControls.TextBox Wsdn_TalbeTra_Client;
		protected System.Web.UI.WebControls.TextBox Wsdn_TalbeTra_Order;
		protected System.Web.UI.WebControls.TextBox Wsdn_TalbeTra_Employee;
		protected System.Web.UI.WebControls.TextBox ProjectName;
		protected System.Web.UI.WebControls.Button BtEdit;
		protected System.Web.UI.WebControls.Label Label38;
		protected System.Web.UI.WebControls.TextBox TextBox1;
		protected System.Web.UI.WebControls.Button Button6;
		protected System.Web.UI.WebControls.DataGrid DataGridNote;
		protected System.Web.UI.WebControls.DataGrid DataGridFile;
		protected System.Web.UI.WebControls.Button BtFile;
		protected System.Web.UI.WebControls.DataGrid DGValidate;
		protected System.Web.UI.WebControls.Label LabelCF;
		/// <summary>
		/// Chooses the print target in Button3_Click: index 0 goes to PrintInfo.aspx and any other
		/// index goes to PrintInfoWord.aspx.
		/// </summary>
		protected System.Web.UI.WebControls.DropDownList PrintList;
		/// <summary>
		/// Holds the value written to and read from the add_x column; new projects start at "0",
		/// and SqlNumber turns any non-integer text into 0 when saving.
		/// </summary>
		protected System.Web.UI.WebControls.TextBox Wsdn_TalbeTra_Clientid;
		protected System.Web.UI.WebControls.Label Label1;

		private void Page_Load(object sender, System.EventArgs e)
		{
			// A level below 1 writes an alert script and ends the response, so nothing below runs
			// for that request, postbacks included.
			if(Employee.Employee.getint("a7",Convert.ToInt32(Session["EmployeeCode"]))<1)
				{
					string err="<Script language=javascript>"; 
					err+=" alert('很抱歉，您没有访问这个页面的权限。');";  
					err+="</script>";
					Response.Write(err);
					Response.End();
				}

			if (!IsPostBack)
			{
				string type=Request.QueryString["type"];
				string uid=Request.QueryString["ID"];
				// A new project has no row yet, so every button that needs an existing ProjectId
				// (copy, print, note, file) is disabled.
				if(type=="new")
				{
					BtEdit.Text="新增项目";
					SumCount.Text="0";
					ProjectId.ReadOnly=true;
					Btcopy.Enabled=false;
					Button3.Enabled=false;
					Button6.Enabled=false;
					BtFile.Enabled=false;
					LabelCF.Visible=false;
					Wsdn_TalbeTra_Clientid.Text="0";
				}
				else
				{
					BtEdit.Text="确定修改";
					FillControls();
					ProjectId.ReadOnly=true;
				}
				// Computed after FillControls, so for an existing project each date button shows
				// only when that date came back non-empty.
				ImageButton1.Visible=StartTime.Text!="";
				Imagebutton2.Visible=EndTime.Text!="";
				BindDbGridNote();
				BindDbGridFile();
				
				if(Employee.Employee.getint("a7",Convert.ToInt32(Session["EmployeeCode"]))<1)
				{
					string err="<Script language=javascript>"; 
					err+=" alert('很抱歉，您没有访问这个页面的权限。');";  
					err+="</script>";
					Response.Write(err);
					Response.End();
				}
				// Levels 2 and 3 keep the defaults. Below 2 the page is read-only because save and
				// copy are hidden. Above 3 the delete flag becomes editable and save and copy are
				// forced visible again.
				if(Employee.Employee.getint("a7",Convert.ToInt32(Session["EmployeeCode"]))<2)
				{
					Btcopy.Visible=false;
					BtEdit.Visible=false;
					Button6.Enabled=false;
				}
				if(Employee.Employee.getint("a7",Convert.ToInt32(Session["EmployeeCode"]))>3)
				{
					DeleteFlag.Enabled=true;
					Btcopy.Visible=true;
					BtEdit.Visible=true;
				}

				
			}
		
		}

		#region Web 窗体设计器生成的代码
		/// <summary>
		/// InitializeComponent attaches every handler, including Page_Load, before base.OnInit
		/// runs. Without it the page would load but no button or grid event would fire.
		/// </summary>
		override protected void OnInit(EventArgs e)
		{
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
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
			this.Button2.Click += new System.EventHandler(this.Button2_Click);
			this.BtEdit.Click += new System.EventHandler(this.BtEdit_Click);
			this.Btcopy.Click += new System.EventHandler(this.Btcopy_Click);
			this.BtFile.Click += new System.EventHandler(this.BtFile_Click);
			this.Back.Click += new System.EventHandler(this.Back_Click);
			this.Button3.Click += new System.EventHandler(this.Button3_Click);
			this.Button6.Click += new System.EventHandler(this.Button6_Click);
			this.DataGridNote.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.DataGridNote_PageIndexChanged);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void Button1_Click(object sender, System.EventArgs e)
		{
			Panel1.Visible=!Panel1.Visible;
		}

		private void Button2_Click(object sender, System.EventArgs e)
		{
			Panel2.Visible=!Panel2.Visible;
		}

		/// <summary>
		/// Doubles each single quote so the value stays inside its quoted SQL literal, and maps
		/// null to an empty string; for example "O'Neil" becomes "O''Neil".
		/// </summary>
		private static string SqlText(string value)
		{
			return value==null ? "" : value.Replace("'","''");
		}

		/// <summary>
		/// Emits only the canonical form of a parsed 64-bit integer and falls back to "0". For
		/// example "007" gives "7", while "12a" or an out-of-range value gives "0".
		/// </summary>
		private static string SqlNumber(string value)
		{
			long number;
			return long.TryParse(value,out number) ? number.ToString() : "0";
		}

		/// <summary>
		/// Inserts without a ProjectId column, so the new row's identifier is not known to this
		/// page afterwards. SumCount is concatenated as a double via its ToString.
		/// </summary>
		private void AddProject(string Wsdn_TalbeTra_Project,string Wsdn_TalbeTra_Client,string Wsdn_TalbeTra_Clientid,string Wsdn_TalbeTra_Employee,string Wsdn_TalbeTra_Order,double SumCount,string StartTime,string EndTime,string DeleteFlag,string Info)
		{
			string strSQL="";
			strSQL="Insert into [Melvovex_TalbeTra_Project] (Melvovex_TalbeTra_Project,Melvovex_TalbeTra_Client,add_x,Melvovex_TalbeTra_Employee,Melvovex_TalbeTra_Order,SumCount,StartTime,EndTime,DeleteFlag,Info) VALUES ('"+SqlText(Wsdn_TalbeTra_Project)+"','"+SqlText(Wsdn_TalbeTra_Client)+"',"+SqlNumber(Wsdn_TalbeTra_Clientid)+",'"+SqlText(Wsdn_TalbeTra_Employee)+"','"+SqlText(Wsdn_TalbeTra_Order)+"',"+SumCount+",'"+SqlText(StartTime)+"','"+SqlText(EndTime)+"','"+SqlText(DeleteFlag)+"','"+SqlText(Info)+"')";
			Trace.Write("sql",strSQL);
			ADOHelper myDB = new ADOHelper();
			myDB.ExecuteUpdate(strSQL);
		}
		/// <summary>
		/// Success sets Msg to the success text followed by ProjectId, and any exception puts its
		/// message in Msg instead. BtEdit_Click compares Msg against that exact success string to
		/// decide whether to redirect.
		/// </summary>
		private void EditProject(string ProjectId,string Wsdn_TalbeTra_Project,string Wsdn_TalbeTra_Client,string Wsdn_TalbeTra_Clientid,string Wsdn_TalbeTra_Employee,string Wsdn_TalbeTra_Order,double SumCount,string StartTime,string EndTime,string DeleteFlag,string Info)
		{
			string strSQL="";
			strSQL="update [Melvovex_TalbeTra_Project] set Melvovex_TalbeTra_Project='"+SqlText(Wsdn_TalbeTra_Project)+"',Melvovex_TalbeTra_Client='"+SqlText(Wsdn_TalbeTra_Client)+"',add_x="+SqlNumber(Wsdn_TalbeTra_Clientid)+",Melvovex_TalbeTra_Employee='"+SqlText(Wsdn_TalbeTra_Employee)+"',Melvovex_TalbeTra_Order='"+SqlText(Wsdn_TalbeTra_Order)+"',SumCount="+SumCount+",StartTime='"+SqlText(StartTime)+"',EndTime='"+SqlText(EndTime)+"',DeleteFlag='"+SqlText(DeleteFlag)+"',Info='"+SqlText(Info)+"'  where ProjectId='"+SqlText(ProjectId)+"'";
			Trace.Write("sql",strSQL);
			try
			{
				ADOHelper myDB = new ADOHelper();
				myDB.ExecuteUpdate(strSQL);
				Msg.Text="已成功修改"+ProjectId;
			}
			catch(Exception err)
			{
				Msg.Text=err.Message.ToString();
			}
		}
		private bool ValidateCustom()
		{
			System.Collections.ArrayList valiList=new System.Collections.ArrayList();
			valiList.Add(new ValidateInfo("项目名称",Wsdn_TalbeTra_Project.Text,CheckType.IsNotEmpty));
			valiList.Add(new ValidateInfo("项目开始日期",StartTime.Text,CheckType.IsDate));
			valiList.Add(new ValidateInfo("项目结束日期",EndTime.Text,CheckType.IsDate));
			valiList.Add(new ValidateInfo("项目估计总账",SumCount.Text,CheckType.IsNotEmpty));
			valiList.Add(new ValidateInfo("项目估计总账",SumCount.Text,CheckType.IsInt));
			System.Data.DataTable dt=Validator.ValidateList(valiList);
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
		private void FillControls()
		{
			string strSQL="";
			string uid=Request.QueryString["ID"];
			string StrName=Request.QueryString["StrName"];
			// If both parameters are present, the StrName query on the next line replaces this
			// one. If neither is present, the query text stays empty.
			if(uid!=null) strSQL="select * from  [Melvovex_TalbeTra_Project] where  ProjectId="+SqlNumber(uid);
			if(StrName!=null) strSQL="select top 1 * from  [Melvovex_TalbeTra_Project] where  Melvovex_TalbeTra_Project='"+SqlText(StrName)+"'";
				try
				{
					ADOHelper myDB = new ADOHelper();
					System.Data.OleDb.OleDbDataReader dr=myDB.ExecuteRead(strSQL);
					// Each row overwrites the controls, so with several matches the last row read
					// wins.
					while (dr.Read())
					{
						ProjectId.Text=dr["ProjectId"].ToString();
						Wsdn_TalbeTra_Project.Text=dr["Melvovex_TalbeTra_Project"].ToString();
						Wsdn_TalbeTra_Client.Text=dr["Melvovex_TalbeTra_Client"].ToString();
						Wsdn_TalbeTra_Clientid.Text=dr["add_x"].ToString();
						Wsdn_TalbeTra_Employee.Text=dr["Melvovex_TalbeTra_Employee"].ToString();
						Wsdn_TalbeTra_Order.Text=dr["Melvovex_TalbeTra_Order"].ToString();
						SumCount.Text=dr["SumCount"].ToString();
						StartTime.Text=dr["StartTime"].ToString();
						EndTime.Text=dr["EndTime"].ToString();
						Info.Text=dr["info"].ToString();
						if("Y"==dr["DeleteFlag"].ToString())
							DeleteFlag.Checked=true;
						else
							DeleteFlag.Checked=false;
					}
					dr.Close();
					myDB.DisposeD();
				}
				catch(Exception myerr)
				{
					// Any failure in reading is shown in Msg rather than propagated, and the
					// controls keep whatever values they had.
					Msg.Text=myerr.Message.ToString();
				}

		}

		private void ImageButton1_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			Response.Redirect("../include/TimePast.aspx?StrTime='"+StartTime.Text+"'");
		}

		private void Imagebutton2_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			Response.Redirect("../include/TimePast.aspx?StrTime='"+EndTime.Text+"'");
		}

		private void Back_Click(object sender, System.EventArgs e)
		{
			Response.Redirect("Project.aspx");
		}

		/// <summary>
		/// Builds a two-column table holding only the fields that are non-empty, in a fixed order,
		/// then hands it and a title to the print page through session.
		/// </summary>
		private void Button3_Click(object sender, System.EventArgs e)

		{
			System.Data.DataTable dt=new System.Data.DataTable();
			dt.Columns.Add(new DataColumn("描述",typeof(string)));
			dt.Columns.Add(new DataColumn("对应值",typeof(string)));
			DataRow dr;
			if(ProjectId.Text!="")
			{
				dr=dt.NewRow();
				dr[0]="项目编号";
				dr[1]=ProjectId.Text;
				dt.Rows.Add(dr);
			}
			if(Wsdn_TalbeTra_Project.Text!="")
			{
				dr=dt.NewRow();
				dr[0]="项目名称";
				dr[1]=Wsdn_TalbeTra_Project.Text;
				dt.Rows.Add(dr);
			}
			if(Wsdn_TalbeTra_Client.Text!="")
			{
				dr=dt.NewRow();
				dr[0]="相关客户";
				dr[1]=Wsdn_TalbeTra_Client.Text;
				dt.Rows.Add(dr);
			}
			if(Wsdn_TalbeTra_Employee.Text!="")
			{
				dr=dt.NewRow();
				dr[0]="相关员工";
				dr[1]=Wsdn_TalbeTra_Employee.Text;
				dt.Rows.Add(dr);
			}
			if(Wsdn_TalbeTra_Order.Text!="")
			{
				dr=dt.NewRow();
				dr[0]="相关订单编号";
				dr[1]=Wsdn_TalbeTra_Order.Text;
				dt.Rows.Add(dr);
			}
			if(SumCount.Text!="")
			{
				dr=dt.NewRow();
				dr[0]="项目估计总帐";
				dr[1]=SumCount.Text;
				dt.Rows.Add(dr);
			}
			if(StartTime.Text!="")
			{
				dr=dt.NewRow();
				dr[0]="项目开始日期";
				dr[1]=StartTime.Text;
				dt.Rows.Add(dr);
			}
			if(EndTime.Text!="")
			{
				dr=dt.NewRow();
				dr[0]="项目结束日期";
				dr[1]=EndTime.Text;
				dt.Rows.Add(dr);
			}
			if(Info.Text!="")
			{
				dr=dt.NewRow();
				dr[0]="项目说明";
				dr[1]=Info.Text;
				dt.Rows.Add(dr);
			}
			Session["PrintInfo"]=dt;
			Session["title"]="项目与机会";
			if(PrintList.SelectedIndex==0)
				Response.Redirect("../include/PrintInfo.aspx");
			else
				Response.Redirect("../include/PrintInfoWord.aspx");
		}

		private void Btcopy_Click(object sender, System.EventArgs e)
		{
			if(!ValidateCustom()) return;
			// ValidateCustom has already required SumCount, so this default matters only if
			// validation lets an empty value through.
			if((SumCount.Text=="")|(SumCount.Text==null)) SumCount.Text="0";
			string StrTime;
			if(StartTime.Text=="") StrTime="1900-1-1";
			else 
				StrTime=StartTime.Text;
			string EndTime1;
			if(EndTime.Text=="") EndTime1="1900-1-1";
			else
				EndTime1=EndTime.Text;
			
			// Copies the current field values into a new row; the ProjectId shown on the page is
			// used only in the message.
			AddProject(Wsdn_TalbeTra_Project.Text,Wsdn_TalbeTra_Client.Text,Wsdn_TalbeTra_Clientid.Text,Wsdn_TalbeTra_Employee.Text,Wsdn_TalbeTra_Order.Text,System.Convert.ToDouble(SumCount.Text),StrTime,EndTime1,DeleteFlag.Checked?"Y":"N",Info.Text);
			Msg.Text="已成功复制"+ProjectId.Text;
			// Sets the action code "c" and two follow-up URLs in session before redirecting to the
			// confirmation page.
			Session["posttype"]="c";
			Session["postnew"]="../Cl/ProjectEdit.aspx?type=new";
			Session["postlist"]="../Cl/Project.aspx";
			Response.Redirect("../include/Isok.aspx");

		}

		private void BtEdit_Click(object sender, System.EventArgs e)
		{
			if(!ValidateCustom()) return;
			string StrTime,EndTime1;
			string uid=Request.QueryString["ID"];
			if((SumCount.Text=="")|(SumCount.Text==null)) SumCount.Text="0";
			if(StartTime.Text=="") StrTime="1900-1-1";
			else 
				StrTime=StartTime.Text;
			if(EndTime.Text=="") EndTime1="1900-1-1";
			else
				EndTime1=EndTime.Text;
			
			// A new record is inserted only when the query has no ID and the ID box is empty; any
			// other combination updates the row whose ProjectId matches the box.
			if(((uid==string.Empty)|(uid==null))&&(ProjectId.Text==""))
			{
				AddProject(Wsdn_TalbeTra_Project.Text,Wsdn_TalbeTra_Client.Text,Wsdn_TalbeTra_Clientid.Text,Wsdn_TalbeTra_Employee.Text,Wsdn_TalbeTra_Order.Text,System.Convert.ToDouble(SumCount.Text),StrTime,EndTime1,DeleteFlag.Checked?"Y":"N",Info.Text);
				Msg.Text="已成功添加"+ProjectId.Text;
				Session["posttype"]="a";
				Session["postnew"]="../Cl/ProjectEdit.aspx?type=new";
				Session["postlist"]="../Cl/Project.aspx";
				Response.Redirect("../include/Isok.aspx");
			}
			else
			{
				EditProject(ProjectId.Text,Wsdn_TalbeTra_Project.Text,Wsdn_TalbeTra_Client.Text,Wsdn_TalbeTra_Clientid.Text,Wsdn_TalbeTra_Employee.Text,Wsdn_TalbeTra_Order.Text,System.Convert.ToDouble(SumCount.Text),StrTime,EndTime1,DeleteFlag.Checked?"Y":"N",Info.Text);
				// If EditProject caught an exception, Msg holds the error text instead of the
				// success string, so the page stays put and shows the error.
				if(Msg.Text!="已成功修改"+ProjectId.Text) return;
				Session["posttype"]="e";
				Session["postnew"]="../Cl/ProjectEdit.aspx?type=new";
				Session["postlist"]="../Cl/Project.aspx";
				Response.Redirect("../include/Isok.aspx");
			}
		}

		private void ImageClient_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			Response.Redirect("../Cl/ClEdit.aspx?id="+Wsdn_TalbeTra_Clientid.Text);
		}

		private void ImageEmployee_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			Response.Redirect("../Human/EmpEdit.aspx?StrName="+Wsdn_TalbeTra_Employee.Text);
		}

		/// <summary>
		/// Adds a note for the current project with a fixed type and status, taking the author's
		/// name and department from session and stamping it with the server's current time.
		/// Rebinding straight after makes the new note appear at the top of the grid.
		/// </summary>
		private void Button6_Click(object sender, System.EventArgs e)
		{
			ADOHelper myDB = new ADOHelper();
			String StrSQL="insert into Melvovex_TalbeTra_Note(Melvovex_TalbeTra_Name,Melvovex_TalbeTra_Type,Melvovex_TalbeTra_ObjectId,Melvovex_TalbeTra_Employee,Melvovex_TalbeTra_Department,Melvovex_TalbeTra_Time,Melvovex_TalbeTra_Status,DeleteFlag) values ('"+SqlText(TextBox1.Text)+"','项目','"+SqlText(ProjectId.Text)+"','"+SqlText(Convert.ToString(Session["Name"]))+"','"+SqlText(Convert.ToString(Session["Department"]))+"','"+DateTime.Now.ToString()+"','备忘','N')";
			myDB.ExecuteUpdate(StrSQL);
			myDB.DisposeD();
			Msg.Text="已成功发表备忘！";
			BindDbGridNote();

		}

		/// <summary>
		/// Lists the project's undeleted notes, newest first. Session["PageSizeS"] must be set,
		/// because a missing entry makes ToString throw before the grid binds.
		/// </summary>
		private void BindDbGridNote()
		{
			string strSQL="select * from Melvovex_TalbeTra_Note where DeleteFlag='N' and Melvovex_TalbeTra_Type='项目' and Melvovex_TalbeTra_ObjectId='"+SqlText(ProjectId.Text)+"'";
			strSQL+=" order by Melvovex_TalbeTra_Time desc";

			System.Data.DataSet dsCustomers=new System.Data.DataSet();
			ADOHelper myDB = new ADOHelper();
			dsCustomers = myDB.ExecuteGet(strSQL);
			myDB.DisposeD();
			DataGridNote.PageSize=System.Convert.ToInt32(Session["PageSizeS"].ToString());
			DataGridNote.DataSource=dsCustomers.Tables[0].DefaultView;
			DataGridNote.DataBind();
		}

		/// <summary>
		/// The grid shows the new page only after DataBind, so the query is run again with the
		/// updated index.
		/// </summary>
		private void DataGridNote_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
			DataGridNote.CurrentPageIndex=e.NewPageIndex;
			BindDbGridNote();
		}

		/// <summary>
		/// Works the same way as BindDbGridNote, but on the file table, and needs the same session
		/// page size.
		/// </summary>
		private void BindDbGridFile()
		{
			string strSQL="select * from Melvovex_TalbeTra_Url where DeleteFlag='N' and Melvovex_TalbeTra_Type='项目' and Melvovex_TalbeTra_ObjectId='"+SqlText(ProjectId.Text)+"'";
			strSQL+=" order by Melvovex_TalbeTra_Time desc";

			System.Data.DataSet dsCustomers=new System.Data.DataSet();
			ADOHelper myDB = new ADOHelper();
			dsCustomers = myDB.ExecuteGet(strSQL);
			myDB.DisposeD();
			DataGridFile.PageSize=System.Convert.ToInt32(Session["PageSizeS"].ToString());
			DataGridFile.DataSource=dsCustomers.Tables[0].DefaultView;
			DataGridFile.DataBind();
		}

		private void BtFile_Click(object sender, System.EventArgs e)
		{
			// Passes the project id, this page's absolute URL, and a fixed file type and status to
			// the upload page as query parameters.
			Response.Redirect("../include/fileup.aspx?thisid="+ProjectId.Text+"&url="+Request.Url.AbsoluteUri+"&filetype=项目&Status=相关文件");
		}

	}
}
