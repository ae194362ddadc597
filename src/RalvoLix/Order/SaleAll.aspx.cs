/*
 * Shows sales statistics for the record kind chosen by the caltype query value (pre, sto or pay):
 * a grid joining sale headers to their detail rows, with footer totals, and a ChartDirector bar
 * chart of daily aggregates. On first load, Page_Load checks a permission for that kind, fills a
 * default date range, then calls BindDatagrid2 and drawimg(2). The radio list redraws only the
 * chart, and Button2 hands the grid to a print page through session. Both queries read caltype
 * from the query string and T1/T2 themselves, so caltype must be present on every request.
 */
using System;
using System.Data;
using System.Drawing;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace RalvoLix.Order
{
	public class SaleCal : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label L1;
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.TextBox T1;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.TextBox T2;
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.Button Button2;
		protected System.Web.UI.WebControls.DataGrid Datagrid2;
		protected System.Web.UI.WebControls.Label Lgrid;
		protected System.Web.UI.WebControls.RadioButtonList RadioButtonList1;
		protected ChartDirector.WebChartViewer WebChartViewer1;
		protected System.Web.UI.WebControls.Literal chartMap;
		protected string caltype;

		/// <summary>
		/// Button1 is relabeled and disabled on every request, postbacks included; the rest runs
		/// only on the first load. A missing caltype makes ToString throw.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
			Button1.Text ="试用版无法搜索";
			Button1.Enabled=false;
			if(!this.IsPostBack)
			{
				if(Request.QueryString["caltype"].ToString()=="pre")
				{
					// A getint result below 1 for the session's employee denies access, and each
					// caltype checks its own code. Response.End stops the page after the alert, so
					// no title, grid or chart is produced.
					if(Employee.Employee.getint("e4",System.Convert.ToInt32(Session["EmployeeCode"]))<1)
					{
						// 没有权限
						String sScript="<Script language=javascript>";
						sScript+=" alert('很抱歉，您没有访问这个页面的权限。');";
						sScript+="</script>";
						Response.Write(sScript);
						Response.End();
					}
					L1.Text="销售订单统计";
				}
				if(Request.QueryString["caltype"].ToString()=="sto")
				{
					if(Employee.Employee.getint("f14",System.Convert.ToInt32(Session["EmployeeCode"]))<1)
					{
						// 没有权限
						String sScript="<Script language=javascript>";
						sScript+=" alert('很抱歉，您没有访问这个页面的权限。');";
						sScript+="</script>";
						Response.Write(sScript);
						Response.End();
					}
					// Stock-out listings hide grid columns 7 to 9, so the footers BindDatagrid2
					// writes on 8 and 9 do not show.
					Datagrid2.Columns[7].Visible = false;
					Datagrid2.Columns[8].Visible = false;
					Datagrid2.Columns[9].Visible = false;
					L1.Text="销售出货单统计";
				}
				if(Request.QueryString["caltype"].ToString()=="pay")
				{
					if(Employee.Employee.getint("g12",System.Convert.ToInt32(Session["EmployeeCode"]))<1)
					{
						// 没有权限
						String sScript="<Script language=javascript>";
						sScript+=" alert('很抱歉，您没有访问这个页面的权限。');";
						sScript+="</script>";
						Response.Write(sScript);
						Response.End();
					}
					L1.Text="销售收款单统计";
				}

				// The range runs from 31 days before now through today, in the server culture's
				// short-date format. This text goes straight into SQL date literals, so the
				// database must parse that format.
				T1.Text=DateTime.Now.AddDays(-31).ToShortDateString();
				T2.Text=DateTime.Now.ToShortDateString();
				BindDatagrid2(T1.Text,T2.Text);

				drawimg(2);
			}
		}

		/// <summary>
		/// Joins sale headers to their non-deleted detail rows, filtered by caltype flags and a day
		/// range, binds the result to Datagrid2 and writes the row count and sums into column
		/// footers. An empty bound drops that side of the range.
		/// </summary>
		private void BindDatagrid2(string TextBox1,string TextBox2)
		{
			string SearchSql="";
			String caltype=Request.QueryString["caltype"].ToString();
			if(caltype=="pre")
				SearchSql ="select * from Melvovex_TalbeTra_Sale,Melvovex_TalbeTra_SaleDetail where Melvovex_TalbeTra_Sale.Melvovex_TalbeTra_Id=Melvovex_TalbeTra_SaleDetail.Melvovex_TalbeTra_FId and Melvovex_TalbeTra_Sale.DeleteFlag='N'  and Melvovex_TalbeTra_SaleDetail.DeleteFlag='N' and Melvovex_TalbeTra_Sale.IsPre='Y'";
			else if(caltype=="sto")
				SearchSql ="select * from Melvovex_TalbeTra_Sale,Melvovex_TalbeTra_SaleDetail where Melvovex_TalbeTra_Sale.Melvovex_TalbeTra_Id=Melvovex_TalbeTra_SaleDetail.Melvovex_TalbeTra_FId and Melvovex_TalbeTra_Sale.DeleteFlag='N'  and Melvovex_TalbeTra_SaleDetail.DeleteFlag='N' and Melvovex_TalbeTra_Sale.IsOut='Y' and Melvovex_TalbeTra_SaleDetail.IsInStorehouse='Y'";
			else if(caltype=="pay")
				SearchSql ="select * from Melvovex_TalbeTra_Sale,Melvovex_TalbeTra_SaleDetail where Melvovex_TalbeTra_Sale.Melvovex_TalbeTra_Id=Melvovex_TalbeTra_SaleDetail.Melvovex_TalbeTra_FId and Melvovex_TalbeTra_Sale.DeleteFlag='N'  and Melvovex_TalbeTra_SaleDetail.DeleteFlag='N' and Melvovex_TalbeTra_Sale.IsSale='Y' ";
			else
				SearchSql ="select * from Melvovex_TalbeTra_Sale,Melvovex_TalbeTra_SaleDetail where Melvovex_TalbeTra_Sale.Melvovex_TalbeTra_Id=Melvovex_TalbeTra_SaleDetail.Melvovex_TalbeTra_FId and Melvovex_TalbeTra_Sale.DeleteFlag='N'  and Melvovex_TalbeTra_SaleDetail.DeleteFlag='N' ";

			// DATEDIFF(day, time, from) <= 0 keeps sales on or after the from day, and the to test
			// keeps those on or before it, so both end days count whole. Example: a sale late on
			// the T2 day gives DATEDIFF 0 and is kept. Quotes are doubled so the text stays inside
			// its literal.
			if (TextBox1 != string.Empty && TextBox1 != null)
				SearchSql =SearchSql+" AND DATEDIFF(day,Melvovex_TalbeTra_Sale.Melvovex_TalbeTra_Time,'"+TextBox1.Replace("'","''")+"') <=0 ";
			if (TextBox2!=string.Empty && TextBox2!=null)
				SearchSql =SearchSql+" AND DATEDIFF(day,Melvovex_TalbeTra_Sale.Melvovex_TalbeTra_Time,'"+TextBox2.Replace("'","''")+"') >=0 ";

			SearchSql+=" order by Melvovex_TalbeTra_Sale.Melvovex_TalbeTra_Id desc ";
			DataSet ds=new DataSet();
			WebHelp.ADOHelper ado=new WebHelp.ADOHelper();
			ds=ado.ExecuteGet(SearchSql);
			decimal totalNum=new decimal(0);
			decimal totalAmount=new decimal(0);
			decimal totalPayAmount=new decimal(0);
			// The sums cover every returned detail row, and a null Num, Amount or PayAmount makes
			// Convert.ToDecimal throw. Example: amounts 10.5 and 4 give an amount footer of 14.5.
			for (int k=0;k<ds.Tables[0].Rows.Count;k++)
			{
				totalNum+=System.Convert.ToDecimal(ds.Tables[0].Rows[k]["Melvovex_TalbeTra_Num"]);
				totalAmount+=System.Convert.ToDecimal(ds.Tables[0].Rows[k]["Melvovex_TalbeTra_Amount"]);
				totalPayAmount+=System.Convert.ToDecimal(ds.Tables[0].Rows[k]["Melvovex_TalbeTra_PayAmount"]);
			}
			Datagrid2.Columns[1].FooterText="共"+ds.Tables[0].Rows.Count.ToString()+"条记录";
			Datagrid2.Columns[6].FooterText=totalNum.ToString();
			Datagrid2.Columns[8].FooterText=totalAmount.ToString();
			Datagrid2.Columns[9].FooterText=totalPayAmount.ToString();
			ado.DisposeD();
			Datagrid2.DataSource=ds.Tables[0].DefaultView;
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
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.Button1.Click += new System.EventHandler(this.Button1_Click);
			this.Button2.Click += new System.EventHandler(this.Button2_Click);
			this.RadioButtonList1.SelectedIndexChanged += new System.EventHandler(this.RadioButtonList1_SelectedIndexChanged);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		/// <summary>
		/// Reruns both queries with the current dates. The chart goes back to total amount,
		/// whatever the radio selection is.
		/// </summary>
		private void Button1_Click(object sender, System.EventArgs e)
		{
			BindDatagrid2(T1.Text,T2.Text);
			drawimg(2);
		}

		/// <summary>
		/// Copies the header text of the first 13 grid columns, and each bound row's cell text,
		/// into an all-string DataTable. It stores the table as Session["PrintInfo"] for the print
		/// page it redirects to. The grid must have at least 13 columns.
		/// </summary>
		private void Button2_Click(object sender, System.EventArgs e)
		{
			System.Data.DataTable Table=new System.Data.DataTable();
			DataRow myRow;
			for(int i=0;i<13;i++)
				Table.Columns.Add(new DataColumn(Datagrid2.Columns[i].HeaderText,typeof(string)));
			for(int k=0;k<Datagrid2.Items.Count;k++)
			{
				myRow=Table.NewRow();
				for(int h=0;h<13;h++)
					myRow[h]=((TableRow)Datagrid2.Items[k]).Cells[h].Text;
				Table.Rows.Add(myRow);
			}
			Session["PrintInfo"]=Table;
			Response.Redirect("../include/PrintInfoWord.aspx");
		}

		private void RadioButtonList1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			drawimg(System.Convert.ToInt32(RadioButtonList1.SelectedValue));
		}
		/// <summary>
		/// Aggregates the filtered rows per day into columns 0 countid, 1 num, 2 amout and 3
		/// thetime (a year-month-day label), then draws column imgtype as bars labelled by column
		/// 3. Unlike the grid, it always applies both date bounds, and for pay it also requires
		/// detail IsPay='Y', so its totals can differ from the grid footers.
		/// </summary>
		private void drawimg(int imgtype)
		{
			string searchsql ="";
			String caltype=Request.QueryString["caltype"].ToString();
			if(caltype=="pre")
				searchsql ="select count(*) as countid,sum(Melvovex_TalbeTra_SaleDetail.Melvovex_TalbeTra_Num) as num,sum(Melvovex_TalbeTra_SaleDetail.Melvovex_TalbeTra_Amount) as amout,MAX(DATENAME(year, Melvovex_TalbeTra_Sale.Melvovex_TalbeTra_Time) + '-' + DATENAME(month, Melvovex_TalbeTra_Sale.Melvovex_TalbeTra_Time)+ '-' + DATENAME(d, Melvovex_TalbeTra_Sale.Melvovex_TalbeTra_Time)) AS thetime from Melvovex_TalbeTra_Sale,Melvovex_TalbeTra_SaleDetail where Melvovex_TalbeTra_Sale.Melvovex_TalbeTra_Id=Melvovex_TalbeTra_SaleDetail.Melvovex_TalbeTra_FId and Melvovex_TalbeTra_Sale.DeleteFlag='N' and Melvovex_TalbeTra_Sale.IsPre='Y'";
			else if(caltype=="sto")
				searchsql ="select count(*) as countid,sum(Melvovex_TalbeTra_SaleDetail.Melvovex_TalbeTra_Num) as num,sum(Melvovex_TalbeTra_SaleDetail.Melvovex_TalbeTra_Amount) as amout,MAX(DATENAME(year, Melvovex_TalbeTra_Sale.Melvovex_TalbeTra_Time) + '-' + DATENAME(month, Melvovex_TalbeTra_Sale.Melvovex_TalbeTra_Time)+ '-' + DATENAME(d, Melvovex_TalbeTra_Sale.Melvovex_TalbeTra_Time)) AS thetime from Melvovex_TalbeTra_Sale,Melvovex_TalbeTra_SaleDetail where Melvovex_TalbeTra_Sale.Melvovex_TalbeTra_Id=Melvovex_TalbeTra_SaleDetail.Melvovex_TalbeTra_FId and Melvovex_TalbeTra_Sale.DeleteFlag='N'and Melvovex_TalbeTra_Sale.IsOut='Y' and Melvovex_TalbeTra_SaleDetail.IsInStorehouse='Y'";
			else if(caltype=="pay")
				searchsql ="select count(*) as countid,sum(Melvovex_TalbeTra_SaleDetail.Melvovex_TalbeTra_Num) as num,sum(Melvovex_TalbeTra_SaleDetail.Melvovex_TalbeTra_Amount) as amout,MAX(DATENAME(year, Melvovex_TalbeTra_Sale.Melvovex_TalbeTra_Time) + '-' + DATENAME(month, Melvovex_TalbeTra_Sale.Melvovex_TalbeTra_Time)+ '-' + DATENAME(d, Melvovex_TalbeTra_Sale.Melvovex_TalbeTra_Time)) AS thetime from Melvovex_TalbeTra_Sale,Melvovex_TalbeTra_SaleDetail where Melvovex_TalbeTra_Sale.Melvovex_TalbeTra_Id=Melvovex_TalbeTra_SaleDetail.Melvovex_TalbeTra_FId and Melvovex_TalbeTra_Sale.DeleteFlag='N' and Melvovex_TalbeTra_Sale.IsSale='Y' and Melvovex_TalbeTra_SaleDetail.IsPay='Y'";
			else 
				searchsql ="select count(*) as countid,sum(Melvovex_TalbeTra_SaleDetail.Melvovex_TalbeTra_Num) as num,sum(Melvovex_TalbeTra_SaleDetail.Melvovex_TalbeTra_Amount) as amout,MAX(DATENAME(year, Melvovex_TalbeTra_Sale.Melvovex_TalbeTra_Time) + '-' + DATENAME(month, Melvovex_TalbeTra_Sale.Melvovex_TalbeTra_Time)+ '-' + DATENAME(d, Melvovex_TalbeTra_Sale.Melvovex_TalbeTra_Time)) AS thetime from Melvovex_TalbeTra_Sale,Melvovex_TalbeTra_SaleDetail where Melvovex_TalbeTra_Sale.Melvovex_TalbeTra_Id=Melvovex_TalbeTra_SaleDetail.Melvovex_TalbeTra_FId and Melvovex_TalbeTra_Sale.DeleteFlag='N'";

			searchsql =searchsql+" and Melvovex_TalbeTra_SaleDetail.DeleteFlag='N' ";
			searchsql =searchsql+" AND DATEDIFF(day,Melvovex_TalbeTra_Sale.Melvovex_TalbeTra_Time,'"+T1.Text.Replace("'","''")+"') <=0 ";
			searchsql =searchsql+" AND DATEDIFF(day,Melvovex_TalbeTra_Sale.Melvovex_TalbeTra_Time,'"+T2.Text.Replace("'","''")+"') >=0 ";
			// Grouping is by day of year alone, so the same day number in different years shares
			// one bar, and MAX picks the latest year-month-day text as that bar's label.
			searchsql+=" group BY DATEPART (dayofyear,Melvovex_TalbeTra_Sale.Melvovex_TalbeTra_Time)  ";
			WebHelp.ADOHelper ado=new WebHelp.ADOHelper();
			System.Data.OleDb.OleDbDataReader DbReader;
			DbReader=ado.ExecuteRead(searchsql);

			// DBTable copies the reader's rows into columns, which is why the reader can be closed
			// only at the end.
			ChartDirector.DBTable t = new ChartDirector.DBTable(DbReader);
			// The canvas is 620 by 390, with a 520 by 280 white plot area at (70, 50) and light
			// grey grid lines.
			ChartDirector.XYChart c = new ChartDirector.XYChart(620, 390);
			c.setBackground(c.gradientColor(ChartDirector.Chart.silverGradient),-1,2);
			c.setPlotArea(70, 50, 520, 280, 0xffffff, 0xffffff, 0xc0c0c0, 0xc0c0c0);

			// Values 0, 1 and 2 each get their own title and gradient; any other value gets no top
			// title.
			if (imgtype==0) 
				c.addTitle(T1.Text+"至"+T2.Text+"销售单据数一览","SIMHEI.TTF").
					setBackground(c.gradientColor(ChartDirector.Chart.goldGradient),-1,1);
			else if (imgtype==1)
				c.addTitle(T1.Text+"至"+T2.Text+"销售产品数一览","SIMHEI.TTF").
					setBackground(c.gradientColor(ChartDirector.Chart.greenMetalGradient),-1,1);
			else if (imgtype==2)
				c.addTitle(T1.Text+"至"+T2.Text+"销售总金额一览","SIMHEI.TTF").
					setBackground(c.gradientColor(ChartDirector.Chart.blueMetalGradient),-1,1);

			// Points image lookup at the page's folder, where the logo.png named in the caption
			// markup is found.
			c.setSearchPath(Server.MapPath(".")); 
			
			c.addTitle2(ChartDirector.Chart.BottomRight, "portal-a.example&portal-b.example StarSuit统计" + 
				"<*img=logo.png*>", "SIMHEI.TTF",10).setBackground(c.gradientColor(ChartDirector.Chart.silverGradient),-1,1);
			c.addLegend(70, 30, false, "", 8).setBackground(ChartDirector.Chart.Transparent);

			c.addBarLayer3(t.getCol(imgtype)).setBorderColor(ChartDirector.Chart.Transparent, 1);

			ChartDirector.Layer BackLayer = c.addBarLayer2(ChartDirector.Chart.Side, 8);

			// Set the labels on the x axis.
			c.xAxis().setLabels(t.getColAsString(3));
			c.xAxis().setWidth(2);
			c.yAxis().setWidth(2);

			WebChartViewer1.Image = c.makeWebImage(ChartDirector.Chart.PNG);
			// Tooltips show the day label and the value rounded to a whole number.
			WebChartViewer1.ImageMap = c.getHTMLImageMap("", "", ""+"title='{xLabel}:  {value|0}'");
			ado.DisposeD();
			DbReader.Close();
		}
	}
}
