/*
 * Lists employee records in a paged, searchable grid, with a second grid of employees whose
 * birthdays fall in a chosen window. Page_Load reads the permission level for "b2" and the session
 * RightCode, then shows or hides buttons and grid columns. BindDbGrid runs the main query and
 * Tbpagelist fills the page dropdown; they are called in that order because the page list is built
 * from DataGrid1.PageCount after binding. Session values EmployeeCode, RightCode, Department,
 * PageSizeB and Name are read throughout. Soft deletion sets DeleteFlag rather than removing rows,
 * and RadioButtonList2 switches the grid between the 'N' and 'Y' rows.
 */
namespace VelsaTor
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.Data.SqlClient;

	public class Emplist : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.Label msg;
		protected System.Web.UI.WebControls.Button Btsearch;
		protected System.Web.UI.WebControls.ImageButton btPrint;
		protected System.Web.UI.WebControls.Label thisid;
		/// <summary>
		/// Column 0 is shown only in selection mode, columns 1–3 and 13 only for level above 3 or
		/// admins, and columns 4–12 are the ones copied by the export.
		/// </summary>
		protected System.Web.UI.WebControls.DataGrid DataGrid1;
		protected System.Web.UI.WebControls.Label Lgrid;
		protected System.Web.UI.WebControls.ImageButton BtnDelete;
		protected System.Web.UI.WebControls.TextBox Txtsearch;
		protected System.Web.UI.WebControls.ImageButton Btoutput;
		protected System.Web.UI.WebControls.ImageButton btHelp;
		protected System.Web.UI.WebControls.ImageButton Btfresh;
		protected System.Web.UI.WebControls.Button Btpage;
		protected System.Web.UI.WebControls.Label Label3;
		protected System.Web.UI.WebControls.DropDownList Tbpage;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.Label Label53;
		protected System.Web.UI.WebControls.RadioButtonList RadioButtonList1;
		protected System.Web.UI.WebControls.DataGrid Datagrid2;
		protected System.Web.UI.WebControls.Label Labelbirth;
		protected System.Web.UI.WebControls.RadioButtonList RadioButtonList2;
		protected System.Web.UI.WebControls.ImageButton ImBtAdd;


		private void Page_Load(object sender, System.EventArgs e)
		{
			// The client-side confirm runs before postback, and returning false from it cancels
			// the delete click.
			BtnDelete.Attributes["OnClick"]="{return confirm('确定要将选择项放进回收站？请注意，如果您把所有的用户都删除了，您将无法用任何用户登陆系统，如果您把唯一的系统管理员删除了，您将无法进行系统的初始化设置。');}";
			btPrint.Attributes["OnClick"]="{return print();}";
			
			if (!IsPostBack)
			{
				Label53.Visible=false;
				BindDbGrid();
				Tbpagelist();
				// Every optional column and button starts hidden, and the permission blocks below
				// only ever turn them back on, so the highest matching level wins.
				DataGrid1.Columns[0].Visible=false;
				DataGrid1.Columns[1].Visible=false;
				DataGrid1.Columns[2].Visible=false;
				DataGrid1.Columns[3].Visible=false;
				DataGrid1.Columns[13].Visible=false;
				ImBtAdd.Visible=false;
				BtnDelete.Visible=false;
				btPrint.Visible=false;
				btHelp.Visible=false;
				Btoutput.Visible=false;
				Btfresh.Visible=false;
				Btsearch.Enabled=false;
				
				//管理员
				//************************************
				//1.禁止任何访问
				if(Employee.Employee.getint("b2",Convert.ToInt32(Session["EmployeeCode"]))<1)
				{
					string str = "<Script language=javascript>";
					str+=" alert('很抱歉，您没有访问这个页面的权限。');";
					str+="</script>";
					Response.Write(str);
					Response.End();
				}
				//2.只读访问
				if(Employee.Employee.getint("b2",Convert.ToInt32(Session["EmployeeCode"]))==1)
				{
					Btsearch.Enabled=true;
					
					btHelp.Visible=true;
				}			
				//3.部份访问
				if(Employee.Employee.getint("b2",Convert.ToInt32(Session["EmployeeCode"]))==2)
				{
					ImBtAdd.Visible=true;
				    Btsearch.Enabled=true;
					
					btHelp.Visible=true;
				}
				//4.完全访问
				if(Employee.Employee.getint("b2",Convert.ToInt32(Session["EmployeeCode"]))>2)
				{
					ImBtAdd.Visible=true;
					btPrint.Visible=true;
					btHelp.Visible=true;
					Btoutput.Visible=true;
					Btfresh.Visible=true;
					Btsearch.Enabled=true;
				}
				if(Employee.Employee.getint("b2",Convert.ToInt32(Session["EmployeeCode"]))>3)
				{
					DataGrid1.Columns[1].Visible=true;
					DataGrid1.Columns[2].Visible=true;
					DataGrid1.Columns[3].Visible=true;
					DataGrid1.Columns[13].Visible=true;
					BtnDelete.Visible=true;
				}
				// An admin RightCode grants the same columns and delete button as level 4,
				// whatever the numeric level is.
				if(WebHelp.Stringhelp.IsIn(Session["RightCode"].ToString(),"系统管理员"))
				{
					DataGrid1.Columns[1].Visible=true;
					DataGrid1.Columns[2].Visible=true;
					DataGrid1.Columns[3].Visible=true;
					DataGrid1.Columns[13].Visible=true;
					BtnDelete.Visible=true;
				}
				

				//************************************
				for(int i=0;i<DataGrid1.Items.Count;i++)
				{
					System.Web.UI.WebControls.CheckBox ChkDelete=(System.Web.UI.WebControls.CheckBox)this.DataGrid1.Items[i].FindControl("ChkDelete"); 
					System.Web.UI.WebControls.TextBox r_id=(System.Web.UI.WebControls.TextBox)this.DataGrid1.Items[i].FindControl("TextBox1"); 
					if (r_id.AccessKey=="Y") 
						ChkDelete.Checked=true;		  
				}
				//如果是Get传来的请求
				if(Request.QueryString["type"]=="sel")
				{
					DataGrid1.Columns[0].Visible=true;
					DataGrid1.Columns[1].Visible=false;
					DataGrid1.Columns[2].Visible=false;
					DataGrid1.Columns[3].Visible=false;
					DataGrid1.Columns[13].Visible=false;
					ImBtAdd.Visible=false;
					BtnDelete.Visible=false;
					btPrint.Visible=false;
					btHelp.Visible=false;
					Btoutput.Visible=false;
					Btfresh.Visible=false;
					Btsearch.Enabled=true;
				}
				GetBirth();

			}
		}
		/// <summary>
		/// Reuses the current RadioButtonList2 choice, Txtsearch text and
		/// DataGrid1.CurrentPageIndex, so callers set the page index before calling. Index 0 or no
		/// selection (-1) gives 'N' rows; any later index gives 'Y' rows.
		/// </summary>
		private void BindDbGrid()
		{
			//创建sql语句
			string sqlstring;
			if(WebHelp.Stringhelp.IsIn(Session["RightCode"].ToString(),"系统管理员"))
				sqlstring="select * from Melvovex_TalbeTra_Employee where DeleteFlag='"+(RadioButtonList2.SelectedIndex>0?"Y":"N")+"' ";
			else
				sqlstring="select  * from Melvovex_TalbeTra_Employee where DeleteFlag='"+(RadioButtonList2.SelectedIndex>0?"Y":"N")+"' and (Melvovex_TalbeTra_IsPublic='Y' or Melvovex_TalbeTra_Department='"+Session["Department"].ToString().Replace("'","''")+"' )";
			
			if(Txtsearch.Text!="")
			{
				// Single quotes are doubled so the keyword stays inside the SQL string literal;
				// the keyword is matched as a substring against six columns at once.
				string keyword=Txtsearch.Text.Replace("'","''");
				sqlstring=sqlstring+" and (  Melvovex_TalbeTra_Name like '%"+keyword+
					"%' or Melvovex_TalbeTra_OldName like '%"+keyword+
					"%' or Melvovex_TalbeTra_Department like '%"+keyword+
					"%' or Melvovex_TalbeTra_Postion like '%"+keyword+
					"%'  or Melvovex_TalbeTra_Fphone like '%"+keyword+
					"%'  or Melvovex_TalbeTra_Cphone like '%"+keyword+
					"%' ) ";
			}

           
			
			sqlstring+=" order by Melvovex_TalbeTra_Id desc";
			DataSet myDs=new DataSet();
			WebHelp.ADOHelper Myconn=new WebHelp.ADOHelper();
			myDs=Myconn.ExecuteGet(sqlstring);
			Myconn.DisposeD();
			// PageSize comes from the session on every bind, so a changed setting takes effect on
			// the next search, paging or refresh.
			DataGrid1.PageSize=Convert.ToInt32(Session["PageSizeB"].ToString());
			DataGrid1.DataSource=myDs.Tables[0].DefaultView;
			DataGrid1.DataBind();
			// The count shown is the total of all matching rows, not only the rows on the current
			// page.
			Lgrid.Text="共有"+myDs.Tables[0].Rows.Count.ToString()+
				"条记录; 当前设置"+DataGrid1.PageSize.ToString()+"条记录/每页";
			
			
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
			this.btHelp.Click += new System.Web.UI.ImageClickEventHandler(this.btHelpo_Click);
			this.Btoutput.Click += new System.Web.UI.ImageClickEventHandler(this.Imagebutton1_Click);
			this.Btfresh.Click += new System.Web.UI.ImageClickEventHandler(this.Imagebutton2_Click);
			this.DataGrid1.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.DataGrid1_PageIndexChanged);
			this.DataGrid1.SelectedIndexChanged += new System.EventHandler(this.DataGrid1_SelectedIndexChanged);
			this.RadioButtonList2.SelectedIndexChanged += new System.EventHandler(this.RadioButtonList2_SelectedIndexChanged);
			this.Btpage.Click += new System.EventHandler(this.Btpage_Click);
			this.RadioButtonList1.SelectedIndexChanged += new System.EventHandler(this.RadioButtonList1_SelectedIndexChanged);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		private void Btsearch_Click(object sender, System.EventArgs e)
		{
			// A new search goes back to the first page, because the old page index may exceed the
			// new page count.
			DataGrid1.CurrentPageIndex=0;
			BindDbGrid();//执行查询
			Tbpagelist();

		}

		/// <summary>
		/// Export builds a string table from columns 4–12, using the header text as each column
		/// name and the cell text as each value. DataGrid1.Items holds only the rows on the current
		/// page, so only that page is exported.
		/// </summary>
		private void Imagebutton1_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			//创建数据表结构
			DataTable dt = new DataTable();
		
			dt.Columns.Add(new DataColumn(DataGrid1.Columns[4].HeaderText, typeof(string)));
			dt.Columns.Add(new DataColumn(DataGrid1.Columns[5].HeaderText, typeof(string)));
			dt.Columns.Add(new DataColumn(DataGrid1.Columns[6].HeaderText, typeof(string)));
			dt.Columns.Add(new DataColumn(DataGrid1.Columns[7].HeaderText, typeof(string)));
			dt.Columns.Add(new DataColumn(DataGrid1.Columns[8].HeaderText, typeof(string)));
			dt.Columns.Add(new DataColumn(DataGrid1.Columns[9].HeaderText, typeof(string)));
			dt.Columns.Add(new DataColumn(DataGrid1.Columns[10].HeaderText, typeof(string)));
			dt.Columns.Add(new DataColumn(DataGrid1.Columns[11].HeaderText, typeof(string)));
			dt.Columns.Add(new DataColumn(DataGrid1.Columns[12].HeaderText, typeof(string)));

			for (int j=0;j<DataGrid1.Items.Count;j++)
				
			{
				DataRow r = dt.NewRow();

				r[0]=DataGrid1.Items[j].Cells[4].Text;
				r[1]=DataGrid1.Items[j].Cells[5].Text;
				r[2]=DataGrid1.Items[j].Cells[6].Text;
				r[3]=DataGrid1.Items[j].Cells[7].Text;
				r[4]=DataGrid1.Items[j].Cells[8].Text;
				r[5]=DataGrid1.Items[j].Cells[9].Text;
				r[6]=DataGrid1.Items[j].Cells[10].Text;
				r[7]=DataGrid1.Items[j].Cells[11].Text;
				r[8]=DataGrid1.Items[j].Cells[12].Text;
								
				
				dt.Rows.Add(r);
			}

			// The table is handed over through the session, and Redirect ends this response.
			Session["PrintInfo"]=dt;
			Response.Redirect("../include/PrintInfoWord.aspx");
		}

		private void BtnDelete_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			// Only rows on the current page can be ticked. Each ticked row's id is read from
			// TextBox1's CssClass, and Convert.ToInt32 throws if that text is not numeric.
			for(int i=0;i<DataGrid1.Items.Count;i++)
			{
				System.Web.UI.WebControls.CheckBox ChkDelete=(System.Web.UI.WebControls.CheckBox)this.DataGrid1.Items[i].FindControl("ChkDelete"); 
				System.Web.UI.WebControls.TextBox r_id=(System.Web.UI.WebControls.TextBox)this.DataGrid1.Items[i].FindControl("TextBox1"); 
				if (ChkDelete.Checked)
					DoDelete(Convert.ToInt32(r_id.CssClass),"Y"); 
			}
			// Rebinding afterwards drops the flagged rows from the 'N' view and rebuilds the page
			// list, which may now be shorter.
			BindDbGrid();
			Tbpagelist();
		}
		/// <summary>
		/// Soft-deletes or restores one employee by setting DeleteFlag to YorN; here it is only
		/// called with "Y". Each call opens its own connection and writes one log entry using the
		/// session name and department.
		/// </summary>
		private void DoDelete(int id,string YorN)
		{
			WebHelp.ADOHelper dbConnection=new WebHelp.ADOHelper();
			string strSql="update Melvovex_TalbeTra_Employee set DeleteFlag='"+YorN+"' where Melvovex_TalbeTra_Id="+id+"";
			dbConnection.ExecuteUpdate(strSql);
			dbConnection.DisposeD();
			
			//记LOG
			VelsaTor.Include.Include.LogDo(Session["Name"].ToString(),"删除",Session["Department"].ToString(),"删除员工"+id);
		}

		private void DataGrid1_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
			// The grid does not keep its data across postbacks, so the new page index must be set
			// and the data bound again.
			DataGrid1.CurrentPageIndex = e.NewPageIndex;
			BindDbGrid();
		}


		private void ImBtAdd_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			string str = "<Script language=javascript>";
			// The script is written into the response ahead of the page markup, so the add window
			// opens when the reloaded page runs it.
			str+=" window.open('EmpEdit.aspx?mode=add','_blank','left=150,top=50,width=700,height=690,toolbar=1,resizable=1,scrollbars=1');";
			str+="</script>";
			Response.Write(str);
		}

		private void btHelpo_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			string str = "<Script language=javascript>";
			str+=" window.open('../help/help.aspx?id=2','_blank','left=200,top=100,width=700,height=400,toolbar=1,resizable=1,scrollbars=1,');";
			str+="</script>";
			Response.Write(str);
		}

		/// <summary>
		/// Refresh rebinds with the current filter and page index, then rebuilds the page list.
		/// </summary>
		private void Imagebutton2_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			BindDbGrid();
			Tbpagelist();
		}

		private void DataGrid1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			string str = "<Script language=javascript>";
			// The employee id for the edit window is taken from the text of cell 4 in the selected
			// row.
			str+=" window.open('EmpEdit.aspx?mode=edit&id="+DataGrid1.SelectedItem.Cells[4].Text+"','_blank','left=150,top=50,width=700,height=690,scrollbars=1,toolbar=1,resizable=1');";
			str+="</script>";
			Response.Write(str);
		}

		private void btPrint_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
		}

		private void Btpage_Click(object sender, System.EventArgs e)
		{
			// The dropdown shows 1-based page numbers while CurrentPageIndex is 0-based; choosing
			// "3" gives index 2.
			DataGrid1.CurrentPageIndex=Convert.ToInt32(Tbpage.SelectedItem.Text)-1;
			BindDbGrid();
		}
		/// <summary>
		/// Must run after a bind, since it reads DataGrid1.PageCount; with 4 pages it adds the
		/// items "1" through "4".
		/// </summary>
		private void Tbpagelist()
		{
			Tbpage.Items.Clear();
			for(int i=1;i<DataGrid1.PageCount+1;i++)
				Tbpage.Items.Add(i.ToString());
		}

		private void RadioButtonList1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			GetBirth();
		}
		/// <summary>
		/// Fills Datagrid2 with non-deleted employees only. Unlike the main grid, it applies no
		/// department or public filter and no keyword filter. With no radio item selected, none of
		/// the date clauses are added, so every non-deleted employee is listed.
		/// </summary>
		private void GetBirth()
		{
			string sqlstring="select * from Melvovex_TalbeTra_Employee where DeleteFlag='N' ";

			//当天 
			if(RadioButtonList1.SelectedIndex==0)
			{
				sqlstring+=" and DATEPART([Day], Melvovex_TalbeTra_Birthday) = DATEPART([Day], GETDATE()) and DATEPART([month], Melvovex_TalbeTra_Birthday) = DATEPART([month], GETDATE())";
				Labelbirth.Text="当天生日员工";
			}

			//明天
			if(RadioButtonList1.SelectedIndex==1)
			{
				// GETDATE()+1 adds one day on the database side, so month ends roll over. On 31
				// January, both the day and the month are compared against 1 February.
				sqlstring+=" and DATEPART([Day], Melvovex_TalbeTra_Birthday) = DATEPART([Day], GETDATE()+1) and DATEPART([month], Melvovex_TalbeTra_Birthday) = DATEPART([month], GETDATE()+1)";
				Labelbirth.Text="明天生日员工";
			}

			//本周
			if(RadioButtonList1.SelectedIndex==2)
			{
				// Matches birthdays 0 to 7 days ahead within the current month only. On the 10th,
				// this covers birthdays from the 10th through the 17th of this month.
				sqlstring+=" and DATEPART([Day], Melvovex_TalbeTra_Birthday) - DATEPART([Day], GETDATE()) between 0 and 7 and DATEPART([month], Melvovex_TalbeTra_Birthday) = DATEPART([month], GETDATE())";
				Labelbirth.Text="本周生日员工";
			}
			
			//本月
			if(RadioButtonList1.SelectedIndex==3)
			{
				sqlstring+=" and DATEPART([month], Melvovex_TalbeTra_Birthday) = DATEPART([month], GETDATE())";
				Labelbirth.Text="本月生日员工";
			}

			sqlstring+=" order by Melvovex_TalbeTra_Id desc";
			



			DataSet myDs=new DataSet();
			WebHelp.ADOHelper Myconn=new WebHelp.ADOHelper();
			myDs=Myconn.ExecuteGet(sqlstring);
			Myconn.DisposeD();
			
			// The birthday grid uses the same session page size as the main grid.
			Datagrid2.PageSize=Convert.ToInt32(Session["PageSizeB"].ToString());
			Datagrid2.DataSource=myDs.Tables[0].DefaultView;
			Datagrid2.DataBind();
			
		}

		/// <summary>
		/// Builds the same query as BindDbGrid, split into explicit branches on the selected index,
		/// and resets to the first page, since the deleted and active lists differ in length. It
		/// also rebuilds the page list itself.
		/// </summary>
		private void RadioButtonList2_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			DataGrid1.CurrentPageIndex=0;
			string sqlstring;
			if(RadioButtonList2.SelectedIndex==0)
			{
				if(WebHelp.Stringhelp.IsIn(Session["RightCode"].ToString(),"系统管理员"))
					sqlstring="select   * from Melvovex_TalbeTra_Employee where DeleteFlag='N' ";
				else
					sqlstring="select  * from Melvovex_TalbeTra_Employee where DeleteFlag='N' and (Melvovex_TalbeTra_IsPublic='Y' or Melvovex_TalbeTra_Department='"+Session["Department"].ToString().Replace("'","''")+"' )";
			}
			else
			{
				if(WebHelp.Stringhelp.IsIn(Session["RightCode"].ToString(),"系统管理员"))
					sqlstring="select   * from Melvovex_TalbeTra_Employee where DeleteFlag='Y' ";
				else
					sqlstring="select  * from Melvovex_TalbeTra_Employee where DeleteFlag='Y' and (Melvovex_TalbeTra_IsPublic='Y' or Melvovex_TalbeTra_Department='"+Session["Department"].ToString().Replace("'","''")+"' )";                    
			}

			if(Txtsearch.Text!="")
			{
				string keyword=Txtsearch.Text.Replace("'","''");
				sqlstring=sqlstring+" and (  Melvovex_TalbeTra_Name like '%"+keyword+
					"%' or Melvovex_TalbeTra_OldName like '%"+keyword+
					"%' or Melvovex_TalbeTra_Department like '%"+keyword+
					"%' or Melvovex_TalbeTra_Postion like '%"+keyword+
					"%'  or Melvovex_TalbeTra_Fphone like '%"+keyword+
					"%'  or Melvovex_TalbeTra_Cphone like '%"+keyword+
					"%' ) ";
			}

			sqlstring+=" order by Melvovex_TalbeTra_Id desc";
			DataSet myDs=new DataSet();
			WebHelp.ADOHelper Myconn=new WebHelp.ADOHelper();
			myDs=Myconn.ExecuteGet(sqlstring);
			Myconn.DisposeD();
			DataGrid1.PageSize=Convert.ToInt32(Session["PageSizeB"].ToString());
			DataGrid1.DataSource=myDs.Tables[0].DefaultView;
			DataGrid1.DataBind();
			Lgrid.Text="共有"+myDs.Tables[0].Rows.Count.ToString()+
				"条记录; 当前设置"+DataGrid1.PageSize.ToString()+"条记录/每页";
			// The page list has to be rebuilt after this bind, because the switch can change the
			// page count.
			Tbpagelist();
		}
      		
	}
}
