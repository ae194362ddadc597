/*
 * Lists department records in a paged grid and lets a search narrow them. Page_Load sends a
 * visitor with no "Name" session entry to another page. On the first request it takes the page
 * size from the session, binds the full list and sets which grid columns and buttons show, based
 * on the "type" query value and a role check. A search binds a filtered query instead. A page
 * change re-runs whichever of the two queries matches the current search boxes, because the grid
 * holds no rows between postbacks.
 */
namespace CydaNex
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.Data.OleDb;
	using WebHelp;

	/// <summary>
	///		Department 的摘要说明。
	/// </summary>
	public class Department : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.DataGrid DataGrid1;//显示查询结果
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.Button Button2;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.Label Label3;
		protected System.Web.UI.WebControls.Label Label5;
		protected System.Web.UI.WebControls.TextBox TextBox1;
		protected System.Web.UI.WebControls.TextBox TextBox2;
		protected System.Web.UI.WebControls.TextBox TextBox3;
		protected System.Web.UI.WebControls.Label Lgrid;
		protected System.Web.UI.WebControls.Label Label1;
	
		private void Page_Load(object sender, System.EventArgs e)
		{
			if (Session["Name"]==null)
			{
				Response.Redirect("../include/nothing.aspx");
			}
			if (!IsPostBack)
			{
				// A missing PageSizeB session entry converts to 0 here, since Convert.ToInt32 maps
				// a null object to 0.
				DataGrid1.PageSize =Convert.ToInt32(Session["PageSizeB"]);
				DataGrid1.Columns[0].Visible = false;
				BindDbGrid();//显示绑定数据
				Button2.Visible=false;
				DataGrid1.Columns[8].Visible=false;
				DataGrid1.Columns[9].Visible=false;
				// With type=sel the first grid column is shown, and the third search box and its
				// label are hidden.
				if (Request.QueryString["type"]=="sel")
				{
					DataGrid1.Columns[0].Visible = true;
					Label5.Visible = false;
					TextBox3.Visible = false;
					Button2.Visible=false;

				}
				// Column 8 starts with the default heading and stays hidden. Only when
				// Stringhelp.IsIn accepts the RightCode entry is it renamed, and are columns 8 and
				// 9 and the new-department button shown.
				DataGrid1.Columns[8].HeaderText = "察看";
				DataGrid1.Columns[9].Visible=false;
				if (Stringhelp.IsIn(Session["RightCode"].ToString(),"系统管理员"))
				  {
					  DataGrid1.Columns[8].HeaderText = "编辑";
					  Button2.Visible=true;
					  DataGrid1.Columns[8].Visible=true;
					  DataGrid1.Columns[9].Visible=true;
				  }
			}
			
		}
		//绑定主页显示数据
		private void BindDbGrid()
		{  
			string strConnection;
			// Only rows whose DeleteFlag is exactly 'N' are listed. FindData filters on DeleteFlag
			// != 'Y' instead, so a row with any other flag value shows up only in searches.
			strConnection = "select * from Melvovex_TalbeTra_DepartMent where DeleteFlag='N' Order by Name ";
			DataSet ds=new DataSet();
			ADOHelper helper=new ADOHelper();
			ds=helper.ExecuteGet(strConnection);
			// Binds the first returned table. Unlike FindData, this does not update the
			// record-count label.
			DataGrid1.DataSource=ds.Tables[0].DefaultView;
			DataGrid1.DataBind();
		}	
		
		#region Web 窗体设计器生成的代码
		protected override void OnInit(EventArgs e)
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
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void Button2_Click(object sender, System.EventArgs e)
		{
			Response.Redirect("DepartmentEdit.aspx?type=new");
		}

		private static string SqlText(string value)
		{
			// Doubles each single quote so the value fits inside a quoted SQL literal, for example
			// O'Neil becomes O''Neil; null passes through as null.
			return value==null?null:value.Replace("'","''");
		}

		private void FindData(string DepartMentCode,string Name,string Manager)
		{
			string strConnection;
			strConnection="select * from Melvovex_TalbeTra_DepartMent where DeleteFlag!='Y'";
			// Each non-empty box adds one AND clause. The code must match exactly, while name and
			// manager match as substrings; for example, Name "Sales" appends " AND Name like
			// '%Sales%'".
			if (DepartMentCode!=string.Empty && DepartMentCode!=null)
			{
				strConnection=strConnection+" AND DepartMentCode='"+SqlText(DepartMentCode)+"'";
			}
			if (Name!=string.Empty && Name!=null)
			{
				strConnection=strConnection+" AND Name like '%"+SqlText(Name)+"%'";
			}
			if (Manager!=string.Empty && Manager!=null)
			{
				strConnection=strConnection+" AND Manager like '%"+SqlText(Manager)+"%'";
			}
			strConnection+=" Order by Name ";
			// Writes the final SQL to the ASP.NET trace under the "sql" category.
			this.Trace.Write("sql",strConnection);
			DataSet ds=new DataSet();
			ADOHelper helper=new ADOHelper();
			ds=helper.ExecuteGet(strConnection);
			DataGrid1.DataSource=ds.Tables[0].DefaultView;
			DataGrid1.DataBind();
			// The count is every matched row, not just those on the current page.
			Lgrid.Text="共有"+ds.Tables[0].Rows.Count+"条记录; 当前设置"+DataGrid1.PageSize+"条记录/每页";
		}

		private void Button1_Click(object sender, System.EventArgs e)
		{
			FindData(TextBox1.Text,TextBox2.Text,TextBox3.Text);

		}

		private void DataGrid1_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
			DataGrid1.CurrentPageIndex = e.NewPageIndex;
			// All three boxes empty means the unfiltered list is shown. Either branch rebinds
			// after CurrentPageIndex is set, so the grid renders the requested page.
			if (TextBox1.Text=="" && TextBox2.Text=="" && TextBox3.Text=="")
			{
				BindDbGrid();
			}
			else
			FindData(TextBox1.Text,TextBox2.Text,TextBox3.Text);

			
		}

		private void DropDownList1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
					
			 
			
		}

		private void DataGrid1_DataBinding(object sender, System.EventArgs e)
		{
		}

		private void Item_Click(object s, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			
			

		}

		private void DataGrid1_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
		
		}

		private void DataGrid1_SortCommand(object source, System.Web.UI.WebControls.DataGridSortCommandEventArgs e)
		{
		}
	}
}
