/*
 * Seeds employees, tasks and messages straight into the database through site.Scalar, then logs in
 * as those users so each shell page is seen with that user's rights and data. Q doubles quotes in
 * the SQL literals. Some helpers go below Browser where a test needs what Browser hides. Raw
 * returns the headers of a response whose redirect is not followed. Upload hand-builds a multipart
 * post, with the form's view state taken out by Hidden.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

namespace Enterprise.Tests
{
	/// <summary>
	/// The shell every job passes through: the frames' menus, the welcome dashboard that WelRedi
	/// picks, who is online and logout, and the shared pop-ups of include/ (fileup, Isok,
	/// PrintInfo, PrintInfoWord, TimePast).
	/// </summary>
	[Collection("site")]
	public class ShellTests
	{
		private readonly Site site;

		public ShellTests(Site site)
		{
			this.site = site;
		}

		private static string Q(string s)
		{
			// Doubles single quotes so a value can sit inside an SQL string literal: a'b becomes
			// a''b.
			return s.Replace("'", "''");
		}

		/// <summary>An employee with the given right code, welcome type and right flags (name=value, …).</summary>
		private void AddEmployee(string name, string rightCode, string rightnumber, string flags)
		{
			// Flags become extra columns and values: "f1=1,f6=2" adds ", f1, f6" and ", 1, 2". The
			// values go in unquoted, so they must be SQL literals. An empty string adds no
			// columns.
			string columns = "", values = "";
			if (flags != "")
				foreach (string f in flags.Split(','))
				{
					string[] kv = f.Split('=');
					columns += ", " + kv[0];
					values += ", " + kv[1];
				}
			site.Scalar("INSERT INTO Melvovex_TalbeTra_Employee (Melvovex_TalbeTra_Name, PassWord, RightCode, RoleCode, Melvovex_TalbeTra_Department, rightnumber" + columns + ") VALUES ('"
				+ Q(name) + "', 'pw', '" + Q(rightCode) + "', '职员', '销售部', " + (rightnumber == null ? "NULL" : "'" + rightnumber + "'") + values + ")");
		}

		private Browser LogIn(string name, string password)
		{
			return site.LogIn(name, password);
		}

		private void AddTask(string to, string title)
		{
			site.Scalar("INSERT INTO Melvovex_TalbeTra_Task (Melvovex_TalbeTra_To, Melvovex_TalbeTra_From, Melvovex_TalbeTra_Name, Melvovex_TalbeTra_Time, Melvovex_TalbeTra_StartTime, Melvovex_TalbeTra_EndTime, Melvovex_TalbeTra_IsChecked, DeleteFlag) VALUES ('"
				+ Q(to) + "', 'admin', '" + Q(title) + "', datetime('now','localtime'), date('now','localtime') || ' 08:00:00', date('now','localtime','+1 day') || ' 18:00:00', 'N', 'N')");
		}

		/// <summary>A new department saved through the department editor, which goes on to Isok.</summary>
		private Page SaveDepartment(Browser b, string name)
		{
			Page form = b.Get("Human/DepartmentEdit.aspx?type=new");
			return b.Post(form, "Edit", new Dictionary<string, string> { { "Name", name }, { "Melvovex_TalbeTra_Employee", "admin" }, { "Btime", "2020-1-1" } });
		}

		/// <summary>A GET that also returns the response headers.</summary>
		private HttpWebResponse Raw(Browser b, string path, out string body)
		{
			// Resolves the path against the site's base URL and shares the browser's cookies, so
			// the request runs in the session.
			HttpWebRequest request = (HttpWebRequest)WebRequest.Create(new Uri(new Uri(site.BaseUrl), path));
			request.CookieContainer = b.Cookies;
			// Redirects are not followed, so the headers returned are those of the page asked for.
			request.AllowAutoRedirect = false;
			HttpWebResponse response = (HttpWebResponse)request.GetResponse();
			using (StreamReader r = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
				body = r.ReadToEnd();
			// The response stays open so the caller can read its headers, and the caller must
			// dispose it.
			return response;
		}

		private static string Hidden(string body, string name)
		{
			// Matches name before value within one tag. It returns null when the field is missing.
			Match m = Regex.Match(body, "name=\"" + Regex.Escape(name) + "\"[^>]*value=\"([^\"]*)\"");
			return m.Success ? System.Web.HttpUtility.HtmlDecode(m.Groups[1].Value) : null;
		}

		/// <summary>Posts the upload form of fileup.aspx as multipart/form-data with one file.</summary>
		private string Upload(Browser b, Page form, string fileName, string content, string description)
		{
			string boundary = "----shelltest" + Guid.NewGuid().ToString("N");
			StringBuilder sb = new StringBuilder();
			Dictionary<string, string> fields = new Dictionary<string, string>
			{
				{ "__VIEWSTATE", Hidden(form.Body, "__VIEWSTATE") },
				{ "__EVENTVALIDATION", Hidden(form.Body, "__EVENTVALIDATION") },
				{ "FileControl1$TextBox1", description },
				{ "FileControl1$FileButton", "上传" }
			};
			// Null fields, such as an event validation the page did not render, are left out of
			// the post.
			foreach (KeyValuePair<string, string> f in fields)
				if (f.Value != null)
					sb.Append("--" + boundary + "\r\nContent-Disposition: form-data; name=\"" + f.Key + "\"\r\n\r\n" + f.Value + "\r\n");
			// Each part is a boundary line, headers, a blank line and the value. The file part
			// adds a filename and a content type, and the closing boundary ends with two dashes.
			sb.Append("--" + boundary + "\r\nContent-Disposition: form-data; name=\"FileControl1$txtFile\"; filename=\"" + fileName + "\"\r\nContent-Type: text/plain\r\n\r\n" + content + "\r\n");
			sb.Append("--" + boundary + "--\r\n");
			byte[] data = Encoding.UTF8.GetBytes(sb.ToString());
			HttpWebRequest request = (HttpWebRequest)WebRequest.Create(form.Url);
			request.CookieContainer = b.Cookies;
			request.Method = "POST";
			request.ContentType = "multipart/form-data; boundary=" + boundary;
			using (Stream s = request.GetRequestStream()) s.Write(data, 0, data.Length);
			using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
			using (StreamReader r = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
				return r.ReadToEnd();
		}

		[Fact]
		public void WelRediPicksTheDashboardThatShowsTheUsersOwnTask()
		{
			AddEmployee("销售员甲", "销售", "3", "");
			AddTask("销售员甲", "回访华东客户");
			// The second task belongs to another user, so the dashboard must show only its own
			// user's task.
			AddTask("仓管员乙", "盘点一号仓库");
			Browser sales = LogIn("销售员甲", "pw");
			Page redirect = sales.Get("include/WelRedi.aspx");
			Assert.Equal(302, redirect.Status);
			Assert.EndsWith("/include/WelcomeSale.aspx", redirect.Location);
			Page welcome = sales.Get(redirect.Location);
			Assert.Equal(200, welcome.Status);
			Assert.Contains("title=\"回访华东客户\"", welcome.Body);
			Assert.DoesNotContain("盘点一号仓库", welcome.Body);

			// admin has no welcome type: the general dashboard, with the seed task of the schema.
			Browser admin = site.Admin();
			Page general = admin.Get("include/WelRedi.aspx");
			Assert.EndsWith("/include/Welcome1.aspx", general.Location);
			Assert.Contains("熟悉系统：设置部门、员工与权限", admin.Get(general.Location).Body);
		}

		[Fact]
		public void WhoIsOnlineListsTheUserAndLogoutTakesHimOff()
		{
			AddEmployee("在线员工丙", "办公", null, "");
			Browser b = LogIn("在线员工丙", "pw");
			Page online = b.Get("include/whoonline.aspx");
			Assert.Contains(">在线员工丙</a>", online.Body);
			Page history = b.Get("include/whoonline.aspx?name=" + Uri.EscapeDataString("在线员工丙"));
			// Exactly one history row is expected, because this new user has logged in once.
			Assert.Single(Regex.Matches(history.Body, "<td>在线员工丙</td>"));

			Page logout = b.Get("include/Logout.aspx");
			Assert.Equal(302, logout.Status);
			Assert.EndsWith("include/nothing_logout.aspx", logout.Location);
			Assert.Contains("感谢您的使用", b.Get(logout.Location).Body);
			// Logout must clear the online flag in the database, and the admin's list must no
			// longer show the user.
			Assert.Equal("N", site.Scalar("select IsOnline from Melvovex_TalbeTra_Employee where Melvovex_TalbeTra_Name='在线员工丙'"));
			Assert.DoesNotContain(">在线员工丙</a>", site.Admin().Get("include/whoonline.aspx").Body);
		}

		[Fact]
		public void FileAttachedThroughFileupIsStoredAndListed()
		{
			Browser b = site.Admin();
			// thisid and filetype become the object id and type that the queries below look up.
			Page form = b.Get("include/fileup.aspx?thisid=4711&url=" + site.BaseUrl + "Office/Notes.aspx&filetype=" + Uri.EscapeDataString("测试附件") + "&Status=" + Uri.EscapeDataString("相关文件"));
			Assert.Equal(200, form.Status);
			string answer = Upload(b, form, "report.txt", "quarterly report body", "季度报告");
			Assert.Contains("文件上传成功", answer);

			Assert.Equal("季度报告", site.Scalar("select Melvovex_TalbeTra_Name from Melvovex_TalbeTra_Url where Melvovex_TalbeTra_Type='测试附件' and Melvovex_TalbeTra_ObjectId='4711' and DeleteFlag='N'"));
			Assert.Equal("admin", site.Scalar("select Melvovex_TalbeTra_Employee from Melvovex_TalbeTra_Url where Melvovex_TalbeTra_ObjectId='4711'"));
			string url = (string)site.Scalar("select Melvovex_TalbeTra_URL from Melvovex_TalbeTra_Url where Melvovex_TalbeTra_ObjectId='4711'");
			// The stored path is relative to include/, so the file is fetched from there.
			Assert.StartsWith("../UploadFile/", url);
			Assert.EndsWith(".txt", url);
			Page file = b.Get("include/" + url);
			Assert.Equal(200, file.Status);
			Assert.Equal("quarterly report body", file.Body);
		}

		[Fact]
		public void IsokOffersTheLinksTheSavingPageLeft()
		{
			Browser b = site.Admin();
			Page saved = SaveDepartment(b, "回访部");
			Assert.EndsWith("include/Isok.aspx", saved.Location);
			Page isok = b.Get(saved.Location);
			Assert.Contains("添加成功", isok.Body);
			Assert.Contains("<a href=\"../Human/DepartmentEdit.aspx?type=new\">继续添加</a>", isok.Body);
			Assert.Contains("<a href=\"../Human/Department.aspx\">返回列表</a>", isok.Body);
		}

		[Fact]
		public void PrintInfoWordAnswersWithAWordDocumentOfThePrintedText()
		{
			Browser b = site.Admin();
			SaveDepartment(b, "年度客户回访部");
			object id = site.Scalar("select DepartmentCode from Melvovex_TalbeTra_DepartMent where Name='年度客户回访部'");
			Page form = b.Get("Human/DepartmentEdit.aspx?ID=" + id);
			// The print must redirect to PrintInfoWord, which builds the document from what the
			// print left in the session.
			Page printed = b.Post(form, "BtPrint", new Dictionary<string, string> { { "PrintList", "1" } });
			Assert.EndsWith("include/PrintInfoWord.aspx", printed.Location);
			string body;
			// Raw keeps the headers, which carry the content type and the attachment's file name.
			using (HttpWebResponse word = Raw(b, "include/PrintInfoWord.aspx", out body))
			{
				Assert.StartsWith("application/msword", word.ContentType);
				Assert.Contains("attachment", word.Headers["Content-Disposition"]);
				Assert.Contains(".doc", word.Headers["Content-Disposition"]);
			}
			Assert.Contains("部门", body);
			Assert.Contains("年度客户回访部", body);

			// The print view of the same session values, with its print button.
			Page print = b.Get("include/PrintInfo.aspx");
			Assert.Contains("年度客户回访部", print.Body);
			Assert.Contains("window.print()", print.Body);
		}

		[Fact]
		public void TimePastAnswersForAQuotedDate()
		{
			Browser b = site.Admin();
			Page past = b.Get("include/TimePast.aspx?StrTime='2007-1-1'");
			Assert.Equal(200, past.Status);
			// Whole days from 2007-01-01 to now, since TimeSpan.Days truncates.
			int days = (DateTime.Now - new DateTime(2007, 1, 1)).Days;
			Assert.Contains("至今已有：" + days + "天", past.Body);
			// The target is three days and one hour ahead, cut to the minute. The extra hour keeps
			// the gap above three whole days despite the dropped seconds. For example, at 10:00:30
			// the target is 11:00 three days on, a gap of 3 days 59 minutes 30 seconds, so the
			// page must say 3.
			Page future = b.Get("include/TimePast.aspx?StrTime='" + DateTime.Now.AddDays(3).AddHours(1).ToString("yyyy-MM-dd HH:mm") + "'");
			Assert.Contains("距今还有：3天", future.Body);
		}

		[Fact]
		public void MenusOfferOnlyTheModulesTheRightsAllow()
		{
			AddEmployee("仓管员丁", "仓管", "4", "f1=1,f2=0,f6=2");
			Browser b = LogIn("仓管员丁", "pw");
			Page left = b.Get("include/leftST.aspx");
			Assert.Equal(200, left.Status);
			Assert.Matches("<a id=\"HyperLink1\"[^>]*href=\"../Storehouse/Storehouse.aspx\"", left.Body);
			Assert.Matches("<a id=\"HyperLink6\"[^>]*href=", left.Body);
			// A negative check passes whether the link is missing or rendered without an href.
			Assert.DoesNotMatch("<a id=\"HyperLink2\"[^>]*href=", left.Body);
			Assert.DoesNotMatch("<a id=\"HyperLinkF8\"[^>]*href=", left.Body);
			// The online list and logout links are expected whatever the flags.
			Assert.Matches("<a id=\"Hyperlink16\"[^>]*href=\"whoonline.aspx\"", left.Body);
			Assert.Matches("<a id=\"HyperlinkExit\"[^>]*href=\"Logout.aspx\"", left.Body);

			Page foot = b.Get("Foot.aspx");
			Assert.Matches("<a id=\"Hyperlink7\"[^>]*href=\"Storehouse/Storehouse.aspx\"", foot.Body);
			Assert.DoesNotMatch("<a id=\"Hyperlink2\"[^>]*href=", foot.Body);
			Assert.DoesNotMatch("<a id=\"Hyperlink8\"[^>]*href=", foot.Body);
		}

		[Fact]
		public void AlertsBarShowsUnreadMessagesAndNewTasksOnly()
		{
			AddEmployee("办公员戊", "办公", "1", "");
			Browser b = LogIn("办公员戊", "pw");
			Page quiet = b.Get("Foot.aspx");
			Assert.DoesNotContain("新消息", quiet.Body);
			Assert.DoesNotContain("新工作任务", quiet.Body);

			// An unread message with status act and a new task must each bring up their own alert.
			site.Scalar("INSERT INTO Melvovex_TalbeTra_Message (Melvovex_TalbeTra_From, Melvovex_TalbeTra_To, Melvovex_TalbeTra_Title, Melvovex_TalbeTra_IsChecked, Melvovex_TalbeTra_Status) VALUES ('admin', '办公员戊', '周会改期', 'N', 'act')");
			AddTask("办公员戊", "整理会议纪要");
			Page alerts = b.Get("Foot.aspx");
			Assert.Matches("href=\"Message/Boxframe.htm\" target=\"main\">新消息</a>", alerts.Body);
			Assert.Matches("href=\"Human/Plan.aspx\" target=\"main\">新工作任务</a>", alerts.Body);
			Assert.Contains("<frame src=\"inbox.aspx\"", b.Get("Message/Boxframe.htm").Body);

			// Marking the message read must take its alert away on the next load.
			site.Scalar("UPDATE Melvovex_TalbeTra_Message SET Melvovex_TalbeTra_IsChecked='Y' WHERE Melvovex_TalbeTra_To='办公员戊'");
			Assert.DoesNotContain("新消息", b.Get("Foot.aspx").Body);
		}
	}
}
