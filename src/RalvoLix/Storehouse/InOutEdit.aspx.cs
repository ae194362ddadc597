/*
 * Records a stock transfer between two storehouses. When the form is submitted with dotype=add in
 * the query string, Button1_Click runs ValidateCustom and, only if it passes, writes two rows to
 * Melvovex_TalbeTra_StoreProduct. Both rows share product, quantity, amount, time, employee,
 * department and note; one is for the receiving storehouse with Type '+' and one for the sending
 * storehouse with Type '-'. Editing the quantity refills the amount from quantity times price, and
 * Button2 goes to InOut.aspx.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using WebHelp;
using System.Collections;
using System.Globalization;

namespace RalvoLix.Storehouse
{
	public class InOut : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.Label Label7;
		protected System.Web.UI.WebControls.Label Label3;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Product;
		protected System.Web.UI.WebControls.Label Label4;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Num;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Amount;
		protected System.Web.UI.WebControls.Label Label6;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Info;
		protected System.Web.UI.WebControls.Label Msg;
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.Button Button2;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Storehouseout;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Storehousein;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Unit;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Productid;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Spec;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_MarketPrice;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_AgentPrice;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Price;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Storehouseid;
		protected System.Web.UI.WebControls.DropDownList DropDownList1;
		protected System.Web.UI.WebControls.DropDownList DropDownList2;
		protected System.Web.UI.WebControls.Label Label5;
		protected System.Web.UI.WebControls.DataGrid DGValidate;

		private void Page_Load(object sender, System.EventArgs e)
		{
			string dotype=Request.QueryString["dotype"].ToString();
			if (dotype=="add")
			{

			}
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
			this.Melvovex_TalbeTra_Num.TextChanged += new System.EventHandler(this.Melvovex_TalbeTra_Num_TextChanged);
			this.Button1.Click += new System.EventHandler(this.Button1_Click);
			this.Button2.Click += new System.EventHandler(this.Button2_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
		
		private void Button2_Click(object sender, System.EventArgs e)
		{
			Response.Redirect("InOut.aspx");
		}

		private void Button1_Click(object sender, System.EventArgs e)
		{
			WebHelp.ADOHelper MyAdo=new WebHelp.ADOHelper ();

			// dotype is read from the query string on every request, and the postback goes to the
			// same URL, so the add mode set by the list page still holds when this button is
			// clicked.
			string dotype=Request.QueryString["dotype"].ToString();
			if (!ValidateCustom())
				return;
			if (dotype=="add")
			{
				string sql;
				string sql2;
				string product=Melvovex_TalbeTra_Product.Text.Replace("'","''");
				// The name and department come from session; if either key is absent, ToString
				// throws and nothing is inserted.
				string employee=Session["Name"].ToString().Replace("'","''");
				string department=Session["Department"].ToString().Replace("'","''");
				string info=Melvovex_TalbeTra_Info.Text.Replace("'","''");
				// Quantity and amount go into the SQL unquoted, so they are parsed and
				// re-formatted with the invariant culture to always use '.' and no group
				// separators; NumberStyles.Float also takes exponents, so "1e2" becomes 100, while
				// "1,000" throws FormatException.
				string num=decimal.Parse(Melvovex_TalbeTra_Num.Text.Trim(),NumberStyles.Float,CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
				string amount=decimal.Parse(Melvovex_TalbeTra_Amount.Text.Trim(),NumberStyles.Float,CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
				// Inbound row for the receiving storehouse (Storehousein) with Type '+'; each text
				// value has its single quotes doubled so it stays inside its SQL string literal.
				sql="insert into Melvovex_TalbeTra_StoreProduct(Melvovex_TalbeTra_Storehouse,Melvovex_TalbeTra_Product,Melvovex_TalbeTra_Productid,Melvovex_TalbeTra_Spec,Melvovex_TalbeTra_Num,Melvovex_TalbeTra_Amount,Melvovex_TalbeTra_Time,Melvovex_TalbeTra_Employee," + 
					"Melvovex_TalbeTra_Class,Melvovex_TalbeTra_Type,Melvovex_TalbeTra_Department,Melvovex_TalbeTra_Info,DeleteFlag) values ('"+Melvovex_TalbeTra_Storehousein.Text.Replace("'","''")+"','"+product+"','"+Melvovex_TalbeTra_Productid.Text.Replace("'","''")+"','"+Melvovex_TalbeTra_Spec.Text.Replace("'","''")+"',"+
					num+","+amount+",'"+DateTime.Now.ToString()+"','"+employee+"'" +   
					",'调拨入库','+','"+department+"','"+info+"','N')";

				// Outbound row with the same values but the sending storehouse (Storehouseout) and
				// Type '-'; quantity and amount stay positive and only Type carries the direction.
				// DateTime.Now is read again here, so the two times can differ if a second passes
				// between them.
				sql2="insert into Melvovex_TalbeTra_StoreProduct(Melvovex_TalbeTra_Storehouse,Melvovex_TalbeTra_Product,Melvovex_TalbeTra_Productid,Melvovex_TalbeTra_Spec,Melvovex_TalbeTra_Num,Melvovex_TalbeTra_Amount,Melvovex_TalbeTra_Time,Melvovex_TalbeTra_Employee,Melvovex_TalbeTra_Class,Melvovex_TalbeTra_Type,Melvovex_TalbeTra_Department,Melvovex_TalbeTra_Info,DeleteFlag) values ('"+Melvovex_TalbeTra_Storehouseout.Text.Replace("'","''")+"','"+product+"','"+Melvovex_TalbeTra_Productid.Text.Replace("'","''")+"','"+Melvovex_TalbeTra_Spec.Text.Replace("'","''")+"',"+
					num+","+amount+",'"+DateTime.Now.ToString()+"','"+employee+"'" +   
					",'调拨出库','-','"+department+"','"+info+"','N')";
				// The inserts are two separate calls; if the second throws, the inbound row is
				// already written and DisposeD and the message are skipped.
				MyAdo.ExecuteUpdate(sql);
				MyAdo.ExecuteUpdate(sql2);
				MyAdo.DisposeD ();
				Msg.Text="已成功添加记录";
			}
		}

		/// <summary>
		/// Sets the amount to quantity times price, e.g. 3 and 2.5 give "7.5"; if either box fails
		/// to parse in the current culture, the amount is left as it was.
		/// </summary>
		private void Melvovex_TalbeTra_Num_TextChanged(object sender, System.EventArgs e)
		{
			decimal num, price;
			if (decimal.TryParse(Melvovex_TalbeTra_Num.Text, out num) && decimal.TryParse(Melvovex_TalbeTra_Price.Text, out price))
				Melvovex_TalbeTra_Amount.Text=Convert.ToString(num*price);
		}
		/// <summary>
		/// Any row returned by ValidateList counts as a failure: the rows are bound to DGValidate
		/// and shown, and false makes Button1_Click stop before the database is touched. Quantity
		/// and amount are each checked for being non-empty and decimal; the price box is not
		/// checked.
		/// </summary>
		private bool ValidateCustom()
		{
			ArrayList valiList=new ArrayList ();
			valiList.Add(new ValidateInfo ("货仓",Melvovex_TalbeTra_Storehouseout.Text,CheckType.IsNotEmpty));			
			valiList.Add(new ValidateInfo ("货仓",Melvovex_TalbeTra_Storehousein.Text,CheckType.IsNotEmpty));			
			valiList.Add(new ValidateInfo ("产品名称",Melvovex_TalbeTra_Product.Text,CheckType.IsNotEmpty));			
			valiList.Add(new ValidateInfo ("数量",Melvovex_TalbeTra_Num.Text,CheckType.IsNotEmpty));			
			valiList.Add(new ValidateInfo ("总价",Melvovex_TalbeTra_Amount.Text,CheckType.IsNotEmpty));			
			valiList.Add(new ValidateInfo ("数量",Melvovex_TalbeTra_Num.Text,CheckType.IsDecimal));			
			valiList.Add(new ValidateInfo ("总价",Melvovex_TalbeTra_Amount.Text,CheckType.IsDecimal));			
			DataTable dt=WebHelp.Validator.ValidateList (valiList);
			if (dt.Rows.Count>0)
			{				
				DGValidate.DataSource=dt.DefaultView;
				DGValidate.DataBind ();
				DGValidate.Visible =true;
				return false;
			}
			else
			{
				DGValidate.Visible =false;
				return true;			
			}			
		}
	}
}
