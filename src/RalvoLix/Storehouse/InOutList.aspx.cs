/*
 * Lists stock transfer rows (DeleteFlag 'N', either transfer class) newest first in a paged
 * DataGrid. BindDbGrid1 is the one query path: first load, the search button and page changes all
 * call it with the search text, and it also writes quantity and amount totals into the footer.
 * BtAdd opens the edit page in add mode.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using WebHelp;

namespace RalvoLix.Storehouse
{
	public class InOutList : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.TextBox TextBox1;
		protected System.Web.UI.WebControls.DropDownList DropDownList1;
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.Button BtAdd;
		protected System.Web.UI.WebControls.DataGrid DataGrid1;
		protected System.Web.UI.WebControls.Label Lgrid;
 
		private void Page_Load(object sender, System.EventArgs e)
		{
			// Postbacks skip this bind; the search and paging handlers rebind themselves.
			if (!IsPostBack)
				BindDbGrid1(TextBox1.Text);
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
			this.BtAdd.Click += new System.EventHandler(this.BtAdd_Click);
			this.DataGrid1.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.DataGrid1_PageIndexChanged);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		private void Button1_Click(object sender, System.EventArgs e)
		{
			// Back to the first page so a smaller result is not asked for a page past its end.
			DataGrid1.CurrentPageIndex = 0;
			BindDbGrid1(TextBox1.Text);
		}

		//数据库绑定到GRID，绑定数据，页面布局
		private void BindDbGrid1(string TextBox1)
		{
			string SourceSql;

			SourceSql="select * from Melvovex_TalbeTra_StoreProduct where DeleteFlag='N' and (Melvovex_TalbeTra_Class='调拨出库' or Melvovex_TalbeTra_Class='调拨入库')";
			if (TextBox1==string.Empty||TextBox1==null)
			{
			}
			else
			{
				// The chosen column name is bracketed with ']' doubled, and the text has quotes
				// doubled and sits between % wildcards, so "abc" becomes like '%abc%'; a % or _
				// typed by the user also acts as a wildcard.
				SourceSql+=" AND ["+DropDownList1.SelectedValue.Replace("]","]]")+"] like '%"+TextBox1.Replace("'","''")+"%'" ;
			}
			SourceSql+=" order by id desc ";
			DataSet dsCustom=new DataSet ();
			WebHelp.ADOHelper strCn=new WebHelp.ADOHelper ();
			dsCustom=strCn.ExecuteGet (SourceSql);
			decimal totalnum=Convert.ToDecimal(0),totalamount=Convert.ToDecimal(0);
			// Totals cover every matching row, not just the shown page, and count outbound and
			// inbound quantities alike, e.g. rows of 5 and 3 give 8.
			for(int i=0;i<dsCustom.Tables[0].Rows.Count;i++)
			{
				totalnum=totalnum+Convert.ToDecimal(dsCustom.Tables[0].Rows[i]["Melvovex_TalbeTra_Num"]);
				totalamount=totalamount+Convert.ToDecimal(dsCustom.Tables[0].Rows[i]["Melvovex_TalbeTra_Amount"]);
			}
			DataGrid1.Columns[0].FooterText="合计：";
			DataGrid1.Columns[3].FooterText=totalnum.ToString();
			DataGrid1.Columns[4].FooterText=totalamount.ToString();
			strCn.DisposeD ();

			// Session key PageSizeB must hold an integer string.
			DataGrid1.PageSize=Convert.ToInt32(Session["PageSizeB"].ToString());
			DataGrid1.DataSource=dsCustom.Tables[0].DefaultView;
			DataGrid1.DataBind ();
			Lgrid.Text="当前页有"+DataGrid1.Items.Count.ToString ()+"条记录; 当前设置"+DataGrid1.PageSize.ToString()+"条记录/每页";
		}

		private void BtAdd_Click(object sender, System.EventArgs e)
		{
			Response.Redirect("InOutEdit.aspx?dotype=add");
		}

		private void DataGrid1_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
			DataGrid1.CurrentPageIndex = e.NewPageIndex; 
			BindDbGrid1(TextBox1.Text);
		}


	}
}
