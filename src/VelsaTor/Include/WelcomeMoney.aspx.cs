/*
 * On the first request only, binds up to five DataGrids with pending buy orders, pending sales,
 * products, clients and notes, and marks two calendars with the current user's actions and tasks.
 * Page_Load gates three of the grids on Employee.Employee.getint values for the session's
 * EmployeeCode, while the product and notes grids are always bound. Each Bind method builds a SQL
 * string from session values (RightCode, Department, Name), runs it through a new ADOHelper and
 * binds the grid to the first returned table. The DayRender handlers query once per day cell and
 * add links for records whose date range covers that day.
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.OleDb;
using WebHelp;

namespace VelsaTor.include
{
	/// <summary>
	/// WelcomeMoney 的摘要说明。
	/// </summary>
	public class WelcomeMoney : System.Web.UI.Page
	{
		/// <summary>
		/// ASP.NET assigns these fields from the markup controls with matching IDs, which
		/// InitializeComponent and the Bind methods rely on.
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
		protected System.Web.UI.WebControls.DataGrid Datagrid4;
		protected System.Web.UI.WebControls.DataGrid Datagrid5;
		protected System.Web.UI.WebControls.Panel Panel11;
		private void Page_Load(object sender, System.EventArgs e)
		{
			// Grids are bound only on the first GET; a postback skips all the queries here.
			if(!Page.IsPostBack)
			{
				// A g1 value above 1 shows pending buy orders, g9 above 1 shows pending sales, and
				// a1 above 1 shows the client grid. Convert.ToInt32 turns a missing EmployeeCode
				// into 0 before the lookup.
				if(Employee.Employee.getint("g1",Convert.ToInt32(Session["EmployeeCode"]) ) > 1)
				   BindDbGrid2();
				if(Employee.Employee.getint("g9",Convert.ToInt32(Session["EmployeeCode"]) ) > 1)
				   BindDbGrid1();
				// Products are bound without any permission check, as are notes below.
				BindDbGrid4();

                if (Employee.Employee.getint("a1", Convert.ToInt32(Session["EmployeeCode"])) > 1)
				   BindDbGrid5();
				BindDbGrid7();
			}
		}

		#region Web 窗体设计器生成的代码
		/// <summary>
		/// Handlers are attached in InitializeComponent before base.OnInit, so Page_Load and both
		/// DayRender handlers are in place before their events fire.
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
			this.Calendar1.DayRender += new System.Web.UI.WebControls.DayRenderEventHandler(this.Calendar1_DayRender);
			this.Calendar2.DayRender += new System.Web.UI.WebControls.DayRenderEventHandler(this.Calendar2_DayRender);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		/// <summary>
		/// Runs once per drawn day cell. It reads the user's undeleted actions and adds a diamond
		/// link to ActionEdit, tooltip set to the encoded Title, for each action covering the
		/// cell's date.
		/// </summary>
		private void Calendar1_DayRender(object sender, System.Web.UI.WebControls.DayRenderEventArgs e)
		{
				CalendarDay day =e.Day;
				TableCell cell=e.Cell;
				string strSQL="";
				strSQL="select * from Melvovex_TalbeTra_Action where Melvovex_TalbeTra_Name='" + Session["Name"].ToString().Replace("'", "''") + "' and DeleteFlag='N'";
				ADOHelper adoHelper=new ADOHelper();
				OleDbDataReader objReader=adoHelper.ExecuteRead(strSQL);
				while(objReader.Read())
					if(Convert.ToDateTime(objReader["Melvovex_TalbeTra_FromTime"]).Date<=day.Date && Convert.ToDateTime(objReader["Melvovex_TalbeTra_ToTime"])>=day.Date)
					{
						cell.Controls.Add(new LiteralControl("<a href=../Office/ActionEdit.aspx?id=" + objReader["Melvovex_TalbeTra_ID"] + "&mode=edit title=\"" + HttpUtility.HtmlEncode(objReader["Melvovex_TalbeTra_Title"].ToString()) + "\" class=MelvovexOrgTitle1>◆</a>"));
					}
				adoHelper.DisposeD();
				objReader.Close();


		}

		/// <summary>
		/// Marks tasks whose TO column equals the session Name, using StartTime/EndTime with the
		/// same date rule, and adds a square link to PlanEdit.
		/// </summary>
		private void Calendar2_DayRender(object sender, System.Web.UI.WebControls.DayRenderEventArgs e)
		{

			CalendarDay day =e.Day;
			TableCell cell=e.Cell;
			string strSQL="select * from Melvovex_TalbeTra_Task where Melvovex_TalbeTra_TO='" + Session["Name"].ToString().Replace("'", "''") + "' and DeleteFlag='N'";
			ADOHelper adoHelper=new ADOHelper();
			OleDbDataReader objReader=adoHelper.ExecuteRead(strSQL);
			while(objReader.Read())
				if(Convert.ToDateTime(objReader["Melvovex_TalbeTra_StartTime"]).Date<=day.Date && Convert.ToDateTime(objReader["Melvovex_TalbeTra_EndTime"])>=day.Date)
				{
					cell.Controls.Add(new LiteralControl("<a href=../Human/PlanEdit.aspx?id=" + objReader["Melvovex_TalbeTra_ID"] + "&mode=edit title=\"" + HttpUtility.HtmlEncode(objReader["Melvovex_TalbeTra_Name"].ToString()) + "\" class=MelvovexOrgTitle1>■</a>"));
				}
			adoHelper.DisposeD();
			objReader.Close();


		}


		/// <summary>
		/// Notes: the administrator right code sees all undeleted rows; others see public or
		/// same-department rows. Either way it returns the five highest ids.
		/// </summary>
		private void BindDbGrid7()
		{

			string sql;
			if (WebHelp.Stringhelp.IsIn(Session["RightCode"].ToString(), "系统管理员"))
				sql = "select top 5  * from Melvovex_TalbeTra_Notes where DeleteFlag='N' ";
			else 
				sql = "select  top 5 * from Melvovex_TalbeTra_Notes where DeleteFlag='N' and (Melvovex_TalbeTra_IsPublic='Y' or Melvovex_TalbeTra_Department='" + Session["Department"].ToString().Replace("'", "''") + "' )";
			sql = sql + " order by Melvovex_TalbeTra_id  desc";
			DataSet objDataSet1 = new DataSet();
			ADOHelper adoHelper1 = new ADOHelper();
			objDataSet1 = adoHelper1.ExecuteGet(sql);
			adoHelper1.DisposeD();
			Datagrid7.DataSource = objDataSet1.Tables[0].DefaultView;
			Datagrid7.DataBind();
		}
		/// <summary>
		/// Client rows. When h8 is 0, the user sees public rows or their own rows by Name, widened
		/// to their Department when a1 exceeds 3. When h8 is 1, the department filter is narrowed
		/// by an IN clause for each non-empty SCITY, SAREA, STYPE, SHY, SXZ and SSY value.
		/// </summary>
		private void BindDbGrid5()
		{
			string sql = "";
            if (Employee.Employee.getint("h8", Convert.ToInt32(Session["EmployeeCode"])) == 0)
			{
                // Doubling apostrophes keeps the session Name inside one quoted literal, so O'Hara
                // becomes 'O''Hara'.
                sql = "select  top 10  * from Melvovex_TalbeTra_Client where DeleteFlag='N' and (Melvovex_TalbeTra_IsPublic='Y' or Melvovex_TalbeTra_Employee='" + Session["Name"].ToString().Replace("'", "''") + "' )";
                if (Employee.Employee.getint("a1", Convert.ToInt32(Session["EmployeeCode"])) > 3)
                    sql = "select  top 10  * from Melvovex_TalbeTra_Client where DeleteFlag='N' and (Melvovex_TalbeTra_IsPublic='Y' or Melvovex_TalbeTra_Department='" + Session["Department"].ToString().Replace("'", "''") + "' )";
			}
            if (1 == Employee.Employee.getint("h8", Convert.ToInt32(Session["EmployeeCode"])))
			{
                sql = "select  top 10  * from Melvovex_TalbeTra_Client where DeleteFlag='N' and (Melvovex_TalbeTra_IsPublic='Y' or Melvovex_TalbeTra_Department='" + Session["Department"].ToString().Replace("'", "''") + "' )";
                // Each appended clause is ANDed after the parenthesised OR, so public rows must
                // match the chosen city, region and other values too.
                if (Employee.Employee.getstring("SCITY", Convert.ToInt32(Session["EmployeeCode"])) != "")
                    sql = sql + " and Melvovex_TalbeTra_City in ('" + Employee.Employee.getstring("SCITY", Convert.ToInt32(Session["EmployeeCode"])) + "')  ";
                if (Employee.Employee.getstring("SAREA", Convert.ToInt32(Session["EmployeeCode"])) != "")
                    sql = sql + " and Melvovex_TalbeTra_Region in ('" + Employee.Employee.getstring("SAREA", Convert.ToInt32(Session["EmployeeCode"])) + "')  ";
                if (Employee.Employee.getstring("STYPE", Convert.ToInt32(Session["EmployeeCode"])) != "")
                    sql = sql + " and Melvovex_TalbeTra_ClinetType in ('" + Employee.Employee.getstring("STYPE", Convert.ToInt32(Session["EmployeeCode"])) + "')  ";
                if (Employee.Employee.getstring("SHY", Convert.ToInt32(Session["EmployeeCode"])) != "")
                    sql = sql + " and Melvovex_TalbeTra_Vocation in ('" + Employee.Employee.getstring("SHY", Convert.ToInt32(Session["EmployeeCode"])) + "')  ";
                if (Employee.Employee.getstring("SXZ", Convert.ToInt32(Session["EmployeeCode"])) != "")
                    sql = sql + " and Melvovex_TalbeTra_Character in ('" + Employee.Employee.getstring("SXZ", Convert.ToInt32(Session["EmployeeCode"])) + "')  ";
                if (Employee.Employee.getstring("SSY", Convert.ToInt32(Session["EmployeeCode"])) != "")
                    sql = sql + " and Melvovex_TalbeTra_Relation in ('" + Employee.Employee.getstring("SSY", Convert.ToInt32(Session["EmployeeCode"])) + "')  ";
			}

			// Tested after the h8 branches, so the administrator right code replaces their query
			// entirely.
			if (WebHelp.Stringhelp.IsIn(Session["RightCode"].ToString(), "系统管理员"))
                sql = "select  top 10  * from Melvovex_TalbeTra_Client where DeleteFlag='N' ";
			// Descending id with TOP 10 gives the ten highest-id client rows.
			sql = sql + " order by Melvovex_TalbeTra_id desc";
			DataSet objDataSet1 = new DataSet();
			ADOHelper adoHelper1 = new ADOHelper();
			objDataSet1 = adoHelper1.ExecuteGet(sql);
			adoHelper1.DisposeD();
			Datagrid5.DataSource = objDataSet1.Tables[0].DefaultView;
			Datagrid5.DataBind();
		}

		/// <summary>
		/// Products have no administrator branch, so every user, administrators included, sees only
		/// public or same-department rows, ten highest ids.
		/// </summary>
		private void BindDbGrid4()
		{
			string sql;
			sql = "select top 10  * from Melvovex_TalbeTra_Product where DeleteFlag='N' and (Melvovex_TalbeTra_IsPublic='Y' or Melvovex_TalbeTra_Department='" + Session["Department"].ToString().Replace("'", "''") + "' )";
			sql = sql + " order by Melvovex_TalbeTra_id  desc";
			DataSet objDataSet1 = new DataSet();
			ADOHelper adoHelper1 = new ADOHelper();
			objDataSet1 = adoHelper1.ExecuteGet(sql);
			adoHelper1.DisposeD();
			Datagrid4.DataSource = objDataSet1.Tables[0].DefaultView;
			Datagrid4.DataBind();
		}

		/// <summary>
		/// Buy orders with IsBuyPre='Y' and IsBuyOrder='N', not filtered by user or department; ten
		/// highest ids.
		/// </summary>
		private void BindDbGrid2()
		{
			string sql;
			sql = "select top 10  * from Melvovex_TalbeTra_BuyOrder where DeleteFlag='N' and IsBuyPre='Y' and IsBuyOrder='N'";
			sql = sql + " order by Melvovex_TalbeTra_id  desc";
			DataSet objDataSet1 = new DataSet();
			ADOHelper adoHelper1 = new ADOHelper();
			objDataSet1 = adoHelper1.ExecuteGet(sql);
			adoHelper1.DisposeD();
			Datagrid2.DataSource = objDataSet1.Tables[0].DefaultView;
			Datagrid2.DataBind();
		}

		/// <summary>
		/// Sales with IsPre='Y' and IsSale='N', not filtered by user or department; ten highest
		/// ids.
		/// </summary>
		private void BindDbGrid1()
		{

			string sql;
			sql = "select  top 10 * from Melvovex_TalbeTra_Sale where DeleteFlag='N' and IsPre='Y' and IsSale='N'";
			sql = sql + " order by Melvovex_TalbeTra_id  desc";
			DataSet objDataSet1 = new DataSet();
			ADOHelper adoHelper1 = new ADOHelper();
			objDataSet1 = adoHelper1.ExecuteGet(sql);
			adoHelper1.DisposeD();
			Datagrid1.DataSource = objDataSet1.Tables[0].DefaultView;
			Datagrid1.DataBind();
		}

	}
}
