/*
 * Renders user-entered text into a JPEG of a chosen size and colors and sends it as the response.
 * Button1_Click parses width, height and font size from TextBox1, TextBox2 and TextBox4, then
 * passes them to DrawText with the text color (TextBox3), background (Textbox5) and text
 * (Textbox8). DrawText paints a fresh bitmap and writes it to the output stream.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.Drawing.Drawing2D;

namespace CydaNex.Tools
{
    /// <summary>
    /// Text2jpg 的摘要说明。
    /// </summary>
    public class Text2jpg : System.Web.UI.Page
    {
        protected System.Web.UI.WebControls.Label Label1;
        protected System.Web.UI.WebControls.TextBox TextBox1;
        protected System.Web.UI.WebControls.Label Label2;
        protected System.Web.UI.WebControls.TextBox TextBox2;
        protected System.Web.UI.WebControls.Label Label3;
        protected System.Web.UI.WebControls.Button Button1;
        protected System.Web.UI.WebControls.Image Image1;
        protected System.Web.UI.WebControls.Label Label5;
        protected System.Web.UI.WebControls.TextBox Textbox5;
        protected System.Web.UI.WebControls.Image Image2;
        protected System.Web.UI.WebControls.Label Label4;
        protected System.Web.UI.WebControls.TextBox TextBox4;
        protected System.Web.UI.WebControls.Label Label8;
        protected System.Web.UI.WebControls.TextBox Textbox8;
        protected System.Web.UI.WebControls.Label Label6;
        protected System.Web.UI.WebControls.TextBox TextBox3;

        private void Page_Load(object sender, System.EventArgs e)
        {
        }

        #region Web 窗体设计器生成的代码
        override protected void OnInit(EventArgs e)
        {
            //
            // CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
            //
            InitializeComponent();
            base.OnInit(e);
        }

        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器 
        /// 修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.Button1.Click += new System.EventHandler(this.Button1_Click);
            this.Load += new System.EventHandler(this.Page_Load);

        }
        #endregion

        private void Button1_Click(object sender, System.EventArgs e)
        {
            int w, h, size;
            // Any unparsable or non-positive width, height or size ends the click quietly, and no
            // image is produced.
            if (!int.TryParse(TextBox1.Text, out w) || !int.TryParse(TextBox2.Text, out h) || !int.TryParse(TextBox4.Text, out size)
                || w <= 0 || h <= 0 || size <= 0)
            {
                return;
            }
            // Exceptions of these two types from DrawText end the handler quietly; any other
            // exception propagates.
            try
            {
                DrawText(w,h,TextBox3.Text,Textbox5.Text,Textbox8.Text, size);
            }
            catch (ArgumentException)
            {
                return;
            }
            catch (OutOfMemoryException)
            {
                return;
            }
        }

        /// <summary>
        /// Both colors go through ColorTranslator.FromHtml, which accepts forms such as #FF0000 or
        /// a named color. The text is drawn once from the top-left corner in Arial Bold at fontSize
        /// points, without wrapping, so anything beyond the bitmap's edges is cut off.
        /// </summary>
        private void DrawText(int width, int height, string color, string backColor, string text, int fontSize)

        {
            StringFormat stringFormat1 = new StringFormat();	//执行文本布局和格式化
            Bitmap copybits = new Bitmap(width, height);	//创建位图
            Graphics g = Graphics.FromImage(copybits);	//创建居于复制位图图像水平方向的画布
            g.Clear(System.Drawing.ColorTranslator.FromHtml(backColor));//清除画布并设置背景颜色
            g.SmoothingMode = SmoothingMode.AntiAlias;	//平滑模式

            Font drawFont = new System.Drawing.Font("Arial Bold", fontSize);	//字体设置 
            SolidBrush drawBrush = new SolidBrush(System.Drawing.ColorTranslator.FromHtml(color));//字体样式设置
            PointF drawPoint = new PointF(0, 0);
            g.DrawString(text, drawFont, drawBrush, drawPoint);

            //生成Jpeg格式图片
            Response.ContentType = "image/jpeg";
            copybits.Save(Response.OutputStream, ImageFormat.Jpeg);

            // Dispose comes before Response.End because End ends the request by aborting the
            // thread and never returns here. End also keeps the page's HTML from following the
            // JPEG bytes.
            copybits.Dispose();
            Response.End();
        }
    }
}
