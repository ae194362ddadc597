/*
 * Starts a private, running copy of the web application for integration tests and gives the tests
 * ways to drive it over HTTP and read its SQLite database. Site copies web/ into a new temporary
 * folder and builds App_Data/Enterprise.db there from db/schema.sql. It then starts run.sh on two
 * free loopback ports and polls default.aspx until the site answers 200. Through SiteCollection,
 * xunit creates one Site for the whole "site" collection and disposes it afterwards. Each Browser
 * keeps its own cookies, so each login is a separate session. Post replays a page's hidden fields
 * so WebForms postbacks carry their state, and every request ends as a Page.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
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
	/// Runs the site as run.sh does, from a temporary copy of web/ with a fresh database built from
	/// db/schema.sql. In the copy, include/Css.ascx is a plain control with no code-behind, so that
	/// the tests begin behind the trial reminder; nothing in web/ itself changes.
	/// </summary>
	public class Site : IDisposable
	{
		/// <summary>
		/// Project directory: the nearest ancestor of the test binaries' base directory that
		/// contains Enterprise.csproj. run.sh, db/schema.sql and web/ are all read from here.
		/// </summary>
		public readonly string Root;
		public readonly string Web;
		public readonly string BaseUrl;
		private readonly string temp;
		private readonly Process server;

		public Site()
		{
			Root = AppDomain.CurrentDomain.BaseDirectory;
			// Climbs one level per pass. TrimEnd('/') is needed because BaseDirectory ends with a
			// slash, and GetDirectoryName("a/b/") gives "a/b", not "a". If no ancestor holds the
			// project file, the loop ends only with an exception once it runs out of directories.
			while (!File.Exists(Path.Combine(Root, "Enterprise.csproj")))
				Root = Path.GetDirectoryName(Root.TrimEnd('/'));
			// The "N" format (32 hex digits, no dashes) gives every Site its own folder, so runs
			// cannot overwrite each other's copy or database.
			temp = Path.Combine(Path.GetTempPath(), "enterprise-tests-" + Guid.NewGuid().ToString("N"));
			Web = Path.Combine(temp, "web");
			// Copy leaves out every App_Data folder, so the database created just below is the
			// only one the copied site can see.
			Copy(Path.Combine(Root, "web"), Web);
			string css = Path.Combine(Web, "include", "Css.ascx");
			if (File.Exists(css))
				File.WriteAllText(css, "<%@ Control Language=\"c#\" %>\n");
			Directory.CreateDirectory(Path.Combine(Web, "App_Data"));
			// Uses the same connection string as Scalar, so the tests read the very file the site
			// writes. The whole schema file goes in as a single command text.
			using (SqliteConnection c = new SqliteConnection("Data Source=" + Path.Combine(Web, "App_Data", "Enterprise.db") + ";Journal Mode=WAL"))
			{
				c.Open();
				using (SqliteCommand cmd = c.CreateCommand())
				{
					cmd.CommandText = File.ReadAllText(Path.Combine(Root, "db", "schema.sql"));
					cmd.ExecuteNonQuery();
				}
			}
			// PORT is the HTTP port that BaseUrl and every Browser use. FASTCGI_PORT is a second
			// free port handed to run.sh.
			int port = FreePort(), fastcgi = FreePort();
			BaseUrl = "http://127.0.0.1:" + port + "/";
			// setsid makes run.sh the leader of a new process group whose id equals server.Id.
			// Dispose relies on this to signal the whole group at once.
			ProcessStartInfo start = new ProcessStartInfo("setsid", "bash \"" + Path.Combine(Root, "run.sh") + "\"");
			start.UseShellExecute = false;
			// Output and error are redirected and drained by empty handlers, so the child cannot
			// stall on a full pipe. The text itself is thrown away.
			start.RedirectStandardOutput = true;
			start.RedirectStandardError = true;
			start.EnvironmentVariables["PORT"] = port.ToString();
			start.EnvironmentVariables["FASTCGI_PORT"] = fastcgi.ToString();
			start.EnvironmentVariables["WEB_ROOT"] = Web;
			start.EnvironmentVariables["NO_BUILD"] = "1";
			server = Process.Start(start);
			server.OutputDataReceived += (s, e) => { };
			server.ErrorDataReceived += (s, e) => { };
			server.BeginOutputReadLine();
			server.BeginErrorReadLine();
			// Polls every 500 ms with a fresh Browser. A refused connection surfaces as a
			// WebException and is ignored, and a non-200 status simply loops again. After 120 s,
			// or as soon as run.sh exits, construction fails.
			DateTime until = DateTime.Now.AddSeconds(120);
			while (true)
			{
				try
				{
					if (new Browser(BaseUrl).Get("default.aspx").Status == 200) break;
				}
				catch (WebException) { }
				if (DateTime.Now > until || server.HasExited) throw new Exception("the site did not start");
				Thread.Sleep(500);
			}
		}

		/// <summary>
		/// Binding to port 0 makes the OS pick an unused loopback port, which is read back and then
		/// released. The port is free at that moment, and it is then passed to run.sh.
		/// </summary>
		static int FreePort()
		{
			TcpListener l = new TcpListener(IPAddress.Loopback, 0);
			l.Start();
			int port = ((IPEndPoint)l.LocalEndpoint).Port;
			l.Stop();
			return port;
		}

		/// <summary>
		/// Recursive copy of files, then subdirectories. File.Copy does not overwrite, which suits
		/// the brand-new target. Any directory named App_Data, at any depth, is left out.
		/// </summary>
		static void Copy(string from, string to)
		{
			Directory.CreateDirectory(to);
			foreach (string f in Directory.GetFiles(from))
				File.Copy(f, Path.Combine(to, Path.GetFileName(f)));
			foreach (string d in Directory.GetDirectories(from))
				if (Path.GetFileName(d) != "App_Data") Copy(d, Path.Combine(to, Path.GetFileName(d)));
		}

		/// <summary>A browser that has logged in as admin / 1234.</summary>
		public Browser Admin()
		{
			return LogIn("admin", "1234");
		}

		/// <summary>A browser that has logged in through the login page.</summary>
		public Browser LogIn(string name, string password)
		{
			// The GET supplies the hidden fields that Post needs. The login then presses Btlogin
			// with RadioButtonList1 set to "3". A successful login answers 302, which Browser does
			// not follow, and the session cookie stays in b.Cookies. Any other status fails the
			// calling test right here.
			Browser b = new Browser(BaseUrl);
			Page login = b.Get("default.aspx");
			Page after = b.Post(login, "Btlogin", new Dictionary<string, string> { { "Name", name }, { "PassWord", password }, { "RadioButtonList1", "3" } });
			Assert.Equal(302, after.Status);
			return b;
		}

		/// <summary>One value from the site's database.</summary>
		public object Scalar(string sql)
		{
			// Opens a new connection on every call. It returns ExecuteScalar's first column of the
			// first row, or null when no row comes back. Tests also send insert and update
			// statements through here for their effect alone.
			using (SqliteConnection c = new SqliteConnection("Data Source=" + Path.Combine(Web, "App_Data", "Enterprise.db") + ";Journal Mode=WAL"))
			{
				c.Open();
				using (SqliteCommand cmd = c.CreateCommand())
				{
					cmd.CommandText = sql;
					return cmd.ExecuteScalar();
				}
			}
		}

		public void Dispose()
		{
			try
			{
				// kill -TERM -- -id signals the whole process group that setsid created, so the
				// processes run.sh started stop as well as the script. It then waits up to 10 s
				// and deletes the temporary copy. Any exception is swallowed, so disposal cannot
				// fail the run.
				Process.Start("kill", "-TERM -- -" + server.Id).WaitForExit();
				server.WaitForExit(10000);
				Directory.Delete(temp, true);
			}
			catch (Exception) { }
		}
	}

	public class Page
	{
		/// <summary>
		/// Status is the HTTP code, and Location is the redirect header (null when absent). Url is
		/// the absolute URL that was requested, and Post resolves the form action against it.
		/// </summary>
		public int Status;
		public string Location;
		public string Body;
		public string Url;

		/// <summary>How many page numbers the page list (Tbpage) offers.</summary>
		public int Pages { get { return Regex.Matches(Regex.Match(Body, "<select[^>]*\"Tbpage\".*?</select>", RegexOptions.Singleline).Value, "<option").Count; } }
	}

	/// <summary>GETs pages and posts their forms back with the hidden fields they carry.</summary>
	public class Browser
	{
		/// <summary>
		/// Public so that StorehouseTests.Upload can send its multipart posts in the same logged-in
		/// session.
		/// </summary>
		public readonly CookieContainer Cookies = new CookieContainer();
		private readonly string baseUrl;

		public Browser(string baseUrl)
		{
			this.baseUrl = baseUrl;
		}

		public Page Get(string path)
		{
			return Send(path, null);
		}

		/// <summary>Posts the page's form: its hidden fields, the button pressed, and the given fields.</summary>
		public Page Post(Page page, string button, IDictionary<string, string> fields)
		{
			// Hidden inputs go in first. The button name is added with the value "x", and the
			// caller's fields go in last, so each later entry overrides an earlier one with the
			// same name. A null button posts without any button, which is how tests fire link
			// postbacks through __EVENTTARGET.
			Dictionary<string, string> form = new Dictionary<string, string>();
			foreach (Match m in Regex.Matches(page.Body, "<input[^>]*type=\"hidden\"[^>]*>"))
			{
				Match name = Regex.Match(m.Value, "name=\"([^\"]*)\""), value = Regex.Match(m.Value, "value=\"([^\"]*)\"");
				// The value is HTML-decoded because attribute values arrive escaped (for example
				// &amp;). A hidden input with no value attribute posts "".
				if (name.Success) form[name.Groups[1].Value] = value.Success ? HttpUtility.HtmlDecode(value.Groups[1].Value) : "";
			}
			if (button != null) form[button] = "x";
			foreach (KeyValuePair<string, string> f in fields) form[f.Key] = f.Value;
			StringBuilder body = new StringBuilder();
			// Each name and value is URL-encoded and the pairs are joined with &, in dictionary
			// insertion order.
			foreach (KeyValuePair<string, string> f in form)
				body.Append(body.Length > 0 ? "&" : "").Append(HttpUtility.UrlEncode(f.Key)).Append('=').Append(HttpUtility.UrlEncode(f.Value));
			Match action = Regex.Match(page.Body, "<form[^>]*action=\"([^\"]*)\"");
			// The action is resolved against the page's own URL. For example, with page.Url
			// …/Storehouse/Product.aspx and action "./Product.aspx", the target is
			// …/Storehouse/Product.aspx. Without an action attribute, the form posts back to
			// page.Url.
			Uri target = new Uri(new Uri(page.Url), action.Success ? HttpUtility.HtmlDecode(action.Groups[1].Value) : page.Url);
			return Send(target.ToString(), body.ToString());
		}

		private Page Send(string path, string form)
		{
			// An absolute path, such as the one Post passes, replaces baseUrl entirely. A relative
			// path like "Storehouse/Product.aspx" is resolved under it.
			Uri uri = new Uri(new Uri(baseUrl), path);
			HttpWebRequest request = (HttpWebRequest)WebRequest.Create(uri);
			request.CookieContainer = Cookies;
			// Redirects are not followed, so tests can assert a 302 and read Location themselves.
			request.AllowAutoRedirect = false;
			if (form != null)
			{
				request.Method = "POST";
				request.ContentType = "application/x-www-form-urlencoded";
				byte[] data = Encoding.UTF8.GetBytes(form);
				using (Stream s = request.GetRequestStream()) s.Write(data, 0, data.Length);
			}
			HttpWebResponse response;
			try
			{
				response = (HttpWebResponse)request.GetResponse();
			}
			catch (WebException e)
			{
				// HTTP error statuses come back as a WebException that carries a Response, and
				// they become an ordinary Page with that status. Only failures with no response at
				// all propagate, and the Site constructor's polling loop relies on that.
				if (e.Response == null) throw;
				response = (HttpWebResponse)e.Response;
			}
			using (response)
			using (StreamReader r = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
				return new Page { Status = (int)response.StatusCode, Location = response.Headers["Location"], Body = r.ReadToEnd(), Url = uri.ToString() };
		}
	}

	/// <summary>
	/// Tests marked [Collection("site")] receive this single shared Site instance. xunit starts it
	/// before the first such test and disposes it after the last.
	/// </summary>
	[CollectionDefinition("site")]
	public class SiteCollection : ICollectionFixture<Site> { }
}
