/*
 * Shows a paged, searchable grid of department task records and gates the toolbar by an access
 * level read per employee. Page_Load sets page size, binds the grid and fills the page list, then
 * shows controls by level. Each search, paging, delete or refresh handler changes filter or page
 * index and calls BindDbGrid again. Deletion only flips DeleteFlag, so rows drop out because every
 * query keeps DeleteFlag='N'. Tbpagelist reads DataGrid1.PageCount, so it must run after a bind.
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;


namespace VelsaTor.Human
{
	public class DepPlan : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.Label Msg;
		protected System.Web.UI.WebControls.TextBox Txtsearch;
		protected System.Web.UI.WebControls.Button Btsearch;
		protected System.Web.UI.WebControls.ImageButton ImBtAdd;
		protected System.Web.UI.WebControls.ImageButton BtnDelete;
		protected System.Web.UI.WebControls.ImageButton btPrint;
		protected System.Web.UI.WebControls.ImageButton btHelp;
		protected System.Web.UI.WebControls.ImageButton Btoutput;
		protected System.Web.UI.WebControls.ImageButton Btfresh;
		protected System.Web.UI.WebControls.Label thisid;
		protected System.Web.UI.WebControls.Label Lgrid;
		protected System.Web.UI.WebControls.Button Btpage;
		protected System.Web.UI.WebControls.Label Label3;
		protected System.Web.UI.WebControls.DropDownList Tbpage;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.DataGrid DataGrid1;
	
		private void Page_Load(object sender, System.EventArgs e)
		{
			
			// The client confirm returns false on cancel, which stops the postback so
			// BtnDelete_Click never runs.
			BtnDelete.Attributes["OnClick"]="{return confirm('确定要将选择项放进回收站？');}";
			btPrint.Attributes["OnClick"]="{return print();}";
			
			if (!IsPostBack)
			{
				
                // The page size must be set before binding so the first bind pages correctly.
                this.DataGrid1.PageSize = Convert.ToInt32(Session["PageSizeB"]);
                BindDbGrid();
				Tbpagelist();
				// Everything gated is hidden first; the level checks below only switch things back
				// on.
				DataGrid1.Columns[0].Visible=false;
				DataGrid1.Columns[8].Visible=false;
				this.ImBtAdd.Visible=false;
				this.BtnDelete.Visible=false;
				this.btPrint.Visible=false;
				this.btHelp.Visible=false;
				this.Btoutput.Visible=false;
				this.Btfresh.Visible=false;
				this.Btsearch.Enabled=false;
				
				// Level below 1 ends the response after the alert, so nothing else renders.
				if(Employee.Employee.getint("b3",Convert.ToInt32(Session["EmployeeCode"]))<1)
				{
					string str="<Script language=javascript>";
					str+=" alert('很抱歉，您没有访问这个页面的权限。');";
					str+="</script>";
					Response.Write(str);
					Response.End();
				}
				
				if(Employee.Employee.getint("b3",Convert.ToInt32(Session["EmployeeCode"]))==1)
				{
					this.Btsearch.Enabled=true;
					this.btHelp.Visible=true;
				}
				if(Employee.Employee.getint("b3",Convert.ToInt32(Session["EmployeeCode"]))==2)
				{
					this.ImBtAdd.Visible=true;
					this.Btsearch.Enabled=true;
					this.btHelp.Visible=true;
				}
				// Levels are cumulative: above 2 gets selection, print, export and refresh; above
				// 3 also adds the delete column and button. Levels 1 and 2 only get search, help
				// and (for 2) add.
				if(Employee.Employee.getint("b3",Convert.ToInt32(Session["EmployeeCode"]))>2)
				{
					DataGrid1.Columns[0].Visible=true;
					this.ImBtAdd.Visible=true;
					this.btPrint.Visible=true;
					this.btHelp.Visible=true;
					this.Btoutput.Visible=true;
					this.Btfresh.Visible=true;
					this.Btsearch.Enabled=true;
				}
				
				if(Employee.Employee.getint("b3",Convert.ToInt32(Session["EmployeeCode"]))>3)
				{
					this.DataGrid1.Columns[8].Visible=true;
					this.BtnDelete.Visible=true;
				}
				
				// Pre-ticks the delete checkbox of any row whose TextBox1 carries AccessKey "Y".
				for(int i=0;i<DataGrid1.Items.Count;i++)
				{
					CheckBox Chk=(CheckBox)DataGrid1.Items[i].FindControl("ChkDelete");
					TextBox CBox=(TextBox)DataGrid1.Items[i].FindControl("TextBox1");
					if(CBox.AccessKey=="Y")
						Chk.Checked=true;
				}
			}
		}
	
		private void BindDbGrid()
		{ 
			String strSql;
            // Users whose RightCode matches the administrator role see all undeleted rows; others
            // see only public rows or rows whose department contains their own.
            if (WebHelp.Stringhelp.IsIn(Session["RightCode"].ToString(), "系统管理员"))
                strSql = "select * from Melvovex_TalbeTra_DepartTask where DeleteFlag='N' ";
            else
                strSql = "select * from Melvovex_TalbeTra_DepartTask where DeleteFlag='N' and (Melvovex_TalbeTra_IsPublic='Y' or Melvovex_TalbeTra_Department like '%" + Session["Department"].ToString().Replace("'", "''") + "%' )";

			if(this.Txtsearch.Text!="")
			{
				// Doubling single quotes keeps the search text inside the SQL string literals.
				string search=Txtsearch.Text.Replace("'","''");
				strSql=strSql+" and (  Melvovex_TalbeTra_Name like '%"+search+"%' or Melvovex_TalbeTra_Prior like '%"+search+"%' ";
				strSql=strSql+" or Melvovex_TalbeTra_Department like '%"+search+"%' or Melvovex_TalbeTra_Time like '%"+search+"%' ";
				strSql=strSql+" or Melvovex_TalbeTra_info like '%"+search+"%'  ) ";
			}
            strSql += " order by Melvovex_TalbeTra_Id desc";
			DataSet dsTask=new DataSet();	
            WebHelp.ADOHelper aList = new WebHelp.ADOHelper();
			dsTask=aList.ExecuteGet(strSql);
			aList.DisposeD();
			
            DataGrid1.PageSize = Convert.ToInt32(Session["PageSizeB"].ToString());
            // Ceiling division: 45 rows at 20 per page gives (45+19)/20 = 3 pages.
            int pageCount = (dsTask.Tables[0].Rows.Count + DataGrid1.PageSize - 1) / DataGrid1.PageSize;
            // Clamps a stale index after rows shrink, e.g. index 4 with 3 pages becomes 2; with no
            // rows it becomes 0, avoiding a paging error on bind.
            if (DataGrid1.CurrentPageIndex >= pageCount) DataGrid1.CurrentPageIndex = Math.Max(pageCount - 1, 0);
            DataGrid1.DataSource = dsTask.Tables[0].DefaultView;
            DataGrid1.DataBind();

            this.Lgrid.Text = "共有" + dsTask.Tables[0].Rows.Count + "条记录; 当前设置" + DataGrid1.PageSize + "条记录/每页";
		}

		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
			//
			InitializeComponent();
			// Handlers are wired before base.OnInit so Page_Load is attached before Load fires.
			base.OnInit(e);
		}
		
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.Btsearch.Click += new System.EventHandler(this.Btsearch_Click);
			this.ImBtAdd.Click += new System.Web.UI.ImageClickEventHandler(this.ImBtAdd_Click);
			this.BtnDelete.Click += new System.Web.UI.ImageClickEventHandler(this.BtnDelete_Click);
			this.btPrint.Click += new System.Web.UI.ImageClickEventHandler(this.btPrint_Click);
			this.btHelp.Click += new System.Web.UI.ImageClickEventHandler(this.btHelp_Click);
			this.Btoutput.Click += new System.Web.UI.ImageClickEventHandler(this.Btoutput_Click);
			this.Btfresh.Click += new System.Web.UI.ImageClickEventHandler(this.Btfresh_Click);
			this.DataGrid1.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.DataGrid1_PageIndexChanged);
			this.DataGrid1.SelectedIndexChanged += new System.EventHandler(this.DataGrid1_SelectedIndexChanged);
			this.Btpage.Click += new System.EventHandler(this.Btpage_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}

		private void DataGrid1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			
			string str="<Script language=javascript>";
			// Cell 1 of the selected row holds the record id passed to the edit page.
			str+=" window.open('DepPlanEdit.aspx?mode=edit&id="+DataGrid1.SelectedItem.Cells[1].Text+"','_blank','left=150,top=50,width=750,height=690,scrollbars=1,toolbar=1,resizable=1');";
			str+="</script>";
			Response.Write(str);
		}

		private void DataGrid1_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
			DataGrid1.CurrentPageIndex = e.NewPageIndex;
			BindDbGrid();
		}

		private void ImBtAdd_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			string str="<Script language=javascript>";
			str+=" window.open('DepPlanEdit.aspx?mode=add','_blank','left=150,top=50,width=750,height=690,toolbar=1,resizable=1,scrollbars=1');";
			str+="</script>";
			Response.Write(str);
		}

		private void BtnDelete_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			for(int i=0;i<DataGrid1.Items.Count;i++)
			{
				CheckBox Chk=(CheckBox)DataGrid1.Items[i].FindControl("ChkDelete");
				TextBox CBox=(TextBox)DataGrid1.Items[i].FindControl("TextBox1");
				if(Chk.Checked)
					DoDelete(Convert.ToInt32(CBox.CssClass),"Y");
			}
			BindDbGrid();
		}
		private void DoDelete(int id,string YorN)
		{
			WebHelp.ADOHelper aDelete=new WebHelp.ADOHelper();
			string strSql="update Melvovex_TalbeTra_DepartTask set DeleteFlag='"+YorN+"' where Melvovex_TalbeTra_Id="+id+"";
			aDelete.ExecuteUpdate(strSql);
			aDelete.DisposeD();
			// Each deletion writes a log entry with the user, department and record id.
			VelsaTor.Include.Include.LogDo(Session["Name"].ToString(),"删除",Session["Department"].ToString(),"删除部门计划"+id+"");
		}

		private void btPrint_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			
		}

		private void btHelp_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			string str="<Script language=javascript>";
			str+=" window.open('../help/help.aspx?id=17','_blank','left=200,top=100,width=700,height=400,toolbar=1,resizable=1,scrollbars=1,');";
			str+="</script>";
			Response.Write(str);
		}

		private void Btoutput_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			DataTable dt=new DataTable();
			// Exports grid columns 1 through 6 by header text; cell j+1 fills column j, skipping
			// the selection column 0.
			for(int i=1;i<7;i++)
				dt.Columns.Add(new DataColumn(DataGrid1.Columns[i].HeaderText,typeof(string)));
			for(int i=0;i<DataGrid1.Items.Count;i++)
			{
				DataRow dr=dt.NewRow();
				for(int j=0;j<6;j++)
					dr[j]=DataGrid1.Items[i].Cells[j+1].Text;
				dt.Rows.Add(dr);
			}
			// The export page reads this table from session, so it must be stored before the
			// redirect.
			Session["PrintInfo"]=dt;
			Response.Redirect("../include/PrintInfoWord.aspx");
		}

		private void Btfresh_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			BindDbGrid();
		}

		private void Btsearch_Click(object sender, System.EventArgs e)
		{
			// Resetting to page 0 first, since the new result may have fewer pages; the page list
			// is then rebuilt from the new count.
			DataGrid1.CurrentPageIndex = 0;
			BindDbGrid();
			Tbpagelist();
		}

		private void Btpage_Click(object sender, System.EventArgs e)
		{
			// List entries are 1-based page numbers, so subtracting 1 gives the grid's index.
			DataGrid1.CurrentPageIndex = Convert.ToInt32(Tbpage.SelectedItem.Text)-1;
			BindDbGrid();
		}
		private void Tbpagelist()
		{
			Tbpage.Items.Clear();
			// Adds one entry per page, "1" to PageCount; an empty result leaves the list empty.
			for(int i=1;i<DataGrid1.PageCount+1;i++)
				Tbpage.Items.Add(i.ToString());
		}

	}
}
