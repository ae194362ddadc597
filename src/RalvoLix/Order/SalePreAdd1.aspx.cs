/*
 * Shows one sales order header and its line items, and lets the user add, edit and delete lines,
 * cancel or approve the order, set its visibility, post notes, manage attached files and export
 * the order through Word templates. Page_Load takes the order id from the query string (either
 * "id" alone, or "Melvovex_TalbeTra_Id" with the other header fields) or from Session["Bjid"]. It
 * loads the header with BindBj, loads one line into the editor with BindPro when "mid" is given,
 * binds the line grid and applies permission levels. The header label Melvovex_TalbeTra_Id is the
 * shared key: every handler builds its SQL from it, and BindDbGrid2 copies it back into
 * Session["Bjid"].
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.OleDb;
using System.Configuration;

using Aspose.Word;

namespace RalvoLix.Order
{
	/// <summary>
	/// Summary description for SalePreAdd1.
	/// </summary>
	public class SalePreAdd1 : System.Web.UI.Page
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
		protected System.Web.UI.WebControls.Label Label22;
		protected System.Web.UI.WebControls.Label Info;
		protected System.Web.UI.WebControls.Label Label3;
		protected System.Web.UI.WebControls.DataGrid Datagrid2;
		protected System.Web.UI.WebControls.Label Lgrid;
		/// <summary>
		/// Holds the id of the detail row loaded by BindPro from the "mid" query value;
		/// Btmodify_Click updates only the row with this id.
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
		protected System.Web.UI.WebControls.Label Label10; 
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Amount; 
		protected System.Web.UI.WebControls.Label Label13; 
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Info;
		/// <summary>
		/// Unit price in the editor: BindPro fills it from the detail row's Melvovex_TalbeTra_Price
		/// column, the add and modify handlers write it back to that column, and the amount
		/// handlers multiply it by the quantity.
		/// </summary>
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_MarketPrice; 
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_AgentPrice;  
		protected System.Web.UI.WebControls.Label Msg; 
		protected System.Web.UI.WebControls.Button Btmodify; 
		protected System.Web.UI.WebControls.Button BtAdd; 
		protected System.Web.UI.WebControls.Button Button1; 
		protected System.Web.UI.WebControls.Button Button2; 
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Price; 
		protected System.Web.UI.WebControls.Button BtnDelete;
		protected System.Web.UI.WebControls.Button BtCancel;
		protected System.Web.UI.WebControls.DataGrid DataGridNote;
		protected System.Web.UI.WebControls.Label Label40;
		protected System.Web.UI.WebControls.DataGrid DataGridFile;
		protected System.Web.UI.WebControls.Button BtFile;
		protected System.Web.UI.WebControls.Button BtNote;
		protected System.Web.UI.WebControls.TextBox Textbox2;
		protected System.Web.UI.WebControls.Label Label35;
		protected System.Web.UI.WebControls.DataGrid DGValidate;
		/// <summary>
		/// Folder of the Word templates. It is set only in Button1_Click, before
		/// CreateInvoiceFromDataSet runs, and OpenDoc builds the template path from it.
		/// </summary>
		private string curPath;
		/// <summary>
		/// Export choice read by Button1_Click: indexes 0 and 2 use salesimp.doc, 1 and 3 use
		/// salestd.doc; 0 and 1 send Word output, 2 and 3 send HTML.
		/// </summary>
		protected System.Web.UI.WebControls.DropDownList DropDownList1;
		protected System.Web.UI.WebControls.Label Label12;
		protected System.Web.UI.WebControls.TextBox huoqi;
		protected System.Web.UI.WebControls.Button Button3; 
		protected System.Web.UI.WebControls.Button Checked;
		protected System.Web.UI.WebControls.Button BtSetPublic; 
		protected System.Web.UI.WebControls.Button BtSet; 
		
	
		/// <summary>
		/// Order id used by the three export queries; Page_Load overwrites this initial value with
		/// the header label on every request, before any click handler runs, so an export follows
		/// the order on screen.
		/// </summary>
		private string TestOrderId = "XS20050418001";
		private void Page_Load(object sender, System.EventArgs e)
		{
			// On a postback the label already holds the id restored from view state, because Load
			// runs after view state is applied, so the export handler sees the current order.
			TestOrderId = Melvovex_TalbeTra_Id.Text;
			// Put user code to initialize the page here
			if (!IsPostBack)
			{
				// Returning false from the OnClick confirm stops the postback, so the server
				// handlers for delete, cancel and approve run only after the user agrees.
				BtnDelete.Attributes["OnClick"]="{return confirm('确定要删除所选产品？');}";
				BtCancel.Attributes["OnClick"]="{return confirm('撤销该订单将无法还原，确定吗？');}";
				Checked.Attributes["OnClick"]="{return confirm('确定审批通过吗？预订单一旦审批通过将进入下一环节：销售收款单和销售出库单。');}";
				// Modify stays disabled until a detail row has been loaded through "mid", because
				// Btmodify_Click needs Label9 to hold that row's id.
				Btmodify.Enabled=false;

				//根据ID绑定
				if (Request.QueryString["id"]==null)
					if (Request.QueryString["Melvovex_TalbeTra_Id"]!=null)
					{
						// Header fields arrive in the query string and are HTML-encoded into the
						// labels; BindBj right after replaces them with the stored row when one
						// matches the id, and leaves them as they are otherwise.
						Melvovex_TalbeTra_Id.Text=Server.HtmlEncode(Request.QueryString["Melvovex_TalbeTra_Id"]);
						Melvovex_TalbeTra_Oldid.Text=Server.HtmlEncode(Request.QueryString["Melvovex_TalbeTra_Oldid"]);												
						// Remembering the id in the session lets a later request without query
						// values rebind the same order through the else branch.
						Session["Bjid"]=Melvovex_TalbeTra_Id.Text;
						Melvovex_TalbeTra_Client.Text=Server.HtmlEncode(Request.QueryString["Melvovex_TalbeTra_Client"]);
						Melvovex_TalbeTra_Employee.Text=Server.HtmlEncode(Request.QueryString["Melvovex_TalbeTra_Employee"]);
						Melvovex_TalbeTra_Department.Text=Server.HtmlEncode(Request.QueryString["Melvovex_TalbeTra_Department"]);
						Melvovex_TalbeTra_Time.Text=Server.HtmlEncode(Request.QueryString["Melvovex_TalbeTra_Time"]);						
						Info .Text=Server.HtmlEncode(Request.QueryString["Melvovex_TalbeTra_Info"]);
						Melvovex_TalbeTra_Num.Text="1";
						BindBj(Melvovex_TalbeTra_Id.Text);
			
					}
					else
						BindBj(Session["Bjid"].ToString());
				else
				{
					Melvovex_TalbeTra_Num.Text="1";
					// Only the id comes in on this path, so every header label is filled from the
					// database by BindBj.
					Melvovex_TalbeTra_Id.Text=Server.HtmlEncode(Request.QueryString["id"]);
					BindBj(Melvovex_TalbeTra_Id.Text);
					Session["Bjid"]=Melvovex_TalbeTra_Id.Text;
					Label1.Text="销售订单";
				}
				//根据MID绑定
				if (Request.QueryString["mid"]!=null)
				{
					// Loads one detail row into the editor and enables modify. The header is then
					// rebound from the session id, which the branches above have just set or read.
					Melvovex_TalbeTra_Num.Text="1";
					Btmodify.Enabled=true;
					Label9.Text=Server.HtmlEncode(Request.QueryString["mid"]);
					BindPro(Request.QueryString["mid"]);
					if (Session["Bjid"]!=null)
						BindBj(Session["Bjid"].ToString());
					else
						BindBj(Melvovex_TalbeTra_Id.Text);
					Label1.Text="销售订单";
				}
				//根据Id绑定Grid2
				BindDbGrid2(Melvovex_TalbeTra_Id.Text);

				//判断查看权限
				if (Employee.Employee.getint("e2",System.Convert.ToInt32(Session["EmployeeCode"]))<1)
				{
					// An "e2" level below 1 denies the page: the script shows an alert and
					// Response.End stops the response, so no other part of the page is sent.
					string s ="<Script language=javascript>";
					s+=" alert('很抱歉，您没有访问这个页面的权限。');";
					s+="</script>";  
					Response.Write(s);
					Response.End();
				}
				//设置权限
				Btmodify.Visible=false;
				// All editing buttons start hidden and approval starts disabled; the checks below
				// open them by level. An "e2" level of 2 or more shows add, modify, delete and
				// both visibility buttons, and a level above 3 also shows cancel. An "e5" level
				// above 3 enables approval. Example: an "e2" level of 3 gets editing but no
				// cancel.
				BtAdd.Visible=false;
				BtCancel.Visible=false;
				BtnDelete.Visible=false;
				BtSet.Visible=false;
				BtSetPublic.Visible=false;
				Checked.Enabled=false;
				if (Employee.Employee.getint("e2",System.Convert.ToInt32(Session["EmployeeCode"]))>=2)
				{
					Btmodify.Visible=true;
					BtAdd.Visible=true;
					BtnDelete.Visible=true;
					BtSet.Visible=true;
					BtSetPublic.Visible=true;
				}
				if (Employee.Employee.getint("e2",System.Convert.ToInt32(Session["EmployeeCode"]))>3)
					BtCancel.Visible=true;
				//审批预订单
				if (Employee.Employee.getint("e5",System.Convert.ToInt32(Session["EmployeeCode"]))>3)
					Checked.Enabled=true;
				
               
  
			}	
        // These run on every request, postbacks included, so the file and note grids always match
        // the header id currently shown.
        BindDbGridFile();
		BindDbGridNote();
		}
		

		/// <summary>
		/// Builds three tables for the current TestOrderId, opens the named template under curPath
		/// and merges them with ExecuteWithRegions, which fills each merge region from the table of
		/// the same name (Orders, OrderDetails, OrderTotals); curPath must be set before this is
		/// called.
		/// </summary>
		Aspose.Word.Document CreateInvoiceFromDataSet(string fileName)
		{
			//create DataSet
			DataSet ds=new DataSet() ;           
			ds.Tables.Add(GetTestOrder()) ; 
			ds.Tables.Add(GetTestOrderDetails());  
			ds.Tables.Add(GetTestOrderTotals());
			 
			Aspose.Word.Document doc=OpenDoc(fileName);   
			doc.MailMerge.ExecuteWithRegions(ds);

			return doc;
		}


		/// <summary>
		/// Fills a new table named tableName from commandText on a fresh OleDb connection. The
		/// finally block closes the connection whether Fill returns or throws, and the table name
		/// is what the mail-merge regions are matched against.
		/// </summary>
		DataTable ExecuteDataTable(string tableName, string commandText)
		{
			OleDbConnection conn=null;
			try
			{ 
				conn = new OleDbConnection( GetConnString() ); 
				OleDbCommand cmd = new OleDbCommand( commandText, conn); 
				OleDbDataAdapter da = new OleDbDataAdapter(cmd); 
				DataTable table = new DataTable(tableName); 
				da.Fill(table);  
				return table; 
			}
			finally
			{
				if(conn!=null)
					conn.Close();
			}
     	}
		Aspose.Word.Document OpenDoc(string fileName)
		{   
			Aspose.Word.Word word= new Aspose.Word.Word();
			// Joins folder and file with a backslash; for example, a curPath of "D:\web\Documents"
			// and "salestd.doc" give "D:\web\Documents\salestd.doc".
			return word.Open(string.Format("{0}\\{1}",curPath, fileName)); 
		}
 

		string GetConnString()
		{
			// Read on each call from the ConnectionString app setting; only the export queries use
			// it, while the rest of the page goes through WebHelp.ADOHelper.
			return ConfigurationSettings.AppSettings["ConnectionString"];//This value is specific to this demo, for normal working stah, you can follow your common practice.

		}
		DataTable GetTestOrder()
		{
			// The id is passed through Quote, so a single quote in it becomes two and stays inside
			// the string literal.
			return ExecuteDataTable("Orders", string.Format("SELECT * FROM Orders WHERE Melvovex_TalbeTra_id = '{0}'",Quote(TestOrderId))); 
		}

		DataTable GetTestOrderDetails()
		{
			return ExecuteDataTable("OrderDetails", string.Format("SELECT * FROM OrderDetails WHERE Melvovex_TalbeTra_ID = '{0}' ",Quote(TestOrderId)));  
		}

		DataTable GetTestOrderTotals()
		{
			return ExecuteDataTable("OrderTotals", string.Format("SELECT * FROM OrderTotals WHERE Melvovex_TalbeTra_id='{0}'",Quote(TestOrderId)));  
		} 
		/// <summary>
		/// Binds the order's live lines (DeleteFlag 'N'), ordered by line id, and writes totals
		/// into the footers of columns 1, 4 and 6. The totals cover every returned row, not only
		/// the current page. Example: two lines with quantities 2 and 3 and amounts 20 and 45 give
		/// footers "5" and "65".
		/// </summary>
		private void BindDbGrid2(string id)
		{
			string sqlStr="select * from Melvovex_TalbeTra_SaleDetail where Melvovex_TalbeTra_FId='"+Quote(id)+"' and  DeleteFlag='N' " ;
			sqlStr=sqlStr+" order by Melvovex_TalbeTra_Id ";
			DataSet ds=new DataSet();
			WebHelp.ADOHelper dept =new WebHelp.ADOHelper();
			ds=dept.ExecuteGet(sqlStr);

			//统计
			decimal num=0;decimal amount=0;
			// Each row's quantity and amount are converted to decimal and added, so the sums keep
			// the exact decimal values of the data.
			for (int i=0;i<ds.Tables[0].Rows.Count;i++)
			{
				num=num+System.Convert.ToDecimal(ds.Tables[0].Rows[i]["Melvovex_TalbeTra_Num"]);
				amount=amount+System.Convert.ToDecimal(ds.Tables[0].Rows[i]["Melvovex_TalbeTra_Amount"]);
			}
			Datagrid2.Columns[1].FooterText =Melvovex_TalbeTra_Id.Text+"合计";
			Datagrid2.Columns[4].FooterText =num.ToString();
			Datagrid2.Columns[6].FooterText=amount.ToString();
			dept.DisposeD();

			// Page size comes from Session["PageSizeB"], which must already hold a number when
			// this runs.
			Datagrid2.PageSize=System.Convert.ToInt32(Session["PageSizeB"].ToString());
			Datagrid2.DataSource=ds.Tables[0].DefaultView;
			Datagrid2.DataBind();
			
			// Reports how many items the grid holds after binding, together with the page size in
			// use.
			Lgrid.Text="当前页有"+Datagrid2.Items.Count.ToString()+"条记录; 当前设置"+Datagrid2.PageSize.ToString()+"条记录/每页";
			// Keeps Session["Bjid"] equal to the displayed id, so a later request without query
			// values rebinds this order.
			Session["Bjid"]=Melvovex_TalbeTra_Id.Text;
		}
		private void BindBj(string id)
		{
			string sqlStr="select * from Melvovex_TalbeTra_Sale where Melvovex_TalbeTra_Id='"+Quote(id)+"' and  DeleteFlag='N' " ;
			WebHelp.ADOHelper dept =new WebHelp.ADOHelper();
			OleDbDataReader read=dept.ExecuteRead(sqlStr);
			// Only the first matching live header row is used; with no match, for example after
			// the order was cancelled, the labels keep their previous text.
			if (read.Read())
			{
				Melvovex_TalbeTra_Id.Text=read["Melvovex_TalbeTra_Id"].ToString();				
				Melvovex_TalbeTra_Oldid.Text=read["Melvovex_TalbeTra_Oldid"].ToString();
				Melvovex_TalbeTra_Client.Text=read["Melvovex_TalbeTra_Client"].ToString();
				Melvovex_TalbeTra_Employee.Text=read["Melvovex_TalbeTra_Employee"].ToString();
				Melvovex_TalbeTra_Department.Text=read["Melvovex_TalbeTra_Department"].ToString();
				Melvovex_TalbeTra_Time.Text=read["Melvovex_TalbeTra_Time"].ToString();
				Info.Text=read["Melvovex_TalbeTra_Info"].ToString();
				
			}
			dept.DisposeD();
			read.Close();	
		}
		private void BindPro(string id)
		{
			// The id goes through Numeric, so a value that is not a number becomes NULL; the
			// comparison with NULL then matches no row and the editor stays unchanged.
			string sqlStr="select * from Melvovex_TalbeTra_SaleDetail where Melvovex_TalbeTra_Id="+Numeric(id)+" and  DeleteFlag='N' " ;
			WebHelp.ADOHelper dept =new WebHelp.ADOHelper();
			OleDbDataReader read=dept.ExecuteRead(sqlStr);
			if (read.Read())
			{
				Melvovex_TalbeTra_Product.Text=read["Melvovex_TalbeTra_Product"].ToString();
				Melvovex_TalbeTra_Unit.Text=read["Melvovex_TalbeTra_Unit"].ToString();
				Melvovex_TalbeTra_Spec.Text=read["Melvovex_TalbeTra_Spec"].ToString();
				Melvovex_TalbeTra_Productid.Text=read["Melvovex_TalbeTra_Productid"].ToString();
				// The editor's price box is filled from the stored Price column, which is the
				// column the add and modify handlers write it back to.
				Melvovex_TalbeTra_MarketPrice.Text=read["Melvovex_TalbeTra_Price"].ToString();
				Melvovex_TalbeTra_Num.Text=read["Melvovex_TalbeTra_Num"].ToString();
				Melvovex_TalbeTra_Amount.Text=read["Melvovex_TalbeTra_Amount"].ToString();
				Melvovex_TalbeTra_Info.Text=read["Melvovex_TalbeTra_Info"].ToString();
				huoqi.Text=read["huoqi"].ToString();
			}
			dept.DisposeD();
			read.Close();			
		}

		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.Checked.Click += new System.EventHandler(this.Checked_Click);
			this.BtSet.Click += new System.EventHandler(this.BtSet_Click);
			this.BtSetPublic.Click += new System.EventHandler(this.BtSetPublic_Click);
			this.Button3.Click += new System.EventHandler(this.Button3_Click);
			this.Datagrid2.DeleteCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.Datagrid2_DeleteCommand);
			this.Melvovex_TalbeTra_Num.TextChanged += new System.EventHandler(this.Melvovex_TalbeTra_Num_TextChanged);
			this.Melvovex_TalbeTra_MarketPrice.TextChanged += new System.EventHandler(this.Melvovex_TalbeTra_MarketPrice_TextChanged);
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

		//撤销
		private void BtCancel_Click(object sender, System.EventArgs e)
		{
			WebHelp.ADOHelper dept =new WebHelp.ADOHelper();
			// Cancelling only flags the header with DeleteFlag 'Y'. Its detail rows stay, but
			// every query on this page filters on DeleteFlag 'N', so the order no longer loads.
			string sqlStr="update Melvovex_TalbeTra_Sale set DeleteFlag='Y' where Melvovex_TalbeTra_Id='"+Quote(Melvovex_TalbeTra_Id.Text)+"'";//根据ID查找
			dept.ExecuteUpdate(sqlStr);
			dept.DisposeD();			
			Msg.Text="已成功删除记录" ;	
		}

		private void DoDelete(int id)
		{
			WebHelp.ADOHelper dept =new WebHelp.ADOHelper();
			// Removes the detail row outright rather than flagging it; the id is an int, so it can
			// be appended to the SQL directly.
			string sqlStr="delete from Melvovex_TalbeTra_SaleDetail  where Melvovex_TalbeTra_Id="+id+""; 
			dept.ExecuteUpdate(sqlStr);
			dept.DisposeD();
		}

		/// <summary>
		/// Doubles every single quote so the value stays inside a SQL string literal: "O'Neil"
		/// becomes "O''Neil", and null becomes an empty string.
		/// </summary>
		private static string Quote(string value)
		{
			if (value==null) return "";
			return value.Replace("'","''");
		}

		/// <summary>
		/// Returns the trimmed text when it parses as a decimal under the invariant culture with
		/// Float style, and the SQL literal NULL otherwise. Examples: " 12.5 " gives "12.5", "1e3"
		/// gives "1e3", and "1,000" or "abc" gives "NULL" because Float allows no thousands
		/// separator.
		/// </summary>
		private static string Numeric(string value)
		{
			decimal number;
			if (value!=null && decimal.TryParse(value,NumberStyles.Float,CultureInfo.InvariantCulture,out number))
				return value.Trim();
			return "NULL";
		}
		//修改
		private void Btmodify_Click(object sender, System.EventArgs e)
		{
			// Stops before any SQL when a required field is empty or not a decimal; ValidateCustom
			// has already shown the failures in DGValidate.
			if (ValidateCustom()==false) 
			{
				return ;
			} 
        
			WebHelp.ADOHelper dept=new WebHelp.ADOHelper();
			//修改数据库    
			string sqlIn="update Melvovex_TalbeTra_SaleDetail set Melvovex_TalbeTra_Product='"+Quote(Melvovex_TalbeTra_Product.Text)+"',";
			sqlIn=sqlIn+" Melvovex_TalbeTra_Unit='"+Quote(Melvovex_TalbeTra_Unit.Text)+"',Melvovex_TalbeTra_Spec='"+Quote(Melvovex_TalbeTra_Spec.Text)+"',huoqi='"+Quote(huoqi.Text)+"',";
			sqlIn=sqlIn+" Melvovex_TalbeTra_Productid="+Numeric(Melvovex_TalbeTra_Productid.Text)+",Melvovex_TalbeTra_Num="+Numeric(Melvovex_TalbeTra_Num.Text)+",";
			// The amount is written to both Amount and UnAmount, so an edited line starts with its
			// whole amount in UnAmount.
			sqlIn=sqlIn+" Melvovex_TalbeTra_Amount="+Numeric(Melvovex_TalbeTra_Amount.Text)+",Melvovex_TalbeTra_UnAmount="+Numeric(Melvovex_TalbeTra_Amount.Text)+",Melvovex_TalbeTra_Price="+Numeric(Melvovex_TalbeTra_MarketPrice.Text)+",";
			// Targets the row whose id Label9 holds; if Label9 is not numeric, Numeric gives NULL
			// and the update matches no row.
			sqlIn=sqlIn+" Melvovex_TalbeTra_Info='"+Quote(Melvovex_TalbeTra_Info.Text)+"' where Melvovex_TalbeTra_Id="+Numeric(Label9.Text)+""; 
			Trace.Write("sql",sqlIn);
			dept.ExecuteUpdate(sqlIn);
			dept.DisposeD();
			Msg.Text=" 已成功修改记录";		
			BindDbGrid2(Melvovex_TalbeTra_Id.Text);
		}
		//添加
		private void BtAdd_Click(object sender, System.EventArgs e)
		{
			if (ValidateCustom()==false) 
			{
				return ;
			} 
			if (Melvovex_TalbeTra_Amount.Text=="") return;

		
		
			WebHelp.ADOHelper dept=new WebHelp.ADOHelper();
			//加入数据库
		
			string sqlIn="insert into Melvovex_TalbeTra_SaleDetail (Melvovex_TalbeTra_FId,Melvovex_TalbeTra_Product,Melvovex_TalbeTra_Productid,Melvovex_TalbeTra_Num,Melvovex_TalbeTra_Amount,Melvovex_TalbeTra_UnAmount,Melvovex_TalbeTra_Price,Melvovex_TalbeTra_Unit,Melvovex_TalbeTra_Spec,huoqi,thisin,Melvovex_TalbeTra_Info,DeleteFlag) values ('";
			// The new line is tied to the header through FId, set to the displayed order id;
			// thisin starts at 0, UnAmount equals Amount, and DeleteFlag 'N' makes the row visible
			// to BindDbGrid2.
			sqlIn=sqlIn+Quote(Melvovex_TalbeTra_Id.Text)+"','"+Quote(Melvovex_TalbeTra_Product.Text)+"',"+Numeric(Melvovex_TalbeTra_Productid.Text)+",";
			sqlIn=sqlIn+Numeric(Melvovex_TalbeTra_Num.Text)+","+Numeric(Melvovex_TalbeTra_Amount.Text)+","+Numeric(Melvovex_TalbeTra_Amount.Text)+","+Numeric(Melvovex_TalbeTra_MarketPrice.Text)+",'"+Quote(Melvovex_TalbeTra_Unit.Text)+"','"+Quote(Melvovex_TalbeTra_Spec.Text)+"','"+Quote(huoqi.Text)+"',0,'"+Quote(Melvovex_TalbeTra_Info.Text)+"','N')"; 
			dept.ExecuteUpdate(sqlIn);
			dept.DisposeD();
			Msg.Text="已成功添加记录" ;	
			// Rebinding refreshes both the list and the footer totals, so they include the new
			// line.
			BindDbGrid2(Melvovex_TalbeTra_Id.Text);
		}

		private void Button3_Click(object sender, System.EventArgs e)
		{
			Response.Redirect("SalePre.aspx");
		}

		private void Button1_Click(object sender, System.EventArgs e)
		{
			// The license file is applied before any document is opened, so the rest of the export
			// runs licensed.
			string strFile = MapPath("../bin")+"//Aspose.Word.lic";
			Aspose.Word.Word.SetLicense(strFile,this);



			// curPath must be set here, before CreateInvoiceFromDataSet, because OpenDoc builds
			// the template path from it.
			curPath = MapPath("../Documents");

			string exportFile = "pre" + Melvovex_TalbeTra_Id.Text;
			Aspose.Word.Document doc;
			// Index 0 gives salesimp.doc as Word, 1 gives salestd.doc as Word, 2 gives
			// salesimp.doc as HTML and 3 gives salestd.doc as HTML.
			if (DropDownList1.SelectedIndex ==0)
			{
				doc=CreateInvoiceFromDataSet("salesimp.doc");
				VelsaTor.DemoUtil.SendToBrowser(doc, exportFile, "word", this);

			}
			if (DropDownList1.SelectedIndex==1)
			{
				doc=CreateInvoiceFromDataSet("salestd.doc");
				VelsaTor.DemoUtil.SendToBrowser(doc, exportFile, "word", this);

			}
			if (DropDownList1.SelectedIndex ==2)
			{
				doc=CreateInvoiceFromDataSet("salesimp.doc");
				VelsaTor.DemoUtil.SendToBrowser(doc, exportFile, "html", this);

			}
			if (DropDownList1.SelectedIndex==3)
			{
				doc=CreateInvoiceFromDataSet("salestd.doc");
				VelsaTor.DemoUtil.SendToBrowser(doc, exportFile, "html", this);

			}

			// Ends the response after the document is written, so no page markup follows it; this
			// also runs when no index matched and nothing was sent.
			Response.End();

		}

		private void BtnDelete_Click(object sender, System.EventArgs e)
		{
			CheckBox pCheckBox;
			System.Web.UI.WebControls.TextBox pTextBox;

			// Each grid row carries a ChkDelete check box and a TextBox1 whose CssClass holds the
			// line id; every checked row is deleted one by one, and the grid is rebound once at
			// the end.
			for (int intCounter=0; intCounter < Datagrid2.Items.Count; intCounter++)
			{
				pCheckBox = (CheckBox) Datagrid2.Items[intCounter].FindControl("ChkDelete");
				pTextBox = (System.Web.UI.WebControls.TextBox) Datagrid2.Items[intCounter].FindControl("TextBox1"); 
				//分别是：复选框、ID
			
			
				if (pCheckBox.Checked)
				{
					// The id is read from CssClass rather than from the box's text and converted
					// to int before DoDelete builds its SQL.
					DoDelete(System.Convert.ToInt32(pTextBox.CssClass));
				}
			}
			BindDbGrid2(Melvovex_TalbeTra_Id.Text);		
		}

		private void Melvovex_TalbeTra_Num_TextChanged(object sender, System.EventArgs e)
		{
			decimal num, price;
			// Amount is quantity times price, parsed with the current culture; for example, 3 and
			// 12.5 give "37.5". If either value fails to parse, the amount is left unchanged.
			if (decimal.TryParse(Melvovex_TalbeTra_Num.Text, out num) && decimal.TryParse(Melvovex_TalbeTra_MarketPrice.Text, out price))
				Melvovex_TalbeTra_Amount.Text=System.Convert.ToString(num*price);
		}

		private void Melvovex_TalbeTra_Price_TextChanged(object sender, System.EventArgs e)
		{
			decimal num, price;
			if (decimal.TryParse(Melvovex_TalbeTra_Num.Text, out num) && decimal.TryParse(Melvovex_TalbeTra_MarketPrice.Text, out price))
				Melvovex_TalbeTra_Amount.Text=System.Convert.ToString(num*price);
		}
 
		private bool ValidateCustom()
		{
			// Collects one rule per field and check: non-empty for product, quantity, price and
			// amount, then decimal for the three numbers. ValidateList returns a table with a row
			// for each failure.
			System.Collections.ArrayList infoList = new System.Collections.ArrayList();
			//1.非空数据验证
			WebHelp.ValidateInfo info = new WebHelp.ValidateInfo("产品名称", this.Melvovex_TalbeTra_Product.Text, WebHelp.CheckType.IsNotEmpty);
			infoList.Add(info);
			info = new WebHelp.ValidateInfo("数量", this.Melvovex_TalbeTra_Num.Text, WebHelp.CheckType.IsNotEmpty);
			infoList.Add(info);
			info = new WebHelp.ValidateInfo("单价", this.Melvovex_TalbeTra_MarketPrice.Text, WebHelp.CheckType.IsNotEmpty);
			infoList.Add(info);
			info = new WebHelp.ValidateInfo("总价", this.Melvovex_TalbeTra_Amount.Text, WebHelp.CheckType.IsNotEmpty);
			infoList.Add(info);
		
			//2.数值验证
			info = new WebHelp.ValidateInfo("数量", this.Melvovex_TalbeTra_Num.Text, WebHelp.CheckType.IsDecimal);
			infoList.Add(info);
			info = new WebHelp.ValidateInfo("单价", this.Melvovex_TalbeTra_MarketPrice.Text, WebHelp.CheckType.IsDecimal);
			infoList.Add(info);
			info = new WebHelp.ValidateInfo("总价", this.Melvovex_TalbeTra_Amount.Text, WebHelp.CheckType.IsDecimal);
			infoList.Add(info);

			// Any row in the result shows the failures in DGValidate and returns false; an empty
			// result hides the grid and returns true.
			System.Data.DataTable dt =WebHelp.Validator.ValidateList(infoList);
			if (dt.Rows.Count>0)
			{
				this.DGValidate.DataSource = dt.DefaultView;
				this.DGValidate.DataBind();

				this.DGValidate.Visible=true;
				return false;
			}
			else
			{
				this.DGValidate.Visible = false;
				return true;
			}				
		}

		private void Button2_Click(object sender, System.EventArgs e)
		{
			decimal num, price;
			// The button runs the same quantity times price calculation as the TextChanged
			// handlers, for when no change event has fired.
			if (decimal.TryParse(Melvovex_TalbeTra_Num.Text, out num) && decimal.TryParse(Melvovex_TalbeTra_MarketPrice.Text, out price))
				Melvovex_TalbeTra_Amount.Text=System.Convert.ToString(num*price);	
		}

		private void Melvovex_TalbeTra_MarketPrice_TextChanged(object sender, System.EventArgs e)
		{
			decimal num, price;
			// Recomputes the amount when the price changes, the same way as for a change in
			// quantity.
			if (decimal.TryParse(Melvovex_TalbeTra_Num.Text, out num) && decimal.TryParse(Melvovex_TalbeTra_MarketPrice.Text, out price))
				Melvovex_TalbeTra_Amount.Text=System.Convert.ToString(num*price);
		}

		private void Button4_Click(object sender, System.EventArgs e)
		{
			System.Data.DataTable dt=new DataTable();
			for (int i=1;i<8;i++)
				dt.Columns.Add(new DataColumn(Datagrid2.Columns[i].HeaderText ,typeof(string)));

			for (int i = 0;i < Datagrid2.Items.Count;i ++)
			{
				DataRow dr=dt.NewRow();
				for (int j=0;j<7;j++)
					dr[j]=Datagrid2.Items[i].Cells[j+1].Text;
				dt.Rows.Add(dr);
			}

			Session["PrintInfo"]=dt;
			Response.Redirect("BuyPrePrint.aspx?t1=销售订单&t2="+Melvovex_TalbeTra_Id.Text+"&t3="+Melvovex_TalbeTra_Oldid.Text+"&t4="+Melvovex_TalbeTra_Client.Text+"&t5="+Melvovex_TalbeTra_Department.Text+"&t6="+Melvovex_TalbeTra_Employee.Text+"&t7="+Melvovex_TalbeTra_Time.Text+"&t8=0&t9=0&t15="+Melvovex_TalbeTra_Info.Text+"");
		}
		//审批预订单
		private void Checked_Click(object sender, System.EventArgs e)
		{
			WebHelp.ADOHelper dept=new WebHelp.ADOHelper();
			// Approval marks the header Checked 'Y' and records the approver from Session["Name"].
			string sqlStr="update Melvovex_TalbeTra_Sale set Checked='Y',checkman='";
			sqlStr=sqlStr+Quote(Session["Name"].ToString())+"' where Melvovex_TalbeTra_Id='"+Quote(Melvovex_TalbeTra_Id.Text)+"'";
			dept.ExecuteUpdate(sqlStr);
			dept.DisposeD();
			Msg.Text=" 已成功审批单据";	
		}
		//留言
		private void BtNote_Click(object sender, System.EventArgs e)
		{
			WebHelp.ADOHelper dept=new WebHelp.ADOHelper();
			//加入数据库
			string sqlIn="insert into Melvovex_TalbeTra_Note(Melvovex_TalbeTra_Name,Melvovex_TalbeTra_Type,Melvovex_TalbeTra_ObjectId,Melvovex_TalbeTra_Employee,Melvovex_TalbeTra_Department,Melvovex_TalbeTra_Time,Melvovex_TalbeTra_Status,DeleteFlag) values ('";
			// A note is stored with type '销售' and the order id as object id, the same keys
			// BindDbGridNote filters on. Its time is DateTime.Now formatted with the server's
			// current culture.
			sqlIn=sqlIn+Quote(Textbox2.Text)+"','销售','"+Quote(Melvovex_TalbeTra_Id.Text)+"','"+Quote(System.Convert.ToString(Session["Name"]))+"','"+Quote(System.Convert.ToString(Session["Department"]))+"','"+System.DateTime.Now.ToString()+"','销售预订','N')";
			dept.ExecuteUpdate(sqlIn);			
			dept.DisposeD();
			Msg.Text="已成功发表留言！" ;	
			BindDbGridNote();
		}
		//添加文档
		private void BtFile_Click(object sender, System.EventArgs e)
		{
			// Sends the current absolute URL, URL-encoded, to the upload page together with the
			// order id and file type.
			Response.Redirect("../include/fileup.aspx?thisid="+Melvovex_TalbeTra_Id.Text+"&url="+Server.UrlEncode(Request.Url.AbsoluteUri)+"&filetype=销售&Status=相关文件");
		}
		//绑定绑定附件列表
		private void BindDbGridFile()
		{
			// Lists the live files attached to this order with type '销售', newest first, using the
			// page size in Session["PageSizeS"].
			string sqlStr="select * from Melvovex_TalbeTra_Url where DeleteFlag='N' and Melvovex_TalbeTra_Type='销售' and Melvovex_TalbeTra_ObjectId='"+Quote(Melvovex_TalbeTra_Id.Text)+"'";
			sqlStr=sqlStr+" order by Melvovex_TalbeTra_Time desc";
			DataSet ds=new DataSet();
			WebHelp.ADOHelper dept =new WebHelp.ADOHelper();
			ds=dept.ExecuteGet(sqlStr);
			dept.DisposeD();
			DataGridFile.PageSize=System.Convert.ToInt32(Session["PageSizeS"].ToString());
			DataGridFile.DataSource=ds.Tables[0].DefaultView;
			DataGridFile.DataBind();
		}
		//绑定留言列表
		private void BindDbGridNote()
		{
			// Lists the live notes for this order, newest first; it uses the same keys
			// BtNote_Click writes, so a new note shows after rebinding.
			string sqlStr="select * from Melvovex_TalbeTra_Note where DeleteFlag='N' and Melvovex_TalbeTra_Type='销售' and Melvovex_TalbeTra_ObjectId='"+Quote(Melvovex_TalbeTra_Id.Text)+"'";
			sqlStr=sqlStr+" order by Melvovex_TalbeTra_Time desc";
			DataSet ds=new DataSet();
			WebHelp.ADOHelper dept =new WebHelp.ADOHelper();
			ds=dept.ExecuteGet(sqlStr);
			dept.DisposeD();
			DataGridNote.PageSize=System.Convert.ToInt32(Session["PageSizeS"].ToString());
			DataGridNote.DataSource=ds.Tables[0].DefaultView;
			DataGridNote.DataBind();
		}
		//删除附件
		private void DataGridFile_DeleteCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			WebHelp.ADOHelper dept=new WebHelp.ADOHelper();
			// The file id is read from the row's first cell; text that is not numeric becomes
			// NULL, and the delete then matches no row.
			string sqlIn="delete  from Melvovex_TalbeTra_Url where  Melvovex_TalbeTra_Id="+Numeric(e.Item.Cells[0].Text);
			dept.ExecuteUpdate(sqlIn);
			dept.DisposeD();		
			BindDbGridFile();
	
		}

		//设置为私有
		private void BtSet_Click(object sender, System.EventArgs e)
		{
			WebHelp.ADOHelper dept=new WebHelp.ADOHelper();
			// IsPublic 0 marks the order private to the department; the two visibility buttons
			// differ only in this value.
			string sqlIn="update Melvovex_TalbeTra_Sale set IsPublic=0 where  Melvovex_TalbeTra_Id='"+Quote(Melvovex_TalbeTra_Id.Text)+"'";
			dept.ExecuteUpdate(sqlIn);
			dept.DisposeD();		
			Msg.Text="已成功设置为部门私有！" ;	
		}
		//设置为公开
		private void BtSetPublic_Click(object sender, System.EventArgs e)
		{
			WebHelp.ADOHelper dept=new WebHelp.ADOHelper();
			// IsPublic 1 marks the order public.
			string sqlIn="update Melvovex_TalbeTra_Sale set IsPublic=1 where  Melvovex_TalbeTra_Id='"+Quote(Melvovex_TalbeTra_Id.Text)+"'";
			dept.ExecuteUpdate(sqlIn);
			dept.DisposeD();		
			Msg.Text="已成功设置为公开！" ;	
		}


		private void Datagrid2_DeleteCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			WebHelp.ADOHelper dept=new WebHelp.ADOHelper();
			// This grid keeps the line id in cell 8, while BtnDelete_Click reads it from
			// TextBox1's CssClass; the row is deleted outright.
			string sqlIn="delete from Melvovex_TalbeTra_SaleDetail where Melvovex_TalbeTra_Id="+Numeric(e.Item.Cells[8].Text);
			dept.ExecuteUpdate(sqlIn);
			dept.DisposeD();
			
			// Rebinding drops the deleted line from the list and recomputes the footer totals.
			BindDbGrid2(Melvovex_TalbeTra_Id.Text);

		}

	}
}
