/*
 * Lists help entries whose DeleteFlag is N in a paged DataGrid, with search, soft delete, page
 * jumping and export of the visible page. BindDbGrid is the one place that queries and binds, and
 * each handler that changes the search, the page or the data calls it. Tbpagelist has to run after
 * BindDbGrid because it reads DataGrid1.PageCount. Row check boxes and ids come from the ChkDelete
 * and TextBox1 controls inside each grid item. Add, edit and help open helpedit.aspx or help.aspx
 * in a new window through written script blocks.
 */
using System;
using System.Data;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace VelsaTor.Help
{
	/// <summary>
	/// allhelp 的摘要说明。
	/// </summary>
	public class Allhelp : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.Label msg;
		protected System.Web.UI.WebControls.Button Btsearch;
		protected System.Web.UI.WebControls.ImageButton ImBtAdd;
		protected System.Web.UI.WebControls.ImageButton BtnDelete;
		protected System.Web.UI.WebControls.ImageButton btPrint;
		protected System.Web.UI.WebControls.Label thisid;
		protected System.Web.UI.WebControls.Label Lgrid;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.DataGrid DataGrid1;
		protected System.Web.UI.WebControls.ImageButton btHelp;
		protected System.Web.UI.WebControls.TextBox Txtsearch;
		protected System.Web.UI.WebControls.ImageButton Btoutput;
		protected System.Web.UI.WebControls.ImageButton btfresh;
		protected System.Web.UI.WebControls.Button Btpage;
		protected System.Web.UI.WebControls.Label Label3;
		protected System.Web.UI.WebControls.DropDownList Tbpage;
		protected System.Web.UI.WebControls.Label Label4;
		protected System.Web.UI.WebControls.DropDownList DropDownList1;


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
			this.btfresh.Click += new System.Web.UI.ImageClickEventHandler(this.Imagebutton2_Click);
			this.DataGrid1.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.DataGrid1_PageIndexChanged);
			this.DataGrid1.SelectedIndexChanged += new System.EventHandler(this.DataGrid1_SelectedIndexChanged);
			this.Btpage.Click += new System.EventHandler(this.Btpage_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void Page_Load(object sender, System.EventArgs e)
		{
			
			BtnDelete.Attributes["OnClick"] = "{return confirm('确定要将选择项放进回收站？我们非常不推荐您删除或修改帮助信息，帮助信息的删改可能会对您日后查找帮助造成困扰。');}";
            btPrint.Attributes["OnClick"] = "{return print();}";
            // The grid and page list are built only on the first request; postbacks rely on the
            // handlers to rebind.
            if(!IsPostBack)
			{
				BindDbGrid();
				Tbpagelist();
			}
			// Runs on every request after the grid is restored, re-checking each row whose
			// TextBox1 AccessKey is Y.
			for (int i=0; i<DataGrid1.Items.Count;i++)
			{
				CheckBox chk=(CheckBox)DataGrid1.Items[i].FindControl("ChkDelete");
				TextBox text=(TextBox)DataGrid1.Items[i].FindControl("TextBox1");
				if (text.AccessKey=="Y")
				{
					chk.Checked=true;
				}
			}
		}

		private void BindDbGrid()
		{
			// The info column keeps the first 50 characters of the text plus '...' for display.
			string strsql = "select  *,SUBSTRING(Melvovex_TalbeTra_info, 1,50)+'...' as info from Melvovex_TalbeTra_help where DeleteFlag='N' ";

			//如果输入了搜索内容，则根据搜索条件进行搜索。
			if (Txtsearch.Text!="")
			{
				// Single quotes are doubled because the search text sits inside '%...%' literals.
				string search=Txtsearch.Text.Replace("'","''");
				strsql=strsql+" and (  Melvovex_TalbeTra_Title like '%"+search +"%' or Melvovex_TalbeTra_sname like '%"+search +"%' or Melvovex_TalbeTra_info like '%"+search +"%'  ) ";
			}
			strsql+=" order by Melvovex_TalbeTra_Id ";

			DataSet dsPower ;
			WebHelp.ADOHelper ADOH;
			dsPower=new DataSet();
			ADOH=new WebHelp.ADOHelper();
			dsPower = ADOH.ExecuteGet(strsql);
			ADOH.DisposeD();
			// Page size comes from Session PageSizeB; a missing session value throws here.
			DataGrid1.PageSize =System.Convert.ToInt32( Session["PageSizeB"].ToString());
			DataGrid1.DataSource=dsPower.Tables[0].DefaultView;
			// Integer ceiling division with a minimum of one page. For example, 23 rows at 10 per
			// page gives (23+9)/10 = 3 pages, and 0 rows gives 1. A CurrentPageIndex of 5 is then
			// pulled back to 2 before binding.
			int pageCount=Math.Max(1,(dsPower.Tables[0].Rows.Count+DataGrid1.PageSize-1)/DataGrid1.PageSize);
			if (DataGrid1.CurrentPageIndex>=pageCount)
			{
				DataGrid1.CurrentPageIndex=pageCount-1;
			}
			DataGrid1.DataBind();
			Lgrid.Text="当前页有"+DataGrid1.Items.Count.ToString()+"条记录; 当前设置"+DataGrid1.PageSize.ToString()+"条记录/每页";

		}

		private void Btsearch_Click(object sender, System.EventArgs e)
		{
			// Resets to the first page because the new result set may have fewer pages than the
			// current index.
			DataGrid1.CurrentPageIndex=0;
			BindDbGrid();
			Tbpagelist();
		}

		private void Imagebutton1_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{   DataTable dt = new DataTable();
			DataRow dr;
			// Takes grid columns 1 to 4 as the export columns; column 0 is skipped.
			for(int i = 1 ;i<5;i++)
			{
				dt.Columns.Add(new DataColumn(DataGrid1.Columns[i].HeaderText,typeof(System.String)));
			}
			// Only the items on the current grid page are exported.
			for(int i = 0 ;i < DataGrid1.Items.Count;i++)
			{
				dr=dt.NewRow();
				for(int j=0;j<4;j++)
				{
					dr[j]=DataGrid1.Items[i].Cells[j+1].Text;
				}
				dt.Rows.Add(dr);
			}
			// The table is handed to PrintInfoWord.aspx through Session before the redirect.
			Session["PrintInfo"] = dt;
			Response.Redirect("../include/PrintInfoWord.aspx");
		}

		private void BtnDelete_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			for (int i=0; i<DataGrid1.Items.Count;i++)
			{
				CheckBox chk=(CheckBox)DataGrid1.Items[i].FindControl("ChkDelete");
				TextBox text=(TextBox)DataGrid1.Items[i].FindControl("TextBox1");
				if (chk.Checked)
				{
					// The row's id is carried in TextBox1's CssClass.
					DoDelete(System.Convert.ToInt32(text.CssClass),"Y");
				}
			}
			BindDbGrid();
		}
		private void DoDelete(int id,string YorN)
		{
			WebHelp.ADOHelper ADOH;
			// Sets DeleteFlag instead of removing the row; BindDbGrid's DeleteFlag='N' filter then
			// hides it.
			string strsql="update Melvovex_TalbeTra_help set DeleteFlag='"+YorN+"' where Melvovex_TalbeTra_Id="+id+"";
			ADOH=new WebHelp.ADOHelper();
			ADOH.ExecuteUpdate(strsql);
			ADOH.DisposeD();
            // Writes one log entry for each row deleted.
            VelsaTor.Include.Include.LogDo(Session["Name"].ToString(), "删除", Session["Department"].ToString(), "删除帮助");
		}

		private void DataGrid1_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
			this.DataGrid1.CurrentPageIndex = e.NewPageIndex;
			BindDbGrid();
		}

		private void ImBtAdd_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			string strTemp="<Script language=javascript>";
			strTemp+=" window.open('helpedit.aspx?mode=add','_blank','left=200,top=100,width=700,height=550,toolbar=1,resizable=1');";
			strTemp+="</script>";										
			Response.Write(strTemp);
		}

		private void btHelpo_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			string strTemp="<Script language=javascript>";
			strTemp+=" window.open('../help/help.aspx?id=1','_blank','left=200,top=100,width=700,height=550,toolbar=1,resizable=1');";
			strTemp+="</script>";										
			Response.Write(strTemp);
		}

		private void DataGrid1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			string strTemp="<Script language=javascript>";
			// Cell 1 of the selected row supplies the id passed to the edit page.
			strTemp+=" window.open('helpedit.aspx?mode=edit&id="+ DataGrid1.SelectedItem.Cells[1].Text +"','_blank','left=200,top=100,width=700,height=550,toolbar=1,resizable=1');";
			strTemp+="</script>";										
			Response.Write(strTemp);
		}

		private void Imagebutton2_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			BindDbGrid();
		}

		private void btPrint_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
		}

		private void Btpage_Click(object sender, System.EventArgs e)
		{
			// Dropdown items are 1-based page numbers, so subtracting 1 gives the grid's 0-based
			// index, e.g. 3 becomes 2.
			DataGrid1.CurrentPageIndex=System.Convert.ToInt32(Tbpage.SelectedItem.Text)-1;
			BindDbGrid();
		}
		/// <summary>
		/// Rebuilds the page dropdown with 1 through PageCount from the last bind.
		/// </summary>
		private void Tbpagelist()
		{
			Tbpage.Items.Clear();
			for(int i=1;i<DataGrid1.PageCount+1;i++)
			{
				Tbpage.Items.Add(i.ToString());
			}
		}
	}
}
