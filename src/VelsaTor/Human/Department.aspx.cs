/*
 * Lists departments in a paged DataGrid and lets the user search them by code, name or manager.
 * Page_Load does its setup once per visit. It first binds every row whose DeleteFlag is 'N', then
 * shows or hides grid columns and buttons. Those choices depend on the administrator role and on
 * the level Employee.Employee.getint returns for key "b1". Search and paging both rebind the grid,
 * and paging reuses the three text boxes so a filter survives a page change.
 */
using System;
using System.Data;
using System.Data.OleDb;
using WebHelp;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Employee;

namespace VelsaTor.Human
{
	/// <summary>
	/// Department 的摘要说明。
	/// </summary>
	public class Department : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.DataGrid DataGrid1;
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
			// A visitor with no Name in session is sent away before any grid work is done.
			if(Session["Name"]==null) Response.Redirect("../include/nothing.aspx");
			// 在此处放置用户代码以初始化页面
			if (!IsPostBack)
			{
				DataGrid1.PageSize=Convert.ToInt32(Session["PageSizeB"]);                
				DataGrid1.Columns[0].Visible=false;
			    BindDbGrid();
				Button2.Visible=false;
				DataGrid1.Columns[8].Visible=false;
				DataGrid1.Columns[9].Visible=false;
				// In "type=sel" mode, column 0 is shown and the manager search box with its label
				// is hidden.
				if(Request.QueryString["type"]=="sel")
				{
					DataGrid1.Columns[0].Visible=true;
					Label5.Visible=false;
					TextBox3.Visible=false;
					Button2.Visible=false;
				}
				DataGrid1.Columns[8].HeaderText="察看";
				DataGrid1.Columns[9].Visible=false;			
				if(Stringhelp.IsIn(Session["RightCode"].ToString(),"系统管理员"))
				{
					DataGrid1.Columns[8].HeaderText="编辑";
					Button2.Visible=true;
					DataGrid1.Columns[8].Visible=true;
					DataGrid1.Columns[9].Visible=true;
				}
				// The level checks below only add rights. Below 1, the page writes an alert script
				// and Response.End stops the request. Level 1 enables search, 2 also shows the
				// new-department button, above 2 shows column 8, and above 3 also shows column 9.
				// Later checks can reopen what earlier steps hid.
				if(Employee.Employee.getint("b1",Convert.ToInt32(Session["EmployeeCode"]))<1)
				{
					string strscript="<Script language=javascript>";
					strscript+=" alert('很抱歉，您没有访问这个页面的权限。');";
					strscript+="</script>";
					Response.Write(strscript);
					Response.End();
				}
				if(Employee.Employee.getint("b1",Convert.ToInt32(Session["EmployeeCode"]))==1)
					Button1.Enabled=true;
				if(Employee.Employee.getint("b1",Convert.ToInt32(Session["EmployeeCode"]))==2)
				{
					Button2.Visible=true;
					Button1.Enabled=true;
				}
				if(Employee.Employee.getint("b1",Convert.ToInt32(Session["EmployeeCode"]))>2)
				{
					DataGrid1.Columns[8].Visible=true;
					Button2.Visible=true;
					Button1.Enabled=true;
				}
				if(Employee.Employee.getint("b1",Convert.ToInt32(Session["EmployeeCode"]))>3)
				{
					DataGrid1.Columns[8].Visible=true;
					DataGrid1.Columns[9].Visible=true;
				}
			}
		}
		private void BindDbGrid()
		{
			string strSql="select * from Melvovex_TalbeTra_DepartMent where DeleteFlag='N' Order by Name ";
			DataSet dsst=new DataSet();
			ADOHelper objHelper=new ADOHelper();
			dsst=objHelper.ExecuteGet(strSql);
			DataGrid1.DataSource=dsst.Tables[0].DefaultView;
			DataGrid1.DataBind();
		}

		#region Web Form 设计器生成的代码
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
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		private void Button2_Click(object sender, System.EventArgs e)
		{
			Response.Redirect("DepartmentEdit.aspx?type=new");
		}
		//转义SQL字符串中的单引号
		private string SqlText(string strValue)
		{
			// Doubling single quotes turns a value like "O'Neil" into "O''Neil", so it fits inside
			// a quoted SQL literal. A null value is returned unchanged.
			if(strValue==null) return strValue;
			return strValue.Replace("'","''");
		}
        //按条件搜索
        private void FindData(string DepartMentCode,string Name,string Manager)
		{
			// This search uses DeleteFlag!='Y', while BindDbGrid uses DeleteFlag='N'. A row with
			// any other flag value therefore appears in search results but not in the full list.
			string strSql="select * from Melvovex_TalbeTra_DepartMent where DeleteFlag!='Y'";
			
			//设置查询条件  
			if ((DepartMentCode!=String.Empty) && (DepartMentCode!=null))
				strSql=strSql+" AND DepartMentCode='"+SqlText(DepartMentCode)+"'";
			if ((Name!=String.Empty) && (Name!=null))
				strSql=strSql+" AND Name like '%"+SqlText(Name)+"%'";
			if ((Manager!=String.Empty) && (Manager!=null))
				strSql=strSql+" AND Manager like '%"+SqlText(Manager)+"%'";
			strSql=strSql+" Order by Name ";
			Trace.Write("sql",strSql);
			DataSet dsst=new DataSet();
			ADOHelper objHelper=new ADOHelper();
			dsst=objHelper.ExecuteGet(strSql);
			DataGrid1.DataSource=dsst.Tables[0].DefaultView;
			DataGrid1.DataBind();
			// The count covers the whole result set, not just the rows on the current page.
			Lgrid.Text="共有"+dsst.Tables[0].Rows.Count+"条记录; 当前设置"+DataGrid1.PageSize.ToString()+"条记录/每页";
		}

		private void Button1_Click(object sender, System.EventArgs e)
		{
			FindData(TextBox1.Text,TextBox2.Text,TextBox3.Text);
		}

		private void DataGrid1_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
			DataGrid1.CurrentPageIndex = e.NewPageIndex;
			// When all three boxes are empty there is no filter, so the unfiltered list is
			// rebound. Otherwise the search is repeated, so the new page index stays within the
			// filtered rows.
			if(TextBox1.Text=="" && TextBox2.Text=="" && TextBox3.Text=="")
				BindDbGrid();
			else
				FindData(TextBox1.Text,TextBox2.Text,TextBox3.Text);
		}

		private void DropDownList1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		}

		private void DataGrid1_DataBinding(object sender, System.EventArgs e)
		{

		}

		private void Item_Click(object s, DataGridCommandEventArgs e)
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
