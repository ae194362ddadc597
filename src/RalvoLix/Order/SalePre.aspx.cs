/*
 * Lists pending pre-sale records (unchecked, not out, not sold) in a paged grid, filtered by
 * search text, an optional Client query value, department visibility and employee ownership. When
 * an id query value is present, it also shows that sale's detail lines, with quantity and amount
 * totals in the footer, and its notes. The main grid's page index is saved in the "melvovex"
 * cookie under "ipage" and restored when the page is reopened with an id. The access level from
 * Employee.getint("e2", ...) gates the page: below 1 is rejected, and below 2 hides the search and
 * add buttons.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using WebHelp;
namespace  RalvoLix.Order
{
	/// <summary>
	/// SalePre 的摘要说明。
	/// </summary>
	public class SalePre : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.TextBox TextBox1;
		protected System.Web.UI.WebControls.DropDownList DropDownList1;
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.Button BtAdd;
		protected System.Web.UI.WebControls.DataGrid DataGrid1;
		protected System.Web.UI.WebControls.Label Lgrid;
		protected System.Web.UI.WebControls.DataGrid DataGridNote;
		protected System.Web.UI.WebControls.DataGrid Datagrid2;

		private void Page_Load(object sender, System.EventArgs e)
		{
			if(!IsPostBack)
			{
				// This first bind sets PageCount, which the cookie's stored page index is clamped
				// against below.
				BindDbGrid1(TextBox1.Text);
				
				
				if(Request.QueryString["id"]!=null)
				{
					// Clamp example: with cookie 7 and PageCount 3, Min(7,2)=2 and Max(0,2)=2;
					// with an empty grid, PageCount 0 gives Min(7,-1)=-1, and Max turns it into 0.
					if(Request.Cookies["melvovex"]!=null&&Request.Cookies["melvovex"]["ipage"]!=null)
					DataGrid1.CurrentPageIndex=Math.Max(0,Math.Min(System.Convert.ToInt32(Request.Cookies["melvovex"]["ipage"]),DataGrid1.PageCount-1));
				    BindDbGrid2(Request.QueryString["id"]);
				    // The grid is bound again so the restored page index takes effect.
				    BindDbGrid1(TextBox1.Text);
					BindDbGridNote();
				}
				else
				{
					// Opening without an id resets the stored page to the first one.
					Response.Cookies["melvovex"]["ipage"]="0";	
				}

                // Response.End stops the rest of the page after the alert script is written.
                if(Employee.Employee.getint("e2",System.Convert.ToInt32(Session["EmployeeCode"]))<1)
				{
					string s="<Script language=javascript>";
					s+=" alert('很抱歉，您没有访问这个页面的权限。');";
					s+="</script>";
					Response.Write(s);
					Response.End();
				}

				if(Employee.Employee.getint("e2",System.Convert.ToInt32(Session["EmployeeCode"]))<2)
				{
					Button1.Visible=false;
					BtAdd.Visible=false;
				}
			
				// This check is the complement of the one above, so level 2 or higher shows both
				// buttons.
				if(Employee.Employee.getint("e2",System.Convert.ToInt32(Session["EmployeeCode"]))>=2)
				{
					Button1.Visible=true;
					BtAdd.Visible=true;
				}

			
			}

		}

		private void BindDbGridNote()
		{

			string strAccess="select * from Melvovex_TalbeTra_Note where DeleteFlag='N' and Melvovex_TalbeTra_Type='销售' and Melvovex_TalbeTra_ObjectId='"+Request.QueryString["id"].Replace("'","''")+"'";
			strAccess=strAccess+" order by Melvovex_TalbeTra_Time desc";
				
			DataSet ds=new DataSet();
			ADOHelper ah=new ADOHelper();
			ds=ah.ExecuteGet(strAccess);
			ah.DisposeD();
			DataGridNote.PageSize=System.Convert.ToInt32(Session["PageSizeS"].ToString());
			DataGridNote.DataSource=ds.Tables[0].DefaultView;
			DataGridNote.DataBind();
		}

		private void BindDbGrid1(string TextBox1)
		{

			string outer;
			// Administrators see all matching rows; others see only public rows or rows from their
			// own department.
			if(WebHelp.Stringhelp.IsIn(Session["RightCode"].ToString(),"系统管理员"))
		       outer="select  * from Melvovex_TalbeTra_Sale where DeleteFlag='N' and Checked='N' and IsPre='Y' and IsOut='N'  and IsSale='N'";
			else
				   outer="select * from Melvovex_TalbeTra_Sale where DeleteFlag='N' and Checked='N' and IsPre='Y' and IsOut='N'  and IsSale='N' and (IsPublic=1 or Melvovex_TalbeTra_Department='"+Session["Department"].ToString()+"')";
		
			// The search applies only when the text is non-empty, and the column comes from the
			// drop-down's selected value.
			if(TextBox1!=string.Empty&&TextBox1!=null)
			outer=outer+" AND "+DropDownList1.SelectedValue+" like '%"+TextBox1.Replace("'","''")+"%'";
		
			string query=Request.QueryString["Client"];
			// Convert.ToInt32 throws a FormatException on a non-numeric Client value.
			if(query!=string.Empty&&query!=null)
				outer=outer+" AND Melvovex_TalbeTra_Clientid ="+System.Convert.ToInt32(query)+"";
				
			// Levels above 2 see every employee's records; level 2 or lower sees only rows
			// carrying the session's Name.
			if(Employee.Employee.getint("e2",System.Convert.ToInt32(Session["EmployeeCode"]))>2)
			{
			}
			else
			{
				outer=outer+" and Melvovex_TalbeTra_Employee='"+Session["Name"].ToString()+"'";
			}
			outer=outer+" order by Melvovex_TalbeTra_Id desc ";
			DataSet ds=new DataSet();
			ADOHelper ah=new ADOHelper();
			ds=ah.ExecuteGet(outer);
			ah.DisposeD();
			DataGrid1.PageSize=System.Convert.ToInt32(Session["PageSizeB"].ToString());
			DataGrid1.DataSource=ds.Tables[0].DefaultView;
			DataGrid1.DataBind();
			
			// The count covers all rows returned, not just the current page.
			Lgrid.Text="共有"+ds.Tables[0].Rows.Count.ToString()+"条记录; 当前设置"+DataGrid1.PageSize+"条记录/每页";

		}

		private void BindDbGrid2(string id)
		{
			
				string strAccess="select * from Melvovex_TalbeTra_SaleDetail where Melvovex_TalbeTra_FId='"+id.Replace("'","''")+"' and  DeleteFlag='N' ";
				strAccess=strAccess+" order by Melvovex_TalbeTra_Id ";
				DataSet ds=new DataSet();
			    ADOHelper ah=new ADOHelper();
			    ds=ah.ExecuteGet(strAccess);
			int num=0;
			decimal amount=0;
			// The totals cover every detail row, not only the displayed page.
			for(int i=0;i<ds.Tables[0].Rows.Count;i++)
			{
				num+=System.Convert.ToInt32(ds.Tables[0].Rows[i]["Melvovex_TalbeTra_Num"]);
				amount+=System.Convert.ToDecimal(ds.Tables[0].Rows[i]["Melvovex_TalbeTra_Amount"]);
			}

			// Datagrid2 must define at least six columns for these footer indexes.
			Datagrid2.Columns[1].FooterText="合计：";
			Datagrid2.Columns[3].FooterText=num.ToString();
			Datagrid2.Columns[5].FooterText=amount.ToString();
			  
				ah.DisposeD();
				Datagrid2.PageSize=System.Convert.ToInt32(Session["PageSizeB"].ToString());
			    Datagrid2.DataSource=ds.Tables[0].DefaultView;
			    Datagrid2.DataBind();
			// Items.Count counts only the current page. In Page_Load, BindDbGrid1 runs after this
			// method, so its text replaces this one.
			Lgrid.Text="当前页有"+Datagrid2.Items.Count+"条记录; 当前设置"+Datagrid2.PageSize+"条记录/每页";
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
       
			// Paging restarts at 0 because the new filter may yield fewer pages.
			DataGrid1.CurrentPageIndex=0;
			BindDbGrid1(TextBox1.Text);
		}

		private void BtAdd_Click(object sender, System.EventArgs e)
		{
			Response.Redirect("SalePreAdd.aspx");
		 }
	
		private void DataGrid1_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
			DataGrid1.CurrentPageIndex=e.NewPageIndex;
			// The new index is stored so a later load with an id returns to this page.
			Response.Cookies["melvovex"]["ipage"]=DataGrid1.CurrentPageIndex.ToString();
			BindDbGrid1(TextBox1.Text);
		}

	

     


	}
}
