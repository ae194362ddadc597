/*
 * End-to-end checks drive the Human/ pages of a running site through a shared Site fixture. Each
 * test seeds rows with raw SQL through site.Scalar, logs in as the admin or as a newly inserted
 * employee, and posts forms the way a browser would. It then checks both the returned HTML and the
 * database. Private helpers build form dictionaries, insert employees whose rights all share one
 * level, imitate image-button clicks, and pull grids, delete check boxes and disabled inputs out
 * of page bodies with regular expressions. Names carry a random suffix, so later lookups by name
 * find exactly the rows the test created.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Web;
using Xunit;

namespace Enterprise.Tests
{
	/// <summary>People: employees, departments, tasks and plans, work logs, contracts, résumés,
	/// shortcomings, salaries and performance ratings (the pages under Human/).</summary>
	[Collection("site")]
	public class PeopleTests
	{
		/// <summary>
		/// Body text expected in place of the page when the logged-in employee lacks the right to
		/// open it; the rights test matches it on list, edit and setup pages.
		/// </summary>
		private const string Refused = "很抱歉，您没有访问这个页面的权限。";
		/// <summary>
		/// One fixture shared by every test in the "site" collection, so all of them hit the same
		/// database and server; xUnit injects it through the constructor.
		/// </summary>
		private readonly Site site;

		public PeopleTests(Site site)
		{
			this.site = site;
		}

		/// <summary>
		/// The "N" format has no dashes, so the suffix is six hex digits from a fresh GUID. It
		/// keeps names distinct across runs that share one database, so selects by name return the
		/// row just created.
		/// </summary>
		private static string Unique(string prefix)
		{
			return prefix + Guid.NewGuid().ToString("N").Substring(0, 6);
		}

		/// <summary>
		/// Builds a form from alternating name/value arguments: F("a","1","b","2") yields {a=1,
		/// b=2}. A repeated name overwrites the earlier value. An odd count throws
		/// IndexOutOfRangeException when the loop reads past the last, unpaired name.
		/// </summary>
		private static Dictionary<string, string> F(params string[] pairs)
		{
			Dictionary<string, string> d = new Dictionary<string, string>();
			for (int i = 0; i < pairs.Length; i += 2) d[pairs[i]] = pairs[i + 1];
			return d;
		}

		/// <summary>An employee row with every right b1..b10 at one level; password 1.</summary>
		private void Employee(string name, int level)
		{
			// The column list ",b1,...,b10" and the value list are built in the same loop so they
			// stay aligned; for level 2 the values read ",2" ten times.
			string flags = "", levels = "";
			for (int i = 1; i <= 10; i++) { flags += ",b" + i; levels += "," + level; }
			// Password '1' is what LogIn(name, "1") later uses; right codes, role and department
			// are fixed for every such employee.
			site.Scalar("insert into Melvovex_TalbeTra_Employee (Melvovex_TalbeTra_Name,PassWord,RightCode,RoleCode,Melvovex_TalbeTra_Department" + flags
				+ ") values ('" + name + "','1','人事,办公','员工','研发部'" + levels + ")");
		}

		private Browser LogIn(string name, string password)
		{
			return site.LogIn(name, password);
		}

		/// <summary>Clicks an ImageButton (browsers post its click point).</summary>
		private static Page Click(Browser b, Page p, string image, Dictionary<string, string> fields)
		{
			// An ImageButton click arrives as name.x and name.y coordinates rather than a
			// name=value pair. Both keys are therefore added and no submit name is passed to Post.
			// The caller's dictionary is changed in place.
			fields[image + ".x"] = "1";
			fields[image + ".y"] = "1";
			return b.Post(p, null, fields);
		}

		private static void Saved(Page p)
		{
			// A successful save answers with a 302 to include/Isok.aspx. The message carries
			// status, location and body, so a page that failed validation shows why.
			Assert.True(p.Status == 302 && p.Location.EndsWith("include/Isok.aspx"), p.Status + " " + p.Location + " " + p.Body);
		}

		/// <summary>The text of a grid (or any table) by its id.</summary>
		private static string Grid(Page p, string id)
		{
			// Singleline lets . cross line breaks, and the lazy group stops at the first closing
			// table tag after the matched opening tag.
			Match m = Regex.Match(p.Body, "<table[^>]*id=\"" + id + "\"[^>]*>(.*?)</table>", RegexOptions.Singleline);
			Assert.True(m.Success, "no table " + id + ": " + p.Body);
			// Tags are replaced by spaces before entity decoding, so adjacent cell texts stay
			// apart and Contains checks compare decoded characters.
			return HttpUtility.HtmlDecode(Regex.Replace(m.Groups[1].Value, "<[^>]+>", " "));
		}

		/// <summary>The name of the delete check box in the grid row that shows the text.</summary>
		private static string CheckBoxOf(Page p, string text)
		{
			// Rows are scanned in document order and the first whose markup contains the text
			// wins. The first input name ending in ChkDelete in that row is taken. If that row has
			// no such box the empty string comes back; if no row matches, an exception is thrown.
			foreach (Match row in Regex.Matches(p.Body, "<tr[^>]*>(.*?)</tr>", RegexOptions.Singleline))
				if (row.Value.Contains(text))
					return Regex.Match(row.Value, "name=\"([^\"]*ChkDelete)\"").Groups[1].Value;
			throw new Exception("no row " + text);
		}

		private static bool Disabled(Page p, string id)
		{
			// Matches only when disabled="disabled" follows the name attribute inside the same
			// input tag.
			return Regex.IsMatch(p.Body, "<input[^>]*name=\"" + id + "\"[^>]*disabled=\"disabled\"");
		}

		private long Id(string sql)
		{
			// Used to fetch the key of a row just created under a Unique name.
			return Convert.ToInt64(site.Scalar(sql));
		}

		[Fact]
		public void EmployeeIsAddedCopiedWithItsRightsAndLogsInWithTheResetPassword()
		{
			Browser admin = site.Admin();
			string name = Unique("员工"), copy = Unique("复制");
			Dictionary<string, string> form = F("Melvovex_TalbeTra_Name", name, "Melvovex_TalbeTra_Sex", "男", "RoleCode", "员工",
				"RightCode$1", "人事", "RightCode$2", "办公", "Melvovex_TalbeTra_Department", "研发部",
				"Melvovex_TalbeTra_EngageType", "正式", "Melvovex_TalbeTra_SalaryType", "月薪", "Melvovex_TalbeTra_Mobile", "139");
			// The identical form is posted again from a fresh add page; the second save must be
			// refused with the duplicate-ID message instead of redirecting.
			Saved(admin.Post(admin.Get("Human/EmpEdit.aspx?mode=add"), "BtNew", form));
			Page again = admin.Post(admin.Get("Human/EmpEdit.aspx?mode=add"), "BtNew", form);
			Assert.Contains("您输入了相同的员工ID", again.Body);
			long id = Id("select Melvovex_TalbeTra_Id from Melvovex_TalbeTra_Employee where Melvovex_TalbeTra_Name='" + name + "'");
			// The two checked RightCode items are stored joined, each followed by a comma.
			Assert.Equal("人事,办公,", site.Scalar("select RightCode from Melvovex_TalbeTra_Employee where Melvovex_TalbeTra_Id=" + id));

			Page edit = admin.Get("Human/EmpEdit.aspx?mode=edit&id=" + id);
			Assert.Contains("value=\"" + name + "\"", edit.Body);
			// The same dictionary is reused for the edit, so only the mobile number differs from
			// what was saved.
			form["Melvovex_TalbeTra_Name"] = name;
			form["Melvovex_TalbeTra_Mobile"] = "138";
			Saved(admin.Post(edit, "BtEdit", form));
			Assert.Equal("138", site.Scalar("select Melvovex_TalbeTra_Mobile from Melvovex_TalbeTra_Employee where Melvovex_TalbeTra_Id=" + id));

			// Btcopy on the edit page saves a new employee under the copy's name. The copy must
			// carry the source's rights and role.
			form["Melvovex_TalbeTra_Name"] = copy;
			Saved(admin.Post(admin.Get("Human/EmpEdit.aspx?mode=edit&id=" + id), "Btcopy", form));
			Assert.Equal("人事,办公,", site.Scalar("select RightCode from Melvovex_TalbeTra_Employee where Melvovex_TalbeTra_Name='" + copy + "'"));
			Assert.Equal("员工", site.Scalar("select RoleCode from Melvovex_TalbeTra_Employee where Melvovex_TalbeTra_Name='" + copy + "'"));

			// The stored password is overwritten and b2 is set to 1 directly, so the reset below
			// is the only way password 1 can work.
			site.Scalar("update Melvovex_TalbeTra_Employee set PassWord='x', b2=1 where Melvovex_TalbeTra_Id=" + id);
			Page reset = admin.Post(admin.Get("Human/EmpEdit.aspx?mode=edit&id=" + id), "PwReset", new Dictionary<string, string>());
			Assert.Contains("该用户的密码为1", reset.Body);
			// Printing with PrintList 0 answers with a redirect rather than a page.
			Assert.Equal(302, admin.Post(admin.Get("Human/EmpEdit.aspx?mode=edit&id=" + id), "BtPrint", F("PrintList", "0")).Status);

			// With b2 at 1 the newcomer sees the employee list but not its add button.
			Browser newcomer = LogIn(name, "1");
			Page list = newcomer.Get("Human/EmpList.aspx");
			Assert.Contains(name, Grid(list, "DataGrid1"));
			Assert.DoesNotContain("id=\"ImBtAdd\"", list.Body);
		}

		[Fact]
		public void EmployeeListSearchesShowsBirthdaysAndKeepsTheRecycleBin()
		{
			Browser admin = site.Admin();
			DateTime today = DateTime.Today;
			string born = Unique("今天生"), early = Unique("月初生");
			// The birthday is today thirty years back, so its month and day are today's. On 29
			// February AddYears falls back to the 28th of the non-leap year.
			site.Scalar("insert into Melvovex_TalbeTra_Employee (Melvovex_TalbeTra_Name,PassWord,RightCode,Melvovex_TalbeTra_Birthday) values ('" + born + "','1','人事','" + today.AddYears(-30).ToString("yyyy-MM-dd") + " 00:00:00')");
			// The month-start employee is added only after the 8th, so its birthday on the 1st is
			// more than a week back. The third birthday filter must exclude it and the fourth must
			// include it. On days 1 to 8 that check is skipped below as well.
			if (today.Day > 8)
				site.Scalar("insert into Melvovex_TalbeTra_Employee (Melvovex_TalbeTra_Name,PassWord,RightCode,Melvovex_TalbeTra_Birthday) values ('" + early + "','1','人事','1990-" + today.ToString("MM") + "-01 00:00:00')");

			Page list = admin.Get("Human/EmpList.aspx");
			Page found = admin.Post(list, "Btsearch", F("Txtsearch", born));
			Assert.Contains(born, Grid(found, "DataGrid1"));
			// The search narrows the grid, so the admin's own row must be gone.
			Assert.DoesNotContain("admin", Grid(found, "DataGrid1"));
			// more than ten employees are all counted
			string many = Unique("多人");
			// Eleven matches are more than a ten-row page holds, and the record count in the body
			// must still say 11.
			for (int i = 0; i < 11; i++)
				site.Scalar("insert into Melvovex_TalbeTra_Employee (Melvovex_TalbeTra_Name,PassWord,RightCode) values ('" + many + i + "','1','人事')");
			Assert.Contains("共有11条记录", admin.Post(list, "Btsearch", F("Txtsearch", many)).Body);
			// PageSizeB 1 puts each record on its own page for this employee; b2 is 4 and the
			// right code includes the administrator entry.
			site.Scalar("insert into Melvovex_TalbeTra_Employee (Melvovex_TalbeTra_Name,PassWord,RightCode,b2,PageSizeB) values ('" + many + "翻页','1','人事,系统管理员',4,1)");
			Browser pager = LogIn(many + "翻页", "1");
			Page third = pager.Post(pager.Get("Human/EmpList.aspx"), "Btpage", F("Tbpage", "3"));
			// Searching from page 3 must report 12 pages: the eleven numbered rows plus the paging
			// employee, whose name also starts with the prefix.
			Assert.Equal(12, pager.Post(third, "Btsearch", F("Txtsearch", many)).Pages);
			// Switching to the recycle-bin option while on page 3 must still answer 200.
			Assert.Equal(200, pager.Post(third, null, F("__EVENTTARGET", "RadioButtonList2$1", "RadioButtonList2", "1")).Status);

			// Expected result per birthday filter index: null means today's birthday must not
			// appear under filter 1, while filters 0, 2 and 3 must show it.
			string[] days = { born, null, born, born };
			for (int i = 0; i < 4; i++)
			{
				// Each radio item is posted as an auto-postback: __EVENTTARGET names the item and
				// the list value selects it. The birthday results land in Datagrid2, not
				// DataGrid1.
				string shown = Grid(admin.Post(list, null, F("__EVENTTARGET", "RadioButtonList1$" + i, "RadioButtonList1", i.ToString())), "Datagrid2");
				Assert.Equal(days[i] != null, shown.Contains(born));
				if (i == 2) Assert.DoesNotContain(early, shown);
				if (i == 3 && today.Day > 8) Assert.Contains(early, shown);
			}

			// Deleting from the search result only sets DeleteFlag to Y; the row stays in the
			// table.
			Page deleted = Click(admin, found, "BtnDelete", F(CheckBoxOf(found, born), "on"));
			Assert.Equal(200, deleted.Status);
			Assert.Equal("Y", site.Scalar("select DeleteFlag from Melvovex_TalbeTra_Employee where Melvovex_TalbeTra_Name='" + born + "'"));
			// Option 1 of the second radio list shows flagged rows, and Btfresh keeps that view
			// when the list value is posted again.
			Page bin = admin.Post(list, null, F("__EVENTTARGET", "RadioButtonList2$1", "RadioButtonList2", "1"));
			Assert.Contains(born, Grid(bin, "DataGrid1"));
			Assert.Contains(born, Grid(Click(admin, bin, "Btfresh", F("RadioButtonList2", "1")), "DataGrid1"));
			// A fresh list with the default options no longer shows the flagged employee.
			Assert.DoesNotContain(born, Grid(admin.Get("Human/EmpList.aspx"), "DataGrid1"));
			// Export redirects to the Word print page.
			Assert.EndsWith("include/PrintInfoWord.aspx", Click(admin, list, "Btoutput", new Dictionary<string, string>()).Location);
		}

		[Fact]
		public void CustomerScopeOfAnEmployeeIsSaved()
		{
			string name = Unique("范围");
			// The employee is only the target at level 2; the admin does the setting.
			Employee(name, 2);
			long id = Id("select Melvovex_TalbeTra_Id from Melvovex_TalbeTra_Employee where Melvovex_TalbeTra_Name='" + name + "'");
			Browser admin = site.Admin();
			// Button6 stores h8, SCITY and SHY on the employee row itself, as the queries below
			// read them from that table.
			Page scope = admin.Post(admin.Get("Human/detclright.aspx?id=" + id), "Button6", F("h8", "1", "SCITY", "北京", "SHY", "软件"));
			Assert.Contains("已成功保存设置", scope.Body);
			Assert.Equal(1L, Convert.ToInt64(site.Scalar("select h8 from Melvovex_TalbeTra_Employee where Melvovex_TalbeTra_Id=" + id)));
			Assert.Equal("北京", site.Scalar("select SCITY from Melvovex_TalbeTra_Employee where Melvovex_TalbeTra_Id=" + id));
			Page back = admin.Get("Human/detclright.aspx?id=" + id);
			// Reopening must render the saved h8 choice as the checked input with value 1 and
			// refill SHY.
			Assert.Matches("<input[^>]*value=\"1\"[^>]*checked=\"checked\"", back.Body);
			Assert.Contains("value=\"软件\"", back.Body);
		}

		[Fact]
		public void DepartmentIsAddedEditedListedAndDeleted()
		{
			Browser admin = site.Admin();
			string name = Unique("部门");
			// A non-date Btime is rejected with the date message, and no redirect follows.
			Page wrong = admin.Post(admin.Get("Human/DepartmentEdit.aspx?type=new"), "Edit", F("Name", name, "Btime", "昨天"));
			Assert.Contains("请输入正确的日期", wrong.Body);
			Saved(admin.Post(admin.Get("Human/DepartmentEdit.aspx?type=new"), "Edit", F("Name", name, "Melvovex_TalbeTra_Employee", "admin", "Phone", "010-1", "Btime", "2020-1-1")));
			// Department rows are keyed by DepartmentCode.
			long id = Id("select DepartmentCode from Melvovex_TalbeTra_DepartMent where Name='" + name + "'");

			// Only Phone changes in the edit. The searched grid must show it and link back to the
			// edit page by code.
			Saved(admin.Post(admin.Get("Human/DepartmentEdit.aspx?ID=" + id), "Edit", F("Name", name, "Melvovex_TalbeTra_Employee", "admin", "Phone", "010-2", "Btime", "2020-1-1")));
			Assert.Equal("010-2", site.Scalar("select Phone from Melvovex_TalbeTra_DepartMent where DepartmentCode=" + id));
			Page found = admin.Post(admin.Get("Human/Department.aspx"), "Button1", F("TextBox2", name));
			Assert.Contains("010-2", Grid(found, "DataGrid1"));
			Assert.Contains("DepartmentEdit.aspx?ID=" + id, found.Body);

			// The delete page redirects to the list and sets DeleteFlag to Y; the default list
			// then hides the department.
			Page delete = admin.Post(admin.Get("Human/DepartmentDelete.aspx?id=" + id), "Button1", new Dictionary<string, string>());
			Assert.EndsWith("Department.aspx", delete.Location);
			Assert.Equal("Y", site.Scalar("select DeleteFlag from Melvovex_TalbeTra_DepartMent where DepartmentCode=" + id));
			Assert.DoesNotContain(name, admin.Get("Human/Department.aspx").Body);
		}

		[Fact]
		public void TaskReachesItsAssigneeWhoReportsProgress()
		{
			string assignee = Unique("执行"), other = Unique("旁人"), task = Unique("任务");
			Employee(assignee, 2);
			Employee(other, 2);
			Browser admin = site.Admin();
			// Without assignee and dates the validators fail, so the page returns with
			// ValidateMessage instead of a redirect.
			Page missing = admin.Post(admin.Get("Human/PlanEdit.aspx?mode=add"), "BtSubmit", F("Melvovex_TalbeTra_Name", task));
			Assert.Contains("ValidateMessage", missing.Body);
			// Start is yesterday and end is tomorrow, so today lies within the task's dates.
			string start = DateTime.Today.AddDays(-1).ToString("yyyy-MM-dd"), end = DateTime.Today.AddDays(1).ToString("yyyy-MM-dd");
			Saved(admin.Post(admin.Get("Human/PlanEdit.aspx?mode=add"), "BtSubmit", F("Melvovex_TalbeTra_Name", task, "Melvovex_TalbeTra_Employee", assignee,
				"Melvovex_TalbeTra_From", "admin", "Melvovex_TalbeTra_StartTime", start, "Melvovex_TalbeTra_EndTime", end, "Melvovex_TalbeTra_Time", start, "Melvovex_TalbeTra_Clientid", "0")));
			long id = Id("select Melvovex_TalbeTra_Id from Melvovex_TalbeTra_Task where Melvovex_TalbeTra_Name='" + task + "'");

			// The assignee must find the task in the list, the calendar and the view page.
			Browser worker = LogIn(assignee, "1");
			Assert.Contains(task, Grid(worker.Get("Human/Plan.aspx"), "DataGrid1"));
			Assert.Contains(task, worker.Get("Human/PlanCal.aspx").Body);
			Assert.Contains(task, worker.Get("Human/PlanView.aspx?id=" + id).Body);
			Page mine = worker.Get("Human/PlanEdit.aspx?mode=edit&id=" + id);
			// For the assignee the main submit is disabled and the progress button Button4 is
			// enabled. For the author, checked at the end, it is the reverse.
			Assert.True(Disabled(mine, "BtSubmit"));
			Assert.False(Disabled(mine, "Button4"));
			// The pattern needs value rendered just before name. The write time read here is
			// posted back with the progress report.
			Match written = Regex.Match(mine.Body, "value=\"([^\"]*)\" name=\"Melvovex_TalbeTra_WriteTime\"");
			Assert.NotEqual("", written.Groups[1].Value);
			Saved(worker.Post(mine, "Button4", F("Melvovex_TalbeTra_Percent", "60", "Melvovex_TalbeTra_Problem", "缺资料", "Melvovex_TalbeTra_WriteTime", written.Groups[1].Value)));
			Assert.Equal(60L, Convert.ToInt64(site.Scalar("select Melvovex_TalbeTra_Percent from Melvovex_TalbeTra_Task where Melvovex_TalbeTra_Id=" + id)));
			Assert.NotEqual("", Convert.ToString(site.Scalar("select Melvovex_TalbeTra_WriteTime from Melvovex_TalbeTra_Task where Melvovex_TalbeTra_Id=" + id)));

			// Another employee at the same level must not see a task assigned to someone else.
			Assert.DoesNotContain(task, Grid(LogIn(other, "1").Get("Human/Plan.aspx"), "DataGrid1"));
			Page author = admin.Get("Human/PlanEdit.aspx?mode=edit&id=" + id);
			Assert.False(Disabled(author, "BtSubmit"));
			Assert.True(Disabled(author, "Button4"));
		}

		[Fact]
		public void DepartmentPlanIsAddedListedAndViewed()
		{
			Browser admin = site.Admin();
			string plan = Unique("部门计划");
			// An unparseable start time fails validation.
			Page wrong = admin.Post(admin.Get("Human/DepPlanEdit.aspx?mode=add"), "BtSubmit", F("Melvovex_TalbeTra_Name", plan, "Melvovex_TalbeTra_Time", "2026-1-1", "Melvovex_TalbeTra_StartTime", "下周", "Melvovex_TalbeTra_EndTime", "2026-2-1"));
			Assert.Contains("ValidateMessage", wrong.Body);
			Saved(admin.Post(admin.Get("Human/DepPlanEdit.aspx?mode=add"), "BtSubmit", F("Melvovex_TalbeTra_Name", plan, "Melvovex_TalbeTra_Author", "admin", "Melvovex_TalbeTra_TO", "研发部",
				"Melvovex_TalbeTra_Time", "2026-1-1", "Melvovex_TalbeTra_StartTime", "2026-1-2", "Melvovex_TalbeTra_EndTime", "2026-2-1")));
			long id = Id("select Melvovex_TalbeTra_Id from Melvovex_TalbeTra_DepartTask where Melvovex_TalbeTra_Name='" + plan + "'");
			Page found = admin.Post(admin.Get("Human/DepPlan.aspx"), "Btsearch", F("Txtsearch", plan));
			Assert.Contains(plan, Grid(found, "DataGrid1"));
			Assert.Contains(plan, admin.Get("Human/DepPlanView.aspx?id=" + id).Body);
			// The click's response is not checked; the DeleteFlag query confirms the soft delete.
			Click(admin, found, "BtnDelete", F(CheckBoxOf(found, plan), "on"));
			Assert.Equal("Y", site.Scalar("select DeleteFlag from Melvovex_TalbeTra_DepartTask where Melvovex_TalbeTra_Id=" + id));
		}

		[Fact]
		public void WorkLogIsWrittenCommentedAndShownInTheCalendar()
		{
			Browser admin = site.Admin();
			string unit = Unique("单位"), day = DateTime.Today.ToString("yyyy-MM-dd");
			// Without a result the page answers with the prompt asking what was done instead of
			// saving.
			Page wrong = admin.Post(admin.Get("Human/LogsEdit.aspx?mode=add"), "BtSubmit", F("Melvovex_TalbeTra_Name", "admin", "Melvovex_TalbeTra_CoName", unit, "Melvovex_TalbeTra_FromTime", day, "Melvovex_TalbeTra_ToTime", day, "Melvovex_TalbeTra_Money", "0"));
			Assert.Contains("做了什么", wrong.Body);
			Saved(admin.Post(admin.Get("Human/LogsEdit.aspx?mode=add"), "BtSubmit", F("Melvovex_TalbeTra_Name", "admin", "Melvovex_TalbeTra_CoName", unit, "Melvovex_TalbeTra_Result", "签约",
				"Melvovex_TalbeTra_Time", day, "Melvovex_TalbeTra_FromTime", day, "Melvovex_TalbeTra_ToTime", day, "Melvovex_TalbeTra_Money", "12.5", "Melvovex_TalbeTra_Department", "总经理室", "Melvovex_TalbeTra_Clientid", "0")));
			long id = Id("select Melvovex_TalbeTra_Id from Melvovex_TalbeTra_WorkLogs where Melvovex_TalbeTra_CoName='" + unit + "'");
			Assert.Contains(unit, Grid(admin.Post(admin.Get("Human/Logs.aspx"), "Btsearch", F("Txtsearch", unit)), "DataGrid1"));
			Assert.Contains(unit, admin.Get("Human/LogsView.aspx?id=" + id).Body);
			// The calendar links the log to its edit page by id.
			Assert.Contains("LogsEdit.aspx?id=" + id, admin.Get("Human/LogsCal.aspx").Body);

			string note = Unique("留言");
			// Button6 adds a note to the log. The note must then appear in DataGridNote when the
			// edit page is reopened.
			admin.Post(admin.Get("Human/LogsEdit.aspx?mode=edit&id=" + id), "Button6", F("TextBox1", note));
			Assert.Contains(note, Grid(admin.Get("Human/LogsEdit.aspx?mode=edit&id=" + id), "DataGridNote"));
		}

		[Fact]
		public void ExpiringContractsAreListedApart()
		{
			Browser admin = site.Admin();
			string soon = Unique("将到期"), later = Unique("远期");
			// A non-date first signing date fails validation.
			Page wrong = admin.Post(admin.Get("Human/EmBargainEdit.aspx?mode=add"), "BtSubmit", F("Wsdn_TalbeTra_Project", soon, "Wsdn_TalbeTra_ASignDate", "去年", "Wsdn_TalbeTra_BSginDate", "2026-1-1"));
			Assert.Contains("ValidateMessage", wrong.Body);
			// Two contracts are saved, one dated tomorrow and one two years out; the date goes in
			// the add_x field.
			foreach (string[] c in new[] { new[] { soon, DateTime.Today.AddDays(1).ToString("yyyy-MM-dd") }, new[] { later, DateTime.Today.AddYears(2).ToString("yyyy-MM-dd") } })
				Saved(admin.Post(admin.Get("Human/EmBargainEdit.aspx?mode=add"), "BtSubmit", F("Wsdn_TalbeTra_Project", c[0], "Wsdn_TalbeTra_A", "公司", "Wsdn_TalbeTra_B", "张三",
					"Wsdn_TalbeTra_ASignDate", "2026-1-1", "Wsdn_TalbeTra_BSginDate", "2026-1-1", "add_x", c[1])));
			long id = Id("select Melvovex_TalbeTra_Id from Melvovex_TalbeTra_BargainEm where Melvovex_TalbeTra_Project='" + soon + "'");
			// Only the year prefix of the rendered value is matched, so the rest of the date
			// format does not matter.
			Assert.Contains("value=\"" + DateTime.Today.AddDays(1).ToString("yyyy") , admin.Get("Human/EmBargainEdit.aspx?mode=edit&id=" + id).Body);

			Page list = admin.Get("Human/EmBargain.aspx");
			Assert.Contains(later, Grid(list, "DataGrid1"));
			// Button1 lists expiring contracts: tomorrow's is in, the two-year one is out.
			string expiring = Grid(admin.Post(list, "Button1", new Dictionary<string, string>()), "DataGrid1");
			Assert.Contains(soon, expiring);
			Assert.DoesNotContain(later, expiring);

			// The delete posts from the unfiltered list page, which still holds the later
			// contract's check box.
			Click(admin, list, "BtnDelete", F(CheckBoxOf(list, later), "on"));
			Assert.Equal("Y", site.Scalar("select DeleteFlag from Melvovex_TalbeTra_BargainEm where Melvovex_TalbeTra_Project='" + later + "'"));
			Assert.DoesNotContain(later, Grid(admin.Get("Human/EmBargain.aspx"), "DataGrid1"));
		}

		[Fact]
		public void ResumeIsAddedFoundViewedAndRecycled()
		{
			Browser admin = site.Admin();
			string name = Unique("应聘");
			// A form with only a code fails validation.
			Assert.Contains("ValidateMessage", admin.Post(admin.Get("Human/jobEdit.aspx?mode=add"), "BtSubmit", F("code", "J0")).Body);
			Saved(admin.Post(admin.Get("Human/jobEdit.aspx?mode=add"), "BtSubmit", F("name", name, "code", "J1", "jobtype", "程序员", "phone", "010")));
			// This table's key column is named Id.
			long id = Id("select Id from Melvovex_TalbeTra_Job where name='" + name + "'");
			Page found = admin.Post(admin.Get("Human/job.aspx"), "Btsearch", F("Txtsearch", name));
			Assert.Contains("程序员", Grid(found, "DataGrid1"));
			Assert.Contains(name, admin.Get("Human/jobView.aspx?id=" + id).Body);
			Click(admin, found, "BtnDelete", F(CheckBoxOf(found, name), "on"));
			Assert.Equal("Y", site.Scalar("select DeleteFlag from Melvovex_TalbeTra_Job where Id=" + id));
			// The whole body is checked, so the name must vanish from every part of the page.
			Assert.DoesNotContain(name, admin.Get("Human/job.aspx").Body);
		}

		[Fact]
		public void ShortcomingIsRecordedAndViewed()
		{
			Browser admin = site.Admin();
			string title = Unique("短板");
			// Without a title the save is refused.
			Assert.Contains("ValidateMessage", admin.Post(admin.Get("Human/ShortBoardEdit.aspx?mode=add"), "BtSubmit", F("Melvovex_TalbeTra_Employee", "张三")).Body);
			Saved(admin.Post(admin.Get("Human/ShortBoardEdit.aspx?mode=add"), "BtSubmit", F("Melvovex_TalbeTra_Title", title, "Melvovex_TalbeTra_Author", "admin", "Melvovex_TalbeTra_Employee", "张三",
				"Melvovex_TalbeTra_Time", "2026-1-1", "Melvovex_TalbeTra_Department", "总经理室")));
			long id = Id("select Melvovex_TalbeTra_Id from Melvovex_TalbeTra_ShortBoard where Melvovex_TalbeTra_Title='" + title + "'");
			Assert.Contains(title, Grid(admin.Post(admin.Get("Human/ShortBoard.aspx"), "Btsearch", F("Txtsearch", title)), "DataGrid1"));
			Assert.Contains(title, admin.Get("Human/ShortBoardView.aspx?id=" + id).Body);
		}

		[Fact]
		public void OnlyTheAuthorMayEditALogAShortcomingOrADepartmentPlan()
		{
			string other = Unique("他人");
			// Level 4 on every right lets this employee open the records. A disabled submit then
			// reflects the author check rather than a refusal.
			Employee(other, 4);
			// The rows are public and not deleted so the reader can open them. Each page uses the
			// table's max id, taken right after these inserts.
			site.Scalar("insert into Melvovex_TalbeTra_WorkLogs (Melvovex_TalbeTra_Name,Melvovex_TalbeTra_CoName,Melvovex_TalbeTra_IsPublic,DeleteFlag) values ('admin','作者检查','Y','N')");
			site.Scalar("insert into Melvovex_TalbeTra_ShortBoard (Melvovex_TalbeTra_Title,Melvovex_TalbeTra_Author,Melvovex_TalbeTra_IsPublic,DeleteFlag) values ('作者检查','admin','Y','N')");
			site.Scalar("insert into Melvovex_TalbeTra_DepartTask (Melvovex_TalbeTra_Name,Melvovex_TalbeTra_Author,Melvovex_TalbeTra_IsPublic,DeleteFlag) values ('作者检查','admin','Y','N')");
			string[] pages = {
				"Human/LogsEdit.aspx?mode=edit&id=" + Id("select max(Melvovex_TalbeTra_Id) from Melvovex_TalbeTra_WorkLogs"),
				"Human/ShortBoardEdit.aspx?mode=edit&id=" + Id("select max(Melvovex_TalbeTra_Id) from Melvovex_TalbeTra_ShortBoard"),
				"Human/DepPlanEdit.aspx?mode=edit&id=" + Id("select max(Melvovex_TalbeTra_Id) from Melvovex_TalbeTra_DepartTask") };
			Browser admin = site.Admin(), reader = LogIn(other, "1");
			foreach (string page in pages)
			{
				// The admin, as author, gets an enabled submit. The reader sees the content,
				// checked by the marker text, but the submit is disabled.
				Assert.False(Disabled(admin.Get(page), "BtSubmit"), page);
				Page foreign = reader.Get(page);
				Assert.Contains("作者检查", foreign.Body);
				Assert.True(Disabled(foreign, "BtSubmit"), page);
			}
		}

		[Fact]
		public void NetPayIsTheSumOfAdditionsLessDeductions()
		{
			Browser admin = site.Admin();
			// Labels the first addition and the first deduction column; the add page must then
			// show the addition's label.
			admin.Post(admin.Get("Human/SalarySetup.aspx"), "Button1", F("StarHR_plus1", "岗位津贴", "StarHR_reduce1", "养老保险"));
			Page add = admin.Get("Human/SalaryEdit.aspx?mode=add");
			Assert.Contains("岗位津贴", add.Body);
			Assert.Contains("ValidateMessage", admin.Post(add, "BtSubmit", F("Melvovex_TalbeTra_Employee", "", "StarHR_base", "0", "StarHR_bonus", "0", "StarHR_real", "0")).Body);

			// An auto-postback from StarHR_base recomputes the net: 3000 base minus 100 in
			// deduction 2 gives 2900.
			Page recount = admin.Post(admin.Get("Human/SalaryEdit.aspx?mode=add"), null, F("__EVENTTARGET", "StarHR_base", "StarHR_base", "3000", "StarHR_reduce2", "100"));
			Assert.Matches("value=\"2900\" name=\"StarHR_real\"", recount.Body);

			string name = Unique("工资");
			Saved(admin.Post(admin.Get("Human/SalaryEdit.aspx?mode=add"), "BtSubmit", F("Melvovex_TalbeTra_Employee", name, "StarHR_base", "5000", "StarHR_bonus", "500",
				"StarHR_plus1", "300", "StarHR_reduce1", "200", "StarHR_reduce4", "50.5")));
			// 5000 + 500 + 300 − 200 − 50.5 = 5549.5.
			Assert.Equal(5549.5, Convert.ToDouble(site.Scalar("select StarHR_real from StarHR_Pay where Melvovex_TalbeTra_Employee='" + name + "'")));
			long id = Id("select StarHR_id from StarHR_Pay where Melvovex_TalbeTra_Employee='" + name + "'");
			// Only the bonus is posted, yet the net becomes 5000 + 600 + 300 − 200 − 50.5 =
			// 5649.5, so the other amounts are kept from the record.
			Saved(admin.Post(admin.Get("Human/SalaryEdit.aspx?mode=edit&id=" + id), "BtSubmit", F("StarHR_bonus", "600")));
			Assert.Equal(5649.5, Convert.ToDouble(site.Scalar("select StarHR_real from StarHR_Pay where StarHR_id=" + id)));

			Page list = admin.Post(admin.Get("Human/Salary.aspx"), "Button1", F("Melvovex_TalbeTra_Employee", name));
			Assert.Contains("5649.5", Grid(list, "DataGrid1"));
			// BtnDelete is posted here as a plain button name, not through Click.
			admin.Post(list, "BtnDelete", F(CheckBoxOf(list, name), "on"));
			Assert.Equal("Y", site.Scalar("select DeleteFlag from StarHR_Pay where StarHR_id=" + id));
			// DropDownList1 value 1 lists pay rows that still include the flagged one.
			Assert.Contains(name, Grid(admin.Post(admin.Get("Human/Salary.aspx"), "Button1", F("DropDownList1", "1")), "DataGrid1"));

			// A search from a later page shows its one match.
			string clerk = Unique("工资页"), key = Unique("月薪");
			Employee(clerk, 4);
			// PageSizeB 1 gives one row per page, so the three seeded rows make page 3 reachable
			// before searching.
			site.Scalar("update Melvovex_TalbeTra_Employee set PageSizeB=1 where Melvovex_TalbeTra_Name='" + clerk + "'");
			for (int i = 0; i < 3; i++)
				site.Scalar("insert into StarHR_Pay (Melvovex_TalbeTra_Employee,StarHR_base,StarHR_real) values ('" + key + i + "',1000,1000)");
			Browser b = LogIn(clerk, "1");
			Page third = b.Post(b.Get("Human/Salary.aspx"), "Btpage", F("Tbpage", "3"));
			// Searching from page 3 for a single match must answer 200 and show that row.
			Page searched = b.Post(third, "Button1", F("Melvovex_TalbeTra_Employee", key + "0"));
			Assert.Equal(200, searched.Status);
			Assert.Contains(key + "0", Grid(searched, "DataGrid1"));
		}

		[Fact]
		public void PerformanceRatingIsGradedAndFilteredByGrade()
		{
			Browser admin = site.Admin();
			// Sets four criterion labels, then reads the first one back from StarHR_ProfType.
			admin.Post(admin.Get("Human/PerfSetup.aspx"), "Button1", F("StarHR_ex1", "工作态度", "StarHR_ex2", "团队合作", "StarHR_ex3", "出勤", "StarHR_ex4", "学习能力"));
			Assert.Equal("工作态度", site.Scalar("select StarHR_ex1 from StarHR_ProfType"));
			Assert.Contains("ValidateMessage", admin.Post(admin.Get("Human/PerformEdit.aspx?mode=add"), "BtSubmit", F("Melvovex_TalbeTra_Employee", "")).Body);
			string name = Unique("绩效");
			Saved(admin.Post(admin.Get("Human/PerformEdit.aspx?mode=add"), "BtSubmit", F("Melvovex_TalbeTra_Employee", name, "StarHR_rate", "优秀", "StarHR_mainrate", "良好", "StarHR_main", "开发")));
			long id = Id("select StarHR_id from StarHR_Porf where Melvovex_TalbeTra_Employee='" + name + "'");
			// The edit changes the grade from 优秀 to 合格. Filtering by 合格 then finds the rating, and
			// filtering by 优秀 does not.
			Saved(admin.Post(admin.Get("Human/PerformEdit.aspx?mode=edit&id=" + id), "BtSubmit", F("StarHR_rate", "合格", "StarHR_mainrate", "良好")));
			Assert.Equal("合格", site.Scalar("select StarHR_rate from StarHR_Porf where StarHR_id=" + id));
			Page list = admin.Get("Human/Perform.aspx");
			Assert.Contains(name, Grid(admin.Post(list, "Button1", F("StarHR_rate", "合格")), "DataGrid1"));
			Assert.DoesNotContain(name, Grid(admin.Post(list, "Button1", F("StarHR_rate", "优秀")), "DataGrid1"));

			// A rating whose grade is no longer configured keeps it and its lock when opened and saved.
			string old = Unique("旧绩效");
			// Seeds, straight through SQL, a rating whose grade is missing from the configured
			// list, with Locked set to Y.
			site.Scalar("insert into StarHR_Porf (Melvovex_TalbeTra_Employee,StarHR_rate,Locked) values ('" + old + "','旧等级','Y')");
			long oldId = Id("select StarHR_id from StarHR_Porf where Melvovex_TalbeTra_Employee='" + old + "'");
			Page opened = admin.Get("Human/PerformEdit.aspx?mode=edit&id=" + oldId);
			Assert.Matches("<input[^>]*name=\"Locked\"[^>]*checked=\"checked\"", opened.Body);
			// The edit page must add the unknown grade as the selected option instead of falling
			// back to a listed one, and must render the lock as checked.
			Assert.Matches("<option selected=\"selected\" value=\"旧等级\"", opened.Body);
			Saved(admin.Post(opened, "BtSubmit", F("Melvovex_TalbeTra_Employee", old, "StarHR_rate", "旧等级", "Locked", "on")));
			Assert.Equal("Y", site.Scalar("select Locked from StarHR_Porf where StarHR_id=" + oldId));
			Assert.Equal("旧等级", site.Scalar("select StarHR_rate from StarHR_Porf where StarHR_id=" + oldId));
		}

		[Fact]
		public void PagesWithEmptyCodeOpen()
		{
			Browser admin = site.Admin();
			// Only checks that these pages answer 200.
			Assert.Equal(200, admin.Get("Human/EmCare.aspx").Status);
			Assert.Equal(200, admin.Get("Human/Works.aspx").Status);
		}

		[Fact]
		public void RightsBelowTheLevelRefuseOrHideTheAction()
		{
			string none = Unique("无权"), reader = Unique("只读"), adder = Unique("可加");
			// Levels 0, 1 and 2 on all ten rights: the checks below show no access, reading only,
			// and reading plus adding.
			Employee(none, 0);
			Employee(reader, 1);
			Employee(adder, 2);
			// At level 0 each list page shows the refusal text and no DataGrid1.
			string[] lists = { "Department", "EmpList", "DepPlan", "Plan", "Logs", "ShortBoard", "EmBargain", "Perform", "Salary", "job" };
			Browser nobody = LogIn(none, "1");
			foreach (string list in lists)
			{
				Page refused = nobody.Get("Human/" + list + ".aspx");
				Assert.Contains(Refused, refused.Body);
				Assert.DoesNotContain("DataGrid1", refused.Body);
			}
			Assert.Contains(Refused, nobody.Get("Human/PlanEdit.aspx?mode=add").Body);
			Assert.Contains(Refused, nobody.Get("Human/SalaryEdit.aspx?mode=add").Body);
			Assert.Contains(Refused, nobody.Get("Human/SalarySetup.aspx").Body);
			// Level 1 may open salary setup, but no save button is rendered.
			Assert.DoesNotContain("name=\"Button1\"", LogIn(reader, "1").Get("Human/SalarySetup.aspx").Body);
			// the customer scope is set by those who see the list's 客户范围 column: level 4 or 系统管理员
			Assert.Contains(Refused, LogIn(adder, "1").Get("Human/detclright.aspx?id=1").Body);

			// On the resume list level 1 hides both add and delete, level 2 shows add only, and
			// the admin also sees delete.
			Page readOnly = LogIn(reader, "1").Get("Human/job.aspx");
			Assert.DoesNotContain("id=\"ImBtAdd\"", readOnly.Body);
			Assert.DoesNotContain("id=\"BtnDelete\"", readOnly.Body);
			Page adding = LogIn(adder, "1").Get("Human/job.aspx");
			Assert.Contains("id=\"ImBtAdd\"", adding.Body);
			Assert.DoesNotContain("id=\"BtnDelete\"", adding.Body);
			Assert.Contains("id=\"BtnDelete\"", site.Admin().Get("Human/job.aspx").Body);
		}
	}
}
