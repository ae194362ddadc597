/*
 * Shows one record of a twelve-field form for viewing, adding or editing, with a notes list, an
 * attachments list and a Word or HTML printout. The twelve labels come from the InfopathConfig row
 * whose Id is the pid query value, and the values come from the infopath row whose Id is the id
 * query value. The pid label and the Id text box carry these keys across postbacks, and submit,
 * copy, notes, files and printing all read them from there. Printing opens the template named
 * pid.doc from ../Documents and fills its mail-merge region from the same infopath row, so curPath
 * must be set before OpenDoc runs.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Aspose.Word;

namespace VelsaTor.Infopath
{
	using System;

	/// <summary>
	///		编辑个人信息
	/// </summary>
	public class pathedit : Page
	{

		#region Web 服务器控件
		/// <summary>
		///		Button1 控件
		/// </summary>
		protected System.Web.UI.WebControls.Button Button1;
		/// <summary>
		///		Id 控件
		/// </summary>
		protected System.Web.UI.WebControls.TextBox Id;
		/// <summary>
		///		Panel1 控件
		/// </summary>
		protected System.Web.UI.WebControls.Panel Panel1;
		/// <summary>
		///		Button5 控件
		/// </summary>
		protected System.Web.UI.WebControls.Button Button5;
		/// <summary>
		///		Wsdn_TalbeTra_Info 控件
		/// </summary>
		protected FreeTextBoxControls.FreeTextBox Wsdn_TalbeTra_Info;
		/// <summary>
		///		Panel3 控件
		/// </summary>
		protected System.Web.UI.WebControls.Panel Panel3;
		/// <summary>
		///		BtSubmit 控件
		/// </summary>
		protected System.Web.UI.WebControls.Button BtSubmit;
		/// <summary>
		///		Btcopy 控件
		/// </summary>
		protected System.Web.UI.WebControls.Button Btcopy;
		/// <summary>
		///		BtFile 控件
		/// </summary>
		protected System.Web.UI.WebControls.Button BtFile;
		/// <summary>
		///		Button2 控件
		/// </summary>
		protected System.Web.UI.WebControls.Button Button2;
		/// <summary>
		///		BtPrint 控件
		/// </summary>
		protected System.Web.UI.WebControls.Button BtPrint;
		/// <summary>
		///		Msg 控件
		/// </summary>
		protected System.Web.UI.WebControls.Label Msg;
		/// <summary>
		///		DGValidate 控件
		/// </summary>
		protected System.Web.UI.WebControls.DataGrid DGValidate;
		/// <summary>
		///		Label38 控件
		/// </summary>
		protected Label Label38;
		/// <summary>
		///		TextBox1 控件
		/// </summary>
		protected System.Web.UI.WebControls.TextBox TextBox1;
		/// <summary>
		///		DataGridNote 控件
		/// </summary>
		protected System.Web.UI.WebControls.DataGrid DataGridNote;
		/// <summary>
		///		Label6 控件
		/// </summary>
		protected Label Label6;
		/// <summary>
		///		t1 控件
		/// </summary>
		protected System.Web.UI.WebControls.TextBox t1;
		/// <summary>
		///		t2 控件
		/// </summary>
		protected System.Web.UI.WebControls.TextBox t2;
		/// <summary>
		///		t3 控件
		/// </summary>
		protected System.Web.UI.WebControls.TextBox t3;
		/// <summary>
		///		t4 控件
		/// </summary>
		protected System.Web.UI.WebControls.TextBox t4;
		/// <summary>
		///		t5 控件
		/// </summary>
		protected System.Web.UI.WebControls.TextBox t5;
		/// <summary>
		///		t6 控件
		/// </summary>
		protected System.Web.UI.WebControls.TextBox t6;
		/// <summary>
		///		t7 控件
		/// </summary>
		protected System.Web.UI.WebControls.TextBox t7;
		/// <summary>
		///		t8 控件
		/// </summary>
		protected System.Web.UI.WebControls.TextBox t8;
		/// <summary>
		///		t9 控件
		/// </summary>
		protected System.Web.UI.WebControls.TextBox t9;
		/// <summary>
		///		t10 控件
		/// </summary>
		protected System.Web.UI.WebControls.TextBox t10;
		/// <summary>
		///		t11 控件
		/// </summary>
		protected System.Web.UI.WebControls.TextBox t11;
		/// <summary>
		///		t12 控件
		/// </summary>
		protected System.Web.UI.WebControls.TextBox t12;
		/// <summary>
		///		l1 控件
		/// </summary>
		protected System.Web.UI.WebControls.Label l1;
		/// <summary>
		///		l2 控件
		/// </summary>
		protected System.Web.UI.WebControls.Label l2;
		/// <summary>
		///		l3 控件
		/// </summary>
		protected System.Web.UI.WebControls.Label l3;
		/// <summary>
		///		l4 控件
		/// </summary>
		protected System.Web.UI.WebControls.Label l4;
		/// <summary>
		///		l5 控件
		/// </summary>
		protected System.Web.UI.WebControls.Label l5;
		/// <summary>
		///		l6 控件
		/// </summary>
		protected System.Web.UI.WebControls.Label l6;
		/// <summary>
		///		l7 控件
		/// </summary>
		protected System.Web.UI.WebControls.Label l7;
		/// <summary>
		///		l8 控件
		/// </summary>
		protected System.Web.UI.WebControls.Label l8;
		/// <summary>
		///		l9 控件
		/// </summary>
		protected System.Web.UI.WebControls.Label l9;
		/// <summary>
		///		l10 控件
		/// </summary>
		protected System.Web.UI.WebControls.Label l10;
		/// <summary>
		///		l11 控件
		/// </summary>
		protected System.Web.UI.WebControls.Label l11;
		/// <summary>
		///		l12 控件
		/// </summary>
		protected System.Web.UI.WebControls.Label l12;
		/// <summary>
		///		pid 控件
		/// </summary>
		protected System.Web.UI.WebControls.Label pid;
		/// <summary>
		///		Label1 控件
		/// </summary>
		protected System.Web.UI.WebControls.Label Label1;
		/// <summary>
		///		Wsdn_TalbeTra_Name 控件
		/// </summary>
		protected System.Web.UI.WebControls.TextBox Wsdn_TalbeTra_Name;
		/// <summary>
		///		Label2 控件
		/// </summary>
		protected System.Web.UI.WebControls.Label Label2;
		/// <summary>
		///		Wsdn_TalbeTra_Time 控件
		/// </summary>
		protected System.Web.UI.WebControls.TextBox Wsdn_TalbeTra_Time;
		/// <summary>
		///		BtNote 控件
		/// </summary>
		protected System.Web.UI.WebControls.Button BtNote;
		/// <summary>
		///		DropDownList1 控件
		/// </summary>
		protected System.Web.UI.WebControls.DropDownList DropDownList1;
		/// <summary>
		///		DataGridFile 控件
		/// </summary>
		protected System.Web.UI.WebControls.DataGrid DataGridFile;

		//curPath为当前aspx目录的路径
		private string curPath;

		/// <summary>
		/// Set by ReadData from the row's Id column; as a plain field it holds only for the current
		/// request.
		/// </summary>
		public int infoId;
		protected HyperLink HyperLink1;
		#endregion
		
		/// <summary>
		/// The work here runs only on the first request, and later postbacks rely on view state to
		/// keep pid, Id and the field values.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
			if (!IsPostBack)
			{
				// A missing pid gives null, and Convert.ToInt32(null) returns 0, so showlabel then
				// looks for config row 0.
				pid.Text=Request.QueryString["pid"];	
				showlabel(Convert.ToInt32(Request.QueryString["pid"]));
				// Add mode disables print, copy, note and file because each of them needs an
				// existing record Id, which is still empty here.
				if (Request.QueryString["mode"] == "add")
				{
					BtSubmit.Text="添加记录";
					BtPrint.Enabled=false;
					Btcopy.Enabled=false;
					// These two boxes are only filled for display, since AddData writes the
					// session name and the current time itself; a missing Session["Name"] throws
					// here.
					Wsdn_TalbeTra_Name.Text=Session["Name"].ToString();
					Wsdn_TalbeTra_Time.Text=DateTime.Now.ToString();
					BtNote.Enabled=false;
					BtFile.Enabled=false;
				}
				else
				{
					BtSubmit.Text="修改记录";
					// A missing id is null, not empty, so ReadData still runs, and its TryParse
					// then leaves 0.
					if (Request.QueryString["id"]!="")
					{
						ReadData();
					}
					// The grids bind after ReadData because both filter on Id.Text, which ReadData
					// fills.
					BindDbGridNote();
					BindDbGridFile();
					// Appends the pid and ".doc" to the designed link, so pid 7 gives a link
					// ending in 7.doc, the same name Createinfo opens as its template.
					HyperLink1.NavigateUrl=HyperLink1.NavigateUrl+pid.Text+".doc";
				}
			}
		}

		#region Web 窗体设计器生成的代码
		/// <summary>
		/// InitializeComponent runs before base.OnInit, so every handler, Load included, is
		/// attached before the page raises its events.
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
		///		设计器支持所需的方法 - 不要使用代码编辑器修改
		///		此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{			
			this.Button1.Click += new System.EventHandler(this.Button1_Click);
			this.Button5.Click += new System.EventHandler(this.Button5_Click);
			this.BtSubmit.Click += new System.EventHandler(this.BtSubmit_Click);
			this.Btcopy.Click += new System.EventHandler(this.Btcopy_Click);
			this.BtFile.Click += new System.EventHandler(this.BtFile_Click);
			this.BtPrint.Click += new System.EventHandler(this.BtPrint_Click);
			this.Button2.Click += new System.EventHandler(this.Button2_Click);
			this.BtNote.Click += new System.EventHandler(this.Button6_Click);
			this.DataGridFile.DeleteCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.DataGridFile_DeleteCommand);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
		/// <summary>
		/// Doubles each single quote so the text fits inside a '...' SQL literal, and turns null
		/// into an empty string; for example it's becomes it''s.
		/// </summary>
		private static string SqlText(string value)
		{
			return value == null ? "" : value.Replace("'", "''");
		}
		private void Button1_Click(object sender, System.EventArgs e)
		{
			// The visibility flag is kept in view state, so each click flips it from the last
			// rendered state.
			Panel1.Visible=!Panel1 .Visible;
		}
		private void Button5_Click(object sender, System.EventArgs e)
		{
			Panel3 .Visible=!Panel3 .Visible;
		}
		/// <summary>
		/// The mode stays on the request URL across postbacks, so the same query string picks
		/// insert or update; in edit mode an empty Id.Text makes Convert.ToInt32 throw a
		/// FormatException.
		/// </summary>
		private void BtSubmit_Click(object sender, System.EventArgs e)
		{
			if (Request.QueryString["mode"] == "add")
				AddData(t1.Text,t2.Text,t3.Text,t4.Text,t5.Text,t6.Text,t7.Text,t8.Text,t9.Text,t10.Text,t11.Text,t12.Text,Convert.ToInt32(pid.Text),Wsdn_TalbeTra_Info.Text);
			else
				EditData(Convert.ToInt32(Id.Text),t1.Text,t2.Text,t3.Text,t4.Text,t5.Text,t6.Text,t7.Text,t8.Text,t9.Text,t10.Text,t11.Text,t12.Text,Wsdn_TalbeTra_Info.Text);
		}
		private void Btcopy_Click(object sender, System.EventArgs e)
		{
			// Inserts the current values as a new row under the same pid and leaves Id.Text
			// unchanged, so the page still points at the row it was showing.
			AddData(t1.Text,t2.Text,t3.Text,t4.Text,t5.Text,t6.Text,t7.Text,t8.Text,t9.Text,t10.Text,t11.Text,t12.Text,Convert.ToInt32(pid.Text),Wsdn_TalbeTra_Info.Text);
			Msg.Text="已成功复制记录";
		}
		private void Button2_Click(object sender, System.EventArgs e)
		{
			Response.Redirect("myinfopath.aspx");
		}
		private void showlabel(int id)
		{
			string strSql="";

			// The id is an int, so the text holds only a number.
			strSql="select * from  [InfopathConfig] where Id="+id;
			try
			{

				WebHelp.ADOHelper oledb= new WebHelp.ADOHelper();
				OleDbDataReader dr =oledb.ExecuteRead (strSql);
				while(dr.Read ())
				{
		// Each row read overwrites the labels, so with several rows the last one wins, and with
		// none the labels keep their designer text.
		l1.Text=dr["l1"].ToString();l2.Text=dr["l2"].ToString();l3.Text=dr["l3"].ToString();l4.Text=dr["l4"].ToString();l5.Text=dr["l5"].ToString();l6.Text=dr["l6"].ToString();l7.Text=dr["l7"].ToString();l8.Text=dr["l8"].ToString();l9.Text=dr["l9"].ToString();l10.Text=dr["l10"].ToString();l11.Text=dr["l11"].ToString();l12.Text=dr["l12"].ToString();
				}
				oledb.DisposeD();  
				dr.Close();     
			}
			catch(Exception ex) 
			{
				// Errors are shown in Msg and are not rethrown, so the page still renders.
				Msg.Text = ex.Message.ToString();
			}
		}
		private void ReadData()
		{
			string strSql="";
			string id=Request.QueryString["id"]; 
			int idValue;
			// TryParse leaves 0 on failure, so "abc" runs the select with Id=0.
			int.TryParse(id, out idValue);

			strSql="select * from  [infopath] where Id="+idValue;
			try
			{

				WebHelp.ADOHelper oledb= new WebHelp.ADOHelper();
				OleDbDataReader dr =oledb.ExecuteRead (strSql);
				while(dr.Read ())
				{
			    // The Melvovex_ columns fill the Wsdn_ controls, and Id.Text set here is the key
			    // that submit, notes, files and print read on later postbacks.
			    t1.Text=dr["t1"].ToString();t2.Text=dr["t2"].ToString();t3.Text=dr["t3"].ToString();t4.Text=dr["t4"].ToString();t5.Text=dr["t5"].ToString();t6.Text=dr["t6"].ToString();t7.Text=dr["t7"].ToString();t8.Text=dr["t8"].ToString();t9.Text=dr["t9"].ToString();t10.Text=dr["t10"].ToString();t11.Text=dr["t11"].ToString();t12.Text=dr["t12"].ToString();Wsdn_TalbeTra_Info.Text=dr["Melvovex_TalbeTra_Info"].ToString();Wsdn_TalbeTra_Name.Text=dr["Melvovex_TalbeTra_Name"].ToString();Wsdn_TalbeTra_Time.Text=dr["Melvovex_TalbeTra_Time"].ToString();infoId=Convert.ToInt32(dr["Id"].ToString());
				    Id.Text=dr["Id"].ToString();
				}
				oledb.DisposeD();
				dr.Close();     
			}
			catch(Exception ex) 
			{
				Msg.Text = ex.Message.ToString();
			}
		}
		
		private void AddData(string t1,string t2,string t3,string t4,string t5,string t6,string t7,string t8,string t9,string t10,string t11,string t12,int pid,string Wsdn_TalbeTra_Info)
		{		
			WebHelp.ADOHelper oledb= new WebHelp.ADOHelper();
			// The pid goes in unquoted as a number, the name comes from the session rather than
			// from the text box, and the time is DateTime.Now in the server's culture format.
			string strSql ="insert into infopath(t1,t2,t3,t4,t5,t6,t7,t8,t9,t10,t11,t12,pid,Melvovex_TalbeTra_Info,Melvovex_TalbeTra_name,Melvovex_TalbeTra_time) values ('"+SqlText(t1)+"','"+SqlText(t2)+"','"+SqlText(t3)+"','"+SqlText(t4)+"','"+SqlText(t5)+"','"+SqlText(t6)+"','"+SqlText(t7)+"','"+SqlText(t8)+"','"+SqlText(t9)+"','"+SqlText(t10)+"','"+SqlText(t11)+"','"+SqlText(t12)+"',"+pid+",'"+Wsdn_TalbeTra_Info.Replace("'","''")+"','"+ SqlText(Session["Name"].ToString())+"','"+DateTime.Now.ToString() +"')";
			oledb.ExecuteUpdate (strSql);
			oledb.DisposeD();	
			Msg.Text="已成功添加记录";
		}
		private void EditData(int Id,string t1,string t2,string t3,string t4,string t5,string t6,string t7,string t8,string t9,string t10,string t11,string t12,string Wsdn_TalbeTra_Info)
		{		
			WebHelp.ADOHelper oledb= new WebHelp.ADOHelper();
			// Only t1 to t12 and the info column change, so pid, name and time keep their values
			// from the insert.
			string strSql ="update infopath set t1='"+SqlText(t1)+"',t2='"+SqlText(t2)+"',t3='"+SqlText(t3)+"',t4='"+SqlText(t4)+"',t5='"+SqlText(t5)+"',t6='"+SqlText(t6)+"',t7='"+SqlText(t7)+"',t8='"+SqlText(t8)+"',t9='"+SqlText(t9)+"',t10='"+SqlText(t10)+"',t11='"+SqlText(t11)+"',t12='"+SqlText(t12)+"',Melvovex_TalbeTra_Info='"+Wsdn_TalbeTra_Info.Replace("'","''")+"' where Id="+Id+"";
			oledb.ExecuteUpdate (strSql);
			oledb.DisposeD();	
			Msg.Text="已成功修改记录";
		}
		private void Button6_Click(object sender, System.EventArgs e)
		{
			WebHelp.ADOHelper ado = new WebHelp.ADOHelper();
			// The note gets the same fixed type string the note grid filters on, Id.Text as its
			// object id and DeleteFlag 'N' so it is listed; Convert.ToString turns a missing
			// session value into an empty string instead of throwing.
			string strSql="insert into Melvovex_TalbeTra_Note(Melvovex_TalbeTra_Name,Melvovex_TalbeTra_Type,Melvovex_TalbeTra_ObjectId,Melvovex_TalbeTra_Employee,Melvovex_TalbeTra_Department,Melvovex_TalbeTra_Time,Melvovex_TalbeTra_Status,DeleteFlag) values ('"+SqlText(TextBox1.Text)+"','随心所欲','"+SqlText(Id.Text)+"','"+SqlText(Convert.ToString(Session["Name"]))+"','"+SqlText(Convert.ToString(Session["Department"]))+"','"+DateTime .Now.ToString()+"','评论','N')";
			ado.ExecuteUpdate (strSql);     
			ado.DisposeD();
			Msg.Text="已成功发表评论！";
			// The grid is rebound so the new note shows in this response.
			BindDbGridNote();
		}
		private void BtFile_Click(object sender, System.EventArgs e)
		{
			// Passes the record id, the current URL encoded so its own query string stays a single
			// parameter, and the same fixed type string the file grid filters on.
			Response.Redirect("../include/fileup.aspx?thisid="+Id.Text +"&url="+Server.UrlEncode(Request.Url.AbsoluteUri)+"&filetype="+"随心所欲"+"&Status="+"相关文件");
		}
		private void BindDbGridNote()
		{
			// Lists only rows with DeleteFlag 'N' for this type and record, newest first.
			string strSql="select * from Melvovex_TalbeTra_Note where DeleteFlag='N' and Melvovex_TalbeTra_Type='"+"随心所欲"+"' and Melvovex_TalbeTra_ObjectId='"+SqlText(Id.Text)+"'";
			strSql=strSql+" order by Melvovex_TalbeTra_Time desc";
			DataSet ds=new DataSet();
			WebHelp.ADOHelper ado = new WebHelp.ADOHelper();
			ds= ado.ExecuteGet(strSql);
			ado.DisposeD();
			// A missing PageSizeS session value throws here, before any binding.
			DataGridNote.PageSize=Convert.ToInt32(Session["PageSizeS"].ToString());
			DataGridNote.DataSource=ds.Tables[0].DefaultView;
			DataGridNote.DataBind();
		}
		private void BindDbGridFile()
		{
			// Uses the same filter as the note grid but reads the attachment table.
			string strSql="select * from Melvovex_TalbeTra_Url where DeleteFlag='N' and Melvovex_TalbeTra_Type='"+"随心所欲"+"' and Melvovex_TalbeTra_ObjectId='"+SqlText(Id.Text)+"'";
			strSql=strSql+" order by Melvovex_TalbeTra_Time desc";
			DataSet ds=new DataSet();
			WebHelp.ADOHelper ado = new WebHelp.ADOHelper();
			ds= ado.ExecuteGet(strSql);
			ado.DisposeD();
			DataGridFile.PageSize=Convert.ToInt32(Session["PageSizeS"].ToString());
			DataGridFile.DataSource=ds.Tables[0].DefaultView;
			DataGridFile.DataBind();
		}
		private void DataGridFile_DeleteCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			WebHelp.ADOHelper ado = new WebHelp.ADOHelper();
			// The first cell of the clicked row must hold the attachment's Melvovex_TalbeTra_Id as
			// a number, or Convert.ToInt32 throws; this removes the row itself rather than setting
			// DeleteFlag, then rebinds.
			string strSql="delete  from Melvovex_TalbeTra_Url where  Melvovex_TalbeTra_Id="+Convert.ToInt32(e.Item .Cells[0].Text.Trim());
			ado.ExecuteUpdate (strSql);       
			ado.DisposeD();
			BindDbGridFile();
		}

#region 打印
		private void BtPrint_Click(object sender, System.EventArgs e)
		{
			//Aspose.Word.dll授权码
			string s=MapPath("../bin")+"//Aspose.Word.lic";
			// The license file is read from the site's bin folder before any document is built.
			Aspose.Word.Word.SetLicense(s,this);

			// 设置当前处理目录信息
			curPath = this.MapPath("../Documents");;

			// 生成的Word文件名称
			string fileName="info"+Id.Text;
	
			// curPath is set above because Createinfo opens its template through OpenDoc, which
			// builds the path from curPath.
			Document doc=Createinfo();
			//先创建文档再打印，按DropDownList1的选择确定打印输出格式
			if(DropDownList1.SelectedIndex  ==0)
			{
				// Index 0 sends Word output, index 1 sends HTML, and any other index sends nothing
				// before the response ends.
				DemoUtil.SendToBrowser(doc,fileName,"word",this);
			}
			if(DropDownList1.SelectedIndex  ==1)
			{
				DemoUtil.SendToBrowser(doc,fileName,"html",this);
			}
			// Ends the response right after the document is sent, so no page markup is added to
			// the file.
			Response.End();
		}

		/// <summary>
		/// 数据库不保存正本，只保存数据
		/// </summary>
		/// <returns></returns>
		private Aspose.Word.Document Createinfo()
		{
			// The template holds the layout and the database holds only the field values.
			Aspose.Word.Document doc =this.OpenDoc( pid.Text+".doc");
			OleDbConnection conn = null;
			OleDbDataReader dr= null;
			try
			{
				//设置数据库连接对象信息
				conn = new OleDbConnection(this.GetConnString() );
				conn.Open();   	   

				//使用带参数的查询创建OleDbCommand对象
				OleDbCommand comm = new OleDbCommand("SELECT * FROM infopath where id=?" , conn);
				// OleDb binds parameters by position to each ?, so the "@id" name plays no part;
				// an empty Id.Text throws here before the query runs.
				comm.Parameters.AddWithValue("@id", Convert.ToInt32(Id.Text));
				dr = comm.ExecuteReader();
				//使datareader的数据应用于邮件合并域
				doc.MailMerge.ExecuteWithRegions(dr,"info");
			}
			//退出时关闭datareader和连接
			finally
			{
				// The reader and the connection are closed even if the merge throws; the exception
				// still reaches BtPrint_Click, which does not catch it.
				if (dr!=null)
					dr.Close();
				if (conn!=null)
					conn.Close();
			}
			return doc;
		}


		/// <summary>
		/// 从数据库获得数据集（和mail merge结合的时候需要）
		/// </summary>
		/// <param name="tableName"></param>
		/// <param name="commandText"></param>
		/// <returns></returns>
		private DataTable ExecuteDataTable(string tableName, string commandText)
		{
			OleDbConnection conn = null;
			try
			{
				//设置数据库连接对象信息
				conn = new OleDbConnection(this.GetConnString());
				OleDbCommand comm = new OleDbCommand(commandText, conn);
				//使用OleDbDataAdapter的Fill方法将数据存储进DataTable
				OleDbDataAdapter da = new OleDbDataAdapter(comm);
				DataTable dt = new DataTable(tableName);
				da.Fill(dt);
				return dt;
			}
			finally
			{
				if(conn!=null)
					conn.Close();
			}
		}
		/// <summary>
		/// 打开一个doc文件
		/// </summary>
		private Aspose.Word.Document OpenDoc(string fileName)
		{
			Aspose.Word.Word wd = new Word();
			// Joins the folder and the name with a backslash, so curPath and "7.doc" give
			// curPath\7.doc.
			Document doc =wd.Open(string.Format("{0}\\{1}",this.curPath,fileName)) ;
			return doc;
			
		}
		/// <summary>
		/// 获取当前连接字符串信息
		/// </summary>
		private string GetConnString()
		{
			// Createinfo opens its own connection with this appSettings value rather than going
			// through the helper class.
			string connStr=System.Configuration.ConfigurationSettings.AppSettings["ConnectionString"];  
			return connStr;
		}
#endregion
	}

}
