/*
 * Shows the action records as links inside a month calendar, each on every day its FromTime–ToTime
 * range covers. Page_Load turns away users whose c4 value is below 1 and fills the month and year
 * lists on the first request. Changing either list moves the calendar to the first day of the
 * chosen month. Each day cell runs its own query while it is rendered, using the same role rules
 * as the list page, and both buttons return to that page.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace VelsaTor.Crm
{
	/// <summary>
	/// ActionCal 的摘要说明。
	/// </summary>
	public class ActionCal : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.DropDownList MonthSelect;
		protected System.Web.UI.WebControls.DropDownList YearSelect;
		protected System.Web.UI.WebControls.ImageButton ImageButton1;
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.Calendar Calendar1;
		protected System.Web.UI.WebControls.Button Button2;

		/// <summary>
		/// Doubles single quotes so the session values can sit inside quoted SQL literals; null
		/// stays null.
		/// </summary>
		private static string SqlText(string value)
		{
			return value==null?null:value.Replace("'","''");
		}

		private void Page_Load(object sender, System.EventArgs e)
		{
			// Same access gate as the list page; Response.End stops the request before anything is
			// filled.
			if (Employee.Employee.getint("c4",Convert.ToInt32(Session["EmployeeCode"]))<1)
			{
				String StrAlert="<Script language=javascript>";
				StrAlert+=" alert('很抱歉，您没有访问这个页面的权限。');";
				StrAlert+="</script>";
				Response.Write(StrAlert);			
				Response.End();
			}
			// Filled once only. View state keeps the items, and refilling them would add
			// duplicates.
			if (!IsPostBack)
				FillCalendarChoices();		
		}

		#region Web 窗体设计器生成的代码

		override protected void OnInit(EventArgs e)
		{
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
		/// Button1 and Button2 are both wired to this handler.
		/// </summary>
		private void Button1_Click(object sender, System.EventArgs e)
		{
			Response.Redirect("Action.aspx");
		}

		#region ==============月历
		private void FillCalendarChoices()
		{
			// Starts at January 1 and steps one month at a time. Each item shows the month name in
			// the current culture, with the month number 1–12 as its value.
			DateTime date = new DateTime(DateTime.Today.Year, 1, 1);
			for(int i = 0; i<12; i++)
			{
				ListItem item = new ListItem(date.ToString("MMMM"), date.Month.ToString());
				this.MonthSelect.Items.Add(item);
				date = date.AddMonths(1);
			}
			// Years run from 1949 to 2020 or to the current year, whichever is later, so the
			// current year is always in the list.
			for(int i = 1949; i <= Math.Max(2020, DateTime.Now.Year); i++)
			{
				this.YearSelect.Items.Add(i.ToString());
			}

			// Values are unpadded, e.g. "3", which matches DateTime.Month.ToString(). FindByValue
			// finds both items because the lists cover the current month and year.
			this.MonthSelect.Items.FindByValue(DateTime.Now.Month.ToString()).Selected = true;
			this.YearSelect.Items.FindByValue(DateTime.Now.Year.ToString()).Selected = true;
		}

		/// <summary>
		/// Runs once for every day cell the calendar renders, so the query below runs once per
		/// cell.
		/// </summary>
		private void Calendar1_DayRender(object sender, System.Web.UI.WebControls.DayRenderEventArgs e)
		{
			CalendarDay day = e.Day;
			TableCell cell = e.Cell;

			string SQLStr="";
			// A c4 value above 3 sees the whole session Department; everyone else sees only rows
			// under their own Name.
			if (Employee.Employee.getint("c4",Convert.ToInt32(Session["EmployeeCode"]))>3)
			{
				SQLStr="select * from Melvovex_TalbeTra_Action where Melvovex_TalbeTra_Department='"+SqlText(Session["Department"].ToString())+"' and  DeleteFlag='N'";
			}
			else
			{
				SQLStr="select * from Melvovex_TalbeTra_Action where Melvovex_TalbeTra_Name='"+SqlText(Session["Name"].ToString())+"' and DeleteFlag='N'";
			}
			// Checked last, so the administrator role overrides both queries above and sees all
			// undeleted rows.
			if (WebHelp.Stringhelp.IsIn(Session["RightCode"].ToString(),"系统管理员"))
				SQLStr="select * from Melvovex_TalbeTra_Action where DeleteFlag='N'";

			WebHelp.ADOHelper dbo =new WebHelp.ADOHelper();
			System.Data.OleDb.OleDbDataReader dbdr=dbo.ExecuteRead(SQLStr);
			while(dbdr.Read())
			{
				// The start is cut to its date, but the end time is compared with the day's
				// midnight. For example, an action from day 5 at 10:00 to day 7 at 09:00 shows on
				// days 5, 6 and 7.
				if (Convert.ToDateTime(dbdr["Melvovex_TalbeTra_FromTime"]).Date<=day.Date && Convert.ToDateTime(dbdr["Melvovex_TalbeTra_ToTime"])>=day.Date)
				{
					// Titles under 16 characters are shown whole. Longer titles are cut to their
					// first 13 characters plus "...", so a 20-character title shows 13. Users with
					// a c4 value above 3 also see the record's Name before the title.
					if (dbdr["Melvovex_TalbeTra_Title"].ToString().Length<16)
					{
						//事件标题16个字以内
						if (Employee.Employee.getint("c4",Convert.ToInt32(Session["EmployeeCode"]))>3)
							cell.Controls.Add(new LiteralControl("<br><a href=ActionEdit.aspx?id="+dbdr["Melvovex_TalbeTra_ID"]+"&mode=edit >"+HttpUtility.HtmlEncode(dbdr["Melvovex_TalbeTra_Name"].ToString())+":"+HttpUtility.HtmlEncode(dbdr["Melvovex_TalbeTra_Title"].ToString())+"</a>"));
						else
							cell.Controls.Add(new LiteralControl("<br><a href=ActionEdit.aspx?id="+dbdr["Melvovex_TalbeTra_ID"]+"&mode=edit >"+HttpUtility.HtmlEncode(dbdr["Melvovex_TalbeTra_Title"].ToString())+"</a>"));
					}
					else
					{
						//事件标题16个字以外
						if (Employee.Employee.getint("c4",Convert.ToInt32(Session["EmployeeCode"]))>3)
							cell.Controls.Add(new LiteralControl("<br><a href=ActionEdit.aspx?id="+dbdr["Melvovex_TalbeTra_ID"]+"&mode=edit >"+HttpUtility.HtmlEncode(dbdr["Melvovex_TalbeTra_Name"].ToString())+":"+HttpUtility.HtmlEncode(dbdr["Melvovex_TalbeTra_Title"].ToString().Substring(0,13))+"..."+"</a>"));
						else
							cell.Controls.Add(new LiteralControl("<br><a href=ActionEdit.aspx?id="+dbdr["Melvovex_TalbeTra_ID"]+"&mode=edit >"+HttpUtility.HtmlEncode(dbdr["Melvovex_TalbeTra_Title"].ToString().Substring(0,13))+"..."+"</a>"));
					}

				}
			}
			// The helper is disposed only after every row has been read.
			dbo.DisposeD();
		}

		private void MonthSelect_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Sets both SelectedDate and VisibleDate to day 1 of the chosen month and year, so the
			// calendar jumps to that month.
			Calendar1.SelectedDate = Calendar1.VisibleDate = new DateTime(Convert.ToInt32(YearSelect.SelectedItem.Value), Convert.ToInt32(MonthSelect.SelectedItem.Value), 1);
		}

		private void YearSelect_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Same move as a month change, so either list can change the shown month.
			Calendar1.SelectedDate = Calendar1.VisibleDate = new DateTime(Convert.ToInt32(YearSelect.SelectedItem.Value), Convert.ToInt32(MonthSelect.SelectedItem.Value), 1);
		}
		#endregion
	}
}
