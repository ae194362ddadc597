/*
 * Lists non-deleted stock rows of type '+' whose class is not '采购入货', with search, paging, an add
 * button and soft deletion. Access depends on the level that Employee.Employee.getint returns for
 * "f7" and the session's EmployeeCode. Below 1 the request is stopped with an alert, below 2 the
 * search and add buttons are hidden, and 2 or more shows them. The level check runs on every
 * request, including postbacks.
 */
using RalvoLix.Storehouse;
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using WebHelp;

namespace RalvoLix.Storehouse
{
	/// <summary>
	/// OtherIn 的摘要说明。
	/// </summary>
	public class OtherIn : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.TextBox TextBox1;
		protected System.Web.UI.WebControls.DropDownList DropDownList1;
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.Button BtAdd;
		protected System.Web.UI.WebControls.DataGrid DataGrid1;
		protected System.Web.UI.WebControls.Label Lgrid;
	
		private void Page_Load(object sender, System.EventArgs e)
		{
			{
				// Binding happens before the permission check, so it runs even for a user who is
				// then stopped.
				if(!IsPostBack)
					BindDbGrid1(TextBox1.Text);

				// A missing EmployeeCode converts to 0 and is passed on as such.
				if (Employee.Employee.getint("f7",Convert.ToInt32(Session["EmployeeCode"]))<1)
				{
					string msg;
					msg="<Script language=javascript>";
					msg+=" alert('很抱歉，您没有访问这个页面的权限。');";
					msg+="</script>";
					Response.Write(msg);
					// Response.End stops the page here, so nothing after the alert is rendered.
					Response.End();
				}							
				// The two checks together cover every level, so the buttons' visibility is reset
				// on each request.
				if (Employee.Employee.getint("f7",Convert.ToInt32(Session["EmployeeCode"]))<2)
				{
					Button1.Visible=false;
					BtAdd.Visible=false;
				}
				if (Employee.Employee.getint("f7",Convert.ToInt32(Session["EmployeeCode"]))>=2)
				{
					Button1.Visible=true;
					BtAdd.Visible=true;
				}						

			}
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
			this.Button1.Click += new System.EventHandler(this.Button1_Click);
			this.BtAdd.Click += new System.EventHandler(this.BtAdd_Click);
			this.DataGrid1.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.DataGrid1_PageIndexChanged);
			this.DataGrid1.DeleteCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.DataGrid1_DeleteCommand);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void Button1_Click(object sender, System.EventArgs e)
		{
			// Returns to page 0 because the new search may have fewer pages.
			DataGrid1.CurrentPageIndex = 0;
			BindDbGrid1(TextBox1.Text);
		}

		private void BindDbGrid1(string TextBox1)
		{
			string Sql="select * from Melvovex_TalbeTra_StoreProduct where DeleteFlag='N' and Melvovex_TalbeTra_Class<>'采购入货' and Melvovex_TalbeTra_Type='+'";
			// The dropdown's value is inserted as a column name, and the text is matched anywhere
			// in it. Single quotes in the text are doubled.
			if (TextBox1!=string.Empty && TextBox1 !=null) 
				Sql+=" AND "+DropDownList1.SelectedValue+" like '%"+TextBox1.Replace("'","''")+"%'";
			Sql+=" order by Melvovex_TalbeTra_Storehouse desc ";
			System.Data.DataSet myDS=new System.Data.DataSet();  
			WebHelp.ADOHelper myAD=new WebHelp.ADOHelper();   
			myDS=myAD.ExecuteGet(Sql);
			myAD.DisposeD();   
			
			DataGrid1.PageSize=Convert.ToInt32(Session["PageSizeB"].ToString());	
			DataGrid1.DataSource = myDS.Tables[0].DefaultView;
			DataGrid1.DataBind();		
			Lgrid.Text="当前页有"+DataGrid1.Items.Count.ToString()+"条记录; 当前设置"+DataGrid1.PageSize.ToString()+"条记录/每页";
		}

		private void BtAdd_Click(object sender, System.EventArgs e)
		{
			// The edit page is opened in add mode through the dotype query value.
			Response.Redirect("OtherInEdit.aspx?dotype=add");
		}

		private void DataGrid1_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
			DataGrid1.CurrentPageIndex = e.NewPageIndex;
			BindDbGrid1(TextBox1.Text);			
		}

		private void DataGrid1_DeleteCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			// Deletion is checked again at level 2 because the event can arrive without the button
			// being visible.
			if (Employee.Employee.getint("f7",Convert.ToInt32(Session["EmployeeCode"]))<2)
				return;
			WebHelp.ADOHelper myAD = new WebHelp.ADOHelper();
			// Sets DeleteFlag to 'Y' instead of removing the row, so BindDbGrid1's DeleteFlag='N'
			// filter hides it.
			string Sql="update Melvovex_TalbeTra_StoreProduct set DeleteFlag='Y' where Id="+e.Item.Cells[0].Text;
			myAD.ExecuteUpdate(Sql);
			myAD.DisposeD();
			// After removing the only row on a later page, step back a page so the rebind stays
			// within the page count.
			if(DataGrid1.Items.Count==1 && DataGrid1.CurrentPageIndex>0)
				DataGrid1.CurrentPageIndex--;
			BindDbGrid1(TextBox1.Text);	
		}
		
	}
}
