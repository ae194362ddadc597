/*
 * Drives the settings pages of the running site the way a browser would. Each test logs in through
 * site, as the admin or as a restricted clerk, posts forms with Browser, and checks both the HTML
 * answer and the database rows through site.Scalar. Pages that answer with a file or an image go
 * through PostForBytes or GetBytes. These share the browser's cookie container, so the login
 * session carries over, and Read returns the raw bytes. The mail test starts its own
 * one-connection SMTP sink and decodes what it captured.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Web;
using Mono.Data.Sqlite;
using Xunit;

namespace Enterprise.Tests
{
	/// <summary>
	/// Settings (config dictionary, company profile), backup, help, info path, mail and the tools
	/// pages that answer with an image.
	/// </summary>
	[Collection("site")]
	public class SettingsTests
	{
		private readonly Site site;

		public SettingsTests(Site site)
		{
			this.site = site;
		}

		/// <summary>
		/// Percent-encodes a value for a query string, so Chinese type names survive in URLs.
		/// </summary>
		private static string E(string s)
		{
			return Uri.EscapeDataString(s);
		}

		/// <summary>
		/// Pairs up alternating keys and values: F("a","1","b","2") gives {a=1, b=2}. A repeated
		/// key keeps its last value.
		/// </summary>
		private static Dictionary<string, string> F(params string[] kv)
		{
			Dictionary<string, string> d = new Dictionary<string, string>();
			for (int i = 0; i < kv.Length; i += 2) d[kv[i]] = kv[i + 1];
			return d;
		}

		/// <summary>Posts a page's form like Browser.Post, but keeps the answer as bytes (for images).</summary>
		private static byte[] PostForBytes(Browser b, Page page, string button, Dictionary<string, string> fields, out string contentType)
		{
			// The hidden inputs carry the view state that WebForms needs before it accepts a post.
			// Their values are HTML-decoded because the page encodes them inside the attribute.
			Dictionary<string, string> form = new Dictionary<string, string>();
			foreach (Match m in Regex.Matches(page.Body, "<input[^>]*type=\"hidden\"[^>]*>"))
			{
				// Only the first name= and value= in each tag count. A hidden input without a
				// value is sent empty.
				Match name = Regex.Match(m.Value, "name=\"([^\"]*)\""), value = Regex.Match(m.Value, "value=\"([^\"]*)\"");
				if (name.Success) form[name.Groups[1].Value] = value.Success ? HttpUtility.HtmlDecode(value.Groups[1].Value) : "";
			}
			// WebForms raises a submit button's click when the button's name is in the post.
			form[button] = "x";
			// The caller's fields go in last, so they override a hidden field or the button of the
			// same name.
			foreach (KeyValuePair<string, string> f in fields) form[f.Key] = f.Value;
			StringBuilder body = new StringBuilder();
			foreach (KeyValuePair<string, string> f in form)
				body.Append(body.Length > 0 ? "&" : "").Append(HttpUtility.UrlEncode(f.Key)).Append('=').Append(HttpUtility.UrlEncode(f.Value));
			HttpWebRequest request = (HttpWebRequest)WebRequest.Create(page.Url);
			request.CookieContainer = b.Cookies;
			request.Method = "POST";
			request.ContentType = "application/x-www-form-urlencoded";
			// The body is UTF-8, matching HttpUtility.UrlEncode's default encoding of the Chinese
			// values.
			byte[] data = Encoding.UTF8.GetBytes(body.ToString());
			using (Stream s = request.GetRequestStream()) s.Write(data, 0, data.Length);
			return Read(request, out contentType);
		}

		private static byte[] GetBytes(Browser b, string url, out string contentType)
		{
			HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
			request.CookieContainer = b.Cookies;
			return Read(request, out contentType);
		}

		/// <summary>
		/// GetResponse follows redirects and throws a WebException on an error status, so a failing
		/// page fails the test here. The whole body is copied before the response is closed.
		/// </summary>
		private static byte[] Read(HttpWebRequest request, out string contentType)
		{
			using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
			using (MemoryStream m = new MemoryStream())
			{
				response.GetResponseStream().CopyTo(m);
				contentType = response.ContentType;
				return m.ToArray();
			}
		}

		/// <summary>
		/// Creates a non-administrator once and checks for it first, because the database outlives
		/// each test. The clerk is then logged in afresh on every call.
		/// </summary>
		private Browser Clerk()
		{
			if (Convert.ToInt64(site.Scalar("select count(*) from Melvovex_TalbeTra_Employee where Melvovex_TalbeTra_Name='settingsclerk'")) == 0)
				site.Scalar("INSERT INTO Melvovex_TalbeTra_Employee (Melvovex_TalbeTra_Name, PassWord, RightCode, RoleCode, Melvovex_TalbeTra_Department) VALUES ('settingsclerk', 'pw', '客户,办公,销售', '职员', '销售部')");
			return site.LogIn("settingsclerk", "pw");
		}

		[Fact]
		public void ConfigEntrySavedInEmConfigEditReachesThePickListUntilItIsBinned()
		{
			Browser b = site.Admin();
			// A random six-character suffix keeps the name unique across runs, so each lookup by
			// name finds this entry alone.
			string type = "产品类型", name = "配置测试项" + Guid.NewGuid().ToString("N").Substring(0, 6);
			Page edit = b.Get("include/EmConfigEdit.aspx?mode=add&type=" + E(type));
			Page saved = b.Post(edit, "BtSubmit", F("Melvovex_TalbeTra_Name", name, "Melvovex_TalbeTra_Ctype", type, "Melvovex_TalbeTra_Num", "2.5", "Melvovex_TalbeTra_info", "说明"));
			Assert.Contains("已成功添加记录", saved.Body);
			Assert.Equal(type, site.Scalar("select Melvovex_TalbeTra_Ctype from Melvovex_TalbeTra_Config where Melvovex_TalbeTra_Name='" + name + "'"));

			// The product catalogue lists the entries of 产品类型; the modules pick entries of a type from
			// DoSelect; the settings list shows them by type.
			Assert.Contains(name, b.Get("include/DoSelect.aspx?Stringname=" + E(type)).Body);
			// Another type must not list the entry, which shows that DoSelect filters by type.
			Assert.DoesNotContain(name, b.Get("include/DoSelect.aspx?Stringname=" + E("物品类型")).Body);
			Assert.Contains(name, b.Get("Storehouse/Product.aspx").Body);
			Page list = b.Get("include/EsystemConfig.aspx?type=" + E(type));
			Assert.Contains(name, list.Body);

			// Recycle bin: the ticked entry is flagged and leaves the pick list.
			int at = list.Body.IndexOf(name, StringComparison.Ordinal);
			// The first delete box after the entry's name is taken as this entry's row box.
			string row = Regex.Match(list.Body.Substring(at), "name=\"(EmSystemConfig1\\$DataGrid1\\$ctl\\d+\\$ChkDelete)\"").Groups[1].Value;
			// A ticked checkbox posts as "on". ListBox1 is sent with the type, as the page's
			// current selection.
			b.Post(list, "EmSystemConfig1$BtnDelete", F(row, "on", "EmSystemConfig1$ListBox1", type));
			// Binning sets DeleteFlag instead of deleting the row, so the row can still be read
			// here.
			Assert.Equal("Y", site.Scalar("select DeleteFlag from Melvovex_TalbeTra_Config where Melvovex_TalbeTra_Name='" + name + "'"));
			Assert.DoesNotContain(name, b.Get("include/DoSelect.aspx?Stringname=" + E(type)).Body);
			Assert.DoesNotContain(name, b.Get("Storehouse/Product.aspx").Body);
		}

		[Fact]
		public void EmptyRequiredFieldIsRefusedWithThePagesOwnMessage()
		{
			Browser b = site.Admin();
			long before = Convert.ToInt64(site.Scalar("select count(*) from Melvovex_TalbeTra_Config"));
			Page edit = b.Get("include/EmConfigEdit.aspx?mode=add&type=" + E("物品类型"));
			// An empty name and a non-numeric number are sent together, so both validator messages
			// must appear in the one answer.
			Page refused = b.Post(edit, "BtSubmit", F("Melvovex_TalbeTra_Name", "", "Melvovex_TalbeTra_Ctype", "物品类型", "Melvovex_TalbeTra_Num", "abc"));
			Assert.Contains("该值不能为空值", refused.Body);
			Assert.Contains("请输入正确的小数值", refused.Body);
			Assert.DoesNotContain("已成功添加记录", refused.Body);
			// The count taken before and after shows that the refused post added no row.
			Assert.Equal(before, Convert.ToInt64(site.Scalar("select count(*) from Melvovex_TalbeTra_Config")));
		}

		[Fact]
		public void CompanyProfileSavesAndRefusesATaxRateThatIsNoNumber()
		{
			Browser b = site.Admin();
			Page config = b.Get("Config/Config.aspx");
			Dictionary<string, string> f = F("Melvovex_TalbeTra_Name", "测试公司", "Melvovex_TalbeTra_Email", "boss@example.com", "Melvovex_TalbeTra_Smtp", "127.0.0.1", "Melvovex_TalbeTra_Manager", "boss@example.com", "Tax", "0.17", "tip", "提示");
			Assert.Contains("已成功修改记录", b.Post(config, "Button1", f).Body);
			Assert.Equal("测试公司", site.Scalar("select Melvovex_TalbeTra_Name from Melvovex_TalbeTra_Company"));
			// The last argument compares to three decimal places, which absorbs floating-point
			// error in the stored value.
			Assert.Equal(0.17, Convert.ToDouble(site.Scalar("select Tax from Melvovex_TalbeTra_Company")), 3);
			Assert.Contains("value=\"测试公司\"", b.Get("Config/Config.aspx").Body);

			// The name changes too, so the check that follows proves the whole save was refused,
			// not only the tax.
			f["Tax"] = "abc";
			f["Melvovex_TalbeTra_Name"] = "不该保存";
			Assert.Contains("税率必须为数字", b.Post(b.Get("Config/Config.aspx"), "Button1", f).Body);
			Assert.Equal("测试公司", site.Scalar("select Melvovex_TalbeTra_Name from Melvovex_TalbeTra_Company"));
		}

		[Fact]
		public void SettingsActionsAreDisabledForAUserWhoIsNoSystemAdministrator()
		{
			Browser clerk = Clerk();
			// Matches name= before disabled="disabled" inside one input tag, the way WebForms
			// renders a disabled control. The attributes in the other order would not match.
			Func<string, string, bool> disabled = (body, id) => Regex.IsMatch(body, "<input[^>]*name=\"" + Regex.Escape(id) + "\"[^>]*disabled=\"disabled\"");

			string config = clerk.Get("Config/Config.aspx").Body;
			Assert.True(disabled(config, "Button1"), "Config save");
			string backup = clerk.Get("Config/Backup.aspx").Body;
			Assert.True(disabled(backup, "Button1"), "backup");
			string list = clerk.Get("include/EsystemConfig.aspx").Body;
			Assert.True(disabled(list, "EmSystemConfig1$ImBtAdd"), "config add");
			Assert.True(disabled(list, "EmSystemConfig1$BtnDelete"), "config delete");
			string edit = clerk.Get("include/EmConfigEdit.aspx?mode=add&type=" + E("产品类型")).Body;
			Assert.True(disabled(edit, "BtSubmit") && disabled(edit, "Btcopy"), "config entry save");

			// The same checks on the admin's pages show that the disabling follows the user's
			// rights.
			Browser admin = site.Admin();
			Assert.False(disabled(admin.Get("Config/Config.aspx").Body, "Button1"));
			Assert.False(disabled(admin.Get("include/EsystemConfig.aspx").Body, "EmSystemConfig1$ImBtAdd"));

			// The clear button is for administrators only: a clerk's press leaves the order and stock data.
			string marker = "清除检查" + Guid.NewGuid().ToString("N").Substring(0, 6);
			// A marker row with a random id, which a clear that went through would remove.
			site.Scalar("insert into Melvovex_TalbeTra_Sale (Melvovex_TalbeTra_Id) values ('" + marker + "')");
			// Posting Button2 directly tests what the server does with the press, whatever the
			// page shows.
			Page cleared = clerk.Post(clerk.Get("Config/Backup.aspx"), "Button2", F());
			Assert.True(site.Scalar("select id from Melvovex_TalbeTra_Sale where Melvovex_TalbeTra_Id='" + marker + "'") != null, "a clerk's 清除数据 emptied the sales tables");
			Assert.DoesNotContain("已成功清除所有进销存数据", cleared.Body);
		}

		[Fact]
		public void BackupWritesADatabaseFileThatHoldsTheEmployees()
		{
			Browser b = site.Admin();
			// A unique file in the temp folder, deleted in finally whatever the outcome.
			// File.Delete does nothing if the backup never wrote it.
			string path = Path.Combine(Path.GetTempPath(), "backup-" + Guid.NewGuid().ToString("N") + ".db");
			try
			{
				Page backup = b.Get("Config/Backup.aspx");
				Assert.Contains("已成功备份！", b.Post(backup, "Button1", F("TextBox1", path, "TextBox2", "Enterprise")).Body);
				Assert.True(File.Exists(path));
				// Opening the copy with SQLite and finding the admin row proves it is a working
				// database file.
				using (SqliteConnection c = new SqliteConnection("Data Source=" + path))
				{
					c.Open();
					using (SqliteCommand cmd = c.CreateCommand())
					{
						cmd.CommandText = "select count(*) from Melvovex_TalbeTra_Employee where Melvovex_TalbeTra_Name='admin'";
						Assert.Equal(1L, Convert.ToInt64(cmd.ExecuteScalar()));
					}
				}
			}
			finally
			{
				File.Delete(path);
			}
		}

		[Fact]
		public void HelpTopicAddedInHelpeditOpensInHelpAndLeavesTheListWhenBinned()
		{
			Browser b = site.Admin();
			string title = "帮助测试" + Guid.NewGuid().ToString("N").Substring(0, 6);
			Page add = b.Get("help/helpedit.aspx?mode=add");
			// The info holds HTML, which the topic page must show as markup and not as escaped
			// text.
			Assert.Contains("已成功添加记录", b.Post(add, "BtNew", F("Melvovex_TalbeTra_title", title, "Melvovex_TalbeTra_sname", "测试模块", "Melvovex_TalbeTra_Info", "<p>第一步：<b>保存</b></p>")).Body);
			long id = Convert.ToInt64(site.Scalar("select Melvovex_TalbeTra_Id from Melvovex_TalbeTra_help where Melvovex_TalbeTra_title='" + title + "'"));

			Page topic = b.Get("help/help.aspx?id=" + id);
			Assert.Contains(title, topic.Body);
			Assert.Contains("<b>保存</b>", topic.Body);

			Page all = b.Get("help/allhelp.aspx");
			// Searching by the random title narrows the grid to this topic, so the one delete box
			// found belongs to it.
			Page found = b.Post(all, "Btsearch", F("Txtsearch", title));
			Assert.Contains("<td>" + title + "</td>", found.Body);
			string box = Regex.Match(found.Body, "name=\"(DataGrid1\\$ctl\\d+\\$ChkDelete)\"").Groups[1].Value;
			// An image button posts its name with .x and .y click coordinates instead of a plain
			// name. That is why no button is passed and the coordinates go in the fields.
			Page binned = b.Post(found, null, F("Txtsearch", title, box, "on", "BtnDelete.x", "1", "BtnDelete.y", "1"));
			Assert.DoesNotContain("<td>" + title + "</td>", binned.Body);
			Assert.Equal("Y", site.Scalar("select DeleteFlag from Melvovex_TalbeTra_help where Melvovex_TalbeTra_Id=" + id));
		}

		[Fact]
		public void EveryHelpButtonOpensASeededTopic()
		{
			Browser b = site.Admin();
			// The ids that the modules' help buttons open (help.aspx?id=N across the code).
			foreach (int id in new[] { 1, 2, 3, 4, 5, 7, 8, 9, 10, 11, 12, 13, 14, 16, 17, 18, 19, 20, 21, 22, 23, 24, 25, 26, 27 })
			{
				Page topic = b.Get("help/help.aspx?id=" + id);
				Assert.Equal(200, topic.Status);
				// Each topic must render a title span with some text in it, not merely answer 200.
				Assert.Matches("id=\"Melvovex_TalbeTra_title\"[^>]*>[^<]+</span>", topic.Body);
			}
		}

		[Fact]
		public void InfoPathRecordSavesIsListedUnderItsCategoryAndPrints()
		{
			Browser b = site.Admin();
			string value = "信息测试" + Guid.NewGuid().ToString("N").Substring(0, 6);
			Page add = b.Get("Infopath/pathEdit.aspx?mode=add&pid=1");
			Assert.Contains("电子邮件", add.Body); // the category's field labels
			Dictionary<string, string> f = F("t1", value, "t3", "010-1234567", "Wsdn_TalbeTra_Info", "备注", "DropDownList1", "word");
			Assert.Contains("已成功添加记录", b.Post(add, "BtSubmit", f).Body);
			long id = Convert.ToInt64(site.Scalar("select Id from infopath where t1='" + value + "'"));
			Assert.Equal(1L, Convert.ToInt64(site.Scalar("select pid from infopath where Id=" + id)));

			Page list = b.Get("Infopath/myinfopath.aspx");
			// Posts as the list box's auto-postback does: __EVENTTARGET names the control that
			// changed, and ListBox1 carries the selected category id.
			Page category = b.Post(list, null, F("__EVENTTARGET", "ListBox1", "ListBox1", "1"));
			Assert.Contains(value, category.Body);

			Page edit = b.Get("Infopath/pathEdit.aspx?mode=edit&pid=1&id=" + id);
			Assert.Contains("value=\"" + value + "\"", edit.Body);
			string type;
			// The print answers with a document, not a page, so the raw bytes and content type are
			// fetched instead of a Page.
			byte[] doc = PostForBytes(b, edit, "BtPrint", F("DropDownList1", "word"), out type);
			string text = Encoding.UTF8.GetString(doc);
			Assert.StartsWith("application/msword", type);
			Assert.Contains(value, text);
			Assert.Contains("010-1234567", text);
			Assert.DoesNotContain("«", text);
		}

		[Fact]
		public void MailReachesTheSmtpServerWithSenderRecipientsSubjectAndBody()
		{
			site.Scalar("update Melvovex_TalbeTra_Company set Melvovex_TalbeTra_Manager='sender@example.com'");
			StringBuilder transcript = new StringBuilder();
			// The test passes only if the site's mail is sent to this loopback port.
			TcpListener listener = new TcpListener(IPAddress.Loopback, 2525);
			listener.Start();
			// A one-connection SMTP sink. It greets with 220, answers 354 to DATA and 250 to every
			// other command, records data lines until a lone dot, and ends after QUIT.
			Thread sink = new Thread(() =>
			{
				using (TcpClient client = listener.AcceptTcpClient())
				using (NetworkStream s = client.GetStream())
				using (StreamReader r = new StreamReader(s, Encoding.ASCII))
				using (StreamWriter w = new StreamWriter(s, Encoding.ASCII) { NewLine = "\r\n", AutoFlush = true })
				{
					w.WriteLine("220 sink");
					bool data = false;
					string line;
					while ((line = r.ReadLine()) != null)
					{
						// Every line the client sends is kept, commands and message alike, for the
						// checks and Decode after the thread ends.
						transcript.Append(line).Append('\n');
						if (data) { if (line == ".") { data = false; w.WriteLine("250 ok"); } continue; }
						string u = line.ToUpperInvariant();
						if (u.StartsWith("DATA")) { data = true; w.WriteLine("354 go"); }
						else if (u.StartsWith("QUIT")) { w.WriteLine("221 bye"); break; }
						else w.WriteLine("250 ok");
					}
				}
			});
			sink.Start();
			try
			{
				Browser b = site.Admin();
				Page mail = b.Get("Tools/Sendmail.aspx");
				Page sent = b.Post(mail, "Button1", F("Melvovex_TalbeTra_Client", "张三", "TextBox2", "a@example.com;b@example.com", "TextBox3", "季度报告", "TextBox4", "请查收附件"));
				Assert.Contains("已发出邮件至：", sent.Body);
				// Join returns once the sink has handled QUIT, with a ten-second limit. The
				// transcript is read only after Join, so the thread has finished writing it.
				Assert.True(sink.Join(10000), "the mail did not reach the SMTP sink");
			}
			finally
			{
				// Stopping in finally frees the port even when the post or the join fails.
				listener.Stop();
			}
			string all = transcript.ToString();
			Assert.Contains("MAIL FROM:<sender@example.com>", all);
			Assert.Contains("RCPT TO:<a@example.com>", all);
			Assert.Contains("RCPT TO:<b@example.com>", all);
			string decoded = Decode(all);
			Assert.Contains("季度报告", decoded);
			Assert.Contains("请查收附件", decoded);
		}

		/// <summary>Joins quoted-printable soft breaks and decodes =XX runs in the mail's charset (gb2312).</summary>
		private static string Decode(string mail)
		{
			// The transcript ends each line with \n, so "=\n" is a soft line break. Underscores
			// stand for spaces in encoded header words.
			string joined = mail.Replace("=\n", "").Replace("_", " ");
			// Each run of =XX escapes becomes one byte array, so multi-byte characters split
			// across escapes join up again. For example, "=41=42" gives bytes 0x41 0x42 and the
			// text AB. Only uppercase hex matches.
			return Regex.Replace(joined, "(=[0-9A-F]{2})+", m =>
			{
				string hex = m.Value.Replace("=", "");
				byte[] bytes = new byte[hex.Length / 2];
				for (int i = 0; i < bytes.Length; i++) bytes[i] = Convert.ToByte(hex.Substring(i * 2, 2), 16);
				return Encoding.GetEncoding("gb2312").GetString(bytes);
			});
		}

		[Fact]
		public void Text2jpgAndGenimageAnswerWithOnlyAnImageOfTheSizeAsked()
		{
			Browser b = site.Admin();
			string type;
			Page form = b.Get("Tools/Text2jpg.aspx");
			byte[] jpg = PostForBytes(b, form, "Button1", F("TextBox1", "321", "TextBox2", "47", "TextBox3", "#FF0000", "Textbox5", "#FFFFCC", "TextBox4", "18", "Textbox8", "Hello 你好"), out type);
			Assert.Equal("image/jpeg", type);
			// FF D8 opens a JPEG and FF D9 must be the last two bytes, so no page markup follows
			// the image.
			Assert.True(jpg[0] == 0xFF && jpg[1] == 0xD8, "JPEG start");
			Assert.True(jpg[jpg.Length - 2] == 0xFF && jpg[jpg.Length - 1] == 0xD9, "nothing after the JPEG");
			int sof = -1;
			// Scans for a baseline (C0) or progressive (C2) start-of-frame marker. The bound i + 8
			// < length keeps the reads up to sof + 8 inside the array.
			for (int i = 2; i + 8 < jpg.Length; i++)
				if (jpg[i] == 0xFF && (jpg[i + 1] == 0xC0 || jpg[i + 1] == 0xC2)) { sof = i; break; }
			Assert.True(sof > 0, "no SOF marker");
			// After the marker come a two-byte length and a one-byte precision, then height and
			// width as big-endian pairs. For example, 321 is the bytes 1 and 65, and 1 * 256 + 65
			// = 321.
			Assert.Equal(47, jpg[sof + 5] * 256 + jpg[sof + 6]);
			Assert.Equal(321, jpg[sof + 7] * 256 + jpg[sof + 8]);

			byte[] gif = GetBytes(b, new Uri(new Uri(site.BaseUrl), "Tools/genimage.aspx?n1=10&n2=20&n3=30&t1=a&t2=b&title=T&time=2026").ToString(), out type);
			Assert.Equal("image/gif", type);
			Assert.Equal("GIF8", Encoding.ASCII.GetString(gif, 0, 4));
			// A GIF holds its width and height little-endian at bytes 6 to 9. For example, 800 is
			// stored as 0x20 then 0x03, and 32 + 3 * 256 = 800.
			Assert.Equal(800, gif[6] + gif[7] * 256);
			Assert.Equal(600, gif[8] + gif[9] * 256);
			// 0x3B is the GIF trailer, so nothing follows the image.
			Assert.Equal(0x3B, gif[gif.Length - 1]);
		}
	}
}
