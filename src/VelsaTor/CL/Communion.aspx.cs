/*
 * Lists rows of Melvovex_TalbeTra_Communion with DeleteFlag 'N' in a paged DataGrid, joined to
 * Melvovex_TalbeTra_client on add_x so the client name appears as cname. BindDbGrid builds the
 * query. Users whose RightCode contains the 系统管理员 (system administrator) role see all such rows;
 * others see only public rows or rows of their session Department, and any search text narrows the
 * list further. Page_Load binds on the first request only and shows columns and buttons by the
 * level getint returns for "a8". The handlers search, page, soft-delete, open edit or help
 * windows, and copy the current page to Session for PrintInfoWord.aspx.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace VelsaTor.CL
{
	/// <summary>
	/// Communion 的摘要说明。
	/// </summary>
	public class Communion : System.Web.UI.Page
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
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.DropDownList Tbpage;
		protected System.Web.UI.WebControls.Label Label3;
		protected System.Web.UI.WebControls.Button Btpage;
		protected System.Web.UI.WebControls.DataGrid DataGrid1;


		/// <summary>
		/// The client attributes are set on every request. Binding, the page list and visibility
		/// run only on the first request, and postbacks rebind through the handlers.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
			// Adds a browser confirm, so the delete postback happens only when the user accepts.
			BtnDelete.Attributes["OnClick"]="{return confirm('确定要将选择项放进回收站？');}";
			btPrint.Attributes["OnClick"]="{return print();}";	
			//绑定
			if(!IsPostBack)
			{
				DataGrid1.PageSize=Convert.ToInt32(Session["PageSizeB"]);
				BindDbGrid();
				// Called after BindDbGrid because PageCount is only known once the grid has been
				// bound.
				Tbpagelist();
				//绑定是否显示ID列//是否显示功能按钮
				DataGrid1.Columns[0].Visible=false;
				// Every optional column and button is hidden or disabled first, so the level
				// checks below only ever switch features on.
				DataGrid1.Columns[10].Visible=false;
				ImBtAdd.Visible=false;
				BtnDelete.Visible=false;
				btPrint.Visible=false;
				btHelp.Visible=false;
				Btoutput.Visible=false;
				Btfresh.Visible=false;
				Btsearch.Enabled=false;
				//权限控制
				if(Employee.Employee.getint("a8",Convert.ToInt32(Session["EmployeeCode"]))<1)
				{
					// Level below 1, for example 0: the alert is written and Response.End stops
					// the request.
					string message;
					message="<Script language=javascript>";			
					message+=" alert('很抱歉，您没有访问这个页面的权限。');";
					message+="</script>";	
					Response.Write(message);
					Response.End();
				}
				// The levels build on each other. Level 1 gives search and help, 2 adds Add, 3
				// adds column 0, print, export and refresh, and 4 or more also shows column 10 and
				// Delete.
				if(Employee.Employee.getint("a8",Convert.ToInt32(Session["EmployeeCode"]))==1)
				{
					Btsearch.Enabled=true;		
					btHelp.Visible=true;
				}
				if(Employee.Employee.getint("a8",Convert.ToInt32(Session["EmployeeCode"]))==2)
				{
					ImBtAdd.Visible=true;
					Btsearch.Enabled=true;		
					btHelp.Visible=true;
				}
				if(Employee.Employee.getint("a8",Convert.ToInt32(Session["EmployeeCode"]))>2)
				{
					DataGrid1.Columns[0].Visible=true;
					ImBtAdd.Visible=true;
					btPrint.Visible=true;
					btHelp.Visible=true;
					Btoutput.Visible=true;
					Btfresh.Visible=true;
					Btsearch.Enabled=true;
				}
				if(Employee.Employee.getint("a8",Convert.ToInt32(Session["EmployeeCode"]))>3)
				{
					DataGrid1.Columns[10].Visible=true;
					BtnDelete.Visible=true;
				}
				System.Web.UI.WebControls.TextBox t;
				System.Web.UI.WebControls.CheckBox c;
				// Pre-ticks ChkDelete on each row of the first page whose TextBox1 holds "Y" in
				// AccessKey.
				for( int i=0 ;i<DataGrid1.Items.Count ; i++)
				{
					c=(System.Web.UI.WebControls.CheckBox) DataGrid1.Items[i].FindControl( "ChkDelete" ) ;
					t=(System.Web.UI.WebControls.TextBox) DataGrid1.Items[i].FindControl( "TextBox1" ) ;
					if(t.AccessKey=="Y")c.Checked=true;					
				}
			}


		}
		//绑定DataGrid
		private void BindDbGrid()
		{
			//创建SQLELECT语句[权限已在前查询及控制]
			string StrSql;
			//自已看到所有的数据
			if(WebHelp.Stringhelp.IsIn(Session["RightCode"].ToString(),"系统管理员"))
				StrSql="select l.*,c.Melvovex_TalbeTra_name as cname  from Melvovex_TalbeTra_Communion as l,Melvovex_TalbeTra_client as c where l.DeleteFlag='N' and l.add_x=c.Melvovex_TalbeTra_id  ";	
			else
				StrSql="select l.*,c.Melvovex_TalbeTra_name as cname  from Melvovex_TalbeTra_Communion as l,Melvovex_TalbeTra_client as c where l.DeleteFlag='N' and l.add_x=c.Melvovex_TalbeTra_id  and (l.Melvovex_TalbeTra_IsPublic='Y' or l.Melvovex_TalbeTra_Department='"+ Session["Department"].ToString().Replace("'","''")+ "' )";	


			//模糊查询
			if(Txtsearch.Text!="")
			{
				// Single quotes in the search text are doubled, so O'Neil is matched as O''Neil
				// inside the literal.
				string search=Txtsearch.Text.Replace("'","''");
				// The seven LIKE conditions are ORed inside one pair of parentheses, so together
				// they stay ANDed with the DeleteFlag and visibility filters.
				StrSql=StrSql + " and (  l.Melvovex_TalbeTra_Name like '%" + search  + "%' or l.Melvovex_TalbeTra_Linkman like '%" + search + "%' " ;
				StrSql=StrSql + " or l.Melvovex_TalbeTra_Client like '%" + search  + "%' or l.Melvovex_TalbeTra_Type like '%" + search + "%' " ;
				StrSql=StrSql + " or l.Melvovex_TalbeTra_Address like '%" + search  + "%' or l.Melvovex_TalbeTra_Class like '%" + search + "%' " ;
				StrSql=StrSql + " or l.Melvovex_TalbeTra_info like '%" + search  + "%'  ) " ;

			}
			// Highest id comes first.
			StrSql=StrSql + " order by l.Melvovex_TalbeTra_Id desc";
			System.Data.DataSet ds = new System.Data.DataSet();
			WebHelp.ADOHelper conn=new WebHelp.ADOHelper();
			// The full result set is fetched, and the grid then shows only the page at
			// CurrentPageIndex.
			ds=conn.ExecuteGet(StrSql);
			conn.DisposeD();
			// Page size is re-read from Session on each bind, so a changed PageSizeB takes effect
			// at the next rebind.
			DataGrid1.PageSize=Convert.ToInt32(Session["PageSizeB"].ToString());
			DataGrid1.DataSource=ds.Tables[0].DefaultView;
			DataGrid1.DataBind();
			// Shows the row count of the whole result, not of the current page, together with the
			// page size.
			Lgrid.Text= "共有"+ ds.Tables[0].Rows.Count.ToString()+ "条记录; 当前设置"+DataGrid1.PageSize+"条记录/每页";
		}

		#region Web 窗体设计器生成的代码
		/// <summary>
		/// Handlers, including Page_Load, are attached in InitializeComponent before base.OnInit
		/// raises the page events.
		/// </summary>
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
			this.Btpage.Click += new System.EventHandler(this.Button1_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void DataGrid1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Cells[1] of the selected row supplies the id for CommunionEdit.aspx in edit mode,
			// which the written script opens in a new window.
			string message="<Script language=javascript>";
			//跳转CommunionEdit.aspx
			message=message+" window.open('CommunionEdit.aspx?mode=edit&id="+DataGrid1.SelectedItem.Cells[1].Text+"','_blank','left=150,top=50,width=750,height=690,scrollbars=1,toolbar=1,resizable=1');";
			message+="</script>";
			Response.Write(message);
		}
		private void DataGrid1_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
			// Rebinding is needed after the index changes because the grid does not keep its data
			// source across postbacks.
			DataGrid1.CurrentPageIndex = e.NewPageIndex ;
			BindDbGrid();
		}

		/***************按钮操作***********************/
		private void ImBtAdd_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{			
			//新建
			string message="<Script language=javascript>";
			//跳转
			message=message+" window.open('CommunionEdit.aspx?mode=add','_blank','left=150,top=50,width=750,height=690,toolbar=1,resizable=1,scrollbars=1');";
			message+="</script>";
			// The written script opens CommunionEdit.aspx in add mode in a new window.
			Response.Write(message);
			
		}

		/// <summary>
		/// Soft delete: each checked row's id is read from TextBox1's CssClass and passed to
		/// DoDelete with "Y".
		/// </summary>
		private void BtnDelete_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{//删除
			System.Web.UI.WebControls.CheckBox checkDelete;
			System.Web.UI.WebControls.TextBox ReadOnly;
			int deleted=0;
			for( int i=0 ;i<DataGrid1.Items.Count ; i++)
			{
				checkDelete=(System.Web.UI.WebControls.CheckBox) DataGrid1.Items[i].FindControl( "ChkDelete" ) ;
				ReadOnly=(System.Web.UI.WebControls.TextBox) DataGrid1.Items[i].FindControl( "TextBox1" ) ;
				if(checkDelete.Checked){DoDelete(Convert.ToInt32(ReadOnly.CssClass) ,"Y" );deleted++;}
			}	
			// If every row on a later page was deleted, the index moves back one page so it does
			// not point past the last page. For example, clearing all rows at index 2 returns to
			// index 1.
			if(deleted==DataGrid1.Items.Count && DataGrid1.CurrentPageIndex>0)DataGrid1.CurrentPageIndex--;
			BindDbGrid();
		}

		/// <summary>
		/// Sets DeleteFlag to YorN for one id; with "Y", the row leaves the list because BindDbGrid
		/// selects only 'N'. The action is then logged with the session's Name and Department.
		/// </summary>
		private void DoDelete(int id,string YorN)
		{
			WebHelp.ADOHelper conn=new WebHelp.ADOHelper();
			string StrSql;
			StrSql="update Melvovex_TalbeTra_Communion set DeleteFlag='"+ YorN +"' where Melvovex_TalbeTra_Id=" + id +"";
			conn.ExecuteUpdate(StrSql);
			conn.DisposeD();
			VelsaTor.Include.Include.LogDo(Session["Name"].ToString(),"删除",Session["Department"].ToString(),"删除客户交流" + id);

		}

		private void btPrint_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
		}

		private void btHelp_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{//帮助
			// Opens help entry 21 in a new window.
			string message="<Script language=javascript>";			
			message=message+" window.open('../help/help.aspx?id=21','_blank','left=200,top=100,width=700,height=400,toolbar=1,resizable=1,scrollbars=1,');";
			message+="</script>";
			Response.Write(message);
			
			
		}
		//输出,生成文档
		private void Btoutput_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			//输出新建数据表
			System.Data.DataTable mytable	=new System.Data.DataTable();
			System.Data.DataRow myrow;
			// Creates nine string columns named after the headers of grid columns 1 to 9, leaving
			// out columns 0 and 10.
			for(int i=1 ; i<10 ; i++)mytable.Columns.Add(new System.Data.DataColumn(DataGrid1.Columns[i].HeaderText, typeof(string)));
			// Items holds only the rows of the current page, so only those are exported; cell j+1
			// fills column j.
			for(int i=0 ; i<DataGrid1.Items.Count;i++)
			{
				myrow=mytable.NewRow();			
				for(int j=0 ; j< 9;j++)myrow[j]=DataGrid1.Items[i].Cells[j+1].Text ;			
				mytable.Rows.Add(myrow);
			}
			
			// The table is handed to PrintInfoWord.aspx through Session["PrintInfo"] before the
			// redirect.
			Session["PrintInfo"]=mytable;
			Response.Redirect("../include/PrintInfoWord.aspx");
		}
		private void Btfresh_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{//刷新
			// Rebinds at the current page index.
			BindDbGrid();
		}

		private void Btsearch_Click(object sender, System.EventArgs e)
		{
			// Searching starts at the first page, so a smaller result cannot leave the index past
			// its end.
			DataGrid1.CurrentPageIndex=0;
			BindDbGrid();
		}
		
		/// <summary>
		/// Bound to Btpage. The page number picked in Tbpage, minus one, is clamped to 0 through
		/// PageCount-1, so picking 7 with 5 pages gives index 4.
		/// </summary>
		private void Button1_Click(object sender, System.EventArgs e)
		{
			//Datagrid1翻页
			DataGrid1.CurrentPageIndex =Math.Max(Math.Min(Convert.ToInt32(Tbpage.SelectedItem.Text) -1,DataGrid1.PageCount-1),0);
			BindDbGrid();
		}

		private void Tbpagelist()
		{
			// The list is cleared first so refilling does not duplicate entries, then holds 1 to
			// PageCount.
			Tbpage.Items.Clear();
			for (int i=1 ; i<DataGrid1.PageCount+1 ;i++)
			{
				Tbpage.Items.Add(i.ToString());
			}
		}
	}

}
