/*
 * Shows the non-deleted stock movement rows in a paged grid, filtered by year and month plus one
 * optional column match taken from a dropdown and a text box. The first request defaults year and
 * month to today's and leaves the free-text box empty. The search button and the pager rebuild the
 * query through BindDbGrid1 from the boxes' current text. The footers hold signed totals of
 * quantity and amount over the whole result.
 */
namespace RalvoLix.Storehouse
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using WebHelp;

	public class IOmonth : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.TextBox TextBox1;
		protected System.Web.UI.WebControls.TextBox TextBox2;
		protected System.Web.UI.WebControls.TextBox TextBox3;
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.DataGrid DataGrid1;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.DropDownList DropDownList1;
		protected System.Web.UI.WebControls.Label Lgrid;
	
		private void Page_Load(object sender, System.EventArgs e)
		{ 
			// Defaults apply only on the first request, so a user's typed values survive
			// postbacks.
			if(!Page.IsPostBack)
			{
				TextBox1.Text=System.DateTime.Now.Year.ToString();
				TextBox2.Text=System.DateTime.Now.Month.ToString();
				BindDbGrid1(TextBox1.Text,TextBox2.Text,TextBox3.Text);
			}
		}

		#region Web 窗体设计器生成的代码
		override protected void OnInit(EventArgs e)
		{
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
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
			this.DataGrid1.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.DataGrid1_PageIndexChanged);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		private void Button1_Click(object sender, System.EventArgs e)
		{
			// Going back to page 0 keeps the index valid when the new filter returns fewer pages.
			DataGrid1.CurrentPageIndex=0;
			BindDbGrid1(TextBox1.Text,TextBox2.Text,TextBox3.Text);
		}
		//函数定义：用于绘制数据网格的函数
		private void BindDbGrid1(string TextBox1,string TextBox2,string TextBox3)
		{
			string sqlCmd="select * from Melvovex_TalbeTra_StoreProduct where DeleteFlag='N'";
			// Empty boxes add no condition. Here TextBox3 is the free-text value, not a day,
			// because this page filters only by year and month.
			if(TextBox1!=string.Empty&&TextBox1!=null)
				sqlCmd=sqlCmd+" AND DATEPART(yy,Melvovex_TalbeTra_Time)= '"+TextBox1.Replace("'","''")+"'";
			if(TextBox2!=string.Empty&&TextBox2!=null)
				sqlCmd=sqlCmd+" AND DATEPART(m,Melvovex_TalbeTra_Time)= '"+TextBox2.Replace("'","''")+"'";
			// The selected dropdown value becomes the column name in the SQL, so the list items
			// must be column names.
			if(TextBox3!=string.Empty&&TextBox3!=null)
				sqlCmd=sqlCmd+" AND "+this.DropDownList1.SelectedValue+" = '"+TextBox3.Replace("'","''")+"'";
			sqlCmd=sqlCmd +" order by id desc ";
			DataSet ds;
			ds=new DataSet();
			ADOHelper OH=new ADOHelper();
			ds=OH.ExecuteGet(sqlCmd);
			//得到合计
			decimal FootNumSum=0;
			decimal FootAmountSum=0;
			// Each '+' row adds its quantity and amount, and every other row subtracts them. For
			// example, +10 and -3 gives 7. Because the sum runs over the full table, it stays the
			// same on every page.
			for(int i=0;i<ds.Tables[0].Rows.Count;i++)
			{
				if(ds.Tables[0].Rows[i]["Melvovex_TalbeTra_Type"].ToString()=="+")
				{
					FootNumSum=FootNumSum+System.Convert.ToDecimal(ds.Tables[0].Rows[i]["Melvovex_TalbeTra_Num"]);
					FootAmountSum=FootAmountSum+System.Convert.ToDecimal(ds.Tables[0].Rows[i]["Melvovex_TalbeTra_Amount"]);
				}
				else
				{
					FootNumSum=FootNumSum-System.Convert.ToDecimal(ds.Tables[0].Rows[i]["Melvovex_TalbeTra_Num"]);
					FootAmountSum=FootAmountSum-System.Convert.ToDecimal(ds.Tables[0].Rows[i]["Melvovex_TalbeTra_Amount"]);
				}
			}
			this.DataGrid1.Columns[0].FooterText="合计：";
			this.DataGrid1.Columns[4].FooterText=FootNumSum.ToString();
			this.DataGrid1.Columns[5].FooterText=FootAmountSum.ToString();
			OH.DisposeD();	
			// Session PageSizeB must be set to an integer string before this page loads.
			DataGrid1.PageSize=System.Convert.ToInt32(Session["PageSizeB"].ToString());			
			DataGrid1.DataSource =ds.Tables[0].DefaultView;
			DataGrid1.DataBind();
			Lgrid.Text="当前页有"+this.DataGrid1.Items.Count.ToString()+"条记录; 当前设置"+this.DataGrid1.PageSize.ToString()+"条记录/每页";			
		}

		private void DataGrid1_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
			// Rebinding is required because the grid's rows are not kept across postbacks.
			this.DataGrid1.CurrentPageIndex=e.NewPageIndex;
			BindDbGrid1(TextBox1.Text,TextBox2.Text,TextBox3.Text);		
		}
	}
}
