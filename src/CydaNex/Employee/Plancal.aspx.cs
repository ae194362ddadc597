/*
 * Shows a month calendar of tasks from Melvovex_TalbeTra_Task. On the first request the month and
 * year lists are filled and set to today, and changing either list moves the calendar to the first
 * of the chosen month. While the calendar renders, each day cell runs the task query itself and
 * adds a link to PlanEdit.aspx for every task whose start–end span covers that day. Which tasks
 * are read depends on Session["RightCode"] and Session["Name"], so both must be set before the
 * page renders. Both buttons send the user to Plan.aspx.
 */
using System;
using System.Data.OleDb;
using WebHelp;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
namespace CydaNex.Employee
{
    /// <summary>
    /// PlanCal 的摘要说明。
    /// </summary>
    public partial class PlanCal : System.Web.UI.Page
    {
        protected System.Web.UI.WebControls.DropDownList MonthSelect;
        protected System.Web.UI.WebControls.DropDownList YearSelect;
        protected System.Web.UI.WebControls.Button Button1;
        protected System.Web.UI.WebControls.Calendar Calendar1;
        protected System.Web.UI.WebControls.Button Button2;

        private void Page_Load(object sender, System.EventArgs e)
        {
            // The lists are filled only on the first request because their items are never
            // cleared; refilling on postback would append a second set of months and years and
            // reset the user's choice.
            if (!IsPostBack)
                FillCalendarChoices();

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

        private void Button1_Click(object sender, System.EventArgs e)
        {
            //返回计划列表
            Response.Redirect("Plan.aspx");
        }

        /// <summary>
        /// Month items show the month name in the current culture and carry the month number 1–12
        /// as value. Year items run from 1949 to 2020, or to the current year if that is later.
        /// Today's month and year are therefore always present, so both FindByValue lookups
        /// succeed.
        /// </summary>
        private void FillCalendarChoices()
        {
            // Create individual ListItems for each month name
            DateTime date = new DateTime(DateTime.Today.Year, 1, 1);
            // Starting at January 1 and adding one month on each of the 12 passes yields January
            // through December; the year only serves to build valid dates.
            for (int i = 0; i < 12; i++)
            {
                ListItem li = new ListItem(date.ToString("MMMM"), date.Month.ToString());
                MonthSelect.Items.Add(li);
                date = date.AddMonths(1);
            }
            // And create the years from 1949 up to 2020 or the current year
            for (int i = 1949; i <= Math.Max(2020, DateTime.Now.Year); i++)
                YearSelect.Items.Add(i.ToString());
            // Select the appropriate ListItem for the current month
            MonthSelect.Items.FindByValue(DateTime.Now.Month.ToString()).Selected = true;
            YearSelect.Items.FindByValue(DateTime.Now.Year.ToString()).Selected = true;
        }

        /// <summary>
        /// DayRender fires once per day cell drawn, so the full query is run and read to the end
        /// for every visible cell, and each task that matches that date is appended to that cell.
        /// </summary>
        private void Calendar1_DayRender(object sender, System.Web.UI.WebControls.DayRenderEventArgs e)
        {
            System.Web.UI.WebControls.CalendarDay Day = e.Day;
            System.Web.UI.WebControls.TableCell Cell = e.Cell;
            string sqlstr = "";

            // When Stringhelp.IsIn accepts the RightCode with the role string, every non-deleted
            // task is read. Otherwise only public tasks and tasks the user sent or received are
            // read, with single quotes in the name doubled so the name stays inside the SQL
            // literal.
            if (Stringhelp.IsIn(Session["RightCode"].ToString(), "系统管理员"))
                sqlstr = "select * from Melvovex_TalbeTra_Task where DeleteFlag='N' ";
            else
                sqlstr = "select * from Melvovex_TalbeTra_Task where DeleteFlag='N' and (Melvovex_TalbeTra_IsPublic='Y' or Melvovex_TalbeTra_To='" + Session["Name"].ToString().Replace("'", "''") + "' or Melvovex_TalbeTra_From='" + Session["Name"].ToString().Replace("'", "''") + "')";
            ADOHelper adoh = new ADOHelper();
            OleDbDataReader dr = adoh.ExecuteRead(sqlstr);
            while (dr.Read())
            {
                // The start is cut to its date, but the end keeps its time and is compared to the
                // cell's midnight. A task from 3 Mar 09:00 to 5 Mar 17:00 shows on the 3rd, 4th
                // and 5th, and one ending at 5 Mar 00:00 still shows on the 5th.
                if ((Convert.ToDateTime(dr["Melvovex_TalbeTra_StartTime"]).Date) <= Day.Date && (Convert.ToDateTime(dr["Melvovex_TalbeTra_EndTime"]) >= Day.Date))
                {
                    // Names under 16 characters are shown whole; longer ones are cut to their
                    // first 13 characters plus "...". For example, a 20-character name shows 13
                    // characters and an ellipsis. Names and the From and To fields are
                    // HTML-encoded, and the id is URL-encoded, before they go into the markup.
                    if (dr["Melvovex_TalbeTra_Name"].ToString().Length < 16)
                        Cell.Controls.Add(new LiteralControl("<br>" + HttpUtility.HtmlEncode(dr["Melvovex_TalbeTra_From"].ToString()) + "→" + HttpUtility.HtmlEncode(dr["Melvovex_TalbeTra_TO"].ToString()) + ":" + "<a href=PlanEdit.aspx?id=" + HttpUtility.UrlEncode(dr["Melvovex_TalbeTra_ID"].ToString()) + "&mode=edit >" + HttpUtility.HtmlEncode(dr["Melvovex_TalbeTra_Name"].ToString()) + "</a>"));
                    else
                        Cell.Controls.Add(new LiteralControl("<br>" + HttpUtility.HtmlEncode(dr["Melvovex_TalbeTra_From"].ToString()) + "→" + HttpUtility.HtmlEncode(dr["Melvovex_TalbeTra_TO"].ToString()) + ":" + "<a href=PlanEdit.aspx?id=" + HttpUtility.UrlEncode(dr["Melvovex_TalbeTra_ID"].ToString()) + "&mode=edit >" + HttpUtility.HtmlEncode(dr["Melvovex_TalbeTra_Name"].ToString().Substring(0, 13)) + "...</a>"));
                }
            }
            dr.Close();
            adoh.DisposeD();
        }

        /// <summary>
        /// The day is fixed at 1, so any month and year pair gives a valid date. Setting
        /// SelectedDate together with VisibleDate both shows the month and highlights its first
        /// day.
        /// </summary>
        private void MonthSelect_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Change the calendar's visible month
            Calendar1.SelectedDate = Calendar1.VisibleDate = new DateTime(Convert.ToInt32(YearSelect.SelectedItem.Value), Convert.ToInt32(MonthSelect.SelectedItem.Value), 1);
        }

        private void YearSelect_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Change the calendar's visible month
            Calendar1.SelectedDate = Calendar1.VisibleDate = new DateTime(Convert.ToInt32(YearSelect.SelectedItem.Value), Convert.ToInt32(MonthSelect.SelectedItem.Value), 1);
        }

        private void ImageButton1_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            Response.Redirect("PlanEdit.aspx?mode=add");
        }

    }
}
