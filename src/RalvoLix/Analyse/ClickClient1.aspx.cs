namespace RalvoLix.Analyse
{
	/// <summary>
	/// 查看某年某月的客户类型分布。
	/// </summary>
	public class ClickClient1 : System.Web.UI.Page
{
		protected ChartDirector.WebChartViewer chartImg;

		/// <summary>
		/// The year, x and value parameters come from ClickClient's image map. Each int.Parse or
		/// double.Parse throws if its parameter is missing.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
			int year,month;
			double leaf;
			year=int.Parse(Request["year"]);
			month=int.Parse(Request["x"]);
			leaf=double.Parse(Request["value"]);
			// x is zero-based, so b is the calendar month: x=0 gives b=1 (January) and x=11 gives
			// b=12.
			int b=int.Parse(Request["x"])+1;
			string sql;
			// Counts clients per Melvovex_TalbeTra_ClinetType within that year and month. Column 0
			// gives the bar heights and column 1 the type names used as labels.
			sql ="SELECT COUNT(Melvovex_TalbeTra_Id) AS sumtype,max(Melvovex_TalbeTra_ClinetType) as thename";
			sql = sql+"		FROM Melvovex_TalbeTra_Client";
			sql = sql+"		WHERE (Deleteflag = 'N')";
			sql = sql+"		and datepart(year,Melvovex_TalbeTra_Time)=" + int.Parse(Request["year"])+"";
			sql = sql+"		and datepart(month,Melvovex_TalbeTra_Time)=" +b+"";
			sql = sql+"		GROUP BY Melvovex_TalbeTra_ClinetType";

			WebHelp.ADOHelper Myconn=new WebHelp.ADOHelper();
			System.Data.OleDb.OleDbDataReader dr = Myconn.ExecuteRead(sql);

			// Load data from database table
			ChartDirector.DBTable table = new ChartDirector.DBTable(dr);
    
			// Create a XYChart object of size 620 x 390 pixels
			ChartDirector.XYChart c = new ChartDirector.XYChart(620, 390);

			// Use a silver gradient background with a 2 pixel 3D border
			c.setBackground(c.gradientColor(ChartDirector.Chart.silverGradient), -1, 2);
    
			// Set the plotarea at (70, 50) and of size 520 x 280 pixels, with white background. Turn on
			// both horizontal and vertical grid lines with light grey color (0xc0c0c0)
			c.setPlotArea(70, 50, 520, 280, 0xffffff, 0xffffff, 0xc0c0c0, 0xc0c0c0);
    
			// Add a title box using red metal gradient background, with 1 pixel 3D border.
			c.addTitle(""+year +"年"+ ""+ b+"月", "simkai.TTF").setBackground(
				c.gradientColor(ChartDirector.Chart.redMetalGradient), -1, 1);

			// Set the search path for fonts to the same directory as this script
			c.setSearchPath(this.Server.MapPath("."));
			c.addTitle2(ChartDirector.Chart.BottomRight, "analysis.example实体分析",
				"simkai.TTF", 10).setBackground(c.gradientColor(ChartDirector.Chart.silverGradient), -1, 1);

			// Add a legend at the top of the chart
			c.addLegend(70, 30, false, "", 8).setBackground(ChartDirector.Chart.Transparent);

			// Add a bar chart layer using the counts from the first column
			c.addBarLayer3(table.getCol(0)).setBorderColor(ChartDirector.Chart.Transparent, 1);
    
			// Add a side-by-side bar layer
			ChartDirector.Layer layer = c.addBarLayer2(ChartDirector.Chart.Side, 8);
    
			// Set the labels on the x axis. 
			c.xAxis().setLabels(table.getColAsString(1)).setFontStyle("SIMFANG.TTF");

			// Set the axes width to 2 pixels
			c.xAxis().setWidth(2);
			c.yAxis().setWidth(2);
			chartImg.Image = c.makeWebImage(ChartDirector.Chart.PNG);
			// Bars link to StatusClient.aspx, whose Page_Load reads nothing from the query string.
			chartImg.ImageMap =c.getHTMLImageMap("StatusClient.aspx","",
				"title='{value|0}个企业'");

			Myconn.DisposeD();
			dr.Close();
			

		}

		#region Web Form Designer generated code
		override protected void OnInit(System.EventArgs e)
		{
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
	}
}
