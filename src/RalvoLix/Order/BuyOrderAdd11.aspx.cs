/*
 * Shows one purchase order with its detail lines, payments, notes and attached files, and records
 * payments or refunds against a single detail line. Page_Load works out the order id from the
 * query string or the Bjid session entry. It then fills the header labels through BindBj, loads a
 * chosen line into the edit boxes through BindPro when mid is given, and binds the grids through
 * ExecuteDataTable. The order id label and Label9, which holds the chosen line id, are the state
 * the handlers read on postback. The payment, refund and cancel handlers send SQL batches through
 * ADOHelper and then rebind the grids so totals and lists show the change.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Aspose.Word;
using WebHelp;
using VelsaTor;
namespace RalvoLix.Order
{
	/// <summary>
	/// Page class behind the purchase order screen; the control fields below are matched by name to
	/// the page markup.
	/// </summary>
	public class SaleOrderAdd11 : System.Web.UI.Page
	{
	
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.Label Label17;
		/// <summary>
		/// Holds the current order id; the bind methods and most write handlers key their SQL on
		/// this label's text.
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
		/// Holds the chosen detail line id from the mid query value; Btmodify_Click, Button4_Click
		/// and BindPro parse it with long.Parse, so it must hold a whole number before they run.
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
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_AgentPrice; 
		protected System.Web.UI.WebControls.Label Msg;
		protected System.Web.UI.WebControls.Button Btmodify; 
		protected System.Web.UI.WebControls.Button BtAdd; 
		protected System.Web.UI.WebControls.Button Button3; 
		protected System.Web.UI.WebControls.DropDownList DropDownList2;
		protected System.Web.UI.WebControls.Button Button1;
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
		protected System.Web.UI.WebControls.Button Button4; 
		protected DataGrid DataGridNote; 
		protected Button BtNote; 
		protected TextBox TextBox1; 
		protected Label Label35; 
		protected TextBox Textbox2; 
		protected Button BtFile; 
		protected Button BtCancel;
		protected DataGrid DataGridFile;
		protected Label Label40;
		protected DropDownList DropDownList1; 
		protected DataGrid DGValidate;
        /// <summary>
        /// Folder of the Word templates; Button1_Click sets it before CreateInvoiceFromDataSet
        /// reaches OpenDoc, and it stays null on any other request.
        /// </summary>
        private string curPath;  
        protected DataGrid DataGridPay; 
		
		private void Page_Load(object sender, System.EventArgs e)
		{ 
            // Replaces the field initializer's value on every request, so the Word export queries
            // the order id shown on the page rather than the default.
            TestOrderId = Melvovex_TalbeTra_Id.Text;

		
			if (!Page.IsPostBack)
			{  
                ((WebControl)BtCancel).Attributes["OnClick"] = "{return confirm('撤销该单将无法还原，确定吗？');}"; // 添加删除时的客户端提示信息
                
                // Both line-level buttons start disabled and are enabled further down only when a
                // mid query value selects a detail line.
                Btmodify.Enabled = false;
				Button4.Enabled=false;
				if (Request.QueryString["id"] == null)
				{
					// With neither id nor the full set of header fields in the query, the page
					// falls back to the order kept in Session["Bjid"].
					if (Request.QueryString["Melvovex_TalbeTra_Id"] != null)
					{
						// The query values are HTML-encoded for display; BindBj then overwrites
						// them with the stored row when one matches, so they remain visible only
						// if the database has no such order.
						Melvovex_TalbeTra_Id.Text =Server.HtmlEncode(Request.QueryString["Melvovex_TalbeTra_Id"]);
						Melvovex_TalbeTra_Oldid.Text =Server.HtmlEncode(Request.QueryString["Melvovex_TalbeTra_Oldid"]);
						Session["Bjid"]=Melvovex_TalbeTra_Id.Text ;
						Melvovex_TalbeTra_Client.Text =Server.HtmlEncode(Request.QueryString["Melvovex_TalbeTra_Client"]);
						Melvovex_TalbeTra_Employee.Text =Server.HtmlEncode(Request.QueryString["Melvovex_TalbeTra_Employee"]);
						Melvovex_TalbeTra_Storehouse.Text =Server.HtmlEncode(Request.QueryString["Melvovex_TalbeTra_Storehouse"]);
						Melvovex_TalbeTra_Department.Text =Server.HtmlEncode(Request.QueryString["Melvovex_TalbeTra_Department"]);
						Melvovex_TalbeTra_SEmployee.Text =Server.HtmlEncode(Request.QueryString["Melvovex_TalbeTra_SEmployee"]);
						Melvovex_TalbeTra_SDepartment.Text =Server.HtmlEncode(Request.QueryString["Melvovex_TalbeTra_SDepartment"]);
						Melvovex_TalbeTra_STime.Text =Server.HtmlEncode(Request.QueryString["Melvovex_TalbeTra_STime"]);
						this.SInfo.Text =Server.HtmlEncode(Request.QueryString["Melvovex_TalbeTra_SInfo"]);
						Melvovex_TalbeTra_Time.Text =Server.HtmlEncode(Request.QueryString["Melvovex_TalbeTra_Time"]);
						Info.Text =Server.HtmlEncode(Request.QueryString["Melvovex_TalbeTra_Info"]);
						Melvovex_TalbeTra_Type.Text =Server.HtmlEncode(Request.QueryString["Melvovex_TalbeTra_Type"]);
						Melvovex_TalbeTra_Number.Text =Server.HtmlEncode(Request.QueryString["Melvovex_TalbeTra_Number"]);	
						Melvovex_TalbeTra_OEmployee.Text =Server.HtmlEncode(Request.QueryString["Melvovex_TalbeTra_OEmployee"]);
						Melvovex_TalbeTra_ODepartment.Text =Server.HtmlEncode(Request.QueryString["Melvovex_TalbeTra_ODepartment"]);	
						Melvovex_TalbeTra_OTime.Text =Server.HtmlEncode(Request.QueryString["Melvovex_TalbeTra_OTime"]);
						this.OInfo.Text =Server.HtmlEncode(Request.QueryString["Melvovex_TalbeTra_OInfo"]);
		 
						this.BindBj(Melvovex_TalbeTra_Id.Text);
					}
				else
					{
						// Expects Session["Bjid"] to have been set by an earlier visit; calling
						// ToString on a missing entry throws NullReferenceException.
						this.BindBj(Session["Bjid"].ToString());
					}
                   
				}
				else
				{
					// The order id comes straight from the id query value; BindBj replaces the
					// label with the stored id when the row exists.
					this.Melvovex_TalbeTra_Id.Text=Request.QueryString["id"] ;
					this.BindBj(Melvovex_TalbeTra_Id.Text);
					Session["Bjid"]=Melvovex_TalbeTra_Id.Text ;
				
				}
				
				// The mid value selects one detail line for payment or refund, which is why the
				// two line buttons are enabled here.
				if (Request.QueryString["mid"] != null) 
				{
					Btmodify.Enabled= true;
					Button4.Enabled=true;
					this.Label9.Text = Server.HtmlEncode(Request.QueryString["mid"]);
					// BindPro runs long.Parse on mid, so a value that is not a whole number throws
					// FormatException.
					this.BindPro(Request.QueryString["mid"]);
					// Reloads the header after BindPro, preferring the session id over the label.
					if (Session["Bjid"]!=null)
					{
					 
						this.BindBj(Session["Bjid"].ToString());
					}
					else
					{
						
						this.BindBj(Melvovex_TalbeTra_Id.Text);
					}
				}
				// The detail grid is bound only on first load; the handlers that change detail
				// rows rebind it themselves.
				this.BindDbGrid2(Melvovex_TalbeTra_Id.Text);
			}

		        
		
            
            // These three grids are rebound on every request, postbacks included, before any click
            // handler runs, so a handler that adds rows must bind again to show them.
            this.BindDbGridNote();
			this.BindDbGridPay();
			this.BindDbGridFile();
			
		}

		#region 绑定采购订单

		/// <summary>
		/// Loads the non-deleted detail lines of order id, totals four columns into the grid
		/// footers and cookies, and binds Datagrid2.
		/// </summary>
		private void BindDbGrid2(string id)
		{
			string strSql ="select * from Melvovex_TalbeTra_BuyOrderDetail where Melvovex_TalbeTra_FId=? and  DeleteFlag='N' ";
			strSql+=" order by Melvovex_TalbeTra_Id ";

			DataSet userDataset=new DataSet();
			userDataset.Tables.Add(ExecuteDataTable("BuyOrderDetail", strSql, id));

			// Example: two rows with Num 2 and 3 and Amount 100 and 50.5 give sumNum 5 and
			// sumAmount 150.5; no rows leave all four sums at 0.
			decimal sumNum=0;
			decimal sumAmount=0;
			decimal sumPayAmount=0;
			decimal sumUnAmount=0;
			for(int i=0;i<userDataset.Tables[0].Rows.Count;i++)
			{
				DataRow row=userDataset.Tables[0].Rows[i];
				// Convert.ToInt32 rounds a fractional quantity to the nearest integer, and a
				// DBNull value in any summed column throws InvalidCastException.
				sumNum+=Convert.ToInt32(row["Melvovex_TalbeTra_Num"]);
				sumAmount+=Convert.ToDecimal(row["Melvovex_TalbeTra_Amount"]);
				sumPayAmount+=Convert.ToDecimal(row["Melvovex_TalbeTra_PayAmount"]);
				sumUnAmount+=Convert.ToDecimal(row["Melvovex_TalbeTra_UnAmount"]);
			}

			// These cookies reach Request.Cookies only on the next request, where Button5_Click
			// reads them for the print page.
			Response.Cookies["crmwin"]["intunit"]=sumNum.ToString();
			Response.Cookies["crmwin"]["amount"]=sumAmount.ToString();
			Response.Cookies["crmwin"]["payamount"]=sumPayAmount.ToString();

			// Footer indexes 1, 4, 6, 7 and 8 must line up with the grid's column order in the
			// markup.
			Datagrid2.Columns[1].FooterText=Melvovex_TalbeTra_Id.Text+"付款单合计";
			Datagrid2.Columns[4].FooterText=sumNum.ToString();
			Datagrid2.Columns[6].FooterText=sumAmount.ToString();
			Datagrid2.Columns[7].FooterText=sumPayAmount.ToString();
			Datagrid2.Columns[8].FooterText=sumUnAmount.ToString();

			// Session["PageSizeB"] must be set; a missing entry throws before the grid binds.
			Datagrid2.PageSize =Convert.ToInt32 (Session["PageSizeB"].ToString ());
			Datagrid2.DataSource =userDataset.Tables[0].DefaultView;
			Datagrid2.DataBind();
			Lgrid.Text="当前页有"+Datagrid2.Items.Count+"条记录; 当前设置"+Datagrid2.PageSize+"条记录/每页";
			Session["Bjid"]=Melvovex_TalbeTra_Id.Text ;
		}

		/// <summary>
		/// Copies the first non-deleted header row for id into the header labels.
		/// </summary>
		private void BindBj(string id)
		{
			string strSql ="select * from Melvovex_TalbeTra_BuyOrder where Melvovex_TalbeTra_Id=? and  DeleteFlag='N' ";
			DataTable dt=ExecuteDataTable("BuyOrder", strSql, id);
			// When no row matches, the labels keep whatever they held before, such as the query
			// string values.
			if (dt.Rows.Count > 0)
			{
				DataRow reader=dt.Rows[0];
				Melvovex_TalbeTra_Id.Text =reader["Melvovex_TalbeTra_Id"].ToString();
				Melvovex_TalbeTra_Oldid.Text =reader["Melvovex_TalbeTra_Oldid"].ToString();
				Melvovex_TalbeTra_Client.Text =reader["Melvovex_TalbeTra_Client"].ToString();
				Melvovex_TalbeTra_Employee.Text =reader["Melvovex_TalbeTra_Employee"].ToString();
				Melvovex_TalbeTra_Department.Text =reader["Melvovex_TalbeTra_Department"].ToString();
				Melvovex_TalbeTra_SEmployee.Text =reader["Melvovex_TalbeTra_SEmployee"].ToString();
				Melvovex_TalbeTra_SDepartment.Text =reader["Melvovex_TalbeTra_SDepartment"].ToString();
				Melvovex_TalbeTra_Storehouse.Text =reader["Melvovex_TalbeTra_Storehouse"].ToString();
				Melvovex_TalbeTra_STime.Text =reader["Melvovex_TalbeTra_STime"].ToString();
				this.SInfo.Text =reader["Melvovex_TalbeTra_SInfo"].ToString();
				Melvovex_TalbeTra_Time.Text =reader["Melvovex_TalbeTra_Time"].ToString();
				Info.Text =reader["Melvovex_TalbeTra_Info"].ToString();
				Melvovex_TalbeTra_OEmployee.Text =reader["Melvovex_TalbeTra_OEmployee"].ToString();
				Melvovex_TalbeTra_ODepartment.Text =reader["Melvovex_TalbeTra_ODepartment"].ToString();
				Melvovex_TalbeTra_OTime.Text =reader["Melvovex_TalbeTra_OTime"].ToString();
				this.OInfo.Text =reader["Melvovex_TalbeTra_OInfo"].ToString();
				Melvovex_TalbeTra_Type.Text =reader["Melvovex_TalbeTra_Type"].ToString();
				Melvovex_TalbeTra_Number.Text =reader["Melvovex_TalbeTra_Number"].ToString();
			}
		}

		/// <summary>
		/// Loads one detail line by its own id into the edit boxes used by the payment and refund
		/// handlers.
		/// </summary>
		private void BindPro(string id)
		{
			// long.Parse throws FormatException on a non-numeric id, so only a whole number
			// reaches the SQL text.
			string strSql ="select * from Melvovex_TalbeTra_BuyOrderDetail where Melvovex_TalbeTra_Id="+long.Parse(id)+" and  DeleteFlag='N' ";
			ADOHelper db=new ADOHelper();
			OleDbDataReader reader=db.ExecuteRead(strSql);
			// Reads only the first row; when none matches, the boxes keep their earlier values.
			// ThisAmount is never filled here, so the amount typed by the user stays in place.
			if (reader.Read())
			{
				Melvovex_TalbeTra_Product.Text =reader["Melvovex_TalbeTra_Product"].ToString();
				Melvovex_TalbeTra_Unit.Text =reader["Melvovex_TalbeTra_Unit"].ToString();
				Melvovex_TalbeTra_Spec.Text =reader["Melvovex_TalbeTra_Spec"].ToString();
				Melvovex_TalbeTra_Productid.Text =reader["Melvovex_TalbeTra_Productid"].ToString();
				Melvovex_TalbeTra_Price.Text =reader["Melvovex_TalbeTra_Price"].ToString();
				Melvovex_TalbeTra_Num.Text =reader["Melvovex_TalbeTra_Num"].ToString();
				Melvovex_TalbeTra_PayAmount.Text =reader["Melvovex_TalbeTra_PayAmount"].ToString();
				Melvovex_TalbeTra_UnAmount.Text =reader["Melvovex_TalbeTra_UnAmount"].ToString();
				Melvovex_TalbeTra_Amount.Text =reader["Melvovex_TalbeTra_Amount"].ToString();
				Melvovex_TalbeTra_Info.Text =reader["Melvovex_TalbeTra_Info"].ToString();
				Melvovex_TalbeTra_SInfo.Text =reader["Melvovex_TalbeTra_SInfo"].ToString();
				Melvovex_TalbeTra_OInfo.Text =reader["Melvovex_TalbeTra_OInfo"].ToString();
			}
			// Releases the helper and closes the reader once the boxes are filled.
			db.DisposeD();
			reader.Close();
		}
		#endregion

		#region Web 窗体设计器生成的代码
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
			this.BtAdd.Click += new System.EventHandler(this.BtAdd_Click);
			this.Button1.Click += new System.EventHandler(this.Button1_Click);
			this.BtCancel.Click += new System.EventHandler(this.BtCancel_Click);
			this.Button4.Click += new System.EventHandler(this.Button4_Click);
			this.Button3.Click += new System.EventHandler(this.Button3_Click);
			this.BtNote.Click += new System.EventHandler(this.BtNote_Click);
			this.BtFile.Click += new System.EventHandler(this.BtFile_Click);
			this.DataGridFile.DeleteCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.DataGridFile_DeleteCommand);
			this.DataGridFile.SelectedIndexChanged += new System.EventHandler(this.DataGridFile_SelectedIndexChanged);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion 

        /// <summary>
        /// Soft-deletes the whole order: the header, its detail lines and its payment rows all get
        /// DeleteFlag 'Y', keyed by the order id.
        /// </summary>
        private void BtCancel_Click(object sender, System.EventArgs e)
		{  

			ADOHelper h=new ADOHelper();
			// The three UPDATE statements are joined into one string and sent to ExecuteUpdate as
			// a single batch.
			string strSql ="update Melvovex_TalbeTra_BuyOrder set DeleteFlag='Y' where Melvovex_TalbeTra_Id='"+SqlText(Melvovex_TalbeTra_Id.Text)+"'";
			strSql+="update Melvovex_TalbeTra_BuyOrderDetail set DeleteFlag='Y' where Melvovex_TalbeTra_FId='"+SqlText(Melvovex_TalbeTra_Id.Text)+"'";
			strSql+="update Melvovex_TalbeTra_SaleProduct set DeleteFlag='Y' where Melvovex_TalbeTra_Id='"+SqlText(Melvovex_TalbeTra_Id.Text)+"'";
			// Logs the SQL before running it, with single quotes replaced by full-width quotes;
			// Session Name and Department must exist, or ToString throws.
			VelsaTor.Include.Include.LogDo(Session["Name"].ToString() ,"删除",Session["Department"].ToString(),"删除单据"+strSql.Replace("'","“"));
			h.ExecuteUpdate(strSql);
			h.DisposeD(); 
			this.Msg.Text ="已成功删除记录";

		}

		/// <summary>
		/// Marks every detail line of the order as paid, then rebinds the grid so the footers show
		/// the change.
		/// </summary>
		private void Button2_Click(object sender, System.EventArgs e)
		{  
			
			ADOHelper h=new ADOHelper();
			string strSql ="update Melvovex_TalbeTra_BuyOrderDetail set IsPay='Y' where Melvovex_TalbeTra_FId='"+SqlText(Melvovex_TalbeTra_Id.Text)+"'";
			h.ExecuteUpdate(strSql);
			h.DisposeD();
			this.BindDbGrid2(Melvovex_TalbeTra_Id.Text);
		
		}
	
		/// <summary>
		/// Records a payment on the chosen line: it updates the line's running totals and adds a
		/// payment row that BindDbGridPay lists.
		/// </summary>
		private void Btmodify_Click(object sender, System.EventArgs e)//-----------采购付款
		{
            // Only ThisAmount is checked; Amount and PayAmount are converted without a check, so
            // empty or non-numeric text there throws FormatException.
            if (!ValidateCustom())
            {
                return;
            }
			//将结果更新到DataBase
			ADOHelper h=new ADOHelper();

			//算现在付款数
			decimal c=Convert.ToDecimal(Melvovex_TalbeTra_Amount.Text);
			decimal b=Convert.ToDecimal(Melvovex_TalbeTra_ThisAmount.Text);
			decimal a=Convert.ToDecimal(Melvovex_TalbeTra_PayAmount.Text);
			decimal d;
			// a becomes the new paid total and d the unpaid rest; example: Amount 1000, PayAmount
			// 300 and ThisAmount 200 give a = 500 and d = 500.
			a=b+a;
			d=c-a;

			// Writes the four amounts back to the detail row named by Label9 and sets IsPay to
			// 'Y'.
			string strSql="update Melvovex_TalbeTra_BuyOrderDetail set" ;
			strSql+=" Melvovex_TalbeTra_Amount="+c+"," ;
			strSql+=" Melvovex_TalbeTra_ThisAmount="+b+"," ;
			strSql+=" Melvovex_TalbeTra_PayAmount="+a+"," ;
			strSql+=" Melvovex_TalbeTra_UnAmount="+d+"," ;
			strSql+="Melvovex_TalbeTra_OInfo='"+SqlText(Melvovex_TalbeTra_OInfo.Text) +"',IsPay='Y' where Melvovex_TalbeTra_Id=" +long.Parse(this.Label9.Text) +";";
			
			// The VALUES list below follows this column list position by position, 20 columns in
			// all; adding a column means adding its value at the same place.
			strSql+="INSERT INTO Melvovex_TalbeTra_SaleProduct";
			strSql+="(DetailID,Melvovex_TalbeTra_Productid, Melvovex_TalbeTra_Product, Melvovex_TalbeTra_Id,Melvovex_TalbeTra_Spec, ";
			strSql+="Melvovex_TalbeTra_OId, Melvovex_TalbeTra_Time, Melvovex_TalbeTra_Num, ";
			strSql+="Melvovex_TalbeTra_Amount, Melvovex_TalbeTra_Type, Melvovex_TalbeTra_Class, ";
			strSql+="Melvovex_TalbeTra_TType, Melvovex_TalbeTra_TNumber, ";
			strSql+="Melvovex_TalbeTra_Client, Melvovex_TalbeTra_Clientid, Melvovex_TalbeTra_Employee, ";
			strSql+="Melvovex_TalbeTra_Department, Melvovex_TalbeTra_Info, Melvovex_TalbeTra_IsPublic, ";
            strSql += "DeleteFlag) VALUES (";
		

			strSql+=long.Parse(this.Label9.Text)+
				",'"+SqlText(Melvovex_TalbeTra_Productid.Text)+
				"','"+SqlText(Melvovex_TalbeTra_Product.Text)+
				"','"+SqlText(Melvovex_TalbeTra_Id.Text)+
				"','"+SqlText(Melvovex_TalbeTra_Spec.Text)+"'";
			strSql+=",'"+SqlText(Melvovex_TalbeTra_Oldid.Text)+
				"','"+System.DateTime.Now.ToString()+
				"',"+Convert.ToDecimal(Melvovex_TalbeTra_Num.Text)+"";

            


			// Amount gets only this payment b, Type '-' marks money going out, and Class '采购付款' is
			// the value BindDbGridPay filters on.
			strSql+=","+b +",'-','采购付款'";
		 
			
			strSql+=",'"+SqlText(Melvovex_TalbeTra_Type.Text)+
				"','"+SqlText(Melvovex_TalbeTra_Number.Text)+
				"'";
            
			
			// Clientid is fixed at 0 and Employee takes the OEmployee label.
			strSql+=",'"+SqlText(Melvovex_TalbeTra_Client.Text)+"',0,'"+SqlText(Melvovex_TalbeTra_OEmployee.Text) +"'";
		
			strSql+=",'"+SqlText(Melvovex_TalbeTra_Department.Text)+
				"','"+SqlText(Melvovex_TalbeTra_OInfo.Text)+"','Y','N')";

			// The update and the insert go to ExecuteUpdate as one batch.
			h.ExecuteUpdate(strSql);
			h.DisposeD();
			this.Msg.Text =this.Melvovex_TalbeTra_Product.Text+" 已成功确认付款";

			//重新绑定服务商品订单
			this.BindDbGrid2(Melvovex_TalbeTra_Id.Text);

			//重新绑定付款信息
			this.BindDbGridPay();
			
			// Reloads the line so PayAmount shows the new total; clicking again adds ThisAmount on
			// top of that total once more.
			this.BindPro(this.Label9.Text);

			 

		}

		private void Button3_Click(object sender, System.EventArgs e)
		{
			Response.Redirect("BuyOrder.aspx");
		}

		/// <summary>
		/// Builds a Word document from a template and streams it to the browser as Word or HTML,
		/// according to DropDownList1.
		/// </summary>
		private void Button1_Click(object sender, System.EventArgs e)
		{
            // The license is set before any document is opened, and curPath must be filled before
            // CreateInvoiceFromDataSet calls OpenDoc.
            string licensePath = MapPath("../bin") + "//Aspose.Word.lic";
            Aspose.Word.Word.SetLicense(licensePath, this);
            curPath = MapPath("../Documents");

            string fileName = "buy" + Melvovex_TalbeTra_Id.Text;
            Aspose.Word.Document doc;
            // Index 0 sends the simple template as Word, 1 the standard one as Word, 2 the simple
            // one as HTML and 3 the standard one as HTML; any other index sends no document.
            if (DropDownList1.SelectedIndex == 0)
            {
                doc = CreateInvoiceFromDataSet("Buysimp.doc");
                DemoUtil.SendToBrowser(doc, fileName, "word", this);
            }
            if (DropDownList1.SelectedIndex == 1)
            {
                doc = CreateInvoiceFromDataSet("BuyStd.doc");
                DemoUtil.SendToBrowser(doc, fileName, "word", this);
            }
            if (DropDownList1.SelectedIndex == 2)
            {
                doc = CreateInvoiceFromDataSet("Buysimp.doc");
                DemoUtil.SendToBrowser(doc, fileName, "html", this);
            }
            if (DropDownList1.SelectedIndex == 3)
            {
                doc = CreateInvoiceFromDataSet("BuyStd.doc");
                DemoUtil.SendToBrowser(doc, fileName, "html", this);
            }
            // Ends the response so that no page markup is added after the sent document.
            Response.End();
		}
        #region 构造word

        /// <summary>
        /// Merges the order, detail and total tables for TestOrderId into template d.
        /// </summary>
        private Aspose.Word.Document CreateInvoiceFromDataSet(string d)
        {
            DataSet dataSet = new DataSet();
            dataSet.Tables.Add(GetTestOrder());
            dataSet.Tables.Add(GetTestOrderDetails());
            dataSet.Tables.Add(GetTestOrderTotals());

            Aspose.Word.Document doc = OpenDoc(d);
            // ExecuteWithRegions matches each table to a merge region by table name, so the names
            // Orders, OrderDetails and OrderTotals must match the regions in the template.
            doc.MailMerge.ExecuteWithRegions(dataSet);

            return doc;
        }

        /// <summary>
        /// Runs a query with exactly one placeholder, bound to orderId, and returns the rows as a
        /// table named tableName.
        /// </summary>
        private DataTable ExecuteDataTable(string tableName, string commandText, string orderId)
        {
            OleDbConnection conn = null;
            try
            {
                conn = new OleDbConnection(GetConnString());
                OleDbCommand cmd = new OleDbCommand(commandText, conn);
                // OleDb binds parameters by position, so the name "@id" is ignored and the value
                // fills the single '?' in commandText.
                cmd.Parameters.Add(new OleDbParameter("@id", orderId));
                OleDbDataAdapter adapter = new OleDbDataAdapter(cmd);

                DataTable dt = new DataTable(tableName);
                // Fill opens the connection itself and closes it afterwards; the finally block
                // also closes it when the constructor or Fill throws.
                adapter.Fill(dt);
                return dt;
            }
            finally
            {
                if (conn != null)
                    conn.Close();
            }
        }

        /// <summary>
        /// Opens a template from curPath; with curPath null the path becomes just a backslash
        /// followed by the file name.
        /// </summary>
        private Aspose.Word.Document OpenDoc(string fileName)
        {
            Aspose.Word.Word wordDoc = new Aspose.Word.Word();
            return wordDoc.Open(string.Format("{0}\\{1}", curPath, fileName));
        }

        
        /// <summary>
        /// Reads the OleDb connection string from the ConnectionString app setting.
        /// </summary>
        private string GetConnString()
        {
            return System.Configuration.ConfigurationSettings.AppSettings["ConnectionString"];
        }

        /// <summary>
        /// Doubles each single quote so the text can sit inside a quoted SQL literal; example: it's
        /// becomes it''s. A null argument throws.
        /// </summary>
        private static string SqlText(string s)
        {
            return s.Replace("'", "''");
        }

        /// <summary>
        /// Header data for the Word merge, read from the buy view or table by TestOrderId.
        /// </summary>
        private DataTable GetTestOrder()
        {
            return ExecuteDataTable("Orders", "SELECT * FROM buy WHERE Melvovex_TalbeTra_id = ?", TestOrderId);
        }

        private DataTable GetTestOrderDetails()
        {
            return ExecuteDataTable("OrderDetails", "SELECT * FROM buyDetails WHERE Melvovex_TalbeTra_ID = ? ", TestOrderId);
        }

        private DataTable GetTestOrderTotals()
        {
            return ExecuteDataTable("OrderTotals", "SELECT * FROM buyTotals WHERE Melvovex_TalbeTra_id=?", TestOrderId);
        }

 
        /// <summary>
        /// Sets DeleteFlag on one SaleDetail row to the YorN value given.
        /// </summary>
        private void DoDelete(int id, string YorN)
		{
			ADOHelper h=new ADOHelper();
			string strSql="update Melvovex_TalbeTra_SaleDetail set DeleteFlag='"+YorN+"' where Melvovex_TalbeTra_Id="+id+"";
			h.ExecuteUpdate(strSql);
			h.DisposeD();
		}
        #endregion
    /// <summary>
    /// Overwritten in Page_Load on every request, before any handler reads it.
    /// </summary>
    private string TestOrderId =@"XS20050418001";  
 
 
		private void Melvovex_TalbeTra_ThisAmount_TextChanged(object sender, System.EventArgs e)
		{
		
		}

        /// <summary>
        /// Checks ThisAmount and shows any failures in DGValidate; returns true only when the list
        /// comes back empty.
        /// </summary>
        private bool ValidateCustom()
        {
            System.Collections.ArrayList list = new System.Collections.ArrayList();
            // Two rules for the same field: it must parse as a decimal and must not be empty.
            list.Add(new ValidateInfo("本次付款", Melvovex_TalbeTra_ThisAmount.Text, CheckType.IsDecimal));
            list.Add(new ValidateInfo("本次付款", Melvovex_TalbeTra_ThisAmount.Text, CheckType.IsNotEmpty));
            

            // Validator returns one row per failed rule, so a non-empty table means at least one
            // check failed.
            DataTable dt = Validator.ValidateList(list);
            if (dt.Rows.Count > 0)
           {
                DGValidate.DataSource = dt.DefaultView;
                DGValidate.DataBind();
                DGValidate.Visible = true;
                return false;    //若有验证不能通过，则返回
           }
            else
            {
                DGValidate.Visible = false;
                return true;
            }
        }

		private void Melvovex_TalbeTra_PayAmount_TextChanged(object sender, System.EventArgs e)
		{

	
		}

		/// <summary>
		/// Refunds the chosen line: it resets its payment totals, removes its payment rows and
		/// records a refund in SaleProductCancel.
		/// </summary>
		private void Button4_Click(object sender, System.EventArgs e)
		{  

			ADOHelper h=new ADOHelper();
			// The whole line amount becomes unpaid again and is also the amount written to the
			// refund row.
			decimal c=Convert.ToDecimal(Melvovex_TalbeTra_Amount.Text);

			string strSql="update Melvovex_TalbeTra_BuyOrderDetail set" ;
			// Example: Amount 1000 with 500 paid ends as ThisAmount 0, PayAmount 0 and UnAmount
			// 1000, with IsPay 'N'.
			strSql+=" Melvovex_TalbeTra_ThisAmount=0," ;
			strSql+=" Melvovex_TalbeTra_PayAmount=0," ;
			strSql+=" Melvovex_TalbeTra_UnAmount="+c+"," ;
			strSql+="IsPay='N' , Melvovex_TalbeTra_OInfo='"+SqlText(Melvovex_TalbeTra_OInfo.Text) +"' where Melvovex_TalbeTra_Id=" +long.Parse(this.Label9.Text) +";";
			// Physically deletes every payment row whose DetailID is this line, so those rows
			// leave the payment grid on the next bind.
			strSql+="delete from Melvovex_TalbeTra_SaleProduct where DetailID="+long.Parse(this.Label9.Text)+";";
			
			// The refund row uses the same 20 columns, in the same order, as the payment insert in
			// Btmodify_Click.
			strSql+="INSERT INTO Melvovex_TalbeTra_SaleProductCancel";
			strSql+="(DetailID,Melvovex_TalbeTra_Productid, Melvovex_TalbeTra_Product, Melvovex_TalbeTra_Id,Melvovex_TalbeTra_Spec, ";
			strSql+="Melvovex_TalbeTra_OId, Melvovex_TalbeTra_Time, Melvovex_TalbeTra_Num, ";
			strSql+="Melvovex_TalbeTra_Amount, Melvovex_TalbeTra_Type, Melvovex_TalbeTra_Class, ";
			strSql+="Melvovex_TalbeTra_TType, Melvovex_TalbeTra_TNumber, ";
			strSql+="Melvovex_TalbeTra_Client, Melvovex_TalbeTra_Clientid, Melvovex_TalbeTra_Employee, ";
			strSql+="Melvovex_TalbeTra_Department, Melvovex_TalbeTra_Info, Melvovex_TalbeTra_IsPublic, ";
            strSql += "DeleteFlag) VALUES (";
			strSql+=long.Parse(this.Label9.Text)+
				",'"+SqlText(Melvovex_TalbeTra_Productid.Text)+
				"','"+SqlText(Melvovex_TalbeTra_Product.Text)+
				"','"+SqlText(Melvovex_TalbeTra_Id.Text)+
				"','"+SqlText(Melvovex_TalbeTra_Spec.Text)+"'";
			strSql+=",'"+SqlText(Melvovex_TalbeTra_Oldid.Text)+
				"','"+System.DateTime.Now.ToString()+
				"',"+Convert.ToDecimal(Melvovex_TalbeTra_Num.Text)+"";

            


			// Type '+' and Class '采购退款' set this row apart from payment rows; it goes to a
			// separate table that BindDbGridPay does not read.
			strSql+=","+c +",'+','采购退款'";

			
			strSql+=",'"+SqlText(Melvovex_TalbeTra_Type.Text)+
				"','"+SqlText(Melvovex_TalbeTra_Number.Text)+
				"'";

			
			strSql+=",'"+SqlText(Melvovex_TalbeTra_Client.Text)+"',0,'"+SqlText(Melvovex_TalbeTra_OEmployee.Text) +"'";
		
			// Info takes the SInfo header label, not the OInfo text box used by the payment
			// insert.
			strSql+=",'"+SqlText(Melvovex_TalbeTra_Department.Text)+
				"','"+SqlText(SInfo .Text)+"','Y','N')";
			
			h.ExecuteUpdate(strSql);
			h.DisposeD();
			this.Msg.Text =this.Melvovex_TalbeTra_Product.Text+" 已退订并撤销";

			//重新绑定服务商品订单
			this.BindDbGrid2(Melvovex_TalbeTra_Id.Text);
			
			// Reloads the line so the boxes show the zeroed payment totals.
			this.BindPro(this.Label9.Text);  

		}

		#region 留言管理

		/// <summary>
		/// Adds a note tied to this order, then rebinds the note grid.
		/// </summary>
		private void BtNote_Click(object sender, System.EventArgs e)
		{
			ADOHelper h=new ADOHelper();
             // Type '采购' and ObjectId are the keys BindDbGridNote filters on; the author fields
             // come from session.
             string strSql ="insert into Melvovex_TalbeTra_Note(Melvovex_TalbeTra_Name,Melvovex_TalbeTra_Type,Melvovex_TalbeTra_ObjectId,Melvovex_TalbeTra_Employee,Melvovex_TalbeTra_Department,Melvovex_TalbeTra_Time,Melvovex_TalbeTra_Status,DeleteFlag) values ('"+ SqlText(Textbox2.Text)+ "','采购','"+SqlText(Melvovex_TalbeTra_Id.Text) +"','" + Session["Name"]+ "','" +Session["Department"]+ "','" +System.DateTime.Now + "','采购付款','N')";
            
			h.ExecuteUpdate(strSql);
			h.DisposeD();
			this.Msg.Text ="已成功发表留言！";
			// Page_Load bound this grid before the insert ran, so it is bound again here to show
			// the new note.
			BindDbGridNote();
		}
		/// <summary>
		/// Lists non-deleted notes for this order, newest first; Session["PageSizeS"] must be set.
		/// </summary>
		private void BindDbGridNote()
		{
			string strSql ="select * from Melvovex_TalbeTra_Note where DeleteFlag='N' and Melvovex_TalbeTra_Type='采购' and Melvovex_TalbeTra_ObjectId=?";
			strSql+=" order by Melvovex_TalbeTra_Time desc";

			DataSet userDataset=new DataSet();
			userDataset.Tables.Add(ExecuteDataTable("Note", strSql, Melvovex_TalbeTra_Id.Text));

			DataGridNote.PageSize =Convert.ToInt32 (Session["PageSizeS"].ToString ());
			DataGridNote.DataSource =userDataset.Tables[0].DefaultView;
			DataGridNote.DataBind();
		}
		#endregion

		/// <summary>
		/// Lists the payment rows for this order, newest first, matching the class value that
		/// Btmodify_Click writes.
		/// </summary>
		private void BindDbGridPay()
		{
			string strSql ="select * from Melvovex_TalbeTra_SaleProduct where Melvovex_TalbeTra_Class='采购付款' and DeleteFlag='N' and Melvovex_TalbeTra_Id=?";
			strSql+=" order by Melvovex_TalbeTra_Time desc";
          
			DataSet userDataset=new DataSet();
			userDataset.Tables.Add(ExecuteDataTable("SaleProduct", strSql, Melvovex_TalbeTra_Id.Text));

			DataGridPay .PageSize =Convert.ToInt32 (Session["PageSizeS"].ToString ());
			DataGridPay .DataSource =userDataset.Tables[0].DefaultView;
			DataGridPay .DataBind();
		}

		#region 打印单据

		/// <summary>
		/// Copies the visible detail grid into a DataTable in session and opens the print page with
		/// the header values and totals.
		/// </summary>
		private void Button5_Click(object sender, System.EventArgs e)
		{
			DataTable dt=new DataTable();

			//添加字段名到表中
			for(int i=1;i<10;i++)
			{
				// Columns take header texts 1 to 9; two equal header texts would make Columns.Add
				// throw DuplicateNameException.
				dt.Columns.Add(new DataColumn(Datagrid2.Columns[i].HeaderText,typeof(string)));
			}


			//将DataGrid的值逐行添加到表中
			for(int i=0;i<Datagrid2.Items.Count;i++)
			{
				// Only the rows of the current grid page are copied, since Items holds just that
				// page.
				DataRow dr=dt.NewRow();
				for(int x=0;x<9;x++)
				{
					//第0列是隐含列
					dr[x]=Datagrid2.Items[i].Cells[x+1].Text;
				}
				dt.Rows.Add(dr);
			}

			//存储到session 中
			Session["PrintInfo"]  = dt;

			// The totals come from the cookies that BindDbGrid2 wrote on an earlier response.
			Response.Redirect("BuyPrePrint.aspx?t1=采购付款单&t2="+Melvovex_TalbeTra_Id.Text  +"&t3="+Melvovex_TalbeTra_Oldid.Text  +"&t4=" +Melvovex_TalbeTra_Client.Text+"&t5="+Melvovex_TalbeTra_ODepartment.Text+"&t6="+Melvovex_TalbeTra_OEmployee.Text+"&t7="+Melvovex_TalbeTra_OTime.Text+"&t8="+Request.Cookies["crmwin"]["intunit"]+"&t9="+Request.Cookies["crmwin"]["amount"]+"&t10="+Request.Cookies["crmwin"]["payamount"] +"&t15="+this.OInfo.Text+"&t17="+Melvovex_TalbeTra_Type.Text+"&t18="+Melvovex_TalbeTra_Number.Text);
		}
		#endregion

		/// <summary>
		/// Opens the upload page for this order; filetype '采购' matches the Type filter in
		/// BindDbGridFile.
		/// </summary>
		private void BtFile_Click(object sender, System.EventArgs e)
		{
			 // The current URL is passed URL-encoded so the upload page can link back to this
			 // order.
			 Response.Redirect ("../include/fileup.aspx?thisid="+Melvovex_TalbeTra_Id.Text+"&url="+Server.UrlEncode(Request.Url.AbsoluteUri)  +"&filetype=采购&Status=相关文件");
		}
		/// <summary>
		/// Lists non-deleted file links for this order, newest first, using the same page size
		/// setting as the other lower grids.
		/// </summary>
		private void BindDbGridFile()
		{
			string strSql ="select * from Melvovex_TalbeTra_Url where DeleteFlag='N' and Melvovex_TalbeTra_Type='采购' and Melvovex_TalbeTra_ObjectId=?";
			strSql+=" order by Melvovex_TalbeTra_Time desc";

			DataSet userDataset=new DataSet();
			userDataset.Tables.Add(ExecuteDataTable("Url", strSql, Melvovex_TalbeTra_Id.Text));

			DataGridFile.PageSize =Convert.ToInt32 (Session["PageSizeS"].ToString ());
			DataGridFile.DataSource =userDataset.Tables[0].DefaultView;
			DataGridFile.DataBind();
		}

		private void DataGridFile_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		
		}

		/// <summary>
		/// Permanently deletes a file link row, then rebinds the grid.
		/// </summary>
		private void DataGridFile_DeleteCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			ADOHelper h=new ADOHelper();
			// Cell 0 of the clicked row must hold the link's numeric id, since its text goes
			// straight into the SQL.
			string strSql ="delete  from Melvovex_TalbeTra_Url where  Melvovex_TalbeTra_Id="+e.Item.Cells[0].Text;
			h.ExecuteUpdate(strSql);
			h.DisposeD();
			BindDbGridFile();
		}

		private void Button5_Click_1(object sender, System.EventArgs e){}

		private void BtAdd_Click(object sender, System.EventArgs e)
		{
	 
		}

	}
}
