// Stand-in for Aspose.Word (Word, Document), a commercial Word-document library that no registry serves.
// It works on one template format only: an HTML file saved under a .doc name (Word and LibreOffice
// open such files). The file is read as UTF-8 unless it starts with a byte-order mark.
// The merge itself is in MailMerge.cs.
using System.IO;
using System.Text;
using System.Web.UI;

namespace Aspose.Word
{
	public class Word
	{
		// The program hands in the path of a licence file. This stand-in has no licensed mode:
		// it reads no key, never throws, and stays in evaluation mode whatever it is given.
		public static void SetLicense(string licenseFile, Page page)
		{
		}

		// Opens a template. Callers build the path with a Windows "\" separator, so on other
		// systems a path that does not exist as written is retried with the local separator.
		public Document Open(string fileName)
		{
			string path = fileName;
			if (!File.Exists(path) && Path.DirectorySeparatorChar != '\\')
				path = path.Replace('\\', Path.DirectorySeparatorChar);
			return new Document(File.ReadAllText(path, Encoding.UTF8));
		}
	}

	public class Document
	{
		private string html;
		private MailMerge mailMerge;

		internal Document(string html)
		{
			this.html = html;
			mailMerge = new MailMerge(this);
		}

		public MailMerge MailMerge
		{
			get { return mailMerge; }
		}

		internal string Html
		{
			get { return html; }
			set { html = value; }
		}

		// Writes the document (HTML) to the stream as UTF-8 with a byte-order mark.
		public void Save(Stream stream)
		{
			byte[] bytes = new UTF8Encoding(true).GetPreamble();
			stream.Write(bytes, 0, bytes.Length);
			bytes = Encoding.UTF8.GetBytes(html);
			stream.Write(bytes, 0, bytes.Length);
		}
	}
}
