/*
 * Drives the client, contact, record, project, action plan and chart pages over HTTP, and checks
 * both the returned HTML and the rows left in the database. Each test takes a Browser from the
 * shared site fixture, fills forms with Form and Submit the way a browser would, and reads ids
 * back with Id. LogIn inserts an employee row with chosen right columns before signing in. Every
 * row a test creates starts with "T6". A 302 reply marks a saved form; a 200 reply to a save marks
 * one that validation kept back.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Web;
using Xunit;

namespace Enterprise.Tests
{
	/// <summary>
	/// Clients and CRM: companies, contacts, contact records, services, work orders, complaints,
	/// suggestions, projects, action plans and the client analysis charts, driven through the
	/// pages of Cl/, Office/ and Analyse/.
	/// </summary>
	[Collection("site")]
	public class ClientTests
	{
		private readonly Site site;

		/// <summary>
		/// xUnit passes in the fixture shared by the "site" collection, so every test here works
		/// against one site instance.
		/// </summary>
		public ClientTests(Site site)
		{
			this.site = site;
		}

		/// <summary>The fields a browser would send back for the page's form (text, checked boxes, selected options).</summary>
		private static Dictionary<string, string> Form(Page page)
		{
			Dictionary<string, string> f = new Dictionary<string, string>();
			// Attributes are read from the raw tag text, so name, value and type must be
			// double-quoted; an input with no type counts as text.
			foreach (Match m in Regex.Matches(page.Body, "<input([^>]*)>"))
			{
				string a = m.Groups[1].Value;
				Match n = Regex.Match(a, "name=\"([^\"]*)\""), v = Regex.Match(a, "value=\"([^\"]*)\""), t = Regex.Match(a, "type=\"([^\"]*)\"");
				string type = t.Success ? t.Groups[1].Value : "text";
				// Hidden, file and button inputs are not collected here.
				if (!n.Success || type == "submit" || type == "image" || type == "hidden" || type == "file") continue;
				// Unchecked boxes and radios are left out, as a browser would leave them; a
				// checked box with no value attribute sends "on".
				if ((type == "checkbox" || type == "radio") && !a.Contains("checked")) continue;
				f[n.Groups[1].Value] = v.Success ? HttpUtility.HtmlDecode(v.Groups[1].Value) : (type == "checkbox" ? "on" : "");
			}
			// Leading CR and LF are dropped from the content, matching how browsers ignore a line
			// break right after the opening tag.
			foreach (Match m in Regex.Matches(page.Body, "<textarea[^>]*name=\"([^\"]*)\"[^>]*>(.*?)</textarea>", RegexOptions.Singleline))
				f[m.Groups[1].Value] = HttpUtility.HtmlDecode(m.Groups[2].Value).TrimStart('\r', '\n');
			foreach (Match m in Regex.Matches(page.Body, "<select[^>]*name=\"([^\"]*)\"[^>]*>(.*?)</select>", RegexOptions.Singleline))
			{
				// The selected option is found only in the exact form selected="selected"
				// value=...; failing that, the first option with a value is used. A select with no
				// valued option is left out.
				Match o = Regex.Match(m.Groups[2].Value, "<option selected=\"selected\" value=\"([^\"]*)\"");
				if (!o.Success) o = Regex.Match(m.Groups[2].Value, "<option[^>]*value=\"([^\"]*)\"");
				if (o.Success) f[m.Groups[1].Value] = HttpUtility.HtmlDecode(o.Groups[1].Value);
			}
			return f;
		}

		/// <summary>Opens a form, fills it like a browser with the given changes, and presses the button.</summary>
		private static Page Submit(Browser b, string path, string button, params string[] changes)
		{
			Page page = b.Get(path);
			Assert.Equal(200, page.Status);
			Dictionary<string, string> f = Form(page);
			foreach (string c in changes)
			{
				// The split is at the first '=' only, so values may hold '=':
				// "Wsdn_TalbeTra_Info=<p class='a'>O'Neil</p>" keeps its class attribute. A change
				// without '=' throws.
				int i = c.IndexOf('=');
				f[c.Substring(0, i)] = c.Substring(i + 1);
			}
			return b.Post(page, button, f);
		}

		private string Id(string table, string idColumn, string where)
		{
			// MAX picks the newest matching id when the same name was inserted more than once;
			// with no match the result is DBNull, which Convert.ToString turns into an empty
			// string.
			return Convert.ToString(site.Scalar("SELECT MAX(" + idColumn + ") FROM Melvovex_TalbeTra_" + table + " WHERE " + where));
		}

		/// <summary>The name of the delete checkbox in the grid row that shows the given text.</summary>
		private static string RowCheckBox(Page list, string text)
		{
			// Each row runs lazily from a <tr> to the next </tr>, and the first row holding the
			// text wins. A matching row without a delete checkbox yields an empty string, and no
			// matching row yields null.
			foreach (Match row in Regex.Matches(list.Body, "<tr.*?</tr>", RegexOptions.Singleline))
				if (row.Value.Contains(text))
					return Regex.Match(row.Value, "name=\"(DataGrid1\\$ctl\\d+\\$ChkDelete)\"").Groups[1].Value;
			return null;
		}

		private Browser LogIn(string name, string flags)
		{
			// flags holds columns and values split by '|': "a10, PageSizeB|3, 1" adds columns a10
			// and PageSizeB with values 3 and 1. Every such user gets password pw, RightCode 客户,
			// RoleCode 职员 and department 销售部.
			site.Scalar("INSERT INTO Melvovex_TalbeTra_Employee (Melvovex_TalbeTra_Name, PassWord, RightCode, RoleCode, Melvovex_TalbeTra_Department, " + flags.Split('|')[0]
				+ ") VALUES ('" + name + "', 'pw', '客户', '职员', '销售部', " + flags.Split('|')[1] + ")");
			return site.LogIn(name, "pw");
		}

		[Fact]
		public void CompaniesAreAddedSearchedEditedCopiedViewedAndDeleted()
		{
			Browser b = site.Admin();
			// An empty name is posted first to get the validation message with a 200 reply, before
			// the two valid adds that redirect.
			Page empty = Submit(b, "Cl/ClEdit.aspx?mode=add&type=1", "BtSubmit", "Melvovex_TalbeTra_Name=");
			Assert.Equal(200, empty.Status);
			Assert.Contains("该值不能为空值", empty.Body);
			Assert.Equal(302, Submit(b, "Cl/ClEdit.aspx?mode=add&type=1", "BtSubmit", "Melvovex_TalbeTra_Name=T6华东贸易", "Melvovex_TalbeTra_City=上海").Status);
			Assert.Equal(302, Submit(b, "Cl/ClEdit.aspx?mode=add&type=1", "BtSubmit", "Melvovex_TalbeTra_Name=T6华北机电", "Melvovex_TalbeTra_City=北京").Status);
			string id = Id("Client", "Melvovex_TalbeTra_Id", "Melvovex_TalbeTra_Name='T6华东贸易'");

			Page list = b.Get("Cl/Cl.aspx?type=1");
			Assert.Contains("T6华东贸易", list.Body);
			Assert.Contains("T6华北机电", list.Body);
			// Only the search box is posted, so the list comes back filtered by "T6华东" alone.
			Page found = b.Post(list, "Btsearch", new Dictionary<string, string> { { "Txtsearch", "T6华东" } });
			Assert.Contains("T6华东贸易", found.Body);
			Assert.DoesNotContain("T6华北机电", found.Body);

			Assert.Equal(302, Submit(b, "Cl/ClEdit.aspx?mode=edit&id=" + id, "BtSubmit", "Melvovex_TalbeTra_Phone=021-5555").Status);
			Assert.Equal("021-5555", site.Scalar("SELECT Melvovex_TalbeTra_Phone FROM Melvovex_TalbeTra_Client WHERE Melvovex_TalbeTra_Id=" + id));
			// A company added through type=1 carries IsClient=1.
			Assert.Equal(1L, site.Scalar("SELECT COUNT(*) FROM Melvovex_TalbeTra_Client WHERE IsClient=1 AND Melvovex_TalbeTra_Id=" + id));
			// Btcopy with a new name inserts a second row that keeps the phone saved just before.
			Assert.Equal(302, Submit(b, "Cl/ClEdit.aspx?mode=edit&id=" + id, "Btcopy", "Melvovex_TalbeTra_Name=T6华东贸易分公司").Status);
			Assert.Equal(1L, site.Scalar("SELECT COUNT(*) FROM Melvovex_TalbeTra_Client WHERE Melvovex_TalbeTra_Name='T6华东贸易分公司' AND Melvovex_TalbeTra_Phone='021-5555'"));
			Page back = Submit(b, "Cl/ClEdit.aspx?mode=edit&id=" + id, "Button2");
			Assert.EndsWith("Cl/Cl.aspx?type=1", back.Location);
			Assert.Contains("021-5555", b.Get("Cl/ClView.aspx?id=" + id).Body);

			list = b.Get("Cl/Cl.aspx?type=1");
			// Image buttons post name.x and name.y coordinates, so both are sent with the ticked
			// row checkbox.
			b.Post(list, "BtnDelete.x", new Dictionary<string, string> { { RowCheckBox(list, "T6华北机电"), "on" }, { "BtnDelete.x", "1" }, { "BtnDelete.y", "1" } });
			// Companies are removed outright, whereas the contacts below only get DeleteFlag Y.
			Assert.Equal(0L, site.Scalar("SELECT COUNT(*) FROM Melvovex_TalbeTra_Client WHERE Melvovex_TalbeTra_Name='T6华北机电'"));
		}

		[Fact]
		public void TheClientCountLimitStopsTheManufacturerListAbove360()
		{
			Browser b = site.Admin();
			Assert.Contains("DataGrid1", b.Get("Cl/Cl.aspx?type=3").Body);
			// The recursive CTE counts i from 1 to 361, so 361 rows go in. They are flagged
			// deleted, yet they still push the manufacturer list (type=3) past its limit, while
			// the company list (type=1) keeps its grid.
			site.Scalar("WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i+1 FROM n WHERE i<361) INSERT INTO Melvovex_TalbeTra_Client (Melvovex_TalbeTra_Name, IsOther, DeleteFlag) SELECT 'T6限额' || i, 1, 'Y' FROM n");
			try
			{
				Page page = b.Get("Cl/Cl.aspx?type=3");
				Assert.Equal(200, page.Status);
				Assert.DoesNotContain("DataGrid1", page.Body);
				Assert.Contains("DataGrid1", b.Get("Cl/Cl.aspx?type=1").Body);
			}
			finally
			{
				// The finally block removes the rows even when an assertion fails, so other tests
				// in the collection see the usual count.
				site.Scalar("DELETE FROM Melvovex_TalbeTra_Client WHERE Melvovex_TalbeTra_Name LIKE 'T6限额%'");
			}
		}

		[Fact]
		public void ContactsKeepBirthdaysMemosAndGoToTheRecycleBin()
		{
			Browser b = site.Admin();
			// Digits are literal in a custom format string, so this gives today's month and day in
			// the year 1980.
			string today = DateTime.Now.ToString("1980-MM-dd");
			// February 30 is no date, so this save is refused with a 200 reply.
			Page bad = Submit(b, "Cl/LinkmanEdit.aspx?mode=add", "BtSubmit", "Melvovex_TalbeTra_Name=T6王五", "Melvovex_TalbeTra_Birthday=1980-02-30");
			Assert.Equal(200, bad.Status);
			Assert.Equal(302, Submit(b, "Cl/LinkmanEdit.aspx?mode=add", "BtSubmit", "Melvovex_TalbeTra_Name=T6王五", "Melvovex_TalbeTra_Birthday=" + today).Status);
			Assert.Equal(302, Submit(b, "Cl/LinkmanEdit.aspx?mode=add", "BtSubmit", "Melvovex_TalbeTra_Name=T6赵六", "Melvovex_TalbeTra_Birthday=1980-01-01").Status);
			string id = Id("Linkman", "Melvovex_TalbeTra_Id", "Melvovex_TalbeTra_Name='T6王五'");

			Page memo = Submit(b, "Cl/LinkmanEdit.aspx?mode=edit&id=" + id, "Button6", "TextBox1=T6生日送花");
			Assert.Contains("T6生日送花", memo.Body);
			Assert.Equal(302, Submit(b, "Cl/LinkmanEdit.aspx?mode=edit&id=" + id, "BtSubmit", "Melvovex_TalbeTra_Mobile=13900001111").Status);
			Assert.Contains("13900001111", b.Get("Cl/linkmanview.aspx?id=" + id).Body);

			Page list = b.Get("Cl/Linkman.aspx");
			// Posting __EVENTTARGET RadioButtonList1$0 fires the list's postback for its first
			// item; only the Datagrid2 table is searched, so names elsewhere on the page do not
			// count.
			Page birthdays = b.Post(list, null, new Dictionary<string, string> { { "__EVENTTARGET", "RadioButtonList1$0" }, { "RadioButtonList1", "0" } });
			string grid2 = Regex.Match(birthdays.Body, "id=\"Datagrid2\".*?</table>", RegexOptions.Singleline).Value;
			Assert.Contains("T6王五", grid2);
			Assert.DoesNotContain("T6赵六", grid2);

			list = b.Get("Cl/Linkman.aspx");
			b.Post(list, "BtnDelete.x", new Dictionary<string, string> { { RowCheckBox(list, "T6赵六"), "on" }, { "BtnDelete.x", "1" }, { "BtnDelete.y", "1" } });
			Assert.Equal("Y", site.Scalar("SELECT DeleteFlag FROM Melvovex_TalbeTra_Linkman WHERE Melvovex_TalbeTra_Name='T6赵六'"));
			list = b.Get("Cl/Linkman.aspx");
			Assert.DoesNotContain("T6赵六", list.Body);
			// RadioButtonList2 value Y switches the list to the rows flagged deleted.
			Page bin = b.Post(list, null, new Dictionary<string, string> { { "__EVENTTARGET", "RadioButtonList2$1" }, { "RadioButtonList2", "Y" } });
			Assert.Contains("T6赵六", bin.Body);
		}

		/// <summary>Adds two records through an edit page, lists them, and moves one to the recycle bin.</summary>
		private void RecordJob(Browser b, string list, string edit, string table, string idColumn, string nameField, string column, string[] extra)
		{
			// For table "Service" the two rows are named T6Service甲 and T6Service乙, and both get
			// the extra fields.
			List<string> first = new List<string>(extra) { nameField + "=T6" + table + "甲" }, second = new List<string>(extra) { nameField + "=T6" + table + "乙" };
			Assert.Equal(302, Submit(b, "Cl/" + edit + "?mode=add", "BtSubmit", first.ToArray()).Status);
			Assert.Equal(302, Submit(b, "Cl/" + edit + "?mode=add", "BtSubmit", second.ToArray()).Status);
			string id = Id(table, idColumn, column + "='T6" + table + "甲'");
			Page page = b.Get("Cl/" + list);
			Assert.Contains("T6" + table + "甲", page.Body);
			// The row's edit link is posted as __EVENTTARGET; it is named like the delete checkbox
			// with ChkDelete replaced by ctl00, and the reply must point to the edit page for that
			// row's id.
			Page opened = b.Post(page, null, new Dictionary<string, string> { { "__EVENTTARGET", RowCheckBox(page, "T6" + table + "甲").Replace("ChkDelete", "ctl00") } });
			Assert.Contains(edit + "?mode=edit&id=" + id, opened.Body);
			page = b.Get("Cl/" + list);
			// Only 乙 is ticked, so 甲 stays for the callers' further checks.
			b.Post(page, "BtnDelete.x", new Dictionary<string, string> { { RowCheckBox(page, "T6" + table + "乙"), "on" }, { "BtnDelete.x", "1" }, { "BtnDelete.y", "1" } });
			Assert.Equal("Y", site.Scalar("SELECT DeleteFlag FROM Melvovex_TalbeTra_" + table + " WHERE " + column + "='T6" + table + "乙'"));
			Assert.DoesNotContain("T6" + table + "乙", b.Get("Cl/" + list).Body);
		}

		/// <summary>The id of a client the record lists can join to (they list only records of an existing client).</summary>
		private string Client()
		{
			// Each call inserts another row with the same name, and Id returns the newest one
			// through MAX.
			site.Scalar("INSERT INTO Melvovex_TalbeTra_Client (Melvovex_TalbeTra_Name, IsClient, DeleteFlag) VALUES ('T6记录客户', 1, 'N')");
			return Id("Client", "Melvovex_TalbeTra_Id", "Melvovex_TalbeTra_Name='T6记录客户'");
		}

		[Fact]
		public void ContactRecordsAreListedViewedAndRecycled()
		{
			Browser b = site.Admin();
			Assert.Contains("该值不能为空值", Submit(b, "Cl/CommunionEdit.aspx?mode=add", "BtSubmit", "Melvovex_TalbeTra_Name=").Body);
			// Client() runs while the argument array is built, so the client row exists before the
			// first add.
			RecordJob(b, "Communion.aspx", "CommunionEdit.aspx", "Communion", "Melvovex_TalbeTra_Id", "Melvovex_TalbeTra_Name", "Melvovex_TalbeTra_Name", new[] { "Melvovex_TalbeTra_Client=T6记录客户", "Melvovex_TalbeTra_Clientid=" + Client() });
			string id = Id("Communion", "Melvovex_TalbeTra_Id", "Melvovex_TalbeTra_Name='T6Communion甲'");
			Assert.Contains("T6Communion甲", b.Get("Cl/CommunionView.aspx?id=" + id).Body);
			// The export redirects to PrintInfoWord.aspx, which is then fetched in the same
			// session to read the merged document.
			Page export = b.Post(b.Get("Cl/Communion.aspx"), "Btoutput.x", new Dictionary<string, string> { { "Btoutput.x", "1" }, { "Btoutput.y", "1" } });
			Assert.EndsWith("include/PrintInfoWord.aspx", export.Location);
			string word = b.Get("include/PrintInfoWord.aspx").Body;
			// '.' does not match a newline, so (.|\n) lets the match run across lines from the
			// record name to the cells admin and 总经理室.
			Assert.Matches("T6Communion甲(.|\\n)*?<td>admin</td><td>总经理室</td>", word);
		}

		[Fact]
		public void ServicesAreSavedOnlyByTheirOwner()
		{
			Browser b = site.Admin();
			// The impossible date and the money value with a unit are posted in separate submits,
			// so each validation shows on its own.
			Assert.Equal(200, Submit(b, "Cl/ServiceEdit.aspx?mode=add", "BtSubmit", "Wsdn_TalbeTra_Title=T6坏日期", "Wsdn_TalbeTra_Client=T6客户", "Wsdn_TalbeTra_FromTime=2026-02-30").Status);
			Assert.Contains("请输入正确的小数值", Submit(b, "Cl/ServiceEdit.aspx?mode=add", "BtSubmit", "Wsdn_TalbeTra_Title=T6坏费用", "Wsdn_TalbeTra_Client=T6客户", "Wsdn_TalbeTra_Money=12元").Body);
			RecordJob(b, "Service.aspx", "ServiceEdit.aspx", "Service", "Melvovex_TalbeTra_Id", "Wsdn_TalbeTra_Title", "Melvovex_TalbeTra_Title", new[] { "Wsdn_TalbeTra_Client=T6记录客户", "Wsdn_TalbeTra_Clientid=" + Client() });
			string id = Id("Service", "Melvovex_TalbeTra_Id", "Melvovex_TalbeTra_Title='T6Service甲'");
			Assert.Equal(302, Submit(b, "Cl/ServiceEdit.aspx?mode=edit&id=" + id, "BtSubmit", "Wsdn_TalbeTra_Way=上门").Status);
			Assert.Equal("上门", site.Scalar("SELECT Melvovex_TalbeTra_Way FROM Melvovex_TalbeTra_Service WHERE Melvovex_TalbeTra_Id=" + id));
			Assert.Contains("上门", b.Get("Cl/ServiceView.aspx?id=" + id).Body);

			// This user gets a9 at 4; the reply to the Submit is not checked, only that the stored
			// way is still 上门.
			Browser other = LogIn("T6服务员", "a9|4");
			Submit(other, "Cl/ServiceEdit.aspx?mode=edit&id=" + id, "BtSubmit", "Wsdn_TalbeTra_Way=电话");
			Assert.Equal("上门", site.Scalar("SELECT Melvovex_TalbeTra_Way FROM Melvovex_TalbeTra_Service WHERE Melvovex_TalbeTra_Id=" + id));
		}

		[Fact]
		public void WorkOrdersKeepTheirPublicFlagWhenEdited()
		{
			Browser b = site.Admin();
			// The IsPublic box is ticked when adding; the later edit posts the form as read back,
			// so the box stays checked and the flag stays Y.
			RecordJob(b, "WorkForm.aspx", "WorkFormEdit.aspx", "WorkForm", "Id", "Melvovex_TalbeTra_Reason", "Melvovex_TalbeTra_Reason", new[] { "Melvovex_TalbeTra_Type=维修", "Melvovex_TalbeTra_IsPublic=on" });
			string id = Id("WorkForm", "Id", "Melvovex_TalbeTra_Reason='T6WorkForm甲'");
			Assert.Equal(302, Submit(b, "Cl/WorkFormEdit.aspx?mode=edit&id=" + id, "BtSubmit", "Melvovex_TalbeTra_Phone=13800").Status);
			Assert.Equal("Y", site.Scalar("SELECT Melvovex_TalbeTra_IsPublic FROM Melvovex_TalbeTra_WorkForm WHERE Id=" + id));
			Assert.Contains("13800", b.Get("Cl/WorkFormView.aspx?id=" + id).Body);
			Assert.Equal(302, Submit(b, "Cl/WorkFormEdit.aspx?mode=add", "BtSubmit", "Melvovex_TalbeTra_Reason=T6WorkForm丙", "Melvovex_TalbeTra_Type=维修").Status);
			// This user has a10 at 3 and a page size of 1, so searching for the single row 丙 must
			// give exactly one page.
			Assert.Equal(1, Submit(LogIn("T6工单翻页", "a10, PageSizeB|3, 1"), "Cl/WorkForm.aspx", "Btsearch", "Txtsearch=T6WorkForm丙").Pages);
		}

		[Fact]
		public void ComplaintsAndSuggestionsOfferANewRecordInAddMode()
		{
			Browser b = site.Admin();
			Assert.Contains("该值不能为空值", Submit(b, "Cl/ClientFeedBackEdit.aspx?mode=add", "BtSubmit", "Melvovex_TalbeTra_Reason=T6空类型").Body);
			RecordJob(b, "ClientFeedBack.aspx", "ClientFeedBackEdit.aspx", "Repine", "Melvovex_TalbeTra_Id", "Melvovex_TalbeTra_Reason", "Melvovex_TalbeTra_Reason", new[] { "Melvovex_TalbeTra_Type=质量" });
			// After a save, include/Isok.aspx offers a link back to add mode of the same edit
			// page.
			Assert.Contains("ClientFeedBackEdit.aspx?mode=add", b.Get("include/Isok.aspx").Body);
			RecordJob(b, "ClientSuggest.aspx", "ClientSuggestEdit.aspx", "Advise", "Melvovex_TalbeTra_Id", "Melvovex_TalbeTra_Product", "Melvovex_TalbeTra_Product", new[] { "Melvovex_TalbeTra_Type=产品" });
			Assert.Contains("ClientSuggestEdit.aspx?mode=add", b.Get("include/Isok.aspx").Body);
			Page again = Submit(b, "Cl/ClientSuggestEdit.aspx?mode=add", "BtSubmit", "Melvovex_TalbeTra_Type=产品", "Melvovex_TalbeTra_Product=T6再来一条");
			Assert.Equal(302, again.Status);
		}

		[Fact]
		public void ProjectsAreAddedEditedAndDeletedAboveLevelThree()
		{
			Browser b = site.Admin();
			// Month 13 makes StartTime invalid, so the form comes back with 200.
			Assert.Equal(200, Submit(b, "Cl/ProjectEdit.aspx?type=new", "BtEdit", "Wsdn_TalbeTra_Project=T6坏日期", "StartTime=2026-13-01").Status);
			Assert.Equal(302, Submit(b, "Cl/ProjectEdit.aspx?type=new", "BtEdit", "Wsdn_TalbeTra_Project=T6网络改造", "Wsdn_TalbeTra_Client=T6客户", "SumCount=5000").Status);
			Assert.Equal(302, Submit(b, "Cl/ProjectEdit.aspx?type=new", "BtEdit", "Wsdn_TalbeTra_Project=T6机房建设", "Wsdn_TalbeTra_Client=T6客户").Status);
			string id = Id("Project", "ProjectId", "Melvovex_TalbeTra_Project='T6网络改造'"), other = Id("Project", "ProjectId", "Melvovex_TalbeTra_Project='T6机房建设'");
			Assert.Contains("T6机房建设", b.Get("Cl/Project.aspx").Body);
			// ?ID= opens the existing project for editing; SumCount is compared as a double
			// because it is read back as a number.
			Assert.Equal(302, Submit(b, "Cl/ProjectEdit.aspx?ID=" + id, "BtEdit", "SumCount=6000").Status);
			Assert.Equal(6000.0, Convert.ToDouble(site.Scalar("SELECT SumCount FROM Melvovex_TalbeTra_Project WHERE ProjectId=" + id)));

			// With a7 at 3 the delete page renders Button1 disabled; the admin's post to the same
			// page then flags the row.
			Browser low = LogIn("T6项目员", "a7|3");
			Page refused = low.Get("Cl/projectdelete.aspx?id=" + other);
			Assert.Matches("<input[^>]*name=\"Button1\"[^>]*disabled", refused.Body);
			Assert.Equal(302, Submit(b, "Cl/projectdelete.aspx?id=" + other, "Button1").Status);
			Assert.Equal("Y", site.Scalar("SELECT DeleteFlag FROM Melvovex_TalbeTra_Project WHERE ProjectId=" + other));
			Assert.DoesNotContain("T6机房建设", b.Get("Cl/Project.aspx").Body);

			// Opening by StrName edits the project of that name rather than adding one: the count
			// stays 1 and the original id gets the new SumCount.
			Assert.Equal(302, Submit(b, "Cl/ProjectEdit.aspx?StrName=" + HttpUtility.UrlEncode("T6网络改造"), "BtEdit", "SumCount=7000").Status);
			Assert.Equal("1", Convert.ToString(site.Scalar("SELECT COUNT(*) FROM Melvovex_TalbeTra_Project WHERE Melvovex_TalbeTra_Project='T6网络改造'")));
			Assert.Equal(7000.0, Convert.ToDouble(site.Scalar("SELECT SumCount FROM Melvovex_TalbeTra_Project WHERE ProjectId=" + id)));
		}

		[Fact]
		public void ActionPlansShowInTheirMonthCalendarAndGoToTheRecycleBin()
		{
			Browser b = site.Admin();
			// The plan runs from the first to the third day of the current month, so this month's
			// calendar shows it.
			string from = DateTime.Now.ToString("yyyy-MM-01"), to = DateTime.Now.ToString("yyyy-MM-03");
			Assert.Equal(200, Submit(b, "Office/ActionEdit.aspx?mode=add", "BtSubmit", "Wsdn_TalbeTra_Title=T6坏日期", "Wsdn_TalbeTra_FromTime=2026-12-32", "Wsdn_TalbeTra_ToTime=" + to).Status);
			// The info value holds quotes and an '=' to check that it is stored unchanged, as read
			// back below.
			Assert.Equal(302, Submit(b, "Office/ActionEdit.aspx?mode=add", "BtSubmit", "Wsdn_TalbeTra_Title=T6拜访客户", "Wsdn_TalbeTra_FromTime=" + from, "Wsdn_TalbeTra_ToTime=" + to, "IsNotify=on", "BeforeDay=1", "Wsdn_TalbeTra_Info=<p class='a'>O'Neil</p>").Status);
			Assert.Equal(302, Submit(b, "Office/ActionEdit.aspx?mode=add", "BtSubmit", "Wsdn_TalbeTra_Title=T6电话回访", "Wsdn_TalbeTra_FromTime=" + from, "Wsdn_TalbeTra_ToTime=" + from).Status);
			string id = Id("Action", "Melvovex_TalbeTra_Id", "Melvovex_TalbeTra_Title='T6拜访客户'");
			Assert.Equal("1", Convert.ToString(site.Scalar("SELECT BeforeDay FROM Melvovex_TalbeTra_Action WHERE Melvovex_TalbeTra_Id=" + id)));
			Assert.Equal("<p class='a'>O'Neil</p>", site.Scalar("SELECT Melvovex_TalbeTra_Info FROM Melvovex_TalbeTra_Action WHERE Melvovex_TalbeTra_Id=" + id));
			// One edit link for each of the three days gives three matches.
			Assert.Equal(3, Regex.Matches(b.Get("Office/ActionCal.aspx").Body, "ActionEdit.aspx\\?id=" + id + "&mode=edit").Count);

			Page list = b.Get("Office/Action.aspx");
			Assert.Contains("T6拜访客户", list.Body);
			// BtnDelete here is a plain button, so no .x/.y coordinates are posted.
			b.Post(list, "BtnDelete", new Dictionary<string, string> { { RowCheckBox(list, "T6电话回访"), "on" } });
			list = b.Get("Office/Action.aspx");
			Assert.DoesNotContain("T6电话回访", list.Body);
			// DropDownList1 value Y together with Button1 shows the deleted plans.
			Assert.Contains("T6电话回访", b.Post(list, "Button1", new Dictionary<string, string> { { "DropDownList1", "Y" } }).Body);
		}

		[Fact]
		public void TheChartsLeadFromAYearToItsMonthsAndFromAMonthToItsClientTypes()
		{
			Browser b = site.Admin();
			// Three rows in March 2019: two of type T6代理 and one of type T6直销.
			site.Scalar("INSERT INTO Melvovex_TalbeTra_Client (Melvovex_TalbeTra_Name, Melvovex_TalbeTra_ClinetType, Melvovex_TalbeTra_Time, DeleteFlag) VALUES ('T6图表甲', 'T6代理', '2019-03-05 10:00:00', 'N'), ('T6图表乙', 'T6代理', '2019-03-09 10:00:00', 'N'), ('T6图表丙', 'T6直销', '2019-03-20 10:00:00', 'N')");
			Page years = b.Get("Analyse/AnalyseView1.aspx");
			Assert.Contains("data:image/png;base64,", years.Body);
			Assert.Contains("ClickClient.aspx?x=", years.Body);
			// &amp; appears because the link sits in an HTML attribute; value=3 matches the three
			// 2019 rows.
			Assert.Contains("xLabel=2019&amp;value=3", years.Body);
			Page months = b.Get("Analyse/ClickClient.aspx?xLabel=2019&value=3");
			// March appears as x=2 with value=3, since all three rows fall in that month.
			Assert.Contains("ClickClient1.aspx?year=2019&amp;x=2&amp;xLabel=3%e6%9c%88&amp;value=3", months.Body);
			Page types = b.Get("Analyse/ClickClient1.aspx?year=2019&x=2&value=3");
			Assert.Contains("StatusClient.aspx?x=", types.Body);
			// value=2 matches the two T6代理 rows of that month.
			Assert.Contains("value=2", types.Body);
			// The radio item's value names the grouping column, so this post groups the chart by
			// client type.
			Assert.Contains("T6代理", b.Post(b.Get("Analyse/AnalyseView.aspx"), null, new Dictionary<string, string> { { "__EVENTTARGET", "RadioButtonList1$0" }, { "RadioButtonList1", "Melvovex_TalbeTra_ClinetType" } }).Body);
			Assert.Equal(200, b.Get("Analyse/StatusClient.aspx").Status);
		}

		[Fact]
		public void RightLevelsBelowAnActionHideOrRefuseIt()
		{
			// This reader has a1 at 1, a14 at 2 and c4 at 1.
			Browser reader = LogIn("T6只读员", "a1, a14, c4|1, 2, 1");
			Page list = reader.Get("Cl/Cl.aspx?type=1");
			Assert.DoesNotContain("name=\"ImBtAdd\"", list.Body);
			Assert.DoesNotContain("name=\"BtnDelete\"", list.Body);
			Assert.Contains("没有访问这个页面的权限", reader.Get("Cl/Cl.aspx?type=2").Body);
			Assert.Contains("没有访问这个页面的权限", reader.Get("Analyse/AnalyseView1.aspx").Body);
			Assert.Contains("没有访问这个页面的权限", reader.Get("Cl/Linkman.aspx").Body);
			Page actions = reader.Get("Office/Action.aspx");
			Assert.Matches("<input[^>]*name=\"BtnDelete\"[^>]*disabled", actions.Body);
			Assert.Matches("<input[^>]*name=\"ImBtAdd\"[^>]*disabled", actions.Body);
			// a reader may not save even his own action plan
			site.Scalar("INSERT INTO Melvovex_TalbeTra_Action (Melvovex_TalbeTra_Name, Melvovex_TalbeTra_Title, Melvovex_TalbeTra_Department, Melvovex_TalbeTra_FromTime, Melvovex_TalbeTra_ToTime, BeforeDay, BeforeHour, BeforeMinute, DeleteFlag) VALUES ('T6只读员', 'T6自己的行动', '销售部', '2020-01-01 09:00:00', '2020-01-01 10:00:00', '0', '0', '0', 'N')");
			string own = Id("Action", "Melvovex_TalbeTra_Id", "Melvovex_TalbeTra_Title='T6自己的行动'");
			Assert.Matches("<input[^>]*name=\"BtSubmit\"[^>]*disabled", reader.Get("Office/ActionEdit.aspx?id=" + own + "&mode=edit").Body);

			// With a1 at 2 the company list shows the add button but still no delete button.
			Browser writer = LogIn("T6录入员", "a1, a6|2, 2");
			list = writer.Get("Cl/Cl.aspx?type=1");
			Assert.Contains("name=\"ImBtAdd\"", list.Body);
			Assert.DoesNotContain("name=\"BtnDelete\"", list.Body);
			Assert.DoesNotContain("name=\"Btoutput\"", writer.Get("Cl/Linkman.aspx").Body);
		}

		[Fact]
		public void TheCustomerDataScopeH8DecidesWhichCompaniesAUserSees()
		{
			// Each row differs from the users' department 销售部 in a single respect: public from
			// another department, owned by T6范围零 in another department, same department in 北京, and
			// same department in 上海.
			foreach (string c in new[] { "'T6范围公开', 'Y', '财务部', '某人', '北京'", "'T6范围自己的', 'N', '财务部', 'T6范围零', '北京'",
				"'T6范围同部门', 'N', '销售部', '某人', '北京'", "'T6范围上海', 'N', '销售部', '某人', '上海'" })
				site.Scalar("INSERT INTO Melvovex_TalbeTra_Client (Melvovex_TalbeTra_Name, Melvovex_TalbeTra_IsPublic, Melvovex_TalbeTra_Department, Melvovex_TalbeTra_Employee, Melvovex_TalbeTra_City, IsClient, DeleteFlag) VALUES (" + c + ", 1, 'N')");

			// h8 = 0: public companies and the user's own.
			string own = LogIn("T6范围零", "a1, h8|1, 0").Get("Cl/Cl.aspx?type=1").Body;
			Assert.Contains("T6范围公开", own);
			Assert.Contains("T6范围自己的", own);
			Assert.DoesNotContain("T6范围同部门", own);

			// h8 = 1: public companies and the department's, narrowed by the scope's cities.
			string department = LogIn("T6范围部门", "a1, h8|1, 1").Get("Cl/Cl.aspx?type=1").Body;
			// T6范围自己的 belongs to 财务部 and is not public, so the department scope leaves it out.
			Assert.Contains("T6范围同部门", department);
			Assert.DoesNotContain("T6范围自己的", department);
			// SCITY takes a string, hence the quotes in the value list.
			string shanghai = LogIn("T6范围上海员", "a1, h8, SCITY|1, 1, '上海'").Get("Cl/Cl.aspx?type=1").Body;
			Assert.Contains("T6范围上海", shanghai);
			// The same-department row lies in 北京, so the city scope narrows it away.
			Assert.DoesNotContain("T6范围同部门", shanghai);
		}

		[Fact]
		public void PagesWithEmptyCodeOpen()
		{
			Browser b = site.Admin();
			// Each page only has to answer 200.
			foreach (string page in new[] { "Cl/ClCare.aspx", "Cl/clTrace.aspx", "Cl/ClientTrace.aspx", "Analyse/Viewclient.aspx" })
				Assert.Equal(200, b.Get(page).Status);
		}
	}
}
