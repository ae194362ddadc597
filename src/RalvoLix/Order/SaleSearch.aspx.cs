/*
 * Shows a sales search page whose mode comes from the caltype query value. The modes pre, sto and
 * pay each pick a permission code, a page title and a base query over the sale header and detail
 * tables, and any other value ends the response with an alert. Page_Load checks access and binds
 * the yesterday-to-today results once. Button1_Click rebinds from the text boxes, reading the mode
 * back from ViewState because the caltype field is not kept between requests. BindDatagrid2 builds
 * the SQL, puts the row count, quantity total and amount total in the grid footer, and binds.
 * Button2_Click copies the shown grid into Session and redirects to a print page.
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
    ///		SaleSearch 的摘要说明。
    /// </summary>
    public class SaleSearch : System.Web.UI.Page
    {
        protected System.Web.UI.WebControls.Label L1;
        protected System.Web.UI.WebControls.Label Label1;
        protected System.Web.UI.WebControls.TextBox T1;
        protected System.Web.UI.WebControls.Label Label2;
        protected System.Web.UI.WebControls.TextBox T2;
        protected System.Web.UI.WebControls.Label Label3;
        protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Client;
        protected System.Web.UI.WebControls.Label Label4;
        protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Employee;
        protected System.Web.UI.WebControls.Button Button1;
        protected System.Web.UI.WebControls.DataGrid Datagrid2;
        protected System.Web.UI.WebControls.Label Lgrid;
        protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Clientid;
        protected System.Web.UI.WebControls.Label Label5;
        protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Id;
        protected System.Web.UI.WebControls.Label Label6;
        protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Product;
        protected System.Web.UI.WebControls.Label Label7;
        protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Spec;
        /// <summary>
        /// Holds the mode only during the first request; every later step reads
        /// ViewState["caltype"] instead.
        /// </summary>
        protected string caltype;
        protected System.Web.UI.WebControls.Button Button2;

        private void Page_Load(object sender, System.EventArgs e)
        {
            //在此处放置用户代码以初始化页面
            Button1.Text = "试用版无法搜索";
            // Together with the text set on the line above, this runs before the postback check,
            // so Button1 is disabled on every request, postbacks included.
            Button1.Enabled = false;
            if (!this.IsPostBack)
            {
                // A request without caltype makes ToString throw a NullReferenceException here,
                // before any access check. The value is also copied into ViewState so that
                // BindDatagrid2 can still find the mode on postbacks.
                caltype = Request.QueryString["caltype"].ToString();
                this.ViewState["caltype"] = Request.QueryString["caltype"].ToString();
                if (caltype == "pre")
                {
                    //判断权限
                    if (Employee.Employee.getint("e3",Convert.ToInt32(Session["EmployeeCode"])) < 1)
                    {
                        // A permission level below 1 denies access: the alert script is written
                        // and Response.End stops the request, so the title and binding below never
                        // run.
                        string Err = "<Script language=javascript>";
                        Err += " alert('很抱歉，您没有访问这个页面的权限。');";
                        Err += "</script>";
                        Response.Write(Err);
                        Response.End();
                    }
                    L1.Text = "销售订单高级搜索";
                }
                if (caltype == "sto")
                {
                    //判断权限
                    if (Employee.Employee.getint("f11",Convert.ToInt32(Session["EmployeeCode"])) < 1)
                    {
                        string Err = "<Script language=javascript>";
                        Err += " alert('很抱歉，您没有访问这个页面的权限。');";
                        Err += "</script>";
                        Response.Write(Err);
                        Response.End();
                    }
                    L1.Text = "出货单高级搜索";
                }
                if (caltype == "pay")
                {
                    //判断权限
                    if (Employee.Employee.getint("g11",Convert.ToInt32(Session["EmployeeCode"])) < 1)
                    {
                        string Err = "<Script language=javascript>";
                        Err += " alert('很抱歉，您没有访问这个页面的权限。');";
                        Err += "</script>";
                        Response.Write(Err);
                        Response.End();
                    }
                    L1.Text = "销售收款单高级搜索";
                }
                // Any caltype other than the three modes, including an empty one, is refused the
                // same way, so on this path BindDatagrid2 only sees pre, sto or pay.
                if (caltype != "pre" && caltype != "sto" && caltype != "pay")
                {
                    string Err = "<Script language=javascript>";
                    Err += " alert('很抱歉，您没有访问这个页面的权限。');";
                    Err += "</script>";
                    Response.Write(Err);
                    Response.End();
                }

                // The default range is one day and both ends are inclusive. For example, run on
                // the 10th, T1 holds the 9th and T2 the 10th in the server's short date format,
                // and the SQL below passes that text to DATEDIFF.
                T1.Text = System.DateTime.Now.AddDays(-1).ToShortDateString();
                T2.Text = System.DateTime.Now.ToShortDateString();
                // The first bind uses the still-empty filter boxes, so only the date range and the
                // mode rules apply.
                BindDatagrid2(T1.Text, T2.Text, Melvovex_TalbeTra_Client.Text, Melvovex_TalbeTra_Employee.Text, Melvovex_TalbeTra_Id.Text, Melvovex_TalbeTra_Product.Text, Melvovex_TalbeTra_Spec.Text);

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
            this.Button2.Click += new System.EventHandler(this.Button2_Click);
            this.Load += new System.EventHandler(this.Page_Load);

        }
        #endregion

        private void Button1_Click(object sender, System.EventArgs e)
        {
            // Rebinds with whatever the boxes hold; an empty box adds no condition.
            BindDatagrid2(T1.Text, T2.Text, Melvovex_TalbeTra_Client.Text, Melvovex_TalbeTra_Employee.Text, Melvovex_TalbeTra_Id.Text, Melvovex_TalbeTra_Product.Text, Melvovex_TalbeTra_Spec.Text);
        }

        /// <summary>
        /// Builds one SQL string per mode, runs it through ADOHelper, and binds the first table to
        /// Datagrid2 with the count and totals in the footer. The parameters come positionally from
        /// the boxes: start date, end date, client, employee, then id, product and spec.
        /// </summary>
        private void BindDatagrid2(string TextBox1, string TextBox2, string TextBox3, string TextBox4, string Melvovex_TalbeTra_Id,string Melvovex_TalbeTra_Product,string Melvovex_TalbeTra_Spec)
        {
            string sqlstr;
            DataSet MyDS;
            ADOHelper myado;
            sqlstr = "";
            // The mode comes from ViewState, which Page_Load fills on first load; if it is absent,
            // ToString throws.
            if (this.ViewState["caltype"].ToString() == "pre")
            {
                // pre mode keeps non-deleted sale headers marked IsPre, joined to their
                // non-deleted detail rows, so each result row is one detail line.
                sqlstr = "select * from Melvovex_TalbeTra_Sale,Melvovex_TalbeTra_SaleDetail where Melvovex_TalbeTra_Sale.Melvovex_TalbeTra_Id=Melvovex_TalbeTra_SaleDetail.Melvovex_TalbeTra_FId and Melvovex_TalbeTra_Sale.DeleteFlag='N' and Melvovex_TalbeTra_SaleDetail.DeleteFlag='N' and Melvovex_TalbeTra_Sale.IsPre='Y'";
                // DATEDIFF(day, saleTime, start) <= 0 keeps sales on or after the start day; a
                // sale on the 10th with start on the 9th gives -1 and passes. Single quotes are
                // doubled so the text stays inside the SQL literal.
                if (TextBox1 != string.Empty && TextBox1 != null)
                    sqlstr = sqlstr + " AND DATEDIFF(day,Melvovex_TalbeTra_Sale.Melvovex_TalbeTra_Time,'" + TextBox1.Replace("'", "''") + "') <=0 ";
                // This is the mirror check: DATEDIFF(day, saleTime, end) >= 0 keeps sales on or
                // before the end day.
                if (TextBox2 != string.Empty && TextBox2 != null)
                    sqlstr = sqlstr + " AND DATEDIFF(day,Melvovex_TalbeTra_Sale.Melvovex_TalbeTra_Time,'" + TextBox2.Replace("'", "''") + "') >=0 ";
                // The remaining filters are exact matches; client, employee and id test the
                // header, while product and spec test the detail row.
                if (TextBox3 != string.Empty && TextBox3 != null)
                    sqlstr = sqlstr + " AND Melvovex_TalbeTra_Sale.Melvovex_TalbeTra_Client ='" + TextBox3.Replace("'", "''") + "' ";
                if (TextBox4 != string.Empty && TextBox4 != null)
                    sqlstr = sqlstr + " AND Melvovex_TalbeTra_Sale.Melvovex_TalbeTra_Employee ='" + TextBox4.Replace("'", "''") + "' ";
                if (Melvovex_TalbeTra_Id != string.Empty && Melvovex_TalbeTra_Id != null)
                    sqlstr = sqlstr + " AND Melvovex_TalbeTra_Sale.Melvovex_TalbeTra_Id ='" + Melvovex_TalbeTra_Id.Replace("'", "''") + "' ";
                if (Melvovex_TalbeTra_Product != string.Empty && Melvovex_TalbeTra_Product != null)
                    sqlstr = sqlstr + " AND Melvovex_TalbeTra_SaleDetail.Melvovex_TalbeTra_Product ='" + Melvovex_TalbeTra_Product.Replace("'", "''") + "' ";
                if (Melvovex_TalbeTra_Spec != string.Empty && Melvovex_TalbeTra_Spec != null)
                    sqlstr = sqlstr + " AND Melvovex_TalbeTra_SaleDetail.Melvovex_TalbeTra_Spec ='" + Melvovex_TalbeTra_Spec.Replace("'", "''") + "' ";

                //权限
                if (Employee.Employee.getint("e2",Convert.ToInt32(Session["EmployeeCode"])) > 3){ }
                else
                    sqlstr = sqlstr + " and Melvovex_TalbeTra_Sale.Melvovex_TalbeTra_Employee='" + Session["Name"].ToString().Replace("'", "''") + "'";
                // Unless the e2 level is above 3, the condition added just above limits the
                // results to sales whose employee equals Session Name. Column 1 is hidden in this
                // mode, though its footer still receives the record count below.
                Datagrid2.Columns[1].Visible = false;
            }

            else if (this.ViewState["caltype"].ToString() == "sto")
            {
                // sto mode keeps headers marked IsOut whose detail rows are marked IsInStorehouse;
                // unlike pre, the detail rows are not filtered on DeleteFlag.
                sqlstr = "select * from Melvovex_TalbeTra_Sale,Melvovex_TalbeTra_SaleDetail where Melvovex_TalbeTra_Sale.Melvovex_TalbeTra_Id=Melvovex_TalbeTra_SaleDetail.Melvovex_TalbeTra_FId and Melvovex_TalbeTra_Sale.DeleteFlag='N' and Melvovex_TalbeTra_Sale.IsOut='Y'  and Melvovex_TalbeTra_SaleDetail.IsInStorehouse='Y'";
                // The level is read before the filters and applied after them: an f11 level above
                // 3 shows every employee's rows, otherwise only those for Session Name. The braces
                // that follow form a plain block with no condition.
                bool seeAll = Employee.Employee.getint("f11",Convert.ToInt32(Session["EmployeeCode"])) > 3;
                {

                    if (TextBox1 != string.Empty && TextBox1 != null)
                        sqlstr = sqlstr + " AND DATEDIFF(day,Melvovex_TalbeTra_Sale.Melvovex_TalbeTra_Time,'" + TextBox1.Replace("'", "''") + "') <=0 ";
                    if (TextBox2 != string.Empty && TextBox2 != null)
                        sqlstr = sqlstr + " AND DATEDIFF(day,Melvovex_TalbeTra_Sale.Melvovex_TalbeTra_Time,'" + TextBox2.Replace("'", "''") + "') >=0 ";
                    if (TextBox3 != string.Empty && TextBox3 != null)
                        sqlstr = sqlstr + " AND Melvovex_TalbeTra_Sale.Melvovex_TalbeTra_Client ='" + TextBox3.Replace("'", "''") + "' ";
                    if (TextBox4 != string.Empty && TextBox4 != null)
                        sqlstr = sqlstr + " AND Melvovex_TalbeTra_Sale.Melvovex_TalbeTra_Employee ='" + TextBox4.Replace("'", "''") + "' ";
                    if (Melvovex_TalbeTra_Id != string.Empty && Melvovex_TalbeTra_Id != null)
                        sqlstr = sqlstr + " AND Melvovex_TalbeTra_Sale.Melvovex_TalbeTra_Id ='" + Melvovex_TalbeTra_Id.Replace("'", "''") + "' ";
                    if (Melvovex_TalbeTra_Product != string.Empty && Melvovex_TalbeTra_Product != null)
                        sqlstr = sqlstr + " AND Melvovex_TalbeTra_SaleDetail.Melvovex_TalbeTra_Product ='" + Melvovex_TalbeTra_Product.Replace("'", "''") + "' ";
                    if (Melvovex_TalbeTra_Spec != string.Empty && Melvovex_TalbeTra_Spec != null)
                        sqlstr = sqlstr + " AND Melvovex_TalbeTra_SaleDetail.Melvovex_TalbeTra_Spec ='" + Melvovex_TalbeTra_Spec.Replace("'", "''") + "' ";

                }
                // A missing Session Name throws on ToString here.
                if (!seeAll)
                    sqlstr = sqlstr + " and Melvovex_TalbeTra_Sale.Melvovex_TalbeTra_Employee='" + Session["Name"].ToString().Replace("'", "''") + "'";
            }

            else if (this.ViewState["caltype"].ToString() == "pay")
            {

                // pay mode keeps headers marked IsSale whose detail rows are marked IsPay, using
                // the same filters as the other modes.
                sqlstr = "select * from Melvovex_TalbeTra_Sale,Melvovex_TalbeTra_SaleDetail where Melvovex_TalbeTra_Sale.Melvovex_TalbeTra_Id=Melvovex_TalbeTra_SaleDetail.Melvovex_TalbeTra_FId and Melvovex_TalbeTra_Sale.DeleteFlag='N' and Melvovex_TalbeTra_Sale.IsSale='Y'  and Melvovex_TalbeTra_SaleDetail.IsPay='Y'";

                // The all-employees view here uses the g9 level, while Page_Load gated entry to
                // this mode with g11.
                bool seeAll = Employee.Employee.getint("g9",Convert.ToInt32(Session["EmployeeCode"])) > 3;
                {
                    if (TextBox1 != string.Empty && TextBox1 != null)
                        sqlstr = sqlstr + " AND DATEDIFF(day,Melvovex_TalbeTra_Sale.Melvovex_TalbeTra_Time,'" + TextBox1.Replace("'", "''") + "') <=0 ";
                    if (TextBox2 != string.Empty && TextBox2 != null)
                        sqlstr = sqlstr + " AND DATEDIFF(day,Melvovex_TalbeTra_Sale.Melvovex_TalbeTra_Time,'" + TextBox2.Replace("'", "''") + "') >=0 ";
                    if (TextBox3 != string.Empty && TextBox3 != null)
                        sqlstr = sqlstr + " AND Melvovex_TalbeTra_Sale.Melvovex_TalbeTra_Client ='" + TextBox3.Replace("'", "''") + "' ";
                    if (TextBox4 != string.Empty && TextBox4 != null)
                        sqlstr = sqlstr + " AND Melvovex_TalbeTra_Sale.Melvovex_TalbeTra_Employee ='" + TextBox4.Replace("'", "''") + "' ";
                    if (Melvovex_TalbeTra_Id != string.Empty && Melvovex_TalbeTra_Id != null)
                        sqlstr = sqlstr + " AND Melvovex_TalbeTra_Sale.Melvovex_TalbeTra_Id ='" + Melvovex_TalbeTra_Id.Replace("'", "''") + "' ";
                    if (Melvovex_TalbeTra_Product != string.Empty && Melvovex_TalbeTra_Product != null)
                        sqlstr = sqlstr + " AND Melvovex_TalbeTra_SaleDetail.Melvovex_TalbeTra_Product ='" + Melvovex_TalbeTra_Product.Replace("'", "''") + "' ";
                    if (Melvovex_TalbeTra_Spec != string.Empty && Melvovex_TalbeTra_Spec != null)
                        sqlstr = sqlstr + " AND Melvovex_TalbeTra_SaleDetail.Melvovex_TalbeTra_Spec ='" + Melvovex_TalbeTra_Spec.Replace("'", "''") + "' ";

                }
                if (!seeAll)
                    sqlstr = sqlstr + " and Melvovex_TalbeTra_Sale.Melvovex_TalbeTra_Employee='" + Session["Name"].ToString().Replace("'", "''") + "'";
                // Column 0 is hidden in pay mode.
                Datagrid2.Columns[0].Visible = false;
            }
            else
            {
                // This fallback has no filters and no employee restriction; it is reached only
                // when ViewState holds a value other than the three modes.
                sqlstr = "select * from Melvovex_TalbeTra_Sale,Melvovex_TalbeTra_SaleDetail where Melvovex_TalbeTra_Sale.Melvovex_TalbeTra_Id=Melvovex_TalbeTra_SaleDetail.Melvovex_TalbeTra_FId and Melvovex_TalbeTra_Sale.DeleteFlag='N' ";
            }

            // Newest sale id first. The ordering is appended after every branch so that it follows
            // all WHERE conditions.
            sqlstr += " order by Melvovex_TalbeTra_Sale.Melvovex_TalbeTra_Id desc ";

            MyDS = new DataSet();
            myado = new ADOHelper();
            // The DataSet created just above is replaced by the one ExecuteGet returns.
            MyDS = myado.ExecuteGet(sqlstr);

            int sum = 0;
            decimal sum1 = 0;

            // Totals every returned detail row. A NULL Num or Amount makes Convert throw an
            // InvalidCastException. For example, rows with Num 2 and 3 and Amount 10.5 and 4 give
            // footers of 5 and 14.5.
            for (int i = 0; i < MyDS.Tables[0].Rows.Count; i++)
            {
                sum += Convert.ToInt32(MyDS.Tables[0].Rows[i]["Melvovex_TalbeTra_Num"]);
                sum1 += Convert.ToDecimal (MyDS.Tables[0].Rows[i]["Melvovex_TalbeTra_Amount"]);
            }
            // Writing footers to columns 1, 6 and 8 assumes the grid defines at least nine
            // columns.
            Datagrid2.Columns[1].FooterText = "共" + MyDS.Tables[0].Rows.Count.ToString() + "条记录";
            Datagrid2.Columns[6].FooterText = sum.ToString();
            Datagrid2.Columns[8].FooterText = sum1.ToString();

            myado.DisposeD();
            Datagrid2.DataSource = MyDS.Tables[0].DefaultView;
            Datagrid2.DataBind();
        }

        /// <summary>
        /// Copies what Datagrid2 shows into a string DataTable: the first 11 column headers become
        /// the column names, and each item's first 11 cell texts become a row. The grid needs at
        /// least 11 columns, and two equal header texts make Columns.Add throw a
        /// DuplicateNameException.
        /// </summary>
        private void Button2_Click(object sender, System.EventArgs e)
        {
            DataTable myDwt = new DataTable();
            DataRow myDr;
            for (int i = 0; i < 11; i++)
            {
                myDwt.Columns.Add(new DataColumn(Datagrid2.Columns[i].HeaderText, typeof(string)));
            }

            for (int j = 0; j < Datagrid2.Items.Count; j++)
            {
                myDr = myDwt.NewRow();
                for (int i = 0; i < 11; i++)
                {
                    // Only the cell's Text is taken, so a cell whose content sits in child
                    // controls contributes an empty string.
                    myDr[i] = Datagrid2.Items[j].Cells[i].Text;
                }
                myDwt.Rows.Add(myDr);

            }

            // The table reaches the page redirected to next through Session under the key
            // PrintInfo.
            Session["PrintInfo"] = myDwt;

            // Redirect ends the current response, so nothing after it runs.
            Response.Redirect("../include/PrintInfoWord.aspx");
        }
    }
}
