/*
 * Edits one row of the Melvovex_TalbeTra_BargainEm table through a web form. On the first request
 * the query string "mode" chooses between an empty add form and an edit form, which ReadData fills
 * from the row whose id is in the query string; the attached-file grid is bound in both cases.
 * Submit and copy first run ValidateCustom, then build an insert or update statement from the form
 * fields, log it through LogDo, put follow-up links in session and redirect to Isok.aspx. Print
 * copies the non-empty fields into a session DataTable for a print page, and the file button hands
 * the record id to an upload page.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.OleDb;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using VelsaTor.Include;
using WebHelp;
namespace CydaNex.Employee
{
	public class EmBargainEdit : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Button Button1;
		/// <summary>
		/// Holds the record key. EditData reads it back with Convert.ToInt32, BindDbGridFile and
		/// BtFile_Click use it as the object id for attached files, and BtPrint_Click prints it.
		/// </summary>
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Id;
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Project;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_subscribe;
		protected System.Web.UI.WebControls.Label Label3;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_A;
		protected System.Web.UI.WebControls.Label Label6;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_B;
		protected System.Web.UI.WebControls.Label Label4;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Aagent;
		protected System.Web.UI.WebControls.Label Label5;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Bagent;
		protected System.Web.UI.WebControls.Label Label7;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_ASignDate;
		protected System.Web.UI.WebControls.Label Label8;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_BSginDate;
		protected System.Web.UI.WebControls.Label Label9;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Department;
		/// <summary>
		/// Stored in the database as "Y" when checked and "N" otherwise. ReadData maps only an
		/// exact "Y" back to checked.
		/// </summary>
		protected System.Web.UI.WebControls.CheckBox Melvovex_TalbeTra_IsPublic;
		protected System.Web.UI.WebControls.CheckBox DeleteFlag;
		protected System.Web.UI.WebControls.Panel Panel1;
		protected System.Web.UI.WebControls.Button Button5;
		protected System.Web.UI.WebControls.Panel Panel3;
		protected System.Web.UI.WebControls.Button BtSubmit;
		protected System.Web.UI.WebControls.Button BtPrint;
		protected System.Web.UI.WebControls.Button Button2;
		protected System.Web.UI.WebControls.Label Msg;
		protected System.Web.UI.WebControls.Button Btcopy;
        protected System.Web.UI.WebControls.ImageButton ImageButton1;
        protected System.Web.UI.WebControls.ImageButton Imagebutton2;
		/// <summary>
		/// Index 0 sends the print data to PrintInfo.aspx. Any other index sends it to
		/// PrintInfoWord.aspx.
		/// </summary>
		protected System.Web.UI.WebControls.DropDownList PrintList;
		protected System.Web.UI.WebControls.DataGrid DataGridFile;
		protected System.Web.UI.WebControls.Label Label10;
		/// <summary>
		/// Shows the failure table from ValidateCustom and is hidden again once validation passes.
		/// </summary>
		protected System.Web.UI.WebControls.DataGrid DGValidate;
		protected FreeTextBoxControls.FreeTextBox Melvovex_TalbeTra_Info;
		protected System.Web.UI.WebControls.Button BtFile;
	
		/// <summary>
		/// Setup runs only on the first request. On postbacks the controls keep their values
		/// through view state, so ReadData is not repeated and does not overwrite the user's edits.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
			if(!IsPostBack)
			{
				
				// Requires Session["Css"] to be set, because calling ToString on a missing entry
				// throws.
				Melvovex_TalbeTra_Info.DesignModeCss=Session["Css"].ToString();
				// Any other mode value, including a missing one, is treated as edit.
				if(Request.QueryString["mode"]=="add")
				{
					// In add mode the row has no id yet, so printing and file upload are disabled.
					BtPrint.Enabled=false;
					BtSubmit.Text="添加合同记录";
					BtFile.Enabled = false;
				}
				else
				{
					BtSubmit.Text="修改合同记录";
					Panel3.Visible=true;
                    // A missing "id" parameter is null, not "", so ReadData still runs and then
                    // queries id 0.
                    if (Request.QueryString["id"] != "")
                    {
                        ReadData();
                    }
					Btcopy.Enabled=false;
					BtSubmit.Enabled=true;
				}
			    // The date icons appear only when a date is present, which in edit mode means
			    // ReadData has filled it.
			    ImageButton1.Visible = (this.Melvovex_TalbeTra_ASignDate.Text != "");
			    Imagebutton2.Visible = (this.Melvovex_TalbeTra_BSginDate.Text != "");
                // Runs in add mode too. There the id text is empty, so the grid lists files whose
                // object id is the empty string.
                BindDbGridFile();
			}
		}

		#region Web 窗体设计器生成的代码
		/// <summary>
		/// InitializeComponent attaches the handlers, including Page_Load, before base.OnInit, so
		/// they are in place before the Load event fires.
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
			this.Button1.Click += new System.EventHandler(this.Button1_Click);
            this.ImageButton1.Click += new System.Web.UI.ImageClickEventHandler(this.ImageButton1_Click);
            this.Imagebutton2.Click += new System.Web.UI.ImageClickEventHandler(this.Imagebutton2_Click);
			this.Button5.Click += new System.EventHandler(this.Button5_Click);
			this.BtSubmit.Click += new System.EventHandler(this.BtSubmit_Click);
			this.Btcopy.Click += new System.EventHandler(this.Btcopy_Click);
			this.BtFile.Click += new System.EventHandler(this.BtFile_Click);
			this.Button2.Click += new System.EventHandler(this.Button2_Click);
			this.BtPrint.Click += new System.EventHandler(this.BtPrint_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		
		private void Button1_Click(object sender, System.EventArgs e)
		{
			Panel1.Visible=!Panel1.Visible;
		}
        
		private void Button5_Click(object sender, System.EventArgs e)
		{
			// Panel3 starts visible in edit mode, and this button switches it.
			Panel3.Visible=!Panel3.Visible;
		}

		private void BtSubmit_Click(object sender, System.EventArgs e)
		{
            // When validation fails, nothing is saved and DGValidate shows the reasons.
            if (!ValidateCustom()) return;
			if(Request.QueryString["mode"]=="add")
			{
				AddData(Melvovex_TalbeTra_Project.Text,Melvovex_TalbeTra_subscribe.Text,Melvovex_TalbeTra_A.Text,
					Melvovex_TalbeTra_B.Text,Melvovex_TalbeTra_Aagent.Text,Melvovex_TalbeTra_Bagent.Text,
					Melvovex_TalbeTra_ASignDate.Text,Melvovex_TalbeTra_BSginDate.Text,Melvovex_TalbeTra_Info.Text,
					Melvovex_TalbeTra_Department.Text,Melvovex_TalbeTra_IsPublic.Checked?"Y":"N",
					DeleteFlag.Checked?"Y":"N");

				// These three session keys tell Isok.aspx the kind of operation ("a" add, "e"
				// edit, "c" copy) and which new-record and list pages to offer. Response.Redirect
				// ends the request, so the Msg text set by AddData is not shown.
				Session["posttype"]="a";
				Session["postnew"]="../Human/EmBargainEdit.aspx?mode=add";
				Session["postlist"]="../Human/EmBargain.aspx";
				Response.Redirect("../include/Isok.aspx");
			}
			else
			{
				// The id text must be numeric here, or Convert.ToInt32 throws. In edit mode
				// ReadData normally supplies it.
				EditData(Convert.ToInt32(Melvovex_TalbeTra_Id.Text),Melvovex_TalbeTra_Project.Text,Melvovex_TalbeTra_subscribe.Text,Melvovex_TalbeTra_A.Text,
					Melvovex_TalbeTra_B.Text,Melvovex_TalbeTra_Aagent.Text,Melvovex_TalbeTra_Bagent.Text,
					Melvovex_TalbeTra_ASignDate.Text,Melvovex_TalbeTra_BSginDate.Text,Melvovex_TalbeTra_Info.Text,
					Melvovex_TalbeTra_Department.Text,Melvovex_TalbeTra_IsPublic.Checked?"Y":"N",
					DeleteFlag.Checked?"Y":"N");
				
				Session["posttype"]="e";
				Session["postnew"]="../Human/EmBargainEdit.aspx?mode=add";
				Session["postlist"]="../Human/EmBargain.aspx";
				Response.Redirect("../include/Isok.aspx");
			}
		}

		/// <summary>
		/// Builds a two-column table of label and value with a row only for each non-empty field,
		/// in a fixed order. The two checkboxes are not included.
		/// </summary>
		private void BtPrint_Click(object sender, System.EventArgs e)
		{
			DataTable dt=new DataTable();
			dt.Columns.Add(new DataColumn("描述",typeof(string)));
			dt.Columns.Add(new DataColumn("对应值",typeof(string)));
			DataRow dr;

			if(Melvovex_TalbeTra_Id.Text !="")
			{
				dr=dt.NewRow();
				dr[0]="编号";
				dr[1]=Melvovex_TalbeTra_Id.Text;
				dt.Rows.Add(dr);
			}
			if(Melvovex_TalbeTra_Project.Text !="")
			{
				dr=dt.NewRow();
				dr[0]="项目名称";
				dr[1]=Melvovex_TalbeTra_Project.Text;
				dt.Rows.Add(dr);
			}
			if(Melvovex_TalbeTra_subscribe.Text !="")
			{
				dr=dt.NewRow();
				dr[0]="签署地点";
				dr[1]=Melvovex_TalbeTra_subscribe.Text;
				dt.Rows.Add(dr);
			}
			if(Melvovex_TalbeTra_A.Text !="")
			{
				dr=dt.NewRow();
				dr[0]="甲方";
				dr[1]=Melvovex_TalbeTra_A.Text;
				dt.Rows.Add(dr);
			}
			if(Melvovex_TalbeTra_B.Text !="")
			{
				dr=dt.NewRow();
				dr[0]="乙方";
				dr[1]=Melvovex_TalbeTra_B.Text;
				dt.Rows.Add(dr);
			}
			if(Melvovex_TalbeTra_Aagent.Text !="")
			{
				dr=dt.NewRow();
				dr[0]="甲方代理人";
				dr[1]=Melvovex_TalbeTra_Aagent.Text;
				dt.Rows.Add(dr);
			}
			if(Melvovex_TalbeTra_Bagent.Text !="")
			{
				dr=dt.NewRow();
				dr[0]="乙方代理人";
				dr[1]=Melvovex_TalbeTra_Bagent.Text;
				dt.Rows.Add(dr);
			}
			if(Melvovex_TalbeTra_ASignDate.Text !="")
			{
				dr=dt.NewRow();
				dr[0]="甲方签字日期";
				dr[1]=Melvovex_TalbeTra_ASignDate.Text;
				dt.Rows.Add(dr);
			}
			if(Melvovex_TalbeTra_BSginDate.Text !="")
			{
				dr=dt.NewRow();
				dr[0]="乙方签字日期";
				dr[1]=Melvovex_TalbeTra_BSginDate.Text;
				dt.Rows.Add(dr);
			}
			if(Melvovex_TalbeTra_Department.Text !="")
			{
				dr=dt.NewRow();
				dr[0]="所在部门";
				dr[1]=Melvovex_TalbeTra_Department.Text;
				dt.Rows.Add(dr);
			}
			if(Melvovex_TalbeTra_Info.Text !="")
			{
				dr=dt.NewRow();
				dr[0]="合同内容";
				dr[1]=Melvovex_TalbeTra_Info.Text;
				dt.Rows.Add(dr);
			}
			// The print pages read the table and title from these session keys.
			Session["PrintInfo"]=dt;
			Session["title"]="合同管理";
			if(PrintList.SelectedIndex==0)
			{
				Response.Redirect("../include/PrintInfo.aspx");
			}
			else
			{
				Response.Redirect("../include/PrintInfoWord.aspx");
			}
		}

		private void Button2_Click(object sender, System.EventArgs e)
		{
			Response.Redirect("EmBargain.aspx");
		}

		/// <summary>
		/// Loads the row named by the query string id into the form controls. Any exception is
		/// caught and its message shown in Msg.
		/// </summary>
		private void ReadData()
		{
			string strCmd="";
			string id=Request.QueryString["id"];
			int idValue;
			// TryParse leaves idValue at 0 when the text is not a whole number. For example, "12a"
			// queries id 0. Only the parsed integer reaches the SQL text.
			int.TryParse(id,out idValue);

			strCmd="select * from  [Melvovex_TalbeTra_BargainEm] where  Melvovex_TalbeTra_Id=" + idValue;

			try
			{
				ADOHelper objData = new ADOHelper();
				OleDbDataReader dr = objData.ExecuteRead(strCmd);
				// If no row matches, the controls stay as they were. If several rows matched, the
				// last one would win.
				while(dr.Read())
				{
					Melvovex_TalbeTra_Id.Text=dr["Melvovex_TalbeTra_Id"].ToString();
					Melvovex_TalbeTra_Project.Text=dr["Melvovex_TalbeTra_Project"].ToString();
					Melvovex_TalbeTra_subscribe.Text=dr["Melvovex_TalbeTra_subscribe"].ToString();
					Melvovex_TalbeTra_A.Text=dr["Melvovex_TalbeTra_A"].ToString();
					Melvovex_TalbeTra_B.Text=dr["Melvovex_TalbeTra_B"].ToString();
					Melvovex_TalbeTra_Aagent.Text=dr["Melvovex_TalbeTra_Aagent"].ToString();
					Melvovex_TalbeTra_Bagent.Text=dr["Melvovex_TalbeTra_Bagent"].ToString();
					Melvovex_TalbeTra_ASignDate.Text=dr["Melvovex_TalbeTra_ASignDate"].ToString();
					Melvovex_TalbeTra_BSginDate.Text=dr["Melvovex_TalbeTra_BSginDate"].ToString();
					Melvovex_TalbeTra_Info.Text=dr["Melvovex_TalbeTra_Info"].ToString();
					Melvovex_TalbeTra_Department.Text=dr["Melvovex_TalbeTra_Department"].ToString();

					if("Y"==dr["DeleteFlag"].ToString())
					{
						DeleteFlag.Checked=true;
					}
					else
					{
						DeleteFlag.Checked=false;
					}
					if("Y"==dr["Melvovex_TalbeTra_IsPublic"].ToString())
					{
						Melvovex_TalbeTra_IsPublic.Checked=true;
					}
					else
					{
						Melvovex_TalbeTra_IsPublic.Checked=false;
					}
				}
				objData.DisposeD();
				dr.Close();
			}
			catch(Exception eee)
			{
				Msg.Text=eee.Message.ToString();
			}
		}

		/// <summary>
		/// Doubles each single quote so the value stays inside a SQL string literal. For example,
		/// O'Neil becomes O''Neil. A null value becomes an empty string.
		/// </summary>
		private static string SqlText(string value)
		{
			return value==null?"":value.Replace("'","''");
		}

		/// <summary>
		/// Inserts a new row from the given values, with column names and values in the same order.
		/// No id column is written.
		/// </summary>
		private void AddData(string Melvovex_TalbeTra_Project,string Melvovex_TalbeTra_subscribe,string Melvovex_TalbeTra_A,
			string Melvovex_TalbeTra_B,string Melvovex_TalbeTra_Aagent,string Melvovex_TalbeTra_Bagent,
			string Melvovex_TalbeTra_ASignDate,string Melvovex_TalbeTra_BSginDate,string Melvovex_TalbeTra_Info,
			string Melvovex_TalbeTra_Department,string Melvovex_TalbeTra_IsPublic,
			string DeleteFlag)
		{
			ADOHelper objData = new ADOHelper();
			string strCmd;
			strCmd="insert into Melvovex_TalbeTra_BargainEm(" +
				"Melvovex_TalbeTra_Project,Melvovex_TalbeTra_subscribe,Melvovex_TalbeTra_A,Melvovex_TalbeTra_B,Melvovex_TalbeTra_Aagent,Melvovex_TalbeTra_Bagent,Melvovex_TalbeTra_ASignDate,Melvovex_TalbeTra_BSginDate,Melvovex_TalbeTra_Info,Melvovex_TalbeTra_Department,Melvovex_TalbeTra_IsPublic,DeleteFlag) " +
				" values ('" +
				SqlText(Melvovex_TalbeTra_Project) + "','" + SqlText(Melvovex_TalbeTra_subscribe) + "','" + SqlText(Melvovex_TalbeTra_A) + "','" + 
				SqlText(Melvovex_TalbeTra_B) + "','" + SqlText(Melvovex_TalbeTra_Aagent) + "','" + SqlText(Melvovex_TalbeTra_Bagent) + "','" + 
				SqlText(Melvovex_TalbeTra_ASignDate) + "','" + SqlText(Melvovex_TalbeTra_BSginDate) + "','" + Melvovex_TalbeTra_Info.Replace("'","''") + "','" +
				SqlText(Melvovex_TalbeTra_Department) + "','" + SqlText(Melvovex_TalbeTra_IsPublic) + "','"+
				SqlText(DeleteFlag) + "')";

			objData.ExecuteUpdate(strCmd);
			// Logs the statement with every single quote turned into "=". This requires
			// Session["Name"] and Session["Department"] to be set.
			VelsaTor.Include.Include.LogDo(Session["Name"].ToString(),"添加",Session["Department"].ToString(),strCmd.Replace("'","="));

			objData.DisposeD();
			Msg.Text="已成功添加记录";
		}
		/// <summary>
		/// Overwrites every editable column of the row whose id matches, using the same quoting as
		/// AddData.
		/// </summary>
		private void EditData(int Melvovex_TalbeTra_Id,string Melvovex_TalbeTra_Project,string Melvovex_TalbeTra_subscribe,string Melvovex_TalbeTra_A,
			string Melvovex_TalbeTra_B,string Melvovex_TalbeTra_Aagent,string Melvovex_TalbeTra_Bagent,
			string Melvovex_TalbeTra_ASignDate,string Melvovex_TalbeTra_BSginDate,string Melvovex_TalbeTra_Info,
			string Melvovex_TalbeTra_Department,string Melvovex_TalbeTra_IsPublic,
			string DeleteFlag)
		{
			ADOHelper objData = new ADOHelper();
			string strCmd; 
			strCmd="update Melvovex_TalbeTra_BargainEm set " +  
				"Melvovex_TalbeTra_Project='" + SqlText(Melvovex_TalbeTra_Project) + "',Melvovex_TalbeTra_subscribe='" + SqlText(Melvovex_TalbeTra_subscribe) + "',Melvovex_TalbeTra_A='" + 
				SqlText(Melvovex_TalbeTra_A) + "',Melvovex_TalbeTra_B='" + SqlText(Melvovex_TalbeTra_B) + "',Melvovex_TalbeTra_Aagent='" + 
				SqlText(Melvovex_TalbeTra_Aagent) + "',Melvovex_TalbeTra_Bagent='" + SqlText(Melvovex_TalbeTra_Bagent) + "',Melvovex_TalbeTra_ASignDate='" + 
				SqlText(Melvovex_TalbeTra_ASignDate) + "',Melvovex_TalbeTra_BSginDate='" + SqlText(Melvovex_TalbeTra_BSginDate) + "',Melvovex_TalbeTra_Info='" + 
				Melvovex_TalbeTra_Info.Replace("'","''") + "',Melvovex_TalbeTra_Department='" + SqlText(Melvovex_TalbeTra_Department) + "',Melvovex_TalbeTra_IsPublic='" + 
				SqlText(Melvovex_TalbeTra_IsPublic) + "',DeleteFlag='"+SqlText(DeleteFlag)+"' " +
				"where Melvovex_TalbeTra_Id=" + Melvovex_TalbeTra_Id + "";

			objData.ExecuteUpdate(strCmd);
			// Logged in the same way as AddData, but with the edit action text.
			VelsaTor.Include.Include.LogDo(Session["Name"].ToString(),"修改",Session["Department"].ToString(),strCmd.Replace("'","="));

			objData.DisposeD();
			Msg.Text="已成功修改记录";
		}

      	/// <summary>
      	/// Checks that the project name is not empty and that both sign dates pass the IsDate
      	/// check. Any row in the returned table counts as a failure.
      	/// </summary>
      	private bool ValidateCustom()
		{
			ArrayList validateList = new ArrayList();
			validateList.Add( new ValidateInfo("项目名称",Melvovex_TalbeTra_Project.Text,CheckType.IsNotEmpty));
			validateList.Add( new ValidateInfo("甲方签字日期",Melvovex_TalbeTra_ASignDate.Text,CheckType.IsDate));
			validateList.Add( new ValidateInfo("乙方签字日期",Melvovex_TalbeTra_BSginDate.Text,CheckType.IsDate));
			DataTable validate = Validator.ValidateList(validateList);
			// 显示检查结果    
			if(validate.Rows.Count > 0)    
			{        
				DGValidate.DataSource = validate.DefaultView;        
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

		/// <summary>
		/// Inserts the current form values as a new row. Since Page_Load disables this button in
		/// edit mode, it is only usable from the add form.
		/// </summary>
		private void Btcopy_Click(object sender, System.EventArgs e)
		{
			if(!ValidateCustom()) return;
			AddData(Melvovex_TalbeTra_Project.Text,Melvovex_TalbeTra_subscribe.Text,Melvovex_TalbeTra_A.Text,
				Melvovex_TalbeTra_B.Text,Melvovex_TalbeTra_Aagent.Text,Melvovex_TalbeTra_Bagent.Text,
				Melvovex_TalbeTra_ASignDate.Text,Melvovex_TalbeTra_BSginDate.Text,Melvovex_TalbeTra_Info.Text,
				Melvovex_TalbeTra_Department.Text,Melvovex_TalbeTra_IsPublic.Checked?"Y":"N",
				DeleteFlag.Checked?"Y":"N");
			Msg.Text="已成功复制记录";
			Session["posttype"]="c";
			Session["postnew"]="../Human/EmBargainEdit.aspx?mode=add";
			Session["postlist"]="../Human/EmBargain.aspx";
			Response.Redirect("../include/Isok.aspx");
		}

        private void ImageButton1_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {
			// Passes the first-party sign date to TimePast.aspx wrapped in single quotes in the
			// StrTime parameter.
			Response.Redirect("../include/TimePast.aspx?StrTime='"+Melvovex_TalbeTra_ASignDate.Text+"'");
        }

        private void Imagebutton2_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {
			// Same as ImageButton1_Click, for the second-party sign date.
			Response.Redirect("../include/TimePast.aspx?StrTime='"+Melvovex_TalbeTra_BSginDate.Text+"'");
        }

		private void BtFile_Click(object sender, System.EventArgs e)
		{
			// The current absolute URL is URL-encoded so that its own query string travels as the
			// single "url" parameter. The type and status values tag the upload as belonging to
			// this kind of record.
			Response.Redirect("../include/fileup.aspx?thisid="+Melvovex_TalbeTra_Id.Text+"&url="+Server.UrlEncode(Request.Url.AbsoluteUri)+"&filetype=人事合同&Status=相关文件");
		}

       
		/// <summary>
		/// Lists undeleted files whose type matches and whose object id equals the id text, newest
		/// first.
		/// </summary>
		private void BindDbGridFile()
		{
			string strCmd="select * from Melvovex_TalbeTra_Url where DeleteFlag='N' and Melvovex_TalbeTra_Type='人事合同' and Melvovex_TalbeTra_ObjectId='" + Melvovex_TalbeTra_Id.Text + "'";
			strCmd+=" order by Melvovex_TalbeTra_Time desc";
			DataSet myDataSet = new DataSet();
			WebHelp.ADOHelper myData = new ADOHelper();
			myDataSet=myData.ExecuteGet(strCmd);
			myData.DisposeD();

			// Requires Session["PageSizeS"] to hold an integer string, because Convert.ToInt32
			// throws otherwise.
			DataGridFile.PageSize=Convert.ToInt32(Session["PageSizeS"].ToString());
			DataGridFile.DataSource=myDataSet.Tables[0].DefaultView;
			DataGridFile.DataBind();
		}

	}
}
