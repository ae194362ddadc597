/*
 * Shows one sales order and lets the user record, reverse and annotate customer payments against
 * its detail lines. On first load Page_Load takes the order id from the query string or the
 * session and fills the page: the header labels through BindBj, the selected detail line through
 * BindPro, the profit fields through BindIncome, and the detail grid with footer totals through
 * BindDbGrid2. The note, payment and file grids are rebound on every request. Click handlers build
 * SQL text, run it through ADOHelper and then rebind what they changed. Session keys Bjid, amount,
 * intunit and unpayamount carry the order id and the totals from BindDbGrid2 to later handlers,
 * and printing merges three order tables into a Word template with Aspose.Word.
 */
using System;
using System.Collections;
using System.Data;

using Aspose.Word;
using WebHelp;
using System.Configuration;
using System.Data.OleDb;
using VelsaTor.Include;

namespace RalvoLix.Order
{

	public class SaleOrderAdd1 : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.Label Label17;
		/// <summary>
		/// Holds the current order id. Every query on the page is keyed on its Text, which view
		/// state keeps across postbacks.
		/// </summary>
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
		protected System.Web.UI.WebControls.Label Melvovex_TalbeTra_SEmployee;
		protected System.Web.UI.WebControls.Label Label15;
		protected System.Web.UI.WebControls.Label Melvovex_TalbeTra_SDepartment;
		protected System.Web.UI.WebControls.Label Label23;
		protected System.Web.UI.WebControls.Label Melvovex_TalbeTra_Storehouse;
		protected System.Web.UI.WebControls.Label Label25;
		protected System.Web.UI.WebControls.Label Melvovex_TalbeTra_STime;
		protected System.Web.UI.WebControls.Label Label24;
		protected System.Web.UI.WebControls.Label Melvovex_TalbeTra_OEmployee;
		protected System.Web.UI.WebControls.Label Label27;
		protected System.Web.UI.WebControls.Label Melvovex_TalbeTra_ODepartment;
		protected System.Web.UI.WebControls.Label Label29;
		protected System.Web.UI.WebControls.Label Melvovex_TalbeTra_Type;
		protected System.Web.UI.WebControls.Label Label31;
		protected System.Web.UI.WebControls.Label Melvovex_TalbeTra_Number;
		protected System.Web.UI.WebControls.Label Label26;
		protected System.Web.UI.WebControls.Label Melvovex_TalbeTra_OTime;
		protected System.Web.UI.WebControls.Label Label30;
		protected System.Web.UI.WebControls.Label OInfo;
		protected System.Web.UI.WebControls.Label Label14;
		protected System.Web.UI.WebControls.Label Info;
		protected System.Web.UI.WebControls.Label Label16;
		protected System.Web.UI.WebControls.Label SInfo;
		protected System.Web.UI.WebControls.Button Button2;
		protected System.Web.UI.WebControls.Label Label3;
		protected System.Web.UI.WebControls.DataGrid Datagrid2;
		protected System.Web.UI.WebControls.Label Lgrid;
		/// <summary>
		/// Holds the id of the detail line passed in the mid query parameter. Btmodify_Click and
		/// Button4_Click use it to find the row they change.
		/// </summary>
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
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_MarketPrice;
		protected System.Web.UI.WebControls.Label Msg;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_ThisAmount;
		protected System.Web.UI.WebControls.Label Label28;
		protected System.Web.UI.WebControls.Label Label34;
		protected System.Web.UI.WebControls.Label Label22;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_PayAmount;
		protected System.Web.UI.WebControls.Label Label32;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_UnAmount;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Info;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_OInfo;
		protected System.Web.UI.WebControls.Label Label33;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_SInfo;
		protected System.Web.UI.WebControls.DataGrid DataGridNote;
		protected System.Web.UI.WebControls.DataGrid DataGridPay;
		protected System.Web.UI.WebControls.Button BtNote;
		protected System.Web.UI.WebControls.TextBox Textbox2;
		protected System.Web.UI.WebControls.Label Label35;
		/// <summary>
		/// Shown only when ValidateCustom finds failures; it lists them and is hidden again after a
		/// clean check.
		/// </summary>
		protected System.Web.UI.WebControls.DataGrid DGValidate;
		protected System.Web.UI.WebControls.DataGrid DataGridFile;
		/// <summary>
		/// Folder of the print templates. It is set only in Button1_Click, and OpenDoc reads it, so
		/// it must be assigned before any template is opened in the same request.
		/// </summary>
		string curPath;
		protected System.Web.UI.WebControls.Label Label43;
		protected System.Web.UI.WebControls.Label Label41;
		protected System.Web.UI.WebControls.Label Label40;
		protected System.Web.UI.WebControls.Label Label42;
		protected System.Web.UI.WebControls.Label Label45;
		protected System.Web.UI.WebControls.TextBox Benifit;
		protected System.Web.UI.WebControls.TextBox Taxrate;
		protected System.Web.UI.WebControls.TextBox TaxAmount;
		protected System.Web.UI.WebControls.TextBox backamount;
		protected System.Web.UI.WebControls.TextBox BackOther;
		protected System.Web.UI.WebControls.Button Button7;
		protected System.Web.UI.WebControls.Button Button6;
		protected System.Web.UI.WebControls.Label Label44;
		protected System.Web.UI.WebControls.Button Button3;
		protected System.Web.UI.WebControls.Button BtFile;
		protected System.Web.UI.WebControls.Button Button4;
		protected System.Web.UI.WebControls.Button BtCancel;
		protected System.Web.UI.WebControls.DropDownList DropDownList1;
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.Button BtAdd;
		protected System.Web.UI.WebControls.Button Btmodify;
		protected System.Web.UI.WebControls.TextBox otheramount;
        protected System.Web.UI.WebControls.Label Label36;
        protected System.Web.UI.WebControls.Button ButtonCost;
        /// <summary>
        /// Replaced at the start of every load by the order id label's text, so the three merge
        /// queries used for printing select the order currently on the page.
        /// </summary>
        string TestOrderId="XS20050418001";
        protected System.Web.UI.WebControls.RadioButtonList RadioButtonList1;
		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			TestOrderId=Melvovex_TalbeTra_Id.Text;
			if (!IsPostBack)
			{
				// Client-side confirm that stops the postback when the user declines, so
				// BtCancel_Click runs only after confirmation.
				BtCancel.Attributes["OnClick"]="{return confirm('撤销该单将无法还原，确定吗？');}"; 
				// The two payment buttons stay disabled unless the page was opened with a mid
				// parameter naming a detail line, because both handlers need Label9 to hold that
				// id.
				Btmodify.Enabled=false;
				Button4.Enabled =false;


				// Three ways to pick the order: an explicit id parameter, a full set of header
				// fields passed by name, or the id last stored in Session["Bjid"].
				if (Request.QueryString["id"] == null )

				{
					if(Request.QueryString["Melvovex_TalbeTra_Id"]!=null)
					{
						// The header labels are first filled from the HTML-encoded query values.
						// BindBj below overwrites them with the stored row when one exists, so the
						// query values remain only for an order not found in the table.
						Melvovex_TalbeTra_Id.Text=Server.HtmlEncode(Request.QueryString["Melvovex_TalbeTra_Id"]);
						Melvovex_TalbeTra_Oldid.Text=Server.HtmlEncode(Request.QueryString["Melvovex_TalbeTra_Oldid"]);
						Session["Bjid"]=Melvovex_TalbeTra_Id.Text;
						Melvovex_TalbeTra_Client.Text=Server.HtmlEncode(Request.QueryString["Melvovex_TalbeTra_Client"]);
						Melvovex_TalbeTra_Employee.Text=Server.HtmlEncode(Request.QueryString["Melvovex_TalbeTra_Employee"]);
						Melvovex_TalbeTra_Storehouse.Text=Server.HtmlEncode(Request.QueryString["Melvovex_TalbeTra_Storehouse"]);
						Melvovex_TalbeTra_Department.Text=Server.HtmlEncode(Request.QueryString["Melvovex_TalbeTra_Department"]);
						Melvovex_TalbeTra_SEmployee.Text=Server.HtmlEncode(Request.QueryString["Melvovex_TalbeTra_SEmployee"]);
						Melvovex_TalbeTra_SDepartment.Text=Server.HtmlEncode(Request.QueryString["Melvovex_TalbeTra_SDepartment"]);
						Melvovex_TalbeTra_STime.Text=Server.HtmlEncode(Request.QueryString["Melvovex_TalbeTra_STime"]);
						SInfo.Text=Server.HtmlEncode(Request.QueryString["Melvovex_TalbeTra_SInfo"]);
						Melvovex_TalbeTra_Time.Text=Server.HtmlEncode(Request.QueryString["Melvovex_TalbeTra_Time"]);
						Info.Text=Server.HtmlEncode(Request.QueryString["Melvovex_TalbeTra_Info"]);
						Melvovex_TalbeTra_Type.Text=Server.HtmlEncode(Request.QueryString["Melvovex_TalbeTra_Type"]);
						Melvovex_TalbeTra_Number.Text=Server.HtmlEncode(Request.QueryString["Melvovex_TalbeTra_Number"]);
						Melvovex_TalbeTra_OEmployee.Text=Server.HtmlEncode(Request.QueryString["Melvovex_TalbeTra_OEmployee"]);
						Melvovex_TalbeTra_ODepartment.Text=Server.HtmlEncode(Request.QueryString["Melvovex_TalbeTra_ODepartment"]);
						Melvovex_TalbeTra_OTime.Text=Server.HtmlEncode(Request.QueryString["Melvovex_TalbeTra_OTime"]);
						OInfo.Text=Server.HtmlEncode(Request.QueryString["Melvovex_TalbeTra_OInfo"]);
						BindBj(Melvovex_TalbeTra_Id.Text);
					}
					else
					{
						// Needs Session["Bjid"] to be set by an earlier visit; if that key is
						// missing, ToString on the null value throws.
						BindBj(Session["Bjid"].ToString());
					}


				}

				else
				
				{
					Melvovex_TalbeTra_Id.Text=Server.HtmlEncode(Request.QueryString["id"]);
					BindBj(Melvovex_TalbeTra_Id.Text);
					Session["Bjid"]=Melvovex_TalbeTra_Id.Text;
					Label1.Text ="销售收款单";

				}

				// When a detail line is named, its fields are loaded into the edit text boxes and
				// the header is reloaded, preferring the session id over the label.
				if (Request.QueryString["mid"] != null )
				{
					Btmodify.Enabled =true;
					Button4.Enabled =true;
					Label9.Text =Server.HtmlEncode(Request.QueryString["mid"]);
					BindPro(Request.QueryString["mid"]);			
					if(Session["Bjid"]!=null)
					{
						BindBj(Session["Bjid"].ToString());
					}
					else
					{
						BindBj(Melvovex_TalbeTra_Id.Text);
					}

					Label1.Text ="销售收款单";

				}

				// Loads any saved profit figures so the tax and benefit boxes show the last stored
				// values.
				BindIncome(Melvovex_TalbeTra_Id.Text);

				//绑定主订单的添加编辑界面
				BindDbGrid2(Melvovex_TalbeTra_Id.Text);
			}
			
			// These three grids are bound on every request before any click handler runs. A
			// handler that changes their data must rebind them itself to show the change, as
			// Btmodify_Click does for the payment grid.
			BindDbGridNote();
			BindDbGridPay();
			BindDbGridFile();


		}

		/// <summary>
		/// Looks up a product's cost price by numeric id and returns 0 when no product row matches.
		/// The reader and connection are released in the finally block even when the conversion
		/// throws.
		/// </summary>
		private decimal getcost(int pid)
		{
			string strSQl="select * from Melvovex_TalbeTra_product where Melvovex_TalbeTra_Id="+pid+"  ";
			ADOHelper myDB=new ADOHelper();
			OleDbDataReader dr=myDB.ExecuteRead(strSQl);
			try
			{
				if(dr.Read())
				{
					return Convert.ToDecimal(dr["Melvovex_TalbeTra_CostPrice"].ToString());
				
				}
				else
					return 0;
			}
			finally
			{
				dr.Close();
				myDB.DisposeD();
			}
		}

		/// <summary>
		/// Binds the order's undeleted detail lines to Datagrid2 in id order and sums quantity,
		/// amount, paid, unpaid and cost for the footer and later handlers.
		/// </summary>
		private void BindDbGrid2(string id)
		{

			string SqlStr="select * from Melvovex_TalbeTra_SaleDetail where Melvovex_TalbeTra_FId='" +SqlText(id)+"' and  DeleteFlag='N' ";
				SqlStr=SqlStr + " order by Melvovex_TalbeTra_Id ";
			DataSet ds=new DataSet();
			ADOHelper myDB=new ADOHelper();
			ds=myDB.ExecuteGet(SqlStr);
			decimal totalnum=0;
			decimal totalamount=0;
			decimal totalpayamount=0;
			decimal totalunamount=0;
			decimal totalcost=0;
			for (int i=0;i<ds.Tables[0].Rows.Count;i++)
			{
				// Quantity is read as an integer but added into a decimal total, so one sum type
				// covers every footer.
				totalnum=totalnum+Convert.ToInt32(ds.Tables[0].Rows[i]["Melvovex_TalbeTra_Num"]);
				totalamount=totalamount+Convert.ToDecimal(ds.Tables[0].Rows[i]["Melvovex_TalbeTra_Amount"]);
				totalpayamount=totalpayamount+Convert.ToDecimal(ds.Tables[0].Rows[i]["Melvovex_TalbeTra_PayAmount"]);
				totalunamount=totalunamount+Convert.ToDecimal(ds.Tables[0].Rows[i]["Melvovex_TalbeTra_UnAmount"]);
				// Cost is the product's cost price times quantity, with one extra query per row.
				// Example: rows with cost 5 × 3 and cost 2 × 10 give a total cost of 35.
				totalcost=totalcost+getcost(Convert.ToInt32(ds.Tables[0].Rows[i]["Melvovex_TalbeTra_Productid"]))*Convert.ToDecimal(ds.Tables[0].Rows[i]["Melvovex_TalbeTra_Num"]);
			}

			// Button6_Click, Button7_Click, Button5_Click and ButtonCost_Click read these session
			// values, so they hold the totals of the last BindDbGrid2 call. The unpayamount key
			// holds the total cost, not an unpaid amount.
			Session["intunit"]=totalnum.ToString();
			Session["amount"]=totalamount.ToString();  
			Session["unpayamount"]=totalcost.ToString();  

			// The paid total goes into a response cookie. Button5_Click later reads it from the
			// request cookie the browser sends back.
			Response.Cookies["crmwin"]["payamount"]=totalpayamount.ToString();
                     
			// Footer cells are addressed by column position (1, 4, 6, 7, 8), so they must match
			// the column order declared in the page markup.
			Datagrid2.Columns[1].FooterText=Melvovex_TalbeTra_Id.Text+"收款单合计";


			Datagrid2.Columns[4].FooterText=totalnum.ToString();
			Datagrid2.Columns[6].FooterText=totalamount.ToString();
			Datagrid2.Columns[7].FooterText=totalpayamount.ToString(); 
			Datagrid2.Columns[8].FooterText=totalunamount.ToString(); 
			myDB.DisposeD();
  
			// Requires Session["PageSizeB"] to be set, or the ToString call throws.
			Datagrid2.PageSize = Convert.ToInt32(Session["PageSizeB"].ToString());
			Datagrid2.DataSource=ds.Tables[0].DefaultView;
			Datagrid2.DataBind();
			Lgrid.Text="当前页有"+ Datagrid2.Items.Count +"条记录; 当前设置"+Datagrid2.PageSize +"条记录/每页";
			// Keeps the session id in step with whatever order was last bound.
			Session["Bjid"]=Melvovex_TalbeTra_Id.Text;
		}

		/// <summary>
		/// Copies the matching undeleted order header into the labels. When no row matches, the
		/// labels keep their previous text.
		/// </summary>
		private void BindBj(string id)
		{
			string strSQl="select * from Melvovex_TalbeTra_Sale where Melvovex_TalbeTra_Id='"+SqlText(id)+"' and  DeleteFlag='N' ";
			ADOHelper myDB=new ADOHelper();
			OleDbDataReader dr=myDB.ExecuteRead(strSQl);
			if(dr.Read())
			{
				Melvovex_TalbeTra_Id.Text=dr["Melvovex_TalbeTra_Id"].ToString();
				Melvovex_TalbeTra_Oldid.Text=dr["Melvovex_TalbeTra_Oldid"].ToString();
				Melvovex_TalbeTra_Client.Text=dr["Melvovex_TalbeTra_Client"].ToString();
				Melvovex_TalbeTra_Employee.Text=dr["Melvovex_TalbeTra_Employee"].ToString();
				Melvovex_TalbeTra_Department.Text=dr["Melvovex_TalbeTra_Department"].ToString();
				Melvovex_TalbeTra_SEmployee.Text=dr["Melvovex_TalbeTra_SEmployee"].ToString();
				Melvovex_TalbeTra_SDepartment.Text=dr["Melvovex_TalbeTra_SDepartment"].ToString();
				Melvovex_TalbeTra_Storehouse.Text=dr["Melvovex_TalbeTra_Storehouse"].ToString();
				Melvovex_TalbeTra_STime.Text=dr["Melvovex_TalbeTra_STime"].ToString();
				SInfo.Text=dr["Melvovex_TalbeTra_SInfo"].ToString();
				Melvovex_TalbeTra_Time.Text =dr["Melvovex_TalbeTra_Time"].ToString();
				Info.Text =dr["Melvovex_TalbeTra_Info"].ToString();
				Melvovex_TalbeTra_OEmployee.Text=dr["Melvovex_TalbeTra_OEmployee"].ToString();
				Melvovex_TalbeTra_ODepartment.Text=dr["Melvovex_TalbeTra_ODepartment"].ToString();
				Melvovex_TalbeTra_OTime.Text=dr["Melvovex_TalbeTra_OTime"].ToString();
				OInfo.Text =dr["Melvovex_TalbeTra_OInfo"].ToString();
				Melvovex_TalbeTra_Type.Text=dr["Melvovex_TalbeTra_Type"].ToString();
				Melvovex_TalbeTra_Number.Text=dr["Melvovex_TalbeTra_Number"].ToString();

						
				
			}
			myDB.DisposeD();
			dr.Close();
		}

		/// <summary>
		/// Fills the edit boxes from one undeleted detail line chosen by its numeric id. A
		/// non-numeric id becomes NULL through SqlNumber, matches nothing, and leaves the boxes
		/// unchanged.
		/// </summary>
		private void BindPro(string  id)
		{
			string strSQl="select * from Melvovex_TalbeTra_SaleDetail where Melvovex_TalbeTra_Id="+SqlNumber(id)+" and  DeleteFlag='N' ";
			ADOHelper myDB=new ADOHelper();
			OleDbDataReader dr=myDB.ExecuteRead(strSQl);
			if(dr.Read())
			{
				Melvovex_TalbeTra_Product.Text =dr["Melvovex_TalbeTra_Product"].ToString();
				Melvovex_TalbeTra_Unit.Text =dr["Melvovex_TalbeTra_Unit"].ToString();
				Melvovex_TalbeTra_Spec.Text =dr["Melvovex_TalbeTra_Spec"].ToString();
				Melvovex_TalbeTra_Productid.Text =dr["Melvovex_TalbeTra_Productid"].ToString();
				Melvovex_TalbeTra_Price.Text =dr["Melvovex_TalbeTra_Price"].ToString();
				Melvovex_TalbeTra_Num.Text =dr["Melvovex_TalbeTra_Num"].ToString();
				Melvovex_TalbeTra_PayAmount.Text =dr["Melvovex_TalbeTra_PayAmount"].ToString();
				Melvovex_TalbeTra_UnAmount.Text =dr["Melvovex_TalbeTra_UnAmount"].ToString();
				Melvovex_TalbeTra_Amount.Text =dr["Melvovex_TalbeTra_Amount"].ToString();
				Melvovex_TalbeTra_Info.Text =dr["Melvovex_TalbeTra_Info"].ToString();
				Melvovex_TalbeTra_SInfo.Text =dr["Melvovex_TalbeTra_SInfo"].ToString();
				Melvovex_TalbeTra_OInfo.Text =dr["Melvovex_TalbeTra_OInfo"].ToString();
	
			}
			myDB.DisposeD();
			dr.Close();
		}

		protected override void OnInit(EventArgs e)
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
			this.Button2.Click += new System.EventHandler(this.Button2_Click);
			this.Melvovex_TalbeTra_PayAmount.TextChanged += new System.EventHandler(this.Melvovex_TalbeTra_PayAmount_TextChanged);
			this.Melvovex_TalbeTra_ThisAmount.TextChanged += new System.EventHandler(this.Melvovex_TalbeTra_ThisAmount_TextChanged);
			this.Btmodify.Click += new System.EventHandler(this.Btmodify_Click);
			this.Button1.Click += new System.EventHandler(this.Button1_Click);
			this.BtCancel.Click += new System.EventHandler(this.BtCancel_Click);
			this.Button4.Click += new System.EventHandler(this.Button4_Click);
			this.BtFile.Click += new System.EventHandler(this.BtFile_Click);
			this.Button3.Click += new System.EventHandler(this.Button3_Click);
			this.ButtonCost.Click += new System.EventHandler(this.ButtonCost_Click);
			this.Button6.Click += new System.EventHandler(this.Button6_Click);
			this.Button7.Click += new System.EventHandler(this.Button7_Click);
			this.BtNote.Click += new System.EventHandler(this.BtNote_Click);
			this.DataGridFile.DeleteCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.DataGridFile_DeleteCommand);
			this.Load += new System.EventHandler(this.Page_Load);

		}

		/// <summary>
		/// Soft-deletes the order by setting DeleteFlag to Y on the header, its detail lines and
		/// its payment rows. The action is logged before the update runs, with single quotes in the
		/// SQL replaced by typographic quotes so the log text stays intact.
		/// </summary>
		private void BtCancel_Click(object sender, System.EventArgs e)
		{
			ADOHelper ado=new ADOHelper();
			string strSQL= "update Melvovex_TalbeTra_Sale set DeleteFlag='Y' where Melvovex_TalbeTra_Id='"+SqlText(Melvovex_TalbeTra_Id.Text) +"'";
			strSQL=strSQL+ "update Melvovex_TalbeTra_SaleDetail set DeleteFlag='Y' where Melvovex_TalbeTra_FId='"+SqlText(Melvovex_TalbeTra_Id.Text) +"'" ;
			strSQL=strSQL+ "update Melvovex_TalbeTra_SaleProduct set DeleteFlag='Y' where Melvovex_TalbeTra_Id='"+SqlText(Melvovex_TalbeTra_Id.Text) +"'" ;
				VelsaTor.Include.Include.LogDo(Session["Name"].ToString(),"删除",Session["Department"].ToString() ,"删除单据"+strSQL.Replace("'","“"));
			ado.ExecuteUpdate(strSQL);
			ado.DisposeD();
			Msg.Text="已成功删除记录";
		}

		/// <summary>
		/// Marks every detail line of the order as paid without changing any amount, then rebinds
		/// the detail grid to refresh the footer totals.
		/// </summary>
		private void Button2_Click(object sender, System.EventArgs e)
		{
			ADOHelper ado=new ADOHelper();
			string strSQL ="update Melvovex_TalbeTra_SaleDetail set IsPay='Y' where Melvovex_TalbeTra_FId='"+SqlText(Melvovex_TalbeTra_Id.Text)+"'";
			ado.ExecuteUpdate(strSQL);
			ado.DisposeD();
			BindDbGrid2(Melvovex_TalbeTra_Id.Text);
		}

		/// <summary>
		/// Records a payment on the selected detail line and adds a matching payment row. It stops
		/// without writing anything when ThisAmount fails validation.
		/// </summary>
		private void Btmodify_Click(object sender, System.EventArgs e)
		{
			if (!ValidateCustom()) return ;
			ADOHelper ado=new ADOHelper();

			// These conversions still throw on a blank or non-numeric amount or paid value,
			// because only ThisAmount is validated.
			decimal amount=Convert.ToDecimal(Melvovex_TalbeTra_Amount.Text);
			decimal thisamount=Convert.ToDecimal(Melvovex_TalbeTra_ThisAmount.Text);
			// The new paid total adds this payment to what was already paid, and the unpaid amount
			// is the rest. Example: amount 1000, paid 300, this 200 gives paid 500 and unpaid 500.
			decimal payamount=thisamount+Convert.ToDecimal(Melvovex_TalbeTra_PayAmount.Text);
			decimal unpayamount=amount-payamount;
			string strSQL ="update Melvovex_TalbeTra_SaleDetail set" ;
			strSQL=strSQL+ " Melvovex_TalbeTra_Amount="+amount+","
				+ " Melvovex_TalbeTra_ThisAmount="+thisamount+","
				+ " Melvovex_TalbeTra_PayAmount="+payamount+","
				+ " Melvovex_TalbeTra_UnAmount="+unpayamount+"," 
				+ " Melvovex_TalbeTra_OInfo='"+ SqlText(Melvovex_TalbeTra_OInfo.Text) +"',IsPay='Y' where Melvovex_TalbeTra_Id="+SqlNumber(Label9.Text)+";";
			// The payment row links back to the detail line through DetailID, which lets
			// Button4_Click delete it. The 20 values must stay in the same order as the 20 column
			// names.
			strSQL=strSQL+"INSERT INTO Melvovex_TalbeTra_SaleProduct";
			strSQL=strSQL+"(DetailID,Melvovex_TalbeTra_Productid, Melvovex_TalbeTra_Product, Melvovex_TalbeTra_Id,"
				+ "Melvovex_TalbeTra_Spec, ";
			strSQL=strSQL+"Melvovex_TalbeTra_OId, Melvovex_TalbeTra_Time, Melvovex_TalbeTra_Num, ";
			strSQL=strSQL+"Melvovex_TalbeTra_Amount, Melvovex_TalbeTra_Type, Melvovex_TalbeTra_Class, ";
			strSQL=strSQL+"Melvovex_TalbeTra_TType, Melvovex_TalbeTra_TNumber, ";
			strSQL=strSQL+"Melvovex_TalbeTra_Client, Melvovex_TalbeTra_Clientid, Melvovex_TalbeTra_Employee, ";
			strSQL=strSQL+"Melvovex_TalbeTra_Department, Melvovex_TalbeTra_Info, Melvovex_TalbeTra_IsPublic, ";
			strSQL=strSQL+"DeleteFlag) VALUES ("+SqlNumber(Label9.Text)+",'"
				+SqlText(Melvovex_TalbeTra_Productid.Text)+"','"
				+SqlText(Melvovex_TalbeTra_Product.Text)+"','"
				+SqlText(Melvovex_TalbeTra_Id.Text)+"','"
				+SqlText(Melvovex_TalbeTra_Spec.Text)+"'";
			strSQL=strSQL
				+",'"
				+SqlText(Melvovex_TalbeTra_Oldid.Text)+"','"
				+System.DateTime.Now.ToString()+"',"
				+ SqlNumber(Melvovex_TalbeTra_Num.Text)+""
				; 
			strSQL=strSQL
				+","
				+ SqlNumber(Melvovex_TalbeTra_ThisAmount.Text)+",'+','销售收款'"; 
			strSQL=strSQL
				+",'"
				+SqlText(Melvovex_TalbeTra_Type.Text)+"','"
				+SqlText(Melvovex_TalbeTra_Number.Text)+"'"
				;
			strSQL=strSQL
				+",'"
				+SqlText(Melvovex_TalbeTra_Client.Text) +"',0,'"
				+SqlText(Melvovex_TalbeTra_OEmployee.Text)+"'"; 
			strSQL=strSQL
				+",'"
				+SqlText(Melvovex_TalbeTra_Department.Text)+"','"
				+SqlText(Melvovex_TalbeTra_OInfo.Text) +"','Y','N')"; 
			ado.ExecuteUpdate(strSQL);
			ado.DisposeD();
			Msg.Text=Melvovex_TalbeTra_Product.Text+" 已成功确认收款";

			//绑定主订单的添加编辑界面
			BindDbGrid2(Melvovex_TalbeTra_Id.Text);
			// Rebinds the payment grid here because Page_Load bound it before the new row existed.
			BindDbGridPay();
			BindPro(Label9.Text);
		}

		private void Button3_Click(object sender, System.EventArgs e)
		{
			Response.Redirect("SaleOrder.aspx");
		}

		/// <summary>
		/// Sends the order as a merged document. DropDownList1 index 0 and 1 choose the two
		/// templates as a Word file, and 2 and 3 choose the same templates as HTML.
		/// </summary>
		private void Button1_Click(object sender, System.EventArgs e)
		{
			// The license file is applied before any document is opened.
			string path=MapPath ("../bin")+"//Aspose.Word.lic";
			Aspose.Word.Word.SetLicense(path,this);
			curPath = Server.MapPath("../Documents");

			string FileName="sale"+Melvovex_TalbeTra_Id.Text;

			
			Document doc;

			if(DropDownList1.SelectedIndex==0)	
			{
				doc=CreateInvoiceFromDataSet("salesimp.doc");
				VelsaTor.DemoUtil.SendToBrowser(doc, FileName,"word",this);
			}

			if(DropDownList1.SelectedIndex==1)	
			{
				doc=CreateInvoiceFromDataSet("salestd.doc");
				VelsaTor.DemoUtil.SendToBrowser(doc, FileName,"word",this);
			}

			if(DropDownList1.SelectedIndex==2)	
			{
				doc=CreateInvoiceFromDataSet("salesimp.doc");
				VelsaTor.DemoUtil.SendToBrowser(doc, FileName,"html",this);
			}

			if(DropDownList1.SelectedIndex==3)	
			{
				doc=CreateInvoiceFromDataSet("salestd.doc");
				VelsaTor.DemoUtil.SendToBrowser(doc, FileName,"html",this);
			}

			// Ends the response so no page markup is added after the sent document. With an index
			// outside 0 to 3 nothing is sent before this.
			Response.End();

			
		}

		/// <summary>
		/// Fills a template by mail merge with regions. The names Orders, OrderDetails and
		/// OrderTotals given in ExecuteDataTable are the region names the template must use.
		/// </summary>
		private  Document CreateInvoiceFromDataSet(string d)
		{
			
			// Create a dataset with three tables.
			DataSet dataSet = new DataSet();


			// The first table holds single-instance information about the order
			dataSet.Tables.Add(GetTestOrder());

			// The second table is for the order details (line items)
			dataSet.Tables.Add(GetTestOrderDetails());

			// The third table is for the order footer
			dataSet.Tables.Add(GetTestOrderTotals());


			// Open the template document.
			Document doc;
            doc = OpenDoc(d);

			// Fill in the fields.
			doc.MailMerge.ExecuteWithRegions(dataSet);

			return doc;
		}

		/// <summary>
		/// Runs one query into a new table with the given name. Fill opens and closes the
		/// connection when it starts closed, and the finally block closes it again if an exception
		/// is thrown.
		/// </summary>
		private DataTable ExecuteDataTable(string tableName, string commandText)
		{
			OleDbConnection conn = null;
			try
			{
				conn = new OleDbConnection (GetConnString ());

                OleDbCommand selectCommand=new OleDbCommand (commandText, conn);
                OleDbDataAdapter adapter = new OleDbDataAdapter(selectCommand);
                
                DataTable result = new DataTable(tableName);
				adapter.Fill (result);

				return result;
			}
			finally 
			{
				if (conn != null) conn.Close ();
			}				
		}

		private Document OpenDoc(string fileName)
		{
			Word wordDoc=new Word();
			// Joins curPath and the template name with a backslash. If curPath is unset, the path
			// begins with only the backslash.
			return wordDoc.Open(string.Format("{0}\\{1}", this.curPath, fileName));
		}

		private string GetConnString()
		{
			return System.Configuration.ConfigurationSettings.AppSettings["ConnectionString"];
		}

		/// <summary>
		/// Doubles each single quote so a value can sit inside a quoted SQL literal, for example
		/// O'Neil becomes O''Neil. Null stays null, which string concatenation turns into an empty
		/// literal.
		/// </summary>
		private static string SqlText(string value)
		{
			return value==null ? null : value.Replace("'","''");
		}

		/// <summary>
		/// Returns the text unchanged when it parses as an invariant-culture decimal, otherwise the
		/// word NULL. Example: "12.5" stays "12.5"; "1,5" and "" become NULL because thousands
		/// separators are not allowed; "1e3" passes and reaches SQL as written.
		/// </summary>
		private static string SqlNumber(string value)
		{
			decimal number;
			if(value!=null && decimal.TryParse(value,System.Globalization.NumberStyles.Float,System.Globalization.CultureInfo.InvariantCulture,out number))
				return value;
			return "NULL";
		}


		private DataTable GetTestOrder()
		{
			return ExecuteDataTable ("Orders", 
				string.Format("SELECT * FROM Orders WHERE Melvovex_TalbeTra_id = '{0}'", SqlText(TestOrderId))
				);
		}

		private DataTable GetTestOrderDetails()
		{
			return ExecuteDataTable ("OrderDetails",
				string.Format("SELECT * FROM OrderDetails WHERE Melvovex_TalbeTra_ID = '{0}' ", SqlText(TestOrderId))
				);
		}

		private DataTable GetTestOrderTotals()
		{   
			return ExecuteDataTable ("OrderTotals",
				string.Format("SELECT * FROM OrderTotals WHERE Melvovex_TalbeTra_id='{0}'", SqlText(TestOrderId))
				);
		}

		private void Melvovex_TalbeTra_ThisAmount_TextChanged(object sender, System.EventArgs e)
		{
			

			

		}

		/// <summary>
		/// Builds a list of checks and passes it to Validator.ValidateList, whose returned table
		/// has one row per failure. Any failure shows the grid and returns false, so the caller
		/// stops.
		/// </summary>
		private bool ValidateCustom()
		{
			ArrayList al=new ArrayList();
			al.Add(new ValidateInfo("本次收款",Melvovex_TalbeTra_ThisAmount.Text,CheckType.IsDecimal)); 
			al.Add(new ValidateInfo("本次收款",Melvovex_TalbeTra_ThisAmount.Text,CheckType.IsDecimal));

			System.Data.DataTable dt = Validator.ValidateList(al);
			if(dt.Rows.Count>0)
			{
				DGValidate.DataSource=dt.DefaultView;
				DGValidate.DataBind();
				DGValidate.Visible =true;
				return false;
			}
			else
			{
				DGValidate.Visible =false;
				return true;
			}
		}

		private void Melvovex_TalbeTra_PayAmount_TextChanged(object sender, System.EventArgs e)
		{
			
		}

		/// <summary>
		/// Reverses payment on the selected detail line: it resets paid and this-payment to 0 and
		/// unpaid to the full amount, deletes the payment rows linked by DetailID, and adds a
		/// reversal row.
		/// </summary>
		private void Button4_Click(object sender, System.EventArgs e)
		{
			ADOHelper ado=new ADOHelper();
			

			decimal amount=Convert.ToDecimal(Melvovex_TalbeTra_Amount.Text) ;
			string strSQL ="update Melvovex_TalbeTra_SaleDetail set "
				+ " Melvovex_TalbeTra_ThisAmount=0,"
				+ "Melvovex_TalbeTra_PayAmount=0,"
				+ "Melvovex_TalbeTra_UnAmount="+amount+",IsPay='N' , Melvovex_TalbeTra_OInfo='"+ SqlText(Melvovex_TalbeTra_OInfo.Text) +"' where Melvovex_TalbeTra_Id="+SqlNumber(Label9.Text)+";";
			strSQL=strSQL
				+"delete from Melvovex_TalbeTra_SaleProduct where DetailID="+SqlNumber(Label9.Text)+";";
			
			strSQL=strSQL+"INSERT INTO Melvovex_TalbeTra_SaleProductCancel";
			strSQL=strSQL+"(Melvovex_TalbeTra_Productid, Melvovex_TalbeTra_Product, Melvovex_TalbeTra_Id,"
				+ "Melvovex_TalbeTra_Spec, ";
			strSQL=strSQL+"Melvovex_TalbeTra_OId, Melvovex_TalbeTra_Time, Melvovex_TalbeTra_Num, ";
			strSQL=strSQL+"Melvovex_TalbeTra_Amount, Melvovex_TalbeTra_Type, Melvovex_TalbeTra_Class, ";
			strSQL=strSQL+"Melvovex_TalbeTra_TType, Melvovex_TalbeTra_TNumber, ";
			strSQL=strSQL+"Melvovex_TalbeTra_Client, Melvovex_TalbeTra_Clientid, Melvovex_TalbeTra_Employee, ";
			strSQL=strSQL+"Melvovex_TalbeTra_Department, Melvovex_TalbeTra_Info, Melvovex_TalbeTra_IsPublic, ";
			strSQL=strSQL+"DeleteFlag) VALUES ('"+SqlText(Melvovex_TalbeTra_Productid.Text)+"','"
				+SqlText(Melvovex_TalbeTra_Product.Text)+"','"
				+SqlText(Melvovex_TalbeTra_Id.Text)+"','"
				+SqlText(Melvovex_TalbeTra_Spec.Text)+"'";
			strSQL=strSQL
				+",'"
				+SqlText(Melvovex_TalbeTra_Oldid.Text)+"','"
				+System.DateTime.Now.ToString()+"',"
				+ SqlNumber(Melvovex_TalbeTra_Num.Text)+"" 
				; 
			strSQL=strSQL
				+"," 
				+ SqlNumber(Melvovex_TalbeTra_Amount.Text)+",'-','销售退款'"; 
			strSQL=strSQL
				+",'"
				+SqlText(Melvovex_TalbeTra_Type.Text)+"','"
				+SqlText(Melvovex_TalbeTra_Number.Text)+"'"
				;
			strSQL=strSQL
				+",'"
				+SqlText(Melvovex_TalbeTra_Client.Text) +"',0,'"
				+SqlText(Melvovex_TalbeTra_SEmployee.Text)+"'"; 
			strSQL=strSQL
				+",'"
				+SqlText(Melvovex_TalbeTra_Department.Text)+"','"
				+SqlText(SInfo.Text) +"','Y','N')"; 
			ado.ExecuteUpdate(strSQL);
			ado.DisposeD();
			Msg.Text=Melvovex_TalbeTra_Product.Text+" 已退订并撤销该销售收款单";
			//绑定主订单的添加编辑界面
			BindDbGrid2(Melvovex_TalbeTra_Id.Text);
			BindPro(Label9.Text);

		}

		/// <summary>
		/// Adds a note tied to this order, with the poster's name and department taken from the
		/// session. Convert.ToString turns a missing session value into an empty string.
		/// </summary>
		private void BtNote_Click(object sender, System.EventArgs e)
		{
			//连接数据库

			ADOHelper ado=new ADOHelper();
			string strSQL ="insert into Melvovex_TalbeTra_Note(Melvovex_TalbeTra_Name,Melvovex_TalbeTra_Type,Melvovex_TalbeTra_ObjectId,Melvovex_TalbeTra_Employee,Melvovex_TalbeTra_Department,Melvovex_TalbeTra_Time,Melvovex_TalbeTra_Status,DeleteFlag) values ('"
				+SqlText(Textbox2.Text) +"','销售','"
				+SqlText(Melvovex_TalbeTra_Id.Text)+"','"
				+SqlText(Convert.ToString(Session["Name"]))+"','"
				+SqlText(Convert.ToString(Session["Department"]))+"','" 
				+System.DateTime.Now.ToString()+"','销售收款','N')";
			ado.ExecuteUpdate(strSQL);
			ado.DisposeD();
			Msg.Text="已成功发表留言！";
			BindDbGridNote();

		}
		/// <summary>
		/// Notes, payments and files are filtered on the order id label and listed newest first.
		/// All three grids need Session["PageSizeS"] to be set.
		/// </summary>
		private void BindDbGridNote()
		{
			string SqlStr="select * from Melvovex_TalbeTra_Note where DeleteFlag='N' and Melvovex_TalbeTra_Type='销售' and Melvovex_TalbeTra_ObjectId='"+SqlText(Melvovex_TalbeTra_Id.Text)+"'";
			SqlStr=SqlStr + " order by Melvovex_TalbeTra_Time desc";
			DataSet ds=new DataSet();
			ADOHelper myDB=new ADOHelper();
			ds=myDB.ExecuteGet(SqlStr);
			myDB.DisposeD();
			DataGridNote.PageSize = Convert.ToInt32(Session["PageSizeS"].ToString());
			DataGridNote.DataSource=ds.Tables[0].DefaultView;
			DataGridNote.DataBind();
		}
		private void BindDbGridPay()
		{
			string SqlStr="select * from Melvovex_TalbeTra_SaleProduct where Melvovex_TalbeTra_Class='销售收款' and DeleteFlag='N' and Melvovex_TalbeTra_Id='"+SqlText(Melvovex_TalbeTra_Id.Text)+"'";
			SqlStr=SqlStr + " order by Melvovex_TalbeTra_Time desc";
			DataSet ds=new DataSet();
			ADOHelper myDB=new ADOHelper();
			ds=myDB.ExecuteGet(SqlStr);
			myDB.DisposeD();
			DataGridPay.PageSize = Convert.ToInt32(Session["PageSizeS"].ToString());
			DataGridPay.DataSource=ds.Tables[0].DefaultView;
			DataGridPay.DataBind();
		}
		/// <summary>
		/// Copies grid columns 1 to 9 of the visible Datagrid2 rows into a table of strings, stores
		/// it in Session["PrintInfo"], and redirects with header and total values in the query
		/// string.
		/// </summary>
		private void Button5_Click(object sender, System.EventArgs e)
		{
			DataTable dt=new DataTable();//dataTable数据列类
			int i;
			for(i=1;i<10;i++)
			{
				dt.Columns.Add(new DataColumn(Datagrid2.Columns[i].HeaderText,typeof(string)));   //在"类"中添加列名和数据类型
			}

			DataRow dr;
			for(i=0;i<Datagrid2.Items.Count;i++)    
			{
				dr=dt.NewRow();
				for(int j=0;j<9;j++)
				{
					// Cell j+1 fills table column j, so the table skips grid column 0, matching
					// the header loop above.
					dr[j]=Datagrid2.Items[i].Cells[j+1].Text;
				}
				dt.Rows.Add(dr);                        //添加到当前行中
			}   
		 
			Session["PrintInfo"]=dt;
			Response.Redirect("BuyPrePrint.aspx?t1=销售收款单&t2="
				+Melvovex_TalbeTra_Id.Text+"&t3="
				+Melvovex_TalbeTra_Oldid.Text+"&t4="
				+Melvovex_TalbeTra_Client.Text +"&t5="
				+Melvovex_TalbeTra_ODepartment.Text+"&t6="
				+Melvovex_TalbeTra_OEmployee.Text+"&t7=" 
				+Melvovex_TalbeTra_OTime.Text+"&t8=" 
				+Session["intunit"]+"&t9=" 
				+Session["amount"]+"&t10=" 
				+Request.Cookies["crmwin"]["payamount"]+"&t15=" 
				+OInfo.Text  +"&t17=" 
				+Melvovex_TalbeTra_Type.Text+"&t18=" 
				+Melvovex_TalbeTra_Number.Text+"");
		}

		private void BtFile_Click(object sender, System.EventArgs e)
		{
			// Passes the current URL, encoded, so the upload page can return here after saving the
			// file.
			Response.Redirect("../include/fileup.aspx?thisid="+Melvovex_TalbeTra_Id.Text+"&url="+Server.UrlEncode(Request.Url.AbsoluteUri)+"&filetype=销售&Status=相关文件");
		}
		private void BindDbGridFile()
		{
			string SqlStr="select * from Melvovex_TalbeTra_Url where DeleteFlag='N' and Melvovex_TalbeTra_Type='销售' and Melvovex_TalbeTra_ObjectId='"+SqlText(Melvovex_TalbeTra_Id.Text)+"'";
			SqlStr=SqlStr + " order by Melvovex_TalbeTra_Time desc";
			DataSet ds=new DataSet();
			ADOHelper myDB=new ADOHelper();
			ds=myDB.ExecuteGet(SqlStr);
			myDB.DisposeD();
			DataGridFile.PageSize = Convert.ToInt32(Session["PageSizeS"].ToString());
			DataGridFile.DataSource=ds.Tables[0].DefaultView;
			DataGridFile.DataBind();
		}
		private void DataGridFile_DeleteCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			ADOHelper ado=new ADOHelper();
			// Cell 0 of the clicked row must hold the numeric id of the file row. This delete
			// removes the row for good, unlike the flag updates used elsewhere on the page.
			string strSQL="delete  from Melvovex_TalbeTra_Url where  Melvovex_TalbeTra_Id=" + SqlNumber(e.Item.Cells[0].Text);
			ado.ExecuteUpdate(strSQL);
			ado.DisposeD();
			BindDbGridFile();
	}

		/// <summary>
		/// Computes tax and benefit from the order total stored by BindDbGrid2. Example: amount
		/// 1000 and rate 17 give tax 170; with back 50 and other 30 the benefit is 750.
		/// </summary>
		private void Button6_Click(object sender, System.EventArgs e)
		{
			
			double amount=Convert.ToDouble (Session["amount"]);
			TaxAmount.Text=Convert.ToString(amount*Convert.ToDouble (Taxrate.Text)* 0.01);
			Benifit.Text=Convert.ToString(amount-Convert.ToDouble (TaxAmount.Text)-Convert.ToDouble (backamount.Text)-Convert.ToDouble (otheramount.Text));




		}

		/// <summary>
		/// Saves the profit figures for the order: it inserts an Income row when none exists and
		/// otherwise updates only the five figure columns, leaving the stored amount, quantity and
		/// time unchanged.
		/// </summary>
		private void Button7_Click(object sender, System.EventArgs e)
		{
			ADOHelper ado=new ADOHelper();
			double amount=Convert.ToDouble(Session["amount"]); 
			double num=Convert.ToDouble (Session["intunit"]);
			string strSQL="";

			if(Nothisid())
			{
				strSQL=strSQL+"INSERT INTO Income";
				strSQL=strSQL+"(Melvovex_TalbeTra_Id,amount,num, Taxrate,TaxAmount, ";
				strSQL=strSQL+ "backamount, otheramount, Benifit,Melvovex_TalbeTra_Time ";
				strSQL=strSQL+ ") VALUES ('"
					+SqlText(Melvovex_TalbeTra_Id.Text)+"',"
					+amount+","
					+num+"," 
					+SqlNumber(Taxrate.Text)+","
					+SqlNumber(TaxAmount.Text)+"";


				strSQL=strSQL
					+","+SqlNumber(backamount.Text)+","
					+SqlNumber(otheramount.Text)+","
					+SqlNumber(Benifit.Text)+",'"
					+SqlText(Melvovex_TalbeTra_OTime.Text)  +"')"; 

			}
			else
			{
				strSQL=strSQL 
					+"update Income set Taxrate="+SqlNumber(Taxrate.Text)+",TaxAmount="+SqlNumber(TaxAmount.Text)+",backamount="
					+SqlNumber(backamount.Text)+",otheramount="+SqlNumber(otheramount.Text)+",Benifit="+SqlNumber(Benifit.Text)+" where  Melvovex_TalbeTra_id='"
					+SqlText(Melvovex_TalbeTra_Id.Text)+"' "; 
			}
			ado.ExecuteUpdate(strSQL);
			ado.DisposeD();
			Msg.Text=Melvovex_TalbeTra_Id.Text +" 已成功添加利润纪录";



		}
		/// <summary>
		/// Loads the saved profit figures into their boxes. When no Income row exists, the boxes
		/// keep their current text.
		/// </summary>
		private void BindIncome(string id)
		{
			string strSQl="select * from Income where Melvovex_TalbeTra_Id='"+SqlText(id)+"' ";
			ADOHelper myDB=new ADOHelper();
			OleDbDataReader dr=myDB.ExecuteRead(strSQl);
			if(dr.Read())
			{
				Taxrate.Text=dr["Taxrate"].ToString();
				TaxAmount.Text =dr["TaxAmount"].ToString();
				backamount.Text =dr["backamount"].ToString();
				otheramount.Text =dr["otheramount"].ToString();
				Benifit.Text =dr["Benifit"].ToString();
			}
			myDB.DisposeD();
			dr.Close();
		}

		/// <summary>
		/// Returns true when the order has no Income row yet, which tells Button7_Click to insert
		/// rather than update.
		/// </summary>
		private bool Nothisid()
		{
			string SqlStr="";
			SqlStr="select * from  [Income] where Melvovex_TalbeTra_id='"+SqlText(Melvovex_TalbeTra_Id.Text) +"' ";
			ADOHelper myDB=new ADOHelper();
			OleDbDataReader dr=myDB.ExecuteRead(SqlStr);
			if(dr.Read())    
			{
				dr.Close();
				myDB.DisposeD();
				return false;
			}
			else
			{
				return true;
			}
		}

		private void ButtonCost_Click(object sender, System.EventArgs e)
		{
			// Copies the total cost stored by BindDbGrid2 into the other-costs box, so
			// Button6_Click can subtract it from the order amount.
			otheramount.Text=Session["unpayamount"].ToString();
		}
        
	}
}
