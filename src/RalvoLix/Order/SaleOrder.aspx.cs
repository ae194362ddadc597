/*
 * Lists sale orders in three paged grids and, when an id is in the query string, that order's
 * detail lines and notes. Page_Load first gates access on the level that Employee.Employee.getint
 * returns for "g9" and the session employee. On the first request it then restores saved grid
 * pages from the "melvovex" cookie and binds everything. Each BindDbGrid method builds SQL from
 * the shared search box, the drop-down column choice and the optional Client query value, loads a
 * DataSet through ADOHelper and binds it. The page-change handlers save the new index to the
 * cookie and rebind only their own grid.
 */
namespace RalvoLix.Order
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using WebHelp;
	using System.Data.OleDb;

	public class SaleOrder : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.TextBox TextBox1;
		protected System.Web.UI.WebControls.DropDownList DropDownList1;
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.Button BtAdd;
		protected System.Web.UI.WebControls.Label Label3;
		protected System.Web.UI.WebControls.DataGrid DataGrid1;
		protected System.Web.UI.WebControls.Label Label4;
		protected System.Web.UI.WebControls.DataGrid Datagrid3;
		protected System.Web.UI.WebControls.Label Lgrid1;
		protected System.Web.UI.WebControls.Label Lgrid2;
		protected System.Web.UI.WebControls.Label Lgrid;
		protected System.Web.UI.WebControls.Label Label5;
		protected System.Web.UI.WebControls.DataGrid Datagrid4;
		protected System.Web.UI.WebControls.Label Lgrid4;
		protected System.Web.UI.WebControls.DataGrid DataGridNote;
		protected System.Web.UI.WebControls.DataGrid Datagrid2;

		private void Page_Load(object sender, System.EventArgs e)
		{
			this.DataGrid1.Columns[1].Visible=false;
			this.Datagrid3.Columns[1].Visible=false;
			this.Datagrid4.Columns[1].Visible=false;
			// A level below 1 writes an alert script and ends the response, so nothing below runs
			// or binds. Convert.ToInt32 turns a missing EmployeeCode session value into 0.
			if(Employee.Employee.getint("g9",Convert.ToInt32(Session["EmployeeCode"]))<1)
			{
				string strScript="<Script language=javascript>";
				strScript+=" alert('很抱歉，您没有访问这个页面的权限。');";
				strScript+="</script>";
				Response.Write(strScript);
				Response.End();
			}
			if(Employee.Employee.getint("g9",Convert.ToInt32(Session["EmployeeCode"]))<2)
			{
				this.Button1.Visible=false;
				this.BtAdd.Visible=false;
			}
			if(Employee.Employee.getint("g9",Convert.ToInt32(Session["EmployeeCode"]))>=2)
			{
				this.Button1.Visible=true;
				this.BtAdd.Visible=true;
			}
			// Only from level 3 is column 1 of the three order grids shown again; the first lines
			// of this method hide it on every request.
			if(Employee.Employee.getint("g9",Convert.ToInt32(Session["EmployeeCode"]))>=3)
			{
				this.DataGrid1.Columns[1].Visible=true;
				this.Datagrid3.Columns[1].Visible=true;
				this.Datagrid4.Columns[1].Visible=true;

			}
			if(!this.IsPostBack)
			{
				if(Request.QueryString["id"] != null)
				{
					// Saved indexes are applied before binding. The bind methods reset an index
					// past the last row to 0, and PageIndex turns bad text into 0.
					if(Request.Cookies["melvovex"]!=null&&Request.Cookies["melvovex"]["ipage1"]!=null)   this.DataGrid1.CurrentPageIndex=PageIndex(Request.Cookies["melvovex"]["ipage1"]);
					if(Request.Cookies["melvovex"]!=null&&Request.Cookies["melvovex"]["ipage3"]!=null)   this.Datagrid3.CurrentPageIndex=PageIndex(Request.Cookies["melvovex"]["ipage3"]);
					if(Request.Cookies["melvovex"]!=null&&Request.Cookies["melvovex"]["ipage4"]!=null)   this.Datagrid4.CurrentPageIndex=PageIndex(Request.Cookies["melvovex"]["ipage4"]);

					BindDbGrid2(Request.QueryString["id"]);
					BindDbGridNote();
				}
				else
				{
					Response.Cookies["melvovex"]["ipage"]="0";
				}
				// Runs on every first load, with or without an id, so the three order lists always
				// appear, filtered by whatever TextBox1 holds at this point.
				BindDbGrid1(this.TextBox1.Text);
				BindDbGrid3(this.TextBox1.Text);
				BindDbGrid4(this.TextBox1.Text);
			}
		}

		/// <summary>
		/// Doubles each single quote so the value can sit inside a quoted SQL literal: O'Neil
		/// becomes O''Neil. A null passes through and concatenates as an empty string.
		/// </summary>
		private static string SqlText(string value)
		{
			return value==null ? null : value.Replace("'","''");
		}

		/// <summary>
		/// True only for a non-empty run of ASCII 0-9, so "42" passes and "-1", " 42" or "" fail.
		/// The Client value is spliced into SQL unquoted, so only values that pass are used.
		/// </summary>
		private static bool IsDigits(string value)
		{
			if(value==null||value.Length==0) return false;
			foreach(char ch in value)
			{
				if(ch<'0'||ch>'9') return false;
			}
			return true;
		}

		/// <summary>
		/// Checks the drop-down value before it is spliced in as a column name: it may hold only
		/// letters, digits and underscores and may not start with a digit. char.IsLetterOrDigit
		/// also accepts non-ASCII letters.
		/// </summary>
		private static bool IsColumnName(string value)
		{
			if(value==null||value.Length==0) return false;
			if(char.IsDigit(value[0])) return false;
			foreach(char ch in value)
			{
				if(!char.IsLetterOrDigit(ch)&&ch!='_') return false;
			}
			return true;
		}

		/// <summary>
		/// Turns cookie text into a page index: negative numbers clamp to 0, and text that is not
		/// an integer or is out of Int32 range gives 0.
		/// </summary>
		private static int PageIndex(string value)
		{
			try { return Math.Max(0,Convert.ToInt32(value)); }
			catch(FormatException) { return 0; }
			catch(OverflowException) { return 0; }
		}

		#region private void BindDbGridNote()
		//=====================================================
		private void BindDbGridNote()
		{
			// Notes for the order in the query string, newest first; the id is compared as quoted
			// text.
			string sql="select * from Melvovex_TalbeTra_Note where DeleteFlag='N' and Melvovex_TalbeTra_Type='销售' and Melvovex_TalbeTra_ObjectId='"+SqlText(Request.QueryString["id"])+"'";
			sql+=" order by Melvovex_TalbeTra_Time desc";
			DataSet ds1=new DataSet();
			ADOHelper myado=new ADOHelper();
			ds1=myado.ExecuteGet(sql);
			myado.DisposeD(); 
			// Session["PageSizeS"] must hold an integer string, here and in the three order grids.
			DataGridNote.PageSize=Convert.ToInt32(Session["PageSizeS"].ToString());
			DataGridNote.DataSource=ds1.Tables[0].DefaultView;
			DataGridNote.DataBind();
		} 
		#endregion
		#region private void BindDbGrid1()
		//=====================================================
		private void BindDbGrid1(string TextBox1)
		{
			// Selects orders that are pre-orders, checked and not yet sold; the search and Client
			// filters are appended as further AND terms.
			string sql="select * from Melvovex_TalbeTra_Sale where DeleteFlag='N' and IsPre='Y' and Checked='Y' and IsSale='N'";
			if(TextBox1!=string.Empty&&TextBox1!=null&&IsColumnName(DropDownList1.SelectedValue))sql+=" AND "+DropDownList1.SelectedValue.ToString()+" like '%"+SqlText(TextBox1)+"%'";
			string id=Request.QueryString["Client"];
			if(id!=string.Empty&&id!=null&&IsDigits(id))sql+=" AND Melvovex_TalbeTra_Clientid ="+id+"";
			sql+=" order by Melvovex_TalbeTra_Id desc ";
			DataSet ds2=new DataSet();
			ADOHelper myado=new ADOHelper();
			ds2=myado.ExecuteGet(sql);
			myado.DisposeD(); 
			DataGrid1.PageSize=Convert.ToInt32(Session["PageSizeS"].ToString());
			// Resets a page past the end. With PageSize 10, a restored index 3 and 25 rows, 30 >=
			// 25 gives page 0; an empty result also gives 0.
			if(DataGrid1.CurrentPageIndex*DataGrid1.PageSize>=ds2.Tables[0].Rows.Count) DataGrid1.CurrentPageIndex=0;
			DataGrid1.DataSource=ds2.Tables[0].DefaultView;
			DataGrid1.DataBind();
			// Unlike the other labels, this one shows the query's total row count, not the rows on
			// the current page.
			Lgrid.Text="共有"+ds2.Tables[0].Rows.Count.ToString()+"条记录; 当前设置"+DataGrid1.PageSize.ToString()+"条记录/每页"; 
		}
		#endregion
		#region private void BindDbGrid3()
		//=====================================================
		private void BindDbGrid3(string TextBox1)
		{
			// DISTINCT is needed because the join yields one header row per matching detail line.
			string sql="SELECT  distinct b.Melvovex_TalbeTra_id,b.* FROM Melvovex_TalbeTra_Sale b INNER JOIN  Melvovex_TalbeTra_SaleDetail d ON ";
			sql+=" b.Melvovex_TalbeTra_Id = d.Melvovex_TalbeTra_FId";
			sql+=" WHERE (b.DeleteFlag = 'N') AND (d.DeleteFlag = 'N') AND (b.IsSale = 'Y') AND  (d.Melvovex_TalbeTra_Amount - d.Melvovex_TalbeTra_PayAmount = 0)";
			// The join keeps orders with at least one settled line, and NOT EXISTS drops any order
			// with an unsettled one. Only sold orders whose every non-deleted line has Amount
			// equal to PayAmount remain. Orders with no detail lines appear neither here nor in
			// Datagrid4.
			sql+=" AND NOT EXISTS (SELECT 1 FROM Melvovex_TalbeTra_SaleDetail u WHERE u.Melvovex_TalbeTra_FId = b.Melvovex_TalbeTra_Id AND u.DeleteFlag = 'N' AND u.Melvovex_TalbeTra_Amount - u.Melvovex_TalbeTra_PayAmount <> 0)";
			if(TextBox1!=string.Empty&&TextBox1!=null&&IsColumnName(DropDownList1.SelectedValue))sql+=" AND b."+DropDownList1.SelectedValue.ToString()+" like '%"+SqlText(TextBox1)+"%'";
			string id=Request.QueryString["Client"];
			if(id!=string.Empty&&id!=null&&IsDigits(id))sql+=" AND b.Melvovex_TalbeTra_Clientid ="+id+"";
			sql+=" order by b.Melvovex_TalbeTra_Id desc ";
			DataSet ds2=new DataSet();
			ADOHelper myado=new ADOHelper();
			ds2=myado.ExecuteGet(sql);
			myado.DisposeD(); 
			Datagrid3.PageSize=Convert.ToInt32(Session["PageSizeS"].ToString());
			if(Datagrid3.CurrentPageIndex*Datagrid3.PageSize>=ds2.Tables[0].Rows.Count) Datagrid3.CurrentPageIndex=0;
			Datagrid3.DataSource=ds2.Tables[0].DefaultView;
			Datagrid3.DataBind();
			// Items.Count is the number of rows bound on the current page.
			Lgrid1.Text="当前页有"+Datagrid3.Items.Count.ToString()+"条记录; 当前设置"+Datagrid3.PageSize.ToString()+"条记录/每页"; 

		}
		#endregion
		#region private void BindDbGrid4()
		//=====================================================

		private void BindDbGrid4(string TextBox1)
		{
			string sql="SELECT  distinct b.Melvovex_TalbeTra_id,b.* FROM Melvovex_TalbeTra_Sale b INNER JOIN  Melvovex_TalbeTra_SaleDetail d ON ";
			sql+=" b.Melvovex_TalbeTra_Id = d.Melvovex_TalbeTra_FId";
			sql+=" WHERE (b.DeleteFlag = 'N') AND (d.DeleteFlag = 'N')  AND (b.IsSale = 'Y') AND  (d.Melvovex_TalbeTra_Amount - d.Melvovex_TalbeTra_PayAmount <> 0)";
			if(TextBox1!=string.Empty&&TextBox1!=null&&IsColumnName(DropDownList1.SelectedValue))sql+=" AND b."+DropDownList1.SelectedValue.ToString()+" like '%"+SqlText(TextBox1)+"%'";
			string id=Request.QueryString["Client"];
			if(id!=string.Empty&&id!=null&&IsDigits(id))sql+=" AND b.Melvovex_TalbeTra_Clientid ="+id+"";
			sql+=" order by b.Melvovex_TalbeTra_Id desc ";
			DataSet ds2=new DataSet();
			ADOHelper myado=new ADOHelper();
			ds2=myado.ExecuteGet(sql);
			myado.DisposeD(); 
			Datagrid4.PageSize=Convert.ToInt32(Session["PageSizeS"].ToString());
			if(Datagrid4.CurrentPageIndex*Datagrid4.PageSize>=ds2.Tables[0].Rows.Count) Datagrid4.CurrentPageIndex=0;
			Datagrid4.DataSource=ds2.Tables[0].DefaultView;
			Datagrid4.DataBind();
			Lgrid4.Text="当前页有"+Datagrid4.Items.Count.ToString()+"条记录; 当前设置"+Datagrid4.PageSize.ToString()+"条记录/每页"; 
		}
		#endregion
		#region private void BindDbGrid2()
		//===============================
		private void BindDbGrid2(string id)
		{
			// Detail lines of one order by parent id, in id order.
			string sql="select * from Melvovex_TalbeTra_SaleDetail where Melvovex_TalbeTra_FId='"+SqlText(id)+"' and  DeleteFlag='N' ";
			sql+=" order by Melvovex_TalbeTra_Id ";
			DataSet ds2=new DataSet();
			ADOHelper myado=new ADOHelper();
			ds2=myado.ExecuteGet(sql);
			//计算合计结果
			int snum=0;
			decimal famount=new decimal(0);
			decimal fccost=new decimal(0);
			// Totals cover every row of the result, not just the visible page. For example, Num 2
			// and 3 with Amount 10.5 and 4 give footers 5 and 14.5. A DBNull in any of the three
			// columns makes the conversion throw.
			for(int i=0;i<ds2.Tables[0].Rows.Count;i++)
			{
				snum+=Convert.ToInt32(ds2.Tables[0].Rows[i]["Melvovex_TalbeTra_Num"]);
				famount+=Convert.ToDecimal(ds2.Tables[0].Rows[i]["Melvovex_TalbeTra_Amount"]);
				fccost+=Convert.ToDecimal(ds2.Tables[0].Rows[i]["Melvovex_TalbeTra_PayAmount"]);
			}
			// Footer texts are set before DataBind so the bound grid renders them.
			Datagrid2.Columns[0].FooterText=("合计：");
			Datagrid2.Columns[3].FooterText=snum.ToString();
			Datagrid2.Columns[5].FooterText=famount.ToString();
			Datagrid2.Columns[6].FooterText=fccost.ToString();
			//===========================
			myado.DisposeD(); 
			// The detail grid takes its page size from the separate PageSizeB session value.
			Datagrid2.PageSize=Convert.ToInt32(Session["PageSizeB"].ToString());
			Datagrid2.DataSource=ds2.Tables[0].DefaultView;
			Datagrid2.DataBind();
			Lgrid2.Text="当前页有"+Datagrid2.Items.Count.ToString()+"条记录; "; 
		}
		#endregion

		#region Web 窗体设计器生成的代码
		/// <summary>
		/// Handlers are attached during Init, before Load and postback events are raised.
		/// </summary>
		protected override void OnInit(EventArgs e)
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
			this.Datagrid4.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.Datagrid4_PageIndexChanged);
			this.Datagrid3.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.Datagrid3_PageIndexChanged);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		/// <summary>
		/// Rebinds all three order grids with the current search text and column. Each keeps its
		/// page index unless that index falls past the new row count.
		/// </summary>
		private void Button1_Click(object sender, System.EventArgs e)
		{
			BindDbGrid1(this.TextBox1.Text);
			BindDbGrid3(this.TextBox1.Text);
			BindDbGrid4(this.TextBox1.Text);
		}

		private void BtAdd_Click(object sender, System.EventArgs e)
		{

		}

		/// <summary>
		/// Stores the chosen page in the ipage1 subkey, which Page_Load restores on a later request
		/// with an id, then rebinds only this grid.
		/// </summary>
		private void DataGrid1_PageIndexChanged(object source,DataGridPageChangedEventArgs e)
		{
			DataGrid1.CurrentPageIndex=e.NewPageIndex;
			Response.Cookies["melvovex"]["ipage1"]=DataGrid1.CurrentPageIndex.ToString();
			BindDbGrid1(TextBox1.Text);
		}

		/// <summary>
		/// Same as DataGrid1's handler, using subkey ipage3.
		/// </summary>
		private void Datagrid3_PageIndexChanged(object source,DataGridPageChangedEventArgs e)
		{
			Datagrid3.CurrentPageIndex=e.NewPageIndex;
			Response.Cookies["melvovex"]["ipage3"]=Datagrid3.CurrentPageIndex.ToString();
			BindDbGrid3(TextBox1.Text);
		}
		/// <summary>
		/// Same as DataGrid1's handler, using subkey ipage4.
		/// </summary>
		private void Datagrid4_PageIndexChanged(object source,DataGridPageChangedEventArgs e)
		{
			Datagrid4.CurrentPageIndex=e.NewPageIndex;
			Response.Cookies["melvovex"]["ipage4"]=Datagrid4.CurrentPageIndex.ToString();
			BindDbGrid4(TextBox1.Text);
		}

	}
}
