/*
 * Loads one row of Melvovex_TalbeTra_Knowledge, chosen by the "id" query-string value, into the
 * page's form controls. Page_Load first asks Employee.Employee.getint("c7", ...) about the
 * session's EmployeeCode, and a result below 1 ends the response with an alert script. Otherwise
 * it attaches the client print handler and calls ReadData, which fills the controls from the
 * reader and shows any exception message in Msg.
 */
using System;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using WebHelp;
namespace VelsaTor.Office
{
	public class KnowledgeView : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.Label LabelCF;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Id;
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Name;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Class;
		protected System.Web.UI.WebControls.Label Label3;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Prior;
		protected System.Web.UI.WebControls.Label Label6;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Department;
		protected System.Web.UI.WebControls.CheckBox Melvovex_TalbeTra_IsPublic;
		protected System.Web.UI.WebControls.Panel Panel1;
		protected System.Web.UI.WebControls.Button Button5;
		protected System.Web.UI.WebControls.Panel Panel3;
		protected System.Web.UI.WebControls.Label Msg;
		protected System.Web.UI.WebControls.Button btPrint;
		protected FreeTextBoxControls.FreeTextBox Melvovex_TalbeTra_Info;
	
	
		private void Page_Load(object sender, System.EventArgs e)
		{
			// Convert.ToInt32 turns a missing EmployeeCode into 0. Response.End stops the request
			// here, so a result below 1 never reaches ReadData.
			if (Employee.Employee.getint("c7",Convert.ToInt32(Session["EmployeeCode"]))<1)
			{
			string  strScript;
			strScript = "<Script language=javascript>";
			strScript = strScript+" alert('很抱歉，您没有访问这个页面的权限。');";
			strScript = strScript+"</script>";
			Response.Write(strScript);
			Response.End();
			}
		
			// Returning the value of the client-side print() call lets a false result cancel the
			// button's postback.
			btPrint.Attributes["OnClick"]="{return print();}";
			// This runs on every request, postbacks included, so the fields are refilled from the
			// database each time.
			ReadData();
		}

		private void ReadData()
		{
			string mySQL="";
			string id=Request.QueryString["id"];
			int idValue;
			// When id is missing or not a number, TryParse leaves idValue at 0, and the query then
			// asks for id 0.
			int.TryParse(id, out idValue);
			// SQL语句
			mySQL="select * from  [Melvovex_TalbeTra_Knowledge] where  Melvovex_TalbeTra_Id="+idValue;
			try
			{
				// 创建ADO对象实例
				ADOHelper myADO=new ADOHelper();
				System.Data.OleDb.OleDbDataReader myReader=myADO.ExecuteRead(mySQL);

				// If several rows match, the last row's values remain in the controls; if none
				// match, the controls keep their markup values.
				while (myReader.Read())
				{
					Melvovex_TalbeTra_Id.Text= myReader["Melvovex_TalbeTra_Id"].ToString();
					Melvovex_TalbeTra_Name.Text= myReader["Melvovex_TalbeTra_Name"].ToString();
					Melvovex_TalbeTra_Class.Text= myReader["Melvovex_TalbeTra_Class"].ToString();
					Melvovex_TalbeTra_Prior.Text= myReader ["Melvovex_TalbeTra_Prior"].ToString();
					Melvovex_TalbeTra_Department.Text=myReader ["Melvovex_TalbeTra_Department"].ToString();
					Melvovex_TalbeTra_Info.Text= myReader["Melvovex_TalbeTra_Info"].ToString();
					// Only the exact text "Y" checks the box; any other value, including an empty
					// one, clears it.
					if ("Y"==myReader ["Melvovex_TalbeTra_IsPublic"].ToString())
						Melvovex_TalbeTra_IsPublic.Checked=true;
					else 
						Melvovex_TalbeTra_IsPublic.Checked=false;
				}
				// 关闭连接，回收资源
				myADO.DisposeD();
				myReader.Close();
			}
			catch(Exception myError)
			{
				// 显示错误信息
				Msg.Text=myError.Message.ToString();
			}

		}
		/// <summary>
		/// InitializeComponent attaches Page_Load to the Load event before base.OnInit runs.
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
		///		设计器支持所需的方法 - 不要使用代码编辑器修改
		///		此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.btPrint.Click  += new System.EventHandler(this.Button3_Click); 
			this.Load += new System.EventHandler(this.Page_Load);
		}

		/// <summary>
		/// This server click does no work; btPrint's effect comes from the client handler set in
		/// Page_Load.
		/// </summary>
		private void Button3_Click(object sender, System.EventArgs e)
		{
		
		}
	}
}
