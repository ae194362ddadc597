// Stand-in for FreeTextBoxControls.FreeTextBox, a rich-text editor control that no registry serves:
// a multi-line text box whose Text holds the HTML.
using System.Web.UI.WebControls;

namespace FreeTextBoxControls
{
	public class FreeTextBox : TextBox
	{
		public FreeTextBox()
		{
			TextMode = TextBoxMode.MultiLine;
		}

		// The stylesheet the editor's design view would use. A plain text area has no design
		// view, so it is only kept (in view state) for the page to read back.
		public string DesignModeCss
		{
			get { return (string)ViewState["DesignModeCss"] ?? ""; }
			set { ViewState["DesignModeCss"] = value; }
		}
	}
}
