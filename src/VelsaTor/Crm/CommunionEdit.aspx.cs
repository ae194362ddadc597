/*
 * Edits one row of the Melvovex_TalbeTra_Communion table through a Web Forms page, in either add
 * mode (query string mode=add) or edit mode (record found by id or StrName). On first load,
 * Page_Load either pre-fills the fields from the session or calls ReadData to copy a database row
 * into the controls. It then binds the note and file grids, which are keyed by the record's Id
 * text. The submit, copy, note and print handlers read those same controls back and build SQL
 * strings with SqlText and SqlNumber. Save and copy then redirect to a shared confirmation page,
 * with follow-up links left in session keys.
 */
using System;
using System.Data;
using WebHelp;
using VelsaTor.Include;
using System.Collections;
namespace VelsaTor.Crm
{
	public class CommunionEdit : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label Msg;
		protected System.Web.UI.WebControls.Label Label1;
		/// <summary>
		/// Like the other Melvovex_TalbeTra_ text boxes, this maps one-to-one to a column of the
		/// same name in ReadData, AddData and EditData.
		/// </summary>
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_OId;
		protected System.Web.UI.WebControls.Label Label10;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Type;
		/// <summary>
		/// ReadData selects its item by the stored value, while BtEdit_Click and Btcopy_Click save
		/// SelectedItem.Text and the print handler shows SelectedValue.
		/// </summary>
		protected System.Web.UI.WebControls.DropDownList Melvovex_TalbeTra_Class;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Linkman;
		protected System.Web.UI.WebControls.Label Label9;
		protected System.Web.UI.WebControls.Label Label11;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Department;
		protected System.Web.UI.WebControls.Label Label12;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Employee;
		protected System.Web.UI.WebControls.ImageButton Imagebutton4;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Time;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Phone;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_OTime;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_OTime1;
		protected System.Web.UI.WebControls.Label Label13;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Address;
		protected System.Web.UI.WebControls.Label Label14;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Postnum;
		protected System.Web.UI.WebControls.Label Label15;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Address1;
		protected System.Web.UI.WebControls.Label Label16;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Postnum1;
		protected System.Web.UI.WebControls.ImageButton Imagebutton5;
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Name;
		/// <summary>
		/// Primary key of the loaded row; empty in add mode, so the note and file grids then match
		/// ObjectId ''.
		/// </summary>
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Id;
		protected System.Web.UI.WebControls.Label Label3;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Client;
		protected System.Web.UI.WebControls.DataGrid DataGridFile;
		protected System.Web.UI.WebControls.Label Label4;
		protected System.Web.UI.WebControls.Label Label5;
		protected System.Web.UI.WebControls.Label Label6;
		protected System.Web.UI.WebControls.Button BtPrint;
		protected System.Web.UI.WebControls.Button BtSubmit;
		protected System.Web.UI.WebControls.Label Label7;
		protected System.Web.UI.WebControls.ImageButton ImageButton1;
		protected System.Web.UI.WebControls.Label Label8;
		protected System.Web.UI.WebControls.ImageButton Imagebutton2;
		protected System.Web.UI.WebControls.CheckBox Melvovex_TalbeTra_IsPublic;
		/// <summary>
		/// Shown checked or unchecked from the stored Y/N flag but disabled on first load, so the
		/// user cannot change it here; it is still written back as Y or N.
		/// </summary>
		protected System.Web.UI.WebControls.CheckBox DeleteFlag;
		protected FreeTextBoxControls.FreeTextBox Melvovex_TalbeTra_Info;
		/// <summary>
		/// Toggled by Button1_Click.
		/// </summary>
		protected System.Web.UI.WebControls.Panel Panel1;
		/// <summary>
		/// Index 0 sends the print data to PrintInfo.aspx; any other index sends it to
		/// PrintInfoWord.aspx.
		/// </summary>
		protected System.Web.UI.WebControls.DropDownList PrintList;
		protected System.Web.UI.WebControls.Button Button2;
		protected System.Web.UI.WebControls.TextBox Info;
		/// <summary>
		/// Toggled by Button2_Click.
		/// </summary>
		protected System.Web.UI.WebControls.Panel Panel2;
		protected System.Web.UI.WebControls.Button BtEdit;
		protected System.Web.UI.WebControls.Button Btcopy;
		protected System.Web.UI.WebControls.Button BtFile;
		protected System.Web.UI.WebControls.Button Back;
		/// <summary>
		/// Holds the numeric client key, read from and written to the add_x column; it is set to
		/// "0" in add mode.
		/// </summary>
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Clientid;
		protected System.Web.UI.WebControls.Label Label38;
		/// <summary>
		/// Text of a new note posted by Button6_Click.
		/// </summary>
		protected System.Web.UI.WebControls.TextBox TextBox1;
		protected System.Web.UI.WebControls.Button Button6;
		protected System.Web.UI.WebControls.DataGrid DataGridNote;
		/// <summary>
		/// Lists the failures from ValidateCustom; it is hidden again once validation passes.
		/// </summary>
		protected System.Web.UI.WebControls.DataGrid DGValidate;
		protected System.Web.UI.WebControls.Label LabelCF;
		
		/// <summary>
		/// Runs its setup only on the first GET; postbacks keep control state in view state, so
		/// handlers see what the user typed.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
			if (!this.IsPostBack)
			{
				// Requires Session["Css"] to be set; ToString on a missing key throws.
				Melvovex_TalbeTra_Info.DesignModeCss =Session["Css"].ToString(); 
				// Any mode value other than "add", including none, is treated as edit.
				if (Request.QueryString["mode"]=="add") 
				{
					BtSubmit.Text ="添加记录";
					BtPrint.Enabled =false;
					Btcopy.Enabled =false ;
					// New records default to the signed-in user's department and name and the
					// current server time, all of which stay editable.
					Melvovex_TalbeTra_Department.Text=Session["Department"].ToString();
					Melvovex_TalbeTra_Time.Text=System.DateTime.Now.ToString();
					Melvovex_TalbeTra_Employee.Text=Session["Name"].ToString() ;
					// Notes and files hang off the record Id, which does not exist until the
					// insert, so those buttons are disabled here.
					Button6.Enabled =false;
					BtFile.Enabled =false;
					LabelCF.Visible=false;
					Melvovex_TalbeTra_Clientid.Text ="0";
				}
				else
				{
					BtSubmit.Text ="修改记录";
					// ReadData must run first, because the next line converts the Clientid text
					// that ReadData fills from add_x.
					ReadData();
					// Replaces the stored client text with the current name from the client table,
					// or 未知 when no row matches.
					Melvovex_TalbeTra_Client.Text = getclientname(Convert.ToInt32(Melvovex_TalbeTra_Clientid.Text));
				}
				DeleteFlag.Enabled=false ;
				// Each time-link button is shown only when its time box has text; in add mode only
				// Imagebutton5 shows, since Time was just set.
				ImageButton1.Visible=(Melvovex_TalbeTra_OTime.Text !=""?true:false);
				Imagebutton2.Visible=(Melvovex_TalbeTra_OTime1.Text !=""?true:false);
				Imagebutton5.Visible=(Melvovex_TalbeTra_Time.Text !=""?true:false);
				BindDbGridNote();
				BindDbGridFile();
			}
		}

		/// <summary>
		/// Prepares a value for a single-quoted SQL literal by doubling each quote, e.g. O'Brien
		/// becomes O''Brien; null becomes "".
		/// </summary>
		private static string SqlText(string value)
		{
			return value==null ? "" : value.Replace("'","''");
		}

		/// <summary>
		/// Turns text into an integer literal for unquoted SQL use, e.g. "42" gives "42" and " 7 "
		/// gives "7". Null gives "0" because Convert.ToInt32 maps a null string to 0. Non-numeric
		/// text such as "abc", or values beyond Int32 such as "99999999999", also give "0" through
		/// the catch.
		/// </summary>
		private static string SqlNumber(string value)
		{
			try
			{
				return Convert.ToInt32(value).ToString();
			}
			catch
			{
				return "0";
			}
		}
    
		/// <summary>
		/// 根据Id读取客户名称
		/// </summary>		
		private string getclientname(int  id)
		{
			string StrSql="";
			
			StrSql = "select Melvovex_TalbeTra_name from  [Melvovex_TalbeTra_Client] where Melvovex_TalbeTra_Id="+id+"";
			
			try
			{
				ADOHelper MyIdH = new ADOHelper();   
				System.Data.OleDb.OleDbDataReader MyDR=MyIdH.ExecuteRead(StrSql);
				try
				{
					if (MyDR.Read())            
						return  MyDR["Melvovex_TalbeTra_name"].ToString() ; 
					else
						return "未知" ;
				}
				finally
				{
					// The finally block closes the reader and helper whether a row was found or
					// not.
					MyDR.Close();
					MyIdH.DisposeD();
				}
											
			}
			catch (Exception Ex)
			{
				Msg.Text =Ex.Message.ToString();
				return "未知" ;
			}
			
		}

		/// <summary>
		/// Fills the form from one communion row. An id parameter selects by key through SqlNumber,
		/// so a bad id queries Id 0. A StrName parameter selects by name, and because it is
		/// assigned second it overrides id when both are present.
		/// </summary>
		private void ReadData()
		{                                 
			string StrId,StrName,StrSql;
			
			StrSql="";
			StrId= Request.QueryString["id"];
			StrName= Request.QueryString["StrName"];
			if (StrId !=null)
				StrSql = "select * from  [Melvovex_TalbeTra_Communion] where  Melvovex_TalbeTra_Id="+SqlNumber(StrId) ;
			if (StrName!= null)
				
				StrSql = "select top 1 * from  [Melvovex_TalbeTra_Communion] where  Melvovex_TalbeTra_Name='"+SqlText(StrName)+"'";
			
			try
			{
				ADOHelper MyIdH = new ADOHelper();   
				System.Data.OleDb.OleDbDataReader MyDR=MyIdH.ExecuteRead(StrSql);
				// With the id query at most one row is expected. If several rows come back, each
				// later row overwrites the controls, so the last one read is what shows.
				while(MyDR.Read())
				{
					Melvovex_TalbeTra_Id.Text=MyDR["Melvovex_TalbeTra_Id"].ToString();
					Melvovex_TalbeTra_Name.Text= MyDR["Melvovex_TalbeTra_Name"].ToString();
					// The stored class must equal some item's Value. Otherwise FindByValue returns
					// null, the exception goes to the catch below, and the fields after this line
					// stay unfilled.
					Melvovex_TalbeTra_Class.Items.FindByValue(MyDR["Melvovex_TalbeTra_Class"].ToString()).Selected =true;
					Melvovex_TalbeTra_OId.Text= MyDR["Melvovex_TalbeTra_OId"].ToString();
					Melvovex_TalbeTra_Type.Text= MyDR["Melvovex_TalbeTra_Type"].ToString();
					Melvovex_TalbeTra_Client.Text= MyDR["Melvovex_TalbeTra_Client"].ToString();
					Melvovex_TalbeTra_Clientid.Text= MyDR["add_x"].ToString();
					Melvovex_TalbeTra_Linkman.Text= MyDR["Melvovex_TalbeTra_Linkman"].ToString();
					Melvovex_TalbeTra_Department.Text= MyDR["Melvovex_TalbeTra_Department"].ToString();
					Melvovex_TalbeTra_Employee.Text= MyDR["Melvovex_TalbeTra_Employee"].ToString();
					Melvovex_TalbeTra_Phone.Text= MyDR["Melvovex_TalbeTra_Phone"].ToString();
					Melvovex_TalbeTra_Address.Text= MyDR["Melvovex_TalbeTra_Address"].ToString();
					Melvovex_TalbeTra_Postnum.Text= MyDR["Melvovex_TalbeTra_Postnum"].ToString();
					Melvovex_TalbeTra_Address1.Text= MyDR["Melvovex_TalbeTra_Address1"].ToString();
					Melvovex_TalbeTra_Postnum1.Text= MyDR["Melvovex_TalbeTra_Postnum1"].ToString();
					Melvovex_TalbeTra_Time.Text= MyDR["Melvovex_TalbeTra_Time"].ToString();
					Melvovex_TalbeTra_OTime.Text= MyDR["Melvovex_TalbeTra_OTime"].ToString();
					Melvovex_TalbeTra_OTime1.Text= MyDR["Melvovex_TalbeTra_OTime1"].ToString();
					Melvovex_TalbeTra_Info.Text  =  MyDR["Melvovex_TalbeTra_Info"].ToString() ;
					// Only the exact string "Y" counts as checked; any other stored value,
					// including null, unchecks the box.
					if("Y"== MyDR["DeleteFlag"].ToString() )   DeleteFlag.Checked=true;
					else DeleteFlag.Checked =false;
					if("Y"== MyDR["Melvovex_TalbeTra_IsPublic"].ToString() )   Melvovex_TalbeTra_IsPublic.Checked =true;
					else Melvovex_TalbeTra_IsPublic.Checked =false;  
				}
				MyDR.Close();                             
				MyIdH.DisposeD();
			}
			catch (Exception Ex)
			{
				Msg.Text=Ex.Message.ToString();
			}
		}
		#region Web 窗体设计器生成的代码
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
			//
			InitializeComponent();
			// Handlers are wired in InitializeComponent before the base init, so Load is hooked in
			// time for Page_Load to run.
			base.OnInit(e);
		}
		
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.Button1.Click += new System.EventHandler(this.Button1_Click);
			this.Imagebutton4.Click += new System.Web.UI.ImageClickEventHandler(this.Imagebutton4_Click);
			this.Imagebutton5.Click += new System.Web.UI.ImageClickEventHandler(this.Imagebutton5_Click);
			this.ImageButton1.Click += new System.Web.UI.ImageClickEventHandler(this.ImageButton1_Click);
			this.Imagebutton2.Click += new System.Web.UI.ImageClickEventHandler(this.Imagebutton2_Click);
			this.Button2.Click += new System.EventHandler(this.Button2_Click);
			this.BtSubmit.Click += new System.EventHandler(this.BtEdit_Click);
			this.Btcopy.Click += new System.EventHandler(this.Btcopy_Click);
			this.BtFile.Click += new System.EventHandler(this.BtFile_Click);
			this.Back.Click += new System.EventHandler(this.Back_Click);
			this.BtPrint.Click += new System.EventHandler(this.Button3_Click);
			this.Button6.Click += new System.EventHandler(this.Button6_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}

		#endregion


		/// <summary>
		/// Flips Panel1 between shown and hidden on each click.
		/// </summary>
		private void Button1_Click(object sender, System.EventArgs e)
		{
			if (Panel1.Visible==true)	 Panel1.Visible=false;
			else 	 Panel1.Visible=true;
			
		}
		/// <summary>
		/// Flips Panel2 between shown and hidden on each click.
		/// </summary>
		private void Button2_Click(object sender, System.EventArgs e)
		{
			if (Panel2.Visible==true) Panel2.Visible=false;
			else Panel2.Visible=true;	 
			
		}
		/// <summary>
		/// Bound to BtSubmit. Whether to insert or update depends on the query string mode, not on
		/// whether Id is filled. Both paths end in a redirect to Isok.aspx.
		/// </summary>
		private void BtEdit_Click(object sender, System.EventArgs e)
		{         
			// On failure the errors are already bound to DGValidate and nothing is written.
			if (!ValidateCustom()) return;
			if (Request.QueryString["mode"]== "add")
			{
				AddData(Melvovex_TalbeTra_OId.Text,Melvovex_TalbeTra_Name.Text ,Melvovex_TalbeTra_Type.Text ,Melvovex_TalbeTra_Class.SelectedItem.Text ,
					Melvovex_TalbeTra_Client.Text ,Melvovex_TalbeTra_Clientid.Text ,Melvovex_TalbeTra_Linkman.Text ,Melvovex_TalbeTra_Time.Text ,Melvovex_TalbeTra_Department.Text ,Melvovex_TalbeTra_Employee.Text ,Melvovex_TalbeTra_Phone.Text ,
					Melvovex_TalbeTra_Address.Text ,Melvovex_TalbeTra_Postnum.Text ,Melvovex_TalbeTra_OTime.Text ,Melvovex_TalbeTra_Address1.Text ,Melvovex_TalbeTra_Postnum1.Text ,
					Melvovex_TalbeTra_OTime1.Text ,Melvovex_TalbeTra_Info.Text ,(Melvovex_TalbeTra_IsPublic.Checked?"Y":"N"),(DeleteFlag.Checked?"Y":"N"));
				// Isok.aspx gets the action code ("a" add, "e" edit, "c" copy) and the links for a
				// new entry and the list from these session keys.
				Session["posttype"]="a";
				Session["postnew"]="../Cl/CommunionEdit.aspx?mode=add";
				Session["postlist"] = "../Cl/Communion.aspx";
				Response.Redirect("../include/Isok.aspx");    
			}
			else
			{
				// Convert.ToInt32 needs the Id box to hold a number, which ReadData supplies in
				// edit mode.
				EditData( Convert.ToInt32( Melvovex_TalbeTra_Id.Text) ,Melvovex_TalbeTra_OId.Text,Melvovex_TalbeTra_Name.Text ,Melvovex_TalbeTra_Type.Text ,Melvovex_TalbeTra_Class.SelectedItem.Text ,
					Melvovex_TalbeTra_Client.Text ,Melvovex_TalbeTra_Clientid.Text ,Melvovex_TalbeTra_Linkman.Text ,Melvovex_TalbeTra_Time.Text ,Melvovex_TalbeTra_Department.Text ,Melvovex_TalbeTra_Employee.Text ,Melvovex_TalbeTra_Phone.Text ,
					Melvovex_TalbeTra_Address.Text ,Melvovex_TalbeTra_Postnum.Text ,Melvovex_TalbeTra_OTime.Text ,Melvovex_TalbeTra_Address1.Text ,Melvovex_TalbeTra_Postnum1.Text ,
					Melvovex_TalbeTra_OTime1.Text ,Melvovex_TalbeTra_Info.Text ,(Melvovex_TalbeTra_IsPublic.Checked?"Y":"N"),(DeleteFlag.Checked?"Y":"N"));
				Session["posttype"]="e";
				Session["postnew"]="../Cl/CommunionEdit.aspx?mode=add";
				Session["postlist"] = "../Cl/Communion.aspx";
				Response.Redirect("../include/Isok.aspx");   
			}
		}

		/// <summary>
		/// Builds and runs one INSERT from the passed strings. Text columns are quoted through
		/// SqlText, while add_x gets the bare integer from SqlNumber. Info has its quotes replaced
		/// with spaces rather than doubled, so apostrophes in the rich text are lost. The SQL is
		/// then logged under the session user and department.
		/// </summary>
		private void AddData(string Melvovex_TalbeTra_OId ,string Melvovex_TalbeTra_Name ,string Melvovex_TalbeTra_Type ,
			string Melvovex_TalbeTra_Class ,string Melvovex_TalbeTra_Client ,string Melvovex_TalbeTra_Clientid ,string Melvovex_TalbeTra_Linkman ,string Melvovex_TalbeTra_Time ,string Melvovex_TalbeTra_Department ,string Melvovex_TalbeTra_Employee ,string Melvovex_TalbeTra_Phone ,
			string Melvovex_TalbeTra_Address ,string Melvovex_TalbeTra_Postnum ,string Melvovex_TalbeTra_OTime ,string Melvovex_TalbeTra_Address1 ,string Melvovex_TalbeTra_Postnum1 ,
			string Melvovex_TalbeTra_OTime1 ,string Melvovex_TalbeTra_Info ,string Melvovex_TalbeTra_IsPublic,string DeleteFlag)
		{
			ADOHelper MyClH=new ADOHelper();     
			string StrSql;
			StrSql="insert into Melvovex_TalbeTra_Communion (Melvovex_TalbeTra_OId ,Melvovex_TalbeTra_Name ,Melvovex_TalbeTra_Type ,"+
				"Melvovex_TalbeTra_Class ,Melvovex_TalbeTra_Client ,add_x ,Melvovex_TalbeTra_Linkman ,Melvovex_TalbeTra_Time ,"+
				"Melvovex_TalbeTra_Department ,Melvovex_TalbeTra_Employee ,Melvovex_TalbeTra_Phone ,Melvovex_TalbeTra_Address ,Melvovex_TalbeTra_Postnum ,"+
				"Melvovex_TalbeTra_OTime ,Melvovex_TalbeTra_Address1 ,Melvovex_TalbeTra_Postnum1 ,Melvovex_TalbeTra_OTime1,"+
				"Melvovex_TalbeTra_Info ,Melvovex_TalbeTra_IsPublic,DeleteFlag) values ('"+ SqlText(Melvovex_TalbeTra_OId) +"','"+ SqlText(Melvovex_TalbeTra_Name) 
				+"','"+ SqlText(Melvovex_TalbeTra_Type) +"','"+ SqlText(Melvovex_TalbeTra_Class) +"','"+ SqlText(Melvovex_TalbeTra_Client) +"',"+SqlNumber(Melvovex_TalbeTra_Clientid)
				+",'"+ SqlText(Melvovex_TalbeTra_Linkman) +"','"+ SqlText(Melvovex_TalbeTra_Time) +"','"+ SqlText(Melvovex_TalbeTra_Department) +"','"
				+ SqlText(Melvovex_TalbeTra_Employee) +"','"+ SqlText(Melvovex_TalbeTra_Phone) +"','"+ SqlText(Melvovex_TalbeTra_Address) 
				+"','"+ SqlText(Melvovex_TalbeTra_Postnum) +"','"+ SqlText(Melvovex_TalbeTra_OTime) +"','"+ SqlText(Melvovex_TalbeTra_Address1) +"','"
				+ SqlText(Melvovex_TalbeTra_Postnum1) +"','"+ SqlText(Melvovex_TalbeTra_OTime1) +"','"+ Melvovex_TalbeTra_Info.Replace("'" ," ") +"','"
				+ SqlText(Melvovex_TalbeTra_IsPublic) +"','"+SqlText(DeleteFlag)+"')" ;
			MyClH.ExecuteUpdate(StrSql);    
			// The logged copy of the statement has every quote turned into "=", so the log text
			// does not hold the original quoting.
			Include.Include.LogDo(Session["Name"].ToString(),"添加",Session["Department"].ToString(),StrSql.Replace("'","="));
			MyClH.DisposeD();
			Msg.Text="已成功添加记录";
		}
		
		/// <summary>
		/// Same column set as AddData, written as an UPDATE of the single row whose Id equals the
		/// integer argument. Because the key is an int, it goes into the WHERE clause with no
		/// quoting.
		/// </summary>
		private void EditData(int Melvovex_TalbeTra_Id ,string Melvovex_TalbeTra_OId ,string Melvovex_TalbeTra_Name ,string Melvovex_TalbeTra_Type ,
			string Melvovex_TalbeTra_Class ,string Melvovex_TalbeTra_Client ,string Melvovex_TalbeTra_Clientid ,string Melvovex_TalbeTra_Linkman ,string Melvovex_TalbeTra_Time ,string Melvovex_TalbeTra_Department ,string Melvovex_TalbeTra_Employee ,string Melvovex_TalbeTra_Phone ,
			string Melvovex_TalbeTra_Address ,string Melvovex_TalbeTra_Postnum ,string Melvovex_TalbeTra_OTime ,string Melvovex_TalbeTra_Address1 ,string Melvovex_TalbeTra_Postnum1 ,
			string Melvovex_TalbeTra_OTime1 ,string Melvovex_TalbeTra_Info ,string Melvovex_TalbeTra_IsPublic ,string  DeleteFlag)
		{
			ADOHelper MyClH=new ADOHelper();
			string StrSql;
			
			StrSql="update Melvovex_TalbeTra_Communion set  Melvovex_TalbeTra_OId='"+ SqlText(Melvovex_TalbeTra_OId) +"', Melvovex_TalbeTra_Name='" + SqlText(Melvovex_TalbeTra_Name) +
				"', Melvovex_TalbeTra_Type='"+ SqlText(Melvovex_TalbeTra_Type) +"', Melvovex_TalbeTra_Class='"+ SqlText(Melvovex_TalbeTra_Class) +
				"', Melvovex_TalbeTra_Client='"+ SqlText(Melvovex_TalbeTra_Client) +"', add_x="+ SqlNumber(Melvovex_TalbeTra_Clientid) + ", Melvovex_TalbeTra_Linkman='" 
				+ SqlText(Melvovex_TalbeTra_Linkman) +"', Melvovex_TalbeTra_Time='"+ SqlText(Melvovex_TalbeTra_Time) +"', Melvovex_TalbeTra_Department='"+ SqlText(Melvovex_TalbeTra_Department) + "', Melvovex_TalbeTra_Employee='" 
				+ SqlText(Melvovex_TalbeTra_Employee) +"', Melvovex_TalbeTra_Phone='"+ SqlText(Melvovex_TalbeTra_Phone) +"', Melvovex_TalbeTra_Address='" 
				+ SqlText(Melvovex_TalbeTra_Address) +"', Melvovex_TalbeTra_Postnum='"+ SqlText(Melvovex_TalbeTra_Postnum) +"', Melvovex_TalbeTra_OTime='" 
				+ SqlText(Melvovex_TalbeTra_OTime) +"', Melvovex_TalbeTra_Address1='"+ SqlText(Melvovex_TalbeTra_Address1) +"', Melvovex_TalbeTra_Postnum1='" 
				+ SqlText(Melvovex_TalbeTra_Postnum1) +"', Melvovex_TalbeTra_OTime1='"+ SqlText(Melvovex_TalbeTra_OTime1) +"', Melvovex_TalbeTra_Info='" + 
				Melvovex_TalbeTra_Info.Replace("'" ," ") +"', Melvovex_TalbeTra_IsPublic='"+  SqlText(Melvovex_TalbeTra_IsPublic) 
				+"',DeleteFlag='"+SqlText(DeleteFlag)+"' where Melvovex_TalbeTra_Id="+ Melvovex_TalbeTra_Id +"";
			MyClH.ExecuteUpdate(StrSql);
			Include.Include.LogDo(Session["Name"].ToString(),"修改",Session["Department"].ToString(),StrSql.Replace("'","="));
			MyClH.DisposeD();
			
			Msg.Text="已成功修改记录";
		}

		/// <summary>
		/// Inserts the form's current contents as a new row and leaves the loaded row unchanged; Id
		/// is not part of the insert. It uses the same validation as the save button and also
		/// redirects to Isok.aspx.
		/// </summary>
		private void Btcopy_Click(object sender, System.EventArgs e)
		{
			if (!ValidateCustom()) return;
			AddData(Melvovex_TalbeTra_OId.Text,Melvovex_TalbeTra_Name.Text ,Melvovex_TalbeTra_Type.Text ,Melvovex_TalbeTra_Class.SelectedItem.Text ,
				Melvovex_TalbeTra_Client.Text ,Melvovex_TalbeTra_Clientid.Text ,Melvovex_TalbeTra_Linkman.Text ,Melvovex_TalbeTra_Time.Text ,Melvovex_TalbeTra_Department.Text ,Melvovex_TalbeTra_Employee.Text ,Melvovex_TalbeTra_Phone.Text ,
				Melvovex_TalbeTra_Address.Text ,Melvovex_TalbeTra_Postnum.Text ,Melvovex_TalbeTra_OTime.Text ,Melvovex_TalbeTra_Address1.Text ,Melvovex_TalbeTra_Postnum1.Text ,
				Melvovex_TalbeTra_OTime1.Text ,Melvovex_TalbeTra_Info.Text ,(Melvovex_TalbeTra_IsPublic.Checked?"Y":"N"),(DeleteFlag.Checked?"Y":"N"));
			Msg.Text="已成功复制记录";
			Session["posttype"]="c";
			Session["postnew"]="../Cl/CommunionEdit.aspx?mode=add";
			Session["postlist"] = "../Cl/Communion.aspx";
			Response.Redirect("../include/Isok.aspx");     
		}

		/// <summary>
		/// Checks that title and client are non-empty and that both time boxes pass the date check.
		/// Validator.ValidateList returns one table row per failure, and any row at all blocks the
		/// save.
		/// </summary>
		private bool ValidateCustom()
		{
			ArrayList ValidateList = new ArrayList();
			ValidateList.Add(new ValidateInfo("标题", Melvovex_TalbeTra_Name.Text, CheckType.IsNotEmpty));
			ValidateList.Add(new ValidateInfo("客户", Melvovex_TalbeTra_Client.Text, CheckType.IsNotEmpty));
			ValidateList.Add(new ValidateInfo("时间", Melvovex_TalbeTra_OTime.Text, CheckType.IsDate));
			ValidateList.Add(new ValidateInfo("时间", Melvovex_TalbeTra_OTime1.Text, CheckType.IsDate));
			DataTable ValidateTable = Validator.ValidateList(ValidateList);
			if (ValidateTable.Rows.Count > 0)
			{
				DGValidate.DataSource = ValidateTable.DefaultView;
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
		/// Sends the user to the upload page with the record Id, the URL-encoded address of this
		/// page, and a fixed file type and status.
		/// </summary>
		private void BtFile_Click(object sender, System.EventArgs e)
		{ 
			Response.Redirect("../include/fileup.aspx?thisid="+Melvovex_TalbeTra_Id.Text 
				+ "&url=" + Server.UrlEncode(Request.Url.AbsoluteUri) + "&filetype=客户交流&Status=相关文件");	
		}


		/// <summary>
		/// Lists undeleted files whose type is 客户交流 and whose ObjectId matches the Id text as a
		/// quoted string, newest first.
		/// </summary>
		private void BindDbGridFile()
		{
			string  StrSql="select * from Melvovex_TalbeTra_Url where DeleteFlag='N' and Melvovex_TalbeTra_Type=" +
				"'客户交流'  and Melvovex_TalbeTra_ObjectId='"+ SqlText(Melvovex_TalbeTra_Id.Text) +"'";
			StrSql=StrSql+" order by Melvovex_TalbeTra_Time desc";
			DataSet DataSetComplaint=new DataSet();
			ADOHelper MyClH=new ADOHelper(); 
			DataSetComplaint=MyClH.ExecuteGet(StrSql);
			MyClH.DisposeD();  
			
			// Page size comes from Session["PageSizeS"], which must hold an integer string.
			DataGridFile.PageSize=Convert.ToInt32( Session["PageSizeS"].ToString());
			
			DataGridFile.DataSource = DataSetComplaint.Tables[0].DefaultView; 
			DataGridFile.DataBind();
		}


		
		/// <summary>
		/// Goes back to the list page without saving.
		/// </summary>
		private void Back_Click(object sender, System.EventArgs e)
		{
			Response.Redirect("Communion.aspx");
			
		}

		/// <summary>
		/// Bound to BtPrint. It builds a two-column label/value table from the form, skipping each
		/// field whose text is empty, so the printout shows only filled fields in a fixed order. It
		/// then passes the table and a title through the session to a print page.
		/// </summary>
		private void Button3_Click(object sender, System.EventArgs e)
		{
			System.Data.DataTable dt;
			dt = new System.Data.DataTable();
			dt.Columns.Add(new System.Data.DataColumn("描述",typeof(string)));
			dt.Columns.Add(new System.Data.DataColumn("对应值",typeof(string)));
			System.Data.DataRow row;
			if (Melvovex_TalbeTra_Id.Text !="") 
			{
				row = dt.NewRow();
				row[0]=  "编号" ;  row[1] = Melvovex_TalbeTra_Id.Text ;
				dt.Rows.Add(row);
			}
			if (Melvovex_TalbeTra_Name.Text !="") 
			{
				row = dt.NewRow();
				row[0]=  "标题" ; row[1] = Melvovex_TalbeTra_Name.Text  ;
				dt.Rows.Add(row);
			}  
			if (Melvovex_TalbeTra_OId.Text!="") 
			{
				row = dt.NewRow();
				row[0]=  "原始编号" ; row[1] = Melvovex_TalbeTra_OId.Text ;
				dt.Rows.Add(row);
			}
			if (Melvovex_TalbeTra_Type.Text !="") 
			{
				row = dt.NewRow();
				// The type row joins the class's selected value with the free-text type, e.g.
				// value A and type Visit give AVisit; the row is skipped when the type text is
				// empty, even if a class is selected.
				row[0]=  "交流类型" ; row[1] = Melvovex_TalbeTra_Class.SelectedValue +Melvovex_TalbeTra_Type.Text ;
				dt.Rows.Add(row);
			}
			if (Melvovex_TalbeTra_Client.Text!="") 
			{
				row = dt.NewRow();
				row[0]=  "相关客户" ; row[1] = Melvovex_TalbeTra_Client.Text ;
				dt.Rows.Add(row);
			}
			if (Melvovex_TalbeTra_Linkman.Text!="") 
			{
				row = dt.NewRow();
				row[0]=  "相关联系人" ; row[1] = Melvovex_TalbeTra_Linkman.Text ;
				dt.Rows.Add(row);
			}
			if (Melvovex_TalbeTra_Time.Text !="") 
			{
				row = dt.NewRow();
				row[0]=  "记录时间" ; row[1] = Melvovex_TalbeTra_Time.Text ;
				dt.Rows.Add(row);
			}
			if (Melvovex_TalbeTra_Department.Text !="") 
			{
				row = dt.NewRow();
				row[0]=  "部门" ; row[1] = Melvovex_TalbeTra_Department.Text   ;
				dt.Rows.Add(row);
			}
			if (Melvovex_TalbeTra_Employee.Text !="") 
			{
				row = dt.NewRow();
				row[0]=  "相关员工" ; row[1] = Melvovex_TalbeTra_Employee.Text ;
				dt.Rows.Add(row);
			}
			if (Melvovex_TalbeTra_Phone.Text !="") 
			{
				row = dt.NewRow();
				row[0]=  "相关电话" ; row[1] = Melvovex_TalbeTra_Phone.Text ;
				dt.Rows.Add(row);
			}
			if (Melvovex_TalbeTra_Address.Text !="") 
			{
				row = dt.NewRow();
				row[0]=  "始发地址" ; row[1] = Melvovex_TalbeTra_Address.Text ;
				dt.Rows.Add(row);
			}
			if (Melvovex_TalbeTra_Postnum.Text !="") 
			{
				row = dt.NewRow();
				row[0]=  "始发邮编" ; row[1] = Melvovex_TalbeTra_Postnum.Text ;
				dt.Rows.Add(row);
			}
			if (Melvovex_TalbeTra_OTime.Text !="") 
			{
				row = dt.NewRow();
				row[0]=  "始发时间" ; row[1] = Melvovex_TalbeTra_OTime.Text ;
				dt.Rows.Add(row);
			}
			if (Melvovex_TalbeTra_Address1.Text!="") 
			{
				row = dt.NewRow();
				row[0]=  "接收地址" ; row[1] = Melvovex_TalbeTra_Address1.Text   ;
				dt.Rows.Add(row);
			}
			if (Melvovex_TalbeTra_Postnum1.Text !="") 
			{
				row = dt.NewRow();
				row[0]=  "接收邮编" ; row[1] = Melvovex_TalbeTra_Postnum1.Text ;
				dt.Rows.Add(row);
			}
			if (Melvovex_TalbeTra_OTime1.Text !="") 
			{
				row = dt.NewRow();
				row[0]=  "接收时间" ; row[1] = Melvovex_TalbeTra_OTime1.Text ;
				dt.Rows.Add(row);
			}
			if (Melvovex_TalbeTra_Info.Text !="") 
			{
				row = dt.NewRow();
				row[0]=  "内容" ; row[1] = Melvovex_TalbeTra_Info.Text ;
				dt.Rows.Add(row);
			}           
			Session["PrintInfo"]=dt;	
			Session["title"] ="客户联系资料";
			// Response.Redirect ends the request here, so the session values must be set before
			// this line.
			if (PrintList.SelectedIndex==0) Response.Redirect("../include/PrintInfo.aspx");
			else Response.Redirect("../include/PrintInfoWord.aspx");
		}
		/// <summary>
		/// Inserts a memo note tied to this record's Id, stamped with the session user, department
		/// and server time and with DeleteFlag 'N'. It then rebinds the note grid so the new note
		/// shows at once.
		/// </summary>
		private void Button6_Click(object sender, System.EventArgs e)
		{
			ADOHelper MyClH=new ADOHelper();
			string StrSql;
			StrSql="insert into Melvovex_TalbeTra_Note(Melvovex_TalbeTra_Name,Melvovex_TalbeTra_Type,Melvovex_TalbeTra_ObjectId,Melvovex_TalbeTra_Employee,Melvovex_TalbeTra_Department,Melvovex_TalbeTra_Time,Melvovex_TalbeTra_Status,DeleteFlag) values ('"+
				 SqlText(TextBox1.Text)+"','客户交流','"+SqlText(Melvovex_TalbeTra_Id.Text)+"','"+SqlText(Convert.ToString(Session["Name"]))+"','"+
				SqlText(Convert.ToString(Session["Department"]))+"','"+System.DateTime.Now.ToString()+"','备忘','N')";     
			MyClH.ExecuteUpdate(StrSql);
			MyClH.DisposeD();
			Msg.Text="已成功发表备忘！";		
			BindDbGridNote();	    
		}
		
		/// <summary>
		/// Same query pattern and paging as BindDbGridFile, but over the note table; Button6_Click
		/// calls it again after each insert.
		/// </summary>
		private void BindDbGridNote()
		{
			string  StrSql="select * from Melvovex_TalbeTra_Note where DeleteFlag='N' and Melvovex_TalbeTra_Type=" +
				"'客户交流' and Melvovex_TalbeTra_ObjectId='"+ SqlText(Melvovex_TalbeTra_Id.Text) +"'";
			StrSql=StrSql+" order by Melvovex_TalbeTra_Time desc";
			DataSet DataSetComplaint=new DataSet();
			ADOHelper MyClH=new ADOHelper(); 
			DataSetComplaint=MyClH.ExecuteGet(StrSql);
			MyClH.DisposeD();  
			
			DataGridNote.PageSize=Convert.ToInt32( Session["PageSizeS"].ToString());
			
			DataGridNote.DataSource = DataSetComplaint.Tables[0].DefaultView; 
			DataGridNote.DataBind();
		}
		/// <summary>
		/// Opens the linkman page for the typed name; the name is appended to the URL unencoded.
		/// </summary>
		private void ImageEmployee_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			Response.Redirect("../Cl/LinkmanEdit.aspx?StrName="+  Melvovex_TalbeTra_Linkman.Text);
		}

		/// <summary>
		/// Opens the employee page for the typed employee name.
		/// </summary>
		private void Imagebutton4_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			Response.Redirect("../Human/EmpEdit.aspx?StrName="+  Melvovex_TalbeTra_Employee.Text);
		}

		/// <summary>
		/// Opens the client page by the numeric key held in Clientid.
		/// </summary>
		private void ImageClient_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			Response.Redirect("../Cl/ClEdit.aspx?id="+ Melvovex_TalbeTra_Clientid.Text);
		}

		private void Imagebutton3_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{

		}

		/// <summary>
		/// Passes the record time to TimePast.aspx wrapped in literal single quotes; the time text
		/// itself is not URL-encoded.
		/// </summary>
		private void Imagebutton5_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			Response.Redirect("../include/TimePast.aspx?StrTime='"+ Melvovex_TalbeTra_Time.Text+ "'") ;
		}

		/// <summary>
		/// Same as Imagebutton5_Click but for OTime; the button is visible only when OTime had text
		/// on first load.
		/// </summary>
		private void ImageButton1_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			Response.Redirect("../include/TimePast.aspx?StrTime='"+ Melvovex_TalbeTra_OTime.Text+ "'") ;
		}

		/// <summary>
		/// Same as Imagebutton5_Click but for OTime1; the button is visible only when OTime1 had
		/// text on first load.
		/// </summary>
		private void Imagebutton2_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			Response.Redirect("../include/TimePast.aspx?StrTime='"+ Melvovex_TalbeTra_OTime1.Text+ "'") ;
		}

	}
}
