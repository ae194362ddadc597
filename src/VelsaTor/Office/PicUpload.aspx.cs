/*
 * Shows a searchable, pageable list of Melvovex_TalbeTra_Image rows in DataGrid1. DropDownList1
 * picks live rows (DeleteFlag 'N') or recycled ones ('Y'). Rows are limited to public ones or
 * those of the session department and narrowed by optional substring filters. BtDel writes each
 * visible row's checkbox back as its DeleteFlag, so one click can both recycle and restore rows.
 * The "c6" level from Employee.Employee.getint controls the delete button, column 8 and the upload
 * button. Search, paging and delete all rebind through BindDbSetGrid, reading the filter text
 * boxes on every postback.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;

namespace VelsaTor.Office
{
	public class PicUpload : System.Web.UI.Page
	{
		#region 定义变量和控件
		protected System.Web.UI.WebControls.Label Label6;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Name;
		protected System.Web.UI.WebControls.Label Label7;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Uploader;
		protected System.Web.UI.WebControls.DropDownList DropDownList1;
		protected System.Web.UI.WebControls.Label Label8;
		protected System.Web.UI.WebControls.Label Label9;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Time;
		protected System.Web.UI.WebControls.Label Label10;
		protected System.Web.UI.WebControls.Label Label11;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Department;
		protected System.Web.UI.WebControls.Panel Panel2;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Prior1;
		protected System.Web.UI.WebControls.Button BtSearch;
		protected System.Web.UI.WebControls.Button Btmore;
		protected System.Web.UI.WebControls.Button BtDel;
		protected System.Web.UI.WebControls.Button Btupload;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Class;
		protected System.Web.UI.WebControls.Label Lgrid;
		protected System.Web.UI.WebControls.Button Btpage;
		#endregion

		#region Web 窗体设计器生成的代码
		protected System.Web.UI.WebControls.Label Label3;
		protected System.Web.UI.WebControls.DropDownList Tbpage;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.DataGrid DataGrid1;

		private void Page_Load(object sender, System.EventArgs e)
		{
			// The browser shows a confirm dialog, and cancelling it stops the postback.
			BtDel.Attributes["OnClick"] = "{return confirm('确定要将选择项放进回收站？');}";
			if(!IsPostBack)
			{
				
				DataGrid1.PageSize = System.Convert.ToInt32(Session["PageSizeS"]);
				this.BindDbSetGrid(Melvovex_TalbeTra_Name.Text,Melvovex_TalbeTra_Uploader.Text,Melvovex_TalbeTra_Class.Text,Melvovex_TalbeTra_Time.Text,Melvovex_TalbeTra_Prior1.Text,Melvovex_TalbeTra_Department.Text);

				Tbpagelist();
				// Only the current page's rows are in Items. Rows whose TextBox1 AccessKey is "Y"
				// start with ChkDelete checked.
				for (int i=0;i<DataGrid1.Items.Count;i++)
				{
					CheckBox TF=(CheckBox) DataGrid1.Items[i].FindControl("ChkDelete");
					TextBox temp=(TextBox) DataGrid1.Items[i].FindControl("TextBox1");
					if(temp.AccessKey=="Y")
					{
						TF.Checked=true;
					}               
				}
				// Delete and column 8 need a level above 3. Level exactly 1 disables upload, while
				// levels 0, 2 and 3 leave it enabled.
				BtDel.Enabled=false;
				DataGrid1.Columns[8].Visible=false;
				if (Employee.Employee.getint("c6",Convert.ToInt32(Session["EmployeeCode"]))>3)
				{
					BtDel.Enabled=true;
					DataGrid1.Columns[8].Visible=true;
				}
				if (Employee.Employee.getint("c6",Convert.ToInt32(Session["EmployeeCode"]))==1)
				{
					Btupload.Enabled=false;
				}
			}
		}

		override protected void OnInit(EventArgs e)
		{
			InitializeComponent();
			base.OnInit(e);
		}
		private void InitializeComponent()
		{    
			this.BtSearch.Click += new System.EventHandler(this.BtSearch_Click);
			this.Btmore.Click += new System.EventHandler(this.Btmore_Click);
			this.Btupload.Click += new System.EventHandler(this.Btupload_Click);
			this.BtDel.Click += new System.EventHandler(this.BtDel_Click);
			this.DataGrid1.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.DataGrid1_PageIndexChanged);
			this.Btpage.Click += new System.EventHandler(this.Btpage_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		#region 数据操作
		/// <summary>
		/// Applies the same filters as BindDbSetGrid, with an extra branch that drops the
		/// department limit for users passing IsIn on RightCode. It returns a data reader instead
		/// of binding the grid.
		/// </summary>
		private System.Data.OleDb.OleDbDataReader BindDbGrid(string Melvovex_TalbeTra_Name,string Melvovex_TalbeTra_Uploader,string Melvovex_TalbeTra_Class,string Melvovex_TalbeTra_Time,string Melvovex_TalbeTra_Prior,string Melvovex_TalbeTra_Department)
		{ 
			string strdl;
			if(WebHelp.Stringhelp.IsIn(Session["RightCode"].ToString(),"系统管理员"))
			{
				// Index 0 of DropDownList1 selects DeleteFlag 'N', and any other index selects
				// 'Y'.
				if((DropDownList1.SelectedIndex)==0){strdl="select * from Melvovex_TalbeTra_Image where DeleteFlag='N'";}else{strdl="select * from Melvovex_TalbeTra_Image where DeleteFlag='Y' ";}
			}
			else
			{
				if(DropDownList1.SelectedIndex==0){strdl="select * from Melvovex_TalbeTra_Image where DeleteFlag='N' and (Melvovex_TalbeTra_IsPublic='Y' or Melvovex_TalbeTra_Department='" + SqlText(Session["Department"].ToString()) + "' )";}else{strdl="select * from Melvovex_TalbeTra_Image where DeleteFlag='Y' and (Melvovex_TalbeTra_IsPublic='Y' or Melvovex_TalbeTra_Department='" + SqlText(Session["Department"].ToString()) + "' )";}
			}
			// Each non-empty filter adds a substring match. Name "cat" and Prior "1" append " AND
			// Melvovex_TalbeTra_Name like '%cat%' AND Melvovex_TalbeTra_Prior like '%1%'". Time is
			// matched as text too.
			if(!(Melvovex_TalbeTra_Name==string.Empty)&&(Melvovex_TalbeTra_Name!=null))
			{strdl=strdl+ " AND Melvovex_TalbeTra_Name like '%"+SqlText(Melvovex_TalbeTra_Name)+"%'";}
			if(!(Melvovex_TalbeTra_Uploader==string.Empty)&&(Melvovex_TalbeTra_Uploader!=null))
			{strdl=strdl+" AND Melvovex_TalbeTra_Uploader like '%"+SqlText(Melvovex_TalbeTra_Uploader)+"%'";}
			if(!(Melvovex_TalbeTra_Class==string.Empty)&&(Melvovex_TalbeTra_Class!=null))
			{strdl=strdl+" AND Melvovex_TalbeTra_Class like '%"+SqlText(Melvovex_TalbeTra_Class)+"%'";}
			if(!(Melvovex_TalbeTra_Time==string.Empty)&&(Melvovex_TalbeTra_Time!=null))
			{strdl=strdl+" AND Melvovex_TalbeTra_Time like '%"+SqlText(Melvovex_TalbeTra_Time)+"%'";}
			if(!(Melvovex_TalbeTra_Prior==string.Empty)&&(Melvovex_TalbeTra_Prior!=null))
			{strdl=strdl+" AND Melvovex_TalbeTra_Prior like '%"+SqlText(Melvovex_TalbeTra_Prior)+"%'";}
			if(!(Melvovex_TalbeTra_Department==string.Empty)&&(Melvovex_TalbeTra_Department!=null))
			{strdl=strdl+" AND Melvovex_TalbeTra_Department like '%"+SqlText(Melvovex_TalbeTra_Department)+"%'";}
			strdl=strdl+" order by Melvovex_TalbeTra_Id desc";
			WebHelp.ADOHelper oleadonq=new WebHelp.ADOHelper();  
			oleadonq.DisposeD();  
			return oleadonq.ExecuteRead(strdl);
		}
		/// <summary>
		/// Every user, administrators included, is limited here to public rows or rows of the
		/// session department. Newest ids come first.
		/// </summary>
		private void BindDbSetGrid(string Melvovex_TalbeTra_Name,string Melvovex_TalbeTra_Uploader,string Melvovex_TalbeTra_Class,string Melvovex_TalbeTra_Time,string Melvovex_TalbeTra_Prior,string Melvovex_TalbeTra_Department)
		{
			string strdl;
			if((DropDownList1.SelectedIndex)==0){strdl="select * from Melvovex_TalbeTra_Image where DeleteFlag='N' and (Melvovex_TalbeTra_IsPublic='Y' or Melvovex_TalbeTra_Department='" + SqlText(Session["Department"].ToString()) + "' )";}else{strdl="select * from Melvovex_TalbeTra_Image where DeleteFlag='Y' and (Melvovex_TalbeTra_IsPublic='Y' or Melvovex_TalbeTra_Department='" + SqlText(Session["Department"].ToString()) + "' )";}
			if(!(Melvovex_TalbeTra_Name==string.Empty)&&(Melvovex_TalbeTra_Name!=null))
			{strdl=strdl+ " AND Melvovex_TalbeTra_Name like '%"+SqlText(Melvovex_TalbeTra_Name)+"%'";}
			if(!(Melvovex_TalbeTra_Uploader==string.Empty)&&(Melvovex_TalbeTra_Uploader!=null))
			{strdl=strdl+" AND Melvovex_TalbeTra_Uploader like '%"+SqlText(Melvovex_TalbeTra_Uploader)+"%'";}
			if(!(Melvovex_TalbeTra_Class==string.Empty)&&(Melvovex_TalbeTra_Class!=null))
			{strdl=strdl+" AND Melvovex_TalbeTra_Class like '%"+SqlText(Melvovex_TalbeTra_Class)+"%'";}
			if(!(Melvovex_TalbeTra_Time==string.Empty)&&(Melvovex_TalbeTra_Time!=null))
			{strdl=strdl+" AND Melvovex_TalbeTra_Time like '%"+SqlText(Melvovex_TalbeTra_Time)+"%'";}
			if(!(Melvovex_TalbeTra_Prior==string.Empty)&&(Melvovex_TalbeTra_Prior!=null))
			{strdl=strdl+" AND Melvovex_TalbeTra_Prior like '%"+SqlText(Melvovex_TalbeTra_Prior)+"%'";}
			if(!(Melvovex_TalbeTra_Department==string.Empty)&&(Melvovex_TalbeTra_Department!=null))
			{strdl=strdl+" AND Melvovex_TalbeTra_Department like '%"+SqlText(Melvovex_TalbeTra_Department)+"%'";}
			strdl=strdl+" order by Melvovex_TalbeTra_Id desc";
			DataSet dsPb=new DataSet(); 
			WebHelp.ADOHelper oleadonq=new WebHelp.ADOHelper(); 
			dsPb= oleadonq.ExecuteGet(strdl); oleadonq.DisposeD();

			// Session["PageSizeS"] must be set, or ToString throws.
			DataGrid1.PageSize=System.Convert.ToInt32(Session["PageSizeS"].ToString());
			DataGrid1.DataSource=dsPb.Tables[0].DefaultView;
			DataGrid1.DataBind();
			// The count covers all matching rows across pages.
			Lgrid.Text="共有"+dsPb.Tables[0].Rows.Count+"条记录; 当前设置"+DataGrid1.PageSize +"条记录/每页";  
		}

		/// <summary>
		/// Doubles single quotes for use inside a quoted SQL literal, so "it's" becomes "it''s".
		/// Null passes through.
		/// </summary>
		private static string SqlText(string value)
		{
			return value==null?null:value.Replace("'","''");
		}
		#endregion

		#region 事件
		private void DataGrid1_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
			DataGrid1.CurrentPageIndex = e.NewPageIndex;
			// The priority filter comes from the Melvovex_TalbeTra_Prior1 box. Filter edits take
			// effect on paging even without pressing search.
			this.BindDbSetGrid(Melvovex_TalbeTra_Name.Text,Melvovex_TalbeTra_Uploader.Text,Melvovex_TalbeTra_Class.Text,Melvovex_TalbeTra_Time.Text,Melvovex_TalbeTra_Prior1.Text,Melvovex_TalbeTra_Department.Text);
		}
		#endregion

		#region 实现部分
		/// <summary>
		/// Marks one row as recycled or restored by setting DeleteFlag to YorN. The row itself is
		/// never removed. The int id is concatenated as a bare number.
		/// </summary>
		private void DoDelete(int id,string YorN)
		{
			WebHelp.ADOHelper oleadonq=new WebHelp.ADOHelper();
			string strdl="update Melvovex_TalbeTra_Image set DeleteFlag='"+YorN+"' where Melvovex_TalbeTra_Id="+id+"";
			oleadonq.ExecuteUpdate(strdl);
			oleadonq.DisposeD(); 
		}
		#endregion

		private void BtSearch_Click(object sender, System.EventArgs e)
		{
			DataGrid1.CurrentPageIndex=0;
			this.BindDbSetGrid(Melvovex_TalbeTra_Name.Text,Melvovex_TalbeTra_Uploader.Text,Melvovex_TalbeTra_Class.Text,Melvovex_TalbeTra_Time.Text,Melvovex_TalbeTra_Prior1.Text,Melvovex_TalbeTra_Department.Text);
			Tbpagelist();
		}

		private void Btmore_Click(object sender, System.EventArgs e)
		{
			// Each click flips the extra-filter panel and relabels the button to match.
			Panel2.Visible=!Panel2.Visible;
			if(Panel2.Visible)
				Btmore.Text="隐藏条件↓";
			else
				Btmore.Text="更多条件↓";

		}

		private void Btupload_Click(object sender, System.EventArgs e)
		{
			// Pic.aspx's own Button1 returns here.
			Response.Redirect("Pic.aspx");
		}

		private void BtDel_Click(object sender, System.EventArgs e)
		{
			// The id comes from TextBox1's CssClass. A checked box writes 'Y' and an unchecked one
			// writes 'N', so unticking a row in the recycled view restores it. Rows on other pages
			// are untouched.
			for (int i=0;i<DataGrid1.Items.Count;i++)
			{
				CheckBox TF=(CheckBox) DataGrid1.Items[i].FindControl("ChkDelete");
				TextBox temp=(TextBox) DataGrid1.Items[i].FindControl("TextBox1");
				if(TF.Checked)
					DoDelete(System.Convert.ToInt32(temp.CssClass),"Y");
				else
					DoDelete(System.Convert.ToInt32(temp.CssClass),"N");
			}
			// The first page is shown after the update, since rows may have moved out of the
			// current view.
			DataGrid1.CurrentPageIndex=0;
			this.BindDbSetGrid(Melvovex_TalbeTra_Name.Text,Melvovex_TalbeTra_Uploader.Text,Melvovex_TalbeTra_Class.Text,Melvovex_TalbeTra_Time.Text,Melvovex_TalbeTra_Prior1.Text,Melvovex_TalbeTra_Department.Text);
		}

		private void Btpage_Click(object sender, System.EventArgs e)
		{
			// Page numbers in Tbpage are 1-based, so "2" selects index 1.
			DataGrid1.CurrentPageIndex=System.Convert.ToInt32(Tbpage.SelectedItem.Text)-1; 
			this.BindDbSetGrid(Melvovex_TalbeTra_Name.Text,Melvovex_TalbeTra_Uploader.Text,Melvovex_TalbeTra_Class.Text,Melvovex_TalbeTra_Time.Text,Melvovex_TalbeTra_Prior1.Text,Melvovex_TalbeTra_Department.Text);
		}
		private void Tbpagelist()
		{
			Tbpage.Items.Clear();
			// Adds one entry per page, so a PageCount of 0 leaves the list empty.
			for (int i=1;i< DataGrid1.PageCount+1;i++)
			{Tbpage.Items.Add(i.ToString());}
		}

	}
}
