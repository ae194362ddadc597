/*
 * Lists notes in a paged grid and lets users search, add, view, soft-delete and export them, with
 * each control shown according to a permission level. On first load the page reads the level for
 * "c3", hides every action and then reveals them level by level. BindDbGrid builds the query from
 * the session and the search box, and every search, paging, refresh or delete handler calls it
 * again. Tbpagelist must run after binding, because it reads the grid's PageCount. Row ids and
 * flags are read from the template controls in each grid row.
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using VelsaTor.Include;

namespace VelsaTor.Office
{
	/// <summary>
	/// Notes 的摘要说明。
	/// </summary>
	public class Notes : System.Web.UI.Page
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
			//在此处放置用户代码以初始化页面
			BtnDelete.Attributes["OnClick"] = "{return confirm('确定要将选择项放进回收站？');}";
			btPrint.Attributes["OnClick"] = "{return print();}";

			if(!Page.IsPostBack)
			{	
				// BindDbGrid sets this same PageSize again, so any later rebind keeps the
				// session's page size.
				DataGrid1.PageSize=Convert.ToInt32(Session["PageSizeB"]);
				BindDbGrid();
				Tbpagelist();
				DataGrid1.Columns[0].Visible = false ;
				DataGrid1.Columns[6].Visible = false;
				ImBtAdd.Visible = false;
				BtnDelete.Visible = false;
				btPrint.Visible = false;
				btHelp.Visible = false;
				Btoutput.Visible =false;
				Btfresh.Visible = false;
				Btsearch.Enabled = false;

				//权限控制
				if(Employee.Employee.getint("c3",Convert.ToInt32(Session["EmployeeCode"]))<1)
				{
					string str;
					str = "<Script language=javascript>";
					str += " alert('很抱歉，您没有访问这个页面的权限。');";
					str += "</script>";
					Response.Write(str);
					Response.End();	
				}

				//显示学习园地
				if(Employee.Employee.getint("c3",Convert.ToInt32(Session["EmployeeCode"]))==1)
				{
					Btsearch.Enabled = true;
					btHelp.Visible =true;
				}

				//显示 编辑公告
				if(Employee.Employee.getint("c3",Convert.ToInt32(Session["EmployeeCode"]))==2)
				{
					ImBtAdd.Visible = true;
					Btsearch.Enabled = true;
					btHelp.Visible =true;
				}

				//显示删除按钮
				if(Employee.Employee.getint("c3",Convert.ToInt32(Session["EmployeeCode"]))>2)
				{
					DataGrid1.Columns[0].Visible = true ;
					ImBtAdd.Visible = true;
					btPrint.Visible = true;
					btHelp.Visible =true;
					Btoutput.Visible =true;
					Btfresh.Visible = true;
					Btsearch.Enabled = true;

				}

				//审核权限
				if(Employee.Employee.getint("c3",Convert.ToInt32(Session["EmployeeCode"]))>3)
				{
					DataGrid1.Columns[6].Visible = true;
					BtnDelete.Visible = true;
				}

				//选择默认行
				CheckBox Chkdel;
				TextBox tb;
				for(int j=0;j<this.DataGrid1.Items.Count;j++)
				{
					Chkdel=  ((CheckBox)this.DataGrid1.Items[j].FindControl("ChkDelete"));
					tb = ((TextBox)this.DataGrid1.Items[j].FindControl("TextBox1"));
					if(tb.AccessKey=="Y")
						Chkdel.Checked = true;
				}

			}
		}

		//绑定数据
		private void BindDbGrid()
		{
			string wstr;
			// Administrators see every note not flagged as deleted. Other users see only public
			// notes or those of their own department. Single quotes are doubled so that a value
			// such as O'Neil stays inside its SQL literal.
			if(WebHelp.Stringhelp.IsIn(Session["RightCode"].ToString(),"系统管理员"))
				wstr="select * from Melvovex_TalbeTra_Notes where DeleteFlag='N' ";
			else
				wstr="select * from Melvovex_TalbeTra_Notes where DeleteFlag='N' and (Melvovex_TalbeTra_IsPublic='Y' or Melvovex_TalbeTra_Department='"+Session["Department"].ToString().Replace("'","''")+"' )";

			// The key is matched as a substring against five columns joined by OR. For example,
			// the key 2023 also matches any title that contains 2023.
			if(Txtsearch.Text!="")
			{
				string key=Txtsearch.Text.Replace("'","''");
				wstr=wstr+" and (  Melvovex_TalbeTra_Title like '%"+key+"%' or Melvovex_TalbeTra_Author like '%"+key+"%' ";
				wstr=wstr+" or Melvovex_TalbeTra_Department like '%"+key+"%' or Melvovex_TalbeTra_Time like '%"+key+"%' ";
				wstr=wstr+" or Melvovex_TalbeTra_info like '%"+key+"%'  ) ";
			}
			// Notes are sorted by descending Id, so the newest come first.
			wstr=wstr+" order by Melvovex_TalbeTra_Id desc";
			DataSet ds =new DataSet();
			WebHelp.ADOHelper ado=new WebHelp.ADOHelper();
			ds = ado.ExecuteGet(wstr);
			// The helper is disposed before binding, and the returned DataSet is still read after
			// that.
			ado.DisposeD();
			DataGrid1.PageSize=Convert.ToInt32(Session["PageSizeB"].ToString());
			DataGrid1.DataSource=ds.Tables[0].DefaultView;
			DataGrid1.DataBind();
			// Rows.Count is the total number of matching rows, not the number shown on the current
			// page.
			Lgrid.Text="共有"+ds.Tables[0].Rows.Count+"条记录; 当前设置"+DataGrid1.PageSize+"条记录/每页";
		
		}
		


		#region Web 窗体设计器生成的代码
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的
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
			string str;
			str = "<Script language=javascript>";
			// Cells[1] is taken as the note id and passed to NotesEdit.aspx in edit mode.
			str = str + " window.open('NotesEdit.aspx?mode=edit&id=" + DataGrid1.SelectedItem.Cells[1].Text + "','_blank','left=150,top=50,width=750,height=690,scrollbars=1,toolbar=1,resizable=1');";
			str += "</script>";
			Response.Write(str);	
		}

		private void DataGrid1_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
			DataGrid1.CurrentPageIndex = e.NewPageIndex;
			// The grid is bound again on every page change, so the current filters apply to the
			// new page.
			BindDbGrid();				
		}

		private void ImBtAdd_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			string str;
			str = "<Script language=javascript>";
			str += " window.open('NotesEdit.aspx?mode=add','_blank','left=150,top=50,width=750,height=690,toolbar=1,resizable=1,scrollbars=1');";
			str += "</script>";
			Response.Write(str);	
		}

		private void BtnDelete_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			CheckBox Chkdel;
			TextBox tbid;
			// Only the rows of the current page are checked. The id comes from TextBox1's
			// CssClass. A checked row gets DeleteFlag 'Y', which removes it from the 'N' filter in
			// BindDbGrid.
			for(int i=0;i<this.DataGrid1.Items.Count;i++)
			{
				Chkdel=  ((CheckBox)this.DataGrid1.Items[i].FindControl("ChkDelete"));
				tbid = ((TextBox)this.DataGrid1.Items[i].FindControl("TextBox1"));
				if(Chkdel.Checked)
					DoDelete(Convert.ToInt32(tbid.CssClass),"Y");
			}
			BindDbGrid();
			// The page list is rebuilt because removing rows can lower PageCount.
			Tbpagelist();
		}


		// 将删除项放进回收站
		private void DoDelete(int id,string YorN)
		{
			WebHelp.ADOHelper ado=new WebHelp.ADOHelper();	
			string strsql="update Melvovex_TalbeTra_Notes set DeleteFlag='"+YorN+"' where Melvovex_TalbeTra_Id="+id+"";
			ado.ExecuteUpdate(strsql);
			ado.DisposeD();
			// One log entry is written for each row that is flagged.
			Include.Include.LogDo(Session["Name"].ToString(),"删除",Session["Department"].ToString(),"删除公告"+id);
		}


		private void btPrint_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
		}

		private void btHelp_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			//打开帮助文件
			string str;
			str = "<Script language=javascript>";
			str += " window.open('../help/help.aspx?id=12','_blank','left=200,top=100,width=700,height=400,toolbar=1,resizable=1,scrollbars=1,');";
			str += "</script>";
			Response.Write(str);
		}

		private void Btoutput_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			DataTable DT = new DataTable() ;
			// Grid columns 1 to 5 become the export headers, and each item's cells 1 to 5 fill the
			// row. Columns 0 and 6 are left out.
			for(int i=1;i<6;i++)
				DT.Columns.Add(new DataColumn(DataGrid1.Columns[i].HeaderText, typeof(string))) ;
			// Items holds only the current page, so the export contains that page alone.
			for(int k=0;k<DataGrid1.Items.Count;k++)
			{
				DataRow row=DT.NewRow();
				for(int cell=0;cell<5;cell++)
					row[cell]=DataGrid1.Items[k].Cells[cell+1].Text;
				DT.Rows.Add(row);
			}
			// The table is passed through the session to PrintInfoWord.aspx, which the redirect
			// opens.
			Session["PrintInfo"]=DT;
			Response.Redirect("../include/PrintInfoWord.aspx");

		}

		private void Btfresh_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			// This rebinds with the current search text and page index, but leaves the page list
			// as it was.
			BindDbGrid();
		}

		private void Btsearch_Click(object sender, System.EventArgs e)
		{
			// The page index is reset to 0 because a new filter can yield fewer pages than the
			// current index.
			DataGrid1.CurrentPageIndex =0;
			BindDbGrid();
			Tbpagelist();
		}
		private void Btpage_Click(object sender, System.EventArgs e)
		{
			// The list shows page numbers from 1, so "3" selects index 2.
			DataGrid1.CurrentPageIndex =Convert.ToInt32(Tbpage.SelectedItem.Text)-1;
			BindDbGrid();
		}

		//页索引选择
		private void Tbpagelist()
		{
			Tbpage.Items.Clear();
			// For example, with 45 rows and PageSize 20, PageCount is 3 and the items are "1", "2"
			// and "3".
			for(int i =1 ;i<DataGrid1.PageCount+1;i++)
				Tbpage.Items.Add(i.ToString());
		}

	}
}
