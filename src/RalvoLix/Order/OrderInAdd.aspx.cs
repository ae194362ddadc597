/*
 * Records the receipt of a purchase order into stock. On the first load the page checks a
 * permission value. It then fills the receiver fields from the session and the current time, and
 * loads the order named by the "id" query string into the text boxes. Saving writes the receiver,
 * storehouse, time and notes back to that order row and sets IsOrderIn to 'Y'. It then redirects
 * to OrderInAdd1.aspx with every field in the query string. Between load and save, the order key
 * is carried only by the Melvovex_TalbeTra_Id text box.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using WebHelp;

namespace RalvoLix.Order
{
	public class OrderInAdd : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Clientid;
		protected System.Web.UI.WebControls.Label Label2;
		/// <summary>
		/// Filled by BindOrderIn; Button3_Click puts its posted text into the update's where
		/// clause, so the row that gets updated is whatever key this box holds at save time.
		/// </summary>
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Id;
		protected System.Web.UI.WebControls.Label Label8;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Oldid;
		protected System.Web.UI.WebControls.Label Label4;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Employee;
		protected System.Web.UI.WebControls.Label Label3;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Client;
		protected System.Web.UI.WebControls.Label Label5;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Department;
		protected System.Web.UI.WebControls.Label Label6;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Time;
		protected System.Web.UI.WebControls.Label Label9;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_SEmployee;
		protected System.Web.UI.WebControls.Label Label10;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_SDepartment;
		protected System.Web.UI.WebControls.Label Label11;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Storehouse;
		protected System.Web.UI.WebControls.Label Label12;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_STime;
		protected System.Web.UI.WebControls.Label Label7;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Info;
		protected System.Web.UI.WebControls.Label Label13;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_SInfo;
		protected System.Web.UI.WebControls.Label Msg;
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.Button Button2;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Storehouseid;
		protected System.Web.UI.WebControls.TextBox TextBox1;
		protected System.Web.UI.WebControls.Button Button3;
	
		/// <summary>
		/// Runs on every request, postbacks included, so the check also guards the save button.
		/// When Employee.Employee.getint for "f6" and the session's employee code returns less than
		/// 2, an alert script is written and Response.End stops the page before any click handler
		/// runs. A missing EmployeeCode converts to 0.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			if (Employee.Employee.getint("f6",System.Convert.ToInt32(Session["EmployeeCode"]))<2)
			{
				string s="<Script language=javascript>";
				s+=" alert('很抱歉，您没有访问这个页面的权限。');";
				s+="</script>";
				Response.Write(s);
				Response.End();
			}
			// Defaults are set only on the first request, so on postback the boxes keep the posted
			// values and the user's edits survive. Session "Name" and "Department" must be present
			// here, or ToString throws.
			if (!IsPostBack) 
			{
				Melvovex_TalbeTra_SEmployee.Text=Session["Name"].ToString();
				Melvovex_TalbeTra_SDepartment.Text=Session["Department"].ToString();
				// Stored as text in the server's current culture format, and this same string is
				// later written to the STime column.
				Melvovex_TalbeTra_STime.Text=DateTime.Now.ToString();
				BindOrderIn(Request.QueryString["id"]);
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
		/// 设计器支持所必需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.Button1.Click += new System.EventHandler(this.Button1_Click);
			this.Button3.Click += new System.EventHandler(this.Button3_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		/// <summary>
		/// Goes back to OrderIn.aspx without saving anything.
		/// </summary>
		private void Button1_Click(object sender, System.EventArgs e)
		{
			Response.Redirect("OrderIn.aspx");
		}

		/// <summary>
		/// Doubles each single quote so the value can sit inside a quoted SQL literal, e.g. O'Neil
		/// becomes O''Neil. Null stays null, and string concatenation then renders it as nothing.
		/// </summary>
		private static string SqlText(string value)
		{
			if(value==null) return null;
			return value.Replace("'","''");
		}

    private void BindOrderIn(string id)
    {

      // With no id query string, the condition becomes Melvovex_TalbeTra_Id=''. Only rows with
      // DeleteFlag 'N' are read.
      string strSql = "select * from Melvovex_TalbeTra_BuyOrder where Melvovex_TalbeTra_Id='" + SqlText(id) + "' and  DeleteFlag='N' ";
      ADOHelper cn = new ADOHelper();
      System.Data.OleDb.OleDbDataReader dr = cn.ExecuteRead(strSql);
      // Only the first matching row is used; if none matches, the boxes stay empty and no message
      // is shown.
      if (dr.Read())
      {
        Melvovex_TalbeTra_Id.Text = dr["Melvovex_TalbeTra_Id"].ToString();
        Melvovex_TalbeTra_Oldid.Text = dr["Melvovex_TalbeTra_Oldid"].ToString();
        Melvovex_TalbeTra_Client.Text = dr["Melvovex_TalbeTra_Client"].ToString();
        Melvovex_TalbeTra_Employee.Text = dr["Melvovex_TalbeTra_Employee"].ToString();
        Melvovex_TalbeTra_Department.Text = dr["Melvovex_TalbeTra_Department"].ToString();
        Melvovex_TalbeTra_Time.Text = dr["Melvovex_TalbeTra_Time"].ToString();
        Melvovex_TalbeTra_Info.Text = dr["Melvovex_TalbeTra_Info"].ToString();

      }
      cn.DisposeD();
      dr.Close();
    }

		/// <summary>
		/// The update has no DeleteFlag condition, so it applies to whatever row carries the key,
		/// deleted or not.
		/// </summary>
		private void Button3_Click(object sender, System.EventArgs e)
        {
            string str;
			ADOHelper RecCn = new ADOHelper();
			string strSql = "update Melvovex_TalbeTra_BuyOrder set Melvovex_TalbeTra_SEmployee='" + SqlText(Melvovex_TalbeTra_SEmployee.Text) + "', ";
			strSql = strSql + "Melvovex_TalbeTra_SDepartment='" + SqlText(Melvovex_TalbeTra_SDepartment.Text) + "',";
			strSql = strSql + "Melvovex_TalbeTra_Storehouse='" + SqlText(Melvovex_TalbeTra_Storehouse.Text) + "',";
			strSql = strSql + "Melvovex_TalbeTra_STime='" + SqlText(Melvovex_TalbeTra_STime.Text) + "',";
            strSql = strSql + "Melvovex_TalbeTra_SInfo='" + SqlText(Melvovex_TalbeTra_SInfo.Text) + "',IsOrderIn='Y' where Melvovex_TalbeTra_Id='" + SqlText(Melvovex_TalbeTra_Id.Text) + "'";
			RecCn.ExecuteUpdate(strSql);
			RecCn.DisposeD();
			Msg.Text="已保存记录";
            // Each value is URL-encoded so spaces, ampersands and non-ASCII text survive the query
            // string, and the next page receives both the loaded order fields and the receipt
            // fields.
            str = "OrderInAdd1.aspx?Melvovex_TalbeTra_Id=" + Server.UrlEncode(Melvovex_TalbeTra_Id.Text) + "&Melvovex_TalbeTra_Client=" + Server.UrlEncode(Melvovex_TalbeTra_Client.Text) + "&";
            str = str + "Melvovex_TalbeTra_Employee=" + Server.UrlEncode(Melvovex_TalbeTra_Employee.Text) + "&Melvovex_TalbeTra_Department=" + Server.UrlEncode(Melvovex_TalbeTra_Department.Text) + "&";
			str = str + "Melvovex_TalbeTra_Time=" + Server.UrlEncode(Melvovex_TalbeTra_Time.Text) + "&Melvovex_TalbeTra_Info=" + Server.UrlEncode(Melvovex_TalbeTra_Info.Text) + "&";
            str = str + "Melvovex_TalbeTra_SEmployee=" + Server.UrlEncode(Melvovex_TalbeTra_SEmployee.Text) + "&Melvovex_TalbeTra_SDepartment=" + Server.UrlEncode(Melvovex_TalbeTra_SDepartment.Text) + "&";
            str = str + "Melvovex_TalbeTra_Storehouse=" + Server.UrlEncode(Melvovex_TalbeTra_Storehouse.Text) + "&Melvovex_TalbeTra_STime=" + Server.UrlEncode(Melvovex_TalbeTra_STime.Text) + "&";
            str = str + "Melvovex_TalbeTra_SInfo=" + Server.UrlEncode(Melvovex_TalbeTra_SInfo.Text) + "";
            Response.Redirect(str);
		
		}
	}
}
