/*
 * Builds a sales summary page whose mode comes from the caltype query value: pre, sto and pay each
 * need their own permission code and add their own sale flags to the query, and any other value
 * filters only on the delete flags. BindDatagrid2 and drawimg each rebuild a grouped query from
 * the date boxes T1/T2 and DropDownList1. The first fills Datagrid2 with footer totals and the
 * second draws a ChartDirector bar chart. The first request sets a 31-day default range and calls
 * both. Button2 repeats both, the radio list redraws only the chart, and Button3 copies the grid
 * into Session for the print page.
 */
using System;
using System.Data;
using System.Drawing;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
//***************************************用户自定义类
using WebHelp;
//***************************************
namespace RalvoLix.Order
{
    /// <summary>
    /// SaleColl 的摘要说明。
    /// </summary>
    public class SaleColl : System.Web.UI.Page
    {
        protected System.Web.UI.WebControls.Label L1;
        protected System.Web.UI.WebControls.Label Label1;
        protected System.Web.UI.WebControls.TextBox T1;
        protected System.Web.UI.WebControls.Label Label2;
        protected System.Web.UI.WebControls.TextBox T2;
        protected System.Web.UI.WebControls.DropDownList DropDownList1;
        protected System.Web.UI.WebControls.Button Button2;
		protected System.Web.UI.WebControls.DataGrid Datagrid2;
		protected System.Web.UI.WebControls.Label Lgrid;
		/// <summary>
		/// Its selected value is passed to drawimg as imgtype, which picks the charted column: 0 is
		/// Num and 1 is Amount.
		/// </summary>
		protected System.Web.UI.WebControls.RadioButtonList RadioButtonList1;
		protected System.Web.UI.WebControls.Button Button3;
		/// <summary>
		/// drawimg fills this viewer with the rendered PNG and its tooltip image map.
		/// </summary>
		protected ChartDirector.WebChartViewer WebChartViewer1;
		protected System.Web.UI.WebControls.Literal chartMap;
	

		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			if (!IsPostBack)
			{
				// A request with no caltype gives null here, so ToString throws
				// NullReferenceException before anything is written.
				string caltype=Request.QueryString["caltype"].ToString();
				if(caltype=="pre")
				{
					//表单激活
					int chkr=Employee.Employee.getint("e4",Convert.ToInt32(Session["EmployeeCode"]));//取权限
					// Below level 1 an alert script is written and Response.End stops the request,
					// so the label, the default dates and both bindings below never run.
					if(chkr< 1)
					{
						string str;
						str="<Script language=javascript>";
						str+=" alert('很抱歉，您没有访问这个页面的权限。');";
						str+="</script>";
						Response.Write(str);
						Response.End();
					}	
					L1.Text="销售订单汇总";
				}
				if(caltype=="sto")
				{
					//表单激活
					int chkr=Employee.Employee.getint("f15",Convert.ToInt32(Session["EmployeeCode"]));//取权限
					if(chkr< 1)
					{
						string str;
						str="<Script language=javascript>";
						str+=" alert('很抱歉，您没有访问这个页面的权限。');";
						str+="</script>";
						Response.Write(str);
						Response.End();
					}
					// Column 4 holds Amount and its footer total, so in the sto mode the amount
					// and its total are hidden.
					Datagrid2.Columns[4].Visible=false;
					L1.Text="销售出货单汇总";
				}

				if(caltype=="pay")
				{
					//表单激活
					int chkr=Employee.Employee.getint("g13",Convert.ToInt32(Session["EmployeeCode"]));//取权限
					if(chkr< 1)
					{
						string str;
						str="<Script language=javascript>";
						str+=" alert('很抱歉，您没有访问这个页面的权限。');";
						str+="</script>";
						Response.Write(str);
						Response.End();
					}	
					L1.Text="销售收款单汇总";
				}
				// The default range runs from 31 days before today to today, as text in the
				// server's short date format; this text later goes into the SQL DATEDIFF calls.
				T1.Text=System.DateTime.Now.AddDays(-31).ToShortDateString();;
				T2.Text=System.DateTime.Now.ToShortDateString();;
				BindDatagrid2(T1.Text,T2.Text);
				// On first load the chart shows Amount (imgtype 1), and DropDownList1's value
				// chooses client or product labels.
				drawimg(1,Convert.ToInt32(DropDownList1.SelectedValue));
			}
		}
		//SQL 字符串转义
		private static string SqlText(string value)
		{
			// Doubles each single quote so the value stays inside a quoted SQL literal, for
			// example O'Hara becomes O''Hara; null is returned as null.
			return value==null?value:value.Replace("'","''");
		}
		//直接查询使用
		private void BindDatagrid2(string TextBox1, string TextBox2)
		{
			string MyString1="";
			string caltype=Request.QueryString["caltype"].ToString();
			// All four branches select the same five aggregates, in the order Num, Amount,
			// Product, Spec, Client; they differ only in the sale flags required.
			if(caltype=="pre")
				MyString1="select sum(Melvovex_TalbeTra_SaleDetail.Melvovex_TalbeTra_Num) as Num,sum(Melvovex_TalbeTra_SaleDetail.Melvovex_TalbeTra_Amount) as Amount,max(Melvovex_TalbeTra_SaleDetail.Melvovex_TalbeTra_Product) as Product,max(Melvovex_TalbeTra_SaleDetail.Melvovex_TalbeTra_Spec) as Spec,max(Melvovex_TalbeTra_Sale.Melvovex_TalbeTra_Client) as Client from Melvovex_TalbeTra_Sale,Melvovex_TalbeTra_SaleDetail where Melvovex_TalbeTra_Sale.Melvovex_TalbeTra_Id=Melvovex_TalbeTra_SaleDetail.Melvovex_TalbeTra_FId and Melvovex_TalbeTra_Sale.DeleteFlag='N' and Melvovex_TalbeTra_SaleDetail.DeleteFlag='N'  and Melvovex_TalbeTra_Sale.IsPre='Y'";
			else if (caltype=="sto")
				MyString1="select sum(Melvovex_TalbeTra_SaleDetail.Melvovex_TalbeTra_Num) as Num,sum(Melvovex_TalbeTra_SaleDetail.Melvovex_TalbeTra_Amount) as Amount,max(Melvovex_TalbeTra_SaleDetail.Melvovex_TalbeTra_Product) as Product,max(Melvovex_TalbeTra_SaleDetail.Melvovex_TalbeTra_Spec) as Spec,max(Melvovex_TalbeTra_Sale.Melvovex_TalbeTra_Client) as Client from Melvovex_TalbeTra_Sale,Melvovex_TalbeTra_SaleDetail where Melvovex_TalbeTra_Sale.Melvovex_TalbeTra_Id=Melvovex_TalbeTra_SaleDetail.Melvovex_TalbeTra_FId and Melvovex_TalbeTra_Sale.DeleteFlag='N' and Melvovex_TalbeTra_SaleDetail.DeleteFlag='N'  and Melvovex_TalbeTra_Sale.IsOut='Y' and Melvovex_TalbeTra_SaleDetail.IsInStorehouse='Y'";
			else if (caltype=="pay")
				MyString1="select sum(Melvovex_TalbeTra_SaleDetail.Melvovex_TalbeTra_Num) as Num,sum(Melvovex_TalbeTra_SaleDetail.Melvovex_TalbeTra_Amount) as Amount,max(Melvovex_TalbeTra_SaleDetail.Melvovex_TalbeTra_Product) as Product,max(Melvovex_TalbeTra_SaleDetail.Melvovex_TalbeTra_Spec) as Spec,max(Melvovex_TalbeTra_Sale.Melvovex_TalbeTra_Client) as Client from Melvovex_TalbeTra_Sale,Melvovex_TalbeTra_SaleDetail where Melvovex_TalbeTra_Sale.Melvovex_TalbeTra_Id=Melvovex_TalbeTra_SaleDetail.Melvovex_TalbeTra_FId and Melvovex_TalbeTra_Sale.DeleteFlag='N' and Melvovex_TalbeTra_SaleDetail.DeleteFlag='N'  and Melvovex_TalbeTra_Sale.IsSale='Y' ";
			else
				MyString1="select sum(Melvovex_TalbeTra_SaleDetail.Melvovex_TalbeTra_Num) as Num,sum(Melvovex_TalbeTra_SaleDetail.Melvovex_TalbeTra_Amount) as Amount,max(Melvovex_TalbeTra_SaleDetail.Melvovex_TalbeTra_Product) as Product,max(Melvovex_TalbeTra_SaleDetail.Melvovex_TalbeTra_Spec) as Spec,max(Melvovex_TalbeTra_Sale.Melvovex_TalbeTra_Client) as Client from Melvovex_TalbeTra_Sale,Melvovex_TalbeTra_SaleDetail where Melvovex_TalbeTra_Sale.Melvovex_TalbeTra_Id=Melvovex_TalbeTra_SaleDetail.Melvovex_TalbeTra_FId and Melvovex_TalbeTra_Sale.DeleteFlag='N' and Melvovex_TalbeTra_SaleDetail.DeleteFlag='N' ";
			// DATEDIFF(day, Time, T1) <= 0 keeps sales on or after T1's day, and the next line
			// keeps those on or before T2's day. For example, a sale on day 5 with T1 on day 3
			// gives 3-5 = -2 and is kept. An empty box adds no bound.
			if (TextBox1!=string.Empty&&TextBox1!=null) {MyString1=MyString1+" AND DATEDIFF(day,Melvovex_TalbeTra_Sale.Melvovex_TalbeTra_Time,'"+SqlText(TextBox1)+"') <=0 ";}
			if (TextBox2!=string.Empty&&TextBox2!=null) {MyString1=MyString1+" AND DATEDIFF(day,Melvovex_TalbeTra_Sale.Melvovex_TalbeTra_Time,'"+SqlText(TextBox2)+"') >=0 ";}
			// Index 0 groups by client and shows only column 0. Any other index groups by product
			// id and shows columns 1 and 2 instead. Product and Spec come through max() because
			// they are not in the GROUP BY.
			if(DropDownList1.SelectedIndex ==0){
				MyString1+=" Group by Melvovex_TalbeTra_Sale.Melvovex_TalbeTra_Client ";
				Datagrid2.Columns[0].Visible=true;						//隐藏列
				Datagrid2.Columns[1].Visible=false;						//隐藏列
				Datagrid2.Columns[2].Visible=false;						//隐藏列
			}else{
				MyString1+=" Group by Melvovex_TalbeTra_SaleDetail.Melvovex_TalbeTra_Productid ";
				Datagrid2.Columns[0].Visible=false;						//隐藏列
				Datagrid2.Columns[1].Visible=true;						//隐藏列
				Datagrid2.Columns[2].Visible=true;						//隐藏列
			}
			DataSet MyDataSet1 = new DataSet();
			ADOHelper MyData1 = new ADOHelper();
			MyDataSet1 = MyData1.ExecuteGet(MyString1);
			decimal Num=0;
			decimal Amount=0;
			// The totals add up every grouped row. With no matching sales the loop never runs and
			// both footers show 0. A group whose sum is NULL makes Convert.ToDecimal throw.
			for(int i=0;i<MyDataSet1.Tables[0].Rows.Count;i++)
			{
				Num+=Convert.ToDecimal(MyDataSet1.Tables[0].Rows[i]["Num"]);
				Amount+=Convert.ToDecimal(MyDataSet1.Tables[0].Rows[i]["Amount"]);
			}
			// The count is the number of groups, meaning clients or products, not the number of
			// detail lines.
			Datagrid2.Columns[1].FooterText="共"+MyDataSet1.Tables[0].Rows.Count.ToString()+"条记录";
			Datagrid2.Columns[3].FooterText=Num.ToString();Datagrid2.Columns[4].FooterText=Amount.ToString();
			MyData1.DisposeD();
			// The grid binds the table returned by ExecuteGet above.
			Datagrid2.DataSource=MyDataSet1.Tables[0].DefaultView;
			Datagrid2.DataBind();
		}
		
		#region Web 窗体设计器生成的代码
		/// <summary>
		/// InitializeComponent must run before base.OnInit so that the Load and click handlers are
		/// attached before those events fire.
		/// </summary>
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
			this.Button2.Click += new System.EventHandler(this.Button2_Click);
			this.Button3.Click += new System.EventHandler(this.Button3_Click);
			this.RadioButtonList1.SelectedIndexChanged += new System.EventHandler(this.RadioButtonList1_SelectedIndexChanged);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		/// <summary>
		/// The date boxes are re-read for the grid, and the chart goes back to Amount (imgtype 1)
		/// whatever the radio list shows.
		/// </summary>
		private void Button2_Click(object sender, System.EventArgs e)
		{
			BindDatagrid2(T1.Text ,T2.Text);
			drawimg(1,Convert.ToInt32(DropDownList1.SelectedValue));
		}
		private void RadioButtonList1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Only the chart is redrawn here; Datagrid2 is not rebound.
			drawimg(Convert.ToInt32(RadioButtonList1.SelectedValue),Convert.ToInt32(DropDownList1.SelectedValue));
		}
		/// <summary>
		/// imgtype is a column index into the query result (0 Num, 1 Amount) used as bar values.
		/// what chooses the label column: 0 uses Client (column 4) and any other value uses Product
		/// (column 2).
		/// </summary>
		private void drawimg(int imgtype, int what)
		{
			string MyString1="";
			string caltype=Request.QueryString["caltype"].ToString();
			if(caltype=="pre")
				MyString1="select sum(Melvovex_TalbeTra_SaleDetail.Melvovex_TalbeTra_Num) as Num,sum(Melvovex_TalbeTra_SaleDetail.Melvovex_TalbeTra_Amount) as Amount,max(Melvovex_TalbeTra_SaleDetail.Melvovex_TalbeTra_Product) as Product,max(Melvovex_TalbeTra_SaleDetail.Melvovex_TalbeTra_Spec) as Spec,max(Melvovex_TalbeTra_Sale.Melvovex_TalbeTra_Client) as Client from Melvovex_TalbeTra_Sale,Melvovex_TalbeTra_SaleDetail where Melvovex_TalbeTra_Sale.Melvovex_TalbeTra_Id=Melvovex_TalbeTra_SaleDetail.Melvovex_TalbeTra_FId and Melvovex_TalbeTra_Sale.DeleteFlag='N' and Melvovex_TalbeTra_SaleDetail.DeleteFlag='N' and Melvovex_TalbeTra_Sale.IsPre='Y'";
			else if (caltype=="sto")
				MyString1="select sum(Melvovex_TalbeTra_SaleDetail.Melvovex_TalbeTra_Num) as Num,sum(Melvovex_TalbeTra_SaleDetail.Melvovex_TalbeTra_Amount) as Amount,max(Melvovex_TalbeTra_SaleDetail.Melvovex_TalbeTra_Product) as Product,max(Melvovex_TalbeTra_SaleDetail.Melvovex_TalbeTra_Spec) as Spec,max(Melvovex_TalbeTra_Sale.Melvovex_TalbeTra_Client) as Client from Melvovex_TalbeTra_Sale,Melvovex_TalbeTra_SaleDetail where Melvovex_TalbeTra_Sale.Melvovex_TalbeTra_Id=Melvovex_TalbeTra_SaleDetail.Melvovex_TalbeTra_FId and Melvovex_TalbeTra_Sale.DeleteFlag='N' and Melvovex_TalbeTra_SaleDetail.DeleteFlag='N' and Melvovex_TalbeTra_Sale.IsOut='Y' and Melvovex_TalbeTra_SaleDetail.IsInStorehouse='Y'";
			else if (caltype=="pay")
				MyString1="select sum(Melvovex_TalbeTra_SaleDetail.Melvovex_TalbeTra_Num) as Num,sum(Melvovex_TalbeTra_SaleDetail.Melvovex_TalbeTra_Amount) as Amount,max(Melvovex_TalbeTra_SaleDetail.Melvovex_TalbeTra_Product) as Product,max(Melvovex_TalbeTra_SaleDetail.Melvovex_TalbeTra_Spec) as Spec,max(Melvovex_TalbeTra_Sale.Melvovex_TalbeTra_Client) as Client from Melvovex_TalbeTra_Sale,Melvovex_TalbeTra_SaleDetail where Melvovex_TalbeTra_Sale.Melvovex_TalbeTra_Id=Melvovex_TalbeTra_SaleDetail.Melvovex_TalbeTra_FId and Melvovex_TalbeTra_Sale.DeleteFlag='N' and Melvovex_TalbeTra_SaleDetail.DeleteFlag='N' and Melvovex_TalbeTra_Sale.IsSale='Y' and Melvovex_TalbeTra_SaleDetail.IsPay='Y'";
			else
				MyString1="select sum(Melvovex_TalbeTra_SaleDetail.Melvovex_TalbeTra_Num) as Num,sum(Melvovex_TalbeTra_SaleDetail.Melvovex_TalbeTra_Amount) as Amount,max(Melvovex_TalbeTra_SaleDetail.Melvovex_TalbeTra_Product) as Product,max(Melvovex_TalbeTra_SaleDetail.Melvovex_TalbeTra_Spec) as Spec,max(Melvovex_TalbeTra_Sale.Melvovex_TalbeTra_Client) as Client from Melvovex_TalbeTra_Sale,Melvovex_TalbeTra_SaleDetail where Melvovex_TalbeTra_Sale.Melvovex_TalbeTra_Id=Melvovex_TalbeTra_SaleDetail.Melvovex_TalbeTra_FId and Melvovex_TalbeTra_Sale.DeleteFlag='N' and Melvovex_TalbeTra_SaleDetail.DeleteFlag='N' ";
			// Unlike BindDatagrid2, both date bounds are added even when the boxes are empty.
			MyString1=MyString1+" AND DATEDIFF(day,Melvovex_TalbeTra_Sale.Melvovex_TalbeTra_Time,'"+SqlText(T1.Text)+"') <=0 ";
			MyString1=MyString1+" AND DATEDIFF(day,Melvovex_TalbeTra_Sale.Melvovex_TalbeTra_Time,'"+SqlText(T2.Text)+"') >=0 ";
			// Grouping follows SelectedIndex, but the labels follow SelectedValue through what.
			// Index 0 must therefore carry value 0 for client grouping to get client labels.
			if(DropDownList1.SelectedIndex ==0) MyString1+=" Group by Melvovex_TalbeTra_Sale.Melvovex_TalbeTra_Client ";else MyString1+=" Group by Melvovex_TalbeTra_SaleDetail.Melvovex_TalbeTra_Productid ";
			//******************************************************************************
			ADOHelper MyData1 = new ADOHelper();
			// DBTable reads the whole result from this reader into columns that getCol and
			// getColAsString then index by position.
			System.Data.OleDb.OleDbDataReader myReader1=MyData1.ExecuteRead(MyString1);
			ChartDirector.DBTable table=new ChartDirector.DBTable(myReader1);
			ChartDirector.XYChart c = new ChartDirector.XYChart(620, 390);
			//设置底色
			c.setBackground(c.gradientColor(ChartDirector.Chart.silverGradient), -1, 2);
			// The plot area sits at (70,50) and is 520 by 280 pixels inside the 620 by 390 chart,
			// with a white fill and light grey grid lines.
			c.setPlotArea(70,50,520,280,0xffffff,0xffffff,0xc0c0c0,0xc0c0c0);
			// 设置标题
			if (imgtype == 0)
				c.addTitle(T1.Text+"至"+T2.Text+"销售产品数一览", "SIMHEI.TTF").setBackground(c.gradientColor(ChartDirector.Chart.greenMetalGradient), -1, 1);
			else if (imgtype == 1)
				c.addTitle(T1.Text+"至"+T2.Text+"销售总金额一览", "SIMHEI.TTF").setBackground(c.gradientColor(ChartDirector.Chart.blueMetalGradient), -1, 1);
			// 设置搜索路径
			c.setSearchPath(Server.MapPath("."));
			//设置脚标
			c.addTitle2(ChartDirector.Chart.BottomRight, "vendor.example StarSuit汇总<*img=logo.png*>", "SIMHEI.TTF",
				10).setBackground(c.gradientColor(ChartDirector.Chart.silverGradient), -1, 1);
			// 设置左上角图例
			c.addLegend(70, 30, false, "", 8).setBackground(ChartDirector.Chart.Transparent);
			// 生成柱形图层
			ChartDirector.Layer layer0 = c.addBarLayer3(table.getCol(imgtype));
			// A transparent border draws the bars without an outline.
			layer0.setBorderColor(ChartDirector.Chart.Transparent, 1);//设置透明
			//生成反射图层
			ChartDirector.Layer layer1 = c.addBarLayer2(ChartDirector.Chart.Side,8);
			//设置横坐标
			if(what==0)
				c.xAxis().setLabels(table.getColAsString(4)).setFontStyle("SIMHEI.TTF");
			else
				c.xAxis().setLabels(table.getColAsString(2)).setFontStyle("SIMHEI.TTF");
			c.xAxis().setWidth(2);
			c.yAxis().setWidth(2);
			// The chart is rendered as PNG for the viewer.
			WebChartViewer1.Image = c.makeWebImage(ChartDirector.Chart.PNG);
			// Each bar gets a tooltip with its x label and its value rounded to no decimals.
			WebChartViewer1.ImageMap = c.getHTMLImageMap("", "", "title='{xLabel}:  {value|0}'");
			MyData1.DisposeD();
			// The reader stays open until after DisposeD.
			myReader1.Close();

		}

		/// <summary>
		/// Builds a string table from the first five grid columns, using the header texts as column
		/// names and each rendered row's cell text as values. It stores the table in
		/// Session["PrintInfo"] and sends the browser to the print page, which reads it from there.
		/// </summary>
		private void Button3_Click(object sender, System.EventArgs e)
		{
			//将配置信息存储数据表
			DataTable mydt = new DataTable();
			DataRow myrow;
			for(int i=0;i<5;i++)
				mydt.Columns.Add(new DataColumn(Datagrid2.Columns[i].HeaderText, typeof(string)));
			for(int i=0;i<Datagrid2.Items.Count;i++)
			{
				myrow=mydt.NewRow();
				for(int k=0;k<5;k++)
				{
					myrow[k]=Datagrid2.Items[i].Cells[k].Text;
				}
				mydt.Rows.Add(myrow);
			}
			Session["PrintInfo"]=mydt;
			// Response.Redirect ends this request, so nothing after it runs.
			Response.Redirect("../include/PrintInfoWord.aspx");
		}
	}
}
