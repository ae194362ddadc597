/*
 * Lists service records that are not marked deleted, each joined to its client name, in a paged
 * DataGrid. On first load it shows or hides toolbar buttons and grid columns by the level
 * Employee.Employee.getint("a9", ...) returns for the session employee. BindDbGrid builds the
 * query from the administrator check, the session department and the search text. The search,
 * paging, refresh and delete handlers each re-run it. Add, edit and help open pop-up windows
 * through script written into the response, and export stores the current page in
 * Session["PrintInfo"] before redirecting to a print page.
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
namespace VelsaTor.CL
{
	public class Service : System.Web.UI.Page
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
	
		/// <summary>
		/// The confirm and print script attributes are attached on every request; when the script
		/// returns false, the browser cancels the postback.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
			
			BtnDelete.Attributes["OnClick"] ="{return confirm('确定要将选择项放进回收站？');}";
			btPrint.Attributes["OnClick"] ="{return print();}";
			if (!IsPostBack)
			{
				// The page size is set before the first bind so that PageCount, which Tbpagelist
				// reads, matches the bound data; BindDbGrid sets it again on every bind.
				DataGrid1.PageSize  = System.Convert.ToInt32(Session["PageSizeB"]);
				BindDbGrid();
				// Runs after binding because PageCount is only known once data is bound; the
				// dropdown is filled on first load only, so later searches do not rebuild it.
				Tbpagelist();
				// Everything starts hidden or disabled, and the level checks below reveal controls
				// cumulatively. Below 1, the request ends with an alert. Level 1 enables search
				// and help, and 2 adds the add button. Level 3 and above adds the checkbox column,
				// print, export and refresh, and above 3 also adds column 10 and delete. For
				// example, level 4 passes both the >2 and the >3 blocks.
				DataGrid1.Columns[0].Visible=false;
				DataGrid1.Columns[10].Visible=false;
				ImBtAdd.Visible=false;
				BtnDelete.Visible =false;
				btPrint.Visible=false;
				btHelp.Visible=false;
				Btoutput.Visible=false;
				Btfresh.Visible=false;
				Btsearch.Enabled  =false;

				if(Employee.Employee.getint("a9",System.Convert.ToInt32(Session["EmployeeCode"]))<1)
				{
					string tmp="<Script language=javascript>";
					tmp+=" alert('很抱歉，您没有访问这个页面的权限。');";
					tmp+="</script>";
					Response.Write(tmp);			
					// Ends the response after the alert script, so the grid and toolbar are not
					// rendered for this request.
					Response.End();
				}
				if(Employee.Employee.getint("a9",System.Convert.ToInt32(Session["EmployeeCode"]))==1)
				{
					Btsearch.Enabled =true;
					btHelp.Visible=true;
				}
				if(Employee.Employee.getint("a9",System.Convert.ToInt32(Session["EmployeeCode"]))==2)
				{
					ImBtAdd.Visible =true;
					Btsearch.Enabled =true;
					btHelp.Visible=true;
				}
				if(Employee.Employee.getint("a9",System.Convert.ToInt32(Session["EmployeeCode"]))>2)
				{
					DataGrid1.Columns[0].Visible=true;
					ImBtAdd.Visible =true;
					btPrint.Visible=true;
					btHelp.Visible=true;
					Btoutput.Visible=true;
					Btfresh.Visible=true;
					Btsearch.Enabled =true;
				}
				if(Employee.Employee.getint("a9",System.Convert.ToInt32(Session["EmployeeCode"]))>3)
				{
					DataGrid1.Columns[10].Visible=true;
					BtnDelete.Visible =true;
				}
				CheckBox ck;
				TextBox tb;
				// Pre-checks a row's delete checkbox when that row's TextBox1 carries "Y" in its
				// AccessKey, which serves as a per-row flag.
				for(int i=0;i<DataGrid1.Items.Count ;i++)
				{
					ck = (CheckBox)DataGrid1.Items[i].FindControl("ChkDelete");
					tb= (TextBox)DataGrid1.Items[i].FindControl("TextBox1");
					if(tb.AccessKey =="Y")
						ck.Checked =true;
				}
			}
		}
		/// <summary>
		/// Users whose RightCode contains the administrator role see every undeleted record; others
		/// see only public ones or those of their session department. Search text has its single
		/// quotes doubled before it is wrapped in LIKE patterns across seven columns, and the rows
		/// are ordered newest id first.
		/// </summary>
		private void BindDbGrid()
		{
		string sql;
			if(WebHelp.Stringhelp.IsIn(Session["RightCode"].ToString(),"系统管理员"))
				sql="select l.*,c.Melvovex_TalbeTra_name as cname  from Melvovex_TalbeTra_Service as l,Melvovex_TalbeTra_client as c where l.DeleteFlag='N' and l.add_x=c.Melvovex_TalbeTra_id ";
			else
				sql="select l.*,c.Melvovex_TalbeTra_name as cname  from Melvovex_TalbeTra_Service as l,Melvovex_TalbeTra_client as c where l.DeleteFlag='N' and l.add_x=c.Melvovex_TalbeTra_id and (l.Melvovex_TalbeTra_IsPublic='Y' or l.Melvovex_TalbeTra_Department='"+Session["Department"].ToString().Replace("'","''")+"' )";

			if(Txtsearch.Text !="")
			{
				string key=Txtsearch.Text.Replace("'","''");
				sql +=" and (  l.Melvovex_TalbeTra_Name like '%"+key+"%' or l.Melvovex_TalbeTra_CoName like '%"+key+"%' ";
				sql +=" or l.Melvovex_TalbeTra_Way like '%"+key+"%' or l.Melvovex_TalbeTra_Client like '%"+key+"%' ";
				sql +=" or l.Melvovex_TalbeTra_Linkman like '%"+key+"%' or l.Melvovex_TalbeTra_Title like '%"+key+"%' ";
				sql +=" or l.Melvovex_TalbeTra_info like '%"+key+"%'  ) ";
			}
			sql +=" order by l.Melvovex_TalbeTra_Id desc";
			System.Data.DataSet ds=new System.Data.DataSet();
			WebHelp.ADOHelper myado=new WebHelp.ADOHelper();
			ds = myado.ExecuteGet(sql);
			myado.DisposeD();

			DataGrid1.PageSize  = System.Convert.ToInt32(Session["PageSizeB"].ToString());
			
			DataGrid1.DataSource=ds.Tables[0].DefaultView;
			// Keeps the page index in range after a search or delete shrinks the result. With 25
			// rows, a page size of 10 and index 3, (25-1)/10 gives 2, the last page. With zero
			// rows, (0-1)/10 truncates to 0.
			if(DataGrid1.CurrentPageIndex>0 && DataGrid1.CurrentPageIndex*DataGrid1.PageSize>=ds.Tables[0].Rows.Count)
				DataGrid1.CurrentPageIndex=Math.Max(0,(ds.Tables[0].Rows.Count-1)/DataGrid1.PageSize);
			DataGrid1.DataBind();
			Lgrid.Text  ="共有"+ds.Tables[0].Rows.Count.ToString() + "条记录; 当前设置" +DataGrid1.PageSize.ToString()+"条记录/每页";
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
			string tmp="<Script language=javascript>";
			// Cells[1] of the selected row holds the record id passed to the edit window.
			tmp+=" window.open('ServiceEdit.aspx?mode=edit&id="+DataGrid1.SelectedItem.Cells[1].Text +"','_blank','left=150,top=50,width=750,height=690,scrollbars=1,toolbar=1,resizable=1');";
			tmp+="</script>";
			Response.Write(tmp);
		}

		private void DataGrid1_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
			DataGrid1.CurrentPageIndex =e.NewPageIndex;
			BindDbGrid();		
		}

		private void ImBtAdd_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			string tmp="<Script language=javascript>";
			tmp+=" window.open('ServiceEdit.aspx?mode=add','_blank','left=150,top=50,width=750,height=690,toolbar=1,resizable=1,scrollbars=1');";
			tmp+="</script>";
			Response.Write(tmp);
		
		}

		/// <summary>
		/// Reads each checked row's id from TextBox1's CssClass and soft-deletes those rows one at
		/// a time, then rebinds once so the removed rows disappear.
		/// </summary>
		private void BtnDelete_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			CheckBox ck;
			TextBox tb;
			for(int i=0;i<DataGrid1.Items.Count ;i++)
			{
				ck = (CheckBox)DataGrid1.Items[i].FindControl("ChkDelete");
				tb= (TextBox)DataGrid1.Items[i].FindControl("TextBox1");
				if(ck.Checked == true)
					DoDelete(System.Convert.ToInt32(tb.CssClass),"Y");
			}
			BindDbGrid();
		}
		/// <summary>
		/// Sets DeleteFlag to YorN instead of removing the row, so BindDbGrid's DeleteFlag='N'
		/// filter hides it. Each call opens its own ADOHelper and writes a log entry with the
		/// session name and department.
		/// </summary>
		private void DoDelete(int id,string YorN)
		{
			WebHelp.ADOHelper myado;
			string sql;
			myado=new WebHelp.ADOHelper();
			sql="update Melvovex_TalbeTra_Service set DeleteFlag='"+YorN+"' where Melvovex_TalbeTra_Id="+ id+"";
			myado.ExecuteUpdate(sql) ;
			myado.DisposeD();
		
			VelsaTor.Include.Include.LogDo(Session["Name"].ToString(),"删除",Session["Department"].ToString(),"删除客户服务纪录"+id);
		}

		private void btPrint_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
		
		
		}

		private void btHelp_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			string tmp="<Script language=javascript>";
			tmp+=" window.open('../help/help.aspx?id=22','_blank','left=200,top=100,width=700,height=400,toolbar=1,resizable=1,scrollbars=1,');";
			tmp+="</script>";
			Response.Write(tmp);
		
		}

		private void Btoutput_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			// Grid columns 1 to 9 become nine string columns named by their header text, leaving
			// out column 0 and column 10. Only the current page is exported, because
			// DataGrid1.Items holds only one page's rows.
			DataTable dt=new DataTable();
			DataRow dr;
			for(int i=1;i<10;i++)
				dt.Columns.Add(new DataColumn(DataGrid1.Columns [i].HeaderText,typeof(string)));

			for(int i=0;i<DataGrid1.Items.Count;i++)
			{
				dr=dt.NewRow();
				// Cell j+1 maps to table column j, so the offset matches the header loop that
				// starts at grid column 1.
				for(int j=0;j<9;j++) 
					dr[j]=DataGrid1.Items[i].Cells[j+1].Text;
				dt.Rows.Add(dr);
			}
			Session["PrintInfo"]=dt;
			Response.Redirect("../include/PrintInfoWord.aspx");
		}

		private void Btfresh_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			BindDbGrid();
		}

		private void Btsearch_Click(object sender, System.EventArgs e)
		{
			// Returns to the first page so a narrower result does not open on a page past its end.
			DataGrid1.CurrentPageIndex=0;
			BindDbGrid();
		}

		private void Btpage_Click(object sender, System.EventArgs e)
		{
			// The dropdown lists 1-based page numbers while the grid index is 0-based, so choosing
			// "3" sets index 2.
			DataGrid1.CurrentPageIndex=System.Convert.ToInt32(Tbpage.SelectedItem.Text)-1;
			BindDbGrid();
		}
		private void Tbpagelist()
		{
			// Clears first so repeated calls do not append duplicate page numbers.
			Tbpage.Items.Clear();
			for(int i=1;i< DataGrid1.PageCount+1;i++)
				Tbpage.Items.Add(i.ToString());
		}
	}
}
