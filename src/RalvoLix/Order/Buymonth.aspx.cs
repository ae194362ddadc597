/*
 * Lists payment records from the SaleProduct table for one year and month, with an optional
 * equality filter on a column chosen in DropDownList1. Page_Load fills in the current year and
 * month, binds the grid and applies the g6 permission level: below 1 blocks the page, below 2
 * hides the query button, and 3 or more shows the delete column. Querying, paging and deleting all
 * rebind through BindDbGrid1, and Button2 copies the shown page into session for printing.
 */
namespace RalvoLix.Order
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.Data.OleDb;
	using WebHelp;

	/// <summary>
	/// Buymonth 的摘要说明。
	/// </summary>
	public class Buymonth : System.Web.UI.Page
	{
		#region Web 窗体设计器生成的代码
		protected System.Web.UI.WebControls.Label Label1;
		/// <summary>
		/// Year and month filters; TextBox3 holds the value matched against the column named by
		/// DropDownList1.
		/// </summary>
		protected System.Web.UI.WebControls.TextBox TextBox1;
		protected System.Web.UI.WebControls.TextBox TextBox2;
		protected System.Web.UI.WebControls.TextBox TextBox3;
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.DataGrid DataGrid1;
		protected System.Web.UI.WebControls.DropDownList DropDownList1;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.Button Button2;
		protected System.Web.UI.WebControls.Label Lgrid;
		#endregion

		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置初始化页面的用户代码
			if (!IsPostBack)
			{
				TextBox1.Text=System.DateTime.Now.Year.ToString();
				TextBox2.Text=System.DateTime.Now.Month.ToString();
				// The grid is bound before the permission check; a failing check still ends the
				// response before the page renders.
				BindDbGrid1(TextBox1.Text,TextBox2.Text,TextBox3.Text);
				// The delete column is hidden unless the level is 3 or more, the same level the
				// delete handler requires.
				DataGrid1.Columns[9].Visible=false;
				//验证权限
				if (Employee.Employee.getint("g6",Convert.ToInt32(Session["EmployeeCode"]))<1)
				{
					string Jcstr ="<Script language=javascript>";
					Jcstr +=" alert('很抱歉，您没有访问这个页面的权限。');";
					Jcstr +="</script>";
					Response.Write(Jcstr); 
					Response.End(); 
				}
				// Level 1 may view the first page but cannot run a new query.
				if (Employee.Employee.getint("g6",Convert.ToInt32(Session["EmployeeCode"]))<2)
					Button1.Visible=false;
				if (Employee.Employee.getint("g6",Convert.ToInt32(Session["EmployeeCode"]))>=3)
					DataGrid1.Columns[9].Visible=true;
			}
		}

		#region OnInit 和四个 DataGrid 控件的描述
		protected override void OnInit(EventArgs e)
		{
			//
			// CODEGEN: 此调用是 ASP.NET  Web 窗体设计器所必需的。
			//
			InitializeComponent();
			base.OnInit(e);
			
		}
		
		/// <summary>
		///		设计器支持所需的方法 - 不要使用代码编辑器修改
		///		此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.Button1.Click += new System.EventHandler(this.Button1_Click);
			this.DataGrid1.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.DataGrid1_PageIndexChanged);
			this.DataGrid1.DeleteCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.DataGrid1_DeleteCommand);
			this.Button2.Click += new System.EventHandler(this.Button2_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		/// <summary>
		/// Starts again at page 0, because the new filter may give fewer pages.
		/// </summary>
		private void Button1_Click(object sender, System.EventArgs e)
		{DataGrid1.CurrentPageIndex=0;BindDbGrid1(TextBox1.Text,TextBox2.Text,TextBox3.Text);}

		/// <summary>
		/// The parameters shadow the text box fields of the same names. Empty parts add no test, so
		/// an empty month lists the whole year; for example, TextBox1 "2" with TextBox2 empty keeps
		/// every row whose DATEPART(yy) is 2. Rows come newest id first.
		/// </summary>
		private void BindDbGrid1(string TextBox1,string TextBox2,string TextBox3)
		{
			string MyQuery;
			MyQuery="select * from Melvovex_TalbeTra_SaleProduct where DeleteFlag='N' and Melvovex_TalbeTra_Class='采购付款'";
			if (TextBox1!=string.Empty && TextBox1!=null)
				MyQuery=MyQuery +" AND DATEPART(yy,Melvovex_TalbeTra_Time)= '"+ TextBox1.Replace("'","''") +"'";
			if (TextBox2!=string.Empty && TextBox2!=null)
				MyQuery=MyQuery +" AND DATEPART(m,Melvovex_TalbeTra_Time)= '"+ TextBox2.Replace("'","''") +"'";
			// The column name is the list's value, bracket-quoted by QuoteColumn; the compared
			// value is quoted with its single quotes doubled.
			if (TextBox3!=string.Empty && TextBox3!=null)
				MyQuery=MyQuery +" AND "+ QuoteColumn(DropDownList1.SelectedValue) +" = '"+ TextBox3.Replace("'","''") +"'";
			MyQuery+=" order by id desc ";
			System.Data.DataSet MyDataset=new System.Data.DataSet();
			ADOHelper MyData=new ADOHelper();
			MyDataset=MyData.ExecuteGet(MyQuery);
			decimal sumNum=0;
			decimal sumAmount=0;
			// The totals run over every matched row, not just the current page, and fill the
			// footers of columns 4 and 5.
			for (int i=0;i<MyDataset.Tables[0].Rows.Count;i++)
			{
				sumNum+=Convert.ToDecimal(MyDataset.Tables[0].Rows[i]["Melvovex_TalbeTra_Num"]);
				sumAmount+=Convert.ToDecimal(MyDataset.Tables[0].Rows[i]["Melvovex_TalbeTra_Amount"]);
			}
			DataGrid1.Columns[1].FooterText="合计：";
			DataGrid1.Columns[4].FooterText=sumNum.ToString();
			DataGrid1.Columns[5].FooterText=sumAmount.ToString();
			MyData.DisposeD();
			// Page size comes from Session["PageSizeB"], which must already be set, since ToString
			// on a missing entry throws.
			DataGrid1.PageSize=Convert.ToInt32(Session["PageSizeB"].ToString());
			DataGrid1.DataSource=MyDataset.Tables[0].DefaultView;
			DataGrid1.DataBind();
			Lgrid.Text="当前页有"+DataGrid1.Items.Count.ToString()+"条记录; 当前设置"+DataGrid1.PageSize.ToString()+"条记录/每页";
		}

		/// <summary>
		/// Doubles closing brackets and wraps the result in brackets, so "x]" becomes "[x]]]".
		/// </summary>
		private static string QuoteColumn(string name)
		{
			return "["+ name.Replace("]","]]") +"]";
		}

		private void DataGrid1_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
			DataGrid1.CurrentPageIndex = e.NewPageIndex;
			BindDbGrid1(TextBox1.Text,TextBox2.Text,TextBox3.Text);
		}

		private void DataGrid1_DeleteCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			// Only level 3 or higher may delete, checked again on the postback itself.
			if (Employee.Employee.getint("g6",Convert.ToInt32(Session["EmployeeCode"]))<3)
				return;
			ADOHelper MyData=new ADOHelper();
			// Cell 0 must hold the row Id as an integer; Convert.ToInt32 throws otherwise. The row
			// is deleted outright rather than marked with DeleteFlag.
			string MyQuery="delete  from Melvovex_TalbeTra_SaleProduct where Id="+ Convert.ToInt32(e.Item.Cells[0].Text);
			MyData.ExecuteUpdate(MyQuery);
			MyData.DisposeD();
			// Removing the last row of a later page moves back one page, so the grid is never
			// bound to a page index past the end.
			if (DataGrid1.Items.Count==1 && DataGrid1.CurrentPageIndex>0)
				DataGrid1.CurrentPageIndex--;
			BindDbGrid1(TextBox1.Text,TextBox2.Text,TextBox3.Text);
		}

		/// <summary>
		/// Copies the first nine columns of the shown page, leaving out column 9, as strings into
		/// Session["PrintInfo"], then redirects to the print page.
		/// </summary>
		private void Button2_Click(object sender, System.EventArgs e)
		{
			System.Data.DataTable MyTable=new System.Data.DataTable();
			System.Data.DataRow MyRow;
			for (int j=0;j<9;j++)
				MyTable.Columns.Add(new System.Data.DataColumn(DataGrid1.Columns[j].HeaderText,typeof(string)));
			for (int i=0;i<DataGrid1.Items.Count;i++)
			{
				MyRow=MyTable.NewRow();
				for (int j=0;j<9;j++)
					MyRow[j]=DataGrid1.Items[i].Cells[j].Text;
				MyTable.Rows.Add(MyRow);
			}
			Session["PrintInfo"]=MyTable;
			Response.Redirect("../include/PrintInfoWord.aspx");
		}
	}
}
