/*
 * Lists employees marked online and, when the query string carries a name, that employee's login
 * history, newest first. Both grids bind only on the first request.
 */
namespace VelsaTor.Include
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
    using WebHelp;

	/// <summary>
	///		whoonline 的摘要说明。
	/// </summary>
	public class whoonline : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.DataGrid DataGrid1;
		protected System.Web.UI.WebControls.DataGrid Datagrid2;
		protected System.Web.UI.WebControls.Label Label1;

		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			
			if(!IsPostBack)
			{
				BindDbGrid();
				// Both checks are needed: a missing name parameter is null and an empty one is
				// string.Empty, and either skips the history grid.
				if ((Request.QueryString["name"] != string.Empty) && (Request.QueryString["name"] != null) )
					BindDbGrid2();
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
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void BindDbGrid()
		{
			//to get data from database

			string myString;
			// Reads only the name and oldname columns of employees whose IsOnline flag is 'Y'.
			myString = "select e.Melvovex_TalbeTra_name,e.Melvovex_TalbeTra_oldname from Melvovex_TalbeTra_Employee e where e.IsOnline='Y' ";

			
			DataSet ds = new DataSet();
			ADOHelper ADO1=new ADOHelper();
			ds=ADO1.ExecuteGet(myString);
			//download it from database
			DataGrid1.DataSource    = ds.Tables[0].DefaultView;
			DataGrid1.DataBind();



		}

		private void BindDbGrid2()
		{
			//to get data from database

			string myString;



			// Quotes in the name are doubled to keep it one SQL literal, and rows sort by login
			// time descending.
			myString = "select * from Melvovex_TalbeTra_LogLogin where Melvovex_TalbeTra_name='"+Request.QueryString["name"].Replace("'","''")
				+"' order by Melvovex_TalbeTra_time desc";




			
			DataSet ds = new DataSet();
			ADOHelper ADO1=new ADOHelper();
			ds=ADO1.ExecuteGet(myString);
			//download it from database
			Datagrid2.DataSource    = ds.Tables[0].DefaultView;
			Datagrid2.DataBind();



		}

	}
}
