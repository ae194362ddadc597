/*
 * Lists project rows not flagged as deleted in a paged DataGrid, with a three-field search form
 * and a page-jump dropdown. Page_Load first compares the level returned by
 * Employee.Employee.getint("a7", session employee code) against thresholds. On the first load it
 * binds every row, fills the page list and shows columns and the new-record button by that level.
 * The search, paging and jump handlers set CurrentPageIndex before they rebind, calling FindData
 * when any text box holds text and BindDbGrid otherwise. Both queries also filter on an integer
 * "Client" query-string value when one is present.
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace VelsaTor.Crm
{
	public class Project : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.TextBox TextBox1;
		protected System.Web.UI.WebControls.Label Label3;
		protected System.Web.UI.WebControls.TextBox TextBox2;
		protected System.Web.UI.WebControls.Label Label5;
		protected System.Web.UI.WebControls.TextBox TextBox3;
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.Button Button2;

		protected System.Web.UI.WebControls.Label Lgrid;
		protected System.Web.UI.WebControls.Button Btpage;		
		protected System.Web.UI.WebControls.Label Label4;	
		
		protected System.Web.UI.WebControls.DropDownList Tbpage;
		protected System.Web.UI.WebControls.Label Label6;
		protected System.Web.UI.WebControls.DataGrid DataGrid1;
		private void Page_Load(object sender, System.EventArgs e)
		{
			Response.Clear();
			
			// A level below 1 writes a script alert saying the user has no permission and ends the
			// response, so nothing after this runs.
			if (Employee.Employee.getint("a7",Convert.ToInt32(Session["EmployeeCode"])) < 1)
			{
				string s="<Script language=javascript>";			
				s=s+" alert('很抱歉，您没有访问这个页面的权限。');";
				s=s+"</script>";
				Response.Write(s);
				Response.End();
			}
			

			if (!IsPostBack)
			{
				DataGrid1.PageSize=Convert.ToInt32(Session["PageSizeB"]);
				this.BindDbGrid();
				Tbpagelist();

				// Columns 0, 1, 8, 9 and Button2 start hidden and the thresholds below turn them
				// back on: level 2 shows Button2, level 3 also shows column 1, and above 3 also
				// shows columns 8 and 9.
				DataGrid1.Columns[0].Visible=false;
				DataGrid1.Columns[1].Visible=false;
				DataGrid1.Columns[8].Visible=false;
				DataGrid1.Columns[9].Visible=false;
				Button2.Visible=false;

				if (Employee.Employee.getint("a7",Convert.ToInt32(Session["EmployeeCode"])) < 1)
				{
					string s="<Script language=javascript>";			
					s=s+" alert('很抱歉，您没有访问这个页面的权限。');";
					s=s+"</script>";
					Response.Write(s);
					Response.End();
				}
									
				if (Employee.Employee.getint("a7",Convert.ToInt32(Session["EmployeeCode"])) >= 2)
					Button2.Visible=true; 
				if (Employee.Employee.getint("a7",Convert.ToInt32(Session["EmployeeCode"])) >= 3)
				{
					Button2.Visible=true;					
					DataGrid1.Columns[1].Visible=true;					
				}	
				if (Employee.Employee.getint("a7",Convert.ToInt32(Session["EmployeeCode"])) > 3)
				{
					Button2.Visible=true;
					DataGrid1.Columns[1].Visible=true;					
					DataGrid1.Columns[8].Visible=true;	
					DataGrid1.Columns[9].Visible=true;	
				}		
				// Selection mode (type=sel) overrides every level. It hides the new button and
				// columns 5, 7, 8 and 9, and shows column 0.
				if(Request.QueryString["type"]=="sel")
				{
					Button2.Visible=false;
					DataGrid1.Columns[0].Visible=true;
					DataGrid1.Columns[5].Visible=false;
					DataGrid1.Columns[7].Visible=false;
					DataGrid1.Columns[8].Visible=false;	
					DataGrid1.Columns[9].Visible=false;	
				}
					
			}
		}
		

		#region 绑定数据
		/// <summary>
		/// Binds all rows, newest ProjectId first, and writes the total row count and the page size
		/// into Lgrid. A Client value of "12" adds " AND add_x =12 "; a value that is not an
		/// integer adds no filter.
		/// </summary>
		private void BindDbGrid()
		{
			string StrSql="select * from Melvovex_TalbeTra_Project where DeleteFlag='N' ";
			string Client = Request.QueryString["Client"];
			int ClientId;
			if (Client != string.Empty & Client != null && int.TryParse(Client, out ClientId))
				StrSql = StrSql+" AND add_x =" + ClientId +" ";			
			StrSql=StrSql+"order by ProjectId desc";

			System.Data.DataSet DataSet1 = new System.Data.DataSet();
						
			WebHelp.ADOHelper adodb = new WebHelp.ADOHelper();
			
			DataSet1=adodb.ExecuteGet(StrSql);

			adodb.DisposeD();
			
			DataGrid1.DataSource=DataSet1.Tables[0].DefaultView ;
			DataGrid1.DataBind();
			
			Lgrid.Text="共有"+DataSet1.Tables[0].Rows.Count.ToString()+"条记录; 当前设置"+DataGrid1.PageSize.ToString()+"条记录/每页";
		}
		/// <summary>
		/// Project name is matched exactly, while client and employee use LIKE with no wildcards
		/// added, so they match exactly unless the user types them. Single quotes are doubled, and
		/// Lgrid is not updated here, so it keeps its earlier count.
		/// </summary>
		private void FindData(string ProjectName,string Client,string Employee)
		{
			string StrSql="select * from Melvovex_TalbeTra_Project where DeleteFlag='N'";
			if(ProjectName!=string.Empty && ProjectName!=null)
				StrSql=StrSql+" AND Melvovex_TalbeTra_Project='"+ProjectName.Replace("'","''")+"'";
			if(Client!=string.Empty && Client!=null)
				StrSql=StrSql+" AND Melvovex_TalbeTra_Client like '"+Client.Replace("'","''")+"'";
			if(Employee!=string.Empty && Employee!=null)
				StrSql=StrSql+" AND Melvovex_TalbeTra_Employee like '"+Employee.Replace("'","''")+"'";
			string Client1 = Request.QueryString["Client"];
			int ClientId;
			if (Client1 != string.Empty & Client1 != null && int.TryParse(Client1, out ClientId))
				StrSql = StrSql+" AND add_x =" + ClientId +"";
			StrSql=StrSql+" order by ProjectId desc";
			// Writes the built query to the ASP.NET trace under the "sql" category.
			Trace.Write("sql", StrSql);

			System.Data.DataSet DataSet1 = new System.Data.DataSet();
						
			WebHelp.ADOHelper adodb = new WebHelp.ADOHelper();
			
			DataSet1=adodb.ExecuteGet(StrSql);
			adodb.DisposeD();

			
			DataGrid1.DataSource=DataSet1.Tables[0].DefaultView ;
			DataGrid1.DataBind();
		}
		#endregion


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
			this.Button2.Click += new System.EventHandler(this.Button2_Click);
			this.DataGrid1.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.DataGrid1_PageIndexChanged);
			this.Btpage.Click += new System.EventHandler(this.Btpage_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		/// <summary>
		/// The page index is reset before searching so it cannot point past a shorter result. The
		/// dropdown is rebuilt afterwards because PageCount has changed.
		/// </summary>
		private void Button1_Click(object sender, System.EventArgs e)
		{
			DataGrid1.CurrentPageIndex=0;
			FindData(TextBox1.Text,TextBox2.Text,TextBox3.Text);
			Tbpagelist();
		}

		private void Button2_Click(object sender, System.EventArgs e)
		{
			Response.Redirect("ProjectEdit.aspx?type=new");
		}

		
		private void DataGrid1_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
			DataGrid1.CurrentPageIndex=e.NewPageIndex;
			// Rebinds with the same query that produced the grid now shown, so paging through
			// search results keeps their filters.
			if (TextBox1.Text == "" && TextBox2.Text == "" && TextBox3.Text == "")
				BindDbGrid();
			else
				FindData(this.TextBox1.Text,this.TextBox2.Text,this.TextBox3.Text);
		}

		private void Btpage_Click(object sender, System.EventArgs e)
		{
			// Dropdown items are 1-based page numbers, so item "3" selects index 2.
			this.DataGrid1.CurrentPageIndex=Convert.ToInt32(this.Tbpage.SelectedItem.Text)-1;
			if (TextBox1.Text == "" && TextBox2.Text == "" && TextBox3.Text == "")
				BindDbGrid();
			else
				FindData(this.TextBox1.Text,this.TextBox2.Text,this.TextBox3.Text);
		}
		/// <summary>
		/// Adds one item per page, from "1" to PageCount. It must run after a bind so that
		/// PageCount is current; a PageCount of 4 gives "1" to "4".
		/// </summary>
		private void Tbpagelist()
		{
			this.Tbpage.Items.Clear();
			for(int i=1;i<DataGrid1.PageCount+1;i++)
				Tbpage.Items.Add(i.ToString());
		}
	}
}
