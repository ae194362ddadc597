/*
 * Lists tasks from Melvovex_TalbeTra_Task in a paged DataGrid with search filters, soft deletion
 * and a page jump. Page_Load first reads the user's "b4" level from Employee.Employee.getint.
 * Below 1 the response ends; higher levels unlock searching, adding or deleting. BindDbGrid builds
 * the query from the filter boxes, the active/deleted choice in DropDownList1, the user's rights
 * and an optional Client query-string value. Every handler that changes the view sets
 * CurrentPageIndex and then calls it. Tbpagelist must follow a bind, because it reads PageCount
 * from it. Deleting only sets DeleteFlag to 'Y'.
 */
using System;
using System.Data;
using System.Data.OleDb;
using WebHelp;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using CydaNex.Employee;
namespace VelsaTor
{
	/// <summary>
	/// Plan 的摘要说明。
	/// </summary>
	public partial class Plan : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Name;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Info;
		protected System.Web.UI.WebControls.DropDownList DropDownList1;
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.Button Button2;
		protected System.Web.UI.WebControls.Label Label4;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_StartTime;
		protected System.Web.UI.WebControls.Label Label5;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_EndTime;
		protected System.Web.UI.WebControls.Label Label7;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Percent;
		protected System.Web.UI.WebControls.Label Label3;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_From;
		protected System.Web.UI.WebControls.Panel Panel1;
		protected System.Web.UI.WebControls.Button ImBtAdd;
		protected System.Web.UI.WebControls.Label Lgrid;
		protected System.Web.UI.WebControls.Button Btpage;
		protected System.Web.UI.WebControls.Label Label6;
		protected System.Web.UI.WebControls.DropDownList Tbpage;
		protected System.Web.UI.WebControls.Label Label8;
		protected System.Web.UI.WebControls.DataGrid DataGrid1;
		protected System.Web.UI.WebControls.Button Button3;
		protected System.Web.UI.WebControls.Button BtnDelete;


		/// <summary>
		/// DropDownList1 at index 0 lists rows with DeleteFlag 'N'; any other index lists rows with
		/// 'Y'. Users whose RightCode fails the IsIn check see only public tasks, tasks they sent,
		/// and tasks whose To field contains their name anywhere.
		/// </summary>
		private void BindDbGrid(string Melvovex_TalbeTra_Name,string Melvovex_TalbeTra_Info,string Melvovex_TalbeTra_StartTime,string Melvovex_TalbeTra_EndTime,string Melvovex_TalbeTra_Percent,string Melvovex_TalbeTra_From)
		{
			string SqlStr;
			string UserName=Session["Name"].ToString().Replace("'","''");
			if( Stringhelp.IsIn(Session["RightCode"].ToString(),"系统管理员") ) 
				SqlStr =DropDownList1.SelectedIndex ==0? "select * from Melvovex_TalbeTra_Task where DeleteFlag='N' ":"select * from Melvovex_TalbeTra_Task where DeleteFlag='Y' ";
				else
				SqlStr =DropDownList1.SelectedIndex !=0?"select * from Melvovex_TalbeTra_Task where DeleteFlag='Y' and (Melvovex_TalbeTra_IsPublic='Y' or Melvovex_TalbeTra_To like '%" +UserName+"%' or Melvovex_TalbeTra_From='"+UserName +"' )":"select * from Melvovex_TalbeTra_Task where DeleteFlag='N' and (Melvovex_TalbeTra_IsPublic='Y' or Melvovex_TalbeTra_To like '%" +UserName+"%' or Melvovex_TalbeTra_From='"+UserName +"'  )";
				//添加查询条件判断
			if (Melvovex_TalbeTra_Name != string.Empty && Melvovex_TalbeTra_Name != null)
				SqlStr = SqlStr + " AND Melvovex_TalbeTra_Name like '%"+Melvovex_TalbeTra_Name.Replace("'","''")+"%'";
			// Each filter is appended only when non-empty, as a LIKE '%text%' match with single
			// quotes doubled. The start and end times are matched as text in the same way, so
			// typing part of a date matches any row whose stored value contains it.
			if (Melvovex_TalbeTra_Info != string.Empty && Melvovex_TalbeTra_Info != null)
				SqlStr = SqlStr + " AND Melvovex_TalbeTra_Info like '%"+Melvovex_TalbeTra_Info.Replace("'","''")+"%'";
			if (Melvovex_TalbeTra_StartTime != string.Empty && Melvovex_TalbeTra_StartTime != null)
				SqlStr = SqlStr + " AND Melvovex_TalbeTra_StartTime like '%"+Melvovex_TalbeTra_StartTime.Replace("'","''")+"%'";
			if (Melvovex_TalbeTra_EndTime != string.Empty && Melvovex_TalbeTra_EndTime != null)
				SqlStr = SqlStr + " AND Melvovex_TalbeTra_EndTime like '%"+Melvovex_TalbeTra_EndTime.Replace("'","''")+"%'";
			if (Melvovex_TalbeTra_Percent != string.Empty && Melvovex_TalbeTra_Percent != null)
                SqlStr = SqlStr + " AND Melvovex_TalbeTra_Percent like '%" + Melvovex_TalbeTra_Percent.Replace("'","''") + "%'";
			if (Melvovex_TalbeTra_From != string.Empty && Melvovex_TalbeTra_From != null)
				SqlStr = SqlStr + " AND Melvovex_TalbeTra_From like '%"+Melvovex_TalbeTra_From.Replace("'","''")+"%'";
			//添加查询条件判断
			string StrClient=Request.QueryString["Client"];
			// A Client value in the query string limits rows to those whose add_x equals it.
			// Convert.ToInt64 raises a FormatException for a non-numeric value before any SQL is
			// built.
			if(StrClient !=string.Empty && StrClient !=null)
				SqlStr = SqlStr + " AND add_x ="+Convert.ToInt64(StrClient)+"" ;
			// Rows are sorted by descending id, so the newest come first.
			SqlStr=SqlStr+" order by Melvovex_TalbeTra_Id desc";
			DataSet dataset = new DataSet();
			ADOHelper adoh=new ADOHelper();
			dataset = adoh.ExecuteGet(SqlStr);
			adoh.DisposeD();
			// The page size is read from Session["PageSizeB"] on every bind. Lgrid reports the row
			// count of the whole result, not of the current page: 45 rows at 20 per page shows 45.
			DataGrid1.PageSize=Convert.ToInt32(Session["PageSizeB"].ToString());
			DataGrid1.DataSource = dataset.Tables[0].DefaultView;
			DataGrid1.DataBind();
			Lgrid.Text="共有" + dataset.Tables[0].Rows.Count + "条记录; 当前设置"+DataGrid1.PageSize+"条记录/每页";
			
		}

		/// <summary>
		/// The delete button and column 10 (the eleventh column) are switched off on every request
		/// and switched back on only for levels above 3. Because this happens on each postback,
		/// lower levels never get them.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
			BtnDelete.Enabled =false;
			DataGrid1.Columns[10].Visible=false;
			//根据用户权限确定按钮可用性
			if(Employee.Employee.getint("b4",Convert.ToInt32(Session["EmployeeCode"])) < 1)
			{
				// For a level below 1, an alert script is written and Response.End stops the
				// request, so no grid is bound.
				string scriptString = "<Script language=javascript>";
				scriptString += " alert('很抱歉，您没有访问这个页面的权限。');";
				scriptString += "</script>";
				Response.Write(scriptString);
				Response.End();
			}
			if(Employee.Employee.getint("b4",Convert.ToInt32(Session["EmployeeCode"])) > 3)
			{
				BtnDelete.Enabled =true;
				DataGrid1.Columns[10].Visible=true;
			}
            // Level 2 shows the add button and enables the search button, and level 1 disables
            // adding. Level 3 changes nothing here, so it keeps whatever the markup sets.
            if (Employee.Employee.getint("b4",Convert.ToInt32(Session["EmployeeCode"]))==2)
			{
                ImBtAdd.Visible = true;

                Button1.Enabled = true;
			}
	
			if(Employee.Employee.getint("b4",Convert.ToInt32(Session["EmployeeCode"]))==1)
				ImBtAdd.Enabled=false;
			//删除按钮添加提交对话框
			BtnDelete.Attributes["OnClick"] = "{return confirm('确定要将选择项放进回收站？');}";
			// The grid is bound here only on the first request. On postback, the event handlers
			// rebind after setting their own page index.
			if(!this.IsPostBack)
			{
				DataGrid1.PageSize=Convert.ToInt32(Session["PageSizeB"]);
				BindDbGrid(Melvovex_TalbeTra_Name.Text, Melvovex_TalbeTra_Info.Text, Melvovex_TalbeTra_StartTime.Text, Melvovex_TalbeTra_EndTime.Text, Melvovex_TalbeTra_Percent.Text, Melvovex_TalbeTra_From.Text);
				Tbpagelist();
				/*****************恢复删除状态********************/
				CheckBox chkDelete;
				TextBox TB1;
				// In the grid template, TextBox1's AccessKey holds the row's DeleteFlag, so rows
				// flagged 'Y' get their checkbox ticked.
				for(int i=0; i<DataGrid1.Items.Count; i++)
				{
					chkDelete = (CheckBox)DataGrid1.Items[i].FindControl("ChkDelete");
					TB1 = (TextBox)DataGrid1.Items[i].FindControl("TextBox1");
					if (TB1.AccessKey=="Y")
						chkDelete.Checked=true;
				}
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
			this.ImBtAdd.Click += new System.EventHandler(this.ImBtAdd_Click);
			this.Button3.Click += new System.EventHandler(this.Button3_Click);
			this.BtnDelete.Click += new System.EventHandler(this.BtnDelete_Click);
			this.DataGrid1.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.DataGrid1_PageIndexChanged);
			this.Btpage.Click += new System.EventHandler(this.Btpage_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void Button1_Click(object sender, System.EventArgs e)
		{
			//查询按钮,查询的时候会将记录转到第一页，查询所有符合条件的记录
			DataGrid1.PageSize=Convert.ToInt32(Session["PageSizeB"]);
			// A new search starts at page 0, so the page index stays within the page count of a
			// possibly smaller result.
			DataGrid1.CurrentPageIndex=0;
			BindDbGrid(Melvovex_TalbeTra_Name.Text, Melvovex_TalbeTra_Info.Text, Melvovex_TalbeTra_StartTime.Text, Melvovex_TalbeTra_EndTime.Text, Melvovex_TalbeTra_Percent.Text, Melvovex_TalbeTra_From.Text);
			Tbpagelist();
		}

		private void Button2_Click(object sender, System.EventArgs e)
		{
			//更多查询条件按钮
			this.Panel1.Visible=!this.Panel1.Visible;
			// The button text follows the panel state after the toggle.
			Button2.Text=this.Panel1.Visible?"隐藏条件↓":"更多条件↓" ;
		}


		private void ImBtAdd_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{

		}

		private void Btpage_Click(object sender, System.EventArgs e)
		{
			//转到某页
			DataGrid1.CurrentPageIndex=Convert.ToInt32(Tbpage.SelectedItem.Text)-1;
			BindDbGrid(Melvovex_TalbeTra_Name.Text, Melvovex_TalbeTra_Info.Text, Melvovex_TalbeTra_StartTime.Text, Melvovex_TalbeTra_EndTime.Text, Melvovex_TalbeTra_Percent.Text, Melvovex_TalbeTra_From.Text);
		}

		private void Tbpagelist()
		{
			//分页数的数据填充
			Tbpage.Items.Clear();
			// PageCount comes from the last DataBind. For example, 45 rows at 20 per page give the
			// items 1, 2 and 3.
			for(int i=1;i<DataGrid1.PageCount+1;i++)
				Tbpage.Items.Add(i.ToString());
        }

		private void Button3_Click(object sender, System.EventArgs e)
		{
			Response.Redirect("PlanCal.aspx");
		}

		//根据参数标识删除记录
		private void DoDelete(int id, string YorN)
		{
			ADOHelper adoh=new ADOHelper();
			// The row id comes from TextBox1's CssClass, as read in BtnDelete_Click, and YorN is
			// written as the new DeleteFlag. The row stays in the table, so it is still listed
			// when DropDownList1 selects deleted rows.
			string strsql="update Melvovex_TalbeTra_Task set DeleteFlag='" + YorN +"' where Melvovex_TalbeTra_Id=" + id +"";
			adoh.ExecuteUpdate(strsql);
			adoh.DisposeD();
		}

		//当删除按钮被点击的时候，调用上面的方法进行删除
		private void BtnDelete_Click(object sender, System.EventArgs e)
		{
			CheckBox chkDelete;
			TextBox TB1;
			// Each checked row on the current page is flagged 'Y' in its own update. Afterwards
			// the grid returns to page 0 and the page list is rebuilt, because the result has
			// shrunk.
			for(int i=0; i<DataGrid1.Items.Count; i++)
			{
				chkDelete = (CheckBox)DataGrid1.Items[i].FindControl("ChkDelete");
				TB1 = (TextBox)DataGrid1.Items[i].FindControl("TextBox1");
				//选中
				if (chkDelete.Checked == true)
					DoDelete(Convert.ToInt32(TB1.CssClass), "Y");
			}
			DataGrid1.CurrentPageIndex=0;
			BindDbGrid(Melvovex_TalbeTra_Name.Text, Melvovex_TalbeTra_Info.Text, Melvovex_TalbeTra_StartTime.Text, Melvovex_TalbeTra_EndTime.Text, Melvovex_TalbeTra_Percent.Text, Melvovex_TalbeTra_From.Text);
			Tbpagelist();
		}

		//当点击分页按钮的时候的相应操作
		private void DataGrid1_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
			//用于设置DataGrid1的CurrentPageIndex属性值
			DataGrid1.CurrentPageIndex =e.NewPageIndex;	
			//执行数据绑定，显示当前页数据
			BindDbGrid(Melvovex_TalbeTra_Name.Text, Melvovex_TalbeTra_Info.Text, Melvovex_TalbeTra_StartTime.Text, Melvovex_TalbeTra_EndTime.Text, Melvovex_TalbeTra_Percent.Text, Melvovex_TalbeTra_From.Text);
		}

		/// <summary>
		/// This overload matches the EventHandler wired to ImBtAdd.Click and opens the editor in
		/// add mode.
		/// </summary>
		private void ImBtAdd_Click(object sender, System.EventArgs e)
		{
			Response.Redirect("PlanEdit.aspx?mode=add");
		}


    }
}
