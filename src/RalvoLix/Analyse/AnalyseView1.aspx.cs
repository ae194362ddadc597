namespace RalvoLix.Analyse
{
	/// <summary>
	/// 客户成交曲线分析.
	/// </summary>
	public class AnalyseView1 : System.Web.UI.Page
{
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.Label Label3;
		protected ChartDirector.WebChartViewer chartImg;
		protected System.Web.UI.WebControls.HyperLink HyperLink1;

		/// <summary>
		/// This is the same access gate as AnalyseView: an "a14" value below 3 ends the response
		/// before drawing. The chart is redrawn on every request, postbacks included.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
			if(Employee.Employee.getint("a14",System.Convert.ToInt32(Session["EmployeeCode"]))<3)
							{
									string log = "<Script language=javascript>";
						log = log + " alert('很抱歉，您没有访问这个页面的权限。');";
						log = log + "</script>";
						this.Response.Write(log);
						this.Response.End();
			}
			// 在此处放置用户代码以初始化页面
			darwimg1();
		}

		#region Web 窗体设计器生成的代码
		override protected void OnInit(System.EventArgs e)
		{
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
			Button1.Click += new System.EventHandler(this.Button1_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void Button1_Click(object sender, System.EventArgs e)
		{
			Response.Redirect("AnalyseView.aspx");
			
		}

		/// <summary>
		/// Draws one bar per year of Melvovex_TalbeTra_Time with the count of rows whose Deleteflag
		/// is 'N'. MAX of the grouped year is the bar's year label.
		/// </summary>
		private void darwimg1()
		{
			string sql;
			sql ="SELECT COUNT(Melvovex_TalbeTra_Id) AS sumtype, MAX(datepart(year,Melvovex_TalbeTra_Time)) ";
			sql = sql+"AS name";
			sql = sql+"		FROM Melvovex_TalbeTra_Client";
			sql = sql+"		WHERE (Deleteflag = 'N')";
			sql = sql+"		GROUP BY datepart(year,Melvovex_TalbeTra_Time)";
			Trace.Write("sql",sql);
		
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
			c.addTitle("每年记录客户数分析(可点击年份察看) ", "SIMFANG.TTF").setBackground(
				c.gradientColor(ChartDirector.Chart.redMetalGradient), -1, 1);

			// Set the search path for fonts to the same directory as this script
			c.setSearchPath(this.Server.MapPath("."));
			c.addTitle2(ChartDirector.Chart.BottomRight, "analysis.example实体分析<*img=logo.png*>",
				"SIMHEI.TTF", 10).setBackground(c.gradientColor(ChartDirector.Chart.silverGradient), -1, 1);

			// Add a legend at the top of the chart
			c.addLegend(70, 30, false, "", 8).setBackground(ChartDirector.Chart.Transparent);

			// Add a bar chart layer using the counts from the first column
			c.addBarLayer3(table.getCol(0)).setBorderColor(ChartDirector.Chart.Transparent, 1);
    
			// Add a side-by-side bar layer
			ChartDirector.Layer layer = c.addBarLayer2(ChartDirector.Chart.Side, 8);
    
			// Set the labels on the x axis. 
			c.xAxis().setLabels(table.getColAsString(1)).setFontStyle("STXIHEI.TTF");

			// Set the axes width to 2 pixels
			c.xAxis().setWidth(2);
			c.yAxis().setWidth(2);

			chartImg.Image = c.makeWebImage(ChartDirector.Chart.PNG);
			// Each bar links to ClickClient.aspx. The image map adds the bar's xLabel (the year)
			// and value to the query string, and ClickClient reads both.
			chartImg.ImageMap =c.getHTMLImageMap("ClickClient.aspx","",
				"title='{xLabel}:  {value|0}家'");

			Myconn.DisposeD();
			dr.Close();
		}
	}
}
