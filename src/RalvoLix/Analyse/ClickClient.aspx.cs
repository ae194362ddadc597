namespace RalvoLix.Analyse
{
	/// <summary>
	/// 单击切片查看当年客户成交详细.
	/// </summary>
	public class ClickClient : System.Web.UI.Page
{
		protected ChartDirector.WebChartViewer chartImg;

		/// <summary>
		/// xLabel and value come from AnalyseView1's image map. A missing or non-numeric value
		/// makes Parse throw.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
			string b=Request["xLabel"];
			double c=double.Parse(Request["value"]);
		
			// 读取某年数据
			double[] month=new double[12];
	
			string sql;
			// Returns one row per month that has records. Months with no records return no row.
			sql ="SELECT COUNT(Melvovex_TalbeTra_Id) AS sumtype,max(datepart(month,Melvovex_TalbeTra_Time)) as themonth";
			sql = sql+"		FROM Melvovex_TalbeTra_Client";
			sql = sql+"		WHERE (Deleteflag = 'N')";
			sql = sql+"		and datepart(year,Melvovex_TalbeTra_Time)=" + int.Parse(Request["xLabel"])+"";
			sql = sql+"		GROUP BY datepart(month,Melvovex_TalbeTra_Time)";

			WebHelp.ADOHelper Myconn=new WebHelp.ADOHelper();
			System.Data.OleDb.OleDbDataReader dr = Myconn.ExecuteRead(sql);
			int i,j,leaf;
			for (i=0;i<11;i++)
				month[i]=0;
			while(dr.Read())
			{
				// themonth runs 1 to 12, so leaf-1 indexes month[0..11]. Months without a row keep
				// the array's default 0.
				leaf=int.Parse(dr["themonth"].ToString());
				j=int.Parse(dr["sumtype"].ToString());
				month[leaf-1]=j;
			}	
			// Create a XYChart object of size 620 x 390 pixels
			ChartDirector.XYChart c2 = new ChartDirector.XYChart(620, 390);

			// Use a silver gradient background with a 2 pixel 3D border
			c2.setBackground(c2.gradientColor(ChartDirector.Chart.silverGradient), -1, 2);
    
			// Set the plotarea at (70, 50) and of size 520 x 280 pixels, with white background. Turn on
			// both horizontal and vertical grid lines with light grey color (0xc0c0c0)
			c2.setPlotArea(70, 50, 520, 280, 0xffffff, 0xffffff, 0xc0c0c0, 0xc0c0c0);
    
			// Add a title box using red metal gradient background, with 1 pixel 3D border.
			c2.addTitle("您选择的年份是 "+b, "simkai.ttf").setBackground(
				c2.gradientColor(ChartDirector.Chart.redMetalGradient), -1, 1);


			// Add a line layer to the chart
			ChartDirector.DataSet dataSet = c2.addLineLayer().addDataSet(month, 0x993399);
    
			// Set the data set line width to 3 pixels
			dataSet.setLineWidth(3);

			// Set the data set symbol to a 11 pixel triangle
			dataSet.setDataSymbol(ChartDirector.Chart.TriangleSymbol, 11);

			// Set the labels on the x-axis.
			string[] labels = {"1月","2月","3月","4月","5月","6月","7月","8月","9月","10月","11月","12月"};

			c2.xAxis().setLabels(labels).setFontStyle("simhei.ttf");

			// Set the axis titles
			c2.xAxis().setTitle("年份: "+b).setFontStyle("simhei.ttf");
			c2.yAxis().setTitle("客户数").setFontStyle("simhei.ttf");
			c2.yAxis().setAutoScale(0.1);
			// Output the chart

			chartImg.Image = c2.makeWebImage(ChartDirector.Chart.PNG);
			// The link carries year=b, and the image map adds x, the zero-based point index. For
			// example, clicking "3月" sends x=2, which ClickClient1 turns into month 3.
			chartImg.ImageMap =c2.getHTMLImageMap("ClickClient1.aspx?year="+b,"",
				"title='{xLabel}: {value|0}家'");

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
