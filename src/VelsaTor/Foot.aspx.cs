/*
 * Builds a footer whose section links depend on the user's roles. Page_Load runs on every request
 * and first disables links 2 to 8. It then enables each link whose role text Stringhelp.IsIn finds
 * in the session's RightCode. HyperLink1 is never changed.
 */
namespace VelsaTor
{
	using System;
	using System.Web.UI.WebControls;
	using WebHelp;

	public class foot : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.HyperLink HyperLink1;
		protected System.Web.UI.WebControls.HyperLink Hyperlink2;
		protected System.Web.UI.WebControls.HyperLink Hyperlink3;
		protected System.Web.UI.WebControls.HyperLink Hyperlink4;
		protected System.Web.UI.WebControls.HyperLink Hyperlink5;
		protected System.Web.UI.WebControls.HyperLink Hyperlink6;
		protected System.Web.UI.WebControls.HyperLink Hyperlink7;
		protected System.Web.UI.WebControls.HyperLink Hyperlink8;
	
		private void Page_Load(object sender, System.EventArgs e)
		{
            // Disabling first means any role missing from RightCode leaves its link off.
            Hyperlink2.Enabled=false;
			Hyperlink3.Enabled=false;
			Hyperlink4.Enabled=false;
			Hyperlink5.Enabled=false;
			Hyperlink6.Enabled=false;
			Hyperlink7.Enabled=false;
			Hyperlink8.Enabled=false;
		    if(Stringhelp.IsIn(Session["RightCode"].ToString(),"客户"))
			 Hyperlink2.Enabled=true;
			if(Stringhelp.IsIn(Session["RightCode"].ToString(),"人事"))
				Hyperlink4.Enabled=true;
			if(Stringhelp.IsIn(Session["RightCode"].ToString(),"办公"))
				Hyperlink3.Enabled=true;
			if(Stringhelp.IsIn(Session["RightCode"].ToString(),"采购"))
				Hyperlink5.Enabled=true;
			if(Stringhelp.IsIn(Session["RightCode"].ToString(),"销售"))
				Hyperlink6.Enabled=true;
			if(Stringhelp.IsIn(Session["RightCode"].ToString(),"仓管"))
				Hyperlink7.Enabled=true;
			if(Stringhelp.IsIn(Session["RightCode"].ToString(),"财务"))
				Hyperlink8.Enabled=true;
		}
		/// <summary>
		/// firstDay is the first day of the year. The week is DayOfYear minus that day's weekday
		/// number, integer-divided by 7, plus 1. With DayOfYear 10 and a year starting on Wednesday
		/// (3), the result is (10-3)/7+1 = 2.
		/// </summary>
		private int CalcWeekOfYear(System.DateTime today)
		{
			int week=0;
			System.DateTime firstDay=today.AddDays(-1*today.DayOfYear+1);
			week=(today.DayOfYear-Convert.ToInt32(firstDay.DayOfWeek))/7+1;
			return week;
		}

		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
			//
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
