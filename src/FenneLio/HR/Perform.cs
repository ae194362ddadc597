/*
 * Lists rows of the StarHR_Porf table in a paged DataGrid, filtered by the search boxes and by an
 * active-or-flagged choice, and lets users with a high enough level flag checked rows. Every path
 * that refreshes the grid (first load, search, paging, jump-to-page, delete) ends in BindDbGrid,
 * which rebuilds the SQL from the current control values, so no result set is kept between
 * postbacks. The integer level that Employee.Employee.getint returns for the session's
 * EmployeeCode gates the whole page in Page_Load and decides which buttons and grid columns
 * appear. Page size is read from Session["PageSizeB"] on the first load and on each search.
 */
namespace FenneLio.HR{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using WebHelp;
	using System.Data.OleDb;

	public class Perform : System.Web.UI.Page{
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.Label Label3;
		protected System.Web.UI.WebControls.Label Label4;
		protected System.Web.UI.WebControls.DropDownList DropDownList1;
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.Button Button2;
		protected System.Web.UI.WebControls.DataGrid DataGrid1;
		protected System.Web.UI.WebControls.TextBox StarHR_year;
		protected System.Web.UI.WebControls.TextBox StarHR_month;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Employee;
		protected System.Web.UI.WebControls.Button BtnDelete;
		protected System.Web.UI.WebControls.Panel Panel1;
		protected System.Web.UI.WebControls.Label Label5;
		protected System.Web.UI.WebControls.TextBox StarHR_week;
		protected System.Web.UI.WebControls.Label Label6;
		protected System.Web.UI.WebControls.TextBox StarHR_fromtime;
		protected System.Web.UI.WebControls.Label Label7;
		protected System.Web.UI.WebControls.TextBox StarHR_totime;
		protected System.Web.UI.WebControls.Label Label8;
		protected System.Web.UI.WebControls.DropDownList StarHR_rate;
		protected System.Web.UI.WebControls.Label Lgrid;
		protected System.Web.UI.WebControls.Button Button3;
		protected System.Web.UI.WebControls.Button Btpage;
		protected System.Web.UI.WebControls.Label Label9;
		protected System.Web.UI.WebControls.DropDownList Tbpage;
		protected System.Web.UI.WebControls.Label Label10;
		protected System.Web.UI.WebControls.Button Button5;

		/// <summary>
		/// Doubles each single quote so a value can sit inside a quoted SQL literal, e.g. O'Neil
		/// becomes O''Neil; a null value would throw, so BindDbGrid checks for null before calling
		/// it.
		/// </summary>
		private static string Esc(String value){
			return value.Replace("'","''");
		}

		/// <summary>
		/// Builds one SELECT from the filter arguments, runs it through ADOHelper, binds the first
		/// table to DataGrid1, then writes the row count and page size into Lgrid. Each non-empty
		/// argument adds an AND ... like '%value%' clause, so filters match substrings; empty or
		/// null arguments add nothing, which is how the empty value of the rate list's first item
		/// means no rate filter.
		/// </summary>
		private void BindDbGrid(String Melvovex_TalbeTra_Employee,String StarHR_year,String StarHR_month,String StarHR_week,String StarHR_fromtime,String StarHR_totime,String StarHR_rate){
			String SQLRows;
			// SelectedIndex 0 lists rows whose DeleteFlag is N; any other index lists rows flagged
			// Y, the flag that DoDelete writes.
			SQLRows=this.DropDownList1.SelectedIndex==0?"select * from StarHR_Porf where DeleteFlag='N'":"select * from StarHR_Porf where DeleteFlag='Y'";
			if(Melvovex_TalbeTra_Employee!=string.Empty && Melvovex_TalbeTra_Employee!=null)SQLRows=SQLRows+" AND Melvovex_TalbeTra_Employee like '%"+Esc(Melvovex_TalbeTra_Employee)+"%'";
			if(StarHR_year!=string.Empty && StarHR_year!=null)SQLRows=SQLRows+" AND StarHR_year like '%"+Esc(StarHR_year)+"%'";
			if(StarHR_month!=string.Empty && StarHR_month!=null)SQLRows=SQLRows+" AND StarHR_month like '%"+Esc(StarHR_month)+"%'";
			if(StarHR_week!=string.Empty && StarHR_week!=null)SQLRows=SQLRows+" AND StarHR_week like '%"+Esc(StarHR_week)+"%'";
			if(StarHR_fromtime!=string.Empty && StarHR_fromtime!=null)SQLRows=SQLRows+" AND StarHR_fromtime like '%"+Esc(StarHR_fromtime)+"%'";
			if(StarHR_totime!=string.Empty && StarHR_totime!=null)SQLRows=SQLRows+" AND StarHR_totime like '%"+Esc(StarHR_totime)+"%'";
			if(StarHR_rate!=string.Empty && StarHR_rate!=null)SQLRows=SQLRows+" AND StarHR_rate like '%"+Esc(StarHR_rate)+"%'";
			// Sorting StarHR_id descending puts the highest ids on the first page.
			SQLRows=SQLRows+" order by StarHR_id desc";
			System.Data.DataSet myDataSet=new DataSet();
			ADOHelper myado1=new ADOHelper();
			myDataSet=myado1.ExecuteGet(SQLRows);
			myado1.DisposeD();
			// The whole result is bound; the DataGrid itself cuts out the page given by
			// CurrentPageIndex and PageSize.
			this.DataGrid1.DataSource=myDataSet.Tables[0].DefaultView;
			this.DataGrid1.DataBind();
			this.Lgrid.Text="共有"+myDataSet.Tables[0].Rows.Count+"条记录; 当前设置"+this.DataGrid1.PageSize+"条记录/每页"; 
		}
 
		private void Page_Load(object sender, System.EventArgs e){
			//权限
			if(Employee.Employee.getint("b8",Convert.ToInt32(Session["EmployeeCode"]))<1)
			{
				// A level below 1 writes an alert script and Response.End stops the request, so
				// nothing after this runs for such users.
				string strScript =  "<Script language=javascript>"; strScript = strScript +  " alert('很抱歉，您没有访问这个页面的权限。');";strScript = strScript +  "</script>"; 
				Response.Write(strScript );
				Response.End();
			}
			// The browser confirm returns false on cancel, which stops the postback that would run
			// Button4_Click.
			this.BtnDelete.Attributes["OnClick"]="{return confirm('确定要将选择项放进回收站？');}";
			if(!IsPostBack){
				// PageSize must be set before BindDbGrid so that the PageCount read by Tbpagelist
				// next matches this binding.
				this.DataGrid1.PageSize=Convert.ToInt32(Session["PageSizeB"]);
				this.BindDbGrid(this.Melvovex_TalbeTra_Employee.Text,this.StarHR_year.Text,this.StarHR_month.Text,this.StarHR_week.Text,this.StarHR_fromtime.Text,this.StarHR_totime.Text,this.StarHR_rate.SelectedValue);
				// Fills the jump-to-page list from the PageCount of this first binding; the search
				// and paging handlers do not call it again.
				this.Tbpagelist();
				// Pre-ticks the checkbox of each row whose TextBox1 carries AccessKey Y.
				for(int i=0;i<DataGrid1.Items.Count;i++){
					CheckBox chkDeleted=(CheckBox)DataGrid1.Items[i].FindControl("ChkDelete");
					TextBox Tbdel=(TextBox)DataGrid1.Items[i].FindControl("TextBox1");
					if(Tbdel.AccessKey=="Y")
						chkDeleted.Checked=true;
				}
				this.bindtype();
				// Columns 0 and 7 and the add and delete buttons start hidden and the level checks
				// below reveal them step by step: level 1 enables Button1, level 2 also shows
				// Button2, above 2 also shows column 0, and above 3 also shows column 7 and
				// BtnDelete.
				DataGrid1.Columns[0].Visible=false;
				DataGrid1.Columns[7].Visible=false;
				this.Button2.Visible=false;
				this.BtnDelete.Visible=false;
				if(Employee.Employee.getint("b8",Convert.ToInt32(Session["EmployeeCode"]))==1){this.Button1.Enabled=true;}
				if(Employee.Employee.getint("b8",Convert.ToInt32(Session["EmployeeCode"]))==2)
				{
					this.Button2.Visible=true;
					this.Button1.Enabled=true;
				}
				if(Employee.Employee.getint("b8",Convert.ToInt32(Session["EmployeeCode"]))>2)
				{
					DataGrid1.Columns[0].Visible=true;
					this.Button2.Visible=true;
					this.Button1.Visible=true;
				}
				if(Employee.Employee.getint("b8",Convert.ToInt32(Session["EmployeeCode"]))>3)
				{
					DataGrid1.Columns[7].Visible=true;
					this.BtnDelete.Visible=true;
				}
			}
		}
		#region Web 窗体设计器生成的代码
		override protected void OnInit(EventArgs e){
			// InitializeComponent wires the click and Load handlers before base.OnInit so the
			// events raised later reach them.
			InitializeComponent();
			base.OnInit(e);
		}

		private void InitializeComponent() {
			this.Button1.Click += new System.EventHandler(this.Button1_Click);
			this.Button5.Click += new System.EventHandler(this.Button5_Click);
			this.Button2.Click += new System.EventHandler(this.Button2_Click);
			this.Button3.Click += new System.EventHandler(this.Button3_Click);
			this.BtnDelete.Click += new System.EventHandler(this.Button4_Click);
			this.DataGrid1.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.DataGrid1_PageIndexChanged);
			this.Btpage.Click += new System.EventHandler(this.Btpage_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
 
		private void Button5_Click(object sender, System.EventArgs e)
		{
			// Toggles the extra-filter panel and switches the button caption to match its new
			// state.
			this.Panel1.Visible = !this.Panel1.Visible;
			Button5.Text=Panel1.Visible?"隐藏条件↓":"更多条件↓";
		}
 
		private void Button1_Click(object sender, System.EventArgs e)
		{
			// A new search rereads the page size and returns to the first page, since the old
			// index may exceed the new result's page count.
			this.DataGrid1.PageSize=Convert.ToInt32(Session["PageSizeB"]);
			this.DataGrid1.CurrentPageIndex=0;
			this.BindDbGrid(this.Melvovex_TalbeTra_Employee.Text,this.StarHR_year.Text,this.StarHR_month.Text,this.StarHR_week.Text,this.StarHR_fromtime.Text,this.StarHR_totime.Text,this.StarHR_rate.SelectedValue);
		}
 
		private void Button2_Click(object sender, System.EventArgs e)
		{
			Response.Redirect("PerformEdit.aspx?mode=add");
		}
 
		private void Button4_Click(object sender, System.EventArgs e)
		{
			// Repeats the level check on the server, so only levels above 3 flag rows even if this
			// postback arrives while the button is hidden.
			if(Employee.Employee.getint("b8",Convert.ToInt32(Session["EmployeeCode"]))<=3)
				return;
			for(int i=0;i<this.DataGrid1.Items.Count;i++)
			{
				CheckBox chkDeleted=(CheckBox)DataGrid1.Items[i].FindControl("ChkDelete");
				TextBox StarDeL=(TextBox)DataGrid1.Items[i].FindControl("TextBox1");
				if(chkDeleted.Checked)
				{
					// The row id travels in TextBox1's CssClass; a non-numeric value there makes
					// Convert.ToInt32 throw.
					this.DoDelete(Convert.ToInt32(StarDeL.CssClass),"Y");
				}
			}
			// Rebinds with the same filters so newly flagged rows drop out of the active list.
			this.BindDbGrid(this.Melvovex_TalbeTra_Employee.Text,this.StarHR_year.Text,this.StarHR_month.Text,this.StarHR_week.Text,this.StarHR_fromtime.Text,this.StarHR_totime.Text,this.StarHR_rate.SelectedValue);
		}
		/// <summary>
		/// Writes YorN into DeleteFlag of the row with that StarHR_id; DropDownList1 filters on
		/// this flag, so the row moves between the two views instead of leaving the table.
		/// </summary>
		private void DoDelete(int id,string YorN)
		{
			WebHelp.ADOHelper myado=new ADOHelper();
			string strsql="update StarHR_Porf set DeleteFlag='"+YorN+"' where StarHR_id="+id+"";
			myado.ExecuteUpdate(strsql);
			myado.DisposeD();
		}

		/// <summary>
		/// Rebuilds the rate list: first an item with an empty value, which BindDbGrid treats as no
		/// rate filter, then one item per matching config name, using the name as both text and
		/// value.
		/// </summary>
		private void bindtype()
		{
			this.StarHR_rate.Items.Clear();
			this.StarHR_rate.Items.Add(new ListItem("全部",""));
			WebHelp.ADOHelper ado1=new ADOHelper();
			string strsql="select Melvovex_TalbeTra_Name from Melvovex_TalbeTra_Config where Melvovex_TalbeTra_Ctype='绩效评定等级'";
			System.Data.OleDb.OleDbDataReader dr1=ado1.ExecuteRead(strsql);
			while(dr1.Read())
			{
				this.StarHR_rate.Items.Add(new ListItem(dr1["Melvovex_TalbeTra_Name"].ToString(),dr1["Melvovex_TalbeTra_Name"].ToString()));
			}
			dr1.Close();
			ado1.DisposeD();
		}

		private void Button3_Click(object sender, System.EventArgs e)
		{
			Response.Redirect("PerfSetup.aspx");
		}
		private void DataGrid1_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
			// Stores the chosen page and rebinds, because the DataGrid keeps no data source across
			// postbacks.
			DataGrid1.CurrentPageIndex=e.NewPageIndex;
			BindDbGrid(this.Melvovex_TalbeTra_Employee.Text,this.StarHR_year.Text,this.StarHR_month.Text,this.StarHR_week.Text,this.StarHR_fromtime.Text,this.StarHR_totime.Text,this.StarHR_rate.SelectedValue);
		}
		private void Btpage_Click(object sender, System.EventArgs e)
		{
			// Clamps the chosen 1-based number into 0..PageCount-1: choosing 5 with 3 pages gives
			// min(4,2)=2, the last page; with 0 pages min gives -1 and max lifts it to 0.
			DataGrid1.CurrentPageIndex=Math.Max(0,Math.Min(Convert.ToInt32(this.Tbpage.SelectedItem.Text)-1,DataGrid1.PageCount-1));
			BindDbGrid(this.Melvovex_TalbeTra_Employee.Text,this.StarHR_year.Text,this.StarHR_month.Text,this.StarHR_week.Text,this.StarHR_fromtime.Text,this.StarHR_totime.Text,this.StarHR_rate.SelectedValue);
		}

		/// <summary>
		/// Adds the numbers 1 through PageCount as text; with PageCount 0 the list stays empty.
		/// </summary>
		private void Tbpagelist()
		{
			this.Tbpage.Items.Clear();
			for(int i=1;i<DataGrid1.PageCount+1;i++)
				this.Tbpage.Items.Add(i.ToString());
		}
	}
}
