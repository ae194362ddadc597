/*
 * Shows one job record read-only, picked by the "id" query value. Page_Load checks the "b10"
 * permission value and reads the record on every request, and the print button only runs
 * client-side script.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.OleDb;
using System.Linq;
using System.Web.Security;
using System.Web.UI.WebControls.WebParts;
using WebHelp;
using VelsaTor.Include;
using FreeTextBoxControls;
using Employee;

namespace VelsaTor.Human
{
	/// <summary>
	/// JobView 的摘要说明。
	/// </summary>
	public class JobView : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.TextBox Id;
		protected System.Web.UI.WebControls.Label LabelCF;
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.TextBox name;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.TextBox jobtype;
		protected System.Web.UI.WebControls.Label Label3;
		protected System.Web.UI.WebControls.TextBox sex;
		protected System.Web.UI.WebControls.Label Label5;
		protected System.Web.UI.WebControls.TextBox age;
		protected System.Web.UI.WebControls.Label Label4;
		protected System.Web.UI.WebControls.TextBox hukou;
		protected System.Web.UI.WebControls.Label Label7;
		protected System.Web.UI.WebControls.TextBox address;
		protected System.Web.UI.WebControls.Label Label6;
		protected System.Web.UI.WebControls.TextBox phone;
		protected System.Web.UI.WebControls.Label Label8;
		protected System.Web.UI.WebControls.TextBox mobile;
		protected System.Web.UI.WebControls.Label Label9;
		protected System.Web.UI.WebControls.TextBox email;
		protected System.Web.UI.WebControls.Label Label11;
		protected System.Web.UI.WebControls.TextBox homepage;
		protected System.Web.UI.WebControls.Label Label10;
		protected System.Web.UI.WebControls.TextBox code;
		protected System.Web.UI.WebControls.Panel Panel1;
		protected System.Web.UI.WebControls.Button Button5;
		protected System.Web.UI.WebControls.Panel Panel3;
		protected System.Web.UI.WebControls.Button btPrint;
		protected FreeTextBoxControls.FreeTextBox Melvovex_TalbeTra_Info;
		protected System.Web.UI.WebControls.Label Msg;


		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			string str;	
			// Checked on every request, postbacks included; a value below 1 writes an alert and
			// Response.End stops the page.
			if(Employee.Employee.getint("b10",Convert.ToInt32(Session["EmployeeCode"]))<1)
			{			
				str="<Script language=javascript>";
				str+=" alert('很抱歉，您没有访问这个页面的权限。');";    
				str+="</script>";
				Response.Write(str);
				Response.End();	
			}
			// Returning the result of print() from the client handler lets the browser print
			// without a postback when it returns false.
			btPrint.Attributes["OnClick"]="{return print();}";
			// Reloads the record on every request, so the shown fields always come from the
			// database.
			ReadData();
		}

		/*实现数据的绑定*/
		private void ReadData ()
		{ 
			string sql="";
			string id= Request.QueryString ["id"];
			int idValue;
			// A missing or non-numeric id parses to 0, so the query asks for Id=0 instead of
			// throwing.
			int.TryParse(id, out idValue);
			sql="select * from  [Melvovex_TalbeTra_Job] where  Id="+ idValue;
			try
			{
				ADOHelper data=new ADOHelper();
				OleDbDataReader thisread=data.ExecuteRead (sql);
				// Fills the read-only fields from each returned row; with no match they stay
				// empty, and any exception message is shown in Msg instead.
				while(thisread.Read ())
				{	
					//读取数据
					Id.Text=thisread ["Id"].ToString ();
					code.Text =thisread ["code"].ToString ();
					name.Text =thisread ["name"].ToString ();
					jobtype.Text =thisread ["jobtype"].ToString ();
					sex.Text =thisread ["sex"].ToString ();
					age.Text =thisread ["age"].ToString ();
					hukou.Text =thisread ["hukou"].ToString ();
					phone.Text =thisread ["phone"].ToString ();
					email.Text =thisread ["email"].ToString ();
					mobile.Text =thisread ["mobile"].ToString ();
					address.Text =thisread ["address"].ToString ();
					homepage.Text =thisread ["homepage"].ToString ();
					Melvovex_TalbeTra_Info.Text =thisread ["goodat"].ToString ();
				}
				data.DisposeD();
				thisread.Close();
			}
			catch(Exception ss)
			{
				//错误提示
				Msg.Text = ss.Message.ToString();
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
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion


	}
}
