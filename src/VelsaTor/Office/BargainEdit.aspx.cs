/*
 * Adds or edits one row of the Melvovex_TalbeTra_Bargain table from a Web Forms page, chosen by
 * the mode and id query values. On first load it fills both party drop-downs from
 * Melvovex_TalbeTra_Client, then gates the page and its buttons on the level returned by
 * Employee.Employee.getint("a11", ...). In edit mode it copies the stored row into the controls,
 * and in both modes it binds the attached-file grid. Submit and copy validate the form, build
 * literal SQL through SqlText and ADOHelper, record the outcome in Session and redirect to a
 * shared result page. Print copies the non-empty fields into a two-column DataTable in Session for
 * a print page.
 */
using System;
using System.Data;
using WebHelp;

namespace VelsaTor.Office
{
	public class BargainEdit : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Id;
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.Label Label3;
		protected System.Web.UI.WebControls.Label Label6;
		protected System.Web.UI.WebControls.CheckBox Melvovex_TalbeTra_IsPublic;
		protected System.Web.UI.WebControls.CheckBox DeleteFlag;
		protected System.Web.UI.WebControls.Panel Panel1;
		protected System.Web.UI.WebControls.Button Button5;
		protected System.Web.UI.WebControls.Panel Panel3;
		protected System.Web.UI.WebControls.Button BtSubmit;
		protected System.Web.UI.WebControls.Button BtPrint;
		protected System.Web.UI.WebControls.Button Button2;
		protected System.Web.UI.WebControls.Label Msg;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Project;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_subscribe;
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
		protected System.Web.UI.WebControls.Button Btcopy;
		protected System.Web.UI.WebControls.ImageButton ImageButton1;
		protected System.Web.UI.WebControls.ImageButton ImageButton2;
		protected System.Web.UI.WebControls.DropDownList PrintList;
		protected System.Web.UI.WebControls.Button BtFile;
		protected System.Web.UI.WebControls.DataGrid DataGridFile;
		protected System.Web.UI.WebControls.DataGrid DGValidate;
		protected System.Web.UI.WebControls.Label LabelCF;
		protected System.Web.UI.WebControls.DropDownList Melvovex_TalbeTra_A;
		protected FreeTextBoxControls.FreeTextBox Melvovex_TalbeTra_Info;
		protected System.Web.UI.WebControls.Label Label11;
		protected System.Web.UI.WebControls.TextBox add_x;
		protected System.Web.UI.WebControls.DropDownList Melvovex_TalbeTra_B;
		protected System.Web.UI.WebControls.Label Label10;

		#region Web 窗体设计器生成的代码
		/// <summary>
		/// InitializeComponent wires every button handler and Page_Load. It runs before base.OnInit
		/// raises Init, so the handlers are attached before any later page event fires.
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

		private void Page_Load(object sender, System.EventArgs e)
		{
			// All setup runs only on the first request. On postback the controls keep their values
			// through view state, and reloading here would overwrite what the user typed.
			if(!IsPostBack)
			{
				// Session["Css"] must already be set, because calling ToString on a missing entry
				// throws.
				this.Melvovex_TalbeTra_Info.DesignModeCss = Session["Css"].ToString();
				// Both lists are filled before ReadData, so SelectListValue can find the stored
				// party names among the items.
				BindA();
				BindB();
				if(Request.QueryString["mode"]=="add")
				{   
					this.BtSubmit.Text="添加合同记录";
					// Below level 2 the add form is refused. The alert script is written and
					// Response.End stops the request, so none of the code below runs.
					if(Employee.Employee.getint("a11",Convert.ToInt32(Session["EmployeeCode"]))<2)
					{
						String strScript ="<Script language=javascript>";
						strScript+=" alert('很抱歉，您没有访问这个页面的权限。');";
						strScript+="</script>";
						Response.Write(strScript);
						Response.End();
					}
					// The delete flag is editable only above level 3. For example, level 3 gives
					// false and level 4 gives true.
					this.DeleteFlag.Enabled=Employee.Employee.getint("a11",Convert.ToInt32(Session["EmployeeCode"]))>3;
					// No record exists yet, so print, copy and file upload are disabled, since
					// each of them works from the record id.
					this.BtPrint.Enabled=false;
					this.Btcopy.Enabled=false;    
					this.BtFile.Enabled=false;
					this.LabelCF.Visible=false;
				}
				else
				{
					this.BtSubmit.Text="修改合同记录";       
				    this.Panel3.Visible=true;
				    // A missing id is null, which differs from "", so ReadData still runs in that
				    // case and its TryParse yields 0.
				    if(Request.QueryString["id"]!="")
						ReadData();
					// The buttons start disabled and the level checks below re-enable them. Level
					// 0 ends the request, level 1 can only view, levels 2 and 3 can submit and
					// copy, and level 4 and up can also set the delete flag.
					this.Btcopy.Enabled=false;
					this.BtSubmit.Enabled=false;
					this.DeleteFlag.Enabled=false;
					if(Employee.Employee.getint("a11",Convert.ToInt32(Session["EmployeeCode"]))<1)
					{
						String strScript ="<Script language=javascript>";
						strScript+=" alert('很抱歉，您没有访问这个页面的权限。');";
						strScript+="</script>";
						Response.Write(strScript);
						Response.End();
					}

					if(Employee.Employee.getint("a11",Convert.ToInt32(Session["EmployeeCode"]))<2)
					{
						this.Btcopy.Enabled=false;    
						this.BtSubmit.Enabled=false;  
					}
        
        
					if(Employee.Employee.getint("a11",Convert.ToInt32(Session["EmployeeCode"]))>=2)
					{
						this.Btcopy.Enabled=true;
						this.BtSubmit.Enabled=true;  
					}
        
					if(Employee.Employee.getint("a11",Convert.ToInt32(Session["EmployeeCode"]))>3)
					{
						this.DeleteFlag.Enabled=true;
					}
				}
				// The date-lookup image buttons show only when their date box has text. This runs
				// after ReadData, so it reflects the loaded values.
				this.ImageButton1.Visible=this.Melvovex_TalbeTra_ASignDate.Text!="";
				this.ImageButton2.Visible=this.Melvovex_TalbeTra_BSginDate.Text!="";
				// Bound in both modes. In add mode the id box is empty, so the grid query matches
				// object id ''.
				this.BindDbGridFile();
			}
		}

        /// <summary>
        /// Lists every client row whose DeleteFlag is 'N', using the name as both the item text and
        /// the item value. Clearing the list first keeps repeated calls from duplicating items.
        /// </summary>
        private void BindA()
		{
			this.Melvovex_TalbeTra_A.Items.Clear();
			ADOHelper ado=new ADOHelper();
			string str1="select Melvovex_TalbeTra_Name from Melvovex_TalbeTra_Client where DeleteFlag='N'";
			System.Data.OleDb.OleDbDataReader dr=ado.ExecuteRead(str1);
			while(dr.Read())
			{
					this.Melvovex_TalbeTra_A.Items.Add(new System.Web.UI.WebControls.ListItem(dr["Melvovex_TalbeTra_Name"].ToString(),dr["Melvovex_TalbeTra_Name"].ToString()));
			}
			dr.Close();

		}


		/// <summary>
		/// Runs the same query as BindA, so the second party list offers exactly the same names as
		/// the first.
		/// </summary>
		private void BindB()
		{
			this.Melvovex_TalbeTra_B.Items.Clear();
			ADOHelper ado=new ADOHelper();
			string str1="select Melvovex_TalbeTra_Name from Melvovex_TalbeTra_Client where DeleteFlag='N'";
			System.Data.OleDb.OleDbDataReader dr=ado.ExecuteRead(str1);
			while(dr.Read())
			{
				this.Melvovex_TalbeTra_B.Items.Add(new System.Web.UI.WebControls.ListItem(dr["Melvovex_TalbeTra_Name"].ToString(),dr["Melvovex_TalbeTra_Name"].ToString()));
			}
			dr.Close();

		} 


		private void Button1_Click(object sender, System.EventArgs e)
		{
			// Flips the panel's visibility. View state carries the new value across postbacks.
			this.Panel1.Visible=!this.Panel1.Visible;
		}

		private void Button5_Click(object sender, System.EventArgs e)
		{
			this.Panel3.Visible=!this.Panel3.Visible;
		}

		private void BtSubmit_Click(object sender, System.EventArgs e)
		{
			// The level is checked again on postback, because the button states are set only on
			// first load. Returning here leaves the page unchanged.
			if(Employee.Employee.getint("a11",Convert.ToInt32(Session["EmployeeCode"]))<2)
				return;
			if(!(ValidateCustom()))
				return;
			// The mode comes from the query string, which stays on the URL when the form posts
			// back to this same page.
			if(Request.QueryString["mode"]=="add")
			{
				this.AddData(this.Melvovex_TalbeTra_Project.Text,this.Melvovex_TalbeTra_subscribe.Text,Melvovex_TalbeTra_A.SelectedValue,Melvovex_TalbeTra_B.SelectedValue,this.Melvovex_TalbeTra_Aagent.Text,this.Melvovex_TalbeTra_Bagent.Text,
					this.Melvovex_TalbeTra_ASignDate.Text,this.Melvovex_TalbeTra_BSginDate.Text,this.add_x.Text,this.Melvovex_TalbeTra_Info.Text,this.Melvovex_TalbeTra_Department.Text,
					this.Melvovex_TalbeTra_IsPublic.Checked ? "Y" : "N",this.DeleteFlag.Checked ? "Y" : "N");
				
				// These Session values tell Isok.aspx what happened ('a' add, 'e' edit, 'c' copy)
				// and which pages to link for a new entry and for the list. Because of the
				// redirect, the Msg text set by AddData is never shown.
				Session["posttype"]="a";
				Session["postnew"]="../Office/BargainEdit.aspx?mode=add";
				Session["postlist"]="../Office/Bargain.aspx";
				Response.Redirect("../include/Isok.aspx");
			}
			else
			{
				// The id comes from the text box that ReadData filled. Convert.ToInt32 throws a
				// FormatException if that box is empty.
				this.EditData(Convert.ToInt32(this.Melvovex_TalbeTra_Id.Text),this.Melvovex_TalbeTra_Project.Text,
					this.Melvovex_TalbeTra_subscribe.Text,Melvovex_TalbeTra_A.SelectedValue,Melvovex_TalbeTra_B.SelectedValue,
					this.Melvovex_TalbeTra_Aagent.Text,this.Melvovex_TalbeTra_Bagent.Text,
					this.Melvovex_TalbeTra_ASignDate.Text,this.Melvovex_TalbeTra_BSginDate.Text,
					this.add_x.Text,this.Melvovex_TalbeTra_Info.Text,
					this.Melvovex_TalbeTra_Department.Text,this.Melvovex_TalbeTra_IsPublic.Checked ? "Y" : "N",
					this.DeleteFlag.Checked ? "Y" : "N");
				
				Session["posttype"]="e";
				Session["postnew"]="../Office/BargainEdit.aspx?mode=add";
				Session["postlist"]="../Office/Bargain.aspx";
				Response.Redirect("../include/Isok.aspx");
			}
		}

		/// <summary>
		/// Builds one row per non-empty field in a fixed order, with column 0 holding the label and
		/// column 1 the value. add_x is not included.
		/// </summary>
		private void BtPrint_Click(object sender, System.EventArgs e)
		{
			System.Data.DataTable dt=new System.Data.DataTable();
			dt.Columns.Add(new System.Data.DataColumn("描述",typeof(string)));
			dt.Columns.Add(new System.Data.DataColumn("对应值",typeof(string)));
			System.Data.DataRow dr;
			if(this.Melvovex_TalbeTra_Id.Text!=""){
				dr=dt.NewRow();
				dr[0]="编号";
				dr[1]=this.Melvovex_TalbeTra_Id.Text;
				dt.Rows.Add(dr);
			}		
			if(this.Melvovex_TalbeTra_Project.Text!=""){
				dr=dt.NewRow();
				dr[0]="项目名称";
				dr[1]=this.Melvovex_TalbeTra_Project.Text;
				dt.Rows.Add(dr);
			}		
			if(this.Melvovex_TalbeTra_subscribe.Text!=""){
				dr=dt.NewRow();
				dr[0]="签署地点";
				dr[1]=this.Melvovex_TalbeTra_subscribe.Text;
				dt.Rows.Add(dr);
			}		
			if(Melvovex_TalbeTra_A.SelectedValue!=""){
				dr=dt.NewRow();
				dr[0]="甲方";
				dr[1]=Melvovex_TalbeTra_A.SelectedValue;
				dt.Rows.Add(dr);
			}		
			if(Melvovex_TalbeTra_B.SelectedValue!=""){
				dr=dt.NewRow();
				dr[0]="乙方";
				dr[1]=Melvovex_TalbeTra_B.SelectedValue;
				dt.Rows.Add(dr);
			}		
			if(this.Melvovex_TalbeTra_Aagent.Text!=""){
				dr=dt.NewRow();
				dr[0]="甲方代理人";
				dr[1]=this.Melvovex_TalbeTra_Aagent.Text;
				dt.Rows.Add(dr);
			}		
			if(this.Melvovex_TalbeTra_Bagent.Text!=""){
				dr=dt.NewRow();
				dr[0]="乙方代理人";
				dr[1]=this.Melvovex_TalbeTra_Bagent.Text;
				dt.Rows.Add(dr);
			}		
			if(this.Melvovex_TalbeTra_ASignDate.Text!=""){
				dr=dt.NewRow();
				dr[0]="甲方签字日期";
				dr[1]=this.Melvovex_TalbeTra_ASignDate.Text;
				dt.Rows.Add(dr);
			}		
			if(this.Melvovex_TalbeTra_BSginDate.Text!=""){
				dr=dt.NewRow();
				dr[0]="乙方签字日期";
				dr[1]=this.Melvovex_TalbeTra_BSginDate.Text;
				dt.Rows.Add(dr);
			}		
			if(this.Melvovex_TalbeTra_Department.Text!=""){
				dr=dt.NewRow();
				dr[0]="所在部门";
				dr[1]=this.Melvovex_TalbeTra_Department.Text;
				dt.Rows.Add(dr);
			}		
			if(this.Melvovex_TalbeTra_Info.Text!=""){
				dr=dt.NewRow();
				dr[0]="合同内容";
				dr[1]=this.Melvovex_TalbeTra_Info.Text;
				dt.Rows.Add(dr);
			}		
			
			// The print pages read this table and the title from Session. PrintList index 0 goes
			// to PrintInfo.aspx, and any other index goes to PrintInfoWord.aspx.
			Session["PrintInfo"]=dt;
			Session["title"]="合同管理";
			if(this.PrintList.SelectedIndex==0)
				Response.Redirect("../include/PrintInfo.aspx");
			else
				Response.Redirect("../include/PrintInfoWord.aspx");

		}

		private void Button2_Click(object sender, System.EventArgs e)
		{
			Response.Redirect("Bargain.aspx");
		}

		/// <summary>
		/// Selects the item whose value matches. If no item matches, for example a client now
		/// flagged deleted and so left out of the binding, it appends an item for that value so the
		/// stored party still shows. ClearSelection comes first because a DropDownList cannot
		/// render with more than one item selected.
		/// </summary>
		private static void SelectListValue(System.Web.UI.WebControls.DropDownList list,string value)
		{
			System.Web.UI.WebControls.ListItem item=list.Items.FindByValue(value);
			if(item==null)
			{
				item=new System.Web.UI.WebControls.ListItem(value,value);
				list.Items.Add(item);
			}
			list.ClearSelection();
			item.Selected=true;
		}

		/// <summary>
		/// Doubles each single quote so the value can sit inside a quoted SQL literal, and turns
		/// null into an empty string. For example, O'Neil becomes O''Neil.
		/// </summary>
		private static string SqlText(string value)
		{
			if(value==null)
				return "";
			return value.Replace("'","''");
		}

		/// <summary>
		/// The id is parsed with TryParse, so a non-numeric id becomes 0 and the query is built
		/// from an integer only. If several rows match, each one overwrites the controls and the
		/// last one wins. Any exception message is shown in Msg.
		/// </summary>
		private  void ReadData()
		{
			string strsql="";  
			string id=Request.QueryString["id"];
			int idValue;
			int.TryParse(id,out idValue);
            strsql="select * from  [Melvovex_TalbeTra_Bargain] where  Melvovex_TalbeTra_Id="+idValue;
        try
		{
			ADOHelper ado=new ADOHelper();
			System.Data.OleDb.OleDbDataReader dr=ado.ExecuteRead(strsql);

			while(dr.Read())
			{	
				this.Melvovex_TalbeTra_Id.Text=dr["Melvovex_TalbeTra_Id"].ToString();
				this.Melvovex_TalbeTra_Project.Text=dr["Melvovex_TalbeTra_Project"].ToString();
				this.Melvovex_TalbeTra_subscribe.Text=dr["Melvovex_TalbeTra_subscribe"].ToString();
				SelectListValue(this.Melvovex_TalbeTra_A,dr["Melvovex_TalbeTra_A"].ToString());
				SelectListValue(this.Melvovex_TalbeTra_B,dr["Melvovex_TalbeTra_B"].ToString());
				this.Melvovex_TalbeTra_Aagent.Text=dr["Melvovex_TalbeTra_Aagent"].ToString();
				this.Melvovex_TalbeTra_Bagent.Text=dr["Melvovex_TalbeTra_Bagent"].ToString();
				this.Melvovex_TalbeTra_ASignDate.Text=dr["Melvovex_TalbeTra_ASignDate"].ToString();
				this.Melvovex_TalbeTra_BSginDate.Text=dr["Melvovex_TalbeTra_BSginDate"].ToString();
				this.Melvovex_TalbeTra_Info.Text=dr["Melvovex_TalbeTra_Info"].ToString();
				this.add_x.Text=dr["add_x"].ToString();
				this.Melvovex_TalbeTra_Department.Text=dr["Melvovex_TalbeTra_Department"].ToString();
	            // The flags are stored as "Y" or "N". Any value other than "Y" unchecks the box.
	            if("Y"==dr["DeleteFlag"].ToString())
					this.DeleteFlag.Checked=true;
				else
					this.DeleteFlag.Checked=false;
				if("Y"==dr["Melvovex_TalbeTra_IsPublic"].ToString())
					this.Melvovex_TalbeTra_IsPublic.Checked=true;
				else
					this.Melvovex_TalbeTra_IsPublic.Checked=false;

			}
				ado.DisposeD();
				dr.Close();
		}
		catch(Exception er)
		{
			this.Msg.Text=er.Message.ToString();
		}
		}

		/// <summary>
		/// Builds a single INSERT with each value in quotes. The column list and the value list
		/// must stay in the same order, because values are matched to columns by position. Info is
		/// escaped inline with Replace rather than through SqlText.
		/// </summary>
		private void AddData(string Melvovex_TalbeTra_Project,string Melvovex_TalbeTra_subscribe,string Melvovex_TalbeTra_A,string Melvovex_TalbeTra_B,string Melvovex_TalbeTra_Aagent,string Melvovex_TalbeTra_Bagent,string Melvovex_TalbeTra_ASignDate,
			string Melvovex_TalbeTra_BSginDate,string add_x,string Melvovex_TalbeTra_Info,string Melvovex_TalbeTra_Department,string Melvovex_TalbeTra_IsPublic,string DeleteFlag)
		{
			ADOHelper ado=new ADOHelper();
	
			string ExecStr="insert into Melvovex_TalbeTra_Bargain(Melvovex_TalbeTra_Project,Melvovex_TalbeTra_subscribe,Melvovex_TalbeTra_A,Melvovex_TalbeTra_B,Melvovex_TalbeTra_Aagent,Melvovex_TalbeTra_Bagent,Melvovex_TalbeTra_ASignDate,Melvovex_TalbeTra_BSginDate,add_x,Melvovex_TalbeTra_Info,Melvovex_TalbeTra_Department,Melvovex_TalbeTra_IsPublic,DeleteFlag) values ('"
				+ SqlText(Melvovex_TalbeTra_Project) + "','" + SqlText(Melvovex_TalbeTra_subscribe) + "','" + SqlText(Melvovex_TalbeTra_A) + "','" + SqlText(Melvovex_TalbeTra_B) + "','" + SqlText(Melvovex_TalbeTra_Aagent) + "','" + SqlText(Melvovex_TalbeTra_Bagent) + "','" + SqlText(Melvovex_TalbeTra_ASignDate)
				+ "','" + SqlText(Melvovex_TalbeTra_BSginDate) + "','" + SqlText(add_x) + "','" + Melvovex_TalbeTra_Info.Replace("'","''") + "','"
				+ SqlText(Melvovex_TalbeTra_Department) + "','" + SqlText(Melvovex_TalbeTra_IsPublic) + "','" + SqlText(DeleteFlag) + "')";
			ado.ExecuteUpdate(ExecStr);
			// The log is written after the insert, using Session Name and Department. Each single
			// quote in the logged statement becomes '='.
			VelsaTor.Include.Include.LogDo(Session["Name"].ToString(),"添加",Session["Department"].ToString(),ExecStr.Replace("'","="));
			ado.DisposeD();
			this.Msg.Text="已成功添加记录";
		}

		/// <summary>
		/// Updates the row by its integer id, with every column set from the form. Here the log
		/// entry is written before the update runs.
		/// </summary>
		private void EditData(int Melvovex_TalbeTra_Id,string Melvovex_TalbeTra_Project,string Melvovex_TalbeTra_subscribe,string Melvovex_TalbeTra_A,string Melvovex_TalbeTra_B,string Melvovex_TalbeTra_Aagent,string Melvovex_TalbeTra_Bagent,string Melvovex_TalbeTra_ASignDate,
			string Melvovex_TalbeTra_BSginDate,string add_x,string Melvovex_TalbeTra_Info,string Melvovex_TalbeTra_Department,string Melvovex_TalbeTra_IsPublic,string DeleteFlag)
		{
			ADOHelper ado=new ADOHelper();
			string ExecStr="update Melvovex_TalbeTra_Bargain set Melvovex_TalbeTra_Project='" + SqlText(Melvovex_TalbeTra_Project) + "',"
				+ "Melvovex_TalbeTra_subscribe='" + SqlText(Melvovex_TalbeTra_subscribe) +"',"
				+ "Melvovex_TalbeTra_A='" + SqlText(Melvovex_TalbeTra_A)  +"',"
				+ "Melvovex_TalbeTra_B='" + SqlText(Melvovex_TalbeTra_B)  +"',"
				+ "Melvovex_TalbeTra_Aagent='" + SqlText(Melvovex_TalbeTra_Aagent)  +"',"
				+ "Melvovex_TalbeTra_Bagent='" + SqlText(Melvovex_TalbeTra_Bagent)  +"',"
				+ "Melvovex_TalbeTra_ASignDate='" + SqlText(Melvovex_TalbeTra_ASignDate)  +"',"
				+ "Melvovex_TalbeTra_BSginDate='" + SqlText(Melvovex_TalbeTra_BSginDate)  +"',"
				+ "add_x='" + SqlText(add_x)  +"',"
				+ "Melvovex_TalbeTra_Info='" + Melvovex_TalbeTra_Info.Replace("'","''")  +"',"
				+ "Melvovex_TalbeTra_Department='" + SqlText(Melvovex_TalbeTra_Department)  +"',"
				+ "Melvovex_TalbeTra_IsPublic='" + SqlText(Melvovex_TalbeTra_IsPublic)  +"',"
				+ "DeleteFlag='" + SqlText(DeleteFlag) + "' where Melvovex_TalbeTra_Id=" + Melvovex_TalbeTra_Id + ""; 
			VelsaTor.Include.Include.LogDo(Session["Name"].ToString(),"修改",Session["Department"].ToString(),ExecStr.Replace("'","="));
			ado.ExecuteUpdate(ExecStr);
			ado.DisposeD();
			this.Msg.Text="已成功修改记录";
		}	
		
		/// <summary>
		/// Requires a project name and checks both signing dates with CheckType.IsDate. The form is
		/// treated as valid only when Validator returns a table with no rows; otherwise those rows
		/// are bound to DGValidate and shown.
		/// </summary>
		private bool ValidateCustom()
		{
			System.Collections.ArrayList validatelist=new System.Collections.ArrayList();
			validatelist.Add(new ValidateInfo("项目名称",Melvovex_TalbeTra_Project.Text,CheckType.IsNotEmpty));
			validatelist.Add(new ValidateInfo("甲方签字日期",Melvovex_TalbeTra_ASignDate.Text,CheckType.IsDate));
			validatelist.Add(new ValidateInfo("乙方签字日期",Melvovex_TalbeTra_BSginDate.Text,CheckType.IsDate));
			System.Data.DataTable validatetable=WebHelp.Validator.ValidateList(validatelist);
			if(validatetable.Rows.Count>0)
			{
				this.DGValidate.DataSource=validatetable.DefaultView;
				this.DGValidate.DataBind();
				this.DGValidate.Visible=true;
				return false;
			}
			else
			{
				this.DGValidate.Visible=false;
				return true;
			}
		}

		/// <summary>
		/// Uses the same level check and validation as submit, then inserts the current form values
		/// as a new row and leaves the loaded record untouched.
		/// </summary>
		private void Btcopy_Click(object sender, System.EventArgs e)
		{
			if(Employee.Employee.getint("a11",Convert.ToInt32(Session["EmployeeCode"]))<2)
				return;
			if(!(ValidateCustom()))
				return;

			this.AddData(this.Melvovex_TalbeTra_Project.Text,this.Melvovex_TalbeTra_subscribe.Text,Melvovex_TalbeTra_A.SelectedValue,Melvovex_TalbeTra_B.SelectedValue,this.Melvovex_TalbeTra_Aagent.Text,this.Melvovex_TalbeTra_Bagent.Text,
				this.Melvovex_TalbeTra_ASignDate.Text,this.Melvovex_TalbeTra_BSginDate.Text,this.add_x.Text,this.Melvovex_TalbeTra_Info.Text,this.Melvovex_TalbeTra_Department.Text,
				this.Melvovex_TalbeTra_IsPublic.Checked ? "Y" : "N",this.DeleteFlag.Checked ? "Y" : "N");
			this.Msg.Text="已成功复制记录";
			Session["posttype"]="c";
			Session["postnew"]="../Office/BargainEdit.aspx?mode=add";
			Session["postlist"]="../Office/Bargain.aspx";
			Response.Redirect("../include/Isok.aspx");
		}

		/// <summary>
		/// Passes the first party's signing date to TimePast.aspx, wrapped in single quotes, as the
		/// StrTime parameter.
		/// </summary>
		private void ImageButton1_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			Response.Redirect("../include/TimePast.aspx?StrTime='"+this.Melvovex_TalbeTra_ASignDate.Text+"'");
		}

		private void ImageButton2_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			Response.Redirect("../include/TimePast.aspx?StrTime='"+this.Melvovex_TalbeTra_BSginDate.Text+"'");
		}

		private void BtFile_Click(object sender, System.EventArgs e)
		{
			// Passes the record id, this page's URL (encoded so it survives as one query value)
			// and a fixed type and status. The type matches the Melvovex_TalbeTra_Type filter in
			// BindDbGridFile.
			Response.Redirect("../include/fileup.aspx?thisid=" + this.Melvovex_TalbeTra_Id.Text+"&url="+ Server.UrlEncode(Request.Url.AbsoluteUri)+"&filetype=合同&Status=相关文件");
		}

		/// <summary>
		/// Lists non-deleted file rows of the same type whose object id equals the id text, newest
		/// first. The grid page size comes from Session["PageSizeS"], which must be set.
		/// </summary>
		private void BindDbGridFile()
		{
			string strSql;
			strSql="select * from Melvovex_TalbeTra_Url where DeleteFlag='N' and Melvovex_TalbeTra_Type='合同' and Melvovex_TalbeTra_ObjectId='"+SqlText(this.Melvovex_TalbeTra_Id.Text)+"'";
			strSql+=" order by Melvovex_TalbeTra_Time desc";
			DataSet ds=new DataSet();
			ADOHelper ado=new ADOHelper();
			ds=ado.ExecuteGet(strSql);
			ado.DisposeD();
			this.DataGridFile.PageSize=Convert.ToInt32(Session["PageSizeS"].ToString());
			this.DataGridFile.DataSource=ds.Tables[0].DefaultView;
			this.DataGridFile.DataBind();
		}	
	}
}
