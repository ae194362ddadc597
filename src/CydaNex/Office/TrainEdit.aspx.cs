/*
 * Edits one training-session record. When the "mode" query value is "add", the form starts empty
 * with the department taken from session; otherwise ReadData loads the row whose key is the "id"
 * query value into the controls. Submit and Copy both run ValidateCustom first, then write the
 * form through AddData or EditData, store a result type and two return URLs in session, and
 * redirect to a shared confirmation page. Print copies the non-empty fields into a two-column
 * DataTable in session for a print page. BindDbGridFile lists attachments whose object id equals
 * the id text box, so in edit mode it must run after ReadData has filled that box.
 */
namespace CydaNex.Office
{
	using System;
	using System.Collections;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using WebHelp;
	using System.Data.OleDb;

	/// <summary>
	///		TrainEdit 的摘要说明。
	/// </summary>
	public class TrainEdit : System.Web.UI.Page
	{
		/// <summary>
		/// Lists the attachment rows loaded by BindDbGridFile.
		/// </summary>
		protected System.Web.UI.WebControls.DataGrid DataGridFile;
		protected System.Web.UI.WebControls.Button Button1;
		/// <summary>
		/// Holds the record key. ReadData fills it, EditData converts it with Convert.ToInt32, and
		/// both BindDbGridFile and BtFile_Click pass it on. In add mode it stays empty.
		/// </summary>
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Id;
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Name;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_ChairMan;
		protected System.Web.UI.WebControls.Label Label3;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_StartTime;
		protected System.Web.UI.WebControls.ImageButton ImageButton1;
		protected System.Web.UI.WebControls.Label Label5;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Address;
		protected System.Web.UI.WebControls.Label Label4;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Pay;
		protected System.Web.UI.WebControls.Label Label10;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Department;
		protected System.Web.UI.WebControls.CheckBox Melvovex_TalbeTra_IsPublic;
		protected System.Web.UI.WebControls.CheckBox DeleteFlag;
		protected System.Web.UI.WebControls.Panel Panel1;
		protected System.Web.UI.WebControls.Button Button5;
		protected System.Web.UI.WebControls.Panel Panel3;
		protected System.Web.UI.WebControls.Button BtSubmit;
		protected System.Web.UI.WebControls.Button BtPrint;
		protected System.Web.UI.WebControls.Button Button2;
		protected System.Web.UI.WebControls.Label Msg;
		protected System.Web.UI.WebControls.Label Label6;
		protected System.Web.UI.WebControls.ImageButton ImageButton2;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_EndTime;
		protected System.Web.UI.WebControls.Label Label7;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_JionMan;
		protected System.Web.UI.WebControls.Button Btcopy;
		/// <summary>
		/// Rich-text editor for the session content; Page_Load sets its design-mode stylesheet from
		/// session.
		/// </summary>
		protected FreeTextBoxControls.FreeTextBox Melvovex_TalbeTra_Info;
		/// <summary>
		/// Index 0 sends the print to PrintInfo.aspx; any other index sends it to
		/// PrintInfoWord.aspx.
		/// </summary>
		protected System.Web.UI.WebControls.DropDownList PrintList;
		protected System.Web.UI.WebControls.Button BtFile;
		protected System.Web.UI.WebControls.Label Label8;
		/// <summary>
		/// Shows the failure table from ValidateCustom; it is hidden again once validation passes.
		/// </summary>
		protected System.Web.UI.WebControls.DataGrid DGValidate;
		protected System.Web.UI.WebControls.Label LabelCF;

		/// <summary>
		/// Runs its setup only on the first request. Postbacks keep the field values through view
		/// state, so reloading the record here would overwrite the user's edits.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			if (!IsPostBack)
			{
				// Session["Css"].ToString() throws NullReferenceException if that session key was
				// never set.
				Melvovex_TalbeTra_Info.DesignModeCss=Session["Css"].ToString();
				// Any other "mode" value, including none at all, takes the edit branch.
				if(Request.QueryString["mode"]=="add")
				{
					BtSubmit.Text="添加培训记录";
					BtPrint.Enabled=false;
					Btcopy.Enabled=false;
					Melvovex_TalbeTra_Department.Text=Session["Department"].ToString();
					BtFile.Enabled=false;
					LabelCF.Visible=false;
				}
				else
				{
					BtSubmit.Text="修改培训记录";
					Panel3.Visible=true;
					// A missing "id" key yields null, which is not equal to "", so ReadData still
					// runs; its TryParse then turns the null into 0.
					if(Request.QueryString["id"]!="")
						ReadData();
				}
				// The time buttons are shown only when there is a time to pass on, so in add mode
				// both stay hidden.
				ImageButton1.Visible=(Melvovex_TalbeTra_StartTime.Text!="");
				ImageButton2.Visible=(Melvovex_TalbeTra_EndTime.Text!="");
                // Also runs in add mode. There the id box is empty, so the query matches object id
                // ''.
                BindDbGridFile();
			}
		}

		#region Web 窗体设计器生成的代码
		protected override void OnInit(EventArgs e)
		{
			//
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
			//
			InitializeComponent();
			// InitializeComponent runs before base.OnInit, so Page_Load is already attached when
			// the Load event fires.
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
			this.ImageButton2.Click += new System.Web.UI.ImageClickEventHandler(this.ImageButton2_Click);
			this.Button5.Click += new System.EventHandler(this.Button5_Click);
			this.BtSubmit.Click += new System.EventHandler(this.BtSubmit_Click);
			this.Btcopy.Click += new System.EventHandler(this.Btcopy_Click);
			this.BtFile.Click += new System.EventHandler(this.BtFile_Click);
			this.Button2.Click += new System.EventHandler(this.Button2_Click);
			this.BtPrint.Click += new System.EventHandler(this.BtPrint_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void Button5_Click(object sender, System.EventArgs e)
		{
			Panel3.Visible=(!Panel3.Visible);
		}

		/// <summary>
		/// "mode" is read again from the query string because the postback keeps the original URL.
		/// If validation fails, nothing is written and the error grid stays on the page.
		/// </summary>
		private void BtSubmit_Click(object sender, System.EventArgs e)
		{
			if(!ValidateCustom())
				return;
			if(Request.QueryString["mode"]=="add")
			{
				AddData(Melvovex_TalbeTra_Name.Text,Melvovex_TalbeTra_ChairMan.Text,Melvovex_TalbeTra_Address.Text,Melvovex_TalbeTra_JionMan.Text,Melvovex_TalbeTra_StartTime.Text,Melvovex_TalbeTra_EndTime.Text,Melvovex_TalbeTra_Pay.Text==""?0:Convert.ToDouble(this.Melvovex_TalbeTra_Pay.Text),Melvovex_TalbeTra_Info.Text,Melvovex_TalbeTra_Department.Text,Melvovex_TalbeTra_IsPublic.Checked?"Y":"N",DeleteFlag.Checked?"Y":"N");
				Session["posttype"]="a";
				Session["postnew"]="../Office/TrainEdit.aspx?mode=add";
				Session["postlist"]="../Office/Train.aspx";
				// Response.Redirect ends the current response by default, so nothing after this
				// call runs.
				Response.Redirect("../include/Isok.aspx");
			}
			else
			{
				// The key comes from the hidden id box that ReadData filled, not from the query
				// string.
				EditData(Convert.ToInt32(Melvovex_TalbeTra_Id.Text),Melvovex_TalbeTra_Name.Text,Melvovex_TalbeTra_ChairMan.Text,Melvovex_TalbeTra_Address.Text,Melvovex_TalbeTra_JionMan.Text,Melvovex_TalbeTra_StartTime.Text,Melvovex_TalbeTra_EndTime.Text,Melvovex_TalbeTra_Pay.Text==""?0:Convert.ToDouble(this.Melvovex_TalbeTra_Pay.Text),Melvovex_TalbeTra_Info.Text,Melvovex_TalbeTra_Department.Text,Melvovex_TalbeTra_IsPublic.Checked?"Y":"N",DeleteFlag.Checked?"Y":"N");
				Session["posttype"]="e";
				Session["postnew"]="../Office/TrainEdit.aspx?mode=add";
				Session["postlist"]="../Office/Train.aspx";
				Response.Redirect("../include/Isok.aspx");
			}
		}

		/// <summary>
		/// Builds a description/value table with one row for each non-empty field, in a fixed
		/// order. If only the name and the fee are filled, the table has two rows. It reads the
		/// current form values, so unsaved edits are printed too.
		/// </summary>
		private void BtPrint_Click(object sender, System.EventArgs e)
		{
			DataTable dt=new DataTable();
			dt.Columns.Add(new DataColumn("描述",typeof(string)));
			dt.Columns.Add(new DataColumn("对应值",typeof(string)));
			DataRow dr;
			if(Melvovex_TalbeTra_Id.Text!="")			
			{
				dr=dt.NewRow();
				dr[0]="编号";
				dr[1]=Melvovex_TalbeTra_Id.Text;
				dt.Rows.Add(dr);
			}
			if(Melvovex_TalbeTra_Name.Text!="")			
			{
				dr=dt.NewRow();
				dr[0]="讲座名称";
				dr[1]=Melvovex_TalbeTra_Name.Text;
				dt.Rows.Add(dr);
			}
			if(Melvovex_TalbeTra_ChairMan.Text!="")			
			{
				dr=dt.NewRow();
				dr[0]="讲师";
				dr[1]=Melvovex_TalbeTra_ChairMan.Text;
				dt.Rows.Add(dr);
			}
			if(Melvovex_TalbeTra_Address.Text!="")			
			{
				dr=dt.NewRow();
				dr[0]="地点";
				dr[1]=Melvovex_TalbeTra_Address.Text;
				dt.Rows.Add(dr);
			}
			if(Melvovex_TalbeTra_JionMan.Text!="")			
			{
				dr=dt.NewRow();
				dr[0]="参与人员";
				dr[1]=Melvovex_TalbeTra_JionMan.Text;
				dt.Rows.Add(dr);
			}
			if(Melvovex_TalbeTra_StartTime.Text!="")			
			{
				dr=dt.NewRow();
				dr[0]="开始时间";
				dr[1]=Melvovex_TalbeTra_StartTime.Text;
				dt.Rows.Add(dr);
			}
			if(Melvovex_TalbeTra_EndTime.Text!="")			
			{
				dr=dt.NewRow();
				dr[0]="结束时间";
				dr[1]=Melvovex_TalbeTra_EndTime.Text;
				dt.Rows.Add(dr);
			}
			if(Melvovex_TalbeTra_Pay.Text!="")			
			{
				dr=dt.NewRow();
				dr[0]="讲座费用";
				dr[1]=Melvovex_TalbeTra_Pay.Text;
				dt.Rows.Add(dr);
			}
			if(Melvovex_TalbeTra_Department.Text!="")			
			{
				dr=dt.NewRow();
				dr[0]="所在部门";
				dr[1]=Melvovex_TalbeTra_Department.Text;
				dt.Rows.Add(dr);
			}
			if(Melvovex_TalbeTra_Info.Text!="")			
			{
				dr=dt.NewRow();
				dr[0]="讲座内容";
				dr[1]=Melvovex_TalbeTra_Info.Text;
				dt.Rows.Add(dr);
			}
			// Hands the table and a title to the print page through session.
			Session["PrintInfo"] =dt;
			Session["title"]="培训讲座记录";
			if(PrintList.SelectedIndex==0)
				Response.Redirect("../include/PrintInfo.aspx");
			else
				Response.Redirect("../include/PrintInfoWord.aspx");
		}

		private void Button2_Click(object sender, System.EventArgs e)
		{
			Response.Redirect("Train.aspx");
		}
		private void Button1_Click(object sender, System.EventArgs e)
		{
			Panel1.Visible=(!Panel1.Visible);
		}
		/// <summary>
		/// Loads a single record into the form. The id is parsed to an int, and a failed parse
		/// leaves it at 0. With no matching row the fields stay as they were; if several rows
		/// matched, the last one would win. Any exception shows its message in Msg.
		/// </summary>
		private void ReadData()
		{
			string @strsql="";
			string lid=Request.QueryString["id"];
			int id;
			int.TryParse(lid,out id);

			// id is an int here, so the statement contains only digits after the equals sign.
			strsql="select * from  [Melvovex_TalbeTra_ChairTalk] where  Melvovex_TalbeTra_Id="+id;
			try
			{
				ADOHelper myado=new ADOHelper();
				OleDbDataReader ds=myado.ExecuteRead(strsql);
				while( ds.Read())
				{
					this.Melvovex_TalbeTra_Id.Text=ds["Melvovex_TalbeTra_Id"].ToString();
					this.Melvovex_TalbeTra_Name.Text=ds["Melvovex_TalbeTra_Name"].ToString();
					this.Melvovex_TalbeTra_ChairMan.Text=ds["Melvovex_TalbeTra_ChairMan"].ToString();
					this.Melvovex_TalbeTra_StartTime.Text=(ds["Melvovex_TalbeTra_StartTime"].ToString());
					this.Melvovex_TalbeTra_Address.Text=ds["Melvovex_TalbeTra_Address"].ToString();
					this.Melvovex_TalbeTra_Pay.Text=ds["Melvovex_TalbeTra_Pay"].ToString();
					this.Melvovex_TalbeTra_Department.Text=ds["Melvovex_TalbeTra_Department"].ToString();
					this.Melvovex_TalbeTra_EndTime.Text=(ds["Melvovex_TalbeTra_EndTime"].ToString());
					this.Melvovex_TalbeTra_JionMan.Text=ds["Melvovex_TalbeTra_JionMan"].ToString();
					this.Melvovex_TalbeTra_Info.Text=ds["Melvovex_TalbeTra_Info"].ToString();
					// Any value other than exactly "Y" leaves the box unchecked, including an
					// empty or null column.
					if("Y"==ds["DeleteFlag"].ToString())
						DeleteFlag.Checked=true;
					else DeleteFlag.Checked=false;
					if("Y"==ds["Melvovex_TalbeTra_IsPublic"].ToString())
						Melvovex_TalbeTra_IsPublic.Checked=true;
					else Melvovex_TalbeTra_IsPublic.Checked=false;

				}
				// The helper is disposed and the reader closed only when no exception occurs.
				myado.DisposeD();
				ds.Close();
			}
			catch(Exception err)
			{
				Msg.Text=err.Message.ToString();
			}
		}

		/// <summary>
		/// Doubles each single quote so the value fits inside a quoted SQL literal; for example,
		/// O'Neil becomes O''Neil. A null becomes an empty string.
		/// </summary>
		private static string SqlText(string value)
		{
			return value==null?"":value.Replace("'","''");
		}
		
		//增加记录
		private void AddData(string Melvovex_TalbeTra_Name,string Melvovex_TalbeTra_ChairMan,string Melvovex_TalbeTra_Address,string Melvovex_TalbeTra_JionMan,string Melvovex_TalbeTra_StartTime,string Melvovex_TalbeTra_EndTime,double Melvovex_TalbeTra_Pay,string Melvovex_TalbeTra_Info,string Melvovex_TalbeTra_Department,string Melvovex_TalbeTra_IsPublic,string DeleteFlag)
		{
			ADOHelper myado=new ADOHelper();
			string strsql;
			// Every text column is wrapped in single quotes, while the fee goes in unquoted as a
			// number. Info is escaped with Replace directly instead of SqlText.
			strsql="insert into Melvovex_TalbeTra_ChairTalk(Melvovex_TalbeTra_Name,Melvovex_TalbeTra_ChairMan,Melvovex_TalbeTra_Address,Melvovex_TalbeTra_JionMan,Melvovex_TalbeTra_StartTime,Melvovex_TalbeTra_EndTime,Melvovex_TalbeTra_Pay,Melvovex_TalbeTra_Info,Melvovex_TalbeTra_Department,Melvovex_TalbeTra_IsPublic,DeleteFlag) values ('"+SqlText(Melvovex_TalbeTra_Name)+"','"+SqlText(Melvovex_TalbeTra_ChairMan)+"','"+SqlText(Melvovex_TalbeTra_Address)+"','"+SqlText(Melvovex_TalbeTra_JionMan)+"','"+SqlText(Melvovex_TalbeTra_StartTime)+"','"+SqlText(Melvovex_TalbeTra_EndTime)+"',"+Melvovex_TalbeTra_Pay+",'"+Melvovex_TalbeTra_Info.Replace("'","''")+"','"+SqlText(Melvovex_TalbeTra_Department)+"','"+SqlText(Melvovex_TalbeTra_IsPublic)+"','"+SqlText(DeleteFlag)+"')";
			myado.ExecuteUpdate(strsql);
			myado.DisposeD();
			Msg.Text="已成功添加记录";
		}
		//修改记录
		private void EditData(int Melvovex_TalbeTra_Id,string Melvovex_TalbeTra_Name,string Melvovex_TalbeTra_ChairMan,string Melvovex_TalbeTra_Address,string Melvovex_TalbeTra_JionMan,string Melvovex_TalbeTra_StartTime,string Melvovex_TalbeTra_EndTime,double Melvovex_TalbeTra_Pay,string Melvovex_TalbeTra_Info,string Melvovex_TalbeTra_Department,string Melvovex_TalbeTra_IsPublic,string DeleteFlag)
		{
			ADOHelper myado=new ADOHelper();
			string strsql;
			// Rewrites every editable column of the row whose key matches the int id.
			strsql="update Melvovex_TalbeTra_ChairTalk set Melvovex_TalbeTra_Name='"+SqlText(Melvovex_TalbeTra_Name)+"',Melvovex_TalbeTra_ChairMan='"+SqlText(Melvovex_TalbeTra_ChairMan)+"',Melvovex_TalbeTra_StartTime='"+SqlText(Melvovex_TalbeTra_StartTime)+"',Melvovex_TalbeTra_EndTime='"+SqlText(Melvovex_TalbeTra_EndTime)+"',Melvovex_TalbeTra_Address='"+SqlText(Melvovex_TalbeTra_Address)+"',Melvovex_TalbeTra_JionMan='"+SqlText(Melvovex_TalbeTra_JionMan)+"',Melvovex_TalbeTra_Pay="+Melvovex_TalbeTra_Pay+",Melvovex_TalbeTra_Department='"+SqlText(Melvovex_TalbeTra_Department)+"',Melvovex_TalbeTra_Info='"+Melvovex_TalbeTra_Info.Replace("'","''")+"',Melvovex_TalbeTra_IsPublic='"+SqlText(Melvovex_TalbeTra_IsPublic)+"',DeleteFlag='"+SqlText(DeleteFlag)+"' where Melvovex_TalbeTra_Id="+Melvovex_TalbeTra_Id+"";
			myado.ExecuteUpdate(strsql);
			myado.DisposeD();
			Msg.Text="已成功修改记录";
		}

		# region 自定义提交
		/// <summary>
		/// 自定义提交
		/// </summary>
		/// <returns>true:表单提交没有错误
		///			false:表单提交有错误
		///</returns>
		private bool ValidateCustom()
		{
			//检查表单信息
			ArrayList ValidateInfoList=new ArrayList();
			// Collects four checks. The name must not be empty, the two times must be dates, and
			// the fee must be a decimal. Validator.ValidateList returns one row for each failure.
			ValidateInfoList.Add(new ValidateInfo("讲座名称",Melvovex_TalbeTra_Name.Text,CheckType.IsNotEmpty));//检查必填字段
			ValidateInfoList.Add(new ValidateInfo("讲座开始时间",Melvovex_TalbeTra_StartTime.Text,CheckType.IsDate));
			ValidateInfoList.Add(new ValidateInfo("讲座结束时间",Melvovex_TalbeTra_EndTime.Text,CheckType.IsDate));
			ValidateInfoList.Add(new ValidateInfo("讲座费用",Melvovex_TalbeTra_Pay.Text,CheckType.IsDecimal));
			DataTable dt=Validator.ValidateList(ValidateInfoList);
			// Any failure row blocks the save; the rows are bound to DGValidate so the user can
			// see which fields failed.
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
		#endregion 自定义提交

		private void ImageButton1_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			// Passes the start time to TimePast.aspx, wrapped in single quotes, as the StrTime
			// value.
			Response.Redirect("../include/TimePast.aspx?StrTime='"+Melvovex_TalbeTra_StartTime.Text+"'");
		}

		private void ImageButton2_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			// Same as ImageButton1_Click, but uses the end time.
			Response.Redirect("../include/TimePast.aspx?StrTime='"+Melvovex_TalbeTra_EndTime.Text+"'");
		}

		/// <summary>
		/// Inserts the current form as a new record and leaves the original row unchanged. The
		/// result type stored for the confirmation page is "c".
		/// </summary>
		private void Btcopy_Click(object sender, System.EventArgs e)
		{
			if(!ValidateCustom())
				return;
			AddData(Melvovex_TalbeTra_Name.Text,Melvovex_TalbeTra_ChairMan.Text,Melvovex_TalbeTra_Address.Text,Melvovex_TalbeTra_JionMan.Text,Melvovex_TalbeTra_StartTime.Text,Melvovex_TalbeTra_EndTime.Text,Melvovex_TalbeTra_Pay.Text==""?0:Convert.ToDouble(this.Melvovex_TalbeTra_Pay.Text),Melvovex_TalbeTra_Info.Text,Melvovex_TalbeTra_Department.Text,Melvovex_TalbeTra_IsPublic.Checked?"Y":"N",DeleteFlag.Checked?"Y":"N");
			Msg.Text="已成功复制记录";
			Session["posttype"]="c";
			Session["postnew"]="../Office/TrainEdit.aspx?mode=add";
			Session["postlist"]="../Office/Train.aspx";
			Response.Redirect("../include/Isok.aspx");
		}

		/// <summary>
		/// Passes the record id, the URL-encoded address of this page, a fixed file type and a
		/// status to the upload page.
		/// </summary>
		private void BtFile_Click(object sender, System.EventArgs e)
		{
			Response.Redirect("../include/fileup.aspx?thisid="+Melvovex_TalbeTra_Id.Text+"&url="+Server.UrlEncode(Request.Url.AbsoluteUri)+"&filetype=培训&Status=相关文件");
		}
		/// <summary>
		/// Loads only attachments whose DeleteFlag is 'N', whose type matches the fixed training
		/// literal and whose object id matches this record, newest first.
		/// </summary>
		private void BindDbGridFile()
		{
			string @strsql="select * from Melvovex_TalbeTra_Url where DeleteFlag='N' and Melvovex_TalbeTra_Type='培训' and Melvovex_TalbeTra_ObjectId='"+SqlText(Melvovex_TalbeTra_Id.Text)+"'";
			strsql+=" order by Melvovex_TalbeTra_Time desc";
			DataSet myds=new DataSet();
			ADOHelper myado=new ADOHelper();
			myds=myado.ExecuteGet(strsql);
			myado.DisposeD();
			// The page size comes from session; a missing or non-numeric value throws here, before
			// the grid is bound.
			DataGridFile.PageSize=Convert.ToInt32(Session["PageSizeS"].ToString());//设置页有N条记录
			DataGridFile.DataSource=myds.Tables[0].DefaultView;

			DataGridFile.DataBind();
			
		}



	}
}
