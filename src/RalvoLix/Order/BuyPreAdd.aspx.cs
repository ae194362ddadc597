/*
 * Creates a purchase order header. On first load it fills in a generated order number, the
 * signed-in employee, the department and the current time. On save it draws a fresh number,
 * inserts the row using quoted text and digit-only numbers, then redirects to BuyPreAdd1.aspx with
 * the entered values in the query string. Makeid reads the newest stored number and continues that
 * day's sequence. The permission check in Page_Load runs on every request and ends the response
 * before any button handler when it fails.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using RalvoLix;
using System.Data.OleDb;

namespace RalvoLix.Order
{
	///<summary>
	///BuyPreAdd 的摘要说明。
	///</summary>
	public class BuyPreAdd : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Id;
		protected System.Web.UI.WebControls.Label Label3;
		protected System.Web.UI.WebControls.Label Label4;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Employee;
		protected System.Web.UI.WebControls.Label Label5;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Department;
		protected System.Web.UI.WebControls.Label Label6;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Time;
		protected System.Web.UI.WebControls.Label Label7;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Info;
		protected System.Web.UI.WebControls.Label Msg;
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.Button Button2;
		protected System.Web.UI.WebControls.Button Button3;
		protected System.Web.UI.WebControls.Label Label8;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Oldid;
		protected System.Web.UI.WebControls.TextBox Providername;
		protected System.Web.UI.WebControls.TextBox ProviderID;
		protected System.Web.UI.WebControls.Label Label9;
		protected System.Web.UI.WebControls.TextBox ShipName;
		protected System.Web.UI.WebControls.Label Label10;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_TranType;
		protected System.Web.UI.WebControls.Label Label11;
		protected System.Web.UI.WebControls.TextBox ShipPostalCode;
		protected System.Web.UI.WebControls.TextBox TextBox1;

		/// <summary>
		/// Click handlers run after Load, so Response.End here also stops them. A missing
		/// EmployeeCode session value converts to 0 and is checked like any other code.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			if (Employee.Employee.getint("d1",System.Convert.ToInt32(Session["EmployeeCode"]))<2)
			{
				string s="<Script language=javascript>";
				s+=" alert('很抱歉，您没有访问这个页面的权限。');";
				s+="</script>";
				Response.Write(s);
				Response.End();
			}
			// Defaults are set only on the first request. On postback the text boxes keep the
			// posted values, so the saved time is when the form was opened, not when it was saved.
			if (!IsPostBack)
			{
				// A starting value of 0 passes through SqlNumber unchanged into the unquoted
				// Clientid column.
				this.ProviderID.Text="0";
				
				this.Melvovex_TalbeTra_Id.Text = this.Makeid();
				this.Melvovex_TalbeTra_Employee.Text=Session["Name"].ToString();
				this.Melvovex_TalbeTra_Department.Text=Session["Department"].ToString();
				this.Melvovex_TalbeTra_Time.Text=DateTime.Now.ToString();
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
			this.Providername.TextChanged += new System.EventHandler(this.Melvovex_TalbeTra_Client_TextChanged);
			this.Button1.Click +=new EventHandler(Button1_Click);
			this.Button2.Click +=new EventHandler(Button2_Click);
			this.Button3.Click +=new EventHandler(Button3_Click);
			
			this.Load += new System.EventHandler(this.Page_Load);

			

		}


		#endregion

		private void Button1_Click(object sender, System.EventArgs e)
		{
			this.Response.Redirect("BuyPre.aspx");
		}


		private void Button2_Click(object sender, System.EventArgs e)
		{
		
		}
		#region
		/// <summary>
		/// Builds "CG" plus a four-digit year, two-digit month, two-digit day and a three-digit
		/// sequence, 13 characters in all. If the newest row's embedded date is today, its sequence
		/// is incremented; otherwise the sequence restarts at 001. For example, a stored number
		/// from today ending "041" yields one ending "042".
		/// </summary>
		private string Makeid()
		{
			string SSQL="select top 1 Melvovex_TalbeTra_Id from  [Melvovex_TalbeTra_BuyOrder] order by id desc ";
			WebHelp.ADOHelper MyCommHelper=new WebHelp.ADOHelper();
			OleDbDataReader rs=MyCommHelper.ExecuteRead(SSQL);
			try
			{
			// Month and day are zero-padded, so 3 becomes "03" and the date fields keep fixed
			// positions.
			string i=System.DateTime.Now.Year.ToString();
			string j="";
			if(System.DateTime.Now.Month>9) j=System.DateTime.Now.Month.ToString();
			else j="0"+System.DateTime.Now.Month.ToString();
			string k="";
			if(System.DateTime.Now.Day>9) k=System.DateTime.Now.Day.ToString();
			else k="0"+System.DateTime.Now.Day.ToString();

			

			string u1,u2,u3,u4;
			int u5;
			string u5_1;
			if(rs.Read())
			{
				u1=(string)rs["Melvovex_TalbeTra_Id"].ToString();

			// These offsets match the layout built here: year at 2 to 5, month at 6 to 7, day at 8
			// to 9, sequence at 10 to 12.
			u2=u1.Substring(2,4);
			u3=u1.Substring(6,2);
			u4=u1.Substring(8,2);
			u5=Convert.ToInt32(u1.Substring(10,3));
		if(Convert.ToInt32(DateTime.Now.Year)==Convert.ToInt32(u2))
			if(Convert.ToInt32(DateTime.Now.Month)==Convert.ToInt32(u3))
				if(Convert.ToInt32(DateTime.Now.Day)==Convert.ToInt32(u4))
				{
					u5=u5+1;
					u5_1="";
					// Pads back to three digits: 8 becomes "008", 42 becomes "042", 100 stays
					// "100".
					if(u5>9 && u5<100) u5_1="0"+u5.ToString();
					else if(u5>99 && u5<1000) u5_1=u5.ToString();
					else u5_1="00"+u5.ToString();
					return  "CG" + u2 + u3 + u4 + u5_1;
				}
			// The last number is from another day, so the sequence starts over.
			return  "CG" + i + j + k + "001";

				
			}
			else
			{
				return "CG" + i + j + k + "001";
			}
			}
			finally
			{
				// Runs on every return path above, closing the reader before the helper is
				// disposed.
				rs.Close();
				MyCommHelper.DisposeD();
			}
		}
			#endregion

		/// <summary>
		/// Doubles each single quote so a value like it's stays inside its quoted SQL literal. A
		/// null value is returned as null.
		/// </summary>
		private static string SqlText(string value)
		{
			return value == null ? null : value.Replace("'", "''");
		}

		/// <summary>
		/// Returns the value only if it is a non-empty run of ASCII digits, otherwise "0". For
		/// example, "15" stays "15", while "", "-3" and "1.5" all become "0".
		/// </summary>
		private static string SqlNumber(string value)
		{
			if (value == null || value.Length == 0) return "0";
			for (int n = 0; n < value.Length; n++)
			{
				if (value[n] < '0' || value[n] > '9') return "0";
			}
			return value;
		}

		private void Button3_Click(object sender, System.EventArgs e)
		{
			// 保存时重新取号：两人同时打开新增页时不会得到同一单号
			this.Melvovex_TalbeTra_Id.Text = this.Makeid();
			WebHelp.ADOHelper MyCommHelper=new WebHelp.ADOHelper();
			string strSql;
			strSql="insert into Melvovex_TalbeTra_BuyOrder(" ; 
			strSql=strSql + "Melvovex_TalbeTra_Id,";
			strSql=strSql + "Melvovex_TalbeTra_Oldid,";
			strSql=strSql + "Melvovex_TalbeTra_Client,";
			strSql=strSql + "Melvovex_TalbeTra_Clientid,";
			strSql=strSql + "Melvovex_TalbeTra_Employee,";
			strSql=strSql + "Melvovex_TalbeTra_Time,";
			strSql=strSql + "Melvovex_TalbeTra_Info,";
			strSql=strSql + "Melvovex_TalbeTra_Department,";
			strSql=strSql + "ShipName,";
			strSql=strSql + "Melvovex_TalbeTra_TranType,";
			strSql=strSql + "ShipPostalCode,";
			strSql=strSql + "DeleteFlag)";
			// Text columns are quoted after SqlText, Clientid is written bare through SqlNumber,
			// and DeleteFlag is 'N' for each new row.
			strSql=strSql + " values ('" + SqlText(this.Melvovex_TalbeTra_Id.Text) + "','" + SqlText(this.Melvovex_TalbeTra_Oldid.Text)+ "','" + SqlText(this.Providername.Text)  + "',"+ SqlNumber(this.ProviderID.Text) + ",'" +SqlText(this.Melvovex_TalbeTra_Employee.Text) + "','"+ SqlText(this.Melvovex_TalbeTra_Time.Text) + "','"+ SqlText(this.Melvovex_TalbeTra_Info.Text) + "','" + SqlText(this.Melvovex_TalbeTra_Department.Text) + "','";
			strSql=strSql + SqlText(this.ShipName.Text)+ "','" + SqlText(this.Melvovex_TalbeTra_TranType.Text) + "','" + SqlText(this.ShipPostalCode.Text)+ "'";
			strSql=strSql + ",'N')";
			MyCommHelper.ExecuteUpdate(strSql);
			MyCommHelper.DisposeD();
			Msg.Text="已成功添加记录";

			string urlstr;
			// Each value is URL-encoded so that an & or a space in the entered text cannot split
			// the query string.
			urlstr="BuyPreAdd1.aspx?Melvovex_TalbeTra_Id=" + Server.UrlEncode(this.Melvovex_TalbeTra_Id.Text)+ "&Melvovex_TalbeTra_Oldid="+Server.UrlEncode(this.Melvovex_TalbeTra_Oldid.Text) +"&Melvovex_TalbeTra_Clientid=" + Server.UrlEncode(this.ProviderID.Text)+ "&Melvovex_TalbeTra_Client=" + Server.UrlEncode(this.Providername.Text) +"&";
			urlstr=urlstr + "Melvovex_TalbeTra_Employee=" + Server.UrlEncode(this.Melvovex_TalbeTra_Employee.Text) + "&Melvovex_TalbeTra_Department=" + Server.UrlEncode(this.Melvovex_TalbeTra_Department.Text) +"&";
			urlstr=urlstr + "Melvovex_TalbeTra_Time=" + Server.UrlEncode(this.Melvovex_TalbeTra_Time.Text) + "&Melvovex_TalbeTra_Info=" + Server.UrlEncode(this.Melvovex_TalbeTra_Info.Text) +"&";
			
			urlstr=urlstr + "ShipPostalCode=" + Server.UrlEncode(this.ShipPostalCode.Text) +"&";
			Response.Redirect(urlstr);
		}

		private void Melvovex_TalbeTra_Client_TextChanged(object sender, System.EventArgs e)
		{

		}
	}
}
