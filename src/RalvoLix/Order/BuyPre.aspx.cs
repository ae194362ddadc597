/*
 * Lists purchase pre-orders from Melvovex_TalbeTra_BuyOrder (IsBuyPre='Y', unchecked, not ordered
 * in, not converted to an order) in DataGrid1. When the query string carries "id", it also shows
 * that order's detail lines in Datagrid2 with footer totals, and its notes in DataGridNote. The
 * grid's page index is kept in the "melvovex" cookie so a return visit with an id reopens the same
 * page. The employee's "d1" level from Employee.Employee.getint gates the page, the buttons and
 * the employee filter. Every query is built by string concatenation, with values passed through
 * SqlText, SqlName or SqlNumber.
 */
using System; 
using System.Data; 
using System.Web; 
using System.Web.SessionState; 
using System.Web.UI; 
using System.Web.UI.WebControls; 
using System.Web.UI.HtmlControls;

using RalvoLix;

namespace RalvoLix.Order 
{ 
	///<summary> 
	///BuyPre 的摘要说明。
	///</summary> 
	public class BuyPre : System.Web.UI.Page 
	{ 
		protected System.Web.UI.WebControls.DataGrid Datagrid2; 
		protected System.Web.UI.WebControls.Label Lgrid; 
		protected System.Web.UI.WebControls.DataGrid DataGrid1; 
		protected System.Web.UI.WebControls.Button BtAdd; 
		protected System.Web.UI.WebControls.Button Button1; 
		protected System.Web.UI.WebControls.DropDownList DropDownList1; 
		protected System.Web.UI.WebControls.TextBox TextBox1; 
		protected System.Web.UI.HtmlControls.HtmlForm Form1; 
		protected System.Web.UI.WebControls.Label Label2; 
		protected System.Web.UI.WebControls.DataGrid DataGridNote; 
		protected System.Web.UI.WebControls.Label Label1;			
		private void Page_Load(object sender, System.EventArgs e) 
		{ 
			
			// 在此处放置用户代码以初始化页面 
			if (!IsPostBack) 
			{ 
				BindDbGrid1(TextBox1.Text); 
				if (Request.QueryString["id"] != null) 
				{ 
					if (Request.Cookies["melvovex"] != null && Request.Cookies["melvovex"]["ipage"] != null) 
						this.DataGrid1.CurrentPageIndex = Convert.ToInt32(Request.Cookies["melvovex"]["ipage"]); 
					BindDbGrid2(Request.QueryString["id"]); 
					// Rebinding after setting CurrentPageIndex shows the restored page, which
					// BindDbGrid1 clamps if it is too high. It also runs after BindDbGrid2, so its
					// Lgrid text is the one displayed.
					BindDbGrid1(TextBox1.Text); 
					BindDbGridNote(); 
				} 
				else 
				{ 
					Response.Cookies["melvovex"]["ipage"] = "0"; 
				} 
				// Levels: below 1 writes an alert and ends the response; 1 sees only own records
				// with both buttons hidden; 2 gets the buttons; above 2 also sees every employee's
				// records.
				if (Employee.Employee.getint("d1",Convert.ToInt32(Session["EmployeeCode"]))<1) 
				{
					string scripts;
					scripts="<Script language=javascript>"; 
					scripts+=" alert('很抱歉，您没有访问这个页面的权限。');"; 
					scripts+="</script>"; 
					Response.Write(scripts); 
					Response.End(); 

				}
				if (Employee.Employee.getint("d1",Convert.ToInt32(Session["EmployeeCode"]))<2) 
				{ 
					this.Button1.Visible=false; 
					this.BtAdd.Visible=false; 
				} 
				if (Employee.Employee.getint("d1",Convert.ToInt32(Session["EmployeeCode"]))>=2) 
				{ 
					this.Button1.Visible=true; 
					this.BtAdd.Visible=true; 
				} 
			} 
	
		} 

		/// <summary>
		/// Doubles single quotes so the value fits inside a quoted SQL literal, e.g. O'Neil becomes
		/// O''Neil; null stays null.
		/// </summary>
		private static string SqlText(string value) 
		{ 
			return value == null ? null : value.Replace("'", "''"); 
		} 

		/// <summary>
		/// Brackets a column name and doubles ']', e.g. a]b becomes [a]]b]; null gives [].
		/// </summary>
		private static string SqlName(string value) 
		{ 
			return "[" + (value == null ? "" : value.Replace("]", "]]")) + "]"; 
		} 

		/// <summary>
		/// Passes the value only if every character is an ASCII digit, e.g. "42" stays "42" while
		/// "-5" or "" give "0".
		/// </summary>
		private static string SqlNumber(string value) 
		{ 
			if (value == null || value.Length == 0) return "0"; 
			for (int n = 0; n < value.Length; n++) 
			{ 
				if (value[n] < '0' || value[n] > '9') return "0"; 
			} 
			return value; 
		} 

		private void BindDbGridNote() 
		{ 
			string StrSql="select * from Melvovex_TalbeTra_Note where DeleteFlag='N' and Melvovex_TalbeTra_Type='采购' and Melvovex_TalbeTra_ObjectId='"+SqlText(Request.QueryString["id"])+"'"; 
			StrSql=StrSql +" order by Melvovex_TalbeTra_Time desc" ; 
			DataSet ds = new DataSet(); 
			WebHelp.ADOHelper MyCommHelper = new WebHelp.ADOHelper(); 
			ds=MyCommHelper.ExecuteGet(StrSql); 
			MyCommHelper.DisposeD(); 
			// Notes use the PageSizeS session setting; the other two grids use PageSizeB.
			this.DataGridNote.PageSize=Convert.ToInt32(Session["PageSizeS"].ToString()); 
			this.DataGridNote.DataSource=ds.Tables[0].DefaultView; 
			this.DataGridNote.DataBind(); 
		} 

		/// <summary>
		/// The parameter shadows the TextBox1 field, so the search text is whatever the caller
		/// passes.
		/// </summary>
		private void BindDbGrid1(string TextBox1) 
		{ 
			string strSql; 
			// The system administrator role sees all departments; others see public rows or their
			// own department's.
			if (WebHelp.Stringhelp.IsIn(Session["RightCode"].ToString(),"系统管理员")) 
				strSql="select * from Melvovex_TalbeTra_BuyOrder where DeleteFlag='N' and IsBuyPre='Y' and Checked='N' and IsOrderIn='N' and IsBuyOrder='N'"; 
			else 
				strSql="select * from Melvovex_TalbeTra_BuyOrder where DeleteFlag='N' and IsBuyPre='Y' and Checked='N' and IsOrderIn='N' and IsBuyOrder='N' and (IsPublic=1 or Melvovex_TalbeTra_Department='" + SqlText(Session["Department"].ToString())+ "')" ; 
			if (TextBox1!=string.Empty && TextBox1!=null) 
			{ 
				// The search column comes from DropDownList1 and is matched with a contains-style
				// LIKE.
				strSql=strSql + " AND " + SqlName(this.DropDownList1.SelectedValue) + " like '%" + SqlText(TextBox1) + "%'"; 
			} 
			if (Request.QueryString["Client"]!=string.Empty && Request.QueryString["Client"]!=null) 
			{ 
				strSql=strSql + " AND Melvovex_TalbeTra_Clientid =" + SqlNumber(Request.QueryString["Client"]) + ""; 
			} 
			if (Employee.Employee.getint("d1",Convert.ToInt32(Session["EmployeeCode"]))>2) 
			{ 

			} 
			else 
			{ 
				strSql=strSql + " and Melvovex_TalbeTra_Employee='"+ SqlText(Session["Name"].ToString())+ "'"; 
			} 
			strSql=strSql +" order by Melvovex_TalbeTra_Id desc " ; 
			DataSet ds = new DataSet(); 
			WebHelp.ADOHelper MyCommHelper = new WebHelp.ADOHelper(); 
			ds=MyCommHelper.ExecuteGet(strSql); 
			MyCommHelper.DisposeD(); 
			this.DataGrid1.PageSize=Convert.ToInt32(Session["PageSizeB"].ToString()); 
			// Ceiling division, e.g. 23 rows at 10 per page gives (23+9)/10 = 3 pages, so an index
			// of 5 drops to 2. With 0 rows it gives 0 pages and the index becomes 0.
			int pageCount=(ds.Tables[0].Rows.Count+this.DataGrid1.PageSize-1)/this.DataGrid1.PageSize; 
			if (this.DataGrid1.CurrentPageIndex>=pageCount) 
				this.DataGrid1.CurrentPageIndex=Math.Max(pageCount-1,0); 
			this.DataGrid1.DataSource=ds.Tables[0].DefaultView; 
			this.DataGrid1.DataBind(); 
			this.Lgrid.Text ="共有"+ds.Tables[0].Rows.Count.ToString()+ "条记录; 当前设置"+DataGrid1.PageSize.ToString()+ "条记录/每页"; 
		} 
		private void BindDbGrid2(string id) 
		{ 
			string strSql; 
			strSql="select * from Melvovex_TalbeTra_BuyOrderDetail where Melvovex_TalbeTra_FId='" + SqlText(id) + "' and  DeleteFlag='N' "; 
			strSql=strSql +" order by Melvovex_TalbeTra_Id " ; 
			DataSet ds = new DataSet(); 
			WebHelp.ADOHelper MyCommHelper = new WebHelp.ADOHelper(); 
			ds=MyCommHelper.ExecuteGet(strSql); 
			decimal num=new decimal(0); 
			decimal amount=new decimal(0); 
			// Totals cover every detail row, not just the current page. They go into the footers
			// of columns 3 and 5.
			for (int i=0;i<ds.Tables[0].Rows.Count;i++) 
			{ 
				num=num+Convert.ToDecimal(ds.Tables[0].Rows[i]["Melvovex_TalbeTra_Num"]); 
				amount=amount+Convert.ToDecimal(ds.Tables[0].Rows[i]["Melvovex_TalbeTra_Amount"]); 
			} 
			Datagrid2.Columns[0].FooterText="合计："; 
			Datagrid2.Columns[3].FooterText= num.ToString(); 
			Datagrid2.Columns[5].FooterText=amount.ToString(); 
			
			MyCommHelper.DisposeD(); 
			this.Datagrid2.PageSize=Convert.ToInt32(Session["PageSizeB"].ToString()); 
			this.Datagrid2.DataSource=ds.Tables[0].DefaultView; 
			this.Datagrid2.DataBind(); 
			// Items.Count counts only the rows on the current page.
			this.Lgrid.Text ="当前页有"+Datagrid2.Items.Count.ToString()+ "条记录; 当前设置"+Datagrid2.PageSize.ToString()+ "条记录/每页"; 
		} 

		#region Web 窗体设计器生成的代码 
		override protected void OnInit(EventArgs e) 
		{ 
			// 
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
			// 
			InitializeComponent(); 
			// Handlers are attached before base.OnInit, so Page_Load is hooked up in time for the
			// Load event.
			base.OnInit(e); 
		} 
		
		/// <summary> 
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改 
		/// 此方法的内容。 
		/// </summary> 
		private void InitializeComponent() 
		{						 
			this.Button1.Click+=new EventHandler(Button1_Click); 
			this.BtAdd.Click+=new EventHandler(BtAdd_Click); 
			this.DataGrid1.PageIndexChanged += new DataGridPageChangedEventHandler( this.DataGrid1_PageIndexChanged); 
			this.DataGrid1.SelectedIndexChanged += new System.EventHandler(this.DataGrid1_SelectedIndexChanged); 
			this.Load += new System.EventHandler(this.Page_Load); 
		} 
		#endregion 
		private void BtAdd_Click(object sender, System.EventArgs e) 
		{ 
			this.Response.Redirect("BuyPreAdd.aspx"); 
		} 

		private void Button1_Click(object sender, System.EventArgs e) 
		{ 
			// A new search starts from the first page.
			this.DataGrid1.CurrentPageIndex=0; 
			this.BindDbGrid1(TextBox1.Text); 
		} 

		private void DataGrid1_PageIndexChanged(object source, DataGridPageChangedEventArgs e) 
		{ 
			DataGrid1.CurrentPageIndex = e.NewPageIndex; 
			// Remembers the page so that reopening the list with an id shows the same page.
			Response.Cookies["melvovex"]["ipage"]=DataGrid1.CurrentPageIndex.ToString(); 

			this.BindDbGrid1(TextBox1.Text); 
		} 

		private void DataGrid1_SelectedIndexChanged(object sender, System.EventArgs e) 
		{ 

		} 
	}	 
}
