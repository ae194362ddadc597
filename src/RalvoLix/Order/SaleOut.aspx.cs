/*
 * Lists sale orders for the outbound step in three paged grids: approved pre-sales not yet sent
 * out, sent-out sales whose detail lines all have nothing remaining, and sent-out sales with at
 * least one line still remaining. On first load, an id in the query string also fills the detail
 * grid, with footer totals, and the note grid for that sale. The search button and each grid's
 * paging handler rebind through the BindDbGrid methods, which read the page size from session and
 * rerun their query with the current search text. Each grid's page index is stored in a cookie
 * subkey so that a later first load with an id can restore it.
 */
using System;
using System.Data;

namespace RalvoLix.Order
{
	/// <summary>
	/// SaleOut 的摘要说明。
	/// </summary>
	public class SaleOut : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.TextBox TextBox1;
		/// <summary>
		/// Its selected value is put into the search filter as a column name, with the alias b. in
		/// front in the two joined queries.
		/// </summary>
		protected System.Web.UI.WebControls.DropDownList DropDownList1;
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.Button BtAdd;
		protected System.Web.UI.WebControls.Label Label3;
		protected System.Web.UI.WebControls.DataGrid DataGrid1;
		protected System.Web.UI.WebControls.Label Label4;
		protected System.Web.UI.WebControls.DataGrid Datagrid3;
		protected System.Web.UI.WebControls.Label Lgrid1;
		protected System.Web.UI.WebControls.Label Lgrid2;
		protected System.Web.UI.WebControls.Label Lgrid;
		protected System.Web.UI.WebControls.Label Label5;
		protected System.Web.UI.WebControls.DataGrid Datagrid4;
		protected System.Web.UI.WebControls.DataGrid DataGridNote;
		protected System.Web.UI.WebControls.DataGrid Datagrid2;
	
		/// <summary>
		/// Runs only on the first request; postbacks are handled by the button and paging handlers,
		/// which rebind the grids themselves.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			if(!IsPostBack)
			{	
				if(Request.QueryString["id"]!=null)
				{
					// Restores the page each list was on, from the subkeys the paging handlers
					// write; a stored index past the end is reset to 0 later by the bind methods.
					if(Request.Cookies["melvovex"]["ipage1"]!=null)
						DataGrid1.CurrentPageIndex = Convert.ToInt32(Request.Cookies["melvovex"]["ipage1"]);
					if(Request.Cookies["melvovex"]["ipage3"]!=null)
						Datagrid3.CurrentPageIndex = Convert.ToInt32(Request.Cookies["melvovex"]["ipage3"]);
					if(Request.Cookies["melvovex"]["ipage4"]!=null)
						Datagrid4.CurrentPageIndex = Convert.ToInt32(Request.Cookies["melvovex"]["ipage4"]);
				// The detail and note grids are bound only when a sale id is given; otherwise they
				// stay empty.
				BindDbGrid2(Request.QueryString["id"]);
					BindDbGridNote();
				}
				else
					Response.Cookies["melvovex"]["ipage"] = "0";
			
				// Binds the three lists, filtered by the search box's current text; an empty box
				// means no filter.
				BindDbGrid1(TextBox1.Text);
				BindDbGrid3(TextBox1.Text);
				BindDbGrid4(TextBox1.Text);

				// Column 1 of each list starts hidden and is shown again only at access level 3 or
				// higher.
				DataGrid1.Columns[1].Visible	= false;
				Datagrid3.Columns[1].Visible	= false;
				Datagrid4.Columns[1].Visible	= false;
				// The same level lookup is repeated for each check: below 1 an alert script is
				// written and Response.End stops the page; below 2 the two buttons are hidden; 2
				// or higher shows them; 3 or higher also shows column 1.
				if(Employee.Employee.getint("f11",System.Convert.ToInt32(Session["EmployeeCode"]))<1)
				{
					String strScript = "<Script language=javascript>";
					strScript += " alert('很抱歉，您没有访问这个页面的权限。');";
					strScript += "</script>";
					Response.Write(strScript);
					Response.End();
				}
				if(Employee.Employee.getint("f11",System.Convert.ToInt32(Session["EmployeeCode"]))<2)
				{
					Button1.Visible = false;
					BtAdd.Visible = false;
				}
				if(Employee.Employee.getint("f11",System.Convert.ToInt32(Session["EmployeeCode"]))>=2)
				{
					Button1.Visible = true;
					BtAdd.Visible = true;
				}
				if(Employee.Employee.getint("f11",System.Convert.ToInt32(Session["EmployeeCode"]))>=3)
				{
					DataGrid1.Columns[1].Visible	= true;
					Datagrid3.Columns[1].Visible	= true;
					Datagrid4.Columns[1].Visible	= true;
				}
			}
		}

		/// <summary>
		/// Doubles each single quote so the value can sit inside a quoted SQL literal; null is
		/// returned as null.
		/// </summary>
		private static string SqlText(string s)
		{
			return s == null ? s : s.Replace("'", "''");
		}

		/// <summary>
		/// Loads the undeleted notes of type '销售' for the sale id in the query string, newest
		/// first, using the PageSizeS session value.
		/// </summary>
		private void BindDbGridNote()
		{
			string strSql="select * from Melvovex_TalbeTra_Note where DeleteFlag='N' and Melvovex_TalbeTra_Type='销售' and Melvovex_TalbeTra_ObjectId='"+SqlText(Request.QueryString["id"])+"'";
			strSql += " order by Melvovex_TalbeTra_Time desc";
			
			DataSet ds=new DataSet();
			WebHelp.ADOHelper helper=new WebHelp.ADOHelper();
			ds=helper.ExecuteGet(strSql);
			helper.DisposeD();

			DataGridNote.PageSize=Convert.ToInt32(Session["PageSizeS"].ToString());
			DataGridNote.DataSource = ds.Tables[0].DefaultView;
			DataGridNote.DataBind();
		}

		/// <summary>
		/// Lists approved pre-sale orders not yet sent out (IsOut='N'), newest id first, optionally
		/// filtered with LIKE on the chosen column.
		/// </summary>
		private void BindDbGrid1(string TextBox1){

			string strSql="select * from Melvovex_TalbeTra_Sale where DeleteFlag='N'  and Checked='Y' and IsPre='Y' and IsOut='N'";

			if(TextBox1!=String.Empty && TextBox1!=null)
				strSql=strSql+" AND "+DropDownList1.SelectedValue+" like '%"+SqlText(TextBox1)+"%'";

			strSql += " order by Melvovex_TalbeTra_Id desc ";
    
			DataSet ds=new DataSet();
			WebHelp.ADOHelper helper=new WebHelp.ADOHelper();
			ds=helper.ExecuteGet(strSql);
			helper.DisposeD();
			DataGrid1.PageSize=Convert.ToInt32(Session["PageSizeS"].ToString());
			// Resets to the first page when the stored page starts past the last row; e.g. page 3
			// with size 10 starts at row 30, so 25 rows send it back to page 0. With no rows, 0 >=
			// 0 also gives page 0.
			if(DataGrid1.CurrentPageIndex*DataGrid1.PageSize>=ds.Tables[0].Rows.Count) DataGrid1.CurrentPageIndex=0;
			DataGrid1.DataSource = ds.Tables[0].DefaultView;
			DataGrid1. DataBind();

			// Shows the total row count of the query, not just the current page.
			Lgrid.Text = "共有" + ds.Tables[0].Rows.Count.ToString() + "条记录; 当前设置" + DataGrid1.PageSize.ToString() + "条记录/每页";
		}

		/// <summary>
		/// Lists sent-out sales whose undeleted detail lines all have Num equal to thisin; the NOT
		/// EXISTS excludes a sale if any line still differs.
		/// </summary>
		private void BindDbGrid3(string TextBox1){

			// The join gives one row per matching detail line, so distinct folds them back to one
			// row per sale.
			string strSql="SELECT  distinct b.Melvovex_TalbeTra_id,b.* FROM Melvovex_TalbeTra_Sale b INNER JOIN ";
			strSql+=" Melvovex_TalbeTra_SaleDetail d ON ";
			strSql+=" b.Melvovex_TalbeTra_Id = d.Melvovex_TalbeTra_FId";
			strSql+=" WHERE (b.DeleteFlag = 'N') AND (d.DeleteFlag = 'N') AND (b.IsOut = 'Y') AND ";
			strSql+=" (d.Melvovex_TalbeTra_Num - d.thisin = 0)";
			strSql+=" AND NOT EXISTS (SELECT 1 FROM Melvovex_TalbeTra_SaleDetail u WHERE u.Melvovex_TalbeTra_FId = b.Melvovex_TalbeTra_Id AND u.DeleteFlag = 'N' AND u.Melvovex_TalbeTra_Num - u.thisin <> 0)";

			if(TextBox1!=String.Empty && TextBox1!=null)
				strSql=strSql+" AND b."+DropDownList1.SelectedValue+" like '%"+SqlText(TextBox1)+"%'";

			strSql += " order by b.Melvovex_TalbeTra_Id desc ";
    
			DataSet ds=new DataSet();
			WebHelp.ADOHelper helper=new WebHelp.ADOHelper();
			ds=helper.ExecuteGet(strSql);
			helper.DisposeD();
			
			Datagrid3.PageSize=Convert.ToInt32(Session["PageSizeS"].ToString());
			if(Datagrid3.CurrentPageIndex*Datagrid3.PageSize>=ds.Tables[0].Rows.Count) Datagrid3.CurrentPageIndex=0;
			Datagrid3.DataSource = ds.Tables[0].DefaultView;
			Datagrid3. DataBind();

			Lgrid1.Text = "当前页有" + Datagrid3.Items.Count.ToString() + "条记录; 当前设置" + Datagrid3.PageSize.ToString() + "条记录/每页";
		}

		/// <summary>
		/// Lists sent-out sales with at least one undeleted detail line where Num differs from
		/// thisin, so a sale shows here or in Datagrid3 but not in both.
		/// </summary>
		private void BindDbGrid4(string TextBox1){

			string strSql="SELECT  distinct b.Melvovex_TalbeTra_id,b.* FROM Melvovex_TalbeTra_Sale b INNER JOIN ";
			strSql+=" Melvovex_TalbeTra_SaleDetail d ON ";
			strSql+=" b.Melvovex_TalbeTra_Id = d.Melvovex_TalbeTra_FId";
			strSql+=" WHERE (b.DeleteFlag = 'N') AND (d.DeleteFlag = 'N') AND (b.IsOut = 'Y') AND ";
			strSql+=" (d.Melvovex_TalbeTra_Num - d.thisin <> 0)";

			if(TextBox1!=String.Empty && TextBox1!=null)
				strSql=strSql+" AND b."+DropDownList1.SelectedValue+" like '%"+SqlText(TextBox1)+"%'";

			strSql += " order by b.Melvovex_TalbeTra_Id desc ";
    
			DataSet ds=new DataSet();
			WebHelp.ADOHelper helper=new WebHelp.ADOHelper();
			ds=helper.ExecuteGet(strSql);
			helper.DisposeD();
			
			Datagrid4.PageSize=Convert.ToInt32(Session["PageSizeS"].ToString());
			if(Datagrid4.CurrentPageIndex*Datagrid4.PageSize>=ds.Tables[0].Rows.Count) Datagrid4.CurrentPageIndex=0;
			Datagrid4.DataSource = ds.Tables[0].DefaultView;
			Datagrid4. DataBind();

			Lgrid2.Text = "当前页有" + Datagrid4.Items.Count.ToString() + "条记录; 当前设置" + Datagrid4.PageSize.ToString() + "条记录/每页";
		}

		/// <summary>
		/// Binds the undeleted detail lines of one sale in id order and puts the summed quantity
		/// and amount in the footer.
		/// </summary>
		private void BindDbGrid2(string id){

			string strSql="select * from Melvovex_TalbeTra_SaleDetail where Melvovex_TalbeTra_FId='"+SqlText(id)+"' and ";
			strSql+=" DeleteFlag='N' ";
			strSql+=" order by Melvovex_TalbeTra_Id ";

			DataSet ds=new DataSet();
			WebHelp.ADOHelper helper=new WebHelp.ADOHelper();
			ds=helper.ExecuteGet(strSql);
			
			int Melvovex_TalbeTra_Num = 0;
			decimal Amount = 0;
			int i;
			// Sums over all rows, not just the current page; e.g. lines with Num 2 and 3 and
			// Amount 10.5 and 4 give footers 5 and 14.5.
			for(i=0;i<ds.Tables[0].Rows.Count;i++)
			{
				Melvovex_TalbeTra_Num	+= Convert.ToInt32(ds.Tables[0].Rows[i]["Melvovex_TalbeTra_Num"]);
				Amount				+= Convert.ToDecimal(ds.Tables[0].Rows[i]["Melvovex_TalbeTra_Amount"]);
			}
			
			Datagrid2.Columns[0].FooterText	= "合计：";
			Datagrid2.Columns[3].FooterText	= Melvovex_TalbeTra_Num.ToString();
			Datagrid2.Columns[5].FooterText	= Amount.ToString();
			helper.DisposeD();
			// This grid uses the PageSizeB session value, while the three lists use PageSizeS.
			Datagrid2.PageSize = Convert.ToInt32(Session["PageSizeB"].ToString());
			Datagrid2.DataSource = ds.Tables[0].DefaultView;
			Datagrid2. DataBind();

			// Writes the same label as BindDbGrid1; since Page_Load calls this first, the total
			// count from BindDbGrid1 is what remains on the label.
			Lgrid.Text = "当前页有" + Datagrid2.Items.Count.ToString() + "条记录; 当前设置" + Datagrid2.PageSize.ToString() + "条记录/每页";
		}

		#region Web 窗体设计器生成的代码
		/// <summary>
		/// The event handlers are wired before base.OnInit so that Load and the click and paging
		/// events reach the methods below.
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
			this.Button1.Click += new System.EventHandler(this.Button1_Click);
			this.DataGrid1.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.DataGrid1_PageIndexChanged);
			this.Datagrid4.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.Datagrid4_PageIndexChanged);
			this.Datagrid3.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.Datagrid3_PageIndexChanged);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		/// <summary>
		/// Search: reruns all three list queries with the new text; each list keeps its page unless
		/// that page is now past the end.
		/// </summary>
		private void Button1_Click(object sender, System.EventArgs e)
		{
			BindDbGrid1(TextBox1.Text);
			BindDbGrid3(TextBox1.Text);
			BindDbGrid4(TextBox1.Text);
		}

		private void DataGrid1_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
			DataGrid1.CurrentPageIndex	= e.NewPageIndex;
			// Saves the new page in a cookie subkey so that Page_Load can restore it when the page
			// is next opened with an id.
			Response.Cookies["melvovex"]["ipage1"] = DataGrid1.CurrentPageIndex.ToString();
			BindDbGrid1(TextBox1.Text);
		}

		private void Datagrid3_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
			Datagrid3.CurrentPageIndex	= e.NewPageIndex;
			Response.Cookies["melvovex"]["ipage3"] = Datagrid3.CurrentPageIndex.ToString();
			BindDbGrid3(TextBox1.Text);
		}

		private void Datagrid4_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
			Datagrid4.CurrentPageIndex	= e.NewPageIndex;
			Response.Cookies["melvovex"]["ipage4"] = Datagrid4.CurrentPageIndex.ToString();
			BindDbGrid4(TextBox1.Text);
		}
	}
}
