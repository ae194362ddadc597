/*
 * An ASP.NET Web Forms page that adds, shows, edits and copies one contract record in table
 * Melvovex_TalbeTra_BargainEm, lists the files attached to it and hands its fields to a print
 * page. On the first request Page_Load chooses add or edit mode from the query string "mode". It
 * gates buttons by the level that Employee.Employee.getint("b7", ...) returns for the session's
 * employee, fills the controls through ReadData, and then binds the file grid from the loaded
 * record id. Submit and copy postbacks pass through ValidateCustom and then AddData or EditData.
 * Those build quoted SQL text through SqlText, run it with WebHelp.ADOHelper, log it, and then
 * redirect with Session keys set.
 */
#region
using System;
using System.Collections;
using System.Data;
using System.Data.OleDb;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
#endregion

namespace VelsaTor.Human
{
	/// <summary>
	/// EmBargainEdit 的摘要说明。
	/// </summary>
	public class EmBargainEdit : System.Web.UI.Page
	{
		protected Button Button1;
		/// <summary>
		/// Holds the record key. ReadData fills it, EditData converts it to int for its where
		/// clause, BindDbGridFile matches attached files by it, and BtFile_Click passes it on.
		/// </summary>
		protected TextBox Wsdn_TalbeTra_Id;
		protected Label Label1;
		protected TextBox Wsdn_TalbeTra_Project;
		protected Label Label2;
		protected TextBox Wsdn_TalbeTra_subscribe;
		protected Label Label3;
		protected TextBox Wsdn_TalbeTra_A;
		protected Label Label6;
		protected TextBox Wsdn_TalbeTra_B;
		protected Label Label4;
		protected TextBox Wsdn_TalbeTra_Aagent;
		protected Label Label5;
		protected TextBox Wsdn_TalbeTra_Bagent;
		protected Label Label7;
		protected TextBox Wsdn_TalbeTra_ASignDate;
		protected Label Label8;
		protected TextBox Wsdn_TalbeTra_BSginDate;
		protected Label Label9;
		protected TextBox Wsdn_TalbeTra_Department;
		protected Panel Panel1;
		protected Button Button5;
		protected Panel Panel3;
		protected Button BtSubmit;
		protected Button BtPrint;
		protected Button Button2;
		protected Label Msg;
		protected Button Btcopy;
		protected ImageButton ImageButton1;
		protected ImageButton Imagebutton2;
		protected DropDownList PrintList;
		protected DataGrid DataGridFile;
		
		protected Label Label10;
		protected DataGrid DGValidate;
		/// <summary>
		/// Rich-text editor for the contract body. Its Text goes into column Melvovex_TalbeTra_Info
		/// unchanged except for doubled quotes, so markup is stored as typed.
		/// </summary>
		protected FreeTextBoxControls.FreeTextBox Wsdn_TalbeTra_Info;
        /// <summary>
        /// Stored as "Y" or "N". In edit mode it is editable only when the permission level is
        /// above 3.
        /// </summary>
        protected CheckBox DeleteFlag;
        protected CheckBox Wsdn_TalbeTra_IsPublic;
		protected Label Label11;
        protected TextBox add_x;

        protected Button BtFile;
	
		/// <summary>
		/// Runs its setup only on the first request, because postbacks keep control values in view
		/// state. Session["Css"] must be set, since ToString on a missing entry throws.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
			if (!IsPostBack)
			{
                Wsdn_TalbeTra_Info.DesignModeCss = Session["Css"].ToString();
			
				// Add mode has no saved record yet, so print and file upload are disabled. A level
				// below 2 writes an alert script, and Response.End stops the page before any
				// control renders.
				if(Request.QueryString["mode"]=="add")
				{
					BtPrint.Enabled=false;
					BtSubmit.Text="添加合同记录";
                    BtFile.Enabled = false;
					if(Employee.Employee.getint("b7",Convert.ToInt32(Session["EmployeeCode"]))<2)
					{
						string sclose="<Script language=javascript>";
						sclose+=" alert('很抱歉，您没有访问这个页面的权限。');";
						sclose+="</script>";
						Response.Write(sclose);
						Response.End();
					}
				}
				else
				{
					// Edit mode. A missing id yields null, which is not "", so ReadData still runs
					// and its TryParse turns the id into 0.
					BtSubmit.Text="修改合同记录";
					Panel3.Visible=true;
					if(Request.QueryString["id"]!="")
						ReadData();
					// Copy, submit and the delete flag start disabled and are re-enabled by level.
					// Below 1 the page is denied, 1 gives read-only, 2 or 3 enables submit and
					// copy, and above 3 also enables DeleteFlag. For example, level 3 enables
					// Btcopy and BtSubmit, but DeleteFlag stays off.
					Btcopy.Enabled=false;
					BtSubmit.Enabled=false;
					DeleteFlag.Enabled=false;
					// This check runs after ReadData has filled the controls, but Response.End
					// ends the response before they render.
					if(Employee.Employee.getint("b7",Convert.ToInt32(Session["EmployeeCode"]))<1)
					{
						string sclose="<Script language=javascript>";
						sclose+=" alert('很抱歉，您没有访问这个页面的权限。');";
						sclose+="</script>";
						Response.Write(sclose);
						Response.End();
					}
					if(Employee.Employee.getint("b7",Convert.ToInt32(Session["EmployeeCode"]))<2)
					{
						Btcopy.Enabled=false;
						BtSubmit.Enabled=false;
					}
					if(Employee.Employee.getint("b7",Convert.ToInt32(Session["EmployeeCode"]))>=2)
					{
						Btcopy.Enabled=true;
						BtSubmit.Enabled=true;
					}
					if(Employee.Employee.getint("b7",Convert.ToInt32(Session["EmployeeCode"]))>3)
						DeleteFlag.Enabled=true;

				}
				// The time buttons show only when a signing date has text, since their handlers
				// send that text on.
				ImageButton1.Visible=(Wsdn_TalbeTra_ASignDate.Text!="")?true:false;
				Imagebutton2.Visible=(Wsdn_TalbeTra_BSginDate.Text!="")?true:false;
				// Must follow ReadData so that Wsdn_TalbeTra_Id already holds the key the file
				// query filters on.
				BindDbGridFile();
			}
		}

		#region Web 窗体设计器生成的代码
		/// <summary>
		/// Handlers, including the Load handler that calls Page_Load, are attached before
		/// base.OnInit raises Init.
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
			Button1.Click += new System.EventHandler(this.Button1_Click);
			     this.ImageButton1.Click += new System.Web.UI.ImageClickEventHandler(this.ImageButton1_Click);
			this.Imagebutton2.Click += new System.Web.UI.ImageClickEventHandler(this.Imagebutton2_Click);
			Button5.Click += new System.EventHandler(this.Button5_Click);
			
			BtSubmit.Click += new System.EventHandler(this.BtSubmit_Click);
            Btcopy.Click += new System.EventHandler(this.Btcopy_Click);
            this.BtFile.Click += new System.EventHandler(this.BtFile_Click);
			Button2.Click += new System.EventHandler(this.Button2_Click);
			this.BtPrint.Click += new System.EventHandler(this.BtPrint_Click);
			this.Load += new System.EventHandler(this.Page_Load);
			
		}
		#endregion

		/// <summary>
		/// Toggles Panel1, and view state keeps the new visibility across postbacks.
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
		/// Page_Load checks the level only on the first request, so for add mode the level check
		/// runs again here on the postback. A failed validation shows the error grid and saves
		/// nothing.
		/// </summary>
		private void BtSubmit_Click(object sender, System.EventArgs e)
		{
			if(Request.QueryString["mode"]=="add" && Employee.Employee.getint("b7",Convert.ToInt32(Session["EmployeeCode"]))<2)return;
			if(!ValidateCustom())return;
			if(Request.QueryString["mode"]=="add")	
			{
				AddData( Wsdn_TalbeTra_Project.Text,Wsdn_TalbeTra_subscribe.Text,Wsdn_TalbeTra_A.Text,Wsdn_TalbeTra_B.Text,Wsdn_TalbeTra_Aagent.Text,Wsdn_TalbeTra_Bagent.Text,Wsdn_TalbeTra_ASignDate.Text,Wsdn_TalbeTra_BSginDate.Text,add_x.Text,Wsdn_TalbeTra_Info.Text,Wsdn_TalbeTra_Department.Text,Wsdn_TalbeTra_IsPublic.Checked?"Y":"N",DeleteFlag.Checked?"Y":"N");
				// The Session keys posttype ("a" add, "e" edit, "c" copy), postnew and postlist
				// are set before the redirect to Isok.aspx.
				Session["posttype"]="a";
				Session["postnew"]="../Human/EmBargainEdit.aspx?mode=add";
				Session["postlist"]="../Human/EmBargain.aspx";
				Response.Redirect("../include/Isok.aspx");
			}
			else
			{
				// Convert.ToInt32 throws FormatException if the id box is empty or not numeric.
				EditData(Convert.ToInt32(Wsdn_TalbeTra_Id.Text), Wsdn_TalbeTra_Project.Text,Wsdn_TalbeTra_subscribe.Text,Wsdn_TalbeTra_A.Text,Wsdn_TalbeTra_B.Text,Wsdn_TalbeTra_Aagent.Text,Wsdn_TalbeTra_Bagent.Text,Wsdn_TalbeTra_ASignDate.Text,Wsdn_TalbeTra_BSginDate.Text,add_x.Text,Wsdn_TalbeTra_Info.Text,Wsdn_TalbeTra_Department.Text,Wsdn_TalbeTra_IsPublic.Checked?"Y":"N",DeleteFlag.Checked?"Y":"N");
				Session["posttype"]="e";
				Session["postnew"]="../Human/EmBargainEdit.aspx?mode=add";
				Session["postlist"]="../Human/EmBargain.aspx";
				Response.Redirect("../include/Isok.aspx");
			}
		}
		/// <summary>
		/// Builds a two-column table of label (描述, description) and value (对应值, value). It adds one
		/// row per non-empty field in a fixed order, so the printout lists only filled fields.
		/// </summary>
		private void BtPrint_Click(object sender, System.EventArgs e)
		{	
			
			DataTable colName=new DataTable();	
			colName.Columns.Add(new DataColumn("描述",typeof(string)));
			colName.Columns.Add(new DataColumn("对应值",typeof(string)));
			DataRow addRow;

			
			
			if(Wsdn_TalbeTra_Id.Text!="")
			{
				addRow=colName.NewRow();
				addRow[0]="编号";
				addRow[1]=Wsdn_TalbeTra_Id.Text;
				colName.Rows.Add(addRow);
			}
			if(Wsdn_TalbeTra_Project.Text!="")
			{
				addRow=colName.NewRow();
				addRow[0]="项目名称";
				addRow[1]=Wsdn_TalbeTra_Project.Text;
				colName.Rows.Add(addRow);
			}
			if(Wsdn_TalbeTra_subscribe.Text!="")
			{
				addRow=colName.NewRow();
				addRow[0]="签署地点";
				addRow[1]=Wsdn_TalbeTra_subscribe.Text;
				colName.Rows.Add(addRow);
			}
			if(Wsdn_TalbeTra_A.Text!="")
			{
				addRow=colName.NewRow();
				addRow[0]="甲方";
				addRow[1]=Wsdn_TalbeTra_A.Text;
				colName.Rows.Add(addRow);
			}
			if(Wsdn_TalbeTra_B.Text!="")
			{
				addRow=colName.NewRow();
				addRow[0]="乙方";
				addRow[1]=Wsdn_TalbeTra_B.Text;
				colName.Rows.Add(addRow);
			}
			if(Wsdn_TalbeTra_Aagent.Text!="")
			{
				addRow=colName.NewRow();
				addRow[0]="甲方代理人";
				addRow[1]=Wsdn_TalbeTra_Aagent.Text;
				colName.Rows.Add(addRow);
			}
			if(Wsdn_TalbeTra_Bagent.Text!="")
			{
				addRow=colName.NewRow();
				addRow[0]="乙方代理人";
				addRow[1]=Wsdn_TalbeTra_Bagent.Text;
				colName.Rows.Add(addRow);
			}
			if(Wsdn_TalbeTra_ASignDate.Text!="")
			{
				addRow=colName.NewRow();
				addRow[0]="甲方签字日期";
				addRow[1]=Wsdn_TalbeTra_ASignDate.Text;
				colName.Rows.Add(addRow);
			}
			if(Wsdn_TalbeTra_BSginDate.Text!="")
			{
				addRow=colName.NewRow();
				addRow[0]="乙方签字日期";
				addRow[1]=Wsdn_TalbeTra_BSginDate.Text;
				colName.Rows.Add(addRow);
			}
			
			if(Wsdn_TalbeTra_Department.Text!="")
			{
				addRow=colName.NewRow();
				addRow[0]="所在部门";
				addRow[1]=Wsdn_TalbeTra_Department.Text;
				colName.Rows.Add(addRow);
			}
			
			if(Wsdn_TalbeTra_Info.Text!="")
			{
				addRow=colName.NewRow();
				addRow[0]="合同内容";
				addRow[1]=Wsdn_TalbeTra_Info.Text;
				colName.Rows.Add(addRow);
			}
			// The print pages get the table and the title through Session. PrintList index 0 picks
			// PrintInfo.aspx, and any other index picks PrintInfoWord.aspx.
			Session["PrintInfo"] = colName;
			Session["title"] = "合同管理";
			if(PrintList.SelectedIndex==0)
				Response.Redirect("../include/PrintInfo.aspx");
			else
				Response.Redirect("../include/PrintInfoWord.aspx");
		}

		private void Button2_Click(object sender, System.EventArgs e)
		{
			Response.Redirect("EmBargain.aspx");
		}

	
		/// <summary>
		/// Loads the record named by query "id" into the controls. TryParse turns a missing or
		/// non-numeric id into 0, and that 0 is used in the query. Each row read overwrites the
		/// controls, so if several rows match, the last one wins. Any exception message is shown in
		/// Msg instead of being thrown.
		/// </summary>
		private void ReadData()
		{
			string strSql="";
		
			string ID="";
			ID=Request.QueryString["id"];
			int idValue;
			int.TryParse(ID,out idValue);
			strSql="select * from  [Melvovex_TalbeTra_BargainEm] where  Melvovex_TalbeTra_Id="+idValue;
			try
			{
				WebHelp.ADOHelper con = new WebHelp.ADOHelper();
				OleDbDataReader dr=con.ExecuteRead(strSql);
				while(dr.Read())
				{
					Wsdn_TalbeTra_Id.Text=dr["Melvovex_TalbeTra_Id"].ToString();
					Wsdn_TalbeTra_Project.Text=dr["Melvovex_TalbeTra_Project"].ToString();
					Wsdn_TalbeTra_subscribe.Text=dr["Melvovex_TalbeTra_subscribe"].ToString();
					Wsdn_TalbeTra_A.Text=dr["Melvovex_TalbeTra_A"].ToString();
					Wsdn_TalbeTra_B.Text=dr["Melvovex_TalbeTra_B"].ToString();
					Wsdn_TalbeTra_Aagent.Text=dr["Melvovex_TalbeTra_Aagent"].ToString();
					Wsdn_TalbeTra_Bagent.Text=dr["Melvovex_TalbeTra_Bagent"].ToString();
					Wsdn_TalbeTra_ASignDate.Text=dr["Melvovex_TalbeTra_ASignDate"].ToString();
					Wsdn_TalbeTra_BSginDate.Text=dr["Melvovex_TalbeTra_BSginDate"].ToString();
                    add_x.Text = dr["add_x"].ToString();
					Wsdn_TalbeTra_Info.Text=dr["Melvovex_TalbeTra_Info"].ToString();
					Wsdn_TalbeTra_Department.Text=dr["Melvovex_TalbeTra_Department"].ToString();
					// Only an exact "Y" checks the box. Any other stored value, including empty or
					// DBNull, leaves it unchecked.
					if("Y"==dr["DeleteFlag"].ToString())
						DeleteFlag.Checked=true;
					else
						DeleteFlag.Checked=false;
                    if ("Y" == dr["Melvovex_TalbeTra_IsPublic"].ToString())
                        Wsdn_TalbeTra_IsPublic.Checked = true;
                    else
                        Wsdn_TalbeTra_IsPublic.Checked = false;

				}
				con.DisposeD();
				dr.Close();
			}
			catch(Exception e)
			{
				Msg.Text=e.Message.ToString();
			}
		}

		/// <summary>
		/// Makes text fit inside a single-quoted SQL literal. Null becomes "" and each quote is
		/// doubled, so O'Neil becomes O''Neil.
		/// </summary>
		private static string SqlText(string value)
		{
			return value==null?"":value.Replace("'","''");
		}

		/// <summary>
		/// Inserts one row from the given values, each wrapped in quotes. The statement is then
		/// logged through LogDo with the session's Name and Department, the action 添加 (add), and
		/// the SQL with every quote replaced by "=". Session["Name"] and Session["Department"] must
		/// be set.
		/// </summary>
		private void AddData(string Wsdn_TalbeTra_Project,string Wsdn_TalbeTra_subscribe,string Wsdn_TalbeTra_A,string Wsdn_TalbeTra_B,string Wsdn_TalbeTra_Aagent,string Wsdn_TalbeTra_Bagent,string Wsdn_TalbeTra_ASignDate,string Wsdn_TalbeTra_BSginDate,string add_x,string Wsdn_TalbeTra_Info,string Wsdn_TalbeTra_Department,string Wsdn_TalbeTra_IsPublic,string DeleteFlag)
		{
			WebHelp.ADOHelper con = new WebHelp.ADOHelper();
			string addSql;
			addSql="insert into Melvovex_TalbeTra_BargainEm(Melvovex_TalbeTra_Project,Melvovex_TalbeTra_subscribe,Melvovex_TalbeTra_A,Melvovex_TalbeTra_B,Melvovex_TalbeTra_Aagent,Melvovex_TalbeTra_Bagent,Melvovex_TalbeTra_ASignDate,Melvovex_TalbeTra_BSginDate,add_x,Melvovex_TalbeTra_Info,Melvovex_TalbeTra_Department,Melvovex_TalbeTra_IsPublic,DeleteFlag) values ('"+SqlText(Wsdn_TalbeTra_Project)+"','"+SqlText(Wsdn_TalbeTra_subscribe)+"','"+SqlText(Wsdn_TalbeTra_A)+"','"+SqlText(Wsdn_TalbeTra_B)+"','"+SqlText(Wsdn_TalbeTra_Aagent)+"','"+SqlText(Wsdn_TalbeTra_Bagent)+"','"+SqlText(Wsdn_TalbeTra_ASignDate)+"','"+SqlText(Wsdn_TalbeTra_BSginDate)+"','"+SqlText(add_x)+"','"+Wsdn_TalbeTra_Info.Replace("'","''")+"','"+SqlText(Wsdn_TalbeTra_Department)+"','"+SqlText(Wsdn_TalbeTra_IsPublic)+"','"+SqlText(DeleteFlag)+"')";
			con.ExecuteUpdate(addSql);
			VelsaTor.Include.Include.LogDo(Session["Name"].ToString(),"添加",Session["Department"].ToString(),addSql.Replace("'","="));
			con.DisposeD();
			Msg.Text="已成功添加记录";
		}
		/// <summary>
		/// Overwrites every editable column of the row whose key equals the given id. The id is
		/// joined in as a bare integer, and the statement is logged with the action 修改 (edit) like
		/// AddData.
		/// </summary>
		private void EditData(int Wsdn_TalbeTra_Id,string Wsdn_TalbeTra_Project,string Wsdn_TalbeTra_subscribe,string Wsdn_TalbeTra_A,string Wsdn_TalbeTra_B,string Wsdn_TalbeTra_Aagent,string Wsdn_TalbeTra_Bagent,string Wsdn_TalbeTra_ASignDate,string Wsdn_TalbeTra_BSginDate,string add_x,string Wsdn_TalbeTra_Info,string Wsdn_TalbeTra_Department,string Wsdn_TalbeTra_IsPublic,string DeleteFlag)
		{
			WebHelp.ADOHelper con = new WebHelp.ADOHelper();
			string editSql;
			editSql="update Melvovex_TalbeTra_BargainEm set Melvovex_TalbeTra_Project='"+SqlText(Wsdn_TalbeTra_Project)+"',Melvovex_TalbeTra_subscribe='"+SqlText(Wsdn_TalbeTra_subscribe)+"',Melvovex_TalbeTra_A='"+SqlText(Wsdn_TalbeTra_A)+"',Melvovex_TalbeTra_B='"+SqlText(Wsdn_TalbeTra_B)+"',Melvovex_TalbeTra_Aagent='"+SqlText(Wsdn_TalbeTra_Aagent)+"',Melvovex_TalbeTra_Bagent='"+SqlText(Wsdn_TalbeTra_Bagent)+"',Melvovex_TalbeTra_ASignDate='"+SqlText(Wsdn_TalbeTra_ASignDate)+"',Melvovex_TalbeTra_BSginDate='"+SqlText(Wsdn_TalbeTra_BSginDate)+"',add_x='"+SqlText(add_x)+"',Melvovex_TalbeTra_Info='"+Wsdn_TalbeTra_Info.Replace("'","''")+"',Melvovex_TalbeTra_Department='"+SqlText(Wsdn_TalbeTra_Department)+"',Melvovex_TalbeTra_IsPublic='"+SqlText(Wsdn_TalbeTra_IsPublic)+"',DeleteFlag='"+SqlText(DeleteFlag)+"' where Melvovex_TalbeTra_Id="+Wsdn_TalbeTra_Id+"";
			con.ExecuteUpdate(editSql);
			VelsaTor.Include.Include.LogDo(Session["Name"].ToString(),"修改",Session["Department"].ToString(),editSql.Replace("'","="));
			con.DisposeD();
			Msg.Text="已成功修改记录";
		}

		/// <summary>
		/// 进行自定义验证
		/// </summary>
		/// <returns>是否通过</returns>
		private Boolean ValidateCustom()
		{
			ArrayList validateList = new ArrayList();
			validateList.Add(new WebHelp.ValidateInfo("项目名称", Wsdn_TalbeTra_Project.Text, WebHelp.CheckType.IsNotEmpty));
			validateList.Add(new WebHelp.ValidateInfo("甲方签字日期", Wsdn_TalbeTra_ASignDate.Text, WebHelp.CheckType.IsDate));
			validateList.Add(new WebHelp.ValidateInfo("乙方签字日期", Wsdn_TalbeTra_BSginDate.Text, WebHelp.CheckType.IsDate));
			DataTable dt =  WebHelp.Validator.ValidateList(validateList);
			if (dt.Rows.Count>0)
			{
				DGValidate.DataSource = dt.DefaultView;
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

		/// <summary>
		/// Inserts the form's current values as a new row and leaves the loaded record unchanged.
		/// The level check repeats here because the enabling in Page_Load happens only on the first
		/// request.
		/// </summary>
		private void Btcopy_Click(object sender, System.EventArgs e)
		{
			if(Employee.Employee.getint("b7",Convert.ToInt32(Session["EmployeeCode"]))<2)return;
			if(!ValidateCustom())return;
			AddData( Wsdn_TalbeTra_Project.Text,Wsdn_TalbeTra_subscribe.Text,Wsdn_TalbeTra_A.Text,Wsdn_TalbeTra_B.Text,Wsdn_TalbeTra_Aagent.Text,Wsdn_TalbeTra_Bagent.Text,Wsdn_TalbeTra_ASignDate.Text,Wsdn_TalbeTra_BSginDate.Text,add_x.Text,Wsdn_TalbeTra_Info.Text,Wsdn_TalbeTra_Department.Text,Wsdn_TalbeTra_IsPublic.Checked?"Y":"N",DeleteFlag.Checked?"Y":"N");
			Msg.Text="已成功复制记录";
			Session["posttype"]="c";
			Session["postnew"]="../Human/EmBargainEdit.aspx?mode=add";
			Session["postlist"]="../Human/EmBargain.aspx";
			Response.Redirect("../include/Isok.aspx");
		}

		/// <summary>
		/// Sends the A-party signing date, wrapped in single quotes, to TimePast.aspx as StrTime.
		/// </summary>
		private void ImageButton1_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			Response.Redirect("../include/TimePast.aspx?StrTime='"+Wsdn_TalbeTra_ASignDate.Text+"'");
		}

		/// <summary>
		/// Does the same as ImageButton1_Click for the B-party signing date.
		/// </summary>
		private void Imagebutton2_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			Response.Redirect("../include/TimePast.aspx?StrTime='"+Wsdn_TalbeTra_BSginDate.Text+"'");
		}

        /// <summary>
        /// Opens the upload page with the record key, this page's encoded URL, file type 人事合同
        /// (personnel contract) and status 相关文件 (related files).
        /// </summary>
        private void BtFile_Click(object sender, System.EventArgs e)
        {
            Response.Redirect("../include/fileup.aspx?thisid=" + Wsdn_TalbeTra_Id.Text + "&url=" + Server.UrlEncode(Request.Url.AbsoluteUri) + "&filetype=人事合同&Status=相关文件");
        }
        /// <summary>
        /// Lists the files not flagged deleted whose type is 人事合同 and whose object id equals the
        /// record key, newest first. The grid page size comes from Session["PageSizeS"], which must
        /// hold an integer string.
        /// </summary>
        private void BindDbGridFile()
        {
            string mySql = "select * from Melvovex_TalbeTra_Url where DeleteFlag='N' and Melvovex_TalbeTra_Type='人事合同' and Melvovex_TalbeTra_ObjectId='"+SqlText(Wsdn_TalbeTra_Id.Text)+"'";
            mySql = mySql + " order by Melvovex_TalbeTra_Time desc";
            DataSet ds = new DataSet();
            WebHelp.ADOHelper con = new WebHelp.ADOHelper();
            ds = con.ExecuteGet(mySql);
            con.DisposeD();
            DataGridFile.PageSize = Convert.ToInt32(Session["PageSizeS"].ToString());
            DataGridFile.DataSource = ds.Tables[0].DefaultView;
            DataGridFile.DataBind();

        }
	}
}
