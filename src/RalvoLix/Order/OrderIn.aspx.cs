/*
 * Lists purchase orders from Melvovex_TalbeTra_BuyOrder in three filtered, paged grids. When the
 * query string carries an id, it also shows that order's detail lines with column totals, and that
 * order's notes. Page_Load binds everything on the first request only, then gates the page on the
 * "f6" level that Employee.Employee.getint returns for the session's EmployeeCode. The search
 * button and each grid's paging handler rebind from TextBox1, using DropDownList1 to choose the
 * field that the text is matched against. Page indexes for the three order grids are written to
 * the "melvovex" cookie and read back on a later first load that has an id.
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using WebHelp;

namespace RalvoLix.Order
{
	public class OrderIn : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.TextBox TextBox1;
		/// <summary>
		/// The selected value becomes the column name in the LIKE condition of all three order
		/// queries, prefixed with "b." in the two join queries.
		/// </summary>
		protected System.Web.UI.WebControls.DropDownList DropDownList1;
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.Button BtAdd;
		protected System.Web.UI.WebControls.Label Label3;
		/// <summary>
		/// Orders with DeleteFlag 'N', Checked 'Y', IsBuyPre 'Y' and IsOrderIn 'N'.
		/// </summary>
		protected System.Web.UI.WebControls.DataGrid DataGrid1;
		protected System.Web.UI.WebControls.Label Lgrid;
		protected System.Web.UI.WebControls.Label Label4;
		/// <summary>
		/// Orders with IsOrderIn 'Y' that have a detail line whose Melvovex_TalbeTra_Num equals
		/// thisin. An order with a second line where the two differ appears in Datagrid4 as well.
		/// </summary>
		protected System.Web.UI.WebControls.DataGrid Datagrid3;
		protected System.Web.UI.WebControls.Label Lgrid1;
		protected System.Web.UI.WebControls.Label Label5;
		/// <summary>
		/// Orders with IsOrderIn 'Y' that have at least one detail line whose Melvovex_TalbeTra_Num
		/// and thisin differ.
		/// </summary>
		protected System.Web.UI.WebControls.DataGrid Datagrid4;
		protected System.Web.UI.WebControls.Label Lgrid2;
		protected System.Web.UI.WebControls.DataGrid DataGridNote;
		/// <summary>
		/// Detail lines of the order named by the id query string, paged by Session["PageSizeB"]
		/// rather than PageSizeS.
		/// </summary>
		protected System.Web.UI.WebControls.DataGrid Datagrid2;
	
		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			if (!IsPostBack) 
			{
				// Stored page indexes are restored only when an id is present. Without an id, the
				// key written is "ipage", not the ipage1/3/4 keys read here.
				if(Request.QueryString["id"]!=null)
				{
					if(Request.Cookies["melvovex"]!=null && Request.Cookies["melvovex"]["ipage1"]!=null) DataGrid1.CurrentPageIndex=Convert.ToInt32(Request.Cookies["melvovex"]["ipage1"]);
					if(Request.Cookies["melvovex"]!=null && Request.Cookies["melvovex"]["ipage3"]!=null) Datagrid3.CurrentPageIndex=Convert.ToInt32(Request.Cookies["melvovex"]["ipage3"]);
					if(Request.Cookies["melvovex"]!=null && Request.Cookies["melvovex"]["ipage4"]!=null) Datagrid4.CurrentPageIndex=Convert.ToInt32(Request.Cookies["melvovex"]["ipage4"]);
					BindDbGrid2(Request.QueryString["id"]);
					BindDbGridNote();
				}
				else
				{
					Response.Cookies["melvovex"]["ipage"]="0";
				}
				BindDbGrid1(TextBox1.Text);
				BindDbGrid3(TextBox1.Text);
				BindDbGrid4(TextBox1.Text);
				// Column 1 of each order grid starts hidden after binding and is shown again below
				// only for an f6 level of 3 or higher.
				DataGrid1.Columns[1].Visible = false;
				Datagrid3.Columns[1].Visible = false;
				Datagrid4.Columns[1].Visible = false;
				
				// For a level below 1 the page writes an alert script and calls Response.End,
				// which stops the request, so the checks below run only for level 1 or more.
				if (Employee.Employee.getint("f6",Convert.ToInt32(Session["EmployeeCode"]))<1 )
				{
					string js;
					js = "<Script language=javascript>";
					js = js + " alert('很抱歉，您没有访问这个页面的权限。');";
					js = js + "</script>";
					Response.Write(js);
					Response.End();
				}

				// At level 1 the search and add buttons are hidden, so that user sees only the
				// unfiltered first-load lists.
				if (Employee.Employee.getint("f6",Convert.ToInt32(Session["EmployeeCode"]))<2 ) 
				{
					Button1.Visible=false;
					BtAdd.Visible=false;
				}

				if (Employee.Employee.getint("f6",Convert.ToInt32(Session["EmployeeCode"]))>=2 ) 
				{
					Button1.Visible=true;
					BtAdd.Visible=true;
				}
				if (Employee.Employee.getint("f6",Convert.ToInt32(Session["EmployeeCode"]))>=3 )
				{ 
					DataGrid1.Columns[1].Visible = true;
					Datagrid3.Columns[1].Visible = true;
					Datagrid4.Columns[1].Visible = true;
				}
			}
		}

		/// <summary>
		/// Doubles every single quote so the value can sit inside a quoted SQL literal, e.g. O'Neil
		/// becomes O''Neil. A null returns null, which concatenates into the query as an empty
		/// string.
		/// </summary>
		private static string SqlText(string value)
		{
			if(value==null) return null;
			return value.Replace("'","''");
		}

		private void BindDbGridNote()
		{
			// Notes are limited to type '采购' and to the id from the query string, newest first.
			string strSql = "select * from Melvovex_TalbeTra_Note where DeleteFlag='N' and Melvovex_TalbeTra_Type='采购' and Melvovex_TalbeTra_ObjectId='" + SqlText(Request.QueryString["id"]) + "'";
			strSql = strSql + " order by Melvovex_TalbeTra_Time desc";
			DataSet ds = new DataSet();
			ADOHelper cn = new ADOHelper();
			ds=cn.ExecuteGet(strSql);
			cn.DisposeD();
			DataGridNote.PageSize = Convert.ToInt32(Session["PageSizeS"].ToString());
			DataGridNote.DataSource = ds.Tables[0].DefaultView;
			DataGridNote.DataBind();
		}

		private void BindDbGrid1(string TextBox1)
		{
		
			string strSql = "select * from Melvovex_TalbeTra_BuyOrder where DeleteFlag='N'  and Checked='Y' and IsBuyPre='Y' and IsOrderIn='N'";
			if(TextBox1!=string.Empty&&TextBox1!=null)
			{
				strSql = strSql + " AND " + DropDownList1.SelectedValue + " like '%" + SqlText(TextBox1) + "%'";
			}
			strSql = strSql + " order by Melvovex_TalbeTra_Id desc ";
			DataSet ds = new DataSet();
			ADOHelper cn = new ADOHelper();
			ds=cn.ExecuteGet(strSql);
			cn.DisposeD();
			DataGrid1.PageSize = Convert.ToInt32(Session["PageSizeS"].ToString());
			// Clamps a page index that points past the last row, as a cookie-restored index or a
			// narrower filter can leave. With PageSize 10 and 25 rows, index 5 gives 50 >= 25, so
			// it becomes (25-1)/10 = 2. With 0 rows, (0-1)/10 truncates to 0.
			if (DataGrid1.CurrentPageIndex * DataGrid1.PageSize >= ds.Tables[0].Rows.Count)
				DataGrid1.CurrentPageIndex = Math.Max(0, (ds.Tables[0].Rows.Count - 1) / DataGrid1.PageSize);
			DataGrid1.DataSource = ds.Tables[0].DefaultView;
			DataGrid1.DataBind();
			// Shows the total row count across all pages, whereas Lgrid1 and Lgrid2 report only
			// the rows on the current page.
			Lgrid.Text="共有" + ds.Tables[0].Rows.Count.ToString() + "条记录; 当前设置" + DataGrid1.PageSize.ToString() + "条记录/每页";
		
		}
		private void BindDbGrid3(string TextBox1)
		{
		
			// distinct collapses the repeated order rows that the join yields when several detail
			// lines of one order match.
			string strSql = "SELECT  distinct b.Melvovex_TalbeTra_id,b.* FROM Melvovex_TalbeTra_BuyOrder b INNER JOIN " ;
			strSql = strSql + " Melvovex_TalbeTra_BuyOrderDetail d ON ";
			strSql = strSql + " b.Melvovex_TalbeTra_Id = d.Melvovex_TalbeTra_FId";
			strSql = strSql + " WHERE (b.DeleteFlag = 'N') AND (b.IsOrderIn = 'Y') AND " ;
			strSql = strSql + " (d.Melvovex_TalbeTra_Num - d.thisin =0)";
			if(TextBox1!=string.Empty&&TextBox1!=null)
			{
				strSql = strSql + " AND b." + DropDownList1.SelectedValue + " like '%" + SqlText(TextBox1) + "%'";
			}
			strSql = strSql + " order by b.Melvovex_TalbeTra_Id desc ";
			DataSet ds = new DataSet();
			ADOHelper cn = new ADOHelper();
			ds=cn.ExecuteGet(strSql);
			cn.DisposeD();
			Datagrid3.PageSize = Convert.ToInt32(Session["PageSizeS"].ToString());
			if (Datagrid3.CurrentPageIndex * Datagrid3.PageSize >= ds.Tables[0].Rows.Count)
				Datagrid3.CurrentPageIndex = Math.Max(0, (ds.Tables[0].Rows.Count - 1) / Datagrid3.PageSize);
			Datagrid3.DataSource = ds.Tables[0].DefaultView;
			Datagrid3.DataBind();
			Lgrid1.Text="当前页有" + Datagrid3.Items.Count.ToString() + "条记录; 当前设置" + Datagrid3.PageSize.ToString() + "条记录/每页";
		
		}

		private void BindDbGrid4(string TextBox1)
		{
		
			string strSql = "SELECT  distinct b.Melvovex_TalbeTra_id,b.* FROM Melvovex_TalbeTra_BuyOrder b INNER JOIN " ;
			strSql = strSql + " Melvovex_TalbeTra_BuyOrderDetail d ON ";
			strSql = strSql + " b.Melvovex_TalbeTra_Id = d.Melvovex_TalbeTra_FId";
			strSql = strSql + " WHERE (b.DeleteFlag = 'N') AND (b.IsOrderIn = 'Y') AND " ;
			strSql = strSql + " (d.Melvovex_TalbeTra_Num - d.thisin <> 0)";
			if(TextBox1!=string.Empty&&TextBox1!=null)
			{
				strSql = strSql + " AND b." + DropDownList1.SelectedValue + " like '%" + SqlText(TextBox1) + "%'";
			}
			strSql = strSql + " order by b.Melvovex_TalbeTra_Id desc ";
			DataSet ds = new DataSet();
			ADOHelper cn = new ADOHelper();
			ds=cn.ExecuteGet(strSql);
			cn.DisposeD();
			Datagrid4.PageSize = Convert.ToInt32(Session["PageSizeS"].ToString());
			if (Datagrid4.CurrentPageIndex * Datagrid4.PageSize >= ds.Tables[0].Rows.Count)
				Datagrid4.CurrentPageIndex = Math.Max(0, (ds.Tables[0].Rows.Count - 1) / Datagrid4.PageSize);
			Datagrid4.DataSource = ds.Tables[0].DefaultView;
			Datagrid4.DataBind();
			Lgrid2.Text="当前页有" + Datagrid4.Items.Count.ToString() + "条记录; 当前设置" + Datagrid4.PageSize.ToString() + "条记录/每页";		
		}

        private void BindDbGrid2(string id)
		{
		
			string strSql = "select * from Melvovex_TalbeTra_BuyOrderDetail where Melvovex_TalbeTra_FId='" + SqlText(id) +"' and  DeleteFlag='N' ";
			strSql = strSql + " order by Melvovex_TalbeTra_Id ";
			DataSet ds = new DataSet();
			ADOHelper cn = new ADOHelper();
			ds=cn.ExecuteGet(strSql);
			// The totals cover every detail row in the DataSet, not just the current page. They
			// become the footer text of columns 3 (quantity) and 5 (amount).
			decimal sum = 0;
			decimal sum1 = 0;
			for(int i=0; i< ds.Tables[0].Rows.Count; i++)
			{
				sum = sum + Convert.ToDecimal(ds.Tables[0].Rows[i]["Melvovex_TalbeTra_Num"]);
				sum1 = sum1 + Convert.ToDecimal(ds.Tables[0].Rows[i]["Melvovex_TalbeTra_Amount"]);
			}
			
			Datagrid2.Columns[0].FooterText = "合计：";
			Datagrid2.Columns[3].FooterText = sum.ToString();
			Datagrid2.Columns[5].FooterText = sum1.ToString();
			
			cn.DisposeD();
			Datagrid2.PageSize = Convert.ToInt32(Session["PageSizeB"].ToString());
			Datagrid2.DataSource = ds.Tables[0].DefaultView;
			Datagrid2.DataBind();
			Lgrid.Text="当前页有" + Datagrid2.Items.Count.ToString() + "条记录; 当前设置" + Datagrid2.PageSize.ToString() + "条记录/每页";		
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
		/// 设计器支持所必需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.Button1.Click += new System.EventHandler(this.Button1_Click);
			this.BtAdd.Click += new System.EventHandler(this.BtAdd_Click);
			this.DataGrid1.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.DataGrid1_PageIndexChanged);
			this.Datagrid4.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.Datagrid4_PageIndexChanged);
			this.Datagrid3.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.Datagrid3_PageIndexChanged);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void Button1_Click(object sender, System.EventArgs e)
		{
			// Every search starts each of the three result sets on its first page. The page values
			// stored in the cookie are left as they were.
			DataGrid1.CurrentPageIndex = 0;
			Datagrid3.CurrentPageIndex = 0;
			Datagrid4.CurrentPageIndex = 0;
			BindDbGrid1(TextBox1.Text);
			BindDbGrid3(TextBox1.Text);
			BindDbGrid4(TextBox1.Text);
		}

		private void BtAdd_Click(object sender, System.EventArgs e)
		{
			Response.Redirect("OrderInAdd.aspx");
		}

		private void DataGrid1_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
			DataGrid1.CurrentPageIndex = e.NewPageIndex;
			// Keeping the index in the cookie lets a later first load with an id reopen this grid
			// on the same page.
			Response.Cookies["melvovex"]["ipage1"]=DataGrid1.CurrentPageIndex.ToString();
			BindDbGrid1(TextBox1.Text);
		}

		private void Datagrid3_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
			Datagrid3.CurrentPageIndex = e.NewPageIndex;
			// Same cookie handling as DataGrid1, under the ipage3 key.
			Response.Cookies["melvovex"]["ipage3"]=Datagrid3.CurrentPageIndex.ToString();
			BindDbGrid3(TextBox1.Text);
		}

		private void Datagrid4_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
			Datagrid4.CurrentPageIndex = e.NewPageIndex;
			// Same cookie handling as DataGrid1, under the ipage4 key.
			Response.Cookies["melvovex"]["ipage4"]=Datagrid4.CurrentPageIndex.ToString();
			BindDbGrid4(TextBox1.Text);
		}

	}
}
