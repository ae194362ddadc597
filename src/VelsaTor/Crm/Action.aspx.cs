/*
 * Lists action records from Melvovex_TalbeTra_Action in a paged grid, and can move checked rows to
 * the recycle bin by setting their DeleteFlag to 'Y'. Which rows are listed depends on the user's
 * role and on optional search boxes. BindDbGrid builds and runs the query. First load, search,
 * page jump, grid paging and delete each call it, reading the filters from the text boxes, which
 * keep their values across postbacks. Session values RightCode, EmployeeCode, Department, Name and
 * PageSizeB must be set for every request. Tbpagelist must run after BindDbGrid, because it reads
 * the page count left by the last bind.
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace VelsaTor.Crm
{
	/// <summary>
	/// Action 的摘要说明。
	/// </summary>
	public class Action : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.TextBox Wsdn_TalbeTra_Name;
		protected System.Web.UI.WebControls.DropDownList DropDownList1;		
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.Button Button2;
		protected System.Web.UI.WebControls.Label Label4;
		protected System.Web.UI.WebControls.TextBox Wsdn_TalbeTra_Time;
		protected System.Web.UI.WebControls.Label Label5;
		protected System.Web.UI.WebControls.TextBox Wsdn_TalbeTra_CoName;
		protected System.Web.UI.WebControls.Label Label7;
		protected System.Web.UI.WebControls.TextBox Wsdn_TalbeTra_Type;
		protected System.Web.UI.WebControls.Label Label3;
		protected System.Web.UI.WebControls.TextBox Wsdn_TalbeTra_FromTime;
		protected System.Web.UI.WebControls.Label Label8;
		protected System.Web.UI.WebControls.TextBox Wsdn_TalbeTra_ToTime;
		protected System.Web.UI.WebControls.Label Label6;
		protected System.Web.UI.WebControls.TextBox Wsdn_TalbeTra_Linkman;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.TextBox Wsdn_TalbeTra_Title;
		protected System.Web.UI.WebControls.Label Label9;
		protected System.Web.UI.WebControls.Panel Panel1;
		protected System.Web.UI.WebControls.TextBox Wsdn_TalbeTra_Info;
		protected System.Web.UI.WebControls.Button Button3;
		protected System.Web.UI.WebControls.Button BtnDelete;
		protected System.Web.UI.WebControls.Button ImBtAdd;
		protected System.Web.UI.WebControls.Label Lgrid;
		protected System.Web.UI.WebControls.Button Btpage;
		protected System.Web.UI.WebControls.Label Label10;
		protected System.Web.UI.WebControls.DropDownList Tbpage;
		protected System.Web.UI.WebControls.Label Label11;
		protected System.Web.UI.WebControls.DataGrid DataGrid1;

		/// <summary>
		/// Doubles each single quote so the value can sit inside a quoted SQL literal, e.g. O'Neil
		/// becomes O''Neil; null stays null.
		/// </summary>
		private static string SqlText(string value)
		{
			return value==null?null:value.Replace("'","''");
		}

		#region 从数据库中绑定数据
		/// <summary>
		/// Builds the query in three parts: a role-based base clause, then one LIKE clause per
		/// non-empty filter, then an optional Client id. It binds the result to DataGrid1 and
		/// writes the row count into Lgrid.
		/// </summary>
		private void BindDbGrid(string Wsdn_TalbeTra_Name,string Wsdn_TalbeTra_Time,string Wsdn_TalbeTra_CoName,string Wsdn_TalbeTra_Type,string Wsdn_TalbeTra_FromTime,string Wsdn_TalbeTra_ToTime,string Wsdn_TalbeTra_Linkman,string Wsdn_TalbeTra_Title,string Wsdn_TalbeTra_Info)
		{
			string strSQL;

			// Administrators see every row. DropDownList1 index 0 picks rows still in use; any
			// other index picks rows already moved to the recycle bin.
			if (WebHelp.Stringhelp.IsIn(Session["RightCode"].ToString(),"系统管理员"))
			{
				if (this.DropDownList1.SelectedIndex==0)
					strSQL="select * from Melvovex_TalbeTra_Action where DeleteFlag='N' ";
				else
					strSQL="select * from Melvovex_TalbeTra_Action where DeleteFlag='Y'";
			}
			else
			{
				// Users whose c4 value is above 3 see every undeleted row of their own session
				// Department, and DropDownList1 is ignored for them. Everyone else sees only
				// public rows or rows whose Name matches their session Name.
				if (Employee.Employee.getint("c4",Convert.ToInt32(Session["EmployeeCode"]))>3)
				{
					strSQL="select * from Melvovex_TalbeTra_Action where Melvovex_TalbeTra_Department='"+SqlText(Session["Department"].ToString())+"' and  DeleteFlag='N'";
				}
				else
				{
					if (this.DropDownList1.SelectedIndex==0)
						strSQL="select * from Melvovex_TalbeTra_Action where DeleteFlag='N' and (Melvovex_TalbeTra_IsPublic='Y' or Melvovex_TalbeTra_Name='"+SqlText(Session["Name"].ToString())+"' )";
					else
						strSQL="select * from Melvovex_TalbeTra_Action where DeleteFlag='Y' and (Melvovex_TalbeTra_IsPublic='Y' or Melvovex_TalbeTra_Name='"+SqlText(Session["Name"].ToString())+"' )";
				}
			}
			// Each non-empty box adds a substring match, so typing "abc" matches any value
			// containing abc. The time fields are matched as text too, not as date ranges. Empty
			// or null boxes add nothing.
			if(Wsdn_TalbeTra_Name!=String.Empty && Wsdn_TalbeTra_Name!=null)
				strSQL+=" AND Melvovex_TalbeTra_Name like '%"+SqlText(Wsdn_TalbeTra_Name)+"%'";
			if(Wsdn_TalbeTra_Info!=String.Empty && Wsdn_TalbeTra_Info!=null)
				strSQL+=" AND Melvovex_TalbeTra_Info like '%"+SqlText(Wsdn_TalbeTra_Info)+"%'";			
			if(Wsdn_TalbeTra_Time!=String.Empty && Wsdn_TalbeTra_Time!=null)
				strSQL+=" AND Melvovex_TalbeTra_Time like '%"+SqlText(Wsdn_TalbeTra_Time)+"%'";
			if(Wsdn_TalbeTra_CoName!=String.Empty && Wsdn_TalbeTra_CoName!=null)
				strSQL+=" AND Melvovex_TalbeTra_CoName like '%"+SqlText(Wsdn_TalbeTra_CoName)+"%'";
			if(Wsdn_TalbeTra_Type!=String.Empty && Wsdn_TalbeTra_Type!=null)
				strSQL+=" AND Melvovex_TalbeTra_Type like '%"+SqlText(Wsdn_TalbeTra_Type)+"%'";
			if(Wsdn_TalbeTra_FromTime!=String.Empty && Wsdn_TalbeTra_FromTime!=null)
				strSQL+=" AND Melvovex_TalbeTra_FromTime like '%"+SqlText(Wsdn_TalbeTra_FromTime)+"%'";
			if(Wsdn_TalbeTra_ToTime!=String.Empty && Wsdn_TalbeTra_ToTime!=null)
				strSQL+=" AND Melvovex_TalbeTra_ToTime like '%"+SqlText(Wsdn_TalbeTra_ToTime)+"%'";
			if(Wsdn_TalbeTra_Linkman!=String.Empty && Wsdn_TalbeTra_Linkman!=null)
				strSQL+=" AND Melvovex_TalbeTra_Linkman like '%"+SqlText(Wsdn_TalbeTra_Linkman)+"%'";
			if(Wsdn_TalbeTra_Title!=String.Empty && Wsdn_TalbeTra_Title!=null)
				strSQL+=" AND Melvovex_TalbeTra_Title like '%"+SqlText(Wsdn_TalbeTra_Title)+"%'";			

			// The Client query-string value is appended unquoted, and only when it parses as a
			// whole number; any other value is ignored.
			string add_x=Request.QueryString["Client"];
			long clientId;
			if(add_x!=String.Empty && add_x!=null && long.TryParse(add_x.Trim(),out clientId))
				strSQL+=" AND add_x ="+clientId+"";

			// Newest records first, by descending id.
			strSQL+=" order by Melvovex_TalbeTra_Id desc";

			DataSet ds =new DataSet();
			WebHelp.ADOHelper dbo=new WebHelp.ADOHelper();
			// The helper is disposed right after the DataSet is filled, so the binding below works
			// only on the in-memory copy.
			ds=dbo.ExecuteGet(strSQL);
			dbo.DisposeD();

			// Page size comes from the session on every bind; if PageSizeB is missing, the
			// ToString call throws.
			DataGrid1.PageSize =(int)Convert.ToInt32(Session["PageSizeB"].ToString());
			// The whole result is bound; the grid shows the slice for CurrentPageIndex.
			DataGrid1.DataSource=ds.Tables[0].DefaultView;
			DataGrid1.DataBind();

			// Shows the total row count and the current page size, e.g. 45 rows at 20 per page.
			Lgrid.Text="共有"+ds.Tables[0].Rows.Count.ToString()+"条记录; 当前设置"+DataGrid1.PageSize.ToString()+"条记录/每页";
		}
		#endregion

		private void Page_Load(object sender, System.EventArgs e)
		{
			// Set on every request so the button always asks for confirmation; cancelling the
			// dialog stops the postback.
			BtnDelete.Attributes["OnClick"]="{return confirm('确定要将选择项放进回收站？');}";
			// First request only. On postbacks the grid comes back from view state, and each
			// handler rebinds it itself.
			if(!IsPostBack)
			{
				DataGrid1.PageSize=Convert.ToInt32(Session["PageSizeB"]);
				BindDbGrid(Wsdn_TalbeTra_Name.Text,Wsdn_TalbeTra_Time.Text,Wsdn_TalbeTra_CoName.Text,Wsdn_TalbeTra_Type.Text,Wsdn_TalbeTra_FromTime.Text,Wsdn_TalbeTra_ToTime.Text,Wsdn_TalbeTra_Linkman.Text,Wsdn_TalbeTra_Title.Text,Wsdn_TalbeTra_Info.Text);
				// Filled after the bind because PageCount is known only then.
				Tbpagelist();


				TextBox Mytxt;
				CheckBox Chk;

				// A row whose TextBox1 has AccessKey "Y" starts with its ChkDelete box checked.
				for(int i=0;i<DataGrid1.Items.Count;i++)
				{
					Chk=(CheckBox)DataGrid1.Items[i].FindControl("ChkDelete");
					Mytxt=(TextBox)DataGrid1.Items[i].FindControl("TextBox1");
					if (Mytxt.AccessKey=="Y")
						Chk.Checked=true;
				}

				// A c4 value below 1 gets an alert script and no page. Response.End stops the
				// request, so the steps below do not run.
				if (Employee.Employee.getint("c4",Convert.ToInt32(Session["EmployeeCode"]))<1)
				{
					String StrAlert="<Script language=javascript>";
					StrAlert+=" alert('很抱歉，您没有访问这个页面的权限。');";
					StrAlert+="</script>";
					Response.Write(StrAlert);			
					Response.End();
				}

				
				// The checks stack in order. For example, a c4 value of 1 loses delete, column 6,
				// add and the calendar button. A value of 2 or 3 loses delete and column 6; a
				// value above 2 also shows column 1. A value of 4 or more passes the checks at
				// 157, 162 and 164, so delete is turned off and then back on.
				if (Employee.Employee.getint("c4",Convert.ToInt32(Session["EmployeeCode"]))==1)
				{
					BtnDelete.Enabled=false;
					DataGrid1.Columns[6].Visible=false;
					ImBtAdd.Enabled=false;
					Button3.Enabled=false;					
				}
				if (Employee.Employee.getint("c4",Convert.ToInt32(Session["EmployeeCode"]))>1)
				{
					BtnDelete.Enabled=false;
					DataGrid1.Columns[6].Visible=false;					
				}
				if (Employee.Employee.getint("c4",Convert.ToInt32(Session["EmployeeCode"]))>2)					
					DataGrid1.Columns[1].Visible=true; 
				if (Employee.Employee.getint("c4",Convert.ToInt32(Session["EmployeeCode"]))>3)					
				{
					BtnDelete.Enabled=true;
					DataGrid1.Columns[6].Visible=true;
				}		
			}
		}


		#region Web 窗体设计器生成的代码

		override protected void OnInit(EventArgs e)
		{
			// Handlers must be wired before base.OnInit so that the Load handler is in place when
			// the Load event is raised.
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
			this.Button2.Click += new System.EventHandler(this.Button2_Click);
			this.ImBtAdd.Click += new System.EventHandler(this.ImBtAdd_Click);
			this.Button3.Click += new System.EventHandler(this.Button3_Click);
			this.BtnDelete.Click += new System.EventHandler(this.BtnDelete_Click);
			this.Btpage.Click += new System.EventHandler(this.Btpage_Click);
			this.DataGrid1.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.DataGrid1_PageIndexChanged);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void Button1_Click(object sender, System.EventArgs e)
		{
			DataGrid1.PageSize=Convert.ToInt32(Session["PageSizeB"]);
			// Starts at the first page, so a smaller result is not shown from a page past its end.
			DataGrid1.CurrentPageIndex=0;
			BindDbGrid(Wsdn_TalbeTra_Name.Text,Wsdn_TalbeTra_Time.Text,Wsdn_TalbeTra_CoName.Text,Wsdn_TalbeTra_Type.Text,Wsdn_TalbeTra_FromTime.Text,Wsdn_TalbeTra_ToTime.Text,Wsdn_TalbeTra_Linkman.Text,Wsdn_TalbeTra_Title.Text,Wsdn_TalbeTra_Info.Text);
			// The page count can change with the new filters, so the page list is rebuilt.
			Tbpagelist();
		}

		private void Button2_Click(object sender, System.EventArgs e)
		{
			// Toggles the extra search panel; the button text follows its new state.
			Panel1.Visible=!Panel1.Visible;
			Button2.Text=Panel1.Visible?"隐藏条件↓":"更多条件↓";
		}

		private void ImBtAdd_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
		}

		private void Btpage_Click(object sender, System.EventArgs e)
		{
			// Page numbers in the list are 1-based, so choosing "3" sets index 2. The list itself
			// is not rebuilt here.
			DataGrid1.CurrentPageIndex=Convert.ToInt32(Tbpage.SelectedItem.Text)-1;			
			BindDbGrid(Wsdn_TalbeTra_Name.Text,Wsdn_TalbeTra_Time.Text,Wsdn_TalbeTra_CoName.Text,Wsdn_TalbeTra_Type.Text,Wsdn_TalbeTra_FromTime.Text,Wsdn_TalbeTra_ToTime.Text,Wsdn_TalbeTra_Linkman.Text,Wsdn_TalbeTra_Title.Text,Wsdn_TalbeTra_Info.Text);
		}

		private void Tbpagelist()
		{
			// Cleared first so repeated calls do not add the same numbers twice.
			Tbpage.Items.Clear(); 
			// One entry per grid page, 1 to PageCount. It is refilled after first load, each
			// search and each delete, so it follows the page count.
			for(int i=1;i<DataGrid1.PageCount+1;i++)
			{
				Tbpage.Items.Add(i.ToString()); 
			}
		}

		private void Button3_Click(object sender, System.EventArgs e)
		{
			// Opens the calendar view of the same records.
			Response.Redirect("ActionCal.aspx");
		}

		/// <summary>
		/// Only rows on the current grid page are checked. Each checked row's record id is read
		/// from its TextBox1 CssClass.
		/// </summary>
		private void BtnDelete_Click(object sender, System.EventArgs e)
		{
			TextBox Mytxt;
			CheckBox Chk;

			for(int i=0;i<DataGrid1.Items.Count;i++)
			{
				Chk=(CheckBox)DataGrid1.Items[i].FindControl("ChkDelete");
				Mytxt=(TextBox)DataGrid1.Items[i].FindControl("TextBox1");
				if (Chk.Checked)
					DoDelete(Convert.ToInt32(Mytxt.CssClass),"Y");
			}
			// Rebinds and rebuilds the page list because deleted rows leave the listing and the
			// page count may drop.
			BindDbGrid(Wsdn_TalbeTra_Name.Text,Wsdn_TalbeTra_Time.Text,Wsdn_TalbeTra_CoName.Text,Wsdn_TalbeTra_Type.Text,Wsdn_TalbeTra_FromTime.Text,Wsdn_TalbeTra_ToTime.Text,Wsdn_TalbeTra_Linkman.Text,Wsdn_TalbeTra_Title.Text,Wsdn_TalbeTra_Info.Text);
			Tbpagelist();
		}

		/// <summary>
		/// Sets DeleteFlag to YorN for one record. The id is an int, so it is written into the
		/// query unquoted.
		/// </summary>
		private void DoDelete(int id,string YorN)
		{
			WebHelp.ADOHelper dbo=new WebHelp.ADOHelper();
			string sqlStr;
			sqlStr="update Melvovex_TalbeTra_Action set DeleteFlag='"+SqlText(YorN)+"' where Melvovex_TalbeTra_Id="+id+"";
			dbo.ExecuteUpdate(sqlStr);
			dbo.DisposeD();
		}

		private void DataGrid1_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{	
			// Takes the page the pager asked for and rebinds with the filters still in the text
			// boxes.
			DataGrid1.CurrentPageIndex=e.NewPageIndex;	
			BindDbGrid(Wsdn_TalbeTra_Name.Text,Wsdn_TalbeTra_Time.Text,Wsdn_TalbeTra_CoName.Text,Wsdn_TalbeTra_Type.Text,Wsdn_TalbeTra_FromTime.Text,Wsdn_TalbeTra_ToTime.Text,Wsdn_TalbeTra_Linkman.Text,Wsdn_TalbeTra_Title.Text,Wsdn_TalbeTra_Info.Text);
		}

		/// <summary>
		/// This is the handler the Add button's Click is wired to; it opens the edit page in add
		/// mode.
		/// </summary>
		private void ImBtAdd_Click(object sender, System.EventArgs e)
		{
			Response.Redirect("ActionEdit.aspx?mode=add");
		}		
	}
}
