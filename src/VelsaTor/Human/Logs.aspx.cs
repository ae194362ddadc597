/*
 * Lists work logs in a paged grid with search, soft delete, export and links to the add, edit and
 * calendar pages, gated by a permission level. On the first request Page_Load binds the grid,
 * builds the page-number list, then shows or enables controls by the level
 * Employee.Employee.getint returns for "b5" and the session's employee code. BindDbGrid alone
 * builds the query, clamps the page index and rebinds, and search, paging, refresh and delete all
 * end by calling it. Deleting only sets DeleteFlag to 'Y', and every query here keeps only rows
 * flagged 'N'. Session supplies the rights code, department, name and page size.
 */
using System;
using System.Data;

namespace VelsaTor.Human
{
  public class Logs : System.Web.UI.Page
  {
    //声明
    protected System.Web.UI.WebControls.Label Label1;
    protected System.Web.UI.WebControls.Label Msg;
    protected System.Web.UI.WebControls.TextBox Txtsearch;
    protected System.Web.UI.WebControls.Button Btsearch;
    protected System.Web.UI.WebControls.ImageButton ImBtAdd;
    protected System.Web.UI.WebControls.ImageButton BtnDelete;
    protected System.Web.UI.WebControls.ImageButton btPrint;
    protected System.Web.UI.WebControls.ImageButton btHelp;
    protected System.Web.UI.WebControls.ImageButton Btoutput;
    protected System.Web.UI.WebControls.ImageButton Btfresh;
    protected System.Web.UI.WebControls.Label thisid;

    protected System.Web.UI.WebControls.Label Lgrid;
    protected System.Web.UI.WebControls.Button Button3;
    protected System.Web.UI.WebControls.Button Btpage;
    protected System.Web.UI.WebControls.Label Label3;
    protected System.Web.UI.WebControls.DropDownList Tbpage;
    protected System.Web.UI.WebControls.Label Label2;
    protected System.Web.UI.WebControls.DataGrid DataGrid1;


    //加载
    private void Page_Load(object sender, System.EventArgs e)
    {
      // 在此处放置用户代码以初始化页面		
      BtnDelete.Attributes["OnClick"] = "{return confirm('确定要将选择项放进回收站？');}";
      // The print button returns the result of the browser's print(), and the delete button set
      // just above asks for confirmation first. Both attributes are set on every request, not only
      // the first.
      btPrint.Attributes["OnClick"] = "{return print();}";
      if (!IsPostBack)
      {
        //分页显示
        DataGrid1.PageSize = Convert.ToInt32(Session["PageSizeB"]);
        // Binding must come before Tbpagelist, because the page list reads DataGrid1.PageCount,
        // which the bind sets.
        BindDbGrid();
        Tbpagelist();

        // Columns 0 and 8 start hidden along with every action button below, and the level checks
        // then reveal them.
        DataGrid1.Columns[0].Visible = false;
        DataGrid1.Columns[8].Visible = false;

        ImBtAdd.Visible = false;
        BtnDelete.Visible = false;
        btPrint.Visible = false;
        btHelp.Visible = false;
        Btoutput.Visible = false;
        Btfresh.Visible = false;
        Btsearch.Enabled = false;
        // Below level 1 an alert script is written and Response.End stops the request, so nothing
        // below runs. Level 1 gets search and help, and level 2 also gets adding. Above 2 the
        // first column, print, export and refresh appear, and above 3 column 8 and delete. Level 2
        // gets no print or export.
        if (Employee.Employee.getint("b5", Convert.ToInt32(Session["EmployeeCode"])) < 1)
        {
          //管理权限的设定
          string Str = "<Script language=javascript>";
          Str = Str + " alert('很抱歉，您没有访问这个页面的权限。');";
          Str = Str + "</script>";
          Response.Write(Str);
          Response.End();
        }
        if (Employee.Employee.getint("b5", Convert.ToInt32(Session["EmployeeCode"])) == 1)
        {
          Btsearch.Enabled = true;
          btHelp.Visible = true;
        }
        if (Employee.Employee.getint("b5", Convert.ToInt32(Session["EmployeeCode"])) == 2)
        {
          ImBtAdd.Visible = true;
          Btsearch.Enabled = true;
          btHelp.Visible = true;
        }
        if (Employee.Employee.getint("b5", Convert.ToInt32(Session["EmployeeCode"])) > 2)
        {
          DataGrid1.Columns[0].Visible = true;
          ImBtAdd.Visible = true;
          btPrint.Visible = true;
          btHelp.Visible = true;
          Btoutput.Visible = true;
          Btfresh.Visible = true;
          Btsearch.Enabled = true;
        }
        if (Employee.Employee.getint("b5", Convert.ToInt32(Session["EmployeeCode"])) > 3)
        {
          DataGrid1.Columns[8].Visible = true;
          BtnDelete.Visible = true;
        }
        // Pre-ticks the delete box of each row whose TextBox1 carries "Y" in its AccessKey. The
        // rows exist only because the grid was bound above.
        for (int i = 0; i < DataGrid1.Items.Count; i++)
        {
          System.Web.UI.WebControls.CheckBox CheckBox1 = (System.Web.UI.WebControls.CheckBox)DataGrid1.Items[i].FindControl("ChkDelete");
          System.Web.UI.WebControls.TextBox TextBox1 = (System.Web.UI.WebControls.TextBox)DataGrid1.Items[i].FindControl("TextBox1");
          if (TextBox1.AccessKey == "Y") CheckBox1.Checked = true;
        }

      }
    }

    private void BindDbGrid()
    {
      string sql;
      // Same visibility rule as the calendar page: administrators see all undeleted logs, and
      // others see only public ones or those of their department.
      if (WebHelp.Stringhelp.IsIn(Session["RightCode"].ToString(), "系统管理员"))
        sql = "select * from Melvovex_TalbeTra_Worklogs where DeleteFlag='N' ";
      else
        sql = "select * from Melvovex_TalbeTra_Worklogs where DeleteFlag='N' and (Melvovex_TalbeTra_IsPublic='Y' or Melvovex_TalbeTra_Department='" + Session["Department"].ToString().Replace("'", "''") + "' )";


      // A non-empty search text is matched as a substring against seven columns, with single
      // quotes doubled so the key stays inside its SQL literal.
      if (Txtsearch.Text != "")
      {
        string key = Txtsearch.Text.Replace("'", "''");
        sql = sql + " and (  Melvovex_TalbeTra_Name like '%" + key + "%' or Melvovex_TalbeTra_CoName like '%" + key + "%' ";
        sql = sql + " or Melvovex_TalbeTra_Department like '%" + key + "%' or Melvovex_TalbeTra_Time like '%" + key + "%' ";
        sql = sql + " or Melvovex_TalbeTra_Result like '%" + key + "%' or Melvovex_TalbeTra_Way like '%" + key + "%' ";
        sql = sql + " or Melvovex_TalbeTra_info like '%" + key + "%'  ) ";
      }
      // Rows come highest id first.
      sql = sql + " order by Melvovex_TalbeTra_Id desc";
      DataSet myDataSet = new DataSet();

      WebHelp.ADOHelper myh = new WebHelp.ADOHelper();
      myDataSet = myh.ExecuteGet(sql);
      myh.DisposeD();

      DataGrid1.PageSize = Convert.ToInt32(Session["PageSizeB"].ToString());
      // Ceiling division: 25 rows at 10 per page give (25+9)/10 = 3 pages. If rows dropped since
      // the index was set, index 4 with 3 pages moves to 2. With no rows pageCount is 0 and the
      // index becomes 0, which keeps it in the range the DataGrid accepts.
      int pageCount = (myDataSet.Tables[0].Rows.Count + DataGrid1.PageSize - 1) / DataGrid1.PageSize;
      if (DataGrid1.CurrentPageIndex >= pageCount) DataGrid1.CurrentPageIndex = Math.Max(pageCount - 1, 0);
      DataGrid1.DataSource = myDataSet.Tables[0].DefaultView;
      DataGrid1.DataBind();


      // Shows the total row count before paging, together with the page size.
      Lgrid.Text = "共有" + myDataSet.Tables[0].Rows.Count + "条记录; 当前设置" + DataGrid1.PageSize + "条记录/每页";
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
      this.Btsearch.Click += new System.EventHandler(this.Btsearch_Click);
      this.Button3.Click += new System.EventHandler(this.Button3_Click);
      this.ImBtAdd.Click += new System.Web.UI.ImageClickEventHandler(this.ImBtAdd_Click);
      this.BtnDelete.Click += new System.Web.UI.ImageClickEventHandler(this.BtnDelete_Click);
      this.btPrint.Click += new System.Web.UI.ImageClickEventHandler(this.btPrint_Click);
      this.btHelp.Click += new System.Web.UI.ImageClickEventHandler(this.btHelp_Click);
      this.Btoutput.Click += new System.Web.UI.ImageClickEventHandler(this.Btoutput_Click);
      this.Btfresh.Click += new System.Web.UI.ImageClickEventHandler(this.Btfresh_Click);
      this.DataGrid1.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.DataGrid1_PageIndexChanged);
      this.DataGrid1.SelectedIndexChanged += new System.EventHandler(this.DataGrid1_SelectedIndexChanged);
      this.Btpage.Click += new System.EventHandler(this.Btpage_Click);
      this.Load += new System.EventHandler(this.Page_Load);

    }
    #endregion

    //过程*********************************************
    private void DataGrid1_SelectedIndexChanged(object sender, System.EventArgs e)
    {
      string Str = "<Script language=javascript>";
      // Cell 1 of the selected row holds the log id for the edit page, which opens in a new window
      // through script written into the response.
      Str = Str + " window.open('LogsEdit.aspx?mode=edit&id=" + DataGrid1.SelectedItem.Cells[1].Text + "','_blank','left=150,top=50,width=750,height=690,scrollbars=1,toolbar=1,resizable=1');";
      Str = Str + "</script>";

      Response.Write(Str);
    }

    #region 分页设计**************

    //换页
    private void DataGrid1_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
    {
      // The data source is not kept across postbacks, so the new page index only takes effect
      // after a rebind.
      DataGrid1.CurrentPageIndex = e.NewPageIndex;
      BindDbGrid();
    }

    #endregion

    //添加
    private void ImBtAdd_Click(object sender, System.Web.UI.ImageClickEventArgs e)
    {
      string Str = "<Script language=javascript>";
      // Opens the edit page in add mode in a new window.
      Str = Str + " window.open('LogsEdit.aspx?mode=add','_blank','left=150,top=50,width=750,height=690,toolbar=1,resizable=1,scrollbars=1');";
      Str = Str + "</script>";
      Response.Write(Str);
    }

    private void BtnDelete_Click(object sender, System.Web.UI.ImageClickEventArgs e)
    {
      // Walks only the rows of the current page. Each checked row's id is read from TextBox1's
      // CssClass and flagged deleted, followed by one rebind at the end.
      for (int i = 0; i < DataGrid1.Items.Count; i++)
      {
        System.Web.UI.WebControls.CheckBox CheckBox1 = (System.Web.UI.WebControls.CheckBox)DataGrid1.Items[i].FindControl("ChkDelete");
        System.Web.UI.WebControls.TextBox TextBox1 = (System.Web.UI.WebControls.TextBox)DataGrid1.Items[i].FindControl("TextBox1");
        if (CheckBox1.Checked) DoDelete(Convert.ToInt32(TextBox1.CssClass), "Y");
      }
      BindDbGrid();
    }

    private void DoDelete(int id, string YorN)
    {
      WebHelp.ADOHelper myh = new WebHelp.ADOHelper();
      // YorN is written into DeleteFlag, and "Y" hides the row from every query here, since they
      // all filter on 'N'. Each call also records the deletion with the session user's name and
      // department.
      string sql = "update Melvovex_TalbeTra_Worklogs set DeleteFlag='" + YorN + "' where Melvovex_TalbeTra_Id=" + id + "";
      myh.ExecuteUpdate(sql);
      myh.DisposeD();
      Include.Include.LogDo(Session["Name"].ToString(), "删除", Session["Department"].ToString(), "删除工作日志" + id);

    }
    private void btPrint_Click(object sender, System.Web.UI.ImageClickEventArgs e)
    {

    }

    private void btHelp_Click(object sender, System.Web.UI.ImageClickEventArgs e)
    {
      string Str = "<Script language=javascript>";
      Str = Str + " window.open('../help/help.aspx?id=18','_blank','left=200,top=100,width=700,height=400,toolbar=1,resizable=1,scrollbars=1,');";
      Str = Str + "</script>";

      Response.Write(Str);
    }

    //输出word
    private void Btoutput_Click(object sender, System.Web.UI.ImageClickEventArgs e)
    {
      DataTable myData = new DataTable();
      // Copies the header and cell text of grid columns 1 to 6 as strings, for the rows on the
      // current page only. The table reaches the Word output page through Session["PrintInfo"].
      for (int i = 1; i < 7; i++) myData.Columns.Add(new DataColumn(DataGrid1.Columns[i].HeaderText, typeof(string)));
      for (int i = 0; i < DataGrid1.Items.Count; i++)
      {
        DataRow myRow = myData.NewRow();
        for (int j = 0; j < 6; j++) myRow[j] = DataGrid1.Items[i].Cells[j + 1].Text;
        myData.Rows.Add(myRow);
      }
      Session["PrintInfo"] = myData;
      Response.Redirect("../include/PrintInfoWord.aspx");
    }

    //刷新
    private void Btfresh_Click(object sender, System.Web.UI.ImageClickEventArgs e)
    {
      // Refresh rebinds with the current search text and page index.
      BindDbGrid();
    }
    //*********************************************************************
    // 过滤

    private void Btsearch_Click(object sender, System.EventArgs e)
    {
      // Returns to the first page so a narrower result set is shown from its beginning.
      DataGrid1.CurrentPageIndex = 0;
      BindDbGrid();
    }

    private void Button3_Click(object sender, System.EventArgs e)
    {
      Response.Redirect("LogsCal.aspx");
    }

    private void Btpage_Click(object sender, System.EventArgs e)
    {
      // The list shows 1-based numbers, so choosing 3 selects index 2.
      DataGrid1.CurrentPageIndex = Convert.ToInt32(Tbpage.SelectedItem.Text) - 1;
      BindDbGrid();
    }

    private void Tbpagelist()
    {
      Tbpage.Items.Clear();
      // Fills 1 to PageCount from the most recent bind. It is called only on the first request.
      for (int i = 1; i < DataGrid1.PageCount + 1; i++) Tbpage.Items.Add(i.ToString());
    }

  }
}
