/*
 * Lists complaint records not flagged as deleted in a paged grid, optionally filtered by a keyword
 * across seven text columns, and shows controls by a permission level read for the session's
 * employee. On first load Page_Load binds the grid, fills the page-number list, hides every action
 * control and then switches them on tier by tier. BindDbGrid is the one path that queries and
 * binds. Search, paging and delete set CurrentPageIndex and then call it, and those that can
 * change the page count also rebuild the page list through Tbpagelist. Deleting flips a flag
 * rather than removing the row, and export hands the current page to a print page through session
 * state.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;


namespace VelsaTor.CL
{
	/// <summary>
	/// ClientFeedback 的摘要说明。
	/// </summary>
	public class ClientFeedback : System.Web.UI.Page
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

	#region 页面加载
		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			BtnDelete.Attributes["OnClick"] = "{return confirm('确定要将选择项放进回收站？');}";
			btPrint.Attributes["OnClick"] = "{return print();}";
			if(!IsPostBack)
			{	
				DataGrid1.PageSize = System.Convert.ToInt32(Session["PageSizeB"]);				
				BindDbGrid();
				
				Tbpagelist();						
				// Columns 0 and 9 and all action controls start hidden, so each permission tier
				// below only has to switch on what it grants.
				DataGrid1.Columns[0].Visible=false;
				DataGrid1.Columns[9].Visible=false;
				ImBtAdd.Visible=false;
				BtnDelete.Visible=false;
				btPrint.Visible=false;
				btHelp.Visible=false;
				Btoutput.Visible=false;
				Btfresh.Visible=false;
				Btsearch.Enabled=false;

				// A level below 1 writes an alert script and ends the response, so none of the
				// later checks run for that request.
				if(Employee.Employee.getint("a12",System.Convert.ToInt32(Session["EmployeeCode"]))<1)
				{
					string str=
						"<Script language=javascript>"+" alert('很抱歉，您没有访问这个页面的权限。');"+"</script>";
					Response.Write(str);
					Response.End();
				}
					

				// The tiers add up. Level 1 gets search and help, and level 2 adds the add button.
				// Level 3 also shows column 0 and the print, export and refresh buttons. Level 4
				// or above further shows column 9 and delete.
				if(Employee.Employee.getint("a12",System.Convert.ToInt32(Session["EmployeeCode"]))==1)
				{
					Btsearch.Enabled=true;					
					btHelp.Visible=true;
				}

				if(Employee.Employee.getint("a12",System.Convert.ToInt32(Session["EmployeeCode"]))==2)
				{					
					ImBtAdd.Visible=true;					
					Btsearch.Enabled=true;					
					btHelp.Visible=true;
				}
				if(Employee.Employee.getint("a12",System.Convert.ToInt32(Session["EmployeeCode"]))>2 )
				{
					DataGrid1.Columns[0].Visible=true;
					ImBtAdd.Visible=true;					
					btPrint.Visible=true;
					btHelp.Visible=true;
					Btoutput.Visible=true;
					Btfresh.Visible=true;
					Btsearch.Enabled=true;
				}

				if(Employee.Employee.getint("a12",System.Convert.ToInt32(Session["EmployeeCode"]))>3)
				{
					DataGrid1.Columns[9].Visible=true;
					BtnDelete.Visible=true;					
				}
				// Pre-ticks the delete checkbox of each row whose TextBox1 has an AccessKey of
				// "Y". This happens only on first load, after binding.
				for(int i=0;i<DataGrid1.Items.Count;i++)
				{
					CheckBox chkDelete;
					TextBox ScanStatues;
                    chkDelete = (CheckBox)DataGrid1.Items[i].FindControl("ChkDelete");
					ScanStatues=(TextBox)DataGrid1.Items[i].FindControl("TextBox1");
					if(ScanStatues.AccessKey=="Y")
						chkDelete.Checked=true;

				}
			}
		}
		#endregion

		#region 绑定数据表格
		private void BindDbGrid()
		{
			// Only rows with DeleteFlag 'N' are listed, so DoDelete setting the flag to 'Y' drops
			// a row from this view.
			string sql="select * from Melvovex_TalbeTra_Repine where DeleteFlag='N' ";
			if(Txtsearch.Text!="")
			{
				// Each single quote is doubled so the keyword stays inside the quoted LIKE
				// pattern: O'Neil becomes O''Neil, which matches the literal text O'Neil.
				string key=Txtsearch.Text.Replace("'","''");
				sql=sql + " and (  Melvovex_TalbeTra_Name like '%" + key +"%' or Melvovex_TalbeTra_Reason like '%" + key +"%' ";
				sql=sql + " or Melvovex_TalbeTra_Phone like '%"+ key +"%' or Melvovex_TalbeTra_Client like '%" + key +"%' ";
				sql=sql + " or Melvovex_TalbeTra_Linkman like '%"+ key +"%' or Melvovex_TalbeTra_Type like '%" + key +"%' ";
				sql=sql + " or Melvovex_TalbeTra_info like '%" + key + "%'  ) ";
			}
			sql = sql +" order by Melvovex_TalbeTra_Id desc";
			DataSet ds=new DataSet();
			WebHelp.ADOHelper AD=new WebHelp.ADOHelper();
			ds=AD.ExecuteGet(sql);	
			AD.DisposeD();
			DataGrid1.PageSize=System.Convert.ToInt32(Session["PageSizeB"].ToString ());
			DataGrid1.DataSource=ds.Tables[0].DefaultView;
			DataGrid1.DataBind();
			// The count covers all matching rows, not just the current page; with 23 rows and a
			// page size of 10 it reports 23 records at 10 per page.
			Lgrid.Text="共有" + ds.Tables[0].Rows.Count.ToString() + "条记录; " + "当前设置" + DataGrid1.PageSize.ToString () + "条记录/每页";
		}
		#endregion
	#region WEB 窗体设计器生成的代码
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

		/// <summary>
		/// Opens the edit page in a new window, passing the text of cell 1 of the selected row as
		/// the id.
		/// </summary>
		private void DataGrid1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			string strScript="<Script language=javascript>";			
			strScript = strScript +" window.open('ClientFeedBackEdit.aspx?mode=edit&id="+ DataGrid1.SelectedItem.Cells[1].Text + "','_blank','left=150,top=50,width=750,height=690,scrollbars=1,toolbar=1,resizable=1');";
			strScript = strScript +"</script>";
			Response.Write(strScript);
		}
		private void DataGrid1_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
			// The new index must be set before rebinding, or the grid would redraw the old page.
			DataGrid1.CurrentPageIndex = e.NewPageIndex;
			BindDbGrid();
		}
		private void ImBtAdd_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			string strScript="<Script language=javascript>";			
			strScript = strScript +" window.open('ClientFeedBackEdit.aspx?mode=add','_blank','left=150,top=50,width=750,height=690,toolbar=1,resizable=1,scrollbars=1');";
			strScript = strScript +"</script>";
			Response.Write(strScript);
		}

		/// <summary>
		/// Walks only the rows on the current page. For each ticked checkbox it reads the record id
		/// from the CssClass of that row's TextBox1 and flags the record deleted. Afterwards it
		/// returns to page 0 and rebuilds the page list, since fewer rows can mean fewer pages.
		/// </summary>
		private void BtnDelete_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			CheckBox chkDelete;
			TextBox ScanStatues;
			for(int i=0;i<DataGrid1.Items.Count;i++)
			{
                chkDelete = (CheckBox)DataGrid1.Items[i].FindControl("ChkDelete");
				ScanStatues=(TextBox)DataGrid1.Items[i].FindControl("TextBox1");
				if (chkDelete.Checked)
					DoDelete(System.Convert.ToInt32(ScanStatues.CssClass),"Y");
			}
			DataGrid1.CurrentPageIndex=0;
			BindDbGrid();
			Tbpagelist();
		}

		//删除
		private void DoDelete(int id,string  YorN)
		{
			// Sets DeleteFlag to the given value and then writes a log entry using the session's
			// Name and Department. Both session values must be present, since ToString is called
			// on them.
			WebHelp.ADOHelper helper=new WebHelp.ADOHelper();
			string strsql="update Melvovex_TalbeTra_Repine set DeleteFlag='" + YorN + "' where Melvovex_TalbeTra_Id=" + id + "";
			helper.ExecuteUpdate(strsql);
			helper.DisposeD();	
			VelsaTor.Include.Include.LogDo(Session["Name"].ToString(),"删除",Session["Department"].ToString(),"删除投诉" + id);
		}
	
		private void btPrint_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			
		}

		private void btHelp_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			string strScript="<Script language=javascript>";
			strScript = strScript +" window.open('../help/help.aspx?id=24','_blank','left=200,top=100,width=700,height=400,toolbar=1,resizable=1,scrollbars=1,');";
			strScript = strScript +"</script>";
			Response.Write(strScript);
		}

		private void Btoutput_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			System.Data.DataTable dt=new DataTable();
			System.Data.DataRow dr;
			// Headers come from grid columns 1 to 8, which makes eight table columns, and each row
			// copies cells 1 to 8. Only the current page's rows are copied.
			for(int i=1;i<9;i++)
				dt.Columns.Add(new DataColumn(DataGrid1.Columns[i].HeaderText,typeof(string)));

			for(int curr=0;curr<DataGrid1.Items.Count;curr++)
			{
				dr=dt.NewRow();
				for(int j=0;j<8;j++)
					dr[j] = DataGrid1.Items[curr].Cells[j+1].Text;	
				dt.Rows.Add(dr);
			}
			
			// The table is handed over through session state before the redirect, so the print
			// page reads it from Session["PrintInfo"].
			Session["PrintInfo"]=dt;
			Response.Redirect("../include/PrintInfoWord.aspx");
		}
		private void Btfresh_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			// Rebinds at the current page index without rebuilding the page list.
			BindDbGrid();
		}
		private void Btsearch_Click(object sender, System.EventArgs e)
		{
			// Starts the filtered result at page 0, since the old index may be beyond the new page
			// count.
			DataGrid1.CurrentPageIndex=0;
			BindDbGrid();		
			Tbpagelist();
		}
		private void Btpage_Click(object sender, System.EventArgs e)
		{
			// The list holds page numbers starting at 1 while CurrentPageIndex starts at 0, so
			// choosing 2 shows index 1.
			DataGrid1.CurrentPageIndex = System.Convert.ToInt32(Tbpage.SelectedItem.Text)-1;
			BindDbGrid();
		}
		/// <summary>
		/// Refills the drop-down with 1 through PageCount from the last bind; with PageCount 3 it
		/// lists 1, 2 and 3. It must run after BindDbGrid so that PageCount is current.
		/// </summary>
		private void Tbpagelist()
		{
			Tbpage.Items.Clear();
			for(int i=1;i<(DataGrid1.PageCount+1);i++)
			{
				Tbpage.Items.Add(i.ToString());
			}
		}

	}
}
