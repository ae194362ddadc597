/*
 * Drives the Order pages end to end through browser sessions: it opens a page, posts a form under
 * a button name and then checks both the returned HTML and rows read back with SQL through the
 * shared Site. The helpers build form dictionaries and follow redirects. They also create a
 * two-line pre-order that later tests approve, pay, receive, ship, collect or print. Order numbers
 * are scraped from the add pages rather than assumed. All tests in the "site" collection share one
 * Site instance, so xUnit runs them one after another.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Xunit;

namespace Enterprise.Tests
{
	/// <summary>Orders (Order/): purchase and sales pre-orders, payments, receipts, shipments, collections,
	/// quotations, refunds, lists, statistics and printed vouchers.</summary>
	[Collection("site")]
	public class OrderTests
	{
		/// <summary>
		/// Prefix put before table and column names in the SQL and before most posted form field
		/// names; fields without it, such as "huoqi", "num" or "BoxNo", are posted bare.
		/// </summary>
		private const string P = "Melvovex_TalbeTra_";
		/// <summary>
		/// Fixture injected by xUnit for the "site" collection; every test gets browsers and runs
		/// scalar SQL through it.
		/// </summary>
		private readonly Site site;

		public OrderTests(Site site)
		{
			this.site = site;
		}

		// ---- helpers ----

		private static Dictionary<string, string> F(params string[] kv)
		{
			// Pairs up alternating keys and values, so F("a", "1", "b", "2") gives {a=1, b=2}; an
			// odd count throws at kv[i + 1], and a repeated key keeps its last value.
			Dictionary<string, string> d = new Dictionary<string, string>();
			for (int i = 0; i < kv.Length; i += 2) d[kv[i]] = kv[i + 1];
			return d;
		}

		/// <summary>
		/// Resolves each Location against the current page URL, so relative redirects work, and
		/// keeps going until the status is not 302; anything but a final 200 fails the test.
		/// </summary>
		private static Page Follow(Browser b, Page p)
		{
			while (p.Status == 302) p = b.Get(new Uri(new Uri(p.Url), p.Location).ToString());
			Assert.Equal(200, p.Status);
			return p;
		}

		private static Page Press(Browser b, Page p, string button, Dictionary<string, string> fields)
		{
			// A null field set becomes an empty one, so buttons like Checked or Button4 can be
			// pressed with no extra fields; the page returned is the one after all redirects.
			return Follow(b, b.Post(p, button, fields ?? new Dictionary<string, string>()));
		}

		private static string Msg(Page p)
		{
			// Takes the text of the element with id "Msg" up to the first '<'; with no such
			// element it returns "", so Contains checks on it fail rather than throw.
			Match m = Regex.Match(p.Body, "id=\"Msg\">([^<]*)<");
			return m.Success ? m.Groups[1].Value : "";
		}

		private static Dictionary<string, string> Line(string product, string num, string price, string amount)
		{
			// One order line with product id 9001 and market price equal to price; an empty price
			// and amount go through unchanged so tests can trigger the form check, and the huoqi
			// date is checked later on sales lines.
			return F(P + "Product", product, P + "Productid", "9001", P + "Spec", "S1", P + "Unit", "个",
				P + "Num", num, P + "Price", price, P + "MarketPrice", price, P + "Amount", amount, "huoqi", "2027-01-01");
		}

		private string Value(string sql)
		{
			// Convert.ToString turns null and DBNull into "", and results are compared as text,
			// e.g. count(*) as "2".
			return Convert.ToString(site.Scalar(sql));
		}

		/// <summary>A purchase (buy=true) or sales pre-order made through its pages with two lines: 10 x 2 and 5 x 3.</summary>
		private string PreOrder(Browser b, bool buy, bool approve)
		{
			// The add page already shows the new number: CG or XS followed by 11 digits, the date
			// as yyyyMMdd plus three more, as the first test asserts.
			Page add = b.Get(buy ? "Order/BuyPreAdd.aspx" : "Order/SalePreAdd.aspx");
			string id = Regex.Match(add.Body, "value=\"((?:CG|XS)\\d{11})\"").Groups[1].Value;
			// Button3 saves the header; a purchase needs a provider name, while a sale gets a
			// client with Clientid 0.
			Page lines = Press(b, add, "Button3", buy ? F("Providername", "供应商甲", P + "Oldid", "P-1")
				: F(P + "Client", "客户乙", P + "Clientid", "0"));
			Assert.Contains(id, lines.Body);
			lines = Press(b, lines, "BtAdd", Line("螺丝", "10", "2", "20"));
			lines = Press(b, lines, "BtAdd", Line("螺母", "5", "3", "15"));
			// Both lines must be stored under the order id before it is returned: 10 x 2 = 20 and
			// 5 x 3 = 15.
			Assert.Equal("2", Value("select count(*) from " + P + (buy ? "BuyOrderDetail" : "SaleDetail") + " where " + P + "FId='" + id + "'"));
			// Approval is optional because the last test needs unapproved orders; only approved
			// ones reach the payment, receipt, shipment and collection lists.
			if (approve)
				Assert.Contains("已成功审批单据", Msg(Press(b, lines, "Checked", null)));
			return id;
		}

		private string LineId(string table, string order, string product)
		{
			// The two lines PreOrder creates have different products, so product plus order picks
			// exactly one detail row.
			return Value("select " + P + "Id from " + P + table + " where " + P + "FId='" + order + "' and " + P + "Product='" + product + "'");
		}

		// ---- jobs ----

		[Fact]
		public void PurchasePreOrderGetsItsNumberLinesApprovalAndPublicFlag()
		{
			Browser b = site.Admin();
			Page add = b.Get("Order/BuyPreAdd.aspx");
			// The number embeds today's date, so this check depends on the clock of the machine
			// running the test.
			Assert.Matches("CG" + DateTime.Now.ToString("yyyyMMdd") + "\\d{3}", add.Body);
			string id = Regex.Match(add.Body, "value=\"(CG\\d{11})\"").Groups[1].Value;
			// A second session opens the add page before the first saves, so both pages were built
			// before either number was stored.
			Browser other = site.Admin();
			Page early = other.Get("Order/BuyPreAdd.aspx");
			Page lines = Press(b, add, "Button3", F("Providername", "供应商甲"));
			// a page opened before this save gets the next number when it is saved
			Press(other, early, "Button3", F("Providername", "供应商乙"));
			// Exactly one header row carries the scraped id, so the later save did not reuse it.
			Assert.Equal("1", Value("select count(*) from " + P + "BuyOrder where " + P + "Id='" + id + "'"));
			// the mistake the page checks for: no price given
			Page refused = Press(b, lines, "BtAdd", Line("螺丝", "1", "", ""));
			Assert.Contains("该值不能为空值", refused.Body);
			// The refused line left no detail row behind.
			Assert.Equal("0", Value("select count(*) from " + P + "BuyOrderDetail where " + P + "FId='" + id + "'"));
			lines = Press(b, refused, "BtAdd", Line("螺丝", "10", "2", "20"));
			lines = Press(b, lines, "BtAdd", Line("螺母", "5", "3", "15"));
			Assert.Contains(id + "合计", lines.Body);
			// The total 35 is 10 x 2 + 5 x 3 from the two lines.
			Assert.Contains(">35<", lines.Body);
			// An unapproved order is listed on BuyPre; after Checked sets Checked to 'Y' it
			// disappears from that list.
			Assert.Contains("BuyPre.aspx?id=" + id, b.Get("Order/BuyPre.aspx").Body);

			Press(b, lines, "BtSetPublic", null);
			Assert.Equal("1", Value("select IsPublic from " + P + "BuyOrder where " + P + "Id='" + id + "'"));
			Press(b, lines, "Checked", null);
			Assert.Equal("Y", Value("select Checked from " + P + "BuyOrder where " + P + "Id='" + id + "'"));
			Assert.DoesNotContain("BuyPre.aspx?id=" + id, b.Get("Order/BuyPre.aspx").Body);
		}

		[Fact]
		public void PreOrderLinesAreModifiedAndDeleted()
		{
			Browser b = site.Admin();
			string id = PreOrder(b, true, false);
			string screw = LineId("BuyOrderDetail", id, "螺丝"), nut = LineId("BuyOrderDetail", id, "螺母");
			Page edit = b.Get("Order/BuyPreAdd1.aspx?mid=" + screw);
			// Modifying the screw line to 12 x 2 should store 24; the cast to int keeps decimal
			// formatting out of the string comparison.
			Press(b, edit, "Btmodify", F(P + "Num", "12", P + "Price", "2", P + "Amount", "24"));
			Assert.Equal("24", Value("select cast(" + P + "Amount as int) from " + P + "BuyOrderDetail where " + P + "Id=" + screw));
			// delete only the checked line (the second row of the grid)
			Page lines = b.Get("Order/BuyPreAdd1.aspx?id=" + id);
			// Only the checkbox of grid row ctl02 is posted; the asserts that follow show this row
			// holds the nut line and the screw line stays.
			Press(b, lines, "BtnDelete", F("Datagrid2$ctl02$ChkDelete", "on"));
			Assert.Equal("0", Value("select count(*) from " + P + "BuyOrderDetail where " + P + "Id=" + nut));
			Assert.Equal("1", Value("select count(*) from " + P + "BuyOrderDetail where " + P + "Id=" + screw));

			// the sales lines keep their delivery date when modified
			string sale = PreOrder(b, false, false);
			string saleLine = LineId("SaleDetail", sale, "螺丝");
			// Only Info is posted on the modify, and the line's delivery date must still start
			// with the 2027-01-01 set by Line.
			Press(b, b.Get("Order/SalePreAdd1.aspx?mid=" + saleLine), "Btmodify", F(P + "Info", "改"));
			Assert.StartsWith("2027-01-01", Value("select huoqi from " + P + "SaleDetail where " + P + "Id=" + saleLine));
			// a quantity typed while the price is empty goes to the form check
			Page unpriced = b.Post(b.Get("Order/SalePreAdd1.aspx?id=" + sale), "BtAdd", Line("垫圈", "3", "", ""));
			Assert.Equal(200, unpriced.Status);
			Assert.Contains("该值不能为空值", unpriced.Body);
		}

		[Fact]
		public void PaymentPerLineListsTheOrderAsPartlyPaid()
		{
			Browser b = site.Admin();
			string id = PreOrder(b, true, true);
			Page head = b.Get("Order/BuyorderAdd.aspx?id=" + id);
			// Button3 creates the payment voucher header for the approved order before any line
			// can be paid.
			Page voucher = Press(b, head, "Button3", F(P + "Type", "转账", P + "Number", "NO1"));
			Assert.Contains(id + "付款单合计", voucher.Body);
			string screw = LineId("BuyOrderDetail", id, "螺丝");
			Page line = b.Get("Order/BuyOrderAdd1.aspx?mid=" + screw);
			// A non-numeric amount is refused by the page's decimal check before anything is paid.
			Assert.Contains("请输入正确的小数值", Press(b, line, "Btmodify", F(P + "ThisAmount", "abc")).Body);
			Page paid = Press(b, line, "Btmodify", F(P + "ThisAmount", "8"));
			Assert.Contains("已成功确认付款", Msg(paid));
			// The screw line totals 20 and 8 is paid, leaving 12 unpaid.
			Assert.Equal("12", Value("select cast(" + P + "UnAmount as int) from " + P + "BuyOrderDetail where " + P + "Id=" + screw));
			Assert.Equal("8", Value("select cast(sum(" + P + "Amount) as int) from " + P + "SaleProduct where " + P + "Class='采购付款' and " + P + "Id='" + id + "'"));
			string desk = b.Get("Order/BuyOrder.aspx").Body;
			// A partly paid order is offered for continuing on BuyOrderAdd1 and no longer as a new
			// voucher on BuyorderAdd.
			Assert.Contains("BuyOrderAdd1.aspx?id=" + id + "\">继续办理", desk);
			Assert.DoesNotContain("BuyorderAdd.aspx?id=" + id, desk);

			// the payment shows in the day and month lists and in the payment search
			Assert.Contains(id, b.Get("Order/Buyday.aspx").Body);
			Assert.Contains(id, b.Get("Order/Buymonth.aspx").Body);
			Page search = b.Get("Order/SearchPay.aspx");
			Assert.Contains(id, Press(b, search, "Button1", F("TextBox1", id, "DropDownList1", P + "Id")).Body);

			// refund of the line goes to the refund list
			Page refund = Press(b, b.Get("Order/BuyOrderAdd1.aspx?mid=" + screw), "Button4", null);
			Assert.Contains("已退订并撤销", Msg(refund));
			Assert.Contains(id, b.Get("Order/BuyCancel.aspx").Body);
			Assert.Equal("0", Value("select count(*) from " + P + "SaleProduct where DetailID=" + screw));

			// a remark with an apostrophe is kept with the payment
			string nut = LineId("BuyOrderDetail", id, "螺母");
			Assert.Contains("已成功确认付款", Msg(Press(b, b.Get("Order/BuyOrderAdd1.aspx?mid=" + nut), "Btmodify", F(P + "ThisAmount", "5", P + "OInfo", "it's ok"))));
			// The remark must come back from the database exactly as typed, apostrophe included.
			Assert.Equal("it's ok", Value("select " + P + "OInfo from " + P + "BuyOrderDetail where " + P + "Id=" + nut));
		}

		[Fact]
		public void GoodsReceiptPutsTheLineInStockAndListsTheOrderAsPartlyReceived()
		{
			Browser b = site.Admin();
			string id = PreOrder(b, true, true);
			Page head = b.Get("Order/OrderInAdd.aspx?id=" + id);
			Page voucher = Press(b, head, "Button3", F(P + "Storehouse", "一号仓"));
			Assert.Contains(id + "合计", voucher.Body);
			string screw = LineId("BuyOrderDetail", id, "螺丝");
			// Receives 4 of the 10 screws into box B1; the stock row below records them as '+' for
			// the order and storehouse.
			Page received = Press(b, b.Get("Order/OrderInAdd1.aspx?mid=" + screw), "Btmodify", F("num", "4", "BoxNo", "B1"));
			Assert.Contains("已成功确认入库", Msg(received));
			Assert.Equal("4", Value("select cast(thisin as int) from " + P + "BuyOrderDetail where " + P + "Id=" + screw));
			Assert.Equal("4", Value("select cast(" + P + "Num as int) from " + P + "StoreProduct where DeleteFlag='N' and " + P + "Class='采购入货' and " + P + "Type='+' and " + P + "Id='" + id + "' and " + P + "Storehouse='一号仓'"));
			Assert.Equal("B1", Value("select BoxNo from " + P + "ProductInOut where mID=" + screw));
			Assert.Contains("OrderInAdd1.aspx?id=" + id + "\">继续办理", b.Get("Order/OrderIn.aspx").Body);

			// 全部入库 marks every line of the order received: the screw line, only partly received, and the nut line
			string open = "select count(*) from " + P + "BuyOrderDetail where " + P + "FId='" + id + "' and IsInStorehouse<>'Y'";
			Assert.Equal("2", Value(open));
			Page all = Press(b, b.Get("Order/OrderInAdd1.aspx?id=" + id), "Button2", null);
			Assert.Equal("0", Value(open));
			// The nut row must end in a cell holding Y before its closing tr, without crossing
			// into another row.
			Assert.Matches("螺母(?:(?!</tr>)[\\s\\S])*>Y</td>\\s*</tr>", all.Body);
		}

		[Fact]
		public void SalesShipmentAndCollection()
		{
			Browser b = site.Admin(), second = site.Admin();
			// This page is opened before PreOrder saves its sale, so both pages were built before
			// the first save; only one Sale row may carry the id.
			Page early = second.Get("Order/SalePreAdd.aspx");
			string id = PreOrder(b, false, true);
			Press(second, early, "Button3", F(P + "Client", "客户乙", P + "Clientid", "0"));
			Assert.Equal("1", Value("select count(*) from " + P + "Sale where " + P + "Id='" + id + "'"));
			Page ship = Press(b, b.Get("Order/SaleOutAdd.aspx?id=" + id), "Button3", F(P + "Storehouse", "一号仓", P + "Address", "北京"));
			Assert.Contains("合计(" + id + ")", ship.Body);
			string screw = LineId("SaleDetail", id, "螺丝");
			// Shipping all 10 screws sets the line's IsInStorehouse to 'Y' and writes a '-' stock
			// row of 10.
			Assert.Contains("已成功确认出库", Msg(Press(b, b.Get("Order/SaleOutAdd1.aspx?mid=" + screw), "Btmodify", F("thisin", "10"))));
			Assert.Equal("Y", Value("select IsInStorehouse from " + P + "SaleDetail where " + P + "Id=" + screw));
			Assert.Equal("10", Value("select cast(" + P + "Num as int) from " + P + "StoreProduct where " + P + "Class='销售出货' and " + P + "Type='-' and " + P + "Id='" + id + "'"));
			Assert.Contains("SaleOutAdd1.aspx?id=" + id + "\">继续办理", b.Get("Order/SaleOut.aspx").Body);

			Press(b, b.Get("Order/SaleOrderAdd.aspx?id=" + id), "Button3", F(P + "Type", "现金"));
			Page line = b.Get("Order/SaleOrderAdd1.aspx?mid=" + screw);
			Assert.Contains("请输入正确的小数值", Press(b, line, "Btmodify", F(P + "ThisAmount", "x")).Body);
			// 20 collected is the whole screw line (10 x 2), so its unpaid amount falls to 0.
			Assert.Contains("已成功确认收款", Msg(Press(b, line, "Btmodify", F(P + "ThisAmount", "20"))));
			Assert.Equal("0", Value("select cast(" + P + "UnAmount as int) from " + P + "SaleDetail where " + P + "Id=" + screw));
			// with the nut line still unpaid the sale is listed as open, not as settled
			string orders = b.Get("Order/SaleOrder.aspx").Body;
			// The page holds Datagrid3 before Datagrid4; the text between them must lack the id
			// and the text from Datagrid4 on must offer it, and Substring throws if either grid is
			// missing or out of order.
			int settled = orders.IndexOf("id=\"Datagrid3\""), open = orders.IndexOf("id=\"Datagrid4\"");
			Assert.DoesNotContain(id, orders.Substring(settled, open - settled));
			Assert.Contains("SaleOrderAdd1.aspx?id=" + id + "\">继续办理", orders.Substring(open));
			Assert.Contains(id, b.Get("Order/saleday.aspx").Body);
			Assert.Contains(id, b.Get("Order/Salemonth.aspx").Body);
			Assert.Contains(id, Press(b, b.Get("Order/SearchGet.aspx"), "Button1", F("TextBox1", id, "DropDownList1", P + "Id")).Body);

			Assert.Contains("已退订并撤销", Msg(Press(b, b.Get("Order/SaleOrderAdd1.aspx?mid=" + screw), "Button4", null)));
			Assert.Contains(id, b.Get("Order/SaleCancel.aspx").Body);

			// a search run from the third page of the list (one line a page) shows the first page of what it finds
			string other = PreOrder(b, false, true);
			Press(b, b.Get("Order/SaleOrderAdd.aspx?id=" + other), "Button3", F(P + "Type", "现金"));
			// The rights string sets g16 to 16 and PageSizeB to 1 for this clerk, see Clerk.
			Browser pager = Clerk("pager", "g16,PageSizeB=1,1");
			Page list = pager.Get("Order/SearchGet.aspx");
			// Each pass reads the postback target of the "&gt;" pager link and posts it as
			// __EVENTTARGET with no button, moving one page forward.
			for (int i = 0; i < 2; i++)
				list = Press(pager, list, null, F("__EVENTTARGET", Regex.Match(list.Body, "doPostBack\\(&#39;([^&]*)&#39;,&#39;&#39;\\)\">&gt;<").Groups[1].Value, "__EVENTARGUMENT", ""));
			// The search is pressed on the third page and must still list the first sale as a cell
			// of the result grid.
			Assert.Contains("<td>" + id + "</td>", Press(pager, list, "Button1", F("TextBox1", id, "DropDownList1", P + "Id")).Body);
		}

		[Fact]
		public void QuotationWithItsLines()
		{
			Browser b = site.Admin();
			Page add = b.Get("Order/PriceReportAdd.aspx");
			// Quotation numbers start with Bj and, like order numbers, are shown on the add page
			// before saving.
			string id = Regex.Match(add.Body, "value=\"(Bj\\d{11})\"").Groups[1].Value;
			Browser other = site.Admin();
			Page early = other.Get("Order/PriceReportAdd.aspx");
			Page lines = Press(b, add, "Button3", F(P + "Client", "客户丙", P + "Clientid", "0"));
			// Saving the page opened before the first save must not create a second row with the
			// same number.
			Press(other, early, "Button3", F(P + "Client", "客户丙", P + "Clientid", "0"));
			Assert.Equal("1", Value("select count(*) from " + P + "PriceReport where " + P + "Id='" + id + "'"));
			Dictionary<string, string> line = F(P + "Product", "螺丝", P + "PId", "9001", P + "Spec", "S1", P + "Unit", "个", P + "MarketPrice", "abc");
			Assert.Contains("请输入正确的小数值", Press(b, lines, "BtAdd", line).Body);
			// The same dictionary is reused: fixing the price adds the screw line, then changing
			// product and price adds the nut line.
			line[P + "MarketPrice"] = "5";
			lines = Press(b, lines, "BtAdd", line);
			line[P + "Product"] = "螺母";
			line[P + "MarketPrice"] = "3";
			lines = Press(b, lines, "BtAdd", line);
			Assert.Equal("2", Value("select count(*) from " + P + "PriceReportDetail where " + P + "FId='" + id + "'"));
			Assert.Contains("PriceReport.aspx?id=" + id, b.Get("Order/PriceReport.aspx").Body);
			// Button1 with DropDownList1 "0" prints the quotation, and the printed page must carry
			// its number and lines.
			Page print = Follow(b, b.Post(lines, "Button1", F("DropDownList1", "0")));
			Assert.Contains("螺母", print.Body);
			Assert.Contains(id, print.Body);

			// a typed client name with no client picked is saved with client 0
			Page typed = b.Get("Order/PriceReportAdd.aspx");
			string quote = Regex.Match(typed.Body, "value=\"(Bj\\d{11})\"").Groups[1].Value;
			// An empty Clientid with a typed name must be stored as client 0.
			Press(b, typed, "Button3", F(P + "Client", "客户丁", P + "Clientid", ""));
			Assert.Equal("0", Value("select " + P + "Clientid from " + P + "PriceReport where " + P + "Id='" + quote + "' and " + P + "Client='客户丁'"));
		}

		[Fact]
		public void OpeningPayableIsSaved()
		{
			Browser b = site.Admin();
			Page edit = b.Get("Order/OldPayEdit.aspx?dotype=add");
			// A non-numeric amount is refused; the following valid save is stored with the class
			// checked below.
			Assert.Contains("请输入正确的小数值", Press(b, edit, "Button1", F(P + "Client", "供应商己", P + "Amount", "abc")).Body);
			Press(b, edit, "Button1", F(P + "Client", "供应商己", P + "Amount", "100"));
			Assert.Equal("期初应付", Value("select " + P + "Class from " + P + "PayPre where " + P + "Client='供应商己'"));
		}

		[Fact]
		public void StatisticsDrawTheirChartsAndTheTrialLockStays()
		{
			Browser b = site.Admin();
			string id = PreOrder(b, true, true);
			// Four statistics pages times three types make twelve requests, each of which must
			// embed its chart as a base64 PNG.
			foreach (string page in new[] { "BuyCal", "BuyColl", "SaleAll", "SaleColl" })
				foreach (string type in new[] { "pre", "sto", "pay" })
				{
					Page p = b.Get("Order/" + page + ".aspx?caltype=" + type);
					Assert.Equal(200, p.Status);
					Assert.Contains("src=\"data:image/png;base64,", p.Body);
				}
			Page pre = b.Get("Order/BuyCal.aspx?caltype=pre");
			Assert.Contains(id, pre.Body);
			// the export to Word carries every column of the grid
			Page export = Press(b, pre, "Button2", null);
			// The exported row holds the id, four cells of any content, then product, quantity,
			// price and amount, allowing trailing decimal zeros.
			Assert.Matches("<td>" + id + "</td>(<td>[^<]*</td>){4}<td>螺丝</td><td>10(\\.0+)?</td><td>2(\\.0+)?</td><td>20(\\.0+)?</td>", export.Body);
			// a postback keeps the statistics type: a purchase order not yet received is no goods receipt
			Page sto = b.Get("Order/BuyCal.aspx?caltype=sto");
			// After Button1 posts back, the page must still count goods receipts; the approved but
			// unreceived order must not appear.
			Assert.DoesNotContain(id, Press(b, sto, "Button1", null).Body);
			// Both pages show Button1 with the trial label and disabled.
			foreach (string page in new[] { "SaleAll.aspx?caltype=pre", "SaleSearch.aspx?caltype=pre" })
				Assert.Matches("name=\"Button1\" value=\"试用版无法搜索\"[^>]*disabled", b.Get("Order/" + page).Body);
		}

		[Fact]
		public void PrintedVouchersHoldTheOrdersLines()
		{
			Browser b = site.Admin();
			string id = PreOrder(b, true, true);
			Page lines = b.Get("Order/BuyPreAdd1.aspx?id=" + id);
			// DropDownList1 "1" selects the Word voucher; a "TableStart" left in the body would
			// mean the line table was not filled in.
			Page word = b.Post(lines, "Button1", F("DropDownList1", "1"));
			Assert.Equal(200, word.Status);
			Assert.Contains("采购订单", word.Body);
			Assert.Contains("单号：" + id, word.Body);
			Assert.Matches("螺丝</td><td>S1</td><td>个</td><td>10(\\.0+)?</td>", word.Body);
			Assert.Contains("螺母", word.Body);
			Assert.DoesNotContain("TableStart", word.Body);

			string sale = PreOrder(b, false, true);
			// DropDownList1 "2" selects the HTML voucher, which must also carry the number and
			// lines.
			Page html = b.Post(b.Get("Order/SalePreAdd1.aspx?id=" + sale), "Button1", F("DropDownList1", "2"));
			Assert.Contains("单号：" + sale, html.Body);
			Assert.Contains("螺母", html.Body);
		}

		// ---- rules ----

		private Browser Clerk(string name, string rights)
		{
			// Rights are given as "columns=values": the part before '=' is appended to the column
			// list and the part after to the values, so "e2,e5=2,3" sets e2 to 2 and e5 to 3;
			// every clerk gets password "1" and the same four roles.
			site.Scalar("insert into " + P + "Employee (" + P + "Name, PassWord, RightCode, " + P + "Department, " + rights.Split('=')[0] + ") values ('" + name + "', '1', '采购,销售,仓管,财务', '采购部', " + rights.Split('=')[1] + ")");
			return site.LogIn(name, "1");
		}

		[Fact]
		public void RightsBelowTheNeededLevelHideOrRefuse()
		{
			Browser admin = site.Admin();
			string id = PreOrder(admin, true, false);
			// With all three rights at 0 the list page itself is refused.
			Assert.Contains("没有访问这个页面的权限", Clerk("noright", "d1,g1,f6=0,0,0").Get("Order/BuyPre.aspx").Body);
			Browser viewer = Clerk("viewer", "d1,d4,g1,f6,e2=1,3,1,1,1");
			Page list = viewer.Get("Order/BuyPre.aspx");
			// The viewer's level lets him see lists and lines but gives him no add button, a
			// disabled Checked button and no new payment voucher links.
			Assert.DoesNotContain("name=\"BtAdd\"", list.Body);
			Page lines = viewer.Get("Order/BuyPreAdd1.aspx?id=" + id);
			Assert.DoesNotContain("name=\"BtAdd\"", lines.Body);
			Assert.Matches("name=\"Checked\"[^>]*disabled", lines.Body);
			Assert.DoesNotContain("BuyorderAdd.aspx?id=", viewer.Get("Order/BuyOrder.aspx").Body);
			// the add pages refuse whom their list hides the add button from, and the public/private buttons are for editors
			foreach (string page in new[] { "BuyPreAdd", "SalePreAdd", "PriceReportAdd", "OrderInAdd" })
				Assert.Contains("没有访问这个页面的权限", viewer.Get("Order/" + page + ".aspx").Body);
			Assert.DoesNotContain("name=\"BtSetPublic\"", lines.Body);
			Assert.DoesNotContain("name=\"BtSetPublic\"", viewer.Get("Order/SalePreAdd1.aspx?id=" + PreOrder(admin, false, false)).Body);
			// Rights d3 and g4 at 0 are enough to be refused the statistics page.
			Assert.Contains("没有访问这个页面的权限", Clerk("nostat", "d3,g4=0,0").Get("Order/BuyCal.aspx?caltype=pre").Body);

			// a clerk who may edit but not approve sees his own unapproved sales orders awaiting approval
			Browser clerk = Clerk("clerk", "e2,e5=2,3");
			Page add = clerk.Get("Order/SalePreAdd.aspx");
			string sale = Regex.Match(add.Body, "value=\"(XS\\d{11})\"").Groups[1].Value;
			Press(clerk, add, "Button3", F(P + "Client", "客户乙", P + "Clientid", "0"));
			Page awaiting = clerk.Get("Order/SalePre.aspx");
			Assert.Contains("SalePre.aspx?id=" + sale, awaiting.Body);
			Assert.Matches("name=\"Checked\"[^>]*disabled", clerk.Get("Order/SalePreAdd1.aspx?id=" + sale).Body);
		}

		[Fact]
		public void OnlyApprovedPreOrdersReachPaymentReceiptShipmentAndCollection()
		{
			Browser b = site.Admin();
			string buy = PreOrder(b, true, false), sale = PreOrder(b, false, false);
			// Unapproved orders appear on none of the four follow-up lists; after Checked on each,
			// the lists link to their add pages.
			Assert.DoesNotContain(buy, b.Get("Order/BuyOrder.aspx").Body);
			Assert.DoesNotContain(buy, b.Get("Order/OrderIn.aspx").Body);
			Assert.DoesNotContain(sale, b.Get("Order/SaleOut.aspx").Body);
			Assert.DoesNotContain(sale, b.Get("Order/SaleOrder.aspx").Body);
			Press(b, b.Get("Order/BuyPreAdd1.aspx?id=" + buy), "Checked", null);
			Press(b, b.Get("Order/SalePreAdd1.aspx?id=" + sale), "Checked", null);
			Assert.Contains("BuyorderAdd.aspx?id=" + buy, b.Get("Order/BuyOrder.aspx").Body);
			Assert.Contains("OrderInAdd.aspx?id=" + buy, b.Get("Order/OrderIn.aspx").Body);
			Assert.Contains("SaleOutAdd.aspx?id=" + sale, b.Get("Order/SaleOut.aspx").Body);
			Assert.Contains("SaleOrderAdd.aspx?id=" + sale, b.Get("Order/SaleOrder.aspx").Body);
		}
	}
}
