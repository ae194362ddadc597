/*
 * Lists non-deleted sale headers marked IsSale, joined to their non-deleted detail rows. Results
 * can be filtered by a like match on a header column chosen in DropDownList1, and are paged in
 * DataGrid1 with the page size taken from Session. Page_Load checks access on every request and
 * binds once; the search button and the pager rebind from TextBox1. Button2_Click copies the
 * visible page of the grid into Session for a print page.
 */
namespace RalvoLix.Order
{
    using System;
    using System.Data;
    using System.Web;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.HtmlControls;
    using WebHelp;

    /// <summary>
    ///		SearchGet 的摘要说明。
    /// </summary>
    public class SearchGet : System.Web.UI.Page
    {
        protected System.Web.UI.WebControls.Label Label1;
        protected System.Web.UI.WebControls.Label Label2;
        protected System.Web.UI.WebControls.TextBox TextBox1;
        protected System.Web.UI.WebControls.DropDownList DropDownList1;
        protected System.Web.UI.WebControls.Button Button1;
        protected System.Web.UI.WebControls.DataGrid DataGrid1;
        protected System.Web.UI.WebControls.Button Button2;
        protected System.Web.UI.WebControls.Label Lgrid;

        private void Page_Load(object sender, System.EventArgs e)
        {
            //在此处放置用户代码以初始化页面
            //判断权限
            if (Employee.Employee.getint("g16", Convert.ToInt32(Session["EmployeeCode"])) < 1)
            {
                // A g16 level below 1 writes an alert and ends the response. The check also runs
                // on postbacks, so paging and export are gated too.
                string Err = "<Script language=javascript>";
                Err += " alert('很抱歉，您没有访问这个页面的权限。');";
                Err += "</script>";
                Response.Write(Err);
                Response.End();
            }
            if (!this.IsPostBack)
            {
                // The first load binds with TextBox1 empty, so no like filter is applied.
                BindDbGrid1(TextBox1.Text);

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
            this.DataGrid1.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.DataGrid1_PageIndexChanged);
            this.Button2.Click += new System.EventHandler(this.Button2_Click);
            this.Load += new System.EventHandler(this.Page_Load);

        }
        #endregion
        private void Button1_Click(object sender, System.EventArgs e)
        {
            // A new search starts at page 0, because a page index beyond the new result's page
            // count would make DataBind throw.
            DataGrid1.CurrentPageIndex = 0;
            BindDbGrid1(TextBox1.Text);
            return;
        }

        private void DataGrid1_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
        {
            // Paging rebinds the whole result, and DataGrid then shows the slice for NewPageIndex.
            DataGrid1.CurrentPageIndex = e.NewPageIndex;
            BindDbGrid1(TextBox1.Text);
        }

        private void BindDbGrid1(string TextBox1)
        {
            string sqlstr = "select * from Melvovex_TalbeTra_Sale,Melvovex_TalbeTra_SaleDetail where Melvovex_TalbeTra_Sale.Melvovex_TalbeTra_Id=Melvovex_TalbeTra_SaleDetail.Melvovex_TalbeTra_FId and  Melvovex_TalbeTra_Sale.DeleteFlag='N' and  Melvovex_TalbeTra_SaleDetail.DeleteFlag='N' and Melvovex_TalbeTra_Sale.IsSale='Y' ";
            // The chosen column name goes in brackets with any ] doubled, and the text goes in
            // quotes with any ' doubled, matched anywhere in the value. For example, column Client
            // with text a'b gives [Client] like '%a''b%'.
            if (TextBox1 != string.Empty && TextBox1 != null)
                sqlstr = sqlstr + " AND Melvovex_TalbeTra_Sale.[" + DropDownList1.SelectedValue.Replace("]", "]]") + "] like '%" + TextBox1.Replace("'", "''") + "%'";
            // Orders by a column named id with no table prefix.
            sqlstr = sqlstr + " order by id desc ";
            DataSet MyDS = new DataSet();
            ADOHelper myado = new ADOHelper();
            MyDS = myado.ExecuteGet(sqlstr);

            int sum = 0;
            decimal sum1 = 0;
            decimal sum2 = 0;
            decimal sum3 = 0;

            // Sums Num, Amount, PayAmount and UnAmount over all rows, not just the shown page; a
            // NULL in any of them makes Convert throw.
            for (int i = 0; i < MyDS.Tables[0].Rows.Count; i++)
            {
                sum += Convert.ToInt32(MyDS.Tables[0].Rows[i]["Melvovex_TalbeTra_Num"]);
                sum1 += Convert.ToDecimal(MyDS.Tables[0].Rows[i]["Melvovex_TalbeTra_Amount"]);
                sum2 += Convert.ToDecimal(MyDS.Tables[0].Rows[i]["Melvovex_TalbeTra_PayAmount"]);
                sum3 += Convert.ToDecimal(MyDS.Tables[0].Rows[i]["Melvovex_TalbeTra_UnAmount"]);
            }
            DataGrid1.Columns[1].FooterText = "合计：";
            DataGrid1.Columns[5].FooterText = sum.ToString();
            DataGrid1.Columns[7].FooterText = sum1.ToString();
            DataGrid1.Columns[8].FooterText = sum2.ToString();
            DataGrid1.Columns[9].FooterText = sum3.ToString();
            myado.DisposeD();
            // Session PageSizeB must hold a number, and a missing value throws on ToString. The
            // size is set before DataBind so that the page slice uses it.
            DataGrid1.PageSize = Convert.ToInt32 (Session["PageSizeB"].ToString ());
            DataGrid1.DataSource = MyDS.Tables[0].DefaultView;
            DataGrid1.DataBind();
            // Lgrid reports the full row count, not the count on the current page, together with
            // the page size.
            Lgrid.Text = "共有" + MyDS.Tables[0].Rows.Count.ToString() + "条记录; 当前设置" + DataGrid1.PageSize.ToString  () + "条记录/每页";
        }

        /// <summary>
        /// Exports only the current page, since DataGrid1.Items holds just the rows shown. The
        /// first 11 columns are copied; the grid needs that many, and their header texts must
        /// differ.
        /// </summary>
        private void Button2_Click(object sender, System.EventArgs e)
        {
            DataTable myDwt = new DataTable();
            DataRow myDr;
            for (int i = 0; i < 11; i++)
            {
                myDwt.Columns.Add(new DataColumn(DataGrid1.Columns[i].HeaderText, typeof(string)));
            }

            for (int j = 0; j < DataGrid1.Items.Count; j++)
            {
                myDr = myDwt.NewRow();
                for (int i = 0; i < 11; i++)
                {
                    myDr[i] = DataGrid1.Items[j].Cells[i].Text;
                }
                myDwt.Rows.Add(myDr);

            }

            Session["PrintInfo"] = myDwt;

            Response.Redirect("../include/PrintInfoWord.aspx");
        }
    }
}
