/*
 * Shows one leave record and can pass its times to another page. On each request Page_Load checks
 * the session employee against the "c9" value and stops with an alert if it is below 1. Otherwise
 * it sets up the print button and calls ReadData, which fills the boxes and the checkbox from the
 * row whose id is in the query string. The four image buttons redirect to TimePast.aspx with one
 * time box's text. InitializeComponent attaches these handlers from OnInit, before Load runs.
 */
using System;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.OleDb;
using WebHelp;
using Employee;
namespace VelsaTor.Office
{
	/// <summary>
	/// LeaveView 的摘要说明。
	/// </summary>
	public class LeaveView : System.Web.UI.Page
	{
		#region 控件
		protected System.Web.UI.WebControls.Button Button1;
			
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Id;
		protected System.Web.UI.WebControls.Label LabelCF;
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Title;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Author;
		protected System.Web.UI.WebControls.Label Label3;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Time;
		protected System.Web.UI.WebControls.ImageButton ImageButton1;
		protected System.Web.UI.WebControls.Label Label6;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Department;
		protected System.Web.UI.WebControls.Label Label4;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_StartTime;
		protected System.Web.UI.WebControls.ImageButton Imagebutton2;
		protected System.Web.UI.WebControls.Label Label5;
		protected System.Web.UI.WebControls.ImageButton ImageButton3;
		protected System.Web.UI.WebControls.Label Label8;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_OKTime;
		protected System.Web.UI.WebControls.ImageButton ImageButton4;
		protected System.Web.UI.WebControls.Label Label9;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_OKMan;
		protected System.Web.UI.WebControls.Label Label7;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Type;
		protected System.Web.UI.WebControls.CheckBox Melvovex_TalbeTra_IsPublic;
		protected System.Web.UI.WebControls.Panel Panel1;
		protected System.Web.UI.WebControls.Button Button5;
		protected System.Web.UI.WebControls.Panel Panel3;
		protected System.Web.UI.WebControls.Label Msg;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_EndTime;
		protected System.Web.UI.WebControls.Button btPrint;
		protected FreeTextBoxControls.FreeTextBox Melvovex_TalbeTra_Info;
		#endregion

		/// <summary>
		/// ReadData runs on every load, postbacks included, so when the row exists the boxes are
		/// refilled from the database before any click handler reads them.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			if ( Employee.Employee.getint("c9", Convert.ToInt32(Session["EmployeeCode"])) < 1 )
			{
				// Response.End ends the request here, so a user without the permission never
				// reaches ReadData.
				string tsMessage;
				tsMessage="<Script language=javascript>";
				tsMessage=tsMessage + " alert('很抱歉，您没有访问这个页面的权限。');";
				tsMessage=tsMessage + "</script>";
				Response.Write(tsMessage);
				Response.End ();
			}

			// Returning the value of the page's print() script lets the browser cancel the
			// postback when that script returns false.
			btPrint.Attributes["OnClick"]="{return print();}";
			ReadData();
		}

		private void ReadData()
		{
			string strSql=""; 
			// A missing or non-numeric id makes TryParse leave 0, so the query then looks for id
			// 0.
			string StrId=Request.QueryString["id"];
			int id;
			int.TryParse(StrId, out id);
			
			// Because id is an int, only its digits are put into the SQL text.
			strSql="select * from  [Melvovex_TalbeTra_Leave] where  Melvovex_TalbeTra_Id=" + id ;

			try
			{
    
				ADOHelper ah=new ADOHelper();
				OleDbDataReader dr=ah.ExecuteRead(strSql);
				// If several rows match, the last one read fills the controls; if none match, the
				// controls keep their current values.
				while (dr.Read())
				{
					this.Melvovex_TalbeTra_Id.Text=dr["Melvovex_TalbeTra_Id"].ToString();
					this.Melvovex_TalbeTra_Type.Text=dr["Melvovex_TalbeTra_Type"].ToString();
					this.Melvovex_TalbeTra_Title.Text=dr["Melvovex_TalbeTra_Title"].ToString();
					this.Melvovex_TalbeTra_Author.Text=dr["Melvovex_TalbeTra_Author"].ToString();
					this.Melvovex_TalbeTra_Time.Text=dr["Melvovex_TalbeTra_Time"].ToString();
					this.Melvovex_TalbeTra_StartTime.Text=dr["Melvovex_TalbeTra_StartTime"].ToString();
					this.Melvovex_TalbeTra_EndTime.Text=dr["Melvovex_TalbeTra_EndTime"].ToString();
					this.Melvovex_TalbeTra_Department.Text=dr["Melvovex_TalbeTra_Department"].ToString();
	 
					this.Melvovex_TalbeTra_OKTime.Text=dr["Melvovex_TalbeTra_OKTime"].ToString();
					this.Melvovex_TalbeTra_OKMan.Text=dr["Melvovex_TalbeTra_OKMan"].ToString();

					
					this.Melvovex_TalbeTra_Info.Text=dr["Melvovex_TalbeTra_Info"].ToString();
					// Only the exact text "Y" checks the box; any other value, including a null
					// column that prints as empty, clears it.
					if("Y"==dr["Melvovex_TalbeTra_IsPublic"].ToString())
						this.Melvovex_TalbeTra_IsPublic.Checked=true;
					else
						this.Melvovex_TalbeTra_IsPublic.Checked=false;
					
				}
				ah.DisposeD();
				dr.Close();

				
				
			}
			catch(Exception e1)
			{
				// Any failure while querying or reading shows only the exception message in Msg,
				// and the boxes are not filled by this call.
				Msg.Text = e1.Message.ToString();
				return ;
			}

		}


		#region Web 窗体设计器生成的代码
		/// <summary>
		/// InitializeComponent must run before base.OnInit so that Page_Load and the click handlers
		/// are attached before those events fire.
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
			this.ImageButton1.Click += new System.Web.UI.ImageClickEventHandler(this.ImageButton1_Click);
			this.Imagebutton2.Click += new System.Web.UI.ImageClickEventHandler(this.Imagebutton2_Click);
			this.ImageButton3.Click += new System.Web.UI.ImageClickEventHandler(this.ImageButton3_Click);
			this.ImageButton4.Click += new System.Web.UI.ImageClickEventHandler(this.ImageButton4_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		/// <summary>
		/// The time box text is wrapped in single quotes, so a box holding x sends StrTime='x'; the
		/// three handlers below do the same for the start, approval and end times.
		/// </summary>
		private void ImageButton1_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
Response.Redirect("../include/TimePast.aspx?StrTime='"+ Melvovex_TalbeTra_Time.Text +"'");		
	
		}

		private void Imagebutton2_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
Response.Redirect("../include/TimePast.aspx?StrTime='"+ Melvovex_TalbeTra_StartTime.Text +"'");		
		}

		private void ImageButton4_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
Response.Redirect("../include/TimePast.aspx?StrTime='"+ Melvovex_TalbeTra_OKTime.Text +"'");		
		}

		private void ImageButton3_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
Response.Redirect("../include/TimePast.aspx?StrTime='"+ Melvovex_TalbeTra_EndTime.Text +"'");		
		}
	}
}
