/*
 * End-to-end tests of the Storehouse pages, run against the shared Site. Each test logs in through
 * a Browser, drives pages by GET and form post, and checks both the returned HTML and the database
 * via Site.Scalar. Helpers seed rows straight into SQLite, record stock movements through the
 * entry pages, send multipart uploads, and pick inputs, spans, rows and grids out of the HTML with
 * regular expressions. All tests share one database, so each one mostly uses names with its own
 * suffix letter to keep its rows apart. The few tests that change shared rows put them back in
 * finally blocks.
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
	/// Joins the "site" collection, so the constructor receives the shared Site. Tests in one
	/// collection run one after another, which the max(id) lookups below depend on.
	/// </summary>
	[Collection("site")]
	public class StorehouseTests
	{
		private readonly Site site;

		public StorehouseTests(Site site)
		{
			this.site = site;
		}

		/// <summary>
		/// Pairs up alternating name and value arguments: F("a","1","b","2") gives {a:"1", b:"2"}.
		/// A repeated name keeps the later value, and an odd count throws on the last name.
		/// </summary>
		private static Dictionary<string, string> F(params string[] kv)
		{
			Dictionary<string, string> d = new Dictionary<string, string>();
			for (int i = 0; i < kv.Length; i += 2) d[kv[i]] = kv[i + 1];
			return d;
		}

		/// <summary>
		/// Matches the first input whose name attribute equals the given name exactly, and fails
		/// the test with that name when there is none. Returns the HTML-decoded value, or "" when
		/// the input has no value attribute.
		/// </summary>
		private static string Field(Page p, string name)
		{
			Match m = Regex.Match(p.Body, "<input[^>]*name=\"" + Regex.Escape(name) + "\"[^>]*>");
			Assert.True(m.Success, name);
			Match v = Regex.Match(m.Value, "value=\"([^\"]*)\"");
			return v.Success ? HttpUtility.HtmlDecode(v.Groups[1].Value) : "";
		}

		/// <summary>
		/// Returns the span's text only when it contains no nested tags. Returns null when no span
		/// has that id, and "" when the span is empty; the product edit check relies on that "" for
		/// Msg.
		/// </summary>
		private static string Span(Page p, string id)
		{
			Match m = Regex.Match(p.Body, "<span id=\"" + id + "\"[^>]*>([^<]*)</span>");
			return m.Success ? m.Groups[1].Value : null;
		}

		/// <summary>The table row of a grid that holds the text.</summary>
		private static string Row(Page p, string text)
		{
			return Row(p.Body, text);
		}

		/// <summary>
		/// Each match runs from a &lt;tr&gt; to its first &lt;/tr&gt;, spanning lines. The first
		/// row whose HTML contains the text wins, and null means no row does. The text may include
		/// markup, such as "源仓T&lt;/td&gt;", to pin the match to a cell's end.
		/// </summary>
		private static string Row(string html, string text)
		{
			foreach (Match m in Regex.Matches(html, "<tr[^>]*>(?:(?!</tr>).)*</tr>", RegexOptions.Singleline))
				if (m.Value.Contains(text)) return m.Value;
			return null;
		}

		/// <summary>The html of one grid.</summary>
		private static string Grid(Page p, string id)
		{
			// Lazily takes everything from the opening tag of the table with that id up to the
			// next </table>. Returns "" when no such table exists.
			return Regex.Match(p.Body, "<table[^>]*id=\"" + id + "\".*?</table>", RegexOptions.Singleline).Value;
		}

		/// <summary>The __EVENTTARGET of a grid link (ButtonColumn) in the row that holds the text.</summary>
		private static string Target(Page p, string text, string linkText)
		{
			// Finds the id passed to __doPostBack on the link whose text is linkText, accepting
			// the quotes as either &#39; or a plain apostrophe. Posting that id as __EVENTTARGET
			// with no button fires the grid command for that row.
			string row = Row(p, text);
			Assert.True(row != null, text);
			Match m = Regex.Match(row, "__doPostBack\\(&#39;([^&]*)&#39;,[^>]*>" + linkText + "<");
			if (!m.Success) m = Regex.Match(row, "__doPostBack\\('([^']*)',[^>]*>" + linkText + "<");
			Assert.True(m.Success, row);
			return m.Groups[1].Value;
		}

		/// <summary>The footer row of the grid (the row that starts with 合计), its cells joined by single spaces.</summary>
		private static string Footer(Page p)
		{
			string row = Row(p, "合计：");
			Assert.True(row != null, p.Body);
			// Tags and &nbsp; become spaces and whitespace runs collapse to one. For example,
			// <tr><td>合计：</td><td>7</td><td>14</td></tr> becomes " 合计： 7 14 ", so tests can match
			// " 7 14 " as whole cells.
			return Regex.Replace(Regex.Replace(row, "<[^>]*>|&nbsp;", " "), "\\s+", " ");
		}

		private object Q(string sql)
		{
			return site.Scalar(sql);
		}

		/// <summary>
		/// Reads counts and ids as long. A null result, meaning no row, converts to 0.
		/// </summary>
		private long N(string sql)
		{
			return Convert.ToInt64(site.Scalar(sql));
		}

		private long Warehouse(string name)
		{
			Q("insert into Melvovex_TalbeTra_Storehouse(Melvovex_TalbeTra_Name,DeleteFlag) values ('" + name + "','N')");
			return N("select max(Melvovex_TalbeTra_Id) from Melvovex_TalbeTra_Storehouse");
		}

		/// <summary>
		/// Inserts a public product of type '1' with cost 2 and market price 3, then returns the
		/// highest product id, which is the row just added.
		/// </summary>
		private long Product(string name, string spec)
		{
			Q("insert into Melvovex_TalbeTra_Product(Melvovex_TalbeTra_Name,Melvovex_TalbeTra_Spec,Melvovex_TalbeTra_Type,Melvovex_TalbeTra_CostPrice,Melvovex_TalbeTra_MarketPrice,Melvovex_TalbeTra_IsPublic,DeleteFlag,ProviderID,CompanyID) values ('" + name + "','" + spec + "','1',2,3,'Y','N',0,0)");
			return N("select max(Melvovex_TalbeTra_Id) from Melvovex_TalbeTra_Product");
		}

		/// <summary>Records a movement through one of the four entry pages.</summary>
		private Page Move(Browser b, string page, string house, string product, long pid, string num, string price, params string[] extra)
		{
			// GETs the entry page in add mode for its hidden fields, then presses Button1.
			// Defaults are warehouse id "1", spec "S" and amount "0".
			Page p = b.Get("Storehouse/" + page + "?dotype=add");
			Dictionary<string, string> f = F("Melvovex_TalbeTra_Storehouse", house, "Melvovex_TalbeTra_Storehouseid", "1",
				"Melvovex_TalbeTra_Product", product, "Melvovex_TalbeTra_Productid", pid.ToString(), "Melvovex_TalbeTra_Spec", "S",
				"Melvovex_TalbeTra_Price", price, "Melvovex_TalbeTra_Num", num, "Melvovex_TalbeTra_Amount", "0");
			// Extra pairs are applied after the defaults and override them. For example,
			// "Melvovex_TalbeTra_Amount","" leaves the amount empty for the page to work out.
			for (int i = 0; i < extra.Length; i += 2) f[extra[i]] = extra[i + 1];
			return b.Post(p, "Button1", f);
		}

		private Browser User(string name, string rights)
		{
			// Splits rights at '='. For example, "f2,PageSizeB=1,1" gives the column list
			// "f2,PageSizeB" and the values "1,1", paired by position, so both lists need the same
			// count. Semicolons are stripped from the column part. The employee gets password '1'
			// and is then logged in.
			Q("insert into Melvovex_TalbeTra_Employee(Melvovex_TalbeTra_Name,PassWord,RightCode,Melvovex_TalbeTra_Department," + rights.Split('=')[0].Replace(";", "") + ") values ('" + name + "','1','仓管','仓库'," + rights.Split('=')[1] + ")");
			return site.LogIn(name, "1");
		}

		[Fact]
		public void WarehousesAddListSearchEditCopyPrintAndRecycleBin()
		{
			Browser b = site.Admin();
			Page add = b.Get("Storehouse/StoreHouseEdit.aspx?mode=add");
			// An empty name is refused: the 不能为空 row names the 仓库名 field. The two following posts
			// both reuse the add page's hidden fields, and each adds its own warehouse.
			Page refused = b.Post(add, "BtSubmit", F("Melvovex_TalbeTra_Name", ""));
			Assert.Contains("仓库名", Row(refused, "不能为空"));
			b.Post(add, "BtSubmit", F("Melvovex_TalbeTra_Name", "东仓W", "Melvovex_TalbeTra_Employee", "张三", "Melvovex_TalbeTra_Phone", "111"));
			Assert.Equal("已成功添加记录", Span(b.Post(add, "BtSubmit", F("Melvovex_TalbeTra_Name", "西仓W", "Melvovex_TalbeTra_Address", "西街")), "Msg"));
			long east = N("select Melvovex_TalbeTra_Id from Melvovex_TalbeTra_Storehouse where Melvovex_TalbeTra_Name='东仓W'");

			Page list = b.Get("Storehouse/Storehouse.aspx");
			// The edit link is HTML-encoded inside the href, hence &amp;.
			Assert.Contains("StoreHouseEdit.aspx?mode=edit&amp;id=" + east, list.Body);
			Assert.Contains("西仓W", list.Body);
			// Searching for the partial name 东仓 keeps 东仓W and drops 西仓W from DataGrid1.
			Page found = b.Post(list, "Button1", F("Melvovex_TalbeTra_Name", "东仓"));
			Assert.Contains("东仓W", found.Body);
			Assert.DoesNotContain("西仓W", Grid(found, "DataGrid1"));

			Page edit = b.Get("Storehouse/StoreHouseEdit.aspx?mode=edit&id=" + east);
			Assert.Equal("张三", Field(edit, "Melvovex_TalbeTra_Employee"));
			Dictionary<string, string> f = F("Melvovex_TalbeTra_Id", east.ToString(), "Melvovex_TalbeTra_Name", "东仓W", "Melvovex_TalbeTra_Employee", "李四", "Melvovex_TalbeTra_Phone", "222");
			Assert.Equal("已成功修改记录", Span(b.Post(edit, "BtSubmit", f), "Msg"));
			Assert.Equal("李四", Q("select Melvovex_TalbeTra_Employee from Melvovex_TalbeTra_Storehouse where Melvovex_TalbeTra_Id=" + east));
			// Btcopy with the edited fields inserts a second row, so two 东仓W rows now have phone
			// 222.
			Assert.Equal("已成功复制记录", Span(b.Post(edit, "Btcopy", f), "Msg"));
			Assert.Equal(2L, N("select count(*) from Melvovex_TalbeTra_Storehouse where Melvovex_TalbeTra_Name='东仓W' and Melvovex_TalbeTra_Phone='222'"));
			// BtPrint redirects to include/PrintInfo.aspx, and Button2 goes back to the warehouse
			// list.
			Page print = b.Post(edit, "BtPrint", f);
			Assert.Equal(302, print.Status);
			Assert.EndsWith("include/PrintInfo.aspx", print.Location);
			Assert.Contains("Storehouse.aspx", b.Post(edit, "Button2", f).Location);

			// recycle bin: the delete button works for f1 >= 3, the bin lists the row, an unticked row is restored
			list = b.Post(list, "Button1", F("Melvovex_TalbeTra_Name", "西仓W"));
			// A fresh GET as admin renders BtnDelete without a disabled attribute.
			Assert.DoesNotContain("disabled", Regex.Match(b.Get("Storehouse/Storehouse.aspx").Body, "<input[^>]*name=\"BtnDelete\"[^>]*>").Value);
			// The checkbox name is generated per row and ends in ChkDelete. Taking it from the 西仓W
			// row ticks exactly that record.
			string box = Regex.Match(Row(list, "西仓W"), "name=\"([^\"]*ChkDelete)\"").Groups[1].Value;
			Page binned = b.Post(list, "BtnDelete", F("Melvovex_TalbeTra_Name", "西仓W", box, "on"));
			Assert.Equal("Y", Q("select DeleteFlag from Melvovex_TalbeTra_Storehouse where Melvovex_TalbeTra_Name='西仓W'"));
			Assert.DoesNotContain("西仓W", Grid(binned, "DataGrid1"));
			// DropDownList1 = "Y" switches the list to flagged rows. Pressing BtnDelete there
			// without the row's box ticked flips DeleteFlag back to N.
			Page bin = b.Post(binned, "Button1", F("Melvovex_TalbeTra_Name", "西仓W", "DropDownList1", "Y"));
			Assert.Contains("西仓W", bin.Body);
			b.Post(bin, "BtnDelete", F("Melvovex_TalbeTra_Name", "西仓W", "DropDownList1", "Y"));
			Assert.Equal("N", Q("select DeleteFlag from Melvovex_TalbeTra_Storehouse where Melvovex_TalbeTra_Name='西仓W'"));
		}

		[Fact]
		public void ProductsByTypeSearchAddEditCopyAndComments()
		{
			Browser b = site.Admin();
			// The id of the 成品 entry among the 产品类型 config rows, as text, used both as thisid and
			// as the product type.
			string made = Convert.ToString(Q("select Melvovex_TalbeTra_Id from Melvovex_TalbeTra_Config where Melvovex_TalbeTra_Ctype='产品类型' and Melvovex_TalbeTra_Name='成品'"));
			Page add = b.Get("Storehouse/ProductEdit.aspx?mode=add&thisid=" + made);
			Assert.Equal("成品", Field(add, "TypeName"));
			// A missing name is refused with 不能为空. The cost "七元", which is not a number, is
			// refused with the 小数值 message.
			Assert.Contains("产品名称", Row(b.Post(add, "BtSubmit", F("Melvovex_TalbeTra_Type", made)), "不能为空"));
			Assert.Contains("成本价", Row(b.Post(add, "BtSubmit", F("Melvovex_TalbeTra_Name", "齿轮P", "Melvovex_TalbeTra_Type", made, "Melvovex_TalbeTra_CostPrice", "七元")), "小数值"));
			// ProviderID and CompanyID are taken from the add page's own inputs. 齿轮P is the 成品
			// product with spec Z20 and cost 7.5.
			b.Post(add, "BtSubmit", F("Melvovex_TalbeTra_Name", "齿轮P", "Melvovex_TalbeTra_Type", made, "Melvovex_TalbeTra_Spec", "Z20", "Melvovex_TalbeTra_CostPrice", "7.5", "Melvovex_TalbeTra_IsPublic", "on", "ProviderID", Field(add, "ProviderID"), "CompanyID", Field(add, "CompanyID")));
			// 链条P gets type "0", so the type filter and the spec search each have a row that they
			// must drop.
			Assert.Equal("已成功添加记录", Span(b.Post(add, "BtSubmit", F("Melvovex_TalbeTra_Name", "链条P", "Melvovex_TalbeTra_Type", "0", "Melvovex_TalbeTra_IsPublic", "on")), "Msg"));
			long gear = N("select Melvovex_TalbeTra_Id from Melvovex_TalbeTra_Product where Melvovex_TalbeTra_Name='齿轮P'");
			Assert.Equal(7.5, Convert.ToDouble(Q("select Melvovex_TalbeTra_CostPrice from Melvovex_TalbeTra_Product where Melvovex_TalbeTra_Id=" + gear)));

			Page list = b.Get("Storehouse/Product.aspx");
			Assert.Contains("齿轮P", list.Body);
			// __EVENTTARGET = ListBox1 with no button mimics the list box's own postback,
			// filtering the grid to type made.
			Page type2 = b.Post(list, null, F("__EVENTTARGET", "ListBox1", "ListBox1", made));
			Assert.Contains("齿轮P", type2.Body);
			Assert.DoesNotContain("链条P", Grid(type2, "DataGrid1"));
			Page found = b.Post(list, "Btsearch", F("Txtsearch", "Z20"));
			Assert.Contains("齿轮P", found.Body);
			Assert.DoesNotContain("链条P", Grid(found, "DataGrid1"));
			// The 查看 link posts back, and the response body carries the edit URL with the product
			// id.
			Page opened = b.Post(list, null, F("__EVENTTARGET", Target(list, "齿轮P", "查看")));
			Assert.Contains("ProductEdit.aspx?mode=edit&id=" + gear, opened.Body);

			Page edit = b.Get("Storehouse/ProductEdit.aspx?mode=edit&id=" + gear);
			Assert.Equal("Z20", Field(edit, "Melvovex_TalbeTra_Spec"));
			Assert.Equal("成品", Field(edit, "TypeName"));
			// On a plain GET the Msg span exists but is empty.
			Assert.Equal("", Span(edit, "Msg"));
			Dictionary<string, string> f = F("Melvovex_TalbeTra_Id", gear.ToString(), "Melvovex_TalbeTra_Name", "齿轮P", "Melvovex_TalbeTra_Type", made, "Melvovex_TalbeTra_Spec", "Z30", "ProviderID", "0", "CompanyID", "0", "Melvovex_TalbeTra_IsPublic", "on");
			Assert.Equal("已成功修改记录", Span(b.Post(edit, "BtSubmit", f), "Msg"));
			Assert.Equal("Z30", Q("select Melvovex_TalbeTra_Spec from Melvovex_TalbeTra_Product where Melvovex_TalbeTra_Id=" + gear));
			b.Post(edit, "Btcopy", f);
			Assert.Equal(2L, N("select count(*) from Melvovex_TalbeTra_Product where Melvovex_TalbeTra_Name='齿轮P'"));

			// BtNote stores TextBox1 as a comment on the product, and the next GET of the edit
			// page shows it.
			Page noted = b.Post(edit, "BtNote", F("Melvovex_TalbeTra_Id", gear.ToString(), "TextBox1", "质量很好"));
			Assert.Equal("已成功发表评论！", Span(noted, "Msg"));
			Assert.Contains("质量很好", b.Get("Storehouse/ProductEdit.aspx?mode=edit&id=" + gear).Body);
			Assert.EndsWith("include/PrintInfo.aspx", b.Post(edit, "BtPrint", f).Location);

			// 转到 with no type picked: one row a page, page 2 of the three found is the second newest
			Product("翻页J1", "J"); Product("翻页J2", "J"); Product("翻页J3", "J");
			// 翻页员 gets f2 = 1 and PageSizeB = 1. The search then finds three products, one per
			// page, newest (翻页J3) first.
			Browser one = User("翻页员", "f2,PageSizeB=1,1");
			Page searched = one.Post(one.Get("Storehouse/Product.aspx"), "Btsearch", F("Txtsearch", "翻页J"));
			Assert.Contains("翻页J3", Grid(searched, "DataGrid1"));
			// Pages counts the Tbpage options: three hits at one row per page give 3.
			Assert.Equal(3, searched.Pages);
			// Btpage with Tbpage = 2 jumps to the second page, which holds 翻页J2.
			Assert.Contains("翻页J2", Grid(one.Post(searched, "Btpage", F("Txtsearch", "翻页J", "Tbpage", "2")), "DataGrid1"));
		}

		[Fact]
		public void ProductAttachmentsAndTheTwoImages()
		{
			Browser b = site.Admin();
			// The attachment is inserted directly, linked through ObjectId (stored as text) with
			// type 产品.
			long id = Product("图片品I", "X");
			Q("insert into Melvovex_TalbeTra_Url(Melvovex_TalbeTra_Name,Melvovex_TalbeTra_URL,Melvovex_TalbeTra_Type,Melvovex_TalbeTra_ObjectId,Melvovex_TalbeTra_Time,DeleteFlag) values ('说明书I','../UploadFile/a.txt','产品','" + id + "','2026-01-01 00:00:00','N')");
			Page edit = b.Get("Storehouse/ProductEdit.aspx?mode=edit&id=" + id);
			Assert.Contains("说明书I", edit.Body);
			// BtFile redirects to include/fileup.aspx, carrying the product id as thisid.
			Page up = b.Post(edit, "BtFile", F("Melvovex_TalbeTra_Id", id.ToString()));
			Assert.Contains("include/fileup.aspx?thisid=" + id, up.Location);
			// The 删除 link in the attachment row removes the Url row entirely (count 0) rather than
			// flagging it.
			Page gone = b.Post(edit, null, F("__EVENTTARGET", Target(edit, "说明书I", "删除"), "Melvovex_TalbeTra_Id", id.ToString()));
			Assert.DoesNotContain("说明书I", gone.Body);
			Assert.Equal(0L, N("select count(*) from Melvovex_TalbeTra_Url where Melvovex_TalbeTra_ObjectId='" + id + "'"));

			// a JPEG (as browsers send it, image/jpeg) is kept; a file that is no picture leaves the blank placeholder
			byte[] gif = Convert.FromBase64String("R0lGODlhAQABAIAAAP///wAAACH5BAEAAAAALAAAAAABAAEAAAICRAEAOw==");
			// File1 is posted as p.jpg with image/jpeg and File2 as p.txt with text/plain.
			// BtUpload travels as an ordinary field.
			Page done = Upload(b, edit, F("Melvovex_TalbeTra_Id", id.ToString(), "BtUpload", "x"),
				new[] { "File1", "p.jpg", "image/jpeg" }, gif, new[] { "File2", "p.txt", "text/plain" }, Encoding.ASCII.GetBytes("no"));
			Assert.Contains("p.jpg", done.Body);
			// The stored name has a prefix chosen by the site before _p.jpg, so the test reads it
			// back instead of predicting it.
			string img = (string)Q("select Imageurl from Melvovex_TalbeTra_Product where Melvovex_TalbeTra_Id=" + id);
			Assert.EndsWith("_p.jpg", img);
			Assert.Equal("noname1.gif", Q("select BigImageurl from Melvovex_TalbeTra_Product where Melvovex_TalbeTra_Id=" + id));
			Page shown = b.Get("Storehouse/ProductEdit.aspx?mode=edit&id=" + id);
			Assert.Contains("../productIMG/" + img, shown.Body);
			Assert.Contains("../productBIGIMG/noname1.gif", shown.Body);
			// Both stored names are also served from productIMG and productBIGIMG.
			Assert.Equal(200, b.Get("productIMG/" + img).Status);
			Assert.Equal(200, b.Get("productBIGIMG/noname1.gif").Status);
			// a file that is no picture keeps the image stored before
			Upload(b, shown, F("Melvovex_TalbeTra_Id", id.ToString(), "BtUpload", "x"),
				new[] { "File1", "q.txt", "text/plain" }, Encoding.ASCII.GetBytes("no"), new[] { "File2", "q.jpg", "image/jpeg" }, gif);
			// In this second upload the files swap roles: File1 is text, so Imageurl keeps its old
			// value, while File2 q.jpg replaces the placeholder in BigImageurl.
			Assert.Equal(img, Q("select Imageurl from Melvovex_TalbeTra_Product where Melvovex_TalbeTra_Id=" + id));
			Assert.EndsWith("_q.jpg", (string)Q("select BigImageurl from Melvovex_TalbeTra_Product where Melvovex_TalbeTra_Id=" + id));
		}

		/// <summary>
		/// Hand-builds a multipart/form-data post, since Browser.Post only sends URL-encoded forms.
		/// The caller's fields dictionary is filled in place, and the post goes to page.Url rather
		/// than the form action.
		/// </summary>
		private Page Upload(Browser b, Page page, Dictionary<string, string> fields, string[] f1, byte[] d1, string[] f2, byte[] d2)
		{
			foreach (Match m in Regex.Matches(page.Body, "<input[^>]*type=\"hidden\"[^>]*>"))
			{
				Match name = Regex.Match(m.Value, "name=\"([^\"]*)\""), value = Regex.Match(m.Value, "value=\"([^\"]*)\"");
				// Hidden fields are added only when the caller has not set that name, so the
				// caller's values win. A hidden input without a value posts "".
				if (name.Success && !fields.ContainsKey(name.Groups[1].Value)) fields[name.Groups[1].Value] = HttpUtility.HtmlDecode(value.Groups[1].Value);
			}
			// The boundary takes its uniqueness from the current tick count. Every part is opened
			// with "--" plus the boundary, and the body is closed with the boundary followed by
			// "--".
			string boundary = "----i9" + DateTime.Now.Ticks;
			MemoryStream body = new MemoryStream();
			Action<string> w = s => { byte[] x = Encoding.UTF8.GetBytes(s); body.Write(x, 0, x.Length); };
			foreach (KeyValuePair<string, string> f in fields)
				w("--" + boundary + "\r\nContent-Disposition: form-data; name=\"" + f.Key + "\"\r\n\r\n" + f.Value + "\r\n");
			// Each file part carries the field name, filename and content type from its
			// three-element array, then the raw bytes, then CRLF.
			foreach (Tuple<string[], byte[]> file in new[] { Tuple.Create(f1, d1), Tuple.Create(f2, d2) })
			{
				w("--" + boundary + "\r\nContent-Disposition: form-data; name=\"" + file.Item1[0] + "\"; filename=\"" + file.Item1[1] + "\"\r\nContent-Type: " + file.Item1[2] + "\r\n\r\n");
				body.Write(file.Item2, 0, file.Item2.Length);
				w("\r\n");
			}
			w("--" + boundary + "--\r\n");
			HttpWebRequest r = (HttpWebRequest)WebRequest.Create(page.Url);
			r.CookieContainer = b.Cookies;
			r.Method = "POST";
			r.ContentType = "multipart/form-data; boundary=" + boundary;
			byte[] data = body.ToArray();
			using (Stream s = r.GetRequestStream()) s.Write(data, 0, data.Length);
			// Unlike Browser, this request keeps the default redirect following, and an error
			// status throws a WebException instead of returning a Page. Location is left unset.
			using (HttpWebResponse resp = (HttpWebResponse)r.GetResponse())
			using (StreamReader rd = new StreamReader(resp.GetResponseStream(), Encoding.UTF8))
				return new Page { Status = (int)resp.StatusCode, Body = rd.ReadToEnd(), Url = page.Url };
		}

		[Fact]
		public void OpeningStockOtherInAndOtherOutAreRecordedListedAndDeleted()
		{
			Browser b = site.Admin();
			long id = Product("期初品M", "S");
			// An empty warehouse name is refused, and the 不能为空 row mentions 货仓.
			Assert.Contains("货仓", Row(Move(b, "InPreEdit.aspx", "", "期初品M", id, "10", "2", "RadioButtonList1", "+"), "不能为空"));
			Assert.Equal("已成功添加记录", Span(Move(b, "InPreEdit.aspx", "甲仓M", "期初品M", id, "10", "2", "RadioButtonList1", "+"), "Msg"));
			Move(b, "InPreEdit.aspx", "乙仓M", "期初品M", id, "4", "2", "RadioButtonList1", "+");
			// The 甲仓M opening row stores 10 × 2 = 20 as its amount.
			Assert.Equal(20.0, Convert.ToDouble(Q("select Melvovex_TalbeTra_Amount from Melvovex_TalbeTra_StoreProduct where Melvovex_TalbeTra_Storehouse='甲仓M'")));
			Page pre = b.Get("Storehouse/InPre.aspx");
			Page preFound = b.Post(pre, "Button1", F("DropDownList1", "Melvovex_TalbeTra_Product", "TextBox1", "期初品M"));
			// Searching by product name covers both warehouses, so the footer holds 10 + 4 = 14.
			Assert.Contains("14", Footer(preFound));
			Assert.Contains("InPreEdit.aspx?dotype=add", b.Post(pre, "BtAdd", F()).Location);

			// A quantity of 2.5 is refused as not a whole number.
			Assert.Contains("请输入正确的整数值", Move(b, "OtherInEdit.aspx", "甲仓M", "期初品M", id, "2.5", "2", "Melvovex_TalbeTra_Class", "赠品", "Melvovex_TalbeTra_Amount", "1").Body);
			// A blank warehouse id is refused on its own, with the message naming 货仓编号.
			Assert.Contains("货仓编号", Row(Move(b, "OtherInEdit.aspx", "甲仓M", "期初品M", id, "2", "2", "Melvovex_TalbeTra_Storehouseid", "", "Melvovex_TalbeTra_Amount", "4"), "不能为空"));
			// the amount left empty is worked out from 数量 × 单价
			Assert.Equal("已成功添加记录", Span(Move(b, "OtherInEdit.aspx", "甲仓M", "期初品M", id, "5", "2", "Melvovex_TalbeTra_Class", "赠品", "Melvovex_TalbeTra_Amount", ""), "Msg"));
			// The amount left empty is saved as 5 × 2 = 10.
			Assert.Equal(10.0, Convert.ToDouble(Q("select Melvovex_TalbeTra_Amount from Melvovex_TalbeTra_StoreProduct where Melvovex_TalbeTra_Class='赠品' and Melvovex_TalbeTra_Productid=" + id)));
			Move(b, "OtherInEdit.aspx", "乙仓M", "期初品M", id, "2", "2", "Melvovex_TalbeTra_Class", "盘盈", "Melvovex_TalbeTra_Amount", "4");
			Assert.Contains("货仓", Row(Move(b, "OtherOutEdit.aspx", "", "期初品M", id, "1", "2", "Melvovex_TalbeTra_Class", "报损"), "不能为空"));
			Assert.Equal("已成功添加记录", Span(Move(b, "OtherOutEdit.aspx", "甲仓M", "期初品M", id, "1", "2", "Melvovex_TalbeTra_Class", "报损"), "Msg"));
			Move(b, "OtherOutEdit.aspx", "乙仓M", "期初品M", id, "2", "2", "Melvovex_TalbeTra_Class", "自用");
			// Move posts amount "0" for this outbound row, yet the stored amount is 1 × 2 = 2.
			Assert.Equal(2.0, Convert.ToDouble(Q("select Melvovex_TalbeTra_Amount from Melvovex_TalbeTra_StoreProduct where Melvovex_TalbeTra_Class='报损' and Melvovex_TalbeTra_Productid=" + id)));

			// Each case lists the page, a class that stays, the class to delete, and a class from
			// the other direction that must not appear. For example, OtherIn shows 赠品 and 盘盈 but
			// no 报损.
			foreach (string[] c in new[] { new[] { "OtherIn.aspx", "赠品", "盘盈", "报损" }, new[] { "OtherOut.aspx", "报损", "自用", "赠品" } })
			{
				Page list = b.Post(b.Get("Storehouse/" + c[0]), "Button1", F("DropDownList1", "Melvovex_TalbeTra_Product", "TextBox1", "期初品M"));
				Assert.Contains(c[1], list.Body);
				Assert.Contains(c[2], list.Body);
				Assert.DoesNotContain(c[3], list.Body);
				// Deleting resends the search fields, so the grid after the postback is still
				// filtered to 期初品M.
				Page after = b.Post(list, null, F("__EVENTTARGET", Target(list, c[2], "删除"), "DropDownList1", "Melvovex_TalbeTra_Product", "TextBox1", "期初品M"));
				Assert.DoesNotContain(c[2], Grid(after, "DataGrid1"));
				Assert.Contains(c[1], after.Body);
			}
			// Exactly two rows are flagged, 盘盈 and 自用, which shows that these lists flag rows with
			// DeleteFlag 'Y' rather than removing them.
			Assert.Equal(2L, N("select count(*) from Melvovex_TalbeTra_StoreProduct where DeleteFlag='Y' and Melvovex_TalbeTra_Productid=" + id));
		}

		[Fact]
		public void TransferMovesTheQuantityFromOneWarehouseToTheOther()
		{
			Browser b = site.Admin();
			long id = Product("调拨品T", "S");
			// 10 units at price 1 start in 源仓T, and the transfer below moves 4 of them.
			Move(b, "InPreEdit.aspx", "源仓T", "调拨品T", id, "10", "1", "RadioButtonList1", "+");
			Page add = b.Get("Storehouse/InOutEdit.aspx?dotype=add");
			Dictionary<string, string> f = F("Melvovex_TalbeTra_Storehouseout", "源仓T", "Melvovex_TalbeTra_Storehousein", "", "Melvovex_TalbeTra_Product", "调拨品T",
				"Melvovex_TalbeTra_Productid", id.ToString(), "Melvovex_TalbeTra_Spec", "S", "Melvovex_TalbeTra_Price", "1", "Melvovex_TalbeTra_Num", "4", "Melvovex_TalbeTra_Amount", "4");
			// An empty target warehouse is refused with 不能为空 in a row mentioning 货仓.
			Assert.Contains("货仓", Row(b.Post(add, "Button1", f), "不能为空"));
			f["Melvovex_TalbeTra_Storehousein"] = "目标仓T";
			Assert.Equal("已成功添加记录", Span(b.Post(add, "Button1", f), "Msg"));
			Assert.Contains("InOut.aspx", b.Post(add, "Button2", f).Location);

			Page list = b.Get("Storehouse/InOut.aspx");
			// The transfer appears as two rows: 调拨出库 in the row with a cell ending in 源仓T, and
			// 调拨入库 for 目标仓T.
			Assert.Contains("调拨出库", Row(list, "源仓T</td>"));
			Assert.Contains("调拨入库", Row(list, "目标仓T"));
			Assert.Contains("InOutEdit.aspx?dotype=add", b.Post(list, "BtAdd", F()).Location);

			Page num = b.Get("Storehouse/ProductNum.aspx");
			// Button3 totals stock per warehouse for Textbox2. Whitespace is stripped so the name
			// cell and the count cell sit side by side: 10 − 4 = 6 left in 源仓T and 4 arrived in
			// 目标仓T.
			Page byHouse = b.Post(num, "Button3", F("Textbox2", "调拨品T", "T5", "", "T6", ""));
			Assert.Matches(">源仓T</td><td>6<", Regex.Replace(Row(Grid(byHouse, "Datagrid2"), "源仓T"), "\\s", ""));
			Assert.Matches(">目标仓T</td><td>4<", Regex.Replace(Row(Grid(byHouse, "Datagrid2"), "目标仓T"), "\\s", ""));

			// A second transfer with an empty price is still accepted, giving two 调拨入库 rows for
			// the product.
			f["Melvovex_TalbeTra_Price"] = "";
			f["Melvovex_TalbeTra_Num"] = "1";
			f["Melvovex_TalbeTra_Amount"] = "1";
			Assert.Equal("已成功添加记录", Span(b.Post(b.Get("Storehouse/InOutEdit.aspx?dotype=add"), "Button1", f), "Msg"));
			Assert.Equal(2L, N("select count(*) from Melvovex_TalbeTra_StoreProduct where Melvovex_TalbeTra_Product='调拨品T' and Melvovex_TalbeTra_Class='调拨入库'"));
		}

		[Fact]
		public void StockOfAProductIsItsOpeningStockPlusInboundLessOutbound()
		{
			Browser b = site.Admin();
			long id = Product("库存品K", "S");
			// The four movements give 10 opening, minus 1 opening with RadioButtonList1 "-", plus
			// 5 in, minus 3 out: 10 − 1 + 5 − 3 = 11, which both Pnum and the footer must show.
			Move(b, "InPreEdit.aspx", "仓K", "库存品K", id, "10", "1", "RadioButtonList1", "+");
			Move(b, "InPreEdit.aspx", "仓K", "库存品K", id, "1", "1", "RadioButtonList1", "-");
			Move(b, "OtherInEdit.aspx", "仓K", "库存品K", id, "5", "1", "Melvovex_TalbeTra_Class", "赠品", "Melvovex_TalbeTra_Amount", "5");
			Move(b, "OtherOutEdit.aspx", "仓K", "库存品K", id, "3", "1", "Melvovex_TalbeTra_Class", "报损");
			Assert.Equal("11", Span(b.Get("Storehouse/ProductEdit.aspx?mode=edit&id=" + id), "Pnum"));
			Page sum = b.Get("Storehouse/ProductSum.aspx?id=" + id + "&name=库存品K");
			Assert.Contains("库存品K", Span(sum, "Label2"));
			Assert.Contains("11", Footer(sum));
			// A date range in 2000 excludes all of today's movements, so no 仓K row remains.
			Page range = b.Post(sum, "Button1", F("Melvovex_TalbeTra_Id", id.ToString(), "TextBox1", "2000-01-01", "TextBox2", "2000-12-31"));
			Assert.DoesNotContain("仓K", range.Body);
			// Button2 totals stock per product in Datagrid3, filtered by Textbox1.
			Page num = b.Post(b.Get("Storehouse/ProductNum.aspx"), "Button2", F("Textbox1", "库存品K", "T3", "", "T4", ""));
			Assert.Matches(">库存品K</td><td>11<", Regex.Replace(Row(Grid(num, "Datagrid3"), "库存品K"), "\\s", ""));
			// The row is found by its count cell ">11<", and its 查看 link leads to the product's
			// edit page.
			Assert.Contains("ProductEdit.aspx?mode=edit&id=" + id, b.Post(num, null, F("__EVENTTARGET", Target(num, ">11<", "查看"), "Textbox1", "库存品K")).Body);
		}

		[Fact]
		public void SalesAndPurchaseReturnsAreListedSearchedAndDeleted()
		{
			Browser b = site.Admin();
			// Each pair is a return class and its list page. Seeded product names append the
			// class, such as 退一R销售退货, so the two passes never match each other's rows.
			foreach (string[] c in new[] { new[] { "销售退货", "SaleCancel.aspx" }, new[] { "采购退货", "OrderOut.aspx" } })
			{
				foreach (string p in new[] { "退一R", "退二R" })
					Q("insert into Melvovex_TalbeTra_StoreProductCancel(Melvovex_TalbeTra_Storehouse,Melvovex_TalbeTra_Product,Melvovex_TalbeTra_Num,Melvovex_TalbeTra_Class,Melvovex_TalbeTra_Time,DeleteFlag) values ('仓R','" + p + c[0] + "',1,'" + c[0] + "','2026-01-01 00:00:00','N')");
				Page list = b.Get("Storehouse/" + c[1]);
				Assert.Contains("退一R" + c[0], list.Body);
				// Each page lists only its own class of return.
				Assert.DoesNotContain(c[0] == "销售退货" ? "采购退货" : "销售退货", list.Body);
				Page found = b.Post(list, "Button1", F("DropDownList1", "Melvovex_TalbeTra_Product", "TextBox1", "退二R"));
				Assert.DoesNotContain("退一R", Grid(found, "DataGrid1"));
				Page after = b.Post(found, null, F("__EVENTTARGET", Target(found, "退二R", "删除"), "DropDownList1", "Melvovex_TalbeTra_Product", "TextBox1", "退二R"));
				Assert.DoesNotContain("退二R", Grid(after, "DataGrid1"));
				// Deleting a return removes the row entirely (count 0).
				Assert.Equal(0L, N("select count(*) from Melvovex_TalbeTra_StoreProductCancel where Melvovex_TalbeTra_Product='退二R" + c[0] + "'"));
			}
		}

		[Fact]
		public void DayAndMonthReportsAddUpTheMovementsAndKeepEarlierPeriods()
		{
			Browser b = site.Admin();
			long id = Product("报表品D", "S");
			// Opening 10 at 2 makes amount 20, and the outbound 3 at 2 makes 6, so this month nets
			// 7 units and 14 in amount.
			Move(b, "InPreEdit.aspx", "仓D", "报表品D", id, "10", "2", "RadioButtonList1", "+");
			Move(b, "OtherOutEdit.aspx", "仓D", "报表品D", id, "3", "2", "Melvovex_TalbeTra_Class", "报损");
			DateTime now = DateTime.Now, last = now.AddYears(-1);
			// the 31st of December of the year before: the period reports count it, the movement lists do not
			Q("insert into Melvovex_TalbeTra_StoreProduct(Melvovex_TalbeTra_Storehouse,Melvovex_TalbeTra_Product,Melvovex_TalbeTra_Productid,Melvovex_TalbeTra_Num,Melvovex_TalbeTra_Amount,Melvovex_TalbeTra_Time,Melvovex_TalbeTra_Class,Melvovex_TalbeTra_Type,DeleteFlag) values ('仓D','报表品D'," + id + ",100,100,'" + last.Year + "-12-31 10:00:00','期初设置','+','N')");
			// On the month pages TextBox3 is the product. On the day pages below, TextBox3 becomes
			// the day and TextBox4 the product.
			Dictionary<string, string> f = F("DropDownList1", "Melvovex_TalbeTra_Product", "TextBox1", now.Year.ToString(), "TextBox2", now.Month.ToString());
			f["TextBox3"] = "报表品D";
			// The last-year row lies outside this month, so IOmonth shows only 7 and 14.
			Assert.Contains(" 7 14 ", Footer(b.Post(b.Get("Storehouse/IOmonth.aspx"), "Button1", f)));
			// the stock up to January of this year still holds December of the year before
			Dictionary<string, string> jan = new Dictionary<string, string>(f) { ["TextBox2"] = "1" };
			// Stock up to January holds the 100 from last December. When the current month is
			// January, this year's 7 is added too, giving 107.
			Assert.Contains(now.Month == 1 ? " 107 " : " 100 ", Footer(b.Post(b.Get("Storehouse/Smonth.aspx"), "Button1", jan)));
			f["TextBox3"] = now.Day.ToString();
			f["TextBox4"] = "报表品D";
			Assert.Contains(" 7 14 ", Footer(b.Post(b.Get("Storehouse/IOday.aspx"), "Button1", f)));
			Page sday = b.Post(b.Get("Storehouse/Sday.aspx"), "Button1", f);
			// Stock up to today is 100 + 7 = 107.
			Assert.Contains(" 107 ", Footer(sday));
			// The row with the cell ">100<" is deleted from Sday, and it is gone from the table
			// (count 0).
			b.Post(sday, null, new Dictionary<string, string>(f) { { "__EVENTTARGET", Target(sday, ">100<", "删除") } });
			Assert.Equal(0L, N("select count(*) from Melvovex_TalbeTra_StoreProduct where Melvovex_TalbeTra_Num=100 and Melvovex_TalbeTra_Productid=" + id));

			// paging of the day list
			Q("update Melvovex_TalbeTra_Employee set PageSizeB=1 where Melvovex_TalbeTra_Name='admin'");
			// With PageSizeB = 1 for admin, a fresh admin Browser is used. The finally block sets
			// 15 back, so later tests in the shared database see the usual page size.
			try
			{
				Browser one = site.Admin();
				Page first = one.Post(one.Get("Storehouse/IOday.aspx"), "Button1", f);
				// Finds the pager link whose text is 2, __doPostBack('id',''), with either quote
				// form, and posts its id. Page one holds the newer 报损 row and page two the 期初设置
				// row.
				Match pager = Regex.Match(first.Body, "__doPostBack\\((?:&#39;|')([^&']*)(?:&#39;|'),(?:&#39;|')(?:&#39;|')\\)\">2<");
				Page second = one.Post(first, null, new Dictionary<string, string>(f) { { "__EVENTTARGET", pager.Groups[1].Value } });
				Assert.Contains("期初设置", Row(second, "报表品D"));
				Assert.Contains("报损", Row(first, "报表品D"));
			}
			finally { Q("update Melvovex_TalbeTra_Employee set PageSizeB=15 where Melvovex_TalbeTra_Name='admin'"); }
		}

		[Fact]
		public void StockCountByWarehouseAndByProductAndBoxRecords()
		{
			Browser b = site.Admin();
			// 8 in and 2 out today, plus a 2001 opening row of 50 that List.aspx must leave out.
			long id = Product("盘点品L", "S");
			Move(b, "InPreEdit.aspx", "盘点仓L", "盘点品L", id, "8", "1", "RadioButtonList1", "+");
			Move(b, "OtherOutEdit.aspx", "盘点仓L", "盘点品L", id, "2", "1", "Melvovex_TalbeTra_Class", "报损");
			Q("insert into Melvovex_TalbeTra_StoreProduct(Melvovex_TalbeTra_Storehouse,Melvovex_TalbeTra_Product,Melvovex_TalbeTra_Productid,Melvovex_TalbeTra_Num,Melvovex_TalbeTra_Amount,Melvovex_TalbeTra_Time,Melvovex_TalbeTra_Class,Melvovex_TalbeTra_Type,DeleteFlag) values ('盘点仓L','盘点品L'," + id + ",50,50,'2001-05-05 10:00:00','期初设置','+','N')");
			Page list = b.Get("Storehouse/List.aspx");
			Assert.Matches(">盘点仓L</td>.*<td>8<", Regex.Replace(Row(list, "盘点仓L"), "\\s", ""));
			Assert.DoesNotContain(">50<", list.Body);
			string from = DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd"), to = DateTime.Now.AddDays(1).ToString("yyyy-MM-dd");
			// By product from 2001-01-01 to tomorrow: the inbound grid Datagrid2 totals 8 + 50 =
			// 58, the outbound grid Datagrid1 shows 2, and the detail grid Datagrid3 lists the 50
			// row.
			Page byProduct = b.Post(list, "Button2", F("T1", "2001-01-01", "T2", to, "DropDownList1", "按产品"));
			string gridIn = Regex.Match(byProduct.Body, "id=\"Datagrid2\".*?</table>", RegexOptions.Singleline).Value;
			string gridOut = Regex.Match(byProduct.Body, "id=\"Datagrid1\".*?</table>", RegexOptions.Singleline).Value;
			Assert.Matches(">盘点品L</td><td>S</td><td>58<", Regex.Replace(gridIn, "\\s", ""));
			Assert.Matches(">盘点品L</td><td>S</td><td>2<", Regex.Replace(gridOut, "\\s", ""));
			string detail = Regex.Match(byProduct.Body, "id=\"Datagrid3\".*?</table>", RegexOptions.Singleline).Value;
			Assert.Contains(">50<", detail);
			// Button1 with the same filter redirects to the Word print page.
			Page word = b.Post(byProduct, "Button1", F("T1", "2001-01-01", "T2", to, "DropDownList1", "按产品"));
			Assert.EndsWith("include/PrintInfoWord.aspx", word.Location);

			// Two box records for the same product. BoxCheck lists both, and Button1 filters to a
			// single BoxNo.
			Q("insert into Melvovex_TalbeTra_ProductInOut(BoxNo,Melvovex_TalbeTra_Product,Melvovex_TalbeTra_employee) values ('BOX-L1','盘点品L','张三')");
			Q("insert into Melvovex_TalbeTra_ProductInOut(BoxNo,Melvovex_TalbeTra_Product,Melvovex_TalbeTra_employee) values ('BOX-L2','盘点品L','李四')");
			Page box = b.Get("Storehouse/BoxCheck.aspx");
			Assert.Contains("BOX-L2", box.Body);
			Page one = b.Post(box, "Button1", F("BoxNo", "BOX-L1"));
			Assert.Contains("BOX-L1", one.Body);
			Assert.DoesNotContain("BOX-L2", Grid(one, "Datagrid2"));
		}

		[Fact]
		public void ProductPageEndsOverTheRecordCountLimit()
		{
			Browser b = site.Admin();
			// Before the insert, the product page still renders its grid.
			Assert.Contains("DataGrid1", b.Get("Storehouse/Product.aspx").Body);
			long before = N("select count(*) from Melvovex_TalbeTra_client");
			// Tops the client table up to 151 rows. For example, with before = 40 the recursion
			// runs i = 1 to 111, adding 111 LimitL rows. The seed select 1 always yields a row, so
			// at least one row is added even when before is already 151 or more.
			Q("insert into Melvovex_TalbeTra_client(Melvovex_TalbeTra_Name) with recursive n(i) as (select 1 union all select i+1 from n where i<" + (151 - before) + ") select 'LimitL' from n");
			try
			{
				// Past that count, Product.aspx no longer renders DataGrid1. The finally block
				// deletes only the LimitL rows.
				Page ended = b.Get("Storehouse/Product.aspx");
				Assert.DoesNotContain("DataGrid1", ended.Body);
			}
			finally { Q("delete from Melvovex_TalbeTra_client where Melvovex_TalbeTra_Name='LimitL'"); }
		}

		[Fact]
		public void RightsBelowTheLevelAnActionNeedsHideOrRefuseIt()
		{
			// All eight right columns are 0, so each of the six list pages shows the no-permission
			// message and no grid.
			Browser none = User("库管零", "f1,f2,f4,f5,f7,f12,d1,e2=0,0,0,0,0,0,0,0");
			foreach (string p in new[] { "Storehouse.aspx", "Product.aspx", "Smonth.aspx", "Sday.aspx", "OtherIn.aspx", "OtherOut.aspx" })
			{
				Page refused = none.Get("Storehouse/" + p);
				Assert.Contains("很抱歉，您没有访问这个页面的权限。", refused.Body);
				Assert.DoesNotContain("DataGrid1", refused.Body);
			}

			// By position, the rights are f1 = 1, f2 = 2, f4 = 2, f5 = 2, f7 = 1, f12 = 1, d1 = 0
			// and e2 = 0. On the warehouse list this user gets no add button, delete button or
			// checkboxes.
			Browser low = User("库管一", "f1,f2,f4,f5,f7,f12,d1,e2=1,2,2,2,1,1,0,0");
			long id = Product("权限品R", "S");
			Page houses = low.Get("Storehouse/Storehouse.aspx");
			Assert.DoesNotContain("name=\"ImBtAdd\"", houses.Body);
			Assert.DoesNotContain("name=\"BtnDelete\"", houses.Body);
			Assert.DoesNotContain("ChkDelete", houses.Body);
			Page products = low.Get("Storehouse/Product.aspx");
			Assert.Contains("name=\"ImBtAdd\"", products.Body);
			Assert.DoesNotContain("name=\"BtnDelete\"", products.Body);
			Assert.DoesNotContain("ChkDelete", products.Body);
			// The cost and market price columns are hidden from the product list. The edit page
			// drops both inputs and shows the notice instead.
			Assert.DoesNotContain("成本价", products.Body);
			Assert.DoesNotContain("市场价", products.Body);
			Page edit = low.Get("Storehouse/ProductEdit.aspx?mode=edit&id=" + id);
			Assert.DoesNotContain("name=\"Melvovex_TalbeTra_CostPrice\"", edit.Body);
			Assert.DoesNotContain("name=\"Melvovex_TalbeTra_MarketPrice\"", edit.Body);
			Assert.Contains("非采购人员不可见成本价", edit.Body);
			// At this level the other-in and other-out lists offer no BtAdd.
			foreach (string p in new[] { "OtherIn.aspx", "OtherOut.aspx" })
				Assert.DoesNotContain("name=\"BtAdd\"", low.Get("Storehouse/" + p).Body);
			// The report pages still offer Button1 for searching, but no 删除 links.
			foreach (string p in new[] { "Smonth.aspx", "Sday.aspx" })
			{
				Page r = low.Get("Storehouse/" + p);
				Assert.Contains("name=\"Button1\"", r.Body);
				Assert.DoesNotContain(">删除<", r.Body);
			}
			// Admin sees 删除 on the same page, so the missing links above come from the rights and
			// not from the page.
			Page admin = site.Admin().Get("Storehouse/Smonth.aspx");
			Assert.Contains("删除", admin.Body);
		}
	}
}
