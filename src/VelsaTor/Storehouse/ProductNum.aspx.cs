/*
 * Reports net stock per group from the non-deleted movement rows on three separately searched
 * grids: by product and spec, by product only, and by storehouse and product. Each grid has its
 * own search box and pair of date boxes. Each also has its own button and page handler, both of
 * which call the matching bind method, and a select handler that opens the product edit page for
 * the chosen row. On first load all date ranges are set to the last 61 days, but only the first
 * grid is bound; the other two stay empty until their buttons are clicked.
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using WebHelp;

namespace VelsaTor.Storehouse
{
	/// <summary>
	/// 库存汇总 的摘要说明。
	/// </summary>
	public class ProductNum : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.DataGrid DataGrid1;
		protected System.Web.UI.WebControls.TextBox Txtsearch;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.TextBox Textbox1;
		protected System.Web.UI.WebControls.Button Button2;
		protected System.Web.UI.WebControls.DataGrid Datagrid3;
		protected System.Web.UI.WebControls.Label Label3;
		protected System.Web.UI.WebControls.TextBox Textbox2;
		protected System.Web.UI.WebControls.Button Button3;
		protected System.Web.UI.WebControls.DataGrid Datagrid2;
		/// <summary>
		/// T1/T2, T3/T4 and T5/T6 hold the start and end dates for DataGrid1, Datagrid3 and
		/// Datagrid2, in that order.
		/// </summary>
		protected System.Web.UI.WebControls.TextBox T2;
		protected System.Web.UI.WebControls.TextBox T1;
		protected System.Web.UI.WebControls.TextBox T3;
		protected System.Web.UI.WebControls.TextBox T4;
		protected System.Web.UI.WebControls.TextBox T5;
		protected System.Web.UI.WebControls.TextBox T6;
		protected System.Web.UI.WebControls.Button Button1;
	

		private void Page_Load(object sender, System.EventArgs e)
		{
			if(! IsPostBack) 
			{
				// ToShortDateString uses the server's current culture, and the text goes into the
				// SQL as written.
				T1.Text=System.DateTime.Now .AddDays(-61).ToShortDateString();
				T2.Text=System.DateTime.Now.ToShortDateString();

				T3.Text=System.DateTime.Now .AddDays(-61).ToShortDateString();
				T4.Text=System.DateTime.Now.ToShortDateString();

				T5.Text=System.DateTime.Now .AddDays(-61).ToShortDateString();
				T6.Text=System.DateTime.Now.ToShortDateString();

				BindDbGrid();
			}
		}
		//SQL 字符串转义
		private static string SqlStr(string s)
		{
			// Returns null for null and otherwise doubles each single quote, so it's becomes it''s
			// inside its quoted literal.
			return s==null?s:s.Replace("'","''");
		}
		//按产品统计
		private void BindDbGrid()
		{	
			// SUM adds Num for type '+' and subtracts it for '-'. Any other type makes the CASE
			// NULL, which SUM skips. Rows +10, -4 and +2 for one group give 8.
			string commText="SELECT   Sum(CASE Melvovex_TalbeTra_Type WHEN '+' THEN +Melvovex_TalbeTra_Num WHEN '-' THEN -Melvovex_TalbeTra_Num END) as num,";
			commText+=" \tMelvovex_TalbeTra_Product,Melvovex_TalbeTra_Productid,Melvovex_TalbeTra_spec FROM Melvovex_TalbeTra_StoreProduct where Deleteflag='N'";
			if(Txtsearch .Text !="")
			{
				// The search text matches product or spec as a substring.
				commText=commText+" and ( Melvovex_TalbeTra_Product like '%"+SqlStr(Txtsearch .Text)+"%' or Melvovex_TalbeTra_spec like '%"+SqlStr(Txtsearch .Text)+"%' ) ";
			}
	
			// DATEDIFF(day, time, start) <= 0 keeps rows on or after the start day, and
			// DATEDIFF(day, time, end) >= 0 keeps rows on or before the end day. A row one day
			// before the start gives 1 and is dropped. An empty box removes that bound.
			if(T1.Text!="")commText=commText+"  AND DATEDIFF(day,Melvovex_TalbeTra_Time,'"+SqlStr(T1.Text) +"') <=0   ";
			if(T2.Text!="")	commText=commText+"  AND DATEDIFF(day,Melvovex_TalbeTra_Time,'"+SqlStr(T2.Text) +"') >=0  ";


			// Every non-aggregated column in the select list is also grouped, as GROUP BY
			// requires.
			commText+=" \tgroup by Melvovex_TalbeTra_Product,Melvovex_TalbeTra_Productid,Melvovex_TalbeTra_spec ";
			DataSet DS = new DataSet();
			ADOHelper data=new ADOHelper();
			DS=data.ExecuteGet(commText);
			data.DisposeD();

			// PageSize comes from the session value PageSizeB on each bind; if it is missing,
			// ToString throws.
			DataGrid1.PageSize=Convert.ToInt32( Session["PageSizeB"].ToString()); 
			DataGrid1.DataSource =DS.Tables[0].DefaultView;
			DataGrid1.DataBind();
		}

		//按订单统计
		private void BindDbGrid2()
		{	
			// Fills Datagrid3 using T3, T4 and Textbox1. It groups by product and id only, though
			// the search still matches spec.
			string commText="SELECT  Sum(CASE Melvovex_TalbeTra_Type WHEN '+' THEN +Melvovex_TalbeTra_Num WHEN '-' THEN -Melvovex_TalbeTra_Num END) as num,";
			commText+=" \tMelvovex_TalbeTra_Product,Melvovex_TalbeTra_Productid FROM Melvovex_TalbeTra_StoreProduct where Deleteflag='N'";
			if(Textbox1 .Text !="")
			{
				commText=commText+" and ( Melvovex_TalbeTra_Product like '%"+SqlStr(Textbox1 .Text)+"%' or Melvovex_TalbeTra_spec like '%"+SqlStr(Textbox1 .Text)+"%' ) ";
			}
	
			if(T3.Text!="")commText=commText+"  AND DATEDIFF(day,Melvovex_TalbeTra_Time,'"+SqlStr(T3.Text) +"') <=0   ";
			if(T4.Text!="")	commText=commText+"  AND DATEDIFF(day,Melvovex_TalbeTra_Time,'"+SqlStr(T4.Text) +"') >=0  ";


			commText+=" \tgroup by Melvovex_TalbeTra_Product,Melvovex_TalbeTra_Productid ";
			DataSet DS = new DataSet();
			ADOHelper data=new ADOHelper();
			DS=data.ExecuteGet(commText);
			data.DisposeD();

			Datagrid3.PageSize=Convert.ToInt32( Session["PageSizeB"].ToString()); 
			Datagrid3.DataSource =DS.Tables[0].DefaultView;
			Datagrid3.DataBind();
		}
		//按分仓统计
		private void BindDbGrid3()
		{	
			// Fills Datagrid2 using T5, T6 and Textbox2. The search also matches the storehouse
			// column, and each product gets one row per storehouse.
			string commText="SELECT   Sum(CASE Melvovex_TalbeTra_Type WHEN '+' THEN +Melvovex_TalbeTra_Num WHEN '-' THEN -Melvovex_TalbeTra_Num END) as num,";
			commText+=" \tMelvovex_TalbeTra_Product,Melvovex_TalbeTra_Productid,Melvovex_TalbeTra_Storehouse FROM Melvovex_TalbeTra_StoreProduct where Deleteflag='N'";
			if(Textbox2 .Text !="")
			{
				commText=commText+" and ( Melvovex_TalbeTra_Product like '%"+SqlStr(Textbox2 .Text)+"%' or Melvovex_TalbeTra_spec like '%"+SqlStr(Textbox2 .Text)+"%' or Melvovex_TalbeTra_Storehouse like '%"+SqlStr(Textbox2 .Text)+"%' ) ";
			}
	
			if(T5.Text!="")commText=commText+"  AND DATEDIFF(day,Melvovex_TalbeTra_Time,'"+SqlStr(T5.Text) +"') <=0   ";
			if(T6.Text!="")	commText=commText+"  AND DATEDIFF(day,Melvovex_TalbeTra_Time,'"+SqlStr(T6.Text) +"') >=0  ";
			commText+=" \tgroup by Melvovex_TalbeTra_Storehouse,Melvovex_TalbeTra_Product,Melvovex_TalbeTra_Productid ";
			DataSet DS = new DataSet();
			ADOHelper data=new ADOHelper();
			DS=data.ExecuteGet(commText);
			data.DisposeD();

			Datagrid2.PageSize=Convert.ToInt32( Session["PageSizeB"].ToString()); 
			Datagrid2.DataSource =DS.Tables[0].DefaultView;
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
			this.DataGrid1.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.DataGrid1_PageIndexChanged);
			this.DataGrid1.SelectedIndexChanged += new System.EventHandler(this.DataGrid1_SelectedIndexChanged);
			this.Button2.Click += new System.EventHandler(this.Button2_Click);
			this.Datagrid3.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.Datagrid3_PageIndexChanged);
			this.Datagrid3.SelectedIndexChanged += new System.EventHandler(this.Datagrid3_SelectedIndexChanged);
			this.Button3.Click += new System.EventHandler(this.Button3_Click);
			this.Datagrid2.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.Datagrid2_PageIndexChanged);
			this.Datagrid2.SelectedIndexChanged += new System.EventHandler(this.Datagrid2_SelectedIndexChanged);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		//按产品统计事件
		private void DataGrid1_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
			DataGrid1.CurrentPageIndex=e.NewPageIndex;
			BindDbGrid();
		}

		private void DataGrid1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			String winstr;winstr="<Script language=javascript>";
			// Opens ProductEdit.aspx in a new window with the id from cell 1 of the selected row.
			// The script is written into the response before the page's own markup.
			winstr+=" window.open('ProductEdit.aspx?mode=edit&id="+DataGrid1.SelectedItem.Cells[1].Text+"','_blank','left=150,top=50,width=900,height=690,scrollbars=1,toolbar=1,resizable=1');";
			winstr+="</script>";
			Response.Write(winstr);
		}
		/// <summary>
		/// Rebinds with the current search and date boxes; the page index is not reset.
		/// </summary>
		private void Button1_Click(object sender, System.EventArgs e)
		{
			BindDbGrid();
		}
		//按订量统计事件
		private void Button2_Click(object sender, System.EventArgs e)
		{
			BindDbGrid2();
		}
		private void Button3_Click(object sender, System.EventArgs e)
		{
			BindDbGrid3();
		}

		private void Datagrid3_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			String winstr;winstr="<Script language=javascript>";
			winstr+=" window.open('ProductEdit.aspx?mode=edit&id="+Datagrid3.SelectedItem.Cells[1].Text+"','_blank','left=150,top=50,width=900,height=690,scrollbars=1,toolbar=1,resizable=1');";
			winstr+="</script>";
			Response.Write(winstr);
		}

		private void Datagrid3_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
			// Datagrid3 pages through BindDbGrid2, because that method is the one that fills it.
			Datagrid3.CurrentPageIndex=e.NewPageIndex;
			BindDbGrid2();
		}


		private void Datagrid2_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
			// Datagrid2 pages through BindDbGrid3.
			Datagrid2.CurrentPageIndex=e.NewPageIndex;
			BindDbGrid3();
		}

		private void Datagrid2_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			String winstr;winstr="<Script language=javascript>";
			// Same popup as the other grids, fed by cell 1 of the selected Datagrid2 row.
			winstr+=" window.open('ProductEdit.aspx?mode=edit&id="+Datagrid2.SelectedItem.Cells[1].Text+"','_blank','left=150,top=50,width=900,height=690,scrollbars=1,toolbar=1,resizable=1');";
			winstr+="</script>";
			Response.Write(winstr);
		}
	}
}
