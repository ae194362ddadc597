/*
 * Builds the store-side welcome dashboard. On the first request Page_Load fills up to five grids
 * with recent records, some only when the employee's permission values exceed 1. Two calendars
 * mark each day cell that is covered by the user's actions or tasks. Every query goes through
 * ADOHelper: grids read a DataSet and calendar cells read a data reader. The session values Name,
 * Department, RightCode and EmployeeCode drive the filters, and the grids bind only on the first
 * request.
 */
namespace VelsaTor.include
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using WebHelp ;
	
	/// <summary>
	///		WelcomeStore 的摘要说明。
	/// </summary>
	public class WelcomeStore : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.ImageButton Image1;
		protected System.Web.UI.WebControls.HyperLink HyperLink2;
		protected System.Web.UI.WebControls.HyperLink HyperLink5;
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
			// 在此处放置用户代码以初始化页面
			if (!IsPostBack)
			{
				// Each getint result must be above 1, so a value of 1 or less hides that grid.
				// Purchase orders need f6, sales need f11 and clients need a1.
				if(Employee.Employee.getint("f6",Convert.ToInt32(Session["EmployeeCode"]))>1)  this.BindDbGrid2();
				if(Employee.Employee.getint("f11",Convert.ToInt32(Session["EmployeeCode"]))>1)  this.BindDbGrid1();

				// Products and notes have no permission gate and bind for every employee on first
				// load.
				this.BindDbGrid4();
				if(Employee.Employee.getint("a1",Convert.ToInt32(Session["EmployeeCode"]))>1)  this.BindDbGrid5();
				this.BindDbGrid7();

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
			this.Calendar1.DayRender += new System.Web.UI.WebControls.DayRenderEventHandler(this.Calendar1_DayRender);
			this.Calendar2.DayRender += new System.Web.UI.WebControls.DayRenderEventHandler(this.Calendar2_DayRender);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		/// <summary>
		/// Runs once per rendered day cell and queries the action table each time, so the same
		/// query repeats for every visible day.
		/// </summary>
		private void Calendar1_DayRender(object sender, System.Web.UI.WebControls.DayRenderEventArgs e)
		{
			System.Web.UI.WebControls.CalendarDay CalendarDay1 = e.Day;
			System.Web.UI.WebControls.TableCell TableCell1 = e.Cell;
			String strSql="";
			// Single quotes in the session name are doubled so the name stays one SQL string
			// literal, and only rows with DeleteFlag 'N' are read.
			strSql="select * from Melvovex_TalbeTra_Action where Melvovex_TalbeTra_Name='"+Session["Name"].ToString().Replace("'","''")+"' and DeleteFlag='N'" ;

			ADOHelper ADO1=new ADOHelper();
			
			System.Data.OleDb.OleDbDataReader MyStar;
			MyStar =ADO1.ExecuteRead(strSql);
			while (MyStar.Read())
			{
				
				// The start is cut to its date but the end keeps its time. An action from Monday
				// 14:00 to Wednesday 09:00 therefore marks Monday, Tuesday and Wednesday, because
				// Wednesday midnight is still before 09:00.
				if ((Convert.ToDateTime(MyStar["Melvovex_TalbeTra_FromTime"]).Date <= CalendarDay1.Date) && (Convert.ToDateTime(MyStar["Melvovex_TalbeTra_ToTime"]) >= CalendarDay1.Date))
				{
					// Each covering action adds its own diamond link to the cell, and the title is
					// attribute-encoded so quotes in it stay inside the title attribute.
					TableCell1.Controls.Add(new LiteralControl("<a href=../Office/ActionEdit.aspx?id="+MyStar["Melvovex_TalbeTra_ID"]+"&mode=edit title=\""+HttpUtility.HtmlAttributeEncode(MyStar["Melvovex_TalbeTra_Title"].ToString())+"\" class=MelvovexOrgTitle1>◆</a>"));
				}
			}
			
			ADO1.DisposeD();
			MyStar.Close();
			
		}

		/// <summary>
		/// Follows the same per-day pattern as Calendar1_DayRender but over tasks addressed to the
		/// session name. It adds a square link to the plan editor for each task whose start-to-end
		/// span covers the day.
		/// </summary>
		private void Calendar2_DayRender(object sender, System.Web.UI.WebControls.DayRenderEventArgs e)
		{


            string strSql = "";

            System.Web.UI.WebControls.CalendarDay CalendarDay1 = e.Day;
            System.Web.UI.WebControls.TableCell TableCell1 = e.Cell;
            strSql = "select   * from Melvovex_TalbeTra_Task where Melvovex_TalbeTra_TO='" + this.Session["Name"].ToString().Replace("'", "''") + "' and DeleteFlag='N'";
            ADOHelper ADO1=new ADOHelper();
            System.Data.OleDb.OleDbDataReader MyStar;
            MyStar = ADO1.ExecuteRead(strSql);
            while (MyStar.Read())
            {
				
                // The same date rule as the actions calendar applies: the start is compared at
                // midnight, and the end is compared with its time kept.
                if ((Convert.ToDateTime(MyStar["Melvovex_TalbeTra_StartTime"]).Date <= CalendarDay1.Date) && (Convert.ToDateTime(MyStar["Melvovex_TalbeTra_EndTime"]) >= CalendarDay1.Date))
                {
                    TableCell1.Controls.Add(new LiteralControl("<a href=../Human/PlanEdit.aspx?id=" + MyStar["Melvovex_TalbeTra_ID"] + "&mode=edit title=\"" + HttpUtility.HtmlAttributeEncode(MyStar["Melvovex_TalbeTra_Name"].ToString()) + "\" class=MelvovexOrgTitle1>■</a>"));
                }
            }
			
            ADO1.DisposeD();
            MyStar.Close();
			
		}

	
		/// <summary>
		/// Shows the five newest notes by descending id. When Stringhelp.IsIn matches the role text
		/// in RightCode, every undeleted note is listed; otherwise only public notes or those of
		/// the session department appear.
		/// </summary>
		private void BindDbGrid7()
		{
			//to get data from database

			string myString;
			if (WebHelp.Stringhelp.IsIn(Session["RightCode"].ToString(),"系统管理员") )
				myString = "select top 5  * from Melvovex_TalbeTra_Notes where DeleteFlag='N' ";
			else
				myString = "select  top 5 * from Melvovex_TalbeTra_Notes where DeleteFlag='N' and (Melvovex_TalbeTra_IsPublic='Y' or Melvovex_TalbeTra_Department='"+Session["Department"].ToString().Replace("'","''")+"' )";
			
			// The order clause is appended after either branch so both queries sort the same way.
			myString = myString + " order by Melvovex_TalbeTra_id  desc";

			DataSet ds = new DataSet();
			ADOHelper ADO1=new ADOHelper();
			// DisposeD is called on the helper before binding; the grid then reads only the
			// returned DataSet, whose first table holds the query rows.
			ds=ADO1.ExecuteGet(myString);
			ADO1.DisposeD();
			Datagrid7.DataSource    = ds.Tables[0].DefaultView;
			Datagrid7.DataBind();



		}

		/// <summary>
		/// Chooses a client query in steps, and each later step overrides the earlier one. An h8 of
		/// 0 gives public clients plus the user's own, widened to the department when a1 is above
		/// 3. An h8 of 1 gives public or department clients, narrowed by the employee's saved
		/// filters. The role check runs last.
		/// </summary>
		private void BindDbGrid5()
		{
			//to get data from database

			string myString = "";
            if (Employee.Employee.getint("h8", Convert.ToInt32(Session["EmployeeCode"])) == 0)
            {
                myString = "select top 10   * from Melvovex_TalbeTra_Client where DeleteFlag='N' and (Melvovex_TalbeTra_IsPublic='Y' or Melvovex_TalbeTra_Employee='" + Session["Name"].ToString().Replace("'", "''") + "' )";
                if (Employee.Employee.getint("a1", Convert.ToInt32(Session["EmployeeCode"])) > 3)
                    myString = "select  top 10  * from Melvovex_TalbeTra_Client where DeleteFlag='N' and (Melvovex_TalbeTra_IsPublic='Y' or Melvovex_TalbeTra_Department='" + Session["Department"].ToString().Replace("'", "''") + "' )";

            }
            if (1 == Employee.Employee.getint("h8", Convert.ToInt32(Session["EmployeeCode"])))
            {
                myString = "select  top 10  * from Melvovex_TalbeTra_Client where DeleteFlag='N' and (Melvovex_TalbeTra_IsPublic='Y' or Melvovex_TalbeTra_Department='" + Session["Department"].ToString().Replace("'", "''") + "' )";
                // Each non-empty filter setting appends one more AND condition, so with SCITY and
                // STYPE both set a client must match both lists. An empty setting adds nothing.
                if (Employee.Employee.getstring("SCITY", Convert.ToInt32(Session["EmployeeCode"])) != "")
                    myString = myString + " and Melvovex_TalbeTra_City in ('" + Employee.Employee.getstring("SCITY", Convert.ToInt32(Session["EmployeeCode"])) + "')  ";
                if (Employee.Employee.getstring("SAREA", Convert.ToInt32(Session["EmployeeCode"])) != "")
                    myString = myString + " and Melvovex_TalbeTra_Region in ('" + Employee.Employee.getstring("SAREA", Convert.ToInt32(Session["EmployeeCode"])) + "')  ";
                if (Employee.Employee.getstring("STYPE", Convert.ToInt32(Session["EmployeeCode"])) != "")
                    myString = myString + " and Melvovex_TalbeTra_ClinetType in ('" + Employee.Employee.getstring("STYPE", Convert.ToInt32(Session["EmployeeCode"])) + "')  ";
                if (Employee.Employee.getstring("SHY", Convert.ToInt32(Session["EmployeeCode"])) != "")
                    myString = myString + " and Melvovex_TalbeTra_Vocation in ('" + Employee.Employee.getstring("SHY", Convert.ToInt32(Session["EmployeeCode"])) + "')  ";
                if (Employee.Employee.getstring("SXZ", Convert.ToInt32(Session["EmployeeCode"])) != "")
                    myString = myString + " and Melvovex_TalbeTra_Character in ('" + Employee.Employee.getstring("SXZ", Convert.ToInt32(Session["EmployeeCode"])) + "')  ";
                if (Employee.Employee.getstring("SSY", Convert.ToInt32(Session["EmployeeCode"])) != "")
                    myString = myString + " and Melvovex_TalbeTra_Relation in ('" + Employee.Employee.getstring("SSY", Convert.ToInt32(Session["EmployeeCode"])) + "')  ";
            }
            // Because this runs after the h8 branches, it replaces whatever they built, and a
            // matching role sees the ten newest undeleted clients whatever h8 holds.
            if (Stringhelp.IsIn(Session["RightCode"].ToString(), "系统管理员")) myString = "select  top 10  * from Melvovex_TalbeTra_Client where DeleteFlag='N' ";
			myString = myString + " order by Melvovex_TalbeTra_id desc";
			DataSet ds = new DataSet();
			ADOHelper ADO1=new ADOHelper();
			ds=ADO1.ExecuteGet(myString);
			ADO1.DisposeD();
			Datagrid5.DataSource    = ds.Tables[0].DefaultView;
			Datagrid5.DataBind();



		}

		/// <summary>
		/// Lists the ten newest undeleted products that are public or belong to the session
		/// department.
		/// </summary>
		private void BindDbGrid4()
		{
			//to get data from database

			string myString;
			myString = "select top 10  * from Melvovex_TalbeTra_Product where DeleteFlag='N' and (Melvovex_TalbeTra_IsPublic='Y' or Melvovex_TalbeTra_Department='"+Session["Department"].ToString().Replace("'","''")+"' )";
			myString = myString + " order by Melvovex_TalbeTra_id  desc";

			DataSet ds = new DataSet();
			ADOHelper ADO1=new ADOHelper();
			ds=ADO1.ExecuteGet(myString);
			ADO1.DisposeD();
			Datagrid4.DataSource    = ds.Tables[0].DefaultView;
			Datagrid4.DataBind();



		}

	
		/// <summary>
		/// Lists the ten newest buy orders flagged IsBuyPre 'Y' and IsOrderIn 'N'.
		/// </summary>
		private void BindDbGrid2()
		{
			//to get data from database

			string myString;
			myString = "select top 10  * from Melvovex_TalbeTra_BuyOrder where DeleteFlag='N' and IsBuyPre='Y' and IsOrderIn='N'";

			
			myString = myString + " order by Melvovex_TalbeTra_id  desc";

			DataSet ds = new DataSet();
			ADOHelper ADO1=new ADOHelper();
			ds=ADO1.ExecuteGet(myString);
			ADO1.DisposeD();
			Datagrid2.DataSource    = ds.Tables[0].DefaultView;
			Datagrid2.DataBind();



		}



		/// <summary>
		/// Lists the ten newest sales flagged IsPre 'Y' and IsOut 'N'; this grid is bound only when
		/// f11 exceeds 1.
		/// </summary>
		private void BindDbGrid1()
		{
			//to get data from database

			string myString;
            myString = "select top 10  * from Melvovex_TalbeTra_Sale where DeleteFlag='N' and IsPre='Y' and IsOut='N'";

			
			myString = myString + " order by Melvovex_TalbeTra_id  desc";

			DataSet ds = new DataSet();
			ADOHelper ADO1=new ADOHelper();
			ds=ADO1.ExecuteGet(myString);
			ADO1.DisposeD();
			Datagrid1.DataSource    = ds.Tables[0].DefaultView;
			Datagrid1.DataBind();



		}

	}
}
