// Stand-in for ChartDirector: WebChartViewer, the web control that shows a chart and its image map.
namespace ChartDirector
{
	using System;
	using System.Web.UI;
	using System.Web.UI.WebControls;

	// Renders <img> with the PNG inline as a data: URI, and a <map> with the areas of ImageMap that the
	// image uses. Both are kept in view state, so the chart stays on a postback that does not redraw it.
	public class WebChartViewer : WebControl
	{
		public WebChartViewer() : base(HtmlTextWriterTag.Img)
		{
		}

		public WebImage Image
		{
			get
			{
				string png = ViewState["Png"] as string;
				return png == null ? null : new WebImage(Convert.FromBase64String(png), (int)ViewState["PngWidth"], (int)ViewState["PngHeight"]);
			}
			set
			{
				ViewState["Png"] = value == null ? null : Convert.ToBase64String(value.Png);
				ViewState["PngWidth"] = value == null ? 0 : value.Width;
				ViewState["PngHeight"] = value == null ? 0 : value.Height;
			}
		}

		public string ImageMap
		{
			get { return ViewState["ImageMap"] as string; }
			set { ViewState["ImageMap"] = value; }
		}

		protected override void Render(HtmlTextWriter writer)
		{
			string png = ViewState["Png"] as string;
			if (png == null)
				return;
			string map = ImageMap;
			string mapName = ClientID + "_map";
			AddAttributesToRender(writer);
			writer.AddAttribute("src", "data:image/png;base64," + png, false);
			if (Width.IsEmpty)
				writer.AddAttribute("width", ViewState["PngWidth"].ToString(), false);
			if (Height.IsEmpty)
				writer.AddAttribute("height", ViewState["PngHeight"].ToString(), false);
			writer.AddAttribute("alt", "", false);
			writer.AddAttribute("border", "0", false);
			if (!string.IsNullOrEmpty(map))
				writer.AddAttribute("usemap", "#" + mapName, false);
			writer.RenderBeginTag(HtmlTextWriterTag.Img);
			writer.RenderEndTag();
			if (!string.IsNullOrEmpty(map))
				writer.Write("<map name=\"" + mapName + "\" id=\"" + mapName + "\">\n" + map + "</map>");
		}
	}
}
