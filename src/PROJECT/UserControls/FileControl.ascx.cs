/*
 * Saves an uploaded file into a configurable folder and records it in the Melvovex_TalbeTra_Url
 * table. The settings Folder, Prefix, FileName, MaxLength and Type live in Label controls, so
 * values set on the first request come back with each postback. Upload builds a save name from the
 * client file name, Prefix and FileName, and ends the response for names matched by the extension
 * checks. Otherwise it saves the file under a time-based prefix and inserts a row built from the
 * query string, session values and TextBox1.
 */
namespace PROJECT.UserControls
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.Data.OleDb;
	using WebHelp;

	/// <summary>
	///		FileControl 的摘要说明。
	/// </summary>
	public abstract class FileControl : System.Web.UI.UserControl
	{
		protected System.Web.UI.HtmlControls.HtmlInputFile txtFile;
		protected System.Web.UI.WebControls.Label txtMessage;
		protected System.Web.UI.WebControls.Button FileButton;
		protected System.Web.UI.WebControls.Label _Prefix;
		protected System.Web.UI.WebControls.Label _Folder;
		protected System.Web.UI.WebControls.Label _MaxLength;
		protected System.Web.UI.WebControls.Label _Type;
		protected System.Web.UI.WebControls.TextBox TextBox1;
		protected System.Web.UI.WebControls.Label _FileName;

		private void Page_Load(object sender, System.EventArgs e)
		{
			if(!Page.IsPostBack)
			{
				// Assigning Folder also creates its directory if it is missing, so the folder
				// exists before any upload.
				Folder = _Folder.Text;
				Prefix = "";
				MaxLength = 1000000;
				Type="text";
				FileName="";
			}
			// Cleared on every request, so a message shows only for the postback that produced it.
			txtMessage.Text = "";
		}

		public string Prefix
		{
			get
			{	return _Prefix.Text;	}
			set
			{	_Prefix.Text = value;	}
		}
		public string Folder
		{
			get { return _Folder.Text;	}
			set
			{	
				// Server.MapPath turns the virtual folder into a physical path, and the directory
				// is created before the value is stored.
				if (!System.IO.Directory.Exists(Server.MapPath(value)))
				{System.IO.Directory.CreateDirectory(Server.MapPath(value));}
				_Folder.Text = value; 
			}
		}
		public string FileName
		{
			get { return _FileName.Text;	}
			set	{	_FileName.Text = value;	}
		}

		public int MaxLength
		{
			// An empty label reads as 0; any other non-numeric text makes int.Parse throw.
			get {	if (_MaxLength.Text != "") {return int.Parse(_MaxLength.Text);} else { return 0; } }
			set {	_MaxLength.Text = value.ToString();	}
		}

		public string Type
		{
			get { return _Type.Text;	}
			set	{	_Type.Text = value;	}
		}

		private static string SqlText(object value)
		{
			// Convert.ToString turns null into an empty string, and then single quotes are doubled
			// for a quoted SQL literal.
			return Convert.ToString(value).Replace("'","''");
		}

		private static bool IsServerScript(string name)
		{
			// Only the last extension is compared, lowercased with the invariant culture. For
			// example, report.ASPX gives .aspx and matches, while a name with no extension gives
			// an empty string and does not match.
			string ext = System.IO.Path.GetExtension(name).ToLower(System.Globalization.CultureInfo.InvariantCulture);
			string[] exts = {".asp",".aspx",".asa",".asax",".ascx",".ashx",".asmx",".axd",".cer",".cdx",".config",".cshtml",".vbhtml",".svc",".soap",".rem",".shtm",".shtml",".stm",".idc",".htr",".php",".jsp",".hta",".js",".cgi",".htaccess"};
			return Array.IndexOf(exts, ext) >= 0;
		}
	
		protected void Upload(object o, EventArgs e)
		{
			try
			{
				string SaveFolder = Folder;
				//设置保存文件名
				string ClientFileName = System.IO.Path.GetFileName(txtFile.PostedFile.FileName);
				// Takes everything from the first dot, so report.v2.pdf yields .v2.pdf. A name
				// without a dot makes IndexOf return -1, Substring throws, and the outer catch
				// reports an invalid name.
				string FileExtension = ClientFileName.Substring(ClientFileName.IndexOf('.'),ClientFileName.Length-ClientFileName.IndexOf('.'));
				string SaveFilename = Prefix +FileExtension.Substring(FileExtension.LastIndexOf("\\")+1);
				// When FileName is set, only the text from the last dot is kept. For example,
				// FileName logo and client file a.b.png give logo.png, with Prefix in front.
				if(FileName!="")
					SaveFilename = Prefix + FileName+SaveFilename.Substring(SaveFilename.LastIndexOf("."));
				string ContentType = txtFile.PostedFile.ContentType;
				int ContentLength = txtFile.PostedFile.ContentLength;
				// Failures after the name is built, such as the save or the insert, are reported
				// with the exception message here. Failures before this point fall to the outer
				// catch and its generic message.
				try
				{
					// Stringhelp.IsIn is tried for several fixed extensions, then IsServerScript.
					// A match closes and ends the response, so the file is not saved.
					if(Stringhelp.IsIn(SaveFilename,".asp"))
					{Response.Close();Response.End();}
					else if(Stringhelp.IsIn(SaveFilename,".aspx"))
					{Response.Close();Response.End();}
					else if(Stringhelp.IsIn(SaveFilename,".php"))
					{Response.Close();Response.End();}
					else if(Stringhelp.IsIn(SaveFilename,".jsp"))
					{Response.Close();Response.End();}
					else if(Stringhelp.IsIn(SaveFilename,".hta"))
					{Response.Close();Response.End();}
					else if(Stringhelp.IsIn(SaveFilename,".asa"))
					{Response.Close();Response.End();}
					else if(Stringhelp.IsIn(SaveFilename,".js"))
					{Response.Close();Response.End();}
					else if(IsServerScript(SaveFilename))
					{Response.Close();Response.End();}
					
					string AllName;
					// The current time's hash is placed in front of the name, so repeated uploads
					// of one name usually get different files; the hash may start with a minus
					// sign.
					AllName=DateTime.Now.GetHashCode().ToString()+SaveFilename;
					txtFile.PostedFile.SaveAs(Server.MapPath(SaveFolder +"\\" + AllName));
					// Display the results of the upload operation
					txtMessage.Text = "文件上传成功: "
									+ txtFile.PostedFile.FileName + "<br>";
					string url=Request.QueryString["url"];
					string Status=Request.QueryString["Status"];
					string filetype=Request.QueryString["filetype"];
					string thisid=Request.QueryString["thisid"];	
					ADOHelper ad=new ADOHelper();
		
					// Null query or session values become empty strings through SqlText. The time
					// is written in the server culture's default format, and DeleteFlag starts as
					// N.
					string SQLString="insert into Melvovex_TalbeTra_Url(Melvovex_TalbeTra_Name,Melvovex_TalbeTra_URL,Melvovex_TalbeTra_Type,Melvovex_TalbeTra_ObjectId,Melvovex_TalbeTra_Employee,Melvovex_TalbeTra_Department,Melvovex_TalbeTra_Time,Melvovex_TalbeTra_Status,DeleteFlag) values ('"+SqlText(TextBox1.Text)+"','"+"../UploadFile/"+SqlText(AllName)+"','"+SqlText(filetype)+"','"+SqlText(Request.QueryString["thisid"])+"','"+SqlText(Session["Name"])+"','"+SqlText(Session["Department"])+"','"+DateTime.Now.ToString()+"','"+SqlText(Status)+"','N')";
		
					ad.ExecuteUpdate(SQLString);
		
	
					ad.DisposeD();
					txtMessage.Text="文件上传成功！";
				}
				catch (Exception exc)
				{ txtMessage.Text = "<font color=red>Error Uploading " 
									+ txtFile.PostedFile.FileName + "<br> " + exc.Message 
									+ "<br>If problems persist, ensure file is saved and not in use or open.</font>";}
			}
			catch
			{ txtMessage.Text = "<font color=red>File name invalid.</font>";}
		}
		#region Web Form Designer generated code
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
			this.FileButton.Click += new System.EventHandler(this.FileButton_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void FileButton_Click(object sender, System.EventArgs e)
		{
		}
	}
}
