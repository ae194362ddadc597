/*
 * An ASP.NET Web Forms page that adds, edits, copies and prints one row of the StarHR_Porf table,
 * and shows the notes and attached files linked to that row. On first load, Page_Load fills the
 * rating lists and the extra-field captions. It then prefills defaults for mode=add, or otherwise
 * loads the row named by the id query value. Next it binds the note and file grids by the
 * StarHR_id text and applies the level returned by Employee.Employee.getint. Submit and copy run
 * ValidateCustom, write the row through AddData or EditData with SqlText-escaped literals, set
 * Session values and redirect. Print copies the non-empty fields into a Session table.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.OleDb;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using WebHelp;

namespace FenneLio.HR
{
	/// <summary>
	/// The protected fields are matched by name to controls declared in the page markup, so each
	/// name here must stay in step with an ID there.
	/// </summary>
	public class PerformEdit : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.Label LabelCF;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.Label Label17;
		protected System.Web.UI.WebControls.Label Label18;
		protected System.Web.UI.WebControls.CheckBox Locked;
		protected System.Web.UI.WebControls.CheckBox DeleteFlag;
		protected System.Web.UI.WebControls.Panel Panel1;
		protected System.Web.UI.WebControls.Panel Panel3;
		protected System.Web.UI.WebControls.Button BtSubmit;
		protected System.Web.UI.WebControls.Button Btcopy;
		protected System.Web.UI.WebControls.Button Button2;
		protected System.Web.UI.WebControls.Button BtPrint;
		protected System.Web.UI.WebControls.DropDownList PrintList;
		protected System.Web.UI.WebControls.Button BtFile;
		protected System.Web.UI.WebControls.Label Msg;
		protected System.Web.UI.WebControls.DataGrid DGValidate;
		protected System.Web.UI.WebControls.Label Label35;
		protected System.Web.UI.WebControls.TextBox TextBox1;
		protected System.Web.UI.WebControls.Button Button6;
		protected System.Web.UI.WebControls.DataGrid DataGridNote;
		protected System.Web.UI.WebControls.Label Label40;
		/// <summary>
		/// Holds the employee value of the record. It is the only field ValidateCustom checks, and
		/// it is made read-only outside add mode.
		/// </summary>
		protected TextBox Melvovex_TalbeTra_Employee;
		/// <summary>
		/// Holds the record key as text. It stays empty in add mode, so the note and file grids
		/// then filter on an empty object id. EditData needs it to parse as an integer.
		/// </summary>
		protected TextBox StarHR_id;
		protected Label Label1;
		protected Label Label3;
		protected TextBox Textbox5;
		protected TextBox StarHR_year;
		protected Label Label4;
		protected TextBox StarHR_month;
		protected Label Label5;
		protected TextBox StarHR_week;
		protected Label Label6;
		protected Label Label7;
		protected Label Label16;
		protected Label Label8;
		protected TextBox StarHR_writeman;
		protected TextBox StarHR_main;
		protected TextBox StarHR_ex1;
		protected TextBox StarHR_time;
		/// <summary>
		/// Filled by bindtype and set by SelectRate. Its SelectedValue is what gets stored, and an
		/// empty value means the leading item is chosen.
		/// </summary>
		protected DropDownList StarHR_rate;
		protected DropDownList StarHR_mainrate;
		protected DropDownList StarHR_ex1rate;
		protected Label Label14;
		protected Label Label15;
		protected TextBox StarHR_ex2;
		protected DropDownList StarHR_ex2rate;
		protected TextBox StarHR_ex3;
		protected DropDownList StarHR_ex3rate;
		protected TextBox StarHR_ex4;
		protected DropDownList StarHR_ex4rate;
		protected TextBox StarHR_good;
		protected TextBox StarHR_bad;
		protected TextBox StarHR_fromtime;
		protected TextBox StarHR_totime;
		protected Button Button3;
		/// <summary>
		/// Caption labels for the four extra fields, filled from the first StarHR_ProfType row by
		/// ReadLabel.
		/// </summary>
		protected Label StarHR_exl1;
		protected Label StarHR_exl2;
		protected Label StarHR_exl3;
		protected Label StarHR_exl4;
		protected System.Web.UI.WebControls.DataGrid DataGridFile;
	
	

		/// <summary>
		/// All set-up runs only on the first request. On postbacks the controls keep their values
		/// through view state, and only the click handlers act.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
			if (!IsPostBack)
			{
				bindtype();
				this.ReadLabel();

				// Any mode other than exactly "add", including a missing one, takes the edit
				// branch.
				if(Request.QueryString["mode"] == "add" )
				{
					this.BtSubmit.Text = "添加记录";
					this.BtPrint.Enabled =false;
					this.Btcopy.Enabled =false;
					this.BtFile.Enabled =false;
					// The time is the full current DateTime string. Year and month are plain
					// numbers, so March gives "3", not "03".
					StarHR_time.Text =System.DateTime.Now.ToString();
					StarHR_year.Text =System.DateTime.Now.Year.ToString();
					StarHR_month.Text =System.DateTime.Now.Month.ToString();
				}
				else
				{
					this.BtSubmit.Text = "修改记录";
					this.Melvovex_TalbeTra_Employee.ReadOnly = true;
					// A missing id is null rather than "", so ReadData still runs in that case,
					// and its TryParse then yields 0.
					if(Request.QueryString["id"] != "") ReadData();
				}

				// The grids are bound after ReadData because they filter on StarHR_id.Text, which
				// ReadData fills in edit mode.
				BindDbGridNote();
				BindDbGridFile();
				// The copy button starts disabled in every mode and the delete checkbox starts
				// disabled. The level checks below then decide what is visible or enabled.
				this.Btcopy.Enabled =false;
				this.DeleteFlag.Enabled =false;
				
			
				// getint is called with the same arguments in each check. Below 1, an alert script
				// is written and Response.End stops the page. Traced: level 1 hides copy and
				// submit; level 2 or 3 shows both; level 4 or more also enables DeleteFlag.
				if(Employee.Employee.getint("b8",Convert.ToInt32(Session["EmployeeCode"])) <1)
				{
					string strScript;
					strScript = "<Script language=javascript>";
					strScript+=" alert('很抱歉，您没有访问这个页面的权限。');";
					strScript += "</script>";	
					Response.Write(strScript);
					Response.End();
				}

				if(Employee.Employee.getint("b8",Convert.ToInt32(Session["EmployeeCode"])) <2)
				{
					this.Btcopy.Visible = false;
					this.BtSubmit.Visible = false;
				}

				if(Employee.Employee.getint("b8",Convert.ToInt32(Session["EmployeeCode"])) >=2)
				{
					// Visible does not undo the earlier Enabled = false, so the copy button shows
					// here but stays disabled.
					this.Btcopy.Visible = true;
					this.BtSubmit.Visible = true;
				}

				if(Employee.Employee.getint("b8",Convert.ToInt32(Session["EmployeeCode"])) >3)
					this.DeleteFlag.Enabled =true;
			}	
		}
		
		#region Web 窗体设计器生成的代码
		/// <summary>
		/// InitializeComponent runs before base.OnInit, so Page_Load is attached to Load before
		/// that event fires.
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
			this.BtSubmit.Click += new System.EventHandler(this.BtSubmit_Click);
			this.Btcopy.Click += new System.EventHandler(this.Btcopy_Click);
			this.Button3.Click += new System.EventHandler(this.Button3_Click);
			this.Button2.Click += new System.EventHandler(this.Button2_Click);
			this.BtPrint.Click += new System.EventHandler(this.BtPrint_Click);
			this.BtFile.Click += new System.EventHandler(this.BtFile_Click);
			this.Button6.Click += new System.EventHandler(this.Button6_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		/// <summary>
		/// Copies four columns from the first row of StarHR_ProfType into the caption labels. If
		/// there is no row, the labels keep their markup text. Any exception message is shown in
		/// Msg instead of being thrown.
		/// </summary>
		private void ReadLabel()
		{
			string mySQL;
			mySQL= "select top 1 * from  [StarHR_ProfType]";
			try
			{
				ADOHelper objDB =new ADOHelper();					
				OleDbDataReader reader = objDB.ExecuteRead(mySQL);
				while(reader.Read())
				{
					StarHR_exl1.Text = reader["StarHR_ex1"].ToString(); 
					StarHR_exl2.Text = reader["StarHR_ex2"].ToString(); 
					StarHR_exl3.Text = reader["StarHR_ex3"].ToString(); 
					StarHR_exl4.Text = reader["StarHR_ex4"].ToString(); 
				}
				objDB.DisposeD();	
				reader.Close();
			}
			catch(Exception ex)
			{Msg.Text  = ex.Message.ToString();}
		}

		#region 数据库处理代码
		/// <summary>
		/// Doubles every single quote so the value can sit inside a '...' SQL literal; for example
		/// it's becomes it''s. A null object becomes an empty string through Convert.ToString.
		/// </summary>
		private string SqlText(object value)
		{
			return Convert.ToString(value).Replace("'","''");
		}

		/// <summary>
		/// Each of the six lists is cleared and given a first item with an empty value. Every row
		/// of the config table with the given Ctype then adds one item to every list, with the same
		/// name used as both text and value, in the order the rows are read.
		/// </summary>
		private void bindtype()
		{
			this.StarHR_rate.Items.Clear();
			this.StarHR_rate.Items.Add(new ListItem("全部",""));

			this.StarHR_mainrate.Items.Clear();
			this.StarHR_mainrate.Items.Add(new ListItem("全部",""));
			
			this.StarHR_ex1rate.Items.Clear();
			this.StarHR_ex1rate.Items.Add(new ListItem("全部",""));

			this.StarHR_ex2rate.Items.Clear();
			this.StarHR_ex2rate.Items.Add(new ListItem("全部",""));

			this.StarHR_ex3rate.Items.Clear();
			this.StarHR_ex3rate.Items.Add(new ListItem("全部",""));

			this.StarHR_ex4rate.Items.Clear();
			this.StarHR_ex4rate.Items.Add(new ListItem("全部",""));



			ADOHelper objDB =new ADOHelper();
			string mySQL = "select Melvovex_TalbeTra_Name from Melvovex_TalbeTra_Config where Melvovex_TalbeTra_Ctype='绩效评定等级'";
			OleDbDataReader reader = objDB.ExecuteRead(mySQL);
			while(reader.Read())
			{
				this.StarHR_mainrate.Items.Add(new ListItem(reader["Melvovex_TalbeTra_Name"].ToString(),reader["Melvovex_TalbeTra_Name"].ToString()));
				this.StarHR_ex1rate.Items.Add(new ListItem(reader["Melvovex_TalbeTra_Name"].ToString(),reader["Melvovex_TalbeTra_Name"].ToString()));
				this.StarHR_ex2rate.Items.Add(new ListItem(reader["Melvovex_TalbeTra_Name"].ToString(),reader["Melvovex_TalbeTra_Name"].ToString()));
				this.StarHR_ex3rate.Items.Add(new ListItem(reader["Melvovex_TalbeTra_Name"].ToString(),reader["Melvovex_TalbeTra_Name"].ToString()));
				this.StarHR_ex4rate.Items.Add(new ListItem(reader["Melvovex_TalbeTra_Name"].ToString(),reader["Melvovex_TalbeTra_Name"].ToString()));
				this.StarHR_rate.Items.Add(new ListItem(reader["Melvovex_TalbeTra_Name"].ToString(),reader["Melvovex_TalbeTra_Name"].ToString()));
			}
			reader.Close();
			objDB.DisposeD();
		}

		/// <summary>
		/// Selects the item whose value matches the stored one. If no item matches, for example
		/// when the config row has since been removed, the value is appended as a new item so it is
		/// still shown and saved again on submit.
		/// </summary>
		private void SelectRate(DropDownList list, string value)
		{
			ListItem item = list.Items.FindByValue(value);
			if(item == null)
			{
				item = new ListItem(value, value);
				list.Items.Add(item);
			}
			item.Selected = true;
		}


		/// <summary>
		/// Validation comes first, so nothing is written while the employee field is empty. The
		/// page URL's mode value again decides between insert and update on this postback.
		/// </summary>
		private void BtSubmit_Click(object sender, System.EventArgs e)
		{
			if(!ValidateCustom()) return;
			if(Request.QueryString["mode"] == "add" )
			{
				// Disabled checkboxes still report their loaded Checked state, so the flags are
				// always sent as "Y" or "N".
				AddData(Melvovex_TalbeTra_Employee.Text,StarHR_year.Text,StarHR_month.Text,StarHR_week.Text,StarHR_writeman.Text,StarHR_main.Text,StarHR_ex1.Text,StarHR_time.Text,StarHR_rate.SelectedValue,StarHR_mainrate.SelectedValue,StarHR_ex1rate.SelectedValue,StarHR_ex2.Text,StarHR_ex2rate.SelectedValue,StarHR_ex3.Text,StarHR_ex3rate.SelectedValue,StarHR_ex4.Text,StarHR_ex4rate.SelectedValue,StarHR_good.Text,StarHR_bad.Text,StarHR_fromtime.Text,StarHR_totime.Text,Locked.Checked?"Y":"N",DeleteFlag.Checked?"Y":"N");
				// Session gets a one-letter post type ("a" here, "e" for edit, "c" for copy) and
				// two return URLs before the redirect. The redirect discards the Msg text set by
				// AddData.
				Session["posttype"] ="a";
				Session["postnew"]="../Human/PerformEdit.aspx?mode=add";
				Session["postlist"]="../Human/Perform.aspx";
				Response.Redirect("../include/Isok.aspx");
			}
			else
			{
				// Convert.ToInt32 throws on an empty or non-numeric key, so this branch needs a
				// record already loaded by ReadData.
				EditData(Convert.ToInt32(StarHR_id.Text),Melvovex_TalbeTra_Employee.Text,StarHR_year.Text,StarHR_month.Text,StarHR_week.Text,StarHR_writeman.Text,StarHR_main.Text,StarHR_ex1.Text,StarHR_time.Text,StarHR_rate.SelectedValue,StarHR_mainrate.SelectedValue,StarHR_ex1rate.SelectedValue,StarHR_ex2.Text,StarHR_ex2rate.SelectedValue,StarHR_ex3.Text,StarHR_ex3rate.SelectedValue,StarHR_ex4.Text,StarHR_ex4rate.SelectedValue,StarHR_good.Text,StarHR_bad.Text,StarHR_fromtime.Text,StarHR_totime.Text,Locked.Checked?"Y":"N",DeleteFlag.Checked?"Y":"N");
				Session["posttype"] ="e";
				Session["postnew"]="../Human/PerformEdit.aspx?mode=add";
				Session["postlist"]="../Human/Perform.aspx";
				Response.Redirect("../include/Isok.aspx");
			}
		}

		/// <summary>
		/// Inserts the current form contents as a new row in either mode and leaves the loaded row
		/// as it was.
		/// </summary>
		private void Btcopy_Click(object sender, System.EventArgs e)
		{
			if(!ValidateCustom()) return;
			AddData(Melvovex_TalbeTra_Employee.Text,StarHR_year.Text,StarHR_month.Text,StarHR_week.Text,StarHR_writeman.Text,StarHR_main.Text,StarHR_ex1.Text,StarHR_time.Text,StarHR_rate.SelectedValue,StarHR_mainrate.SelectedValue,StarHR_ex1rate.SelectedValue,StarHR_ex2.Text,StarHR_ex2rate.SelectedValue,StarHR_ex3.Text,StarHR_ex3rate.SelectedValue,StarHR_ex4.Text,StarHR_ex4rate.SelectedValue,StarHR_good.Text,StarHR_bad.Text,StarHR_fromtime.Text,StarHR_totime.Text,Locked.Checked?"Y":"N",DeleteFlag.Checked?"Y":"N");
			Session["posttype"] ="c";
			Session["postnew"]="../Human/PerformEdit.aspx?mode=add";
			Session["postlist"]="../Human/Perform.aspx";
			Response.Redirect("../include/Isok.aspx");
		}

		private void Button2_Click(object sender, System.EventArgs e)
		{
			Response.Redirect("Perform.aspx");	
		}

		/// <summary>
		/// TryParse turns a missing or non-numeric id into 0, so only an integer is ever placed in
		/// the SQL. If no row matches, the controls keep their defaults.
		/// </summary>
		private void ReadData()
		{
			string mySQL;
			string thisid = Request.QueryString["id"];
			int idValue;
			int.TryParse(thisid, out idValue);
			mySQL= "select * from  [StarHR_Porf] where  StarHR_id=" + idValue;
			
			try
			{
				ADOHelper objDB =new ADOHelper();					
				OleDbDataReader reader = objDB.ExecuteRead(mySQL);
				while(reader.Read())
				{
					StarHR_id.Text = reader["StarHR_id"].ToString(); 
					this.Melvovex_TalbeTra_Employee.Text = reader["Melvovex_TalbeTra_Employee"].ToString() ;
					StarHR_year.Text = reader["StarHR_year"].ToString();
					StarHR_month.Text = reader["StarHR_month"].ToString();
					StarHR_week.Text = reader["StarHR_week"].ToString();
					StarHR_writeman.Text = reader["StarHR_writeman"].ToString();
					StarHR_main.Text = reader["StarHR_main"].ToString() ;
					StarHR_ex1.Text = reader["StarHR_ex1"].ToString() ;
					StarHR_ex2.Text = reader["StarHR_ex2"].ToString();
					StarHR_ex3.Text = reader["StarHR_ex3"].ToString();
					StarHR_ex4.Text = reader["StarHR_ex4"].ToString();
					StarHR_good.Text = reader["StarHR_good"].ToString() ;
					StarHR_time.Text = reader["StarHR_time"].ToString();
					StarHR_bad.Text = reader["StarHR_bad"].ToString();
					StarHR_fromtime.Text = reader["StarHR_fromtime"].ToString();
					StarHR_totime.Text = reader["StarHR_totime"].ToString();
					// Rating columns go through SelectRate so that a stored value missing from the
					// lists still appears selected.
					SelectRate(StarHR_rate, reader["StarHR_rate"].ToString());
					SelectRate(StarHR_mainrate, reader["StarHR_mainrate"].ToString());
					SelectRate(StarHR_ex1rate, reader["StarHR_ex1rate"].ToString()); 
					SelectRate(StarHR_ex2rate, reader["StarHR_ex2rate"].ToString());
					SelectRate(StarHR_ex3rate, reader["StarHR_ex3rate"].ToString());
					SelectRate(StarHR_ex4rate, reader["StarHR_ex4rate"].ToString());

					// Only the exact text "Y" checks the box. Anything else, including an empty or
					// null column, leaves it unchecked.
					if("Y"==reader["DeleteFlag"].ToString())				
						DeleteFlag.Checked = true;
					else
						DeleteFlag.Checked = false;


					if("Y"==reader["Locked"].ToString())				
						Locked.Checked = true;
					else
						Locked.Checked = false;

				}
				objDB.DisposeD();	
				reader.Close();
			}
			catch(Exception ex)
			{Msg.Text  = ex.Message.ToString();}
		}

		/// <summary>
		/// The parameters have the same names as the control fields, so inside this method those
		/// names refer to the passed strings, not the controls.
		/// </summary>
		private void AddData(string Melvovex_TalbeTra_Employee,string StarHR_year,string StarHR_month,string StarHR_week,
			string StarHR_writeman,string StarHR_main,string StarHR_ex1,string StarHR_time,string StarHR_rate,string StarHR_mainrate,
			string StarHR_ex1rate,string StarHR_ex2,string StarHR_ex2rate,string StarHR_ex3,string StarHR_ex3rate,
			string StarHR_ex4,string StarHR_ex4rate,string StarHR_good,string StarHR_bad,string StarHR_fromtime,string StarHR_totime,string Locked,string DeleteFlag )
		{	
			
			ADOHelper objDB =new ADOHelper();
			// Every value, including year, month and time, is written as a quoted text literal.
			// The values list must stay in the same order as the column list.
			string mySql = "insert into StarHR_Porf(Melvovex_TalbeTra_Employee,StarHR_year,StarHR_month,StarHR_week,StarHR_writeman,StarHR_main,StarHR_ex1,StarHR_time,StarHR_rate,StarHR_mainrate,StarHR_ex1rate,StarHR_ex2,StarHR_ex2rate,StarHR_ex3,StarHR_ex3rate,StarHR_ex4,StarHR_ex4rate,StarHR_good,StarHR_bad,StarHR_fromtime,StarHR_totime,Locked,DeleteFlag) values ('"+SqlText(Melvovex_TalbeTra_Employee)+"','"+SqlText(StarHR_year)+"','"+SqlText(StarHR_month)+"','"+SqlText(StarHR_week)+"','"+SqlText(StarHR_writeman)+"','"+SqlText(StarHR_main)+"','"+SqlText(StarHR_ex1)+"','"+SqlText(StarHR_time)+"','"+SqlText(StarHR_rate)+"','"+SqlText(StarHR_mainrate)+"','"+SqlText(StarHR_ex1rate)+"','"+SqlText(StarHR_ex2)+"','"+SqlText(StarHR_ex2rate)+"','"+SqlText(StarHR_ex3)+"','"+SqlText(StarHR_ex3rate)+"','"+SqlText(StarHR_ex4)+"','"+SqlText(StarHR_ex4rate)+"','"+SqlText(StarHR_good)+"','"+SqlText(StarHR_bad)+"','"+SqlText(StarHR_fromtime)+"','"+SqlText(StarHR_totime)+"','"+SqlText(Locked)+"','"+SqlText(DeleteFlag)+"')";
			objDB.ExecuteUpdate(mySql);
			objDB.DisposeD();
			// This message is replaced by the redirect that follows in both callers.
			Msg.Text = "已成功添加记录";
		}
		private void EditData(int StarHR_id,string Melvovex_TalbeTra_Employee ,string StarHR_year,string StarHR_month,string StarHR_week,
			string StarHR_writeman,string StarHR_main,string StarHR_ex1,string StarHR_time,string StarHR_rate,string StarHR_mainrate,
			string StarHR_ex1rate,string StarHR_ex2,string StarHR_ex2rate,string StarHR_ex3,string StarHR_ex3rate,
			string StarHR_ex4,string StarHR_ex4rate,string StarHR_good,string StarHR_bad,string StarHR_fromtime,string StarHR_totime,string Locked,string DeleteFlag)
		{		
			ADOHelper objDB =new ADOHelper();                                                                                                                                                 
			// Text columns are quoted and escaped as in AddData. The integer key goes unquoted
			// into the where clause, so only that one row is changed.
			string mySql = "update StarHR_Porf set Melvovex_TalbeTra_Employee='"+SqlText(Melvovex_TalbeTra_Employee)+"',StarHR_year='"+SqlText(StarHR_year)+"',StarHR_month='"+SqlText(StarHR_month)+"',StarHR_week='"+SqlText(StarHR_week)+"',StarHR_writeman='"+SqlText(StarHR_writeman)+"',StarHR_main='"+SqlText(StarHR_main)+"',StarHR_ex1='"+SqlText(StarHR_ex1)+"',StarHR_time='"+SqlText(StarHR_time)+"',StarHR_rate='"+SqlText(StarHR_rate)+"',StarHR_mainrate='"+SqlText(StarHR_mainrate)+"',StarHR_ex1rate='"+SqlText(StarHR_ex1rate)+"',StarHR_ex2='"+SqlText(StarHR_ex2)+"',StarHR_ex2rate='"+SqlText(StarHR_ex2rate)+"',StarHR_ex3='"+SqlText(StarHR_ex3)+"',StarHR_ex3rate='"+SqlText(StarHR_ex3rate)+"',StarHR_ex4='"+SqlText(StarHR_ex4)+"',StarHR_ex4rate='"+SqlText(StarHR_ex4rate)+"',StarHR_good='"+SqlText(StarHR_good)+"',StarHR_bad='"+SqlText(StarHR_bad)+"',StarHR_fromtime='"+SqlText(StarHR_fromtime)+"',StarHR_totime='"+SqlText(StarHR_totime)+"',Locked='"+SqlText(Locked)+"',DeleteFlag='"+SqlText(DeleteFlag)+"' where StarHR_id=" + StarHR_id +"";
			objDB.ExecuteUpdate(mySql);
			objDB.DisposeD();
			Msg.Text = "已成功修改记录";
		}
		

		/// <summary>
		/// Builds a list of ValidateInfo checks, currently one non-empty check on the employee
		/// field. Validator.ValidateList returns a table, and any row in it counts as a failure: it
		/// is shown in DGValidate and the method returns false.
		/// </summary>
		private bool ValidateCustom()
		{
			ArrayList list = new ArrayList();
			list.Add(new ValidateInfo("员工",this.Melvovex_TalbeTra_Employee.Text,CheckType.IsNotEmpty));
			DataTable dtr =Validator.ValidateList(list);
			if(dtr.Rows.Count>0)
			{
				this.DGValidate.DataSource =dtr.DefaultView;
				this.DGValidate.DataBind();
				this.DGValidate.Visible =true;
				return false;
			}
			else
			{
				// Hides the grid left visible by an earlier failed attempt.
				this.DGValidate.Visible =false;
				return true;
			}
		}
		#endregion

		/// <summary>
		/// Builds a two-column table of label and value. A field adds a row only when its text or
		/// selected value is non-empty, so the leading empty rating item is skipped. Rows follow
		/// the fixed order of the checks below; ex1 to ex4 and their ratings are not among them.
		/// </summary>
		private void BtPrint_Click(object sender, System.EventArgs e)
		{	
			DataTable dtPrint = new DataTable ();
			dtPrint.Columns.Add(new DataColumn("描述" ,typeof(string)));  
			dtPrint.Columns.Add(new DataColumn("对应值" ,typeof(string))); 
			DataRow drPrint ;

			if(this.StarHR_id.Text != "")
			{
				drPrint = dtPrint.NewRow() ; 
				drPrint [0]= "编号";
				drPrint [1]= this.StarHR_id.Text;
				dtPrint.Rows.Add(drPrint) ;  
			}

			if(this.Melvovex_TalbeTra_Employee.Text != "")
			{
				drPrint = dtPrint.NewRow() ; 
				drPrint [0]= "员工ID";
				drPrint [1]= this.Melvovex_TalbeTra_Employee.Text;
				dtPrint.Rows.Add(drPrint) ;  
			}

			if(this.StarHR_time.Text != "")
			{
				drPrint = dtPrint.NewRow() ; 
				drPrint [0]= "填写日期";
				drPrint [1]= this.StarHR_time.Text;
				dtPrint.Rows.Add(drPrint) ;  
			}

			if(this.StarHR_year.Text != "")
			{
				drPrint = dtPrint.NewRow() ; 
				drPrint [0]= "年";
				drPrint [1]= this.StarHR_year.Text;
				dtPrint.Rows.Add(drPrint) ;  
			}

			if(this.StarHR_month.Text != "")
			{
				drPrint = dtPrint.NewRow() ; 
				drPrint [0]= "月";
				drPrint [1]= this.StarHR_month.Text;
				dtPrint.Rows.Add(drPrint) ;  
			}


			if(this.StarHR_week.Text != "")
			{
				drPrint = dtPrint.NewRow() ; 
				drPrint [0]= "周";
				drPrint [1]= this.StarHR_week.Text;
				dtPrint.Rows.Add(drPrint) ;  
			}

			if(this.StarHR_writeman.Text != "")
			{
				drPrint = dtPrint.NewRow() ; 
				drPrint [0]= "评定人(群)";
				drPrint [1]= this.StarHR_writeman.Text;
				dtPrint.Rows.Add(drPrint) ;  
			}

			if(this.StarHR_rate.SelectedValue != "")
			{
				drPrint = dtPrint.NewRow() ; 
				drPrint [0]= "总评等级";
				drPrint [1]= this.StarHR_rate.SelectedValue;
				dtPrint.Rows.Add(drPrint) ;  
			}

			if(this.StarHR_main.Text != "")
			{
				drPrint = dtPrint.NewRow() ; 
				drPrint [0]= "主要绩效评定";
				drPrint [1]= this.StarHR_main.Text;
				dtPrint.Rows.Add(drPrint) ;  
			}

			if(this.StarHR_mainrate.SelectedValue != "")
			{
				drPrint = dtPrint.NewRow() ; 
				drPrint [0]= "主要绩效等级";
				drPrint [1]= this.StarHR_mainrate.SelectedValue;
				dtPrint.Rows.Add(drPrint) ;  
			}

			if(this.StarHR_good.Text != "")
			{
				drPrint = dtPrint.NewRow() ; 
				drPrint [0]= "优点";
				drPrint [1]= this.StarHR_good.Text;
				dtPrint.Rows.Add(drPrint) ;  
			}

			if(this.StarHR_bad.Text != "")
			{
				drPrint = dtPrint.NewRow() ; 
				drPrint [0]= "缺点";
				drPrint [1]= this.StarHR_bad.Text;
				dtPrint.Rows.Add(drPrint) ;  
			}

			if(this.StarHR_fromtime.Text != "")
			{
				drPrint = dtPrint.NewRow() ; 
				drPrint [0]= "开始时间";
				drPrint [1]= this.StarHR_fromtime.Text;
				dtPrint.Rows.Add(drPrint) ;  
			}

			if(this.StarHR_totime.Text != "")
			{
				drPrint = dtPrint.NewRow() ; 
				drPrint [0]= "结束时间";
				drPrint [1]= this.StarHR_totime.Text;
				dtPrint.Rows.Add(drPrint) ;  
			}

			// The table and title are left in Session before redirecting. The first PrintList item
			// picks PrintInfo.aspx, and any other item picks PrintInfoWord.aspx.
			Session["PrintInfo"] = dtPrint;
			Session["title"] = "绩效评定";
			if(this.PrintList.SelectedIndex == 0)
			{
				Response.Redirect("../include/PrintInfo.aspx");
			}
			else
			{
				Response.Redirect("../include/PrintInfoWord.aspx");
			}
		}

		private void BtFile_Click(object sender, System.EventArgs e)
		{
			// Passes the record key as thisid and the current absolute URL, UrlEncoded, as url,
			// along with fixed filetype and Status values.
			Response.Redirect("../include/fileup.aspx?thisid=" + this.StarHR_id.Text +"&url="+Server.UrlEncode(Request.Url.AbsoluteUri)+"&filetype=绩效评定&Status=相关文件"); 
		}

		/// <summary>
		/// Lists file rows for this record whose DeleteFlag is 'N', newest first by
		/// Melvovex_TalbeTra_Time. The key is compared as escaped text.
		/// </summary>
		private void BindDbGridFile()
		{
			string mySql="select * from Melvovex_TalbeTra_Url where DeleteFlag='N' and Melvovex_TalbeTra_Type='绩效评定' and Melvovex_TalbeTra_ObjectId='" + SqlText(this.StarHR_id.Text) + "'";
			mySql+=" order by Melvovex_TalbeTra_Time desc";
			DataSet myds =new DataSet();
			ADOHelper objDB =new ADOHelper();
			myds=objDB.ExecuteGet(mySql);
			objDB.DisposeD();
			// Page size comes from Session["PageSizeS"]. A missing value throws on ToString, and a
			// non-numeric one throws in Convert; "10", for example, gives ten rows per page.
			this.DataGridFile.PageSize=Convert.ToInt32(Session["PageSizeS"].ToString());
			this.DataGridFile.DataSource=myds.Tables[0].DefaultView;			
			this.DataGridFile.DataBind();
		}

		private void Button3_Click(object sender, System.EventArgs e)
		{
			Response.Redirect("PerfSetup.aspx");
		}

		/// <summary>
		/// Inserts a note with the TextBox1 text, the Session name and department, and the current
		/// time as text. DeleteFlag is set to 'N' so BindDbGridNote picks it up, and the grid is
		/// rebound right after so the new note shows on this postback.
		/// </summary>
		private void Button6_Click(object sender, System.EventArgs e)
		{
			ADOHelper objDB =new ADOHelper();
			string mySql ="insert into Melvovex_TalbeTra_Note(Melvovex_TalbeTra_Name,Melvovex_TalbeTra_Type,Melvovex_TalbeTra_ObjectId,Melvovex_TalbeTra_Employee,Melvovex_TalbeTra_Department,Melvovex_TalbeTra_Time,Melvovex_TalbeTra_Status,DeleteFlag) values ('"+SqlText(this.TextBox1.Text)+"','绩效评定','"+SqlText(StarHR_id.Text)+"','"+SqlText(Session["Name"])+"','"+SqlText(Session["Department"])+"','"+DateTime.Now.ToString()+"','备忘','N')";
			objDB.ExecuteUpdate(mySql);
			objDB.DisposeD();	
			Msg.Text ="已成功发表备忘！";
			BindDbGridNote();
		}

		/// <summary>
		/// Same query and binding as BindDbGridFile, but reads the note table.
		/// </summary>
		private void BindDbGridNote()
		{
			string mySql="select * from Melvovex_TalbeTra_Note where DeleteFlag='N' and Melvovex_TalbeTra_Type='绩效评定' and Melvovex_TalbeTra_ObjectId='" + SqlText(this.StarHR_id.Text) + "'";
			mySql+=" order by Melvovex_TalbeTra_Time desc";
			DataSet myds =new DataSet();
			ADOHelper objDB =new ADOHelper();
			myds=objDB.ExecuteGet(mySql);
			objDB.DisposeD();
			this.DataGridNote.PageSize=Convert.ToInt32(Session["PageSizeS"].ToString());
			this.DataGridNote.DataSource=myds.Tables[0].DefaultView;			
			this.DataGridNote.DataBind();
		}

	}
}
