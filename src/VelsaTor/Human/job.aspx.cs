/*
 * Shows a paged, searchable list of job records that have not been soft-deleted, and lets the user
 * open, add, soft-delete, export or refresh them. Page_Load binds the grid on the first request
 * and then shows or hides each control from the value Employee.Employee.getint returns for "b10"
 * and the session's EmployeeCode. BindDbGrid is the single place that queries and binds. Search,
 * refresh, paging and delete all call it, and most then call Tbpagelist so the page dropdown
 * matches the new page count. Row editing and adding happen in jobEdit.aspx, opened in a new
 * browser window by script written into the response.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.OleDb;
using WebHelp;
using VelsaTor.Include;
using Employee;

namespace VelsaTor.Human
{
	/// <summary>
	///Job 的摘要说明。
	/// </summary>
	public class job : System.Web.UI.Page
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
		protected System.Web.UI.WebControls.Label Label2;
		/// <summary>
		/// Holds the 1-based page numbers filled by Tbpagelist; Btpage_Click jumps to the selected
		/// one.
		/// </summary>
		protected System.Web.UI.WebControls.DropDownList Tbpage; 
		protected System.Web.UI.WebControls.Label Label3;
		protected System.Web.UI.WebControls.Button Btpage;
		/// <summary>
		/// Receives the total record count and page size text on every BindDbGrid call.
		/// </summary>
		protected System.Web.UI.WebControls.Label Lgrid;

		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			//批量删除客户
			BtnDelete.Attributes["OnClick"]="{return confirm('确定要将选择项放进回收站？');}";
			btPrint.Attributes["OnClick"]="{return print();}";
			if (!IsPostBack)
			{
				//实现数据的绑定
				DataGrid1.PageSize=Convert.ToInt32(Session["PageSizeB"]);
				// Binding must come before Tbpagelist, because the dropdown is built from
				// DataGrid1.PageCount, which is only known after DataBind.
				BindDbGrid();
				Tbpagelist();//换页刷新页面
				// Every permission-gated control is hidden or disabled first, and the level checks
				// below switch them back on, each higher level adding to the lower ones.
				DataGrid1.Columns[0].Visible=false;//删除选择框
				DataGrid1.Columns[9].Visible=false;//删除
				ImBtAdd.Visible=false;//添加按钮
				BtnDelete.Visible=false;//删除按钮
				btPrint.Visible=false;//打印按钮
				btHelp.Visible=false;//帮助按钮
				Btoutput.Visible=false;//导出按钮
				Btfresh.Visible=false;//刷新按钮				
				Btsearch.Enabled=false;//搜索按钮				
			
				// A level below 1 writes an alert script and Response.End stops the rest of the
				// page. Level 1 gets search and help, level 2 adds the add button, above 2 adds
				// the select column, print, export and refresh, and above 3 adds column 9 and the
				// delete button.
				if(Employee.Employee.getint("b10",Convert.ToInt32(Session["EmployeeCode"]))<1)
				{
					string str;	
					str="<Script language=javascript>";
					str+=" alert('很抱歉，您没有访问这个页面的权限。');";    
					str+="</script>";
					Response.Write(str);
					Response.End();	
				}
				if(Employee.Employee.getint("b10",Convert.ToInt32(Session["EmployeeCode"]))==1)
				{	
					Btsearch.Enabled=true;//搜索按钮				
					btHelp.Visible=true;//帮助按钮
				}
				if(Employee.Employee.getint("b10",Convert.ToInt32(Session["EmployeeCode"]))==2)
				{					
					ImBtAdd.Visible=true;//添加按钮
					Btsearch.Enabled=true;//搜索按钮				
					btHelp.Visible=true;//帮助按钮					
				}
				if(Employee.Employee.getint("b10",Convert.ToInt32(Session["EmployeeCode"]))>2)
				{			
					DataGrid1.Columns[0].Visible=true;//删除选择框
					ImBtAdd.Visible=true;//添加按钮
					btPrint.Visible=true;//打印按钮
					btHelp.Visible=true;//帮助按钮
					Btoutput.Visible=true;//导出按钮
					Btfresh.Visible=true;//刷新按钮	
					Btsearch.Enabled=true;//搜索按钮				
				}
				if(Employee.Employee.getint("b10",Convert.ToInt32(Session["EmployeeCode"]))>3)
				{	
					DataGrid1.Columns[9].Visible=true;//删除
					BtnDelete.Visible=true;//删除按钮
				}

				
				//以下保证选择框的值始终被保存
				CheckBox chk;			
				TextBox txt;
				// Re-checks each row's delete box whose hidden TextBox1 carries AccessKey "Y".
				for(int i=0;i<DataGrid1.Items.Count;i++)
				{	
					chk=(CheckBox)DataGrid1.Items[i].FindControl("ChkDelete");					
					txt=(TextBox)DataGrid1.Items[i].FindControl("TextBox1");	        
					if(txt.AccessKey=="Y")chk.Checked=true;				    
				}
			}
		}
		#region 数据绑定方法
		/*实现数据的绑定*/
		private void BindDbGrid()
		{
			// Only rows whose DeleteFlag is 'N' are listed, so rows marked 'Y' by DoDelete drop
			// out of every later bind.
			string sql="select * from Melvovex_TalbeTra_Job where DeleteFlag='N' ";
			if(Txtsearch.Text!="") 
			{
				// Single quotes in the search text are doubled so they stay inside the quoted LIKE
				// patterns; the same key is matched against every listed column with OR.
				string key=Txtsearch.Text.Replace("'","''");
				sql=sql+" and (  code like '%"+key+"%' or name like '%"+key+"%' ";
				sql=sql+" or jobtype like '%"+key+"%' or joblevel like '%"+key+"%' ";
				sql=sql+" or phone like '%"+key+"%' or email like '%"+key+"%' ";
				sql=sql+" or mobile like '%"+key+"%' or address like '%"+key+"%' ";
				sql=sql+" or homepage like '%"+key+"%' or pingjia1 like '%"+key+"%' ";
				sql=sql+" or jobs like '%"+key+"%' or goodat like '%"+key+"%' ";
				sql=sql+" or other like '%"+key+"%'  ) ";
			}
			sql=sql+" order by Id desc";
			DataSet ds=new DataSet ();
			ADOHelper data=new ADOHelper();
			ds=data.ExecuteGet (sql);
			data.DisposeD();
			DataGrid1.PageSize=Convert.ToInt32 (Session["PageSizeB"].ToString ());
			// Ceiling division: 25 rows at 10 per page gives (25+9)/10 = 3 pages. If the current
			// index is 5 it is pulled back to 2, and with 0 rows Math.Max keeps it at 0, so
			// DataGrid always gets an index it accepts after a delete or a narrower search.
			int pageCount=(ds.Tables[0].Rows.Count+DataGrid1.PageSize-1)/DataGrid1.PageSize;
			if(DataGrid1.CurrentPageIndex>=pageCount) DataGrid1.CurrentPageIndex=Math.Max(pageCount-1,0);
			DataGrid1.DataSource=ds.Tables[0].DefaultView;
			DataGrid1.DataBind();	
			Lgrid.Text="共有"+ds.Tables[0].Rows.Count.ToString ()+"条记录; 当前设置"+DataGrid1.PageSize.ToString ()+"条记录/每页";
		}
		#endregion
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
			this.Btoutput.Click += new System.Web.UI.ImageClickEventHandler(this.Btoutput_Click);
			this.Btfresh.Click += new System.Web.UI.ImageClickEventHandler(this.Btfresh_Click);
			this.DataGrid1.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.DataGrid1_PageIndexChanged);
			this.DataGrid1.SelectedIndexChanged += new System.EventHandler(this.DataGrid1_SelectedIndexChanged);
			this.Btpage.Click += new System.EventHandler(this.Btpage_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void DataGrid1_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
			// Only the index changes here; the page dropdown keeps its items because the page
			// count is unchanged.
			DataGrid1.CurrentPageIndex =e.NewPageIndex;
			BindDbGrid();
		}

		private void DataGrid1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			string str;
			str="<Script language=javascript>";
			// The record Id is taken from the text of cell 1 of the selected row and passed to
			// jobEdit.aspx in edit mode.
			str+=" window.open('jobEdit.aspx?mode=edit&id="+DataGrid1.SelectedItem.Cells[1].Text+"','_blank','left=150,top=50,width=750,height=690,scrollbars=1,toolbar=1,resizable=1');";    
			str+="</script>";
			Response.Write(str);	
		}

		private void ImBtAdd_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			string str;
			str="<Script language=javascript>";
			str+=" window.open('jobEdit.aspx?mode=add','_blank','left=150,top=50,width=750,height=690,toolbar=1,resizable=1,scrollbars=1');";    
			str+="</script>";
			Response.Write(str);	
		}

		private void BtnDelete_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			CheckBox chk;			
			TextBox txt;
			// Walks only the rows of the current grid page; each checked row's Id is read from its
			// hidden TextBox1's CssClass.
			for(int i=0;i<DataGrid1.Items.Count;i++)
			{	
				chk=(CheckBox)DataGrid1.Items[i].FindControl("ChkDelete");				
				txt=(TextBox)DataGrid1.Items[i].FindControl("TextBox1");
				if(chk.Checked)
				{
					DoDelete(Convert.ToInt32(txt.CssClass),"Y");
				}
			}
			// Rebinding after the loop hides the newly flagged rows, and Tbpagelist shrinks the
			// dropdown if pages disappeared.
			BindDbGrid();	
			Tbpagelist();
		}

		/*数据执行删除处理*/
		private void DoDelete(int id,string YorN)
		{
			ADOHelper data=new ADOHelper ();
			// A soft delete that only sets DeleteFlag to the given value, followed by a log entry
			// built from the session's Name and Department.
			string sql="update Melvovex_TalbeTra_Job set DeleteFlag='"+YorN+"' where Id="+id+"";
			data.ExecuteUpdate (sql);
			data.DisposeD();	
			//增加日志记录
			Include.Include.LogDo(Session["Name"].ToString() ,"删除",Session["Department"].ToString() ,"删除简历"+id);
		}

		/// <summary>
		/// Copies the header text of grid columns 1 to 7 and the cell text of the current page's
		/// rows into a DataTable. PrintInfoWord.aspx reads that table from Session["PrintInfo"]
		/// after the redirect.
		/// </summary>
		private void Btoutput_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			//打印
			// Create the DataTable.
			DataTable myTable = new DataTable();
			//打印列头设置
			for(int i=1;i<8;i++)
				myTable.Columns.Add(new DataColumn(DataGrid1.Columns[i].HeaderText, typeof(string))); 
			//打印数据记录
			for(int i=0;i<DataGrid1.Items.Count;i++)
			{	
				DataRow my=myTable.NewRow(); 
				for(int j=0;j<7;j++)
					my[j]=DataGrid1.Items[i].Cells[j+1].Text;
				myTable.Rows.Add(my);
			}		
			//用Session来传递DataTable的值

			Session["PrintInfo"]=myTable;
			Response.Redirect("../include/PrintInfoWord.aspx");	
		}

		private void Btfresh_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			BindDbGrid();
			Tbpagelist();
		}

		private void Btsearch_Click(object sender, System.EventArgs e)
		{
			DataGrid1.CurrentPageIndex =0;
			BindDbGrid();
			Tbpagelist();
		}

		private void Btpage_Click(object sender, System.EventArgs e)
		{
			//换页刷新
			DataGrid1.CurrentPageIndex =Convert.ToInt32(Tbpage.SelectedItem.Text)-1;
			BindDbGrid();
		}

		private void Tbpagelist()
		{
			//创建换页
			Tbpage.Items.Clear();			
			// Adds one item per page, "1" through PageCount; with no records PageCount is 0 and
			// the list is left empty.
			for(int i=1;i<DataGrid1.PageCount+1;i++)
				Tbpage.Items.Add(i.ToString ());	
		}
	
	}
}
