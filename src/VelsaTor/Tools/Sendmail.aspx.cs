/*
 * Sends a mail through the jmail component using SMTP settings held in the company table. On first
 * load, getsmtp copies the account, password and server from the first company row into TextBox5,
 * TextBox6 and TextBox7. Button1_Click then builds the message from the form, falling back to
 * built-in values or getpass when those boxes are empty. It reports the recipients or the failure
 * in w1.
 */
namespace VelsaTor.Tools
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	public class Sendmail : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.TextBox TextBox7;
		protected System.Web.UI.WebControls.Label Label9;
		protected System.Web.UI.WebControls.TextBox TextBox6;
		protected System.Web.UI.WebControls.Label Label8;
		protected System.Web.UI.WebControls.TextBox TextBox5;
		protected System.Web.UI.WebControls.Label Label7;
		protected System.Web.UI.WebControls.Label Label5;
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.TextBox TextBox4;
		protected System.Web.UI.WebControls.TextBox TextBox3;
		protected System.Web.UI.WebControls.Label Label3;
		protected System.Web.UI.WebControls.TextBox TextBox2;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.Label w1;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Client;

		private void Page_Load(object sender, System.EventArgs e)
		{
			if (!IsPostBack)
				getsmtp();
		}
		private void getsmtp()
		{
			string str="select top 1 * from  [Melvovex_TalbeTra_Company]";
			WebHelp.ADOHelper oDb =new WebHelp.ADOHelper();
			System.Data.OleDb.OleDbDataReader dr=oDb.ExecuteRead(str);
			// The query returns at most one row, so the loop body runs once or not at all; with no
			// row the boxes stay empty and Button1_Click uses its fallbacks.
			while(dr.Read())
			{
				this.TextBox5.Text=dr["Melvovex_TalbeTra_Manager"].ToString();
				this.TextBox6.Text=dr["Melvovex_TalbeTra_SmtpPassword"].ToString();
				this.TextBox7.Text=dr["Melvovex_TalbeTra_Smtp"].ToString();
			}
			oDb.DisposeD();
			dr.Close();
		}
		private string getpass()
		{
			string str="select top 1 * from  [Melvovex_TalbeTra_Company]";
			WebHelp.ADOHelper oDb =new WebHelp.ADOHelper();
			System.Data.OleDb.OleDbDataReader dr=oDb.ExecuteRead(str);
			// Called only when the password box is empty at send time; if the table has no row, a
			// built-in string is returned instead.
			if (dr.Read())
				return dr["Melvovex_TalbeTra_SmtpPassword"].ToString();
			else
				return "YOUR_SMTP_PASSWORD";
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
		/// 设计器支持所需的方法 - 不要使用代码编辑器来修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.Button1.Click += new System.EventHandler(this.Button1_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		private void Button1_Click(object sender, System.EventArgs e)
		{
			//邮件主题

		    string Title=this.TextBox3.Text;
			//邮件内容
			string BodyText=this.TextBox4.Text;
			string SendUserEmail="";
			// An empty account box falls back to a built-in address, used both as From and as the
			// server user name below.
			if (TextBox5.Text=="")
				SendUserEmail="support@drarevia.com";
			else
				SendUserEmail=TextBox5.Text;
			//邮件接受人用户名
			string ToUserName=Melvovex_TalbeTra_Client.Text;
			//邮件接受人地址
			string ToUserAddr=TextBox2.Text;
			jmail.Message msg=new jmail.MessageClass();
			System.DateTime td=System.DateTime.Now;
			
			msg.Silent=true;
			msg.Logging=true;
			msg.Charset="GB2312";
			msg.From=SendUserEmail;
			if (TextBox5.Text=="")
				msg.MailServerUserName="support@drarevia.com";
			else 
				msg.MailServerUserName=TextBox5.Text;
			if (TextBox6.Text=="")
				msg.MailServerPassWord=getpass();
			else 
				msg.MailServerPassWord=TextBox6.Text;
			msg.Subject=Title;
			msg.Body=BodyText+"<br>本邮件由http://www.Drarevia.com提供发送服务，邮件内容与我们无关。欢迎您使用昕友软件的产品。";
			string tt=ToUserAddr;
			// Recipients are separated by ';'. Each piece is added and listed, including an empty
			// one after a trailing ';', so "a@x;b@y;" gives three entries.
			string[] email=tt.Split(';');
			w1.Text="已发出邮件至：";
			foreach(string i in email)
			{
				w1.Text=w1.Text+"<br>"+i;
				msg.AddRecipient(i,"","");
			}
			bool sent;
			// An empty server box falls back to a built-in host name.
			if (TextBox7.Text=="")
				sent=msg.Send("mail.drarevia.com",false);
			else
				sent=msg.Send(TextBox7.Text,false);
			// On failure the failure text replaces the recipient list built above, so w1 shows
			// only one of the two.
			if (!sent)
				w1.Text="邮件发送失败";
			msg.Close();

		}

		private void DataGrid1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			
		}

		private void Button3_Click(object sender, System.EventArgs e)
		{
			WebHelp.ADOHelper oDb =new WebHelp.ADOHelper();
			string str="update Melvovex_TalbeTra_Company set Melvovex_TalbeTra_Email='"+this.TextBox5.Text.Replace("'","''")+"',"+
				"Melvovex_TalbeTra_SmtpPassword='"+TextBox6.Text.Replace("'","''")+"',"+
				"Melvovex_TalbeTra_Smtp='"+TextBox7.Text.Replace("'","''")+"'";
			oDb.ExecuteUpdate(str);
			w1.Text=str;
			oDb.DisposeD();

		}

		private void TextBox7_TextChanged(object sender, System.EventArgs e)
		{
			
		}
	}
}
