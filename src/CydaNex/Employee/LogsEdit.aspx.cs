/*
 * An ASP.NET Web Forms page that adds, edits, copies and prints one row of the
 * Melvovex_TalbeTra_WorkLogs table, and lists the note and file rows attached to it. On the first
 * request, the "mode" query value picks one of two paths. In add mode the fields are seeded from
 * Session; otherwise ReadData fills them from the row named by "id". Submit and copy run
 * ValidateCustom first, then AddData or EditData build SQL text through SqlText and SqlNumber and
 * run it with WebHelp.ADOHelper. Session supplies login values (Name, Department, Css, PageSizeS)
 * and passes hand-off values (posttype, postnew, postlist, PrintInfo, title) to include pages
 * reached by redirect. The note and file grids filter on the Id text box, so they are bound only
 * after ReadData has filled it.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
namespace CydaNex.Employee
{
	public class LogsEdit : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Button Button1;
		/// <summary>
		/// Holds the record key as text. It is empty in add mode, and it drives EditData's WHERE
		/// clause, the note insert and both grid queries.
		/// </summary>
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Id;
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.Label Label3;
		protected System.Web.UI.WebControls.Label Label6;
		protected System.Web.UI.WebControls.Label Label4;
		protected System.Web.UI.WebControls.Label Label5;
		protected System.Web.UI.WebControls.Label Label7;
		protected System.Web.UI.WebControls.Label Label8;
		protected System.Web.UI.WebControls.Label Label9;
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
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Name;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Time;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_CoName;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Result;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Way;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_From;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_FromTime;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_To;
		protected System.Web.UI.WebControls.Label Label10;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_ToTime;
		protected System.Web.UI.WebControls.Label Label11;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Client;
		protected System.Web.UI.WebControls.Label Label12;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Linkman;
		protected System.Web.UI.WebControls.Label Label13;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Money;
		protected System.Web.UI.WebControls.DataGrid DataGridNote;
		protected System.Web.UI.WebControls.Button Button6;
		protected System.Web.UI.WebControls.Button Button3;
		protected System.Web.UI.WebControls.Button Btcopy;
		protected System.Web.UI.WebControls.Label LabelCF;
		protected System.Web.UI.WebControls.ImageButton ImageButton1;
		protected System.Web.UI.WebControls.ImageButton Imagebutton2;
		protected System.Web.UI.WebControls.Label Label38;
		protected System.Web.UI.WebControls.Button BtFile;
		protected System.Web.UI.WebControls.DataGrid DataGridFile;
		/// <summary>
		/// Rich text editor for the log body; its design-mode stylesheet comes from Session["Css"]
		/// on first load.
		/// </summary>
		protected FreeTextBoxControls.FreeTextBox Melvovex_TalbeTra_Info;
		protected System.Web.UI.WebControls.DataGrid DGValidate;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Linkmanid;

		protected System.Web.UI.WebControls.TextBox TextBox1;
		/// <summary>
		/// Holds the add_x column value; SqlNumber turns it into the integer written back to that
		/// column.
		/// </summary>
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Clientid;
		/// <summary>
		/// Index 0 sends printing to the HTML print page; any other index sends it to the Word
		/// print page.
		/// </summary>
		protected System.Web.UI.WebControls.DropDownList PrintList;
		protected System.Web.UI.WebControls.Label Label14;
	
		/// <summary>
		/// Does its setup only on the first request; on postbacks the controls keep their posted
		/// values and only the wired event handlers act.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
			if(!IsPostBack)
			{
                // Session["Css"], ["Name"] and ["Department"] must be set, because ToString on a
                // missing key throws NullReferenceException.
                Melvovex_TalbeTra_Info.DesignModeCss = Session["Css"].ToString();
				// Any other mode value, including a missing one, takes the edit path.
				if(Request.QueryString["mode"]=="add") //add
				{
					BtSubmit.Text="添加记录";
                    // Print, copy, note posting and file upload are switched off here; note
                    // posting and file upload both use the Id text box, which is still empty in
                    // add mode.
                    BtPrint.Enabled = false;
                    Btcopy.Enabled = false;
                    Button6.Enabled = false;
					BtFile.Enabled=false;
					Melvovex_TalbeTra_Time.Text=System.DateTime.Now.ToString();
					Melvovex_TalbeTra_Name.ReadOnly=true;
					Melvovex_TalbeTra_Name.Text=Session["Name"].ToString();
					Melvovex_TalbeTra_Department.Text=Session["Department"].ToString();
					LabelCF.Visible=false;
					// Starts the client id at 0, the same value SqlNumber yields for text that is
					// not a number.
					Melvovex_TalbeTra_Clientid.Text="0";
				}
				else //edit
				{
					BtSubmit.Text="修改记录";
					Melvovex_TalbeTra_Name.ReadOnly=true;
					Panel3.Visible=true;
					// A missing "id" gives null, which is not equal to "", so ReadData still runs;
					// its TryParse then leaves the id at 0 and the query looks for Id 0.
					if(Request.QueryString["id"]!="")
					{
						ReadData();
					}
					// Submit and copy stay enabled only when the loaded Name equals the session
					// name. If ReadData found no row, Name stays empty and both buttons are
					// disabled for any non-empty session name.
					if(Session["Name"].ToString()!=Melvovex_TalbeTra_Name.Text)
					{
						BtSubmit.Enabled=false;
						Btcopy.Enabled=false;
					}
					else
					{
						BtSubmit.Enabled=true;
						Btcopy.Enabled=true;
					}
				}
				// Each time image button is shown only when its time box has text, since its
				// handler redirects with that text.
				if(Melvovex_TalbeTra_FromTime.Text!="")
				{
					ImageButton1.Visible=true;
				}
				else
				{
					ImageButton1.Visible=false;
				}
				if(Melvovex_TalbeTra_ToTime.Text!="")
				{
					Imagebutton2.Visible=true;
				}
				else
				{
					Imagebutton2.Visible=false;
				}
				// Runs after ReadData so both queries see the loaded Id; in add mode they filter
				// on ObjectId '' instead.
				BindDbGridNote();
				BindDbGridFile();
			}
		}

		/// <summary>
		/// Wires the handlers before base.OnInit, so they are attached before the Load event raises
		/// Page_Load.
		/// </summary>
		override protected void OnInit(System.EventArgs e)
		{
			InitializeComponent();
			base.OnInit(e);
		}

		private void InitializeComponent()
		{
			this.Button1.Click += new System.EventHandler(this.Button1_Click);
			this.ImageButton1.Click += new System.Web.UI.ImageClickEventHandler(this.ImageButton1_Click);
			this.Imagebutton2.Click += new System.Web.UI.ImageClickEventHandler(this.Imagebutton2_Click);
			this.Button5.Click += new System.EventHandler(this.Button5_Click);
			this.BtSubmit.Click += new System.EventHandler(this.BtSubmit_Click);
			this.Btcopy.Click += new System.EventHandler(this.Btcopy_Click);
			this.Button3.Click += new System.EventHandler(this.Button3_Click);
			this.BtFile.Click += new System.EventHandler(this.BtFile_Click);
			this.Button2.Click += new System.EventHandler(this.Button2_Click);
			this.BtPrint.Click += new System.EventHandler(this.BtPrint_Click);
			this.Button6.Click += new System.EventHandler(this.Button6_Click);
			this.DataGridNote.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.DataGridNote_PageIndexChanged);
			this.Load += new System.EventHandler(this.Page_Load);
		}

		private void Button1_Click(object sender, System.EventArgs e)
		{
			Panel1.Visible=(Panel1.Visible)?false:true;
		}
	
		private void Button5_Click(object sender, System.EventArgs e)
		{
			Panel3.Visible=(Panel3.Visible)?false:true;		
		}

		/// <summary>
		/// When validation fails, this returns with DGValidate showing the errors and nothing
		/// written. The mode is read again from the current URL's query string, which stays the
		/// same across postbacks.
		/// </summary>
		private void BtSubmit_Click(object sender, System.EventArgs e)
		{
			if (!ValidateCustom()){return;}
			if(Request.QueryString["mode"]=="add") //add
			{		
				AddData(Melvovex_TalbeTra_Name.Text,Melvovex_TalbeTra_Time.Text,Melvovex_TalbeTra_CoName.Text,Melvovex_TalbeTra_Result.Text,Melvovex_TalbeTra_Way.Text,Melvovex_TalbeTra_From.Text,Melvovex_TalbeTra_FromTime.Text,Melvovex_TalbeTra_To.Text,Melvovex_TalbeTra_ToTime.Text,Melvovex_TalbeTra_Client.Text,Melvovex_TalbeTra_Clientid.Text,Melvovex_TalbeTra_Linkman.Text,Melvovex_TalbeTra_Money.Text==""?0:Convert.ToDouble(Melvovex_TalbeTra_Money.Text),Melvovex_TalbeTra_Department.Text,Melvovex_TalbeTra_Info.Text,Melvovex_TalbeTra_IsPublic.Checked?"Y":"N",DeleteFlag.Checked?"Y":"N");
				// Isok.aspx reads these three Session values: posttype "a", "e" or "c" tells add,
				// edit or copy apart, and the other two give its follow-up links.
				Session["posttype"]="a";
				Session["postnew"]="../Human/LogsEdit.aspx?mode=add";
				Session["postlist"]="../Human/Logs.aspx";
				Response.Redirect("../include/Isok.aspx");
			}
			else //edit
			{
				// Convert.ToInt32 throws FormatException if the Id box is empty or not a number,
				// for example when ReadData found no row.
				EditData(Convert.ToInt32(Melvovex_TalbeTra_Id.Text),Melvovex_TalbeTra_Name.Text,Melvovex_TalbeTra_Time.Text,Melvovex_TalbeTra_CoName.Text,Melvovex_TalbeTra_Result.Text,Melvovex_TalbeTra_Way.Text,Melvovex_TalbeTra_From.Text,Melvovex_TalbeTra_FromTime.Text,Melvovex_TalbeTra_To.Text,Melvovex_TalbeTra_ToTime.Text,Melvovex_TalbeTra_Client.Text,Melvovex_TalbeTra_Clientid.Text,Melvovex_TalbeTra_Linkman.Text,Melvovex_TalbeTra_Money.Text==""?0:Convert.ToDouble(Melvovex_TalbeTra_Money.Text),Melvovex_TalbeTra_Department.Text,Melvovex_TalbeTra_Info.Text,Melvovex_TalbeTra_IsPublic.Checked?"Y":"N",DeleteFlag.Checked?"Y":"N");
				Session["posttype"]="e";
				Session["postnew"]="../Human/LogsEdit.aspx?mode=add";
				Session["postlist"]="../Human/Logs.aspx";
				Response.Redirect("../include/Isok.aspx");
			}
		}

		/// <summary>
		/// Builds a two-column label/value table with one row per non-empty field, in a fixed
		/// order. For example, with only Name and Result filled, the table has 2 rows: the name row
		/// first, then the result row.
		/// </summary>
		private void BtPrint_Click(object sender, System.EventArgs e)
		{			
			System.Data.DataTable dt=new System.Data.DataTable();
			dt.Columns.Add(new System.Data.DataColumn("描述",System.Type.GetType("System.String")));
			dt.Columns.Add(new System.Data.DataColumn("对应值",System.Type.GetType("System.String")));
			System.Data.DataRow dr;
			if(Melvovex_TalbeTra_Id.Text!="")
			{
				dr=dt.NewRow();
				dr[0]="编号";
				dr[1]=this.Melvovex_TalbeTra_Id.Text;
				dt.Rows.Add(dr);
			}
			if(Melvovex_TalbeTra_Name.Text!="")
			{
				dr=dt.NewRow();
				dr[0]="员工ID";
				dr[1]=this.Melvovex_TalbeTra_Name.Text;
				dt.Rows.Add(dr);
			}
			if(Melvovex_TalbeTra_Time.Text!="")
			{
				dr=dt.NewRow();
				dr[0]="填写日期";
				dr[1]=this.Melvovex_TalbeTra_Time.Text;
				dt.Rows.Add(dr);
			}
			if(Melvovex_TalbeTra_CoName.Text!="")
			{
				dr=dt.NewRow();
				dr[0]="配合人员";
				dr[1]=this.Melvovex_TalbeTra_CoName.Text;
				dt.Rows.Add(dr);
			}
			if(Melvovex_TalbeTra_Result.Text!="")
			{
				dr=dt.NewRow();
				dr[0]="做了什么";
				dr[1]=this.Melvovex_TalbeTra_Result.Text;
				dt.Rows.Add(dr);
			}
			if(Melvovex_TalbeTra_Way.Text!="")
			{
				dr=dt.NewRow();
				dr[0]="问题与方法";
				dr[1]=this.Melvovex_TalbeTra_Way.Text;
				dt.Rows.Add(dr);
			}
			if(Melvovex_TalbeTra_From.Text!="")
			{
				dr=dt.NewRow();
				dr[0]="出发地点";
				dr[1]=this.Melvovex_TalbeTra_From.Text;
				dt.Rows.Add(dr);
			}
			if(Melvovex_TalbeTra_FromTime.Text!="")
			{
				dr=dt.NewRow();
				dr[0]="开始时间";
				dr[1]=this.Melvovex_TalbeTra_FromTime.Text;
				dt.Rows.Add(dr);
			}
			if(Melvovex_TalbeTra_To.Text!="")
			{
				dr=dt.NewRow();
				dr[0]="到达地点";
				dr[1]=this.Melvovex_TalbeTra_To.Text;
				dt.Rows.Add(dr);
			}
			if(Melvovex_TalbeTra_ToTime.Text!="")
			{
				dr=dt.NewRow();
				dr[0]="结束时间";
				dr[1]=this.Melvovex_TalbeTra_ToTime.Text;
				dt.Rows.Add(dr);
			}
			if(Melvovex_TalbeTra_Client.Text!="")
			{
				dr=dt.NewRow();
				dr[0]="涉及客户";
				dr[1]=this.Melvovex_TalbeTra_Client.Text;
				dt.Rows.Add(dr);
			}
			if(Melvovex_TalbeTra_Linkman.Text!="")
			{
				dr=dt.NewRow();
				dr[0]="涉及联系人";
				dr[1]=this.Melvovex_TalbeTra_Linkman.Text;
				dt.Rows.Add(dr);
			}
			if(Melvovex_TalbeTra_Money.Text!="")
			{
				dr=dt.NewRow();
				dr[0]="费用";
				dr[1]=this.Melvovex_TalbeTra_Money.Text;
				dt.Rows.Add(dr);
			}
			if(Melvovex_TalbeTra_Department.Text!="")
			{
				dr=dt.NewRow();
				dr[0]="所在部门";
				dr[1]=this.Melvovex_TalbeTra_Department.Text;
				dt.Rows.Add(dr);
			}
			if(Melvovex_TalbeTra_Info.Text!="")
			{
				dr=dt.NewRow();
				dr[0]="内容";
				dr[1]=this.Melvovex_TalbeTra_Info.Text;
				dt.Rows.Add(dr);
			}
			// The print pages read the table and title from Session, so both must be stored before
			// the redirect.
			Session["PrintInfo"]=dt;
			Session["title"]="工作日志";
			if(PrintList.SelectedIndex==0)
			{
				Response.Redirect("../include/PrintInfo.aspx");
			}
			else
			{
				Response.Redirect("../include/PrintInfoWord.aspx");
			}

		}

		private void Button2_Click(object sender, System.EventArgs e)
		{
			Response.Redirect("Logs.aspx");		
		}

		/// <summary>
		/// 转义SQL文本中的单引号
		/// </summary>
		private static string SqlText(object value)
		{
			// A null value becomes the empty string. Otherwise every single quote is doubled so
			// the text can sit inside a quoted SQL literal, for example O'Neil becomes O''Neil.
			// The parameter is typed as object, so Session values can be passed directly.
			return value==null?"":value.ToString().Replace("'","''");
		}

		/// <summary>
		/// 取得SQL中使用的整数文本
		/// </summary>
		private static string SqlNumber(string value)
		{
			// Text that parses as a long is written back in canonical form and other text becomes
			// "0". For example, " 42" gives "42", while "abc", "" and null each give "0".
			long number;
			return long.TryParse(value,out number)?number.ToString():"0";
		}

		private  void ReadData()
		{
			string strSql="";
			int id;
			// If parsing fails, id stays 0. Because id is an int, only a number reaches the query
			// text.
			int.TryParse(Request.QueryString["id"],out id);
			strSql="select * from  [Melvovex_TalbeTra_WorkLogs] where  Melvovex_TalbeTra_Id="+ id;
			try
			{
				WebHelp.ADOHelper oAdOhelper = new WebHelp.ADOHelper();

				System.Data.OleDb.OleDbDataReader myReader =oAdOhelper.ExecuteRead(strSql);

				// Every returned row is copied into the controls, so with several rows the last
				// one wins; with no rows the controls keep what Page_Load put in them.
				while(myReader.Read())
				{
					Melvovex_TalbeTra_Id.Text=myReader["Melvovex_TalbeTra_Id"].ToString();
					Melvovex_TalbeTra_Name.Text=myReader["Melvovex_TalbeTra_Name"].ToString();
					Melvovex_TalbeTra_Time.Text=myReader["Melvovex_TalbeTra_Time"].ToString();
					Melvovex_TalbeTra_CoName.Text=myReader["Melvovex_TalbeTra_CoName"].ToString();
					
					Melvovex_TalbeTra_Result.Text=myReader["Melvovex_TalbeTra_Result"].ToString();
					Melvovex_TalbeTra_Way.Text=myReader["Melvovex_TalbeTra_Way"].ToString();
					Melvovex_TalbeTra_From.Text=myReader["Melvovex_TalbeTra_From"].ToString();
					Melvovex_TalbeTra_FromTime.Text=myReader["Melvovex_TalbeTra_FromTime"].ToString();

					Melvovex_TalbeTra_To.Text=myReader["Melvovex_TalbeTra_To"].ToString();
					Melvovex_TalbeTra_ToTime.Text=myReader["Melvovex_TalbeTra_ToTime"].ToString();
					Melvovex_TalbeTra_Client.Text=myReader["Melvovex_TalbeTra_Client"].ToString();
					// The add_x column feeds the client id box, and AddData and EditData write it
					// back to add_x.
					Melvovex_TalbeTra_Clientid.Text=myReader["add_x"].ToString();
					Melvovex_TalbeTra_Linkman.Text=myReader["Melvovex_TalbeTra_Linkman"].ToString();

					Melvovex_TalbeTra_Money.Text=myReader["Melvovex_TalbeTra_Money"].ToString();

					Melvovex_TalbeTra_Department.Text=myReader["Melvovex_TalbeTra_Department"].ToString();

					Melvovex_TalbeTra_Info.Text=myReader["Melvovex_TalbeTra_Info"].ToString();
					
					// Only the exact text "Y" checks a box; any other stored value, including
					// empty, leaves it unchecked.
					if("Y" ==  myReader["DeleteFlag"].ToString())
					{
						DeleteFlag.Checked=true;
					}
					else
					{
						DeleteFlag.Checked=false;
					}

					if("Y" ==  myReader["Melvovex_TalbeTra_IsPublic"].ToString() )
					{
						Melvovex_TalbeTra_IsPublic.Checked=true;
					}
					else
					{
						Melvovex_TalbeTra_IsPublic.Checked=false;
					}
				}
				oAdOhelper.DisposeD();
				myReader.Close();
			}
			catch(System.Exception ex)
			{
				// A failure in the query or the reads is shown in Msg instead of being thrown.
				Msg.Text=ex.Message.ToString();
			}
			
		}

		/// <summary>
		/// Builds one INSERT statement. Text values are quoted through SqlText, add_x goes through
		/// SqlNumber, and money is inserted as the double's ToString text without quotes.
		/// </summary>
		private void AddData(string Melvovex_TalbeTra_Name,string Melvovex_TalbeTra_Time,string Melvovex_TalbeTra_CoName,string Melvovex_TalbeTra_Result,string Melvovex_TalbeTra_Way,string Melvovex_TalbeTra_From,string Melvovex_TalbeTra_FromTime,string Melvovex_TalbeTra_To,string Melvovex_TalbeTra_ToTime,string Melvovex_TalbeTra_Client,string Melvovex_TalbeTra_Clientid,string Melvovex_TalbeTra_Linkman,double Melvovex_TalbeTra_Money,string Melvovex_TalbeTra_Department,string Melvovex_TalbeTra_Info,string Melvovex_TalbeTra_IsPublic,string DeleteFlag)
		{	
            WebHelp.ADOHelper oAdOhelper= new WebHelp.ADOHelper();
			string NextStar="";
			
			// The column list and the value list match by position (17 of each), so a new field
			// must be added at the same index in both.
			NextStar="insert into Melvovex_TalbeTra_WorkLogs(Melvovex_TalbeTra_Name,Melvovex_TalbeTra_Time,Melvovex_TalbeTra_CoName,Melvovex_TalbeTra_Result,Melvovex_TalbeTra_Way,Melvovex_TalbeTra_From,Melvovex_TalbeTra_FromTime,Melvovex_TalbeTra_To,Melvovex_TalbeTra_ToTime,Melvovex_TalbeTra_Client,add_x,Melvovex_TalbeTra_Linkman,Melvovex_TalbeTra_Money,Melvovex_TalbeTra_Department,Melvovex_TalbeTra_Info,Melvovex_TalbeTra_IsPublic,DeleteFlag) values ('"+SqlText(Melvovex_TalbeTra_Name)+"','"+SqlText(Melvovex_TalbeTra_Time)+"','"+SqlText(Melvovex_TalbeTra_CoName)+"','"+SqlText(Melvovex_TalbeTra_Result)+"','"+SqlText(Melvovex_TalbeTra_Way)+"','"+SqlText(Melvovex_TalbeTra_From)+"','"+SqlText(Melvovex_TalbeTra_FromTime)+"','"+SqlText(Melvovex_TalbeTra_To)+"','"+SqlText(Melvovex_TalbeTra_ToTime)+"','"+SqlText(Melvovex_TalbeTra_Client)+"',"+SqlNumber(Melvovex_TalbeTra_Clientid)+",'"+SqlText(Melvovex_TalbeTra_Linkman)+"',"+Melvovex_TalbeTra_Money+",'"+SqlText(Melvovex_TalbeTra_Department)+"','"+SqlText(Melvovex_TalbeTra_Info)+"','"+SqlText(Melvovex_TalbeTra_IsPublic)+"','"+SqlText(DeleteFlag)+"')";
			oAdOhelper.ExecuteUpdate(NextStar);
			oAdOhelper.DisposeD();

			Msg.Text="已成功添加记录";
		}

		/// <summary>
		/// Builds one UPDATE statement with the same value rules as AddData, then runs it through
		/// ADOHelper.
		/// </summary>
		private void EditData(int Melvovex_TalbeTra_Id,string Melvovex_TalbeTra_Name,string Melvovex_TalbeTra_Time,string Melvovex_TalbeTra_CoName,string Melvovex_TalbeTra_Result,string Melvovex_TalbeTra_Way,string Melvovex_TalbeTra_From,string Melvovex_TalbeTra_FromTime,string Melvovex_TalbeTra_To,string Melvovex_TalbeTra_ToTime,string Melvovex_TalbeTra_Client,string Melvovex_TalbeTra_Clientid,string Melvovex_TalbeTra_Linkman,double Melvovex_TalbeTra_Money,string Melvovex_TalbeTra_Department,string Melvovex_TalbeTra_Info,string Melvovex_TalbeTra_IsPublic,string DeleteFlag)
		{			
			WebHelp.ADOHelper oAdOhelper = new WebHelp.ADOHelper();
			string NextStr="";
			
			// The WHERE clause matches on both the Id and the session name, so a row stored under
			// another name matches nothing and stays as it was.
			NextStr="update Melvovex_TalbeTra_WorkLogs set Melvovex_TalbeTra_Name='"+SqlText(Melvovex_TalbeTra_Name)+"',Melvovex_TalbeTra_Time='"+SqlText(Melvovex_TalbeTra_Time)+"',Melvovex_TalbeTra_CoName='"+SqlText(Melvovex_TalbeTra_CoName)+"',Melvovex_TalbeTra_Result='"+SqlText(Melvovex_TalbeTra_Result)+"',Melvovex_TalbeTra_Way='"+SqlText(Melvovex_TalbeTra_Way)+"',Melvovex_TalbeTra_From='"+SqlText(Melvovex_TalbeTra_From)+"',Melvovex_TalbeTra_FromTime='"+SqlText(Melvovex_TalbeTra_FromTime)+"',Melvovex_TalbeTra_To='"+SqlText(Melvovex_TalbeTra_To)+"',Melvovex_TalbeTra_ToTime='"+SqlText(Melvovex_TalbeTra_ToTime)+"',Melvovex_TalbeTra_Client='"+SqlText(Melvovex_TalbeTra_Client)+"',add_x="+SqlNumber(Melvovex_TalbeTra_Clientid)+",Melvovex_TalbeTra_Linkman='"+SqlText(Melvovex_TalbeTra_Linkman)+"',Melvovex_TalbeTra_Money="+Melvovex_TalbeTra_Money+",Melvovex_TalbeTra_Department='"+SqlText(Melvovex_TalbeTra_Department)+"',Melvovex_TalbeTra_Info='"+SqlText(Melvovex_TalbeTra_Info)+"',Melvovex_TalbeTra_IsPublic='"+SqlText(Melvovex_TalbeTra_IsPublic)+"',DeleteFlag='"+SqlText(DeleteFlag)+"' where Melvovex_TalbeTra_Id="+Melvovex_TalbeTra_Id+" and Melvovex_TalbeTra_Name='"+SqlText(Session["Name"])+"'";
			oAdOhelper.ExecuteUpdate(NextStr);
			oAdOhelper.DisposeD();

			Msg.Text="已成功修改记录";
		}

		#region 自定义验证 ValidateCustom 
		/// <summary>
		/// Name and Result must be non-empty, the two times must pass IsDate, and money must pass
		/// IsDecimal. Any row in the returned table counts as a failure: the table is bound to
		/// DGValidate to list the errors, and the grid is hidden again once everything passes.
		/// </summary>
		private bool ValidateCustom()
		{
			System.Collections.ArrayList infoArr=new System.Collections.ArrayList();
			infoArr.Add(new WebHelp.ValidateInfo("员工ID",Melvovex_TalbeTra_Name.Text,WebHelp.CheckType.IsNotEmpty ));
			infoArr.Add(new WebHelp.ValidateInfo("做了什么",Melvovex_TalbeTra_Result.Text,WebHelp.CheckType.IsNotEmpty ));
			infoArr.Add(new WebHelp.ValidateInfo("开始时间",Melvovex_TalbeTra_FromTime.Text,WebHelp.CheckType.IsDate));
			infoArr.Add(new WebHelp.ValidateInfo("结束时间",Melvovex_TalbeTra_ToTime.Text,WebHelp.CheckType.IsDate));
			infoArr.Add(new WebHelp.ValidateInfo("费用",Melvovex_TalbeTra_Money.Text,WebHelp.CheckType.IsDecimal));
			System.Data.DataTable dt=WebHelp.Validator.ValidateList(infoArr);
			if(dt.Rows.Count>0)
			{
				this.DGValidate.DataSource =dt.DefaultView ;
				this.DGValidate.DataBind();
				this.DGValidate.Visible=true;
				return false;
			}
			else
			{
				this.DGValidate.Visible=false;
				return true;
			}
		}
		#endregion

		private void Button3_Click(object sender, System.EventArgs e)
		{
			Response.Redirect("LogsCal.aspx");		
		}

		/// <summary>
		/// Inserts the current field values as a new row through AddData in either mode, leaving
		/// the loaded row as it is; posttype "c" tells Isok.aspx it was a copy.
		/// </summary>
		private void Btcopy_Click(object sender, System.EventArgs e)
		{
			if (!ValidateCustom()) return;
			AddData(Melvovex_TalbeTra_Name.Text,Melvovex_TalbeTra_Time.Text,Melvovex_TalbeTra_CoName.Text,Melvovex_TalbeTra_Result.Text,Melvovex_TalbeTra_Way.Text,Melvovex_TalbeTra_From.Text,Melvovex_TalbeTra_FromTime.Text,Melvovex_TalbeTra_To.Text,Melvovex_TalbeTra_ToTime.Text,Melvovex_TalbeTra_Client.Text,Melvovex_TalbeTra_Clientid.Text,Melvovex_TalbeTra_Linkman.Text,Melvovex_TalbeTra_Money.Text==""?0:Convert.ToDouble(Melvovex_TalbeTra_Money.Text),Melvovex_TalbeTra_Department.Text,Melvovex_TalbeTra_Info.Text,Melvovex_TalbeTra_IsPublic.Checked?"Y":"N",DeleteFlag.Checked?"Y":"N");
			Msg.Text="已成功复制记录";
			Session["posttype"]="c";
			Session["postnew"]="../Human/LogsEdit.aspx?mode=add";
			Session["postlist"]="../Human/Logs.aspx";
			Response.Redirect("../include/Isok.aspx");
		}
		
		private void ImageButton1_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			// The time text is wrapped in single quotes inside the StrTime query value.
			Response.Redirect("../include/TimePast.aspx?StrTime='"+Melvovex_TalbeTra_FromTime.Text+"'");
		}
		private void Imagebutton2_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			Response.Redirect("../include/TimePast.aspx?StrTime='"+Melvovex_TalbeTra_ToTime.Text+"'");
		}

		private void ImageClient_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			Response.Redirect("../Cl/ClEdit.aspx?id="+this.Melvovex_TalbeTra_Clientid.Text);
		}

		private void ImageLinkman_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			Response.Redirect("../Cl/LinkmanEdit.aspx?StrName="+this.Melvovex_TalbeTra_Linkman.Text);
		}

		
		/// <summary>
		/// Stores TextBox1's text as a note on this log. The type literal and the ObjectId match
		/// the filter in BindDbGridNote, and DeleteFlag is 'N', so the new note passes that filter.
		/// The author and department come from Session.
		/// </summary>
		private void Button6_Click(object sender, System.EventArgs e)
		{
			WebHelp.ADOHelper oAdOhelper = new WebHelp.ADOHelper();
			string sql="";
			sql="insert into Melvovex_TalbeTra_Note(Melvovex_TalbeTra_Name,Melvovex_TalbeTra_Type,Melvovex_TalbeTra_ObjectId,Melvovex_TalbeTra_Employee,Melvovex_TalbeTra_Department,Melvovex_TalbeTra_Time,Melvovex_TalbeTra_Status,DeleteFlag) values ('"+SqlText(this.TextBox1.Text)+"','工作日志','"+SqlText(Melvovex_TalbeTra_Id.Text)+"','"+SqlText(Session["Name"])+"','"+SqlText(Session["Department"])+"','"+System.DateTime.Now.ToString()+"','留讯','N')";
			oAdOhelper.ExecuteUpdate(sql);
			oAdOhelper.DisposeD();
			Msg.Text="已成功发表留讯！";
			// Rebinds within the same postback so the new note is listed at once.
			BindDbGridNote();
		}
		
		/// <summary>
		/// 绑定数据库数据至DataGridNote
		/// </summary>
		private void BindDbGridNote()
		{
			// Notes are linked by the type literal plus ObjectId stored as text, which is why the
			// Id is quoted here.
			string SqlCmdStr="select * from Melvovex_TalbeTra_Note where DeleteFlag='N' and Melvovex_TalbeTra_Type='工作日志' and Melvovex_TalbeTra_ObjectId='"+SqlText(Melvovex_TalbeTra_Id.Text)+"'";
			SqlCmdStr=SqlCmdStr+" order by Melvovex_TalbeTra_Time desc";

			System.Data.DataSet dsOleDb=new System.Data.DataSet();
			WebHelp.ADOHelper oAdOhelper = new WebHelp.ADOHelper();
			dsOleDb=oAdOhelper.ExecuteGet(SqlCmdStr);
			oAdOhelper.DisposeD();

			// Session["PageSizeS"] must hold integer text; Convert.ToInt32 throws on anything
			// else, and ToString throws if the key is missing.
			DataGridNote.PageSize=Convert.ToInt32(Session["PageSizeS"].ToString());
			DataGridNote.DataSource = dsOleDb.Tables[0].DefaultView; 
			DataGridNote.DataBind();	
		}
	
		private void DataGridNote_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
			// The new page index must be set before rebinding; every rebind runs the query again.
			this.DataGridNote.CurrentPageIndex=  e.NewPageIndex;
			this.BindDbGridNote();
		}

		private void BtFile_Click(object sender, System.EventArgs e)
		{
			// Passes the Id, this page's full URL and the type literal. The URL is URL-encoded so
			// that its own query string stays inside the url parameter.
			Response.Redirect("../include/fileup.aspx?thisid="+Melvovex_TalbeTra_Id.Text+"&url="+Server.UrlEncode(Request.Url.AbsoluteUri)+"&filetype=工作日志&Status=相关文件");
		}
		/// <summary>
		/// 绑定数据库数据至DataGridFile
		/// </summary>
		private void BindDbGridFile()
		{
			// Same filter and ordering as the note grid, applied to the Url table with the same Id
			// key.
			string SqlCmdStr="select * from Melvovex_TalbeTra_Url where DeleteFlag='N' and Melvovex_TalbeTra_Type='工作日志' and Melvovex_TalbeTra_ObjectId='"+SqlText(Melvovex_TalbeTra_Id.Text)+"'";
			SqlCmdStr=SqlCmdStr+" order by Melvovex_TalbeTra_Time desc";

			System.Data.DataSet dsOleDb=new System.Data.DataSet();
			WebHelp.ADOHelper oAdOhelper = new WebHelp.ADOHelper();
			dsOleDb=oAdOhelper.ExecuteGet(SqlCmdStr);
			oAdOhelper.DisposeD();

			DataGridFile.PageSize=Convert.ToInt32(Session["PageSizeS"].ToString());
			DataGridFile.DataSource = dsOleDb.Tables[0].DefaultView; 
			DataGridFile.DataBind();	
		}
	}
}
