/*
 * Builds a welcome page that lists recent records in six grids and marks the signed-in user's
 * schedule on two calendars. On the first request Page_Load fills each grid from its own table.
 * Only rows whose DeleteFlag is 'N' are kept, and the newest ids come first. Callers whose
 * RightCode passes the Stringhelp.IsIn role check see every row; everyone else sees only public
 * rows or rows of their own department. Each calendar queries the database again for every day
 * cell it renders. The page reads the session values Name, RightCode and Department, and throws if
 * any of them it reaches is missing.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.OleDb;
using WebHelp;
using System.Text.RegularExpressions;//添加引用名称空间
namespace CydaNex.include
{
	/// <summary>
	/// welcome 的摘要说明。
	/// </summary>
	public class WelcomeOffice : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label Label9;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.Label Label1;
		/// <summary>
		/// Shows the user's actions, each linked with a ◆ mark.
		/// </summary>
		protected System.Web.UI.WebControls.Calendar Calendar1;
		protected System.Web.UI.WebControls.Panel Panel1;
		/// <summary>
		/// Shows the tasks assigned to the user, each linked with a ■ mark.
		/// </summary>
		protected System.Web.UI.WebControls.Calendar Calendar2;
		protected System.Web.UI.WebControls.Panel Panel2;
		protected System.Web.UI.WebControls.Label Label7;
		protected System.Web.UI.WebControls.DataGrid Datagrid7;
		/// <summary>
		/// Filled by BindDbGrid, not by a method numbered 2.
		/// </summary>
		protected System.Web.UI.WebControls.DataGrid Datagrid2;
		protected System.Web.UI.WebControls.DataGrid Datagrid1;
		protected System.Web.UI.WebControls.DataGrid Datagrid3;
		protected System.Web.UI.WebControls.DataGrid Datagrid4;
		protected System.Web.UI.WebControls.DataGrid Datagrid5;
		protected System.Web.UI.WebControls.Panel Panel11;

		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			if (! IsPostBack)
			{				
				BindDbGrid();
				BindDbGrid1();
				BindDbGrid3();
				BindDbGrid4();
				BindDbGrid5();
				BindDbGrid7();
			}

		}

		/// <summary>
		/// Wires both DayRender handlers and Page_Load before the base Init runs.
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
		/// Runs once for every day cell the calendar renders, so the action query and its reader
		/// open and close again for each cell. The start time is cut to its date but the end time
		/// is not. A row from day 3 at 14:00 to day 5 at 09:00 therefore marks days 3, 4 and 5. A
		/// day with several matching rows gets one ◆ per row.
		/// </summary>
		private void Calendar1_DayRender(object sender, System.Web.UI.WebControls.DayRenderEventArgs e)
		{
			CalendarDay thisDay=e.Day;
			TableCell thisCell=e.Cell;		
			//添加日程提示
			string sql="";
			// Doubling single quotes keeps the session name inside the SQL string literal.
			sql="select * from Melvovex_TalbeTra_Action where Melvovex_TalbeTra_Name='"+Session["Name"].ToString().Replace("'","''")+"' and DeleteFlag='N'";
			ADOHelper hp=new ADOHelper();
			OleDbDataReader dr;
			dr=hp.ExecuteRead(sql);
			while (dr.Read())
			{			
				if (Convert.ToDateTime(dr["Melvovex_TalbeTra_FromTime"]).Date<=thisDay.Date && Convert.ToDateTime(dr["Melvovex_TalbeTra_ToTime"])>=thisDay.Date)
				{
					// The title is attribute-encoded so quotes in it cannot end the title
					// attribute early; the id is written as read.
					thisCell.Controls.Add(new LiteralControl("<a href=../Office/ActionEdit.aspx?id="+dr["Melvovex_TalbeTra_ID"]+"&mode=edit title=\""+HttpUtility.HtmlAttributeEncode(dr["Melvovex_TalbeTra_Title"].ToString())+"\" class=MelvovexOrgTitle1>◆</a>"));
				}
			}
			// The reader is closed before the helper is released.
			dr.Close();
			hp.DisposeD();
		}

		/// <summary>
		/// Works the same way as Calendar1_DayRender, but over tasks whose TO column equals the
		/// user's name. It uses StartTime and EndTime and links each task with ■ to the plan
		/// editor.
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
			while (dr.Read())
			{			
				if (Convert.ToDateTime(dr["Melvovex_TalbeTra_StartTime"]).Date<=thisDay.Date && Convert.ToDateTime(dr["Melvovex_TalbeTra_EndTime"])>=thisDay.Date)
				{
					thisCell.Controls.Add(new LiteralControl("<a href=../Human/PlanEdit.aspx?id="+dr["Melvovex_TalbeTra_ID"]+"&mode=edit title=\""+HttpUtility.HtmlAttributeEncode(dr["Melvovex_TalbeTra_Name"].ToString())+"\" class=MelvovexOrgTitle1>■</a>"));
				}
			}
			dr.Close();
			hp.DisposeD();
		}
		/// <summary>
		/// Shows the five newest notes. Like the other BindDbGrid methods, the role check chooses
		/// between all undeleted rows and those that are public or in the session's department. The
		/// descending-id order is appended after either branch, so TOP keeps the highest ids. The
		/// first table of the returned DataSet feeds the grid.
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
			
			// The leading space separates ORDER BY from the non-admin branch, which ends in ')'
			// with no trailing space.
			sql=sql+" order by Melvovex_TalbeTra_id  desc";
			// 构造DataSet
			DataSet objDataSet = new DataSet();
			//构造数据适配对象
			ADOHelper hp=new ADOHelper();
			objDataSet = hp.ExecuteGet(sql);

			Datagrid7.DataSource = objDataSet.Tables[0].DefaultView;
			Datagrid7.DataBind();
			// The DataSet is disposed only after DataBind has built the grid's items from it.
			objDataSet.Dispose();
			hp.DisposeD();
		}

		/// <summary>
		/// Shows the ten newest knowledge entries in Datagrid1.
		/// </summary>
		private void BindDbGrid1()
		{	
			string sql;	
			if(Stringhelp.IsIn(Session["RightCode"].ToString(),"系统管理员"))										
			// 查询数据的SQL语句			
			sql="select top 10 * from Melvovex_TalbeTra_Knowledge where DeleteFlag='N' ";
			else
				// 查询数据的SQL语句			
				sql="select top 10 * from Melvovex_TalbeTra_Knowledge where DeleteFlag='N' and (Melvovex_TalbeTra_IsPublic='Y' or Melvovex_TalbeTra_Department='"+Session["Department"].ToString().Replace("'","''")+"' )";
			
			sql=sql+" order by Melvovex_TalbeTra_id desc";
			// 构造DataSet
			DataSet objDataSet = new DataSet();
			//构造数据适配对象
			ADOHelper hp=new ADOHelper();
			objDataSet = hp.ExecuteGet(sql);

			Datagrid1.DataSource = objDataSet.Tables[0].DefaultView;
			Datagrid1.DataBind();
			objDataSet.Dispose();
			hp.DisposeD();
		}

		/// <summary>
		/// Shows the five newest files in Datagrid5.
		/// </summary>
		private void BindDbGrid5()
		{	
			string sql;	
			if(Stringhelp.IsIn(Session["RightCode"].ToString(),"系统管理员"))										
			// 查询数据的SQL语句			
			sql="select top 5 * from Melvovex_TalbeTra_File where DeleteFlag='N' ";
			else
				// 查询数据的SQL语句			
				sql="select top 5  * from Melvovex_TalbeTra_File where DeleteFlag='N' and (Melvovex_TalbeTra_IsPublic='Y' or Melvovex_TalbeTra_Department='"+Session["Department"].ToString().Replace("'","''")+"' )";
			
			sql=sql+" order by Melvovex_TalbeTra_id desc";
			// 构造DataSet
			DataSet objDataSet = new DataSet();
			//构造数据适配对象
			ADOHelper hp=new ADOHelper();
			objDataSet = hp.ExecuteGet(sql);

			Datagrid5.DataSource = objDataSet.Tables[0].DefaultView;
			Datagrid5.DataBind();
			objDataSet.Dispose();
			hp.DisposeD();
		}
		/// <summary>
		/// Shows the five newest meetings in Datagrid3.
		/// </summary>
		private void BindDbGrid3()
		{
			string sql;	
			if(Stringhelp.IsIn(Session["RightCode"].ToString(),"系统管理员"))										
			// 查询数据的SQL语句			
			sql="select top 5 * from Melvovex_TalbeTra_Meeting where DeleteFlag='N' ";
			else
				// 查询数据的SQL语句			
				sql="select top 5  * from Melvovex_TalbeTra_Meeting where DeleteFlag='N' and (Melvovex_TalbeTra_IsPublic='Y' or Melvovex_TalbeTra_Department='"+Session["Department"].ToString().Replace("'","''")+"' )";
			
			sql=sql+" order by Melvovex_TalbeTra_id desc";
			// 构造DataSet
			DataSet objDataSet = new DataSet();
			//构造数据适配对象
			ADOHelper hp=new ADOHelper();
			objDataSet = hp.ExecuteGet(sql);

			Datagrid3.DataSource = objDataSet.Tables[0].DefaultView;
			Datagrid3.DataBind();
			objDataSet.Dispose();
			hp.DisposeD();
		}
		/// <summary>
		/// Shows the ten newest department tasks; it binds Datagrid2, not a grid named after this
		/// method.
		/// </summary>
		private void BindDbGrid()
		{	
			string sql;	
			if(Stringhelp.IsIn(Session["RightCode"].ToString(),"系统管理员"))										
				// 查询数据的SQL语句			
				sql="select top 10 * from Melvovex_TalbeTra_DepartTask where DeleteFlag='N' ";
			else
				// 查询数据的SQL语句			
				sql="select top 10 * from Melvovex_TalbeTra_DepartTask where DeleteFlag='N' and (Melvovex_TalbeTra_IsPublic='Y' or Melvovex_TalbeTra_Department='"+Session["Department"].ToString().Replace("'","''")+"' )";

			sql=sql+" order by Melvovex_TalbeTra_id desc";
			// 构造DataSet
			DataSet objDataSet = new DataSet();
			//构造数据适配对象
			ADOHelper hp=new ADOHelper();
			objDataSet = hp.ExecuteGet(sql);

			Datagrid2.DataSource = objDataSet.Tables[0].DefaultView;
			Datagrid2.DataBind();
			objDataSet.Dispose();
			hp.DisposeD();
		}

		/// <summary>
		/// Shows the five newest work logs in Datagrid4.
		/// </summary>
		private void BindDbGrid4()
		{	
			string sql;	
			if(Stringhelp.IsIn(Session["RightCode"].ToString(),"系统管理员"))										
			// 查询数据的SQL语句			
			sql="select top 5 * from Melvovex_TalbeTra_Worklogs where DeleteFlag='N' ";
			else
				// 查询数据的SQL语句			
				sql="select top 5 * from Melvovex_TalbeTra_Worklogs where DeleteFlag='N' and (Melvovex_TalbeTra_IsPublic='Y' or Melvovex_TalbeTra_Department='"+Session["Department"].ToString().Replace("'","''")+"' )";
			
			sql=sql+" order by Melvovex_TalbeTra_id desc";
			// 构造DataSet
			DataSet objDataSet = new DataSet();
			//构造数据适配对象
			ADOHelper hp=new ADOHelper();
			objDataSet = hp.ExecuteGet(sql);

			Datagrid4.DataSource = objDataSet.Tables[0].DefaultView;
			Datagrid4.DataBind();
			objDataSet.Dispose();
			hp.DisposeD();
		}

	}	

}
