/*
 * Shows one record from the Melvovex_TalbeTra_ChairTalk table in a form of text boxes, a check box
 * and a rich text editor. On every request, Page_Load first checks a permission value for the
 * session's employee code. When that value is below 1, it writes an alert script and ends the
 * response. Otherwise it wires the print button and calls ReadData, which selects the row matching
 * the id query-string value and copies each column into its control. The two image buttons
 * redirect to a time page, passing the start or end time text.
 */
namespace VelsaTor.Office
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using WebHelp;
	using System.Data.OleDb;

	/// <summary>
	///		TrainView 的摘要说明。
	/// </summary>
	public class TrainView : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.Label LabelCF;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Id;
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Name;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_ChairMan;
		protected System.Web.UI.WebControls.Label Label3;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_StartTime;
		protected System.Web.UI.WebControls.ImageButton ImageButton1;
		protected System.Web.UI.WebControls.Label Label6;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_EndTime;
		protected System.Web.UI.WebControls.ImageButton ImageButton2;
		protected System.Web.UI.WebControls.Label Label4;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Pay;
		protected System.Web.UI.WebControls.Label Label5;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Address;
		protected System.Web.UI.WebControls.Label Label10;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Department;
		protected System.Web.UI.WebControls.Label Label7;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_JionMan;
		protected System.Web.UI.WebControls.CheckBox Melvovex_TalbeTra_IsPublic;
		protected System.Web.UI.WebControls.Panel Panel1;
		protected System.Web.UI.WebControls.Button Button5;
		protected System.Web.UI.WebControls.Panel Panel3;
		protected System.Web.UI.WebControls.Button btPrint;
		protected FreeTextBoxControls.FreeTextBox Melvovex_TalbeTra_Info;
		protected System.Web.UI.WebControls.Label Msg;
        private void Page_Load(object sender, System.EventArgs e)
        {
            // Convert.ToInt32 turns a missing session value (null) into 0, so a visitor without an
            // employee code is checked as employee 0; any result below 1 denies access.
            if (Employee.Employee.getint("c2", Convert.ToInt32(Session["EmployeeCode"])) < 1)
            {
                string @myStr = "<Script language=javascript>";
                myStr += " alert('很抱歉，您没有访问这个页面的权限。');";
                myStr += "</script>";
                Response.Write(myStr);
                // Response.End stops page processing here, so a denied user never reaches
                // ReadData.
                Response.End();
            }
            // 在此处放置用户代码以初始化页面
            btPrint.Attributes["OnClick"] = "{return print();}";
            // There is no IsPostBack check, so the controls are refilled from the database on
            // postbacks too, replacing any edited text.
            ReadData();
        }

		#region Web 窗体设计器生成的代码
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
			this.ImageButton1.Click += new System.Web.UI.ImageClickEventHandler(this.ImageButton1_Click);
			this.ImageButton2.Click += new System.Web.UI.ImageClickEventHandler(this.ImageButton2_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void ImageButton1_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			// The start time text is wrapped in single quotes, so a value of 9:00 becomes
			// StrTime='9:00'.
			Response.Redirect("../include/TimePast.aspx?StrTime='"+Melvovex_TalbeTra_StartTime.Text+"'");
		}

		private void ImageButton2_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			// Same as ImageButton1_Click, but passes the end time text.
			Response.Redirect("../include/TimePast.aspx?StrTime='"+Melvovex_TalbeTra_EndTime.Text+"'");
		}
		private void ReadData()
		{
			string @strsql="";
			string lid=Request.QueryString["id"];
			int id;
			// TryParse leaves id at 0 when the id parameter is missing or not a number, so the
			// query then looks for id 0.
			int.TryParse(lid,out id);

			// Because id is an int, only a number is concatenated; for example, ?id=12 ends the
			// query with Melvovex_TalbeTra_Id=12.
			strsql="select * from  [Melvovex_TalbeTra_ChairTalk] where  Melvovex_TalbeTra_Id="+id;
			try
			{
				ADOHelper myado=new ADOHelper();
				OleDbDataReader ds=myado.ExecuteRead(strsql);
				// Each matching row overwrites the same controls, so the last row wins; with no
				// row the controls keep their current values.
				while( ds.Read())
				{
					this.Melvovex_TalbeTra_Id.Text=ds["Melvovex_TalbeTra_Id"].ToString();
					this.Melvovex_TalbeTra_Name.Text=ds["Melvovex_TalbeTra_Name"].ToString();
					this.Melvovex_TalbeTra_ChairMan.Text=ds["Melvovex_TalbeTra_ChairMan"].ToString();
					this.Melvovex_TalbeTra_StartTime.Text=(ds["Melvovex_TalbeTra_StartTime"].ToString());
					this.Melvovex_TalbeTra_Address.Text=ds["Melvovex_TalbeTra_Address"].ToString();
					this.Melvovex_TalbeTra_Pay.Text=ds["Melvovex_TalbeTra_Pay"].ToString();
					this.Melvovex_TalbeTra_Department.Text=ds["Melvovex_TalbeTra_Department"].ToString();
					this.Melvovex_TalbeTra_EndTime.Text=(ds["Melvovex_TalbeTra_EndTime"].ToString());
					this.Melvovex_TalbeTra_JionMan.Text=ds["Melvovex_TalbeTra_JionMan"].ToString();
					this.Melvovex_TalbeTra_Info.Text=ds["Melvovex_TalbeTra_Info"].ToString();
					// Only the exact string Y checks the box; any other value clears it, including
					// a database null, whose ToString is empty.
					if("Y"==ds["Melvovex_TalbeTra_IsPublic"].ToString())
						Melvovex_TalbeTra_IsPublic.Checked=true;
					else Melvovex_TalbeTra_IsPublic.Checked=false;

				}
				myado.DisposeD();
				ds.Close();
			}
			catch(Exception err)
			{
				// Any failure in the query or read shows its message in Msg, and the controls keep
				// whatever was set before the failure.
				Msg.Text=err.Message.ToString();
			}
		}
	}
}
