/*
 * Shows how long until, or how long since, a time given in the StrTime query value, as highlighted
 * text. Page_Load parses that value, calls CalcTimeLeft for a future time and CalcTimePast
 * otherwise, and passes the resulting string through Highlighter.Highlight into Literal1. Each
 * helper parses the string and reads the clock again itself.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using SharpColor;

namespace CydaNex.include
{
	public class TimePast : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Literal Literal1;
	
		private void Page_Load(object sender, System.EventArgs e)
		{
            // StrTime must be present and parseable by DateTime.Parse, and single quotes around it
            // are stripped first.
            string dFLastReceiveDate = Request.QueryString["StrTime"].Trim('\'');
            DateTime dFLastReceiveDate1 = System.DateTime.Parse(dFLastReceiveDate);
            if (dFLastReceiveDate1 > System.DateTime.Now)
                dFLastReceiveDate = CalcTimeLeft(dFLastReceiveDate);
		    else
                dFLastReceiveDate = CalcTimePast(dFLastReceiveDate);
                // This line runs after either branch, not only after the else.
                Literal1.Text=Highlighter.Highlight(dFLastReceiveDate);
            
		}
        public string CalcTimeLeft(string  dDate)
        {
            System.DateTime  b=System.DateTime.Parse(dDate);
            if (System.DateTime.Now < b)
            {
               

                TimeSpan t1 = b.Subtract(System.DateTime.Now);

                return String.Format("距今还有：{0}天 {1}小时 {2}分钟", t1.Days, t1.Hours, t1.Minutes);
            }

            else
                return "已结束！";
        }
        public string CalcTimePast(string dDate)
        {
            System.DateTime  b = System.DateTime.Parse(dDate);
            if (System.DateTime.Now > b)
            {
                // Subtracting Now from an earlier time gives a negative span, so each part is
                // negated: a time 1 day 2 hours ago gives Days -1 and Hours -2, shown as 1 and 2.
                TimeSpan t1 = b.Subtract(System.DateTime.Now);


                return String.Format("至今已有：{0}天 {1}小时 {2}分钟", -(t1.Days),-(t1.Hours), -(t1.Minutes));

            }
            else
                return "未开始！";
        }

		#region Web 窗体设计器生成的代码
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。

			InitializeComponent();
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
