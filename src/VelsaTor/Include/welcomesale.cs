/*
 * Builds a start page for the signed-in user from session values (EmployeeCode, Name, Department,
 * RightCode). On the first request it fills up to six grids with the newest rows of several
 * tables, and it binds some grids only when the user's right levels allow. Each Bind method builds
 * a SQL string, fetches a DataSet through ADOHelper, releases the helper and binds the first
 * table. Two calendars mark each shown day with links to the user's appointments and tasks, and
 * they query again for every day cell they render.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.OleDb;
using WebHelp;
using Employee;
namespace VelsaTor.include
{
	/// <summary>
	/// welcome 的摘要说明。
	/// </summary>
	public class WelcomeSale : System.Web.UI.Page
	{


		/// <summary>
		/// Runs only when IsPostBack is false. Session["EmployeeCode"] must hold a value
		/// Convert.ToInt32 accepts, or the first check throws before any grid is bound.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			if (! IsPostBack)
			{				
				// Grids 2, 1, 3 and 5 are bound only when the matching right level is above 1.
				// Otherwise they stay empty. Products and notes are bound for everyone.
				if(Employee.Employee.getint("d1",System.Convert.ToInt32(Session["EmployeeCode"]))>1)//订单预付款--大于1才有权限
				BindDbGrid2();	
				if(Employee.Employee.getint("e2",System.Convert.ToInt32(Session["EmployeeCode"]))>1)				
				BindDbGrid1();	
				if(Employee.Employee.getint("e1",System.Convert.ToInt32(Session["EmployeeCode"]))>1)				
				BindDbGrid3();	
				BindDbGrid4();	
				if(Employee.Employee.getint("a1",System.Convert.ToInt32(Session["EmployeeCode"]))>1)				
				BindDbGrid5();	
				BindDbGrid7();
			}

		}

		/// <summary>
		/// InitializeComponent runs before base.OnInit, so the Load and DayRender handlers are
		/// attached before those events are raised.
		/// </summary>
		protected override void OnInit(EventArgs e)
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
			this.Calendar1.DayRender += new System.Web.UI.WebControls.DayRenderEventHandler(this.Calendar1_DayRender);
			this.Calendar2.DayRender += new System.Web.UI.WebControls.DayRenderEventHandler(this.Calendar2_DayRender);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		/// <summary>
		/// These fields are filled from the markup controls with the same IDs. Calendar1 and
		/// Calendar2 must exist there, or InitializeComponent throws when it attaches their
		/// handlers.
		/// </summary>
		protected System.Web.UI.WebControls.Label Label9;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.Calendar Calendar1;
		protected System.Web.UI.WebControls.Panel Panel1;
		protected System.Web.UI.WebControls.Calendar Calendar2;
		protected System.Web.UI.WebControls.Panel Panel2;
		protected System.Web.UI.WebControls.Label Label7;
		protected System.Web.UI.WebControls.DataGrid Datagrid7;
		protected System.Web.UI.WebControls.DataGrid Datagrid2;
		protected System.Web.UI.WebControls.DataGrid Datagrid1;
		protected System.Web.UI.WebControls.DataGrid Datagrid3;
		protected System.Web.UI.WebControls.DataGrid Datagrid4;
		protected System.Web.UI.WebControls.DataGrid Datagrid5;
		protected System.Web.UI.WebControls.Panel Panel11;

		/// <summary>
		/// Once per day cell, as on the office page. Each undeleted appointment of the signed-in
		/// user covering the day adds a ◆ link.
		/// </summary>
		private void Calendar1_DayRender(object sender, System.Web.UI.WebControls.DayRenderEventArgs e)
		{
			CalendarDay thisDay=e.Day;
			TableCell thisCell=e.Cell;	
			
			//添加日程提示
			string sql="";
			// This query runs once per day cell, so a month view reads all of the user's
			// appointments once for every day it shows. Apostrophes are doubled so that a name
			// containing one stays inside the string literal.
			sql="select * from Melvovex_TalbeTra_Action where Melvovex_TalbeTra_Name='"+Session["Name"].ToString().Replace("'","''")+"' and DeleteFlag='N'";

			ADOHelper hp=new ADOHelper();
			OleDbDataReader dr;
			dr=hp.ExecuteRead(sql);
			while (dr.Read())
			{			
				// The end is compared as a full time against the day's midnight, so its last day
				// is still marked.
				if (Convert.ToDateTime(dr["Melvovex_TalbeTra_FromTime"]).Date<=thisDay.Date && Convert.ToDateTime(dr["Melvovex_TalbeTra_ToTime"])>=thisDay.Date)
				{
					// The link opens the appointment's edit page by its ID. The title is
					// attribute-encoded so that quotes in it cannot end the title attribute early.
					thisCell.Controls.Add(new LiteralControl("<a href=../Office/ActionEdit.aspx?id="+dr["Melvovex_TalbeTra_ID"]+"&mode=edit title=\""+HttpUtility.HtmlAttributeEncode(dr["Melvovex_TalbeTra_Title"].ToString())+"\" class=MelvovexOrgTitle1>◆</a>"));
				}
			}
			hp.DisposeD();
			dr.Close();

		}

		/// <summary>
		/// Works like Calendar1_DayRender but reads tasks whose TO column equals the user's name,
		/// and it marks each day with ■ linking to the plan edit page.
		/// </summary>
		private void Calendar2_DayRender(object sender, System.Web.UI.WebControls.DayRenderEventArgs e)
		{
			CalendarDay thisDay=e.Day;
			TableCell thisCell=e.Cell;		
			
			//添加任务提示
			string sql="select * from Melvovex_TalbeTra_Task where Melvovex_TalbeTra_TO='"+Session["Name"].ToString().Replace("'","''")+"' and DeleteFlag='N'";

			ADOHelper hp=new ADOHelper();
			OleDbDataReader dr;
			dr=hp.ExecuteRead(sql);
			// Example: a task from the 3rd at 09:00 to the 5th at 10:00 marks the 3rd, 4th and
			// 5th, because the 5th at 10:00 is not earlier than the 5th at midnight.
			while (dr.Read())
			{			
				// Same rule for task start and end.
				if (Convert.ToDateTime(dr["Melvovex_TalbeTra_StartTime"]).Date<=thisDay.Date && Convert.ToDateTime(dr["Melvovex_TalbeTra_EndTime"])>=thisDay.Date)
				{
					// Hovering shows the task's name rather than a title column.
					thisCell.Controls.Add(new LiteralControl("<a href=../Human/PlanEdit.aspx?id="+dr["Melvovex_TalbeTra_ID"]+"&mode=edit title=\""+HttpUtility.HtmlAttributeEncode(dr["Melvovex_TalbeTra_Name"].ToString())+"\" class=MelvovexOrgTitle1>■</a>"));
				}
			}
			hp.DisposeD();
			dr.Close();

		}
		/// <summary>
		/// Shows the five newest undeleted notes. When Stringhelp.IsIn finds the administrator role
		/// in the session's right code, all notes qualify; otherwise only public notes or those of
		/// the user's department do.
		/// </summary>
		private void BindDbGrid7()
		{
			string sql;	
			if(Stringhelp.IsIn(Session["RightCode"].ToString(),"系统管理员"))										
			// 查询数据的SQL语句			
			sql="select top 5  * from Melvovex_TalbeTra_Notes where DeleteFlag='N' ";
			else
				// 查询数据的SQL语句			
				sql="select  top 5 * from Melvovex_TalbeTra_Notes where DeleteFlag='N' and (Melvovex_TalbeTra_IsPublic='Y' or Melvovex_TalbeTra_Department='"+Session["Department"].ToString().Replace("'","''")+"' )";
			
			// With TOP 5, descending ID order keeps the five highest IDs, so these are the latest
			// rows.
			sql=sql+" order by Melvovex_TalbeTra_id  desc";
			// 构造DataSet
			DataSet objDataSet = new DataSet();
			//构造数据适配对象
			ADOHelper hp=new ADOHelper();
			objDataSet = hp.ExecuteGet(sql);
			// The DataSet is already filled when the helper is released, so binding does not
			// depend on it.
			hp.DisposeD();
			// Tables[0] holds the single SELECT result. No rows gives an empty grid rather than an
			// error.
			Datagrid7.DataSource = objDataSet.Tables[0].DefaultView;
			Datagrid7.DataBind();
		}
		/// <summary>
		/// Lists the ten newest undeleted purchase orders whose IsBuyPre flag is Y and whose
		/// IsOrderIn and IsBuyOrder flags are both N. There is no department or user filter here.
		/// </summary>
		private void BindDbGrid2()
		{
			string sql;	
			
			// 查询数据的SQL语句	
			sql="select top 10 * from Melvovex_TalbeTra_BuyOrder where DeleteFlag='N' and IsBuyPre='Y' and IsOrderIn='N' and IsBuyOrder='N'";
			
			sql=sql+" order by Melvovex_TalbeTra_id  desc";
			
			// 构造DataSet
			DataSet objDataSet = new DataSet();
			
			//构造数据适配对象
			ADOHelper hp=new ADOHelper();
			objDataSet = hp.ExecuteGet(sql);
			hp.DisposeD();
			Datagrid2.DataSource = objDataSet.Tables[0].DefaultView;
			Datagrid2.DataBind();
		}

		/// <summary>
		/// Lists the ten newest undeleted sale rows with IsPre Y, IsOut N and IsSale N, without any
		/// per-user filter.
		/// </summary>
		private void BindDbGrid1()
		{	
			string sql;
			
			// 查询数据的SQL语句
			
				
			sql="select top 10 * from Melvovex_TalbeTra_Sale where DeleteFlag='N' and IsPre='Y' and IsOut='N'  and IsSale='N'";
			
			sql=sql+" order by Melvovex_TalbeTra_id  desc";
			
			// 构造DataSet
			DataSet objDataSet = new DataSet();
			
			//构造数据适配对象
			ADOHelper hp=new ADOHelper();
			objDataSet = hp.ExecuteGet(sql);
			hp.DisposeD();
			Datagrid1.DataSource = objDataSet.Tables[0].DefaultView;
			Datagrid1.DataBind();
		}

		/// <summary>
		/// Lists the five newest price reports that are public or belong to the user's department.
		/// Unlike the notes grid, there is no administrator branch, so administrators see the same
		/// set as others.
		/// </summary>
		private void BindDbGrid3()
		{
			string sql;	
			
			// 查询数据的SQL语句			
			sql="select top 5 * from Melvovex_TalbeTra_PriceReport where DeleteFlag='N' and (Melvovex_TalbeTra_IsPublic='Y' or Melvovex_TalbeTra_Department='"+Session["Department"].ToString().Replace("'","''")+"' )";
			
			sql=sql+" order by Melvovex_TalbeTra_id  desc";
			
			// 构造DataSet
			DataSet objDataSet = new DataSet();
			//构造数据适配对象
			ADOHelper hp=new ADOHelper();
			objDataSet = hp.ExecuteGet(sql);
			hp.DisposeD();
			Datagrid3.DataSource = objDataSet.Tables[0].DefaultView;
			Datagrid3.DataBind();
		}

		/// <summary>
		/// Lists ten products under the same public-or-department rule. This grid is bound for
		/// every user, with no right check.
		/// </summary>
		private void BindDbGrid4()
		{	
			string sql;
			
			// 查询数据的SQL语句
			
							
			sql="select  top 10 * from Melvovex_TalbeTra_Product where DeleteFlag='N' and (Melvovex_TalbeTra_IsPublic='Y' or Melvovex_TalbeTra_Department='"+Session["Department"].ToString().Replace("'","''")+"' )";
			
			sql=sql+" order by Melvovex_TalbeTra_id  desc";
			
			// 构造DataSet
			DataSet objDataSet = new DataSet();
			
			//构造数据适配对象
			ADOHelper hp=new ADOHelper();
			objDataSet = hp.ExecuteGet(sql);
			hp.DisposeD();
			Datagrid4.DataSource = objDataSet.Tables[0].DefaultView;
			Datagrid4.DataBind();
		}

		/// <summary>
		/// Chooses the client query from the h8 level. At 0, the user sees public clients plus
		/// their own; if a1 is above 3, the filter widens to the department. Example: h8 0 and a1 5
		/// gives the department query. At 1, the query starts from the department and adds setting
		/// filters.
		/// </summary>
		private void BindDbGrid5()
		{	
			// Starts empty. An h8 value other than 0 or 1 sets no query unless the administrator
			// branch below fills it.
			string sql="";	
			//设置权限
			if(Employee.Employee.getint("h8",System.Convert.ToInt32(Session["EmployeeCode"]))==0)
			{
				//自己的客户
				sql="select  top 10  * from Melvovex_TalbeTra_Client where DeleteFlag='N' and (Melvovex_TalbeTra_IsPublic='Y' or Melvovex_TalbeTra_Employee='"+Session["Name"].ToString().Replace("'","''")+"' )";
				//销售内勤

				if(Employee.Employee.getint("a1",System.Convert.ToInt32(Session["EmployeeCode"]))>3)
					sql="select  top 10  * from Melvovex_TalbeTra_Client where DeleteFlag='N' and (Melvovex_TalbeTra_IsPublic='Y' or Melvovex_TalbeTra_Department='"+Session["Department"].ToString().Replace("'","''")+"' )";

			}
			// h8 is read again here. Since 0 and 1 cannot both match, at most one branch sets the
			// query before the administrator check.
			if(Employee.Employee.getint("h8",System.Convert.ToInt32(Session["EmployeeCode"]))==1)
			{
				sql="select  top 10  * from Melvovex_TalbeTra_Client where DeleteFlag='N' and (Melvovex_TalbeTra_IsPublic='Y' or Melvovex_TalbeTra_Department='"+Session["Department"].ToString().Replace("'","''")+"' )";				
				// Each non-empty setting below appends one AND after the parenthesised OR, so it
				// narrows public clients as well. An empty setting adds no filter.
				if(Employee.Employee.getstring("SCITY",System.Convert.ToInt32(Session["EmployeeCode"]))!="")
				{
					// The setting's text goes between a single pair of quotes. A setting of X
					// therefore adds "and Melvovex_TalbeTra_City in ('X')", which matches exactly
					// that one value.
					sql=sql+" and Melvovex_TalbeTra_City in ('"+Employee.Employee.getstring("SCITY",System.Convert.ToInt32(Session["EmployeeCode"]))+"')  ";
				}
				if(Employee.Employee.getstring("SAREA",System.Convert.ToInt32(Session["EmployeeCode"]))!="")
				{
					sql=sql+" and Melvovex_TalbeTra_Region in ('"+Employee.Employee.getstring("SAREA",System.Convert.ToInt32(Session["EmployeeCode"]))+"')  ";
				}
				if(Employee.Employee.getstring("STYPE",System.Convert.ToInt32(Session["EmployeeCode"]))!="")
				{
					sql=sql+" and Melvovex_TalbeTra_ClinetType in ('"+Employee.Employee.getstring("STYPE",System.Convert.ToInt32(Session["EmployeeCode"]))+"')  ";
				}
				if(Employee.Employee.getstring("SHY",System.Convert.ToInt32(Session["EmployeeCode"]))!="")
				{
					sql=sql+" and Melvovex_TalbeTra_Vocation in ('"+Employee.Employee.getstring("SHY",System.Convert.ToInt32(Session["EmployeeCode"]))+"')  ";
				}
				if(Employee.Employee.getstring("SXZ",System.Convert.ToInt32(Session["EmployeeCode"]))!="")
				{
					sql=sql+" and Melvovex_TalbeTra_Character in ('"+Employee.Employee.getstring("SXZ",System.Convert.ToInt32(Session["EmployeeCode"]))+"')  ";
				}
				if(Employee.Employee.getstring("SSY",System.Convert.ToInt32(Session["EmployeeCode"]))!="")
				{
					sql=sql+" and Melvovex_TalbeTra_Relation in ('"+Employee.Employee.getstring("SSY",System.Convert.ToInt32(Session["EmployeeCode"]))+"')  ";
				}
			}
			// Checked last so that for administrators it overrides whatever the h8 branches built.
			if(Stringhelp.IsIn(Session["RightCode"].ToString(),"系统管理员"))										
			// 查询数据的SQL语句			
			sql="select  top 10  * from Melvovex_TalbeTra_Client where DeleteFlag='N' ";
						
			// Returning here leaves Datagrid5 unbound, so it renders nothing.
			if(sql=="")
				return;
			// Appended after all AND conditions, since ORDER BY must end the statement.
			sql=sql+" order by Melvovex_TalbeTra_id desc";
			// 构造DataSet
			DataSet objDataSet = new DataSet();
			//构造数据适配对象
			ADOHelper hp=new ADOHelper();
			objDataSet = hp.ExecuteGet(sql);
			hp.DisposeD();
			Datagrid5.DataSource = objDataSet.Tables[0].DefaultView;
			Datagrid5.DataBind();
		}


	}	

}
