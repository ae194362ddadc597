/*
 * Code-behind for a page that lists rows of Melvovex_TalbeTra_BargainEm in a paged DataGrid, with
 * keyword search, soft delete, export and pop-up add and edit windows. On first load Page_Load
 * binds the grid and fills the page drop-down. It then shows or enables controls by the level that
 * Employee.Employee.getint returns for the session's EmployeeCode. Search, refresh, paging and
 * delete each change grid state and rebind through BindDbGrid, while Button1_Click builds its own
 * date-limited query. Session RightCode, Department and Name are read with ToString, so they must
 * be set before these paths run.
 */
namespace VelsaTor.Human
{
    using System;
    using System.Data;
    using System.Web;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using WebHelp;
    using VelsaTor.Include;

    public class Embargain : System.Web.UI.Page
    {
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::System.Web.UI.WebControls.Label Msg;
        protected global::System.Web.UI.WebControls.TextBox Txtsearch;
        protected global::System.Web.UI.WebControls.Button Btsearch;
        protected global::System.Web.UI.WebControls.ImageButton ImBtAdd;
        protected global::System.Web.UI.WebControls.ImageButton BtnDelete;
        protected global::System.Web.UI.WebControls.ImageButton btPrint;
        protected global::System.Web.UI.WebControls.ImageButton btHelp;
        protected global::System.Web.UI.WebControls.ImageButton Btoutput;
        protected global::System.Web.UI.WebControls.ImageButton Btfresh;
        protected global::System.Web.UI.WebControls.Label thisid;
        protected global::System.Web.UI.WebControls.DataGrid DataGrid1;
        protected global::System.Web.UI.WebControls.Label Lgrid;
        protected global::System.Web.UI.WebControls.Button Btpage;
        protected global::System.Web.UI.WebControls.Label Label3;
        /// <summary>
        /// Filled with page numbers 1..PageCount by Tbpagelist and read by Btpage_Click to jump to
        /// a page.
        /// </summary>
        protected global::System.Web.UI.WebControls.DropDownList Tbpage;
        protected global::System.Web.UI.WebControls.Label Label2;
        protected global::System.Web.UI.WebControls.Button Button1;

        private void Page_Load(object sender, System.EventArgs e)
        {
            // Returning false from confirm when the user cancels stops the postback, so
            // BtnDelete_Click never runs.
            BtnDelete.Attributes["OnClick"] = "{return confirm('确定要将选择项放进回收站？');}";
            btPrint.Attributes["OnClick"] = "{return print();}";
            if (!IsPostBack)
            {
                DataGrid1.PageSize = Convert.ToInt32(Session["PageSizeB"]);

                // BindDbGrid must run before Tbpagelist, because DataGrid1.PageCount is only known
                // after DataBind.
                BindDbGrid();
                Tbpagelist();

                // Every permission-dependent control starts hidden or disabled, and the checks
                // below only turn controls on, so each level gets what the lower levels get plus
                // more.
                DataGrid1.Columns[0].Visible = false;
                DataGrid1.Columns[9].Visible = false;

                ImBtAdd.Visible = false;
                BtnDelete.Visible = false;
                btPrint.Visible = false;
                btHelp.Visible = false;
                Btoutput.Visible = false;
                Btfresh.Visible = false;
                Btsearch.Enabled = false;
                //检查权限
                int tag1;
                // Example: level 3 shows the checkbox column, add, print, help, export and refresh
                // and enables search; level 4 also shows column 9 and the delete button.
                tag1 = Employee.Employee.getint("b7", Convert.ToInt32(Session["EmployeeCode"]));
                // Below 1 an alert script is written and Response.End stops the page, so nothing
                // after this block runs.
                if (tag1 < 1)
                {
                    string str;
                    str = "<Script language=javascript>";
                    str += " alert('很抱歉，您没有访问这个页面的权限。');";
                    str += "</script>";
                    Response.Write(str);
                    Response.End();
                }
                if (tag1 == 1)
                {
                    Btsearch.Enabled = true;
                    btHelp.Visible = true;//摘要按钮
                }
                if (tag1 == 2)
                {
                    ImBtAdd.Visible = true;
                    Btsearch.Enabled = true;
                    btHelp.Visible = true;//摘要按钮
                }
                if (tag1 > 2)
                {
                    DataGrid1.Columns[0].Visible = true;
                    ImBtAdd.Visible = true;
                    btPrint.Visible = true;
                    btHelp.Visible = true;//摘要按钮
                    Btoutput.Visible = true;
                    Btfresh.Visible = true;
                    Btsearch.Enabled = true;
                }

                if (tag1 > 3)
                {
                    DataGrid1.Columns[9].Visible = true;
                    BtnDelete.Visible = true;
                }
                //================================================================================
                CheckBox ch;
                TextBox t1;

                // Only rows of the current page are in Items; a row whose TextBox1 AccessKey is
                // "Y" gets its ChkDelete box pre-checked.
                for (int i = 0; i < DataGrid1.Items.Count; i++)
                {
                    ch = (CheckBox)DataGrid1.Items[i].FindControl("ChkDelete");
                    t1 = (TextBox)DataGrid1.Items[i].FindControl("TextBox1");
                    if (t1.AccessKey == "Y") ch.Checked = true;
                }
            }
        }

        /// <summary>
        /// Builds the list query from session rights and the search box, binds the result, keeps
        /// the page index in range and writes the record count into Lgrid.
        /// </summary>
        private void BindDbGrid()
        {
            string strSQL;
            // Administrators see every row not flagged deleted; other users see only public rows
            // or rows of their own department.
            if (Stringhelp.IsIn(Session["RightCode"].ToString(), "系统管理员"))
            {
                strSQL = "select * from Melvovex_TalbeTra_BargainEm where DeleteFlag='N' ";
            }
            else
            {
                strSQL = "select * from Melvovex_TalbeTra_BargainEm where DeleteFlag='N' and (Melvovex_TalbeTra_IsPublic='Y' or Melvovex_TalbeTra_Department='" + Session["Department"].ToString().Replace("'", "''") + "' )";
            }
            // Doubling single quotes keeps the keyword inside the SQL string literal; the same
            // keyword is matched as a substring in five columns.
            string keyword = Txtsearch.Text.Replace("'", "''");
            if (Txtsearch.Text != "") strSQL += " and (  Melvovex_TalbeTra_Project like '%" + keyword + "%' or Melvovex_TalbeTra_B like '%" + keyword + "%' " + " or Melvovex_TalbeTra_A like '%" + keyword + "%' or Melvovex_TalbeTra_subscribe like '%" + keyword + "%' " + " or Melvovex_TalbeTra_info like '%" + keyword + "%'  ) ";

            // Descending Id puts the highest Id on the first page.
            strSQL += " order by Melvovex_TalbeTra_Id desc";
            DataSet DS = new DataSet();

            ADOHelper Db = new ADOHelper();
            DS = Db.ExecuteGet(strSQL);
            Db.DisposeD();
            DataGrid1.PageSize = Convert.ToInt32(Session["PageSizeB"].ToString());
            // Ceiling division: 23 rows at 10 per page gives (23 + 9) / 10 = 3 pages.
            int pageCount = (DS.Tables[0].Rows.Count + DataGrid1.PageSize - 1) / DataGrid1.PageSize;
            // After a search or delete shrinks the result, an index past the end is moved to the
            // last page, for example 5 becomes 2 with 3 pages; with 0 rows pageCount is 0 and the
            // index becomes 0.
            if (DataGrid1.CurrentPageIndex >= pageCount) DataGrid1.CurrentPageIndex = Math.Max(pageCount - 1, 0);
            DataGrid1.DataSource = DS.Tables[0].DefaultView;
            DataGrid1.DataBind();
            // The count is of all matching rows, not only the rows on the current page.
            Lgrid.Text = "共有" + DS.Tables[0].Rows.Count.ToString() + "条记录; 当前设置" + DataGrid1.PageSize.ToString() + "条记录/每页";

        }

        #region Web 窗体设计器生成的代码
        /// <summary>
        /// InitializeComponent runs before base.OnInit so the handlers, including Page_Load, are
        /// attached before the page raises its events.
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
        ///设计器支持所需的方法 - 不要使用代码编辑器修改
        ///此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.Btsearch.Click += new System.EventHandler(this.Btsearch_Click);
            this.ImBtAdd.Click += new System.Web.UI.ImageClickEventHandler(this.ImBtAdd_Click);
            this.BtnDelete.Click += new System.Web.UI.ImageClickEventHandler(this.BtnDelete_Click);
            this.btPrint.Click += new System.Web.UI.ImageClickEventHandler(this.btPrint_Click);
            this.btHelp.Click += new System.Web.UI.ImageClickEventHandler(this.btHelp_Click);
            this.Btoutput.Click += new System.Web.UI.ImageClickEventHandler(this.Btoutput_Click);
            this.Btfresh.Click += new System.Web.UI.ImageClickEventHandler(this.Btfresh_Click);
            this.DataGrid1.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.DataGrid1_PageIndexChanged);
            this.DataGrid1.SelectedIndexChanged += new System.EventHandler(this.DataGrid1_SelectedIndexChanged);
            this.Btpage.Click += new System.EventHandler(this.Btpage_Click);
            this.Button1.Click += new System.EventHandler(this.Button1_Click);
            this.Load += new System.EventHandler(this.Page_Load);

        }
        /// <summary>
        /// Cells[1] of the selected row holds the id passed to the edit page; the script is written
        /// into the response so the window opens when the page reloads.
        /// </summary>
        private void DataGrid1_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            string popUpScript;

            popUpScript = "<Script language=javascript>";
            popUpScript += " window.open('EmBargainEdit.aspx?mode=edit&id=" + DataGrid1.SelectedItem.Cells[1].Text + "','_blank','left=150,top=50,width=750,height=690,scrollbars=1,toolbar=1,resizable=1');";
            popUpScript += "</script>";
            Response.Write(popUpScript);
        }

        /// <summary>
        /// DataGrid only raises the new index, so it must be stored and the grid rebound for the
        /// page to change.
        /// </summary>
        private void DataGrid1_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
        {
            DataGrid1.CurrentPageIndex = e.NewPageIndex;
            BindDbGrid();
        }
        private void ImBtAdd_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {

            string popUpScript;

            popUpScript = "<Script language=javascript>";
            popUpScript += " window.open('EmBargainEdit.aspx?mode=add','_blank','left=150,top=50,width=750,height=690,toolbar=1,resizable=1,scrollbars=1');";
            popUpScript += "</script>";
            Response.Write(popUpScript);
        }

        /// <summary>
        /// Loops only over the current page's rows, reads the record id from the row TextBox1
        /// CssClass and soft-deletes each checked row; the rebind then drops them, since BindDbGrid
        /// only selects DeleteFlag='N'.
        /// </summary>
        private void BtnDelete_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            CheckBox ch;
            TextBox t;

            for (int i = 0; i < DataGrid1.Items.Count; i++)
            {
                ch = (CheckBox)DataGrid1.Items[i].FindControl("ChkDelete");
                t = (TextBox)DataGrid1.Items[i].FindControl("TextBox1");
                if (ch.Checked) DoDelete(Convert.ToInt32(t.CssClass), "Y");
            }

            BindDbGrid();
        }

        /// <summary>
        /// Sets DeleteFlag to YorN with one UPDATE and then writes a log entry with the session
        /// user name and department; the row itself stays in the table.
        /// </summary>
        private void DoDelete(int id, string YorN)
        {
            string strsql;
            ADOHelper Db;

            Db = new ADOHelper();
            strsql = "update Melvovex_TalbeTra_BargainEm set DeleteFlag='" + YorN.Replace("'", "''") + "' where Melvovex_TalbeTra_Id=" + id + "";
            Db.ExecuteUpdate(strsql);
            Db.DisposeD();
            //记录操作日志
            Include.LogDo(Session["Name"].ToString(), "删除", Session["Department"].ToString(), "删除人事合同" + id + "");
        }

        private void btPrint_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {

        }

        private void btHelp_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            string popUpScript;

            popUpScript = "<Script language=javascript>";
            popUpScript += " window.open('../help/help.aspx?id=20','_blank','left=200,top=100,width=700,height=400,toolbar=1,resizable=1,scrollbars=1,');";
            popUpScript += "</script>";
            Response.Write(popUpScript);

        }

        /// <summary>
        /// Copies the headers of columns 1 to 8 and the cell text of the current page's rows into a
        /// DataTable, stores it in Session["PrintInfo"] and redirects to the Word print page, which
        /// reads it from there.
        /// </summary>
        private void Btoutput_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            DataTable Dt = new DataTable();
            DataRow dr;
            //==============设计统计表头
            for (int i = 1; i < 9; i++)
            {
                // DataColumnCollection rejects a duplicate column name, so two columns with the
                // same header text would throw here.
                Dt.Columns.Add(new DataColumn(DataGrid1.Columns[i].HeaderText, typeof(System.String)));
            }
            //==============统计赋值
            for (int i = 0; i < DataGrid1.Items.Count; i++)
            {
                dr = Dt.NewRow();
                for (int j = 0; j < 8; j++)
                    dr[j] = DataGrid1.Items[i].Cells[j + 1].Text;
                Dt.Rows.Add(dr);
            }
            Session["PrintInfo"] = Dt;
            Response.Redirect("../include/PrintInfoWord.aspx");
        }

        private void Btfresh_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            BindDbGrid();
        }

        private void Btsearch_Click(object sender, System.EventArgs e)
        {
            // Resetting to the first page makes a new search start at its first page rather than
            // at the old index.
            DataGrid1.CurrentPageIndex = 0;
            BindDbGrid();
        }

        private void Btpage_Click(object sender, System.EventArgs e)
        {

            // The drop-down text is 1-based: "3" gives index 2; values above the last page go to
            // the last page, and values below 1 go to 0.
            int page = Convert.ToInt32(Tbpage.SelectedItem.Text) - 1;
            if (page >= DataGrid1.PageCount) page = DataGrid1.PageCount - 1;
            DataGrid1.CurrentPageIndex = page < 0 ? 0 : page;
            BindDbGrid();
        }
        private void Tbpagelist()
        {
            Tbpage.Items.Clear();

            for (int i = 1; i < DataGrid1.PageCount + 1; i++)
                Tbpage.Items.Add(i.ToString());

        }

        private void Button1_Click(object sender, System.EventArgs e)
        {

            string strSQL;
            if (Stringhelp.IsIn(Session["RightCode"].ToString(), "系统管理员"))
            {
                // DATEDIFF in days from add_x to today is at least -2, so only rows whose add_x is
                // no later than two days from today are listed.
                strSQL = "select * from Melvovex_TalbeTra_BargainEm where DeleteFlag='N' and DATEDIFF(d, add_x, GETDATE()) >= - 2 ";
            }
            else
            {
                strSQL = "select * from Melvovex_TalbeTra_BargainEm where DeleteFlag='N' and DATEDIFF(d, add_x, GETDATE()) >= - 2 and (Melvovex_TalbeTra_IsPublic='Y' or Melvovex_TalbeTra_Department='" + Session["Department"].ToString().Replace("'", "''") + "' )";
            }
            string keyword = Txtsearch.Text.Replace("'", "''");
            if (Txtsearch.Text != "") strSQL += " and (  Melvovex_TalbeTra_Project like '%" + keyword + "%' or Melvovex_TalbeTra_B like '%" + keyword + "%' " + " or Melvovex_TalbeTra_A like '%" + keyword + "%' or Melvovex_TalbeTra_subscribe like '%" + keyword + "%' " + " or Melvovex_TalbeTra_info like '%" + keyword + "%'  ) ";

            // Ascending add_x puts the earliest dates first, unlike the Id order of BindDbGrid.
            strSQL += "  order by add_x";
            DataSet DS = new DataSet();

            ADOHelper Db = new ADOHelper();
            DS = Db.ExecuteGet(strSQL);
            Db.DisposeD();
            DataGrid1.PageSize = Convert.ToInt32(Session["PageSizeB"].ToString());
            DataGrid1.DataSource = DS.Tables[0].DefaultView;
            DataGrid1.DataBind();
            Lgrid.Text = "共有" + DS.Tables[0].Rows.Count.ToString() + "条记录; 当前设置" + DataGrid1.PageSize.ToString() + "条记录/每页";
        }

        #endregion
    }
}
