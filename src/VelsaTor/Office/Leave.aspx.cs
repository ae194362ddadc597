/*
 * Shows non-deleted Melvovex_TalbeTra_Leave rows in a paged DataGrid, with search, a delete flag,
 * export and pop-up windows for the edit page. On the first request Page_Load binds the grid,
 * builds the page list and hides every action, then shows actions in tiers by the value of
 * Employee.Employee.getint("c9", ...). BindDbGrid rebuilds the query from the session's RightCode
 * and Department and from the search box on every page change, search, refresh and delete.
 * Tbpagelist reads PageCount, so it must run after a bind. The session also supplies PageSizeB for
 * the page size and Name for the delete log.
 */
using System;
using System.Data;
using System.Web;
using System.Data.OleDb;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using WebHelp;
using VelsaTor.Include;
namespace VelsaTor.Office
{
	public class Leave : System.Web.UI.Page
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
			
			// If the user declines the confirm dialog, the delete postback is cancelled.
			BtnDelete.Attributes["OnClick"]="{return confirm('确定要将选择项放进回收站？');}";
			btPrint.Attributes["OnClick"]="{return print();}";
			if (!IsPostBack)
			{
				DataGrid1.PageSize =Convert.ToInt32(Session["PageSizeB"]);
				// 读取数据库信息
				BindDbGrid();
				Tbpagelist();
				
				// Every action starts hidden. The tiers below then add to it: a value of 1 gives
				// search and help; 2 also gives add; 3 or more gives column 0, add, print, export,
				// refresh, search and help; 4 or more also gives column 10 and delete.
				DataGrid1.Columns[0].Visible = false;
				DataGrid1.Columns[10].Visible = false;
				ImBtAdd.Visible = false;
				BtnDelete.Visible = false;
				btPrint.Visible = false;
				btHelp.Visible = false;
				Btoutput.Visible = false;
				Btfresh.Visible = false;
				Btsearch.Enabled = false;
				// The grid is already bound at this point, but Response.End still stops the page
				// after the alert is written.
				if (Employee.Employee.getint("c9",Convert.ToInt32(Session["EmployeeCode"]))<1)
				{
				string  strScript;
				strScript = "<Script language=javascript>";
				strScript = strScript+" alert('很抱歉，您没有访问这个页面的权限。');";
				strScript = strScript+"</script>";
				Response.Write(strScript);
				Response.End();
				}
				if (Employee.Employee.getint("c9",Convert.ToInt32(Session["EmployeeCode"]))==1)
				{
					Btsearch.Enabled  = true;
					btHelp.Visible = true;
				}
				if (Employee.Employee.getint("c9",Convert.ToInt32(Session["EmployeeCode"]))==2)
				{
					ImBtAdd.Visible = true;
					Btsearch.Enabled  = true;
					btHelp.Visible = true;
				}
				if (Employee.Employee.getint("c9",Convert.ToInt32(Session["EmployeeCode"]))>2)
				{
					DataGrid1.Columns[0].Visible = true;
					ImBtAdd.Visible = true;
					btPrint.Visible = true;
					btHelp.Visible = true;
					Btoutput.Visible = true;
					Btfresh.Visible = true;
					Btsearch.Enabled  = true;
				}
				if (Employee.Employee.getint("c9",Convert.ToInt32(Session["EmployeeCode"]))>3)
				{
					DataGrid1.Columns[10].Visible = true;
					BtnDelete.Visible = true;
				}
				
				System.Web.UI.WebControls.CheckBox ChkDelete;
				System.Web.UI.WebControls.TextBox Texthiddenid;
				// This loop only sees the rows of the page that was just bound. A row whose
				// TextBox1 AccessKey is "Y" has its ChkDelete box ticked.
				for (int i=0;i<DataGrid1.Items.Count;i=i+1)
				{
					ChkDelete=(System.Web.UI.WebControls.CheckBox)DataGrid1.Items[i].FindControl("ChkDelete");
					Texthiddenid=(System.Web.UI.WebControls.TextBox)DataGrid1.Items[i].FindControl("TextBox1");
					if (Texthiddenid.AccessKey=="Y")
						ChkDelete.Checked=true;
				}
			}
		}

		private void BindDbGrid()
		{
			String openSQL;
			// Single quotes are doubled so that the search text stays inside the quoted LIKE
			// literals.
			string search=Txtsearch.Text.Replace("'","''");
      
			// When Stringhelp.IsIn matches the session's RightCode against the role text, all
			// non-deleted rows are listed. Otherwise only public rows and rows of the session's
			// Department are listed.
			if (WebHelp.Stringhelp.IsIn(Session["RightCode"].ToString(),"系统管理员"))
				openSQL="select * from Melvovex_TalbeTra_Leave where DeleteFlag='N' ";
			else 
				openSQL="select * from Melvovex_TalbeTra_Leave where DeleteFlag='N' and (Melvovex_TalbeTra_IsPublic='Y' or Melvovex_TalbeTra_Department='"+Session["Department"].ToString().Replace("'","''")+"' )";

			// An empty search box adds no filter. Otherwise the text is matched as a substring of
			// title, author, department, time or info.
			if (Txtsearch.Text!="")
			{
				openSQL=openSQL+" and (  Melvovex_TalbeTra_Title like '%"+search+"%' or Melvovex_TalbeTra_Author like '%"+search+"%' ";
				openSQL=openSQL+" or Melvovex_TalbeTra_Department like '%"+search+"%' or Melvovex_TalbeTra_Time like '%"+search+"%' ";
				openSQL=openSQL+" or Melvovex_TalbeTra_info like '%"+search+"%'  ) ";
			}

			// Ordering by descending id puts the newest records first.
			openSQL+=" order by Melvovex_TalbeTra_Id desc";
			


			DataSet ds=new DataSet();
			ADOHelper ado=new ADOHelper();
			ds=ado.ExecuteGet(openSQL);
			//将结果集绑定到dbgrid1
			ado.DisposeD();
			// PageSize is read from the session again on each bind, so a session value that
			// changes takes effect on the next bind.
			DataGrid1.PageSize =Convert.ToInt32(Session["PageSizeB"].ToString());
			DataGrid1.DataSource=ds.Tables[0].DefaultView;
			DataGrid1.DataBind();
			// The count is every row in the result set, not only the rows on the current page.
			Lgrid.Text="共有"+ds.Tables[0].Rows.Count.ToString()+"条记录; 当前设置" + DataGrid1.PageSize.ToString() + "条记录/每页"; 
			
		}

		protected override void OnInit(EventArgs e)
		{
			//
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		///		设计器支持所需的方法 - 不要使用代码编辑器修改
		///		此方法的内容。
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
			string strScript;
			strScript = "<Script language=javascript>";
			// Cell 1 of the selected row holds the record id, which is passed to LeaveEdit.aspx in
			// edit mode in a new window.
			strScript = strScript+" window.open('LeaveEdit.aspx?mode=edit&id=" +DataGrid1.SelectedItem.Cells[1].Text +"','_blank','left=150,top=50,width=750,height=690,scrollbars=1,toolbar=1,resizable=1');";
			strScript = strScript+"</script>";
			Response.Write(strScript);
		}

		private void DataGrid1_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
			// The new index must be set before binding so that DataBind renders that page.
			DataGrid1.CurrentPageIndex=e.NewPageIndex;
			BindDbGrid();
		}

		private void ImBtAdd_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			string  strScript;
			strScript = "<Script language=javascript>";
				strScript = strScript+" window.open('LeaveEdit.aspx?mode=add','_blank','left=150,top=50,width=750,height=690,toolbar=1,resizable=1,scrollbars=1');";
				strScript = strScript+"</script>";
			Response.Write(strScript);
		}

		/// <summary>
		/// This walks only the current page's rows. Each ticked row's id is read from TextBox1's
		/// CssClass and flagged "Y", which hides the row from the next BindDbGrid. The grid then
		/// returns to page 0 and the page list is rebuilt, because the page count may have dropped.
		/// </summary>
		private void BtnDelete_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			System.Web.UI.WebControls.CheckBox ChkDelete;
			System.Web.UI.WebControls.TextBox Texthiddenid;
			for (int i=0;i<DataGrid1.Items.Count;i=i+1)
			{
				ChkDelete=(System.Web.UI.WebControls.CheckBox)DataGrid1.Items[i].FindControl("ChkDelete");
				Texthiddenid=(System.Web.UI.WebControls.TextBox)DataGrid1.Items[i].FindControl("TextBox1");
				if (ChkDelete.Checked)
					DoDelete(Convert.ToInt32(Texthiddenid.CssClass),"Y");
			}
			DataGrid1.CurrentPageIndex=0;
			BindDbGrid();
			Tbpagelist();
		}

		private void DoDelete(int id ,string YorN)
		{
			ADOHelper ado=new ADOHelper();
			string sql;
			// YorN is written as the DeleteFlag value. Each call also writes a log entry with the
			// session's Name and Department and the record id.
			sql="update Melvovex_TalbeTra_Leave set DeleteFlag='"+YorN+"' where Melvovex_TalbeTra_Id="+id+"";
			ado.ExecuteUpdate(sql);
			ado.DisposeD();
			Include.Include.LogDo(Session["Name"].ToString(),"删除",Session["Department"].ToString(),"删除休假纪录"+id);
		}
		private void btPrint_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
		}

		private void btHelp_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			string  strScript;
			strScript = "<Script language=javascript>";
			strScript = strScript+" window.open('../help/help.aspx?id=14','_blank','left=200,top=100,width=700,height=400,toolbar=1,resizable=1,scrollbars=1,');";
			strScript = strScript+"</script>";
			Response.Write(strScript);
		}

		private void Btoutput_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			DataTable myTable=new DataTable();

			// Header columns 1 to 9 give nine columns. Each row below fills them from cells 1 to 9.
			for (int i=1 ; i<10 ; i++)
			{
				myTable.Columns.Add(new DataColumn(DataGrid1.Columns[i].HeaderText.ToString(),typeof(string)));
			}
			
			// Only the items of the page currently shown are copied into the table.
			for (int i=0 ; i <DataGrid1.Items.Count ;i++ )
			{
				DataRow myRow=myTable.NewRow();				
				for (int j=0 ; j <9 ;j ++ )
					myRow[j] =((TableRow)DataGrid1 .Items [i]).Cells [j+1].Text ;
								
				myTable.Rows.Add(myRow);
			}
			// The table reaches PrintInfoWord.aspx through the session, and Redirect ends the
			// current response.
			Session["PrintInfo"]= myTable; 
			Response.Redirect("../include/PrintInfoWord.aspx");
		}

		private void Btfresh_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			BindDbGrid();
		}

		private void Btsearch_Click(object sender, System.EventArgs e)
		{
			// Search resets to page 0 because the new result may have fewer pages than the current
			// index.
			DataGrid1.CurrentPageIndex=0;
			BindDbGrid();
			Tbpagelist();
		}

		private void Btpage_Click(object sender, System.EventArgs e)
		{
			// The list holds 1-based page numbers; choosing "3" sets CurrentPageIndex to 2.
			DataGrid1.CurrentPageIndex=Convert.ToInt32(Tbpage.SelectedItem.Text)-1;
			BindDbGrid();
		}
		private void Tbpagelist()
		{
			// Clearing first keeps page numbers from being added twice when the list is rebuilt.
			Tbpage.Items.Clear(); 
			// This is built from PageCount after a bind that can change it. For example, 45 rows at 20
			// per page give 3 pages, listed as "1", "2" and "3".
			for (int i=1;i <this.DataGrid1.PageCount + 1; i++)
				Tbpage.Items.Add(i.ToString());
		}
	}
}
