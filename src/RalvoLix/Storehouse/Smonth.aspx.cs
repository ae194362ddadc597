/*
 * Shows non-deleted stock movement rows dated up to the month given in the year and month boxes,
 * with an optional exact match on a column chosen from the drop-down and the net quantity of all
 * matches in the footer. First load fills year and month from today and binds. It then uses the
 * level Employee.Employee.getint returns for key "f4": below 1 ends the response after an alert,
 * below 2 hides the search button, and 3 or above shows delete column 11. The delete handler
 * checks that level again.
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
	/// Smonth 的摘要说明。
	/// </summary>
	public class Smonth : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.TextBox TextBox1;
		protected System.Web.UI.WebControls.TextBox TextBox2;
		protected System.Web.UI.WebControls.TextBox TextBox3;
		protected System.Web.UI.WebControls.Label Lgrid;
		protected System.Web.UI.WebControls.DataGrid DataGrid1;
		protected System.Web.UI.WebControls.DropDownList DropDownList1;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.Button Button1;

		private void Page_Load(object sender, System.EventArgs e)
		{
			if(!IsPostBack)
			{
				TextBox1.Text=System.DateTime.Now .Year.ToString();
				TextBox2.Text=System.DateTime.Now .Month .ToString();
				BindDbGrid1(TextBox1.Text,TextBox2.Text,TextBox3.Text);
				////////////////////////////////完全控制权限的人员才可以编辑、删除
				DataGrid1.Columns[11].Visible=false;
				//权限4为全部浏览，权限1为个人浏览
				if(Employee.Employee.getint("f4",Convert.ToInt32(Session["EmployeeCode"]))<1)
				{
					String winstr;
					winstr="<Script language=javascript>";
					winstr+=" alert('很抱歉，您没有访问这个页面的权限。');";
					winstr+="</script>";
					Response.Write(winstr);
					// Response.End stops the page here, so the later checks don't run for a level
					// below 1.
					Response.End();

				}
				if(Employee.Employee.getint("f4",Convert.ToInt32(Session["EmployeeCode"]))<2)
				{
					Button1.Visible=false;
				}
				if(Employee.Employee.getint("f4",Convert.ToInt32(Session["EmployeeCode"]))>=3)
				{
					DataGrid1.Columns[11].Visible=true; 
				}
				
				//权限设置 end
			}
		}
		//SQL 字符串转义
		private static string SqlStr(string s)
		{
			return s==null?s:s.Replace("'","''");
		}
		//SQL 列名转义
		private static string SqlName(string s)
		{
			return "["+(s==null?string.Empty:s.Replace("]","]]"))+"]";
		}
		//绑定数据
		private void BindDbGrid1(string TextBox1,string TextBox2,string TextBox3)
		{	
			string commText="select * from Melvovex_TalbeTra_StoreProduct where DeleteFlag='N'";
			if(TextBox1!=string.Empty && TextBox1!=null)
			{
				commText=commText+ " AND DATEPART(yy,Melvovex_TalbeTra_Time)<= '"+SqlStr(TextBox1)+"'";
			}
			if(TextBox2!=string.Empty && TextBox2!=null)
			{
				// A row passes if its month is at or before the month box, or if its year is
				// before the year box. With year Y and month 6, month 9 of an earlier year is
				// kept, and month 7 of year Y is dropped.
				commText=commText+ " AND (DATEPART(m,Melvovex_TalbeTra_Time)<= '"+SqlStr(TextBox2)+"' OR DATEPART(yy,Melvovex_TalbeTra_Time)< '"+SqlStr(TextBox1)+"')";
			}

			if(TextBox3!=string.Empty && TextBox3!=null)
			{
				// This is an exact match on the column named by the drop-down, bracketed by
				// SqlName; SqlStr doubles quotes in the value.
				commText=commText+ " AND "+SqlName(DropDownList1.SelectedValue) +" = '"+SqlStr(TextBox3)+"'";
			}

			commText +=" order by id desc ";
			
			DataSet DS = new DataSet();
			ADOHelper data=new ADOHelper();
			DS=data.ExecuteGet(commText);
			//合计
			decimal num=0;
			// The net total spans every returned row across all pages, so rows +8 and -3 give 5.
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
			// Needs PageSizeB in session; a missing value makes ToString throw.
			DataGrid1.PageSize=Convert.ToInt32( Session["PageSizeB"].ToString()); 			
			DataGrid1.DataSource =DS.Tables[0].DefaultView;
			DataGrid1.DataBind();
			Lgrid.Text="当前页有"+DataGrid1.Items.Count .ToString() +"条记录; 当前设置"+DataGrid1.PageSize .ToString() +"条记录/每页";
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
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
	

		private void Button1_Click(object sender, System.EventArgs e)
		{
			DataGrid1.CurrentPageIndex=0;
			BindDbGrid1(TextBox1 .Text ,TextBox2.Text ,TextBox3 .Text );
		}
		//分页
		private void DataGrid1_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
			DataGrid1.CurrentPageIndex=e.NewPageIndex;
			BindDbGrid1(TextBox1 .Text ,TextBox2.Text ,TextBox3 .Text );

		}
		//删除记录
		private void DataGrid1_DeleteCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			// The level is read again on the postback, so deletes run only at level 3 or above.
			if(Employee.Employee.getint("f4",Convert.ToInt32(Session["EmployeeCode"]))<3)
				return;
			ADOHelper data=new ADOHelper();
			// Cell 0 of the clicked row must hold the record Id.
			string mess="delete  from Melvovex_TalbeTra_StoreProduct where Id="+e.Item.Cells[0].Text;
			data.ExecuteUpdate(mess);	
			data.DisposeD();
			// Drop back one page if the deleted row was alone on a later page.
			if(DataGrid1.Items.Count==1&&DataGrid1.CurrentPageIndex>0)
				DataGrid1.CurrentPageIndex--;
			BindDbGrid1(TextBox1 .Text ,TextBox2.Text ,TextBox3 .Text );
		}

	}
}
