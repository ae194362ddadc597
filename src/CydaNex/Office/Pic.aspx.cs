/*
 * Takes a multi-file image upload from the page's file inputs and stores each file whose
 * browser-reported type is GIF or JPEG under the UploadIMG folder. For each stored file it inserts
 * one row into Melvovex_TalbeTra_Image, built from the form's text boxes, the public checkbox and
 * the session's Name and Department. Every other file only gets a red notice in the result list.
 * The list, or an exception message if something throws, ends up in Label1. Button1 leads to
 * PicUpload.aspx.
 */
namespace CydaNex.Office
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.IO;
	using System.Text;
	using System.Data.OleDb;
	using System.Data.SqlClient;

	public class Pic : System.Web.UI.Page
	{
		#region 定义变量和控件
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.Label Label3;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Info;
		protected System.Web.UI.WebControls.Label Label4;
		protected System.Web.UI.WebControls.CheckBox Melvovex_TalbeTra_IsPublic;
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.Panel Panel1;
		protected System.Web.UI.HtmlControls.HtmlInputFile File1;
		protected System.Web.UI.WebControls.Button Button1;
		#endregion

		#region Web 窗体设计器生成的代码
		protected System.Web.UI.HtmlControls.HtmlInputFile File2;
		protected System.Web.UI.HtmlControls.HtmlInputFile File3;
		protected System.Web.UI.HtmlControls.HtmlInputFile File4;
		protected System.Web.UI.HtmlControls.HtmlInputFile File5;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Prior;
		protected System.Web.UI.WebControls.Label Label6;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Class;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Employee;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Project;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Linkman;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Client;
		protected System.Web.UI.HtmlControls.HtmlInputButton Submit1;

		private void Page_Load(object sender, System.EventArgs e)
		{

		}

		override protected void OnInit(EventArgs e)
		{
			// Handlers are attached during Init, before Load and the postback events are raised.
			InitializeComponent();
			base.OnInit(e);
		}
		private void InitializeComponent()
		{    
			this.Button1.Click += new System.EventHandler(this.Button1_Click);
			this.Submit1.ServerClick += new System.EventHandler(this.Submit1_ServerClick);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		#region 事件
		private void Submit1_ServerClick(object sender, System.EventArgs e)
		{
			//从客户端获取图片文件
			HttpFileCollection   hfc=HttpContext.Current.Request.Files;
			StringBuilder sb = new StringBuilder("图片上传:<br>"); 
			try
			{
				// Request.Files holds every posted file input, so File1 through File5 are all
				// visited in this one loop.
				for(int   i=0;i<hfc.Count;i++)
				{ 
					HttpPostedFile   hpf=hfc[i];
					string Website_File_FileName,Website_File_FileExt,Website_File_ContentType;
					int   Website_File_Size   =   hpf.ContentLength;    
					Website_File_ContentType   =   hpf.ContentType.ToString();
                    // The client path is stripped to the bare name and prefixed with the current
                    // time's hash code. For a hash of 42 and "a.jpg", the stored name is
                    // "42a.jpg".
                    Website_File_FileName=System.DateTime.Now.GetHashCode()+ Path.GetFileName(hpf.FileName);
					Website_File_FileExt=Path.GetExtension(Website_File_FileName);
                    // Only the content type sent by the browser is checked, not the extension.
                    // image/pjpeg is the progressive-JPEG type some browsers report.
                    if ((Website_File_ContentType== "image/gif") || (Website_File_ContentType== "image/pjpeg") || (Website_File_ContentType== "image/jpeg")){
                        // MapPath resolves "../UploadIMG/" against the current request's folder,
                        // so files land in an UploadIMG directory beside this page's folder.
                        hpf.SaveAs(HttpContext.Current.Request.MapPath(""+"../UploadIMG/")   +   Website_File_FileName);
						sb.Append(Website_File_FileName + "<BR>"); 
						string strpublic="";
						if(Melvovex_TalbeTra_IsPublic.Checked){strpublic="Y";}else{strpublic="N";}
						// Text values go through SqlText so quotes stay inside their literals.
						// Size is inserted unquoted as a number, and the time uses the server
						// culture's DateTime.ToString. A missing Session["Name"] or
						// Session["Department"] throws here after the file has already been saved.
						string strdb="insert into Melvovex_TalbeTra_Image (Melvovex_TalbeTra_Name,Melvovex_TalbeTra_ContentType,Melvovex_TalbeTra_Size,Melvovex_TalbeTra_Info,Melvovex_TalbeTra_Class,Melvovex_TalbeTra_Time,Melvovex_TalbeTra_Employee,Melvovex_TalbeTra_Client,Melvovex_TalbeTra_Linkman,Melvovex_TalbeTra_Project,Melvovex_TalbeTra_Prior,Melvovex_TalbeTra_Uploader,Melvovex_TalbeTra_Department,Melvovex_TalbeTra_IsPublic,DeleteFlag) values('"+ SqlText(Website_File_FileName) +"','"+ SqlText(Website_File_ContentType) +"',"+ Website_File_Size+",'"+ SqlText(Melvovex_TalbeTra_Info.Text)  +"','"+ SqlText(Melvovex_TalbeTra_Class.Text) +"','"+ System.DateTime.Now.ToString() +"','"+ SqlText(Melvovex_TalbeTra_Employee.Text) +"','"+ SqlText(Melvovex_TalbeTra_Client.Text) +"','"+ SqlText(Melvovex_TalbeTra_Linkman.Text) +"','"+ SqlText(Melvovex_TalbeTra_Project.Text) +"','"+ SqlText(Melvovex_TalbeTra_Prior.Text) +"','"+ SqlText(Session["Name"].ToString()) +"','"+ SqlText(Session["Department"].ToString()) +"','"+ strpublic +"','N')";
						WebHelp.ADOHelper oleadonq=new WebHelp.ADOHelper();  
						oleadonq.ExecuteUpdate(strdb);
						oleadonq.DisposeD(); 
					}
					else
						sb.Append(Website_File_FileName + " <font color=\"red\">请您上传gif或jpg的格式的图片</font> <BR>");
				}   
				Label1.Text = sb.ToString();
			}
			catch (Exception ee)
			{
				// On failure the message replaces the whole status list, though files and rows
				// written for earlier files in the loop remain.
				Label1.Text = ee.Message;
			}
		}
		private void Button1_Click(object sender, System.EventArgs e)
		{
			Response.Redirect("PicUpload.aspx");
		}
		#endregion

		/// <summary>
		/// Doubles each single quote for use inside a quoted SQL literal, so O'Brien becomes
		/// O''Brien. Null is returned unchanged.
		/// </summary>
		private static string SqlText(string value)
		{
			return value==null?null:value.Replace("'","''");
		}
	}
}
