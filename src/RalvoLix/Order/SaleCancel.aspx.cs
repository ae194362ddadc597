/*
 * Lists non-deleted rows of class 销售退款 from the product-cancel table in a paged grid, with
 * quantity and amount totals and an optional LIKE search on a column picked from DropDownList1.
 * Each handler that changes the view sets CurrentPageIndex and then calls BindDbGrid1, which
 * requeries and rebinds everything.
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace RalvoLix.Order
{
	public class SaleCancel : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.TextBox TextBox1;
		protected System.Web.UI.WebControls.DropDownList DropDownList1;
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.DataGrid DataGrid1;
		protected System.Web.UI.WebControls.Button Button2;
		protected System.Web.UI.WebControls.Label Lgrid;


		private void Page_Load(object sender, System.EventArgs e)
		{
			if (!this.IsPostBack)
			{
				BindDbGrid1(TextBox1.Text);
			}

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
			this.DataGrid1.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.DataGrid1_PageIndexChanged);
			this.DataGrid1.DeleteCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.DataGrid1_DeleteCommand);
			this.DataGrid1.SelectedIndexChanged += new System.EventHandler(this.DataGrid1_SelectedIndexChanged);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		private void Button1_Click(object sender, System.EventArgs e)
		{
			// Resets to the first page because a narrower search can leave fewer pages than the
			// current index, and DataBind rejects an index past the last page.
			DataGrid1.CurrentPageIndex=0;
			BindDbGrid1(TextBox1.Text);
		}

		private void DataGrid1_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
			DataGrid1.CurrentPageIndex =e.NewPageIndex; // 指定出新的当前页
			BindDbGrid1(TextBox1.Text);
		}
		/// <summary>
		/// The column filter applies only when the text is non-empty and the selected value is an
		/// item of the list. The text can match anywhere in that column.
		/// </summary>
		private void BindDbGrid1(string TextBox1)
		{
			string searchsql = "select * from Melvovex_TalbeTra_SaleProductCancel where DeleteFlag='N' and Melvovex_TalbeTra_Class='销售退款'";
			if (TextBox1 != string.Empty && TextBox1 != null && DropDownList1.Items.FindByValue(DropDownList1.SelectedValue) != null)
				searchsql =searchsql+" AND "+DropDownList1.SelectedValue +" like '%"+TextBox1.Replace("'","''")+"%'";
			searchsql+=" order by id desc ";
			System.Data.DataSet ds=new DataSet();
			WebHelp.ADOHelper ado=new WebHelp.ADOHelper();
			ds=ado.ExecuteGet(searchsql);
			decimal totalNum=new decimal(0);
			decimal totalAmount=new decimal(0);
			// The totals cover the whole result, not just the displayed page.
			for (int k=0;k<ds.Tables[0].Rows.Count;k++)
			{
				totalNum+=System.Convert.ToDecimal(ds.Tables[0].Rows[k]["Melvovex_TalbeTra_Num"]);
				totalAmount+=System.Convert.ToDecimal(ds.Tables[0].Rows[k]["Melvovex_TalbeTra_Amount"]);
			}
			DataGrid1.Columns[0].FooterText="合计：";
			DataGrid1.Columns[4].FooterText=totalNum.ToString();
			DataGrid1.Columns[5].FooterText=totalAmount.ToString();
			ado.DisposeD();
			// Session["PageSizeB"] must be set, or ToString throws.
			DataGrid1.PageSize=System.Convert.ToInt32(Session["PageSizeB"].ToString());	//设置每页的尺寸
			DataGrid1.DataSource=ds.Tables[0].DefaultView; // 为DataGrid控件指定数据源
			DataGrid1.DataBind(); // 绑定数据源到DataGrid 控件
			Lgrid.Text="当前页有"+DataGrid1.Items.Count.ToString()+"条记录; 当前设置"+DataGrid1.PageSize.ToString()+"条记录/每页";
		}

		/// <summary>
		/// Exports only the current page, since a paged DataGrid's Items holds just the displayed
		/// rows.
		/// </summary>
		private void Button2_Click(object sender, System.EventArgs e)
		{
			System.Data.DataTable Table=new System.Data.DataTable();
			DataRow myRow;
			for(int i=0;i<11;i++)
				Table.Columns.Add(new DataColumn(DataGrid1.Columns[i].HeaderText,typeof(string)));
			for(int k=0;k<DataGrid1.Items.Count;k++)
			{
				myRow=Table.NewRow();
				for(int h=0;h<11;h++)
					myRow[h]=((TableRow)DataGrid1.Items[k]).Cells[h].Text;
				Table.Rows.Add(myRow);
			}
			Session["PrintInfo"]=Table;
			Response.Redirect("../include/PrintInfoWord.aspx");
		}

		private void DataGrid1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		}

		private void DataGrid1_DeleteCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			WebHelp.ADOHelper ado=new WebHelp.ADOHelper();
			// Removes the row outright by the Id in cell 0, rather than setting DeleteFlag.
			string searchsql = "delete  from Melvovex_TalbeTra_SaleProductCancel where Id="+((TableRow)e.Item).Cells[0].Text;
			ado.ExecuteUpdate(searchsql);
			ado.DisposeD();
			// Steps back a page when the last row on a later page is deleted. Example: 21 rows at
			// 10 per page, on page index 2 with one item; after the delete, 20 rows make two
			// pages, so the index drops to 1.
			if(DataGrid1.Items.Count<=1&&DataGrid1.CurrentPageIndex>0)
				DataGrid1.CurrentPageIndex--;
			BindDbGrid1(TextBox1.Text);
		}
	}
}
