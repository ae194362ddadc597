/*
 * Logs in through the form of default.aspx and checks three things: the redirect, the frames page
 * it leads to, and the rows added to the login log, which site.Scalar reads straight from the
 * database.
 */
using System;
using System.Collections.Generic;
using Xunit;

namespace Enterprise.Tests
{
	[Collection("site")]
	public class LoginTests
	{
		private readonly Site site;

		public LoginTests(Site site)
		{
			this.site = site;
		}

		/// <summary>
		/// Fetches the form first so that Post has the page whose form it submits. RadioButtonList1
		/// picks the layout, which the first test sees as the number of the home page it is sent
		/// to.
		/// </summary>
		private Page Login(Browser b, string name, string password, string layout)
		{
			Page login = b.Get("default.aspx");
			return b.Post(login, "Btlogin", new Dictionary<string, string> { { "Name", name }, { "PassWord", password }, { "RadioButtonList1", layout } });
		}

		[Fact]
		public void AdminReachesTheChosenLayoutAndIsLogged()
		{
			// This is a baseline rather than a fixed count, because the log table is shared with
			// every other test that logs in.
			long before = (long)site.Scalar("select count(*) from Melvovex_TalbeTra_LogLogin");
			Browser left = new Browser(site.BaseUrl);
			Page first = Login(left, "admin", "1234", "3");
			Assert.Equal(302, first.Status);
			Assert.EndsWith("include/home3.htm", first.Location);
			Page frames = left.Get("include/home3.htm");
			Assert.Equal(200, frames.Status);
			Assert.Contains("<frameset", frames.Body);

			// A new Browser starts without cookies, so this is a second, separate login that adds
			// a second log row.
			Page second = Login(new Browser(site.BaseUrl), "admin", "1234", "2");
			Assert.EndsWith("include/home2.htm", second.Location);

			Assert.Equal(before + 2, (long)site.Scalar("select count(*) from Melvovex_TalbeTra_LogLogin"));
			Assert.Equal("admin", site.Scalar("select Melvovex_TalbeTra_Name from Melvovex_TalbeTra_LogLogin order by Melvovex_TalbeTra_Id desc limit 1"));
			DateTime time = Convert.ToDateTime(site.Scalar("select Melvovex_TalbeTra_Time from Melvovex_TalbeTra_LogLogin order by Melvovex_TalbeTra_Id desc limit 1"));
			// Duration makes the gap absolute, so the stored time may be up to five minutes on
			// either side of now.
			Assert.True((DateTime.Now - time).Duration() < TimeSpan.FromMinutes(5), time.ToString());
		}

		[Fact]
		public void WrongPasswordIsRefusedAndNotLogged()
		{
			long before = (long)site.Scalar("select count(*) from Melvovex_TalbeTra_LogLogin");
			Browser b = new Browser(site.BaseUrl);
			Page refused = Login(b, "admin", "wrong", "3");
			Assert.Equal(200, refused.Status);
			Assert.Contains("用户名或密码错误！", refused.Body);
			Assert.Equal(before, (long)site.Scalar("select count(*) from Melvovex_TalbeTra_LogLogin"));
			// Without a session, the frames page sends the visitor back to default.aspx.
			Page frames = b.Get("include/home3.htm");
			Assert.Equal(302, frames.Status);
			Assert.Contains("default.aspx", frames.Location);
		}
	}
}
