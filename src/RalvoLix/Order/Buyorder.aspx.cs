/*
 * Lists purchase orders in three paging grids and, when the query string carries an id, that
 * order's detail lines with totals and its notes. Page_Load checks the employee's permission
 * levels on every request. On the first request it restores each grid's page index from the
 * "melvovex" cookie and binds every grid; after that, the search button and the grids' page
 * changes rebind them. Each BindDbGrid method builds its SQL from the search box, the column
 * chosen in DropDownList1 and an optional numeric Client query value, loads the rows through
 * ADOHelper and binds the whole result to its DataGrid. Page sizes come from the session values
 * PageSizeS and PageSizeB, which must hold integers before this page loads.
 */
namespace RalvoLix.Order
{
    using System;
    using System.Data;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using WebHelp;

    /// <summary>
    /// ASP.NET assigns the protected control fields below from the page markup controls with
    /// matching IDs.
    /// </summary>
    public class Buyorder : Page
    {
        protected Button BtAdd;
        protected Button Button1;
        protected DataGrid DataGrid1;
        /// <summary>
        /// Its SelectedValue is used as the column name in the text search filter, wrapped by
        /// QuoteColumn.
        /// </summary>
        protected System.Web.UI.WebControls.DropDownList DropDownList1;
        protected DataGrid Datagrid2;
        protected DataGrid Datagrid3;
        protected DataGrid Datagrid4;
        protected DataGrid DataGridNote;
        protected Label Label1;
        protected Label Label2;
        protected Label Label3;
        protected Label Label4;
        protected Label Label5;
        protected Label Lgrid;
        protected Label Lgrid1;
        protected Label Lgrid2;
        protected Label Lgrid4;
        /// <summary>
        /// Holds the search text; when it is empty, none of the three order grids applies a text
        /// filter.
        /// </summary>
        protected TextBox TextBox1;

        /// <summary>
        /// Binds orders that are checked and marked IsBuyPre but still have IsBuyOrder='N', with
        /// the newest id first.
        /// </summary>
        private void BindDbGrid1(string TextBox1)
        {
            string strSql = "select * from Melvovex_TalbeTra_BuyOrder where DeleteFlag='N' and Checked='Y' and IsBuyPre='Y' and IsBuyOrder='N' ";
            if ((TextBox1 != string.Empty) && (TextBox1 != null))
            {
                // Matches the search text anywhere in the chosen column; single quotes are doubled
                // so the text stays inside the SQL string literal.
                strSql = strSql + " AND " + QuoteColumn(this.DropDownList1.SelectedValue) + " like '%" + TextBox1.Replace("'", "''") + "%'";
            }
            string strID = base.Request.QueryString["Client"];
            if ((strID != string.Empty) && (strID != null))
            {
                // Only the converted integer reaches the SQL; a non-numeric Client value makes
                // Convert.ToInt32 throw FormatException.
                strSql = strSql + " AND Melvovex_TalbeTra_Clientid =" + Convert.ToInt32(strID).ToString() + "";
            }
            strSql = strSql + " order by Melvovex_TalbeTra_Id desc ";
            DataSet ds = new DataSet();
            ADOHelper ADOHelper = new ADOHelper();
            ds = ADOHelper.ExecuteGet(strSql);
            ADOHelper.DisposeD();
            // If the session entry is missing, calling ToString on it throws
            // NullReferenceException.
            this.DataGrid1.PageSize = Convert.ToInt32(Session["PageSizeS"].ToString());
            // A restored or earlier page index can point past the end of a smaller result, so this
            // pulls it back to the last page that exists. With 45 rows, PageSize 20 and index 3:
            // 60 >= 45, so the index becomes (45-1)/20 = 2. With no rows, (0-1)/20 is 0 under C#
            // integer division, and Max keeps the index at 0.
            if (this.DataGrid1.CurrentPageIndex * this.DataGrid1.PageSize >= ds.Tables[0].Rows.Count)
                this.DataGrid1.CurrentPageIndex = Math.Max(0, (ds.Tables[0].Rows.Count - 1) / this.DataGrid1.PageSize);
            this.DataGrid1.DataSource = ds.Tables[0].DefaultView;
            this.DataGrid1.DataBind();
            // Shows the row count of the whole result, not just the current page, together with
            // the page size.
            this.Lgrid.Text = "共有" + ds.Tables[0].Rows.Count.ToString() + "条记录; 当前设置" + this.DataGrid1.PageSize.ToString() + "条记录/每页";
        }

        /// <summary>
        /// Binds the detail lines of one order, identified by the query-string id, in id order and
        /// writes footer totals.
        /// </summary>
        private void BindDbGrid2(string id)
        {
            string strSql = "select * from Melvovex_TalbeTra_BuyOrderDetail where Melvovex_TalbeTra_FId='" + id.Replace("'", "''") + "' and  DeleteFlag='N' ";
            strSql = strSql + " order by Melvovex_TalbeTra_Id ";
            DataSet ds = new DataSet();
            ADOHelper ADOHelper = new ADOHelper();
            ds = ADOHelper.ExecuteGet(strSql);
            decimal Melvovex_TalbeTra_Num_SUM = 0M;
            decimal Melvovex_TalbeTra_Amount_SUM = 0M;
            decimal Melvovex_TalbeTra_PayAmount_SUM = 0M;
            // The totals cover every fetched row, not just the visible page, so the footer shows
            // sums for the whole order.
            for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
            {
                Melvovex_TalbeTra_Num_SUM += Convert.ToDecimal(ds.Tables[0].Rows[i]["Melvovex_TalbeTra_Num"]);
                Melvovex_TalbeTra_Amount_SUM += Convert.ToDecimal(ds.Tables[0].Rows[i]["Melvovex_TalbeTra_Amount"]);
                Melvovex_TalbeTra_PayAmount_SUM += Convert.ToDecimal(ds.Tables[0].Rows[i]["Melvovex_TalbeTra_PayAmount"]);
            }
            // Footer indexes 0, 3, 5 and 6 depend on the column order defined in the grid markup.
            this.Datagrid2.Columns[0].FooterText = "合计：";
            this.Datagrid2.Columns[3].FooterText = Melvovex_TalbeTra_Num_SUM.ToString();
            this.Datagrid2.Columns[5].FooterText = Melvovex_TalbeTra_Amount_SUM.ToString();
            this.Datagrid2.Columns[6].FooterText = Melvovex_TalbeTra_PayAmount_SUM.ToString();
            ADOHelper.DisposeD();
            // Uses PageSizeB instead of PageSizeS, and unlike the order grids it does not clamp
            // the page index.
            this.Datagrid2.PageSize = Convert.ToInt32(Session["PageSizeB"].ToString());
            this.Datagrid2.DataSource = ds.Tables[0].DefaultView;
            this.Datagrid2.DataBind();
            // Items.Count counts only the rows on the current page.
            this.Lgrid2.Text = "当前页有" + this.Datagrid2.Items.Count.ToString() + "条记录";
        }

        /// <summary>
        /// Binds buy orders that have at least one non-deleted detail whose Amount equals its
        /// PayAmount. The join yields one row per matching detail, and distinct collapses those
        /// rows to one per order.
        /// </summary>
        private void BindDbGrid3(string TextBox1)
        {
            string strSql = "SELECT distinct b.Melvovex_TalbeTra_id,b.* FROM Melvovex_TalbeTra_BuyOrder b INNER JOIN  Melvovex_TalbeTra_BuyOrderDetail d ON ";
            strSql = strSql + " b.Melvovex_TalbeTra_Id = d.Melvovex_TalbeTra_FId";
            strSql = strSql + " WHERE (b.DeleteFlag = 'N') AND (d.DeleteFlag = 'N') AND (b.IsBuyOrder = 'Y') AND  (d.Melvovex_TalbeTra_Amount - d.Melvovex_TalbeTra_PayAmount = 0)";
            if ((TextBox1 != string.Empty) && (TextBox1 != null))
            {
                strSql = strSql + " AND b." + QuoteColumn(this.DropDownList1.SelectedValue) + " like '%" + TextBox1.Replace("'", "''") + "%'";
            }
            string strID = base.Request.QueryString["Client"];
            if ((strID != string.Empty) && (strID != null))
            {
                strSql = strSql + " AND b.Melvovex_TalbeTra_Clientid =" + Convert.ToInt32(strID).ToString() + "";
            }
            strSql = strSql + " order by b.Melvovex_TalbeTra_Id desc ";
            DataSet ds = new DataSet();
            ADOHelper ADOHelper = new ADOHelper();
            ds = ADOHelper.ExecuteGet(strSql);
            ADOHelper.DisposeD();
            this.Datagrid3.PageSize = Convert.ToInt32(Session["PageSizeS"].ToString());
            if (this.Datagrid3.CurrentPageIndex * this.Datagrid3.PageSize >= ds.Tables[0].Rows.Count)
                this.Datagrid3.CurrentPageIndex = Math.Max(0, (ds.Tables[0].Rows.Count - 1) / this.Datagrid3.PageSize);
            this.Datagrid3.DataSource = ds.Tables[0].DefaultView;
            this.Datagrid3.DataBind();
            // Unlike Lgrid, this label reports the rows on the current page.
            this.Lgrid1.Text = "当前页有" + this.Datagrid3.Items.Count.ToString() + "条记录; 当前设置" + this.Datagrid3.PageSize.ToString() + "条记录/每页";
        }

        /// <summary>
        /// Binds buy orders that have at least one non-deleted detail whose Amount differs from its
        /// PayAmount. An order with both kinds of detail line matches here and also in BindDbGrid3.
        /// </summary>
        private void BindDbGrid4(string TextBox1)
        {
            string strSql = "SELECT  distinct b.Melvovex_TalbeTra_id,b.* FROM Melvovex_TalbeTra_BuyOrder b INNER JOIN  Melvovex_TalbeTra_BuyOrderDetail d ON ";
            strSql = strSql + " b.Melvovex_TalbeTra_Id = d.Melvovex_TalbeTra_FId";
            strSql = strSql + " WHERE (b.DeleteFlag = 'N') AND (d.DeleteFlag = 'N') AND (b.IsBuyOrder = 'Y') AND  (d.Melvovex_TalbeTra_Amount - d.Melvovex_TalbeTra_PayAmount <> 0) ";
            if ((TextBox1 != string.Empty) && (TextBox1 != null))
            {
                strSql = strSql + " AND b." + QuoteColumn(this.DropDownList1.SelectedValue) + " like '%" + TextBox1.Replace("'", "''") + "%'";
            }
            string strID = base.Request.QueryString["Client"];
            if ((strID != string.Empty) && (strID != null))
            {
                strSql = strSql + " AND b.Melvovex_TalbeTra_Clientid =" + Convert.ToInt32(strID).ToString() + "";
            }
            strSql = strSql + " order by b.Melvovex_TalbeTra_Id desc ";
            DataSet ds = new DataSet();
            ADOHelper ADOHelper = new ADOHelper();
            ds = ADOHelper.ExecuteGet(strSql);
            ADOHelper.DisposeD();
            this.Datagrid4.PageSize = Convert.ToInt32(Session["PageSizeS"].ToString());
            if (this.Datagrid4.CurrentPageIndex * this.Datagrid4.PageSize >= ds.Tables[0].Rows.Count)
                this.Datagrid4.CurrentPageIndex = Math.Max(0, (ds.Tables[0].Rows.Count - 1) / this.Datagrid4.PageSize);
            this.Datagrid4.DataSource = ds.Tables[0].DefaultView;
            this.Datagrid4.DataBind();
            this.Lgrid4.Text = "当前页有" + this.Datagrid4.Items.Count.ToString() + "条记录; 当前设置" + this.Datagrid4.PageSize.ToString() + "条记录/每页";
        }

        /// <summary>
        /// Binds notes of one fixed type whose object id is the query-string id, newest first.
        /// Page_Load calls this only when that id is present, because a null id would throw at
        /// Replace.
        /// </summary>
        private void BindDbGridNote()
        {
            string strSql = "select * from Melvovex_TalbeTra_Note where DeleteFlag='N' and Melvovex_TalbeTra_Type='采购' and Melvovex_TalbeTra_ObjectId='" + base.Request.QueryString["id"].Replace("'", "''") + "'";
            strSql = strSql + " order by Melvovex_TalbeTra_Time desc";
            DataSet ds = new DataSet();
            ADOHelper ADOHelper = new ADOHelper();
            ds = ADOHelper.ExecuteGet(strSql);
            ADOHelper.DisposeD();
            this.DataGridNote.PageSize = Convert.ToInt32(Session["PageSizeS"].ToString());
            this.DataGridNote.DataSource = ds.Tables[0].DefaultView;
            this.DataGridNote.DataBind();
        }

        /// <summary>
        /// Wraps an identifier in square brackets and doubles each closing bracket, so a]b becomes
        /// [a]]b] and stays a single bracketed name.
        /// </summary>
        private static string QuoteColumn(string name)
        {
            return "[" + name.Replace("]", "]]") + "]";
        }

        /// <summary>
        /// Starts a new search on the first page of each order grid, so a page index left over from
        /// the previous search does not carry over.
        /// </summary>
        private void Button1_Click(object sender, EventArgs e)
        {
            this.DataGrid1.CurrentPageIndex = 0;
            this.Datagrid3.CurrentPageIndex = 0;
            this.Datagrid4.CurrentPageIndex = 0;
            this.BindDbGrid1(this.TextBox1.Text);
            this.BindDbGrid3(this.TextBox1.Text);
            this.BindDbGrid4(this.TextBox1.Text);
        }

        private void DataGrid1_PageIndexChanged(object source, DataGridPageChangedEventArgs e)
        {
            this.DataGrid1.CurrentPageIndex = e.NewPageIndex;
            // Saves the new page in the "melvovex" cookie so Page_Load can restore it on a later
            // first request that has an id.
            base.Response.Cookies["melvovex"]["ipage1"] = this.DataGrid1.CurrentPageIndex.ToString();
            this.BindDbGrid1(this.TextBox1.Text);
        }

        private void Datagrid3_PageIndexChanged(object source, DataGridPageChangedEventArgs e)
        {
            this.Datagrid3.CurrentPageIndex = e.NewPageIndex;
            base.Response.Cookies["melvovex"]["ipage3"] = this.Datagrid3.CurrentPageIndex.ToString();
            this.BindDbGrid3(this.TextBox1.Text);
        }

        private void Datagrid4_PageIndexChanged(object source, DataGridPageChangedEventArgs e)
        {
            this.Datagrid4.CurrentPageIndex = e.NewPageIndex;
            base.Response.Cookies["melvovex"]["ipage4"] = this.Datagrid4.CurrentPageIndex.ToString();
            this.BindDbGrid4(this.TextBox1.Text);
        }

        /// <summary>
        /// Attaches the handlers in code: Button1, the page changes of the three order grids, and
        /// Load.
        /// </summary>
        private void InitializeComponent()
        {
            this.Button1.Click += new EventHandler(this.Button1_Click);
            this.DataGrid1.PageIndexChanged += new DataGridPageChangedEventHandler(this.DataGrid1_PageIndexChanged);
            this.Datagrid4.PageIndexChanged += new DataGridPageChangedEventHandler(this.Datagrid4_PageIndexChanged);
            this.Datagrid3.PageIndexChanged += new DataGridPageChangedEventHandler(this.Datagrid3_PageIndexChanged);
            base.Load += new EventHandler(this.Page_Load);
        }

        protected override void OnInit(EventArgs e)
        {
            // Wiring before base.OnInit registers Page_Load before the Load event is raised.
            this.InitializeComponent();
            base.OnInit(e);
        }

        private void Page_Load(object sender, EventArgs e)
        {
            // Column 1 of each order grid is hidden first and shown again only for a "g9" level of
            // 3 or more.
            this.DataGrid1.Columns[1].Visible = false;
            this.Datagrid3.Columns[1].Visible = false;
            this.Datagrid4.Columns[1].Visible = false;
            // A "g1" level below 1 writes an alert script and ends the response, so nothing below
            // runs.
            if (Employee.Employee.getint("g1", Convert.ToInt32(base.Session["EmployeeCode"])) < 1)
            {
                string Messstr = "<Script language=javascript>";
                Messstr = Messstr + " alert('很抱歉，您没有访问这个页面的权限。');";
                Messstr = Messstr + "</script>";
                base.Response.Write(Messstr);
                base.Response.End();
            }
            // A "g1" level of exactly 1 sees the grids without the search and add buttons; a level
            // of 2 or higher gets both buttons.
            if (Employee.Employee.getint("g1", Convert.ToInt32(base.Session["EmployeeCode"])) < 2)
            {
                this.Button1.Visible = false;
                this.BtAdd.Visible = false;
            }
            if (Employee.Employee.getint("g1", Convert.ToInt32(base.Session["EmployeeCode"])) >= 2)
            {
                this.Button1.Visible = true;
                this.BtAdd.Visible = true;
            }
            if (Employee.Employee.getint("g9", Convert.ToInt32(base.Session["EmployeeCode"])) >= 3)
            {
                this.DataGrid1.Columns[1].Visible = true;
                this.Datagrid3.Columns[1].Visible = true;
                this.Datagrid4.Columns[1].Visible = true;
            }
            if (!base.IsPostBack)
            {
                if (base.Request.QueryString["id"] != null)
                {
                    // Each cookie subkey is used only if present. A non-numeric value makes
                    // Convert.ToInt32 throw, and an index that is too large is clamped by the bind
                    // methods.
                    if ((base.Request.Cookies["melvovex"] != null) && (base.Request.Cookies["melvovex"]["ipage1"] != null))
                    {
                        this.DataGrid1.CurrentPageIndex = Convert.ToInt32(base.Request.Cookies["melvovex"]["ipage1"]);
                    }
                    if ((base.Request.Cookies["melvovex"] != null) && (base.Request.Cookies["melvovex"]["ipage3"] != null))
                    {
                        this.Datagrid3.CurrentPageIndex = Convert.ToInt32(base.Request.Cookies["melvovex"]["ipage3"]);
                    }
                    if ((base.Request.Cookies["melvovex"] != null) && (base.Request.Cookies["melvovex"]["ipage4"] != null))
                    {
                        this.Datagrid4.CurrentPageIndex = Convert.ToInt32(base.Request.Cookies["melvovex"]["ipage4"]);
                    }
                    this.BindDbGrid2(base.Request.QueryString["id"]);
                    this.BindDbGridNote();
                }
                else
                {
                    // Without an id, only the subkey "ipage" is set to "0"; the ipage1, ipage3 and
                    // ipage4 subkeys read above are left unchanged.
                    base.Response.Cookies["melvovex"]["ipage"] = "0";
                }
                // The order grids are bound on every first request, whether or not an id is
                // present.
                this.BindDbGrid1(this.TextBox1.Text);
                this.BindDbGrid3(this.TextBox1.Text);
                this.BindDbGrid4(this.TextBox1.Text);
            }
        }
    }
}
