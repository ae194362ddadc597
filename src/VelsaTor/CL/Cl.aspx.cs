/*
 * Shows a list of companies and the records linked to one of them, with page controls, buttons and
 * queries all limited by the current employee's permission levels. The query-string value type
 * picks one of four company kinds. Each kind has its own permission key (a1 to a4), which sets the
 * page title and which buttons, grid columns and search stay available. When a clid is given,
 * Page_Load also fills the linkman, communion and service grids for that company. BindDbGrid
 * builds the main SQL from session values, the search box and the kind, then binds DataGrid1.
 * Tbpagelist must run after it so that PageCount matches the new data.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
namespace VelsaTor.CL

{
	public class Cl : System.Web.UI.Page
	{	
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.Label msg;
		protected System.Web.UI.WebControls.TextBox Txtsearch;
		protected System.Web.UI.WebControls.Button Btsearch;
		protected System.Web.UI.WebControls.ImageButton ImBtAdd;
		protected System.Web.UI.WebControls.ImageButton BtnDelete;	
		protected System.Web.UI.WebControls.ImageButton btPrint;
		protected System.Web.UI.WebControls.ImageButton btHelp;
		protected System.Web.UI.WebControls.Label thisid;
		/// <summary>
		/// Grid columns are used by position: column 1 is shown from level 3, column 11 from level
		/// 4, columns 2 to 10 are exported, and cell 2 holds the row id used for editing.
		/// </summary>
		protected System.Web.UI.WebControls.DataGrid DataGrid1;
		protected System.Web.UI.WebControls.ImageButton Btoutput;
		protected System.Web.UI.WebControls.ImageButton Btfresh;
		protected System.Web.UI.WebControls.Button Btpage;
		protected System.Web.UI.WebControls.Label Label3;
		/// <summary>
		/// Drop-down of page numbers starting at 1, filled by Tbpagelist and read by Btpage_Click.
		/// </summary>
		protected System.Web.UI.WebControls.DropDownList Tbpage;
		protected System.Web.UI.WebControls.Label Label2;
		

		/// <summary>
		/// On the first request this reads type and clid from the query string and applies the
		/// permission levels. On postbacks it only sets the button scripts, so the grids are
		/// rebound by the event handlers.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
			// Returning the confirm result from the click script cancels the postback when the
			// user declines, so BtnDelete_Click does not run.
			BtnDelete.Attributes["OnClick"] = "{return confirm('确定要将所选项删除吗？');}";
			btPrint.Attributes["OnClick"] = "{return print();}";
			if (!IsPostBack)
			{	
				// A non-numeric clid makes Convert.ToInt32 throw FormatException before any of the
				// three grids is bound.
				if (Request.QueryString["clid"] != string.Empty && Request.QueryString["clid"] != null)
				{
					listlinkman(Convert.ToInt32(Request.QueryString["clid"]));
					BindDatagrid4(Convert.ToInt32(Request.QueryString["clid"]));
					BindDatagrid3(Convert.ToInt32(Request.QueryString["clid"]));
				}
				// Everything starts hidden or disabled, and the permission checks below turn parts
				// back on. A kind that matches no case therefore leaves them all off.
				DataGrid1.Columns[0].Visible  = false;
				DataGrid1.Columns[1].Visible  = false;
				DataGrid1.Columns[11].Visible =false;
				ImBtAdd.Visible=false;
	            BtnDelete.Visible=false;
                btPrint.Visible =false;
	            btHelp.Visible  =false;
                Btoutput.Visible  =false;
                Btfresh.Visible   =false;
				Btsearch.Enabled = false;
				//人员权限设定 a1 查看客户权限 a2 供应商 a3 厂商 a4其他
				
				Session["cltype"] = Request.QueryString["type"];


				string url="";
                switch(this.Page.Request.QueryString["type"])
				{
					case "1":
						Label1.Text = "客户（代理商）管理";
                        //人员权限管理 a1 查看客户权限 a2 供应商 a3 厂商 a4其他
						//a1 查看 2增加  3打印 4下载 5刷新 6删除 0禁止
						//a1 a2 a3 a4 
						if(Employee.Employee.getint("a1",Convert.ToInt32(Session["EmployeeCode"]))<1)     
						{
							// A level below 1 writes an alert script, and Response.End stops the
							// request, so nothing after this point runs and no grid is bound.
							url = "<Script language=javascript>";
							url+=" alert('很抱歉，您没有访问这个页面的权限。');";
							url+="</script>";
							Response.Write(url);
							Response.End();
						}
							
						// The checks add up rather than exclude each other. Level 1 enables search
						// and help, level 2 also shows Add, level 3 shows everything except
						// delete, and level 4 or more also passes the > 3 check and adds the
						// delete column and button.
						if( Employee.Employee.getint("a1",Convert.ToInt32(Session["EmployeeCode"])) == 1 ) 
						{
							Btsearch.Enabled = true; 
							btHelp.Visible  =true;	
						}	
						if( Employee.Employee.getint("a1",Convert.ToInt32(Session["EmployeeCode"])) == 2 ) 
						{
							ImBtAdd.Visible=true;
							Btsearch.Enabled = true; 
							btHelp.Visible  =true;	
						}
						// The > 2 block repeats the items of the level-2 block, so levels 3 and up
						// do not depend on it.
						if( Employee.Employee.getint("a1",Convert.ToInt32(Session["EmployeeCode"])) > 2 ) 
						{
							
							DataGrid1.Columns[1].Visible  = true;
							ImBtAdd.Visible=true;
							btPrint.Visible  =true;
							btHelp.Visible  =true;
							Btoutput.Visible  =true;
							Btfresh.Visible  =true;
							Btsearch.Enabled = true; 
						}	
						// For example, level 5 passes both > 2 and > 3, so it gets every control
						// plus the delete column 11.
						if( Employee.Employee.getint("a1",Convert.ToInt32(Session["EmployeeCode"])) > 3 ) 
						{
							DataGrid1.Columns[11].Visible =true;
							BtnDelete.Visible=true;
						}	
						break;
					case "2":
						Label1.Text = "供应商管理";
                        //人员权限管理 a1 查看客户权限 a2 供应商 a3 厂商 a4其他
						//a1 查看 2增加  3打印 4下载 5刷新 6删除 0禁止
						//a1 a2 a3 a4 
						if(Employee.Employee.getint("a2",Convert.ToInt32(Session["EmployeeCode"]))<1)     
						{
							url = "<Script language=javascript>";
							url+=" alert('很抱歉，您没有访问这个页面的权限。');";
							url+="</script>";
							Response.Write(url);
							Response.End();
						}
							
						if( Employee.Employee.getint("a2",Convert.ToInt32(Session["EmployeeCode"])) == 1 ) 
						{
							Btsearch.Enabled = true; 
							btHelp.Visible  =true;	
						}	
						if( Employee.Employee.getint("a2",Convert.ToInt32(Session["EmployeeCode"])) == 2 ) 
						{
							ImBtAdd.Visible=true;
							Btsearch.Enabled = true; 
							btHelp.Visible  =true;	
						}
						if( Employee.Employee.getint("a2",Convert.ToInt32(Session["EmployeeCode"])) > 2 ) 
						{
							
							DataGrid1.Columns[1].Visible  = true;
							ImBtAdd.Visible=true;
							btPrint.Visible  =true;
							btHelp.Visible  =true;
							Btoutput.Visible  =true;
							Btfresh.Visible  =true;
							Btsearch.Enabled = true; 
						}	
						if( Employee.Employee.getint("a2",Convert.ToInt32(Session["EmployeeCode"])) > 3 ) 
						{
							DataGrid1.Columns[11].Visible =true;
							BtnDelete.Visible=true;
						}	
						break;
					case "3":
						Label1.Text = "厂商管理";
                        //人员权限管理 a1 查看客户权限 a2 供应商 a3 厂商 a4其他
						//a1 查看 2增加  3打印 4下载 5刷新 6删除 0禁止
						//a1 a2 a3 a4 
						if(Employee.Employee.getint("a3",Convert.ToInt32(Session["EmployeeCode"]))<1)     
						{
							url = "<Script language=javascript>";
							url+=" alert('很抱歉，您没有访问这个页面的权限。');";
							url+="</script>";
							Response.Write(url);
							Response.End();
						}
							
						if( Employee.Employee.getint("a3",Convert.ToInt32(Session["EmployeeCode"])) == 1 ) 
						{
							Btsearch.Enabled = true; 
							btHelp.Visible  =true;	
						}	
						if( Employee.Employee.getint("a3",Convert.ToInt32(Session["EmployeeCode"])) == 2 ) 
						{
							ImBtAdd.Visible=true;
							Btsearch.Enabled = true; 
							btHelp.Visible  =true;	
						}
                        // For this kind only, the request ends when getnu returns more than 360.
                        // getnu returns 900 when the count query fails, and that also ends the
                        // request here.
                        if (getnu() >360) Response.End();

						if( Employee.Employee.getint("a3",Convert.ToInt32(Session["EmployeeCode"])) > 2 ) 
						{
							
							DataGrid1.Columns[1].Visible  = true;
							ImBtAdd.Visible=true;
							btPrint.Visible  =true;
							btHelp.Visible  =true;
							Btoutput.Visible  =true;
							Btfresh.Visible  =true;
	 						Btsearch.Enabled = true; 
						}	
						if( Employee.Employee.getint("a3",Convert.ToInt32(Session["EmployeeCode"])) > 3 ) 
						{
							DataGrid1.Columns[11].Visible =true;
							BtnDelete.Visible=true;
						}	
						break;
					case "4":
						Label1.Text = "其他企业";
                        //人员权限管理 a1 查看客户权限 a2 供应商 a3 厂商 a4其他
						//a1 查看 2增加  3打印 4下载 5刷新 6删除 0禁止
						//a1 a2 a3 a4 
						if(Employee.Employee.getint("a4",Convert.ToInt32(Session["EmployeeCode"]))<1)     
						{
							url = "<Script language=javascript>";
							url+=" alert('很抱歉，您没有访问这个页面的权限。');";
							url+="</script>";
							Response.Write(url);
							Response.End();
						}
							
						if( Employee.Employee.getint("a4",Convert.ToInt32(Session["EmployeeCode"])) == 1 ) 
						{
							Btsearch.Enabled = true; 
							btHelp.Visible  =true;	
						}	
						if( Employee.Employee.getint("a4",Convert.ToInt32(Session["EmployeeCode"])) == 2 ) 
						{
							ImBtAdd.Visible=true;
							Btsearch.Enabled = true; 
							btHelp.Visible  =true;	
						}
						if( Employee.Employee.getint("a4",Convert.ToInt32(Session["EmployeeCode"])) > 2 ) 
						{
							
							DataGrid1.Columns[1].Visible  = true;
							ImBtAdd.Visible=true;
							btPrint.Visible  =true;
							btHelp.Visible  =true;
							Btoutput.Visible  =true;
							Btfresh.Visible  =true;
							Btsearch.Enabled = true; 
						}	
						if( Employee.Employee.getint("a4",Convert.ToInt32(Session["EmployeeCode"])) > 3 ) 
						{
							DataGrid1.Columns[11].Visible =true;
							BtnDelete.Visible=true;
						}	
						break;
					// An unknown or missing type only sets the title and skips every permission
					// check. BindDbGrid then filters on IsOther=1 for it.
					default:
						Label1.Text = "其他企业";
                        break;

				}	
				// The grid must be bound before Tbpagelist, because the page list is built from
				// DataGrid1.PageCount.
				BindDbGrid("Melvovex_TalbeTra_Id");	
				Tbpagelist();
			}
		}

		#region Web 窗体设计器生成的代码

		/// <summary>
		/// Events must be wired in InitializeComponent before base.OnInit, so that the Load and
		/// postback handlers are attached when those events fire.
		/// </summary>
		protected override void OnInit(EventArgs e)
		{
		
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// Links each control event to its handler. Page_Load is attached here too, not through
		/// automatic event wiring.
		/// </summary>
		private void InitializeComponent()
		{
			this.Btsearch.Click += new System.EventHandler(this.Btsearch_Click);
			this.Button1.Click += new System.EventHandler(this.Button1_Click);
			this.ImBtAdd.Click += new System.Web.UI.ImageClickEventHandler(this.ImBtAdd_Click);
			this.BtnDelete.Click += new System.Web.UI.ImageClickEventHandler(this.BtnDelete_Click);
			this.btPrint.Click += new System.Web.UI.ImageClickEventHandler(this.btPrint_Click);
			this.btHelp.Click += new System.Web.UI.ImageClickEventHandler(this.btHelp_Click);
			this.Btoutput.Click += new System.Web.UI.ImageClickEventHandler(this.Btoutput_Click);
			this.Btfresh.Click += new System.Web.UI.ImageClickEventHandler(this.Btfresh_Click);
			this.DataGrid1.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.DataGrid1_PageIndexChanged);
			this.DataGrid1.SortCommand += new System.Web.UI.WebControls.DataGridSortCommandEventHandler(this.DataGrid1_SortCommand);
			this.DataGrid1.SelectedIndexChanged += new System.EventHandler(this.DataGrid1_SelectedIndexChanged);
			this.Btpage.Click += new System.EventHandler(this.Btpage_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		/// <summary>
		/// Deletes every checked row on the current grid page, then rebinds. Items holds only the
		/// rows rendered for the current page.
		/// </summary>
		private void BtnDelete_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			CheckBox Chk;
			TextBox i;
			for (int j=0;j<DataGrid1.Items.Count;j++)
			{
				Chk=(CheckBox) DataGrid1.Items[j].FindControl("ChkDelete");
                // The row id is read from the CssClass of the hidden TextBox1 in each row, not
                // from its text, and Convert.ToInt32 throws if that value is not numeric.
                i = (TextBox)DataGrid1.Items[j].FindControl("TextBox1");
				if (Chk.Checked)
					DoDelete(Convert.ToInt32(i.CssClass),"Y");
			}
			// Rebinding keeps the current page index. If the deletes remove the last page, that
			// index can exceed PageCount when the grid binds.
			BindDbGrid("Melvovex_TalbeTra_Id");
		}
		/// <summary>
		/// Removes the client row for good, with no DeleteFlag update, and writes one log entry per
		/// id. The log reads Session Name and Department, so a missing session value throws after
		/// the row is already deleted.
		/// </summary>
		private void DoDelete(int id ,string YorN)
		{
			WebHelp.ADOHelper ado=new WebHelp.ADOHelper();
			string test="delete from Melvovex_TalbeTra_Client where Melvovex_TalbeTra_Id="+id+"" ;
			ado.ExecuteUpdate(test);
			ado.DisposeD();	
			VelsaTor.Include.Include.LogDo(Session["Name"].ToString(),"删除",Session["Department"].ToString(),"删除客户"+id);

		}
		/// <summary>
		/// Fills Datagrid2 with the company's non-deleted contacts. Key a6 above 2 shows column 0.
		/// Above 3, the user sees public contacts plus those of their department; otherwise, public
		/// contacts plus those they recorded.
		/// </summary>
		private void listlinkman(int clid)      //客户联系人
		{ 
			Datagrid2.Columns[0].Visible = false;
			if(Employee.Employee.getint("a6",Convert.ToInt32(Session["EmployeeCode"]))>2)
				Datagrid2.Columns[0].Visible = true;	
			string test="";
			if( Employee.Employee.getint("a6",Convert.ToInt32(Session["EmployeeCode"])) >3 )
				test = "select   * from Melvovex_TalbeTra_Linkman where DeleteFlag='N' and (Melvovex_TalbeTra_IsPublic='Y' or Melvovex_TalbeTra_Department='"+Session["Department"].ToString()+"' ) and Melvovex_TalbeTra_Clientid="+clid+"";			
			else
				test = "select   * from Melvovex_TalbeTra_Linkman where DeleteFlag='N' and (Melvovex_TalbeTra_IsPublic='Y' or Melvovex_TalbeTra_Recorder='"+Session["Name"].ToString()+"' ) and Melvovex_TalbeTra_Clientid="+clid+"";			
			// Users whose RightCode contains the administrator role get all contacts of the
			// company, replacing the query chosen above.
			if(WebHelp.Stringhelp.IsIn(Session["RightCode"].ToString(),"系统管理员")) 
				test = "select   * from Melvovex_TalbeTra_Linkman where DeleteFlag='N'  and Melvovex_TalbeTra_Clientid="+clid+"";
		
			DataSet ds = new DataSet();
			WebHelp.ADOHelper ado = new WebHelp.ADOHelper();
			ds = ado.ExecuteGet(test);
			ado.DisposeD();	
			Datagrid2.DataSource=ds.Tables[0].DefaultView;
			Datagrid2.DataBind();
		}

		/// <summary>
		/// Fills Datagrid3 with the company's communion records matched on add_x. Key a8 above 2
		/// shows column 0, and non-administrators see only public rows or rows of their own
		/// department.
		/// </summary>
		private void BindDatagrid3(int clid)
		{
			Datagrid3.Columns[0].Visible = false;
			if(Employee.Employee.getint("a8",Convert.ToInt32(Session["EmployeeCode"]))>2)
				Datagrid3.Columns[0].Visible = true;	
			string test="";
			if(WebHelp.Stringhelp.IsIn(Session["RightCode"].ToString(),"系统管理员")) 
				test = "select * from Melvovex_TalbeTra_Communion where DeleteFlag='N'  and add_x="+clid+"";
			else
				test = "select * from Melvovex_TalbeTra_Communion where DeleteFlag='N' and add_x="+clid+" and (Melvovex_TalbeTra_IsPublic='Y' or Melvovex_TalbeTra_Department='"+Session["Department"].ToString()+"' )";
			// The order clause is added after the choice of filter, so it applies to both query
			// forms.
			test = test + " order by Melvovex_TalbeTra_Id desc";
			DataSet ds = new DataSet();
			WebHelp.ADOHelper ado = new WebHelp.ADOHelper();
			ds = ado.ExecuteGet(test);
			ado.DisposeD();	
			Datagrid3.DataSource=ds.Tables[0].DefaultView;
			Datagrid3.DataBind();
		}
		/// <summary>
		/// Same pattern as BindDatagrid3 for the service table, with key a9 controlling column 0.
		/// </summary>
		private void BindDatagrid4(int clid)
		{ 
			Datagrid4.Columns[0].Visible = false;
			if(Employee.Employee.getint("a9",Convert.ToInt32(Session["EmployeeCode"]))>2)
				Datagrid4.Columns[0].Visible = true;	
			string test="";
			if(WebHelp.Stringhelp.IsIn(Session["RightCode"].ToString(),"系统管理员")) 
				test = "select * from Melvovex_TalbeTra_Service where DeleteFlag='N'  and add_x="+clid+"";
			else
				test = "select * from Melvovex_TalbeTra_Service where DeleteFlag='N'  and add_x="+clid+" and (Melvovex_TalbeTra_IsPublic='Y' or Melvovex_TalbeTra_Department='"+Session["Department"].ToString()+"' )";
			test = test + " order by Melvovex_TalbeTra_Id desc";
			DataSet ds = new DataSet();
			WebHelp.ADOHelper ado = new WebHelp.ADOHelper();
			ds = ado.ExecuteGet(test);
			ado.DisposeD();	
			Datagrid4.DataSource=ds.Tables[0].DefaultView;
			Datagrid4.DataBind();
		}
		/// <summary>
		/// Builds the main client query in three layers: a visibility scope from key h8, an
		/// administrator override, then the kind filter. The search filter and the sort are added
		/// last. The sort argument is placed after "order by" as given, and the order is always
		/// descending.
		/// </summary>
		private void BindDbGrid(string sort)
		{
			//人员权限管理 a1 查看客户权限 a2 供应商 a3 厂商 a4其他
			//a1 查看 2增加  3打印 4下载 5刷新 6删除 0禁止
			string test="";	
			// Only h8 values 0 and 1 build a query. Any other value leaves test empty unless the
			// administrator override below fills it.
			switch	(Employee.Employee.getint("h8",Convert.ToInt32(Session["EmployeeCode"])))  
			{
                case 0:   
				test = "select  * from Melvovex_TalbeTra_Client where DeleteFlag='N' and (Melvovex_TalbeTra_IsPublic='Y' or Melvovex_TalbeTra_Employee='"+Session["Name"].ToString()+"' )";
				// With h8 at 0 and a1 above 3, the scope widens from the user's own clients to the
				// whole department.
				if( Employee.Employee.getint("a1",Convert.ToInt32(Session["EmployeeCode"])) >3 )
					test = "select  * from Melvovex_TalbeTra_Client where DeleteFlag='N' and (Melvovex_TalbeTra_IsPublic='Y' or Melvovex_TalbeTra_Department='"+Session["Department"].ToString()+"' )";
				break;
				case 1:
                    test = "select  * from Melvovex_TalbeTra_Client where DeleteFlag='N' and (Melvovex_TalbeTra_IsPublic='Y' or Melvovex_TalbeTra_Department='" + Session["Department"].ToString() + "' )";
					// Each non-empty employee setting (city, area, type, trade, nature, relation)
					// narrows the list through an IN clause. The stored string is placed inside a
					// single pair of quotes as it stands.
					if( Employee.Employee.getstring("SCITY",Convert.ToInt32(Session["EmployeeCode"])) != "" )
				    	test = test + " and Melvovex_TalbeTra_City in ('"+ Employee.Employee.getstring("SCITY",Convert.ToInt32(Session["EmployeeCode"]))+"')  ";
				    if( Employee.Employee.getstring("SAREA",Convert.ToInt32(Session["EmployeeCode"])) != "" )
					    test = test + " and Melvovex_TalbeTra_Region in ('"+Employee.Employee.getstring("SAREA",Convert.ToInt32(Session["EmployeeCode"]))+"')  ";
				     if( Employee.Employee.getstring("STYPE",Convert.ToInt32(Session["EmployeeCode"])) != "" )
					    test = test + " and Melvovex_TalbeTra_ClinetType in ('"+Employee.Employee.getstring("STYPE",Convert.ToInt32(Session["EmployeeCode"]))+"')  ";
				     if( Employee.Employee.getstring("SHY",Convert.ToInt32(Session["EmployeeCode"])) != "" )
					     test = test + " and Melvovex_TalbeTra_Vocation in ('"+Employee.Employee.getstring("SHY",Convert.ToInt32(Session["EmployeeCode"]))+"')  ";
				     if( Employee.Employee.getstring("SXZ",Convert.ToInt32(Session["EmployeeCode"])) != "" )
					     test = test + " and Melvovex_TalbeTra_Character in ('"+Employee.Employee.getstring("SXZ",Convert.ToInt32(Session["EmployeeCode"]))+"')  ";
				     if( Employee.Employee.getstring("SSY",Convert.ToInt32(Session["EmployeeCode"])) != "" )
					     test = test + " and Melvovex_TalbeTra_Relation in ('"+Employee.Employee.getstring("SSY",Convert.ToInt32(Session["EmployeeCode"]))+"')  ";
				     break;
			}
			// An administrator's query replaces everything built above, including the h8 filters,
			// and keeps only the DeleteFlag condition.
			if(WebHelp.Stringhelp.IsIn(Session["RightCode"].ToString(),"系统管理员")) 
				test = "select  * from Melvovex_TalbeTra_Client where DeleteFlag='N' ";
			// Every base query ends in a WHERE condition, so these fragments can start with "and".
			// A missing type falls to IsOther=1, the same as type 4.
			switch	(this.Page.Request.QueryString["type"])
			{
				case "1":
					test +=	" and IsClient=1 ";
					break;
				case "2":
					test +=	" and IsProvide=1 ";
					break;
				case "3":
					test +=	" and IsCompany=1 ";
					break;
				case "4":
					test +=	" and IsOther=1 ";
					break;
				default:
					test +=	" and IsOther=1 ";
					break;
			}				
			// Single quotes in the search text are doubled so the value stays inside its SQL
			// string literal. For example, O'Neil becomes O''Neil.
			string key = Txtsearch.Text.Replace("'", "''");
			if (Txtsearch.Text!="")
			test = test +" and (  Melvovex_TalbeTra_Name like '%"+ key +"%' or Melvovex_TalbeTra_Linkman like '%"+ key +"%' "+
				    " or Melvovex_TalbeTra_ClinetType like '%"+ key +"%' or Melvovex_TalbeTra_Region like '%"+ key +"%' "+
				    " or Melvovex_TalbeTra_Vocation like '%"+ key +"%' or Melvovex_TalbeTra_Character like '%"+ key +"%' "+
                    " or Melvovex_TalbeTra_Relation like '%" + key + "%' or Melvovex_TalbeTra_Country like '%" + key + "%' " +
                    " or Melvovex_TalbeTra_City like '%" + key + "%' or Melvovex_TalbeTra_Phone like '%" + key + "%' " +
                    " or Melvovex_TalbeTra_Fax like '%" + key + "%' or Melvovex_TalbeTra_Address like '%" + key + "%' " +
                    " or Melvovex_TalbeTra_Department like '%" + key + "%' or Melvovex_TalbeTra_Employee like '%" + key + "%' " +
                    " or Melvovex_TalbeTra_info like '%" + key + "%'  ) ";
			// Column sorts from SortCommand reach this line unchanged, and all of them sort
			// descending.
			test = test +" order by "+sort+" desc";
			DataSet ds = new DataSet();
			WebHelp.ADOHelper ado = new WebHelp.ADOHelper();
			ds = ado.ExecuteGet(test);
			ado.DisposeD();	
            // Page size comes from session on each bind, and a missing PageSizeB throws
            // NullReferenceException.
            DataGrid1.PageSize   =   Convert.ToInt32(Session["PageSizeB"].ToString());
			DataGrid1.DataSource=ds.Tables[0].DefaultView;
			DataGrid1.DataBind();
			// The total counts every returned row, not just those on the current page.
			Lgrid.Text = "共有" +ds.Tables[0].Rows.Count+"条记录; 当前设置"+DataGrid1.PageSize +"条记录/每页";			
	
		}
 /// <summary>
 /// Counts all rows of the client table, including deleted ones. An empty read returns 9, and any
 /// exception shows its message in msg and returns 900.
 /// </summary>
 private int  getnu()
	{  
		string sqlstr="";
		sqlstr = "select COUNT(Melvovex_TalbeTra_Id) as Melvovex_TalbeTra_client from  [Melvovex_TalbeTra_client] " ;
		try
		{
			WebHelp.ADOHelper ado = new WebHelp.ADOHelper();
			System.Data.OleDb.OleDbDataReader objResult = ado.ExecuteRead(sqlstr);
			if(objResult.Read())			
				return   Convert.ToInt32(objResult["Melvovex_TalbeTra_client"].ToString()) ;
			else 
				return 9 ;		    
		}
		catch(Exception exp)
		{
			msg.Text = ""+exp.Message.ToString();
			return 900;
		}
	}
	
		/// <summary>
		/// The page index is reset to 0 before binding, because a smaller result set could
		/// otherwise leave CurrentPageIndex beyond PageCount, which DataGrid rejects. The page list
		/// is then rebuilt.
		/// </summary>
		private void Btsearch_Click(object sender, System.EventArgs e)
		{
			DataGrid1.CurrentPageIndex = 0;
			BindDbGrid("Melvovex_TalbeTra_Id");
			Tbpagelist();
		}
		/// <summary>
		/// Copies the visible grid page into a DataTable of string columns and hands it to
		/// PrintInfoWord.aspx through Session PrintInfo. Only the current page's items are
		/// exported.
		/// </summary>
		private void Btoutput_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			DataTable  objdata= new DataTable();
			DataRow  objdatarow;
			for (int i=2;i<11;i++)
				objdata.Columns.Add(new DataColumn(DataGrid1.Columns[i].HeaderText,typeof(string)));
				
			for(int i1=0;i1<DataGrid1.Items.Count ;i1++)
			{   
				objdatarow=objdata.NewRow();
				// Cell N+2 goes to column N, so table columns 0 to 8 hold grid columns 2 to 10,
				// matching the nine headers added above.
				for(int N=0;N<9;N++)
					objdatarow[N]=DataGrid1.Items[i1].Cells[N+2].Text;
				objdata.Rows.Add(objdatarow);
			}
			Session["PrintInfo"]=objdata; 
			Response.Redirect("../include/PrintInfoWord.aspx");	               
		}
		/// <summary>
		/// Printing happens in the browser through the print() call set in Page_Load. No
		/// server-side work is done on the postback.
		/// </summary>
		private void btPrint_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
		
		}

		private void Btfresh_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			BindDbGrid("Melvovex_TalbeTra_Id");	
		}

		/// <summary>
		/// Opens ClEdit.aspx in add mode in a new window. The current type is URL-encoded so that
		/// the editor creates a company of the same kind.
		/// </summary>
		private void ImBtAdd_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			string strScript = "<Script language=javascript>";
			strScript +=" window.open('ClEdit.aspx?mode=add&type="+HttpUtility.UrlEncode(Request.QueryString["type"])+"','_blank','left=150,top=50,width=750,height=690,toolbar=1,resizable=1,scrollbars=1');";
			strScript += "</script>";
			Response.Write (strScript);	
		}

		/// <summary>
		/// Opens help page id 7 in a new window by writing a script into the response.
		/// </summary>
		private void btHelp_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			string strScript = "<Script language=javascript>";
			strScript +=" window.open('../help/help.aspx?id=7','_blank','left=200,top=100,width=700,height=400,toolbar=1,resizable=1,scrollbars=1,');";
			strScript += "</script>";
			Response.Write (strScript);	
		}

		/// <summary>
		/// Moves to the requested page and rebinds with the default sort. A column sort chosen
		/// earlier is not kept.
		/// </summary>
		private void DataGrid1_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
			DataGrid1.CurrentPageIndex = e.NewPageIndex;
			BindDbGrid("Melvovex_TalbeTra_Id");	
		}

		private void DataGrid1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			string strScript = "<Script language=javascript>";
			// The id passed to the editor is the text of cell 2 of the selected row.
			strScript +=" window.open('ClEdit.aspx?mode=edit&id="+DataGrid1.SelectedItem.Cells[2].Text+"','_blank','left=150,top=50,width=750,height=690,scrollbars=1,toolbar=1,resizable=1');";
			strScript += "</script>";
			Response.Write (strScript);
	
		}

		/// <summary>
		/// Rebinds with the clicked column's sort expression. The page index is not reset.
		/// </summary>
		private void DataGrid1_SortCommand(object source, System.Web.UI.WebControls.DataGridSortCommandEventArgs e)
		{
			BindDbGrid(e.SortExpression);	
		}

		
		/// <summary>
		/// The drop-down shows page numbers starting at 1, so choosing "3" sets CurrentPageIndex to
		/// 2.
		/// </summary>
		private void Btpage_Click(object sender, System.EventArgs e)
		{
			DataGrid1.CurrentPageIndex = Convert.ToInt32(Tbpage.SelectedItem.Text)-1;
			BindDbGrid("Melvovex_TalbeTra_Id");
		}
	
		/// <summary>
		/// Lists 1 through PageCount. For example, a PageCount of 4 gives the items "1" to "4", and
		/// a PageCount of 0 leaves the list empty.
		/// </summary>
		private void Tbpagelist()
		{
			Tbpage.Items.Clear();
			for(int i=1;i<(DataGrid1.PageCount+1);i++)
				Tbpage.Items.Add(i.ToString());
		}
        protected System.Web.UI.WebControls.DataGrid Datagrid2;
        protected System.Web.UI.WebControls.Label Label4;       

		protected System.Web.UI.WebControls.DataGrid Datagrid4;
		protected System.Web.UI.WebControls.DataGrid Datagrid3;
		protected System.Web.UI.WebControls.Label Label5;
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.Label a;
		protected System.Web.UI.WebControls.Label Label6;

		/// <summary>
		/// Sends the browser to UniteAdd.aspx.
		/// </summary>
		private void Button1_Click(object sender, System.EventArgs e)
		{
			Response.Redirect("UniteAdd.aspx");
		}
        protected System.Web.UI.WebControls.Label Lgrid;
	}
}
