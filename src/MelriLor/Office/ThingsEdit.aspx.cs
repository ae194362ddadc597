/*
 * Code-behind for a page that creates, edits or copies one row of Melvovex_TalbeTra_Object. It
 * also adds and deletes linked rows in Melvovex_TalbeTra_ObjectLog and lists attached files from
 * Melvovex_TalbeTra_Url. On first load, the "type" query value selects new or edit mode, and edit
 * mode reads the row named by the "id" query value into the text boxes. The Id text box then
 * becomes the key that the log grid, the file grid, the log insert and the upload link all read
 * back on later postbacks. Saving runs ValidateCustom before AddData or EditData, leaves three
 * Session values and redirects. The level from Employee.Employee.getint("c11", ...) gates each
 * step.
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
using WebHelp;



namespace MelriLor.Office
{
	/// <summary>
	/// ThingsEdit 办公资产
	/// </summary>
	public class ThingsEdit : System.Web.UI.Page
	{

		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Name;
		/// <summary>
		/// Holds the record key read by ReadData; it stays empty in new mode, so anything keyed on
		/// it matches an empty object id there.
		/// </summary>
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Id;
		protected System.Web.UI.WebControls.Label Label3;
		protected System.Web.UI.WebControls.Label Label5;
		protected System.Web.UI.WebControls.Label Label10;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Type;
		protected System.Web.UI.WebControls.Label Label11;
		protected System.Web.UI.WebControls.Label Label9;
		protected System.Web.UI.WebControls.Label Label8;
		protected System.Web.UI.WebControls.Label Label16;
		protected System.Web.UI.WebControls.ImageButton ImageButton1;
		protected System.Web.UI.WebControls.CheckBox DeleteFlag;
		protected System.Web.UI.WebControls.Panel Panel1;
		protected System.Web.UI.WebControls.Button Button5;
		protected System.Web.UI.WebControls.Panel Panel3;

		protected System.Web.UI.WebControls.Button BtSubmit;
		protected System.Web.UI.WebControls.Button Btcopy;
		protected System.Web.UI.WebControls.Button Button2;
		protected System.Web.UI.WebControls.Button BtPrint;
		protected System.Web.UI.WebControls.DropDownList PrintList;
		protected System.Web.UI.WebControls.Button BtFile;
		protected System.Web.UI.WebControls.Label Msg;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Ser;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Employee;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_DepartMent;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Num;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Price;
		protected System.Web.UI.WebControls.Button Button3;
		protected System.Web.UI.WebControls.Panel Panel2;
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.Label Label4;
		protected System.Web.UI.WebControls.Label Label6;
		protected System.Web.UI.WebControls.Label Label7;
		protected System.Web.UI.WebControls.Label Label12;
		protected System.Web.UI.WebControls.Label Label13;
		protected System.Web.UI.WebControls.Label Label14;
		protected System.Web.UI.WebControls.Label Label15;
		protected System.Web.UI.WebControls.DataGrid Datagrid2;
		/// <summary>
		/// The *Log boxes feed only Button4_Click, which turns them into one
		/// Melvovex_TalbeTra_ObjectLog row.
		/// </summary>
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_EmployeeLog;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_DepartMentLog;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_NumLog;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_StartTime;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_EndTime;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_TimeLog;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_State;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Rate;
		protected System.Web.UI.WebControls.Label Label17;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_InfoLog;
		protected System.Web.UI.WebControls.Button Button4;
		protected System.Web.UI.WebControls.DataGrid DGValidate;
		protected System.Web.UI.WebControls.DataGrid DataGridFile;
		protected System.Web.UI.WebControls.Label Label40;
		protected System.Web.UI.WebControls.Label LabelCF;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Time;
		/// <summary>
		/// Rich-text value: it is stored with single quotes doubled and is passed through
		/// HtmlDecode when printed.
		/// </summary>
		protected FreeTextBoxControls.FreeTextBox Melvovex_TalbeTra_Info;

		private void Page_Load(object sender, System.EventArgs e)
		{

			// Setup runs only on the first request; on postbacks the controls keep their posted or
			// view-state values, so the defaults and timestamps set here are not reset.
			if(!IsPostBack)
			{
				// Any other value, including no "type" at all, takes the edit branch.
				if(Request.QueryString["type"]=="New")
				{
					BtSubmit.Text = "添加办公物品";
					Panel3.Visible = true;
					BtPrint.Enabled = false;
					
					this.Melvovex_TalbeTra_Time.Text = DateTime.Now.ToString();
					this.Melvovex_TalbeTra_TimeLog.Text = DateTime.Now.ToString();
					
					// Starting at "0" lets the IsDecimal checks in ValidateCustom pass unless the
					// user changes these values.
					Melvovex_TalbeTra_Num.Text = "0";
                    Melvovex_TalbeTra_Price.Text = "0";
					// Button3 toggles the log panel; it is disabled here because a new record has
					// no Id yet to attach log rows to.
					Button3.Enabled = false;

					LabelCF.Visible =false;

				}
				else
				{
					BtSubmit.Text = "修改办公物品";
					Panel2.Visible = true;
					// Button4_Click parses this with TryParse, so a blank or non-numeric entry
					// would also become 0.
					Melvovex_TalbeTra_NumLog.Text="0";
					
					// A missing "id" gives null, which is not equal to "", so ReadData still runs;
					// its TryParse then yields 0 and the query looks for Id 0.
					if(Request.QueryString["id"]!="")
					{
						ReadData();
						// Must follow ReadData, because the grid is keyed on the Id text box that
						// ReadData fills.
						BindDbGrid2(this.Melvovex_TalbeTra_Id.Text);
					}	

					Panel3.Visible = true;
					

					this.Melvovex_TalbeTra_StartTime.Text = DateTime.Now.ToString();
					this.Melvovex_TalbeTra_EndTime.Text = DateTime.Now.ToString();
					this.Melvovex_TalbeTra_TimeLog.Text = DateTime.Now.ToString();
				}

				// Runs in both modes; in new mode it queries object id '' because the Id box is
				// empty.
				BindDbGridFile();

				// Disabled by default; only the level check below turns it back on.
				DeleteFlag.Enabled = false;
				//权限
				string jscript;
				// Convert.ToInt32 turns a missing EmployeeCode (null) into 0. Levels work as
				// follows: below 1 ends the response, 1 is view-only, 2 and 3 may save, and 4 or
				// more may also set DeleteFlag and delete log rows.
				if(Employee.Employee.getint("c11",Convert.ToInt32(Session["EmployeeCode"]))<1)
				{
					jscript="<Script language=javascript>";
					jscript+=" alert('很抱歉，您没有访问这个页面的权限。');";
					jscript+="</script>";
					Response.Write(jscript);
					// Response.End stops the page here, so the two later checks and the normal
					// page output are skipped.
					Response.End();
				}

                 if(Employee.Employee.getint("c11",Convert.ToInt32(Session["EmployeeCode"]))<2)
                 {
                     Btcopy.Visible = false ;
                     BtSubmit.Visible = false ;
                 }

				 // Greater than 3 is the same threshold as the "< 4" guard in
				 // Datagrid2_DeleteCommand.
				 if(Employee.Employee.getint("c11",Convert.ToInt32(Session["EmployeeCode"]))>3)
				 {
						DeleteFlag.Enabled = true;
				 }
			}
		}


		#region Web 窗体设计器生成的代码
		override protected void OnInit(EventArgs e)
		{
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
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
			this.Button5.Click += new System.EventHandler(this.Button5_Click);
			this.BtSubmit.Click += new System.EventHandler(this.BtSubmit_Click);
			this.Btcopy.Click += new System.EventHandler(this.Btcopy_Click);
			this.Button2.Click += new System.EventHandler(this.Button2_Click);
			this.BtPrint.Click += new System.EventHandler(this.BtPrint_Click);
			this.BtFile.Click += new System.EventHandler(this.BtFile_Click);
			this.Datagrid2.DeleteCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.Datagrid2_DeleteCommand);
			this.Button3.Click += new System.EventHandler(this.Button3_Click);
			this.Button4.Click += new System.EventHandler(this.Button4_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		/// <summary>
		/// Doubles each single quote so the text stays inside a single-quoted SQL literal; for
		/// example, it's becomes it''s. A null value becomes "".
		/// </summary>
		private static string SqlText(string value)
		{
			return value == null ? "" : value.Replace("'", "''");
		}

		private void Button1_Click(object sender, System.EventArgs e)
		{
			Panel1.Visible = !Panel1.Visible;
		}

		private void Button5_Click(object sender, System.EventArgs e)
		{
			Panel3.Visible = !Panel3.Visible;
		}
		/// <summary>
		/// Loads the record named by the "id" query value into the form. A non-numeric id becomes 0
		/// through TryParse. If no row matches, the boxes keep their current text; if several
		/// match, the last one wins. Errors are shown in Msg instead of propagating.
		/// </summary>
		private void ReadData()
		{
			String strsql="";
			string typeid = Request.QueryString["id"];
			int idValue;
			int.TryParse(typeid, out idValue);
			
			strsql = "select * from  [Melvovex_TalbeTra_Object] where  Melvovex_TalbeTra_Id=" + idValue;
			
			try
			{
				ADOHelper objA = new ADOHelper();
				OleDbDataReader TheReader = objA.ExecuteRead(strsql);
				while (TheReader.Read())
				{
					Melvovex_TalbeTra_Id.Text = TheReader["Melvovex_TalbeTra_Id"].ToString();
					Melvovex_TalbeTra_Name.Text = TheReader["Melvovex_TalbeTra_Name"].ToString();
					Melvovex_TalbeTra_Ser.Text = TheReader["Melvovex_TalbeTra_Ser"].ToString();
					Melvovex_TalbeTra_Type.Text = TheReader["Melvovex_TalbeTra_Type"].ToString();
					Melvovex_TalbeTra_Employee.Text = TheReader["Melvovex_TalbeTra_Employee"].ToString();
					Melvovex_TalbeTra_DepartMent.Text = TheReader["Melvovex_TalbeTra_DepartMent"].ToString();
					Melvovex_TalbeTra_Num.Text = TheReader["Melvovex_TalbeTra_Num"].ToString();
					Melvovex_TalbeTra_Price.Text = TheReader["Melvovex_TalbeTra_Price"].ToString();
					Melvovex_TalbeTra_Time.Text = TheReader["Melvovex_TalbeTra_Time"].ToString();
					Melvovex_TalbeTra_Info.Text = TheReader["Melvovex_TalbeTra_Info"].ToString();
					
					// Only an exact "Y" checks the box; any other value, including an empty
					// database value, clears it.
					if("Y"==TheReader["DeleteFlag"].ToString())
						this.DeleteFlag.Checked = true;
					else
						this.DeleteFlag.Checked = false;
				}
				objA.DisposeD();
				TheReader.Close();
			}
			catch(Exception Err)
			{
				Msg.Text = Err.Message.ToString();
			}
		}
		/// <summary>
		/// The mode is read from the query string again, which is still present because the
		/// postback goes to the same URL. The Convert calls rely on ValidateCustom having already
		/// accepted Num and Price as decimals.
		/// </summary>
		private void BtSubmit_Click(object sender, System.EventArgs e)
		{
			if (!ValidateCustom()) return;
			if(Request.QueryString["type"]=="New")
			{
				
			
				AddData(Melvovex_TalbeTra_Name.Text,Melvovex_TalbeTra_Ser.Text,Melvovex_TalbeTra_Type.Text,Melvovex_TalbeTra_Employee.Text,Melvovex_TalbeTra_DepartMent.Text,Convert.ToDecimal(Melvovex_TalbeTra_Num.Text),Convert.ToDouble(Melvovex_TalbeTra_Price.Text),Melvovex_TalbeTra_Time.Text,Melvovex_TalbeTra_Info.Text,DeleteFlag.Checked?"Y":"N");
				
				// "a", "e" and "c" mark add, edit and copy; these values and the two return URLs
				// are left in Session for the page the redirect goes to.
				Session["posttype"] = "a";
				Session["postnew"]="../Office/ThingsEdit.aspx?type=New";
				Session["postlist"] = "../Office/Things.aspx";		
				// Response.Redirect ends the request, so the Msg text set by AddData is never
				// rendered.
				Response.Redirect("../include/Isok.aspx");
			}
			else
			{
				
				EditData( Convert.ToInt32(Melvovex_TalbeTra_Id.Text),Melvovex_TalbeTra_Name.Text,Melvovex_TalbeTra_Ser.Text,Melvovex_TalbeTra_Type.Text,Melvovex_TalbeTra_Employee.Text,Melvovex_TalbeTra_DepartMent.Text,Convert.ToDecimal(Melvovex_TalbeTra_Num.Text),Convert.ToDouble(Melvovex_TalbeTra_Price.Text),Melvovex_TalbeTra_Time.Text,Melvovex_TalbeTra_Info.Text,this.DeleteFlag.Checked?"Y":"N");
				

				Session["posttype"] = "e";
				Session["postnew"]="../Office/ThingsEdit.aspx?type=New";
				Session["postlist"] = "../Office/Things.aspx";		
				Response.Redirect("../include/Isok.aspx");	
			}	
		}

		/// <summary>
		/// Builds a single INSERT. Text columns are single-quoted after SqlText; Num and Price go
		/// in unquoted as numbers; DeleteFlag is written as "Y" or "N" from the checkbox.
		/// </summary>
		private void AddData(string Melvovex_TalbeTra_Name,string Melvovex_TalbeTra_Ser,string Melvovex_TalbeTra_Type,string Melvovex_TalbeTra_Employee,string Melvovex_TalbeTra_DepartMent,decimal Melvovex_TalbeTra_Num,double Melvovex_TalbeTra_Price,string Melvovex_TalbeTra_Time,string Melvovex_TalbeTra_Info,string DeleteFlag)
		{
			ADOHelper objA = new ADOHelper();
			string strsql;
            
			strsql="insert into Melvovex_TalbeTra_Object(Melvovex_TalbeTra_Name,Melvovex_TalbeTra_Ser,Melvovex_TalbeTra_Type,Melvovex_TalbeTra_Employee,Melvovex_TalbeTra_DepartMent,Melvovex_TalbeTra_Num,Melvovex_TalbeTra_Price,Melvovex_TalbeTra_Time,Melvovex_TalbeTra_Info,DeleteFlag) values ('"+SqlText(Melvovex_TalbeTra_Name)+"','"+SqlText(Melvovex_TalbeTra_Ser)+"','"+SqlText(Melvovex_TalbeTra_Type)+"','"+SqlText(Melvovex_TalbeTra_Employee)+"','"+SqlText(Melvovex_TalbeTra_DepartMent)+"',"+Melvovex_TalbeTra_Num+","+Melvovex_TalbeTra_Price+",'"+SqlText(Melvovex_TalbeTra_Time)+"','"+Melvovex_TalbeTra_Info.Replace("'","''")+"','"+SqlText(DeleteFlag)+"')";
			objA.ExecuteUpdate(strsql);
			objA.DisposeD();
			Msg.Text = "已成功添加记录";
			
		}		
		/// <summary>
		/// Writes the same columns as AddData, matching on the Id parsed from the Id text box, so
		/// only the row loaded by ReadData is changed.
		/// </summary>
		private void EditData(int Id,string Melvovex_TalbeTra_Name,string Melvovex_TalbeTra_Ser,string Melvovex_TalbeTra_Type,string Melvovex_TalbeTra_Employee,string Melvovex_TalbeTra_DepartMent,decimal Melvovex_TalbeTra_Num,double Melvovex_TalbeTra_Price,string Melvovex_TalbeTra_Time,string Melvovex_TalbeTra_Info,string DeleteFlag)
		{
			ADOHelper objA = new ADOHelper();
			string strsql;
			
			strsql="update Melvovex_TalbeTra_Object set Melvovex_TalbeTra_Name='"+SqlText(Melvovex_TalbeTra_Name)+"',Melvovex_TalbeTra_Ser='"+SqlText(Melvovex_TalbeTra_Ser)+"',Melvovex_TalbeTra_Type='"+SqlText(Melvovex_TalbeTra_Type)+"',Melvovex_TalbeTra_Employee='"+SqlText(Melvovex_TalbeTra_Employee)+"',Melvovex_TalbeTra_DepartMent='"+SqlText(Melvovex_TalbeTra_DepartMent)+"',Melvovex_TalbeTra_Num="+Melvovex_TalbeTra_Num+",Melvovex_TalbeTra_Price="+Melvovex_TalbeTra_Price+",Melvovex_TalbeTra_Time='"+SqlText(Melvovex_TalbeTra_Time)+"',Melvovex_TalbeTra_Info='"+Melvovex_TalbeTra_Info.Replace("'","''")+"',DeleteFlag='"+SqlText(DeleteFlag)+"' where Melvovex_TalbeTra_Id=" + Id + "";
			objA.ExecuteUpdate(strsql);
			objA.DisposeD();
			Msg.Text = "已成功修改记录";
		}
		/// <summary>
		/// Collects five rules and passes them to Validator.ValidateList. The first argument of
		/// each rule is the field caption used in the error list. Name, Num and Price must be
		/// non-empty, and Num and Price must also be decimals.
		/// </summary>
		private bool ValidateCustom()
		{
		    
				

				System.Collections.ArrayList vList = new System.Collections.ArrayList();
				vList.Add(new ValidateInfo("物品名", this.Melvovex_TalbeTra_Name.Text, CheckType.IsNotEmpty));
				vList.Add(new ValidateInfo("现有数量", this.Melvovex_TalbeTra_Num.Text, CheckType.IsNotEmpty));
				vList.Add(new ValidateInfo("单价", this.Melvovex_TalbeTra_Price.Text, CheckType.IsNotEmpty));
				vList.Add(new ValidateInfo("现有数量", this.Melvovex_TalbeTra_Num.Text, CheckType.IsDecimal));
				vList.Add(new ValidateInfo("单价", this.Melvovex_TalbeTra_Price.Text, CheckType.IsDecimal));

				System.Data.DataTable vDt = Validator.ValidateList(vList);
				// Any returned row counts as a failure: the rows are shown in DGValidate and false
				// is returned, so callers stop before their Convert calls would throw on
				// non-numeric text.
				if (vDt.Rows.Count > 0)
				{
					this.DGValidate.DataSource = vDt.DefaultView;
					this.DGValidate.DataBind();
					this.DGValidate.Visible = true;
				    return false;
				}
				else
				{
				    this.DGValidate.Visible = false;
					return true;
				}
		}
		/// <summary>
		/// Always inserts a new row from the current form values, even in edit mode, and leaves the
		/// loaded record unchanged.
		/// </summary>
		private void Btcopy_Click(object sender, System.EventArgs e)
		{
			if (!ValidateCustom()) return;
			AddData(Melvovex_TalbeTra_Name.Text,Melvovex_TalbeTra_Ser.Text,Melvovex_TalbeTra_Type.Text,Melvovex_TalbeTra_Employee.Text,Melvovex_TalbeTra_DepartMent.Text,Convert.ToDecimal(Melvovex_TalbeTra_Num.Text),Convert.ToDouble(Melvovex_TalbeTra_Price.Text),Melvovex_TalbeTra_Time.Text,Melvovex_TalbeTra_Info.Text,DeleteFlag.Checked?"Y":"N");
			
			Session["posttype"] = "c";
			Session["postnew"]="../Office/ThingsEdit.aspx?type=New";
			Session["postlist"] = "../Office/Things.aspx";		
			Response.Redirect("../include/Isok.aspx");
		}

		private void Button2_Click(object sender, System.EventArgs e)
		{
			Response.Redirect("Things.aspx");
		}

		/// <summary>
		/// Builds a two-column caption/value table for printing. A field with empty text gets no
		/// row, so the table holds between zero and nine rows.
		/// </summary>
		private void BtPrint_Click(object sender, System.EventArgs e)
		{
            System.Data.DataTable PrintInfo= new System.Data.DataTable();
			PrintInfo.Columns.Add(new System.Data.DataColumn("描述",typeof(string)));
			PrintInfo.Columns.Add(new System.Data.DataColumn("对应值",typeof(string)));

			System.Data.DataRow DR;


			if("" != Melvovex_TalbeTra_Name.Text)
			{
				DR= PrintInfo.NewRow();
				DR[0]="物品名";
				DR[1]=Melvovex_TalbeTra_Name.Text;
				PrintInfo.Rows.Add(DR);
			}

			if("" != Melvovex_TalbeTra_Ser.Text)
			{
				DR= PrintInfo.NewRow();
				DR[0]="序列号";
				DR[1]=Melvovex_TalbeTra_Ser.Text;
				PrintInfo.Rows.Add(DR);
			}

			if("" != Melvovex_TalbeTra_Type.Text)
			{
				DR= PrintInfo.NewRow();
				DR[0]="物品类型";
				DR[1]=Melvovex_TalbeTra_Type.Text;
				PrintInfo.Rows.Add(DR);
			}

			if("" != Melvovex_TalbeTra_Employee.Text)
			{
				DR= PrintInfo.NewRow();
				DR[0]="保管负责人";
				DR[1]=Melvovex_TalbeTra_Employee.Text;
				PrintInfo.Rows.Add(DR);
			}

			if("" != Melvovex_TalbeTra_DepartMent.Text)
			{
				DR= PrintInfo.NewRow();
				DR[0]="所属部门";
				DR[1]=Melvovex_TalbeTra_DepartMent.Text;
				PrintInfo.Rows.Add(DR);
			}

			if("" != Melvovex_TalbeTra_Num.Text)
			{
				DR= PrintInfo.NewRow();
				DR[0]="现有数量";
				DR[1]=Melvovex_TalbeTra_Num.Text;
				PrintInfo.Rows.Add(DR);
			}

			if("" != Melvovex_TalbeTra_Price.Text)
			{
				DR= PrintInfo.NewRow();
				DR[0]="单价";
				DR[1]=Melvovex_TalbeTra_Price.Text;
				PrintInfo.Rows.Add(DR);
			}

			if("" != Melvovex_TalbeTra_Time.Text)
			{
				DR= PrintInfo.NewRow();
				DR[0]="添置时间";
				DR[1]=Melvovex_TalbeTra_Time.Text;
				PrintInfo.Rows.Add(DR);
			}

			if("" != Melvovex_TalbeTra_Info.Text)
			{
				DR= PrintInfo.NewRow();
				DR[0]="其他信息";
				// The rich-text value is HTML-decoded before it is printed.
				DR[1]=Server.HtmlDecode(Melvovex_TalbeTra_Info.Text);
				PrintInfo.Rows.Add(DR);
			}

			
			// The table and title are passed to the print pages through Session rather than the
			// URL.
			Session["PrintInfo"] = PrintInfo;
			Session["title"]="办公物品";

			// Index 0 opens the plain print page; any other selection opens the Word variant.
			if(this.PrintList.SelectedIndex==0)
                Response.Redirect("../include/PrintInfo.aspx");
			else
                Response.Redirect("../include/PrintInfoWord.aspx");
		}

		private void BtFile_Click(object sender, System.EventArgs e)
		{
            // Passes the record id, the current URL (URL-encoded) as the return address, and a
            // fixed file type and status; in new mode thisid is empty.
            Response.Redirect("../include/fileup.aspx?thisid="+this.Melvovex_TalbeTra_Id.Text+"&url="+Server.UrlEncode(Request.Url.AbsoluteUri)+"&filetype="+"办公物品"+"&Status="+"相关文件"+"");
		}

		/// <summary>
		/// Lists attachments for this record that are not marked deleted, newest first. The object
		/// id is compared as quoted text.
		/// </summary>
		private void BindDbGridFile()
		{
			String strsql = "select * from Melvovex_TalbeTra_Url where DeleteFlag='N' and Melvovex_TalbeTra_Type='办公物品'" +" and Melvovex_TalbeTra_ObjectId='"+SqlText(this.Melvovex_TalbeTra_Id.Text) +"'";
			
			strsql += " order by Melvovex_TalbeTra_Time desc";

			DataSet ds = new DataSet();
			ADOHelper objA =new ADOHelper();
			ds = objA.ExecuteGet(strsql);
			objA.DisposeD();

			// Session["PageSizeS"] must be set; if it is missing, calling ToString on null throws
			// NullReferenceException.
			DataGridFile.PageSize = Convert.ToInt32(Session["PageSizeS"].ToString());
			DataGridFile.DataSource = ds.Tables[0].DefaultView;
			DataGridFile.DataBind();
		}

		private void Button3_Click(object sender, System.EventArgs e)
		{
			Panel2.Visible = !Panel2.Visible;
		}

		/// <summary>
		/// Adds one log row for the current record with DeleteFlag 'N', so BindDbGrid2 shows it. A
		/// NumLog value that does not parse is stored as 0. The grid is then rebound so the new row
		/// appears without reloading the page.
		/// </summary>
		private void Button4_Click(object sender, System.EventArgs e)
		{
			ADOHelper objA = new ADOHelper();
			string strsql;
			decimal numLog;
			decimal.TryParse(Melvovex_TalbeTra_NumLog.Text, out numLog);

			// The object id is written as quoted text, matching the quoted filter in BindDbGrid2.
			strsql="insert into Melvovex_TalbeTra_ObjectLog(Melvovex_TalbeTra_ObjectId,Melvovex_TalbeTra_Employee,Melvovex_TalbeTra_DepartMent,Melvovex_TalbeTra_Num,Melvovex_TalbeTra_StartTime,Melvovex_TalbeTra_EndTime,Melvovex_TalbeTra_Time,Melvovex_TalbeTra_State,Melvovex_TalbeTra_Rate,Melvovex_TalbeTra_Info,DeleteFlag) values ('"+SqlText(Melvovex_TalbeTra_Id.Text)+"','"+SqlText(Melvovex_TalbeTra_EmployeeLog.Text)+"','"+SqlText(Melvovex_TalbeTra_DepartMentLog.Text)+"',"+numLog+",'"+SqlText(Melvovex_TalbeTra_StartTime.Text)+"','"+SqlText(Melvovex_TalbeTra_EndTime.Text)+"','"+SqlText(Melvovex_TalbeTra_TimeLog.Text)+"','"+SqlText(Melvovex_TalbeTra_State.Text)+"','"+SqlText(Melvovex_TalbeTra_Rate.Text)+"','"+SqlText(Melvovex_TalbeTra_InfoLog.Text)+"','N')";
			objA.ExecuteUpdate(strsql);
			objA.DisposeD();
			Msg.Text = "已成功添加记录";
			
			this.BindDbGrid2(this.Melvovex_TalbeTra_Id.Text);
		}

		/// <summary>
		/// Shows the non-deleted log rows for one object id, ordered by log id.
		/// </summary>
		private void BindDbGrid2(string id)
		{
			String strsql = "select * from Melvovex_TalbeTra_ObjectLog where Melvovex_TalbeTra_ObjectId='"+SqlText(id)+"' and  DeleteFlag='N' ";
			
			strsql += " order by Melvovex_TalbeTra_Id ";

			DataSet ds = new DataSet();
			ADOHelper objA =new ADOHelper();
			ds = objA.ExecuteGet(strsql);
			objA.DisposeD();
			
			// A fixed page size of 100 is used here, unlike the Session-based size of the file
			// grid.
			Datagrid2.PageSize = 100;
			Datagrid2.DataSource = ds.Tables[0].DefaultView;
			Datagrid2.DataBind();
		}

		/// <summary>
		/// Returns silently for levels below 4. The log id is read from the first grid cell, so
		/// that column must hold the id; text that does not parse becomes 0. The row is removed
		/// with DELETE instead of having its DeleteFlag set.
		/// </summary>
		private void Datagrid2_DeleteCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			if(Employee.Employee.getint("c11",Convert.ToInt32(Session["EmployeeCode"]))<4)
				return;
			ADOHelper objA = new ADOHelper();
			int logId;
			int.TryParse(e.Item.Cells[0].Text, out logId);
			string strsql = "delete  from Melvovex_TalbeTra_ObjectLog where Melvovex_TalbeTra_id=" + logId;
			objA.ExecuteUpdate(strsql);
			objA.DisposeD();
			// Clears any edit-mode row before the rebind, so no row stays in edit mode after the
			// data changes.
			Datagrid2.EditItemIndex = -1;
			BindDbGrid2(this.Melvovex_TalbeTra_Id.Text);
		}
	}
}
