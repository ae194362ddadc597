/*
 * Lists knowledge-base records in a paged DataGrid, and shows or hides its buttons and grid
 * columns by the level Employee.Employee.getint returns for the session's employee code.
 * BindDbGrid builds the query from session values and the search box, runs it through
 * WebHelp.ADOHelper and rebinds the grid. Each paging, search and delete handler sets
 * CurrentPageIndex first and then calls it. Deleting flags each checked row and logs it, and
 * export copies the shown page into a DataTable passed on through Session.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Web;
using System.Web.UI;
using System.Web.SessionState;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;


namespace VelsaTor.Office
{
	/// <summary>
	/// Knowledge 知识库管理
	/// </summary>
	public class Knowledge : System.Web.UI.Page
	{ 
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.Label Msg;
		protected System.Web.UI.WebControls.TextBox   Txtsearch;           //检索框
		protected System.Web.UI.WebControls.Button    Btsearch;            //检索按纽
		protected System.Web.UI.WebControls.ImageButton   ImBtAdd;   
		protected System.Web.UI.WebControls.ImageButton   BtnDelete;  
		protected System.Web.UI.WebControls.ImageButton   btPrint;  
		protected System.Web.UI.WebControls.ImageButton   btHelp;  
		protected System.Web.UI.WebControls.ImageButton   Btoutput;  
		protected System.Web.UI.WebControls.ImageButton   Btfresh;
		protected System.Web.UI.WebControls.Label  thisid; 	
		protected System.Web.UI.WebControls.Label  Lgrid;
		protected System.Web.UI.WebControls.Button  Btpage;
		protected System.Web.UI.WebControls.Label Label3;
		protected System.Web.UI.WebControls.DropDownList Tbpage;  
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.DataGrid DataGrid1;      //显示DB的DataGrid
		
		//Page_Load 页面载入 
		private void Page_Load(object sender, System.EventArgs e)
		{   
			// When the confirm dialog returns false, the click does not post back, so
			// BtnDelete_Click runs only after the user agrees.
			BtnDelete.Attributes["OnClick"]="{return confirm('确定要将选择项放进回收站？');}";
			btPrint.Attributes["OnClick"]="{return print();}";
			// 在此处放置初始化页面的用户代码
			if(!IsPostBack)
			{
				DataGrid1.PageSize=Convert.ToInt32(Session["PageSizeB"]); 
				BindDbGrid();
				// This must follow BindDbGrid because it reads PageCount, which is only set once
				// the grid is bound; the page list is filled only on first load.
				Tbpagelist();
				// Columns 0 and 6 and the buttons start hidden, and the level checks below reveal
				// them step by step: level 3 adds column 0, print, export and refresh, and level 4
				// also adds column 6 and delete.
				DataGrid1.Columns[0].Visible=false;
				DataGrid1.Columns[6].Visible=false;
				ImBtAdd.Visible=false;
				BtnDelete.Visible=false;
				btPrint.Visible=false;
				btHelp.Visible=false;
				Btoutput.Visible=false;
				Btfresh.Visible=false;
				Btsearch.Enabled=false;
				// Below level 1, Response.End stops the request after the alert script, so the
				// later checks and the grid markup are not sent.
				if(Employee.Employee.getint("c7",Convert.ToInt32(Session["EmployeeCode"]))<1)
				{
					string str="<Script language=javascript>";
					str+=" alert('很抱歉，您没有访问这个页面的权限。');";
					str+="</script>";
					Response.Write(str);
					Response.End();
				}
				if(Employee.Employee.getint("c7",Convert.ToInt32(Session["EmployeeCode"]))==1)
				{
					Btsearch.Enabled=true;
					btHelp.Visible=true;
				}
				if(Employee.Employee.getint("c7",Convert.ToInt32(Session["EmployeeCode"]))==2)
				{
					ImBtAdd.Visible=true;
					Btsearch.Enabled=true;
					btHelp.Visible=true;
				}
				if(Employee.Employee.getint("c7",Convert.ToInt32(Session["EmployeeCode"]))>2)
				{
					DataGrid1.Columns[0].Visible=true;
					ImBtAdd.Visible=true;
					btPrint.Visible=true;
					btHelp.Visible=true;
					Btoutput.Visible=true;
					Btfresh.Visible=true;
					Btsearch.Enabled=true;
				}
				if(Employee.Employee.getint("c7",Convert.ToInt32(Session["EmployeeCode"]))>3)
				{
					DataGrid1.Columns[6].Visible=true;
					BtnDelete.Visible=true;
				}
				// Pre-ticks ChkDelete on each row whose TextBox1 has AccessKey "Y".
				CheckBox TempChkBox1;
				TextBox TempTextBox1;
				for(int i=0; i<DataGrid1.Items.Count; i++)
				{
					TempChkBox1=(CheckBox)DataGrid1.Items[i].FindControl("ChkDelete");
					TempTextBox1=(TextBox)DataGrid1.Items[i].FindControl("TextBox1");
					if(TempTextBox1.AccessKey=="Y")
						TempChkBox1.Checked=true;					
				}
			}
		}


		#region 绑定Select
 
       /// <summary>
       /// Users whose RightCode contains 系统管理员 see every undeleted row; others see only public rows
       /// or rows of their own department. Rows are sorted newest id first.
       /// </summary>
       void BindDbGrid()
		{ 
			string selectSQL;    
			
			if(WebHelp.Stringhelp.IsIn(Session["RightCode"].ToString(),"系统管理员"))
				selectSQL="select * from Melvovex_TalbeTra_Knowledge where DeleteFlag='N' ";
			else
				selectSQL="select * from Melvovex_TalbeTra_Knowledge where DeleteFlag='N' and (Melvovex_TalbeTra_IsPublic='Y' or Melvovex_TalbeTra_Department='" + Session["Department"].ToString() + "' )";

			// A search keyword adds one OR group across name, class, department, prior and info,
			// so a match in any one of them keeps the row.
			if(Txtsearch.Text!="")
			{
				// Doubling quotes keeps the keyword inside the SQL string literal, so O'Neil
				// becomes O''Neil.
				string key=Txtsearch.Text.Replace("'","''");
				selectSQL+=" and (  Melvovex_TalbeTra_Name like '%"+key+"%' or Melvovex_TalbeTra_Class like '%"+key+"%' "; 
				selectSQL+=" or Melvovex_TalbeTra_Department like '%"+key+"%' or Melvovex_TalbeTra_Prior like '%"+key+"%' "; 
				selectSQL+=" or Melvovex_TalbeTra_info like '%"+key+"%'  ) "; 
			} 
			selectSQL+=" order by Melvovex_TalbeTra_Id desc";	 
			DataSet ds = new DataSet();
			WebHelp.ADOHelper date=new WebHelp.ADOHelper();
			ds= date.ExecuteGet(selectSQL);
			date.DisposeD();
			// DataBind uses PageSize together with CurrentPageIndex to cut out the current page,
			// so both must be set before it.
			DataGrid1.PageSize=Convert.ToInt32(Session["PageSizeB"].ToString());
			DataGrid1.DataSource=ds.Tables[0].DefaultView;//设置数据源
			DataGrid1.DataBind();
			// The count is all matching rows, not just the rows on this page.
			Lgrid.Text="共有"+ds.Tables[0].Rows.Count.ToString()+"条记录; 当前设置"+DataGrid1.PageSize.ToString()+"条记录/每页"; 
		}	
		#endregion 绑定Select 
		
		#region Web Form 设计器生成的代码
		override protected void OnInit(EventArgs e)
		{ 
			//
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		///		设计器支持所需的方法 - 不要使用代码编辑器 
		///		修改此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.Btsearch.Click += new System.EventHandler(this.Btsearch_Click);
			this.ImBtAdd.Click +=new System.Web.UI.ImageClickEventHandler (this.ImBtAdd_Click)  ;
			this.BtnDelete.Click +=new System.Web.UI.ImageClickEventHandler (this.BtnDelete_Click)  ;
			this.btPrint.Click +=new System.Web.UI.ImageClickEventHandler (this.btPrint_Click)  ;
			this.btHelp.Click +=new System.Web.UI.ImageClickEventHandler (this.btHelp_Click)  ;
			this.Btoutput.Click +=new System.Web.UI.ImageClickEventHandler (this.Btoutput_Click)  ;
			this.Btfresh.Click +=new System.Web.UI.ImageClickEventHandler (this.Btfresh_Click)  ;
			this.DataGrid1.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.DataGrid1_PageIndexChanged); 
			this.DataGrid1.SelectedIndexChanged += new System.EventHandler(this.DataGrid1_SelectedIndexChanged) ; 
			this.Btpage.Click += new System.EventHandler(this.Btpage_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion  
		private void DataGrid1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			string str="<Script language=javascript>";
			// Cells[1] holds the record id, which is passed as the id query parameter.
			str+=" window.open('KnowledgeEdit.aspx?mode=edit&id="+ DataGrid1.SelectedItem.Cells[1].Text +"','_blank','left=150,top=50,width=750,height=690,scrollbars=1,toolbar=1,resizable=1');";
			str+="</script>";
			Response.Write(str);
		}
		private void DataGrid1_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{ 
			// The grid does not re-page its old data by itself, so it has to be bound again after
			// the index changes.
			DataGrid1.CurrentPageIndex=e.NewPageIndex;
			BindDbGrid();
		} 


		private void ImBtAdd_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			string str="<Script language=javascript>";
			str+=" window.open('KnowledgeEdit.aspx?mode=add','_blank','left=150,top=50,width=750,height=690,toolbar=1,resizable=1,scrollbars=1');";
			str+="</script>";
			Response.Write(str);
		}


		/// <summary>
		/// TextBox1's CssClass carries the row's record id. Paging returns to the first page
		/// because the current page may be gone after the delete.
		/// </summary>
		private void BtnDelete_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			CheckBox TempChkBox1;
			TextBox TempTextBox1;
			for(int i=0; i<DataGrid1.Items.Count; i++)
			{
				TempChkBox1=(CheckBox)DataGrid1.Items[i].FindControl("ChkDelete");
				TempTextBox1=(TextBox)DataGrid1.Items[i].FindControl("TextBox1");
				if(TempChkBox1.Checked)
					DoDelete(Convert.ToInt32(TempTextBox1.CssClass),"Y");
			}
			DataGrid1.CurrentPageIndex=0;
			BindDbGrid();	
		} 

		private void DoDelete(int id,string YorN)
		{	WebHelp.ADOHelper date=new WebHelp.ADOHelper(); 
			string sqlstr;
			// The row is only flagged, not removed; BindDbGrid keeps only DeleteFlag 'N', so "Y"
			// hides the row and "N" would show it again.
			sqlstr="update Melvovex_TalbeTra_Knowledge set DeleteFlag='"+YorN+"' where Melvovex_TalbeTra_Id=" + id + "";
			date.ExecuteUpdate(sqlstr);
			date.DisposeD();	
			// One log entry is written for each deleted id.
			VelsaTor.Include.Include.LogDo(Session["Name"].ToString(),"删除",Session["Department"].ToString(),"删除知识库"+ id + "");

		} 

		private void btPrint_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
		}

		private void btHelp_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			string str="<Script language=javascript>";
			str+=" window.open('../help/help.aspx?id=13','_blank','left=200,top=100,width=700,height=400,toolbar=1,resizable=1,scrollbars=1,');";
			str+="</script>";
			Response.Write(str);
		}


		private void Btoutput_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			DataTable dtPrint=new DataTable();
			// Grid columns 1 to 5 map to table columns 0 to 4. Items holds only the page on
			// screen, so with 50 rows and 10 per page, 10 rows are exported.
			for(int i=1;i<6;i++)
				dtPrint.Columns.Add(new DataColumn(DataGrid1.Columns[i].HeaderText,typeof(string)));
			DataRow dr;
			for(int i=0; i<DataGrid1.Items.Count; i++)
			{			
				dr=dtPrint.NewRow();			
				for(int j=0;j<5;j++)
					dr[j]=DataGrid1.Items[i].Cells[j+1].Text;

				dtPrint.Rows.Add(dr);
			}
			Session["PrintInfo"]=dtPrint;
			Response.Redirect("../include/PrintInfoWord.aspx");
			
		}
		private void Btfresh_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			BindDbGrid();
		}
		private void Btsearch_Click(object sender, System.EventArgs e)
		{
			DataGrid1.CurrentPageIndex = 0;
			BindDbGrid();
		}
		private void Btpage_Click(object sender, System.EventArgs e)
		{
			// The drop-down is 1-based. If it lists 5 pages but the grid now has 3, choosing 5
			// gives index 4, which is clamped to 2.
			int page=Convert.ToInt32(Tbpage.SelectedItem.Text)-1;
			if(page>=DataGrid1.PageCount)
				page=Math.Max(DataGrid1.PageCount-1,0);
			DataGrid1.CurrentPageIndex =page;
			BindDbGrid();
		}
		
		private void Tbpagelist()
		{
			Tbpage.Items.Clear();
			for (int j=1;j<DataGrid1.PageCount+1;j++)
				Tbpage.Items.Add(j.ToString());
		}
	}
}
