using System;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.UI;
using System.Data.OleDb;
using Employee;
using WebHelp;

namespace RalvoLix.Storehouse
{
	/// <summary>
	/// Product 的摘要说明。
	/// </summary>
	public class Product : System.Web.UI.Page
	{
    protected System.Web.UI.WebControls.DataGrid DataGrid1;
    protected System.Web.UI.WebControls.Label Label2;
    protected System.Web.UI.WebControls.TextBox Txtsearch;
    protected System.Web.UI.WebControls.Button Btsearch;
    protected System.Web.UI.WebControls.ImageButton btPrint;
    protected System.Web.UI.WebControls.ImageButton btHelp;
    protected System.Web.UI.WebControls.ImageButton Btoutput;
    protected System.Web.UI.WebControls.ImageButton Btfresh;
    protected System.Web.UI.WebControls.Label Lgrid;
    protected System.Web.UI.WebControls.ListBox ListBox1;
    protected System.Web.UI.WebControls.Label Msg;
    protected System.Web.UI.WebControls.ImageButton BtnDelete;
    protected System.Web.UI.WebControls.Button Btpage;
    protected System.Web.UI.WebControls.Label Label3;
    protected System.Web.UI.WebControls.DropDownList Tbpage;
    protected System.Web.UI.WebControls.Label Label1;
    protected System.Web.UI.WebControls.ImageButton ImBtAdd;
    /// <summary>
    /// Holds the product type currently filtering the grid, where "0" means no type filter; every
    /// rebind after a postback reads it, so paging, search, refresh and delete keep the selected
    /// type.
    /// </summary>
    protected System.Web.UI.WebControls.Label thisid;

    /// <summary>
    /// Doubles each single quote so a value can sit inside a quoted SQL literal, e.g. O'Neil
    /// becomes O''Neil; null passes through as null.
    /// </summary>
    private static string SqlText(string value)
    {
      return value==null ? null : value.Replace("'","''");
    }

   /// <summary>
   /// Rebuilds the whole query on each call, runs it, and binds the grid; callers set
   /// CurrentPageIndex first, so the grid shows that page of the fresh result.
   /// </summary>
   private void BindDbGrid(string typeid)
    {
      // Shows only rows not flagged as deleted that are either public or owned by the user's
      // department; Session["Department"] must be set, since ToString on a missing entry throws.
      string sqlGetRecord="select * from Melvovex_TalbeTra_Product where DeleteFlag='N' and (Melvovex_TalbeTra_IsPublic='Y' or Melvovex_TalbeTra_Department='"+SqlText(Session["Department"].ToString())+"' )" ;
      // An empty search box adds no text condition; otherwise the same quoted term is matched with
      // LIKE '%term%' against several text columns joined by OR inside one parenthesised group, so
      // it narrows the department filter rather than widening it.
      if (Txtsearch.Text!="")
      {
        string search=SqlText(Txtsearch.Text);
        sqlGetRecord=sqlGetRecord+" and (  Melvovex_TalbeTra_Name like '%"+search+"%' or Melvovex_TalbeTra_Sname like '%"+search+"%' ";
        sqlGetRecord=sqlGetRecord+" or Melvovex_TalbeTra_Spec like '%"+search+"%' or Melvovex_TalbeTra_Department like '%"+search+"%' ";
        sqlGetRecord=sqlGetRecord+" or Melvovex_TalbeTra_code like '%"+search+"%' ";
        sqlGetRecord=sqlGetRecord+" or band like '%"+search+"%' ";
        sqlGetRecord=sqlGetRecord+" or pihao like '%"+search+"%' ";
        sqlGetRecord=sqlGetRecord+" or Melvovex_TalbeTra_info like '%"+search+"%'  ) ";
      }
      // "0" is the "all" entry that showlist adds, so only a real type id adds a type condition.
      if (typeid!="0")
        sqlGetRecord=sqlGetRecord+" and Melvovex_TalbeTra_type='"+SqlText(typeid)+"'";
      sqlGetRecord=sqlGetRecord+" order by Melvovex_TalbeTra_ID desc ";
      DataSet ds=new DataSet();
      ADOHelper sql=new ADOHelper();
      ds=sql.ExecuteGet(sqlGetRecord);
      sql.DisposeD();
      // PageSize comes from the session before DataBind, so PageCount, which Tbpagelist reads,
      // reflects that size.
      DataGrid1.PageSize=Convert.ToInt32(Session["PageSizeB"].ToString());
      DataGrid1.DataSource = ds.Tables[0].DefaultView;
      DataGrid1.DataBind();
      // Items.Count is the row count of the current page only, not of the whole result.
      Lgrid.Text="当前页有"+Convert.ToString(DataGrid1.Items.Count)+"条记录; 当前设置"+System.Convert.ToString(DataGrid1.PageSize)+"条记录/每页";
    }
		private void Page_Load(object sender, System.EventArgs e)
		{
      // Runs on every request; a false result from the confirm dialog stops the delete postback in
      // the browser.
      BtnDelete.Attributes["OnClick"] ="{return confirm('确定要将选择项放进回收站？');}";
      btPrint.Attributes["OnClick"]="{return print();}";
			if (!IsPostBack)
			{
       
        BindDbGrid("0");
        showlist();
        Tbpagelist();
        // Columns 1 and 14 start hidden and are shown again below only for higher permission
        // levels.
        DataGrid1.Columns[1].Visible=false;
        DataGrid1.Columns[14].Visible=false;
       	ImBtAdd.Visible=false;
				BtnDelete.Visible=false;
				btPrint.Visible=false;
				btHelp.Visible=false;
				Btoutput.Visible=false;
				Btfresh.Visible=false;
				Btsearch.Enabled=false;
        // Ticks each row's delete box when its hidden TextBox carries "Y" in AccessKey, so the
        // boxes start from the stored state that Imagebutton2_Click writes back.
        for (int i=0;i<DataGrid1.Items.Count;i++)
				{
					System.Web.UI.WebControls.CheckBox CB = (System.Web.UI.WebControls.CheckBox) DataGrid1.Items[i].FindControl("ChkDelete");
					System.Web.UI.WebControls.TextBox TB = (System.Web.UI.WebControls.TextBox) DataGrid1.Items[i].FindControl("TextBox1");
					if (TB.AccessKey=="Y")
						CB.Checked=true;
				}
      

        // Column 0 appears only when the page is opened with type=sel in the query string.
        DataGrid1.Columns[ 0].Visible=false ;
        if (Request.QueryString["type"]=="sel")
        {
          	DataGrid1.Columns[0].Visible=true;
        }
        DataGrid1.Columns[ 3].Visible=false ;
        if(Employee.Employee.getint("d1",Convert.ToInt32(Session["EmployeeCode"])) < 1)
        {
          DataGrid1.Columns[13].Visible=false;
        }
        if(Employee.Employee.getint("e2",Convert.ToInt32(Session["EmployeeCode"])) < 1)
        {
          DataGrid1.Columns[12].Visible=false;
        }
        // The value getint returns for "f2" sets the access tier: below 1 ends the response with
        // an alert, 1 enables search and help, 2 also shows add, above 2 also shows column 1,
        // print, output and refresh, and above 3 also shows column 14 and delete.
        if (Employee.Employee.getint("f2",Convert.ToInt32(Session["EmployeeCode"])) < 1)
        {
          string clientscript;
          clientscript = "<Script language=javascript>";
          clientscript = clientscript + " alert('很抱歉，您没有访问这个页面的权限。');";
          clientscript+="</script>";
          Response.Write(clientscript);
          Response.End();  
        }
        if (Employee.Employee.getint("f2",Convert.ToInt32(Session["EmployeeCode"])) ==1)
				{
				  Btsearch.Enabled=true;
					btHelp.Visible=true;
				}
        if (Employee.Employee.getint("f2",Convert.ToInt32(Session["EmployeeCode"])) ==2)
				{
					ImBtAdd.Visible=true;
					Btsearch.Enabled=true;
				  btHelp.Visible=true;
				}
        if (Employee.Employee.getint("f2",Convert.ToInt32(Session["EmployeeCode"])) >2)
				{
					DataGrid1.Columns[1].Visible=true;
					ImBtAdd.Visible=true;
					btPrint.Visible=true;
					btHelp.Visible=true;
					Btoutput.Visible=true;
					Btfresh.Visible=true;
				  Btsearch.Enabled=true;
				}

        // isokp runs after the lower tiers are applied, so a result above 150 ends the response
        // before the delete tier is granted.
        if(isokp()>150) Response.End();
        if (Employee.Employee.getint("f2",Convert.ToInt32(Session["EmployeeCode"])) >3)
				{
					DataGrid1.Columns[14].Visible=true;	
					BtnDelete.Visible=true;
				}

			}
		}
		#region Web 窗体设计器生成的代码
		/// <summary>
		/// InitializeComponent runs before base.OnInit so the event handlers, Page_Load included,
		/// are attached before the page raises Load.
		/// </summary>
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
      this.ImBtAdd.Click += new System.Web.UI.ImageClickEventHandler(this.Imagebutton1_Click);
      this.BtnDelete.Click += new System.Web.UI.ImageClickEventHandler(this.Imagebutton2_Click);
      this.btHelp.Click += new System.Web.UI.ImageClickEventHandler(this.btHelp_Click);
      this.Btoutput.Click += new System.Web.UI.ImageClickEventHandler(this.Btoutput_Click);
      this.Btfresh.Click += new System.Web.UI.ImageClickEventHandler(this.Btfresh_Click);
      this.ListBox1.SelectedIndexChanged += new System.EventHandler(this.ListBox1_SelectedIndexChanged);
      this.DataGrid1.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.DataGrid1_PageIndexChanged);
      this.DataGrid1.SelectedIndexChanged += new System.EventHandler(this.DataGrid1_SelectedIndexChanged);
      this.Btpage.Click += new System.EventHandler(this.Btpage_Click);
      this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
    /// <summary>
    /// Writes the flag for one product id; the delete handler passes "Y" or "N", so this both hides
    /// and restores rows.
    /// </summary>
    private void DoDelete(int id,string YorN)
    {
      ADOHelper cn=new ADOHelper();
      string cmdText="update Melvovex_TalbeTra_Product set DeleteFlag='"+YorN+"' where Melvovex_TalbeTra_Id="+id+"" ;
      cn.ExecuteUpdate(cmdText);
      cn.DisposeD();
    }



    private void DataGrid1_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
    {
      DataGrid1.CurrentPageIndex=e.NewPageIndex;
				
      BindDbGrid(thisid.Text);
    }


    /// <summary>
    /// Resets to the first page because the new result may have fewer pages than the current index;
    /// the page list is rebuilt to match.
    /// </summary>
    private void Btsearch_Click(object sender, System.EventArgs e)
    {
      DataGrid1.CurrentPageIndex=0;
      BindDbGrid(thisid.Text);
      Tbpagelist();
    }

    /// <summary>
    /// Passes the current type filter to the edit window so a new product can start in that type.
    /// </summary>
    private void Imagebutton1_Click(object sender, System.Web.UI.ImageClickEventArgs e)
    {
      string clientscript;
      clientscript = "<Script language=javascript>";
      clientscript = clientscript + " window.open('ProductEdit.aspx?mode=add&thisid="+thisid.Text+"','_blank','left=150,top=50,width=900,height=690,toolbar=1,resizable=1,scrollbars=1');";
      clientscript+="</script>";		      
      Response.Write(clientscript);
    }

		/// <summary>
		/// Only rows on the current page are visited; a checked box sets the flag to "Y" and an
		/// unchecked one to "N", so unticking a row restores it. The product id is read from the
		/// TextBox's CssClass.
		/// </summary>
		private void Imagebutton2_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
      for (int i=0;i<DataGrid1.Items.Count;i++)
      {
        System.Web.UI.WebControls.CheckBox CB = (System.Web.UI.WebControls.CheckBox) DataGrid1.Items[i].FindControl("ChkDelete");
        System.Web.UI.WebControls.TextBox TB = (System.Web.UI.WebControls.TextBox) DataGrid1.Items[i].FindControl("TextBox1");
        if (CB.Checked)
          DoDelete(Convert.ToInt32(TB.CssClass),"Y");
        else 
          DoDelete(Convert.ToInt32(TB.CssClass),"N");
        
      }
      BindDbGrid(thisid.Text);
      Tbpagelist();
		}

    private void btHelp_Click(object sender, System.Web.UI.ImageClickEventArgs e)
    {
      string clientscript;
      clientscript = "<Script language=javascript>";
      clientscript = clientscript + " window.open('../help/help.aspx?id=9','_blank','left=200,top=100,width=700,height=400,toolbar=1,resizable=1,scrollbars=1,');";
      clientscript+="</script>";
      Response.Write(clientscript);
    }
    /// <summary>
    /// Copies the eight columns 2 through 9 of the rows on the current page, as cell text, into a
    /// table named by the header texts, e.g. grid cell 2 becomes table column 0, then hands it to
    /// the print page through Session["PrintInfo"].
    /// </summary>
    private void Btoutput_Click(object sender, System.Web.UI.ImageClickEventArgs e)
    {
      System.Data.DataTable dt = new DataTable();
      
      for(int i=2;i<10;i++)
        dt.Columns.Add(new DataColumn(DataGrid1.Columns[i].HeaderText.ToString(), typeof(string)));
      
      for (int i =0; i<DataGrid1.Items.Count;i++)
      {
        DataRow dr = dt.NewRow();
        for(int k=0;k <8; k++)
        {
          dr[k]=((TableRow)DataGrid1.Items[i]).Cells[k+2].Text;
        }
        dt.Rows.Add(dr);
      }
      Session["PrintInfo"] = dt;
      Response.Redirect("../include/PrintInfoWord.aspx");
    }

    private void DataGrid1_SelectedIndexChanged(object sender, System.EventArgs e)
    {
      // Cell 2 of the selected row supplies the product id for the edit window.
      string edi=((TableRow)DataGrid1.SelectedItem).Cells[2].Text;
      string clientscript;
      clientscript = "<Script language=javascript>";
      clientscript = clientscript + " window.open('ProductEdit.aspx?mode=edit&id="+edi+"','_blank','left=150,top=50,width=900,height=690,scrollbars=1,toolbar=1,resizable=1');";
      clientscript+="</script>";		      
      Response.Write(clientscript);
		}

    private void Btfresh_Click(object sender, System.Web.UI.ImageClickEventArgs e)
    {
      BindDbGrid(thisid.Text);
    }
    /// <summary>
    /// The list starts with the "0" entry for all types, then one entry per configured product type
    /// in id order; on any error the message is shown in Msg.
    /// </summary>
    private void showlist()
    {
      string sqlstring="Select * from Melvovex_TalbeTra_Config where Melvovex_TalbeTra_Ctype='产品类型' and DeleteFlag='N' order by Melvovex_TalbeTra_id" ;
      ListBox1.Items.Clear();
      try
      {
        ADOHelper cn=new ADOHelper();
        OleDbDataReader odr=cn.ExecuteRead(sqlstring);
        ListBox1.Items.Add(new ListItem( "**全部**","0"));
        while (odr.Read())
        {
          ListBox1.Items.Add(new ListItem(odr["Melvovex_TalbeTra_Name"].ToString(),odr["Melvovex_TalbeTra_Id"].ToString()));
        }
        cn.DisposeD();
        odr.Close();
      }
      catch(Exception e)
      {
        Msg.Text=e.Message.ToString();
      }
    }

    /// <summary>
    /// The grid is bound with the new value before thisid is updated, and thisid then keeps it for
    /// later rebinds.
    /// </summary>
    private void ListBox1_SelectedIndexChanged(object sender, System.EventArgs e)
    {
      DataGrid1.CurrentPageIndex=0;
      BindDbGrid(ListBox1.SelectedValue);
      Tbpagelist();
      thisid.Text=ListBox1.SelectedValue .ToString();
    }

    private void Btpage_Click(object sender, System.EventArgs e)
    {
      // The dropdown lists 1-based page numbers, so choosing "3" sets index 2.
      DataGrid1.CurrentPageIndex =  Convert.ToInt32(Tbpage.SelectedItem.Text)-1;
      BindDbGrid(thisid.Text);
    }

    /// <summary>
    /// Returns the row count of the client table; it returns 9 if no row is read, and 900 on an
    /// exception after showing the message, which is above the 150 checked in Page_Load.
    /// </summary>
    private int isokp()
		{
			
			string strselect = "";

			strselect="select COUNT(Melvovex_TalbeTra_Id) as Melvovex_TalbeTra_client from  [Melvovex_TalbeTra_client] ";
			
			try
			{
				ADOHelper cn=new ADOHelper();

				OleDbDataReader odr=cn.ExecuteRead(strselect);

				if (odr.Read())
				{
					return  Convert.ToInt32(odr["Melvovex_TalbeTra_client"].ToString()) ;
              
				}
				return 9;
			}
			catch(Exception e)
			{
				Msg.Text=e.Message.ToString();
				return 900;
			}
		}

    /// <summary>
    /// Fills the page dropdown with 1 through PageCount, e.g. 1 to 4 for four pages; it must run
    /// after a bind so PageCount is current.
    /// </summary>
    private void Tbpagelist()
    {
      Tbpage.Items.Clear();
      for (int i=1;i<DataGrid1.PageCount+1;i++)
      {
        Tbpage.Items.Add(i.ToString());
      }
    }
    }
}
