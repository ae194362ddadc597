/*
 * Lists rows of Melvovex_TalbeTra_Config by type and lets users flag them as deleted. ListBox1
 * holds the types read from Melvovex_TalbeTra_ConfigType, and its selection drives BindDbGrid,
 * which shows only rows with DeleteFlag N. Paging and type changes rebind the grid. The delete
 * button writes Y or N to every row on the current page according to its checkbox. The add button
 * opens EmConfigEdit.aspx in add mode with the selected type.
 */
namespace VelsaTor.Include
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.Data.OleDb;
	using WebHelp;

	/// <summary>
	///		EmSystemConfig 的摘要说明。
	/// </summary>
	public class EmSystemConfig : System.Web.UI.UserControl
	{
		protected System.Web.UI.WebControls.DataGrid DataGrid1;
		protected System.Web.UI.WebControls.Button BtnDelete;
		protected System.Web.UI.WebControls.Button ImBtAdd;
		protected System.Web.UI.WebControls.Label Msg;
		protected System.Web.UI.WebControls.ImageButton btHelp;
		protected System.Web.UI.WebControls.ListBox ListBox1;
	

		private void Page_Load(object sender, System.EventArgs e)
		{
			// Set on every request, so the browser asks for confirmation before the delete
			// postback; answering no cancels it.
			BtnDelete.Attributes["OnClick"]="{return confirm('确定要将选择项放进回收站？');}";
			// 在此处放置用户代码以初始化页面
			if(!IsPostBack)
			{      				
				DataGrid1.PageSize=Convert.ToInt32(Session["PageSizeB"]);
				BindList();

				// A type passed back from EmConfigEdit.aspx is reselected and must exist in the
				// list, or FindByValue returns null and Selected throws. Without a type the first
				// item is used, which needs at least one type row.
				if(Request.QueryString["type"]!=null)
                   ListBox1.Items.FindByValue(Request.QueryString["type"]).Selected=true;
				else
					ListBox1.Items[0].Selected=true;
				
				BindDbGrid(ListBox1.SelectedValue);

				// Each row's checkbox starts checked when that row's TextBox1 has AccessKey Y.
				for(int i=0;i<DataGrid1.Items.Count;i++)
				{
					CheckBox ChkDelete=((CheckBox)DataGrid1.Items[i].FindControl("ChkDelete"));
					TextBox IsDept=((TextBox)DataGrid1.Items[i].FindControl("TextBox1"));
					if(IsDept.AccessKey=="Y")
						ChkDelete.Checked=true;
				}
				BtnDelete.Enabled=false;
				ImBtAdd.Enabled=false;
				// Column index 4 is hidden along with the buttons unless RightCode passes the role
				// check, so the grid needs at least five columns.
				DataGrid1.Columns[4].Visible=false;
				if(Stringhelp.IsIn(Session["RightCode"].ToString(),"系统管理员"))
				{
				    BtnDelete.Enabled=true;
		            ImBtAdd.Enabled=true;
					DataGrid1.Columns[4].Visible=true;
				}
			   
    			
			}
		}

		#region Web Form Designer generated code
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
			this.ImBtAdd.Click += new System.EventHandler(this.ImBtAdd_Click);
			this.BtnDelete.Click += new System.EventHandler(this.BtnDelete_Click);
			this.ListBox1.SelectedIndexChanged += new System.EventHandler(this.ListBox1_SelectedIndexChanged);
			this.DataGrid1.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.DataGrid1_PageIndexChanged);
			this.DataGrid1.SelectedIndexChanged += new System.EventHandler(this.DataGrid1_SelectedIndexChanged);
            this.btHelp.Click += new System.Web.UI.ImageClickEventHandler(this.btHelp_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		
		private void ImBtAdd_Click(object sender, System.EventArgs e)
		{
			// The edit page preselects this type by its value.
			Response.Redirect("EmConfigEdit.aspx?mode=add&type="+ListBox1.SelectedValue+"");
		}

		#region Function	

		private void BindList()
		{
			string getstr="";
			getstr="Select * from Melvovex_TalbeTra_ConfigType  order by Melvovex_TalbeTra_Ctype";
			
			try
			{
				ADOHelper ad=new ADOHelper();
				OleDbDataReader read =ad.ExecuteRead(getstr);
									
				while(read.Read())
					ListBox1.Items.Add(read["Melvovex_TalbeTra_Ctype"].ToString());
				ad.DisposeD();
				read.Close();
			}
			catch(Exception Err)
			{
				Msg.Text=Err.Message.ToString(); 
			}

		}
		private void ListBox1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// The new type may have fewer pages. Resetting to page 0 keeps CurrentPageIndex in
			// range before rebinding, because DataGrid throws on an index past the last page.
			DataGrid1.CurrentPageIndex=0;
			BindDbGrid(ListBox1.SelectedValue);
		}

		private static string SqlText(string value)
		{
			return value==null?"":value.Replace("'","''");
		}
		
		private void BindDbGrid(string Melvovex_TalbeTra_Ctype)
		{
			string query;
			// The value all selects every non-deleted row, whatever its type.
			if(Melvovex_TalbeTra_Ctype=="all")
				query="select * from Melvovex_TalbeTra_Config where DeleteFlag='N' order by Melvovex_TalbeTra_Name";
			else
				query="select * from Melvovex_TalbeTra_Config where Melvovex_TalbeTra_Ctype='"+SqlText(Melvovex_TalbeTra_Ctype)+"' and DeleteFlag='N' order by Melvovex_TalbeTra_Name";
			
			DataSet ds=new DataSet();
			
			ADOHelper ad=new ADOHelper();
			
		
			ds=ad.ExecuteGet(query);
			
			// The page size is read again from the session on each bind.
			DataGrid1.PageSize=Convert.ToInt32(Session["PageSizeB"].ToString());

			DataGrid1.DataSource=ds.Tables[0].DefaultView;
			
			DataGrid1.DataBind();
		}

		private void BtnDelete_Click(object sender, System.EventArgs e)
		{
			CheckBox ChkDelete;
			TextBox id;
			// Items holds only the rows on the current page. Each row gets Y if checked and N if
			// not, so unchecking a row restores it. The row id is read from TextBox1's CssClass.
			for(int i=0;i<DataGrid1.Items.Count;i++)
			{
				ChkDelete=((CheckBox)DataGrid1.Items[i].FindControl("ChkDelete"));
				id=((TextBox)DataGrid1.Items[i].FindControl("TextBox1"));
				if(ChkDelete.Checked == true) //item checked for deletion
				{
					DoDelete(Convert.ToInt32(id.CssClass),"Y"); //delete
				}
				else //box unchecked, keep the item
				{
					DoDelete(Convert.ToInt32(id.CssClass),"N");
				}
			}
		}

		private  void DoDelete(int id,string YorN)
		{
			
			ADOHelper ad=new ADOHelper();
			
			string SQLString="update Melvovex_TalbeTra_Config set DeleteFlag='"+YorN+"' where Melvovex_TalbeTra_Id="+id+"";
			
			ad.ExecuteUpdate(SQLString);
			
			
		}

		private void DataGrid1_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
			DataGrid1.CurrentPageIndex=e.NewPageIndex;
			// With no type selected, the grid rebinds with all.
			if(ListBox1.SelectedIndex>=0)
			   BindDbGrid(ListBox1.SelectedValue);
			else
				BindDbGrid("all");
		}



		private void DataGrid1_SelectedIndexChanged(object sender, System.EventArgs e)
		{

		}


		#endregion

		private void btHelp_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			// Writes a script block into the response that opens help page 5 in a new window.
			string openstr="<Script language=javascript>";
			openstr=openstr+" window.open('../help/help.aspx?id=5','_blank','left=200,top=100,width=700,height=400,toolbar=1,resizable=1,scrollbars=1,');";
			openstr=openstr+"</script>";
			Response.Write(openstr);
		}

	}
}
