/*
 * Loads one row of the Melvovex_TalbeTra_ShortBoard table, chosen by the id query value, into the
 * page's text boxes, FreeTextBox and checkbox. Page_Load first checks Employee.Employee.getint
 * with key "b6" for the session's EmployeeCode and ends the response on a denial. Otherwise it
 * hooks btPrint to the browser's print() and calls ReadData on every request, postbacks included,
 * so the fields show database values each time. The image button forwards the shown time text to
 * TimePast.aspx.
 */
using System;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using WebHelp;

namespace VelsaTor.Human
{
	/// <summary>
	/// ShortBoardView 的摘要说明。
	/// </summary>
	public class ShortBoardView : System.Web.UI.Page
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
		protected System.Web.UI.WebControls.Label Label5;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Prior;
		protected System.Web.UI.WebControls.Label Label4;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Rate;
		protected System.Web.UI.WebControls.Label Label7;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Department;
		protected System.Web.UI.WebControls.Label Label10;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Employee;
		protected System.Web.UI.WebControls.CheckBox Melvovex_TalbeTra_IsPublic;
		protected System.Web.UI.WebControls.Panel Panel1;
		protected System.Web.UI.WebControls.Button Button5;
		protected System.Web.UI.WebControls.Panel Panel3;
		protected System.Web.UI.WebControls.Button btPrint;
		protected FreeTextBoxControls.FreeTextBox Melvovex_TalbeTra_Info;
		protected System.Web.UI.WebControls.Label Msg;

		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
	
			if(Employee.Employee.getint("b6",Convert.ToInt32(Session["EmployeeCode"]))<1)
			{
				// Reached when getint returns below 1; a missing EmployeeCode converts to 0
				// through Convert.ToInt32 before the call.
				String sc;
				sc= "<Script language=javascript>";
				sc+= " alert('很抱歉，您没有访问这个页面的权限。');"; 
				sc+= "</script>";
				Response.Write(sc);
				// Response.End stops the page here, so ReadData and the print wiring never run for
				// a denied employee.
				Response.End();
			}
			this.btPrint.Attributes["OnClick"]="{return print();}";

			ReadData();

		}

		//读取数据库中数据行
		private void ReadData()
		{
			string strCon;
			strCon="";
			string Owsdn_TalbeTra_Id=Request.QueryString["id"];
			int idValue;
			// A missing or non-numeric id leaves idValue at 0, so the query then asks for Id 0;
			// building the SQL from the int puts only digits into it.
			int.TryParse(Owsdn_TalbeTra_Id,out idValue);
			
			strCon="select * from  "+"[Melvovex_TalbeTra_ShortBoard] where  Melvovex_TalbeTra_Id="+idValue;
 
			
			try
			{
				ADOHelper dt=new ADOHelper();
				
				//使用datareader对象
				System.Data.OleDb.OleDbDataReader myReader= dt.ExecuteRead(strCon);
				
				// With no matching row the fields keep their current values; with several, the
				// last row read wins.
				while(myReader.Read())
				{
					Melvovex_TalbeTra_Id.Text=myReader["Melvovex_TalbeTra_Id"].ToString();
					Melvovex_TalbeTra_Title.Text=myReader["Melvovex_TalbeTra_Title"].ToString();
					Melvovex_TalbeTra_Author.Text=myReader["Melvovex_TalbeTra_Author"].ToString();
					Melvovex_TalbeTra_Time.Text=myReader["Melvovex_TalbeTra_Time"].ToString();
					Melvovex_TalbeTra_Prior.Text=myReader["Melvovex_TalbeTra_Prior"].ToString();
					Melvovex_TalbeTra_Rate.Text=myReader["Melvovex_TalbeTra_Rate"].ToString();
					Melvovex_TalbeTra_Department.Text=myReader["Melvovex_TalbeTra_Department"].ToString();
					Melvovex_TalbeTra_Employee.Text=myReader["Melvovex_TalbeTra_Employee"].ToString();
					Melvovex_TalbeTra_Info.Text=myReader["Melvovex_TalbeTra_Info"].ToString();
					// Only the exact text Y checks the box; any other value, including an empty
					// field, clears it.
					if("Y"==myReader["Melvovex_TalbeTra_IsPublic"].ToString())
						Melvovex_TalbeTra_IsPublic.Checked=true;
					else
						Melvovex_TalbeTra_IsPublic.Checked=false;
				}
				
				//用毕，关闭连接
				dt.DisposeD();
				
				//用毕，关闭记录集
				myReader.Close();

			}
			catch(Exception exp)
			{
				// Any failure while connecting or reading shows up as its message in Msg instead
				// of propagating.
				Msg.Text=exp.Message.ToString();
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
			this.ImageButton1.Click += new System.Web.UI.ImageClickEventHandler(this.ImageButton1_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void ImageButton1_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			// The time text goes unchanged inside single quotes, so 10:30 becomes StrTime='10:30'.
			Response.Redirect("../include/TimePast.aspx?StrTime='"+Melvovex_TalbeTra_Time.Text+"'");		
		}




	}
}
