/*
 * Offers two database maintenance actions, each through its own ADOHelper: backing up the database
 * named in TextBox2 to the disk path in TextBox1, and emptying ten tables in one batch. Page_Load
 * enables the backup button only when Stringhelp.IsIn accepts the session's RightCode for the
 * administrator role string, and the clear handler repeats that check itself.
 */
using System;
using System.Drawing;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using WebHelp;

namespace VelsaTor.Config
{
	/// <summary>
	/// Backup 的摘要说明。
	/// </summary>
	public class Backup : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label Msg;
		protected System.Web.UI.WebControls.TextBox TextBox1;
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.Image Image1;
		protected System.Web.UI.WebControls.Image Image2;
		protected System.Web.UI.WebControls.Label Label3;
		protected System.Web.UI.WebControls.TextBox TextBox2;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.Button Button2;
		protected System.Web.UI.WebControls.Button Button1;

		private void Page_Load(object sender, System.EventArgs e)
		{
			// Returning the confirm result from the client click cancels the postback when the
			// user picks Cancel, so Button2_Click runs only after confirmation.
			this.Button2.Attributes["OnClick"]="{return confirm('确定清除所有进销存数据吗(包括采购、销售、报价、仓库、财务数据)？为保证您数据完整，请先备份数据库。点击确定开始清除');}";	
			// Disabled by default on every request, and Session must hold RightCode, since
			// ToString on a missing entry throws.
			this.Button1.Enabled=false;
			if(Stringhelp.IsIn(Session["RightCode"].ToString(),"系统管理员"))
				this.Button1.Enabled=true;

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
			this.Button1.Click += new System.EventHandler(this.Button1_Click);
			this.Button2.Click += new System.EventHandler(this.Button2_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void Button1_Click(object sender, System.EventArgs e)
		{
			ADOHelper dt=new ADOHelper();
			string strSql = TextBox1.Text;
			string strCon;
			// Closing brackets are doubled inside the bracketed name and single quotes inside the
			// quoted path, e.g. name a]b becomes [a]]b] and path O'x becomes 'O''x'.
			strCon="BACKUP DATABASE ["+TextBox2.Text.Replace("]","]]")+"] TO DISK = '"+strSql.Replace("'","''")+"'";
			dt.ExecuteUpdate(strCon);
			dt.DisposeD();

			this.Msg.Text="已成功备份！";	
    

		}

		private void Button2_Click(object sender, System.EventArgs e)
		{
			// Repeats the role check on the server and returns without deleting or setting Msg
			// when it fails.
			if(!Stringhelp.IsIn(Session["RightCode"].ToString(),"系统管理员"))
				return;
			ADOHelper dt=new ADOHelper();
			string strSql = TextBox1.Text;
			string strCon;
			strCon="Delete from Melvovex_TalbeTra_BuyOrder;";
			strCon+="Delete from Melvovex_TalbeTra_BuyOrderDetail;";
			strCon+="Delete from Melvovex_TalbeTra_PriceReport;";
			strCon+="Delete from Melvovex_TalbeTra_PriceReportDetail;";
			strCon+="Delete from Melvovex_TalbeTra_Sale;";
			strCon+="Delete from Melvovex_TalbeTra_SaleDetail;";
			strCon+="Delete from Melvovex_TalbeTra_SaleProduct;";
			strCon+="Delete from Melvovex_TalbeTra_SaleProductCancel;";
			strCon+="Delete from Melvovex_TalbeTra_StoreProduct;";
			strCon+="Delete from Melvovex_TalbeTra_StoreProductCancel;";

			dt.ExecuteUpdate(strCon);
			dt.DisposeD();
			this.Msg.Text="已成功清除所有进销存数据！";	
		}

	
	}
}
