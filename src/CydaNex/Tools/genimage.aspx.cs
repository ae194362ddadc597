/*
 * Renders a bar chart of twelve query-string values into an 800×600 image and writes it straight
 * to the response. Page_Load reads optional layout numbers, then values n1–n12, labels t1–t12, a
 * title and a time. It scales the bars so the largest value is dimtop pixels tall and places each
 * bar, its label and its value at x positions derived from dimstart and dimwidth. GetEncoderInfo
 * picks the encoder whose MIME type equals the response content type, and DisposeAll releases the
 * GDI+ objects afterwards.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;

namespace CydaNex.Tools
{
    /// <summary>
    /// genimage 的摘要说明。
    /// </summary>
    public class genimage : System.Web.UI.Page
    {


        /// <summary>
        /// All the work happens per request inside this handler; no state is kept between requests.
        /// </summary>
        private void Page_Load(object sender, System.EventArgs e)
        {


            // These are the default layout values: dimtop is the tallest bar's height, dimbottom
            // the baseline y, dimnum the y from which value labels are offset upward, dimPoint the
            // y of the category labels, dimstart the gap before each bar and dimwidth the bar
            // width. With these defaults, the tallest bar spans y 80 to 560.
            int dimtop = 480;
            int dimnum = 539;
            int dimwidth = 50;
            int dimstart = 10;
            int dimPoint = 570;
            int dimbottom = 560;

            // This is the response MIME type; when it is absent or empty, image/gif is used
            // further down.
            string ImgType = Request.QueryString["imgtype"];

            // Each override applies only when its parameter is non-empty. A non-numeric value
            // makes Convert.ToInt32 throw FormatException, which nothing here catches.
            if (!string.IsNullOrEmpty(Request.QueryString["dimtop"]))
                dimtop = Convert.ToInt32(Request.QueryString["dimtop"]);

            if (!string.IsNullOrEmpty(Request.QueryString["dimnum"]))
                dimnum = Convert.ToInt32(Request.QueryString["dimnum"]);

            if (!string.IsNullOrEmpty(Request.QueryString["dimwidth"]))
                dimwidth = Convert.ToInt32(Request.QueryString["dimwidth"]);

            if (!string.IsNullOrEmpty(Request.QueryString["dimstart"]))
                dimstart = Convert.ToInt32(Request.QueryString["dimstart"]);

            if (!string.IsNullOrEmpty(Request.QueryString["dimPoint"]))
                dimPoint = Convert.ToInt32(Request.QueryString["dimPoint"]);

            if (!string.IsNullOrEmpty(Request.QueryString["dimbottom"]))
                dimbottom = Convert.ToInt32(Request.QueryString["dimbottom"]);

            // The canvas stays 800×600 whatever the layout parameters are, so shapes placed beyond
            // it are clipped.
            Bitmap bmp = new Bitmap(800, 600);
            Graphics g = Graphics.FromImage(bmp);


            SolidBrush bAliceBlue = new SolidBrush(Color.AliceBlue);
            SolidBrush bAntiqueWhite = new SolidBrush(Color.AntiqueWhite);
            SolidBrush bAqua = new SolidBrush(Color.Aqua);
            SolidBrush bAzure = new SolidBrush(Color.Azure);
            SolidBrush bBeige = new SolidBrush(Color.Beige);
            SolidBrush bBisque = new SolidBrush(Color.Beige);
            SolidBrush bBlack = new SolidBrush(Color.Bisque);
            SolidBrush bBlanchedAlmond = new SolidBrush(Color.BlanchedAlmond);
            SolidBrush bBlue = new SolidBrush(Color.Blue);
            SolidBrush bBROWN = new SolidBrush(Color.Brown);
            SolidBrush bBurlyWood = new SolidBrush(Color.BurlyWood);
            SolidBrush bCadetBlue = new SolidBrush(Color.Chartreuse);
            SolidBrush bChartreuse	 = new SolidBrush(Color.BlueViolet);
            SolidBrush bChocolate = new SolidBrush(Color.Chocolate);
            SolidBrush bCoral = new SolidBrush(Color.Coral);
            SolidBrush bCornSilk = new SolidBrush(Color.Cyan);
            SolidBrush bCrimson = new SolidBrush(Color.Firebrick);
            SolidBrush bDarkOrange = new SolidBrush(Color.Gold);
            SolidBrush bDarkRed = new SolidBrush(Color.Khaki);
            SolidBrush bDarkSlateBlue =new SolidBrush(Color.YellowGreen);
            SolidBrush bDarkTurquoise = new SolidBrush(Color.Turquoise);
            SolidBrush bDarkViolet = new SolidBrush(Color.Tan);
            SolidBrush bDarkSeaGreen = new SolidBrush(Color.Teal);
            SolidBrush bAzure2 = new SolidBrush(Color.Pink);
            SolidBrush bDarkSlateGray = new SolidBrush(Color.Linen);


            // Bars 1 to 12 are filled with bbg through bbg12, in order.
            SolidBrush bbg = new SolidBrush(Color.DarkBlue);
            SolidBrush bbg2 = new SolidBrush(Color.DarkCyan);
            SolidBrush bbg3 = new SolidBrush(Color.DarkGoldenrod);
            SolidBrush bbg4 = new SolidBrush(Color.DarkGray);
            SolidBrush bbg5 = new SolidBrush(Color.DarkTurquoise);
            SolidBrush bbg6 = new SolidBrush(Color.DeepPink);
            SolidBrush bbg7 = new SolidBrush(Color.DarkMagenta);
            SolidBrush bbg8 = new SolidBrush(Color.DarkOliveGreen);
            SolidBrush bbg9 = new SolidBrush(Color.DarkOrange);
            SolidBrush bbg10 = new SolidBrush(Color.DarkOrchid);
            SolidBrush bbg11 = new SolidBrush(Color.DarkRed);
            SolidBrush bbg12 = new SolidBrush(Color.DarkSalmon);
            SolidBrush bbg13 = new SolidBrush(Color.DarkSeaGreen);


            SolidBrush white = new SolidBrush(Color.White);
            SolidBrush black = new SolidBrush(Color.Black);
            Pen p = new Pen(Color.Black, 2);

            // The background is filled white first because a new Bitmap starts out transparent.
            // The 2-pixel baseline then runs at y = dimbottom from x 5 to 790.
            g.FillRectangle(white, 0, 0, 800, 600);
            g.DrawLine(p, new Point(5, dimbottom), new Point(790, dimbottom));

            Font f2 = new Font("宋体", 16);
            Font f3 = new Font("宋体", 26);
            // The title is drawn at (280, 20) and the time line below it at (350, 40).
            PointF pf2 = new PointF(280, 20);
            PointF pf3 = new PointF(350, 40);

            Font font12 = new Font("宋体", 10);


            // Convert.ToSingle returns 0 for a missing parameter, so an absent value gives a
            // zero-height bar. Non-numeric text throws FormatException, and parsing follows the
            // server's current culture.
            float n1 = Convert.ToSingle(Request.QueryString["n1"]);
            float n2 = Convert.ToSingle(Request.QueryString["n2"]);
            float n3 = Convert.ToSingle(Request.QueryString["n3"]);
            float n4 = Convert.ToSingle(Request.QueryString["n4"]);
            float n5 = Convert.ToSingle(Request.QueryString["n5"]);
            float n6 = Convert.ToSingle(Request.QueryString["n6"]);
            float n7 = Convert.ToSingle(Request.QueryString["n7"]);
            float n8 = Convert.ToSingle(Request.QueryString["n8"]);
            float n9 = Convert.ToSingle(Request.QueryString["n9"]);
            float n10 = Convert.ToSingle(Request.QueryString["n10"]);
            float n11 = Convert.ToSingle(Request.QueryString["n11"]);
            float n12 = Convert.ToSingle(Request.QueryString["n12"]);

            // Title, time and label strings are drawn exactly as received.
            string title = Request.QueryString["title"];
            string time = Request.QueryString["time"];
            string title1 = Request.QueryString["t1"];
            string title2 = Request.QueryString["t2"];
            string title3 = Request.QueryString["t3"];
            string title4 = Request.QueryString["t4"];
            string title5 = Request.QueryString["t5"];
            string title6 = Request.QueryString["t6"];
            string title7 = Request.QueryString["t7"];
            string title8 = Request.QueryString["t8"];
            string title9 = Request.QueryString["t9"];
            string title10 = Request.QueryString["t10"];
            string title11 = Request.QueryString["t11"];
            string title12 = Request.QueryString["t12"];

            // This is a running maximum: it starts with the larger of n1 and n2, and each later
            // value replaces it only if strictly greater. For example, 3, 8, 5 followed by zeros
            // gives max 8.
            float max;
            if (n1 > n2)
                max = n1;
            else
                max = n2;

            if (n3 > max)
                max = n3;

            if (n4 > max)
                max = n4;
            if (n5 > max)
                max = n5;
            if (n6 > max)
                max = n6;
            if (n7 > max)
                max = n7;
            if (n8 > max)
                max = n8;
            if (n9 > max)
                max = n9;
            if (n10 > max)
                max = n10;
            if (n11 > max)
                max = n11;
            if (n12 > max)
                max = n12;

            // This protects the scaling division. If every value is 0, 0/0 would give NaN heights;
            // with max set to 1, every bar gets height 0 instead.
            if (max == 0)
                max = 1;

            float len1, len2, len3, len4, len5, len6, len7, len8, len9, len10, len11, len12;

            // Bar length in pixels is value / max × dimtop, so the largest value gets exactly
            // dimtop. For example, with max 8 and the default dimtop of 480, a value of 8 gives
            // 480 px and a value of 2 gives 120 px.
            len1 =n1 / max * dimtop;
            len2 = n2 / max * dimtop;
            len3 = n3 / max * dimtop;
            len4 = n4 / max * dimtop;
            len5 = n5 / max * dimtop;
            len6 = n6 / max * dimtop;
            len7 = n7 / max * dimtop;
            len8 = n8 / max * dimtop;
            len9 = n9 / max * dimtop;
            len10 = n10 / max * dimtop;
            len11 = n11 / max * dimtop;
            len12 = n12 / max * dimtop;

            // Category labels sit at y = dimPoint, just below the baseline. Bar k starts at x =
            // dimstart × k + dimwidth × (k − 1), which leaves a dimstart gap before each bar. With
            // the defaults 10 and 50, bar 1 starts at 10, bar 2 at 70, and bar 12 at 670, ending
            // at 720.
            PointF pt = new PointF(dimstart, dimPoint);
            PointF pt2 = new PointF(dimstart * 2 + dimwidth, dimPoint);
            PointF pt3 = new PointF(dimstart * 3 + dimwidth * 2, dimPoint);
            PointF pt4 = new PointF(dimstart * 4 + dimwidth * 3, dimPoint);
            PointF pt5 = new PointF(dimstart * 5 + dimwidth * 4, dimPoint);
            PointF pt6 = new PointF(dimstart * 6 + dimwidth * 5, dimPoint);
            PointF pt7 = new PointF(dimstart * 7 + dimwidth * 6, dimPoint);
            PointF pt8 = new PointF(dimstart * 8 + dimwidth * 7, dimPoint);
            PointF pt9 = new PointF(dimstart * 9 + dimwidth * 8, dimPoint);
            PointF pt10 = new PointF(dimstart * 10 + dimwidth * 9, dimPoint);
            PointF pt11 = new PointF(dimstart * 11 + dimwidth * 10, dimPoint);
            PointF pt12 = new PointF(dimstart * 12 + dimwidth * 11, dimPoint);

            PointF pt13 = new PointF(300, 400);

            // Value labels start at y = dimnum − length, which is dimbottom − dimnum = 21 px above
            // each bar's top with the defaults. A full 480-pixel bar therefore puts its label at y
            // 59.
            PointF pt2n1 = new PointF(dimstart, dimnum - len1);
            PointF pt2n2 = new PointF(dimstart * 2 + dimwidth, dimnum - len2);
            PointF pt2n3 = new PointF(dimstart * 3 + dimwidth * 2, dimnum - len3);
            PointF pt2n4 = new PointF(dimstart * 4 + dimwidth * 3, dimnum - len4);
            PointF pt2n5 = new PointF(dimstart * 5 + dimwidth * 4, dimnum - len5);
            PointF pt2n6 = new PointF(dimstart * 6 + dimwidth * 5, dimnum - len6);
            PointF pt2n7 = new PointF(dimstart * 7 + dimwidth * 6, dimnum - len7);
            PointF pt2n8 = new PointF(dimstart * 8 + dimwidth * 7, dimnum - len8);
            PointF pt2n9 = new PointF(dimstart * 9 + dimwidth * 8, dimnum - len9);
            PointF pt2n10 = new PointF(dimstart * 10 + dimwidth * 9, dimnum - len10);
            PointF pt2n11 = new PointF(dimstart * 11 + dimwidth * 10, dimnum - len11);
            PointF pt2n12 = new PointF(dimstart * 12 + dimwidth * 11, dimnum - len12);




            // Each bar grows upward from the baseline: its top is at dimbottom − length and its
            // height is length. A length of 120 fills y 440 to 560, while a zero value leaves no
            // visible bar and only its labels show.
            g.FillRectangle(bbg, dimstart, dimbottom - len1, dimwidth, len1);
            g.FillRectangle(bbg2, dimstart * 2 + dimwidth, dimbottom - len2, dimwidth, len2);
            g.FillRectangle(bbg3, dimstart * 3 + dimwidth * 2, dimbottom - len3, dimwidth, len3);
            g.FillRectangle(bbg4, dimstart * 4 + dimwidth * 3, dimbottom - len4, dimwidth, len4);
            g.FillRectangle(bbg5, dimstart * 5 + dimwidth * 4, dimbottom - len5, dimwidth, len5);
            g.FillRectangle(bbg6, dimstart * 6 + dimwidth * 5, dimbottom - len6, dimwidth, len6);
            g.FillRectangle(bbg7, dimstart * 7 + dimwidth * 6, dimbottom - len7, dimwidth, len7);
            g.FillRectangle(bbg8, dimstart * 8 + dimwidth * 7, dimbottom - len8, dimwidth, len8);
            g.FillRectangle(bbg9, dimstart * 9 + dimwidth * 8, dimbottom - len9, dimwidth, len9);
            g.FillRectangle(bbg10, dimstart * 10 + dimwidth * 9, dimbottom - len10, dimwidth, len10);
            g.FillRectangle(bbg11, dimstart * 11 + dimwidth * 10, dimbottom - len11, dimwidth, len11);
            g.FillRectangle(bbg12, dimstart * 12 + dimwidth * 11, dimbottom - len12, dimwidth, len12);


            // Each category label is left-aligned with its bar, in the black 10-point font.
            g.DrawString(title1, font12, black, pt);
            g.DrawString(title2, font12, black, pt2);
            g.DrawString(title3, font12, black, pt3);
            g.DrawString(title4, font12, black, pt4);
            g.DrawString(title5, font12, black, pt5);
            g.DrawString(title6, font12, black, pt6);
            g.DrawString(title7, font12, black, pt7);
            g.DrawString(title8, font12, black, pt8);
            g.DrawString(title9, font12, black, pt9);
            g.DrawString(title10, font12, black, pt10);
            g.DrawString(title11, font12, black, pt11);
            g.DrawString(title12, font12, black, pt12);

            g.DrawString("", f3, black, pt13);

            g.DrawString(title, f2, black, pf2);
            // The time string is prefixed with four dashes and drawn in the small font under the
            // title.
            g.DrawString("----" + time, font12, black, pf3);

            // Values are printed with Convert.ToString, so they follow the current culture's
            // number format rather than the original query text.
            g.DrawString(Convert.ToString(n1), font12, black, pt2n1);
            g.DrawString(Convert.ToString(n2), font12, black, pt2n2);
            g.DrawString(Convert.ToString(n3), font12, black, pt2n3);
            g.DrawString(Convert.ToString(n4), font12, black, pt2n4);
            g.DrawString(Convert.ToString(n5), font12, black, pt2n5);
            g.DrawString(Convert.ToString(n6), font12, black, pt2n6);
            g.DrawString(Convert.ToString(n7), font12, black, pt2n7);
            g.DrawString(Convert.ToString(n8), font12, black, pt2n8);
            g.DrawString(Convert.ToString(n9), font12, black, pt2n9);
            g.DrawString(Convert.ToString(n10), font12, black, pt2n10);
            g.DrawString(Convert.ToString(n11), font12, black, pt2n11);
            g.DrawString(Convert.ToString(n12), font12, black, pt2n12);





            // Any non-empty imgtype becomes the content type and also selects the encoder. It must
            // therefore equal a GDI+ encoder MIME type exactly, such as image/png or image/jpeg.
            if (!string.IsNullOrEmpty(ImgType))
                Response.ContentType = ImgType;
            else
                Response.ContentType = "image/gif";

            // GetEncoderInfo returns null when no installed encoder has this MIME type.
            System.Drawing.Imaging.ImageCodecInfo myImageCodecInfo = GetEncoderInfo(Response.ContentType);
            System.Drawing.Imaging.Encoder myEncoder = System.Drawing.Imaging.Encoder.Quality;
            System.Drawing.Imaging.EncoderParameters myEncoderParameters = new System.Drawing.Imaging.EncoderParameters(1);
            // The quality setting of 95 is passed as a long, the type the Quality encoder
            // parameter takes.
            System.Drawing.Imaging.EncoderParameter myEncoderParameter = new System.Drawing.Imaging.EncoderParameter(myEncoder, 95L);
            myEncoderParameters.Param[0] = myEncoderParameter;
            // The finished bitmap is encoded directly into the response body.
            bmp.Save(Response.OutputStream, myImageCodecInfo, myEncoderParameters);
            myEncoderParameters.Dispose();
            // Objects are released in argument order: the Graphics before its Bitmap, then the
            // pen, fonts and brushes.
            DisposeAll(g, bmp, p, f2, f3, font12, white, black,
                bAliceBlue, bAntiqueWhite, bAqua, bAzure, bBeige, bBisque, bBlack, bBlanchedAlmond, bBlue, bBROWN, bBurlyWood, bCadetBlue, bChartreuse,
                bChocolate, bCoral, bCornSilk, bCrimson, bDarkOrange, bDarkRed, bDarkSlateBlue, bDarkTurquoise, bDarkViolet, bDarkSeaGreen, bAzure2, bDarkSlateGray,
                bbg, bbg2, bbg3, bbg4, bbg5, bbg6, bbg7, bbg8, bbg9, bbg10, bbg11, bbg12, bbg13);
        }

        /// <summary>
        /// Each argument is disposed in array order; an exception from one Dispose stops the rest.
        /// </summary>
        private static void DisposeAll(params IDisposable[] items)
        {
            foreach (IDisposable item in items)
                item.Dispose();
        }
        //Returns the image codec 返回这个图片编码
        private static ImageCodecInfo GetEncoderInfo(string mimeType)
        {
            // This is a linear search over the installed encoders using exact, case-sensitive
            // string equality on MimeType; it returns the first match, or null if none matches.
            int j;
            ImageCodecInfo[] encoders;
            encoders = ImageCodecInfo.GetImageEncoders();

            for (j = 0; j < encoders.Length; ++j)
            {
                if (encoders[j].MimeType == mimeType)
                    return encoders[j];
            }
            return null;
        }

        #region Web 窗体设计器生成的代码
        override protected void OnInit(EventArgs e)
        {
            //
            // CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
            //
            InitializeComponent();
            // The Load subscription is made before the base Init logic runs.
            base.OnInit(e);
        }

        /// <summary> 
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.Load += new System.EventHandler(this.Page_Load);
        }
        #endregion
    }
}
