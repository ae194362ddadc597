/*
 * Shows one stored reimbursement-request record in read-only form fields, after checking that the
 * signed-in employee may open the page. Page_Load runs the permission check first, then fills
 * every field through ReadData on each request, postbacks included. The two image buttons send the
 * shown time values on to a shared time page.
 */
using System;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using WebHelp;
using System.Data.OleDb;

namespace VelsaTor.Office
{
	public class NeedReimbView : System.Web.UI.Page
	{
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
		protected System.Web.UI.WebControls.Button btPrint;
		protected FreeTextBoxControls.FreeTextBox Melvovex_TalbeTra_Info;
		protected System.Web.UI.WebControls.Label Msg;

		#region Web 窗体设计器生成的代码
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: 该调用是ASP.NET Web窗体设计器所必需的。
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
			this.ImageButton4.Click += new System.Web.UI.ImageClickEventHandler(this.ImageButton4_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void Page_Load(object sender, System.EventArgs e)
		{
			// A missing session value converts to 0, which is passed on as the employee code; any
			// result below 1 ends the response, so ReadData never runs.
			if(Employee.Employee.getint("c10",Convert.ToInt32(Session["EmployeeCode"]))<1)
			{
				string strScript="<Script language=javascript>";
				strScript+=" alert('很抱歉，您没有访问这个页面的权限。');";
				strScript+="</script>";
				Response.Write(strScript);
				Response.End();
			}
			// The browser runs print() before any postback, and a false return from it cancels the
			// postback.
			btPrint.Attributes["OnClick"]="{return print();}";
			ReadData();	
			
		}
		
		
		private void ImageButton1_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			// The time text is sent wrapped in single quotes, so a value such as 10:30 arrives as
			// StrTime='10:30'.
			Response.Redirect("../include/TimePast.aspx?StrTime='"+Melvovex_TalbeTra_Time.Text+"'");
		}

		private void ImageButton4_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			Response.Redirect("../include/TimePast.aspx?StrTime='"+Melvovex_TalbeTra_OKTime.Text+"'");
		}

		private void ReadData()
		{
			string strSql="";
			string Id=Request.QueryString["id"];
			int IdValue;
			// Only a whole-number id goes into the query text; otherwise the condition becomes
			// "Melvovex_TalbeTra_Id=NULL", which matches no row in SQL, so the fields stay empty
			// and no error appears.
			strSql="select * from  [Melvovex_TalbeTra_NeedReimb] where  Melvovex_TalbeTra_Id="+(int.TryParse(Id, out IdValue) ? IdValue.ToString() : "NULL");
				
			try
			{
				ADOHelper MyData = new ADOHelper();
				OleDbDataReader Dr = MyData.ExecuteRead(strSql);
				// Each matching row overwrites the fields, so if the id matched several rows, the
				// last one read is what shows.
				while (Dr.Read())
				{  
					Melvovex_TalbeTra_Id.Text = Dr["Melvovex_TalbeTra_Id"].ToString();
					Melvovex_TalbeTra_Type.Text = Dr["Melvovex_TalbeTra_Type"].ToString();
					Melvovex_TalbeTra_Title.Text = Dr["Melvovex_TalbeTra_Title"].ToString();
					Melvovex_TalbeTra_Author.Text = Dr["Melvovex_TalbeTra_Author"].ToString();	
					Melvovex_TalbeTra_Time.Text = Dr["Melvovex_TalbeTra_Time"].ToString();
					Melvovex_TalbeTra_Department.Text = Dr["Melvovex_TalbeTra_Department"].ToString();
					Melvovex_TalbeTra_OKTime.Text =Dr["Melvovex_TalbeTra_OKTime"].ToString();	
					Melvovex_TalbeTra_OKMan.Text = Dr["Melvovex_TalbeTra_OKMan"].ToString();
					Melvovex_TalbeTra_Info.Text = Dr["Melvovex_TalbeTra_Info"].ToString();				
					// Only the exact text "Y" ticks the box; any other value, including a null
					// column that reads as empty text, leaves it unticked.
					if ("Y" == Dr["Melvovex_TalbeTra_IsPublic"].ToString())
						Melvovex_TalbeTra_IsPublic.Checked=true;
					else
						Melvovex_TalbeTra_IsPublic.Checked=false;
				}
				MyData.DisposeD();
				Dr.Close();   //关闭DataReader
			}
			catch(Exception exp)
			{
				// A failed query or a missing column shows only its message here, and any fields
				// already set keep their values.
				Msg.Text=exp.Message.ToString();
			}
		}
	}
}
