/*
 * Code-behind for a web form that creates, edits, copies and prints one row of the
 * Melvovex_TalbeTra_Advise table, and lists the notes and uploaded files attached to that row. The
 * query string drives it: mode=add starts a blank form, and otherwise the id value picks the row
 * that ReadData loads into the controls on the first request. The submit and copy buttons validate
 * the form, build SQL text with quotes doubled by SqlText, run it through WebHelp.ADOHelper, then
 * store their outcome in session and redirect to a shared confirmation page. The note and file
 * grids filter on the text of the Id box, so that box must be filled before they bind.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Collections;

namespace VelsaTor.Crm
{
	public class ClientSuggestEdit : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.Label Label2;
		/// <summary>
		/// Holds the key of the loaded row; the edit path, the note and file grids, the note insert
		/// and the upload link all read it from here.
		/// </summary>
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Id;
		protected System.Web.UI.WebControls.Label Label3;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Linkman;
		protected System.Web.UI.WebControls.Label Label5;
		protected System.Web.UI.WebControls.Label Label10;
		protected System.Web.UI.WebControls.Label Label11;
		protected System.Web.UI.WebControls.Label Label9;
		protected System.Web.UI.WebControls.Label Label8;
		protected System.Web.UI.WebControls.Label Label16;
		protected System.Web.UI.WebControls.Panel Panel1;
		protected System.Web.UI.WebControls.Button Button5;
		protected System.Web.UI.WebControls.Panel Panel3;
		protected System.Web.UI.WebControls.Button BtSubmit;
		protected System.Web.UI.WebControls.Button Btcopy;
		protected System.Web.UI.WebControls.Button Button2;
		protected System.Web.UI.WebControls.Button BtPrint;
		protected System.Web.UI.WebControls.Button BtFile;
		protected System.Web.UI.WebControls.Label Msg;
		protected System.Web.UI.WebControls.Label Label35;
		protected System.Web.UI.WebControls.TextBox TextBox1;
		protected System.Web.UI.WebControls.Button Button6;
		protected System.Web.UI.WebControls.DataGrid DataGridNote;
		protected System.Web.UI.WebControls.Label Label40;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Phone;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Type;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Employee;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Product;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Prior;
		/// <summary>
		/// This check box and IsAccept map to columns stored as the text "Y" or "N", converted in
		/// ReadData and in the submit handlers.
		/// </summary>
		protected System.Web.UI.WebControls.CheckBox DeleteFlag;
		protected System.Web.UI.WebControls.CheckBox IsAccept;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Time;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Client;
		protected System.Web.UI.WebControls.Label LabelCF;
		protected FreeTextBoxControls.FreeTextBox Melvovex_TalbeTra_Info;
		protected System.Web.UI.WebControls.DropDownList PrintList;
		/// <summary>
		/// Mirrors the add_x column; add mode seeds it with "0" so the insert has a number to
		/// parse.
		/// </summary>
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Clientid;
		protected System.Web.UI.WebControls.DataGrid DGValidate;
		protected System.Web.UI.WebControls.DataGrid DataGridFile;
	
		/// <summary>
		/// Runs its setup only on the first GET, so values a user typed are not overwritten on
		/// postback.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
			
			// 在此处放置用户代码以初始化页面
			if(!IsPostBack)
			{
				if(Request.QueryString["mode"]=="add")
				{
					BtSubmit.Text="添加建议";
					Panel3.Visible=true;
					BtPrint.Enabled=false;
					// The default timestamp uses the server's current culture format, and that
					// text is stored as entered.
					Melvovex_TalbeTra_Time.Text=System.DateTime.Now.ToString();
					LabelCF.Visible=false;
					Melvovex_TalbeTra_Clientid.Text="0";
				}
				else
				{
					BtSubmit.Text="修改建议";
					Panel3.Visible=true;
					// A missing id is null, not "", so ReadData still runs and its failed parse
					// selects id 0.
					if(Request.QueryString["id"]!="")
						ReadData();
				}
				// Both grids bind after ReadData so they filter on the loaded Id; in add mode they
				// filter on whatever the Id box starts with.
				BindDbGridNote();
				BindDbGridFile();
			}
		}

		#region Web 窗体设计器生成的代码
		/// <summary>
		/// InitializeComponent runs before base.OnInit so Page_Load and the click handlers are
		/// attached before the Load event fires.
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
			this.Melvovex_TalbeTra_Time.TextChanged += new System.EventHandler(this.Melvovex_TalbeTra_Time_TextChanged);
			this.Button5.Click += new System.EventHandler(this.Button5_Click);
			this.BtSubmit.Click += new System.EventHandler(this.BtSubmit_Click);
			this.Btcopy.Click += new System.EventHandler(this.Btcopy_Click);
			this.Button2.Click += new System.EventHandler(this.Button2_Click);
			this.BtPrint.Click += new System.EventHandler(this.BtPrint_Click);
			this.BtFile.Click += new System.EventHandler(this.BtFile_Click);
			this.Button6.Click += new System.EventHandler(this.Button6_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		//收缩
		private void Button1_Click(object sender, System.EventArgs e)
		{
			// Each click flips the panel between shown and hidden; the state persists across
			// postbacks through view state.
			Panel1.Visible=!Panel1.Visible;
		}
		//收缩
		private void Button5_Click(object sender, System.EventArgs e)
		{
			Panel3.Visible=!Panel3.Visible;
		}
		
		/// <summary>
		/// Makes a value usable inside a quoted SQL literal by doubling each single quote, so
		/// O'Neil becomes O''Neil; a null value yields an empty string.
		/// </summary>
		private static string SqlText(object value)
		{
			string text=Convert.ToString(value);
			return text==null?"":text.Replace("'","''");
		}
	
		private void ReadData()
		{
			string strSql="";
			string id=Request.QueryString["id"];
			int idValue;
			// A non-numeric or missing id leaves idValue at 0, and the value is then placed into
			// the SQL as a plain integer.
			int.TryParse(id,out idValue);
			strSql="select * from  [Melvovex_TalbeTra_Advise] where  Melvovex_TalbeTra_Id="+idValue;

			try
			{
				WebHelp.ADOHelper newAdo=new WebHelp.ADOHelper();
				System.Data.OleDb.OleDbDataReader aRead=newAdo.ExecuteRead(strSql);
				// Every returned row overwrites the controls, so the last row wins; with no rows
				// the controls keep their markup values.
				while (aRead.Read()) 
				{					
					Melvovex_TalbeTra_Id.Text=aRead["Melvovex_TalbeTra_Id"].ToString();
					Melvovex_TalbeTra_Client.Text=aRead["Melvovex_TalbeTra_Client"].ToString();
					// The client id column is named add_x in the table, not after the control.
					Melvovex_TalbeTra_Clientid.Text=aRead["add_x"].ToString();
					Melvovex_TalbeTra_Linkman.Text=aRead["Melvovex_TalbeTra_Linkman"].ToString();
					Melvovex_TalbeTra_Time.Text=aRead["Melvovex_TalbeTra_Time"].ToString();
					Melvovex_TalbeTra_Phone.Text=aRead["Melvovex_TalbeTra_Phone"].ToString();
					Melvovex_TalbeTra_Type.Text=aRead["Melvovex_TalbeTra_Type"].ToString();
					Melvovex_TalbeTra_Employee.Text=aRead["Melvovex_TalbeTra_Employee"].ToString();
					Melvovex_TalbeTra_Product.Text=aRead["Melvovex_TalbeTra_Product"].ToString();
					Melvovex_TalbeTra_Prior.Text=aRead["Melvovex_TalbeTra_Prior"].ToString();
					Melvovex_TalbeTra_Info.Text=aRead["Melvovex_TalbeTra_Info"].ToString();
					if("Y"==aRead["DeleteFlag"].ToString()) DeleteFlag.Checked=true;
					else DeleteFlag.Checked=false;
					if("Y"==aRead["IsAccept"].ToString()) IsAccept.Checked=true;
					else IsAccept.Checked=false;				
				}
				aRead.Close();
			}
			catch(Exception ex)
			{
				// Any database or conversion error is only shown in Msg; the form keeps whatever
				// was filled before the failure.
				Msg.Text=ex.Message.ToString();
			}
		}



		private void BtSubmit_Click(object sender, System.EventArgs e)
		{
			// Validation failure shows the error grid and ends the click without writing anything.
			if(ValidateCustom()==false) return;
		    if(Request.QueryString["mode"]=="add") 
			{ 
				AddData( 
					Melvovex_TalbeTra_Client.Text, 
					Melvovex_TalbeTra_Clientid.Text, 
					Melvovex_TalbeTra_Linkman.Text, 
					Melvovex_TalbeTra_Time.Text, 
					Melvovex_TalbeTra_Phone.Text, 
					Melvovex_TalbeTra_Type.Text, 
					Melvovex_TalbeTra_Employee.Text, 
					Melvovex_TalbeTra_Product.Text, 
					Melvovex_TalbeTra_Prior.Text, 
					Melvovex_TalbeTra_Info.Text, 
				
					IsAccept.Checked?"Y":"N", 
					DeleteFlag.Checked?"Y":"N");
				// The single-letter codes a, e and c record which action ran, kept in session next
				// to the follow-up and list URLs before the redirect.
				Session["posttype"]="a";
				Session["postnew"]="../Cl/ClientSuggestEdit.aspx?mode=add";
				Session["postlist"]="../Cl/ClientSuggest.aspx";
				// Response.Redirect ends the response, so the message AddData sets in Msg is never
				// displayed.
				Response.Redirect("../include/Isok.aspx");
			}
			else 
			{
				// The edit path parses the Id box with Convert.ToInt32, which throws if the box is
				// empty or not a number.
				EditData(Convert.ToInt32(Melvovex_TalbeTra_Id.Text), 
					Melvovex_TalbeTra_Client.Text, 
					Melvovex_TalbeTra_Clientid.Text, 
					Melvovex_TalbeTra_Linkman.Text, 
					Melvovex_TalbeTra_Time.Text, 
					Melvovex_TalbeTra_Phone.Text, 
					Melvovex_TalbeTra_Type.Text, 
					Melvovex_TalbeTra_Employee.Text, 
					Melvovex_TalbeTra_Product.Text, 
					Melvovex_TalbeTra_Prior.Text, 
					Melvovex_TalbeTra_Info.Text, 
					IsAccept.Checked?"Y":"N", 
					DeleteFlag.Checked?"Y":"N");
				Session["posttype"]="e";
				Session["postnew"]="../Cl/ClientSuggestEdit.aspx?mode=add";
				Session["postlist"]="../Cl/ClientSuggest.aspx";
				Response.Redirect("../include/Isok.aspx");
			}
		}

		private void AddData(string Melvovex_TalbeTra_Client,string Melvovex_TalbeTra_Clientid,string Melvovex_TalbeTra_Linkman,string Melvovex_TalbeTra_Time,string Melvovex_TalbeTra_Phone,string Melvovex_TalbeTra_Type,string Melvovex_TalbeTra_Employee,string Melvovex_TalbeTra_Product,string Melvovex_TalbeTra_Prior,string Melvovex_TalbeTra_Info,string IsAccept,string DeleteFlag)
		{
			WebHelp.ADOHelper newAdo=new WebHelp.ADOHelper();
			string strSql;
			int clientId;
			// An unparsable client id becomes 0; the result is written unquoted as a number, while
			// every other value is quoted text.
			int.TryParse(Melvovex_TalbeTra_Clientid,out clientId);
			// The Info value comes from the rich text editor and has its quotes doubled inline
			// rather than through SqlText.
			strSql="insert into Melvovex_TalbeTra_Advise(Melvovex_TalbeTra_Client,add_x,Melvovex_TalbeTra_Linkman,Melvovex_TalbeTra_Time,Melvovex_TalbeTra_Phone,Melvovex_TalbeTra_Type,Melvovex_TalbeTra_Employee,Melvovex_TalbeTra_Product,Melvovex_TalbeTra_Prior,Melvovex_TalbeTra_Info,IsAccept,DeleteFlag) values ('"+SqlText(Melvovex_TalbeTra_Client)+"'," + clientId+",'"+SqlText(Melvovex_TalbeTra_Linkman)+"','"+SqlText(Melvovex_TalbeTra_Time)+"','"+SqlText(Melvovex_TalbeTra_Phone)+"','"+SqlText(Melvovex_TalbeTra_Type)+"','"+SqlText(Melvovex_TalbeTra_Employee)+"','"+SqlText(Melvovex_TalbeTra_Product)+"','"+SqlText(Melvovex_TalbeTra_Prior)+"','"+Melvovex_TalbeTra_Info.Replace("'","''")+"','"+SqlText(IsAccept)+"','"+SqlText(DeleteFlag)+"')";
			newAdo.ExecuteUpdate(strSql);
			newAdo.DisposeD();
			Msg.Text="已成功添加记录";
		}

		private void EditData(int Id,string Melvovex_TalbeTra_Client,string Melvovex_TalbeTra_Clientid,string Melvovex_TalbeTra_Linkman,string Melvovex_TalbeTra_Time,string Melvovex_TalbeTra_Phone,string Melvovex_TalbeTra_Type,string Melvovex_TalbeTra_Employee,string Melvovex_TalbeTra_Product,string Melvovex_TalbeTra_Prior,string Melvovex_TalbeTra_Info,string IsAccept,string DeleteFlag)
		{
			WebHelp.ADOHelper newAdo=new WebHelp.ADOHelper();
			string strSql;
			// Unlike the insert, add_x is written here as quoted text taken straight from the box,
			// and the row is matched by the integer Id.
			strSql="update Melvovex_TalbeTra_Advise set Melvovex_TalbeTra_Client='"+SqlText(Melvovex_TalbeTra_Client)+"',add_x='" + SqlText(Melvovex_TalbeTra_Clientid)+"',Melvovex_TalbeTra_Linkman='"+SqlText(Melvovex_TalbeTra_Linkman)+"',Melvovex_TalbeTra_Time='"+SqlText(Melvovex_TalbeTra_Time)+"',Melvovex_TalbeTra_Phone='"+SqlText(Melvovex_TalbeTra_Phone)+"',Melvovex_TalbeTra_Type='"+SqlText(Melvovex_TalbeTra_Type)+"',Melvovex_TalbeTra_Employee='"+SqlText(Melvovex_TalbeTra_Employee)+"',Melvovex_TalbeTra_Product='"+SqlText(Melvovex_TalbeTra_Product)+"',Melvovex_TalbeTra_Prior='"+SqlText(Melvovex_TalbeTra_Prior)+"',Melvovex_TalbeTra_Info='"+Melvovex_TalbeTra_Info.Replace("'","''")+"',IsAccept='"+SqlText(IsAccept)+"',DeleteFlag='"+SqlText(DeleteFlag)+"' where Melvovex_TalbeTra_Id="+Id+"";
			newAdo.ExecuteUpdate(strSql);
			newAdo.DisposeD();
			Msg.Text="已成功修改记录";
		}
		/// <summary>
		/// Checks one rule, that the type box is not empty; the validator returns one table row per
		/// failed rule, and any row shows the error grid and returns false.
		/// </summary>
		private bool ValidateCustom()
		{
			System.Collections.ArrayList infos = new System.Collections.ArrayList();
			infos.Add(new WebHelp.ValidateInfo("建议类型", Melvovex_TalbeTra_Type.Text, WebHelp.CheckType.IsNotEmpty));
			System.Data.DataTable dt = WebHelp.Validator.ValidateList(infos);
			if (dt.Rows.Count > 0)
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
		/// Inserts a new row from the current field values in every mode, so an edited suggestion
		/// can be saved as a copy while the original stays.
		/// </summary>
		private void Btcopy_Click(object sender, System.EventArgs e)
		{
			if(ValidateCustom()==false) return;
			AddData( 
				Melvovex_TalbeTra_Client.Text, 
				Melvovex_TalbeTra_Clientid.Text, 
				Melvovex_TalbeTra_Linkman.Text, 
				Melvovex_TalbeTra_Time.Text, 
				Melvovex_TalbeTra_Phone.Text, 
				Melvovex_TalbeTra_Type.Text, 
				Melvovex_TalbeTra_Employee.Text, 
				Melvovex_TalbeTra_Product.Text, 
				Melvovex_TalbeTra_Prior.Text, 
				Melvovex_TalbeTra_Info.Text, 
				
				IsAccept.Checked?"Y":"N", 
				DeleteFlag.Checked?"Y":"N");
			Session["posttype"]="c";
			Session["postnew"]="../Cl/ClientSuggestEdit.aspx?mode=add";
			Session["postlist"]="../Cl/ClientSuggest.aspx";
			Response.Redirect("../include/Isok.aspx");
		}

	
		private void Button2_Click(object sender, System.EventArgs e)
		{		
			Response.Redirect("ClientSuggest.aspx");
		}

		/// <summary>
		/// Builds a two-column label and value table holding only non-empty fields, in fixed order;
		/// with only client and type filled it has two rows.
		/// </summary>
		private void BtPrint_Click(object sender, System.EventArgs e)
		{		
			DataTable newtable=new DataTable();
			newtable.Columns.Add(new DataColumn("描述",typeof(string)));
			newtable.Columns.Add(new DataColumn("对应值",typeof(string)));
			DataRow myrow;
			if(Melvovex_TalbeTra_Client.Text!="")
			{
				myrow=newtable.NewRow();
				myrow[0]="客户名称";
				myrow[1]=  Melvovex_TalbeTra_Client.Text;		
				newtable.Rows.Add(myrow);
			}	

			if(Melvovex_TalbeTra_Type.Text!="")
			{
				myrow=newtable.NewRow();
				myrow[0]="建议类型";
				myrow[1]=  Melvovex_TalbeTra_Type.Text;		
				newtable.Rows.Add(myrow);
			}	
			if(Melvovex_TalbeTra_Linkman.Text!="")
			{
				myrow=newtable.NewRow();
				myrow[0]="联系人";
				myrow[1]=  Melvovex_TalbeTra_Linkman.Text;		
				newtable.Rows.Add(myrow);
			}
			
			if(Melvovex_TalbeTra_Phone.Text!="")
			{
				myrow=newtable.NewRow();
				myrow[0]="联系电话";
				myrow[1]=  Melvovex_TalbeTra_Phone.Text;		
				newtable.Rows.Add(myrow);
			}

			if(Melvovex_TalbeTra_Employee.Text!="")
			{
				myrow=newtable.NewRow();
				myrow[0]="录入员工";
				myrow[1]=  Melvovex_TalbeTra_Employee.Text;		
				newtable.Rows.Add(myrow);
			}
			if(Melvovex_TalbeTra_Product.Text!="")
			{
				myrow=newtable.NewRow();
				myrow[0]="相关产品";
				myrow[1]=  Melvovex_TalbeTra_Product.Text;		
				newtable.Rows.Add(myrow);
			}

			if(Melvovex_TalbeTra_Prior.Text!="")
			{
				myrow=newtable.NewRow();
				myrow[0]="重要性";
				myrow[1]=  Melvovex_TalbeTra_Prior.Text;		
				newtable.Rows.Add(myrow);
			}
			if(Melvovex_TalbeTra_Time.Text!="")
			{
				myrow=newtable.NewRow();
				myrow[0]="录入时间";
				// The time and info texts are HTML-decoded so entities stored in them print as
				// characters.
				myrow[1]=  Server.HtmlDecode(Melvovex_TalbeTra_Time.Text);		
				newtable.Rows.Add(myrow);
			}
			if(Melvovex_TalbeTra_Info.Text != "")
			{
				myrow=newtable.NewRow();
				myrow[0] = "其他信息";
				myrow[1] = Server.HtmlDecode( Melvovex_TalbeTra_Info.Text);        
				newtable.Rows.Add(myrow);
			}
			// The table and title go into session before the redirect; list index 0 selects the
			// HTML print page, and any other index selects the Word page.
			Session["PrintInfo"]=newtable;
			Session["title"]="客户建议";
			if(PrintList.SelectedIndex==0)
				Response.Redirect("../include/PrintInfo.aspx");
			else
				Response.Redirect("../include/PrintInfoWord.aspx");
		}
		private void BtFile_Click(object sender, System.EventArgs e)
		{
			// The current absolute URL is URL-encoded so its own query string arrives as a single
			// parameter of the upload page.
			Response.Redirect("../include/fileup.aspx?thisid="+ Melvovex_TalbeTra_Id.Text +"&url="+Server.UrlEncode(Request.Url.AbsoluteUri)+"&filetype=客户建议&Status=相关文件");
		}
		private void BindDbGridFile()
		{			
			// Lists only rows not flagged deleted, of the fixed type used by this form, for this
			// record's Id as text, newest first.
			string strSql="select * from Melvovex_TalbeTra_Url where DeleteFlag='N' and Melvovex_TalbeTra_Type='客户建议' and Melvovex_TalbeTra_ObjectId='" + SqlText(Melvovex_TalbeTra_Id.Text) +"'";	
			strSql=strSql+" order by Melvovex_TalbeTra_Time desc";
			System.Data.DataSet newds=new System.Data.DataSet();
			WebHelp.ADOHelper newAdo=new WebHelp.ADOHelper();
			newds=newAdo.ExecuteGet(strSql);
			newAdo.DisposeD();
			// The page size comes from the PageSizeS session value, which must be set and numeric
			// or this line throws.
			DataGridFile.PageSize=Convert.ToInt32(Session["PageSizeS"].ToString());
			DataGridFile.DataSource=newds.Tables[0].DefaultView;
			DataGridFile.DataBind();
		}
	
		private void Button6_Click(object sender, System.EventArgs e)
		{		
			WebHelp.ADOHelper newAdo=new WebHelp.ADOHelper();
			string strSql;
			// The note records the text box content, the user name and department from session,
			// and the current time, with a fixed status and the deleted flag set to N.
			strSql="insert into Melvovex_TalbeTra_Note(Melvovex_TalbeTra_Name,Melvovex_TalbeTra_Type,Melvovex_TalbeTra_ObjectId,Melvovex_TalbeTra_Employee,Melvovex_TalbeTra_Department,Melvovex_TalbeTra_Time,Melvovex_TalbeTra_Status,DeleteFlag) values ('"+SqlText(TextBox1.Text)+"','客户建议','"+SqlText(Melvovex_TalbeTra_Id.Text)+"','"+ SqlText(Session["Name"]) +"','"+ SqlText(Session["Department"]) +"','"+System.DateTime.Now.ToString()+"','备忘','N')";
			newAdo.ExecuteUpdate(strSql);
			newAdo.DisposeD();
			Msg.Text="已成功发表备忘！";
			// Rebinding at once makes the new note appear in the grid on the same postback.
			BindDbGridNote();
		}
		private void BindDbGridNote()
		{			
			string strSql="select * from Melvovex_TalbeTra_Note where DeleteFlag='N' and Melvovex_TalbeTra_Type='客户建议' and Melvovex_TalbeTra_ObjectId='" + SqlText(Melvovex_TalbeTra_Id.Text) +"'";	
			strSql=strSql+" order by Melvovex_TalbeTra_Time desc";
			System.Data.DataSet newds=new System.Data.DataSet();
			WebHelp.ADOHelper newAdo=new WebHelp.ADOHelper();
			newds=newAdo.ExecuteGet(strSql);
			newAdo.DisposeD();
			DataGridNote.PageSize=Convert.ToInt32(Session["PageSizeS"].ToString());
			DataGridNote.DataSource=newds.Tables[0].DefaultView;
			DataGridNote.DataBind();
		}
	
		private void Melvovex_TalbeTra_Time_TextChanged(object sender, System.EventArgs e)
		{
		
		}
	
	
	}
}
