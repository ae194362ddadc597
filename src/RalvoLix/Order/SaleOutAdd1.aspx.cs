/*
 * Shows one sales shipment header with its detail lines, and lets the user do four things: confirm
 * or undo shipment of one selected line, soft-delete the whole document, add notes and manage
 * attached files, and export a mail-merged Word or HTML document. Page_Load finds the header id
 * from the "id" query value, from header fields passed in the query string, or from
 * Session["Bjid"]. It then fills the header (BindBj), the line chosen by "mid" (BindPro) and the
 * grids. Between postbacks the header id lives in the Melvovex_TalbeTra_Id label and
 * Session["Bjid"], and the selected line id lives in Label9. Write handlers build SQL text through
 * SqlText and SqlNumber, run it with ADOHelper, then rebind what changed.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.OleDb;
using WebHelp;
using Aspose.Word;
using VelsaTor.Include;

namespace RalvoLix.Order
{
	/// <summary>
	/// SaleOutAdd1 的摘要说明。
	/// </summary>
	public class SaleOutAdd1 : System.Web.UI.Page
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
		protected System.Web.UI.WebControls.Label Melvovex_TalbeTra_SEmployee;
		protected System.Web.UI.WebControls.Label Label15;
		protected System.Web.UI.WebControls.Label Melvovex_TalbeTra_SDepartment;
		protected System.Web.UI.WebControls.Label Label23;
		protected System.Web.UI.WebControls.Label Melvovex_TalbeTra_Storehouse;
		protected System.Web.UI.WebControls.Label Label25;
		protected System.Web.UI.WebControls.Label Melvovex_TalbeTra_STime;
		protected System.Web.UI.WebControls.Label Label24;
		protected System.Web.UI.WebControls.Label Melvovex_TalbeTra_OutType;
		protected System.Web.UI.WebControls.Label Label27;
		protected System.Web.UI.WebControls.Label Melvovex_TalbeTra_TranType;
		protected System.Web.UI.WebControls.Label Label26;
		protected System.Web.UI.WebControls.Label Melvovex_TalbeTra_Address;
		protected System.Web.UI.WebControls.Label Label14;
		protected System.Web.UI.WebControls.Label Info;
		protected System.Web.UI.WebControls.Label Label16;
		protected System.Web.UI.WebControls.Label SInfo;
		protected System.Web.UI.WebControls.Button Button2;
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
		protected System.Web.UI.WebControls.Label Label22;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_MarketPrice;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_AgentPrice;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_SInfo;
		protected System.Web.UI.WebControls.Label Msg;
		protected System.Web.UI.WebControls.Button Btmodify;
		protected System.Web.UI.WebControls.Button Button3;
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.Button Button4;
		protected System.Web.UI.WebControls.Button BtCancel;
		protected System.Web.UI.WebControls.DataGrid DataGridNote;
		protected System.Web.UI.WebControls.Label Label40;
		protected System.Web.UI.WebControls.DataGrid DataGridFile;
		protected System.Web.UI.WebControls.Button BtFile;
		protected System.Web.UI.WebControls.Button BtNote;
		protected System.Web.UI.WebControls.TextBox Textbox2;
		protected System.Web.UI.WebControls.Label Label35;
		protected System.Web.UI.WebControls.DropDownList DropDownList1;

		/// <summary>
		/// Page_Load overwrites this from the header label at the start of every request, so the
		/// export queries use the displayed header id rather than this initial text.
		/// </summary>
		private string TestOrderId = "XS20050418001";
		protected System.Web.UI.WebControls.DataGrid DGValidate;

		/// <summary>
		/// Set only in Button1_Click, just before OpenDoc combines it with the template file name.
		/// </summary>
		private string curPath;
		protected System.Web.UI.WebControls.Label Label28;
		protected System.Web.UI.WebControls.TextBox huoqi;
		protected System.Web.UI.WebControls.Label Label29;
		protected System.Web.UI.WebControls.TextBox thisin;
	
		/// <summary>
		/// Doubles each single quote so the value can sit inside a quoted SQL literal, e.g. O'Neil
		/// becomes O''Neil. Null becomes an empty string.
		/// </summary>
		private static string SqlText(string value)
		{
			return value == null ? "" : value.Replace("'", "''");
		}

		/// <summary>
		/// Round-trips the text through decimal with invariant culture, so only text decimal.Parse
		/// accepts reaches the SQL, e.g. " 1,200.50" becomes "1200.50". Null, empty or non-numeric
		/// text throws, which aborts the calling handler before its SQL runs.
		/// </summary>
		private static string SqlNumber(string value)
		{
			return decimal.Parse(value, System.Globalization.CultureInfo.InvariantCulture).ToString(System.Globalization.CultureInfo.InvariantCulture);
		}

		private void Page_Load(object sender, System.EventArgs e)
		{
			// Runs on postbacks too, so the export handler sees the header id restored from view
			// state.
			TestOrderId=Melvovex_TalbeTra_Id.Text;
			// 在此处放置用户代码以初始化页面
			if(!Page.IsPostBack)
			{
				// Returning false from the browser confirm cancels the postback, so BtCancel_Click
				// only runs when the user accepts.
				BtCancel.Attributes["OnClick"]="{return confirm('撤销该销售出货单将无法还原，确定吗？');}";	
				
				// Both line buttons stay disabled unless a detail line is selected through "mid".
				Btmodify.Enabled=false;
				Button4.Enabled=false;
				// Without "id", header fields may arrive in the query string. Otherwise the header
				// id from Session["Bjid"] is reused; if that is also missing, ToString throws.
				if(Request.QueryString["id"]==null)
				{
					if(Request.QueryString["Melvovex_TalbeTra_Id"]!=null)
					{
						// Query values are HTML-encoded before display. BindBj then replaces them
						// with the stored row, so they only remain when no matching header is
						// found.
						Melvovex_TalbeTra_Id.Text=Server.HtmlEncode(Request.QueryString["Melvovex_TalbeTra_Id"]);
						Melvovex_TalbeTra_Oldid.Text=Server.HtmlEncode(Request.QueryString["Melvovex_TalbeTra_Oldid"]);
						Session["Bjid"]=Melvovex_TalbeTra_Id.Text;
						Melvovex_TalbeTra_Client.Text=Server.HtmlEncode(Request.QueryString["Melvovex_TalbeTra_Client"]);
						Melvovex_TalbeTra_Employee.Text=Server.HtmlEncode(Request.QueryString["Melvovex_TalbeTra_Employee"]);
						Melvovex_TalbeTra_SEmployee.Text=Server.HtmlEncode(Request.QueryString["Melvovex_TalbeTra_SEmployee"]);
						Melvovex_TalbeTra_Storehouse.Text=Server.HtmlEncode(Request.QueryString["Melvovex_TalbeTra_Storehouse"]);
						Melvovex_TalbeTra_Department.Text=Server.HtmlEncode(Request.QueryString["Melvovex_TalbeTra_Department"]);
						Melvovex_TalbeTra_SDepartment.Text=Server.HtmlEncode(Request.QueryString["Melvovex_TalbeTra_SDepartment"]);
						Melvovex_TalbeTra_Time.Text=Server.HtmlEncode(Request.QueryString["Melvovex_TalbeTra_Time"]);
						Melvovex_TalbeTra_STime.Text=Server.HtmlEncode(Request.QueryString["Melvovex_TalbeTra_STime"]);
						Melvovex_TalbeTra_OutType.Text=Server.HtmlEncode(Request.QueryString["Melvovex_TalbeTra_OutType"]);
						Melvovex_TalbeTra_TranType.Text=Server.HtmlEncode(Request.QueryString["Melvovex_TalbeTra_TranType"]);
						Melvovex_TalbeTra_Address.Text=Server.HtmlEncode(Request.QueryString["Melvovex_TalbeTra_Address"]);
						Info.Text=Server.HtmlEncode(Request.QueryString["Melvovex_TalbeTra_Info"]);
					
						BindBj(Melvovex_TalbeTra_Id.Text);
					}
					else
						BindBj(Session["Bjid"].ToString());
				}
				else
				{
					Melvovex_TalbeTra_Id.Text=Server.HtmlEncode(Request.QueryString["id"]);
					BindBj(Melvovex_TalbeTra_Id.Text);
					Session["Bjid"]=Melvovex_TalbeTra_Id.Text;
					

					// Both branches that load a specific header set the same page title text.
					Label1.Text="出库单";	
					
				}
				// BindPro re-decides which of Btmodify and Button4 is enabled from the line's
				// IsInStorehouse value. If no line matches, both stay enabled from the two lines
				// above.
				if(Request.QueryString["mid"]!=null)
				{
					Button4.Enabled=true;
					Btmodify.Enabled=true;
					Label9.Text=Server.HtmlEncode(Request.QueryString["mid"]);
					BindPro(Request.QueryString["mid"]);
					
					if(Session["Bjid"]!=null)
						BindBj(Session["Bjid"].ToString());
					else
						BindBj(Melvovex_TalbeTra_Id.Text);
					Label1.Text="出库单";	
				}
				// The detail grid, file grid and note grid are all keyed on the header id now in
				// the label.
				BindDbGrid2(Melvovex_TalbeTra_Id.Text);


				BindDbGridFile();
				BindDbGridNote();
				
				// Price and amount boxes are hidden, but BindPro still fills them and Btmodify
				// still reads the amount box when it writes stock rows.
				Melvovex_TalbeTra_Amount.Visible=false;
				Melvovex_TalbeTra_Price.Visible=false;
				Label8.Visible=false;
				Label10.Visible=false;


	
			}
		}
		
		/// <summary>
		/// Loads the header's non-deleted detail lines ordered by line id, and sums quantity and
		/// amount into the footers. For example, quantities 3 and 5 with amounts 30.00 and 12.50
		/// give footers 8 and 42.50. A null quantity or amount makes Convert throw.
		/// </summary>
		private void BindDbGrid2(string id)
		{
			string StrSql="select * from Melvovex_TalbeTra_SaleDetail where Melvovex_TalbeTra_FId='"+SqlText(id)+"'"
				+" and  DeleteFlag='N' " ;
			StrSql+=" order by Melvovex_TalbeTra_Id " ;

			
			DataSet MyDataSet = new DataSet();
			

			ADOHelper ADOSearch=new ADOHelper();
			MyDataSet=ADOSearch.ExecuteGet(StrSql);
			int SumNum=0;
			decimal SumAmount=0;
			for(int i=0; i < MyDataSet.Tables[0].Rows.Count; i++)
			{
				SumNum+=Convert.ToInt32(MyDataSet.Tables[0].Rows[i]["Melvovex_TalbeTra_Num"]);
				SumAmount+=Convert.ToDecimal(MyDataSet.Tables[0].Rows[i]["Melvovex_TalbeTra_Amount"]);
			}

			// Indexes 1, 4, 6 and 7 follow the grid's declared column order. The amount footer is
			// computed, but column 7 is hidden just below along with column 6.
			Datagrid2.Columns[1].FooterText=" 合计("+Melvovex_TalbeTra_Id.Text +")";
			Datagrid2.Columns[4].FooterText=SumNum.ToString();
			Datagrid2.Columns[7].FooterText=SumAmount .ToString();
		
			Datagrid2.Columns[6].Visible=false ;
			Datagrid2.Columns[7].Visible=false ;

			
			ADOSearch.DisposeD();
			
			// Session["PageSizeB"] must already hold a number; if it is absent, ToString throws.
			Datagrid2.PageSize = Convert.ToInt32(Session["PageSizeB"].ToString());
			Datagrid2.DataSource=MyDataSet.Tables[0].DefaultView ;
			Datagrid2.DataBind();
			// Items.Count counts only the rows on the current page, not the whole result.
			Lgrid.Text="当前页有"+Datagrid2.Items.Count+"条记录; 当前设置"+Datagrid2.PageSize+"条记录/每页";
			
			
			// Stores the header id again so a later visit without query values reopens this
			// header.
			Session["Bjid"]=Melvovex_TalbeTra_Id.Text;

		}
		/// <summary>
		/// Reads the first non-deleted header row with this id into the labels. When nothing
		/// matches, the labels keep whatever text they already had.
		/// </summary>
		private void BindBj(string id)
		{

			string StrSql="select * from Melvovex_TalbeTra_Sale where Melvovex_TalbeTra_Id='"+SqlText(id)+"' and  DeleteFlag='N' ";
			

			OleDbDataReader MyReader2;
			ADOHelper ADORead2=new ADOHelper();
			MyReader2=ADORead2.ExecuteRead(StrSql);
			if(MyReader2.Read())
			{
				Melvovex_TalbeTra_Id.Text=MyReader2["Melvovex_TalbeTra_Id"].ToString();
				Melvovex_TalbeTra_Oldid.Text=MyReader2["Melvovex_TalbeTra_Oldid"].ToString();
				Melvovex_TalbeTra_Client.Text=MyReader2["Melvovex_TalbeTra_Client"].ToString();
				Melvovex_TalbeTra_Employee.Text=MyReader2["Melvovex_TalbeTra_Employee"].ToString();
				Melvovex_TalbeTra_Department.Text=MyReader2["Melvovex_TalbeTra_Department"].ToString();
				Melvovex_TalbeTra_SEmployee.Text=MyReader2["Melvovex_TalbeTra_SEmployee"].ToString();
				Melvovex_TalbeTra_SDepartment.Text=MyReader2["Melvovex_TalbeTra_SDepartment"].ToString();
				Melvovex_TalbeTra_Storehouse.Text=MyReader2["Melvovex_TalbeTra_Storehouse"].ToString();
				Melvovex_TalbeTra_Time.Text=MyReader2["Melvovex_TalbeTra_Time"].ToString();
				Melvovex_TalbeTra_STime.Text=MyReader2["Melvovex_TalbeTra_STime"].ToString();

				Info.Text=MyReader2["Melvovex_TalbeTra_Info"].ToString();
				SInfo.Text=MyReader2["Melvovex_TalbeTra_SInfo"].ToString();
				Melvovex_TalbeTra_OutType.Text=MyReader2["Melvovex_TalbeTra_OutType"].ToString();
				Melvovex_TalbeTra_TranType.Text=MyReader2["Melvovex_TalbeTra_TranType"].ToString();
				Melvovex_TalbeTra_Address.Text=MyReader2["Melvovex_TalbeTra_Address"].ToString();
			}
			ADORead2.DisposeD();
			MyReader2.Close();

		}
		/// <summary>
		/// Loads one detail line by its own numeric id (not the header FId) into the edit boxes. A
		/// non-numeric id throws in SqlNumber; no matching row leaves the boxes and button states
		/// unchanged.
		/// </summary>
		private void BindPro(string id)
		{
			string StrSql="select * from Melvovex_TalbeTra_SaleDetail where Melvovex_TalbeTra_Id="+SqlNumber(id)+" and  DeleteFlag='N' ";
			

			OleDbDataReader MyReader2;
			ADOHelper ADORead2=new ADOHelper();
			MyReader2=ADORead2.ExecuteRead(StrSql);
			if(MyReader2.Read())
			{
				
				Melvovex_TalbeTra_Product.Text=MyReader2["Melvovex_TalbeTra_Product"].ToString();
				Melvovex_TalbeTra_Unit.Text=MyReader2["Melvovex_TalbeTra_Unit"].ToString();
				Melvovex_TalbeTra_Spec.Text=MyReader2["Melvovex_TalbeTra_Spec"].ToString();
				Melvovex_TalbeTra_Productid.Text=MyReader2["Melvovex_TalbeTra_Productid"].ToString();		
	
				Melvovex_TalbeTra_Price.Text=MyReader2["Melvovex_TalbeTra_Price"].ToString();
				huoqi.Text=MyReader2["huoqi"].ToString();
				thisin.Text=MyReader2["thisin"].ToString();
				Melvovex_TalbeTra_Num.Text=MyReader2["Melvovex_TalbeTra_Num"].ToString();
				Melvovex_TalbeTra_Amount.Text=MyReader2["Melvovex_TalbeTra_Amount"].ToString();
	
				Melvovex_TalbeTra_Info.Text=MyReader2["Melvovex_TalbeTra_Info"].ToString();
				Melvovex_TalbeTra_SInfo.Text=MyReader2["Melvovex_TalbeTra_SInfo"].ToString();
				
				
				// 'Y' means the line is already confirmed, so only undo (Button4) is allowed. Any
				// other value allows only confirming (Btmodify). The comparison is exact and
				// case-sensitive.
				if(MyReader2["IsInStorehouse"].ToString()=="Y")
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
			ADORead2.DisposeD();
			MyReader2.Close();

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
			this.Button2.Click += new System.EventHandler(this.Button2_Click);
			this.Datagrid2.SelectedIndexChanged += new System.EventHandler(this.Datagrid2_SelectedIndexChanged);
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
		/// Soft-deletes the header, all its detail lines and the stock rows carrying the header id
		/// by setting DeleteFlag to 'Y' in one three-statement batch. The grids are not rebound, so
		/// old lines stay visible until the page is reloaded.
		/// </summary>
		private void BtCancel_Click(object sender, System.EventArgs e)
		{
			ADOHelper Myexc = new ADOHelper();
			
			string StrSql="update Melvovex_TalbeTra_Sale set DeleteFlag='Y' " 
				+ "where Melvovex_TalbeTra_Id='"+SqlText(Melvovex_TalbeTra_Id.Text)+"';";
			
			StrSql+="update Melvovex_TalbeTra_SaleDetail set DeleteFlag='Y' " 
				+ "where Melvovex_TalbeTra_FId='"+SqlText(Melvovex_TalbeTra_Id.Text)+"';";

			StrSql+="update Melvovex_TalbeTra_StoreProduct set DeleteFlag='Y' where Melvovex_TalbeTra_Id='"+SqlText(Melvovex_TalbeTra_Id.Text)+"';";
			
			// The log entry is written before the update and stores the SQL with single quotes
			// swapped for another quote character. A missing Session["Name"] or
			// Session["Department"] throws here, so nothing is updated.
			VelsaTor.Include.Include.LogDo(Session["Name"].ToString(),"删除",Session["Department"].ToString(),"删除单据" + StrSql.Replace("'","“") );
			Myexc.ExecuteUpdate(StrSql);	
			Myexc.DisposeD();
		
			Msg.Text="已成功删除记录";

			
		}
		/// <summary>
		/// Returns true when no non-deleted stock row exists for this header id and product id.
		/// Btmodify uses this to choose between inserting a stock row and updating the existing
		/// one. A non-numeric product id throws before the query.
		/// </summary>
		private bool Nothisid()
		{
			string strexc;
			strexc="select * from  [Melvovex_TalbeTra_StoreProduct] where DeleteFlag='N' and "
				+ " Melvovex_TalbeTra_id='"+SqlText(Melvovex_TalbeTra_Id.Text)+ "'"
				+ " and Melvovex_TalbeTra_Productid="+SqlNumber(Melvovex_TalbeTra_Productid.Text)+"" ;
				
			OleDbDataReader MyReader;
			ADOHelper Myexc = new ADOHelper();
			MyReader=Myexc.ExecuteRead(strexc);	
			if(MyReader.Read())
			{
				MyReader.Close();
				Myexc.DisposeD();
				return false;
			}
			MyReader.Close();
			Myexc.DisposeD();
			return true;
		}

		/// <summary>
		/// Confirms shipment of the selected line (Label9). When the entered this-time quantity
		/// equals the line quantity, the line is marked IsInStorehouse 'Y' and the full quantity
		/// goes to stock. Otherwise only the note, huoqi and thisin are saved, and the stock row
		/// gets thisin. Example: Num 10 with thisin 10 marks the line and stores 10; thisin 4
		/// leaves it unmarked and stores 4.
		/// </summary>
		private void Btmodify_Click(object sender, System.EventArgs e)
		{
			ADOHelper Myexc = new ADOHelper();
			string strexc;
            // Both sides are parsed as decimals, so "10" and "10.0" count as equal. Empty text
            // throws before any SQL is built.
            if (Convert.ToDecimal(thisin.Text) == Convert.ToDecimal(Melvovex_TalbeTra_Num.Text))
			{
                strexc = "update Melvovex_TalbeTra_SaleDetail set  Melvovex_TalbeTra_SInfo='"+SqlText(Melvovex_TalbeTra_SInfo.Text)+"',"
					+ "IsInStorehouse='Y',thisin="+SqlNumber(Melvovex_TalbeTra_Num.Text)
					+ " where Melvovex_TalbeTra_Id="+SqlNumber(Label9.Text)+";" ;
				//商品入库信息
				if(Nothisid())
				{
					// Values must stay in the same order as the column list. The detail line id
					// goes into BuyOrderDetailID, storehouse id is fixed at 1 and client id at 0,
					// the employee column takes SEmployee, and Info takes the header's SInfo label
					// rather than the line's note box.
					strexc+="INSERT INTO Melvovex_TalbeTra_StoreProduct";
					strexc+="(BuyOrderDetailID,Melvovex_TalbeTra_Storehouseid, Melvovex_TalbeTra_Storehouse, ";
					strexc+="Melvovex_TalbeTra_Productid, Melvovex_TalbeTra_Product, Melvovex_TalbeTra_Id,Melvovex_TalbeTra_Spec, ";
					strexc+="Melvovex_TalbeTra_OId, Melvovex_TalbeTra_Time, Melvovex_TalbeTra_Num, ";
					strexc+="Melvovex_TalbeTra_Amount, Melvovex_TalbeTra_Type, Melvovex_TalbeTra_Class, ";
					strexc+="Melvovex_TalbeTra_Client, Melvovex_TalbeTra_Clientid, Melvovex_TalbeTra_Employee, ";
					strexc+="Melvovex_TalbeTra_Department, Melvovex_TalbeTra_Info, Melvovex_TalbeTra_IsPublic, ";
					strexc+="DeleteFlag) VALUES (" + SqlNumber(Label9.Text) + ",1,'"+SqlText(Melvovex_TalbeTra_Storehouse.Text)+"'";
					strexc+=",'"+SqlText(Melvovex_TalbeTra_Productid.Text)+"','"+SqlText(Melvovex_TalbeTra_Product.Text)+"','"+SqlText(Melvovex_TalbeTra_Id.Text)+"','"+SqlText(Melvovex_TalbeTra_Spec.Text)+"'";
					// DateTime.Now.ToString formats the time with the server's current culture.
					strexc+=",'"+SqlText(Melvovex_TalbeTra_Oldid.Text)+"','"+DateTime.Now.ToString()+"',"+SqlNumber(Melvovex_TalbeTra_Num.Text)+",";
					strexc+= SqlNumber(Melvovex_TalbeTra_Amount.Text) +",'-','销售出货'";
					strexc+=",'"+SqlText(Melvovex_TalbeTra_Client.Text)+"',0,'"+SqlText(Melvovex_TalbeTra_SEmployee.Text)+"'";
					strexc+=",'"+SqlText(Melvovex_TalbeTra_Department.Text)+"','"+SqlText(SInfo.Text)+"','Y','N')";
				}
				else
				{
					// An existing stock row gets only its quantity changed; its amount and other
					// columns keep the values from when it was inserted.
					strexc+="update Melvovex_TalbeTra_StoreProduct set Melvovex_TalbeTra_Num="+SqlNumber(Melvovex_TalbeTra_Num.Text)+""
						+ " where  Melvovex_TalbeTra_id='"+SqlText(Melvovex_TalbeTra_Id.Text)+ "'"
						+ " and Melvovex_TalbeTra_Productid="+SqlNumber(Melvovex_TalbeTra_Productid.Text)+";"  ;
				}
			}
			else
			{
				// Partial shipment keeps IsInStorehouse as it was and records huoqi along with the
				// this-time quantity.
				strexc="update Melvovex_TalbeTra_SaleDetail set  Melvovex_TalbeTra_SInfo='"+SqlText(Melvovex_TalbeTra_SInfo.Text)+"',huoqi='"+SqlText(huoqi.Text)+"',"
					+ "thisin="+SqlNumber(thisin.Text) +" where Melvovex_TalbeTra_Id="+SqlNumber(Label9.Text) +";";
				//商品入库信息
				if(Nothisid())
				{
					strexc+="INSERT INTO Melvovex_TalbeTra_StoreProduct";
					strexc+="(BuyOrderDetailID,Melvovex_TalbeTra_Storehouseid, Melvovex_TalbeTra_Storehouse, ";
					strexc+="Melvovex_TalbeTra_Productid, Melvovex_TalbeTra_Product, Melvovex_TalbeTra_Id,Melvovex_TalbeTra_Spec, ";
					strexc+="Melvovex_TalbeTra_OId, Melvovex_TalbeTra_Time, Melvovex_TalbeTra_Num, ";
					strexc+="Melvovex_TalbeTra_Amount, Melvovex_TalbeTra_Type, Melvovex_TalbeTra_Class, ";
					strexc+="Melvovex_TalbeTra_Client, Melvovex_TalbeTra_Clientid, Melvovex_TalbeTra_Employee, ";
					strexc+="Melvovex_TalbeTra_Department, Melvovex_TalbeTra_Info, Melvovex_TalbeTra_IsPublic, ";
					strexc+="DeleteFlag) VALUES (" + SqlNumber(Label9.Text) + ",1,'"+SqlText(Melvovex_TalbeTra_Storehouse.Text)+"'";
					strexc+=",'"+SqlText(Melvovex_TalbeTra_Productid.Text)+"','"+SqlText(Melvovex_TalbeTra_Product.Text)+"','"+SqlText(Melvovex_TalbeTra_Id.Text)+"','"+SqlText(Melvovex_TalbeTra_Spec.Text)+"'";
					// The stock row's quantity is the this-time quantity here, not the line's full
					// quantity.
					strexc+=",'"+SqlText(Melvovex_TalbeTra_Oldid.Text)+"','"+DateTime.Now.ToString()+"',"+SqlNumber(thisin.Text)+",";
					strexc+= SqlNumber(Melvovex_TalbeTra_Amount.Text) +",'-','销售出货'";
					strexc+=",'"+SqlText(Melvovex_TalbeTra_Client.Text)+"',0,'"+SqlText(Melvovex_TalbeTra_SEmployee.Text)+"'";
					strexc+=",'"+SqlText(Melvovex_TalbeTra_Department.Text)+"','"+SqlText(SInfo.Text)+"','Y','N')";
				}
				else
				{
					strexc+="update Melvovex_TalbeTra_StoreProduct set Melvovex_TalbeTra_Num="+SqlNumber(thisin.Text)+""
						+ " where  Melvovex_TalbeTra_id='"+SqlText(Melvovex_TalbeTra_Id.Text)+ "'"
						+ " and Melvovex_TalbeTra_Productid="+SqlNumber(Melvovex_TalbeTra_Productid.Text)+";"  ;
				}
			}
			// The detail update and the stock insert or update go out together as one batch.
			Myexc.ExecuteUpdate(strexc);	
			Myexc.DisposeD();
Msg.Text=Melvovex_TalbeTra_Product.Text+" 已成功确认出库";
			
			// Rebinding the line after the write flips the button states once IsInStorehouse has
			// become 'Y'.
			BindDbGrid2(Melvovex_TalbeTra_Id.Text);
			BindPro(Label9.Text);
		}

		private void Button3_Click(object sender, System.EventArgs e)
		{
			Response.Redirect("SaleOut.aspx");
		}

		/// <summary>
		/// Sets the Aspose.Word license from the bin folder, then builds the merged document.
		/// Dropdown index 0 sends Word and index 1 sends HTML; any other index sends nothing, yet
		/// the response still ends. Response.End stops the request so the normal page markup is not
		/// appended after the document.
		/// </summary>
		private void Button1_Click(object sender, System.EventArgs e)
		{	
			string licPath =MapPath("../bin")+ "//Aspose.Word.lic";
			Aspose.Word.Word.SetLicense(licPath,this);
			curPath = MapPath("../Documents");
			
			string file="out"+ this.Melvovex_TalbeTra_Id.Text;
			Aspose.Word.Document doc = CreateInvoiceFromDataSet();
			
			if(DropDownList1.SelectedIndex==0) VelsaTor.DemoUtil.SendToBrowser(doc,file,"word",this);
			if(DropDownList1.SelectedIndex==1) VelsaTor.DemoUtil.SendToBrowser(doc,file,"html",this);
			Response.End();
			
		}

		
		/// <summary>
		/// Loads three tables named Orders, OrderDetails and OrderTotals, all filtered by
		/// TestOrderId. ExecuteWithRegions fills each region of the LeavesSt.doc template whose
		/// name matches a table name, so these table names must match the template's regions.
		/// </summary>
		private Aspose.Word.Document CreateInvoiceFromDataSet()
		{
			DataSet ds = new DataSet();
			ds.Tables.Add(GetTestOrder());
			ds.Tables.Add(GetTestOrderDetails());
			ds.Tables.Add(GetTestOrderTotals());
									
			Aspose.Word.Document doc = OpenDoc("LeavesSt.doc");
			doc.MailMerge.ExecuteWithRegions(ds);
								
			return doc;
		}
		/// <summary>
		/// Uses its own OleDb connection from AppSettings rather than ADOHelper. Fill opens the
		/// closed connection as needed, and the finally block closes it on both success and
		/// exception. The table name passed in becomes the DataTable's name, which the mail merge
		/// matches.
		/// </summary>
		private DataTable ExecuteDataTable(string tableName, string commandText)
		{
			OleDbConnection conn = null;
			try 
			{
				conn = new OleDbConnection(this.GetConnString());
				OleDbCommand cmd = new OleDbCommand(commandText, conn);
				OleDbDataAdapter adapter = new OleDbDataAdapter(cmd);
				DataTable dataTable = new DataTable(tableName);	
				adapter.Fill(dataTable);
				return dataTable;
			}
			finally
			{
				if (conn != null)
					conn.Close();
			}
		}
		
		/// <summary>
		/// Joins curPath and the file name with a backslash, so curPath must be set first.
		/// </summary>
		private Aspose.Word.Document OpenDoc(string fileName)
		{		
			Aspose.Word.Word w=new Aspose.Word.Word();
			return w.Open(String.Format( "{0}\\{1}",curPath,fileName ) );
		}	
		
		/// <summary>
		/// Returns null when the ConnectionString key is not in appSettings.
		/// </summary>
		private string GetConnString()
		{
			return ConfigurationSettings.AppSettings["ConnectionString"];
		}
		
		/// <summary>
		/// Reads the header row for TestOrderId into a table named for the Orders merge region.
		/// </summary>
		private DataTable GetTestOrder()
		{
			return ExecuteDataTable("Orders", string.Format(
				"SELECT * FROM Orders WHERE Melvovex_TalbeTra_id = '{0}'", SqlText(TestOrderId)
				));
		}
		
		/// <summary>
		/// Reads the detail rows for the same id into the OrderDetails merge table.
		/// </summary>
		private DataTable GetTestOrderDetails()
		{
			return ExecuteDataTable("OrderDetails", string.Format(
				"SELECT * FROM OrderDetails WHERE Melvovex_TalbeTra_ID = '{0}' ", SqlText(TestOrderId)
				));			
		}
		/// <summary>
		/// Reads the totals for the same id into the OrderTotals merge table.
		/// </summary>
		private DataTable GetTestOrderTotals()
		{
			return ExecuteDataTable("OrderTotals", string.Format(
				"SELECT * FROM OrderTotals WHERE Melvovex_TalbeTra_id='{0}'", SqlText(TestOrderId)
				));			
		}

		/// <summary>
		/// Sets DeleteFlag of one detail line to the given flag; the integer id goes straight into
		/// the SQL text.
		/// </summary>
		private void DoDelete(int id,string YorN)
		{
			ADOHelper Myexc = new ADOHelper();
			string strexc;
			
			strexc="update Melvovex_TalbeTra_SaleDetail set DeleteFlag='"+SqlText(YorN)+"' "
				+ "where Melvovex_TalbeTra_Id="+id+"";
			Myexc.ExecuteUpdate(strexc);	
			Myexc.DisposeD();
			
		}

		/// <summary>
		/// Marks every detail line of the header as IsInStorehouse 'Y' without writing any stock
		/// rows. The filter has no DeleteFlag condition, so soft-deleted lines change too.
		/// </summary>
		private void Button2_Click(object sender, System.EventArgs e)
		{
			ADOHelper Myexc = new ADOHelper();
			string strexc=" update Melvovex_TalbeTra_SaleDetail set IsInStorehouse='Y' "
				+ " where Melvovex_TalbeTra_FId='"+SqlText(Melvovex_TalbeTra_Id.Text)+"'";
			Myexc.ExecuteUpdate(strexc);	
			Myexc.DisposeD();
			BindDbGrid2(Melvovex_TalbeTra_Id.Text);
		}

		/// <summary>
		/// Undoes confirmation of the selected line by setting IsInStorehouse back to 'N' and
		/// saving its note. Stock rows are left as they are. BindPro then re-enables Btmodify.
		/// </summary>
		private void Button4_Click(object sender, System.EventArgs e)
		{
			ADOHelper Myexc = new ADOHelper();
			string strexc;
			strexc="update Melvovex_TalbeTra_SaleDetail set IsInStorehouse='N', Melvovex_TalbeTra_SInfo='"+SqlText(Melvovex_TalbeTra_SInfo.Text)+"' "
				+ " where Melvovex_TalbeTra_Id="+SqlNumber(Label9.Text)+";"; 
			
			Myexc.ExecuteUpdate(strexc);	
			Myexc.DisposeD();
			Msg.Text=Melvovex_TalbeTra_Product.Text +" 已撤销操作";
			BindDbGrid2(Melvovex_TalbeTra_Id.Text);
			BindPro(Label9.Text);
		}

		/// <summary>
		/// Copies grid columns 1 to 8 (headers and cell text) into a table in Session["PrintInfo"];
		/// table column j takes grid cell j+1. Only rows on the current page are copied. Header
		/// values then go to the print page in the query string.
		/// </summary>
		private void Button5_Click(object sender, System.EventArgs e)
		{
			DataTable table=new DataTable();
			DataRow newRow;
			for(int i=1;i<9;i++) 
			{
				table.Columns.Add(new DataColumn(Datagrid2.Columns[i].HeaderText, typeof(string)));  
			}			
			for(int i=0;i<Datagrid2.Items.Count;i++)
			{
				newRow=table.NewRow();
				for(int j=0;j<8;j++)	newRow[j] = Datagrid2.Items[i].Cells[j+1].Text ;
				table.Rows.Add(newRow);
			}
			Session["PrintInfo"]=table;
			Response.Redirect("BuyPrePrint.aspx?t1=销售出货单&t2="+Melvovex_TalbeTra_Id.Text+"&t3="+Melvovex_TalbeTra_Oldid.Text+"&t4="+Melvovex_TalbeTra_Client.Text+"&t5="+Melvovex_TalbeTra_SDepartment.Text+"&t6="+Melvovex_TalbeTra_SEmployee.Text+"&t7="+Melvovex_TalbeTra_STime.Text+"&t8=0&t9=0&t15="+SInfo.Text+"&t16="+Melvovex_TalbeTra_OutType.Text+"&t17="+Melvovex_TalbeTra_TranType.Text+"&t18="+Melvovex_TalbeTra_Address.Text+"&t19="+Melvovex_TalbeTra_Storehouse.Text+"");
			
		}

		/// <summary>
		/// Adds a note for this header with the same type text the note grid filters on, so it
		/// shows up after rebinding. Convert.ToString turns a missing session value into an empty
		/// string instead of throwing.
		/// </summary>
		private void BtNote_Click(object sender, System.EventArgs e)
		{
			ADOHelper Myexc = new ADOHelper();
			string strexc="insert into "
				+ "Melvovex_TalbeTra_Note(Melvovex_TalbeTra_Name,Melvovex_TalbeTra_Type,"
				+ "Melvovex_TalbeTra_ObjectId,Melvovex_TalbeTra_Employee,"
				+ "Melvovex_TalbeTra_Department,Melvovex_TalbeTra_Time,"
				+ "Melvovex_TalbeTra_Status,DeleteFlag) "
				+ "values ('"+SqlText(this.Textbox2.Text)+"','销售',"
				+ "'"+SqlText(this.Melvovex_TalbeTra_Id.Text)+"',"
				+ "'"+SqlText(Convert.ToString(Session["Name"])) +"',"
				+ "'"+SqlText(Convert.ToString(Session["Department"]))+"',"
				+ "'"+DateTime.Now.ToString()+"',"
				+ "'采购入货','N')";
			
			Myexc.ExecuteUpdate(strexc);	
			Myexc.DisposeD();
			Msg.Text="已成功发表留言！";
			BindDbGridNote();
		}

		/// <summary>
		/// Sends the header id and the current absolute URL (URL-encoded) to the upload page, along
		/// with fixed type and status text.
		/// </summary>
		private void BtFile_Click(object sender, System.EventArgs e)
		{
			Response.Redirect("../include/fileup.aspx?thisid="+Melvovex_TalbeTra_Id.Text+"&url="+Server.UrlEncode(Request.Url.AbsoluteUri)+"&filetype=销售&Status=相关文件");
		}
		
		/// <summary>
		/// Lists non-deleted file records for this header, newest first. Session["PageSizeS"] must
		/// already hold a number.
		/// </summary>
		private void BindDbGridFile()
		{

			
			string strSql="select * from Melvovex_TalbeTra_Url where DeleteFlag='N' and Melvovex_TalbeTra_Type='销售' and Melvovex_TalbeTra_ObjectId='"+SqlText(Melvovex_TalbeTra_Id.Text)+"'" ;
			strSql+=" order by Melvovex_TalbeTra_Time desc";
			
			DataSet MyDataSet  = new DataSet();
			ADOHelper ADOSearch=new ADOHelper();
			MyDataSet=ADOSearch.ExecuteGet(strSql);
			ADOSearch.DisposeD();
			
			DataGridFile.PageSize = Convert.ToInt32(Session["PageSizeS"].ToString());
			DataGridFile.DataSource=MyDataSet.Tables[0].DefaultView ;
			DataGridFile.DataBind();

			
		}
		
		/// <summary>
		/// Lists non-deleted notes for this header, newest first, paged by the same session value
		/// as the file grid.
		/// </summary>
		private void BindDbGridNote()
		{
			string strSql="select * from Melvovex_TalbeTra_Note where DeleteFlag='N' and Melvovex_TalbeTra_Type='销售' and Melvovex_TalbeTra_ObjectId='"+SqlText(Melvovex_TalbeTra_Id.Text)+"'" ;
			
			strSql+=" order by Melvovex_TalbeTra_Time desc";

			DataSet MyDataSet = new DataSet();
			ADOHelper ADOSearch=new ADOHelper();
			MyDataSet=ADOSearch.ExecuteGet(strSql);
			ADOSearch.DisposeD();


			DataGridNote.PageSize = Convert.ToInt32(Session["PageSizeS"].ToString());
			DataGridNote.DataSource=MyDataSet.Tables[0].DefaultView ;
			DataGridNote.DataBind();
		}

		/// <summary>
		/// The first cell of the clicked row must hold the numeric file record id. The row is
		/// removed with DELETE rather than flagged, then the grid is rebound.
		/// </summary>
		private void DataGridFile_DeleteCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			ADOHelper Myexc = new ADOHelper();
			string strexc="delete  from Melvovex_TalbeTra_Url "
				+ " where Melvovex_TalbeTra_Id="+SqlNumber(e.Item.Cells[0].Text);
			Myexc.ExecuteUpdate(strexc);	
			Myexc.DisposeD();
			BindDbGridFile();
		}
		/// <summary>
		/// Wired to selection changes, but the body does nothing beyond the postback itself.
		/// </summary>
		private void Datagrid2_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			
		}
	}
}
