/*
 * Drives the office and message pages end to end through the shared Site fixture. Each test logs a
 * Browser in, fetches a page, posts it back with Submit the way a browser would, and then checks
 * both the returned HTML and the rows read back through Site.Scalar. Helpers build form posts
 * (Submit), create employees with chosen right columns (User) and assert the redirect to the
 * success page (Ok). All tests in the "site" collection share one database, so most lookups go by
 * a title just written or by max(Melvovex_TalbeTra_Id) of the table. RichTextPages feeds two tests
 * that loop over every rich-text editor through SaveRichText.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using Xunit;

namespace Enterprise.Tests
{
	/// <summary>
	/// Office and messages: notices, meetings, training, knowledge, leave, out-of-office,
	/// reimbursements, contracts, office assets, pictures, stored files, the action view and the
	/// internal messages, driven through their pages.
	/// </summary>
	[Collection("site")]
	public class OfficeTests
	{
		/// <summary>
		/// Collection fixture that supplies the base URL, the web folder, logins and direct SQL
		/// through Scalar; its database is shared by every test in the collection.
		/// </summary>
		private readonly Site site;

		/// <summary>
		/// xUnit passes the collection fixture in here, so every test in this class works on the
		/// same Site instance.
		/// </summary>
		public OfficeTests(Site site)
		{
			this.site = site;
		}

		private static string Q(string s)
		{
			// Doubles each single quote so a value can sit inside a SQL string literal built by
			// concatenation; for example O'Neil becomes O''Neil.
			return s.Replace("'", "''");
		}

		private string S(string sql)
		{
			// Convert.ToString turns a null result into an empty string, so a missing row reads as
			// empty instead of throwing.
			return Convert.ToString(site.Scalar(sql));
		}

		/// <summary>Posts the page as a browser would: its text boxes, text areas, lists and ticked boxes, then the given fields (name, value, …).</summary>
		private static Page Submit(Browser b, Page p, string button, params string[] kv)
		{
			// Field map posted as the form body; a later write for the same name replaces an
			// earlier one, which is how the kv pairs override what the page showed.
			Dictionary<string, string> f = new Dictionary<string, string>();
			// Only inputs whose type is text or checkbox are read here; hidden, password and
			// submit inputs do not match this pattern.
			foreach (Match m in Regex.Matches(p.Body, "<input[^>]*type=\"(text|checkbox)\"[^>]*>"))
			{
				// A browser does not post disabled controls, so any tag containing the word
				// disabled anywhere is dropped.
				if (m.Value.Contains("disabled")) continue;
				// Name and value are looked up separately in the tag text, so their order inside
				// the tag does not matter.
				Match n = Regex.Match(m.Value, "name=\"([^\"]*)\""), v = Regex.Match(m.Value, "value=\"([^\"]*)\"");
				// An input without a name can't be posted and is ignored.
				if (!n.Success) continue;
				// A text box posts its HTML-decoded value (value="a&amp;b" gives a&b), or an empty
				// string when it has no value attribute; a checkbox posts on only when ticked, and
				// an unticked one is left out, as a browser does it.
				if (m.Groups[1].Value == "text") f[n.Groups[1].Value] = v.Success ? HttpUtility.HtmlDecode(v.Groups[1].Value) : "";
				else if (m.Value.Contains("checked")) f[n.Groups[1].Value] = "on";
			}
			foreach (Match m in Regex.Matches(p.Body, "<textarea[^>]*name=\"([^\"]*)\"[^>]*>(.*?)</textarea>", RegexOptions.Singleline))
				f[m.Groups[1].Value] = HttpUtility.HtmlDecode(Regex.Replace(m.Groups[2].Value, "^\r?\n", ""));
			foreach (Match m in Regex.Matches(p.Body, "<select[^>]*name=\"([^\"]*)\"[^>]*>(.*?)</select>", RegexOptions.Singleline))
			{
				// The marked option is found only when selected comes directly before value in the
				// tag.
				Match o = Regex.Match(m.Groups[2].Value, "<option selected=\"selected\" value=\"([^\"]*)\"");
				// When no option is marked, the first option with a value is used, as a browser
				// posts the first entry of a single-choice list.
				if (!o.Success) o = Regex.Match(m.Groups[2].Value, "<option[^>]*value=\"([^\"]*)\"");
				// A list with no options posts nothing.
				if (o.Success) f[m.Groups[1].Value] = HttpUtility.HtmlDecode(o.Groups[1].Value);
			}
			// Image buttons are passed as name.x: a browser posts click coordinates as name.x and
			// name.y, so both are set to 1 and no plain button name goes on to Post.
			if (button != null && button.EndsWith(".x"))
			{
				f[button] = "1";
				// Swaps the trailing x for y; for example BtnDelete.x also adds BtnDelete.y=1.
				f[button.Substring(0, button.Length - 1) + "y"] = "1";
				button = null;
			}
			// kv is read in name/value pairs; a null value removes the field so a test can make a
			// control absent, and kv must have an even length or kv[i + 1] goes past the end.
			for (int i = 0; i < kv.Length; i += 2)
				if (kv[i + 1] == null) f.Remove(kv[i]); else f[kv[i]] = kv[i + 1];
			// Post gets the page, the clicked button's name (null for image buttons and
			// __EVENTTARGET postbacks) and the assembled fields.
			return b.Post(p, button, f);
		}

		private Browser LogIn(string name)
		{
			// Every account made in these tests shares one fixed password, so only the name
			// varies.
			return site.LogIn(name, "pw");
		}

		/// <summary>An employee of 销售部 with the given right flags ("c3=1,c9=3").</summary>
		private Browser User(string name, string flags)
		{
			// Each pair becomes an extra column and value in the INSERT; for example "c3=1,c9=3"
			// gives the columns ", c3, c9" and the values ", 1, 3". Values go in unquoted, so they
			// must be numbers.
			string columns = "", values = "";
			foreach (string f in flags.Split(','))
			{
				string[] kv = f.Split('=');
				columns += ", " + kv[0];
				values += ", " + kv[1];
			}
			// The name is escaped through Q; the right code and department are the same for every
			// user made here.
			site.Scalar("INSERT INTO Melvovex_TalbeTra_Employee (Melvovex_TalbeTra_Name, PassWord, RightCode, Melvovex_TalbeTra_Department" + columns + ") VALUES ('" + Q(name) + "', 'pw', '办公', '销售部'" + values + ")");
			// The new employee is logged in at once, so the returned browser carries that user's
			// rights.
			return LogIn(name);
		}

		private static string Ok(Page p)
		{
			// A successful save answers with a 302 to include/Isok.aspx; the failure message
			// carries status, target and body so a refused save shows the page's validation text.
			Assert.True(p.Status == 302 && p.Location.EndsWith("include/Isok.aspx"), p.Status + " " + p.Location + " " + p.Body);
			return p.Location;
		}

		[Fact]
		public void NoticeWithRemindFlagIsListedSearchedCommentedAndRecycled()
		{
			Browser b = site.Admin();
			Page add = b.Get("Office/NotesEdit.aspx?mode=add");
			// The same add page object is reused for every submit below, so each post starts from
			// the fields as first served; an empty title is refused with the required-value
			// message.
			Page refused = Submit(b, add, "BtSubmit", "Melvovex_TalbeTra_Title", "");
			Assert.Contains("该值不能为空值", refused.Body);
			// The ticked remind box is stored as Y and a notify time is filled in, as the two
			// checks below confirm.
			Ok(Submit(b, add, "BtSubmit", "Melvovex_TalbeTra_Title", "全员大会通知", "Melvovex_TalbeTra_IsChecked", "on", "Melvovex_TalbeTra_Info", "周五下午开会"));
			// A second notice whose title does not contain the search word, so the search has
			// something to drop.
			Ok(Submit(b, add, "BtSubmit", "Melvovex_TalbeTra_Title", "放假安排"));
			string id = S("select Melvovex_TalbeTra_Id from Melvovex_TalbeTra_Notes where Melvovex_TalbeTra_Title='全员大会通知'");
			Assert.Equal("Y", S("select Melvovex_TalbeTra_IsChecked from Melvovex_TalbeTra_Notes where Melvovex_TalbeTra_Id=" + id));
			Assert.NotEqual("", S("select NotifyTime from Melvovex_TalbeTra_Notes where Melvovex_TalbeTra_Id=" + id));

			Page list = b.Get("Office/Notes.aspx");
			Assert.Contains("全员大会通知", list.Body);
			// Searching for part of a title keeps the matching notice and drops the other one.
			Page found = Submit(b, list, "Btsearch", "Txtsearch", "大会");
			Assert.Contains("全员大会通知", found.Body);
			Assert.DoesNotContain("放假安排", found.Body);
			// An employee with c3 of 3 and a page size of one (PageSizeB); only one notice matches
			// the search, so the result has one page even at one row per page.
			site.Scalar("INSERT INTO Melvovex_TalbeTra_Employee (Melvovex_TalbeTra_Name, PassWord, RightCode, Melvovex_TalbeTra_Department, c3, PageSizeB) VALUES ('通知翻页员', 'pw', '办公', '总经理室', 3, 1)");
			Browser pager = LogIn("通知翻页员");
			Assert.Equal(1, Submit(pager, pager.Get("Office/Notes.aspx"), "Btsearch", "Txtsearch", "大会").Pages);

			Page edit = b.Get("Office/NotesEdit.aspx?mode=edit&id=" + id);
			// Button6 posts the TextBox1 comment, and the returned edit page lists it.
			Page commented = Submit(b, edit, "Button6", "TextBox1", "收到，准时参加");
			Assert.Contains("收到，准时参加", commented.Body);
			Assert.Contains("周五下午开会", b.Get("Office/NoteView.aspx?id=" + id).Body);

			// The list is searched first so the matching notice is the first grid row, the one the
			// DataGrid1$ctl02 checkbox refers to.
			list = Submit(b, list, "Btsearch", "Txtsearch", "大会");
			// Deleting sets DeleteFlag to Y instead of removing the row: the notice leaves the
			// list but stays in the table, and the log table records the deletion together with
			// the id.
			Page recycled = Submit(b, list, "BtnDelete.x", "DataGrid1$ctl02$ChkDelete", "on");
			Assert.Equal("Y", S("select DeleteFlag from Melvovex_TalbeTra_Notes where Melvovex_TalbeTra_Id=" + id));
			Assert.DoesNotContain("全员大会通知", b.Get("Office/Notes.aspx").Body);
			Assert.Contains("删除公告" + id, S("select group_concat(Melvovex_TalbeTra_Info) from Melvovex_TalbeTra_LogDo"));
		}

		[Fact]
		public void MeetingIsEditedCopiedPrintedAndExported()
		{
			Browser b = site.Admin();
			Page add = b.Get("Office/MeetingEdit.aspx?mode=add");
			// A start time that is not a date is refused with a validation message.
			Assert.Contains("ValidateMessage", Submit(b, add, "BtSubmit", "Melvovex_TalbeTra_Name", "季度总结", "Melvovex_TalbeTra_StartTime", "明天").Body);
			Ok(Submit(b, add, "BtSubmit", "Melvovex_TalbeTra_Name", "季度总结会", "Melvovex_TalbeTra_StartTime", "2026-03-01 09:00", "Melvovex_TalbeTra_EndTime", "2026-03-01 11:00", "Melvovex_TalbeTra_Chair", "张总"));
			string id = S("select max(Melvovex_TalbeTra_Id) from Melvovex_TalbeTra_Meeting");
			Page edit = b.Get("Office/MeetingEdit.aspx?mode=edit&id=" + id);
			// Only the name is overridden; every other field goes back as the edit page showed it.
			Ok(Submit(b, edit, "BtSubmit", "Melvovex_TalbeTra_Name", "季度总结会(改)"));
			Assert.Equal("季度总结会(改)", S("select Melvovex_TalbeTra_Name from Melvovex_TalbeTra_Meeting where Melvovex_TalbeTra_Id=" + id));
			// Fetched again so the copy starts from the renamed record.
			edit = b.Get("Office/MeetingEdit.aspx?mode=edit&id=" + id);
			// Btcopy saves a second row with the same name, giving a count of two.
			Ok(Submit(b, edit, "Btcopy"));
			Assert.Equal("2", S("select count(*) from Melvovex_TalbeTra_Meeting where Melvovex_TalbeTra_Name='季度总结会(改)'"));
			// Print redirects to the shared print page, which then shows the record's name.
			Assert.EndsWith("include/PrintInfo.aspx", Submit(b, edit, "BtPrint").Location);
			Assert.Contains("季度总结会(改)", b.Get("include/PrintInfo.aspx").Body);
			Page list = b.Get("Office/Meeting.aspx");
			// An __EVENTTARGET postback for the first grid row's link button; the response
			// contains an edit link for a meeting.
			Assert.Contains("MeetingEdit.aspx?mode=edit&id=", Submit(b, list, null, "__EVENTTARGET", "DataGrid1$ctl02$ctl00").Body);
			// Btoutput is an image button; the Word export goes through a shared page that then
			// holds the chair's name.
			Assert.EndsWith("include/PrintInfoWord.aspx", Submit(b, list, "Btoutput.x").Location);
			Assert.Contains("张总", b.Get("include/PrintInfoWord.aspx").Body);

			// a meeting that is not public is shown to its own department only
			site.Scalar("INSERT INTO Melvovex_TalbeTra_Meeting (Melvovex_TalbeTra_Name, Melvovex_TalbeTra_Department, Melvovex_TalbeTra_IsPublic, DeleteFlag) VALUES ('财务内部会', '财务部', 'N', 'N')");
			// The meeting is inserted directly with another department and IsPublic N.
			string closed = S("select max(Melvovex_TalbeTra_Id) from Melvovex_TalbeTra_Meeting");
			Assert.Contains("财务内部会", b.Get("Office/MeetingView.aspx?id=" + closed).Body);
			// The admin sees the meeting, but a sales user with c1=1 does not: it belongs to
			// another department and is not public.
			Assert.DoesNotContain("财务内部会", User("meeting_sales", "c1=1").Get("Office/MeetingView.aspx?id=" + closed).Body);
		}

		[Fact]
		public void TrainingLectureKeepsAFeeWithCents()
		{
			Browser b = site.Admin();
			Page add = b.Get("Office/TrainEdit.aspx?mode=add");
			// A fee that is not a number is refused.
			Assert.Contains("ValidateMessage", Submit(b, add, "BtSubmit", "Melvovex_TalbeTra_Name", "安全培训", "Melvovex_TalbeTra_Pay", "十元").Body);
			Ok(Submit(b, add, "BtSubmit", "Melvovex_TalbeTra_Name", "安全培训", "Melvovex_TalbeTra_StartTime", "2026-04-01 14:00", "Melvovex_TalbeTra_EndTime", "2026-04-01 16:00", "Melvovex_TalbeTra_Pay", "12.5"));
			string id = S("select max(Melvovex_TalbeTra_Id) from Melvovex_TalbeTra_ChairTalk");
			// The fee is kept with its decimal part: 12.5 is stored, not a whole number.
			Assert.Equal("12.5", S("select Melvovex_TalbeTra_Pay from Melvovex_TalbeTra_ChairTalk where Melvovex_TalbeTra_Id=" + id));
			Assert.Contains("安全培训", b.Get("Office/Train.aspx").Body);
			Assert.Contains("12.5", b.Get("Office/TrainView.aspx?id=" + id).Body);
		}

		[Fact]
		public void KnowledgeEntryIsSavedListedAndViewed()
		{
			Browser b = site.Admin();
			Page add = b.Get("Office/KnowledgeEdit.aspx?mode=add");
			// This editor uses Wsdn_TalbeTra_ field names, while the table keeps the
			// Melvovex_TalbeTra_Id key read below; an empty name is refused.
			Assert.Contains("ValidateMessage", Submit(b, add, "BtSubmit", "Wsdn_TalbeTra_Name", "").Body);
			Ok(Submit(b, add, "BtSubmit", "Wsdn_TalbeTra_Name", "报销流程说明", "Wsdn_TalbeTra_Class", "制度", "Wsdn_TalbeTra_Info", "先填单后审批"));
			string id = S("select max(Melvovex_TalbeTra_Id) from Melvovex_TalbeTra_Knowledge");
			Assert.Contains("报销流程说明", b.Get("Office/Knowledge.aspx").Body);
			Page view = b.Get("Office/KnowledgeView.aspx?id=" + id);
			Assert.Contains("先填单后审批", view.Body);
			Assert.Contains("制度", view.Body);
		}

		private string NewLeave(Browser b, string title)
		{
			// Saves a personal-leave record with fixed times and returns the newest leave id, so
			// no other leave may be saved in between.
			Page add = b.Get("Office/LeaveEdit.aspx?mode=add");
			Ok(Submit(b, add, "BtSubmit", "Melvovex_TalbeTra_Title", title, "Melvovex_TalbeTra_Type", "事假", "Melvovex_TalbeTra_StartTime", "2026-05-01 09:00", "Melvovex_TalbeTra_EndTime", "2026-05-02 18:00"));
			return S("select max(Melvovex_TalbeTra_Id) from Melvovex_TalbeTra_Leave");
		}

		[Fact]
		public void LeaveIsApprovedAndThenLockedAgainstEditing()
		{
			Browser b = site.Admin();
			// An empty title is refused with a validation message.
			Assert.Contains("ValidateMessage", Submit(b, b.Get("Office/LeaveEdit.aspx?mode=add"), "BtSubmit", "Melvovex_TalbeTra_Title", "").Body);
			string id = NewLeave(b, "回老家办事");
			Assert.Contains("回老家办事", b.Get("Office/Leave.aspx").Body);
			Page edit = b.Get("Office/LeaveEdit.aspx?mode=edit&id=" + id);
			// Btcheck approves the record: IsChecked becomes Y and OKMan the approving login's
			// name.
			Assert.Contains("已成功审核记录", Submit(b, edit, "Btcheck").Body);
			// || is SQL string concatenation, so both columns are compared in one value such as
			// Y|admin.
			Assert.Equal("Y|admin", S("select Melvovex_TalbeTra_IsChecked || '|' || Melvovex_TalbeTra_OKMan from Melvovex_TalbeTra_Leave where Melvovex_TalbeTra_Id=" + id));
			edit = b.Get("Office/LeaveEdit.aspx?mode=edit&id=" + id);
			// After approval both the save and the approve button are rendered disabled.
			Assert.Matches("<input[^>]*name=\"BtSubmit\"[^>]*disabled", edit.Body);
			Assert.Matches("<input[^>]*name=\"Btcheck\"[^>]*disabled", edit.Body);
			Assert.Contains("admin", b.Get("Office/LeaveView.aspx?id=" + id).Body);
		}

		[Fact]
		public void OutOfOfficeRecordIsSavedWithMemoAndItsEndTimeButtonWorks()
		{
			Browser b = site.Admin();
			Page add = b.Get("Office/OutSideEdit.aspx?mode=add");
			// An end time that is not a date is refused.
			Assert.Contains("ValidateMessage", Submit(b, add, "BtSubmit", "Melvovex_TalbeTra_Title", "拜访客户", "Melvovex_TalbeTra_EndTime", "后天").Body);
			Ok(Submit(b, add, "BtSubmit", "Melvovex_TalbeTra_Title", "拜访客户", "Melvovex_TalbeTra_StartTime", "2026-05-03 09:00", "Melvovex_TalbeTra_EndTime", "2026-05-03 17:00"));
			string id = S("select max(Melvovex_TalbeTra_Id) from Melvovex_TalbeTra_OutSide");
			Page edit = b.Get("Office/OutSideEdit.aspx?mode=edit&id=" + id);
			// Button6 posts the TextBox1 memo, and the returned page shows it.
			Assert.Contains("带上合同", Submit(b, edit, "Button6", "TextBox1", "带上合同").Body);
			// ImageButton3 is an image button, so Submit sends its coordinates; the page answers
			// with a redirect to a time page carrying StrTime in the query.
			Page timed = Submit(b, edit, "ImageButton3.x");
			Assert.Equal(302, timed.Status);
			Assert.Contains("TimePast.aspx?StrTime=", timed.Location);
			Assert.Contains("拜访客户", b.Get("Office/OutSide.aspx").Body);

			// the record saved is the one opened, and an approved one is no longer changed
			Ok(Submit(b, add, "BtSubmit", "Melvovex_TalbeTra_Title", "另一条外出", "Melvovex_TalbeTra_StartTime", "2026-05-04 09:00", "Melvovex_TalbeTra_EndTime", "2026-05-04 17:00"));
			string next = S("select max(Melvovex_TalbeTra_Id) from Melvovex_TalbeTra_OutSide");
			// A posted Melvovex_TalbeTra_Id pointing at the other record does not move the save:
			// only the record opened by the URL id changes, as the two checks below show.
			Ok(Submit(b, b.Get("Office/OutSideEdit.aspx?mode=edit&id=" + id), "BtSubmit", "Melvovex_TalbeTra_Id", next, "Melvovex_TalbeTra_Title", "拜访客户(改)"));
			Assert.Equal("另一条外出", S("select Melvovex_TalbeTra_Title from Melvovex_TalbeTra_OutSide where Melvovex_TalbeTra_Id=" + next));
			Assert.Equal("拜访客户(改)", S("select Melvovex_TalbeTra_Title from Melvovex_TalbeTra_OutSide where Melvovex_TalbeTra_Id=" + id));
			// The record is approved directly in the database.
			site.Scalar("update Melvovex_TalbeTra_OutSide set Melvovex_TalbeTra_IsChecked='Y' where Melvovex_TalbeTra_Id=" + id);
			// Ok is not asserted: after approval the save does not change the row, and the check
			// below shows the title unchanged.
			Submit(b, b.Get("Office/OutSideEdit.aspx?mode=edit&id=" + id), "BtSubmit", "Melvovex_TalbeTra_Title", "批后再改");
			Assert.Equal("拜访客户(改)", S("select Melvovex_TalbeTra_Title from Melvovex_TalbeTra_OutSide where Melvovex_TalbeTra_Id=" + id));
		}

		[Fact]
		public void ReimbursementIsApproved()
		{
			Browser b = site.Admin();
			Page add = b.Get("Office/NeedReimbEdit.aspx?mode=add");
			Assert.Contains("ValidateMessage", Submit(b, add, "BtSubmit", "Melvovex_TalbeTra_Title", "").Body);
			Ok(Submit(b, add, "BtSubmit", "Melvovex_TalbeTra_Title", "出差车费", "Melvovex_TalbeTra_Type", "差旅"));
			string id = S("select max(Melvovex_TalbeTra_Id) from Melvovex_TalbeTra_NeedReimb");
			// The approve response is not checked; the row itself is.
			Submit(b, b.Get("Office/NeedReimbEdit.aspx?mode=edit&id=" + id), "Btcheck");
			Assert.Equal("Y|admin", S("select Melvovex_TalbeTra_IsChecked || '|' || Melvovex_TalbeTra_OKMan from Melvovex_TalbeTra_NeedReimb where Melvovex_TalbeTra_Id=" + id));
			Assert.Contains("出差车费", b.Get("Office/NeedReimb.aspx").Body);
		}

		[Fact]
		public void ContractBetweenTwoClientsIsSavedAndEditedAsAnEdit()
		{
			// Two clients inserted in one statement, both not deleted, so they can be picked as
			// the contract's parties.
			site.Scalar("INSERT INTO Melvovex_TalbeTra_Client (Melvovex_TalbeTra_Name, DeleteFlag) VALUES ('甲公司', 'N'), ('乙公司', 'N')");
			Browser b = site.Admin();
			Page add = b.Get("Office/BargainEdit.aspx?mode=add");
			// An empty project is refused with a validation message.
			Assert.Contains("ValidateMessage", Submit(b, add, "BtSubmit", "Melvovex_TalbeTra_Project", "").Body);
			Ok(Submit(b, add, "BtSubmit", "Melvovex_TalbeTra_Project", "软件采购合同", "Melvovex_TalbeTra_A", "甲公司", "Melvovex_TalbeTra_B", "乙公司", "Melvovex_TalbeTra_ASignDate", "2026-06-01", "Melvovex_TalbeTra_BSginDate", "2026-06-02"));
			string id = S("select max(Melvovex_TalbeTra_Id) from Melvovex_TalbeTra_Bargain");
			Assert.Equal("甲公司|乙公司", S("select Melvovex_TalbeTra_A || '|' || Melvovex_TalbeTra_B from Melvovex_TalbeTra_Bargain where Melvovex_TalbeTra_Id=" + id));
			Page edit = b.Get("Office/BargainEdit.aspx?mode=edit&id=" + id);
			// Only the first party's agent is changed; the other fields go back as shown.
			Ok(Submit(b, edit, "BtSubmit", "Melvovex_TalbeTra_Aagent", "王经理"));
			// The success page reports an edit rather than an add.
			Assert.Contains("修改成功", b.Get("include/Isok.aspx").Body);
			// The sign date reads back with a midnight time part, so it is stored as a date-time
			// and the edit kept it.
			Assert.Equal("王经理|2026-06-01 00:00:00", S("select Melvovex_TalbeTra_Aagent || '|' || Melvovex_TalbeTra_ASignDate from Melvovex_TalbeTra_Bargain where Melvovex_TalbeTra_Id=" + id));
			Assert.Contains("软件采购合同", b.Get("Office/Bargain.aspx").Body);
			// A second contract without parties gives the search something to exclude.
			Ok(Submit(b, add, "BtSubmit", "Melvovex_TalbeTra_Project", "硬件采购合同", "Melvovex_TalbeTra_ASignDate", "2026-06-01", "Melvovex_TalbeTra_BSginDate", "2026-06-02"));
			// A user with a11 of 3, one row per page and the system-administrator right code; a
			// search matching one contract gives one page.
			site.Scalar("INSERT INTO Melvovex_TalbeTra_Employee (Melvovex_TalbeTra_Name, PassWord, RightCode, Melvovex_TalbeTra_Department, a11, PageSizeB) VALUES ('合同翻页员', 'pw', '办公,系统管理员', '总经理室', 3, 1)");
			Browser pager = LogIn("合同翻页员");
			Assert.Equal(1, Submit(pager, pager.Get("Office/Bargain.aspx"), "Btsearch", "Txtsearch", "软件采购").Pages);
			Assert.Contains("王经理", b.Get("Office/BargainView.aspx?id=" + id).Body);

			// Soft-deleting a party client does not clear the contract: the edit page still shows
			// the agent, and saving unchanged keeps the old party name in Melvovex_TalbeTra_A.
			site.Scalar("UPDATE Melvovex_TalbeTra_Client SET DeleteFlag='Y' WHERE Melvovex_TalbeTra_Name='甲公司'");
			edit = b.Get("Office/BargainEdit.aspx?mode=edit&id=" + id);
			Assert.Contains("王经理", edit.Body);
			Ok(Submit(b, edit, "BtSubmit"));
			Assert.Equal("甲公司|王经理", S("select Melvovex_TalbeTra_A || '|' || Melvovex_TalbeTra_Aagent from Melvovex_TalbeTra_Bargain where Melvovex_TalbeTra_Id=" + id));
		}

		[Fact]
		public void OfficeAssetIsSavedAndItsUsageLogIsTotalled()
		{
			Browser b = site.Admin();
			// The add page is opened with type=New, while the edit page below takes only id.
			Page add = b.Get("Office/ThingsEdit.aspx?type=New");
			Assert.Contains("ValidateMessage", Submit(b, add, "BtSubmit", "Melvovex_TalbeTra_Name", "").Body);
			// A quantity that is not a number is refused with the decimal-value message.
			Assert.Contains("请输入正确的小数值", Submit(b, add, "BtSubmit", "Melvovex_TalbeTra_Name", "投影仪", "Melvovex_TalbeTra_Num", "两台", "Melvovex_TalbeTra_Price", "").Body);
			Ok(Submit(b, add, "BtSubmit", "Melvovex_TalbeTra_Name", "投影仪", "Melvovex_TalbeTra_Type", "办公设备", "Melvovex_TalbeTra_Num", "2", "Melvovex_TalbeTra_Price", "3999.5"));
			string id = S("select max(Melvovex_TalbeTra_Id) from Melvovex_TalbeTra_Object");
			Page edit = b.Get("Office/ThingsEdit.aspx?id=" + id);
			// Button4 adds a usage-log row; each returned page is used for the next post, so the
			// grid holds both rows.
			edit = Submit(b, edit, "Button4", "Melvovex_TalbeTra_EmployeeLog", "小王", "Melvovex_TalbeTra_NumLog", "1");
			edit = Submit(b, edit, "Button4", "Melvovex_TalbeTra_EmployeeLog", "小李", "Melvovex_TalbeTra_NumLog", "0.5");
			Assert.Contains("小李", edit.Body);
			Page usage = b.Get("Office/Things.aspx?id=" + id);
			Assert.Contains("投影仪", usage.Body);
			// The usage page totals the logged quantities: 1 + 0.5 gives 1.5.
			Assert.Contains("1.5", usage.Body);
			// Filtering the list by a different type hides the asset.
			Page typed = Submit(b, b.Get("Office/Things.aspx"), "Button1", "Melvovex_TalbeTra_Type", "家具");
			Assert.DoesNotContain("投影仪", typed.Body);
			// The first-row command of the log grid removes the first employee's row, leaving only
			// the second.
			Submit(b, edit, null, "__EVENTTARGET", "Datagrid2$ctl01$ctl00");
			Assert.Equal("小李", S("select group_concat(Melvovex_TalbeTra_Employee) from Melvovex_TalbeTra_ObjectLog where Melvovex_TalbeTra_ObjectId='" + id + "'"));
		}

		[Fact]
		public void PicturesAreUploadedListedAndRecycled()
		{
			Browser b = site.Admin();
			Page form = b.Get("Office/Pic.aspx");
			// A random boundary, so it cannot occur inside any part of the body.
			string boundary = "----office" + Guid.NewGuid().ToString("N");
			MemoryStream body = new MemoryStream();
			// Writes a string into the body as UTF-8.
			Action<string> w = s => { byte[] d = Encoding.UTF8.GetBytes(s); body.Write(d, 0, d.Length); };
			// Hidden fields such as view state are copied from the page into the multipart body
			// with their values decoded.
			foreach (Match m in Regex.Matches(form.Body, "<input[^>]*type=\"hidden\"[^>]*name=\"([^\"]*)\"[^>]*value=\"([^\"]*)\""))
				w("--" + boundary + "\r\nContent-Disposition: form-data; name=\"" + m.Groups[1].Value + "\"\r\n\r\n" + HttpUtility.HtmlDecode(m.Groups[2].Value) + "\r\n");
			// The class, the ticked public box and the submit button are posted as plain parts.
			foreach (string[] f in new[] { new[] { "Melvovex_TalbeTra_Class", "产品图" }, new[] { "Melvovex_TalbeTra_IsPublic", "on" }, new[] { "Submit1", "上传" } })
				w("--" + boundary + "\r\nContent-Disposition: form-data; name=\"" + f[0] + "\"\r\n\r\n" + f[1] + "\r\n");
			// File1 is a four-byte body sent under a jpg name and image type.
			w("--" + boundary + "\r\nContent-Disposition: form-data; name=\"File1\"; filename=\"logo.jpg\"\r\nContent-Type: image/jpeg\r\n\r\n");
			body.Write(new byte[] { 0xFF, 0xD8, 0xFF, 0xD9 }, 0, 4);
			// File2 is a text file; the closing boundary with its trailing dashes ends the body.
			w("\r\n--" + boundary + "\r\nContent-Disposition: form-data; name=\"File2\"; filename=\"note.txt\"\r\nContent-Type: text/plain\r\n\r\nx\r\n--" + boundary + "--\r\n");
			// Sent with HttpWebRequest directly, sharing the logged-in cookies, because Submit
			// builds only plain form posts.
			HttpWebRequest rq = (HttpWebRequest)WebRequest.Create(site.BaseUrl + "Office/Pic.aspx");
			rq.Method = "POST";
			rq.CookieContainer = b.Cookies;
			rq.ContentType = "multipart/form-data; boundary=" + boundary;
			byte[] data = body.ToArray();
			using (Stream s = rq.GetRequestStream()) s.Write(data, 0, data.Length);
			string shown;
			using (HttpWebResponse rs = (HttpWebResponse)rq.GetResponse())
			using (StreamReader r = new StreamReader(rs.GetResponseStream(), Encoding.UTF8)) shown = r.ReadToEnd();
			// The text file is refused with the format message, while the jpg in the same post is
			// still stored, as the checks below show.
			Assert.Contains("请您上传gif或jpg的格式的图片", shown);
			string name = S("select Melvovex_TalbeTra_Name from Melvovex_TalbeTra_Image where Melvovex_TalbeTra_Class='产品图'");
			// The stored name ends with the uploaded file name, the file exists under UploadIMG in
			// the web folder, and exactly one image row has this class.
			Assert.EndsWith("logo.jpg", name);
			Assert.True(File.Exists(Path.Combine(site.Web, "UploadIMG", name)));
			Assert.Equal("1", S("select count(*) from Melvovex_TalbeTra_Image where Melvovex_TalbeTra_Class='产品图'"));

			Page gallery = b.Get("Office/PicUpload.aspx");
			Assert.Contains("../UploadIMG/" + name, gallery.Body);
			// The gallery search by name leaves the picture in the first grid row for the delete
			// below.
			Page found = Submit(b, gallery, "BtSearch", "Melvovex_TalbeTra_Name", "logo");
			// Deleting a picture sets its DeleteFlag to Y; the recycle-bin choice of the list then
			// shows it.
			Submit(b, found, "BtDel", "DataGrid1$ctl02$ChkDelete", "on");
			Assert.Equal("Y", S("select DeleteFlag from Melvovex_TalbeTra_Image where Melvovex_TalbeTra_Name='" + Q(name) + "'"));
			Page bin = Submit(b, b.Get("Office/PicUpload.aspx"), "BtSearch", "DropDownList1", "回收站图片");
			Assert.Contains(name, bin.Body);
		}

		[Fact]
		public void StoredFilesAreListedShownDownloadedAndDeleted()
		{
			// A stored file inserted with its three bytes of content as a BLOB and a matching
			// size.
			site.Scalar("INSERT INTO Melvovex_TalbeTra_File (Melvovex_TalbeTra_Name, Melvovex_TalbeTra_Size, Melvovex_TalbeTra_ContentType, Melvovex_TalbeTra_Ole) VALUES ('old.txt', 3, 'text/plain', CAST('old' AS BLOB))");
			string id = S("select max(Melvovex_TalbeTra_Id) from Melvovex_TalbeTra_File");
			Browser b = site.Admin();
			Page list = b.Get("Office/FileManage.aspx");
			// A readme.txt with id 1 is already in the database, as the fixed file_id=1 view below
			// shows.
			Assert.Contains("readme.txt", list.Body);
			Assert.Contains("file.aspx?file_id=" + id + "&mode=download", list.Body);
			Assert.Equal("Hello files.", b.Get("Office/file.aspx?file_id=1&mode=view").Body);
			// Download returns the stored bytes as the response body.
			Assert.Equal("old", b.Get("Office/file.aspx?file_id=" + id + "&mode=download").Body);
			// Deleting a file removes the row itself and redirects back to the file list.
			Page deleted = b.Get("Office/file.aspx?file_id=" + id + "&mode=delete");
			Assert.EndsWith("FileManage.aspx", deleted.Location);
			Assert.Equal("0", S("select count(*) from Melvovex_TalbeTra_File where Melvovex_TalbeTra_Id=" + id));
		}

		[Fact]
		public void ActionViewShowsTheRecordAndEmptyPagesOpen()
		{
			// add_x is inserted as 17 so the view can be checked for it as an input value.
			site.Scalar("INSERT INTO Melvovex_TalbeTra_Action (Melvovex_TalbeTra_Name, Melvovex_TalbeTra_Title, Melvovex_TalbeTra_Client, add_x, Melvovex_TalbeTra_Info, Melvovex_TalbeTra_IsPublic) VALUES ('电话回访', '回访老客户', '丙公司', 17, '客户满意', 'Y')");
			Browser b = site.Admin();
			Page view = b.Get("Office/Actionview.aspx?id=" + S("select max(Melvovex_TalbeTra_Id) from Melvovex_TalbeTra_Action"));
			Assert.Contains("回访老客户", view.Body);
			Assert.Contains("value=\"17\"", view.Body);
			Assert.Contains("客户满意", view.Body);
			// These two pages only have to open with status 200.
			Assert.Equal(200, b.Get("Office/WorkFlow.aspx").Status);
			Assert.Equal(200, b.Get("Office/Record.aspx").Status);
		}

		private Page Send(Browser b, string to, string title, string text, params string[] more)
		{
			// Opens a fresh compose page each time and posts it with Button2; the extra pairs in
			// more come after the addressee, title and text, so they can also override them.
			Page write = b.Get("Message/addmsg.aspx?type=New");
			List<string> kv = new List<string> { "Melvovex_TalbeTra_Employee", to, "Melvovex_TalbeTra_Title", title, "Melvovex_TalbeTra_Info", text };
			kv.AddRange(more);
			return Submit(b, write, "Button2", kv.ToArray());
		}

		[Fact]
		public void MessageReachesItsAddresseeOnlyAndIsReadRepliedAndDeleted()
		{
			// Two ordinary users with c3=1: the addressee and one who must not see the message.
			Browser reader = User("msg_lisi", "c3=1"), other = User("msg_wangwu", "c3=1");
			Browser b = site.Admin();
			// An empty addressee is refused with a validation message.
			Assert.Contains("ValidateMessage", Send(b, "", "空收件人", "x").Body);
			// The email field is filled too, and the page reports both the internal and the
			// external send as done.
			Page sent = Send(b, "msg_lisi", "周报请查收", "本周进展顺利", "Melvovex_TalbeTra_Email", "lisi@example.com");
			Assert.Contains("内部信息发送成功", sent.Body);
			Assert.Contains("外部Email发送成功", sent.Body);
			string id = S("select max(Melvovex_TalbeTra_Id) from Melvovex_TalbeTra_Message");

			Assert.Contains("周报请查收", reader.Get("Message/inbox.aspx").Body);
			Assert.DoesNotContain("周报请查收", other.Get("Message/inbox.aspx").Body);
			// After the Button2 image button, the admin's inbox page lists the message as well.
			Assert.Contains("周报请查收", Submit(b, b.Get("Message/inbox.aspx"), "Button2.x").Body);

			// Opening the message as the addressee marks it read: IsChecked becomes Y.
			Page read = reader.Get("Message/Info.aspx?id=" + id);
			Assert.Contains("本周进展顺利", read.Body);
			Assert.Equal("Y", S("select Melvovex_TalbeTra_IsChecked from Melvovex_TalbeTra_Message where Melvovex_TalbeTra_Id=" + id));
			// Reply redirects to the compose page with type=Re and the sender's name.
			Page reply = Submit(reader, read, "Button2");
			Assert.Contains("addmsg.aspx?type=Re&from=admin", reply.Location);

			// a message is deleted only by its sender or its addressee
			other.Get("Message/DelMsg.aspx?id=" + id);
			// The other user's delete attempt leaves the status at act.
			Assert.Equal("act", S("select Melvovex_TalbeTra_Status from Melvovex_TalbeTra_Message where Melvovex_TalbeTra_Id=" + id));
			Assert.EndsWith("inbox.aspx", reader.Get("Message/DelMsg.aspx?id=" + id).Location);
			Assert.Equal("del", S("select Melvovex_TalbeTra_Status from Melvovex_TalbeTra_Message where Melvovex_TalbeTra_Id=" + id));
			// After Button1.x the inbox no longer lists the deleted message, and Button3.x brings
			// it back into view.
			Page inbox = Submit(reader, reader.Get("Message/inbox.aspx"), "Button1.x");
			Assert.DoesNotContain("周报请查收", inbox.Body);
			Assert.Contains("周报请查收", Submit(reader, inbox, "Button3.x").Body);
		}

		[Fact]
		public void EncryptedMessageReadsBackOnlyWithItsKey()
		{
			Browser reader = User("msg_zhao", "c3=1");
			Browser b = site.Admin();
			Page write = b.Get("Message/addmsg.aspx?type=New");
			// The compose page offers Button3.
			Assert.Contains("name=\"Button3\"", write.Body);
			// An __EVENTTARGET postback that ticks Checkbox2 turns on encryption and brings the
			// TM1 key box, rendered empty.
			Page keyed = Submit(b, write, null, "__EVENTTARGET", "Checkbox2", "Checkbox2", "on");
			// the sender types the password: no key is filled in for him
			Assert.Matches("<input type=\"text\" name=\"TM1\"", keyed.Body);
			// A key shorter than eight characters is refused.
			Assert.Contains("请输入8位的密码", Submit(b, keyed, "Button2", "Melvovex_TalbeTra_Employee", "msg_zhao", "Melvovex_TalbeTra_Title", "工资单", "TM1", "short").Body);
			// CheckBox3 asks for a second key; with TM2 left empty the send is refused even though
			// TM1 is valid.
			Page second = Submit(b, keyed, null, "__EVENTTARGET", "CheckBox3", "CheckBox3", "on");
			Assert.Contains("请输入8位的密码", Submit(b, second, "Button2", "Melvovex_TalbeTra_Employee", "msg_zhao", "Melvovex_TalbeTra_Title", "工资单", "TM1", "K1K2K3K4", "TM2", "").Body);
			// Sent from the page with one key box and an eight-character key; the stored Info then
			// no longer contains the plain amount.
			Submit(b, keyed, "Button2", "Melvovex_TalbeTra_Employee", "msg_zhao", "Melvovex_TalbeTra_Title", "工资单", "Melvovex_TalbeTra_Info", "本月工资8000", "TM1", "K1K2K3K4");
			string id = S("select max(Melvovex_TalbeTra_Id) from Melvovex_TalbeTra_Message");
			Assert.DoesNotContain("8000", S("select Melvovex_TalbeTra_Info from Melvovex_TalbeTra_Message where Melvovex_TalbeTra_Id=" + id));

			// Opening the message alone does not show the text.
			Page read = reader.Get("Message/Info.aspx?id=" + id);
			Assert.DoesNotContain("本月工资8000", read.Body);
			// Button5 opens key entry; a wrong key does not reveal the text, and the sending key
			// does.
			Page keys = Submit(reader, read, "Button5");
			Assert.DoesNotContain("本月工资8000", Submit(reader, keys, "Button4", "TM1", "WRONGKEY").Body);
			Assert.Contains("本月工资8000", Submit(reader, keys, "Button4", "TM1", "K1K2K3K4").Body);
		}

		/// <summary>The office editors that hold the rich-text editor: list, add page, view page, table, the editor's field, then the fields of a record (its name first).</summary>
		private static readonly string[][] RichTextPages =
		{
			new[] { "Notes", "NotesEdit.aspx?mode=add", "NoteView.aspx?id=", "Notes", "Melvovex_TalbeTra_Info", "Melvovex_TalbeTra_Title", "富文本通知" },
			new[] { "Meeting", "MeetingEdit.aspx?mode=add", "MeetingView.aspx?id=", "Meeting", "Melvovex_TalbeTra_Info", "Melvovex_TalbeTra_Name", "富文本会议", "Melvovex_TalbeTra_StartTime", "2026-03-01 09:00", "Melvovex_TalbeTra_EndTime", "2026-03-01 11:00" },
			new[] { "Train", "TrainEdit.aspx?mode=add", "TrainView.aspx?id=", "ChairTalk", "Melvovex_TalbeTra_Info", "Melvovex_TalbeTra_Name", "富文本培训", "Melvovex_TalbeTra_StartTime", "2026-04-01 14:00", "Melvovex_TalbeTra_EndTime", "2026-04-01 16:00", "Melvovex_TalbeTra_Pay", "1" },
			new[] { "Knowledge", "KnowledgeEdit.aspx?mode=add", "KnowledgeView.aspx?id=", "Knowledge", "Wsdn_TalbeTra_Info", "Wsdn_TalbeTra_Name", "富文本知识", "Wsdn_TalbeTra_Department", "技术部" },
			new[] { "Leave", "LeaveEdit.aspx?mode=add", "LeaveView.aspx?id=", "Leave", "Melvovex_TalbeTra_Info", "Melvovex_TalbeTra_Title", "富文本请假", "Melvovex_TalbeTra_Type", "事假", "Melvovex_TalbeTra_StartTime", "2026-05-01 09:00", "Melvovex_TalbeTra_EndTime", "2026-05-02 18:00" },
			new[] { "OutSide", "OutSideEdit.aspx?mode=add", "OutSideView.aspx?id=", "OutSide", "Melvovex_TalbeTra_Info", "Melvovex_TalbeTra_Title", "富文本外出", "Melvovex_TalbeTra_StartTime", "2026-05-03 09:00", "Melvovex_TalbeTra_EndTime", "2026-05-03 17:00" },
			new[] { "NeedReimb", "NeedReimbEdit.aspx?mode=add", "NeedReimbView.aspx?id=", "NeedReimb", "Melvovex_TalbeTra_Info", "Melvovex_TalbeTra_Title", "富文本报销", "Melvovex_TalbeTra_Type", "差旅" },
			new[] { "Bargain", "BargainEdit.aspx?mode=add", "BargainView.aspx?id=", "Bargain", "Melvovex_TalbeTra_Info", "Melvovex_TalbeTra_Project", "富文本合同", "Melvovex_TalbeTra_ASignDate", "2026-06-01", "Melvovex_TalbeTra_BSginDate", "2026-06-02" },
			new[] { "Things", "ThingsEdit.aspx?type=New", "ThingsEdit.aspx?id=", "Object", "Melvovex_TalbeTra_Info", "Melvovex_TalbeTra_Name", "富文本物品", "Melvovex_TalbeTra_Type", "办公设备", "Melvovex_TalbeTra_Num", "1", "Melvovex_TalbeTra_Price", "2" },
		};

		/// <summary>Saves a record through the editor of the row, with the given text in its rich-text editor; gives the record's id.</summary>
		private string SaveRichText(Browser b, string[] r, string text)
		{
			// The editor field gets the text first, then the row's pairs from index 5 on; the
			// Notes row, for example, gives Info=text followed by Title and its value.
			List<string> kv = new List<string> { r[4], text };
			for (int i = 5; i < r.Length; i++) kv.Add(r[i]);
			Ok(Submit(b, b.Get("Office/" + r[1]), "BtSubmit", kv.ToArray()));
			// r[3] completes the table name; the newest id of that table is returned.
			return S("select max(Melvovex_TalbeTra_Id) from Melvovex_TalbeTra_" + r[3]);
		}

		[Fact]
		public void RichTextIsSavedAndShownAgainByEveryOfficeEditor()
		{
			Browser b = site.Admin();
			foreach (string[] r in RichTextPages)
			{
				// The text holds HTML tags and a single quote, and the next line checks that both
				// are stored unchanged.
				string id = SaveRichText(b, r, "<p>html</p>O'Neil");
				Assert.Equal("<p>html</p>O'Neil", S("select Melvovex_TalbeTra_Info from Melvovex_TalbeTra_" + r[3] + " where Melvovex_TalbeTra_Id=" + id));
				// The view page shows the tags escaped as text, not as markup.
				Assert.Contains("&lt;p&gt;html&lt;/p&gt;", b.Get("Office/" + r[2] + id).Body);
			}
		}

		[Fact]
		public void WordExportsOfTheOfficeListsFillTheirLastColumn()
		{
			Browser b = site.Admin();
			foreach (string[] r in RichTextPages)
			{
				// The Meeting and Things rows are skipped in this loop.
				if (r[0] == "Meeting" || r[0] == "Things") continue;
				SaveRichText(b, r, "导出");
				Assert.EndsWith("include/PrintInfoWord.aspx", Submit(b, b.Get("Office/" + r[0] + ".aspx"), "Btoutput.x").Location);
				// Takes the exported table row that holds the record's name (r[6]) without
				// crossing a row end.
				string row = Regex.Match(b.Get("include/PrintInfoWord.aspx").Body, "<tr><td>(?:(?!</tr>).)*" + r[6] + "(?:(?!</tr>).)*</tr>", RegexOptions.Singleline).Value;
				Match last = Regex.Match(row, "<td>([^<]*)</td></tr>$");
				// The row's last cell must hold text other than blank or &nbsp;.
				Assert.True(last.Success && last.Groups[1].Value.Trim() != "" && last.Groups[1].Value != "&nbsp;", r[0] + ": " + row);
			}
		}

		[Fact]
		public void RightFlagsBelowTheNeededLevelHideOrRefuse()
		{
			// With c3 and c11 at 0, both the notice and the asset pages refuse access, and the
			// notice grid is not rendered.
			Browser none = User("rights_none", "c3=0,c11=0");
			Assert.Contains("很抱歉，您没有访问这个页面的权限", none.Get("Office/Notes.aspx").Body);
			Assert.DoesNotContain("DataGrid1", none.Get("Office/Notes.aspx").Body);
			Assert.Contains("很抱歉，您没有访问这个页面的权限", none.Get("Office/Things.aspx").Body);

			// One public and one internal notice from another department.
			site.Scalar("INSERT INTO Melvovex_TalbeTra_Notes (Melvovex_TalbeTra_Title, Melvovex_TalbeTra_Author, Melvovex_TalbeTra_Department, Melvovex_TalbeTra_IsPublic, DeleteFlag) VALUES ('公开的通知', 'admin', '总经理室', 'Y', 'N'), ('内部的通知', 'admin', '总经理室', 'N', 'N')");
			// A reader with c3=1, c9=3 and c11=1 sees only the public notice and gets no add or
			// delete controls.
			Browser reader = User("rights_reader", "c3=1,c9=3,c11=1");
			Page notes = reader.Get("Office/Notes.aspx");
			Assert.Contains("公开的通知", notes.Body);
			Assert.DoesNotContain("内部的通知", notes.Body);
			Assert.DoesNotContain("name=\"ImBtAdd\"", notes.Body);
			Assert.DoesNotContain("name=\"BtnDelete\"", notes.Body);
			Assert.DoesNotContain("ChkDelete", notes.Body);
			// The asset list shows its add button, but disabled.
			Assert.Matches("<input[^>]*name=\"BtAdd\"[^>]*disabled", reader.Get("Office/Things.aspx").Body);
			site.Scalar("INSERT INTO Melvovex_TalbeTra_Object (Melvovex_TalbeTra_Name, DeleteFlag) VALUES ('借出的物品', 'N')");
			string thing = S("select max(Melvovex_TalbeTra_Id) from Melvovex_TalbeTra_Object");
			site.Scalar("INSERT INTO Melvovex_TalbeTra_ObjectLog (Melvovex_TalbeTra_ObjectId, Melvovex_TalbeTra_Employee, DeleteFlag) VALUES ('" + thing + "', '小赵', 'N')");
			// Posted straight through Browser.Post: this reader's postback on the first row of the
			// log grid leaves the log row in place, so the count stays 1.
			reader.Post(reader.Get("Office/ThingsEdit.aspx?id=" + thing), null, new Dictionary<string, string> { { "__EVENTTARGET", "Datagrid2$ctl01$ctl00" } });
			Assert.Equal("1", S("select count(*) from Melvovex_TalbeTra_ObjectLog where Melvovex_TalbeTra_ObjectId='" + thing + "'"));
			Assert.Matches("<input[^>]*name=\"BtSubmit\"[^>]*disabled", reader.Get("Office/NotesEdit.aspx?mode=add").Body);

			// A leave saved by a fresh admin login, so the reader can open it for editing.
			string leave = NewLeave(site.Admin(), "看病");
			// The approve button is disabled for the reader and enabled for the admin on the same
			// leave.
			Assert.Matches("<input[^>]*name=\"Btcheck\"[^>]*disabled", reader.Get("Office/LeaveEdit.aspx?mode=edit&id=" + leave).Body);
			Assert.DoesNotMatch("<input[^>]*name=\"Btcheck\"[^>]*disabled", site.Admin().Get("Office/LeaveEdit.aspx?mode=edit&id=" + leave).Body);
		}
	}
}
