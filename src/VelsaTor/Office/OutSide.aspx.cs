/*
 * Lists the records of the outside table for the current user, with search, paging, soft deletion,
 * and export. A permission level from Employee.Employee.getint("c8", …) decides which buttons and
 * grid columns each user sees. BindDbGrid is the single path that queries the database and rebinds
 * DataGrid1. The search, paging, refresh and delete handlers set CurrentPageIndex as needed and
 * then call BindDbGrid. The add, edit and help actions write a window.open script into the
 * response, while export hands the current page to a Word printing page through Session.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Mail;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using WebHelp;


namespace VelsaTor.Office
{
	public class OutSide : System.Web.UI.Page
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
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.Label Label4;
		protected System.Web.UI.WebControls.Label Label5;
		protected System.Web.UI.WebControls.DropDownList Tbpage;
		protected System.Web.UI.WebControls.DataGrid DataGrid1;

		private void Page_Load(object sender, System.EventArgs e)
		{
		
			// These client-side handlers are reattached on every request, so the delete
			// confirmation and print call still work after postbacks.
			BtnDelete.Attributes["OnClick"]="{return confirm('确定要将选择项放进回收站？');}";
			btPrint.Attributes["OnClick"]="{return print();}";
			// Binding, the page-number list and permission-based visibility are set only on the
			// first request; later postbacks rely on view state to keep them.
			if(!IsPostBack)
			{
				DataGrid1.PageSize = Convert.ToInt32(Session["PageSizeB"]);
				BindDbGrid();
				Tbpagelist();
				DataGrid1.Columns[0].Visible=false;
				DataGrid1.Columns[10].Visible=false;
				ImBtAdd.Visible=false;
				BtnDelete.Visible=false;
				btPrint.Visible=false;
				btHelp.Visible=false;
				Btoutput.Visible=false;
				Btfresh.Visible=false;
				Btsearch.Enabled=false;
				// A level below 1 writes an alert script and ends the response, so nothing after
				// this block runs for that user. Each check below calls getint again; the ranges
				// widen cumulatively, so level 4 gets everything levels 1–3 get plus column 10 and
				// delete.
				if(Employee.Employee.getint("c8",Convert.ToInt32(Session["EmployeeCode"]))<1)
				{
					string aa = "<Script language=javascript>";
					aa += " alert('很抱歉，您没有访问这个页面的权限。');";
					aa += "</script>";
					Response.Write(aa);
					Response.End();
				}
				if(Employee.Employee.getint("c8",Convert.ToInt32(Session["EmployeeCode"]))==1)
				{					
					Btsearch.Enabled=true;
					btHelp.Visible=true;
				}
				if(Employee.Employee.getint("c8",Convert.ToInt32(Session["EmployeeCode"]))==2)
				{
					ImBtAdd.Visible=true;
					Btsearch.Enabled=true;
					btHelp.Visible=true;
				}
				if(Employee.Employee.getint("c8",Convert.ToInt32(Session["EmployeeCode"]))>2)
				{
					DataGrid1.Columns[0].Visible=true;
					ImBtAdd.Visible=true;
					btPrint.Visible=true;
					btHelp.Visible=true;
					Btoutput.Visible=true;
					Btfresh.Visible=true;
					Btsearch.Enabled=true;
				}
				if(Employee.Employee.getint("c8",Convert.ToInt32(Session["EmployeeCode"]))>3)
				{
					DataGrid1.Columns[10].Visible=true;
					BtnDelete.Visible=true;
				}
				// Rows whose TextBox1 has AccessKey "Y" start with their ChkDelete box ticked;
				// this runs only on the first load, after binding.
				for(int i=0;i<DataGrid1.Items.Count;i++)
				{
					CheckBox ch=(CheckBox)DataGrid1.Items[i].FindControl("ChkDelete");
					TextBox tbid=(TextBox)DataGrid1.Items[i].FindControl("TextBox1");
					if(tbid.AccessKey=="Y")
						ch.Checked=true;
				}	
			}
		}
		private void BindDbGrid()
		{
			string strsql;
			// Users whose RightCode contains the administrator name see every row not flagged
			// deleted; others see only public rows or rows of their own department, with single
			// quotes doubled in the department value.
			if(WebHelp.Stringhelp.IsIn(Session["RightCode"].ToString() ,"系统管理员"))
				strsql="select * from Melvovex_TalbeTra_OutSide where DeleteFlag='N' ";
			else
				strsql="select * from Melvovex_TalbeTra_OutSide where DeleteFlag='N' and (Melvovex_TalbeTra_IsPublic='Y' or Melvovex_TalbeTra_Department='"+ Session["Department"].ToString().Replace("'","''") +"' )";
			// The search term is matched with LIKE against title, author, department, time and
			// info, after doubling single quotes.
			if(Txtsearch.Text!="")
			{
			string key=Txtsearch.Text.Replace("'","''");
			strsql+=" and (  Melvovex_TalbeTra_Title like '%"+ key +"%' or Melvovex_TalbeTra_Author like '%"+ key +"%' ";
			strsql+=" or Melvovex_TalbeTra_Department like '%"+ key +"%' or Melvovex_TalbeTra_Time like '%"+ key +"%' " ;
			strsql+=" or Melvovex_TalbeTra_info like '%"+ key +"%'  ) " ;
			}
			strsql+=" order by Melvovex_TalbeTra_Id desc";
			System.Data.DataSet ds=new System.Data.DataSet();
			WebHelp.ADOHelper ad=new WebHelp.ADOHelper();
			ds=ad.ExecuteGet(strsql);
			ad.DisposeD();
			DataGrid1.PageSize = Convert.ToInt32(Session["PageSizeB"].ToString());
			int rows=ds.Tables[0].Rows.Count;
			// Keeps the page index in range after rows shrink, for example 25 rows, page size 10
			// and index 3: 3*10=30 ≥ 25, so the index becomes (25-1)/10 = 2; with zero rows it
			// becomes 0.
			if(DataGrid1.CurrentPageIndex*DataGrid1.PageSize>=rows)
				DataGrid1.CurrentPageIndex=rows>0?(rows-1)/DataGrid1.PageSize:0;
			DataGrid1.DataSource=ds.Tables[0].DefaultView;
			DataGrid1.DataBind();
			Lgrid.Text="共有" + ds.Tables[0].Rows.Count.ToString() + "条记录; 当前设置" + DataGrid1.PageSize.ToString() + "条记录/每页";
		}
		#region Web 窗体设计器生成的代码
		override protected void OnInit(EventArgs e)
		{
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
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
			this.Tbpage.SelectedIndexChanged += new System.EventHandler(this.Tbpage_SelectedIndexChanged);
			this.Button1.Click += new System.EventHandler(this.Button1_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void DataGrid1_SelectedIndexChanged(object sender, System.EventArgs e)
		{	
			string strScript = "<Script language=javascript>";			
			// Cells[1] of the selected row supplies the id passed to the edit page in a new
			// window.
			strScript+=" window.open('OutSideEdit.aspx?mode=edit&id="+DataGrid1.SelectedItem.Cells[1].Text+"','_blank','left=150,top=50,width=750,height=690,scrollbars=1,toolbar=1,resizable=1');";
			strScript+="</script>";	
			Response.Write(strScript);
		}

		private void DataGrid1_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
			DataGrid1.CurrentPageIndex=e.NewPageIndex;
			BindDbGrid();
		}

		private void ImBtAdd_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			string strScript = "<Script language=javascript>";			
			strScript+=" window.open('OutSideEdit.aspx?mode=add','_blank','left=150,top=50,width=750,height=690,toolbar=1,resizable=1,scrollbars=1');";
			strScript+="</script>";	
			Response.Write(strScript);
		}

		private void BtnDelete_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			for(int i=0;i<DataGrid1.Items.Count;i++)
			{
				CheckBox ch=(CheckBox)DataGrid1.Items[i].FindControl("ChkDelete");
				TextBox tbid=(TextBox)DataGrid1.Items[i].FindControl("TextBox1");
				// The record id is read from the CssClass of TextBox1, not from a cell; each
				// checked row is flagged and logged separately.
				if(ch.Checked)DoDelete(Convert.ToInt32(tbid.CssClass),"Y" );
			}
			// Returning to page 0 avoids landing on a page that no longer exists after rows leave
			// the result set.
			DataGrid1.CurrentPageIndex=0;
			BindDbGrid();
		}
		private void DoDelete(int id,string YorN)
		{
			WebHelp.ADOHelper ad = new WebHelp.ADOHelper();			
			// Deletion is soft: it only sets DeleteFlag, and BindDbGrid filters on DeleteFlag='N',
			// so passing "N" would show the row again.
			string strupdate="update Melvovex_TalbeTra_OutSide set DeleteFlag='" + YorN + "' where Melvovex_TalbeTra_Id=" + id + "";
			ad.ExecuteUpdate(strupdate);
			ad.DisposeD();
			VelsaTor.Include.Include.LogDo(Session["Name"].ToString(),"删除",Session["Department"].ToString(),"删除出差纪录" + id + "");
		}

		private void btPrint_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
		
		}

		private void btHelp_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			string strScript = "<Script language=javascript>";			
			strScript+=" window.open('../help/help.aspx?id=14','_blank','left=200,top=100,width=700,height=400,toolbar=1,resizable=1,scrollbars=1,');";
			strScript+="</script>";	
			Response.Write(strScript);
		}

		private void Btoutput_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			System.Data.DataTable dt=new System.Data.DataTable();
			// Grid columns 1–9 become string columns named by their headers; only the items on the
			// current page are copied, since DataGrid1.Items holds just that page.
			for(int i=1;i<10;i++)
				dt.Columns.Add(new System.Data.DataColumn(DataGrid1.Columns[i].HeaderText,typeof(string)));
			System.Data.DataRow dr;
			for(int j=0;j < DataGrid1.Items.Count;j++)
			{
				dr = dt.NewRow();
				for(int k=0;k<9;k++)
					dr[k]=DataGrid1.Items[j].Cells[k+1].Text;
				dt.Rows.Add(dr);
			}
			//导出到Word
			Session["PrintInfo"]=dt;
			// PrintInfoWord.aspx is expected to read the DataTable from Session["PrintInfo"], so
			// the session must be set before the redirect.
			Response.Redirect("../include/PrintInfoWord.aspx");
		}

		private void Btfresh_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			BindDbGrid();
		}

		private void Btsearch_Click(object sender, System.EventArgs e)
		{
			DataGrid1.CurrentPageIndex=0;
			BindDbGrid();
		}

		private void Button1_Click(object sender, System.EventArgs e)
		{
			// The dropdown holds 1-based page numbers, so one is subtracted; BindDbGrid then
			// clamps the index if the result set got smaller.
			DataGrid1.CurrentPageIndex=Convert.ToInt32(Tbpage.SelectedItem.Text)-1;
			BindDbGrid();
		}
		private void Tbpagelist()
		{
			// PageCount here reflects the first binding only, because this list is built only on
			// the initial load and is not rebuilt after searches.
			Tbpage.Items.Clear();
			for(int i=1;i<DataGrid1.PageCount+1;i++)
				Tbpage.Items.Add(i.ToString());
		}

		private void Tbpage_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		
		}
	}
}
