/*
 * Lists StarHR_Pay rows in a paged DataGrid, filtered by the search text boxes and by a dropdown
 * that picks rows whose DeleteFlag is 'N' or 'Y'. Every rebind goes through BindDbGrid, which
 * reads the current filter text each time. On first load Page_Load sets the page size from
 * session, binds, fills the page-jump list, pre-checks rows and shows columns and buttons by the
 * user's level from Employee.Employee.getint. Delete sets DeleteFlag to 'Y' for the checked rows
 * through DoDelete and then rebinds. The paging handlers set CurrentPageIndex before they rebind.
 */
namespace FenneLio.HR
{
	#region 引用声明
	 using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using WebHelp;
	#endregion
	/// <summary>
	/// Salary 的摘要说明。
	/// </summary>
	public class Salary : System.Web.UI.Page
	{

		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Employee;
		protected System.Web.UI.WebControls.TextBox StarHR_year;
		protected System.Web.UI.WebControls.Label Label3;
		protected System.Web.UI.WebControls.TextBox StarHR_month;
		protected System.Web.UI.WebControls.Label Label4;
		protected System.Web.UI.WebControls.DropDownList DropDownList1;
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.Button Button5;
		protected System.Web.UI.WebControls.Button Button2;
		protected System.Web.UI.WebControls.Button Button3;
		protected System.Web.UI.WebControls.Button BtnDelete;
		protected System.Web.UI.WebControls.Label Label5;
		protected System.Web.UI.WebControls.TextBox StarHR_week;
		protected System.Web.UI.WebControls.Label Label6;
		protected System.Web.UI.WebControls.Label Label7;
		protected System.Web.UI.WebControls.Label Label8;
		protected System.Web.UI.WebControls.Panel Panel1;
		protected System.Web.UI.WebControls.DataGrid DataGrid1;

		protected System.Web.UI.WebControls.TextBox StarHR_base;
		protected System.Web.UI.WebControls.TextBox StarHR_real;
		protected System.Web.UI.WebControls.TextBox StarHR_time;
		protected System.Web.UI.WebControls.Button Btpage;
		protected System.Web.UI.WebControls.Label Label9;
		protected System.Web.UI.WebControls.DropDownList Tbpage;
		protected System.Web.UI.WebControls.Label Label10;
		protected System.Web.UI.WebControls.Label Lgrid;

		//绑定数据表
		private void BindDbGrid(string Melvovex_TalbeTra_Employee,string StarHR_year,string StarHR_month,string StarHR_week,string StarHR_base,string StarHR_real,string StarHR_time)
		{
			// Dropdown index 0 selects rows with DeleteFlag 'N' and any other index selects 'Y'
			// rows. Each nonempty filter then appends an AND ... like '%value%' clause with single
			// quotes doubled, so ab'c becomes like '%ab''c%'.
			string Melvovex_TalbeTra_where=(DropDownList1.SelectedIndex==0)?"select * from StarHR_Pay where DeleteFlag='N'":"select * from StarHR_Pay where DeleteFlag='Y'";
    
			// A null argument passes the first test but fails the second, so null and empty both
			// add no clause and throw nothing.
			if (Melvovex_TalbeTra_Employee!=string.Empty  && Melvovex_TalbeTra_Employee!=null)    
				Melvovex_TalbeTra_where=Melvovex_TalbeTra_where+" AND Melvovex_TalbeTra_Employee like '%"+Melvovex_TalbeTra_Employee.Replace("'","''")+"%'";
			if (StarHR_year!=string.Empty  && StarHR_year!=null)    
				Melvovex_TalbeTra_where=Melvovex_TalbeTra_where+" AND StarHR_year like '%"+StarHR_year.Replace("'","''")+"%'";
			if (StarHR_month!=string.Empty  && StarHR_month!=null)    
				Melvovex_TalbeTra_where=Melvovex_TalbeTra_where+" AND StarHR_month like '%"+StarHR_month.Replace("'","''")+"%'";
			if (StarHR_week!=string.Empty  && StarHR_week!=null) 
				Melvovex_TalbeTra_where=Melvovex_TalbeTra_where+" AND StarHR_week like '%"+StarHR_week.Replace("'","''")+"%'";
			if (StarHR_base!=string.Empty  && StarHR_base!=null) 
				Melvovex_TalbeTra_where=Melvovex_TalbeTra_where+" AND StarHR_base like '%"+StarHR_base.Replace("'","''")+"%'";
			if (StarHR_real!=string.Empty  && StarHR_real!=null) 
				Melvovex_TalbeTra_where=Melvovex_TalbeTra_where+" AND StarHR_real like '%"+StarHR_real.Replace("'","''")+"%'";
			if (StarHR_time!=string.Empty  && StarHR_time!=null) 
				Melvovex_TalbeTra_where=Melvovex_TalbeTra_where+" AND StarHR_time like '%"+StarHR_time.Replace("'","''")+"%'";
			// The ordering is appended only after every AND clause, so the newest ids come first.
			Melvovex_TalbeTra_where=Melvovex_TalbeTra_where+" order by StarHR_id desc";

			DataSet Melvovex_TalbeTra_ds=new DataSet();
			ADOHelper Melvovex_TalbeTra_Ado=new ADOHelper();
			Melvovex_TalbeTra_ds=Melvovex_TalbeTra_Ado.ExecuteGet(Melvovex_TalbeTra_where);
			Melvovex_TalbeTra_Ado.DisposeD();
	
			// The whole result set is bound, and the grid shows the page at CurrentPageIndex, so
			// callers must set that index before calling.
			DataGrid1.DataSource=Melvovex_TalbeTra_ds.Tables[0].DefaultView;
			DataGrid1.DataBind();
			// The count is of all matching rows, not only the rows on the current page.
			Lgrid.Text="共有"+Melvovex_TalbeTra_ds.Tables[0].Rows.Count.ToString()+"条记录; 当前设置"+DataGrid1.PageSize.ToString()+"条记录/每页";

			}

		//载入页面时的动作
		private void Page_Load(object sender, System.EventArgs e)
		{
			// The confirm runs in the browser before the postback; if the user cancels, it returns
			// false and BtnDelete_Click never runs.
			BtnDelete.Attributes["OnClick"]="{return confirm('确定要将选择项放进回收站？');}";//被选中时的Javascript

			if(!IsPostBack)
			{
			

				DataGrid1.PageSize=Convert.ToInt32(Session["PageSizeB"]);
				BindDbGrid(Melvovex_TalbeTra_Employee.Text,StarHR_year.Text,StarHR_month.Text,StarHR_week.Text,StarHR_base.Text,StarHR_real.Text,StarHR_time.Text);//绑定数据表
				// This must follow binding, because PageCount is known only after DataBind.
				this.Tbpagelist();

				CheckBox ChkDelete;
				TextBox TextBox1;
				// Only on first load, a row starts checked when its hidden TextBox1 has AccessKey
				// "Y".
				for (int i=0;i<DataGrid1.Items.Count;i++) 
				{
					ChkDelete=(CheckBox)DataGrid1.Items[i].FindControl("ChkDelete");    //获取选择CheckBox对象
					TextBox1=(TextBox)DataGrid1.Items[i].FindControl("TextBox1");    //获取选择Textbiox对象				
				
					if (TextBox1.AccessKey=="Y")
						{
						ChkDelete.Checked = true;
						}
					
				
				}
				
				// Columns 0 and 7 and the add and delete buttons start hidden and are shown again
				// below by permission level.
				DataGrid1.Columns[0].Visible=false;
				DataGrid1.Columns[7].Visible=false;
				Button2.Visible=false;
				BtnDelete.Visible=false;
	
				//检查是否有权限
				if (Employee.Employee.getint("b9",Convert.ToInt32(Session["EmployeeCode"]))<1)
				{
					string str = "<Script language=javascript>";
					str += " alert('很抱歉，您没有访问这个页面的权限。');";
					str += "</script>";
					Response.Write(str);
					Response.End();
				}
	
				// Levels add up: 1 enables search, 2 also shows add, 3 or more also shows column
				// 0, and above 3 shows column 7 and delete. For example, level 4 shows all four.
				if (Employee.Employee.getint("b9",Convert.ToInt32(Session["EmployeeCode"]))==1) //检查查看权限
					Button1.Enabled=true;
				if (Employee.Employee.getint("b9",Convert.ToInt32(Session["EmployeeCode"]))==2) //检查新增权限
				{
					Button2.Visible=true;
					Button1.Enabled=true;
				}
				if (Employee.Employee.getint("b9",Convert.ToInt32(Session["EmployeeCode"]))>2) //检查修改权限
				{
					DataGrid1.Columns[0].Visible=true;
					Button2.Visible=true;
					Button1.Visible=true;				
				}

				if (Employee.Employee.getint("b9",Convert.ToInt32(Session["EmployeeCode"]))>3) //检查删除权限
				{
					DataGrid1.Columns[7].Visible=true;
					BtnDelete.Visible=true;				
				}
			}

		}

		#region Web 窗体设计器生成的代码
		/// <summary>
		/// The handlers, Load among them, are attached before base.OnInit so they are in place for
		/// the page's events.
		/// </summary>
		override protected void OnInit(EventArgs e)
		{
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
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
			this.Button5.Click += new System.EventHandler(this.Button5_Click);
			this.Button2.Click += new System.EventHandler(this.Button2_Click);
			this.Button3.Click += new System.EventHandler(this.Button3_Click);
			this.BtnDelete.Click += new System.EventHandler(this.BtnDelete_Click);
			this.DataGrid1.PageIndexChanged += new DataGridPageChangedEventHandler(this.DataGrid1_PageIndexChanged);
			this.Btpage.Click += new System.EventHandler(this.Btpage_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
		//查询
		private void Button1_Click(object sender, System.EventArgs e)
		{
			DataGrid1.PageSize=Convert.ToInt32(Session["PageSizeB"]);
			// The page index goes back to the first page because a new filter may give fewer
			// pages, and the jump list is rebuilt for the new page count.
			DataGrid1.CurrentPageIndex=0;
			BindDbGrid(Melvovex_TalbeTra_Employee.Text,StarHR_year.Text,StarHR_month.Text,StarHR_week.Text,StarHR_base.Text,StarHR_real.Text,StarHR_time.Text);//绑定数据表
			this.Tbpagelist();
		}
		//更多条件
		private void Button5_Click(object sender, System.EventArgs e)
		{
			// Shows or hides the panel of extra filter fields, and the button text follows its
			// state.
			Panel1.Visible =!Panel1.Visible ;
			if (Panel1.Visible)
				Button5.Text="隐藏条件↓";
			else
				Button5.Text="更多条件↓";
		}
		//添加
		private void Button2_Click(object sender, System.EventArgs e)
		{
			// The edit page receives add mode through the query string.
			this.Response.Redirect("SalaryEdit.aspx?mode=add");//传值
		}
		//设置
		private void Button3_Click(object sender, System.EventArgs e)
		{
			this.Response.Redirect("SalarySetup.aspx");
		}
		//删除
		private void BtnDelete_Click(object sender, System.EventArgs e)
		{
			CheckBox ChkDelete;
			TextBox txtID;
			// Each checked row's id is read from TextBox1's CssClass and marked 'Y'; the rebind
			// keeps the current filters, but the jump list is not rebuilt.
			for (int i=0;i<DataGrid1.Items.Count;i++) 
			{
				ChkDelete=(CheckBox)DataGrid1.Items[i].FindControl("ChkDelete");    //获取选择CheckBox对象
				txtID=(TextBox)DataGrid1.Items[i].FindControl("TextBox1");    //获取选择ID对象
				if (ChkDelete.Checked) DoDelete(Convert.ToInt32(txtID.CssClass),"Y");				
			}
			BindDbGrid(Melvovex_TalbeTra_Employee.Text,StarHR_year.Text,StarHR_month.Text,StarHR_week.Text,StarHR_base.Text,StarHR_real.Text,StarHR_time.Text);//绑定数据表
		}
		private void DoDelete(int id,string YorN)
		{						
			ADOHelper Ado=new ADOHelper();
			string Melvovex_TalbeTra_StrSql;
			// Only the flag changes and the row stays in the table, listed again when the dropdown
			// selects 'Y' rows.
			Melvovex_TalbeTra_StrSql= "update StarHR_Pay set DeleteFlag='"+YorN+"' where StarHR_id="+id+"";
			Ado.ExecuteUpdate(Melvovex_TalbeTra_StrSql);
			Ado.DisposeD();
		}

		private void DataGrid1_PageIndexChanged(object source, DataGridPageChangedEventArgs e)
		{
			DataGrid1.CurrentPageIndex=e.NewPageIndex;
			BindDbGrid(Melvovex_TalbeTra_Employee.Text,StarHR_year.Text,StarHR_month.Text,StarHR_week.Text,StarHR_base.Text,StarHR_real.Text,StarHR_time.Text);//绑定数据表
		}

		private void Btpage_Click(object sender, System.EventArgs e)//转页
		{
			// Jump-list entries are 1-based, so "3" becomes page index 2.
			DataGrid1.CurrentPageIndex=Convert.ToInt32(this.Tbpage.SelectedItem.Text)-1;
			BindDbGrid(Melvovex_TalbeTra_Employee.Text,StarHR_year.Text,StarHR_month.Text,StarHR_week.Text,StarHR_base.Text,StarHR_real.Text,StarHR_time.Text);//绑定数据表
		}

		private void Tbpagelist()
		{
			this.Tbpage.Items.Clear();
			// This adds entries "1" to PageCount, so a count of 4 gives "1".."4".
			for(int i=1;i<DataGrid1.PageCount+1;i++)
				this.Tbpage.Items.Add(i.ToString());

		}
	}
}
