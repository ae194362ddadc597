/*
 * Shows a paged, searchable grid of rows from Melvovex_TalbeTra_ChairTalk whose DeleteFlag is 'N',
 * and shows or enables each control by the level that Employee.Employee.getint returns for "c2"
 * and the session's EmployeeCode. On the first request, Page_Load sets the page size from the
 * session, binds the grid, fills the page-number list and then applies that level. BindDbGrid is
 * the one place that builds the query, keeps the page index in range and binds. The paging,
 * search, refresh and delete handlers call it after changing state. Deleting only sets DeleteFlag
 * to 'Y', and export passes the current page to another page through the session.
 */
using System;

namespace VelsaTor.Office
{
	/// <summary>
	/// Train 的摘要说明。
	/// </summary>
	public class Train : System.Web.UI.Page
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
			// 在此处放置用户代码以初始化页面
			this.BtnDelete.Attributes["OnClick"]="{return confirm('确定要将选择项放进回收站？');}";
			btPrint.Attributes["OnClick"] = "{return print();}";
			if (!IsPostBack)
			{
				// Page size comes from Session["PageSizeB"]. BindDbGrid reads it again on every
				// bind.
				this.DataGrid1.PageSize = Convert.ToInt32(Session["PageSizeB"]);
				BindDbGrid();
				Tbpagelist();
				this.DataGrid1.Columns[0].Visible = false;
				this.DataGrid1.Columns[9].Visible = false;
				this.ImBtAdd.Visible = false;
				this.BtnDelete.Visible = false;
				this.btPrint.Visible = false;
				this.btHelp.Visible = false;
				this.Btoutput.Visible = false;
				this.Btfresh.Visible = false;
				this.Btsearch.Enabled = false;
				// Each check calls getint again. Below 1 means no access. 1 enables search and
				// help, and 2 also adds the Add button. Above 2 adds column 0, print, export and
				// refresh. Above 3 adds column 9 and Delete.
				if  (	Employee.Employee.getint("c2",Convert.ToInt32(Session["EmployeeCode"]))<1)
				{
					string Msg ="<Script language=javascript>";
					Msg+=" alert('很抱歉，您没有访问这个页面的权限。');";
					Msg+="</script>";
					Response.Write(Msg);
					// Response.End stops the page right after the alert script, so no other
					// content is sent.
					Response.End();
				}
				if  (	Employee.Employee.getint("c2",Convert.ToInt32(Session["EmployeeCode"]))==1)
				{
					this.Btsearch.Enabled = true;
					this.btHelp.Visible = true;
				}
				if  (	Employee.Employee.getint("c2",Convert.ToInt32(Session["EmployeeCode"]))==2)
				{
					this.ImBtAdd.Visible = true;
					this.Btsearch.Enabled = true;
					this.btHelp.Visible = true;
				}
				if  (	Employee.Employee.getint("c2",Convert.ToInt32(Session["EmployeeCode"]))>2)
				{
					this.DataGrid1.Columns[0].Visible = true;
					this.ImBtAdd.Visible = true;
					this.btPrint.Visible = true;
					this.btHelp.Visible = true;
					this.Btoutput.Visible = true;
					this.Btfresh.Visible = true;
					this.Btsearch.Enabled = true;
				}
				if  (	Employee.Employee.getint("c2",Convert.ToInt32(Session["EmployeeCode"]))>3)
				{
					this.DataGrid1.Columns[9].Visible = true;
					this.BtnDelete.Visible = true;
				}
				System.Web.UI.WebControls.CheckBox ChkDelete;
				System.Web.UI.WebControls.TextBox Tid;
				// This runs after BindDbGrid, so the items exist. A row's checkbox starts ticked
				// when its TextBox1 has an AccessKey of "Y".
				for (int i = 0; i < DataGrid1.Items.Count; i++)
				{
					ChkDelete = (System.Web.UI.WebControls.CheckBox) DataGrid1.Items[i].FindControl("ChkDelete");
					Tid = (System.Web.UI.WebControls.TextBox) DataGrid1.Items[i].FindControl("TextBox1");
					if (Tid.AccessKey=="Y") 
						ChkDelete.Checked = true;						
				}
			}		
		}
		private void BindDbGrid()
		{
			string StrUpdate;
			// Users whose RightCode matches the system-administrator role see every undeleted row.
			// Everyone else sees only public rows or rows from their own Session["Department"].
			if (WebHelp.Stringhelp.IsIn(Session["RightCode"].ToString(),"系统管理员")==true)
				StrUpdate = "select * from Melvovex_TalbeTra_ChairTalk where DeleteFlag='N' " ;
			else
				StrUpdate = "select * from Melvovex_TalbeTra_ChairTalk where DeleteFlag='N' and (Melvovex_TalbeTra_IsPublic='Y' or Melvovex_TalbeTra_Department='"+Session["Department"].ToString().Replace("'","''")+"' )" ;
			if (this.Txtsearch.Text != "" )
			{
				// Single quotes are doubled so the keyword stays inside each quoted LIKE literal.
				// The same keyword is matched against seven columns with OR.
				string Keyword = this.Txtsearch.Text.Replace("'","''");
				StrUpdate += " and (  Melvovex_TalbeTra_Name like '%" + Keyword + "%' or Melvovex_TalbeTra_JionMan like '%" + Keyword + "%' " ;
				StrUpdate += " or Melvovex_TalbeTra_Department like '%" + Keyword + "%' or Melvovex_TalbeTra_ChairMan like '%" + Keyword + "%' " ;
				StrUpdate += " or Melvovex_TalbeTra_StartTime like '%" + Keyword + "%' or Melvovex_TalbeTra_Pay like '%" + Keyword + "%' " ;
				StrUpdate += " or Melvovex_TalbeTra_info like '%"+Keyword + "%'  ) " ;
			}
			StrUpdate += " order by Melvovex_TalbeTra_Id desc";			
		
			System.Data.DataSet MyDataSet = new System.Data.DataSet();
			
			WebHelp.ADOHelper AdoHelper = new WebHelp.ADOHelper();
			
			MyDataSet = AdoHelper.ExecuteGet(StrUpdate);
			AdoHelper.DisposeD();	

			DataGrid1.PageSize = Convert.ToInt32(Session["PageSizeB"].ToString());
			// This is ceiling division. For example, 23 rows with a page size of 10 gives
			// (23+9)/10 = 3 pages, and a stale index of 5 drops to 2. With no rows, Pages is 0 and
			// the index becomes Math.Max(-1,0) = 0.
			int Pages = (MyDataSet.Tables[0].Rows.Count + DataGrid1.PageSize - 1) / DataGrid1.PageSize;
			if (DataGrid1.CurrentPageIndex >= Pages)
				DataGrid1.CurrentPageIndex = Math.Max(Pages - 1, 0);
			this.DataGrid1.DataSource = MyDataSet.Tables[0].DefaultView;
			this.DataGrid1.DataBind();
			// The label shows the total number of matching rows and the number of rows per page.
			this.Lgrid.Text = "共有" + MyDataSet.Tables[0].Rows.Count.ToString() + "条记录; 当前设置" + DataGrid1.PageSize.ToString() + "条记录/每页";
		}
		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
			//
			InitializeComponent();
			// InitializeComponent runs before base.OnInit, so the handlers, including Load, are
			// attached before those events can fire.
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
			string Msg ="<Script language=javascript>";
			// The text of cell 1 of the selected row is passed as the id to the edit page, which
			// opens in a new window.
			Msg+=" window.open('TrainEdit.aspx?mode=edit&id="+this.DataGrid1.SelectedItem.Cells[1].Text+"','_blank','left=150,top=50,width=750,height=690,scrollbars=1,toolbar=1,resizable=1');";
			Msg+="</script>";
			Response.Write(Msg);
		}
		private void DataGrid1_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
			// The grid does not rebind by itself, so the new index must be set before BindDbGrid.
			// BindDbGrid may pull the index back if the row count has shrunk.
			DataGrid1.CurrentPageIndex = e.NewPageIndex;
			this.BindDbGrid();			
		}
	 		
		private void ImBtAdd_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			string Msg ="<Script language=javascript>";
			Msg+=" window.open('TrainEdit.aspx?mode=add','_blank','left=150,top=50,width=750,height=690,toolbar=1,resizable=1,scrollbars=1');";
			Msg+="</script>";
			Response.Write(Msg);
		}

		private void BtnDelete_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			// The level is checked on the server as well, so a request needs a level above 3 even
			// if the button was hidden.
			if (Employee.Employee.getint("c2",Convert.ToInt32(Session["EmployeeCode"]))<=3)
				return;
			System.Web.UI.WebControls.CheckBox ChkDelete;
			System.Web.UI.WebControls.TextBox Tid;
			for (int i = 0; i < DataGrid1.Items.Count; i++)
			{
				ChkDelete = (System.Web.UI.WebControls.CheckBox) DataGrid1.Items[i].FindControl("ChkDelete");
				Tid = (System.Web.UI.WebControls.TextBox) DataGrid1.Items[i].FindControl("TextBox1");
				// The record id is read from TextBox1's CssClass, not from a grid cell. Each
				// checked row is updated and logged one at a time.
				if (ChkDelete.Checked)
					DoDelete(Convert.ToInt32(Tid.CssClass),"Y");
			}
			// Rebinding drops the rows just flagged, because the query keeps only DeleteFlag 'N'.
			BindDbGrid();
		}
		private void DoDelete(int id,string YorN)
		{
			WebHelp.ADOHelper myHelper = new WebHelp.ADOHelper();
			// The row stays in the table. The 'Y' flag is what hides it from BindDbGrid.
			string strSp = "update Melvovex_TalbeTra_ChairTalk set DeleteFlag='"+YorN+"' where Melvovex_TalbeTra_Id="+id+"";
			myHelper.ExecuteUpdate(strSp);
			myHelper.DisposeD();

			// Each delete is logged with the session's name and department and the record id.
			VelsaTor.Include.Include.LogDo(Session["Name"].ToString(),"删除",Session["Department"].ToString(),"删除讲座"+id);
		}

		private void btPrint_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			
		}

		private void btHelp_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			string Msg ="<Script language=javascript>";
			Msg+=" window.open('../help/help.aspx?id=11','_blank','left=200,top=100,width=700,height=400,toolbar=1,resizable=1,scrollbars=1,');";
			Msg+="</script>";
			Response.Write(Msg);
		}

		private void Btoutput_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			// Same level needed as for the Btoutput button's visibility: above 2.
			if (Employee.Employee.getint("c2",Convert.ToInt32(Session["EmployeeCode"]))<=2)
				return;
			System.Data.DataTable dt = new System.Data.DataTable();  
			System.Data.DataRow dr;
			// Headers 1 to 9 give nine string columns, filled from cells 1 to 9. Only the current page is exported.
			for(int i=1;i<10;i++)
				dt.Columns.Add(new System.Data.DataColumn(DataGrid1.Columns[i].HeaderText,typeof(string)));

			// Only the items on the current grid page are copied. Each row's cells 1 to 9 become
			// the nine string columns.
			for(int i=0;i<DataGrid1.Items.Count;i++)
			{
				dr  = dt.NewRow();
				for(int j=0;j<9;j++)
					dr[j] = DataGrid1.Items[i].Cells[j+1].Text;
				dt.Rows.Add(dr);		
			}	
			// The table is handed over through Session["PrintInfo"] before the redirect.
			Session["PrintInfo"]=dt;
			Response.Redirect("../include/PrintInfoWord.aspx");
		}

		private void Btfresh_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			BindDbGrid();
		}

		private void Btsearch_Click(object sender, System.EventArgs e)
		{
			if (Employee.Employee.getint("c2",Convert.ToInt32(Session["EmployeeCode"]))<1)
				return;
			// A new search starts at the first page, and the page list is rebuilt because the page
			// count may have changed.
			DataGrid1.CurrentPageIndex=0;
			BindDbGrid();
			Tbpagelist();
		}

		private void Btpage_Click(object sender, System.EventArgs e)
		{
			// The dropdown items are 1-based page numbers, so 1 is subtracted to get the grid's
			// zero-based index.
			DataGrid1.CurrentPageIndex=Convert.ToInt32(this.Tbpage.SelectedItem.Text)-1;
			BindDbGrid();	
		}

		private void Tbpagelist()
		{	
			Tbpage.Items.Clear();
			// PageCount comes from the last DataBind, so this must run after BindDbGrid.
			// Btpage_Click and paging leave the list as it is.
			for(int i=1;i<DataGrid1.PageCount + 1;i++)
				Tbpage.Items.Add(i.ToString());
		}
	}
}
