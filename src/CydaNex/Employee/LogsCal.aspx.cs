/*
 * Shows work log entries inside a month calendar and lets the user jump to a month with two
 * drop-down lists. On the first request FillCalendarChoices fills both lists and preselects the
 * current month and year. After that, a change to either list moves the calendar to day 1 of the
 * chosen month. As the calendar draws each day cell, Calendar1_DayRender queries the logs the user
 * may see and adds an edit link for each log whose period covers that day. Both buttons lead to
 * the list page Logs.aspx.
 */
using System;

namespace CydaNex.Employee
{
  public class LogsCal : System.Web.UI.Page
  {
    //声明
    protected System.Web.UI.WebControls.Button Button1;
    protected System.Web.UI.WebControls.Button Button2;
    protected System.Web.UI.WebControls.Calendar Calendar1;
    protected System.Web.UI.WebControls.DropDownList MonthSelect;
    protected System.Web.UI.WebControls.DropDownList YearSelect;

    //加载
    private void Page_Load(object sender, System.EventArgs e)
    {
      // 在此处放置用户代码以初始化页面
      if (!IsPostBack) FillCalendarChoices();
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
      this.MonthSelect.SelectedIndexChanged += new System.EventHandler(this.MonthSelect_SelectedIndexChanged);
      this.YearSelect.SelectedIndexChanged += new System.EventHandler(this.YearSelect_SelectedIndexChanged);
      this.Button1.Click += new System.EventHandler(this.Button1_Click);
      this.Calendar1.DayRender += new System.Web.UI.WebControls.DayRenderEventHandler(this.Calendar1_DayRender);
      this.Button2.Click += new System.EventHandler(this.Button1_Click);
      this.Load += new System.EventHandler(this.Page_Load);

    }
    #endregion



    /// <summary>
    /// Handles the Click of both Button1 and Button2, as wired in InitializeComponent, so either
    /// button opens the log list page.
    /// </summary>
    private void Button1_Click(object sender, System.EventArgs e)
    {
      Response.Redirect("Logs.aspx");
    }
    //过程**
    #region FillCalendarChoices 填充时间选择列表
    // 填充月份列表， January到December
    // 填充年份列表，可选

    private void FillCalendarChoices()
    {
      // Starts at January of the current year, so the loop yields twelve month names in the
      // current culture. Each name is valued by its unpadded month number, e.g. "1" for January.
      System.DateTime dateIndex = new System.DateTime(DateTime.Today.Year, 1, 1);
      for (int i = 0; i < 12; i++)
      {
        System.Web.UI.WebControls.ListItem list = new System.Web.UI.WebControls.ListItem(dateIndex.ToString("MMMM"), dateIndex.Month.ToString());
        MonthSelect.Items.Add(list);
        dateIndex = dateIndex.AddMonths(1);
      }
      // Years run from 1949 to the later of 2020 and the current year, so the current year is
      // always in the list for the preselection below.
      for (int i = 1949; i <= Math.Max(2020, System.DateTime.Now.Year); i++) YearSelect.Items.Add(i.ToString());
      // FindByValue matches because the month values were added as unpadded numbers, exactly as
      // Month.ToString() produces them.
      MonthSelect.Items.FindByValue(System.DateTime.Now.Month.ToString()).Selected = true;
      YearSelect.Items.FindByValue(System.DateTime.Now.Year.ToString()).Selected = true;
    }
    #endregion

    #region 根据醒目提示生成此天内容
    //This subroutine fires when each selectable cell gets created.
    private void Calendar1_DayRender(object sender, System.Web.UI.WebControls.DayRenderEventArgs e)
    {
      System.Web.UI.WebControls.CalendarDay myday = e.Day;
      System.Web.UI.WebControls.TableCell cell = e.Cell;


      string sql;
      // Accounts whose RightCode passes the IsIn check for the administrator role see every
      // undeleted log. Others see public logs plus those of their own session department, with
      // single quotes doubled before the value is spliced into the SQL.
      if (WebHelp.Stringhelp.IsIn(Session["RightCode"].ToString(), "系统管理员"))
        sql = "select * from Melvovex_TalbeTra_WorkLogs where DeleteFlag='N'";
      else
        sql = "select * from Melvovex_TalbeTra_WorkLogs where DeleteFlag='N' and (Melvovex_TalbeTra_IsPublic='Y' or Melvovex_TalbeTra_Department='" + Session["Department"].ToString().Replace("'", "''") + "' )";
      WebHelp.ADOHelper myh = new WebHelp.ADOHelper();
      // This handler runs once per rendered day cell, so a month view issues one query per visible
      // day.
      System.Data.OleDb.OleDbDataReader myDataReader = myh.ExecuteRead(sql);
      // A log shows on a day when its From date is on or before that day and its To time is at or
      // after that day's midnight, so a log ending mid-morning still appears on its last day.
      // Results under 16 characters are shown whole. Longer ones are cut to 13 characters plus
      // "...", so a 20-character result shows 13 characters and an ellipsis.
      while (myDataReader.Read())
        if ((Convert.ToDateTime(myDataReader["Melvovex_TalbeTra_FromTime"]).Date <= myday.Date) && (Convert.ToDateTime(myDataReader["Melvovex_TalbeTra_ToTime"]) >= myday.Date))
          if (myDataReader["Melvovex_TalbeTra_Result"].ToString().Length < 16)
            cell.Controls.Add(new System.Web.UI.LiteralControl("<br>" + Server.HtmlEncode(myDataReader["Melvovex_TalbeTra_Name"].ToString()) + ":<a href=LogsEdit.aspx?id=" + Server.UrlEncode(myDataReader["Melvovex_TalbeTra_ID"].ToString()) + "&mode=edit >" + Server.HtmlEncode(myDataReader["Melvovex_TalbeTra_Result"].ToString()) + "</a>"));
          else
            cell.Controls.Add(new System.Web.UI.LiteralControl("<br>" + Server.HtmlEncode(myDataReader["Melvovex_TalbeTra_Name"].ToString()) + ":<a href=LogsEdit.aspx?id=" + Server.UrlEncode(myDataReader["Melvovex_TalbeTra_ID"].ToString()) + "&mode=edit >" + Server.HtmlEncode(myDataReader["Melvovex_TalbeTra_Result"].ToString().Substring(0, 13)) + "...</a>"));
      myh.DisposeD();
      myDataReader.Close();
    }
    #endregion

    private void YearSelect_SelectedIndexChanged(object sender, System.EventArgs e)
    {
      // Both list handlers rebuild the date from both lists, so month and year stay paired. Year Y
      // with month 3 gives the 1st of March of Y, which becomes both the selected and the shown
      // date.
      Calendar1.SelectedDate = Calendar1.VisibleDate = new System.DateTime(Convert.ToInt32(YearSelect.SelectedItem.Value), Convert.ToInt32(MonthSelect.SelectedItem.Value), 1);
      return;
    }

    private void MonthSelect_SelectedIndexChanged(object sender, System.EventArgs e)
    {
      // Same as the year handler; a change to either list resets the selection to day 1 of the
      // chosen month.
      Calendar1.SelectedDate = Calendar1.VisibleDate = new System.DateTime(Convert.ToInt32(YearSelect.SelectedItem.Value), Convert.ToInt32(MonthSelect.SelectedItem.Value), 1);
      return;
    }
  }
}
