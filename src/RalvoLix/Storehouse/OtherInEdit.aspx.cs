/*
 * An ASP.NET Web Forms page for entering an opening stock record. Page_Load reads the "dotype"
 * query value to set the title and button caption. Button1 runs ValidateCustom and, in "add" mode,
 * builds an INSERT into Melvovex_TalbeTra_StoreProduct from the text boxes and the session's Name
 * and Department. Text values are quoted with single quotes doubled, and numeric values pass
 * through SqlNumber. Editing the quantity recomputes the amount as quantity times price, and
 * Button2 returns to OtherIn.aspx.
 */
using RalvoLix.Storehouse;
using System;
using System.Collections;
using System.Data;
using System.Globalization;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using WebHelp;

namespace RalvoLix.Storehouse
{
	/// <summary>
	/// OtherInEdit 的摘要说明。
	/// </summary>
	public class OtherInEdit : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Storehouse;
		protected System.Web.UI.WebControls.Label Label3;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Product;
		protected System.Web.UI.WebControls.Label Label4;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Amount;
		protected System.Web.UI.WebControls.Label Label6;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Info;
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.Button Button2;
		protected System.Web.UI.WebControls.Label Msg;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Class;
		protected System.Web.UI.WebControls.Label Label7;
		protected System.Web.UI.WebControls.Label Label8;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Unit;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Productid;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Spec;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_MarketPrice;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_AgentPrice;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Price;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Storehouseid;
		protected System.Web.UI.WebControls.Label Label5;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Num;
		protected System.Web.UI.WebControls.DataGrid DGValidate;
	
		private void Page_Load(object sender, System.EventArgs e)
		{
			// The page expects "dotype" in the query string; if it is absent the indexer yields
			// null and ToString throws.
			string DotypeT=Request.QueryString["dotype"].ToString();
			if (DotypeT =="add"){
				Button1.Text="添加";
			}
			else{
				Label1.Text="修改期初库存设置";
				Button1.Text="修改";
			}
		}

		#region Web 窗体设计器生成的代码
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
			//
			InitializeComponent();
			// InitializeComponent runs before base.OnInit so the Load and Click handlers are
			// attached before the page raises those events.
			base.OnInit(e);
		}
		
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.Button1.Click += new System.EventHandler(this.Button1_Click);
			this.Button2.Click += new System.EventHandler(this.Button2_Click);
			this.Melvovex_TalbeTra_Num.TextChanged += new System.EventHandler(this.Melvovex_TalbeTra_Num_TextChanged);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void Button1_Click(object sender, System.EventArgs e)
		{
			WebHelp.ADOHelper myAD=new WebHelp.ADOHelper();   
			string DotypeT=Request.QueryString["dotype"].ToString();
			
			// Validation comes first, so a failed check returns without opening a database call
			// and leaves the errors shown in DGValidate.
			if (!ValidateCustom()){ return;}
			if (DotypeT =="add"){
				// The Type column is always '+' and DeleteFlag is always 'N'; the time is
				// DateTime.Now formatted in the server's current culture. Numbers go through
				// SqlNumber, so " 1,234.50 " becomes 1234.50 in the statement.
				string Sql="insert into Melvovex_TalbeTra_StoreProduct(Melvovex_TalbeTra_Storehouse,Melvovex_TalbeTra_Storehouseid,Melvovex_TalbeTra_Product,Melvovex_TalbeTra_ProductID,Melvovex_TalbeTra_Spec,Melvovex_TalbeTra_Num,Melvovex_TalbeTra_Amount,Melvovex_TalbeTra_Time,Melvovex_TalbeTra_Employee,Melvovex_TalbeTra_Class,Melvovex_TalbeTra_Type,Melvovex_TalbeTra_Department,Melvovex_TalbeTra_Info,DeleteFlag) values ('"+Melvovex_TalbeTra_Storehouse.Text.Replace("'","''")+"',"+SqlNumber(Melvovex_TalbeTra_Storehouseid.Text)+",'"+Melvovex_TalbeTra_Product.Text.Replace("'","''")+"',"+SqlNumber(Melvovex_TalbeTra_Productid.Text)+",'"+Melvovex_TalbeTra_Spec.Text.Replace("'","''")+"',"+SqlNumber(Melvovex_TalbeTra_Num.Text)+","+SqlNumber(Melvovex_TalbeTra_Amount.Text)+",'"+System.DateTime.Now.ToString()+"','"+Session["Name"].ToString().Replace("'","''")+"','"+Melvovex_TalbeTra_Class.Text.Replace("'","''")+"','+','"+Session["Department"].ToString().Replace("'","''")+"','"+Melvovex_TalbeTra_Info.Text.Replace("'","''")+"','N')";
				myAD.ExecuteUpdate(Sql);
				myAD.DisposeD();
				Msg.Text="已成功添加记录";
			}							
		}

		private void Button2_Click(object sender, System.EventArgs e)
		{
			Response.Redirect("OtherIn.aspx");
		}

		private static string SqlNumber(string text)
		{
			// Trims, then parses with invariant thousands separators and decimal point and
			// re-emits invariant text, so the SQL always gets a '.' separator; decimal keeps
			// scale, so "12.50" stays "12.50". Text that is not a number throws FormatException,
			// which stops the insert.
			return decimal.Parse(text.Trim(), NumberStyles.Number, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
		}

		private void Melvovex_TalbeTra_Num_TextChanged(object sender, System.EventArgs e)
		{
			decimal num, price;
			// Unlike SqlNumber this parses in the current culture; with Num "3" and Price "2.5"
			// the amount becomes "7.5". If either value fails to parse, the amount is left as it
			// was.
			if (decimal.TryParse(Melvovex_TalbeTra_Num.Text, out num) && decimal.TryParse(Melvovex_TalbeTra_Price.Text, out price))
				Melvovex_TalbeTra_Amount.Text=Convert.ToString(num*price);
		}
		
		/// <summary>
		/// 自定义验证函数
		/// </summary>
		private bool ValidateCustom()
		{
			// Each field's IsNotEmpty check is listed before its format check; quantity must be an
			// integer while the amount only needs to be a decimal.
			ArrayList vList=new ArrayList();
			vList.Add(new ValidateInfo("货仓",Melvovex_TalbeTra_Storehouse.Text,CheckType.IsNotEmpty));
			vList.Add(new ValidateInfo("产品名称",Melvovex_TalbeTra_Product.Text,CheckType.IsNotEmpty));
			vList.Add(new ValidateInfo("货仓编号",Melvovex_TalbeTra_Storehouseid.Text,CheckType.IsNotEmpty));
			vList.Add(new ValidateInfo("产品编号",Melvovex_TalbeTra_Productid.Text,CheckType.IsNotEmpty));
			vList.Add(new ValidateInfo("货仓编号",Melvovex_TalbeTra_Storehouseid.Text,CheckType.IsInt));
			vList.Add(new ValidateInfo("产品编号",Melvovex_TalbeTra_Productid.Text,CheckType.IsInt));
			vList.Add(new ValidateInfo("数量",Melvovex_TalbeTra_Num.Text,CheckType.IsNotEmpty));
			vList.Add(new ValidateInfo("总价",Melvovex_TalbeTra_Amount.Text,CheckType.IsNotEmpty));
			vList.Add(new ValidateInfo("数量",Melvovex_TalbeTra_Num.Text,CheckType.IsInt));
			vList.Add(new ValidateInfo("总价",Melvovex_TalbeTra_Amount.Text,CheckType.IsDecimal));
			DataTable dt=Validator.ValidateList(vList);
			// Validator.ValidateList returns one row per failed check, so any row means at least
			// one failure; the grid is hidden again on success so earlier errors disappear.
			if(dt.Rows.Count>0){
				DGValidate.DataSource=dt.DefaultView;
				DGValidate.DataBind();
				DGValidate.Visible=true;
				return false;
			}
			else{
				DGValidate.Visible=false;
				return true;
			}		
		}		
	}
}
