// Stand-in for jmail (jmail.Message / jmail.MessageClass), a COM mail component that no registry serves.
// It builds the mail from the members the program sets and hands it to System.Net.Mail.SmtpClient.
// The SMTP server is always the web.config appSetting "SmtpServer" ("host" or "host:port");
// the server name the program passes to Send is ignored. Without that setting Send fails.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.Net;
using System.Net.Mail;
using System.Text;

namespace jmail
{
	public interface Message
	{
		// When true, a failed Send returns false instead of throwing.
		bool Silent { get; set; }
		// When true, each Send is written to the trace log.
		bool Logging { get; set; }
		string Charset { get; set; }
		string From { get; set; }
		string Subject { get; set; }
		string Body { get; set; }
		string MailServerUserName { get; set; }
		string MailServerPassWord { get; set; }
		void AddRecipient(string emailAddress, string recipientName, string pgpKey);
		bool Send(string mailServer, bool enque);
		void Close();
	}

	public class MessageClass : Message
	{
		private readonly List<string[]> recipients = new List<string[]>();

		public bool Silent { get; set; }
		public bool Logging { get; set; }
		public string Charset { get; set; }
		public string From { get; set; }
		public string Subject { get; set; }
		public string Body { get; set; }
		public string MailServerUserName { get; set; }
		public string MailServerPassWord { get; set; }

		// Blank addresses (as left by splitting "a;b;") are skipped; the others are checked by Send.
		public void AddRecipient(string emailAddress, string recipientName, string pgpKey)
		{
			if (emailAddress != null && emailAddress.Trim().Length > 0)
				recipients.Add(new string[] { emailAddress.Trim(), recipientName });
		}

		// mailServer is not used: the mail goes to the server named by appSetting "SmtpServer".
		public bool Send(string mailServer, bool enque)
		{
			try
			{
				string server = ConfigurationManager.AppSettings["SmtpServer"];
				if (string.IsNullOrEmpty(server))
					throw new InvalidOperationException("No mail server: set appSetting \"SmtpServer\" (host[:port]) in web.config.");
				if (recipients.Count == 0)
					throw new InvalidOperationException("The message has no recipients.");

				string host = server.Trim();
				int port = 25;
				int colon = host.LastIndexOf(':');
				if (colon >= 0)
				{
					port = int.Parse(host.Substring(colon + 1));
					host = host.Substring(0, colon);
				}

				Encoding encoding = GetEncoding();
				using (MailMessage mail = new MailMessage())
				using (SmtpClient client = new SmtpClient(host, port))
				{
					mail.From = new MailAddress(From);
					foreach (string[] to in recipients)
						mail.To.Add(new MailAddress(to[0], to[1]));
					mail.Subject = Subject ?? "";
					mail.Body = Body ?? "";
					mail.SubjectEncoding = encoding;
					mail.BodyEncoding = encoding;
					if (!string.IsNullOrEmpty(MailServerUserName))
						client.Credentials = new NetworkCredential(MailServerUserName, MailServerPassWord);
					client.Send(mail);
				}
				if (Logging)
					Trace.WriteLine("jmail: sent \"" + Subject + "\" to " + recipients.Count + " recipient(s) via " + server);
				return true;
			}
			catch (Exception e)
			{
				if (Logging)
					Trace.WriteLine("jmail: send failed: " + e.Message);
				if (Silent)
					return false;
				throw;
			}
		}

		public void Close()
		{
			recipients.Clear();
		}

		// The charset the program names, or UTF-8 when it is unknown here.
		private Encoding GetEncoding()
		{
			if (string.IsNullOrEmpty(Charset))
				return Encoding.UTF8;
			try
			{
				return Encoding.GetEncoding(Charset);
			}
			catch (ArgumentException)
			{
				return Encoding.UTF8;
			}
			catch (NotSupportedException)
			{
				return Encoding.UTF8;
			}
		}
	}
}
