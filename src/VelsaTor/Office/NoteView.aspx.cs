/*
 * Shows one note record in a form after a permission check. Page_Load ends the response when
 * Employee.getint for key "c3" and the session's employee code returns below 1. Otherwise it calls
 * ReadData, which copies the row matching the "id" query value into the form's controls.
 */
namespace VelsaTor.Office
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	public class NoteView : System.Web.UI.Page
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
		protected System.Web.UI.WebControls.CheckBox Melvovex_TalbeTra_IsPublic;
		protected System.Web.UI.WebControls.Panel Panel1;
		protected System.Web.UI.WebControls.Button Button5;
		protected FreeTextBoxControls.FreeTextBox Melvovex_TalbeTra_Info;
		protected System.Web.UI.WebControls.Panel Panel3;
		protected System.Web.UI.WebControls.Button btPrint;
		protected System.Web.UI.WebControls.Label Msg;

		/// <summary>
		/// Convert.ToInt32 gives 0 when EmployeeCode is missing from the session, so such a visitor
		/// is checked with code 0.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			if(Employee.Employee.getint("c3",Convert.ToInt32(Session["EmployeeCode"]))<1)
			{
				string ls_temp = "<Script language=javascript>";
				ls_temp += " alert('很抱歉，您没有访问这个页面的权限。');";
				ls_temp += "</script>";
				// Writes a script that shows an alert, then Response.End stops the page before any
				// data is read.
				Response.Write(ls_temp);
				Response.End();
			}
			// A missing id gives null, which differs from "", so ReadData still runs and looks up
			// id 0.
			if(Request.QueryString["id"]!="")
				ReadData();
		}

		#region Web 窗体设计器生成的代码
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
			//
			InitializeComponent();
			// Wiring runs before base.OnInit so Page_Load is attached before the Load event fires.
			base.OnInit(e);
		}
		
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.ImageButton1.Click += new System.Web.UI.ImageClickEventHandler(this.ImageButton1_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion


		private void ImageButton1_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			Response.Redirect("../include/TimePast.aspx?StrTime='"+Melvovex_TalbeTra_Time.Text+"'");
		}

		private void ReadData()//读取数据
		{
			string mySqlStr="";
			string id=Request.QueryString["id"];
			int idValue;
			// When parsing fails, idValue is 0, so text such as "abc" queries id 0, and only a
			// number reaches the SQL string.
			int.TryParse(id,out idValue);
			mySqlStr="select * from  [Melvovex_TalbeTra_Notes] where  Melvovex_TalbeTra_Id="+idValue;
			// Each matching row overwrites the fields, so the last row wins; with no row the
			// controls keep their current values.
			try
			{
				//创建数据库对象
				WebHelp.ADOHelper ado=new WebHelp.ADOHelper();
				//使用sql语句查询数据，返回DataReader对象
				System.Data.OleDb.OleDbDataReader dr=ado.ExecuteRead(mySqlStr);
				//循环读取数据
				while(dr.Read())
				{
					//将数据分别显示在各个字段中
					Melvovex_TalbeTra_Id.Text=dr["Melvovex_TalbeTra_Id"].ToString();
					Melvovex_TalbeTra_Title.Text=dr["Melvovex_TalbeTra_Title"].ToString();
					Melvovex_TalbeTra_Author.Text=dr["Melvovex_TalbeTra_Author"].ToString();
					Melvovex_TalbeTra_Time.Text=dr["Melvovex_TalbeTra_Time"].ToString();
					Melvovex_TalbeTra_Department.Text=dr["Melvovex_TalbeTra_Department"].ToString();
					Melvovex_TalbeTra_Info.Text=dr["Melvovex_TalbeTra_Info"].ToString();
					// Only an exact "Y" checks the box; any other value, including empty, unchecks
					// it.
					if("Y"==dr["Melvovex_TalbeTra_IsPublic"].ToString())
						Melvovex_TalbeTra_IsPublic.Checked=true;
					else
						Melvovex_TalbeTra_IsPublic.Checked=false;
				}
				//释放资源
				ado.DisposeD();
				dr.Close();
			}
			catch(Exception e)
			{
				// A failure while reading or releasing shows the exception message in Msg.
				Msg.Text=e.Message.ToString();
			}	
		
		}
	}
}
