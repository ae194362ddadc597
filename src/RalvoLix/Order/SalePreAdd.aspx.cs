/*
 * Adds a sale record through a web form. Page_Load checks the session employee's permission level
 * and, on first load, pre-fills a new order number, the employee, the department and the current
 * time. Button3 saves the form as a new Melvovex_TalbeTra_Sale row, then redirects to
 * SalePreAdd1.aspx with the saved values in the query string. Button1 goes back to SalePre.aspx.
 * Makeid builds the order number, both when the page opens and again when the form is saved.
 */
using System;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.OleDb ;
using WebHelp;
namespace  RalvoLix.Order
{
	/// <summary>
	/// SalePreAdd 的摘要说明。
	/// </summary>
	public class SalePreAdd : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label Label1;
		/// <summary>
		/// Starts as "0" on first load; on save it is parsed as an integer, so text that is not a
		/// number throws instead of saving.
		/// </summary>
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Clientid;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Id;
		protected System.Web.UI.WebControls.Label Label8;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Oldid;
		protected System.Web.UI.WebControls.Label Label4;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Employee;
		protected System.Web.UI.WebControls.Label Label3;
		protected System.Web.UI.WebControls.Label Label5;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Department;
		protected System.Web.UI.WebControls.Label Label6;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Time;
		protected System.Web.UI.WebControls.Label Label7;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Info;
		protected System.Web.UI.WebControls.Label Msg;
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.Button Button2;
		protected System.Web.UI.WebControls.TextBox TextBox1;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Client;
		protected System.Web.UI.WebControls.Button Button3;

		/// <summary>
		/// The permission check runs on every request, postbacks included.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			if (Employee.Employee.getint("e2",System.Convert.ToInt32(Session["EmployeeCode"]))<2)
			{
				// Response.End stops the request here, so an employee below level 2 gets only this
				// alert and no pre-filled form.
				string s="<Script language=javascript>";
				s+=" alert('很抱歉，您没有访问这个页面的权限。');";
				s+="</script>";
				Response.Write(s);
				Response.End();
			}
			// Defaults are filled only on the first GET so a postback keeps what the user typed;
			// Session "Name" and "Department" must be set, or ToString throws.
			if(!IsPostBack)
			{
				Melvovex_TalbeTra_Clientid.Text="0";
				Melvovex_TalbeTra_Id.Text =Makeid();
				Melvovex_TalbeTra_Employee.Text=Session["Name"].ToString();
				Melvovex_TalbeTra_Department.Text=Session["Department"].ToString();
				Melvovex_TalbeTra_Time.Text=System.DateTime.Now.ToString();
			}
		}

		#region Web 窗体设计器生成的代码
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
			//
			InitializeComponent();
			// InitializeComponent runs before base.OnInit so the Load and button handlers are
			// attached before those events fire.
			base.OnInit(e);
		}
		
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.Button1.Click += new System.EventHandler(this.Button1_Click);
			this.Button3.Click += new System.EventHandler(this.Button3_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void Button1_Click(object sender, System.EventArgs e)
		{
			Response.Redirect("SalePre.aspx");
		}

		private void Button3_Click(object sender, System.EventArgs e)
		{
			// 保存时重新取号：两人同时打开新增页时不会得到同一单号
			Melvovex_TalbeTra_Id.Text =Makeid();
            ADOHelper ah=new ADOHelper();
			string strAccess;
			// Each text value is quoted with its single quotes doubled, and the client id is
			// written unquoted as a number; DeleteFlag is always stored as 'N'.
			strAccess="insert into Melvovex_TalbeTra_Sale(Melvovex_TalbeTra_Id,Melvovex_TalbeTra_Oldid,Melvovex_TalbeTra_Client,Melvovex_TalbeTra_Clientid," ;
			strAccess=strAccess+"Melvovex_TalbeTra_Employee,Melvovex_TalbeTra_Time,Melvovex_TalbeTra_Info,Melvovex_TalbeTra_Department,DeleteFlag) values (";
			strAccess=strAccess+"'"+Melvovex_TalbeTra_Id.Text.Replace("'","''")+"'";
			strAccess=strAccess+",'"+Melvovex_TalbeTra_Oldid.Text.Replace("'","''")+"'";
			strAccess=strAccess+",'"+Melvovex_TalbeTra_Client.Text.Replace("'","''")+"'";
			strAccess=strAccess+","+System.Convert.ToInt32(Melvovex_TalbeTra_Clientid.Text)+"";
			strAccess=strAccess+",'"+Melvovex_TalbeTra_Employee.Text.Replace("'","''")+"'";
			strAccess=strAccess+",'"+Melvovex_TalbeTra_Time.Text.Replace("'","''")+"'";
			strAccess=strAccess+",'"+Melvovex_TalbeTra_Info.Text.Replace("'","''")+"'";
			strAccess=strAccess+",'"+Melvovex_TalbeTra_Department.Text.Replace("'","''")+"','N')";
					
			// The helper is released only after the insert succeeds; if ExecuteUpdate throws,
			// neither DisposeD nor the redirect runs.
			ah.ExecuteUpdate(strAccess);
			ah.DisposeD();

			Msg.Text="已成功添加记录";	
			string strCookie;
			// Every value is URL-encoded so that spaces, '&' and the date's separators in the time
			// text reach SalePreAdd1.aspx intact.
			strCookie="SalePreAdd1.aspx?Melvovex_TalbeTra_Id="+Server.UrlEncode(Melvovex_TalbeTra_Id.Text)+"&Melvovex_TalbeTra_Oldid="+Server.UrlEncode(Melvovex_TalbeTra_Oldid.Text)+"&Melvovex_TalbeTra_Client="+Server.UrlEncode(Melvovex_TalbeTra_Client.Text)+"&Melvovex_TalbeTra_Clientid="+Server.UrlEncode(Melvovex_TalbeTra_Clientid.Text)+"&";
			strCookie=strCookie+"Melvovex_TalbeTra_Employee="+Server.UrlEncode(Melvovex_TalbeTra_Employee.Text)+"&Melvovex_TalbeTra_Department="+Server.UrlEncode(Melvovex_TalbeTra_Department.Text)+"&";
			strCookie=strCookie+"Melvovex_TalbeTra_Time="+Server.UrlEncode(Melvovex_TalbeTra_Time.Text)+"&Melvovex_TalbeTra_Info="+Server.UrlEncode(Melvovex_TalbeTra_Info.Text)+"&";
			Response.Redirect(strCookie);
			
		}
		
		/// <summary>
		/// Returns "XS" followed by the date as yyyyMMdd and a three-digit sequence. The sequence
		/// continues from the most recent row, ordered by id, when that row's date is today;
		/// otherwise it restarts at 001.
		/// </summary>
		private string Makeid()
		{
			
				ADOHelper ah=new ADOHelper();
			    string strAccess;
			    strAccess="select top 1 Melvovex_TalbeTra_Id from  [Melvovex_TalbeTra_Sale] order by id desc ";
			    // The reader is opened before the try, so the finally below only covers a reader
			    // that was actually returned.
			    OleDbDataReader odr=ah.ExecuteRead(strAccess);
			try
			{

				string stryear=System.DateTime.Now.Year.ToString();
				string strmonth="";
				// Month and day are zero-padded to two digits so that the stored id keeps fixed
				// positions for the Substring calls below.
				if(System.DateTime.Now.Month>9)
					strmonth=System.DateTime.Now.Month.ToString();
				else
					strmonth="0"+System.DateTime.Now.Month.ToString();
				string strday="";
				if(System.DateTime.Now.Day>9)
					strday=System.DateTime.Now.Day.ToString();
				else
					strday="0"+System.DateTime.Now.Day.ToString();
			if(odr.Read())
			{
				string id=odr["Melvovex_TalbeTra_Id"].ToString();
				// The positions assume the stored id has this layout: characters 0-1 are "XS",
				// then 2-5 the year, 6-7 the month, 8-9 the day, and 10-12 the sequence.
				string syear=id.Substring(2,4);
				string smonth=id.Substring(6,2);
				string sday=id.Substring(8,2);
				int num=System.Convert.ToInt32(id.Substring(10,3));
				if(System.Convert.ToInt32(System.DateTime.Now.Year)==System.Convert.ToInt32(syear))
					if(System.Convert.ToInt32(System.DateTime.Now.Month)==System.Convert.ToInt32(smonth))
					   if(System.Convert.ToInt32(System.DateTime.Now.Day)==System.Convert.ToInt32(sday))
						{
						    num=num+1;
							string strnum="";
							// Pads the next number to three digits, for example: a last sequence
							// of 009 gives num 10, then "010"; a last sequence of 004 gives "005";
							// a last sequence of 099 gives "100".
							if(num>9&&num<100)
								strnum="0"+num.ToString();
							else if(num>99&&num<1000)
								strnum=num.ToString();

							else
								strnum="00"+num.ToString();
							return "XS"+syear+smonth+sday+strnum;
						}
			    // Reached when the latest row is from an earlier day, so numbering restarts at 001
			    // for today.
			    return "XS"+stryear+strmonth+strday+"001";
						
			}
			else
			{
				return "XS"+stryear+strmonth+strday+"001";
			}
			}
			finally
			{
				// Closes the reader and then releases the helper, on every return path and on any
				// exception inside the try.
				odr.Close();
				ah.DisposeD();
			}
		}

		private void Melvovex_TalbeTra_Clientid_TextChanged(object sender, System.EventArgs e)
		{
		
		}

      

  

		
	}
}
