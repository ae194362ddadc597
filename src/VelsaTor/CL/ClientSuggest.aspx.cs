/*
 * Shows the suggestion records whose DeleteFlag is 'N' in a paged grid, with a keyword search and
 * buttons to add, open, soft-delete and export rows. On first load it binds the grid and builds
 * the page list, then hides every action control and turns controls back on according to the
 * employee's "a13" permission level from session. Search, refresh, paging, page jump and delete
 * all end in BindDbGrid, which rebuilds the query from the current search text on every call.
 * Export copies the current grid page into a DataTable in Session["PrintInfo"] and then redirects
 * to a print page.
 */
namespace VelsaTor.CL
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using WebHelp;
	using VelsaTor.Include;

	public class ClientSuggest : System.Web.UI.Page
	{
		/// <summary>
		/// Each field is a control from the page markup, matched to it by name, so renaming a field
		/// breaks the binding.
		/// </summary>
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
		protected System.Web.UI.WebControls.Label Label4;
		//数据 
		protected System.Web.UI.WebControls.DataGrid DataGrid1;

		private void Page_Load(object sender, System.EventArgs e)
		{
			// When the user cancels the confirm dialog, the handler returns false and the browser
			// sends no postback, so BtnDelete_Click does not run.
			BtnDelete.Attributes["OnClick"] = "{return confirm('确定要将选择项放进回收站？');}";
			btPrint.Attributes["OnClick"]="{return print();}";
			// 在此处放置用户代码以初始化页面
			if(!IsPostBack)
			{
				DataGrid1.PageSize = Convert.ToInt32(Session["PageSizeB"]);
				BindDbGrid();
				// This has to follow BindDbGrid, because DataGrid1.PageCount is only worked out
				// when the grid is bound.
				Tbpagelist();
				// Every optional control starts hidden or disabled here, so the level checks below
				// only switch features on. The levels add up: level 4 passes both the "> 2" and
				// the "> 3" checks and gets editing, export and delete.
				DataGrid1.Columns[0].Visible = false;
				DataGrid1.Columns[9].Visible = false;
				ImBtAdd.Visible = false;
				BtnDelete.Visible = false;
				btPrint.Visible = false;
				btHelp.Visible = false;
				Btoutput.Visible = false;
				Btfresh.Visible = false;
				Btsearch.Enabled = false;
				//没有权限访问本页
				if(Employee.Employee.getint("a13",Convert.ToInt32(Session["EmployeeCode"]))<1)
				{
					string strScript = "<Script language=javascript>";
					strScript += " alert('很抱歉，您没有访问这个页面的权限。');";
					strScript += "</script>";
					Response.Write(strScript);
					// Response.End stops the request right after the alert, so none of the page is
					// sent to a user below level 1.
					Response.End();
				}
				//能浏览
				if(Employee.Employee.getint("a13",Convert.ToInt32(Session["EmployeeCode"])) == 1)
				{
					Btsearch.Enabled = true;
					btHelp.Visible = true;
				}
				//能新增
				if(Employee.Employee.getint("a13", Convert.ToInt32(Session["EmployeeCode"])) == 2)
				{
					ImBtAdd.Visible = true;
					Btsearch.Enabled = true;
					btHelp.Visible = true;
				}
				//能编辑
				if(Employee.Employee.getint("a13",Convert.ToInt32(Session["EmployeeCode"])) > 2)
				{
					DataGrid1.Columns[0].Visible = true;
					ImBtAdd.Visible = true;
					btPrint.Visible = true;
					btHelp.Visible = true;
					Btoutput.Visible = true;
					Btfresh.Visible = true;
					Btsearch.Enabled = true;
				}
				//有删除权限
				if(Employee.Employee.getint("a13",Convert.ToInt32(Session["EmployeeCode"])) > 3)
				{
					DataGrid1.Columns[9].Visible = true;
					BtnDelete.Visible = true;
				}
				// Each row's checkbox is ticked when its hidden TextBox1 carries AccessKey "Y".
				for( int i = 0; i < DataGrid1.Items.Count; i++)
				{
					CheckBox cblv = (CheckBox)DataGrid1.Items[i].FindControl("ChkDelete") ;
					TextBox accessKeyTB = (TextBox)DataGrid1.Items[i].FindControl("TextBox1") ;
					if(accessKeyTB.AccessKey == "Y") cblv.Checked = true ;
				}
			}
		}	

		// 查询DB之后，将结果显示在DataGrid中； 
		private void BindDbGrid()
		{
			// Rows whose DeleteFlag is not 'N' are left out, so soft-deleted suggestions vanish
			// from the list.
			string strSql="select * from Melvovex_TalbeTra_Advise where DeleteFlag='N' ";
			//检索处理
			if(Txtsearch.Text!="")
			{
				// Single quotes are doubled so the keyword stays inside the SQL string literal.
				// For example, O'Neil becomes O''Neil.
				string key = Txtsearch.Text.Replace("'", "''");
				strSql += " and (  Melvovex_TalbeTra_Name like '%" + key + "%' or Melvovex_TalbeTra_Product like '%" + key + "%' ";
				strSql += " or Melvovex_TalbeTra_Phone like '%" + key + "%' or Melvovex_TalbeTra_Client like '%" + key + "%' ";
				strSql += " or Melvovex_TalbeTra_Linkman like '%" + key + "%' or Melvovex_TalbeTra_Type like '%" + key + "%' ";
				strSql += " or Melvovex_TalbeTra_info like '%" + key + "%'  ) ";
			}
			strSql +=" order by Melvovex_TalbeTra_Id desc";
			DataSet ds = new DataSet();
			ADOHelper LH = new ADOHelper();
			ds =LH.ExecuteGet(strSql);
			LH.DisposeD();
			DataGrid1.PageSize = Convert.ToInt32(Session["PageSizeB"].ToString());
			// This is ceiling division. For 25 rows and 10 per page, (25 + 9) / 10 = 3 pages.
			int pageCount = (ds.Tables[0].Rows.Count + DataGrid1.PageSize - 1) / DataGrid1.PageSize;
			// The grid rejects a current page past the last one, which can happen after a search
			// or delete shrinks the list. Page index 4 with 3 pages becomes 2, and zero rows give
			// 0.
			if(DataGrid1.CurrentPageIndex >= pageCount) DataGrid1.CurrentPageIndex = Math.Max(pageCount - 1, 0);
			DataGrid1.DataSource = ds.Tables[0].DefaultView;
			DataGrid1.DataBind();
			Lgrid.Text = "共有"+ds.Tables[0].Rows.Count.ToString()+"条记录; 当前设置"+DataGrid1.PageSize + "条记录/每页";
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
		/// 设计器支持所需的方法,不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			Btsearch.Click += new System.EventHandler(this.Btsearch_Click);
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

		//查看选中行
		private void DataGrid1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			string strScript = "<Script language=javascript>";
			// Cells[1] holds the record id, and it is passed to the edit page in a new browser
			// window.
			strScript += " window.open('ClientSuggestEdit.aspx?mode=edit&id=" + DataGrid1.SelectedItem.Cells[1].Text + "','_blank','left=150,top=50,width=750,height=690,scrollbars=1,toolbar=1,resizable=1');";
			strScript += "</script>";
			Response.Write(strScript);
		}	

		//解决翻页问题
		private void DataGrid1_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{	
			//goto page number;
			DataGrid1.CurrentPageIndex = e.NewPageIndex;
			// The grid keeps no data between postbacks, so it must be bound again to show the new
			// page.
			BindDbGrid();									

		}

		//处理新增按钮的动作
		private void ImBtAdd_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			//response the javascripts;
			string strScript = "<Script language=javascript>";
			strScript += " window.open('ClientSuggestEdit.aspx?mode=add','_blank','left=150,top=50,width=750,height=690,toolbar=1,resizable=1,scrollbars=1');";
			strScript += "</script>";
			Response.Write(strScript);
		}

		//处理删除
		private void BtnDelete_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			// Only the rows on the current grid page are checked. The id is read from the hidden
			// TextBox1's CssClass, and each ticked row gets its own update and log entry.
			for(int i=0;i<DataGrid1.Items.Count;i++)
			{
				CheckBox cblv = (CheckBox)DataGrid1.Items[i].FindControl("ChkDelete") ;
				TextBox accessKeyTB = (TextBox)DataGrid1.Items[i].FindControl("TextBox1") ;
				if(cblv.Checked)
					DoDelete(Convert.ToInt32(accessKeyTB.CssClass),"Y");

			}
			// Rebinding drops the rows that were just flagged, and BindDbGrid clamps the page
			// index if the last page is now empty.
			BindDbGrid();
		}
		
				//做删除动作
		private void DoDelete(int id,string YorN)
		{
			ADOHelper LH=new ADOHelper();
			// Passing "Y" hides the row from BindDbGrid. Passing "N" would make it match the list
			// query again.
			string strSql = "update Melvovex_TalbeTra_Advise set DeleteFlag='" + YorN + "' where Melvovex_TalbeTra_Id=" + id + "";
			LH.ExecuteUpdate(strSql);
			LH.DisposeD();
			// The action is logged under the Name and Department held in session, and the log text
			// carries the record id.
			VelsaTor.Include.Include.LogDo(Session["Name"].ToString(),"删除",Session["Department"].ToString(),"删除建议"+id);
		}

		/// <summary>
		/// Printing happens in the browser through the onclick script set in Page_Load.
		/// </summary>
		private void btPrint_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			
		}

		private void btHelp_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			//response the javascripts;
			string strScript = "<Script language=javascript>";
			strScript += " window.open('../help/help.aspx?id=25','_blank','left=200,top=100,width=700,height=400,toolbar=1,resizable=1,scrollbars=1,');";
			strScript += "</script>";
			Response.Write(strScript);
		}

		private void Btoutput_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			//创建息表
			DataTable todt=new DataTable();
			// Grid columns 1 to 8 become the export columns, using their header text as column
			// names. The checkbox column 0 and column 9 are left out.
			todt.Columns.Add(new DataColumn(DataGrid1.Columns[1].HeaderText,typeof(string)));
			todt.Columns.Add(new DataColumn(DataGrid1.Columns[2].HeaderText,typeof(string)));
			todt.Columns.Add(new DataColumn(DataGrid1.Columns[3].HeaderText,typeof(string)));
			todt.Columns.Add(new DataColumn(DataGrid1.Columns[4].HeaderText,typeof(string)));
			todt.Columns.Add(new DataColumn(DataGrid1.Columns[5].HeaderText,typeof(string)));
			todt.Columns.Add(new DataColumn(DataGrid1.Columns[6].HeaderText,typeof(string)));
			todt.Columns.Add(new DataColumn(DataGrid1.Columns[7].HeaderText,typeof(string)));
			todt.Columns.Add(new DataColumn(DataGrid1.Columns[8].HeaderText,typeof(string)));
			DataRow todr;
			// Only the items on the current page are exported, and each value is the cell text as
			// rendered.
			for(int i=0;i<DataGrid1.Items.Count;i++)
			{
				todr=todt.NewRow();
				todr[0]=DataGrid1.Items[i].Cells[1].Text;
				todr[1]=DataGrid1.Items[i].Cells[2].Text;
				todr[2]=DataGrid1.Items[i].Cells[3].Text;
				todr[3]=DataGrid1.Items[i].Cells[4].Text;
				todr[4]=DataGrid1.Items[i].Cells[5].Text;
				todr[5]=DataGrid1.Items[i].Cells[6].Text;
				todr[6]=DataGrid1.Items[i].Cells[7].Text;
				todr[7]=DataGrid1.Items[i].Cells[8].Text;
				todt.Rows.Add(todr);
			}
			Session["PrintInfo"]=todt;
			// The print page receives the table only through Session["PrintInfo"], so the session
			// entry must be set before this redirect.
			Response.Redirect("../include/PrintInfoWord.aspx");
		}

		private void Btfresh_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			BindDbGrid();
		}

		private void Btsearch_Click(object sender, System.EventArgs e)
		{
			// Going back to the first page keeps the index within range of a result set that may
			// now be smaller.
			DataGrid1.CurrentPageIndex=0;
			BindDbGrid();
		}

		private void Btpage_Click(object sender, System.EventArgs e)
		{
			// The dropdown shows page numbers starting at 1, while the grid counts pages from 0.
			// Choosing "3" sets index 2.
			DataGrid1.CurrentPageIndex=Convert.ToInt32(Tbpage.SelectedItem.Text)-1;
			BindDbGrid();
		}
		//创建页列表
		private void Tbpagelist()
		{
			Tbpage.Items.Clear();
			// Adds one entry, from 1 to PageCount, for each page the first binding produced.
			for(int i=1;i<DataGrid1.PageCount+1;i++)
			{
				Tbpage.Items.Add(i.ToString());
			}
		}

	}
}
