/*
 * Creates, edits, copies and prints one row of the Melvovex_TalbeTra_ShortBoard table. With
 * mode=add in the query string, the first load fills the form with defaults from session.
 * Otherwise ReadData loads the row whose id is in the query string, and submitting and copying are
 * allowed only when the session name equals the loaded author. Each save first passes
 * ValidateCustom, then builds the SQL text itself, runs it through ADOHelper and redirects to
 * Isok.aspx with follow-up links left in session. Printing copies the non-empty fields into a
 * session DataTable and redirects to one of two print pages.
 */
namespace CydaNex.Employee
{
	using System;
	using System.Data;
	using System.Data.OleDb;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using WebHelp;

	/// <summary>
	/// Each field maps to one column of Melvovex_TalbeTra_ShortBoard. The three checkboxes are
	/// stored as Y or N, and every other field is stored as text.
	/// </summary>
	public class ShortBoardEdit : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Button Button1;
		/// <summary>
		/// Holds the id that ReadData loaded. EditData parses it with Convert.ToInt32, so in edit
		/// mode it must hold that number.
		/// </summary>
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Id;
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Title;
		protected System.Web.UI.WebControls.Label Label2;
		/// <summary>
		/// After loading, this value is compared with Session["Name"] to decide whether submit and
		/// copy are enabled.
		/// </summary>
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Author;
		protected System.Web.UI.WebControls.Label Label3;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Time;
		protected System.Web.UI.WebControls.ImageButton ImageButton1;
		protected System.Web.UI.WebControls.Label Label5;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Prior;
		protected System.Web.UI.WebControls.Label Label4;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Rate;
		protected System.Web.UI.WebControls.Label Label7;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Department;
		protected System.Web.UI.WebControls.Label Label10;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Employee;
		protected System.Web.UI.WebControls.CheckBox Melvovex_TalbeTra_IsPublic;
		/// <summary>
		/// Saved as Y or N like the other flags. This page leaves the checkbox editable in both
		/// modes.
		/// </summary>
		protected System.Web.UI.WebControls.CheckBox DeleteFlag;
		protected System.Web.UI.WebControls.CheckBox Melvovex_TalbeTra_IsCompany;
		protected System.Web.UI.WebControls.Panel Panel1;
		protected System.Web.UI.WebControls.Button Button5;
		protected System.Web.UI.WebControls.Panel Panel3;
		protected System.Web.UI.WebControls.Button BtSubmit;
		protected System.Web.UI.WebControls.Button BtPrint;
		protected System.Web.UI.WebControls.Button Button2;
		protected System.Web.UI.WebControls.Label Msg;
		protected System.Web.UI.WebControls.Button Btcopy;
		/// <summary>
		/// Bound to the error rows from Validator.ValidateList. It is hidden again once validation
		/// passes.
		/// </summary>
		protected System.Web.UI.WebControls.DataGrid DGValidate;
		protected System.Web.UI.WebControls.Label LabelCF;
		/// <summary>
		/// The rich-text body. Its quotes are doubled inline with Replace rather than through
		/// SqlText.
		/// </summary>
		protected FreeTextBoxControls.FreeTextBox Melvovex_TalbeTra_Info;
		/// <summary>
		/// Index 0 sends print data to PrintInfo.aspx. Any other index sends it to
		/// PrintInfoWord.aspx.
		/// </summary>
		protected System.Web.UI.WebControls.DropDownList PrintList;
	
	
		/// <summary>
		/// Fills the form only on the first request. On postbacks the controls keep the posted
		/// values, so loading again here would overwrite the user's edits.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			if (!Page.IsPostBack)
			{
				// ToString is called on Session["Css"], so that session value must exist before
				// this page opens.
				Melvovex_TalbeTra_Info.DesignModeCss = Session["Css"].ToString();	
				// Add mode prefills author and department from session, the time from the server
				// clock, rate 30% and priority 一般. Print and copy start disabled and LabelCF is
				// hidden.
				if(Request.QueryString["mode"]=="add")
				{
					BtSubmit.Text="添加记录";
					Melvovex_TalbeTra_Author.Text=Session["Name"].ToString();
					Melvovex_TalbeTra_Department.Text=Session["Department"].ToString();
					Melvovex_TalbeTra_Time.Text=System.DateTime.Now.ToString();
					Melvovex_TalbeTra_Rate.Text="30%";
					Melvovex_TalbeTra_Prior.Text="一般";
					BtPrint.Enabled=false;
					Btcopy.Enabled=false;
					LabelCF.Visible=false;
				}
				else
				{
					BtSubmit.Text="修改记录";
					Panel3.Visible=true;
					// A missing id is null, which is not equal to "", so ReadData still runs and
					// its TryParse yields 0.
					if(Request.QueryString["id"]!="") 
					{
						ReadData();
					}
					// Runs after ReadData so that it compares against the stored author. If no row
					// was found, the author box is empty and any non-empty session name disables
					// both buttons.
					if(Session["Name"].ToString()!=Melvovex_TalbeTra_Author.Text)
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
				// The elapsed-time button shows only when a time is present. In add mode that is
				// always the case, since the time was just set.
				ImageButton1.Visible=Melvovex_TalbeTra_Time.Text!=""; 
	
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
			this.Button5.Click += new System.EventHandler(this.Button5_Click);
			this.BtSubmit.Click += new System.EventHandler(this.BtSubmit_Click);
			this.Btcopy.Click += new System.EventHandler(this.Btcopy_Click);
			this.Button2.Click += new System.EventHandler(this.Button2_Click);
			this.BtPrint.Click += new System.EventHandler(this.BtPrint_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void Button1_Click(object sender, System.EventArgs e)
		{
			Panel1.Visible=!Panel1.Visible;
		}

		private void Button5_Click(object sender, System.EventArgs e)
		{
			Panel3.Visible=!Panel3.Visible; 
		}	
		
		/// <summary>
		/// Validation comes first. An empty title returns with the error grid shown and nothing
		/// written.
		/// </summary>
		private void BtSubmit_Click(object sender, System.EventArgs e)
		{
			if (ValidateCustom()==false)
			{
				return;
			}				

			// The mode is read from the query string again on postback, so the page's URL must
			// still carry mode=add for an insert to happen.
			if(Request.QueryString["mode"]=="add")
			{
				AddData(this.Melvovex_TalbeTra_Title.Text,this.Melvovex_TalbeTra_Author.Text,this.Melvovex_TalbeTra_Time.Text,
					this.Melvovex_TalbeTra_Prior.Text,this.Melvovex_TalbeTra_Rate.Text,this.Melvovex_TalbeTra_Department.Text,
					this.Melvovex_TalbeTra_Employee.Text,this.Melvovex_TalbeTra_Info.Text,
					this.Melvovex_TalbeTra_IsCompany.Checked ?"Y":"N",
					this.Melvovex_TalbeTra_IsPublic.Checked ? "Y":"N",this.DeleteFlag.Checked?"Y":"N");
				 
				// All three session values are set before Response.Redirect, because the redirect
				// ends the response and nothing after it runs.
				Session["posttype"]="a";//录入
				Session["postnew"]="../Human/ShortBoardEdit.aspx?mode=add";
				Session["postlist"]="../Human/ShortBoard.aspx";
				Response.Redirect("../include/Isok.aspx");
			}
			else
			{
				// Convert.ToInt32 throws when the id box is empty or not a number, for example
				// when ReadData found no row.
				EditData(Convert.ToInt32(this.Melvovex_TalbeTra_Id.Text),this.Melvovex_TalbeTra_Title.Text,this.Melvovex_TalbeTra_Author.Text,
					this.Melvovex_TalbeTra_Time.Text,this.Melvovex_TalbeTra_Prior.Text,this.Melvovex_TalbeTra_Rate.Text,this.Melvovex_TalbeTra_Department.Text,
					this.Melvovex_TalbeTra_Employee.Text,this.Melvovex_TalbeTra_Info.Text,
					this.Melvovex_TalbeTra_IsCompany.Checked ? "Y":"N",
					this.Melvovex_TalbeTra_IsPublic.Checked ? "Y":"N",this.DeleteFlag.Checked?"Y":"N");
				Session["posttype"]="e";//修改
				Session["postnew"]="../Human/ShortBoardEdit.aspx?mode=add";
				Session["postlist"]="../Human/ShortBoard.aspx";
				Response.Redirect("../include/Isok.aspx");
			}
		}

		/// <summary>
		/// Builds the print table from the form's current values, so unsaved edits are printed as
		/// well.
		/// </summary>
		private void BtPrint_Click(object sender, System.EventArgs e)
		{
			DataTable loctable=new DataTable();
			loctable.Columns.Add(new DataColumn("描述",typeof(string)));
            loctable.Columns.Add(new DataColumn("对应值",typeof(string)));

			DataRow dr;
			// A field adds a row only when it is non-empty. With only id 5 and title A filled in,
			// the table holds two rows: 编号/5 and 短版简述/A.
			if(this.Melvovex_TalbeTra_Id.Text!="")
			{
				dr=loctable.NewRow();
				dr[0]="编号";
				dr[1]=this.Melvovex_TalbeTra_Id.Text;
				loctable.Rows.Add(dr);
			}
			if(this.Melvovex_TalbeTra_Title.Text!="")
			{
				dr=loctable.NewRow();
				dr[0]="短版简述";
				dr[1]=this.Melvovex_TalbeTra_Title.Text;
				loctable.Rows.Add(dr);
			}
			if(this.Melvovex_TalbeTra_Author.Text!="")
			{
				dr=loctable.NewRow();
				dr[0]="发表人";
				dr[1]=this.Melvovex_TalbeTra_Author.Text;
				loctable.Rows.Add(dr);
			}
			if(this.Melvovex_TalbeTra_Time.Text!="")
			{
				dr=loctable.NewRow();
				dr[0]="发表日期";
				dr[1]=this.Melvovex_TalbeTra_Time.Text;
				loctable.Rows.Add(dr);
			}
			if(this.Melvovex_TalbeTra_Prior.Text!="")
			{
				dr=loctable.NewRow();
				dr[0]="重要性";
				dr[1]=this.Melvovex_TalbeTra_Prior.Text;
				loctable.Rows.Add(dr);
			}
			if(this.Melvovex_TalbeTra_Rate.Text!="")
			{
				dr=loctable.NewRow();
				dr[0]="克服率";
				dr[1]=this.Melvovex_TalbeTra_Rate.Text;
				loctable.Rows.Add(dr);
			}
			if(this.Melvovex_TalbeTra_Department.Text!="")
			{
				dr=loctable.NewRow();
				dr[0]="相关部门";
				dr[1]=this.Melvovex_TalbeTra_Department.Text;
				loctable.Rows.Add(dr);
			}
			if(this.Melvovex_TalbeTra_Employee.Text!="")
			{
				dr=loctable.NewRow();
				dr[0]="相关员工";
				dr[1]=this.Melvovex_TalbeTra_Employee.Text;
				loctable.Rows.Add(dr);
			}
			if(this.Melvovex_TalbeTra_Info.Text!="")
			{
				dr=loctable.NewRow();
				dr[0]="短板内容";
				dr[1]=this.Melvovex_TalbeTra_Info.Text;
				loctable.Rows.Add(dr);
			}
			// The table and its heading go to the print page through session rather than the URL.
			Session["PrintInfo"]=loctable;
			Session["title"]="短板中心";
			
			if (PrintList.SelectedIndex==0)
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
			Response.Redirect("ShortBoard.aspx");
		}


		/// <summary>
		/// Copies the matching row into the form. If several rows matched, the last one read wins.
		/// If none matched, the controls keep their earlier values.
		/// </summary>
		private void ReadData() 
		{
			//实现修改前读取数据
			string StrSql="";
			string Strid=Request.QueryString["id"];//唯一标识
			int id;
			// A missing or non-numeric id parses to 0, so the query looks for id 0 instead of
			// throwing.
			int.TryParse(Strid,out id);
			// The parsed int is concatenated, so only a number reaches the WHERE clause, whatever
			// text the query string held.
			StrSql="select * from  [Melvovex_TalbeTra_ShortBoard] where  Melvovex_TalbeTra_Id="+id;//构成SQL语句
			try
			{
				ADOHelper myado=new ADOHelper();
				OleDbDataReader myreader=myado.ExecuteRead(StrSql);
				while(myreader.Read())
				{				
					this.Melvovex_TalbeTra_Id.Text=myreader["Melvovex_TalbeTra_Id"].ToString();
					this.Melvovex_TalbeTra_Title.Text=myreader["Melvovex_TalbeTra_Title"].ToString();
					this.Melvovex_TalbeTra_Author.Text=myreader["Melvovex_TalbeTra_Author"].ToString();
					this.Melvovex_TalbeTra_Time.Text=myreader["Melvovex_TalbeTra_Time"].ToString();
					this.Melvovex_TalbeTra_Prior.Text=myreader["Melvovex_TalbeTra_Prior"].ToString();
					this.Melvovex_TalbeTra_Rate.Text=myreader["Melvovex_TalbeTra_Rate"].ToString();
					this.Melvovex_TalbeTra_Department.Text=myreader["Melvovex_TalbeTra_Department"].ToString();
					this.Melvovex_TalbeTra_Employee.Text=myreader["Melvovex_TalbeTra_Employee"].ToString();
					this.Melvovex_TalbeTra_Info.Text=myreader["Melvovex_TalbeTra_Info"].ToString();					
					// Only the exact value Y checks a box. Any other value, including a database
					// null (whose ToString is empty), leaves it unchecked.
					if("Y"==myreader["Melvovex_TalbeTra_IsCompany"].ToString()) 
					{
						this.Melvovex_TalbeTra_IsCompany.Checked=true;
					}
					else
					{
						this.Melvovex_TalbeTra_IsCompany.Checked=false;
					}
					if("Y"==myreader["DeleteFlag"].ToString()) 
					{
						this.DeleteFlag.Checked=true;
					}
					else
					{
						this.DeleteFlag.Checked=false;
					}
					if("Y"==myreader["Melvovex_TalbeTra_IsPublic"].ToString()) 
					{
						this.Melvovex_TalbeTra_IsPublic.Checked=true;
					}
					else
					{
						this.Melvovex_TalbeTra_IsPublic.Checked=false;
					}
				}
				myado.DisposeD();//释放资源
				myreader.Close();//释放资源
			}
			catch(Exception eee)
			{
				// A database error is shown in Msg instead of being thrown. The fields filled
				// before the failure keep their values.
				Msg.Text=eee.Message.ToString();
			}
		}

		/// <summary>
		/// Doubles single quotes so a value stays inside its SQL string literal, and turns null
		/// into an empty string. For example, O'Neil becomes O''Neil.
		/// </summary>
		private static string SqlText(string value)
		{
			return value==null ? "" : value.Replace("'","''");
		}

		/// <summary>
		/// Inserts one row with every value written as a quoted string. The Id column is not
		/// listed, so the database supplies it.
		/// </summary>
		private void AddData(string Melvovex_TalbeTra_Title,string Melvovex_TalbeTra_Author,string Melvovex_TalbeTra_Time,
							string Melvovex_TalbeTra_Prior,string Melvovex_TalbeTra_Rate,string Melvovex_TalbeTra_Department,
							string Melvovex_TalbeTra_Employee,string Melvovex_TalbeTra_Info,
							string Melvovex_TalbeTra_IsCompany,string Melvovex_TalbeTra_IsPublic,string DeleteFlag)//实现添加数据
		{			
			ADOHelper myado=new ADOHelper();
			string StrSql;
			StrSql="insert into Melvovex_TalbeTra_ShortBoard"+
				   "(Melvovex_TalbeTra_Title,Melvovex_TalbeTra_Author,Melvovex_TalbeTra_Time,Melvovex_TalbeTra_Prior,"+
				   "Melvovex_TalbeTra_Rate,Melvovex_TalbeTra_Department,Melvovex_TalbeTra_Employee,"+
				   "Melvovex_TalbeTra_Info,Melvovex_TalbeTra_IsCompany,Melvovex_TalbeTra_IsPublic,DeleteFlag"+
				   ") values ('"+SqlText(Melvovex_TalbeTra_Title)+"','"+SqlText(Melvovex_TalbeTra_Author)+"','"+SqlText(Melvovex_TalbeTra_Time)+"','"+SqlText(Melvovex_TalbeTra_Prior)+"',"+
				   "'"+SqlText(Melvovex_TalbeTra_Rate)+"','"+SqlText(Melvovex_TalbeTra_Department)+"','"+SqlText(Melvovex_TalbeTra_Employee)+"',"+
				   "'"+Melvovex_TalbeTra_Info.Replace("'","''")+"','"+SqlText(Melvovex_TalbeTra_IsCompany)+"',"+"'"+SqlText(Melvovex_TalbeTra_IsPublic)+"',"+
				   "'"+SqlText(DeleteFlag)+
				   "')";
			// Msg is set only after ExecuteUpdate returns. If the insert throws, the exception
			// reaches the calling handler, and the redirect there does not run.
			myado.ExecuteUpdate(StrSql);
			myado.DisposeD();
			Msg.Text="已成功添加记录";
		}
		
		/// <summary>
		/// Overwrites every editable column of the row whose id matches the integer in the WHERE
		/// clause.
		/// </summary>
		private void EditData(int Melvovex_TalbeTra_Id,string Melvovex_TalbeTra_Title,string Melvovex_TalbeTra_Author,string Melvovex_TalbeTra_Time,
							 string Melvovex_TalbeTra_Prior,string Melvovex_TalbeTra_Rate,string Melvovex_TalbeTra_Department,
							 string Melvovex_TalbeTra_Employee,string Melvovex_TalbeTra_Info,
							 string Melvovex_TalbeTra_IsCompany,string Melvovex_TalbeTra_IsPublic,string DeleteFlag)//实现修改数据
		{			
			ADOHelper myado=new ADOHelper();
			string StrSql;
			StrSql="update Melvovex_TalbeTra_ShortBoard set "+
				    "Melvovex_TalbeTra_Title='"+SqlText(Melvovex_TalbeTra_Title)+"',"+
					"Melvovex_TalbeTra_Author='"+SqlText(Melvovex_TalbeTra_Author)+"',"+
					"Melvovex_TalbeTra_Time='"+SqlText(Melvovex_TalbeTra_Time)+"',"+
					"Melvovex_TalbeTra_Prior='"+SqlText(Melvovex_TalbeTra_Prior)+"',"+
					"Melvovex_TalbeTra_Rate='"+SqlText(Melvovex_TalbeTra_Rate)+"',"+
					"Melvovex_TalbeTra_Department='"+SqlText(Melvovex_TalbeTra_Department)+"',"+
					"Melvovex_TalbeTra_Employee='"+SqlText(Melvovex_TalbeTra_Employee)+"',"+
					"Melvovex_TalbeTra_Info='"+Melvovex_TalbeTra_Info.Replace("'","''")+"',"+
					"Melvovex_TalbeTra_IsCompany='"+SqlText(Melvovex_TalbeTra_IsCompany)+"',"+
					"Melvovex_TalbeTra_IsPublic='"+SqlText(Melvovex_TalbeTra_IsPublic)+"',"+
					"DeleteFlag='"+SqlText(DeleteFlag)+"'"+
					" where Melvovex_TalbeTra_Id="+Melvovex_TalbeTra_Id+"";
			myado.ExecuteUpdate(StrSql);
			myado.DisposeD();//释放资源
			Msg.Text="已成功修改记录";
		}
		/// <summary>
		/// Any row returned by Validator.ValidateList counts as a failure. Only the title is
		/// required to be non-empty.
		/// </summary>
		private bool ValidateCustom()//验证记录:自定义验证数据合法性
		{
			System.Collections.ArrayList CustomInfo=new System.Collections.ArrayList();
			//参数1，用于标示错误信息，参数2,为文本框得值，参数3检查数据类型
			CustomInfo.Add(new ValidateInfo("短版简述",Melvovex_TalbeTra_Title.Text,CheckType.IsNotEmpty));
			
			System.Data.DataTable ErrTable=Validator.ValidateList(CustomInfo);
			if(ErrTable.Rows.Count>0)
			{
				//显示错误信息
				DGValidate.DataSource=ErrTable.DefaultView;
				DGValidate.DataBind();
				DGValidate.Visible=true;
				return false;
			}
			DGValidate.Visible=false;
			return true;
		}

		/// <summary>
		/// Passes the time text, wrapped in single quotes, as StrTime in the query string.
		/// </summary>
		private void ImageButton1_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			Response.Redirect("../include/TimePast.aspx?StrTime='"+this.Melvovex_TalbeTra_Time.Text+"'");
		}

		/// <summary>
		/// Inserts the form's values as a new row and leaves the loaded row unchanged. In edit mode
		/// the button is enabled only for the row's author.
		/// </summary>
		private void Btcopy_Click(object sender, System.EventArgs e)
		{
			if (ValidateCustom()==false)
			{
				return;
			}				
			
			AddData(this.Melvovex_TalbeTra_Title.Text,this.Melvovex_TalbeTra_Author.Text,this.Melvovex_TalbeTra_Time.Text,
				this.Melvovex_TalbeTra_Prior.Text,this.Melvovex_TalbeTra_Rate.Text,this.Melvovex_TalbeTra_Department.Text,
				this.Melvovex_TalbeTra_Employee.Text,this.Melvovex_TalbeTra_Info.Text,
				this.Melvovex_TalbeTra_IsCompany.Checked ?"Y":"N",
				this.Melvovex_TalbeTra_IsPublic.Checked ? "Y":"N",this.DeleteFlag.Checked?"Y":"N");
			Msg.Text="已成功复制记录";
			Session["posttype"]="c";//复制
			Session["postnew"]="../Human/ShortBoardEdit.aspx?mode=add";
			Session["postlist"]="../Human/ShortBoard.aspx";
			Response.Redirect("../include/Isok.aspx");

		}

		private void ImageEmployee_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			Response.Redirect("../Human/EmpEdit.aspx?StrName="+this.Melvovex_TalbeTra_Employee.Text);
		}

	}
}
