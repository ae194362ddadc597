/*
 * Adds, edits, copies and prints one row of the Melvovex_TalbeTra_Knowledge table, and lists the
 * notes and uploaded files linked to that row. On the first request, Page_Load reads the "mode"
 * and "id" query values. In add mode it disables the buttons that need an existing record;
 * otherwise ReadData fills the form from the database. Submit and copy run ValidateCustom first,
 * then write through AddData or EditData and redirect to a shared result page. The
 * Wsdn_TalbeTra_Id box carries the record key across postbacks and is the key the note and file
 * grids filter on, and the Session values Css, Name, Department and PageSizeS must exist.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Web;
using System.Web.UI;
using System.Web.SessionState;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace CydaNex.Office
{
	/// <summary>
	/// KnowledgeEdit 的摘要说明。
	/// </summary>
	public class KnowledgeEdit : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Button Button1;
		/// <summary>
		/// Holds the key loaded by ReadData and stays empty in add mode, so Convert.ToInt32 in the
		/// edit branch of BtSubmit_Click is reached only for an existing record.
		/// </summary>
		protected System.Web.UI.WebControls.TextBox Wsdn_TalbeTra_Id;
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.TextBox Wsdn_TalbeTra_Name; 
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.TextBox  Wsdn_TalbeTra_Class; 
		protected System.Web.UI.WebControls.Label Label3;
		protected System.Web.UI.WebControls.TextBox  Wsdn_TalbeTra_Prior; 
		protected System.Web.UI.WebControls.Label Label6;
		protected System.Web.UI.WebControls.TextBox  Wsdn_TalbeTra_Department;   
		protected System.Web.UI.WebControls.CheckBox Wsdn_TalbeTra_IsPublic;
		protected System.Web.UI.WebControls.CheckBox DeleteFlag;
		protected System.Web.UI.WebControls.Panel Panel1;
		protected System.Web.UI.WebControls.Button Button5;  
		protected System.Web.UI.WebControls.Panel Panel3;
		protected System.Web.UI.WebControls.Button BtSubmit; 
		protected System.Web.UI.WebControls.Button BtPrint;
		protected System.Web.UI.WebControls.Button Button2; 
		/// <summary>
		/// Rich text editor whose Text is stored in the Melvovex_TalbeTra_Info column.
		/// </summary>
		protected FreeTextBoxControls.FreeTextBox Wsdn_TalbeTra_Info;
		protected System.Web.UI.WebControls.Label Label4;   
		protected System.Web.UI.WebControls.Label Msg; 
		protected System.Web.UI.WebControls.Button Btcopy;
		/// <summary>
		/// When ReadData sets this, Page_Load disables BtSubmit, but Btcopy stays enabled and
		/// always writes "N" for it.
		/// </summary>
		protected System.Web.UI.WebControls.CheckBox Locked; 
		/// <summary>
		/// Index 0 picks the plain print page; any other index picks the Word print page.
		/// </summary>
		protected System.Web.UI.WebControls.DropDownList PrintList;
		protected System.Web.UI.WebControls.Label Label38;
		protected System.Web.UI.WebControls.TextBox TextBox1;
		protected System.Web.UI.WebControls.Button Button6;

		protected System.Web.UI.WebControls.DataGrid DataGridNote;
		protected System.Web.UI.WebControls.Button BtFile;
		protected System.Web.UI.WebControls.DataGrid DataGridFile;
		protected System.Web.UI.WebControls.DataGrid DGValidate;
		protected System.Web.UI.WebControls.Label LabelCF;

		// 页面载入
		private void Page_Load(object sender, System.EventArgs e)
		{
			 
			// Setup runs only on the first request; on postbacks view state keeps the controls, so
			// re-reading would overwrite the user's edits.
			if(!IsPostBack)
			{ 
				// ToString throws NullReferenceException if Session["Css"] was never set.
				Wsdn_TalbeTra_Info.DesignModeCss = Session["Css"].ToString();
				// Any other mode value, including a missing one, takes the edit branch.
				if(Request.QueryString["mode"]=="add")
				{
					// 添加记录
					BtSubmit.Text="添加知识库记录";
					BtPrint.Enabled=false;
					Btcopy.Enabled=false;
					Button6.Enabled=false; 
					BtFile.Enabled=false;
					LabelCF.Visible=false;
				}
				else
				{
					// 修改记录
					BtSubmit.Text="修改知识库记录"; 
					Panel3.Visible=true; 
					// A missing "id" gives null, which is not equal to "", so ReadData still runs;
					// int.TryParse then yields 0.
					if (Request.QueryString["id"]!="")
					{
						ReadData(); 
						if(Locked.Checked) BtSubmit.Enabled = false;
					}
				}
				
				
				// Binding follows ReadData so the grids filter on the loaded key; in add mode they
				// match rows whose object id is empty.
				BindDbGridNote();
				BindDbGridFile();
				LabelCF.Text="<a HREF=../config/ShowField.aspx?Fid="+Wsdn_TalbeTra_Id.Text+"&Atype=Melvovex_TalbeTra_Knowledge ><B>*自定义字段信息*</B></A>&nbsp;&nbsp;";
			}

		}

		#region Web Form 设计器生成的代码
		/// <summary>
		/// InitializeComponent runs before base.OnInit so Page_Load is attached before the Load
		/// event fires.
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
		///		设计器支持所需的方法 - 不要使用代码编辑器 
		///		修改此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.Button1.Click += new System.EventHandler(this.Button1_Click);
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
		
		/// <summary>
		/// Each click flips the panel; view state keeps the result across postbacks.
		/// </summary>
		private void Button1_Click(object sender, System.EventArgs e)
		{
			Panel1.Visible=!Panel1.Visible;	 
		}

		private void Button5_Click(object sender, System.EventArgs e)
		{
			Panel3.Visible=!Panel3.Visible;
		}


		private void BtSubmit_Click(object sender, System.EventArgs e)
		{
			if(!ValidateCustom())
				return;

				// The postback URL keeps its original query string, so the mode chosen when the
				// page was opened decides every submit.
				if(Request.QueryString["mode"]=="add")
				{	 
					// Checkboxes become "Y" or "N", the same strings ReadData compares against
					// when loading.
					AddData(Wsdn_TalbeTra_Name.Text,Wsdn_TalbeTra_Class.Text,Wsdn_TalbeTra_Prior.Text,Wsdn_TalbeTra_Department.Text,Wsdn_TalbeTra_Info.Text,Wsdn_TalbeTra_IsPublic.Checked==true?"Y":"N",Locked.Checked==true?"Y":"N",DeleteFlag.Checked==true?"Y":"N");
					Session["posttype"]="a";  
					Session["postnew"]="../Office/KnowledgeEdit.aspx?mode=add";
					Session["postlist"]="../Office/Knowledge.aspx"; 
					// Response.Redirect ends the request, so the Msg text set by AddData is never
					// rendered.
					Response.Redirect("../include/Isok.aspx"); 
				}
				else
				{ 
					// Throws FormatException if the id box is empty or not numeric.
					EditData(Convert.ToInt32(Wsdn_TalbeTra_Id.Text),Wsdn_TalbeTra_Name.Text,Wsdn_TalbeTra_Class.Text,Wsdn_TalbeTra_Prior.Text,Wsdn_TalbeTra_Department.Text,Wsdn_TalbeTra_Info.Text,Wsdn_TalbeTra_IsPublic.Checked==true?"Y":"N",Locked.Checked==true?"Y":"N",DeleteFlag.Checked==true?"Y":"N");  
					// posttype is "a", "e" or "c" depending on the action; postnew and postlist
					// are the two follow-up addresses left in Session for Isok.aspx.
					Session["posttype"]="e";  
					Session["postnew"]="../Office/KnowledgeEdit.aspx?mode=add";
					Session["postlist"]="../Office/Knowledge.aspx"; 
					Response.Redirect("../include/Isok.aspx"); 
				} 
		}

		/// <summary>
		/// Builds a two-column description/value table from the form, skipping empty fields; a
		/// record with only an id and a name yields two rows.
		/// </summary>
		private void BtPrint_Click(object sender, System.EventArgs e)
		{  
			DataTable dtPrint=new DataTable();
			dtPrint.Columns.Add(new DataColumn("描述",typeof(string)));
			dtPrint.Columns.Add(new DataColumn("对应值",typeof(string)));
			DataRow dr;
			if(Wsdn_TalbeTra_Id.Text!="")
			{dr=dtPrint.NewRow();     dr[0]="编号"; dr[1]=Wsdn_TalbeTra_Id.Text; dtPrint.Rows.Add(dr);}
			if(Wsdn_TalbeTra_Name.Text!="")
			{dr=dtPrint.NewRow();     dr[0]="主题"; dr[1]=Wsdn_TalbeTra_Name.Text; dtPrint.Rows.Add(dr);}
			if(Wsdn_TalbeTra_Class.Text!="")
			{dr=dtPrint.NewRow();     dr[0]="类别"; dr[1]=Wsdn_TalbeTra_Class.Text; dtPrint.Rows.Add(dr);}
			if(Wsdn_TalbeTra_Prior.Text!="")
			{dr=dtPrint.NewRow();   dr[0]="重要性"; dr[1]=Wsdn_TalbeTra_Prior.Text; dtPrint.Rows.Add(dr);}
			if(Wsdn_TalbeTra_Department.Text!="")
			{dr=dtPrint.NewRow();    dr[0]="所在部门";  dr[1]=Wsdn_TalbeTra_Department.Text; dtPrint.Rows.Add(dr);}
			if(Wsdn_TalbeTra_Info.Text!="")
			{dr=dtPrint.NewRow();    dr[0]="知识内容";  dr[1]=Wsdn_TalbeTra_Info.Text; dtPrint.Rows.Add(dr);}

			// The table and title are handed over through Session before the redirect.
			Session["PrintInfo"]=dtPrint;
			Session["title"]="知识库管理";	
			if(this.PrintList.SelectedIndex==0)
				Response.Redirect("../include/PrintInfo.aspx");
			else 
				Response.Redirect("../include/PrintInfoWord.aspx");
		}
		
		private void Button2_Click(object sender, System.EventArgs e)
		{
			Response.Redirect("Knowledge.aspx");
		}
		/// <summary>
		/// Loads the row whose key matches the "id" query value; a non-numeric id parses to 0.
		/// Errors are shown in Msg instead of being thrown.
		/// </summary>
		private void ReadData()
		{ 
			string sqlstr="";
			string tmp_id = Request.QueryString["id"]; //把此次会话的Session值赋给本地变量
			int id;
			int.TryParse(tmp_id,out id);
			
			// id is an int here, so only a number is appended to the statement.
			sqlstr="select * from  [Melvovex_TalbeTra_Knowledge] where  Melvovex_TalbeTra_Id="+id;
			try
			{ 
				WebHelp.ADOHelper date=new WebHelp.ADOHelper();
				OleDbDataReader dr=date.ExecuteRead(sqlstr); 
				// If several rows come back, the last one read fills the form.
				while(dr.Read())
				{
					Wsdn_TalbeTra_Id.Text=dr["Melvovex_TalbeTra_Id"].ToString();  
					Wsdn_TalbeTra_Name.Text= dr["Melvovex_TalbeTra_Name"].ToString(); 
					Wsdn_TalbeTra_Class.Text=dr["Melvovex_TalbeTra_Class"].ToString();
					Wsdn_TalbeTra_Prior.Text=dr["Melvovex_TalbeTra_Prior"].ToString();
					Wsdn_TalbeTra_Department.Text=dr["Melvovex_TalbeTra_Department"].ToString();
					Wsdn_TalbeTra_Info.Text= dr["Melvovex_TalbeTra_Info"].ToString();
					// Only an exact "Y" checks a box; "N", lowercase or DBNull leave it unchecked.
					if("Y"==dr["DeleteFlag"].ToString()) DeleteFlag.Checked=true; else DeleteFlag.Checked=false;
					if("Y"==dr["Melvovex_TalbeTra_IsPublic"].ToString()) Wsdn_TalbeTra_IsPublic.Checked=true; else Wsdn_TalbeTra_IsPublic.Checked=false;
					if("Y"==dr["Locked"].ToString()) Locked.Checked=true; else Locked.Checked=false;

				}
				date.DisposeD();
				dr.Close();
			}
			catch(Exception e)
			{
				Msg.Text=e.Message.ToString();
			}
		}
		/// <summary>
		/// Inserts a new row. Text values have single quotes doubled so they stay inside the SQL
		/// literals, e.g. O'Neil becomes O''Neil; the three flags are inserted as given because
		/// every caller passes only "Y" or "N".
		/// </summary>
		private void AddData(string Wsdn_TalbeTra_Name,string Wsdn_TalbeTra_Class,string Wsdn_TalbeTra_Prior,string Wsdn_TalbeTra_Department,string Wsdn_TalbeTra_Info,string Wsdn_TalbeTra_IsPublic,string Locked,string DeleteFlag)
		{	
			WebHelp.ADOHelper date=new WebHelp.ADOHelper();
			string sqlstr="insert into Melvovex_TalbeTra_Knowledge(Melvovex_TalbeTra_Name,Melvovex_TalbeTra_Class,Melvovex_TalbeTra_Prior,Melvovex_TalbeTra_Department,Melvovex_TalbeTra_Info,Melvovex_TalbeTra_IsPublic,Locked,DeleteFlag) values ('"
				+Wsdn_TalbeTra_Name.Replace("'","''")+"','"
				+Wsdn_TalbeTra_Class.Replace("'","''")+"','"
				+Wsdn_TalbeTra_Prior.Replace("'","''")+"','"
				+Wsdn_TalbeTra_Department.Replace("'","''")+"','"
				+Wsdn_TalbeTra_Info.Replace("'","''")+"','"
				+Wsdn_TalbeTra_IsPublic+"','"
				+Locked+"','"
				+DeleteFlag+"')";
			date.ExecuteUpdate(sqlstr);
			//记录日志
			VelsaTor.Include.Include.LogDo(Session["Name"].ToString(),"添加",Session["Department"].ToString(),sqlstr.Replace("'","="));
			date.DisposeD();
			Msg.Text="已成功添加记录"; 
		}
		/// <summary>
		/// Updates every editable column of the row with the given key, using the same quote
		/// doubling as AddData; the key is an int and is appended without quotes.
		/// </summary>
		private void EditData(int Wsdn_TalbeTra_Id,string Wsdn_TalbeTra_Name,string Wsdn_TalbeTra_Class,string Wsdn_TalbeTra_Prior,string Wsdn_TalbeTra_Department,string Wsdn_TalbeTra_Info,string Wsdn_TalbeTra_IsPublic,string Locked,string DeleteFlag)
		{	
			WebHelp.ADOHelper date=new WebHelp.ADOHelper();
			string sqlstr="update Melvovex_TalbeTra_Knowledge set Melvovex_TalbeTra_Name='"+Wsdn_TalbeTra_Name.Replace("'","''")+
				"',Melvovex_TalbeTra_Class='"+Wsdn_TalbeTra_Class.Replace("'","''")+
				"',Melvovex_TalbeTra_Prior='"+Wsdn_TalbeTra_Prior.Replace("'","''")+
				"',Melvovex_TalbeTra_Department='"+Wsdn_TalbeTra_Department.Replace("'","''")+
				"',Melvovex_TalbeTra_Info='"+Wsdn_TalbeTra_Info.Replace("'","''")+
				"',Melvovex_TalbeTra_IsPublic='"+Wsdn_TalbeTra_IsPublic+
				"',Locked='"+Locked+
				"',DeleteFlag='"+DeleteFlag+
				"' where Melvovex_TalbeTra_Id="+Wsdn_TalbeTra_Id+"";
			date.ExecuteUpdate(sqlstr);
			//记录日志
			VelsaTor.Include.Include.LogDo(Session["Name"].ToString(),"修改",Session["Department"].ToString(),sqlstr.Replace("'","="));
			date.DisposeD();
			Msg.Text="已成功修改记录"; 
		}

		/// <summary>
		/// Only the name field is required. Failures are bound to DGValidate and the method returns
		/// false so the caller stops; on success the grid is hidden.
		/// </summary>
		private bool ValidateCustom()
		{
			ArrayList al=new ArrayList();
			al.Add(new WebHelp.ValidateInfo("主题",Wsdn_TalbeTra_Name.Text,WebHelp.CheckType.IsNotEmpty) );
			
			DataTable dt=WebHelp.Validator.ValidateList(al);
			if(dt.Rows.Count>0) 
			{
				DGValidate.DataSource =  dt.DefaultView; //设置数据源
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
		/// Inserts a new row from the current form values with Locked forced to "N"; the id box is
		/// not used, so the source row is left unchanged.
		/// </summary>
		private void Btcopy_Click(object sender, System.EventArgs e)
		{
			if(!ValidateCustom())
				return;

			AddData(Wsdn_TalbeTra_Name.Text,Wsdn_TalbeTra_Class.Text,Wsdn_TalbeTra_Prior.Text,Wsdn_TalbeTra_Department.Text,Wsdn_TalbeTra_Info.Text,Wsdn_TalbeTra_IsPublic.Checked==true?"Y":"N","N",DeleteFlag.Checked==true?"Y":"N");
			Msg.Text="已成功复制记录"; 
			Session["posttype"]="c";   
			Session["postnew"]="../Office/KnowledgeEdit.aspx?mode=add";
			Session["postlist"]="../Office/Knowledge.aspx"; 
			Response.Redirect("../include/Isok.aspx"); 
		}

		/// <summary>
		/// Adds a note tied to this record. Its type string matches the filter in BindDbGridNote
		/// and DeleteFlag is 'N', so it appears after the rebind; the button is disabled in add
		/// mode because no key exists yet.
		/// </summary>
		private void Button6_Click(object sender, System.EventArgs e)
		{
			WebHelp.ADOHelper date=new WebHelp.ADOHelper();
			string sqlstr="insert into Melvovex_TalbeTra_Note(Melvovex_TalbeTra_Name,Melvovex_TalbeTra_Type,Melvovex_TalbeTra_ObjectId,Melvovex_TalbeTra_Employee,Melvovex_TalbeTra_Department,Melvovex_TalbeTra_Time,Melvovex_TalbeTra_Status,DeleteFlag) values ('"
				+TextBox1.Text.Replace("'","''")+"','知识库','"
				+Wsdn_TalbeTra_Id.Text.Replace("'","''")+"','"
				+Session["Name"] + "','"
				+Session["Department"] + "','"
				+System.DateTime.Now.ToString() +"','备忘','N')";

			date.ExecuteUpdate(sqlstr);
			date.DisposeD();	

			Msg.Text="已成功发表备忘！"; 

			BindDbGridNote();

		}

		/// <summary>
		/// Shows only undeleted notes of the knowledge type whose object id equals this record's
		/// key, newest first.
		/// </summary>
		private void BindDbGridNote()
		{
			string selectSQL="select * from Melvovex_TalbeTra_Note where DeleteFlag='N' and Melvovex_TalbeTra_Type='知识库' and Melvovex_TalbeTra_ObjectId='" + Wsdn_TalbeTra_Id.Text.Replace("'","''") + "'";	 
			selectSQL+=" order by Melvovex_TalbeTra_Time desc";	 
			DataSet ds = new DataSet();
			WebHelp.ADOHelper date=new WebHelp.ADOHelper();
			ds= date.ExecuteGet(selectSQL);
			date.DisposeD();
			// Session["PageSizeS"] must hold an integer string or Convert.ToInt32 throws.
			DataGridNote.PageSize=Convert.ToInt32(Session["PageSizeS"].ToString());
			DataGridNote.DataSource=ds.Tables[0].DefaultView;//设置数据源
			DataGridNote.DataBind(); 
		}


		//**************************************文档管理****************************************

		private void BtFile_Click(object sender, System.EventArgs e)
		{ 
			// Passes the record key, the type string used by BindDbGridFile and the current URL,
			// encoded so its own query string arrives as one parameter.
			Response.Redirect("../include/fileup.aspx?thisid=" + Wsdn_TalbeTra_Id.Text+ "&url=" + Server.UrlEncode(Request.Url.AbsoluteUri) + "&filetype=知识库&Status=相关文件"); 
		}


		#region 绑定Select
		/// <summary>
		/// Same filter and ordering as BindDbGridNote, applied to the Melvovex_TalbeTra_Url table
		/// for attached files.
		/// </summary>
		void BindDbGridFile()
		{ 
			string selectSQL="select * from Melvovex_TalbeTra_Url where DeleteFlag='N' and Melvovex_TalbeTra_Type='知识库' and Melvovex_TalbeTra_ObjectId='" + Wsdn_TalbeTra_Id.Text.Replace("'","''") + "'";	 
			selectSQL+=" order by Melvovex_TalbeTra_Time desc";	 
			DataSet ds = new DataSet();
			WebHelp.ADOHelper date=new WebHelp.ADOHelper();
			ds= date.ExecuteGet(selectSQL);
			date.DisposeD();
			DataGridFile.PageSize=Convert.ToInt32(Session["PageSizeS"].ToString());
			DataGridFile.DataSource=ds.Tables[0].DefaultView;//设置数据源
			DataGridFile.DataBind(); 
		}	
		#endregion 绑定Select 


	}
}
