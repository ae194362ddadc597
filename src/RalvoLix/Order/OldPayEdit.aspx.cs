/*
 * Records a supplier's opening payable (期初应付) and chooses between add and modify modes from the
 * dotype query value. Page_Load only relabels Button1 for the mode. Button1_Click first runs
 * ValidateCustom, which lists any errors in the DGValidate grid and stops the save. In add mode it
 * then inserts one row that carries the signed-in user's name and department from the session.
 * Button2 goes back to OldPay.aspx.
 */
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


namespace RalvoLix.Order
{
	public class OldPayEdit : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Client;
		protected System.Web.UI.WebControls.Label Label5;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Amount;
		protected System.Web.UI.WebControls.Label Label6;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Info;
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.Button Button2;
		protected System.Web.UI.WebControls.Label Msg;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Clientid;
		protected System.Web.UI.WebControls.DataGrid DGValidate;
	
		private void Page_Load(object sender, System.EventArgs e)
		{
			// The page expects dotype in the query string, and only the exact value "add" selects
			// add mode.
			string dotype=Request.QueryString["dotype"].ToString();
			if (dotype=="add")
				Button1.Text="添加";
			else
				Button1.Text="修改";
		}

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
			this.Button1.Click += new System.EventHandler(this.Button1_Click);
			this.Button2.Click += new System.EventHandler(this.Button2_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		
	
		private void Button1_Click(object sender, System.EventArgs e)
		{
			//校验
			if(!ValidateCustom())
				return;
			ADOHelper dp=new ADOHelper();
			string dotype=Request.QueryString["dotype"].ToString();
			string sql;
			//添加
			if (dotype=="add")
			{
				// The amount is parsed with the invariant culture, so "1234.5" becomes 1234.5
				// whatever the server's locale is.
				decimal amount=decimal.Parse(Melvovex_TalbeTra_Amount.Text, NumberStyles.Float, CultureInfo.InvariantCulture);
				// Single quotes in text are doubled so the value stays inside its SQL literal, for
				// example O'Brien becomes O''Brien. The amount is written with a '.' decimal
				// point, and the time uses the server's current culture format.
				sql="insert into Melvovex_TalbeTra_PayPre(Melvovex_TalbeTra_Client,Melvovex_TalbeTra_Amount,Melvovex_TalbeTra_Time,Melvovex_TalbeTra_Employee,Melvovex_TalbeTra_Class,Melvovex_TalbeTra_Department,Melvovex_TalbeTra_Info,DeleteFlag) values ('"+Melvovex_TalbeTra_Client.Text.Replace("'","''")+"',"+amount.ToString(CultureInfo.InvariantCulture)+",'"+System.DateTime.Now.ToString()+"','"+Session["Name"].ToString().Replace("'","''")+"','期初应付','"+Session["Department"].ToString().Replace("'","''")+"','"+Melvovex_TalbeTra_Info.Text.Replace("'","''")+"','N')";
				dp.ExecuteUpdate(sql);
				dp.DisposeD();
				Msg.Text="已成功添加记录";
			}
		}
		//动态校验
		private bool ValidateCustom()
		{	
			ArrayList vals=new ArrayList();
			vals.Add(new ValidateInfo("供应商名称", Melvovex_TalbeTra_Client.Text, CheckType.IsNotEmpty));
			vals.Add(new ValidateInfo("金额", Melvovex_TalbeTra_Amount.Text, CheckType.IsNotEmpty));
			// The amount is checked twice, for being non-empty and for being a decimal, and each
			// failed check adds its own row to the error table.
			vals.Add(new ValidateInfo("金额", Melvovex_TalbeTra_Amount.Text, CheckType.IsDecimal));
			DataTable errors=Validator.ValidateList(vals);
			// Returning false makes Button1_Click stop before it touches the database.
			if (errors.Rows.Count>0) 
			{      
				DGValidate.DataSource=errors.DefaultView;
				DGValidate.DataBind();
				DGValidate.Visible=true;
				return false;
			}
			else
			{
				// Hides the error grid left over from an earlier failed postback.
				DGValidate.Visible=false;
				return(true);
			}
		}

		private void Button2_Click(object sender, System.EventArgs e)
		{
			Response.Redirect("OldPay.aspx");
		}
	}
}
