/*
 * Code-behind for a page that creates, edits, copies and prints one row of
 * Melvovex_TalbeTra_DepartTask, and shows the notes and files linked to that row. Page_Load
 * chooses add or edit mode from the "mode" query value; in edit mode ReadData fills the form from
 * the row whose id is in the query string. Submit and copy first run ValidateCustom, then AddData
 * or EditData build SQL text with quotes doubled by SqlText and run it through WebHelp.ADOHelper.
 * They then redirect to a shared result page, passing the outcome and follow-up links in Session.
 * The note and file grids are rebound on every request, keyed on the id text box.
 */
using System;
using System.Collections; 
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.OleDb;

namespace VelsaTor
{
	public class DepPlanEdit : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Id;
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Name;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Prior;
		protected System.Web.UI.WebControls.Label Label3;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Time;
		protected System.Web.UI.WebControls.ImageButton ImageButton1;
		protected System.Web.UI.WebControls.Label Label6;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Department;
		protected System.Web.UI.WebControls.Label Label4;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_StartTime;
		protected System.Web.UI.WebControls.ImageButton Imagebutton2;
		protected System.Web.UI.WebControls.Label Label5;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_EndTime;
		protected System.Web.UI.WebControls.ImageButton ImageButton3;
		protected System.Web.UI.WebControls.Label Label7;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_TO;
		protected System.Web.UI.WebControls.Label Label8;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Percent;
		protected System.Web.UI.WebControls.Label Label9;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Client;
		protected System.Web.UI.WebControls.Label Label10;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Linkman;
		protected System.Web.UI.WebControls.Label Label11;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Problem;
		protected System.Web.UI.WebControls.CheckBox Melvovex_TalbeTra_IsPublic;
		protected System.Web.UI.WebControls.CheckBox DeleteFlag;
		protected System.Web.UI.WebControls.Panel Panel1;
		protected System.Web.UI.WebControls.Button Button5;
		protected System.Web.UI.WebControls.Panel Panel3;

		protected System.Web.UI.WebControls.Button BtSubmit;
		protected System.Web.UI.WebControls.Button Btcopy;
		protected System.Web.UI.WebControls.Button Button2;
		protected System.Web.UI.WebControls.Button BtPrint;
		protected System.Web.UI.WebControls.DropDownList PrintList;
		protected System.Web.UI.WebControls.Label Msg;
		protected System.Web.UI.WebControls.Label Label12;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Author;
		protected System.Web.UI.WebControls.Label Label38;
		protected System.Web.UI.WebControls.TextBox TextBox1;
		protected System.Web.UI.WebControls.Button Button6;
		protected System.Web.UI.WebControls.DataGrid DataGridNote;
		protected System.Web.UI.WebControls.DataGrid DataGridFile;
		protected System.Web.UI.WebControls.Label Label13;
		protected System.Web.UI.WebControls.Label LabelCF;
		protected FreeTextBoxControls.FreeTextBox Melvovex_TalbeTra_Info;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Clientid;
		protected System.Web.UI.WebControls.DataGrid DGValidate;
		protected System.Web.UI.WebControls.Button BtFile;

		/// <summary>
		/// Requires Session "Name" to be set in both modes, because its ToString() is called
		/// directly and a missing value throws. Form setup runs only on the first request; the grid
		/// binding at the end runs on postbacks too.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
			if (! IsPostBack)
			{									
				LabelCF.Visible=false;
				// Any "mode" value other than "add", including a missing one, falls through to
				// edit mode.
				if (Request.QueryString["mode"]=="add")
				{
					
					
					BtSubmit.Text="添加记录";
			
					// Author, department and creation time are prefilled from the session and the
					// clock, so a new record belongs to the signed-in user.
					Melvovex_TalbeTra_Author.Text=Session["Name"].ToString();
					Melvovex_TalbeTra_Department.Text=Session["Department"].ToString();
					Melvovex_TalbeTra_Time.Text=System.DateTime.Now.ToString();

					// Print, copy and file upload need an existing record id, so they start
					// disabled for a new record.
					BtPrint.Enabled=false;

					Btcopy.Enabled=false;
					BtFile.Enabled=false;
					// A new record starts with "0" in the client id box, which AddData writes to
					// the add_x column.
					Melvovex_TalbeTra_Clientid.Text="0";
				}
				else
				{
				
			
					BtSubmit.Text="修改记录";
					
					Panel3.Visible=true;
				



					// A missing id gives null, which is not equal to "", so ReadData still runs;
					// its int.TryParse then fails on null and returns, leaving the form empty.
					if (Request.QueryString["id"]!="")
					{
						ReadData();					
					}
					// Submit and copy start disabled and are enabled below only for the record's
					// author. This comparison uses the author text that ReadData just loaded.
					Btcopy.Enabled=false; 
					BtSubmit.Enabled=false;
					if (Session["Name"].ToString()!=Melvovex_TalbeTra_Author.Text)
					{
						BtSubmit.Enabled=false;
						Btcopy.Enabled=false; 

					}
					else
					{
						BtSubmit.Enabled=true;
						Btcopy.Enabled=true; 
					}
				}


				// Each calendar button appears only when its date box has text. In add mode only
				// ImageButton1 shows, because only the creation time is prefilled.
				ImageButton1.Visible=Melvovex_TalbeTra_Time.Text!=""; 
				Imagebutton2.Visible=Melvovex_TalbeTra_StartTime.Text!=""; 
				ImageButton3.Visible=Melvovex_TalbeTra_EndTime.Text!=""; 



			}

			// In add mode the id box is empty, so both grids query with ObjectId='' and list
			// whatever rows match an empty id.
			BindDbGridNote();
			BindDbGridFile();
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
			this.Button1.Click += new System.EventHandler(this.Button1_Click);
			this.ImageButton1.Click += new System.Web.UI.ImageClickEventHandler(this.ImageButton1_Click);
			this.Imagebutton2.Click += new System.Web.UI.ImageClickEventHandler(this.Imagebutton2_Click);
			this.ImageButton3.Click += new System.Web.UI.ImageClickEventHandler(this.ImageButton3_Click);
			this.Button5.Click += new System.EventHandler(this.Button5_Click);
			this.BtSubmit.Click += new System.EventHandler(this.BtSubmit_Click);
			this.Btcopy.Click += new System.EventHandler(this.Btcopy_Click);
			this.BtFile.Click += new System.EventHandler(this.BtFile_Click);
			this.Button2.Click += new System.EventHandler(this.Button2_Click);
			this.BtPrint.Click += new System.EventHandler(this.BtPrint_Click);
			this.Button6.Click += new System.EventHandler(this.Button6_Click);
			this.DataGridNote.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.DataGridNote_PageIndexChanged);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void Button1_Click(object sender, System.EventArgs e)
		{
			// Shows or hides the panel on each click. The state survives postbacks through view
			// state.
			Panel1.Visible=!Panel1.Visible;
			
		}

		private void Button5_Click(object sender, System.EventArgs e)
		{
			Panel3.Visible=!Panel3.Visible;
		
		}

		/// <summary>
		/// Stops with no database write when validation fails, leaving the error grid shown by
		/// ValidateCustom.
		/// </summary>
		private void BtSubmit_Click(object sender, System.EventArgs e)
		{
			//add 验证
			bool flag = ValidateCustom();
			if (! flag) return;
			
			//write to db

			if (Request.QueryString["mode"]=="add")
			{

				AddData(Melvovex_TalbeTra_Name.Text,Melvovex_TalbeTra_Author.Text,Melvovex_TalbeTra_Prior.Text,Melvovex_TalbeTra_Department.Text,Melvovex_TalbeTra_TO.Text,Melvovex_TalbeTra_Time.Text,Melvovex_TalbeTra_StartTime.Text,Melvovex_TalbeTra_EndTime.Text,Melvovex_TalbeTra_Client.Text,Melvovex_TalbeTra_Clientid.Text,Melvovex_TalbeTra_Linkman.Text,Melvovex_TalbeTra_Percent.Text,Melvovex_TalbeTra_Problem.Text,Melvovex_TalbeTra_Info.Text,(Melvovex_TalbeTra_IsPublic.Checked==true ? "Y":"N"),(DeleteFlag.Checked==true ? "Y":"N"));

				// These three session values go to the shared result page. posttype is "a" here,
				// "e" after an edit and "c" after a copy, and postnew and postlist hold its
				// follow-up links.
				Session["posttype"]="a";
		
				Session["postnew"]="../Human/DepPlanEdit.aspx?mode=add";
				Session["postlist"]="../Human/DepPlan.aspx";
				Response.Redirect ("../include/Isok.aspx");
			}
			else
			{
				// Convert.ToInt32 throws on an empty or non-numeric id box, so this path expects a
				// record loaded by ReadData.
				EditData(Convert.ToInt32(Melvovex_TalbeTra_Id.Text),Melvovex_TalbeTra_Name.Text,Melvovex_TalbeTra_Author.Text,Melvovex_TalbeTra_Prior.Text,Melvovex_TalbeTra_Department.Text,Melvovex_TalbeTra_TO.Text,Melvovex_TalbeTra_Time.Text,Melvovex_TalbeTra_StartTime.Text,Melvovex_TalbeTra_EndTime.Text,Melvovex_TalbeTra_Client.Text,Melvovex_TalbeTra_Clientid.Text,Melvovex_TalbeTra_Linkman.Text,Melvovex_TalbeTra_Percent.Text,Melvovex_TalbeTra_Problem.Text,Melvovex_TalbeTra_Info.Text,(Melvovex_TalbeTra_IsPublic.Checked==true ? "Y":"N"),(DeleteFlag.Checked==true ? "Y":"N"));

				Session["posttype"]="e";
		
				Session["postnew"]="../Human/DepPlanEdit.aspx?mode=add";
				Session["postlist"]="../Human/DepPlan.aspx";
				Response.Redirect ("../include/Isok.aspx");



			}
		
		
		}

		/// <summary>
		/// Inserts the current form values as a new row through AddData and leaves the loaded row
		/// unchanged. The id box is not passed, so the copy gets whatever id the insert produces.
		/// </summary>
		private void Btcopy_Click(object sender, System.EventArgs e)
		{
			//add 验证
			bool flag = ValidateCustom();
			if (! flag) return;
			
			//write to db


			AddData(Melvovex_TalbeTra_Name.Text,Melvovex_TalbeTra_Author.Text,Melvovex_TalbeTra_Prior.Text,Melvovex_TalbeTra_Department.Text,Melvovex_TalbeTra_TO.Text,Melvovex_TalbeTra_Time.Text,Melvovex_TalbeTra_StartTime.Text,Melvovex_TalbeTra_EndTime.Text,Melvovex_TalbeTra_Client.Text,Melvovex_TalbeTra_Clientid.Text,Melvovex_TalbeTra_Linkman.Text,Melvovex_TalbeTra_Percent.Text,Melvovex_TalbeTra_Problem.Text,Melvovex_TalbeTra_Info.Text,(Melvovex_TalbeTra_IsPublic.Checked==true ? "Y":"N"),(DeleteFlag.Checked==true ? "Y":"N"));

			// The redirect below ends this response, so this message text does not reach the user.
			Msg.Text="已成功复制记录";

			Session["posttype"]="c";
		
			Session["postnew"]="../Human/DepPlanEdit.aspx?mode=add";
			Session["postlist"]="../Human/DepPlan.aspx";
			Response.Redirect ("../include/Isok.aspx");

		
		}

	    private void Button2_Click(object sender, System.EventArgs e)
		{
			Response.Redirect("DepPlan.aspx");
		}

		/// <summary>
		/// Builds a two-column table of label and value pairs for the print pages. Each form field
		/// is added only when its text is non-empty, so empty fields leave no row and the row count
		/// varies.
		/// </summary>
		private void BtPrint_Click(object sender, System.EventArgs e)
		{
			DataTable dt=new DataTable();
			dt.Columns.Add(new DataColumn("描述",typeof(string)));
			dt.Columns.Add(new DataColumn("对应值",typeof(string)));
			DataRow row;

			if (Melvovex_TalbeTra_Id.Text!="")
			{
			row=dt.NewRow() ;
			row[0]="编号" ;
			row[1]=Melvovex_TalbeTra_Id.Text ;
			dt.Rows.Add(row);
			}

			if (Melvovex_TalbeTra_Name.Text!="")
			{
				row=dt.NewRow() ;
				row[0]="任务描述" ;
				row[1]=Melvovex_TalbeTra_Name.Text ;
				dt.Rows.Add(row);
			}
			if (Melvovex_TalbeTra_Author.Text!="")
			{
				row=dt.NewRow() ;
				row[0]="发表人" ;
				row[1]=Melvovex_TalbeTra_Author.Text ;
				dt.Rows.Add(row);
			}

			if (Melvovex_TalbeTra_Time.Text!="")
			{
				row=dt.NewRow() ;
				row[0]="发表日期" ;
				row[1]=Melvovex_TalbeTra_Time.Text ;
				dt.Rows.Add(row);
			}			
			if (Melvovex_TalbeTra_StartTime.Text!="")
			{
				row=dt.NewRow() ;
				row[0]="任务开始时间" ;
				row[1]=Melvovex_TalbeTra_StartTime.Text ;
				dt.Rows.Add(row);
			}		
			if (Melvovex_TalbeTra_EndTime.Text!="")
			{
				row=dt.NewRow() ;
				row[0]="任务结束时间" ;
				row[1]=Melvovex_TalbeTra_EndTime.Text ;
				dt.Rows.Add(row);
			}	

			if (Melvovex_TalbeTra_Department.Text!="")
			{
				row=dt.NewRow() ;
				row[0]="接受任务部门" ;
				row[1]=Melvovex_TalbeTra_Department.Text ;
				dt.Rows.Add(row);
			}					

			if (Melvovex_TalbeTra_Prior.Text!="")
			{
				row=dt.NewRow() ;
				row[0]="重要性" ;
				row[1]=Melvovex_TalbeTra_Prior.Text ;
				dt.Rows.Add(row);
			}


			if (Melvovex_TalbeTra_TO.Text!="")
			{
				row=dt.NewRow() ;
				row[0]="接受任务员工" ;
				row[1]=Melvovex_TalbeTra_TO.Text ;
				dt.Rows.Add(row);
			}

			if (Melvovex_TalbeTra_Client.Text!="")
			{
				row=dt.NewRow() ;
				row[0]="相关客户" ;
				row[1]=Melvovex_TalbeTra_Client.Text ;
				dt.Rows.Add(row);
			}

			if (Melvovex_TalbeTra_Linkman.Text!="")
			{
				row=dt.NewRow() ;
				row[0]="相关联系人" ;
				row[1]=Melvovex_TalbeTra_Linkman.Text ;
				dt.Rows.Add(row);
			}	

			if (Melvovex_TalbeTra_Percent.Text!="")
			{
				row=dt.NewRow() ;
				row[0]="完成程度" ;
				row[1]=Melvovex_TalbeTra_Percent.Text ;
				dt.Rows.Add(row);
			}	
			
		
			if (Melvovex_TalbeTra_Problem.Text!="")
			{
				row=dt.NewRow() ;
				row[0]="问题及解决方法" ;
				row[1]=Melvovex_TalbeTra_Problem.Text ;
				dt.Rows.Add(row);
			}

			if (Melvovex_TalbeTra_Info.Text!="")
			{
				row=dt.NewRow() ;
				row[0]="任务内容" ;
				row[1]=Melvovex_TalbeTra_Info.Text ;
				dt.Rows.Add(row);
			}


			// The table and title go through Session to the print page chosen below.
			Session["PrintInfo"]=dt;
			Session["title"]="部门工作任务";
			
			// Index 0 of PrintList goes to PrintInfo.aspx, and any other index goes to the Word
			// variant.
			if (PrintList.SelectedIndex==0)
				Response.Redirect("../include/PrintInfo.aspx");
			else
				Response.Redirect("../include/PrintInfoWord.aspx");
		}

		private void Imagebutton2_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			// The date text is wrapped in single quotes inside the StrTime query value.
			Response.Redirect("../include/TimePast.aspx?StrTime='"+Melvovex_TalbeTra_StartTime.Text+"'");
		}

		private void ImageButton3_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			Response.Redirect("../include/TimePast.aspx?StrTime='"+Melvovex_TalbeTra_EndTime.Text+"'");
		}

		private void ImageButton1_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			Response.Redirect("../include/TimePast.aspx?StrTime='"+Melvovex_TalbeTra_Time.Text+"'");
		}

		/// <summary>
		/// Doubles each single quote so the value stays inside one quoted SQL string literal; for
		/// example it's becomes it''s. A null input returns null, and concatenating null between
		/// the quotes yields an empty literal.
		/// </summary>
		private static string SqlText(string value)
		{
			if (value==null) return value;
			return value.Replace("'","''");
		}

		/// <summary>
		/// Loads the row for the query-string id into the form controls. A non-integer id returns
		/// without querying, so only a parsed integer reaches the SQL text.
		/// </summary>
		private void ReadData()
		{
			string strSql="";
			string id=Request.QueryString["id"];
			int idValue;
			if (!int.TryParse(id,out idValue)) return;

            strSql="select * from  [Melvovex_TalbeTra_DepartTask] where  Melvovex_TalbeTra_Id="+idValue;
			try
			{
				WebHelp.ADOHelper adoh=new WebHelp.ADOHelper();
				OleDbDataReader dr=adoh.ExecuteRead(strSql);
				// If no row matches, the controls keep their current values. If several rows
				// matched, the last one read would win.
				while (dr.Read())
				{									
					Melvovex_TalbeTra_Id.Text=dr["Melvovex_TalbeTra_Id"].ToString();
					Melvovex_TalbeTra_Name.Text=dr["Melvovex_TalbeTra_Name"].ToString();
					Melvovex_TalbeTra_Author.Text=dr["Melvovex_TalbeTra_Author"].ToString();
					Melvovex_TalbeTra_Time.Text=dr["Melvovex_TalbeTra_Time"].ToString();
					Melvovex_TalbeTra_StartTime.Text=dr["Melvovex_TalbeTra_StartTime"].ToString();
					Melvovex_TalbeTra_EndTime.Text=dr["Melvovex_TalbeTra_EndTime"].ToString();
					Melvovex_TalbeTra_Department.Text=dr["Melvovex_TalbeTra_Department"].ToString();
					Melvovex_TalbeTra_Prior.Text=dr["Melvovex_TalbeTra_Prior"].ToString();
					Melvovex_TalbeTra_TO.Text=dr["Melvovex_TalbeTra_TO"].ToString();
					Melvovex_TalbeTra_Client.Text=dr["Melvovex_TalbeTra_Client"].ToString();
					// The client id box is filled from the add_x column, which AddData and
					// EditData also write it back to.
					Melvovex_TalbeTra_Clientid.Text=dr["add_x"].ToString();
					Melvovex_TalbeTra_Linkman.Text=dr["Melvovex_TalbeTra_Linkman"].ToString();
					Melvovex_TalbeTra_Percent.Text=dr["Melvovex_TalbeTra_Percent"].ToString();
					Melvovex_TalbeTra_Problem.Text=dr["Melvovex_TalbeTra_Problem"].ToString();
					Melvovex_TalbeTra_Info.Text=dr["Melvovex_TalbeTra_Info"].ToString();

				// Only the exact text "Y" checks the box. Any other value, including a database
				// null, whose ToString() is empty, leaves it unchecked.
				if ("Y"==(dr["DeleteFlag"]).ToString())
					DeleteFlag.Checked=true;
				else
					DeleteFlag.Checked=false;

				if ("Y"==(dr["Melvovex_TalbeTra_IsPublic"]).ToString())
					Melvovex_TalbeTra_IsPublic.Checked=true;
				else
					Melvovex_TalbeTra_IsPublic.Checked=false;

			}
				// ADOHelper is disposed before the reader is closed.
				adoh.DisposeD();
				dr.Close();
			}
			catch (Exception ee)
			{
				// A database error is shown in the message label instead of being thrown, so the
				// page still renders with whatever fields were filled.
				Msg.Text=ee.Message.ToString();
			}

			
		}

		/// <summary>
		/// Inserts one task row, with the parameters in the same order as the column list on the
		/// next line. Every value, including the Y/N flags, is written as a quoted string literal.
		/// </summary>
		private void AddData(string Melvovex_TalbeTra_Name,string Melvovex_TalbeTra_Author,string Melvovex_TalbeTra_Prior,string Melvovex_TalbeTra_Department,string Melvovex_TalbeTra_TO,string Melvovex_TalbeTra_Time,string Melvovex_TalbeTra_StartTime,string Melvovex_TalbeTra_EndTime,string Melvovex_TalbeTra_Client,string Melvovex_TalbeTra_Clientid,string Melvovex_TalbeTra_Linkman,string Melvovex_TalbeTra_Percent,string Melvovex_TalbeTra_Problem,string Melvovex_TalbeTra_Info,string Melvovex_TalbeTra_IsPublic,string DeleteFlag)
		{

			WebHelp.ADOHelper adoh=new WebHelp.ADOHelper();
			System.Text.StringBuilder  strSql=new System.Text.StringBuilder();

            strSql.Append("insert into Melvovex_TalbeTra_DepartTask");
			strSql.Append("(Melvovex_TalbeTra_Name,Melvovex_TalbeTra_Author,Melvovex_TalbeTra_Prior,Melvovex_TalbeTra_Department,Melvovex_TalbeTra_TO,Melvovex_TalbeTra_Time,Melvovex_TalbeTra_StartTime,Melvovex_TalbeTra_EndTime,Melvovex_TalbeTra_Client,add_x,Melvovex_TalbeTra_Linkman,Melvovex_TalbeTra_Percent,Melvovex_TalbeTra_Problem,Melvovex_TalbeTra_Info,Melvovex_TalbeTra_IsPublic,DeleteFlag)");
			strSql.Append(" values (");
			strSql.Append("'"+SqlText(Melvovex_TalbeTra_Name)+"',");
			strSql.Append("'"+SqlText(Melvovex_TalbeTra_Author)+"',");			
			strSql.Append("'"+SqlText(Melvovex_TalbeTra_Prior)+"',");
			strSql.Append("'"+SqlText(Melvovex_TalbeTra_Department)+"',");			
			strSql.Append("'"+SqlText(Melvovex_TalbeTra_TO)+"',");
			strSql.Append("'"+SqlText(Melvovex_TalbeTra_Time)+"',");			
			strSql.Append("'"+SqlText(Melvovex_TalbeTra_StartTime)+"',");
			strSql.Append("'"+SqlText(Melvovex_TalbeTra_EndTime)+"',");			
			strSql.Append("'"+SqlText(Melvovex_TalbeTra_Client)+"',");
			strSql.Append("'"+SqlText(Melvovex_TalbeTra_Clientid)+"',");			
			strSql.Append("'"+SqlText(Melvovex_TalbeTra_Linkman)+"',");			
			strSql.Append("'"+SqlText(Melvovex_TalbeTra_Percent)+"',");		
			strSql.Append("'"+SqlText(Melvovex_TalbeTra_Problem)+"',");		
			// The rich-text content gets the same quote doubling that SqlText performs, but
			// through a direct Replace call.
			strSql.Append("'"+Melvovex_TalbeTra_Info.Replace("'","''")+"',");
			strSql.Append("'"+SqlText(Melvovex_TalbeTra_IsPublic)+"',");
			strSql.Append("'"+SqlText(DeleteFlag)+"')");		
 
            adoh.ExecuteUpdate(strSql.ToString());
			adoh.DisposeD();

			Msg.Text="已成功添加记录";
		}

		/// <summary>
		/// Updates every editable column of the row matching the integer id. The id is added
		/// without quotes as a number, and the other values go in quote-doubled as in AddData.
		/// </summary>
		private void EditData(int Melvovex_TalbeTra_Id,string Melvovex_TalbeTra_Name,string Melvovex_TalbeTra_Author,string Melvovex_TalbeTra_Prior,string Melvovex_TalbeTra_Department,string Melvovex_TalbeTra_TO,string Melvovex_TalbeTra_Time,string Melvovex_TalbeTra_StartTime,string Melvovex_TalbeTra_EndTime,string Melvovex_TalbeTra_Client,string Melvovex_TalbeTra_Clientid,string Melvovex_TalbeTra_Linkman,string Melvovex_TalbeTra_Percent,string Melvovex_TalbeTra_Problem,string Melvovex_TalbeTra_Info,string Melvovex_TalbeTra_IsPublic,string DeleteFlag)
		{
	

			WebHelp.ADOHelper adoh=new WebHelp.ADOHelper();
			System.Text.StringBuilder strSql=new System.Text.StringBuilder();
			//编辑
            strSql.Append("update Melvovex_TalbeTra_DepartTask set ");
			strSql.Append("Melvovex_TalbeTra_Name='"+SqlText(Melvovex_TalbeTra_Name)+"',");
		    strSql.Append("Melvovex_TalbeTra_Author='"+SqlText(Melvovex_TalbeTra_Author)+"',");  
			strSql.Append("Melvovex_TalbeTra_Prior='"+SqlText(Melvovex_TalbeTra_Prior)+"',");
			strSql.Append("Melvovex_TalbeTra_Department='"+SqlText(Melvovex_TalbeTra_Department)+"',");
			strSql.Append("Melvovex_TalbeTra_TO='"+SqlText(Melvovex_TalbeTra_TO)+"',");
			strSql.Append("Melvovex_TalbeTra_Time='"+SqlText(Melvovex_TalbeTra_Time)+"',");
			strSql.Append("Melvovex_TalbeTra_StartTime='"+SqlText(Melvovex_TalbeTra_StartTime)+"',");
			strSql.Append("Melvovex_TalbeTra_EndTime='"+SqlText(Melvovex_TalbeTra_EndTime)+"',");
			strSql.Append("Melvovex_TalbeTra_Client='"+SqlText(Melvovex_TalbeTra_Client)+"',");
			strSql.Append("add_x='"+SqlText(Melvovex_TalbeTra_Clientid)+"',");
			strSql.Append("Melvovex_TalbeTra_Linkman='"+SqlText(Melvovex_TalbeTra_Linkman)+"',");
			strSql.Append("Melvovex_TalbeTra_Percent='"+SqlText(Melvovex_TalbeTra_Percent)+"',");
			strSql.Append("Melvovex_TalbeTra_Problem='"+SqlText(Melvovex_TalbeTra_Problem)+"',");
			strSql.Append("Melvovex_TalbeTra_Info='"+Melvovex_TalbeTra_Info.Replace("'","''")+"',");
			strSql.Append("Melvovex_TalbeTra_IsPublic='"+SqlText(Melvovex_TalbeTra_IsPublic)+"',");
			strSql.Append("DeleteFlag='"+SqlText(DeleteFlag)+"'");
			strSql.Append(" where Melvovex_TalbeTra_Id="+Melvovex_TalbeTra_Id+"");


            adoh.ExecuteUpdate(strSql.ToString());
			adoh.DisposeD();

			Msg.Text="已成功修改记录";
		}

		/// <summary>
		/// Checks that the description is non-empty and that the three date boxes hold dates. The
		/// start time is checked twice, so a bad start time can produce two entries. Any row in the
		/// returned table counts as a failure and is shown in DGValidate.
		/// </summary>
		private bool ValidateCustom()
		{
			ArrayList strList=new ArrayList();
			strList.Add(new WebHelp.ValidateInfo("任务描述",Melvovex_TalbeTra_Name.Text,WebHelp.CheckType.IsNotEmpty));
			strList.Add(new WebHelp.ValidateInfo("发表日期",Melvovex_TalbeTra_Time.Text,WebHelp.CheckType.IsDate));
			strList.Add(new WebHelp.ValidateInfo("任务开始时间",Melvovex_TalbeTra_StartTime.Text,WebHelp.CheckType.IsDate));
			strList.Add(new WebHelp.ValidateInfo("任务结束时间",Melvovex_TalbeTra_EndTime.Text,WebHelp.CheckType.IsDate));
			strList.Add(new WebHelp.ValidateInfo("任务开始时间",Melvovex_TalbeTra_StartTime.Text,WebHelp.CheckType.IsDate));


			DataTable dt=WebHelp.Validator.ValidateList(strList);
			if (dt.Rows.Count>0)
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



		/// <summary>
		/// Adds a note linked to the current record by storing its id text as ObjectId, with type
		/// and status literals that BindDbGridNote filters on. The author and department come from
		/// the session, and the time comes from the server clock.
		/// </summary>
		private void Button6_Click(object sender, System.EventArgs e)
		{
			WebHelp.ADOHelper adoh=new WebHelp.ADOHelper();
			System.Text.StringBuilder  strSql=new System.Text.StringBuilder();

            strSql.Append("insert into Melvovex_TalbeTra_Note");
			strSql.Append("(Melvovex_TalbeTra_Name,Melvovex_TalbeTra_Type,Melvovex_TalbeTra_ObjectId,Melvovex_TalbeTra_Employee,Melvovex_TalbeTra_Department,Melvovex_TalbeTra_Time,Melvovex_TalbeTra_Status,DeleteFlag)");
			strSql.Append(" values (");
			strSql.Append("'"+SqlText(TextBox1.Text)+"',");
			strSql.Append("'部门任务',");			
			strSql.Append("'"+SqlText(Melvovex_TalbeTra_Id.Text)+"',");
			strSql.Append("'"+SqlText(Convert.ToString(Session["Name"]))+"',");			
			strSql.Append("'"+SqlText(Convert.ToString(Session["Department"]))+"',");
			strSql.Append("'"+System.DateTime.Now.ToString()+"',");			
			strSql.Append("'备忘',");
			strSql.Append("'N')");		
 
			adoh.ExecuteUpdate(strSql.ToString());
			adoh.DisposeD();

			Msg.Text="已成功发表备忘！";
			// The grid is rebound here because Page_Load bound it before this click handler added
			// the row.
			BindDbGridNote();
		}

		/// <summary>
		/// Lists the notes that are not deleted and belong to this kind of object and this record
		/// id, newest first. The type literal must match the one written in Button6_Click, or new
		/// notes would not appear.
		/// </summary>
		private void BindDbGridNote()
		{
			string strSql="select * from Melvovex_TalbeTra_Note where DeleteFlag='N' and Melvovex_TalbeTra_Type='部门任务' and Melvovex_TalbeTra_ObjectId='"+SqlText(Melvovex_TalbeTra_Id.Text)+"'";


			strSql+=" order by Melvovex_TalbeTra_Time desc";


			DataSet ds=new DataSet();
			WebHelp.ADOHelper adoh=new WebHelp.ADOHelper();
			ds=adoh.ExecuteGet(strSql);
			adoh.DisposeD();

			// Requires Session "PageSizeS" to hold an integer string, otherwise this line throws.
			DataGridNote.PageSize=Convert.ToInt32(Session["PageSizeS"].ToString());
			DataGridNote.DataSource=ds.Tables[0].DefaultView;
			DataGridNote.DataBind();
		
		
		}

		private void DataGridNote_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
			// The new page index is set before rebinding so the grid renders the page the user
			// chose.
			DataGridNote.CurrentPageIndex = e.NewPageIndex;
			BindDbGridNote();
		}

		private void BtFile_Click(object sender, System.EventArgs e)
		{
			// Passes the record id and this page's encoded URL to the upload page, along with the
			// same type literal that BindDbGridFile filters on.
			Response.Redirect("../include/fileup.aspx?thisid="+Melvovex_TalbeTra_Id.Text+"&url="+Server.UrlEncode(Request.Url.AbsoluteUri)+"&filetype=部门任务&Status=相关文件");
		}


		/// <summary>
		/// Lists the linked file rows for this record the same way BindDbGridNote lists notes. It
		/// uses the same type filter, the same newest-first order and the same session page size.
		/// </summary>
		private void BindDbGridFile()
		{
			string strSql="select * from Melvovex_TalbeTra_Url where DeleteFlag='N' and Melvovex_TalbeTra_Type='部门任务' and Melvovex_TalbeTra_ObjectId='"+SqlText(Melvovex_TalbeTra_Id.Text)+"'";


			strSql+=" order by Melvovex_TalbeTra_Time desc";


			DataSet ds=new DataSet();
			WebHelp.ADOHelper adoh=new WebHelp.ADOHelper();
			ds=adoh.ExecuteGet(strSql);
			adoh.DisposeD();

			DataGridFile.PageSize=Convert.ToInt32(Session["PageSizeS"].ToString());
			DataGridFile.DataSource=ds.Tables[0].DefaultView;
			DataGridFile.DataBind();
		
		
		}
	}
}
