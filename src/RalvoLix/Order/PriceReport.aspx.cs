/*
 * Code-behind for a price report page that lists master rows in DataGrid1 and, when the query
 * string has an id, that report's detail rows in Datagrid2. Both binders build SQL text from
 * session values, the search box, the column chosen in DropDownList1 and the query string, and
 * both filter rows by the same public-or-own-department rule. The page index of DataGrid1 is
 * written to the "melvovex" cookie on paging and read back when the page is opened with an id. On
 * first load, a permission level read for the session's employee decides whether the page ends
 * early and whether the add and search buttons show.
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using WebHelp;

namespace RalvoLix.Order
{
	public class PriceReport : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.TextBox TextBox1;
		protected System.Web.UI.WebControls.DropDownList DropDownList1;
		protected System.Web.UI.WebControls.DataGrid DataGrid1;
		protected System.Web.UI.WebControls.DataGrid Datagrid2;
		protected System.Web.UI.WebControls.Label Lgrid;
		protected System.Web.UI.WebControls.Button BtAdd;
		protected System.Web.UI.WebControls.Button Button1;

		/// <summary>
		/// Doubles each single quote so the value fits inside a quoted SQL literal, e.g. a'b
		/// becomes a''b; null comes back as null.
		/// </summary>
		private static string SqlText(string value)
		{
			return value == null ? null : value.Replace("'", "''");
		}

		/// <summary>
		/// Wraps a column name in brackets and doubles any closing bracket, e.g. a]b becomes
		/// [a]]b].
		/// </summary>
		private static string SqlName(string name)
		{
			return "[" + name.Replace("]", "]]") + "]";
		}

		private void BindDbGrid1(string TextBox1)
		{
			string SqlString="select * from Melvovex_TalbeTra_PriceReport where DeleteFlag='N' and (Melvovex_TalbeTra_IsPublic='Y' or Melvovex_TalbeTra_Department='" +SqlText(Session["Department"].ToString()) + "' )";
			if(TextBox1 != string.Empty && TextBox1 != null)
				SqlString=SqlString + " AND "+ SqlName(DropDownList1.SelectedValue) + " like '%"+ SqlText(TextBox1) +"%'";
			string CompanyIDclient=Request.QueryString["Client"];
			if(CompanyIDclient != string.Empty && CompanyIDclient != null)
				SqlString=SqlString + " AND Melvovex_TalbeTra_Clientid =" + Convert.ToInt64(CompanyIDclient).ToString() + ""; 
			SqlString=SqlString + " order by Melvovex_TalbeTra_Id desc ";
			DataSet objDataSet = new DataSet();
			ADOHelper objADOHelper = new ADOHelper();
			objDataSet  = objADOHelper.ExecuteGet(SqlString);
			objADOHelper.DisposeD();
			DataGrid1.PageSize= Convert.ToInt32(Session["PageSizeB"].ToString());
			// Pulls the page index back when fewer rows remain, e.g. 25 rows at 10 per page with
			// index 3: 30 >= 25, so the index becomes 24 / 10 = 2; with no rows it becomes 0.
			if (DataGrid1.CurrentPageIndex * DataGrid1.PageSize >= objDataSet.Tables[0].Rows.Count)
				DataGrid1.CurrentPageIndex = Math.Max(0, (objDataSet.Tables[0].Rows.Count - 1) / DataGrid1.PageSize);
			DataGrid1.DataSource = objDataSet.Tables[0].DefaultView;
			DataGrid1.DataBind();
			Lgrid.Text="共有" + objDataSet.Tables[0].Rows.Count.ToString() + "条记录; 当前设置" + DataGrid1.PageSize.ToString() + "条记录/每页";
		}
		private void BindDbGrid2(string id)
		{
			// Detail rows come back only if their parent report passes the same
			// public-or-department rule as the master list.
			string SqlString="select * from Melvovex_TalbeTra_PriceReportDetail where Melvovex_TalbeTra_FId='" + SqlText(id) + "' and  DeleteFlag='N' and Melvovex_TalbeTra_FId in (select Melvovex_TalbeTra_Id from Melvovex_TalbeTra_PriceReport where Melvovex_TalbeTra_IsPublic='Y' or Melvovex_TalbeTra_Department='" + SqlText(Session["Department"].ToString()) + "') ";
			SqlString=SqlString + " order by Melvovex_TalbeTra_Id ";
			DataSet objDataSet = new DataSet();
			ADOHelper objADOHelper = new ADOHelper();
			objDataSet  = objADOHelper.ExecuteGet(SqlString);
			decimal sum1=0;
			decimal sum2=0;
			// The totals cover every returned row, not just the rows on the current page.
			for(int i=0;i<objDataSet.Tables[0].Rows.Count;i++)
			{
				sum1 +=System.Convert.ToDecimal( objDataSet.Tables[0].Rows[i]["Melvovex_TalbeTra_MarketPrice"] );
				sum2 +=System.Convert.ToDecimal( objDataSet.Tables[0].Rows[i]["Melvovex_TalbeTra_AgentPrice"] );
			}
			// Footer text goes to columns 0, 3 and 4 by position, so it depends on the grid's
			// column order.
			Datagrid2.Columns[0].FooterText="合计：";
			Datagrid2.Columns[3].FooterText=sum1.ToString();
			Datagrid2.Columns[4].FooterText=sum2.ToString();

			objADOHelper.DisposeD();

			Datagrid2.PageSize= Convert.ToInt32(Session["PageSizeB"].ToString());
			Datagrid2.DataSource = objDataSet.Tables[0].DefaultView;
			Datagrid2.DataBind();
			Lgrid.Text="当前页有" + Datagrid2.Items.Count.ToString() + "条记录; 当前设置" + Datagrid2.PageSize.ToString() + "条记录/每页";
		}

		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			if(!IsPostBack)
			{
				BindDbGrid1(TextBox1.Text);
				if(Request.QueryString["id"]!=null)
				{
					// Restores the saved page when the page is opened with an id; when there is no
					// id, the saved page is reset to 0 instead.
					if (Request.Cookies["melvovex"] != null && Request.Cookies["melvovex"]["ipage"] != null) 
						DataGrid1.CurrentPageIndex = Convert.ToInt32(Request.Cookies["melvovex"]["ipage"]);
					BindDbGrid2(Request.QueryString["id"]);
					// Binds again so the restored page index applies; this also overwrites the
					// Lgrid text that BindDbGrid2 just set.
					BindDbGrid1(TextBox1.Text);
				}
				else
					Response.Cookies["melvovex"]["ipage"] = "0";
				#region 权限部分
				// Below level 1, writes an alert script and Response.End stops the page.
				if(Employee.Employee.getint("e1",Convert.ToInt32(Session["EmployeeCode"])) < 1)
				{
					string strSc = "<Script language=javascript>";
					strSc += " alert('很抱歉，您没有访问这个页面的权限。');";
					strSc += "</script>";
					Response.Write(strSc);
					Response.End();
				}
				if(Employee.Employee.getint("e1",Convert.ToInt32(Session["EmployeeCode"])) < 2)//[0（无权限） 1(浏览) 2(全新) 3(修改) 4(删除)]
				{
					Button1.Visible = false;
					BtAdd.Visible = false;
				}

				if(Employee.Employee.getint("e1",Convert.ToInt32(Session["EmployeeCode"])) >= 2)//[0（无权限） 1(浏览) 2(全新) 3(修改) 4(删除)]
				{
					Button1.Visible = true;
					BtAdd.Visible = true;
				}
				#endregion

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
			this.BtAdd.Click += new System.EventHandler(this.Button2_Click);
			this.DataGrid1.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.DataGrid1_PageIndexChanged);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void Button2_Click(object sender, System.EventArgs e)
		{
			Response.Redirect("PriceReportAdd.aspx");
		}

		private void Button1_Click(object sender, System.EventArgs e)
		{
			// A new search starts from the first page.
			DataGrid1.CurrentPageIndex = 0;
			BindDbGrid1(TextBox1.Text);
		}

		private void DataGrid1_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
			DataGrid1.CurrentPageIndex = e.NewPageIndex;
			// Saves the page index so a later load with an id can return to it.
			Response.Cookies["melvovex"]["ipage"] = DataGrid1.CurrentPageIndex.ToString();
			BindDbGrid1(TextBox1.Text);
		}
	}
}
