/*
 * Summarises purchase order detail lines over a date range as a grid and a bar chart, in one of
 * three modes chosen by the caltype query string. Page_Load runs the permission check for that
 * mode, fills a 31-day default range, then calls BindDatagrid2 and drawimg. Button2 reruns both
 * with the entered dates, RadioButtonList1 redraws only the chart, and Button3 copies the shown
 * grid into session for a print page. Both query methods build nearly the same SQL and group by
 * client or by product according to DropDownList1, so grid and chart read the same two date boxes
 * and the same list.
 */
namespace RalvoLix.Order
{
	using System;
	using System.Data;
	using System.Drawing;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.Data.OleDb;
	using WebHelp;
	using ChartDirector;

	/// <summary>
	/// BuyColl 的摘要说明。
	/// </summary>
	public class BuyColl : System.Web.UI.Page
	{
		#region Web 窗体设计器生成的代码
		/// <summary>
		/// Page heading, set per mode in Page_Load.
		/// </summary>
		protected System.Web.UI.WebControls.Label L1;
		protected System.Web.UI.WebControls.Label Label1;
		/// <summary>
		/// Start of the date range; filled with today minus 31 days on the first request.
		/// </summary>
		protected System.Web.UI.WebControls.TextBox T1;
		protected System.Web.UI.WebControls.Label Label2;
		/// <summary>
		/// End of the date range; defaults to today.
		/// </summary>
		protected System.Web.UI.WebControls.TextBox T2;
		/// <summary>
		/// Grouping choice: index 0 groups by client, any other index by product id. drawimg picks
		/// axis labels from the selected value instead, so the values have to equal the indexes (0
		/// and 1) for labels to match the groups.
		/// </summary>
		protected System.Web.UI.WebControls.DropDownList DropDownList1;
		protected System.Web.UI.WebControls.Button Button2;
		/// <summary>
		/// Summary grid; the footers of columns 1, 3 and 4 carry the group count, the quantity
		/// total and the amount total.
		/// </summary>
		protected System.Web.UI.WebControls.DataGrid Datagrid2;
		protected System.Web.UI.WebControls.Label Lgrid;
		protected System.Web.UI.WebControls.Literal chartMap;
		protected System.Web.UI.WebControls.Button Button3;
		protected ChartDirector.WebChartViewer WebChartViewer1;
		/// <summary>
		/// Chart series choice; its value goes to drawimg as imgtype, where 0 charts quantity and 1
		/// charts amount.
		/// </summary>
		protected System.Web.UI.WebControls.RadioButtonList RadioButtonList1;
		#endregion

		/// <summary>
		/// The checks and the defaults run only on the first request; postbacks keep control state,
		/// and the event handlers rebind what they need.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置初始化页面的用户代码
			if (!IsPostBack)
			{
				// caltype has to be present in the query string, because ToString on a missing
				// value throws; BindDatagrid2 and drawimg read it the same way.
				string Savetype=Request.QueryString["caltype"].ToString();
				if (Savetype=="pre")
				{
					//验证权限
					if (Employee.Employee.getint("d3",Convert.ToInt32(Session["EmployeeCode"]))<1)
					{
						// A level below 1 on this mode's permission key writes an alert script,
						// and Response.End stops the page before any data is bound.
						string Jcstr ="<Script language=javascript>";
						Jcstr +=" alert('很抱歉，您没有访问这个页面的权限。');";
						Jcstr +="</script>";
						Response.Write(Jcstr); 
						Response.End(); 
					}

					L1.Text="采购订单汇总";
				}
				if (Savetype=="sto")
				{
					//验证权限
					if (Employee.Employee.getint("f10",Convert.ToInt32(Session["EmployeeCode"]))<1)
					{
						// Same blocking response, keyed on f10 for the stock-in mode.
						string Jcstr ="<Script language=javascript>";
						Jcstr +=" alert('很抱歉，您没有访问这个页面的权限。');";
						Jcstr +="</script>";
						Response.Write(Jcstr); 
						Response.End(); 
					}

					// The stock-in view hides column 4, the column whose footer holds the amount
					// total.
					Datagrid2.Columns[4].Visible=false;
					L1.Text="采购入货单汇总";
				}
				if (Savetype=="pay")
				{
					//验证权限
					if (Employee.Employee.getint("g5",Convert.ToInt32(Session["EmployeeCode"]))<1)
					{
						// Same blocking response, keyed on g5 for the payment mode.
						string Jcstr ="<Script language=javascript>";
						Jcstr +=" alert('很抱歉，您没有访问这个页面的权限。');";
						Jcstr +="</script>";
						Response.Write(Jcstr); 
						Response.End(); 
					}

					L1.Text="采购付款单汇总";
				}

				// The default range runs from 31 days ago to today, written in the server's short
				// date format, which the SQL date comparisons then parse.
				T1.Text=System.DateTime.Now.AddDays(-31).ToShortDateString();
				T2.Text=System.DateTime.Now.ToShortDateString();
				BindDatagrid2(T1.Text,T2.Text);
				// The first chart shows amounts (imgtype 1), as Button2 does.
				drawimg(1,Convert.ToInt32(DropDownList1.SelectedValue));
			}
		}


		/// <summary>
		/// Builds an aggregate over the join of order headers and detail lines (header Id equals
		/// detail FId), keeping only rows whose DeleteFlag is 'N' on both sides, then narrows by
		/// mode: pre needs IsBuyPre, sto needs IsOrderIn on the header and IsInStorehouse on the
		/// detail, and pay needs IsBuyOrder. Any other caltype keeps all undeleted lines. Max()
		/// supplies one Product, Spec and Client for each group.
		/// </summary>
		private void BindDatagrid2(string TextBox1,string TextBox2)
		{
			string MyQuery;
			string Savetype=Request.QueryString["caltype"].ToString();
			if (Savetype=="pre")
				MyQuery="select sum(Melvovex_TalbeTra_BuyOrderDetail.Melvovex_TalbeTra_Num) as Num,sum(Melvovex_TalbeTra_BuyOrderDetail.Melvovex_TalbeTra_Amount) as Amount,max(Melvovex_TalbeTra_BuyOrderDetail.Melvovex_TalbeTra_Product) as Product,max(Melvovex_TalbeTra_BuyOrderDetail.Melvovex_TalbeTra_Spec) as Spec,max(Melvovex_TalbeTra_BuyOrder.Melvovex_TalbeTra_Client) as Client from Melvovex_TalbeTra_BuyOrder,Melvovex_TalbeTra_BuyOrderDetail where Melvovex_TalbeTra_BuyOrder.Melvovex_TalbeTra_Id=Melvovex_TalbeTra_BuyOrderDetail.Melvovex_TalbeTra_FId and Melvovex_TalbeTra_BuyOrder.DeleteFlag='N' and Melvovex_TalbeTra_BuyOrderDetail.DeleteFlag='N'  and Melvovex_TalbeTra_BuyOrder.IsBuyPre='Y'";
			else if (Savetype=="sto")
				MyQuery="select sum(Melvovex_TalbeTra_BuyOrderDetail.Melvovex_TalbeTra_Num) as Num,sum(Melvovex_TalbeTra_BuyOrderDetail.Melvovex_TalbeTra_Amount) as Amount,max(Melvovex_TalbeTra_BuyOrderDetail.Melvovex_TalbeTra_Product) as Product,max(Melvovex_TalbeTra_BuyOrderDetail.Melvovex_TalbeTra_Spec) as Spec,max(Melvovex_TalbeTra_BuyOrder.Melvovex_TalbeTra_Client) as Client from Melvovex_TalbeTra_BuyOrder,Melvovex_TalbeTra_BuyOrderDetail where Melvovex_TalbeTra_BuyOrder.Melvovex_TalbeTra_Id=Melvovex_TalbeTra_BuyOrderDetail.Melvovex_TalbeTra_FId and Melvovex_TalbeTra_BuyOrder.DeleteFlag='N' and Melvovex_TalbeTra_BuyOrderDetail.DeleteFlag='N'  and Melvovex_TalbeTra_BuyOrder.IsOrderIn='Y' and Melvovex_TalbeTra_BuyOrderDetail.IsInStorehouse='Y'";
			else if (Savetype=="pay")
				MyQuery="select sum(Melvovex_TalbeTra_BuyOrderDetail.Melvovex_TalbeTra_Num) as Num,sum(Melvovex_TalbeTra_BuyOrderDetail.Melvovex_TalbeTra_Amount) as Amount,max(Melvovex_TalbeTra_BuyOrderDetail.Melvovex_TalbeTra_Product) as Product,max(Melvovex_TalbeTra_BuyOrderDetail.Melvovex_TalbeTra_Spec) as Spec,max(Melvovex_TalbeTra_BuyOrder.Melvovex_TalbeTra_Client) as Client from Melvovex_TalbeTra_BuyOrder,Melvovex_TalbeTra_BuyOrderDetail where Melvovex_TalbeTra_BuyOrder.Melvovex_TalbeTra_Id=Melvovex_TalbeTra_BuyOrderDetail.Melvovex_TalbeTra_FId and Melvovex_TalbeTra_BuyOrder.DeleteFlag='N' and Melvovex_TalbeTra_BuyOrderDetail.DeleteFlag='N'  and Melvovex_TalbeTra_BuyOrder.IsBuyOrder='Y' ";
			else
				MyQuery="select sum(Melvovex_TalbeTra_BuyOrderDetail.Melvovex_TalbeTra_Num) as Num,sum(Melvovex_TalbeTra_BuyOrderDetail.Melvovex_TalbeTra_Amount) as Amount,max(Melvovex_TalbeTra_BuyOrderDetail.Melvovex_TalbeTra_Product) as Product,max(Melvovex_TalbeTra_BuyOrderDetail.Melvovex_TalbeTra_Spec) as Spec,max(Melvovex_TalbeTra_BuyOrder.Melvovex_TalbeTra_Client) as Client from Melvovex_TalbeTra_BuyOrder,Melvovex_TalbeTra_BuyOrderDetail where Melvovex_TalbeTra_BuyOrder.Melvovex_TalbeTra_Id=Melvovex_TalbeTra_BuyOrderDetail.Melvovex_TalbeTra_FId and Melvovex_TalbeTra_BuyOrder.DeleteFlag='N' and Melvovex_TalbeTra_BuyOrderDetail.DeleteFlag='N' ";

			// Empty or null bounds are skipped, so either end can be left open. DATEDIFF(day,
			// Time, start) <= 0 keeps orders on or after the start day: an order two days after it
			// gives -2. Single quotes are doubled before the text is spliced in.
			if (TextBox1!=string.Empty && TextBox1!=null)
				MyQuery=MyQuery +" AND DATEDIFF(day,Melvovex_TalbeTra_BuyOrder.Melvovex_TalbeTra_Time,'"+ TextBox1.Replace("'","''") +"') <=0 ";
			// The end bound keeps orders on or before that day: an order one day earlier gives
			// DATEDIFF 1, which passes >= 0.
			if (TextBox2!=string.Empty && TextBox2!=null)
				MyQuery=MyQuery +" AND DATEDIFF(day,Melvovex_TalbeTra_BuyOrder.Melvovex_TalbeTra_Time,'"+ TextBox2.Replace("'","''") +"') >=0 ";
			// Grouping and column visibility change together. Grouping by client shows column 0
			// and hides 1 and 2; grouping by product id hides 0 and shows 1 and 2.
			if (DropDownList1.SelectedIndex==0)
			{
				MyQuery+=" Group by Melvovex_TalbeTra_BuyOrder.Melvovex_TalbeTra_Client ";
				Datagrid2.Columns[0].Visible=true;
				Datagrid2.Columns[1].Visible=false;
				Datagrid2.Columns[2].Visible=false;
			}
			else
			{
				MyQuery+=" Group by Melvovex_TalbeTra_BuyOrderDetail.Melvovex_TalbeTra_Productid ";
				Datagrid2.Columns[0].Visible=false;
				Datagrid2.Columns[1].Visible=true;
				Datagrid2.Columns[2].Visible=true;
			}
			System.Data.DataSet MyDataset=new System.Data.DataSet();
			ADOHelper MyData=new ADOHelper();
			// ExecuteGet returns the rows already loaded into a DataSet, so nothing below holds a
			// live reader.
			MyDataset=MyData.ExecuteGet(MyQuery);

			decimal sumNum=0;
			decimal sumAmount=0;
			// Totals are summed in code over every returned group, then shown as footers.
			for (int i=0;i<MyDataset.Tables[0].Rows.Count;i++)
			{
				sumNum+=Convert.ToDecimal(MyDataset.Tables[0].Rows[i]["Num"]);
				sumAmount+=Convert.ToDecimal(MyDataset.Tables[0].Rows[i]["Amount"]);
			}

			// Footer of column 1 reports how many groups came back.
			Datagrid2.Columns[1].FooterText="共"+MyDataset.Tables[0].Rows.Count.ToString()+"条记录";
			Datagrid2.Columns[3].FooterText=sumNum.ToString();
			Datagrid2.Columns[4].FooterText=sumAmount.ToString();
			// The helper is released before binding; the grid binds to the in-memory DataSet.
			MyData.DisposeD();
			Datagrid2.DataSource=MyDataset.Tables[0].DefaultView;
			Datagrid2.DataBind();
		}


		#region OnInit 和四个 DataGrid 控件的描述
		/// <summary>
		/// InitializeComponent attaches every handler, Page_Load included, so without it the page
		/// would load and post back with no handlers running.
		/// </summary>
		protected override void OnInit(EventArgs e)
		{
			//
			// CODEGEN: 此调用是 ASP.NET  Web 窗体设计器所必需的。
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		///		设计器支持所需的方法 - 不要使用代码编辑器修改
		///		此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.Button2.Click += new System.EventHandler(this.Button2_Click);
			this.Button3.Click += new System.EventHandler(this.Button3_Click);
			this.RadioButtonList1.SelectedIndexChanged += new System.EventHandler(this.RadioButtonList1_SelectedIndexChanged);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		/// <summary>
		/// Rebinds grid and chart from the current date boxes and grouping; the chart returns to
		/// amounts even if RadioButtonList1 still shows quantity.
		/// </summary>
		private void Button2_Click(object sender, System.EventArgs e)
		{
			BindDatagrid2(T1.Text,T2.Text);
			drawimg(1,Convert.ToInt32(DropDownList1.SelectedValue)); 
		}

		/// <summary>
		/// imgtype picks the charted data column (0 quantity, 1 amount) and the matching title;
		/// what picks the x-axis labels, client names for 0 and product names otherwise. The query
		/// repeats BindDatagrid2's, but it does not test the detail DeleteFlag, and pay mode also
		/// needs IsPay='Y', so the bars can differ from the grid footers.
		/// </summary>
		private void drawimg(int imgtype,int what)
		{
			string MyQuery;
			string Savetype=Request.QueryString["caltype"].ToString();
			if (Savetype=="pre")
				MyQuery="select sum(Melvovex_TalbeTra_BuyOrderDetail.Melvovex_TalbeTra_Num) as Num,sum(Melvovex_TalbeTra_BuyOrderDetail.Melvovex_TalbeTra_Amount) as Amount,max(Melvovex_TalbeTra_BuyOrderDetail.Melvovex_TalbeTra_Product) as Product,max(Melvovex_TalbeTra_BuyOrderDetail.Melvovex_TalbeTra_Spec) as Spec,max(Melvovex_TalbeTra_BuyOrder.Melvovex_TalbeTra_Client) as Client from Melvovex_TalbeTra_BuyOrder,Melvovex_TalbeTra_BuyOrderDetail where Melvovex_TalbeTra_BuyOrder.Melvovex_TalbeTra_Id=Melvovex_TalbeTra_BuyOrderDetail.Melvovex_TalbeTra_FId and Melvovex_TalbeTra_BuyOrder.DeleteFlag='N' and Melvovex_TalbeTra_BuyOrder.IsBuyPre='Y'";
			else if (Savetype=="sto")
				MyQuery="select sum(Melvovex_TalbeTra_BuyOrderDetail.Melvovex_TalbeTra_Num) as Num,sum(Melvovex_TalbeTra_BuyOrderDetail.Melvovex_TalbeTra_Amount) as Amount,max(Melvovex_TalbeTra_BuyOrderDetail.Melvovex_TalbeTra_Product) as Product,max(Melvovex_TalbeTra_BuyOrderDetail.Melvovex_TalbeTra_Spec) as Spec,max(Melvovex_TalbeTra_BuyOrder.Melvovex_TalbeTra_Client) as Client from Melvovex_TalbeTra_BuyOrder,Melvovex_TalbeTra_BuyOrderDetail where Melvovex_TalbeTra_BuyOrder.Melvovex_TalbeTra_Id=Melvovex_TalbeTra_BuyOrderDetail.Melvovex_TalbeTra_FId and Melvovex_TalbeTra_BuyOrder.DeleteFlag='N' and Melvovex_TalbeTra_BuyOrder.IsOrderIn='Y' and Melvovex_TalbeTra_BuyOrderDetail.IsInStorehouse='Y'";
			else if (Savetype=="pay")
				MyQuery="select sum(Melvovex_TalbeTra_BuyOrderDetail.Melvovex_TalbeTra_Num) as Num,sum(Melvovex_TalbeTra_BuyOrderDetail.Melvovex_TalbeTra_Amount) as Amount,max(Melvovex_TalbeTra_BuyOrderDetail.Melvovex_TalbeTra_Product) as Product,max(Melvovex_TalbeTra_BuyOrderDetail.Melvovex_TalbeTra_Spec) as Spec,max(Melvovex_TalbeTra_BuyOrder.Melvovex_TalbeTra_Client) as Client from Melvovex_TalbeTra_BuyOrder,Melvovex_TalbeTra_BuyOrderDetail where Melvovex_TalbeTra_BuyOrder.Melvovex_TalbeTra_Id=Melvovex_TalbeTra_BuyOrderDetail.Melvovex_TalbeTra_FId and Melvovex_TalbeTra_BuyOrder.DeleteFlag='N' and Melvovex_TalbeTra_BuyOrder.IsBuyOrder='Y' and Melvovex_TalbeTra_BuyOrderDetail.IsPay='Y'";
			else
				MyQuery="select sum(Melvovex_TalbeTra_BuyOrderDetail.Melvovex_TalbeTra_Num) as Num,sum(Melvovex_TalbeTra_BuyOrderDetail.Melvovex_TalbeTra_Amount) as Amount,max(Melvovex_TalbeTra_BuyOrderDetail.Melvovex_TalbeTra_Product) as Product,max(Melvovex_TalbeTra_BuyOrderDetail.Melvovex_TalbeTra_Spec) as Spec,max(Melvovex_TalbeTra_BuyOrder.Melvovex_TalbeTra_Client) as Client from Melvovex_TalbeTra_BuyOrder,Melvovex_TalbeTra_BuyOrderDetail where Melvovex_TalbeTra_BuyOrder.Melvovex_TalbeTra_Id=Melvovex_TalbeTra_BuyOrderDetail.Melvovex_TalbeTra_FId and Melvovex_TalbeTra_BuyOrder.DeleteFlag='N'";
			// Both date bounds are always appended here, unlike the grid query, which skips empty
			// ones.
			MyQuery=MyQuery +" AND DATEDIFF(day,Melvovex_TalbeTra_BuyOrder.Melvovex_TalbeTra_Time,'"+ T1.Text.Replace("'","''") +"') <=0 ";
			MyQuery=MyQuery +" AND DATEDIFF(day,Melvovex_TalbeTra_BuyOrder.Melvovex_TalbeTra_Time,'"+ T2.Text.Replace("'","''") +"') >=0 ";
			// Same grouping test as BindDatagrid2, so each bar stands for one grid row.
			if (DropDownList1.SelectedIndex==0)
				MyQuery+=" Group by Melvovex_TalbeTra_BuyOrder.Melvovex_TalbeTra_Client ";
			else
				MyQuery+=" Group by Melvovex_TalbeTra_BuyOrderDetail.Melvovex_TalbeTra_Productid ";
			
			ADOHelper MyData=new ADOHelper();
			OleDbDataReader MyDataset=MyData.ExecuteRead(MyQuery);
			// DBTable turns the reader into columns in SELECT order: 0 Num, 1 Amount, 2 Product, 3
			// Spec, 4 Client. getCol and getColAsString below index into that order.
			DBTable table1 = new DBTable(MyDataset); 

			// The XY chart  
			XYChart c = new XYChart(620, 390);
			// A 620 by 390 pixel chart; the plot area set next leaves 70 pixels on the left for
			// y-axis labels and 50 at the top for the title and legend.
			c.setBackground(c.gradientColor(Chart.silverGradient), -1, 2);
			// Set the plotarea at (70, 50) and of 520 x 280 pixels in size.
			c.setPlotArea(70, 50, 520, 280, 0xffffff, 0xffffff, 0xc0c0c0, 0xc0c0c0);


			// Add a title to the chart
			if (imgtype==0)
				c.addTitle(T1.Text+"至"+T2.Text+"采购产品数一览","SIMHEI.TTF"
					).setBackground(c.gradientColor(ChartDirector.Chart.redMetalGradient), -1, 1);
			else if (imgtype==1)
				c.addTitle(T1.Text+"至"+T2.Text+"采购总金额一览","SIMHEI.TTF"
					).setBackground(c.gradientColor(ChartDirector.Chart.goldGradient), -1, 1);

			// Use the current directory as images stored directory
			c.setSearchPath(Server.MapPath("."));

			// Add a title with the logo to the chart at the bottom right corner
			c.addTitle2(Chart.BottomRight, "vendor.example StarSuit汇总" +
				"<*img=logo.png*>" 
				, "SIMHEI.TTF", 
				10).setBackground(c.gradientColor(Chart.silverGradient), -1, 1);

			// Legend sits at (70, 30), just above the plot area, with no background fill.
			c.addLegend(70,30,false,"",8).setBackground(Chart.Transparent);

			// Add a bar chart layer using the given data
			BarLayer layer_data1=c.addBarLayer3(table1.getCol(imgtype));
			// Bars are drawn without visible borders.
			layer_data1.setBorderColor(Chart.Transparent,1);

			BarLayer newlayer=c.addBarLayer2(Chart.Side,8);
			// Labels come from Client (column 4) when what is 0, else from Product (column 2).
			if (what==0)
				c.xAxis().setLabels(table1.getColAsString(4)).setFontStyle("SIMHEI.TTF");
			else
				c.xAxis().setLabels(table1.getColAsString(2)).setFontStyle("SIMHEI.TTF");
			c.xAxis().setWidth(2);
			c.yAxis().setWidth(2);
			// Set the chart image to the WebChartViewer
			WebChartViewer1.Image = c.makeWebImage(Chart.PNG);
			// The image map gives each bar a tooltip with its x label and its value at zero
			// decimal places.
			WebChartViewer1.ImageMap = c.getHTMLImageMap("","","title='{xLabel}:  {value|0}'");
			// Released only after the image and map are built, since the chart is drawn from
			// table1, which was filled from this reader.
			MyData.DisposeD();
			MyDataset.Close();
		}

		/// <summary>
		/// Redraws only the chart with the chosen series; the grid keeps what it last bound.
		/// </summary>
		private void RadioButtonList1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			drawimg(Convert.ToInt32(RadioButtonList1.SelectedValue),Convert.ToInt32(DropDownList1.SelectedValue)); 
		}

		/// <summary>
		/// Copies the first five grid columns of every shown row into a table of strings, using
		/// header text as column names and cell text as values, even for hidden columns. It stores
		/// the table in Session["PrintInfo"] and then redirects to the print page.
		/// </summary>
		private void Button3_Click(object sender, System.EventArgs e)
		{
			System.Data.DataTable MyTable=new System.Data.DataTable();
			System.Data.DataRow MyRow;
			for (int j=0;j<5;j++)
				MyTable.Columns.Add(new System.Data.DataColumn(Datagrid2.Columns[j].HeaderText,typeof(string)));
			for (int i=0;i<Datagrid2.Items.Count;i++)
			{
				MyRow=MyTable.NewRow();
				for (int j=0;j<5;j++)
					MyRow[j]=Datagrid2.Items[i].Cells[j].Text;
				MyTable.Rows.Add(MyRow);
			}
			Session["PrintInfo"]=MyTable;
			Response.Redirect("../include/PrintInfoWord.aspx");
		}
	}
}
