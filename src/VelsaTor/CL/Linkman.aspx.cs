/*
 * Lists contact records for the signed-in employee in DataGrid1, with keyword search, sorting,
 * paging, soft deletion, export to a print page and a second grid of birthdays. Page_Load reads
 * the employee's level for "a6" and reveals buttons and columns step by step, then lets a type=sel
 * query string strip the page down to a pick list. BindDbGrid and
 * RadioButtonList2_SelectedIndexChanged both build SQL from session values (Department, Name,
 * RightCode, PageSizeB) plus the search box, bind DataGrid1 and pull its page index back into
 * range. BindDbGrid hands off to the other whenever RadioButtonList2 is past its first item.
 * Deletion only sets DeleteFlag to Y, so rows stay in the table and each listing filters on that
 * flag.
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using WebHelp; 

namespace VelsaTor.CL
{
	public class Linkman : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.Label msg;
		protected System.Web.UI.WebControls.TextBox Txtsearch;
		protected System.Web.UI.WebControls.Button Btsearch;
		protected System.Web.UI.WebControls.ImageButton ImBtAdd;
		protected System.Web.UI.WebControls.ImageButton BtnDelete;
		protected System.Web.UI.WebControls.ImageButton btPrint;
		protected System.Web.UI.WebControls.ImageButton btHelp;
		protected System.Web.UI.WebControls.Label thisid;
		protected System.Web.UI.WebControls.DataGrid DataGrid1;
		protected System.Web.UI.WebControls.ImageButton Btfresh;
		protected System.Web.UI.WebControls.ImageButton Btoutput;
		protected System.Web.UI.WebControls.Button Btpage;
		protected System.Web.UI.WebControls.Label Label3;
		/// <summary>
		/// Holds page numbers as 1-based text, filled by Tbpagelist and read back by Btpage_Click.
		/// </summary>
		protected System.Web.UI.WebControls.DropDownList Tbpage;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.Label Labelbirth;
		/// <summary>
		/// Picks the birthday window for Datagrid2: index 0 today, 1 tomorrow, 2 the rest of this
		/// week within this month, 3 this month.
		/// </summary>
		protected System.Web.UI.WebControls.RadioButtonList RadioButtonList1;
		protected System.Web.UI.WebControls.DataGrid Datagrid2;
		/// <summary>
		/// Index 0 lists contacts whose DeleteFlag is N. Any other index lists those whose
		/// DeleteFlag is Y.
		/// </summary>
		protected System.Web.UI.WebControls.RadioButtonList RadioButtonList2;
		protected System.Web.UI.WebControls.Label Lgrid;
	
		private void Page_Load(object sender, System.EventArgs e)
		{
			// The client-side confirm returns false when the user cancels, so no postback occurs
			// and BtnDelete_Click never runs.
			this.BtnDelete.Attributes["OnClick"] = "{return confirm('确定要将选择项放进回收站？');}";
			this.btPrint.Attributes["OnClick"]="{return print();}";
			
			if(!IsPostBack)
			{
				// The grid needs its page size before the first bind, because Tbpagelist reads
				// PageCount right after BindDbGrid.
				DataGrid1.PageSize = Convert.ToInt32(Session["PageSizeB"]);
				BindDbGrid("Melvovex_TalbeTra_Id");
				Tbpagelist();
				// Every optional column and button starts hidden, and the level checks below only
				// turn things on, so each higher level adds to what the lower ones showed.
				DataGrid1.Columns[0].Visible = false;
				DataGrid1.Columns[1].Visible=false;
				DataGrid1.Columns[11].Visible=false;
				ImBtAdd.Visible = false;
				BtnDelete.Visible = false;
				btPrint.Visible = false;
				btHelp.Visible = false;
				Btoutput.Visible = false;
				Btfresh.Visible=false;
				//权限设置
				if(Employee.Employee.getint("a6",Convert.ToInt32(Session["EmployeeCode"]))<1)//判断
				{
					// A level below 1 sends an alert script and ends the response, so nothing
					// after this block runs for that request.
					string str;
					str = "<Script language=javascript>";
					str += " alert('很抱歉，您没有访问这个页面的权限。');";
					str += "</script>";
					Response.Write(str);
					Response.End();
				}
				if(Employee.Employee.getint("a6",Convert.ToInt32(Session["EmployeeCode"]))==1)
				{
					
					Btsearch.Enabled = true; //开放查询
					btHelp.Visible = true;
				}

				if(Employee.Employee.getint("a6",Convert.ToInt32(Session["EmployeeCode"]))==2)
				{
					ImBtAdd.Visible = true;
					Btsearch.Enabled = true; //开放查询
					btHelp.Visible = true;
				}

				// This block and the next are not else-branches. A level of 4 passes both, so it
				// gets every button from this block plus column 11 and delete.
				if(Employee.Employee.getint("a6",Convert.ToInt32(Session["EmployeeCode"]))>2)
				{
					DataGrid1.Columns[1].Visible=true;
					ImBtAdd.Visible = true;
					btPrint.Visible = true;
					btHelp.Visible = true;
					Btoutput.Visible = true;
					Btfresh.Visible = true;
					Btsearch.Enabled = true; //开放查询
				}
				if(Employee.Employee.getint("a6",Convert.ToInt32(Session["EmployeeCode"]))>3)
				{
					DataGrid1.Columns[11].Visible= true;
					BtnDelete.Visible = true;
				}

				//循环读取隐藏删除列的值
				for(int i=0;i<this.DataGrid1.Items.Count;i++)
				{
					// The checkbox and text box come from the grid's template column. Each row's
					// deletion checkbox starts ticked when its text box carries "Y" in AccessKey.
					CheckBox cbItem = (CheckBox) DataGrid1.Items[i].FindControl("ChkDelete");
					TextBox tbItem = (TextBox) DataGrid1.Items[i].FindControl("TextBox1");
					if(tbItem.AccessKey=="Y")
						cbItem.Checked = true;
				}

				// This runs after the permission blocks, so selection mode overrides them: it
				// shows column 0, hides columns 1, 8, 9 and 11, and hides every toolbar button
				// whatever the level.
				if(Request.QueryString["type"] =="sel")
				{
					DataGrid1.Columns[0].Visible = true;
					DataGrid1.Columns[1].Visible=false;
					DataGrid1.Columns[8].Visible=false;
					DataGrid1.Columns[9].Visible=false;
					DataGrid1.Columns[11].Visible=false;
					ImBtAdd.Visible = false;
					BtnDelete.Visible = false;
					btPrint.Visible = false;
					btHelp.Visible = false;
					Btoutput.Visible = false;
					Btfresh.Visible=false;
				}
				// The birthday grid is bound only on first load. On postbacks it keeps its rows
				// from view state until RadioButtonList1 changes.
				GetBirth();
			}
		}
		#region Web 窗体设计器生成的代码
		/// <summary>
		/// InitializeComponent must run before base.OnInit so the handlers, Page_Load included, are
		/// attached before the Load event fires.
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
			this.btHelp.Click += new System.Web.UI.ImageClickEventHandler(this.btHelp_Click);
			this.Btoutput.Click += new System.Web.UI.ImageClickEventHandler(this.Imagebutton1_Click);
			this.Btfresh.Click += new System.Web.UI.ImageClickEventHandler(this.Btfresh_Click);
			this.RadioButtonList1.SelectedIndexChanged += new System.EventHandler(this.RadioButtonList1_SelectedIndexChanged);
			this.DataGrid1.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.DataGrid1_PageIndexChanged);
			this.DataGrid1.SortCommand += new System.Web.UI.WebControls.DataGridSortCommandEventHandler(this.DataGrid1_SortCommand);
			this.DataGrid1.SelectedIndexChanged += new System.EventHandler(this.DataGrid1_SelectedIndexChanged);
			this.RadioButtonList2.SelectedIndexChanged += new System.EventHandler(this.RadioButtonList2_SelectedIndexChanged);
			this.Btpage.Click += new System.EventHandler(this.Btpage_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private static string SqlText(string value)
		{
			// Doubles each single quote so the value can sit inside a quoted SQL literal. For
			// example O'Neil becomes O''Neil, and null becomes an empty string.
			return value == null ? "" : value.Replace("'", "''");
		}

		private void btHelp_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			string strScript;
			strScript = "<Script language=javascript>";
			strScript +=" window.open('../help/help.aspx?id=8','_blank','left=200,top=100,width=700,height=400,toolbar=1,resizable=1,scrollbars=1,');";
			strScript += "</script>";
			Response.Write (strScript);	
		}


		/// <summary>
		/// Levels above 3 see public contacts plus their department's. Other levels see public
		/// contacts plus the ones they recorded. Rows are ordered by the sort column.
		/// </summary>
		private void BindDbGrid(String sort)
		{
			// When the deleted view is selected, that handler builds and binds its own query
			// ordered by Id, so the sort argument is ignored.
			if(this.RadioButtonList2.SelectedIndex > 0)
			{
				RadioButtonList2_SelectedIndexChanged(this, EventArgs.Empty);
				return;
			}
			string strsql;
			// Levels above 3 match on the session's Department, and lower levels match on the
			// session's Name as the recorder.
			if(Employee.Employee.getint("a6",Convert.ToInt32(Session["EmployeeCode"]))>3)
				strsql = "select l.*  from Melvovex_TalbeTra_Linkman as l  where l.DeleteFlag='N' and (l.Melvovex_TalbeTra_IsPublic='Y' or l.Melvovex_TalbeTra_Department='"+SqlText(Session["Department"].ToString())+"' )  "; 
			else
				strsql = "select l.*  from Melvovex_TalbeTra_Linkman as l  where l.DeleteFlag='N' and (l.Melvovex_TalbeTra_IsPublic='Y' or l.Melvovex_TalbeTra_Recorder='"+SqlText(Session["Name"].ToString())+"' )  "; 
			
			// The administrator role replaces either filter with one that only excludes deleted
			// rows. It runs after the level check, so it wins over both.
			if(Stringhelp.IsIn(Session["RightCode"].ToString(),"系统管理员"))
				strsql = "select l.* from Melvovex_TalbeTra_Linkman as l where l.DeleteFlag='N' ";

			// The key is matched with LIKE against sixteen columns, joined by OR, inside one
			// bracket so the visibility filter above still applies to every match.
			if(Txtsearch.Text!="")
			{
				string key = SqlText(Txtsearch.Text);
				strsql = strsql + " and (  l.Melvovex_TalbeTra_Name like '%" + key + "%' or l.Melvovex_TalbeTra_Client like '%" + key + "%' " ;
				strsql = strsql + " or l.Melvovex_TalbeTra_Class like '%" + key + "%' or l.Melvovex_TalbeTra_Work like '%" + key + "%' " ;
				strsql = strsql + " or l.Melvovex_TalbeTra_Dept like '%" + key + "%' or l.Melvovex_TalbeTra_Tech like '%" + key + "%' " ;
				strsql = strsql + " or l.Melvovex_TalbeTra_Nation like '%" + key + "%' or l.Melvovex_TalbeTra_NationPlace like '%" + key + "%' " ;
				strsql = strsql + " or l.Melvovex_TalbeTra_Postion like '%" + key + "%' or l.Melvovex_TalbeTra_Phone like '%" + key + "%' " ;
				strsql = strsql + " or l.Melvovex_TalbeTra_Fax like '%" + key + "%' or l.Melvovex_TalbeTra_Email like '%" + key + "%' " ;
				strsql = strsql + " or l.Melvovex_TalbeTra_City like '%" + key + "%' or l.Melvovex_TalbeTra_Mobile like '%" + key + "%' or l.Melvovex_TalbeTra_birthday like '%" + key + "%' " ;
				strsql = strsql + " or l.Melvovex_TalbeTra_info like '%" + key + "%'  ) " ;
			}
		
			// The sort argument goes straight into the ORDER BY clause. It is either the Id column
			// name or a grid SortExpression.
			strsql = strsql + " order by l." + sort + " " ;
			DataSet thisDataSet = new DataSet();
			ADOHelper ad = new ADOHelper();
			thisDataSet = ad.ExecuteGet(strsql);
			ad.DisposeD();
			
			this.DataGrid1.PageSize = Convert.ToInt32(Session["PageSizeB"].ToString());
			this.DataGrid1.DataSource = thisDataSet.Tables[0].DefaultView;
			int rows = thisDataSet.Tables[0].Rows.Count;
			// Pulls the page index back to the last existing page when rows were removed or the
			// filter narrowed. For example, with 25 rows, page size 10 and index 3: 30 >= 25, so
			// the index becomes (25-1)/10 = 2. With 0 rows the index becomes 0.
			if(this.DataGrid1.CurrentPageIndex * this.DataGrid1.PageSize >= rows)
				this.DataGrid1.CurrentPageIndex = rows > 0 ? (rows - 1) / this.DataGrid1.PageSize : 0;
			this.DataGrid1.DataBind();
		    // Shows the total row count and the page size from the session.
		    Lgrid.Text = "共有" + thisDataSet.Tables[0].Rows.Count.ToString() +"条记录; 当前设置"+ this.DataGrid1.PageSize.ToString()+"条记录/每页";

		}

		private void Btsearch_Click(object sender, System.EventArgs e)
		{
			// A new search starts at the first page, and the page list is rebuilt because
			// PageCount may change.
			DataGrid1.CurrentPageIndex = 0;
			BindDbGrid("Melvovex_TalbeTra_Id");
			Tbpagelist();
		}
		/// <summary>
		/// Wired to Btoutput. It copies only the rows on the current grid page, since
		/// DataGrid1.Items holds just those rows.
		/// </summary>
		private void Imagebutton1_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			//构造数据表
			DataTable dt = new DataTable(); //构造数据表
			DataRow newRow;
			//构造表头列
			for (int z=2 ; z<11;z++)
			{
				// Columns 2 to 10 (nine columns) are exported by header text. This matches the j+2
				// offset used when the cells are copied below.
				dt.Columns.Add(new DataColumn(DataGrid1.Columns[z].HeaderText, typeof(string)));
			}
			//填充数据行
			for (int i =0;i < DataGrid1.Items.Count;i++)
			{
				newRow = dt.NewRow();
				for (int j =0;j  < 9;j++)
				newRow[j] = DataGrid1.Items[i].Cells[j+2].Text;
				dt.Rows.Add(newRow);
			}
			//写表到session对象
			Session["PrintInfo"]=dt;
			// The print page reads the table from Session["PrintInfo"], so the session value must
			// be set before the redirect.
			Response.Redirect("../include/PrintInfoWord.aspx");
		}

		private void Btfresh_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			// Rebinds without resetting the page index. BindDbGrid pulls the index back if the
			// current page no longer exists.
			BindDbGrid("Melvovex_TalbeTra_Id");
		}
	
		private void ImBtAdd_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			string strScript;
			strScript = "<Script language=javascript>";
			strScript +=" window.open('LinkmanEdit.aspx?mode=add','_blank','left=150,top=50,width=750,height=690,toolbar=1,resizable=1,scrollbars=1');";
			strScript += "</script>";
			Response.Write (strScript);	
		}


		private void DataGrid1_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
			// The new index has to be set before rebinding. Paging drops any earlier sort and goes
			// back to ordering by Id.
			DataGrid1.CurrentPageIndex = e.NewPageIndex;
			BindDbGrid("Melvovex_TalbeTra_Id");
		}

		private void DataGrid1_SelectedIndexChanged(object sender, System.EventArgs e)
		{

			string strScript;
			strScript = "<Script language=javascript>";
			// The contact id is taken from the display text of cell 2 of the selected row, and the
			// edit form opens in a new window.
			strScript +=" window.open('LinkmanEdit.aspx?mode=edit&id="+  DataGrid1.SelectedItem.Cells[2].Text +"','_blank','left=150,top=50,width=750,height=690,scrollbars=1,toolbar=1,resizable=1');";
			strScript += "</script>";
			Response.Write (strScript);	
		}

		private void DataGrid1_SortCommand(object source, System.Web.UI.WebControls.DataGridSortCommandEventArgs e)
		{
			// The page index is kept, so a sort shows the same page number of the newly ordered
			// rows.
			BindDbGrid(e.SortExpression);
		}


		private void BtnDelete_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			for (int Count =0; Count < DataGrid1.Items.Count;Count++)
			{
				// Only rows on the current page are scanned. Ticked rows on other pages were never
				// posted back.
				CheckBox cbItem = (CheckBox) DataGrid1.Items[Count].FindControl("ChkDelete");
				TextBox tbItem = (TextBox) DataGrid1.Items[Count].FindControl("TextBox1");
				// The record id comes from the CssClass of the row's text box, not from a grid
				// cell.
				if (cbItem.Checked) //如果代表该行的CheckBox被选中的话   
					DoDelete(Convert.ToInt32(tbItem.CssClass),"Y"); 

			}
			// Rebinding after the updates drops the flagged rows from the default view.
			BindDbGrid("Melvovex_TalbeTra_Id");
		}

		/// <summary>
		/// Writes YorN into DeleteFlag for a single id and logs the action as a delete, whatever
		/// the value is.
		/// </summary>
		private void DoDelete(int id,String YorN)
		{
			// 创建连接
			WebHelp.ADOHelper ad = new WebHelp.ADOHelper();  
			// 创建 SQL 指令
			String strSQL = "update Melvovex_TalbeTra_Linkman set DeleteFlag='" + SqlText(YorN) +"' where Melvovex_TalbeTra_Id=" + id +"";
			ad.ExecuteUpdate(strSQL);
			ad.DisposeD();
			// The log entry needs Session Name and Department to hold values.
			Include.Include.LogDo(Session["Name"].ToString(),"删除",Session["Department"].ToString(),"删除联系人"+id);
		}
		private void Btpage_Click(object sender, System.EventArgs e)
		{
			// The list holds 1-based text, so choosing "3" sets CurrentPageIndex to 2.
			DataGrid1.CurrentPageIndex = Convert.ToInt32(Tbpage.SelectedItem.Text)-1;
			BindDbGrid("Melvovex_TalbeTra_Id");
		}
		/// <summary>
		/// Must be called after a bind, because it reads PageCount. For example, PageCount 3 gives
		/// "1", "2", "3", and PageCount 0 leaves the list empty.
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

		private void GetBirth()
		{
			DataSet thisDataSet = new DataSet();
			string sql;
			// Only the DeleteFlag filter applies here. The visibility and role rules from
			// BindDbGrid are not part of this query.
			sql = "select * from Melvovex_TalbeTra_linkman where DeleteFlag='N' ";
			if(this.RadioButtonList1.SelectedIndex ==0)
			{	//当天生日联系人
				sql = sql + " and DATEPART([Day], Melvovex_TalbeTra_Birthday) = DATEPART([Day], GETDATE()) and DATEPART([month], Melvovex_TalbeTra_Birthday) = DATEPART([month], GETDATE())";
				Labelbirth.Text="当天生日联系人";
			}
			if(this.RadioButtonList1.SelectedIndex ==1)
			{	//明天生日联系人
				// GETDATE()+1 adds one day, so at a month end the day and month both move on, for
				// example from 31 January to 1 February.
				sql = sql + " and DATEPART([Day], Melvovex_TalbeTra_Birthday) = DATEPART([Day], GETDATE()+1) and DATEPART([month], Melvovex_TalbeTra_Birthday) = DATEPART([month], GETDATE()+1)";
				Labelbirth.Text="明天生日联系人";
			}
			if(this.RadioButtonList1.SelectedIndex ==2)
			{	//本周生日联系人
				// Only birthdays from today to seven days later in the same calendar month match.
				// On the 28th, a birthday on the 2nd of next month is excluded.
				sql = sql + " and DATEPART([Day], Melvovex_TalbeTra_Birthday) - DATEPART([Day], GETDATE())>=0 and DATEPART([Day], Melvovex_TalbeTra_Birthday) - DATEPART([Day], GETDATE())<=7 and DATEPART([month], Melvovex_TalbeTra_Birthday) = DATEPART([month], GETDATE())";
				Labelbirth.Text="本周生日联系人";
			}
			// If no item is selected (index -1), no date filter is added and the label keeps its
			// text, so every non-deleted contact is listed.
			if(this.RadioButtonList1.SelectedIndex ==3)
			{
				sql = sql + " and DATEPART([month], Melvovex_TalbeTra_Birthday) = DATEPART([month], GETDATE())";
				Labelbirth.Text="本月生日联系人";
			}

			sql = sql + " order by Melvovex_TalbeTra_Id desc";


			ADOHelper ad = new ADOHelper();
			thisDataSet = ad.ExecuteGet(sql);
			ad.DisposeD();
			
			this.Datagrid2.PageSize =Convert.ToInt32(Session["PageSizeB"].ToString());
			this.Datagrid2.DataSource = thisDataSet.Tables[0].DefaultView;
			this.Datagrid2.DataBind();
		}

		private void RadioButtonList2_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			string strsql;
			// Every branch joins the client table to add cname. A contact with client id 0, or
			// whose client row exists, is kept; one that points at a missing client is dropped.
			if(this.RadioButtonList2.SelectedIndex ==0)
			{
				if(Employee.Employee.getint("a6",Convert.ToInt32(Session["EmployeeCode"]))>3)
					strsql = "select l.*,c.Melvovex_TalbeTra_name as cname  from Melvovex_TalbeTra_Linkman as l left join Melvovex_TalbeTra_client as c on l.Melvovex_TalbeTra_clientid=c.Melvovex_TalbeTra_id  where l.DeleteFlag='N' and (l.Melvovex_TalbeTra_IsPublic='Y' or l.Melvovex_TalbeTra_Department='"+SqlText(Session["Department"].ToString())+"' ) and (l.Melvovex_TalbeTra_clientid=0 or c.Melvovex_TalbeTra_id is not null)"; 
				else
					strsql = "select l.*,c.Melvovex_TalbeTra_name as cname  from Melvovex_TalbeTra_Linkman as l left join Melvovex_TalbeTra_client as c on l.Melvovex_TalbeTra_clientid=c.Melvovex_TalbeTra_id  where l.DeleteFlag='N' and (l.Melvovex_TalbeTra_IsPublic='Y' or l.Melvovex_TalbeTra_Recorder='"+SqlText(Session["Name"].ToString())+"' ) and (l.Melvovex_TalbeTra_clientid=0 or c.Melvovex_TalbeTra_id is not null)" ;

				// As in BindDbGrid, the administrator role is applied last and overrides the
				// level-based filter.
				if(Stringhelp.IsIn(Session["RightCode"].ToString(),"系统管理员"))
					strsql = "select l.*,c.Melvovex_TalbeTra_name as cname from Melvovex_TalbeTra_Linkman as l left join Melvovex_TalbeTra_client as c on l.Melvovex_TalbeTra_clientid=c.Melvovex_TalbeTra_id where l.DeleteFlag='N' and (l.Melvovex_TalbeTra_clientid=0 or c.Melvovex_TalbeTra_id is not null) ";

			}
			else
			{
				if(Employee.Employee.getint("a6",Convert.ToInt32(Session["EmployeeCode"]))>3)
					strsql = "select l.*,c.Melvovex_TalbeTra_name as cname  from Melvovex_TalbeTra_Linkman as l left join Melvovex_TalbeTra_client as c on l.Melvovex_TalbeTra_clientid=c.Melvovex_TalbeTra_id  where l.DeleteFlag='Y' and (l.Melvovex_TalbeTra_IsPublic='Y' or l.Melvovex_TalbeTra_Department='"+SqlText(Session["Department"].ToString())+"' ) and (l.Melvovex_TalbeTra_clientid=0 or c.Melvovex_TalbeTra_id is not null) "; 
				else
					strsql = "select l.*,c.Melvovex_TalbeTra_name as cname  from Melvovex_TalbeTra_Linkman as l left join Melvovex_TalbeTra_client as c on l.Melvovex_TalbeTra_clientid=c.Melvovex_TalbeTra_id  where l.DeleteFlag='Y' and (l.Melvovex_TalbeTra_IsPublic='Y' or l.Melvovex_TalbeTra_Recorder='"+SqlText(Session["Name"].ToString())+"' ) and (l.Melvovex_TalbeTra_clientid=0 or c.Melvovex_TalbeTra_id is not null) " ;
				
				if(Stringhelp.IsIn(Session["RightCode"].ToString(),"系统管理员"))
					strsql = "select l.*,c.Melvovex_TalbeTra_name as cname from Melvovex_TalbeTra_Linkman as l left join Melvovex_TalbeTra_client as c on l.Melvovex_TalbeTra_clientid=c.Melvovex_TalbeTra_id where l.DeleteFlag='Y' and (l.Melvovex_TalbeTra_clientid=0 or c.Melvovex_TalbeTra_id is not null)";
			}

			// This search covers twelve columns. It leaves out Dept, Tech, Nation and NationPlace,
			// which BindDbGrid searches.
			if(Txtsearch.Text!="")
			{
				string key = SqlText(Txtsearch.Text);
				strsql = strsql + " and (  l.Melvovex_TalbeTra_Name like '%" + key + "%' or l.Melvovex_TalbeTra_Client like '%" + key + "%' " ;
				strsql = strsql + " or l.Melvovex_TalbeTra_Class like '%" + key + "%' or l.Melvovex_TalbeTra_Work like '%" + key + "%' " ;
				strsql = strsql + " or l.Melvovex_TalbeTra_Postion like '%" + key + "%' or l.Melvovex_TalbeTra_Phone like '%" + key + "%' " ;
				strsql = strsql + " or l.Melvovex_TalbeTra_Fax like '%" + key + "%' or l.Melvovex_TalbeTra_Email like '%" + key + "%' " ;
				strsql = strsql + " or l.Melvovex_TalbeTra_City like '%" + key + "%' or l.Melvovex_TalbeTra_Mobile like '%" + key + "%' or l.Melvovex_TalbeTra_birthday like '%" + key + "%' " ;
				strsql = strsql + " or l.Melvovex_TalbeTra_info like '%" + key + "%'  ) " ;
			}
		
			// The order here is always by Id, so a column sort chosen in the grid does not carry
			// into this view.
			strsql = strsql + " order by l.Melvovex_TalbeTra_id " ;
			DataSet thisDataSet = new DataSet();
			ADOHelper ad = new ADOHelper();
			thisDataSet = ad.ExecuteGet(strsql);
			ad.DisposeD();
			
			this.DataGrid1.PageSize = Convert.ToInt32(Session["PageSizeB"].ToString());
			this.DataGrid1.DataSource = thisDataSet.Tables[0].DefaultView;
			// Uses the same page-index pull-back as BindDbGrid, so switching to a shorter list
			// does not leave the grid past its last page.
			int rows = thisDataSet.Tables[0].Rows.Count;
			if(this.DataGrid1.CurrentPageIndex * this.DataGrid1.PageSize >= rows)
				this.DataGrid1.CurrentPageIndex = rows > 0 ? (rows - 1) / this.DataGrid1.PageSize : 0;
			this.DataGrid1.DataBind();
			Lgrid.Text = "共有" + thisDataSet.Tables[0].Rows.Count.ToString() +"条记录; 当前设置"+ this.DataGrid1.PageSize.ToString()+"条记录/每页";
		}
	}
}
