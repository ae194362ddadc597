/*
 * Browses records of the infopath table by category. showlist fills ListBox1 from infopathconfig,
 * and BindDbGrid builds a filtered, paged query whose column headers come from the selected
 * category's l1 to l7 values. The thisid label keeps the current category id across postbacks, and
 * search, refresh, delete and paging pass it back into BindDbGrid; Btpage_Click passes ListBox1's
 * value instead. Deleting only toggles DeleteFlag, while edit, add and help open popup windows
 * through script written into the response.
 */
namespace VelsaTor.Infopath
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using WebHelp ;

	/// <summary>
	///		Myinfopath 的摘要说明。
	/// </summary>
	public class Myinfopath : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.Label    Msg;
		protected System.Web.UI.WebControls.TextBox Txtsearch;
		protected System.Web.UI.WebControls.Button Btsearch;
		protected System.Web.UI.WebControls.ImageButton Imagebutton1;
		protected System.Web.UI.WebControls.ImageButton BtnDelete;
		protected System.Web.UI.WebControls.ImageButton btHelp;
		protected System.Web.UI.WebControls.ImageButton Btfresh;
		protected System.Web.UI.WebControls.Label thisid;
		protected System.Web.UI.WebControls.ListBox ListBox1;
		protected System.Web.UI.WebControls.DataGrid DataGrid1;
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.DropDownList Tbpage;
		protected System.Web.UI.WebControls.Label Label3;
		protected System.Web.UI.WebControls.Button Btpage;
		protected System.Web.UI.WebControls.HyperLink HyperLink1;
		protected System.Web.UI.WebControls.ImageButton btConfig;
		protected System.Web.UI.WebControls.Label Lgrid;

		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			if (!IsPostBack)
			{
				HyperLink1.Text="";
				HyperLink1.NavigateUrl="";
				showlist();
				BindDbGrid("");
				Tbpagelist();				
				HyperLink1.NavigateUrl="http://help.example/InfoPath.htm";
				
				// Rows whose TextBox1 AccessKey is "Y" start with their ChkDelete box ticked.
				// FindControl must find both controls in every row, or the null results fail on
				// first use.
				CheckBox ck;
				TextBox tb;
				for (int gc=0;gc<DataGrid1.Items.Count;gc++)
				
				{
					ck=(CheckBox)DataGrid1.Items[gc].FindControl("ChkDelete");
					tb=(TextBox)DataGrid1.Items[gc].FindControl("TextBox1");
					if (tb.AccessKey =="Y")
					{
						ck.Checked=true;
					}
				}


			}

		}
		/// <summary>
		/// Clears and reloads the category list, showing Name and keeping Id as the item value. A
		/// query failure is shown in Msg instead of being thrown.
		/// </summary>
		private void showlist()
		{
			string strSql="Select * from infopathconfig order by id";
			this.ListBox1.Items.Clear();

			try 
			{
				ADOHelper ADO1=new ADOHelper();
				System.Data.OleDb.OleDbDataReader MyStar;
				MyStar =ADO1.ExecuteRead(strSql);
				while (MyStar.Read())
				{
		
						ListBox1.Items.Add(new ListItem(MyStar["Name"].ToString(),MyStar["Id"].ToString()));
				}
				
				ADO1.DisposeD();
				MyStar.Close();
			} 
			catch (Exception MyConnException)
			{
				Msg.Text = MyConnException.Message.ToString();	
			}
			
		}


		/// <summary>
		/// An empty typeid lists every category. A keyword is matched as a substring in t1 to t12
		/// and Melvovex_TalbeTra_info, and that OR group is bracketed so it combines as one
		/// condition with DeleteFlag and pid.
		/// </summary>
		private void BindDbGrid(string typeid)
		{
			//distribute sql accordong to keywords and department // 按部门、关健词查找相关的记录 生成动态的SQL语句			
			string strSql="select * from infopath where DeleteFlag='N'   ";

			if (this.Txtsearch.Text!="")
			{
				string keyword=this.Txtsearch.Text.Replace("'","''");
				strSql=strSql+" and (  t1 like '%"+keyword+"%' or t2 like '%"+keyword+"%' " ;
				strSql=strSql+" or t3 like '%"+keyword+"%' or t4 like '%"+keyword+"%' " ;
				strSql=strSql+" or t5 like '%"+keyword+"%' or t6 like '%"+keyword+"%' " ;
				strSql=strSql+" or t7 like '%"+keyword+"%' or t8 like '%"+keyword+"%' " ;
				strSql=strSql+" or t9 like '%"+keyword+"%' or t10 like '%"+keyword+"%' " ;
				strSql=strSql+" or t11 like '%"+keyword+"%' or t12 like '%"+keyword+"%' " ;
		
				strSql=strSql+" or Melvovex_TalbeTra_info like '%"+keyword+"%')" ;
			}
			if (typeid !="")
				strSql=strSql+" and pid='"+typeid.Replace("'","''")+"'";
			strSql=strSql+" order by ID desc ";


			//to get data from database // 查询出相应的数据//
			DataSet ds = new DataSet();
			ADOHelper ADO1=new ADOHelper();
			ds=ADO1.ExecuteGet(strSql);
			ADO1.DisposeD();


			//assign the avariable for pagesize from session // 从session缓存区赋页面显示值给变量
			DataGrid1.PageSize = Convert.ToInt32(Session["PageSizeB"].ToString());

			this.DataGrid1.DataSource    = ds.Tables[0].DefaultView;
			// Uses ceiling division: 23 rows at 10 per page gives (23+9)/10 = 3 pages, so a stored
			// index of 4 drops to 2, and with no rows the index becomes 0. DataGrid rejects an
			// out-of-range CurrentPageIndex on DataBind, which a narrower search would otherwise
			// trigger.
			int pageCount=(ds.Tables[0].DefaultView.Count+DataGrid1.PageSize-1)/DataGrid1.PageSize;
			if (DataGrid1.CurrentPageIndex>=pageCount)
				DataGrid1.CurrentPageIndex=Math.Max(0,pageCount-1);

			// The headers are set before DataBind, so this binding already shows the category's
			// labels.
			if (ListBox1.SelectedValue!="")
				showlabel(Convert.ToInt32(ListBox1.SelectedValue));
			DataGrid1.DataBind();
			this.Lgrid.Text ="当前页有"+DataGrid1.Items.Count.ToString()+"条记录; 当前设置"+DataGrid1.PageSize.ToString()+"条记录/每页";

		}

		/// <summary>
		/// Soft-deletes or restores one record by writing YorN into DeleteFlag; the integer id is
		/// appended unquoted.
		/// </summary>
		private void DoDelete(int id, string YorN)
		{

			ADOHelper ADO1=new ADOHelper();
			
			string sqls="update infopath set DeleteFlag='"+YorN+"' where Id="+id+"";
			
			ADO1.ExecuteUpdate(sqls);
			ADO1.DisposeD();

		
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
			this.Btsearch.Click += new System.EventHandler(this.Btsearch_Click);
			this.btConfig.Click += new System.Web.UI.ImageClickEventHandler(this.btConfig_Click);
			this.Imagebutton1.Click += new System.Web.UI.ImageClickEventHandler(this.Imagebutton1_Click);
			this.BtnDelete.Click += new System.Web.UI.ImageClickEventHandler(this.BtnDelete_Click);
			this.btHelp.Click += new System.Web.UI.ImageClickEventHandler(this.btHelp_Click);
			this.Btfresh.Click += new System.Web.UI.ImageClickEventHandler(this.Btfresh_Click);
			this.ListBox1.SelectedIndexChanged += new System.EventHandler(this.ListBox1_SelectedIndexChanged);
			this.DataGrid1.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.DataGrid1_PageIndexChanged);
			this.DataGrid1.SelectedIndexChanged += new System.EventHandler(this.DataGrid1_SelectedIndexChanged);
			this.Btpage.Click += new System.EventHandler(this.Btpage_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void btConfig_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			this.Page.Response.Redirect("pathconfig.aspx");
		}

		/// <summary>
		/// Opens the editor for the clicked row in a new window. It takes the record id from the
		/// row's second cell and the category from thisid, and the script is written ahead of the
		/// page markup.
		/// </summary>
		private void DataGrid1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			string sJs = "<Script language=javascript>";
			sJs=sJs+ " window.open('pathEdit.aspx?mode=edit&pid="+ 
				thisid.Text+"&id="+DataGrid1.SelectedItem.Cells[1].Text
				+"','_blank','left=150,top=50,width=700,height=690,scrollbars=1,toolbar=1,resizable=1');";
			sJs=sJs+"</script>";
			Response.Write(sJs);

		}

		/// <summary>
		/// Adds page numbers 1 through PageCount, so it must run after BindDbGrid has set the
		/// grid's page count.
		/// </summary>
		private void Tbpagelist()
		{
			this.Tbpage.Items.Clear();
			for (int i=1;i<DataGrid1.PageCount+1;i++)
			{
				Tbpage.Items.Add(i.ToString());
			}

		}

		private void Btpage_Click(object sender, System.EventArgs e)
		{
			// The list shows 1-based numbers, so choosing "3" sets index 2.
			DataGrid1.CurrentPageIndex=Convert.ToInt32(Tbpage.SelectedItem.Text)-1;
			this.BindDbGrid(ListBox1.SelectedValue);
		}

		private void Btfresh_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			this.BindDbGrid(this.thisid.Text);
		}

		private void btHelp_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			string sJs = "<Script language=javascript>";
			sJs=sJs+ " window.open('../help/help.aspx?id=27','_blank','left=200,top=100,width=700,height=400,toolbar=1,resizable=1,scrollbars=1,');";
			sJs=sJs+"</script>";
			Response.Write(sJs);
		
			
		}



		/// <summary>
		/// Writes a flag for every row on the current page: 'Y' where ChkDelete is ticked and 'N'
		/// otherwise, so unticking a row restores it. The record Id comes from parsing TextBox1's
		/// CssClass, which must hold an integer.
		/// </summary>
		private void BtnDelete_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			//**批量删除**** 采用勾选方式实现批量删除
			CheckBox ck;
			TextBox tb;
			for (int gc=0;gc<DataGrid1.Items.Count;gc++)
			
			{
				ck=(CheckBox)DataGrid1.Items[gc].FindControl("ChkDelete");
				tb=(TextBox)DataGrid1.Items[gc].FindControl("TextBox1");
				if (ck.Checked)
				{
					DoDelete(Convert.ToInt32(tb.CssClass),"Y");
				}
				else
				{
					DoDelete(Convert.ToInt32(tb.CssClass),"N");
				}
			}

			BindDbGrid(thisid.Text);

		}

		private void Imagebutton1_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			string sJs = "<Script language=javascript>";
			sJs=sJs+ " window.open('pathEdit.aspx?mode=add&pid="+thisid.Text+"','_blank','left=150,top=50,width=700,height=690,toolbar=1,resizable=1,scrollbars=1');";
			sJs=sJs+"</script>";
			Response.Write(sJs);
		}

		private void Btsearch_Click(object sender, System.EventArgs e)
		{
			// A new keyword resets the grid to the first page so the results start at their
			// beginning.
			DataGrid1.CurrentPageIndex=0 ;
			BindDbGrid(thisid.Text);	
		}
		private void DataGrid1_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
			DataGrid1.CurrentPageIndex = e.NewPageIndex;
			BindDbGrid(thisid.Text);
		}

		private void ListBox1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// The grid binds with the new value before thisid is updated, and later refresh,
			// search and delete calls read thisid.
			DataGrid1.CurrentPageIndex=0 ;
			BindDbGrid(ListBox1.SelectedValue);
			thisid.Text=ListBox1.SelectedValue.ToString();
		}

		private void Btoutput_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
		}
		/// <summary>
		/// Copies labels l1 to l7 of config row id into the headers of columns 2 to 8. With no
		/// matching row the headers are left unchanged, and errors are shown in Msg.
		/// </summary>
		private void showlabel(int id)
		{
			string strSql="";
			strSql="select * from  [InfopathConfig] where Id="+id;
			
			try 
			{
				ADOHelper ADO1=new ADOHelper();
				System.Data.OleDb.OleDbDataReader MyStar;
				MyStar =ADO1.ExecuteRead(strSql);
				while (MyStar.Read())
				{
					DataGrid1.Columns[2].HeaderText=MyStar["l1"].ToString();
					DataGrid1.Columns[3].HeaderText=MyStar["l2"].ToString();
					DataGrid1.Columns[4].HeaderText=MyStar["l3"].ToString();
					DataGrid1.Columns[5].HeaderText=MyStar["l4"].ToString();
					DataGrid1.Columns[6].HeaderText=MyStar["l5"].ToString();
					DataGrid1.Columns[7].HeaderText=MyStar["l6"].ToString();
					DataGrid1.Columns[8].HeaderText=MyStar["l7"].ToString();
				}
				
				ADO1.DisposeD();
				MyStar.Close();
			} 
			catch (Exception MyConnException)
			{
				Msg.Text = MyConnException.Message.ToString();	
			}
			
		}

	}
}
