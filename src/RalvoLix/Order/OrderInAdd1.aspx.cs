/*
 * Handles receiving goods against one purchase order. Page_Load takes the order id from the query
 * string or from Session["Bjid"]. BindBj fills the header labels, BindDbGrid2 fills the line grid,
 * and BindPro fills the edit boxes when a detail id arrives as "mid". Btmodify_Click logs each
 * partial receipt, adds it to the detail's running total, writes the stock row, and marks the
 * detail as stored once that total equals the ordered quantity. Most queries go through ExecuteGet
 * or ExecuteUpdate, which open a new OLE DB connection per call and bind "?" placeholders by
 * position. The session keys Bjid, PageSizeS, PageSizeB and Name carry state between requests.
 */
namespace RalvoLix.Order
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using WebHelp;

	/// <summary>
	///		OrderInAdd 的摘要说明。
	/// </summary>
	public class OrderInAdd1 : System.Web.UI.Page
	{
	
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.Label Label17;
		protected System.Web.UI.WebControls.Label Melvovex_TalbeTra_Id;
		protected System.Web.UI.WebControls.Label Label11;
		protected System.Web.UI.WebControls.Label Melvovex_TalbeTra_Oldid;
		protected System.Web.UI.WebControls.Label Label19;
		protected System.Web.UI.WebControls.Label Melvovex_TalbeTra_Employee;
		protected System.Web.UI.WebControls.Label Label18;
		protected System.Web.UI.WebControls.Label Melvovex_TalbeTra_Client;
		protected System.Web.UI.WebControls.Label Label20;
		protected System.Web.UI.WebControls.Label Melvovex_TalbeTra_Department;
		protected System.Web.UI.WebControls.Label Label21;
		protected System.Web.UI.WebControls.Label Melvovex_TalbeTra_Time;
		protected System.Web.UI.WebControls.Label Label12;
		protected System.Web.UI.WebControls.Label Label15;
		protected System.Web.UI.WebControls.Label Label23;
		protected System.Web.UI.WebControls.Label Label25;
		protected System.Web.UI.WebControls.Label Info;
		protected System.Web.UI.WebControls.Button BtCancel;
		protected System.Web.UI.WebControls.Label Label3;
		protected System.Web.UI.WebControls.DataGrid Datagrid2;
		protected System.Web.UI.WebControls.Label Lgrid;
		protected System.Web.UI.WebControls.Label Label9;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Productid;
		protected System.Web.UI.WebControls.Label Label4;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Product;
		protected System.Web.UI.WebControls.Label Label5;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Unit;
		protected System.Web.UI.WebControls.Label Label6;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Spec;
		protected System.Web.UI.WebControls.Label Label7;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Num;
		protected System.Web.UI.WebControls.Label Label8;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Price;
		protected System.Web.UI.WebControls.Label Label10;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Amount;
		protected System.Web.UI.WebControls.Label Label13;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Info;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_MarketPrice;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_AgentPrice;
		protected System.Web.UI.WebControls.Label Msg;
		protected System.Web.UI.WebControls.Button Btmodify;
		protected System.Web.UI.WebControls.Button Button3;
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.Label Melvovex_TalbeTra_SEmployee;
		protected System.Web.UI.WebControls.Label Melvovex_TalbeTra_SDepartment;
		protected System.Web.UI.WebControls.Label Melvovex_TalbeTra_Storehouse;
		protected System.Web.UI.WebControls.Label Melvovex_TalbeTra_STime;
		protected System.Web.UI.WebControls.Label Label14;
		protected System.Web.UI.WebControls.Label Label16;
		protected System.Web.UI.WebControls.Button Button2;
		protected System.Web.UI.WebControls.Label SInfo;
		protected System.Web.UI.WebControls.Label Label22;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_SInfo;
		protected System.Web.UI.WebControls.Button Button4;
		protected System.Web.UI.WebControls.DataGrid DataGridNote;
		protected System.Web.UI.WebControls.Label Label40;
		protected System.Web.UI.WebControls.DataGrid DataGridFile;
		protected System.Web.UI.WebControls.Button BtFile;
		protected System.Web.UI.WebControls.Button BtNote;
		protected System.Web.UI.WebControls.TextBox Textbox2;
		protected System.Web.UI.WebControls.Label Label35;
		protected System.Web.UI.WebControls.DropDownList DropDownList1;
		protected System.Web.UI.WebControls.DataGrid DGValidate;
		/// <summary>
		/// Folder holding the Word templates. It is set only in Button1_Click, so OpenDoc must not
		/// run before that assignment.
		/// </summary>
		string curPath;
		protected System.Web.UI.WebControls.Label Label24;
		protected System.Web.UI.WebControls.TextBox huoqi;
		protected System.Web.UI.WebControls.Label Label26;
		protected System.Web.UI.WebControls.TextBox thisin;
		protected System.Web.UI.WebControls.DataGrid DataGridPay;
		protected System.Web.UI.WebControls.Label Label27;
		protected System.Web.UI.WebControls.TextBox num;
		protected System.Web.UI.WebControls.Label Label28;
		protected System.Web.UI.WebControls.TextBox BoxNo;
		/// <summary>
		/// The initial value is replaced on every request in Page_Load, so the three mail-merge
		/// queries always use the order id shown on the page.
		/// </summary>
		private string TestOrderId="XS20050418001";

		private void Page_Load(object sender, System.EventArgs e)
		{
			// This runs before the IsPostBack test, so on postbacks it picks up the id that view
			// state has restored into the label.
			TestOrderId=Melvovex_TalbeTra_Id.Text;
			if(!IsPostBack)

			{	
				// Returning false from the browser confirm cancels the postback, so the server
				// handler only runs if the user accepts.
				BtCancel.Attributes["OnClick"] = "{return confirm('完全删除该单将无法还原，确定吗？');}";
				Button2.Attributes["OnClick"] = "{return confirm('确定该单的所有产品都入库吗？');}";
				// The confirm and undo buttons start disabled and are enabled only when a detail
				// row is selected through "mid".
				Btmodify.Enabled=false;
				Button4.Enabled=false;
				// This is a nested if/else. The first else below belongs to the inner test and the
				// second to the outer one. With no "id" and no "Melvovex_TalbeTra_Id", the page
				// falls back to Session["Bjid"], and ToString throws if that key is absent.
				if(Request.QueryString["id"]==null)
					if(Request.QueryString["Melvovex_TalbeTra_Id"]!=null)
				{
					// Labels render Text without encoding, so query-string values are HTML-encoded
					// before display.
					Melvovex_TalbeTra_Id.Text=HttpUtility.HtmlEncode(Request.QueryString["Melvovex_TalbeTra_Id"]);
					Melvovex_TalbeTra_Oldid.Text=HttpUtility.HtmlEncode(Request.QueryString["Melvovex_TalbeTra_Oldid"]);
					Session["Bjid"]=Melvovex_TalbeTra_Id.Text;
					

								
					Melvovex_TalbeTra_Client.Text=HttpUtility.HtmlEncode(Request.QueryString["Melvovex_TalbeTra_Client"]);
					Melvovex_TalbeTra_Employee.Text=HttpUtility.HtmlEncode(Request.QueryString["Melvovex_TalbeTra_Employee"]);
					Melvovex_TalbeTra_SEmployee.Text=HttpUtility.HtmlEncode(Request.QueryString["Melvovex_TalbeTra_SEmployee"]);
					Melvovex_TalbeTra_Storehouse.Text=HttpUtility.HtmlEncode(Request.QueryString["Melvovex_TalbeTra_Storehouse"]);
					Melvovex_TalbeTra_Department.Text=HttpUtility.HtmlEncode(Request.QueryString["Melvovex_TalbeTra_Department"]);
					Melvovex_TalbeTra_SDepartment.Text=HttpUtility.HtmlEncode(Request.QueryString["Melvovex_TalbeTra_SDepartment"]);
					Melvovex_TalbeTra_Time.Text=HttpUtility.HtmlEncode(Request.QueryString["Melvovex_TalbeTra_Time"]);
					Melvovex_TalbeTra_STime.Text=HttpUtility.HtmlEncode(Request.QueryString["Melvovex_TalbeTra_STime"]);
					Info.Text=HttpUtility.HtmlEncode(Request.QueryString["Melvovex_TalbeTra_Info"]);
					SInfo.Text=HttpUtility.HtmlEncode(Request.QueryString["Melvovex_TalbeTra_SInfo"]);
					// If BindBj finds the order, it overwrites the query-string values just shown.
					// They remain on screen only when no undeleted row matches.
					BindBj(Melvovex_TalbeTra_Id.Text);
				}
				else
					BindBj(Session["Bjid"].ToString());
				else
				{		
					// Unlike the branch above, this id is shown without HTML encoding.
					Melvovex_TalbeTra_Id.Text=Request.QueryString["id"];
					
                    BindBj(Melvovex_TalbeTra_Id.Text);
					Session["Bjid"]=Melvovex_TalbeTra_Id.Text;
					Label1.Text="入货单";
				}

				// "mid" is the detail row's own id. Label9 keeps it as the key that the confirm
				// and undo handlers update.
				if(Request.QueryString["mid"]!=null)
				{
					Btmodify.Enabled=true;
					Button4.Enabled=true;
					Label9.Text=HttpUtility.HtmlEncode(Request.QueryString["mid"]);
					
					// BindPro sets the two buttons from IsInStorehouse, overriding the enabling
					// done just above whenever the detail row exists.
					BindPro(Request.QueryString["mid"]);
					if(Session["Bjid"]!=null)
						BindBj(Session["Bjid"].ToString());
					else
						BindBj(Melvovex_TalbeTra_Id.Text);
					
					Label1.Text="入货单";
				}
				BindDbGrid2(Melvovex_TalbeTra_Id.Text);
				
							
			}
			// These three grids rebind on every request, postbacks included, using the current
			// order id label.
			BindDbGridFile();
			BindDbGridNote();
			BindDbGridPay();
			// Price and amount stay hidden on every request. Their values are still loaded and
			// written by Btmodify_Click.
			Melvovex_TalbeTra_Amount.Visible=false;
			Melvovex_TalbeTra_Price.Visible=false;
			Label8.Visible=false;
			Label10.Visible=false;
		}
		/// <summary>
		/// Lists the receipt log rows for this order, newest first. Session["PageSizeS"] must hold
		/// an integer string, otherwise ToString or Convert.ToInt32 throws.
		/// </summary>
		private void BindDbGridPay()
		{
			string sql="select * from Melvovex_TalbeTra_ProductInOut where  Melvovex_TalbeTra_Id=?";
			sql=sql+" order by Melvovex_TalbeTra_Time desc";
	
			DataSet ds=new DataSet();
			ds=ExecuteGet(sql, Melvovex_TalbeTra_Id.Text);

			DataGridPay.PageSize=Convert.ToInt32((Session["PageSizeS"].ToString()));
			DataGridPay.DataSource=ds.Tables[0].DefaultView;
			DataGridPay.DataBind();
		}

		/// <summary>
		/// Binds the undeleted detail lines of order id and totals quantity and amount over all
		/// returned rows, not just the visible page. For example, rows with Num 3 and 5 and Amount
		/// 30.5 and 50 give footers 8 and 80.5.
		/// </summary>
		private void BindDbGrid2(string id)
		{
			string sql="select * from Melvovex_TalbeTra_BuyOrderDetail where Melvovex_TalbeTra_FId=? and  DeleteFlag='N' ";
			sql=sql+" order by Melvovex_TalbeTra_Id ";
	
			DataSet ds=new DataSet();
			ds=ExecuteGet(sql, id);
			int j=0;
			decimal amount=0;
			for(int i=0;i<ds.Tables[0].Rows.Count;i++)
			{
				// Convert.ToInt32 and Convert.ToDecimal throw on a DBNull cell, so every line
				// needs a quantity and an amount.
				j=j+Convert.ToInt32(ds.Tables[0].Rows[i]["Melvovex_TalbeTra_Num"]);
				amount=amount+Convert.ToDecimal(ds.Tables[0].Rows[i]["Melvovex_TalbeTra_Amount"]);
			}
			Datagrid2.Columns[1].FooterText=Melvovex_TalbeTra_Id.Text +"合计";
			Datagrid2.Columns[4].FooterText=j.ToString();
			// Column 7 is hidden just below, so the amount total is computed but not shown. The
			// grid must have at least eight columns.
			Datagrid2.Columns[7].FooterText=amount.ToString();
			Datagrid2.Columns[6].Visible=false;
			Datagrid2.Columns[7].Visible=false;
			

			Datagrid2.PageSize=Convert.ToInt32((Session["PageSizeB"].ToString()));
			Datagrid2.DataSource=ds.Tables[0].DefaultView;
			Datagrid2.DataBind();
			// Items.Count counts only the rows on the current page, not the whole order.
			Lgrid.Text="当前页有" + Datagrid2.Items.Count.ToString() + "条记录; 当前设置" +Datagrid2.PageSize.ToString()+ "条记录/每页";

			// Stores the label's id, not the id parameter. The two match only after BindBj has run
			// for the same order.
			Session["Bjid"]=Melvovex_TalbeTra_Id.Text;

		}
		

		/// <summary>
		/// Loads the undeleted order header with the given id into the labels. When no row matches,
		/// the labels keep whatever they held.
		/// </summary>
		private void BindBj(string id)
		{

			string sql="select * from Melvovex_TalbeTra_BuyOrder where Melvovex_TalbeTra_Id=? and  DeleteFlag='N' ";
			DataTable dt=ExecuteGet(sql, id).Tables[0];
			if(dt.Rows.Count>0)
			{
				DataRow dr=dt.Rows[0];
				Melvovex_TalbeTra_Id.Text=dr["Melvovex_TalbeTra_Id"].ToString();
				Melvovex_TalbeTra_Oldid.Text=dr["Melvovex_TalbeTra_Oldid"].ToString();
				Melvovex_TalbeTra_Client.Text=dr["Melvovex_TalbeTra_Client"].ToString();

				Melvovex_TalbeTra_Employee.Text=dr["Melvovex_TalbeTra_Employee"].ToString();
				Melvovex_TalbeTra_Department.Text=dr["Melvovex_TalbeTra_Department"].ToString();
				Melvovex_TalbeTra_SEmployee.Text=dr["Melvovex_TalbeTra_SEmployee"].ToString();
				Melvovex_TalbeTra_SDepartment.Text=dr["Melvovex_TalbeTra_SDepartment"].ToString();
				Melvovex_TalbeTra_Storehouse.Text=dr["Melvovex_TalbeTra_Storehouse"].ToString();

				Melvovex_TalbeTra_Time.Text=dr["Melvovex_TalbeTra_Time"].ToString();
				Melvovex_TalbeTra_STime.Text=dr["Melvovex_TalbeTra_STime"].ToString();
				Info.Text=dr["Melvovex_TalbeTra_Info"].ToString();
				SInfo.Text=dr["Melvovex_TalbeTra_SInfo"].ToString();			
			}
}

		/// <summary>
		/// Loads one detail row by its own id, not the parent order id, into the edit boxes.
		/// </summary>
		private void BindPro(string id)
		{

			string sql="select * from Melvovex_TalbeTra_BuyOrderDetail where DeleteFlag='N' and  Melvovex_TalbeTra_Id=? and  DeleteFlag='N' ";
			DataTable dt=ExecuteGet(sql, id).Tables[0];
			if(dt.Rows.Count>0)
			{
				DataRow dr=dt.Rows[0];
				
				Melvovex_TalbeTra_Product.Text=dr["Melvovex_TalbeTra_Product"].ToString();
				Melvovex_TalbeTra_Unit.Text=dr["Melvovex_TalbeTra_Unit"].ToString();
				Melvovex_TalbeTra_Spec.Text=dr["Melvovex_TalbeTra_Spec"].ToString();
				Melvovex_TalbeTra_Productid.Text=dr["Melvovex_TalbeTra_Productid"].ToString();

				Melvovex_TalbeTra_Price.Text=dr["Melvovex_TalbeTra_Price"].ToString();
				Melvovex_TalbeTra_Num.Text=dr["Melvovex_TalbeTra_Num"].ToString();
				huoqi.Text=dr["huoqi"].ToString();
				thisin.Text=dr["thisin"].ToString();
				Melvovex_TalbeTra_Amount.Text=dr["Melvovex_TalbeTra_Amount"].ToString();
				Melvovex_TalbeTra_Info.Text=dr["Melvovex_TalbeTra_Info"].ToString();
				Melvovex_TalbeTra_SInfo.Text=dr["Melvovex_TalbeTra_SInfo"].ToString();

				// A line already in storage can only be undone (Button4). A line not yet in
				// storage can only be confirmed (Btmodify).
				if(dr["IsInStorehouse"].ToString()=="Y")
				{
					Btmodify.Enabled=false;
					Button4.Enabled=true;
				}
				else
				{
					Btmodify.Enabled=true;
					Button4.Enabled=false;
				}
			}
}

		#region Web 窗体设计器生成的代码
		protected override void OnInit(EventArgs e)
		{
			//
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
			//
			InitializeComponent();
			// InitializeComponent runs first so the Load handler is attached before base.OnInit
			// and the later Load event.
			base.OnInit(e);
		}
		
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.Button2.Click += new System.EventHandler(this.Button2_Click);
			this.Btmodify.Click += new System.EventHandler(this.Btmodify_Click);
			this.Button1.Click += new System.EventHandler(this.Button1_Click);
			this.BtCancel.Click += new System.EventHandler(this.BtCancel_Click);
			this.Button4.Click += new System.EventHandler(this.Button4_Click);
			this.Button3.Click += new System.EventHandler(this.Button3_Click);
			this.BtNote.Click += new System.EventHandler(this.BtNote_Click);
			this.BtFile.Click += new System.EventHandler(this.BtFile_Click);
			this.DataGridFile.DeleteCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.DataGridFile_DeleteCommand);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		/// <summary>
		/// Returns true when no stock row exists yet for this order and product id. Btmodify_Click
		/// uses this to choose between INSERT and UPDATE.
		/// </summary>
		private bool Nothisid()
		{
			string str="";
			str="select * from  [Melvovex_TalbeTra_StoreProduct] where Melvovex_TalbeTra_id=? and Melvovex_TalbeTra_Productid=?";
			DataTable dtp=ExecuteGet(str, Melvovex_TalbeTra_Id.Text, Melvovex_TalbeTra_Productid.Text).Tables[0];
			if(dtp.Rows.Count>0)
			{
				//存在
				return false;
			}
			else
			{
				return true;
			}

		}

		/// <summary>
		/// Builds one batch of statements and a matching value list. OLE DB binds "?" strictly by
		/// position, so each values.Add must follow the order of the placeholders it fills.
		/// </summary>
		private void Btmodify_Click(object sender, System.EventArgs e)
		{
			System.Collections.ArrayList values=new System.Collections.ArrayList();
			string sql="";
			decimal hj=0;
			// A string compare: only the exact text "0" skips logging. An empty box reaches
			// Convert.ToDecimal and throws a FormatException.
			if(num.Text !="0")
			{
				sql+="INSERT INTO Melvovex_TalbeTra_ProductInOut";
				sql+="(mID,Melvovex_TalbeTra_Product, Melvovex_TalbeTra_Id,num,Melvovex_TalbeTra_employee,Melvovex_TalbeTra_Time,BoxNo ";
				sql+=") VALUES (?,?,?,?,?,?,?);";
				values.Add(Label9.Text);
				values.Add(Melvovex_TalbeTra_Product.Text+"-"+Melvovex_TalbeTra_Spec.Text);
				values.Add(Melvovex_TalbeTra_Id.Text);
				values.Add(num.Text);
				values.Add(Session["Name"].ToString());
				values.Add(DateTime.Now.ToString());
				values.Add(BoxNo.Text);

				// Adds this receipt to the running total. For example, thisin 4 plus num 6 gives
				// 10, which is written back to the box and used below.
				hj=System.Convert.ToDecimal(thisin.Text)+System.Convert.ToDecimal(num.Text);
				thisin.Text=hj.ToString();
			}
			// This is a decimal compare, so "10" and "10.00" are equal. Continuing the example
			// with 10 ordered, the full branch runs. With num 3 the total would be 7 and the
			// partial branch would run.
			if(System.Convert.ToDecimal(thisin.Text)==System.Convert.ToDecimal(Melvovex_TalbeTra_Num.Text))
			{
				sql+= "update Melvovex_TalbeTra_BuyOrderDetail set Melvovex_TalbeTra_SInfo=?, huoqi=?,thisin=?,IsInStorehouse='Y' where Melvovex_TalbeTra_Id=?;";
				values.Add(Melvovex_TalbeTra_SInfo.Text);
				values.Add(huoqi.Text);
				values.Add(thisin.Text);
				values.Add(Label9.Text);
				if(Nothisid())
				{
					sql+="INSERT INTO Melvovex_TalbeTra_StoreProduct";
					sql+="(BuyOrderDetailID,Melvovex_TalbeTra_Storehouseid, Melvovex_TalbeTra_Storehouse, ";
					sql+="Melvovex_TalbeTra_Productid, Melvovex_TalbeTra_Product, Melvovex_TalbeTra_Id,Melvovex_TalbeTra_Spec ,";
					sql+="Melvovex_TalbeTra_OId, Melvovex_TalbeTra_Time, Melvovex_TalbeTra_Num, ";
					sql+="Melvovex_TalbeTra_Amount, Melvovex_TalbeTra_Type, Melvovex_TalbeTra_Class, ";
					sql+="Melvovex_TalbeTra_Client, Melvovex_TalbeTra_Clientid, Melvovex_TalbeTra_Employee, ";
					sql+="Melvovex_TalbeTra_Department, Melvovex_TalbeTra_Info, Melvovex_TalbeTra_IsPublic, ";
					// There are 14 placeholders: 2 + 4 + 3 + 1 + 2 + 2 across these lines. The
					// storehouse id 1, type '+', class text, client id 0, IsPublic 'Y' and
					// DeleteFlag 'N' are literals, leaving 14 values to add below.
					sql+="DeleteFlag) VALUES (?,1,?";
					sql+=",?,?,?,?";
					sql+=",?,?,?";
					sql+=",?,'+','采购入货'";
					sql+=",?,0,?";
					sql+=",?,?,'Y','N');";
					values.Add(Label9.Text);
					values.Add(Melvovex_TalbeTra_Storehouse.Text);
					values.Add(Melvovex_TalbeTra_Productid.Text);
					values.Add(Melvovex_TalbeTra_Product.Text);
					values.Add(Melvovex_TalbeTra_Id.Text);
					values.Add(Melvovex_TalbeTra_Spec.Text);
					values.Add(Melvovex_TalbeTra_Oldid.Text);
					values.Add(DateTime.Now.ToString());
					// When fully received, the stock quantity is the ordered quantity. The partial
					// branch uses the running total instead.
					values.Add(Melvovex_TalbeTra_Num.Text);
					values.Add(Melvovex_TalbeTra_Amount.Text);
					values.Add(Melvovex_TalbeTra_Client.Text);
					// The stock row's Employee column gets the receiving employee (SEmployee), not
					// the ordering one.
					values.Add(Melvovex_TalbeTra_SEmployee.Text);
					values.Add(Melvovex_TalbeTra_Department.Text);
					values.Add(SInfo.Text);
					
				}
				else
				{
					sql+="update Melvovex_TalbeTra_StoreProduct set Melvovex_TalbeTra_Num=? where  Melvovex_TalbeTra_id=? and Melvovex_TalbeTra_Productid=?;";
					values.Add(Melvovex_TalbeTra_Num.Text);
					values.Add(Melvovex_TalbeTra_Id.Text);
					values.Add(Melvovex_TalbeTra_Productid.Text);
				}

			}
			else
			{
				// A partial receipt updates the total and note but leaves IsInStorehouse
				// unchanged, so the line can be confirmed again.
				sql+= "update Melvovex_TalbeTra_BuyOrderDetail set Melvovex_TalbeTra_SInfo=?, huoqi=?,thisin=? where Melvovex_TalbeTra_Id=?;";
				values.Add(Melvovex_TalbeTra_SInfo.Text);
				values.Add(huoqi.Text);
				values.Add(thisin.Text);
				values.Add(Label9.Text);
				if(Nothisid())
				{
					sql+="INSERT INTO Melvovex_TalbeTra_StoreProduct";
					sql+="(BuyOrderDetailID,Melvovex_TalbeTra_Storehouseid, Melvovex_TalbeTra_Storehouse, ";
					sql+="Melvovex_TalbeTra_Productid, Melvovex_TalbeTra_Product, Melvovex_TalbeTra_Id,Melvovex_TalbeTra_Spec ,";
					sql+="Melvovex_TalbeTra_OId, Melvovex_TalbeTra_Time, Melvovex_TalbeTra_Num, ";
					sql+="Melvovex_TalbeTra_Amount, Melvovex_TalbeTra_Type, Melvovex_TalbeTra_Class, ";
					sql+="Melvovex_TalbeTra_Client, Melvovex_TalbeTra_Clientid, Melvovex_TalbeTra_Employee, ";
					sql+="Melvovex_TalbeTra_Department, Melvovex_TalbeTra_Info, Melvovex_TalbeTra_IsPublic, ";
					sql+="DeleteFlag) VALUES (?,1,?";
					sql+=",?,?,?,?";
					sql+=",?,?,?";
					sql+=",?,'+','采购入货'";
					sql+=",?,0,?";
					sql+=",?,?,'Y','N');";
					values.Add(Label9.Text);
					values.Add(Melvovex_TalbeTra_Storehouse.Text);
					values.Add(Melvovex_TalbeTra_Productid.Text);
					values.Add(Melvovex_TalbeTra_Product.Text);
					values.Add(Melvovex_TalbeTra_Id.Text);
					values.Add(Melvovex_TalbeTra_Spec.Text);
					values.Add(Melvovex_TalbeTra_Oldid.Text);
					values.Add(DateTime.Now.ToString());
					values.Add(thisin.Text);
					values.Add(Melvovex_TalbeTra_Amount.Text);
					values.Add(Melvovex_TalbeTra_Client.Text);
					values.Add(Melvovex_TalbeTra_SEmployee.Text);
					values.Add(Melvovex_TalbeTra_Department.Text);
					values.Add(SInfo.Text);
					
				}
				else
				{
					sql+="update Melvovex_TalbeTra_StoreProduct set Melvovex_TalbeTra_Num=? where  Melvovex_TalbeTra_id=? and Melvovex_TalbeTra_Productid=?;";
					values.Add(thisin.Text);
					values.Add(Melvovex_TalbeTra_Id.Text);
					values.Add(Melvovex_TalbeTra_Productid.Text);
				}

			}

			
			// All collected statements run in one command on one connection.
			ExecuteUpdate(sql, values.ToArray());
			Msg.Text=Melvovex_TalbeTra_Product.Text+" 已成功确认入库";
			BindDbGrid2(Melvovex_TalbeTra_Id.Text);
			// Reloading the detail row refreshes the running total and re-evaluates the buttons,
			// so a line that just became fully stored loses its confirm button.
			BindPro(Label9.Text);
			BindDbGridPay();
		}
		private void Button3_Click(object sender, System.EventArgs e)
		{
			Response.Redirect("OrderIn.aspx");
		}

		/// <summary>
		/// Exports the order through an Aspose.Words mail merge. The license file is read from the
		/// bin folder next to this page's folder.
		/// </summary>
		private void Button1_Click(object sender, System.EventArgs e)
		{
			string licName="Aspose.Word.lic";
			string licPath=MapPath("../bin") +"//"+ licName;
			Aspose.Word.Word.SetLicense(licPath,this);

			curPath=MapPath("../Documents");
			string myFileName="in"+Melvovex_TalbeTra_Id.Text;
			Aspose.Word.Document doc=CreateInvoiceFromDataSet();
			// Index 0 sends a Word document and index 1 sends HTML. Any other index sends nothing
			// before the response ends.
			if(DropDownList1.SelectedIndex==0)
				VelsaTor.DemoUtil.SendToBrowser(doc, myFileName, "word", this);
			if(DropDownList1.SelectedIndex==1)
				VelsaTor.DemoUtil.SendToBrowser(doc, myFileName, "html", this);
			// Response.End stops page processing so no page markup follows the document bytes.
			Response.End();		
		}

		/// <summary>
		/// The table names Orders, OrderDetails and OrderTotals must match the region names in the
		/// template inSt.doc. ExecuteWithRegions fills each region from the table with the same
		/// name.
		/// </summary>
		private Aspose.Word.Document CreateInvoiceFromDataSet()
		{
			DataSet data = new DataSet();
			data.Tables.Add( GetTestOrder() );
			data.Tables.Add( GetTestOrderDetails() );
			data.Tables.Add( GetTestOrderTotals() );

			Aspose.Word.Document doc = OpenDoc("inSt.doc");
			doc.MailMerge.ExecuteWithRegions(data);
			

			return doc;
		}	

		/// <summary>
		/// Runs a query with a single "?" parameter (null becomes DBNull) into a named table. Fill
		/// opens the connection itself, and the finally block closes it even if Fill throws.
		/// </summary>
		private System.Data.DataTable ExecuteDataTable(string tableName, string commandText, string id)
		{

			System.Data.OleDb.OleDbConnection cnPsubs = null;
			try
			{
				cnPsubs = new System.Data.OleDb.OleDbConnection(GetConnString());

				System.Data.OleDb.OleDbCommand cmdPsubs = new System.Data.OleDb.OleDbCommand(commandText, cnPsubs);
				cmdPsubs.Parameters.AddWithValue("?", id==null ? (object)DBNull.Value : id);

				System.Data.OleDb.OleDbDataAdapter daPsubs = new System.Data.OleDb.OleDbDataAdapter(cmdPsubs);

				System.Data.DataTable dbtable = new System.Data.DataTable(tableName);
				daPsubs.Fill(dbtable);

				return dbtable;
			}
			finally
			{
				if(cnPsubs != null) cnPsubs.Close();
			}
		}

		private Aspose.Word.Document OpenDoc(string fileName)
		{
			Aspose.Word.Word w=new Aspose.Word.Word();
			// Joins curPath and the file name with a backslash. If curPath is still null, the path
			// starts with the separator.
			return w.Open(string.Format("{0}\\{1}", curPath, fileName));
		}

		private string GetConnString()
		{
			// Reads the "ConnectionString" entry from appSettings. Each helper below creates its
			// own connection from it.
			return System.Configuration.ConfigurationSettings.AppSettings["ConnectionString"];
		}

		/// <summary>
		/// OLE DB ignores the "?" parameter name and binds by order of addition. Null values are
		/// sent as DBNull.
		/// </summary>
		private void AddParameters(System.Data.OleDb.OleDbCommand cmd, object[] values)
		{
			foreach(object value in values)
				cmd.Parameters.AddWithValue("?", value==null ? (object)DBNull.Value : value);
		}

		/// <summary>
		/// Fill opens and closes the connection when it is closed, and the using block disposes it.
		/// Each result set becomes one table, and callers read Tables[0].
		/// </summary>
		private DataSet ExecuteGet(string commandText, params object[] values)
		{
			using(System.Data.OleDb.OleDbConnection cn = new System.Data.OleDb.OleDbConnection(GetConnString()))
			{
				System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand(commandText, cn);
				AddParameters(cmd, values);
				DataSet ds = new DataSet();
				new System.Data.OleDb.OleDbDataAdapter(cmd).Fill(ds);
				return ds;
			}
		}

		private void ExecuteUpdate(string commandText, params object[] values)
		{
			using(System.Data.OleDb.OleDbConnection cn = new System.Data.OleDb.OleDbConnection(GetConnString()))
			{
				System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand(commandText, cn);
				AddParameters(cmd, values);
				// ExecuteNonQuery needs an open connection, unlike Fill above, so it is opened
				// explicitly.
				cn.Open();
				cmd.ExecuteNonQuery();
			}
		}

		private System.Data.DataTable GetTestOrder()	
		{
			// All three merge tables are filtered by the same order id.
			return ExecuteDataTable("Orders", "SELECT * FROM buy WHERE Melvovex_TalbeTra_id = ?", TestOrderId);
		}

		private System.Data.DataTable GetTestOrderDetails()
		{
			return ExecuteDataTable("OrderDetails", "SELECT * FROM buyDetails WHERE Melvovex_TalbeTra_ID = ? ", TestOrderId);
		}

		private System.Data.DataTable GetTestOrderTotals()
		{
			return ExecuteDataTable("OrderTotals", "SELECT * FROM buyTotals WHERE Melvovex_TalbeTra_id=?", TestOrderId);
		}
		/// <summary>
		/// Soft-deletes the order by setting DeleteFlag 'Y' on the header, its detail lines and its
		/// stock rows. The three "?" all receive the same id.
		/// </summary>
		private void BtCancel_Click(object sender, System.EventArgs e)
		{
			// logText is a readable copy with the id inlined, used only for the log entry. Its
			// single quotes are swapped for another character before logging.
			string logText="update Melvovex_TalbeTra_BuyOrder set DeleteFlag='Y' where Melvovex_TalbeTra_Id='" + Melvovex_TalbeTra_Id.Text +"'";
			logText=logText+"update Melvovex_TalbeTra_BuyOrderDetail set DeleteFlag='Y' where Melvovex_TalbeTra_FId='" + Melvovex_TalbeTra_Id.Text +"'";
			logText=logText+"update Melvovex_TalbeTra_StoreProduct set DeleteFlag='Y' where Melvovex_TalbeTra_Id='" + Melvovex_TalbeTra_Id.Text +"'";
			string sql="update Melvovex_TalbeTra_BuyOrder set DeleteFlag='Y' where Melvovex_TalbeTra_Id=?";
			sql=sql+"update Melvovex_TalbeTra_BuyOrderDetail set DeleteFlag='Y' where Melvovex_TalbeTra_FId=?";
			sql=sql+"update Melvovex_TalbeTra_StoreProduct set DeleteFlag='Y' where Melvovex_TalbeTra_Id=?";
			
			// Needs Session["Name"] and Session["Department"] to be set, otherwise ToString throws
			// before the update runs.
			VelsaTor.Include.Include.LogDo(Session["Name"].ToString(),"删除",Session["Department"].ToString(),"删除单据" + logText.Replace("'","“"));

			ExecuteUpdate(sql, Melvovex_TalbeTra_Id.Text, Melvovex_TalbeTra_Id.Text, Melvovex_TalbeTra_Id.Text);
			Msg.Text="已成功删除记录";
		}

		/// <summary>
		/// Marks every detail line of the order as stored in one update. No log rows, running
		/// totals or stock rows are written.
		/// </summary>
		private void Button2_Click(object sender, System.EventArgs e)
		{
			ExecuteUpdate("update Melvovex_TalbeTra_BuyOrderDetail set IsInStorehouse='Y' where Melvovex_TalbeTra_FId=?", Melvovex_TalbeTra_Id.Text);
			BindDbGrid2(Melvovex_TalbeTra_Id.Text);
		}


		/// <summary>
		/// Undoes a line's stored flag and saves its note. The running total, log rows and stock
		/// rows are left as they are.
		/// </summary>
		private void Button4_Click(object sender, System.EventArgs e)
		{
			string sql="";
			sql+= "update Melvovex_TalbeTra_BuyOrderDetail set IsInStorehouse='N' , Melvovex_TalbeTra_SInfo=? where Melvovex_TalbeTra_Id=?;";
			ExecuteUpdate(sql, Melvovex_TalbeTra_SInfo.Text, Label9.Text);
			
			Msg.Text=Melvovex_TalbeTra_Product.Text+" 已撤销";
			BindDbGrid2(Melvovex_TalbeTra_Id.Text);
			BindPro(Label9.Text);
		}


		/// <summary>
		/// Copies headers and cell text from grid columns 1 to 8 of the current page into a table
		/// in Session["PrintInfo"], then opens the print page with the header fields in the query
		/// string. The grid needs at least nine columns.
		/// </summary>
		private void Button5_Click(object sender, System.EventArgs e)
		{
			DataTable dt=new DataTable();
			DataRow dr;
			for(int i=1;i<9;i++)
			{
				dt.Columns.Add(new DataColumn(Datagrid2.Columns[i].HeaderText, typeof(string)));
			}
			for(int i=0;i<Datagrid2.Items.Count;i++)
			{
				dr=dt.NewRow();
				for (int j=0;j<8;j++)
				{
					dr[j]=Datagrid2.Items[i].Cells[j+1].Text;
				}
				dt.Rows.Add(dr);
			}
			Session["PrintInfo"]=dt;

			Response.Redirect("BuyPrePrint.aspx?t1=采购入货单&t2="+Melvovex_TalbeTra_Id.Text
				+"&t3="+Melvovex_TalbeTra_Oldid.Text+"&t4="+Melvovex_TalbeTra_Client.Text+"&t5="+Melvovex_TalbeTra_SDepartment.Text
				+"&t6="+Melvovex_TalbeTra_SEmployee.Text+"&t7="+Melvovex_TalbeTra_STime.Text+"&t8=0&t9=0&t15="+SInfo.Text
				+"&t19="+Melvovex_TalbeTra_Storehouse.Text+"");
			

		}

		private void BtAdd_Click(object sender, System.EventArgs e)
		{
		
		}

		private void BtFile_Click(object sender, System.EventArgs e)
		{
			// The current URL is encoded into "url" so the upload page can return here. "thisid"
			// ties the file to this order.
			Response.Redirect("../include/fileup.aspx?thisid="+Melvovex_TalbeTra_Id.Text+"&url="+Server.UrlEncode(Request.Url.AbsoluteUri)+"&filetype=采购&Status=相关文件");
		}

		private void BtNote_Click(object sender, System.EventArgs e)
		{
			string sql;
			sql="insert into Melvovex_TalbeTra_Note(Melvovex_TalbeTra_Name,Melvovex_TalbeTra_Type,Melvovex_TalbeTra_ObjectId,Melvovex_TalbeTra_Employee,Melvovex_TalbeTra_Department,Melvovex_TalbeTra_Time,Melvovex_TalbeTra_Status,DeleteFlag) values (?,'采购',?,?,?,?,'采购入货','N')";
			// Convert.ToString turns a missing session value into an empty string instead of
			// throwing.
			ExecuteUpdate(sql, Textbox2.Text, Melvovex_TalbeTra_Id.Text, Convert.ToString(Session["Name"]), Convert.ToString(Session["Department"]), DateTime.Now.ToString());

			Msg.Text="已成功发表留言！";
			BindDbGridNote();
		}

		/// <summary>
		/// Lists undeleted files attached to this order with the purchase type, newest first. The
		/// notes grid below follows the same pattern.
		/// </summary>
		private void BindDbGridFile()
		{
			string sql="select * from Melvovex_TalbeTra_Url where DeleteFlag='N' and Melvovex_TalbeTra_Type='采购' and Melvovex_TalbeTra_ObjectId=?";
			sql=sql+" order by Melvovex_TalbeTra_Time desc";
	
			DataSet ds=new DataSet();
			ds=ExecuteGet(sql, Melvovex_TalbeTra_Id.Text);

			DataGridFile.PageSize=Convert.ToInt32((Session["PageSizeS"].ToString()));
			DataGridFile.DataSource=ds.Tables[0].DefaultView;
			DataGridFile.DataBind();
		}
		
		private void BindDbGridNote()
		{
			string sql="select * from Melvovex_TalbeTra_Note where DeleteFlag='N' and Melvovex_TalbeTra_Type='采购' and Melvovex_TalbeTra_ObjectId=?";
			sql=sql+" order by Melvovex_TalbeTra_Time desc";
	
			DataSet ds=new DataSet();
			ds=ExecuteGet(sql, Melvovex_TalbeTra_Id.Text);

			DataGridNote.PageSize=Convert.ToInt32((Session["PageSizeS"].ToString()));
			DataGridNote.DataSource=ds.Tables[0].DefaultView;
			DataGridNote.DataBind();
		}
		

		/// <summary>
		/// Cell 0 of the clicked row must hold the file record's id. This is a hard delete, unlike
		/// the DeleteFlag updates elsewhere.
		/// </summary>
		private void DataGridFile_DeleteCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			string Sql="delete  from Melvovex_TalbeTra_Url where  Melvovex_TalbeTra_Id=?";

			ExecuteUpdate(Sql, e.Item.Cells[0].Text);

			BindDbGridFile();
		}

	}
}
