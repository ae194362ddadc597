/*
 * Lists sales-collection rows from the sale product table for one year, month and day, optionally
 * narrowed by a column chosen in DropDownList1. It offers paging, footer totals, deletion and a
 * print export. Permission level g15 is read in Page_Load only on the first request: below 1 ends
 * the response, below 2 hides Button1, and 3 or more shows the delete column 9. Because of that,
 * the delete handler reads the level again before deleting. BindDbGrid1 builds the query and binds
 * the grid for every handler.
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using WebHelp;
namespace RalvoLix.Order
{
	/// <summary>
	/// saleday 的摘要说明。
	/// </summary>
	public class saleday : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.TextBox TextBox1;
		protected System.Web.UI.WebControls.TextBox TextBox2;
		protected System.Web.UI.WebControls.TextBox TextBox3;
		protected System.Web.UI.WebControls.TextBox TextBox4;
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.DataGrid DataGrid1;
		protected System.Web.UI.WebControls.DropDownList DropDownList1;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.Button Button2;
		protected System.Web.UI.WebControls.Label Lgrid;
	
		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			if (!IsPostBack)
			{
				// The defaults are today's year, month and day. TextBox4 starts empty, so no
				// column filter is added.
				TextBox1.Text=System.DateTime.Now.Year.ToString();
				TextBox2.Text=System.DateTime.Now.Month.ToString();
				TextBox3.Text=System.DateTime.Now.Day.ToString();
				// The grid is bound before the permission check below, and a level below 1 then
				// ends the response with an alert.
				BindDbGrid1(TextBox1.Text,TextBox2.Text,TextBox3.Text,TextBox4.Text);
				DataGrid1.Columns[9].Visible=false;
				string str;
				//访问权限 暂用建表权限
				int chkdelk=Employee.Employee.getint("g15",Convert.ToInt32(Session["EmployeeCode"]));//取权限
				if(chkdelk< 1)
				{
					//没有访问权限
					str="<Script language=javascript>";
					str+=" alert('很抱歉，您没有访问这个页面的权限。');";
					str+="</script>";
					Response.Write(str);
					Response.End();
				}
				if(chkdelk< 2)
				{
					//没有设置权限
					Button1.Visible=false;
				}	
				//删除权限
				if(chkdelk>= 3)
				{
					//显示删除列
					DataGrid1.Columns[9].Visible=true;
				}				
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
			this.DataGrid1.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.DataGrid1_PageIndexChanged);
			this.DataGrid1.DeleteCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.DataGrid1_DeleteCommand);
			this.Button2.Click += new System.EventHandler(this.Button2_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		private void Button1_Click(object sender, System.EventArgs e)
		{
			// The page index goes back to 0 because a new filter may produce fewer pages.
			DataGrid1.CurrentPageIndex=0;
			BindDbGrid1(TextBox1.Text,TextBox2.Text,TextBox3.Text,TextBox4.Text);
		}
		private void DataGrid1_PageIndexChanged(object source,System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
			DataGrid1.CurrentPageIndex=e.NewPageIndex;
			BindDbGrid1(TextBox1.Text,TextBox2.Text,TextBox3.Text,TextBox4.Text);
		}
		//SQL 字符串转义
		private static string SqlText(string value)
		{
			return value==null?value:value.Replace("'","''");
		}
		//SQL 列名引用
		private static string SqlName(string value)
		{
			// Wraps a column name in brackets, doubling any ']', so "a]b" becomes "[a]]b]" and
			// null becomes "[]".
			return "["+(value==null?string.Empty:value).Replace("]","]]")+"]";
		}
		//绑定
		private void BindDbGrid1(string TextBox1, string TextBox2, string TextBox3, string TextBox4)
		{
			//日统计 计算统计时间
			string MyString1;
			MyString1 = "select * from Melvovex_TalbeTra_SaleProduct where DeleteFlag='N' and Melvovex_TalbeTra_Class='销售收款'";
			if (TextBox1!=string.Empty&&TextBox1!=null) {MyString1=MyString1+" AND DATEPART(yy,Melvovex_TalbeTra_Time)= '"+SqlText(TextBox1)+"'";  }
			if (TextBox2!=string.Empty&&TextBox2!=null) {MyString1=MyString1+" AND DATEPART(m,Melvovex_TalbeTra_Time)= '"+SqlText(TextBox2)+"'";  }
			// The day text is compared with DATEPART(d), just as the year and month are, so all
			// three must match for a row to show.
			if (TextBox3!=string.Empty&&TextBox3!=null) {MyString1=MyString1+" AND DATEPART(d,Melvovex_TalbeTra_Time)= '"+SqlText(TextBox3)+"'";  }
			// The column compared is DropDownList1's value, quoted by SqlName, and the value is
			// TextBox4, escaped by SqlText.
			if (TextBox4!=string.Empty&&TextBox4!=null) {MyString1=MyString1+" AND "+SqlName(DropDownList1.SelectedValue)+" = '"+SqlText(TextBox4)+"'"; }
			MyString1+=" order by id desc ";
			DataSet MyDataSet1 = new DataSet();
			ADOHelper MyData1 = new ADOHelper();
			MyDataSet1 = MyData1.ExecuteGet(MyString1);
			decimal Num=0;
			decimal Amount=0;
			// The totals cover every matching row, not only the rows on the current page.
			for(int i=0;i<MyDataSet1.Tables[0].Rows.Count;i++)
			{
				Num+=Convert.ToDecimal(MyDataSet1.Tables[0].Rows[i]["Melvovex_TalbeTra_Num"]);
				Amount+=Convert.ToDecimal(MyDataSet1.Tables[0].Rows[i]["Melvovex_TalbeTra_Amount"]);
			}
			DataGrid1.Columns[1].FooterText="合计：";
			DataGrid1.Columns[4].FooterText=Num.ToString();DataGrid1.Columns[5].FooterText=Amount.ToString();
			MyData1.DisposeD();
			// The page size comes from Session["PageSizeB"] and is set before DataBind so paging
			// uses it.
			DataGrid1.PageSize=Convert.ToInt32(Session["PageSizeB"].ToString());
			DataGrid1.DataSource=MyDataSet1.Tables[0].DefaultView;
			DataGrid1.DataBind();
			Lgrid.Text="当前页有"+DataGrid1.Items.Count.ToString()+"条记录; 当前设置"+DataGrid1.PageSize.ToString()+"条记录/每页";
		}
		private void DataGrid1_DeleteCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			//删除权限
			int chkdelk=Employee.Employee.getint("g15",Convert.ToInt32(Session["EmployeeCode"]));//取权限
			// Postbacks do not repeat the Page_Load check, so a level below 3 returns here without
			// deleting anything.
			if(chkdelk< 3)
				return;
			//**************删除数据
			ADOHelper MyData = new ADOHelper();
			// The row id is taken from the text of the first cell of the clicked row.
			string delstr="delete  from Melvovex_TalbeTra_SaleProduct where Id="+e.Item.Cells[0].Text;
			MyData.ExecuteUpdate(delstr);
			MyData.DisposeD();		
			//**************
			if(DataGrid1.Items.Count==1&&DataGrid1.CurrentPageIndex>0)
				DataGrid1.CurrentPageIndex--;
			// When the deleted row was the only item on a later page, the index was stepped back
			// one page first, so the rebind does not land past the last page.
			BindDbGrid1(TextBox1.Text,TextBox2.Text,TextBox3.Text,TextBox4.Text);
		}

		private void Button2_Click(object sender, System.EventArgs e)
		{
			//将配置信息存储数据表
			DataTable mydt = new DataTable();
			DataRow myrow;
			// 8+1 exports columns 0 to 8 and leaves out column 9, the delete column.
			for(int i=0;i<8+1;i++)
				mydt.Columns.Add(new DataColumn(DataGrid1.Columns[i].HeaderText, typeof(string)));
			for(int i=0;i<DataGrid1.Items.Count;i++)
			{
				myrow=mydt.NewRow();
				for(int k=0;k<8+1;k++)
				{
					myrow[k]=DataGrid1.Items[i].Cells[k].Text;
				}
				mydt.Rows.Add(myrow);
			}
			Session["PrintInfo"]=mydt;
			// The print page reads the table from Session["PrintInfo"], and Redirect ends this
			// request.
			Response.Redirect("../include/PrintInfoWord.aspx");
		}

	}
}
