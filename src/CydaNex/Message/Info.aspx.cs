/*
 * Shows one message to its sender or recipient, marks it read the first time the recipient opens
 * it, and lists its attached files. Page_Load takes the message id from the query string, or else
 * the newest message matching the session's inbox view (GetLast). It keeps that id in
 * ViewState["id"], then calls ReadData and BindDbGridFile. The buttons lead to composing,
 * replying, printing through Session["PrintInfo"], uploading files, and decrypting the message
 * body in place with a user-supplied DES key and IV.
 */
namespace CydaNex.Message
{
	using System;
	using System.Data;
	using System.Drawing;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
    
	public class Info : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.Label Label4;
		protected System.Web.UI.WebControls.Label Label6;
		protected System.Web.UI.WebControls.Label Label8;
		protected System.Web.UI.WebControls.Label Melvovex_TalbeTra_From;
		protected System.Web.UI.WebControls.Label Melvovex_TalbeTra_To;
		protected System.Web.UI.WebControls.Label Melvovex_TalbeTra_Time;
		protected System.Web.UI.WebControls.Label Melvovex_TalbeTra_Email;
		protected System.Web.UI.WebControls.Label Melvovex_TalbeTra_Title;
		protected System.Web.UI.WebControls.Label Label3;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Info;
		protected System.Web.UI.WebControls.Image Image1;
		protected System.Web.UI.WebControls.Image Image2;
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.Button Button2;
		protected System.Web.UI.WebControls.Button Button3;
		protected System.Web.UI.WebControls.Button BtFile;
		protected System.Web.UI.WebControls.DataGrid DataGridFile;
		protected System.Web.UI.WebControls.Label Label5;
		protected System.Web.UI.WebControls.Label Label7;
		protected System.Web.UI.WebControls.TextBox TM1;
		protected System.Web.UI.WebControls.TextBox TM2;
		protected System.Web.UI.WebControls.Button Button4;
		protected System.Web.UI.WebControls.Label Msg;
		protected System.Web.UI.WebControls.Label LM2;
		protected System.Web.UI.WebControls.Panel Panel1;
		protected System.Web.UI.WebControls.Button Button5;
		protected System.Web.UI.WebControls.Label Label1;

		private void Page_Load(object sender, System.EventArgs e)
		{
			if (!IsPostBack)
			{
				ViewState["Melvovex_TalbeTra_FromStr"]=Melvovex_TalbeTra_From.Text;
				if (Session["Status"]==null & Session["direct"]==null)
				{
					Session["Status"]="act" ;
					Session["direct"]="to";
				}
				// The else after the inner if belongs to that inner if: with no id in the query
				// string, a zero from GetLast ends the response, and the outer else takes the id
				// from the query string. The From label briefly holds the id until ReadData
				// overwrites it with the sender.
				if (Request.QueryString["id"]==null | Request.QueryString["id"]=="")
				  if (GetLast(Session["Name"].ToString(),Session["Status"].ToString(),Session["direct"].ToString())>0)
					 
					Melvovex_TalbeTra_From.Text=GetLast(Session["Name"].ToString(),Session["Status"].ToString(),Session["direct"].ToString()).ToString();
					 else Response.End();
				else
					Melvovex_TalbeTra_From.Text=Request.QueryString["id"];
				// Convert.ToInt32 throws if the id is not numeric.
				int id=Convert.ToInt32(Melvovex_TalbeTra_From.Text);
				// ViewState keeps the id across postbacks for BtFile_Click and BindDbGridFile.
				ViewState["id"]=id;
				ReadData(id);
				BindDbGridFile();
			}
		}

		private void ReadData(int id)
		{
			string sql="select * from Melvovex_TalbeTra_Message where Melvovex_TalbeTra_Id="+id+"";
			string str="";
			System.Data.OleDb.OleDbDataReader dr=null;
			WebHelp.ADOHelper oDb =new WebHelp.ADOHelper();
			dr=oDb.ExecuteRead(sql);
			if(dr.Read())
			{
				// A user who is neither sender nor recipient gets an empty response; Response.End
				// stops the request, so the fields below are never filled.
				if(dr["Melvovex_TalbeTra_From"].ToString()!=Session["Name"].ToString()&&dr["Melvovex_TalbeTra_To"].ToString()!=Session["Name"].ToString())
				{
					dr.Close();
					oDb.DisposeD();
					Response.End();
				}
				Melvovex_TalbeTra_From.Text = dr["Melvovex_TalbeTra_From"].ToString();
				Melvovex_TalbeTra_To.Text = dr["Melvovex_TalbeTra_To"].ToString();
				Melvovex_TalbeTra_Time.Text = dr["Melvovex_TalbeTra_Time"].ToString();
				Melvovex_TalbeTra_Email.Text = dr["Melvovex_TalbeTra_Email"].ToString();
				Melvovex_TalbeTra_Title.Text = dr["Melvovex_TalbeTra_Title"].ToString();
				Melvovex_TalbeTra_Info.Text=dr["Melvovex_TalbeTra_Info"].ToString();
				// Only the recipient's view flips IsChecked from N to Y and stamps Readtime with
				// the server's current time; the sender opening the message changes nothing.
				if(dr["Melvovex_TalbeTra_IsChecked"].ToString()=="N"&&Melvovex_TalbeTra_To.Text==Session["Name"].ToString())
				{
					oDb.DisposeD();
					WebHelp.ADOHelper oDb1 =new WebHelp.ADOHelper();
					str="update Melvovex_TalbeTra_Message set Melvovex_TalbeTra_IsChecked='Y',Melvovex_TalbeTra_Readtime='"+System.DateTime.Now+"' where Melvovex_TalbeTra_Id="+id+"";
					oDb1.ExecuteUpdate(str);
					oDb1.DisposeD();
				}
				dr.Close();
			}
		} 
		/// <summary>
		/// Returns the highest message id for the given user, status and direction, or 0 when none
		/// match. For example, received messages with ids 5 and 9 and status act give 9. Unlike
		/// Inbox.BindDbGrid, the "from" query here also filters by status.
		/// </summary>
		public static int GetLast(string to,string Status,string direct)
		{
			string str="";
			to=(to+"").Replace("'","''");
			Status=(Status+"").Replace("'","''");
			if (direct=="to") 
			{
				str="select top 1 Melvovex_TalbeTra_Id from Melvovex_TalbeTra_Message where Melvovex_TalbeTra_To='"+to+"'  and Melvovex_TalbeTra_Status='"+Status+"' order by Melvovex_TalbeTra_Id desc"; 
			}
			
			else
				str="select top 1 Melvovex_TalbeTra_Id from Melvovex_TalbeTra_Message where Melvovex_TalbeTra_From='"+to+"'  and Melvovex_TalbeTra_Status='"+Status+"' order by Melvovex_TalbeTra_Id desc";

			System.Data.OleDb.OleDbDataReader dr=null;
			WebHelp.ADOHelper oDb =new WebHelp.ADOHelper();
			dr=oDb.ExecuteRead(str);
			int last=0;
			if (dr.Read())
			    last=Convert.ToInt32(dr["Melvovex_TalbeTra_Id"].ToString());
			dr.Close();
			oDb.DisposeD();
			return last;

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
			this.Button4.Click += new System.EventHandler(this.Button4_Click);
			this.Button1.Click += new System.EventHandler(this.Button1_Click);
			this.Button2.Click += new System.EventHandler(this.Button2_Click);
			this.Button3.Click += new System.EventHandler(this.Button3_Click);
			this.BtFile.Click += new System.EventHandler(this.BtFile_Click);
			this.Button5.Click += new System.EventHandler(this.Button5_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}

		#endregion

		private void Button1_Click(object sender, System.EventArgs e)
		{
			Response.Redirect("addmsg.aspx?type=New");
		}

		private void Button2_Click(object sender, System.EventArgs e)
		{
            Response.Redirect("addmsg.aspx?type=Re&from="+Melvovex_TalbeTra_From.Text+"&title="+Melvovex_TalbeTra_Title.Text+"");
		}

		private void Button3_Click(object sender, System.EventArgs e)
		{
			DataTable dt=new DataTable();
			dt.Columns.Add(new DataColumn("描述",typeof(string)));
			dt.Columns.Add(new DataColumn("对应值",typeof(string)));
			DataRow dr;
			// Each field becomes a description/value row only when it is non-empty, so the print
			// page shows just the fields that have values.
			if (Melvovex_TalbeTra_From.Text!="")
			{
				dr=dt.NewRow();
				dr[0]="发信人";
				dr[1]=Melvovex_TalbeTra_From.Text;
				dt.Rows.Add(dr);
			}
			if (Melvovex_TalbeTra_To.Text!="")
			{
				dr=dt.NewRow();
				dr[0]="收信人";
				dr[1]=Melvovex_TalbeTra_To.Text;
				dt.Rows.Add(dr);
			}
			if (Melvovex_TalbeTra_Time.Text!="")
			{
				dr=dt.NewRow();
				dr[0]="发送时间";
				dr[1]=Melvovex_TalbeTra_Time.Text;
				dt.Rows.Add(dr);
			}
			if (Melvovex_TalbeTra_Title.Text!="")
			{
				dr=dt.NewRow();
				dr[0]="消息标题";
				dr[1]=Melvovex_TalbeTra_Title.Text;
				dt.Rows.Add(dr);
			}
			if (Melvovex_TalbeTra_Email.Text!="")
			{
				dr=dt.NewRow();
				dr[0]="外部邮箱";
				dr[1]=Melvovex_TalbeTra_Email.Text;
				dt.Rows.Add(dr);
			}
			if (Melvovex_TalbeTra_Info.Text!="")
			{
				dr=dt.NewRow();
				dr[0]="内容";
				dr[1]=Melvovex_TalbeTra_Info.Text;
				dt.Rows.Add(dr);
			}
			// The print page reads the table from this session key.
			Session["PrintInfo"]=dt;
			Response.Redirect("../include/PrintInfo.aspx?title=在线消息");
			
		}

		private void BtFile_Click(object sender, System.EventArgs e)
		{
			// Passes the message id and this page's URL-encoded address so the upload page can
			// link files to this message and return here.
			Response.Redirect("../include/fileup.aspx?thisid="+ViewState["id"]+"&url="+Server.UrlEncode(Request.Url.AbsoluteUri)+"&filetype=消息&Status=相关文件");
		}

		private void BindDbGridFile()
		{
    		// Lists files not flagged as deleted whose type is the message category and whose
    		// object id equals this message's id, newest first.
    		string str="select * from Melvovex_TalbeTra_Url where DeleteFlag='N' and Melvovex_TalbeTra_Type='消息' and Melvovex_TalbeTra_ObjectId='"+(ViewState["id"]+"").Replace("'","''")+"'";
    		str=str+" order by Melvovex_TalbeTra_Time desc";
			DataSet ds=new DataSet();
			WebHelp.ADOHelper oDb =new WebHelp.ADOHelper();
			ds=oDb.ExecuteGet(str);
			oDb.DisposeD();
			DataGridFile.PageSize=Convert.ToInt32(Session["PageSizeS"].ToString());
			DataGridFile.DataSource=ds.Tables[0].DefaultView;
			DataGridFile.DataBind(); 
		}

		private void Button4_Click(object sender, System.EventArgs e)
		{
			// DES needs an 8-byte key, but this check counts characters. Non-ASCII input that
			// encodes to more UTF-8 bytes still reaches DecryptString and fails there.
			if (TM1.Text.Length!=8 )
				Msg.Text="请输入8位的密码,必须是数字或字母";
			else
			{
				try
				{
					// The decrypted text replaces the body in the textbox. If the key or IV is
					// wrong, or the body is not Base64, an exception is thrown and its message is
					// shown in Msg instead.
					Melvovex_TalbeTra_Info.Text=DecryptString(Melvovex_TalbeTra_Info.Text,TM1.Text,TM2.Text);
				}
				catch(Exception err)
				{
					Msg.Text=err.Message.ToString();
				}
			}
		}
		private string DecryptString(string Value,string key,string key1)
		{
			System.Security.Cryptography.DESCryptoServiceProvider cryptoProvider = new System.Security.Cryptography.DESCryptoServiceProvider();
			System.Security.Cryptography.ICryptoTransform ct;
			System.IO.MemoryStream ms;
			System.Security.Cryptography.CryptoStream cs;
			byte[] byValue;

			// TM2 supplies the IV, which DES also needs as 8 bytes; it is not length-checked, so a
			// wrong length makes this call throw into Button4_Click's catch.
			ct = cryptoProvider.CreateDecryptor(System.Text.Encoding.UTF8.GetBytes(key), System.Text.Encoding.UTF8.GetBytes(key1));

			// The stored body must be Base64 text of the ciphertext.
			byValue = Convert.FromBase64String(Value);
			ms = new System.IO.MemoryStream();
			cs = new System.Security.Cryptography.CryptoStream(ms, ct, System.Security.Cryptography.CryptoStreamMode.Write);
			cs.Write(byValue, 0, byValue.Length);
			// FlushFinalBlock decrypts the last block and removes its padding before the bytes are
			// read back from the memory stream.
			cs.FlushFinalBlock();
			cs.Close();
			
			return System.Text.Encoding.UTF8.GetString(ms.ToArray());
		}

		private void Button5_Click(object sender, System.EventArgs e)
		{
			// Each click flips Panel1 between shown and hidden.
			Panel1.Visible=!Panel1.Visible;
		}
	}
}
