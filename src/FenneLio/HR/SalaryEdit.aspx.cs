/*
 * Creates and edits one salary row in StarHR_Pay, keeps notes and a file list for that row, and
 * works out the net amount from ten amount boxes. The first load does all setup: it reads the
 * column captions from StarHR_PayType, then either fills defaults (add mode) or loads the row
 * named by the id query string (edit mode), binds the note and file grids for that row, and sets
 * button visibility from the privilege level getint returns for "b9". Every amount box's
 * TextChanged goes to one handler that calls CountData to rewrite StarHR_real. The submit and copy
 * buttons run ValidateCustom, write through AddData or EditData, put the outcome in session and
 * redirect to a shared confirmation page.
 */
namespace FenneLio.HR
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.Collections;
	using WebHelp;

	/// <summary>
	/// The page keeps no fields of its own besides its controls, so all state between postbacks
	/// lives in control view state, the query string and session.
	/// </summary>
	public class SalaryEdit : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.Label LabelCF;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Employee;
		/// <summary>
		/// Only ReadData sets this box from the database; the note and file grids, new notes, the
		/// file link and EditData all key on its text.
		/// </summary>
		protected System.Web.UI.WebControls.TextBox StarHR_id;
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.TextBox StarHR_year;
		protected System.Web.UI.WebControls.Label Label4;
		protected System.Web.UI.WebControls.TextBox StarHR_month;
		protected System.Web.UI.WebControls.Label Label5;
		protected System.Web.UI.WebControls.TextBox StarHR_week;
		protected System.Web.UI.WebControls.Label Label6;
		protected System.Web.UI.WebControls.Label Label7;
		protected System.Web.UI.WebControls.TextBox StarHR_fromtime;
		protected System.Web.UI.WebControls.Label Label16;
		protected System.Web.UI.WebControls.TextBox StarHR_totime;
		protected System.Web.UI.WebControls.Label Label8;
		protected System.Web.UI.WebControls.TextBox StarHR_writeman;
		protected System.Web.UI.WebControls.Label Label18;
		protected System.Web.UI.WebControls.TextBox StarHR_time;
		protected System.Web.UI.WebControls.CheckBox DeleteFlag;
		protected System.Web.UI.WebControls.CheckBox Locked;
		protected System.Web.UI.WebControls.Panel Panel1;
		protected System.Web.UI.WebControls.Panel Panel3;
		protected System.Web.UI.WebControls.Button BtSubmit;
		protected System.Web.UI.WebControls.Button Btcopy;
		protected System.Web.UI.WebControls.Button Button3;
		protected System.Web.UI.WebControls.Button Button2;
		protected System.Web.UI.WebControls.Button BtFile;
		protected System.Web.UI.WebControls.Label Msg;
		protected System.Web.UI.WebControls.DataGrid DGValidate;
		protected System.Web.UI.WebControls.Label Label35;
		protected System.Web.UI.WebControls.TextBox TextBox1;
		protected System.Web.UI.WebControls.Button Button6;
		protected System.Web.UI.WebControls.DataGrid DataGridNote;
		protected System.Web.UI.WebControls.Label Label40;
		protected System.Web.UI.WebControls.Label Label9;
		protected System.Web.UI.WebControls.Label Label20;
		protected System.Web.UI.WebControls.Label Label21;
		/// <summary>
		/// These eight labels show the captions for the plus and reduce columns, read by ReadLabel
		/// from the first StarHR_PayType row.
		/// </summary>
		protected System.Web.UI.WebControls.Label StarHR_reducel1;
		protected System.Web.UI.WebControls.Label StarHR_reducel2;
		protected System.Web.UI.WebControls.Label StarHR_reducel3;
		protected System.Web.UI.WebControls.Label StarHR_reducel4;
		protected System.Web.UI.WebControls.Label StarHR_plusl1;
		protected System.Web.UI.WebControls.Label StarHR_plusl2;
		protected System.Web.UI.WebControls.Label StarHR_plusl3;
		protected System.Web.UI.WebControls.Label StarHR_plusl4;
		/// <summary>
		/// The ten amount boxes from here to StarHR_reduce4 feed CountData, and each is checked as
		/// non-empty and decimal by ValidateCustom.
		/// </summary>
		protected System.Web.UI.WebControls.TextBox StarHR_base;
		protected System.Web.UI.WebControls.TextBox StarHR_bonus;
		protected System.Web.UI.WebControls.TextBox StarHR_plus1;
		protected System.Web.UI.WebControls.TextBox StarHR_plus2;
		protected System.Web.UI.WebControls.TextBox StarHR_plus3;
		protected System.Web.UI.WebControls.TextBox StarHR_plus4;
		protected System.Web.UI.WebControls.TextBox StarHR_reduce1;
		protected System.Web.UI.WebControls.TextBox StarHR_reduce2;
		protected System.Web.UI.WebControls.TextBox StarHR_reduce3;
		protected System.Web.UI.WebControls.TextBox StarHR_reduce4;
		/// <summary>
		/// StarHR_real holds the net amount that CountData works out, and it is saved as given by
		/// AddData and EditData.
		/// </summary>
		protected System.Web.UI.WebControls.TextBox StarHR_real;
		protected System.Web.UI.WebControls.DataGrid DataGridFile;
	
	
		/// <summary>
		/// All setup runs only on the first request; postbacks rely on view state to keep the
		/// values and the grids.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
		// 在此处放置用户代码以初始化页面
			if (!this.IsPostBack)
			{
				ReadLabel();
				// Any mode other than exactly "add", including a missing mode, takes the edit
				// branch.
				if(Request.QueryString["mode"]=="add")
				{
					this.BtSubmit.Text="添加记录";
					this.Btcopy.Enabled=false;
					this.BtFile.Enabled=false;

					this.StarHR_time.Text=System.DateTime.Now.ToString();
					this.StarHR_year.Text=System.DateTime.Now.Year.ToString();
					this.StarHR_month.Text=System.DateTime.Now.Month.ToString();
					// Convert.ToDecimal accepts the leading space, so " 0" is read as 0 when the
					// form is submitted.
					this.StarHR_base.Text=" 0";
					this.StarHR_bonus.Text=" 0";
					this.StarHR_plus1.Text=" 0";
					this.StarHR_plus2.Text=" 0";
					this.StarHR_plus3.Text=" 0";
					this.StarHR_plus4.Text=" 0";
					this.StarHR_reduce1.Text=" 0";
					this.StarHR_reduce2.Text=" 0";
					this.StarHR_reduce3.Text=" 0";
					this.StarHR_reduce4.Text=" 0";
					this.StarHR_real.Text="0";
				}
				else
				{
					this.BtSubmit.Text="修改记录";
					this.Melvovex_TalbeTra_Employee.ReadOnly=true;
					// A missing id gives null, which passes this check; ReadData then fails to
					// parse it and returns, leaving the fields empty.
					if(Request.QueryString["id"]!="")
						this.ReadData();
				}

				// The grids are bound after ReadData so that StarHR_id already holds the loaded
				// row id they filter on.
				this.BindDbGridNote();
				this.BindDbGridFile();
				// The copy button stays disabled after this load in both modes; the privilege
				// checks below change only its visibility.
				this.Btcopy.Enabled=false; 
				this.DeleteFlag.Enabled=false;

				//check privelege
				string Script;
				// Below level 1 the page writes an alert script and Response.End stops the
				// request, so nothing after this runs.
				if((int)Employee.Employee.getint("b9",Convert.ToInt32(Session["EmployeeCode"]))<1)
				{
					Script="<Script language=javascript>";
					Script+=" alert('很抱歉，您没有访问这个页面的权限。');";
					Script+="</script>";
					Response.Write(Script);
					Response.End();
				}
				// Levels 0 and 1 hide submit and copy, while levels 2 and up show them; for
				// example level 3 sees both buttons but leaves DeleteFlag disabled.
				if((int)Employee.Employee.getint("b9",Convert.ToInt32(Session["EmployeeCode"]))<2)
				{
					this.Btcopy.Visible=false;
					this.BtSubmit.Visible=false;
				}
				if((int)Employee.Employee.getint("b9",Convert.ToInt32(Session["EmployeeCode"]))>=2)
				{
					this.Btcopy.Visible=true;
					this.BtSubmit.Visible=true;
				}
				// Only a level above 3 lets the user set the delete flag.
				if ((int)Employee.Employee.getint("b9",Convert.ToInt32(Session["EmployeeCode"]))>3)
					this.DeleteFlag.Enabled=true;

			}
		}
		/// <summary>
		/// Only the first row is read; if the table is empty, the labels keep their markup text,
		/// and any error goes to Msg instead of failing the page.
		/// </summary>
		private void ReadLabel()
		{
			string strSQL="";
			strSQL="select top 1 * from  [StarHR_PayType]";
			try
			{
				ADOHelper MyData=new ADOHelper();
				System.Data.OleDb.OleDbDataReader MyDataReader;
				MyDataReader = MyData.ExecuteRead(strSQL);
				while (MyDataReader.Read())
				{
					this.StarHR_plusl1.Text=MyDataReader["StarHR_plus1"].ToString();
					this.StarHR_plusl2.Text=MyDataReader["StarHR_plus2"].ToString();
					this.StarHR_plusl3.Text=MyDataReader["StarHR_plus3"].ToString();
					this.StarHR_plusl4.Text=MyDataReader["StarHR_plus4"].ToString();
					this.StarHR_reducel1.Text=MyDataReader["StarHR_reduce1"].ToString();
					this.StarHR_reducel2.Text=MyDataReader["StarHR_reduce2"].ToString();
					this.StarHR_reducel3.Text=MyDataReader["StarHR_reduce3"].ToString();
					this.StarHR_reducel4.Text=MyDataReader["StarHR_reduce4"].ToString();
				}
				MyData.DisposeD();
				MyDataReader.Close();
			}
			catch(Exception ee)
			{
				Msg.Text=ee.Message.ToString();
			}
		}
		#region Web 窗体设计器生成的代码
		/// <summary>
		/// InitializeComponent must run before base.OnInit so the Load handler and the button
		/// handlers are attached before the page raises those events.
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
			this.StarHR_base.TextChanged += new System.EventHandler(this.StarHR_base_TextChanged);
			this.StarHR_bonus.TextChanged += new System.EventHandler(this.StarHR_base_TextChanged);
			this.StarHR_plus1.TextChanged += new System.EventHandler(this.StarHR_base_TextChanged);
			this.StarHR_plus2.TextChanged += new System.EventHandler(this.StarHR_base_TextChanged);
			this.StarHR_plus3.TextChanged += new System.EventHandler(this.StarHR_base_TextChanged);
			this.StarHR_plus4.TextChanged += new System.EventHandler(this.StarHR_base_TextChanged);
			this.StarHR_reduce1.TextChanged += new System.EventHandler(this.StarHR_base_TextChanged);
			this.StarHR_reduce2.TextChanged += new System.EventHandler(this.StarHR_base_TextChanged);
			this.StarHR_reduce3.TextChanged += new System.EventHandler(this.StarHR_base_TextChanged);
			this.StarHR_reduce4.TextChanged += new System.EventHandler(this.StarHR_base_TextChanged);
			this.BtSubmit.Click += new System.EventHandler(this.BtSubmit_Click);
			this.Btcopy.Click += new System.EventHandler(this.Btcopy_Click);
			this.Button3.Click += new System.EventHandler(this.Button3_Click);
			this.Button2.Click += new System.EventHandler(this.Button2_Click);
			this.BtFile.Click += new System.EventHandler(this.BtFile_Click);
			this.Button6.Click += new System.EventHandler(this.Button6_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
		/// <summary>
		/// The Convert.ToDecimal calls below depend on ValidateCustom having accepted every amount
		/// box first, and the mode is read again from the query string, which the postback keeps.
		/// </summary>
		private void BtSubmit_Click(object sender, System.EventArgs e)
		{
			if(!this.ValidateCustom()) return;
			if(Request.QueryString["mode"]=="add")
			{
				// Locked and DeleteFlag are stored as "Y" or "N" strings.
				AddData(this.Melvovex_TalbeTra_Employee.Text,this.StarHR_year.Text,this.StarHR_month.Text,this.StarHR_week.Text,this.StarHR_writeman.Text,this.StarHR_time.Text, 
					Convert.ToDecimal(this.StarHR_base.Text),Convert.ToDecimal(this.StarHR_bonus.Text),Convert.ToDecimal(this.StarHR_plus1.Text),Convert.ToDecimal(this.StarHR_plus2.Text),
					Convert.ToDecimal(this.StarHR_plus3.Text),Convert.ToDecimal(this.StarHR_plus4.Text),Convert.ToDecimal(this.StarHR_reduce1.Text),Convert.ToDecimal(this.StarHR_reduce2.Text),
					Convert.ToDecimal(this.StarHR_reduce3.Text),Convert.ToDecimal(this.StarHR_reduce4.Text),Convert.ToDecimal(this.StarHR_real.Text),this.StarHR_fromtime.Text,this.StarHR_totime.Text,
					this.Locked.Checked?"Y":"N",this.DeleteFlag.Checked?"Y":"N");
				// The session keys tell the confirmation page which action ran ("a" add, "e" edit,
				// "c" copy) and where its new-record and list links point.
				Session["posttype"]="a";
				Session["postnew"]="../Human/SalaryEdit.aspx?mode=add";
				Session["postlist"]="../Human/Salary.aspx";
				Response.Redirect("../include/Isok.aspx");
			}
			else
			{
				// Convert.ToInt32 needs StarHR_id to hold an integer, which holds only when
				// ReadData has loaded a row.
				EditData(Convert.ToInt32(this.StarHR_id.Text),this.Melvovex_TalbeTra_Employee.Text,this.StarHR_year.Text,this.StarHR_month.Text,this.StarHR_week.Text,this.StarHR_writeman.Text,this.StarHR_time.Text, 
					Convert.ToDecimal(this.StarHR_base.Text),Convert.ToDecimal(this.StarHR_bonus.Text),Convert.ToDecimal(this.StarHR_plus1.Text),Convert.ToDecimal(this.StarHR_plus2.Text),
					Convert.ToDecimal(this.StarHR_plus3.Text),Convert.ToDecimal(this.StarHR_plus4.Text),Convert.ToDecimal(this.StarHR_reduce1.Text),Convert.ToDecimal(this.StarHR_reduce2.Text),
					Convert.ToDecimal(this.StarHR_reduce3.Text),Convert.ToDecimal(this.StarHR_reduce4.Text),Convert.ToDecimal(this.StarHR_real.Text),this.StarHR_fromtime.Text,this.StarHR_totime.Text,
					this.Locked.Checked?"Y":"N",this.DeleteFlag.Checked?"Y":"N");
				Session["posttype"]="e";
				Session["postnew"]="../Human/SalaryEdit.aspx?mode=add";
				Session["postlist"]="../Human/Salary.aspx";
				Response.Redirect("../include/Isok.aspx");
			}
		}


		/// <summary>
		/// The copy always inserts a new row from the current values, even in edit mode, so the
		/// loaded row is left as it was.
		/// </summary>
		private void Btcopy_Click(object sender, System.EventArgs e)
		{
			if(!this.ValidateCustom()) return;
			AddData(this.Melvovex_TalbeTra_Employee.Text,this.StarHR_year.Text,this.StarHR_month.Text,this.StarHR_week.Text,this.StarHR_writeman.Text,this.StarHR_time.Text, 
				Convert.ToDecimal(this.StarHR_base.Text),Convert.ToDecimal(this.StarHR_bonus.Text),Convert.ToDecimal(this.StarHR_plus1.Text),Convert.ToDecimal(this.StarHR_plus2.Text),
				Convert.ToDecimal(this.StarHR_plus3.Text),Convert.ToDecimal(this.StarHR_plus4.Text),Convert.ToDecimal(this.StarHR_reduce1.Text),Convert.ToDecimal(this.StarHR_reduce2.Text),
				Convert.ToDecimal(this.StarHR_reduce3.Text),Convert.ToDecimal(this.StarHR_reduce4.Text),Convert.ToDecimal(this.StarHR_real.Text),this.StarHR_fromtime.Text,this.StarHR_totime.Text,
				this.Locked.Checked?"Y":"N",this.DeleteFlag.Checked?"Y":"N");
			Session["posttype"]="c";
			Session["postnew"]="../Human/SalaryEdit.aspx?mode=add";
			Session["postlist"]="../Human/Salary.aspx";
			Response.Redirect("../include/Isok.aspx");
		}

		private void Button3_Click(object sender, System.EventArgs e)
		{
			Response.Redirect("SalarySetup.aspx");
		}

		private void Button2_Click(object sender, System.EventArgs e)
		{
			Response.Redirect("Salary.aspx");
		}

		/// <summary>
		/// The current row id and the URL-encoded address of this page are passed in the query
		/// string, together with a fixed file type and status.
		/// </summary>
		private void BtFile_Click(object sender, System.EventArgs e)
		{
			Response.Redirect("../include/fileup.aspx?thisid="+this.StarHR_id.Text+"&url="+Server.UrlEncode(Request.Url.AbsoluteUri)+"&filetype=工资管理&Status=相关文件");
		}
		/// <summary>
		/// Each single quote is doubled so the text can sit inside a quoted SQL literal, for
		/// example O'Neil becomes O''Neil; null stays null, which string concatenation turns into
		/// empty text.
		/// </summary>
		private static string SqlText(string value)
		{
			return value==null?null:value.Replace("'","''");
		}
		/// <summary>
		/// Lists the file records not marked deleted for this row, newest first;
		/// Session["PageSizeS"] must be set, or ToString on null throws.
		/// </summary>
		private void BindDbGridFile()
		{
			string strSQL="select * from Melvovex_TalbeTra_Url where DeleteFlag='N' and Melvovex_TalbeTra_Type='工资管理' and Melvovex_TalbeTra_ObjectId='"+SqlText(this.StarHR_id.Text)+"'";
			strSQL+=" order by Melvovex_TalbeTra_Time desc" ;
			DataSet dsPotal=new DataSet();
			ADOHelper MyData=new ADOHelper();
			dsPotal=MyData.ExecuteGet(strSQL);
			MyData.DisposeD();
			this.DataGridFile.PageSize= Convert.ToInt32(Session["PageSizeS"].ToString());
			DataGridFile.DataSource=dsPotal.Tables[0].DefaultView ;
			DataGridFile.DataBind();
		}

		/// <summary>
		/// Saves TextBox1 as a note for the current row, stamped with the session user, department
		/// and server time, then rebinds so the new note shows at once.
		/// </summary>
		private void Button6_Click(object sender, System.EventArgs e)
		{
			ADOHelper MyData=new ADOHelper();
			string strSQL ="insert into Melvovex_TalbeTra_Note(Melvovex_TalbeTra_Name,Melvovex_TalbeTra_Type,Melvovex_TalbeTra_ObjectId,Melvovex_TalbeTra_Employee,Melvovex_TalbeTra_Department,Melvovex_TalbeTra_Time,Melvovex_TalbeTra_Status,DeleteFlag) values ('"+SqlText(TextBox1.Text)+"','工资管理','"+SqlText(this.StarHR_id.Text) +"','"+SqlText(Convert.ToString(Session["Name"]))+"','"+SqlText(Convert.ToString(Session["Department"]))+"','"+System.DateTime.Now.ToString()+"','备忘','N')";
			MyData.ExecuteUpdate(strSQL);
			MyData.DisposeD();
			Msg.Text ="已成功发表备忘！";
			BindDbGridNote();
		}
		/// <summary>
		/// Same query shape as BindDbGridFile but against the note table, and it also needs
		/// Session["PageSizeS"].
		/// </summary>
		private void BindDbGridNote()
		{
			string strSQL="select * from Melvovex_TalbeTra_Note where DeleteFlag='N' and Melvovex_TalbeTra_Type='工资管理' and Melvovex_TalbeTra_ObjectId='"+SqlText(this.StarHR_id.Text)+"'";
			strSQL+=" order by Melvovex_TalbeTra_Time desc" ;
			DataSet dsPotal=new DataSet();
			ADOHelper MyData=new ADOHelper();
			dsPotal=MyData.ExecuteGet(strSQL);
			MyData.DisposeD();
			this.DataGridNote.PageSize= Convert.ToInt32(Session["PageSizeS"].ToString());
			DataGridNote.DataSource=dsPotal.Tables[0].DefaultView ;
			DataGridNote.DataBind();
		}

		/// <summary>
		/// The values list follows the 21-column list in the same order; text goes through SqlText
		/// and quotes, while the decimals are put in as written by their string form.
		/// </summary>
		private  void AddData(string Melvovex_TalbeTra_Employee,string StarHR_year,string StarHR_month,string StarHR_week,string StarHR_writeman,string StarHR_time,
			decimal StarHR_base,decimal StarHR_bonus,decimal StarHR_plus1,decimal StarHR_plus2,decimal StarHR_plus3,decimal StarHR_plus4,
			decimal StarHR_reduce1,decimal StarHR_reduce2,decimal StarHR_reduce3,decimal StarHR_reduce4,decimal StarHR_real,string StarHR_fromtime,string StarHR_totime,
			string Locked,string DeleteFlag)
		{
			ADOHelper MyData=new ADOHelper();
			string strSQL ="insert into StarHR_Pay(Melvovex_TalbeTra_Employee,StarHR_year,StarHR_month,StarHR_week,StarHR_writeman,StarHR_time,StarHR_base,StarHR_bonus,StarHR_plus1,"+
				"StarHR_plus2,StarHR_plus3,StarHR_plus4,StarHR_reduce1,StarHR_reduce2,StarHR_reduce3,StarHR_reduce4,StarHR_real,StarHR_fromtime,StarHR_totime,Locked,DeleteFlag) values ('"+
				SqlText(Melvovex_TalbeTra_Employee)+"','"+SqlText(StarHR_year)+"','"+SqlText(StarHR_month)+"','"+SqlText(StarHR_week)+"','"+SqlText(StarHR_writeman)+"','"+SqlText(StarHR_time)+"',"+StarHR_base+","+StarHR_bonus+","+
				StarHR_plus1+","+StarHR_plus2+","+StarHR_plus3+","+StarHR_plus4+","+StarHR_reduce1+","+StarHR_reduce2+","+StarHR_reduce3+","+StarHR_reduce4+","+StarHR_real+",'"+SqlText(StarHR_fromtime)+"','"+SqlText(StarHR_totime)+"','"+SqlText(Locked)+"','"+SqlText(DeleteFlag)+"')";
			MyData.ExecuteUpdate(strSQL);
			MyData.DisposeD();
			// The callers redirect right after this returns, so this message is not seen.
			Msg.Text ="已成功添加记录";
		}
		/// <summary>
		/// StarHR_time is not in the SET list, so an edit keeps the stored time no matter what the
		/// box holds; the row is chosen by the integer id.
		/// </summary>
		private  void EditData(int StarHR_id,string Melvovex_TalbeTra_Employee,string StarHR_year,string StarHR_month,string StarHR_week,string StarHR_writeman,string StarHR_time,
			decimal StarHR_base,decimal StarHR_bonus,decimal StarHR_plus1,decimal StarHR_plus2,decimal StarHR_plus3,decimal StarHR_plus4,
			decimal StarHR_reduce1,decimal StarHR_reduce2,decimal StarHR_reduce3,decimal StarHR_reduce4,decimal StarHR_real,string StarHR_fromtime,string StarHR_totime,
			string Locked,string DeleteFlag)
		{
			ADOHelper MyData=new ADOHelper();
			string strSQL ="update StarHR_Pay set Melvovex_TalbeTra_Employee='"+SqlText(Melvovex_TalbeTra_Employee)+"',StarHR_year='"+SqlText(StarHR_year)+"',StarHR_month='"+SqlText(StarHR_month)+"',StarHR_week='"+SqlText(StarHR_week)+
				"',StarHR_writeman='"+SqlText(StarHR_writeman)+"',StarHR_base="+StarHR_base+",StarHR_bonus="+StarHR_bonus+",StarHR_plus1="+StarHR_plus1+
				",StarHR_plus2="+StarHR_plus2+",StarHR_plus3="+StarHR_plus3+",StarHR_plus4="+StarHR_plus4+",StarHR_reduce1="+StarHR_reduce1+
				",StarHR_reduce2="+StarHR_reduce2+",StarHR_reduce3="+StarHR_reduce3+",StarHR_reduce4="+StarHR_reduce4+",StarHR_real="+StarHR_real+",StarHR_fromtime='"+SqlText(StarHR_fromtime)+"',StarHR_totime='"+SqlText(StarHR_totime)+
				"',Locked='"+SqlText(Locked)+"',DeleteFlag='"+SqlText(DeleteFlag)+"' where StarHR_id="+StarHR_id+"";
			MyData.ExecuteUpdate(strSQL);
			MyData.DisposeD();
			Msg.Text ="已成功修改记录";
		}	
		/// <summary>
		/// Builds one list of checks, first that each field is not empty and then that each amount
		/// parses as decimal, and lets Validator.ValidateList return a table of failures.
		/// </summary>
		private bool ValidateCustom()
		{
			//用逐个检查
			System.Collections.ArrayList validateForm =new System.Collections.ArrayList();
			validateForm.Add(new ValidateInfo("员工",this.Melvovex_TalbeTra_Employee.Text,CheckType.IsNotEmpty));
			validateForm.Add(new ValidateInfo("基本工资不为空",this.StarHR_base.Text,CheckType.IsNotEmpty));
			validateForm.Add(new ValidateInfo("奖金",this.StarHR_bonus.Text,CheckType.IsNotEmpty));
			validateForm.Add(new ValidateInfo("金额格式错误",this.StarHR_plus1.Text,CheckType.IsNotEmpty));
			validateForm.Add(new ValidateInfo("金额格式错误",this.StarHR_plus2.Text,CheckType.IsNotEmpty));
			validateForm.Add(new ValidateInfo("金额格式错误",this.StarHR_plus3.Text,CheckType.IsNotEmpty));
			validateForm.Add(new ValidateInfo("金额格式错误",this.StarHR_plus4.Text,CheckType.IsNotEmpty));
			validateForm.Add(new ValidateInfo("金额格式错误",this.StarHR_reduce1.Text,CheckType.IsNotEmpty));
			validateForm.Add(new ValidateInfo("金额格式错误",this.StarHR_reduce2.Text,CheckType.IsNotEmpty));
			validateForm.Add(new ValidateInfo("金额格式错误",this.StarHR_reduce3.Text,CheckType.IsNotEmpty));
			validateForm.Add(new ValidateInfo("金额格式错误",this.StarHR_reduce4.Text,CheckType.IsNotEmpty));

			validateForm.Add(new ValidateInfo("基本工资格式错误",this.StarHR_base.Text,CheckType.IsDecimal));
			validateForm.Add(new ValidateInfo("奖金格式错误",this.StarHR_bonus.Text,CheckType.IsDecimal));
			validateForm.Add(new ValidateInfo("金额格式错误",this.StarHR_plus1.Text,CheckType.IsDecimal));
			validateForm.Add(new ValidateInfo("金额格式错误",this.StarHR_plus2.Text,CheckType.IsDecimal));
			validateForm.Add(new ValidateInfo("金额格式错误",this.StarHR_plus3.Text,CheckType.IsDecimal));
			validateForm.Add(new ValidateInfo("金额格式错误",this.StarHR_plus4.Text,CheckType.IsDecimal));
			validateForm.Add(new ValidateInfo("金额格式错误",this.StarHR_reduce1.Text,CheckType.IsDecimal));
			validateForm.Add(new ValidateInfo("金额格式错误",this.StarHR_reduce2.Text,CheckType.IsDecimal));
			validateForm.Add(new ValidateInfo("金额格式错误",this.StarHR_reduce3.Text,CheckType.IsDecimal));
			validateForm.Add(new ValidateInfo("金额格式错误",this.StarHR_reduce4.Text,CheckType.IsDecimal));


			// Any rows returned are bound to DGValidate and block the save; with none, the grid is
			// hidden and the caller goes on.
			DataTable invalidDT=Validator.ValidateList(validateForm);
			if(invalidDT.Rows.Count>0)
			{
				DGValidate.DataSource=invalidDT.DefaultView;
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
		/// Net amount is base plus bonus plus the four plus amounts minus the four reduce amounts;
		/// for base 3000, bonus 500, plus1 200, reduce1 150 and the rest 0 this gives 3550.
		/// </summary>
		private void CountData()
		{
			try
			{
				// If any box is empty, not a number, or the sum overflows decimal, the exception
				// is caught and StarHR_real keeps its previous value.
				this.StarHR_real.Text = Convert.ToString(Convert.ToDecimal(this.StarHR_base.Text)+Convert.ToDecimal(this.StarHR_bonus.Text)+Convert.ToDecimal(this.StarHR_plus1.Text)+Convert.ToDecimal(this.StarHR_plus2.Text)+Convert.ToDecimal(this.StarHR_plus3.Text)+Convert.ToDecimal(this.StarHR_plus4.Text)-Convert.ToDecimal(this.StarHR_reduce1.Text)
					-Convert.ToDecimal(this.StarHR_reduce2.Text)-Convert.ToDecimal(this.StarHR_reduce3.Text)-Convert.ToDecimal(this.StarHR_reduce4.Text));
			}
			catch(FormatException)
			{
			}
			catch(OverflowException)
			{
			}
		}

		/// <summary>
		/// Loads one row into the controls; an id that is not an integer returns at once, and an id
		/// with no row leaves the controls as they were.
		/// </summary>
		private void ReadData()
		{
			string strSQL="";
			int ID;
			if(!int.TryParse(Request.QueryString["id"],out ID)) return;
			// The id is put into the SQL only after parsing to int, so no quoting is needed here.
			strSQL="select * from  [StarHR_Pay] where  StarHR_id=" + ID;
			try
			{
				ADOHelper MyData=new ADOHelper();
				System.Data.OleDb.OleDbDataReader MyDataReader;
				MyDataReader = MyData.ExecuteRead(strSQL);
				while (MyDataReader.Read())
				{
					StarHR_id.Text=MyDataReader["StarHR_id"].ToString();
					Melvovex_TalbeTra_Employee.Text=MyDataReader["Melvovex_TalbeTra_Employee"].ToString();
					StarHR_year.Text=MyDataReader["StarHR_year"].ToString();
					StarHR_month.Text=MyDataReader["StarHR_month"].ToString();
					StarHR_week.Text=MyDataReader["StarHR_week"].ToString();
					StarHR_writeman.Text=MyDataReader["StarHR_writeman"].ToString();
					StarHR_time.Text=MyDataReader["StarHR_time"].ToString();
					StarHR_fromtime.Text=MyDataReader["StarHR_fromtime"].ToString();
					StarHR_totime.Text=MyDataReader["StarHR_totime"].ToString();
					StarHR_base.Text=MyDataReader["StarHR_base"].ToString();
					StarHR_bonus.Text=MyDataReader["StarHR_bonus"].ToString();
					StarHR_plus1.Text=MyDataReader["StarHR_plus1"].ToString();
					StarHR_plus2.Text=MyDataReader["StarHR_plus2"].ToString();
					StarHR_plus3.Text=MyDataReader["StarHR_plus3"].ToString();
					StarHR_plus4.Text=MyDataReader["StarHR_plus4"].ToString();
					StarHR_reduce1.Text=MyDataReader["StarHR_reduce1"].ToString();
					StarHR_reduce2.Text=MyDataReader["StarHR_reduce2"].ToString();
					StarHR_reduce3.Text=MyDataReader["StarHR_reduce3"].ToString();
					StarHR_reduce4.Text=MyDataReader["StarHR_reduce4"].ToString();
					StarHR_real.Text=MyDataReader["StarHR_real"].ToString();
					// Only an exact "Y" ticks either checkbox; any other stored value leaves it
					// clear.
					if ("Y"==MyDataReader["DeleteFlag"].ToString())
						this.DeleteFlag.Checked=true;
					else
						this.DeleteFlag.Checked=false;
					if ("Y"==MyDataReader["Locked"].ToString())
						this.Locked.Checked=true;
					else
						this.Locked.Checked=false;
				}
				MyData.DisposeD();
				MyDataReader.Close();		
			}
			catch(Exception ee)
			{
				Msg.Text=ee.Message.ToString();
			}

		}
		/// <summary>
		/// Shared by all ten amount boxes; ASP.NET raises change events before the button click on
		/// the same postback, so StarHR_real is recomputed before BtSubmit or Btcopy reads it.
		/// </summary>
		private void StarHR_base_TextChanged(object sender, System.EventArgs e)
		{
			 CountData();
		}

	}
}
