/*
 * Shows purchase documents for one date range as a detail grid with footer totals and as a per-day
 * bar chart. The caltype query value picks which documents count: "pre", "sto" or "pay" each need
 * their own permission and add their own flag filters, and any other value uses only the delete
 * flags. Page_Load checks the permission, fills in a default range and calls BindDatagrid2 and
 * then drawimg. The search button runs both again, and the radio list redraws only the chart. Both
 * queries read the date range from T1 and T2, so the grid and the chart always cover the same
 * days.
 */
namespace RalvoLix.Order
{
	using System;
	using System.Data;
	using System.Drawing;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using WebHelp;

	/// <summary>
	///		采购单据统计
	/// </summary>
	public class BuyCal : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.TextBox T1;
		protected System.Web.UI.WebControls.TextBox T2;
		protected System.Web.UI.WebControls.Label L1;
		protected System.Web.UI.WebControls.DataGrid Datagrid2;
		protected System.Web.UI.WebControls.Button Button3;
		protected System.Web.UI.WebControls.Button Button4;
		protected System.Web.UI.WebControls.Button Button5;
		protected System.Web.UI.WebControls.Label Lgrid;
		protected System.Web.UI.WebControls.RadioButtonList RadioButtonList1;
		protected System.Web.UI.WebControls.Button Button2;
		/// <summary>
		/// ChartDirector viewer that drawimg fills with the PNG bar chart and its HTML image map.
		/// </summary>
		protected ChartDirector.WebChartViewer chartImg;
		protected System.Web.UI.WebControls.Literal chartMap;
		/// <summary>
		/// Read again from the query string on every request, including postbacks, because
		/// BindDatagrid2 and drawimg both choose their SQL by it and event handlers run only after
		/// Load.
		/// </summary>
		protected string caltype;

		private void Page_Load(object sender, System.EventArgs e)
		{
			caltype = Request.QueryString["caltype"].ToString();
			if (!Page.IsPostBack)
			{
				// The three caltype branches differ only in the permission key, the heading and,
				// for "sto", the hidden columns.
				if (caltype=="pre") 
				{
					// A value below 1 means no access: the script alert is written and
					// Response.End stops the page before any query runs.
					if(Employee.Employee.getint("d3",Convert.ToInt32(Session["EmployeeCode"]))<1)
					{
						String NoLimit;
						NoLimit = "<Script language=javascript>";
						NoLimit=NoLimit+" alert('很抱歉，您没有访问这个页面的权限。');";
						NoLimit=NoLimit+"</script>";
						Response.Write(NoLimit);
						Response.End();
					}
					L1.Text="采购订单统计";
				}
				if (caltype=="sto")
				{
					if(Employee.Employee.getint("f9",Convert.ToInt32(Session["EmployeeCode"]))<1)
					{
						String NoLimit;
						NoLimit = "<Script language=javascript>";
						NoLimit=NoLimit+" alert('很抱歉，您没有访问这个页面的权限。');";
						NoLimit=NoLimit+"</script>";
						Response.Write(NoLimit);
						Response.End();
					}
					// Hides columns 7 to 9 for "sto", which also hides the amount and paid-amount
					// footers that BindDatagrid2 writes there.
					Datagrid2.Columns[7].Visible=false;
					Datagrid2.Columns[8].Visible=false;
					Datagrid2.Columns[9].Visible=false;
					L1.Text="采购入货单统计";
				}
				if (caltype=="pay")
				{
					if(Employee.Employee.getint("g4",Convert.ToInt32(Session["EmployeeCode"]))<1)
					{
						String NoLimit;
						NoLimit = "<Script language=javascript>";
						NoLimit=NoLimit+" alert('很抱歉，您没有访问这个页面的权限。');";
						NoLimit=NoLimit+"</script>";
						Response.Write(NoLimit);
						Response.End();
					}
					L1.Text="采购付款单统计";
				}

				
				// The default range runs from 31 days before today up to today, in the short date
				// format that the SQL DATEDIFF clauses then parse.
				T1.Text=System.DateTime.Now.AddDays(-31).ToShortDateString();
				T2.Text=System.DateTime.Now.ToShortDateString();
				BindDatagrid2(T1.Text,T2.Text);
				// Starts with chart type 2, the total amount chart.
				drawimg(2);
			}
		}

		/// <summary>
		/// Runs a header/detail join filtered by caltype and the two date bounds, newest Id first.
		/// It sums the quantity, amount and paid amount over every returned row into the footers,
		/// then binds the whole result with no paging.
		/// </summary>
		private void BindDatagrid2(string TextBox1,string TextBox2)
		{
			string sqlstr="";
			if (caltype=="pre") sqlstr= "select * from Melvovex_TalbeTra_BuyOrder,Melvovex_TalbeTra_BuyOrderDetail where Melvovex_TalbeTra_BuyOrder.Melvovex_TalbeTra_Id=Melvovex_TalbeTra_BuyOrderDetail.Melvovex_TalbeTra_FId and Melvovex_TalbeTra_BuyOrder.DeleteFlag='N' and Melvovex_TalbeTra_BuyOrderDetail.DeleteFlag='N'  and Melvovex_TalbeTra_BuyOrder.IsBuyPre='Y'";
			else if (caltype=="sto")  sqlstr= "select * from Melvovex_TalbeTra_BuyOrder,Melvovex_TalbeTra_BuyOrderDetail where Melvovex_TalbeTra_BuyOrder.Melvovex_TalbeTra_Id=Melvovex_TalbeTra_BuyOrderDetail.Melvovex_TalbeTra_FId and Melvovex_TalbeTra_BuyOrder.DeleteFlag='N' and Melvovex_TalbeTra_BuyOrderDetail.DeleteFlag='N'  and Melvovex_TalbeTra_BuyOrder.IsOrderIn='Y' and Melvovex_TalbeTra_BuyOrderDetail.IsInStorehouse='Y'";
			else if (caltype=="pay")  sqlstr= "select * from Melvovex_TalbeTra_BuyOrder,Melvovex_TalbeTra_BuyOrderDetail where Melvovex_TalbeTra_BuyOrder.Melvovex_TalbeTra_Id=Melvovex_TalbeTra_BuyOrderDetail.Melvovex_TalbeTra_FId and Melvovex_TalbeTra_BuyOrder.DeleteFlag='N'  and Melvovex_TalbeTra_BuyOrderDetail.DeleteFlag='N' and Melvovex_TalbeTra_BuyOrder.IsBuyOrder='Y' ";
			else sqlstr= "select * from Melvovex_TalbeTra_BuyOrder,Melvovex_TalbeTra_BuyOrderDetail where Melvovex_TalbeTra_BuyOrder.Melvovex_TalbeTra_Id=Melvovex_TalbeTra_BuyOrderDetail.Melvovex_TalbeTra_FId and Melvovex_TalbeTra_BuyOrder.DeleteFlag='N'  and Melvovex_TalbeTra_BuyOrderDetail.DeleteFlag='N' ";

			// DATEDIFF(day, time, start) <= 0 keeps orders dated on or after the start day. An
			// empty or null bound adds no clause, so that side of the range stays open.
			if (TextBox1!=String.Empty && TextBox1!=null)
				sqlstr=sqlstr + " AND DATEDIFF(day,Melvovex_TalbeTra_BuyOrder.Melvovex_TalbeTra_Time,'" + TextBox1.Replace("'","''") + "') <=0 ";

			// DATEDIFF(day, time, end) >= 0 keeps orders dated on or before the end day, so an
			// order made at any hour of the end day gives 0 and is kept.
			if (TextBox2!=String.Empty && TextBox2!=null)
				sqlstr=sqlstr + " AND DATEDIFF(day,Melvovex_TalbeTra_BuyOrder.Melvovex_TalbeTra_Time,'" + TextBox2.Replace("'","''") + "') >=0 ";
			
			// The ORDER BY must be added after every WHERE clause.
			sqlstr=sqlstr + " order by Melvovex_TalbeTra_BuyOrder.Melvovex_TalbeTra_Id desc ";

			DataSet ds = new DataSet();
			ADOHelper myHelper =  new ADOHelper();
			ds=myHelper.ExecuteGet(sqlstr);

			decimal num=0;
			decimal amount=0;
			decimal paynum=0;
			// The totals add one value per joined detail row, so an order with three detail lines
			// adds three quantities and three amounts.
			for (int i=0;i<ds.Tables[0].Rows.Count;i++)
			{
				num=num+Convert.ToDecimal(ds.Tables[0].Rows[i]["Melvovex_TalbeTra_Num"]);
				amount=amount+Convert.ToDecimal(ds.Tables[0].Rows[i]["Melvovex_TalbeTra_Amount"]);
				paynum=paynum+Convert.ToDecimal(ds.Tables[0].Rows[i]["Melvovex_TalbeTra_PayAmount"]);
			}

			// The footer positions match the grid layout: column 1 shows the row count, 6 the
			// quantity, 8 the amount and 9 the paid amount.
			Datagrid2.Columns[1].FooterText="共" + ds.Tables[0].Rows.Count.ToString() + "条记录";
			Datagrid2.Columns[6].FooterText=num.ToString();
			Datagrid2.Columns[8].FooterText=amount.ToString();
			Datagrid2.Columns[9].FooterText=paynum.ToString();

			// The helper is released before binding, because the DataSet already holds all the
			// rows.
			myHelper.DisposeD();
			Datagrid2.DataSource =ds.Tables[0] .DefaultView;
			Datagrid2.DataBind();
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
		///		设计器支持所需的方法 - 不要使用代码编辑器修改
		///		此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.Button1.Click += new System.EventHandler(this.Button1_Click);
			this.Button2.Click += new System.EventHandler(this.Button2_Click);
			this.RadioButtonList1.SelectedIndexChanged += new System.EventHandler(this.RadioButtonList1_SelectedIndexChanged_1);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		/// <summary>
		/// Search button: rebuilds the grid and then always redraws the amount chart, whatever the
		/// radio list shows.
		/// </summary>
		private void Button1_Click(object sender, System.EventArgs e)
		{
			BindDatagrid2(T1.Text,T2.Text);	
			drawimg(2);
		}

		private void RadioButtonList1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		}

		//imgtype 0采购单据数 1采购产品数 2采购总金额
		private void drawimg(int imgtype)
		{
			// Builds a bar chart of one daily aggregate, chosen by imgtype. The query returns
			// countid, num, amout and thetime in that order, so imgtype is the column index of the
			// plotted value. For example, 2 plots amout and 0 plots countid, which is the number
			// of joined detail rows per day.
			chartImg.Visible=true;

			string sqlstr="";
			if (caltype=="pre")  sqlstr= "select count(*) as countid,sum(Melvovex_TalbeTra_BuyOrderDetail.Melvovex_TalbeTra_Num) as num,sum(Melvovex_TalbeTra_BuyOrderDetail.Melvovex_TalbeTra_Amount) as amout,MAX(DATENAME(year, Melvovex_TalbeTra_BuyOrder.Melvovex_TalbeTra_Time) + '-' + DATENAME(month, Melvovex_TalbeTra_BuyOrder.Melvovex_TalbeTra_Time)+ '-' + DATENAME(d, Melvovex_TalbeTra_BuyOrder.Melvovex_TalbeTra_Time)) AS thetime from Melvovex_TalbeTra_BuyOrder,Melvovex_TalbeTra_BuyOrderDetail where Melvovex_TalbeTra_BuyOrder.Melvovex_TalbeTra_Id=Melvovex_TalbeTra_BuyOrderDetail.Melvovex_TalbeTra_FId and Melvovex_TalbeTra_BuyOrder.DeleteFlag='N' and Melvovex_TalbeTra_BuyOrder.IsBuyPre='Y'";
			else if (caltype=="sto")  sqlstr= "select count(*) as countid,sum(Melvovex_TalbeTra_BuyOrderDetail.Melvovex_TalbeTra_Num) as num,sum(Melvovex_TalbeTra_BuyOrderDetail.Melvovex_TalbeTra_Amount) as amout,MAX(DATENAME(year, Melvovex_TalbeTra_BuyOrder.Melvovex_TalbeTra_Time) + '-' + DATENAME(month, Melvovex_TalbeTra_BuyOrder.Melvovex_TalbeTra_Time)+ '-' + DATENAME(d, Melvovex_TalbeTra_BuyOrder.Melvovex_TalbeTra_Time)) AS thetime from Melvovex_TalbeTra_BuyOrder,Melvovex_TalbeTra_BuyOrderDetail where Melvovex_TalbeTra_BuyOrder.Melvovex_TalbeTra_Id=Melvovex_TalbeTra_BuyOrderDetail.Melvovex_TalbeTra_FId and Melvovex_TalbeTra_BuyOrder.DeleteFlag='N'  and Melvovex_TalbeTra_BuyOrder.IsOrderIn='Y' and Melvovex_TalbeTra_BuyOrderDetail.IsInStorehouse='Y'";
			else if (caltype=="pay")  sqlstr= "select count(*) as countid,sum(Melvovex_TalbeTra_BuyOrderDetail.Melvovex_TalbeTra_Num) as num,sum(Melvovex_TalbeTra_BuyOrderDetail.Melvovex_TalbeTra_Amount) as amout,MAX(DATENAME(year, Melvovex_TalbeTra_BuyOrder.Melvovex_TalbeTra_Time) + '-' + DATENAME(month, Melvovex_TalbeTra_BuyOrder.Melvovex_TalbeTra_Time)+ '-' + DATENAME(d, Melvovex_TalbeTra_BuyOrder.Melvovex_TalbeTra_Time)) AS thetime from Melvovex_TalbeTra_BuyOrder,Melvovex_TalbeTra_BuyOrderDetail where Melvovex_TalbeTra_BuyOrder.Melvovex_TalbeTra_Id=Melvovex_TalbeTra_BuyOrderDetail.Melvovex_TalbeTra_FId and Melvovex_TalbeTra_BuyOrder.DeleteFlag='N'  and Melvovex_TalbeTra_BuyOrder.IsBuyOrder='Y' and Melvovex_TalbeTra_BuyOrderDetail.IsPay='Y'";
			else sqlstr= "select count(*) as countid,sum(Melvovex_TalbeTra_BuyOrderDetail.Melvovex_TalbeTra_Num) as num,sum(Melvovex_TalbeTra_BuyOrderDetail.Melvovex_TalbeTra_Amount) as amout,MAX(DATENAME(year, Melvovex_TalbeTra_BuyOrder.Melvovex_TalbeTra_Time) + '-' + DATENAME(month, Melvovex_TalbeTra_BuyOrder.Melvovex_TalbeTra_Time)+ '-' + DATENAME(d, Melvovex_TalbeTra_BuyOrder.Melvovex_TalbeTra_Time)) AS thetime from Melvovex_TalbeTra_BuyOrder,Melvovex_TalbeTra_BuyOrderDetail where Melvovex_TalbeTra_BuyOrder.Melvovex_TalbeTra_Id=Melvovex_TalbeTra_BuyOrderDetail.Melvovex_TalbeTra_FId and Melvovex_TalbeTra_BuyOrder.DeleteFlag='N' ";

			// Unlike the grid, both date clauses are always added and T1 and T2 are read directly.
			sqlstr=sqlstr + " AND DATEDIFF(day,Melvovex_TalbeTra_BuyOrder.Melvovex_TalbeTra_Time,'" + T1.Text.Replace("'","''") + "') <=0 ";
			sqlstr=sqlstr + " AND DATEDIFF(day,Melvovex_TalbeTra_BuyOrder.Melvovex_TalbeTra_Time,'" + T2.Text.Replace("'","''") + "') >=0 ";

			// Groups by day of the year only, and MAX over the year-month-day text gives each
			// group one label, which becomes the x-axis text.
			sqlstr = sqlstr + " group BY DATEPART (dayofyear,Melvovex_TalbeTra_BuyOrder.Melvovex_TalbeTra_Time)  ";

			ADOHelper myHelper =  new ADOHelper();
			System.Data.OleDb.OleDbDataReader oledbdr;
			oledbdr=myHelper.ExecuteRead(sqlstr);

			// The DBTable reads the whole reader into columns, and getCol and getColAsString then
			// index those columns.
			ChartDirector.DBTable data = new ChartDirector.DBTable(oledbdr);

			// The canvas is 620×390 and the plot area starts at (70,50) and measures 520×280,
			// which leaves room for the titles, legend and axis labels.
			ChartDirector.XYChart c = new ChartDirector.XYChart(620, 390);
			c.setBackground(c.gradientColor(ChartDirector.Chart.silverGradient), -1, 2);
			c.setPlotArea(70, 50, 520, 280, 0xffffff, 0xffffff, 0xc0c0c0, 0xc0c0c0);

			if (imgtype ==0) c.addTitle(T1.Text+"至"+T2.Text+"采购单据数一览", "SIMHEI.TTF").setBackground(c.gradientColor(ChartDirector.Chart.goldGradient), -1, 1);
				
			else if (imgtype ==1) c.addTitle(T1.Text+"至"+T2.Text+"采购产品数一览", "SIMHEI.TTF").setBackground(c.gradientColor(ChartDirector.Chart.greenMetalGradient), -1, 1);
				
			else if (imgtype ==2) c.addTitle(T1.Text+"至"+T2.Text+"采购总金额一览", "SIMHEI.TTF").setBackground(c.gradientColor(ChartDirector.Chart.blueMetalGradient), -1, 1);
			
			// The search path is the page's own folder, so the logo image named in the bottom
			// title is found there.
			c.setSearchPath(Server.MapPath("."));
			c.addTitle2(ChartDirector.Chart.BottomRight, "crm.example StarSuit统计<*img=logo.png*>", "SIMHEI.TTF", 10
				).setBackground(c.gradientColor(ChartDirector.Chart.silverGradient), -1, 1);
			c.addLegend(70, 30, false, "", 8).setBackground(ChartDirector.Chart.Transparent);

			// The bar values come from the column chosen by imgtype.
			ChartDirector.BarLayer layer = c.addBarLayer3(data.getCol(imgtype));
			layer.setBorderColor(ChartDirector.Chart.Transparent, 1);
			ChartDirector.Layer layer2 = c.addBarLayer2(ChartDirector.Chart.Side, 8);

			// Column 3 is thetime, so each bar is labelled with its date text.
			c.xAxis().setLabels(data.getColAsString(3));
			c.xAxis().setWidth(2);
			c.yAxis().setWidth(2);

			chartImg.Image = c.makeWebImage(ChartDirector.Chart.PNG);
			// Each bar's tooltip shows its x label and its value rounded to 0 decimals.
			chartImg.ImageMap = c.getHTMLImageMap("", "", "title='{xLabel}:  {value|0}'");

			// The reader is closed last, after the chart has copied its data.
			myHelper.DisposeD();
			oledbdr.Close();
		}

		/// <summary>
		/// Copies the first 13 grid columns, header text and cell text, of every bound item into a
		/// string DataTable. The table goes into Session["PrintInfo"] and the browser is sent to
		/// the print page that reads it.
		/// </summary>
		private void Button2_Click(object sender, System.EventArgs e)
		{
			DataTable MyTable = new DataTable();
			DataRow MyRow; 
			// The column count is fixed at 13, so the grid must define at least 13 columns.
			for (int i=0;i<13;i++)
			{
				MyTable.Columns.Add(new DataColumn(Datagrid2.Columns[i].HeaderText, typeof(string)));
			}
			for (int j=0;j<Datagrid2.Items.Count;j++)
			{
				MyRow=MyTable.NewRow();
				for (int k=0;k<13;k++)
				{
					MyRow[k]=Datagrid2.Items[j].Cells[k].Text;
				}
				MyTable.Rows.Add(MyRow);
			}
			Session["PrintInfo"]=MyTable;
			Response.Redirect("../include/PrintInfoWord.aspx");
		}

		/// <summary>
		/// The radio value is used as drawimg's imgtype, so 0, 1 and 2 map to the count, quantity
		/// and amount columns. Only the chart is redrawn, and the grid keeps its earlier items.
		/// </summary>
		private void RadioButtonList1_SelectedIndexChanged_1(object sender, System.EventArgs e)
		{
			int temp=0;
			temp=Convert.ToInt32(RadioButtonList1.SelectedValue);
			drawimg(temp);
		}

		private void Button3_Click(object sender, System.EventArgs e)
		{
			
		}

		private void Button5_Click(object sender, System.EventArgs e)
		{
			
		}

		private void Button4_Click(object sender, System.EventArgs e)
		{
			
		}
	}
}
