/*
 * Shows one meeting record read-only. Page_Load runs on every request: if Employee.getint("c1",
 * employee code) is below 1, it writes an alert script and ends the response. Otherwise it hooks
 * the print button to the browser and calls ReadData, which fills the controls with the same
 * visibility test as the edit page. Only the two time buttons and Load are wired to handlers.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using WebHelp;

namespace VelsaTor.Office
{
	public class MeetingView : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Id;
		protected System.Web.UI.WebControls.Label LabelCF;
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Name;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Chair;
		protected System.Web.UI.WebControls.Label Label3;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_StartTime;
		protected System.Web.UI.WebControls.ImageButton ImageButton1;
		protected System.Web.UI.WebControls.Label Label5;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_EndTime;
		protected System.Web.UI.WebControls.ImageButton Imagebutton2;
		protected System.Web.UI.WebControls.Label Label4;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_People;
		protected System.Web.UI.WebControls.Label Label7;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Prior;
		protected System.Web.UI.WebControls.Label Label10;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Department;
		protected System.Web.UI.WebControls.CheckBox Melvovex_TalbeTra_IsPublic;
		protected System.Web.UI.WebControls.Panel Panel1;
		protected System.Web.UI.WebControls.Button Button5;
		protected System.Web.UI.WebControls.Panel Panel3;
		protected System.Web.UI.WebControls.Label Msg;
		protected System.Web.UI.WebControls.Button btPrint;
		protected FreeTextBoxControls.FreeTextBox Melvovex_TalbeTra_Info;
		#region Web 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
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
            this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void Page_Load(object sender, System.EventArgs e)
		{
			// Response.End stops the request here, so a user without the permission gets the alert
			// and no record data.
			if(Employee.Employee.getint("c1",Convert.ToInt32(Session["EmployeeCode"]))<1)
			{					
				string sScript ;
				sScript = "<Script language=javascript>";
				sScript+=" alert('很抱歉，您没有访问这个页面的权限。');";
				sScript+="</script>";
				Response.Write(sScript); 
				Response.End(); 
			}
			// The button's client click calls print() and returns its result, which decides
			// whether the button also posts back.
			btPrint.Attributes["OnClick"]="{return print();}";
			// ReadData runs on postbacks too, so the fields are read from the database again on
			// every request.
			ReadData();			
		}		
		#region 自己的代码开始

		private void ImageButton1_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			Response.Redirect("../include/TimePast.aspx?StrTime='"+Melvovex_TalbeTra_StartTime.Text+"'");		
		}
		private void Imagebutton2_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			Response.Redirect("../include/TimePast.aspx?StrTime='"+Melvovex_TalbeTra_EndTime.Text+"'");
		}
		//读取数据函数
		private void ReadData()
		{
			string sql="";
			string id=Request.QueryString["id"];
			int idValue;
			// A missing or non-numeric id leaves idValue at 0, so the query is always a plain
			// integer comparison.
			int.TryParse(id, out idValue);
			sql="select * from  [Melvovex_TalbeTra_Meeting] where  Melvovex_TalbeTra_Id="+idValue;
			try
			{
				ADOHelper objado=new ADOHelper();
				System.Data.OleDb.OleDbDataReader obdr=objado.ExecuteRead(sql);
				// A record that is not public, belongs to another department and whose viewer's
				// RightCode lacks the admin role ends the loop before any field is filled.
				while(obdr.Read())
				{
					//非公开的会议只有本部门和系统管理员可以查看
					if("Y"!=obdr["Melvovex_TalbeTra_IsPublic"].ToString() && obdr["Melvovex_TalbeTra_Department"].ToString()!=Session["Department"].ToString() && !WebHelp.Stringhelp.IsIn(Session["RightCode"].ToString(),"系统管理员"))
						break;
					Melvovex_TalbeTra_Id.Text=obdr["Melvovex_TalbeTra_Id"].ToString();
					Melvovex_TalbeTra_Name.Text=obdr["Melvovex_TalbeTra_Name"].ToString();
					Melvovex_TalbeTra_Chair.Text=obdr["Melvovex_TalbeTra_Chair"].ToString();
					Melvovex_TalbeTra_StartTime.Text=obdr["Melvovex_TalbeTra_StartTime"].ToString();
					Melvovex_TalbeTra_EndTime.Text=obdr["Melvovex_TalbeTra_EndTime"].ToString();
					Melvovex_TalbeTra_People.Text=obdr["Melvovex_TalbeTra_People"].ToString();
					Melvovex_TalbeTra_Prior.Text=obdr["Melvovex_TalbeTra_Prior"].ToString();
					Melvovex_TalbeTra_Department.Text=obdr["Melvovex_TalbeTra_Department"].ToString();
					Melvovex_TalbeTra_Info.Text=obdr["Melvovex_TalbeTra_Info"].ToString();
					if("Y"== obdr["Melvovex_TalbeTra_IsPublic"].ToString())
						Melvovex_TalbeTra_IsPublic.Checked =true;
					else
						Melvovex_TalbeTra_IsPublic.Checked=false;
				}
				objado.DisposeD();
				obdr.Close();
			}
			catch(Exception ee)
			{
				// Query or read failures show up in Msg and leave the fields empty.
				Msg.Text = ee.Message.ToString(); 
			}
		}
	
		#endregion		
	}
}
