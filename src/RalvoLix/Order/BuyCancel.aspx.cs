/*
 * Lists the rows of Melvovex_TalbeTra_SaleProductCancel whose class is 采购退款 in a paged grid, with
 * a keyword search on a column picked from a drop-down list. Every path goes back through
 * BindDbGrid1, which queries, writes the footer totals, sets the page size from the session and
 * binds. The search, paging and delete handlers each set CurrentPageIndex first so that the rebind
 * shows the right page. The print button hands the current page's cells to a shared print page
 * through the session.
 */
namespace RalvoLix.Order
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using WebHelp;

	/// <summary>
	///		采购退款
	/// </summary>
	public class BuyCancel : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.TextBox TextBox1;
		protected System.Web.UI.WebControls.DropDownList DropDownList1;
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.DataGrid DataGrid1;
		protected System.Web.UI.WebControls.Button Button3;
		protected System.Web.UI.WebControls.Label Lgrid;

		private void Page_Load(object sender, System.EventArgs e)
		{
			// On the first load TextBox1 is still empty, so every row is listed.
			if (!Page.IsPostBack) BindDbGrid1(TextBox1.Text);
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
			this.Button3.Click += new System.EventHandler(this.Button3_Click);
			this.DataGrid1.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.DataGrid1_PageIndexChanged);
			this.DataGrid1.DeleteCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.DataGrid1_DeleteCommand);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void Button1_Click(object sender, System.EventArgs e)
		{
			// Goes back to page 0 because the new filter may return fewer pages than the current
			// index.
			DataGrid1.CurrentPageIndex = 0;
			BindDbGrid1(TextBox1.Text);
		}

		/// <summary>
		/// The drop-down value is placed into the SQL as the column name, and the typed text is
		/// matched anywhere inside it with LIKE '%text%'.
		/// </summary>
		private void BindDbGrid1(string TextBox1)
		{
			string sqlstr="select * from Melvovex_TalbeTra_SaleProductCancel where DeleteFlag='N' and Melvovex_TalbeTra_Class='采购退款'";

			if (TextBox1!=String.Empty && TextBox1!=null)
				sqlstr=sqlstr + " AND " + DropDownList1.SelectedValue + 
					" like '%" + TextBox1.Replace("'","''") + "%'";
			
				
			sqlstr=sqlstr + " order by id desc ";


			DataSet ds = new DataSet();
			ADOHelper myHelper =  new ADOHelper();
			ds=myHelper.ExecuteGet(sqlstr);

			decimal num=0;
			decimal amount=0;
			// The totals cover every matching row across all pages, not only the page on screen.
			for (int i=0;i<ds.Tables[0].Rows.Count;i++)
			{
				num=num+Convert.ToDecimal(ds.Tables[0].Rows[i]["Melvovex_TalbeTra_Num"]);
				amount=amount+Convert.ToDecimal(ds.Tables[0].Rows[i]["Melvovex_TalbeTra_Amount"]);
			}

			DataGrid1.Columns[0].FooterText="合计：";
			DataGrid1.Columns[4].FooterText=num.ToString();
			DataGrid1.Columns[5].FooterText=amount.ToString();

			myHelper.DisposeD();
			// Session["PageSizeB"] must hold a number, or the conversion throws before binding.
			DataGrid1.PageSize = Convert.ToInt32(Session["PageSizeB"].ToString()) ; 
			DataGrid1.DataSource =ds.Tables[0] .DefaultView;
			DataGrid1.DataBind();

			// DataGrid1.Items holds only the current page, so this count is at most PageSize.
			Lgrid.Text="当前页有" + DataGrid1.Items.Count.ToString() + "条记录; 当前设置" + DataGrid1.PageSize.ToString()+"条记录/每页";
		}

		private void DataGrid1_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
			DataGrid1.CurrentPageIndex = e.NewPageIndex ; 
			BindDbGrid1(TextBox1.Text);
		}

		private void Button3_Click(object sender, System.EventArgs e)
		{
			DataTable MyTable = new DataTable();
			DataRow MyRow; 
			// Exports only the current page's items, 11 columns each, as text.
			for (int i=0;i<11;i++)
			{
				MyTable.Columns.Add(new DataColumn(DataGrid1.Columns[i].HeaderText, typeof(string)));
			}
			for (int j=0;j<DataGrid1.Items.Count;j++)
			{
				MyRow=MyTable.NewRow();
				for (int k=0;k<11;k++)
				{
					MyRow[k]=DataGrid1.Items[j].Cells[k].Text;
				}
				MyTable.Rows.Add(MyRow);
			}
			Session["PrintInfo"]=MyTable;
			Response.Redirect("../include/PrintInfoWord.aspx");
		}

		private void DataGrid1_DeleteCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			ADOHelper myHelper=new ADOHelper();
			// Cell 0 of the clicked row holds the Id used for the delete.
			string sqlstr="delete  from Melvovex_TalbeTra_SaleProductCancel where Id=" + e.Item.Cells[0].Text;
			myHelper.ExecuteUpdate(sqlstr);

			myHelper.DisposeD();
			// When the last row on a later page is deleted, the index steps back one page so the
			// rebind does not point past the new last page.
			if (DataGrid1.Items.Count == 1 && DataGrid1.CurrentPageIndex > 0)
				DataGrid1.CurrentPageIndex = DataGrid1.CurrentPageIndex - 1;
			BindDbGrid1(TextBox1.Text);
		}	
	}
}
