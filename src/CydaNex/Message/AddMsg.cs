/*
 * Code-behind for a page that composes an internal message, stores it as a database row and
 * optionally emails it. On first load, Page_Load pre-fills the sender from the session and the
 * recipient and title from the query string. A send click runs ValidateCustom, then PostMsg to
 * insert the row, with the body run through EncryptString when Checkbox2 is ticked. An email copy
 * goes out afterwards if an address was entered. The checkbox handlers only reveal the two
 * password boxes that EncryptString needs.
 */
using System;
using System.Collections;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.IO;  
using System.Security; 
using System.Security.Cryptography; 
using WebHelp;

namespace CydaNex.Message
{
	/// <summary>
	///		AddMsg 摘要说明。
	/// </summary>
	public class AddMsg : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.Label Label3;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Info;
		protected System.Web.UI.WebControls.Label Melvovex_TalbeTra_From;
		protected System.Web.UI.WebControls.CheckBox CheckBox1;
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.Button Button2;
		protected System.Web.UI.WebControls.Label Msg;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Title;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Email;
		protected System.Web.UI.WebControls.DropDownList Melvovex_TalbeTra_Type;
		protected System.Web.UI.WebControls.Button Button3;
		protected System.Web.UI.WebControls.DataGrid DGValidate;
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Employee;
		protected System.Web.UI.WebControls.Label Msg1;
		protected System.Web.UI.WebControls.CheckBox Checkbox2;
		protected System.Web.UI.WebControls.Label LM1;
		protected System.Web.UI.WebControls.TextBox TM1;
		protected System.Web.UI.WebControls.Label LM2;
		protected System.Web.UI.WebControls.TextBox TM2;
		protected System.Web.UI.WebControls.CheckBox CheckBox3;
		protected System.Web.UI.WebControls.Label Label5;
	
		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始
			if(!IsPostBack)
			{
				// Runs only on the first request, so later postbacks keep what the user typed. A
				// "Re" type pre-fills a reply: from=Ann and title=Hi gives recipient Ann and title
				// "Re: Hi". Both branches need Session["Name"] to be set, or ToString throws.
				if(Request.QueryString["type"] == "Re")
				{
					Button2.Text = "回复消息";
					Melvovex_TalbeTra_Employee.Text = Request.QueryString["from"];
					Melvovex_TalbeTra_Title.Text = "Re: "+Request.QueryString["title"];
					Melvovex_TalbeTra_From.Text = Session["Name"].ToString();
				}
				else
				{
					Button2.Text = "写新消息";
					Melvovex_TalbeTra_From.Text = Session["Name"].ToString();
					Melvovex_TalbeTra_Employee.Text = Request.QueryString["to"];
					// A recipient fixed by the query string hides Button3, which would otherwise
					// redirect to Info.aspx.
					if(!string.IsNullOrEmpty(Request.QueryString["to"]))
						Button3.Visible = false;
				}
			}
		}

		#region Web 窗体设计器生成的代码
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
			//

			InitializeComponent();
			// InitializeComponent runs before base.OnInit, so the Load and click handlers are
			// attached before those events are raised.
			base.OnInit(e);
		}
		
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.Checkbox2.CheckedChanged += new System.EventHandler(this.Checkbox2_CheckedChanged);
			this.CheckBox3.CheckedChanged += new System.EventHandler(this.CheckBox3_CheckedChanged);
			this.Button2.Click += new System.EventHandler(this.Button2_Click);
			this.Button3.Click += new System.EventHandler(this.Button3_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion


		private void Button2_Click(object sender, System.EventArgs e)
		{
			if(!ValidateCustom())
				return;

			if(Checkbox2.Checked)
			{

				// Both boxes are checked even when CheckBox3 was never ticked, because
				// EncryptString uses TM1 as the DES key and TM2 as the IV, and each must be
				// exactly 8 bytes. The count is UTF-8 bytes, not characters: "abcd1234" passes,
				// but two CJK characters give 6 bytes and are rejected.
				if(System.Text.Encoding.UTF8.GetByteCount(this.TM1.Text) != 8 || System.Text.Encoding.UTF8.GetByteCount(this.TM2.Text) != 8)
				{
					this.Msg.Text = "请输入8位的密码,必须是数字或字母";
					return;
				}
				// The row is stored with IsChecked "N" and status "act". The time is DateTime.Now
				// formatted by the server culture.
				PostMsg(Melvovex_TalbeTra_From.Text,Melvovex_TalbeTra_Employee.Text,Melvovex_TalbeTra_Title.Text,DateTime.Now.ToString(),"N",Melvovex_TalbeTra_Type.SelectedItem.Text,"act",Melvovex_TalbeTra_Email.Text,EncryptString(Melvovex_TalbeTra_Info.Text,this.TM1.Text,this.TM2.Text));
			}
			else
			{
				PostMsg(Melvovex_TalbeTra_From.Text,Melvovex_TalbeTra_Employee.Text,Melvovex_TalbeTra_Title.Text,DateTime.Now.ToString(),"N",Melvovex_TalbeTra_Type.SelectedItem.Text,"act",Melvovex_TalbeTra_Email.Text,Melvovex_TalbeTra_Info.Text);
			}

			String fromAddress,subject,body;
			jmail.Message mail;
			// Runs only after the row is inserted, so a failed email leaves the internal message
			// in place and only changes Msg1.
			if(this.Melvovex_TalbeTra_Email.Text!="")
			{

				fromAddress="support@mailer.example";
				subject=this.Melvovex_TalbeTra_Title.Text;
				body=this.Melvovex_TalbeTra_Info.Text;
				mail=new jmail.MessageClass();
				// With Silent set, send errors may not surface as exceptions, so the catch below
				// might not see every failure.
				mail.Silent=true;
				mail.Logging=true;
				mail.Charset="GB2312";
				mail.MailServerUserName="support@mailer.example";
				mail.MailServerPassWord=System.Configuration.ConfigurationSettings.AppSettings["MailServerPassWord"];

				mail.From=fromAddress;
				mail.Subject=subject;
				mail.Body=body+"<br>"+"本邮件由http://www.mailer.example提供发送服务，欢迎您使用本公司的产品。";
				try
				{
					mail.AddRecipient(this.Melvovex_TalbeTra_Email.Text,"","");
					mail.Send("mail.mailer.example",false);
					mail.Close();
					this.Msg1.Text="外部Email发送成功！";

				}

				catch(Exception E)
				{
					this.Msg1.Text="外部Email发送失败！"+E.Message.ToString();
				}


	

			}

		}

		private void PostMsg(string Melvovex_TalbeTra_From,string Melvovex_TalbeTra_Employee,string Melvovex_TalbeTra_Title, string Melvovex_TalbeTra_Time,string Melvovex_TalbeTra_IsChecked,string Melvovex_TalbeTra_Type,string Melvovex_TalbeTra_Status,string Melvovex_TalbeTra_Email,string Melvovex_TalbeTra_Info)
		{
			// Every value is quoted by SqlEscape and concatenated into the statement text. A null
			// value becomes an empty string literal.
			string mySql="INSERT INTO Melvovex_TalbeTra_Message (Melvovex_TalbeTra_From,Melvovex_TalbeTra_To,Melvovex_TalbeTra_Title,Melvovex_TalbeTra_Time,Melvovex_TalbeTra_IsChecked,Melvovex_TalbeTra_Type,Melvovex_TalbeTra_Status,Melvovex_TalbeTra_Email,Melvovex_TalbeTra_Info)"+
				"\tVALUES ('" + SqlEscape(Melvovex_TalbeTra_From) +"','" + SqlEscape(Melvovex_TalbeTra_Employee) +"','" + SqlEscape(Melvovex_TalbeTra_Title) + "','" + SqlEscape(Melvovex_TalbeTra_Time) + "','" + SqlEscape(Melvovex_TalbeTra_IsChecked) +"','" + SqlEscape(Melvovex_TalbeTra_Type) +"','" + SqlEscape(Melvovex_TalbeTra_Status) + "','" + SqlEscape(Melvovex_TalbeTra_Email) +"','" + SqlEscape(Melvovex_TalbeTra_Info) + "') ";

			ADOHelper myDBhelper=new ADOHelper();
			myDBhelper.ExecuteUpdate(mySql);
			// Reached only if ExecuteUpdate returns without throwing.
			Msg.Text="内部信息发送成功！";
		}

		private static string SqlEscape(string value)
		{
			// Doubles each single quote so the value stays inside its quoted literal: O'Neil
			// becomes O''Neil.
			return value == null ? null : value.Replace("'", "''");
		}

		private void Button3_Click(object sender, System.EventArgs e)
		{
			Response.Redirect("Info.aspx");
		}

		private bool ValidateCustom()
		{
			ArrayList myAl = new ArrayList();
			myAl.Add(new ValidateInfo("发送对象", this.Melvovex_TalbeTra_Employee.Text,CheckType.IsNotEmpty));
			myAl.Add(new ValidateInfo("标题",this.Melvovex_TalbeTra_Title.Text,CheckType.IsNotEmpty));

			// ValidateList returns one row per failed rule. Any row shows the grid and stops the
			// send.
			DataTable dt = Validator.ValidateList(myAl);
			if(dt.Rows.Count>0)
			{
				DGValidate.DataSource=dt.DefaultView;
				DGValidate.DataBind();
				DGValidate.Visible=true;
				return false;
			}
			else
			{
				DGValidate.Visible=false;
				return true;
			}
		}

		private void Checkbox2_CheckedChanged(object sender, System.EventArgs e)
		{
			// Ticking shows the key box and clears it. Unticking hides nothing, so the boxes stay
			// visible once shown.
			if(Checkbox2.Checked)
			{
				LM1.Visible = true;
				TM1.Visible = true;
				TM1.Text = "";
				CheckBox3.Visible = true;
			}
		}

		//双密匙 对称加密算法；　"key"和"key1"是自定义密匙
		private string EncryptString(string Value,string key,string key1)
		{
			ICryptoTransform ct;
			MemoryStream ms;
			CryptoStream cs;
			byte[] byt;
			DESCryptoServiceProvider mobjCryptoService=new DESCryptoServiceProvider();
			// These are DESCryptoServiceProvider defaults, CBC mode with PKCS7 padding.
			ct = mobjCryptoService.CreateEncryptor(System.Text.Encoding.UTF8.GetBytes(key), System.Text.Encoding.UTF8.GetBytes(key1));
			byt = System.Text.Encoding.UTF8.GetBytes(Value);
			ms = new MemoryStream();//加密后的存贮流
			cs = new CryptoStream(ms, ct, CryptoStreamMode.Write);//建立加密后的数据流、存贮流和加密流的关系
			cs.Write(byt, 0, byt.Length);//以加密流写入加密后的数据
			// FlushFinalBlock writes the padded last block. A 5-byte message yields 8 cipher
			// bytes, or 12 Base64 characters, and an 8-byte message gets a full padding block, 16
			// bytes.
			cs.FlushFinalBlock(); //将缓冲区中数据写入内存流，并清除缓冲区
			cs.Close();//关闭加密流
			return Convert.ToBase64String(ms.ToArray()); //返回加密后的base64编码
		}

		private void CheckBox3_CheckedChanged(object sender, System.EventArgs e)
		{
			// Shows the IV box. Like Checkbox2, unticking does not hide it.
			if(CheckBox3.Checked)
			{
				LM2.Visible = true;
				TM2.Visible = true;
			}
		}
	}
}
