/*
 * Lists the non-deleted stock movement rows for one product, newest id first, with an optional
 * time range, and puts their net quantity in the grid footer. The product id and display name come
 * from the query string on first load. The id is kept in a text box, so later postbacks from the
 * search button rebuild the same query with whatever the two range boxes then hold.
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using WebHelp;

namespace RalvoLix.Storehouse
{
	/// <summary>
	/// 产品进出库统计 的摘要说明。
	/// </summary>
	public class ProductSum : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.TextBox TextBox1;
		protected System.Web.UI.WebControls.TextBox TextBox2;
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.DataGrid DataGrid1;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Id;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.Label Lgrid;


		private void Page_Load(object sender, System.EventArgs e)
		{
			if(!IsPostBack)
			{
				// Both query string keys must be present: a missing one gives null, and ToString
				// throws before anything is bound.
				Label2.Text=HttpUtility.HtmlEncode(Request.QueryString["name"].ToString());
				Melvovex_TalbeTra_Id.Text=Request.QueryString["id"].ToString();
				BindDbGrid1(Melvovex_TalbeTra_Id.Text,TextBox1.Text,TextBox2.Text);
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
			this.Button1.Click += new System.EventHandler(this.Button1_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void Button1_Click(object sender, System.EventArgs e)
		{
			BindDbGrid1(Melvovex_TalbeTra_Id.Text,TextBox1.Text,TextBox2.Text);
		}
		//SQL 字符串转义
		private static string SqlStr(string s)
		{
			return s==null?s:s.Replace("'","''");
		}
		private void BindDbGrid1(string TextBox1,string TextBox2,string TextBox3)
		{	
			// The first argument is the product id. SqlStr doubles single quotes before each value
			// is placed inside quotes. An empty or null range box adds no bound, so the first load
			// shows every row for the product.
			string commText="select * from Melvovex_TalbeTra_StoreProduct where DeleteFlag='N' AND Melvovex_TalbeTra_Productid= '"+SqlStr(TextBox1)+"' ";
			if(TextBox2!=string.Empty && TextBox2!=null)
			{
				commText=commText+ " AND Melvovex_TalbeTra_Time>= '"+SqlStr(TextBox2) +"'";
			}
			if(TextBox3!=string.Empty && TextBox3!=null)
			{
				commText=commText+ " AND Melvovex_TalbeTra_Time<= '"+SqlStr(TextBox3)+"'";
			}
			commText +=" order by id desc ";
			DataSet DS = new DataSet();
			ADOHelper data=new ADOHelper();
			DS=data.ExecuteGet(commText);
			//合计
			decimal num=0;
			// The net total covers all returned rows, not just one grid page: type "+" adds Num
			// and any other type subtracts it, so rows +10, -3 and +5 give 12.
			for (int i=0;i<DS.Tables[0].Rows.Count;i++)
			{
				if(DS.Tables[0].Rows[i]["Melvovex_TalbeTra_Type"].ToString()=="+")
				{
					num+=Convert.ToDecimal(DS.Tables[0].Rows[i]["Melvovex_TalbeTra_Num"]);	
				}
				else
				{
					num-=Convert.ToDecimal(DS.Tables[0].Rows[i]["Melvovex_TalbeTra_Num"]);	
				}
			}
			DataGrid1.Columns[1].FooterText="合计：";
			DataGrid1.Columns[5].FooterText=num.ToString();
			data.DisposeD();
			DataGrid1.DataSource =DS.Tables[0].DefaultView;
			DataGrid1.DataBind();
		}
	}
}
