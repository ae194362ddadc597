/*
 * Serves a page that shows and edits one price report: a header whose id sits in a label, a grid
 * of detail lines, and lists of notes and attached files for that report. On first load Page_Load
 * works out the report id from the query string or Session["Bjid"], fills the header through
 * BindBj, can load one detail line into the edit form through BindPro, and binds the detail grid;
 * the note and file grids are rebound on every request. The button handlers build SQL text with
 * SqlText and SqlNumber, run it through ADOHelper, then rebind the affected grid. Button1_Click
 * exports the report by mail-merging two queried tables into a Word template with Aspose.Word.
 */
namespace RalvoLix.Order
{
	using System;
	using System.Data;
	using System.Data.OleDb;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using WebHelp;
	using System.Collections;
	using System.Globalization;
	using Aspose.Word;
	using VelsaTor;


	public class PriceReportAdd1 : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.Label Label17;
		/// <summary>
		/// Holds the current report id; every query, insert and redirect on the page is keyed on
		/// this label's text, which view state carries across postbacks.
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
		protected System.Web.UI.WebControls.Label Label22;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.Label Label3;
		protected System.Web.UI.WebControls.Label Info;
		protected System.Web.UI.WebControls.Label Label4;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Product;
		protected System.Web.UI.WebControls.Label Label5;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Unit;
		protected System.Web.UI.WebControls.Label Label6;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Spec;
		protected System.Web.UI.WebControls.Label Label7;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_MarketPrice;
		protected System.Web.UI.WebControls.Label Label8;
		protected System.Web.UI.WebControls.Label Label10;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Info;
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.DataGrid Datagrid2;
		protected System.Web.UI.WebControls.Label Melvovex_TalbeTra_Code;
		protected System.Web.UI.WebControls.Label Lgrid;
		protected System.Web.UI.WebControls.CheckBox Melvovex_TalbeTra_IsPublic;
		protected System.Web.UI.WebControls.Label Msg;
		protected System.Web.UI.WebControls.Button Btmodify;
		/// <summary>
		/// Holds the id of the detail line being edited, taken from the "mid" query value;
		/// Btmodify_Click uses it as the key of its UPDATE.
		/// </summary>
		protected System.Web.UI.WebControls.Label Label9;
		protected System.Web.UI.WebControls.Button BtAdd;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Productid;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Price;
		protected System.Web.UI.WebControls.DataGrid DataGridNote;
		protected System.Web.UI.WebControls.DataGrid DataGridFile;
		protected System.Web.UI.WebControls.Button BtFile;
		protected System.Web.UI.WebControls.Button BtNote;
		protected System.Web.UI.WebControls.TextBox Textbox2;
		protected System.Web.UI.WebControls.Label Label35;
		protected System.Web.UI.WebControls.Label Label13;
		protected System.Web.UI.WebControls.Label Label11;
		protected System.Web.UI.WebControls.TextBox price1;
		protected System.Web.UI.WebControls.Label Label12;
		protected System.Web.UI.WebControls.TextBox base1;
		protected System.Web.UI.WebControls.Label Label25;
		protected System.Web.UI.WebControls.TextBox price2;
		protected System.Web.UI.WebControls.Label Label26;
		protected System.Web.UI.WebControls.TextBox base2;
		protected System.Web.UI.WebControls.Label Label27;
		protected System.Web.UI.WebControls.TextBox price3;
		protected System.Web.UI.WebControls.Label Label28;
		protected System.Web.UI.WebControls.TextBox Huoqi;
		protected System.Web.UI.WebControls.TextBox base3;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_AgentPrice;
		protected System.Web.UI.WebControls.DataGrid DGValidate;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_PId;
		protected System.Web.UI.WebControls.Button BtCancel;
		protected System.Web.UI.WebControls.Button BtnDelete;
		protected System.Web.UI.WebControls.DropDownList DropDownList1;
		protected System.Web.UI.WebControls.Button Button3;


		/// <summary>
		/// Replaced at the start of every Page_Load by the report id label's text, so the export
		/// queries in GetTestOrder and GetTestOrderDetails run against the report shown on the
		/// page.
		/// </summary>
		private string TestOrderId = "Bj20050518005";
		/// <summary>
		/// Template folder for the export, set in Button1_Click before OpenDoc joins a template
		/// name onto it.
		/// </summary>
		private string curPath;
		protected System.Web.UI.WebControls.TextBox band;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Spec1;
		protected System.Web.UI.WebControls.Label Label14;
		protected System.Web.UI.WebControls.Label Label15;
		protected System.Web.UI.WebControls.TextBox psize;
		protected System.Web.UI.WebControls.TextBox packing;
		protected System.Web.UI.WebControls.Label Label16;

		/// <summary>
		/// Quotes a value for use inside a SQL string literal by doubling each single quote, so
		/// O'Neil becomes O''Neil; null becomes an empty string.
		/// </summary>
		private static string SqlText(string value)
		{
			return value==null ? "" : value.Replace("'","''");
		}
		/// <summary>
		/// Returns the text unchanged when it parses as an invariant-culture decimal, else the SQL
		/// keyword NULL. For example "12.5" gives 12.5, while "abc", null or "1,000" give NULL,
		/// because NumberStyles.Float does not allow thousands separators.
		/// </summary>
		private static string SqlNumber(string value)
		{
			decimal number;
			if(value!=null && decimal.TryParse(value,NumberStyles.Float,CultureInfo.InvariantCulture,out number))
				return value;
			return "NULL";
		}

		/// <summary>
		/// Runs on every request, but only the first load sets up the header, the edit form and the
		/// detail grid; later postbacks rely on view state for those.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			TestOrderId= Melvovex_TalbeTra_Id.Text;
			// On first load the page takes one of three entry shapes: "id" alone, a full set of
			// header values in the query string, or neither, in which case the id from
			// Session["Bjid"] is used.
			if(!IsPostBack)
			{
				// Client-side confirm dialogs; when the user cancels, the script returns false and
				// the postback for the delete or cancel button does not happen.
				BtnDelete.Attributes["OnClick"]="{return confirm('确定要将选择项放进回收站？');}";
				BtCancel.Attributes["OnClick"]="{return confirm('撤销该报价单将无法还原，确定吗？');}";
				Btmodify.Enabled=false;
				if(Request.QueryString["id"]==null)
				{
					// Header values arrive in the query string and are shown right away; BindBj
					// then overwrites them with the stored row if one exists.
					if(Request.QueryString["Melvovex_TalbeTra_Id"]!=null)
					{
						Melvovex_TalbeTra_Id.Text=Server.HtmlEncode(Request.QueryString["Melvovex_TalbeTra_Id"]);
						Session["Bjid"]=Melvovex_TalbeTra_Id.Text;
						Melvovex_TalbeTra_Client.Text=Server.HtmlEncode(Request.QueryString["Melvovex_TalbeTra_Client"]);
						Melvovex_TalbeTra_Employee.Text=Server.HtmlEncode(Request.QueryString["Melvovex_TalbeTra_Employee"]);
						Melvovex_TalbeTra_Department.Text=Server.HtmlEncode(Request.QueryString["Melvovex_TalbeTra_Department"]);
						Melvovex_TalbeTra_Time.Text=Server.HtmlEncode(Request.QueryString["Melvovex_TalbeTra_Time"]);
						Info.Text=Server.HtmlEncode(Request.QueryString["Melvovex_TalbeTra_Info"]);
						if(Request.QueryString["Melvovex_TalbeTra_IsPublic"]=="Y")
							Melvovex_TalbeTra_IsPublic.Checked=true;
						else
							Melvovex_TalbeTra_IsPublic.Checked=false;
						// Session["Bjid"] must already hold an id on this branch, or the ToString
						// call throws.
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
					Label1.Text="报价单";
				}
				// A "mid" value switches the page into edit mode for one detail line: Modify is
				// enabled, Add is disabled and the line is loaded into the form.
				if(Request.QueryString["mid"]!=null)
				{
					Btmodify.Enabled=true;
					Label9.Text=Server.HtmlEncode(Request.QueryString["mid"]);
					BindPro(Request.QueryString["mid"]);
					if(Session["Bjid"]!=null)
						BindBj(Session["Bjid"].ToString());
					else
						BindBj(Melvovex_TalbeTra_Id.Text);
					Label1.Text="报价单";
					BtAdd.Enabled=false;

				}
				// The detail grid is bound only on first load; later postbacks keep its items
				// through view state until a handler calls BindDbGrid2 again.
				BindDbGrid2(Melvovex_TalbeTra_Id.Text);
				CheckBox Ckb;
				TextBox tb;
				// Pre-checks the delete box of each row whose hidden TextBox1 carries "Y" in its
				// AccessKey.
				for(int i=0;i<Datagrid2.Items.Count;i++)
				{
					Ckb=(CheckBox)Datagrid2.Items[i].FindControl("ChkDelete");
					tb=(TextBox)Datagrid2.Items[i].FindControl("TextBox1");
					if(tb.AccessKey=="Y")
						Ckb.Checked=true;
				}
			}
			// The file and note grids are rebound on every request, after the id label has its
			// value, so they always list items for the current report.
			BindDbGridFile();
			BindDbGridNote();
		}
		/// <summary>
		/// Loads the live detail lines of a report and totals them. The two price columns are
		/// summed over all returned rows, not just the visible page: market prices of 10 and 15.5
		/// give a footer of 25.5. Footer text is set before DataBind so it is rendered.
		/// </summary>
		private void BindDbGrid2(string id)
		{
			string Strsql="select * from Melvovex_TalbeTra_PriceReportDetail where Melvovex_TalbeTra_FId='"+SqlText(id)+"' and  DeleteFlag='N' ";
			Strsql+=" order by Melvovex_TalbeTra_Id ";
			DataSet objSet=new DataSet();
			ADOHelper Aa=new ADOHelper();
			objSet=Aa.ExecuteGet(Strsql);
			decimal Total1=0;
			decimal Total2=0;
			for(int i=0;i<objSet.Tables[0].Rows.Count;i++)
			{
				Total1+=Convert.ToDecimal(objSet.Tables[0].Rows[i]["Melvovex_TalbeTra_MarketPrice"]);
				Total2+=Convert.ToDecimal(objSet.Tables[0].Rows[i]["Melvovex_TalbeTra_AgentPrice"]);
			}
			Datagrid2.Columns[0].FooterText="合计：";

			Datagrid2.Columns[4].FooterText=Total1.ToString();
			Datagrid2.Columns[5].FooterText=Total2.ToString();

			Aa.DisposeD();
			// Session["PageSizeB"] must hold an integer page size, or this line throws.
			Datagrid2.PageSize=Convert.ToInt32(Session["PageSizeB"].ToString());
			Datagrid2.DataSource=objSet.Tables[0].DefaultView;
			Datagrid2.DataBind();
			Lgrid.Text="当前页有"+Datagrid2.Items.Count.ToString()+"条记录; 当前设置"+Datagrid2.PageSize.ToString()+"条记录/每页";
			Session["Bjid"]=Melvovex_TalbeTra_Id.Text;
		}
		/// <summary>
		/// Fills the header labels from the first live report row with the given id; if there is no
		/// match the labels keep their current values.
		/// </summary>
		private void BindBj(string id)
		{
			string Strsql="select * from Melvovex_TalbeTra_PriceReport where Melvovex_TalbeTra_Id='"+SqlText(id)+"' and  DeleteFlag='N' ";
			ADOHelper Aa=new ADOHelper();
			System.Data.OleDb.OleDbDataReader objSet=Aa.ExecuteRead(Strsql);
			if(objSet.Read())
			{
				Melvovex_TalbeTra_Id.Text	=objSet["Melvovex_TalbeTra_Id"].ToString();
				Melvovex_TalbeTra_Client.Text=Server.HtmlEncode(objSet["Melvovex_TalbeTra_Client"].ToString());
				Melvovex_TalbeTra_Employee.Text=Server.HtmlEncode(objSet["Melvovex_TalbeTra_Employee"].ToString());
				Melvovex_TalbeTra_Department.Text=Server.HtmlEncode(objSet["Melvovex_TalbeTra_Department"].ToString());
				Melvovex_TalbeTra_Time.Text=Server.HtmlEncode(objSet["Melvovex_TalbeTra_Time"].ToString());
				Info.Text=Server.HtmlEncode(objSet["Melvovex_TalbeTra_Info"].ToString());
				if(objSet["Melvovex_TalbeTra_IsPublic"].ToString()=="Y")
					Melvovex_TalbeTra_IsPublic.Checked=true;
				else
					Melvovex_TalbeTra_IsPublic.Checked=false;
			}
			Aa.DisposeD();
			objSet.Close();
		}
		/// <summary>
		/// Loads one detail line into the edit form by its numeric id. A non-numeric id turns the
		/// WHERE into "= NULL", which matches no row, so the form stays as it was.
		/// </summary>
		private void BindPro(string id)
		{
			string Strsql="select * from Melvovex_TalbeTra_PriceReportDetail where Melvovex_TalbeTra_Id="+SqlNumber(id)+" and  DeleteFlag='N' ";
			ADOHelper Aa=new ADOHelper();
			System.Data.OleDb.OleDbDataReader objSet=Aa.ExecuteRead(Strsql);
			if(objSet.Read())
			{
				Melvovex_TalbeTra_Product.Text=objSet["Melvovex_TalbeTra_Product"].ToString();
				Melvovex_TalbeTra_Unit.Text=objSet["Melvovex_TalbeTra_Unit"].ToString();
				Melvovex_TalbeTra_Spec.Text=objSet["Melvovex_TalbeTra_Spec"].ToString();
				Melvovex_TalbeTra_MarketPrice.Text=objSet["Melvovex_TalbeTra_MarketPrice"].ToString();
				psize.Text=objSet["psize"].ToString();
				packing.Text=objSet["packing"].ToString();
				price1.Text=objSet["price1"].ToString();
				price2.Text=objSet["price2"].ToString();
				price3.Text=objSet["price3"].ToString();
				base1.Text=objSet["base1"].ToString();
				base2.Text=objSet["base2"].ToString();
				Huoqi.Text=objSet["Huoqi"].ToString();
				Melvovex_TalbeTra_Info.Text=objSet["Melvovex_TalbeTra_Info"].ToString();

			}
			Aa.DisposeD();
			objSet.Close();
		}


		#region Web 窗体设计器生成的代码
		/// <summary>
		/// InitializeComponent runs before base.OnInit so the event handlers are attached before
		/// the Load and click events fire.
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
			this.BtnDelete.Click += new System.EventHandler(this.BtnDelete_Click);
			this.BtAdd.Click += new System.EventHandler(this.Button2_Click);
			this.Btmodify.Click += new System.EventHandler(this.Btmodify_Click);
			this.Button1.Click += new System.EventHandler(this.Button1_Click);
			this.BtCancel.Click += new System.EventHandler(this.BtCancel_Click);
			this.Button3.Click += new System.EventHandler(this.Button3_Click);
			this.BtNote.Click += new System.EventHandler(this.BtNote_Click);
			this.BtFile.Click += new System.EventHandler(this.BtFile_Click);
			this.DataGridFile.DeleteCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.DataGridFile_DeleteCommand);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
		/// <summary>
		/// Exports the report in the format picked in DropDownList1: index 0 sends priceSimp.doc as
		/// Word, 1 price.doc as Word, 2 priceSimp.doc as Excel, 3 price.doc as HTML; any other
		/// index sends nothing.
		/// </summary>
		private void Button1_Click(object sender, System.EventArgs e)
		{
			// Setup Aspose.Word license.
			string ff0=MapPath("../bin")+"//Aspose.Word.lic";
			Aspose.Word.Word.SetLicense(ff0, this);

			// curPath must be set before CreateInvoiceFromDataSet, because OpenDoc builds the
			// template path from it.
			curPath = MapPath("../Documents");

			string filename="Price"+Melvovex_TalbeTra_Id.Text;
			if(DropDownList1.SelectedIndex==0)
			{
				Document newDoc=CreateInvoiceFromDataSet("priceSimp.doc");
				DemoUtil.SendToBrowser(newDoc, filename, "word", this); 
			}
			if(DropDownList1.SelectedIndex==1)
			{
				Document newDoc=CreateInvoiceFromDataSet("price.doc");
				DemoUtil.SendToBrowser(newDoc, filename, "word", this); 
			}
			if(DropDownList1.SelectedIndex==2)
			{
				Document newDoc=CreateInvoiceFromDataSet("priceSimp.doc");
				DemoUtil.SendToBrowser(newDoc, filename, "excel", this); 
			}
			if(DropDownList1.SelectedIndex==3)
			{
				Document newDoc=CreateInvoiceFromDataSet("price.doc");
				DemoUtil.SendToBrowser(newDoc, filename, "html", this); 
			}
			// Ends the response so the page's own markup is not written after the exported
			// document.
			Response.End();
		}

		/// <summary>
		/// The two tables are named "Orders" and "OrderDetails" because ExecuteWithRegions fills
		/// each mail-merge region of the template from the table whose name matches that region.
		/// </summary>
		private Aspose.Word.Document CreateInvoiceFromDataSet(string d)
		{
			DataSet ds = new DataSet();
			ds.Tables.Add(GetTestOrder());
			ds.Tables.Add(GetTestOrderDetails());

			Document doc =OpenDoc(d);
			doc.MailMerge.ExecuteWithRegions(ds);

			return doc;
		}
		/// <summary>
		/// Executes SQL using a configured connection and returns the result as a data table.
		/// </summary>
		/// <param name="tableName">Name of the result table to create.</param>
		/// <param name="commandText">The SQL text to execute.</param>
		/// <returns>A DataTable containing the returned rows.</returns>
		private DataTable ExecuteDataTable(string tableName, string commandText)
		{
			// Fill opens and closes a closed connection itself; the finally block also closes it
			// when the query throws.
			OleDbConnection dbConn = null;
			try
			{
				dbConn = new OleDbConnection(GetConnString());
				OleDbCommand dbComm = new OleDbCommand(commandText, dbConn);
				OleDbDataAdapter adapter = new OleDbDataAdapter(dbComm);
				DataTable table = new DataTable(tableName);
				adapter.Fill(table);

				return table;
			}
			finally
			{
				if (dbConn != null)
					dbConn.Close();
			}
		}
		/// <summary>
		/// Joins the template name onto curPath with a backslash, e.g. curPath\price.doc.
		/// </summary>
		private Document OpenDoc(string fileName)
		{
			Aspose.Word.Word word = new Aspose.Word.Word();
			return word.Open(String.Format("{0}\\{1}", curPath, fileName));
		}
		/// <summary>
		/// Retrieves the configured database connection string.
		/// </summary>
		/// <returns>The connection string from the application settings.</returns>
		private string GetConnString()
		{
			return System.Configuration.ConfigurationSettings.AppSettings["ConnectionString"];
		}
		/// <summary>
		/// Retrieves the price report used for the merge.
		/// </summary>
		/// <returns>A table containing the price report row.</returns>
		private DataTable GetTestOrder()
		{
			// Reads from the Price table, not the Melvovex_TalbeTra_PriceReport table used
			// elsewhere on the page, keyed on TestOrderId.
			return ExecuteDataTable("Orders", String.Format("SELECT * FROM Price WHERE Melvovex_TalbeTra_id = '{0}'", SqlText(TestOrderId)));
		}
		/// <summary>
		/// Retrieves the detail rows of the price report.
		/// </summary>
		/// <returns>A table containing the detail rows.</returns>
		private DataTable GetTestOrderDetails()
		{
			return ExecuteDataTable("OrderDetails", String.Format("SELECT * FROM PriceDetails WHERE Melvovex_TalbeTra_ID = '{0}' ", SqlText(TestOrderId)));
		}
		/// <summary>
		/// Adds a detail line to the current report after validation. Text columns are quoted
		/// through SqlText; market price and PId go in unquoted through SqlNumber, so an empty PId
		/// is stored as NULL. DeleteFlag 'N' makes the new line show up in the grid, which is
		/// rebound so the totals update.
		/// </summary>
		private void Button2_Click(object sender, System.EventArgs e)
		{
			if(!ValidateCustom())
				return;
			ADOHelper Ab=new ADOHelper();
			string Strsql= "insert into Melvovex_TalbeTra_PriceReportDetail(Melvovex_TalbeTra_FId,Melvovex_TalbeTra_Product,Melvovex_TalbeTra_Unit,Melvovex_TalbeTra_Spec,Melvovex_TalbeTra_MarketPrice,Melvovex_TalbeTra_PId,psize,packing,price1,price2,price3,base1,base2,Huoqi,Melvovex_TalbeTra_Info,DeleteFlag) values ('" + SqlText(Melvovex_TalbeTra_Id.Text)+ "','" + SqlText(Melvovex_TalbeTra_Product.Text) + "','" +SqlText(Melvovex_TalbeTra_Unit.Text)+ "','" +SqlText(Melvovex_TalbeTra_Spec.Text)+ "'," +SqlNumber(Melvovex_TalbeTra_MarketPrice.Text)+ "," +SqlNumber(Melvovex_TalbeTra_PId.Text)+ ",'" +SqlText(psize.Text)+ "','" +SqlText(packing.Text)+ "','" +SqlText(price1.Text)+ "','" +SqlText(price2.Text)+ "','" +SqlText(price3.Text)+ "','" +SqlText(base1.Text)+ "','" +SqlText(base2.Text)+ "','" +SqlText(Huoqi.Text)+ "','" +SqlText(Melvovex_TalbeTra_Info.Text)+ "','N')" ;

			Ab.ExecuteUpdate(Strsql);
			Ab.DisposeD();
			Msg.Text="已成功添加记录";
			BindDbGrid2(Melvovex_TalbeTra_Id.Text);
		}
		private void Button3_Click(object sender, System.EventArgs e)
		{
			// Returns to the report list page.
			Response.Redirect("PriceReport.aspx");
		}
		/// <summary>
		/// Sets the delete flag of one detail line to the given value; 'Y' hides it from
		/// BindDbGrid2 and 'N' shows it again.
		/// </summary>
		private void DoDelete(int id,string YorN)
		{
			ADOHelper Ud=new ADOHelper();
			string StrSql;
			StrSql="update Melvovex_TalbeTra_PriceReportDetail set DeleteFlag='"+YorN+"' where Melvovex_TalbeTra_Id="+id+"";
			Ud.ExecuteUpdate(StrSql);
			Ud.DisposeD();
		}
		private void Button4_Click(object sender, System.EventArgs e)
		{

		}

		private void Button5_Click(object sender, System.EventArgs e)
		{

		}

		/// <summary>
		/// Saves the form back to the detail line whose id is in Label9. When Label9 is not numeric
		/// the WHERE becomes "= NULL" and no row changes. The grid is not rebound here, so it shows
		/// the old values until the next rebind.
		/// </summary>
		private void Btmodify_Click(object sender, System.EventArgs e)
		{
			if(!ValidateCustom())
				return;
			ADOHelper Uba=new ADOHelper();
			string Strsql= "update Melvovex_TalbeTra_PriceReportDetail set Melvovex_TalbeTra_Product='" +SqlText(Melvovex_TalbeTra_Product.Text) + "'," ;
			Strsql +=" Melvovex_TalbeTra_Unit='" +SqlText(Melvovex_TalbeTra_Unit.Text)+ "',Melvovex_TalbeTra_Spec='" +SqlText(Melvovex_TalbeTra_Spec.Text) + "'" ;
			Strsql +=" ,Melvovex_TalbeTra_MarketPrice=" +SqlNumber(Melvovex_TalbeTra_MarketPrice.Text) +   ",psize='" +SqlText(psize.Text)+ "',packing='" +SqlText(packing.Text)+ "'," ;
			Strsql += " price1='"+SqlText(price1.Text)+"',base1='"+SqlText(base1.Text)+"'," ;
			Strsql += " price2='"+SqlText(price2.Text)+"',base2='"+SqlText(base2.Text)+"'" ;
			Strsql += " ,price3='"+SqlText(price3.Text)+"',Huoqi='"+SqlText(Huoqi.Text)+"'" ;
			Strsql +=",Melvovex_TalbeTra_Info='" +SqlText(Melvovex_TalbeTra_Info.Text)+ "'" ;
			Strsql +=" where Melvovex_TalbeTra_Id="+SqlNumber(Label9.Text)+"";

			Uba.ExecuteUpdate(Strsql);
			Uba.DisposeD();

			Msg.Text=Server.HtmlEncode(Melvovex_TalbeTra_Product.Text)+" 已成功修改记录";
		}
		/// <summary>
		/// Both add and modify call this first: the product must not be empty and the market price
		/// must be a decimal. Each failed rule comes back as a row in the table, which is shown in
		/// DGValidate; any row stops the save.
		/// </summary>
		private bool ValidateCustom() 
		{ 
			ArrayList Rules=new ArrayList();
			Rules.Add(new ValidateInfo("产品",Melvovex_TalbeTra_Product.Text,CheckType.IsNotEmpty));
			Rules.Add(new ValidateInfo("零售价",Melvovex_TalbeTra_MarketPrice.Text,CheckType.IsDecimal));
			DataTable Dtb=Validator.ValidateList(Rules);
			if(Dtb.Rows.Count>0)
			{
				DGValidate.DataSource=Dtb.DefaultView;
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
		//导出
		private void ButtonP_Click(object sender, System.EventArgs e)
		{
			// Copies grid columns 1 to 5 of the rows on the current page into a string table for
			// the print page, which reads it from Session["PrintInfo"].
			DataTable dtb=new DataTable();
			for(int i=1;i<6;i++)
				dtb.Columns.Add(new DataColumn(Datagrid2.Columns[i].HeaderText,typeof(string)));
			for(int i=0;i<Datagrid2.Items.Count;i++)
			{
				DataRow Row=dtb.NewRow();
				for(int j=0;j<5;j++)
					Row[j]=Datagrid2.Items[i].Cells[j+1].Text;
				dtb.Rows.Add(Row);
			}
			Session["PrintInfo"]=dtb;
			Response.Redirect("BuyPrePrint.aspx?t1=报价单&t2="+Melvovex_TalbeTra_Id.Text+"&t3=&t4="+Melvovex_TalbeTra_Client.Text+"&t5="+Melvovex_TalbeTra_Department.Text+"&t6="+Melvovex_TalbeTra_Employee.Text+"&t7="+Melvovex_TalbeTra_Time.Text+"&t8=0&t9=0&t15="+Info.Text+"");
		}
		//添加留言
		private void BtNote_Click(object sender, System.EventArgs e)
		{
			// Stores a note of type 报价单 for this report, with the author's name and department
			// from the session and the server's current time in the server culture's format, then
			// rebinds the note list.
			ADOHelper Ab=new ADOHelper();
			string Strsql="insert into Melvovex_TalbeTra_Note(Melvovex_TalbeTra_Name,Melvovex_TalbeTra_Type,Melvovex_TalbeTra_ObjectId,Melvovex_TalbeTra_Employee,Melvovex_TalbeTra_Department,Melvovex_TalbeTra_Time,Melvovex_TalbeTra_Status,DeleteFlag) values ('";
			Strsql +=SqlText(Textbox2.Text)+"','报价单','"+SqlText(Melvovex_TalbeTra_Id.Text)+"','"+SqlText(Convert.ToString(Session["Name"]))+"','"+SqlText(Convert.ToString(Session["Department"]))+"','";
			Strsql +=DateTime.Now.ToString()+"','留言','N')" ;

			Ab.ExecuteUpdate(Strsql);
			Ab.DisposeD();
			Msg.Text="已成功发表留言！";
			BindDbGridNote();
		}

		//相关文件
		private void BtFile_Click(object sender, System.EventArgs e)
		{
			// Sends the user to the shared upload page with this report's id and an encoded return
			// URL so the page can come back here.
			Response.Redirect("../include/fileup.aspx?thisid="+Melvovex_TalbeTra_Id.Text+"&url="+Server.UrlEncode(Request.Url.AbsoluteUri)+"&filetype=报价单&Status=相关文件");
		}
		//绑定文件列表
		private void BindDbGridFile()
		{
			// Lists the live files attached to this report, newest first; Session["PageSizeS"]
			// must hold an integer page size.
			string Strsql="select * from Melvovex_TalbeTra_Url where DeleteFlag='N' and Melvovex_TalbeTra_Type='报价单' and Melvovex_TalbeTra_ObjectId='"+SqlText(Melvovex_TalbeTra_Id.Text)+"'"; 
			Strsql+=" order by Melvovex_TalbeTra_Time desc";
			DataSet objSet=new DataSet();
			ADOHelper Aa=new ADOHelper();
			objSet=Aa.ExecuteGet(Strsql);
			Aa.DisposeD();
			DataGridFile.PageSize=Convert.ToInt32(Session["PageSizeS"].ToString());
			DataGridFile.DataSource=objSet.Tables[0].DefaultView;
			DataGridFile.DataBind();
		}
		//绑定留言
		private void BindDbGridNote()
		{
			// Lists the live notes on this report, newest first, using the same page size as the
			// file list.
			string Strsql="select * from Melvovex_TalbeTra_Note where DeleteFlag='N' and Melvovex_TalbeTra_Type='报价单' and Melvovex_TalbeTra_ObjectId='"+SqlText(Melvovex_TalbeTra_Id.Text)+"'"; 
			Strsql+=" order by Melvovex_TalbeTra_Time desc";
			DataSet objSet=new DataSet();
			ADOHelper Aa=new ADOHelper();
			objSet=Aa.ExecuteGet(Strsql);
			Aa.DisposeD();
			DataGridNote.PageSize=Convert.ToInt32(Session["PageSizeS"].ToString());
			DataGridNote.DataSource=objSet.Tables[0].DefaultView;
			DataGridNote.DataBind();
		}
		//删除文件
		private void DataGridFile_DeleteCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			ADOHelper Ua=new ADOHelper();
			// The first cell of the clicked row holds the file record id; this removes the record
			// outright rather than setting its delete flag.
			string Strsql="delete  from Melvovex_TalbeTra_Url where  Melvovex_TalbeTra_Id="+SqlNumber(e.Item.Cells[0].Text);
			Ua.ExecuteUpdate(Strsql);
			Ua.DisposeD();
			BindDbGridFile();
		}

		/// <summary>
		/// Flags the report header as deleted; its detail lines keep their own flags and the page
		/// stays open.
		/// </summary>
		private void BtCancel_Click(object sender, System.EventArgs e)
		{
			ADOHelper Aa=new ADOHelper();
			string Sql="update Melvovex_TalbeTra_PriceReport set DeleteFlag='Y' where Melvovex_TalbeTra_Id='"+SqlText(Melvovex_TalbeTra_Id.Text)+"'";
			Aa.ExecuteUpdate(Sql);
			Aa.DisposeD();
			Msg.Text="已成功删除记录";
		}

		/// <summary>
		/// Writes the checkbox state of every row on the current page: a checked row gets 'Y' and
		/// an unchecked row gets 'N', so unchecking also restores a line. The id comes from
		/// TextBox1's CssClass. After the rebind, lines flagged 'Y' no longer appear.
		/// </summary>
		private void BtnDelete_Click(object sender, System.EventArgs e)
		{
			CheckBox Ckb;
			TextBox tb;
			for(int i=0;i<Datagrid2.Items.Count;i++)
			{
				Ckb=(CheckBox)Datagrid2.Items[i].FindControl("ChkDelete");
				tb=(TextBox)Datagrid2.Items[i].FindControl("TextBox1");
				if(Ckb.Checked)
					DoDelete(Convert.ToInt32(tb.CssClass),"Y");
				else
					DoDelete(Convert.ToInt32(tb.CssClass),"N");
			}
			BindDbGrid2(Melvovex_TalbeTra_Id.Text);
		}
	}
}
