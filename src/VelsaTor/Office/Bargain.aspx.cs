/*
 * Lists undeleted rows of the bargain table in a paged DataGrid and shows the toolbar buttons that
 * match the current employee's permission level. On the first request, Page_Load binds the grid,
 * fills the page-number list and then shows or hides controls by level. BindDbGrid is the one
 * query path, and search, paging, refresh and delete all rebind through it. Delete only sets a
 * flag on each checked row through DoDelete and writes a log entry. Export copies the cells shown
 * in the grid into a DataTable in Session and redirects to a page that reads it.
 */
using System;
using System.Data;

namespace VelsaTor.Office
{
	/// <summary>
	/// Bargain 的摘要说明。
	/// </summary>
	public class Bargain : System.Web.UI.Page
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
		protected System.Web.UI.WebControls.DataGrid DataGrid1;
		protected System.Web.UI.WebControls.Button Btpage;
		protected System.Web.UI.WebControls.Label Label3;
		protected System.Web.UI.WebControls.DropDownList Tbpage;
		protected System.Web.UI.WebControls.Label Label2;


	
		protected System.Web.UI.WebControls.Label Lgrid;

		private void Page_Load(object sender, System.EventArgs e)
		{
			BtnDelete.Attributes["OnClick"]="{return confirm('确定要将选择项放进回收站？');}";
			btPrint.Attributes["OnClick"]="{return print();}";
			
			// Only the first request sets up the grid and permissions; postbacks rely on view
			// state and the event handlers to rebind.
			if (!this.IsPostBack)
			{
				DataGrid1.PageSize = Convert.ToInt32(Session["PageSizeB"]);
				this.BindDbGrid();
				// Tbpagelist must run after BindDbGrid, because DataGrid1.PageCount is known only
				// once the grid is bound.
				this.Tbpagelist();
				//权限
				DataGrid1.Columns[0].Visible = false;
				DataGrid1.Columns[9].Visible = false; 
				ImBtAdd.Visible=false;
				BtnDelete.Visible=false;
				btPrint.Visible=false;
				btHelp.Visible=false;
				Btoutput.Visible=false;
				Btfresh.Visible=false;
				
				Btsearch.Enabled = false;
				
				// Every control is hidden first and then turned back on by level. Below 1, the
				// alert is written and Response.End stops the page. Level 1 enables search and
				// help, and level 2 also shows add. Above 2, column 0, print, export and refresh
				// are shown as well. Above 3, column 9 and delete are added. For example, level 4
				// runs both the >2 and >3 blocks.
				if (Employee.Employee.getint("a11",Convert.ToInt32(Session["EmployeeCode"])) <1)
				{
					string message;
					message="<Script language=javascript>";
					message+=" alert('很抱歉，您没有访问这个页面的权限。');";
					message+="</script>";
					Response.Write(message);
					Response.End();
				}
				if (Employee.Employee.getint("a11",Convert.ToInt32(Session["EmployeeCode"])) ==1)
				{
					Btsearch.Enabled = true;
					btHelp.Visible=true;
				}
				if (Employee.Employee.getint("a11",Convert.ToInt32(Session["EmployeeCode"])) ==2)
				{
					ImBtAdd.Visible=true;
					Btsearch.Enabled = true;
					btHelp.Visible=true;
				}
				if (Employee.Employee.getint("a11",Convert.ToInt32(Session["EmployeeCode"])) >2)
				{
					DataGrid1.Columns[0].Visible = true;
					ImBtAdd.Visible=true;
					btPrint.Visible=true;
					btHelp.Visible=true;
					Btoutput.Visible=true;
					Btfresh.Visible=true;
					Btsearch.Enabled = true;
				}
				if (Employee.Employee.getint("a11",Convert.ToInt32(Session["EmployeeCode"])) >3)
				{
					DataGrid1.Columns[9].Visible = true; 
					BtnDelete.Visible=true;
				}

				// Pre-checks a row's ChkDelete when the hidden TextBox1 in that row carries
				// AccessKey "Y".
				for (int i = 0; i < DataGrid1.Items.Count; i++)
				{
					System.Web.UI.WebControls.CheckBox chk = (System.Web.UI.WebControls.CheckBox) DataGrid1.Items[i].FindControl("ChkDelete");
					System.Web.UI.WebControls.TextBox ts = (System.Web.UI.WebControls.TextBox) DataGrid1.Items[i].FindControl("TextBox1");
					if ( ts.AccessKey =="Y")
						chk.Checked = true;
				}
			}
		}
		private void BindDbGrid()
		{
			string strSql;
			// Users whose RightCode includes the administrator role see every row. Others see only
			// public rows or rows of their own department.
			if (WebHelp.Stringhelp.IsIn(Session["RightCode"].ToString(),"系统管理员") ==true)
				strSql = "select * from Melvovex_TalbeTra_Bargain where DeleteFlag='N' ";
			else
				strSql = "select * from Melvovex_TalbeTra_Bargain where DeleteFlag='N' and (Melvovex_TalbeTra_IsPublic='Y' or Melvovex_TalbeTra_Department='" + Session["Department"].ToString().Replace("'", "''") +"' )";
			
			if(Txtsearch.Text != "")
			{
				// Single quotes are doubled so that the search text stays inside the SQL string
				// literal. The text is matched with LIKE against five columns.
				string search = Txtsearch.Text.Replace("'", "''");
				strSql += " and (  Melvovex_TalbeTra_Project like '%" + search +
					"%' or Melvovex_TalbeTra_B like '%" + search +
					"%' ";
				strSql += " or Melvovex_TalbeTra_subscribe like '%" + search +
					"%' or Melvovex_TalbeTra_A like '%" + search +
					"%' ";
				strSql += " or Melvovex_TalbeTra_info like '%" + search + "%'  ) ";

			}
			// Newest rows come first, ordered by id descending.
			strSql += " order by Melvovex_TalbeTra_Id desc";
			
			DataSet MyDataSet = new DataSet();
			WebHelp.ADOHelper ado = new WebHelp.ADOHelper ();
			MyDataSet = ado.ExecuteGet(strSql);
			ado.DisposeD();

			// The page size is read from Session again on every bind, so a change there takes
			// effect on the next rebind.
			DataGrid1.PageSize = Convert.ToInt32(Session["PageSizeB"].ToString());
			DataGrid1.DataSource = MyDataSet.Tables[0].DefaultView;
			DataGrid1.DataBind();
			// The count is all matching rows, not just the current page. With 45 rows and PageSize
			// 20, it shows 45, and PageCount becomes 3.
			Lgrid.Text = "共有" + ( MyDataSet.Tables[0].Rows.Count ).ToString() + "条记录; 当前设置" + DataGrid1.PageSize.ToString() + "条记录/每页";
			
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
		#endregion

		private void DataGrid1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		
		
			string message;
			message="<Script language=javascript>";
			// Cell 1 of the selected row is put into the edit page's URL as its id.
			message+=" window.open('BargainEdit.aspx?mode=edit&id=" + DataGrid1.SelectedItem.Cells[1].Text + "','_blank','left=150,top=50,width=750,height=690,scrollbars=1,toolbar=1,resizable=1');";
			message+="</script>";
			Response.Write(message);
		}
		private void DataGrid1_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
			// The new page index only takes effect after the data is queried and bound again.
			DataGrid1.CurrentPageIndex = e.NewPageIndex;
			this.BindDbGrid();
		
		}

		private void ImBtAdd_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
		
			string message;
			message="<Script language=javascript>";
			message+=" window.open('BargainEdit.aspx?mode=add','_blank','left=150,top=50,width=750,height=690,toolbar=1,resizable=1,scrollbars=1');";
			message+="</script>";
			Response.Write(message);
		}

		private void BtnDelete_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			for (int i = 0; i < DataGrid1.Items.Count; i++)
			{
				System.Web.UI.WebControls.CheckBox chk = (System.Web.UI.WebControls.CheckBox) DataGrid1.Items[i].FindControl("ChkDelete");
				System.Web.UI.WebControls.TextBox ts = (System.Web.UI.WebControls.TextBox) DataGrid1.Items[i].FindControl("TextBox1");

				// The row id is read back from the hidden TextBox's CssClass.
				if (chk.Checked )
					this.DoDelete(Convert.ToInt32(ts.CssClass),"Y");
			}
			// Rebinding and rebuilding the page list are both needed, because deleted rows drop
			// out and the page count may shrink.
			BindDbGrid();
			Tbpagelist();
		}
		private void DoDelete(int id,string YorN)
		{
			WebHelp.ADOHelper ado = new WebHelp.ADOHelper ();
			string SqlStr;
			// This is a soft delete. BindDbGrid's DeleteFlag='N' filter is what hides the rows
			// that are flagged "Y".
			SqlStr = "update Melvovex_TalbeTra_Bargain set DeleteFlag='" + YorN + "' where Melvovex_TalbeTra_Id=" + id + "";
			ado.ExecuteUpdate(SqlStr);

			ado.DisposeD();

			VelsaTor.Include.Include.LogDo(Session["Name"].ToString(),"删除",Session["Department"].ToString(), "删除合同" +id);
		}
		private void btPrint_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
		}

		private void btHelp_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			
			string message;
			message="<Script language=javascript>";
			message+=" window.open('../help/help.aspx?id=26','_blank','left=200,top=100,width=700,height=400,toolbar=1,resizable=1,scrollbars=1,');";
			message+="</script>";
			Response.Write(message);
		}

		private void Btoutput_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			//生成datatable
			DataTable table = new DataTable();
			// Grid columns 1 through 8 become eight string columns, skipping column 0 and column
			// 9.
			for (int i =1;i<9;i++)
				table.Columns.Add (new DataColumn(DataGrid1.Columns[i].HeaderText,typeof(string)));

			// DataGrid1.Items holds only the rows on the current page, so only that page is
			// exported.
			for (int j =0;j<DataGrid1.Items.Count;j++)
			{
				DataRow row = table.NewRow();
				for (int k=0;k<8;k++)
					row[k] = DataGrid1.Items[j].Cells[k+1].Text;
				table.Rows.Add(row);
			}
			//通过session传值到另，PrintInfo页面
			Session["PrintInfo"] = table;

			Response.Redirect("../include/PrintInfoWord.aspx");
		}

	
		private void Btfresh_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			BindDbGrid();
		}

		private void Btsearch_Click(object sender, System.EventArgs e)
		{
			// Resetting to the first page keeps a smaller result set from leaving the index past
			// its last page.
			DataGrid1.CurrentPageIndex =0;
			BindDbGrid();
			Tbpagelist();
		}

		private void Btpage_Click(object sender, System.EventArgs e)
		{
			// The list shows page numbers starting at 1, while CurrentPageIndex starts at 0.
			DataGrid1.CurrentPageIndex = Convert.ToInt32(Tbpage.SelectedItem.Text) -1;
			BindDbGrid();
		}
		private void Tbpagelist()
		{
			Tbpage.Items.Clear();
			// Adds one entry per page, numbered 1 to PageCount, so 3 pages give "1", "2" and "3".
			for (int i=1;i<DataGrid1.PageCount+1;i++)
				Tbpage.Items.Add(i.ToString()) ;
		}
	
	}
}
