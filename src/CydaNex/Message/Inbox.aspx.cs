/*
 * Lists the signed-in user's messages in a paged grid and switches between three views: received,
 * sent, and received-but-deleted. The current view is kept in Session["Status"] and
 * Session["direct"]. Each image button sets both values and rebinds, and paging rebinds with
 * whatever the session holds. BindDbGrid builds its query from the user name in Session["Name"]
 * plus those two values.
 */
namespace CydaNex.Message
{
	using System;
	using System.Data;
	using System.Drawing;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	public class Inbox : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.DataGrid DataGrid1;
		public static string id;
		protected System.Web.UI.WebControls.ImageButton Button2;
		protected System.Web.UI.WebControls.ImageButton Button3;
		protected System.Web.UI.WebControls.Image Image2;
		protected System.Web.UI.WebControls.ImageButton Button1;

		private void Page_Load(object sender, System.EventArgs e)
		{
			
			if (!IsPostBack)
			{
				// The defaults apply only when both keys are missing, so a first visit opens on
				// received messages with status act.
				if (Session["Status"]==null & Session["direct"]==null)
				{
					Session["Status"]="act" ;
					Session["direct"]="to";
				}
				DataGrid1.PageSize=Convert.ToInt32(Session["PageSizeS"]);
				BindDbGrid(Session["Name"].ToString(),Session["Status"].ToString(),Session["direct"].ToString());
			}
		}

		//执行数据绑定操作
		private void BindDbGrid(string to,string Status,string direct)
		{
			string str="";
			// Single quotes are doubled so that a name such as O'Neil stays inside the SQL string
			// literal.
			to=(to+"").Replace("'","''");
			Status=(Status+"").Replace("'","''");
			// Only the "to" view filters by Status; any other direction lists every message the
			// user sent, whatever its status.
			if (direct=="to") 
			{
				str="select  * from Melvovex_TalbeTra_Message where Melvovex_TalbeTra_To='"+to+"'  and Melvovex_TalbeTra_Status='"+Status+"' order by Melvovex_TalbeTra_Id desc"; 
			}
			
			else
				str="select  * from Melvovex_TalbeTra_Message where Melvovex_TalbeTra_From='"+to+"'  order by Melvovex_TalbeTra_Id desc";

			DataSet ds=new DataSet();
			WebHelp.ADOHelper oDb =new WebHelp.ADOHelper();
			ds=oDb.ExecuteGet(str);
			oDb.DisposeD();
			DataGrid1.DataSource=ds.Tables[0].DefaultView;
			DataGrid1.DataBind(); 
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
		/// 设计器支持所需的方法 - 不要使用代码编辑器来修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.Button1.Click += new System.Web.UI.ImageClickEventHandler(this.Button1_Click);
			this.Button2.Click += new System.Web.UI.ImageClickEventHandler(this.ImageButton2_Click);
			this.Button3.Click += new System.Web.UI.ImageClickEventHandler(this.ImageButton3_Click);
			this.DataGrid1.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.DataGrid1_PageIndexChanged);
			this.DataGrid1.SelectedIndexChanged += new System.EventHandler(this.DataGrid1_SelectedIndexChanged);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		private void Button1_Click(object sender, System.EventArgs e)
		{
		}

		private void ImageButton1_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{

		}

		private void ImageButton2_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			// Column 7 is shown only in the received-active view set up by the image-button
			// handler at the end of the class; the sent and deleted views hide it.
			DataGrid1.Columns[7].Visible=false;
			Session["Status"]="act";
			// Status is set here, but BindDbGrid ignores it for the "from" direction.
			Session["direct"]="from";
			BindDbGrid(Session["Name"].ToString(),Session["Status"].ToString(),Session["direct"].ToString());
		}

		private void ImageButton3_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			DataGrid1.Columns[7].Visible=false;
			// 'del' is the status DelMsg.DoDelete writes, so this view lists received messages the
			// user has deleted.
			Session["Status"]="del";
			Session["direct"]="to";
			BindDbGrid(Session["Name"].ToString(),Session["Status"].ToString(),Session["direct"].ToString());
		}

		private void Button2_Click(object sender, System.EventArgs e)
		{

		}

		private void Button3_Click(object sender, System.EventArgs e)
		{
			
		}

		private void DataGrid1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			
		}

		private void DataGrid1_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
			// The new page index is set before rebinding, and the query runs again with the
			// session's current view so the same list is paged.
			DataGrid1.CurrentPageIndex =e.NewPageIndex;
			BindDbGrid(Session["Name"].ToString(),Session["Status"].ToString(),Session["direct"].ToString());
		} 

		private void Button4_Click(object sender, System.EventArgs e)
		{

		}

		/// <summary>
		/// This overload, which takes ImageClickEventArgs, is the one InitializeComponent attaches
		/// to Button1; it returns the grid to the default received-active view.
		/// </summary>
		private void Button1_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			DataGrid1.Columns[7].Visible=true;
			Session["Status"]="act";
			Session["direct"]="to";
			BindDbGrid(Session["Name"].ToString(),Session["Status"].ToString(),Session["direct"].ToString());
		}
	}
}
