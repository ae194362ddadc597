/*
 * Lists undeleted rows of Melvovex_TalbeTra_Object in DataGrid1, narrowed by visibility, a text
 * search on the column chosen in DropDownList1, and a type dropdown. When the query string carries
 * an id, that object's log rows are shown in Datagrid2 with the summed Num in a footer. The grid
 * page index is kept in the "melvovex" cookie, so opening the page with an id restores the page
 * the user was on. Employee.Employee.getint with "c11" returns a level that gates page access, the
 * Add button and DataGrid1's column 1. Every search, page or pager event rebinds through
 * BindDbGrid1 with the current filter values.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using System.Data.SqlClient;


namespace MelriLor.Office
{
	public class Things : System.Web.UI.Page
	{
		#region 窗体定义
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.TextBox TextBox1;
		protected System.Web.UI.WebControls.DropDownList DropDownList1;
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.Button BtAdd;
		protected System.Web.UI.WebControls.DataGrid DataGrid1;
		protected System.Web.UI.WebControls.Label Lgrid;
		protected System.Web.UI.WebControls.DataGrid Datagrid2;
		#endregion

		#region Web 窗体设计器生成的代码
		protected System.Web.UI.WebControls.Label Label3;
		protected System.Web.UI.WebControls.DropDownList Melvovex_TalbeTra_Type;
		protected System.Web.UI.WebControls.Button Btpage;
		protected System.Web.UI.WebControls.Label Label4;
		protected System.Web.UI.WebControls.DropDownList Tbpage;
		protected System.Web.UI.WebControls.Label Label5;
		protected System.Web.UI.WebControls.Label Label2;

		private void Page_Load(object sender, System.EventArgs e)
		{
			if(!IsPostBack)
			{
				// The first bind runs before the cookie's page index is applied, so the id branch
				// binds again once the index is set.
				BindDbGrid1(TextBox1.Text,Melvovex_TalbeTra_Type.SelectedValue);
				if(Request.QueryString["id"]!=null)
				{

					// The cookie value is the one DataGrid1_PageIndexChanged last wrote. Without
					// an id the page index is reset to "0" instead.
					if(Request.Cookies["melvovex"]!=null && Request.Cookies["melvovex"]["ipage"]!=null)
						DataGrid1.CurrentPageIndex =System.Convert.ToInt32(Request.Cookies["melvovex"]["ipage"]);
					BindDbGrid2(Request.QueryString["id"]);
					BindDbGrid1(TextBox1.Text,Melvovex_TalbeTra_Type.SelectedValue);

				}
				else
					Response.Cookies["melvovex"]["ipage"]="0";
				// Controls start restricted and are raised by level. Below 1 the page is refused,
				// above 1 enables Add, above 2 shows column 1. Level 3, for example, gets both.
				DataGrid1.Columns[1].Visible=false;
				BtAdd.Enabled=false;
				// Response.End stops the request right after the alert script, so nothing below
				// runs for users without access.
				if (Employee.Employee.getint("c11",Convert.ToInt32(Session["EmployeeCode"]))<1)
				{
					string str="<Script language=javascript>";
					str+=" alert('很抱歉，您没有访问这个页面的权限。');";
					str+="</script>"; 
					Response.Write(str);
					Response.End();
				}
				if (Employee.Employee.getint("c11",Convert.ToInt32(Session["EmployeeCode"]))>1)
					BtAdd.Enabled=true;

				if (Employee.Employee.getint("c11",Convert.ToInt32(Session["EmployeeCode"]))>2)
					DataGrid1.Columns[1].Visible=true;

				if (Employee.Employee.getint("c11",Convert.ToInt32(Session["EmployeeCode"]))>3)
				{
				}
					
				
				// The type list is filled only after the grids were bound, so the first bind used
				// whatever selection the control had from its markup.
				bindtype();
				// Tbpagelist reads DataGrid1.PageCount, which is only correct after a bind.
				Tbpagelist();
			}	
		}

		#region 数据操作
		/// <summary>
		/// The parameters shadow the page's TextBox1 and Melvovex_TalbeTra_Type controls. Users
		/// passing the IsIn check on RightCode see every undeleted row, while others see only
		/// public rows or rows of their session department.
		/// </summary>
		private void BindDbGrid1(string TextBox1,string Melvovex_TalbeTra_Type)
		{			
			string strdl;
			if(WebHelp.Stringhelp.IsIn(Session["RightCode"].ToString(),"系统管理员"))
				strdl="select * from Melvovex_TalbeTra_Object where DeleteFlag='N' ";
			else
				strdl="select * from Melvovex_TalbeTra_Object where DeleteFlag='N' and (Melvovex_TalbeTra_IsPublic='Y' or Melvovex_TalbeTra_Department='" + SqlText(Session["Department"].ToString()) + "' )";
			if(!(TextBox1==string.Empty)&&(TextBox1!=null))
				strdl=strdl+" AND "+ SqlName(DropDownList1.SelectedValue) +" like '%"+SqlText(TextBox1)+"%'";
			if(!(Melvovex_TalbeTra_Type==string.Empty)&&(Melvovex_TalbeTra_Type!=null))
				strdl=strdl+" AND Melvovex_TalbeTra_Type like '%"+SqlText(Melvovex_TalbeTra_Type)+"%'";

			strdl=strdl+" order by Melvovex_TalbeTra_Id desc ";
			DataSet dsPb=new DataSet(); 
			WebHelp.ADOHelper oleadonq=new WebHelp.ADOHelper(); 
			dsPb= oleadonq.ExecuteGet(strdl); oleadonq.DisposeD();
			
			// Session["PageSizeB"] must be set, or ToString throws.
			DataGrid1.PageSize=System.Convert.ToInt32(Session["PageSizeB"].ToString());
			DataGrid1.DataSource=dsPb.Tables[0].DefaultView;
			DataGrid1.DataBind();
			// The count is of all matching rows, not only the rows on the current page.
			Lgrid.Text="共有"+dsPb.Tables[0].Rows.Count+"条记录; 当前设置"+DataGrid1.PageSize +"条记录/每页";	
		}
		/// <summary>
		/// Shows the log rows of one object, oldest id first. The id is compared as a quoted text
		/// value.
		/// </summary>
		private void BindDbGrid2(string id)
		{
			string strdl="select * from Melvovex_TalbeTra_ObjectLog where Melvovex_TalbeTra_ObjectId='"+SqlText(id)+"' and  DeleteFlag='N' ";
			
			strdl=strdl+" order by Melvovex_TalbeTra_Id ";
			DataSet dsPb=new DataSet(); WebHelp.ADOHelper objado=new WebHelp.ADOHelper(); 
			dsPb= objado.ExecuteGet(strdl); 
			decimal tdearn=0;
			// The footer of column 2 sums Num over every row, not just the visible page. Rows of
			// 2.5 and 3 give "5.5".
			for (int i=0;i<dsPb.Tables[0].Rows.Count;i++)
				tdearn+=System.Convert.ToDecimal(dsPb.Tables[0].Rows[i]["Melvovex_TalbeTra_Num"]);
			Datagrid2.Columns[2].FooterText=tdearn.ToString();
			Datagrid2.PageSize=System.Convert.ToInt32(Session["PageSizeB"].ToString());
			Datagrid2.DataSource=dsPb.Tables[0].DefaultView;
			Datagrid2.DataBind();	objado.DisposeD();
			// On a first load with an id, BindDbGrid1 runs afterwards and overwrites this label
			// with DataGrid1's count.
			Lgrid.Text="共有"+dsPb.Tables[0].Rows.Count+"条记录; 当前设置"+Datagrid2.PageSize +"条记录/每页";	
		}

		private static string SqlText(string value)
		{
			return value==null?null:value.Replace("'","''");
		}

		/// <summary>
		/// Brackets a column name and doubles any "]", so "a]b" becomes "[a]]b]". Null gives "[]".
		/// </summary>
		private static string SqlName(string name)
		{
			return "[" + (name==null?string.Empty:name.Replace("]","]]")) + "]";
		}
		#endregion

		override protected void OnInit(EventArgs e)
		{
			InitializeComponent();
			base.OnInit(e);
		}
		private void InitializeComponent()
		{    
			this.Melvovex_TalbeTra_Type.SelectedIndexChanged += new System.EventHandler(this.Melvovex_TalbeTra_Type_SelectedIndexChanged);
			this.Button1.Click += new System.EventHandler(this.Button1_Click);
			this.BtAdd.Click += new System.EventHandler(this.BtAdd_Click);
			this.DataGrid1.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.DataGrid1_PageIndexChanged);
			this.Btpage.Click += new System.EventHandler(this.Btpage_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		#region 事件
		private void Button1_Click(object sender, System.EventArgs e)
		{
			// A new search starts at the first page and rebuilds the page list, because the number
			// of pages can change.
			DataGrid1.CurrentPageIndex=0;
			BindDbGrid1(TextBox1.Text,Melvovex_TalbeTra_Type.SelectedValue);
			Tbpagelist();
		}
		private void BtAdd_Click(object sender, System.EventArgs e)
		{
			Response.Redirect("ThingsEdit.aspx?type=New");
		}


		private void DataGrid1_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
			DataGrid1.CurrentPageIndex = e.NewPageIndex;
			// Remembers the page so that a later load with an id can restore it.
			Response.Cookies["melvovex"]["ipage"]=DataGrid1.CurrentPageIndex.ToString();
			BindDbGrid1(TextBox1.Text,Melvovex_TalbeTra_Type.SelectedValue);
		}
		#endregion

		#region 实现部分
		private void bindtype()
		{
			Melvovex_TalbeTra_Type.Items.Clear();
			// The empty-valued first item makes BindDbGrid1 skip the type filter. The remaining
			// items are the config names whose Ctype equals the literal shown.
			Melvovex_TalbeTra_Type.Items.Add(new ListItem("全部",""));
			WebHelp.ADOHelper oleadonq=new WebHelp.ADOHelper();
			string strdl="select Melvovex_TalbeTra_Name from Melvovex_TalbeTra_Config where Melvovex_TalbeTra_Ctype='物品类型'";
			System.Data.OleDb.OleDbDataReader oledrqq=oleadonq.ExecuteRead(strdl);
			while(oledrqq.Read())
			{
				Melvovex_TalbeTra_Type.Items.Add(new ListItem(oledrqq["Melvovex_TalbeTra_Name"].ToString(),oledrqq["Melvovex_TalbeTra_Name"].ToString()));
			}
			oledrqq.Close(); 
			oleadonq.DisposeD();
		}

		private void Melvovex_TalbeTra_Type_SelectedIndexChanged(object sender, System.EventArgs e)
		{
         
		}
		#endregion

		private void Btpage_Click(object sender, System.EventArgs e)
		{
			// Tbpage items are 1-based page numbers, so "3" selects index 2.
			DataGrid1.CurrentPageIndex=System.Convert.ToInt32(Tbpage.SelectedItem.Text)-1; 
			BindDbGrid1(TextBox1.Text,Melvovex_TalbeTra_Type.SelectedValue);
		}
		private void Tbpagelist()
		{
			Tbpage.Items.Clear();
			// One item per grid page: a PageCount of 4 yields "1" to "4".
			for (int i=1;i< DataGrid1.PageCount+1;i++)
			{Tbpage.Items.Add(i.ToString());}
		}

	}
}
