/*
 * Runs a purchase order page. It loads one order header and its detail lines through
 * WebHelp.ADOHelper and lets users add, edit and delete lines. Users can also cancel, approve, or
 * set the order public or private, post notes and manage attachments, and export the order through
 * Aspose.Word mail merge. On the first request Page_Load takes the order id from the query string
 * or Session["Bjid"], binds the header and detail grid, and then shows buttons by the employee's
 * rights levels. The Melvovex_TalbeTra_Id label carries the order id across postbacks, and the
 * detail line being edited is identified by the mid value kept in Label9.
 */
namespace RalvoLix.Order
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using WebHelp;
	using System.Collections;
	using System.Data.OleDb;
	using System.Configuration;
	using Aspose.Word;
	using VelsaTor;
	/// <summary>
	///		BuyPreAdd1 的摘要说明。
	/// </summary>
	public class BuyPreAdd1 : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.Label Label17;
		/// <summary>
		/// Holds the order id for the whole page; its text survives postbacks, so every handler and
		/// query reads the current order from here.
		/// </summary>
		protected System.Web.UI.WebControls.Label Melvovex_TalbeTra_Id;
		protected System.Web.UI.WebControls.Label Label18;
		protected System.Web.UI.WebControls.Label Melvovex_TalbeTra_Client;
		protected System.Web.UI.WebControls.Label Label19;
		protected System.Web.UI.WebControls.Label Melvovex_TalbeTra_Employee;
		protected System.Web.UI.WebControls.Label Label20;
		protected System.Web.UI.WebControls.Label Melvovex_TalbeTra_Department;
		protected System.Web.UI.WebControls.Label Label21;
		protected System.Web.UI.WebControls.Label Melvovex_TalbeTra_Time;
		protected System.Web.UI.WebControls.Button BtCancel;
		protected System.Web.UI.WebControls.Label Label22;
		protected System.Web.UI.WebControls.Label Info;
		protected System.Web.UI.WebControls.Label Label3;
		protected System.Web.UI.WebControls.DataGrid Datagrid2;
		protected System.Web.UI.WebControls.Label Lgrid;
		/// <summary>
		/// Receives the detail row id from the mid query value; Btmodify_Click uses it as the key
		/// of the row it updates.
		/// </summary>
		protected System.Web.UI.WebControls.Label Label9;
		protected System.Web.UI.WebControls.Label Label4;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Product;
		protected System.Web.UI.WebControls.Label Label5;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Unit;
		protected System.Web.UI.WebControls.Label Label6;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Spec;
		protected System.Web.UI.WebControls.Label Label7;
		protected System.Web.UI.WebControls.Label Label8;
		protected System.Web.UI.WebControls.Label Label10;
		protected System.Web.UI.WebControls.Label Msg;
		protected System.Web.UI.WebControls.Button Btmodify;
		protected System.Web.UI.WebControls.Button BtAdd;
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.Label Label11;
		protected System.Web.UI.WebControls.Label Melvovex_TalbeTra_Oldid;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Num;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Amount;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Price;
		protected System.Web.UI.WebControls.Label Label13;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Productid;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_MarketPrice;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_AgentPrice;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Info;
		protected System.Web.UI.WebControls.DataGrid DGValidate;
		protected System.Web.UI.WebControls.Button Button2;
		protected System.Web.UI.WebControls.Button BtFile;
		protected System.Web.UI.WebControls.Button BtNote;
		protected System.Web.UI.WebControls.TextBox Textbox2;
		protected System.Web.UI.WebControls.Label Label35;
		protected System.Web.UI.WebControls.DataGrid DataGridNote;
		protected System.Web.UI.WebControls.Label Label40;
		protected System.Web.UI.WebControls.DataGrid DataGridFile;
		protected System.Web.UI.WebControls.Button BtnDelete;
		//存放模板文件夹的路径
		private string curPath;
	

		/// <summary>
		/// The initial value is replaced at the start of every request by the Id label's text,
		/// before any click handler runs, so the print queries use the order shown on the page.
		/// </summary>
		private string TestOrderId  = "XS20050418001";
		/// <summary>
		/// Its selected index, 0 to 3, picks the print template and output format in Button1_Click.
		/// </summary>
		protected System.Web.UI.WebControls.DropDownList DropDownList1;
		protected System.Web.UI.WebControls.Label Label12;
		protected System.Web.UI.WebControls.TextBox huoqi;
		protected System.Web.UI.WebControls.Label Label14;

		protected System.Web.UI.WebControls.Label ShipPostalCode;
		protected System.Web.UI.WebControls.Button Button3;
		

		/// <summary>
		/// Approval button; its click sets the order's Checked flag.
		/// </summary>
		protected System.Web.UI.WebControls.Button Checked;
		protected System.Web.UI.WebControls.Button BtSet;
		protected System.Web.UI.WebControls.Button BtSetPublic;

		private void Page_Load(object sender, System.EventArgs e)
		{
			// On a postback the label has its value from the earlier request, which is what the
			// print queries need; on the first request it holds only the markup value until the
			// branches below fill it.
			TestOrderId =Melvovex_TalbeTra_Id.Text;
			if(!IsPostBack)
			{
				//自定义客户端脚本
				BtnDelete.Attributes["OnClick"] = "{return confirm('确定要删除所选产品？');}";
				// The confirm prompts stop the postback when the user answers no, so the server
				// handlers for these buttons only run after confirmation.
				BtCancel.Attributes["OnClick"] = "{return confirm('撤销该报价单将无法还原，确定吗？');}";
				Checked.Attributes["OnClick"] = "{return confirm('确定审批通过吗？预订单一旦审批通过将进入下一环节：采购付款单和采购入库单。');}";
				//绑定数据
				Btmodify.Enabled = false;
				// Three entry paths: header fields passed in the query string, a bare id, or
				// neither, in which case the id comes from Session["Bjid"] and must already be set
				// by an earlier visit.
				if(Request.QueryString["id"]==null)
				{
					if(Request.QueryString["Melvovex_TalbeTra_Id"]!=null)
					{
						// The encoded query values are only a first fill; BindBj below overwrites
						// them from the database when a matching, undeleted header row exists.
						Melvovex_TalbeTra_Id.Text = Server.HtmlEncode(Request.QueryString["Melvovex_TalbeTra_Id"]);
						Melvovex_TalbeTra_Oldid.Text = Server.HtmlEncode(Request.QueryString["Melvovex_TalbeTra_Oldid"]);
						Session["Bjid"] =Melvovex_TalbeTra_Id.Text;
						Melvovex_TalbeTra_Client.Text = Server.HtmlEncode(Request.QueryString["Melvovex_TalbeTra_Client"]);
						Melvovex_TalbeTra_Employee.Text = Server.HtmlEncode(Request.QueryString["Melvovex_TalbeTra_Employee"]);
						Melvovex_TalbeTra_Department.Text = Server.HtmlEncode(Request.QueryString["Melvovex_TalbeTra_Department"]);
						Melvovex_TalbeTra_Time.Text = Server.HtmlEncode(Request.QueryString["Melvovex_TalbeTra_Time"]);
						Info.Text = Server.HtmlEncode(Request.QueryString["Melvovex_TalbeTra_Info"]);
						ShipPostalCode.Text = Server.HtmlEncode(Request.QueryString["ShipPostalCode"]);
						Melvovex_TalbeTra_Num.Text = "1"; 
						BindBj(Melvovex_TalbeTra_Id.Text);
					}
					else
					{
						//这是经过"退回编辑"的跳转	
						BindBj(Session["Bjid"].ToString());
					}
				}
				else
				{
					Melvovex_TalbeTra_Num.Text = "1"; 
					// The id is used as is; BindBj then loads the matching header, and the label
					// keeps this value if no row matches.
					Melvovex_TalbeTra_Id.Text = Request.QueryString["id"];
					BindBj(Melvovex_TalbeTra_Id.Text);
					Session["Bjid"] =Melvovex_TalbeTra_Id.Text;
					Label1.Text="采购订单";
				}
				//从产品维护来时，同时也绑定报价单信息。
				if(Request.QueryString["mid"]!=null)
				{
					Melvovex_TalbeTra_Num.Text = "1"; 
					Btmodify.Enabled = true;
					// A mid value means the user came to edit one detail line, so the edit button
					// is enabled and the line's id is kept in Label9 for Btmodify_Click.
					Label9.Text = Request.QueryString["mid"];
					// BindPro converts mid to an integer, so a non-numeric mid throws
					// FormatException here.
					BindPro(Request.QueryString["mid"]);
					if(Session["Bjid"]!=null)
						BindBj(Session["Bjid"].ToString());
					else
						BindBj(Melvovex_TalbeTra_Id.Text);
					
					Label1.Text="采购订单";
				}
				// The grid binds before the rights check, so BPrint below can copy the bound rows.
				BindDbGrid2(Melvovex_TalbeTra_Id.Text);
				//检查权限
				if(Employee.Employee.getint("d1",Convert.ToInt32(Session["EmployeeCode"]))<1)
				{
					// A d1 rights level below 1 writes an alert script and ends the response, so
					// nothing after this runs for that user.
					string strScript = "<Script language=javascript>";
					strScript += " alert('很抱歉，您没有访问这个页面的权限。');";
					strScript += "</script>";
					Response.Write(strScript);
					Response.End();
				}	
				//权限设置
				Btmodify.Visible = false;
				BtAdd.Visible = false;
				BtCancel.Visible = false;
				BtnDelete.Visible = false;
				BtSet.Visible = false;
				BtSetPublic.Visible = false;
				Checked.Enabled = false;
				// Levels are cumulative: for example a d1 level of 2 or 3 shows edit, add, delete
				// and public or private buttons but not cancel, and level 4 or more also shows
				// cancel.
				if(Employee.Employee.getint("d1",Convert.ToInt32(Session["EmployeeCode"]))>=2)//只有编辑者以上级才有修改和添加权限
				{
					Btmodify.Visible = true;
					BtAdd.Visible = true;
					BtnDelete.Visible = true;
					BtSet.Visible = true;
					BtSetPublic.Visible = true;
				}
				if(Employee.Employee.getint("d1",Convert.ToInt32(Session["EmployeeCode"]))>3)//只有审批以上级才有删除权限
				{
					BtCancel.Visible = true;
				}
				// Approval uses the separate d4 level, so a user can approve without edit rights
				// and the reverse.
				if(Employee.Employee.getint("d4",Convert.ToInt32(Session["EmployeeCode"]))>3)//只有审批以上级才有审批权限
				{
					Checked.Enabled = true;
				}


				// Snapshots the detail grid into Session["PrintInfo"]; it must follow BindDbGrid2
				// so the grid has items.
				BPrint();

			}
			//重新绑定附件和留言
			BindDbGridFile();
			// Like the file grid above, the note grid is bound on every request, postbacks
			// included, before any click handler runs, so handlers that add or delete rows rebind
			// again to show the change.
			BindDbGridNote();
            
		}

		//转义SQL字符串中的单引号
		private static string SqlEscape(string value)
		{
			// Doubles each single quote so the value can sit inside a quoted SQL literal, for
			// example a'b becomes a''b; null is returned unchanged.
			return value == null ? value : value.Replace("'", "''");
		}

		#region 绑定数据
		/// <summary>
		/// Binds the undeleted detail lines of one order, ordered by line id, and writes the totals
		/// into the footer.
		/// </summary>
		private void BindDbGrid2(string id)
		{
			
			string strSql= "select * from Melvovex_TalbeTra_BuyOrderDetail where Melvovex_TalbeTra_FId='" + SqlEscape(id)  + "' and  DeleteFlag='N' " ;
			strSql+=" order by Melvovex_TalbeTra_Id " ;
			DataSet ds = new DataSet();
			WebHelp.ADOHelper datatool = new WebHelp.ADOHelper();
			ds = datatool.ExecuteGet(strSql);
			//这里是对DataGrid的底部进行合计。
			decimal jNum = 0,jAmount =0;
			// The totals cover every returned row, not only the current page: for example lines
			// with quantities 2 and 3 and amounts 20 and 45 give footers 5 and 65.
			for(int i = 0;i<ds.Tables[0].Rows.Count;i++)
			{
				jNum +=Convert.ToDecimal(ds.Tables[0].Rows[i]["Melvovex_TalbeTra_Num"]);
				jAmount +=Convert.ToDecimal(ds.Tables[0].Rows[i]["Melvovex_TalbeTra_Amount"]);
			}

			this.Datagrid2.Columns[1].FooterText =Melvovex_TalbeTra_Id.Text+"合计";
			this.Datagrid2.Columns[4].FooterText =jNum.ToString();
			this.Datagrid2.Columns[6].FooterText = jAmount.ToString();
			//释放资源
			datatool.DisposeD();
			// The page size comes from the session and throws if Session["PageSizeB"] is missing.
			this.Datagrid2.PageSize= Convert.ToInt32(Session["PageSizeB"].ToString()); 	
			this.Datagrid2.DataSource= ds.Tables[0].DefaultView;
			this.Datagrid2.DataBind();	
			this.Lgrid.Text = "当前页有" + this.Datagrid2.Items.Count.ToString() + "条记录; 当前设置" + this.Datagrid2.PageSize.ToString() + "条记录/每页" ;			
			// Keeps the session copy of the order id in step with the label after each rebind.
			Session["Bjid"] =Melvovex_TalbeTra_Id.Text;
			
		}
		
		/// <summary>
		/// Fills the header labels from the first matching undeleted order row; when none matches
		/// the labels keep their earlier text.
		/// </summary>
		private void BindBj(string id)
		{
			string strSql= "select * from Melvovex_TalbeTra_BuyOrder where Melvovex_TalbeTra_Id='" + SqlEscape(id)  + "' and  DeleteFlag='N' " ;
			WebHelp.ADOHelper datatool = new WebHelp.ADOHelper();
			System.Data.OleDb.OleDbDataReader dr = datatool.ExecuteRead(strSql);
			if(dr.Read())
			{
				Melvovex_TalbeTra_Id.Text = dr["Melvovex_TalbeTra_Id"].ToString();
				Melvovex_TalbeTra_Oldid.Text = dr["Melvovex_TalbeTra_Oldid"].ToString();
				Melvovex_TalbeTra_Client.Text= dr["Melvovex_TalbeTra_Client"].ToString();
				Melvovex_TalbeTra_Employee.Text= dr["Melvovex_TalbeTra_Employee"].ToString();
				Melvovex_TalbeTra_Department.Text= dr["Melvovex_TalbeTra_Department"].ToString();
				Melvovex_TalbeTra_Time.Text= (dr["Melvovex_TalbeTra_Time"].ToString());
				Info.Text = dr["Melvovex_TalbeTra_Info"].ToString();
				ShipPostalCode.Text = dr["ShipPostalCode"].ToString();
			}
			datatool.DisposeD();
			dr.Close();
		}

		/// <summary>
		/// Fills the edit boxes from one detail row by its numeric id, including deleted-flag
		/// filtering; no match leaves the boxes as they were.
		/// </summary>
		private void BindPro(string id)
		{
			string strSql= "select * from Melvovex_TalbeTra_BuyOrderDetail where Melvovex_TalbeTra_Id=" + Convert.ToInt32(id).ToString()  + " and  DeleteFlag='N' " ;
			WebHelp.ADOHelper datatool = new WebHelp.ADOHelper();
			System.Data.OleDb.OleDbDataReader dr = datatool.ExecuteRead(strSql);
			if(dr.Read())
			{
				Melvovex_TalbeTra_Product.Text= dr["Melvovex_TalbeTra_Product"].ToString();
				Melvovex_TalbeTra_Unit.Text= dr["Melvovex_TalbeTra_Unit"].ToString();
				Melvovex_TalbeTra_Spec.Text= dr["Melvovex_TalbeTra_Spec"].ToString();
				Melvovex_TalbeTra_Productid.Text= dr["Melvovex_TalbeTra_Productid"].ToString();
				Melvovex_TalbeTra_Price.Text = dr["Melvovex_TalbeTra_Price"].ToString();
				Melvovex_TalbeTra_Num.Text = dr["Melvovex_TalbeTra_Num"].ToString();
				Melvovex_TalbeTra_Amount.Text = dr["Melvovex_TalbeTra_Amount"].ToString();
				Melvovex_TalbeTra_Info.Text = dr["Melvovex_TalbeTra_Info"].ToString();
				huoqi.Text = dr["huoqi"].ToString();
			}
			datatool.DisposeD();
			dr.Close();
		}
		#endregion
		#region Web Form 设计器生成的代码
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
			this.Checked.Click += new System.EventHandler(this.Checked_Click);
			this.BtSet.Click += new System.EventHandler(this.BtSet_Click);
			this.BtSetPublic.Click += new System.EventHandler(this.BtSetPublic_Click);
			this.Button3.Click += new System.EventHandler(this.Button3_Click);
			this.Datagrid2.DeleteCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.Datagrid2_DeleteCommand);
			this.Datagrid2.SelectedIndexChanged += new System.EventHandler(this.Datagrid2_SelectedIndexChanged);
			this.Melvovex_TalbeTra_Num.TextChanged += new System.EventHandler(this.Melvovex_TalbeTra_Num_TextChanged);
			this.Melvovex_TalbeTra_Price.TextChanged += new System.EventHandler(this.Melvovex_TalbeTra_Price_TextChanged);
			this.Button2.Click += new System.EventHandler(this.Button2_Click);
			this.BtAdd.Click += new System.EventHandler(this.BtAdd_Click);
			this.Btmodify.Click += new System.EventHandler(this.Btmodify_Click);
			this.Button1.Click += new System.EventHandler(this.Button1_Click);
			this.BtCancel.Click += new System.EventHandler(this.BtCancel_Click);
			this.BtnDelete.Click += new System.EventHandler(this.BtnDelete_Click);
			this.BtNote.Click += new System.EventHandler(this.BtNote_Click);
			this.BtFile.Click += new System.EventHandler(this.BtFile_Click);
			this.DataGridFile.DeleteCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.DataGridFile_DeleteCommand);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		/// <summary>
		/// Marks the order header deleted rather than removing it, so later BindBj calls no longer
		/// find it; its detail rows are left as they are.
		/// </summary>
		private void BtCancel_Click(object sender, System.EventArgs e)
		{
			WebHelp.ADOHelper datatool = new WebHelp.ADOHelper();
			string strsql ="update Melvovex_TalbeTra_BuyOrder set DeleteFlag='Y' where Melvovex_TalbeTra_Id='" + SqlEscape(Melvovex_TalbeTra_Id.Text) +"'";
			datatool.ExecuteUpdate(strsql);
			datatool.DisposeD();
			this.Msg.Text = "已成功删除记录";
		}
		/// <summary>
		/// Removes a detail row outright by id, unlike the flag used for headers.
		/// </summary>
		private void DoDelete(int id)
		{
			WebHelp.ADOHelper datatool = new WebHelp.ADOHelper();
			string strsql ="delete from Melvovex_TalbeTra_BuyOrderDetail where Melvovex_TalbeTra_Id=" + id;
			datatool.ExecuteUpdate(strsql);
			datatool.DisposeD();
		}

		/// <summary>
		/// Updates the detail row whose id is in Label9, so it only works after the page was opened
		/// with mid.
		/// </summary>
		private void Btmodify_Click(object sender, System.EventArgs e)
		{
			if(!ValidateCustom()) return;
			WebHelp.ADOHelper datatool = new WebHelp.ADOHelper();
			string strsql = "update Melvovex_TalbeTra_BuyOrderDetail set Melvovex_TalbeTra_Product='" + SqlEscape(Melvovex_TalbeTra_Product.Text) + "',";
			strsql+=" Melvovex_TalbeTra_Unit='" + SqlEscape(Melvovex_TalbeTra_Unit.Text) + "',Melvovex_TalbeTra_Spec='" + SqlEscape(Melvovex_TalbeTra_Spec.Text) + "',huoqi='" + SqlEscape(huoqi.Text) +"',";
			// Quantity, amount and price go into the SQL unquoted as numbers; ValidateCustom has
			// checked them as decimals first, while the product id must be integer text or
			// Convert.ToInt32 throws.
			strsql+=" Melvovex_TalbeTra_Productid=" + Convert.ToInt32(Melvovex_TalbeTra_Productid.Text).ToString() + ",Melvovex_TalbeTra_Num=" + Melvovex_TalbeTra_Num.Text + ",";
			// The unamount column is set to the same value as the amount.
			strsql+=" Melvovex_TalbeTra_Amount=" + Melvovex_TalbeTra_Amount.Text + ",Melvovex_TalbeTra_UnAmount=" + Melvovex_TalbeTra_Amount.Text + ",Melvovex_TalbeTra_Price=" + Melvovex_TalbeTra_Price.Text + ",";
			strsql+=" Melvovex_TalbeTra_Info='" + SqlEscape(Melvovex_TalbeTra_Info.Text) + "' where Melvovex_TalbeTra_Id=" + Convert.ToInt32(Label9.Text).ToString() + "";
			this.Trace.Write("sql",strsql);
			datatool.ExecuteUpdate(strsql);
			datatool.DisposeD();
			Msg.Text =" 已成功修改记录";
		}

		/// <summary>
		/// Inserts a new detail line under the current order with thisin 0 and the not-deleted
		/// flag, then rebinds so the line and totals appear.
		/// </summary>
		private void BtAdd_Click(object sender, System.EventArgs e)
		{
			if(!ValidateCustom()) return;
			if (Melvovex_TalbeTra_Amount.Text=="") return;
			WebHelp.ADOHelper datatool = new WebHelp.ADOHelper();
			string strsql="insert into Melvovex_TalbeTra_BuyOrderDetail (Melvovex_TalbeTra_FId,Melvovex_TalbeTra_Product,Melvovex_TalbeTra_Productid,Melvovex_TalbeTra_Num,Melvovex_TalbeTra_Amount,Melvovex_TalbeTra_UnAmount,Melvovex_TalbeTra_Price,Melvovex_TalbeTra_Unit,Melvovex_TalbeTra_Spec,huoqi,thisin,Melvovex_TalbeTra_Info,DeleteFlag) values ('" + SqlEscape(Melvovex_TalbeTra_Id.Text)  + "','" + SqlEscape(Melvovex_TalbeTra_Product.Text) + "'," + Convert.ToInt32(Melvovex_TalbeTra_Productid.Text).ToString() +","+ Melvovex_TalbeTra_Num.Text + ","+ Melvovex_TalbeTra_Amount.Text + ","+ Melvovex_TalbeTra_Amount.Text + ","+ Melvovex_TalbeTra_Price.Text + ",'" + SqlEscape(Melvovex_TalbeTra_Unit.Text) + "','" + SqlEscape(Melvovex_TalbeTra_Spec.Text) + "','" + SqlEscape(huoqi.Text) + "',0,'" + SqlEscape(Melvovex_TalbeTra_Info.Text) + "','N')" ;
			datatool.ExecuteUpdate(strsql);
			datatool.DisposeD();
			this.Msg.Text="已成功添加记录";
			this.BindDbGrid2(Melvovex_TalbeTra_Id.Text);	
		}
		private void Button3_Click(object sender, System.EventArgs e)
		{
			// Goes back to the order list page.
			Response.Redirect("BuyPre.aspx");
			
		}
		
		//产生打印模板
		private void Button1_Click(object sender, System.EventArgs e)
		{
			#region 说明：
			/// <summary>
			/// 新建或打开文档
			/// </summary>
			/// 我们使用Open方法，重新载入新的模板文档
            #endregion
			//设置Aspose.Word组件授权
			string licensePath = MapPath("../bin") +  "//Aspose.Word.lic";
			// The license must be set before the documents are opened below.
			Aspose.Word.Word.SetLicense(licensePath, this);
			//문서 템플릿이 저장된 경로
			this.curPath = MapPath("../Documents");	

			// The document name is the prefix plus the order id; curPath, set just above, must be
			// in place before CreateInvoiceFromDataSet opens a template.
			string fileName="buypre"+Melvovex_TalbeTra_Id.Text;

			Document doc;
			// Index 0 and 2 use the simple template, 1 and 3 the standard one; 0 and 1 send Word
			// output, 2 and 3 send HTML.
			if (DropDownList1.SelectedIndex==0)
			{
				doc = this.CreateInvoiceFromDataSet("Buysimp.doc");
				DemoUtil.SendToBrowser(doc, fileName, "word", this);
			}

			if (DropDownList1.SelectedIndex==1)
			{
				doc = this.CreateInvoiceFromDataSet("BuyStd.doc");
				DemoUtil.SendToBrowser(doc, fileName, "word", this);
			}

			if (DropDownList1.SelectedIndex==2)
			{
				doc = this.CreateInvoiceFromDataSet("Buysimp.doc");
				DemoUtil.SendToBrowser(doc, fileName, "html", this);
			}
			
			if (DropDownList1.SelectedIndex==3)
			{
				doc = this.CreateInvoiceFromDataSet("BuyStd.doc");
				DemoUtil.SendToBrowser(doc, fileName, "html", this);
			}
			
			// Ends the response so the page markup is not appended after the document; with an
			// index outside 0 to 3 nothing is sent at all.
			Response.End();
		}
		/// <summary>
		/// Builds three tables named Orders, OrderDetails and OrderTotals for the current order and
		/// merges them into the template; merge regions in the template are matched to these table
		/// names.
		/// </summary>
		private Document CreateInvoiceFromDataSet(string d)
		{
			//生成数据集
			DataSet ds = new DataSet();
			//添加定单-客户-发票头数据表
			ds.Tables.Add(this.GetTestOrder());
			//添加定单-明细-发票明细数据表
			ds.Tables.Add(this.GetTestOrderDetails());
			//添加本地化数据
			ds.Tables.Add(this.GetTestOrderTotals());

			//打开上面指定的文档模板，放进doc
			Document doc = this.OpenDoc(d);
			//利用邮件归并方法用包含的数据集填充doc
			doc.MailMerge.ExecuteWithRegions(ds);
			//返回填充了数据的发票doc
			return doc;
		}
		//执行简单的sql语句，返回DataTable
		private DataTable ExecuteDataTable(string tableName, string commandText)
		{
			// Opens its own OleDb connection from the ConnectionString setting; the finally block
			// closes it whether or not Fill throws.
			OleDbConnection conn = null;
			try
			{
				//初始化数据库连接对象
				conn = new OleDbConnection(this.GetConnString());
				//初始化command
				OleDbCommand cmd = new OleDbCommand(commandText, conn);
				OleDbDataAdapter adapter = new OleDbDataAdapter(cmd);
				DataTable dt = new DataTable(tableName);
				//提取命令指定数据并写入内存数据表
				adapter.Fill(dt);
				// The table name given here becomes the DataTable name the mail merge matches.
				return dt;
			}
			finally
			{
				if (conn != null)
					conn.Close();
			}
		}
		//利用文件名打开文档
		private Document OpenDoc(string fileName)
		{
			// Joins curPath and the file name with a backslash; curPath is only set during
			// Button1_Click on the same request.
			Word doc = new Word();
			return doc.Open(string.Format("{0}\\{1}", this.curPath, fileName));
		}
		//返回连接字符串
		private string GetConnString()
		{
			// Uses the ConnectionString entry from the application settings.
			return System.Configuration.ConfigurationSettings.AppSettings["ConnectionString"];
		}
		//获取订单头
		private DataTable GetTestOrder()
		{
			// Queries the buy source for the header of the order in TestOrderId.
			return this.ExecuteDataTable("Orders", string.Format("SELECT * FROM buy WHERE Melvovex_TalbeTra_id = '{0}'", SqlEscape(TestOrderId)));
		}
		//获取订单体
		private DataTable GetTestOrderDetails()
		{
			// Queries buyDetails for the lines of the same order.
			return this.ExecuteDataTable("OrderDetails", string.Format("SELECT * FROM buyDetails WHERE Melvovex_TalbeTra_ID = '{0}' ", SqlEscape(TestOrderId)));
		}
		//获取本地化信息
		private DataTable GetTestOrderTotals()
		{
			// Queries buyTotals for the totals row of the same order.
			return this.ExecuteDataTable("OrderTotals", string.Format("SELECT * FROM buyTotals WHERE Melvovex_TalbeTra_id='{0}'", SqlEscape(TestOrderId)));
		}

		private void BtnDelete_Click(object sender, System.EventArgs e)
		{
			CheckBox cb;
			TextBox tbb;

		

			// Only rows on the current grid page are visited; each checked row's detail id is read
			// from the CssClass of its TextBox1 control.
			for(int j= 0;j<Datagrid2.Items.Count;j++)
			{
				cb=(CheckBox)Datagrid2.Items[j].FindControl("ChkDelete");
				tbb =(TextBox)Datagrid2.Items[j].FindControl("TextBox1");
				if(cb.Checked)
				{
					DoDelete(Convert.ToInt32(tbb.CssClass));
				}
			}
			// One rebind after all deletions refreshes the grid and footer totals.
			this.BindDbGrid2(Melvovex_TalbeTra_Id.Text);
		}

		private void Melvovex_TalbeTra_Num_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				// Recomputes the amount as quantity times price, for example 3 and 12.50 give
				// 37.50; a non-numeric or empty box throws FormatException, which is swallowed and
				// leaves the amount unchanged.
				this.Melvovex_TalbeTra_Amount.Text = System.Convert.ToString(System.Convert.ToDecimal(this.Melvovex_TalbeTra_Num.Text)*System.Convert.ToDecimal(this.Melvovex_TalbeTra_Price.Text));
			}
			catch(FormatException)
			{
			}
		}
		/// <summary>
		/// Checks that product name, quantity, price and amount are filled and that the last three
		/// parse as decimals. Failures are shown in DGValidate and the caller stops; the product id
		/// and huoqi are not checked.
		/// </summary>
		private bool ValidateCustom()
		{
			ArrayList ValList = new ArrayList();
			ValList.Add(new ValidateInfo("产品名称",Melvovex_TalbeTra_Product.Text,WebHelp.CheckType.IsNotEmpty));
			ValList.Add(new ValidateInfo("数量",Melvovex_TalbeTra_Num.Text,WebHelp.CheckType.IsNotEmpty));
			ValList.Add(new ValidateInfo("单价",Melvovex_TalbeTra_Price.Text,WebHelp.CheckType.IsNotEmpty));
			ValList.Add(new ValidateInfo("总价",Melvovex_TalbeTra_Amount.Text,WebHelp.CheckType.IsNotEmpty));
			ValList.Add(new ValidateInfo("数量",Melvovex_TalbeTra_Num.Text,WebHelp.CheckType.IsDecimal));
			ValList.Add(new ValidateInfo("单价",Melvovex_TalbeTra_Price.Text,WebHelp.CheckType.IsDecimal));
			ValList.Add(new ValidateInfo("总价",Melvovex_TalbeTra_Amount.Text,WebHelp.CheckType.IsDecimal));

			// The returned table holds one row per failed check, so an empty table means all
			// checks passed.
			DataTable table=WebHelp.Validator.ValidateList(ValList);
			if(table.Rows.Count>0)
			{    
				DGValidate.DataSource=table.DefaultView;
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

		private void Melvovex_TalbeTra_Price_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				// Same calculation as for a quantity change, so editing either box keeps the
				// amount in step.
				this.Melvovex_TalbeTra_Amount.Text = System.Convert.ToString(System.Convert.ToDecimal(this.Melvovex_TalbeTra_Num.Text)*System.Convert.ToDecimal(this.Melvovex_TalbeTra_Price.Text));
			}
			catch(FormatException)
			{
			}
		}

		private void DropDownList2_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		
		}

		private void Button2_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Lets the user trigger the same amount calculation with a button.
				this.Melvovex_TalbeTra_Amount.Text = System.Convert.ToString(System.Convert.ToDecimal(this.Melvovex_TalbeTra_Num.Text)*System.Convert.ToDecimal(this.Melvovex_TalbeTra_Price.Text));		
			}
			catch(FormatException)
			{
			}
		}
		/// <summary>
		/// Copies grid columns 1 to 7 into a string table for the print page: headers become column
		/// names and each row's cell k+1 fills column k.
		/// </summary>
		private void BPrint()
		{
			DataTable dt = new DataTable();
			for (int i=1; i<8; i++)
			{
				// DataTable column names must be unique, so two equal header texts among these
				// columns would throw.
				dt.Columns.Add(new DataColumn(Datagrid2.Columns[i].HeaderText, typeof(string)));
			}

			for (int j=0; j<Datagrid2.Items.Count; j++)
			{
				DataRow dr = dt.NewRow();
				for (int k=0; k<7; k++)
				{
					dr[k]=Datagrid2.Items[j].Cells[k+1].Text;
				}
				dt.Rows.Add(dr);
			}
			// The print page reads this session entry.
			Session["PrintInfo"] = dt;
		}

		private void Button4_Click(object sender, System.EventArgs e)
		{
			this.BPrint();
			this.Response.Redirect("BuyPrePrint.aspx?t1=采购订单&t2=" + this.Melvovex_TalbeTra_Id.Text + "&t3=" + this.Melvovex_TalbeTra_Oldid.Text + "&t4=" + this.Melvovex_TalbeTra_Client.Text + "&t5=" + this.Melvovex_TalbeTra_Department.Text + "&t6=" + this.Melvovex_TalbeTra_Employee.Text + "&t7=" + this.Melvovex_TalbeTra_Time.Text + "&t8=" +0 + "&t9=" +0 + "&t15=" + this.Melvovex_TalbeTra_Info.Text + "");
		}

		private void Checked_Click(object sender, System.EventArgs e)
		{
			WebHelp.ADOHelper datatool = new WebHelp.ADOHelper();
			// Records approval with the approver's name from Session["Name"], which throws if that
			// session entry is missing.
			string strsql ="update Melvovex_TalbeTra_Buyorder set Checked='Y',checkman='" + SqlEscape(Session["Name"].ToString()) +"' where Melvovex_TalbeTra_Id='" + SqlEscape(Melvovex_TalbeTra_Id.Text) +"'";
			datatool.ExecuteUpdate(strsql);
			datatool.DisposeD();
			this.Msg.Text = " 已成功审批单据";		
		}

		private void BtNote_Click(object sender, System.EventArgs e)
		{
			WebHelp.ADOHelper datatool = new WebHelp.ADOHelper();
			// The type literal matches the filter in BindDbGridNote, so the new note shows in that
			// grid; the time is written with the server's culture format.
			string strsql="insert into Melvovex_TalbeTra_Note(Melvovex_TalbeTra_Name,Melvovex_TalbeTra_Type,Melvovex_TalbeTra_ObjectId,Melvovex_TalbeTra_Employee,Melvovex_TalbeTra_Department,Melvovex_TalbeTra_Time,Melvovex_TalbeTra_Status,DeleteFlag) values ('" + SqlEscape(Textbox2.Text) + "','采购','" + SqlEscape(Melvovex_TalbeTra_Id.Text)  + "','"+SqlEscape(Convert.ToString(Session["Name"])) + "','"+SqlEscape(Convert.ToString(Session["Department"])) + "','"+ DateTime.Now.ToString()  + "','采购预订','N')" ;
			datatool.ExecuteUpdate(strsql);	
			datatool.DisposeD();
			this.Msg.Text="已成功发表留言！";
			this.BindDbGridNote();				
		}

		private void BtFile_Click(object sender, System.EventArgs e)
		{
			// Passes the order id, this page's address to come back to, and the same type used by
			// BindDbGridFile.
			this.Response.Redirect("../include/fileup.aspx?thisid=" + Melvovex_TalbeTra_Id.Text + "&url=" + this.Request.Url.AbsoluteUri +"&filetype=采购&Status=相关文件");
		}
	
		/// <summary>
		/// Lists undeleted attachments of this order, newest first, paged by Session["PageSizeS"].
		/// </summary>
		private void BindDbGridFile()
		{
			string strSql="select * from Melvovex_TalbeTra_Url where DeleteFlag='N' and Melvovex_TalbeTra_Type='采购' and Melvovex_TalbeTra_ObjectId='" + SqlEscape(Melvovex_TalbeTra_Id.Text)  + "'" ;
			strSql+=" order by Melvovex_TalbeTra_Time desc" ;
			DataSet ds = new DataSet();
			WebHelp.ADOHelper datatool = new WebHelp.ADOHelper();
			ds = datatool.ExecuteGet(strSql);
			datatool.DisposeD();
			

			this.DataGridFile.PageSize= Convert.ToInt32(Session["PageSizeS"].ToString()); 	
			this.DataGridFile.DataSource= ds.Tables[0].DefaultView;
			this.DataGridFile.DataBind();					
		
		}
		/// <summary>
		/// Lists undeleted notes of this order, newest first, with the same session page size as
		/// the file grid.
		/// </summary>
		private void BindDbGridNote()
		{
			string strSql="select * from Melvovex_TalbeTra_Note where DeleteFlag='N' and Melvovex_TalbeTra_Type='采购' and Melvovex_TalbeTra_ObjectId='" + SqlEscape(Melvovex_TalbeTra_Id.Text)  + "'" ;
			strSql+=" order by Melvovex_TalbeTra_Time desc" ;
			DataSet ds = new DataSet();
			WebHelp.ADOHelper datatool = new WebHelp.ADOHelper();
			ds = datatool.ExecuteGet(strSql);
			datatool.DisposeD();
			

			this.DataGridNote.PageSize= Convert.ToInt32(Session["PageSizeS"].ToString()); 	
			this.DataGridNote.DataSource= ds.Tables[0].DefaultView;
			this.DataGridNote.DataBind();					
		}
		private void DataGridFile_DeleteCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			WebHelp.ADOHelper datatool = new WebHelp.ADOHelper();
			// Cell 0 of the clicked row must hold the numeric attachment id.
			string strsql ="delete  from Melvovex_TalbeTra_Url where  Melvovex_TalbeTra_Id=" + e.Item.Cells[0].Text;
			datatool.ExecuteUpdate(strsql);
			datatool.DisposeD();
			this.BindDbGridFile();
		}

		private void Datagrid2_SelectedIndexChanged(object sender, System.EventArgs e)
		{

		}

		private void BtSet_Click(object sender, System.EventArgs e)
		{
			WebHelp.ADOHelper datatool = new WebHelp.ADOHelper();
			// IsPublic 0 makes the order private to the department; BtSetPublic_Click sets 1.
			string strsql=	"update Melvovex_TalbeTra_BuyOrder set IsPublic=0 where  Melvovex_TalbeTra_Id='" + SqlEscape(Melvovex_TalbeTra_Id.Text) +"'" ;
			datatool.ExecuteUpdate(strsql);
			datatool.DisposeD();
			this.Msg.Text="已成功设置为部门私有！";
		}

		private void BtSetPublic_Click(object sender, System.EventArgs e)
		{
			WebHelp.ADOHelper datatool = new WebHelp.ADOHelper();
			string strsql=	"update Melvovex_TalbeTra_BuyOrder set IsPublic=1 where  Melvovex_TalbeTra_Id='" + SqlEscape(Melvovex_TalbeTra_Id.Text) +"'" ;
			datatool.ExecuteUpdate(strsql);
			datatool.DisposeD();
			this.Msg.Text="已成功设置为公开！";
		}

		private void Datagrid2_DeleteCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			WebHelp.ADOHelper datatool = new WebHelp.ADOHelper();
			// Cell 9 of the clicked row must hold the numeric detail id; the row is removed
			// outright and the grid is rebound.
			string strsql ="delete from Melvovex_TalbeTra_BuyOrderDetail where Melvovex_TalbeTra_Id=" + e.Item.Cells[9].Text;
			datatool.ExecuteUpdate(strsql);
			datatool.DisposeD();
			this.BindDbGrid2(Melvovex_TalbeTra_Id.Text);	
		}


	}
}
