/*
 * Shows stock movements over a date range in three grids, one for each query the page runs.
 * Datagrid2 totals rows of type '+' and Datagrid1 totals rows of type '-', each grouped by
 * storehouse or by product according to DropDownList1. Datagrid3 lists the individual rows. The
 * date range comes from T1 and T2 and is rebound on the first load and by Button2. Button1 copies
 * Datagrid3's shown cells into the session and hands off to a print page.
 */
using RalvoLix.Storehouse;
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using WebHelp;

namespace RalvoLix.Storehouse
{
	/// <summary>
	/// List 的摘要说明。
	/// </summary>
	public class List : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label L1;
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.DropDownList DropDownList1;
		protected System.Web.UI.WebControls.Button Button2;
		protected System.Web.UI.WebControls.DataGrid Datagrid2;
		protected System.Web.UI.WebControls.Label Lgrid;
		protected System.Web.UI.WebControls.Label ll1;
		protected System.Web.UI.WebControls.Label Label4;
		protected System.Web.UI.WebControls.DataGrid Datagrid1;
		protected System.Web.UI.WebControls.TextBox T2;
		protected System.Web.UI.WebControls.Label Label3;
		protected System.Web.UI.WebControls.TextBox T1;
		protected System.Web.UI.WebControls.Label Label5;
		protected System.Web.UI.WebControls.DataGrid Datagrid3;
		protected System.Web.UI.WebControls.Label Label6;
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.Label Label2;
	
		private void Page_Load(object sender, System.EventArgs e)
		{
			// Only the first request fills the dates and binds; on postbacks the grids keep their
			// view state until Button2 rebinds them.
			if(!IsPostBack)
			{
				// The default range runs from 31 days ago to today, as short date strings in the
				// server's culture.
				T1.Text=System.DateTime.Now.AddDays(-31).ToShortDateString();
				T2.Text=System.DateTime.Now.ToShortDateString();
				L1.Text="库存商品盘点";
				BindDatagrid2(T1.Text,T2.Text);
				BindDatagrid1(T1.Text,T2.Text);
				BindDbGrid3(T1.Text,T2.Text);
			}
		}
		
		/// <summary>
		/// Lists every non-deleted row in the date range, highest id first, without grouping.
		/// </summary>
		private void BindDbGrid3(string TextBox1,string TextBox2)
		{
			string Sql="select * from Melvovex_TalbeTra_StoreProduct where DeleteFlag='N'";
			// DATEDIFF(day, Time, start) <= 0 keeps rows on or after the start day, and
			// DATEDIFF(day, Time, end) >= 0 keeps rows on or before the end day. A row on either
			// boundary day gives 0 and is included. Single quotes are doubled so the typed text
			// stays inside the quoted literal.
			Sql+="  AND DATEDIFF(day,Melvovex_TalbeTra_Time,'"+TextBox1.Replace("'","''")+"') <=0  AND DATEDIFF(day,Melvovex_TalbeTra_Time,'"+TextBox2.Replace("'","''")+"') >=0  ";
			Sql+=" order by id desc ";
			System.Data.DataSet myDS=new System.Data.DataSet();  
			WebHelp.ADOHelper myAD=new WebHelp.ADOHelper();   
			myDS=myAD.ExecuteGet(Sql);
			myAD.DisposeD();   
			// The session must already hold PageSizeB. If it is missing, ToString on null throws
			// here.
			Datagrid3.PageSize=Convert.ToInt32(Session["PageSizeB"].ToString());	
			Datagrid3.DataSource = myDS.Tables[0].DefaultView;
			Datagrid3.DataBind();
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
			this.Datagrid2.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.Datagrid2_PageIndexChanged);
			this.Button1.Click += new System.EventHandler(this.Button1_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		/// <summary>
		/// Rebinds all three grids with whatever dates are currently typed.
		/// </summary>
		private void Button2_Click(object sender, System.EventArgs e)
		{
			BindDatagrid2(T1.Text,T2.Text);
			BindDatagrid1(T1.Text,T2.Text);
			BindDbGrid3(T1.Text,T2.Text);
		}

		/// <summary>
		/// Sums quantity and amount of type '+' rows in the date range. Columns that are not
		/// grouped (product, spec, storehouse) come from max(), so each group shows one value for
		/// them.
		/// </summary>
		private void BindDatagrid2(string TextBox1,string TextBox2)
		{
			string Sql="";
			Sql="select sum(Melvovex_TalbeTra_Num) as Num,sum(Melvovex_TalbeTra_Amount) as Amount,max(Melvovex_TalbeTra_Product) as Product,max(Melvovex_TalbeTra_Spec) as Spec,max(Melvovex_TalbeTra_Storehouse) as Storehouse from Melvovex_TalbeTra_StoreProduct where  DeleteFlag='N' and Melvovex_TalbeTra_Type='+'";
			
			// Index 0 groups by storehouse and shows only column 0. Any other index groups by
			// product id and shows columns 1 and 2 instead.
			if (DropDownList1.SelectedIndex==0)
			{   
				Sql+="  AND DATEDIFF(day,Melvovex_TalbeTra_Time,'"+TextBox1.Replace("'","''")+"') <=0  AND DATEDIFF(day,Melvovex_TalbeTra_Time,'"+TextBox2.Replace("'","''")+"') >=0  ";
				Sql+=" Group by Melvovex_TalbeTra_Storehouse ";
				Datagrid2.Columns[0].Visible=true;
				Datagrid2.Columns[1].Visible=false;
				Datagrid2.Columns[2].Visible=false;
			}
			else
			{
				Sql+="  AND DATEDIFF(day,Melvovex_TalbeTra_Time,'"+TextBox1.Replace("'","''")+"') <=0  AND DATEDIFF(day,Melvovex_TalbeTra_Time,'"+TextBox2.Replace("'","''")+"') >=0  ";
				Sql+=" Group by Melvovex_TalbeTra_Productid ";
				Datagrid2.Columns[2].Visible=true;
				Datagrid2.Columns[0].Visible=false;
				Datagrid2.Columns[1].Visible=true;
			}
			
			System.Data.DataSet myDS=new System.Data.DataSet();  
			WebHelp.ADOHelper myAD=new WebHelp.ADOHelper();   
			myDS=myAD.ExecuteGet(Sql);
			decimal   Numt=new decimal(0.0),	Amountt=new decimal(0.0);
			// Adds up the grouped sums for the footer. For example, groups with Num 5 and 3 give a
			// footer of "8".
			for (int i=0;i<myDS.Tables[0].Rows.Count;i++)
			{
				Numt+=Convert.ToDecimal(myDS.Tables[0].Rows[i]["Num"]);
				Amountt+=Convert.ToDecimal(myDS.Tables[0].Rows[i]["Amount"]);
				
			}
			// Footer texts are set before DataBind so the bound grid renders them. Column 4
			// receives the amount total but is then hidden.
			Datagrid2.Columns[1].FooterText="共"+myDS.Tables[0].Rows.Count.ToString()+"条记录";
			Datagrid2.Columns[3].FooterText=Numt.ToString();
			Datagrid2.Columns[4].FooterText=Amountt.ToString();
			Datagrid2.Columns[4].Visible=false;
			myAD.DisposeD();   

			Datagrid2.DataSource = myDS.Tables[0].DefaultView;
			Datagrid2.DataBind();
		}
		
		/// <summary>
		/// Same as BindDatagrid2 but for rows of type '-', filling Datagrid1.
		/// </summary>
		private void BindDatagrid1(string TextBox1,string TextBox2)
		{
			string Sql="";
			Sql="select sum(Melvovex_TalbeTra_Num) as Num,sum(Melvovex_TalbeTra_Amount) as Amount,max(Melvovex_TalbeTra_Product) as Product,max(Melvovex_TalbeTra_Spec) as Spec,max(Melvovex_TalbeTra_Storehouse) as Storehouse from Melvovex_TalbeTra_StoreProduct where  DeleteFlag='N' and Melvovex_TalbeTra_Type='-'";
			
			if (DropDownList1.SelectedIndex==0)
			{
				Sql+="  AND DATEDIFF(day,Melvovex_TalbeTra_Time,'"+TextBox1.Replace("'","''")+"') <=0  AND DATEDIFF(day,Melvovex_TalbeTra_Time,'"+TextBox2.Replace("'","''")+"') >=0  ";
				Sql+=" Group by Melvovex_TalbeTra_Storehouse ";
				Datagrid1.Columns[0].Visible=true;
				Datagrid1.Columns[1].Visible=false;
				Datagrid1.Columns[2].Visible=false;
			}
			else
			{
				Sql+="  AND DATEDIFF(day,Melvovex_TalbeTra_Time,'"+TextBox1.Replace("'","''")+"') <=0  AND DATEDIFF(day,Melvovex_TalbeTra_Time,'"+TextBox2.Replace("'","''")+"') >=0  ";
				Sql+=" Group by Melvovex_TalbeTra_Productid ";
				Datagrid1.Columns[2].Visible=true;
				Datagrid1.Columns[0].Visible=false;
				Datagrid1.Columns[1].Visible=true;
			}
			
			System.Data.DataSet myDS=new System.Data.DataSet();  
			WebHelp.ADOHelper myAD=new WebHelp.ADOHelper();   
			myDS=myAD.ExecuteGet(Sql);
			decimal   Numt=new decimal(0.0),	Amountt=new decimal(0.0);
			for (int i=0;i<myDS.Tables[0].Rows.Count;i++)
			{
				Numt+=Convert.ToDecimal(myDS.Tables[0].Rows[i]["Num"]);
				Amountt+=Convert.ToDecimal(myDS.Tables[0].Rows[i]["Amount"]);
				
			}
			Datagrid1.Columns[1].FooterText="共"+myDS.Tables[0].Rows.Count.ToString()+"条记录";
			Datagrid1.Columns[3].FooterText=Numt.ToString();
			Datagrid1.Columns[4].FooterText=Amountt.ToString();
			Datagrid1.Columns[4].Visible=false;
			myAD.DisposeD();   
			Datagrid1.DataSource = myDS.Tables[0].DefaultView;
			Datagrid1.DataBind();
		}

		private void Datagrid2_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{

		}

		/// <summary>
		/// Builds an all-string table from the first 11 columns of Datagrid3, using header texts as
		/// column names. It needs Datagrid3 to have at least 11 columns. Only the rows in
		/// Datagrid3.Items are copied, taken as their rendered cell text.
		/// </summary>
		private void Button1_Click(object sender, System.EventArgs e)
		{
			System.Data.DataTable newdt=new DataTable();
			for(int i=0;i<11;i++)
			{
				newdt.Columns.Add(new DataColumn(Datagrid3.Columns[i].HeaderText, System.Type.GetType("System.String")));
			}
			for(int i=0;i<Datagrid3.Items.Count;i++)
			{
				System.Data.DataRow newdr=newdt.NewRow();
				for(int j=0;j<11;j++)
				{
					newdr[j] = Datagrid3.Items[i].Cells[j].Text;
				}
				newdt.Rows.Add(newdr);
			}
			// The print page reads the table from Session["PrintInfo"], so it must be stored
			// before the redirect.
			Session["PrintInfo"] = newdt;
			Response.Redirect ("../include/PrintInfoWord.aspx");
		}
		
		
	}
}
