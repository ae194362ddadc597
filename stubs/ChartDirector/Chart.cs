// Stand-in for ChartDirector (a commercial chart library no registry serves): only what this program calls.
// Bar and line charts drawn with System.Drawing into a PNG, plus the HTML image map over the bars and points.
// Colours are ints 0xRRGGBB; Chart.Transparent means "draw nothing", -1 means "none" (an edge),
// and XYChart.gradientColor hands out colour numbers that stand for a gradient of that chart.
namespace ChartDirector
{
	using System;
	using System.Collections.Generic;
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using System.Drawing.Imaging;
	using System.Drawing.Text;
	using System.Globalization;
	using System.IO;
	using System.Text;
	using System.Text.RegularExpressions;
	using System.Web;

	public static class Chart
	{
		public const int Transparent = unchecked((int)0xFF000000);
		public const int PNG = 0;
		// How the data sets of one bar layer share an x slot: side by side.
		public const int Side = 1;
		// Where addTitle2 puts its box.
		public const int BottomRight = 3;
		public const int TriangleSymbol = 1;

		// Gradients for XYChart.gradientColor: pairs of (position 0..0xff from top to bottom, colour).
		public static readonly int[] silverGradient = { 0x00, 0xfafafa, 0x80, 0xd8d8d8, 0xff, 0xf0f0f0 };
		public static readonly int[] redMetalGradient = { 0x00, 0xffdcdc, 0x70, 0xe88080, 0xb0, 0xcc5050, 0xff, 0xffb8b8 };
		public static readonly int[] greenMetalGradient = { 0x00, 0xdcffdc, 0x70, 0x80e080, 0xb0, 0x50c050, 0xff, 0xb8ffb8 };
		public static readonly int[] blueMetalGradient = { 0x00, 0xdce8ff, 0x70, 0x80a0e8, 0xb0, 0x5070cc, 0xff, 0xb8d0ff };
		public static readonly int[] goldGradient = { 0x00, 0xfff4c8, 0x70, 0xffd860, 0xb0, 0xd8a828, 0xff, 0xfff0a8 };
	}

	// A box of text: a chart title, the axis labels' and axis title's font, the legend.
	public class TextBox
	{
		internal string Text;
		internal string Font;
		internal double Size;
		internal int Background = Chart.Transparent;
		internal int Edge = -1;
		internal int Raised;

		internal TextBox(string text, string font, double size)
		{
			Text = text ?? "";
			Font = font;
			Size = size;
		}

		public void setBackground(int color, int edgeColor = -1, int raisedEffect = 0)
		{
			Background = color;
			Edge = edgeColor;
			Raised = raisedEffect;
		}

		public void setFontStyle(string font)
		{
			Font = font;
		}
	}

	public class Axis
	{
		internal string[] Labels = new string[0];
		internal readonly TextBox LabelStyle = new TextBox("", "", 8);
		internal TextBox Title;
		internal int Width = 1;
		internal double TopExtension;

		public TextBox setLabels(string[] labels)
		{
			Labels = labels ?? new string[0];
			return LabelStyle;
		}

		public TextBox setTitle(string text)
		{
			Title = new TextBox(text, "", 10);
			return Title;
		}

		public void setWidth(int width)
		{
			Width = width;
		}

		// Leave this fraction of the data range free above the highest value.
		public void setAutoScale(double topExtension)
		{
			TopExtension = topExtension;
		}
	}

	public class DataSet
	{
		internal readonly double[] Data;
		internal readonly int Color;
		internal int LineWidth = 1;
		internal int Symbol;
		internal int SymbolSize;

		internal DataSet(double[] data, int color)
		{
			Data = data ?? new double[0];
			Color = color;
		}

		public void setLineWidth(int width)
		{
			LineWidth = width;
		}

		public void setDataSymbol(int symbol, int size)
		{
			Symbol = symbol;
			SymbolSize = size;
		}
	}

	public class Layer
	{
		internal readonly List<DataSet> DataSets = new List<DataSet>();
		internal int BorderColor = Chart.Transparent;
		internal int Raised;
		internal int Depth;

		// On a bar layer, colour -1 gives each bar a colour of its own.
		public DataSet addDataSet(double[] data, int color)
		{
			DataSet d = new DataSet(data, color);
			DataSets.Add(d);
			return d;
		}

		public void setBorderColor(int color, int raisedEffect)
		{
			BorderColor = color;
			Raised = raisedEffect;
		}
	}

	public class BarLayer : Layer { }

	public class LineLayer : Layer { }

	// A drawn chart, as makeWebImage hands it to WebChartViewer.Image.
	public class WebImage
	{
		internal readonly byte[] Png;
		internal readonly int Width;
		internal readonly int Height;

		internal WebImage(byte[] png, int width, int height)
		{
			Png = png;
			Width = width;
			Height = height;
		}
	}

	public class XYChart
	{
		const string FontFamilyName = "WenQuanYi Zen Hei";
		const int GradientBase = 0x40000000;
		static readonly int[] Palette = { 0xff5050, 0x50b050, 0x5080ff, 0xffc020, 0xc060e0, 0x40c0c0, 0xff8040, 0x909090,
			0xa0a020, 0xff80c0, 0x2080a0, 0xa06040 };

		readonly int width, height;
		int background = 0xffffff, backgroundEdge = -1, backgroundRaised;
		readonly List<int[]> gradients = new List<int[]>();
		string searchPath = "";
		Rectangle plot;
		int plotBackground = 0xffffff, plotAltBackground = 0xffffff, hGridColor = Chart.Transparent, vGridColor = Chart.Transparent;
		readonly List<TextBox> titles = new List<TextBox>();
		readonly List<int> titleAlignments = new List<int>();
		readonly List<Layer> layers = new List<Layer>();
		readonly Axis x = new Axis(), y = new Axis();
		// Filled by Draw: one hot spot for each bar or point.
		List<Spot> spots;

		struct Spot
		{
			public Rectangle Box;
			public int X;
			public double Value;
		}

		public XYChart(int width, int height)
		{
			this.width = width;
			this.height = height;
			plot = new Rectangle(60, 40, Math.Max(10, width - 90), Math.Max(10, height - 100));
		}

		// Where images named in text markup (<*img=name*>) are looked for.
		public void setSearchPath(string path)
		{
			searchPath = path ?? "";
		}

		public void setBackground(int color, int edgeColor, int raisedEffect)
		{
			background = color;
			backgroundEdge = edgeColor;
			backgroundRaised = raisedEffect;
		}

		public int gradientColor(int[] stops)
		{
			gradients.Add(stops);
			return GradientBase + gradients.Count - 1;
		}

		// The plot area and its colours: background, alternate background of every other
		// horizontal band, and the horizontal and vertical grid lines.
		public void setPlotArea(int x, int y, int width, int height, int bgColor, int altBgColor, int hGridColor, int vGridColor)
		{
			plot = new Rectangle(x, y, width, height);
			plotBackground = bgColor;
			plotAltBackground = altBgColor;
			this.hGridColor = hGridColor;
			this.vGridColor = vGridColor;
		}

		public TextBox addTitle(string text, string font)
		{
			return AddTitle(0, text, font, 12);
		}

		/// <summary>
		/// Only BottomRight is honoured here. Any other alignment stacks the title full width
		/// across the top, whereas ChartDirector places a title at the alignment it is given.
		/// </summary>
		public TextBox addTitle2(int alignment, string text, string font, int fontSize)
		{
			return AddTitle(alignment, text, font, fontSize);
		}

		TextBox AddTitle(int alignment, string text, string font, double size)
		{
			TextBox t = new TextBox(text, font, size);
			titles.Add(t);
			titleAlignments.Add(alignment);
			return t;
		}

		// The legend lists named data sets; the program names none, so it stays empty.
		public TextBox addLegend(int x, int y, bool vertical, string font, int fontSize)
		{
			// The returned box is stored nowhere, so this stub draws no legend and styling the box
			// has no effect. ChartDirector draws the legend box it returns.
			return new TextBox("", font, fontSize);
		}

		// A bar layer with one bar for each value, each bar in a colour of its own.
		public BarLayer addBarLayer3(double[] data)
		{
			BarLayer l = new BarLayer();
			l.addDataSet(data, -1);
			layers.Add(l);
			return l;
		}

		// An empty bar layer whose data sets will stand side by side (Side, the only method there is),
		// drawn with a 3D depth.
		public BarLayer addBarLayer2(int dataCombineMethod, int depth)
		{
			// dataCombineMethod is ignored in this stub, so data sets always stand side by side.
			// ChartDirector also stacks or overlays them when asked.
			BarLayer l = new BarLayer();
			l.Depth = depth;
			layers.Add(l);
			return l;
		}

		public LineLayer addLineLayer()
		{
			LineLayer l = new LineLayer();
			layers.Add(l);
			return l;
		}

		public Axis xAxis()
		{
			return x;
		}

		public Axis yAxis()
		{
			return y;
		}

		// The chart as an image for WebChartViewer; PNG is the only format.
		public WebImage makeWebImage(int format)
		{
			using (Bitmap bmp = Draw())
			using (MemoryStream ms = new MemoryStream())
			{
				bmp.Save(ms, ImageFormat.Png);
				return new WebImage(ms.ToArray(), width, height);
			}
		}

		// <area> elements over every bar and point. With a url, each links to it with the query
		// (by default x, xLabel and value) added; extraAttr is written into each area as it is.
		// Both may use {x}, {xLabel} and {value}; {value|N} gives N decimals.
		public string getHTMLImageMap(string url, string queryFormat, string extraAttr)
		{
			if (spots == null)
				Draw().Dispose();
			url = url ?? "";
			string query = string.IsNullOrEmpty(queryFormat) ? "x={x}&xLabel={xLabel}&value={value}" : queryFormat;
			string attr = (extraAttr ?? "").Trim();
			StringBuilder sb = new StringBuilder();
			foreach (Spot s in spots)
			{
				sb.Append("<area shape=\"rect\" coords=\"").Append(s.Box.Left).Append(',').Append(s.Box.Top).Append(',')
					.Append(s.Box.Right).Append(',').Append(s.Box.Bottom).Append('"');
				if (url.Length > 0)
				{
					string href = url + (url.IndexOf('?') >= 0 ? "&" : "?") + Fill(query, s, HttpUtility.UrlEncode);
					sb.Append(" href=\"").Append(HtmlEncode(href)).Append('"');
				}
				if (attr.Length > 0)
					sb.Append(' ').Append(Fill(attr, s, HtmlEncode));
				sb.Append(">\n");
			}
			return sb.ToString();
		}

		string Fill(string format, Spot s, Func<string, string> encode)
		{
			// Only {x}, {xLabel} and {value} are filled. Other ChartDirector parameters, such as
			// {dataSet} and {dataSetName}, stay as written in this stub.
			return Regex.Replace(format, @"\{(x|xLabel|value)(?:\|(\d+))?\}", m =>
			{
				string v;
				if (m.Groups[1].Value == "x")
					v = s.X.ToString(CultureInfo.InvariantCulture);
				else if (m.Groups[1].Value == "xLabel")
					v = s.X < x.Labels.Length ? x.Labels[s.X] ?? "" : "";
				else if (m.Groups[2].Success)
					v = s.Value.ToString("F" + m.Groups[2].Value, CultureInfo.InvariantCulture);
				else
					v = s.Value.ToString(CultureInfo.InvariantCulture);
				return encode(v);
			});
		}

		static string HtmlEncode(string s)
		{
			return s.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;").Replace("\"", "&quot;").Replace("'", "&#39;");
		}

		Bitmap Draw()
		{
			spots = new List<Spot>();
			Bitmap bmp = new Bitmap(width, height, PixelFormat.Format24bppRgb);
			using (Graphics g = Graphics.FromImage(bmp))
			{
				g.TextRenderingHint = TextRenderingHint.AntiAlias;
				Rectangle all = new Rectangle(0, 0, width, height);
				g.Clear(Color.White);
				FillBox(g, all, background, backgroundEdge, backgroundRaised);

				int slots = 0;
				double lo = 0, hi = 0;
				bool integers = true;
				foreach (Layer l in layers)
					foreach (DataSet d in l.DataSets)
					{
						slots = Math.Max(slots, d.Data.Length);
						foreach (double v in d.Data)
						{
							if (double.IsNaN(v))
								continue;
							lo = Math.Min(lo, v);
							hi = Math.Max(hi, v);
							integers &= v == Math.Floor(v);
						}
					}
				slots = Math.Max(slots, x.Labels.Length);
				if (hi == lo)
					hi = lo + 1;
				hi += (hi - lo) * y.TopExtension;
				double step = NiceStep((hi - lo) / Math.Max(2, plot.Height / 30));
				if (integers && step < 1)
					step = 1;
				lo = Math.Floor(lo / step) * step;
				hi = Math.Ceiling(hi / step - 1e-9) * step;
				double[] ticks = new double[(int)Math.Round((hi - lo) / step) + 1];
				for (int i = 0; i < ticks.Length; i++)
					ticks[i] = lo + i * step;
				Func<double, float> toY = v => (float)(plot.Bottom - (v - lo) / (hi - lo) * plot.Height);
				float slotWidth = slots > 0 ? (float)plot.Width / slots : plot.Width;
				Func<int, float> toX = i => plot.Left + slotWidth * (i + 0.5f);

				DrawPlotArea(g, ticks, toY, slots, toX);
				int colorIndex = 0;
				foreach (Layer l in layers)
				{
					if (l is BarLayer)
						DrawBars(g, l, slotWidth, toX, toY, ref colorIndex);
					else
						DrawLines(g, l, toX, toY, ref colorIndex);
				}
				DrawAxes(g, ticks, toY, slots, slotWidth, toX);
				DrawTitles(g);
			}
			return bmp;
		}

		static double NiceStep(double raw)
		{
			double magnitude = Math.Pow(10, Math.Floor(Math.Log10(raw)));
			double f = raw / magnitude;
			return (f <= 1 ? 1 : f <= 2 ? 2 : f <= 5 ? 5 : 10) * magnitude;
		}

		void DrawPlotArea(Graphics g, double[] ticks, Func<double, float> toY, int slots, Func<int, float> toX)
		{
			FillBox(g, plot, plotBackground, -1, 0);
			if (plotAltBackground != plotBackground)
				for (int i = 1; i + 1 < ticks.Length; i += 2)
				{
					int top = (int)Math.Round(toY(ticks[i + 1])), bottom = (int)Math.Round(toY(ticks[i]));
					FillBox(g, new Rectangle(plot.Left, top, plot.Width, bottom - top), plotAltBackground, -1, 0);
				}
			if (IsColor(hGridColor))
				using (Pen p = new Pen(ToColor(hGridColor)))
				{
					foreach (double v in ticks)
					{
						float yy = (float)Math.Round(toY(v));
						g.DrawLine(p, plot.Left, yy, plot.Right, yy);
					}
					g.DrawLine(p, plot.Right, plot.Top, plot.Right, plot.Bottom);
				}
			if (IsColor(vGridColor))
				using (Pen p = new Pen(ToColor(vGridColor)))
					for (int i = 0; i < slots; i++)
					{
						float xx = (float)Math.Round(toX(i));
						g.DrawLine(p, xx, plot.Top, xx, plot.Bottom);
					}
		}

		void DrawBars(Graphics g, Layer l, float slotWidth, Func<int, float> toX, Func<double, float> toY, ref int colorIndex)
		{
			if (l.DataSets.Count == 0)
				return;
			float groupWidth = slotWidth * 0.7f;
			float barWidth = groupWidth / l.DataSets.Count;
			float zero = toY(0);
			g.SmoothingMode = SmoothingMode.None;
			for (int k = 0; k < l.DataSets.Count; k++)
			{
				DataSet d = l.DataSets[k];
				for (int i = 0; i < d.Data.Length; i++)
				{
					double v = d.Data[i];
					if (double.IsNaN(v))
						continue;
					int color = d.Color == -1 ? Palette[(colorIndex + i) % Palette.Length] : d.Color;
					int left = (int)Math.Round(toX(i) - groupWidth / 2 + k * barWidth);
					int right = (int)Math.Round(toX(i) - groupWidth / 2 + (k + 1) * barWidth);
					int top = (int)Math.Round(Math.Min(toY(v), zero)), bottom = (int)Math.Round(Math.Max(toY(v), zero));
					Rectangle bar = new Rectangle(left, top, Math.Max(1, right - left), Math.Max(1, bottom - top));
					if (l.Depth > 0)
					{
						int dp = l.Depth;
						using (Brush b = new SolidBrush(ToColor(Blend(color, 0xffffff, 0.3))))
							g.FillPolygon(b, new[] { new Point(bar.Left, bar.Top), new Point(bar.Left + dp, bar.Top - dp),
								new Point(bar.Right + dp, bar.Top - dp), new Point(bar.Right, bar.Top) });
						using (Brush b = new SolidBrush(ToColor(Blend(color, 0, 0.3))))
							g.FillPolygon(b, new[] { new Point(bar.Right, bar.Top), new Point(bar.Right + dp, bar.Top - dp),
								new Point(bar.Right + dp, bar.Bottom - dp), new Point(bar.Right, bar.Bottom) });
					}
					FillBox(g, bar, color, IsColor(l.BorderColor) ? l.BorderColor : -1, l.Raised);
					spots.Add(new Spot { Box = bar, X = i, Value = v });
				}
				if (d.Color == -1)
					colorIndex += d.Data.Length;
			}
		}

		void DrawLines(Graphics g, Layer l, Func<int, float> toX, Func<double, float> toY, ref int colorIndex)
		{
			g.SmoothingMode = SmoothingMode.AntiAlias;
			foreach (DataSet d in l.DataSets)
			{
				Color color = ToColor(d.Color == -1 ? Palette[colorIndex++ % Palette.Length] : d.Color);
				using (Pen pen = new Pen(color, d.LineWidth))
				using (Brush brush = new SolidBrush(color))
				{
					pen.LineJoin = LineJoin.Round;
					for (int i = 0; i + 1 < d.Data.Length; i++)
						if (!double.IsNaN(d.Data[i]) && !double.IsNaN(d.Data[i + 1]))
							g.DrawLine(pen, toX(i), toY(d.Data[i]), toX(i + 1), toY(d.Data[i + 1]));
					for (int i = 0; i < d.Data.Length; i++)
					{
						if (double.IsNaN(d.Data[i]))
							continue;
						float cx = toX(i), cy = toY(d.Data[i]), r = d.SymbolSize / 2f;
						// Only the triangle symbol is drawn, so any other symbol leaves the point
						// bare, though it still gets a hot spot. ChartDirector draws its other
						// symbol shapes.
						if (d.Symbol == Chart.TriangleSymbol && r > 0)
							g.FillPolygon(brush, new[] { new PointF(cx, cy - r), new PointF(cx - r, cy + r), new PointF(cx + r, cy + r) });
						int hot = (int)Math.Max(r, 4);
						spots.Add(new Spot { Box = new Rectangle((int)cx - hot, (int)cy - hot, 2 * hot, 2 * hot), X = i, Value = d.Data[i] });
					}
				}
			}
			g.SmoothingMode = SmoothingMode.None;
		}

		void DrawAxes(Graphics g, double[] ticks, Func<double, float> toY, int slots, float slotWidth, Func<int, float> toX)
		{
			g.SmoothingMode = SmoothingMode.None;
			using (Pen xPen = new Pen(Color.Black, x.Width))
			using (Pen yPen = new Pen(Color.Black, y.Width))
			{
				float xAxisY = plot.Bottom + (x.Width - 1) / 2f;
				float yAxisX = plot.Left - y.Width / 2f;
				g.DrawLine(xPen, plot.Left - y.Width, xAxisY, plot.Right, xAxisY);
				g.DrawLine(yPen, yAxisX, plot.Top, yAxisX, plot.Bottom + x.Width);

				int labelsRight = plot.Left - y.Width - 4, labelsLeft = labelsRight;
				using (Font f = MakeFont(y.LabelStyle))
				using (StringFormat right = new StringFormat { Alignment = StringAlignment.Far, LineAlignment = StringAlignment.Center })
				{
					foreach (double v in ticks)
					{
						float yy = (float)Math.Round(toY(v));
						g.DrawLine(Pens.Black, plot.Left - y.Width - 3, yy, plot.Left - y.Width, yy);
						string text = v.ToString("#,##0.######", CultureInfo.InvariantCulture);
						g.DrawString(text, f, Brushes.Black, labelsRight, yy, right);
						labelsLeft = Math.Min(labelsLeft, labelsRight - (int)Math.Ceiling(g.MeasureString(text, f).Width));
					}
				}

				float labelsBottom = plot.Bottom + x.Width + 3;
				using (Font f = MakeFont(x.LabelStyle))
				using (StringFormat center = new StringFormat { Alignment = StringAlignment.Center })
				{
					float widest = 0;
					foreach (string s in x.Labels)
						widest = Math.Max(widest, g.MeasureString(s ?? "", f).Width);
					int every = Math.Max(1, (int)Math.Ceiling((widest + 6) / slotWidth));
					for (int i = 0; i < slots; i++)
					{
						float xx = (float)Math.Round(toX(i));
						g.DrawLine(Pens.Black, xx, plot.Bottom + x.Width, xx, plot.Bottom + x.Width + 2);
						if (i < x.Labels.Length && i % every == 0)
						{
							g.DrawString(x.Labels[i] ?? "", f, Brushes.Black, xx, plot.Bottom + x.Width + 3, center);
							labelsBottom = Math.Max(labelsBottom, plot.Bottom + x.Width + 3 + g.MeasureString(x.Labels[i] ?? "", f).Height);
						}
					}
				}

				if (x.Title != null)
					using (Font f = MakeFont(x.Title))
					using (StringFormat center = new StringFormat { Alignment = StringAlignment.Center })
						g.DrawString(x.Title.Text, f, Brushes.Black, plot.Left + plot.Width / 2f, labelsBottom + 2, center);
				if (y.Title != null)
					using (Font f = MakeFont(y.Title))
					using (StringFormat center = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Far })
					{
						GraphicsState state = g.Save();
						g.TranslateTransform(labelsLeft - 2, plot.Top + plot.Height / 2f);
						g.RotateTransform(-90);
						g.DrawString(y.Title.Text, f, Brushes.Black, 0, 0, center);
						g.Restore(state);
					}
			}
		}

		void DrawTitles(Graphics g)
		{
			int border = Math.Max(0, backgroundRaised);
			int top = border;
			for (int i = 0; i < titles.Count; i++)
			{
				TextBox t = titles[i];
				// Split "text<*img=name*>text" into text and the images found on the search path.
				List<object> parts = new List<object>();
				int at = 0;
				foreach (Match m in Regex.Matches(t.Text, @"<\*(.*?)\*>"))
				{
					parts.Add(t.Text.Substring(at, m.Index - at));
					at = m.Index + m.Length;
					string inner = m.Groups[1].Value.Trim();
					if (inner.StartsWith("img=", StringComparison.OrdinalIgnoreCase))
					{
						string file = Path.Combine(searchPath, inner.Substring(4).Trim());
						if (File.Exists(file))
							try { parts.Add(Image.FromFile(file)); }
							catch (Exception e) when (e is OutOfMemoryException || e is ArgumentException) { }
					}
				}
				parts.Add(t.Text.Substring(at));
				using (Font f = MakeFont(t))
				{
					float contentWidth = 0, contentHeight = f.GetHeight(g);
					foreach (object p in parts)
					{
						Image img = p as Image;
						contentWidth += img != null ? img.Width + 4 : g.MeasureString((string)p, f).Width;
						if (img != null)
							contentHeight = Math.Max(contentHeight, img.Height);
					}
					int pad = 3 + t.Raised;
					int boxHeight = (int)Math.Ceiling(contentHeight) + 2 * pad;
					Rectangle box;
					if (titleAlignments[i] == Chart.BottomRight)
					{
						int boxWidth = (int)Math.Ceiling(contentWidth) + 2 * pad + 4;
						box = new Rectangle(width - border - boxWidth, height - border - boxHeight, boxWidth, boxHeight);
					}
					else
					{
						box = new Rectangle(border, top, width - 2 * border, boxHeight);
						top += boxHeight;
					}
					FillBox(g, box, t.Background, t.Edge, t.Raised);
					float px = box.Left + (box.Width - contentWidth) / 2f;
					foreach (object p in parts)
					{
						Image img = p as Image;
						if (img != null)
						{
							g.DrawImage(img, px + 2, box.Top + (box.Height - img.Height) / 2f, img.Width, img.Height);
							px += img.Width + 4;
							img.Dispose();
						}
						else
						{
							string s = (string)p;
							g.DrawString(s, f, Brushes.Black, px, box.Top + (box.Height - f.GetHeight(g)) / 2f);
							px += g.MeasureString(s, f).Width;
						}
					}
				}
			}
		}

		static Font MakeFont(TextBox t)
		{
			// The program names Windows font files (SIMHEI.TTF, simkai.ttf, ...): all are drawn with
			// one Chinese font found on Debian (fonts-wqy-zenhei).
			return new Font(FontFamilyName, (float)(t.Size * 96 / 72), FontStyle.Regular, GraphicsUnit.Pixel);
		}

		// Fills a box with a colour or gradient, draws its edge, and a raised 3D border of the given width.
		void FillBox(Graphics g, Rectangle r, int color, int edge, int raised)
		{
			if (r.Width <= 0 || r.Height <= 0)
				return;
			SmoothingMode mode = g.SmoothingMode;
			g.SmoothingMode = SmoothingMode.None;
			int[] stops = color >= GradientBase && color < GradientBase + gradients.Count ? gradients[color - GradientBase] : null;
			int baseColor = color;
			if (stops != null)
			{
				baseColor = stops[stops.Length / 4 * 2 + 1];
				using (LinearGradientBrush b = new LinearGradientBrush(new Rectangle(r.Left, r.Top - 1, r.Width, r.Height + 2),
					Color.White, Color.Black, LinearGradientMode.Vertical))
				{
					ColorBlend blend = new ColorBlend(stops.Length / 2);
					for (int i = 0; i < stops.Length / 2; i++)
					{
						blend.Positions[i] = stops[2 * i] / 255f;
						blend.Colors[i] = ToColor(stops[2 * i + 1]);
					}
					b.InterpolationColors = blend;
					g.FillRectangle(b, r);
				}
			}
			else if (IsColor(color))
				using (Brush b = new SolidBrush(ToColor(color)))
					g.FillRectangle(b, r);
			if (raised > 0 && (stops != null || IsColor(color)))
			{
				using (Pen light = new Pen(ToColor(Blend(baseColor, 0xffffff, 0.6))))
				using (Pen dark = new Pen(ToColor(Blend(baseColor, 0, 0.45))))
					for (int i = 0; i < raised && 2 * i < Math.Min(r.Width, r.Height); i++)
					{
						g.DrawLine(light, r.Left + i, r.Top + i, r.Right - 1 - i, r.Top + i);
						g.DrawLine(light, r.Left + i, r.Top + i, r.Left + i, r.Bottom - 1 - i);
						g.DrawLine(dark, r.Left + i, r.Bottom - 1 - i, r.Right - 1 - i, r.Bottom - 1 - i);
						g.DrawLine(dark, r.Right - 1 - i, r.Top + i, r.Right - 1 - i, r.Bottom - 1 - i);
					}
			}
			if (IsColor(edge))
				using (Pen p = new Pen(ToColor(edge)))
					g.DrawRectangle(p, r.Left, r.Top, r.Width - 1, r.Height - 1);
			g.SmoothingMode = mode;
		}

		static bool IsColor(int c)
		{
			return c >= 0 && c <= 0xffffff;
		}

		static Color ToColor(int c)
		{
			return Color.FromArgb((c >> 16) & 0xff, (c >> 8) & 0xff, c & 0xff);
		}

		static int Blend(int c, int with, double amount)
		{
			Func<int, int> part = shift => (int)Math.Round(((c >> shift) & 0xff) * (1 - amount) + ((with >> shift) & 0xff) * amount);
			return (part(16) << 16) | (part(8) << 8) | part(0);
		}
	}
}
