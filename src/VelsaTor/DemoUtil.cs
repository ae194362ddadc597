// The project's helper that sends a merged Aspose.Word document to the browser as a download.
// The document stand-in holds HTML, so every format gets that HTML: "word" as a .doc and
// "excel" as an .xls (Word and Excel open HTML under those names), "html" as a web page.
using System.Web;
using System.Web.UI;
using Aspose.Word;

namespace VelsaTor
{
	public class DemoUtil
	{
		public static void SendToBrowser(Document doc, string name, string format, Page page)
		{
			string extension;
			string contentType;
			switch (format == null ? "" : format.ToLowerInvariant())
			{
				case "excel":
				case "xls":
					extension = "xls";
					contentType = "application/vnd.ms-excel";
					break;
				case "html":
				case "htm":
					extension = "html";
					contentType = "text/html";
					break;
				default:
					extension = "doc";
					contentType = "application/msword";
					break;
			}

			HttpResponse response = page.Response;
			response.Clear();
			response.ContentType = contentType;
			response.Charset = "utf-8";
			response.AddHeader("Content-Disposition",
				"attachment; filename=" + HttpUtility.UrlPathEncode(name + "." + extension));
			doc.Save(response.OutputStream);
			response.End();
		}
	}
}
