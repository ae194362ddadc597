/*
 * Lists work form records that are not flagged deleted in a paged, searchable grid, and enables
 * its toolbar by the level that Employee.Employee.getint returns for "a10" and the session's
 * EmployeeCode. BindDbGrid builds the query from that level and the search box, binds the current
 * page and reports the total. Tbpagelist then refills the page picker from the PageCount of that
 * bind, so it has to run after a bind. Deleting sets a flag on rows and logs each one. Adding,
 * editing and help open new windows through script written to the response, and export passes the
 * current page to another page through Session["PrintInfo"].
 */
namespace VelsaTor.CL
{
   using System;
   using System.Data;
   using System.Web;
   using System.Web.UI.WebControls;
   using System.Web.UI.HtmlControls;
   using FreeTextBoxControls;
   using WebHelp;
   using System.Data.SqlClient;
   using Include;
   using System.Web.UI.WebControls.WebParts;
   using System.Web.UI;
   
   public class WorkForm : System.Web.UI.Page
   {
      protected System.Web.UI.WebControls.Label Label1;
      protected System.Web.UI.WebControls.Label Msg;
      protected System.Web.UI.WebControls.TextBox Txtsearch;
      protected System.Web.UI.WebControls.Button Btsearch;
      protected System.Web.UI.WebControls.ImageButton ImBtAdd;
      protected System.Web.UI.WebControls.ImageButton BtnDelete;
      protected System.Web.UI.WebControls.ImageButton btPrint;
      protected System.Web.UI.WebControls.ImageButton btHelp;
      protected System.Web.UI.WebControls.ImageButton Btoutput;
      protected System.Web.UI.WebControls.ImageButton Btfresh;
      protected System.Web.UI.WebControls.Label thisid;
      protected System.Web.UI.WebControls.Label Lgrid;
      protected System.Web.UI.WebControls.Button Btpage;
      protected System.Web.UI.WebControls.Label Label3;
      protected System.Web.UI.WebControls.DropDownList Tbpage;
      protected System.Web.UI.WebControls.Label Label2;
      protected System.Web.UI.WebControls.DataGrid DataGrid1;
    
      private void Page_Load(object sender, System.EventArgs e)
      {
         // The client-side confirm returns false when the user cancels, which stops the postback
         // so BtnDelete_Click does not run.
         BtnDelete.Attributes["OnClick"] = "{return confirm('确定要将选择项放进回收站？');}";
         btPrint.Attributes["OnClick"] = "{return print();}";
      
         if(!IsPostBack)
         {
            // Session["PageSizeB"] sets the rows per page, and BindDbGrid reads it again on every
            // bind.
            DataGrid1.PageSize = Convert.ToInt32(Session["PageSizeB"]);
            
            // Binding first gives DataGrid1 the PageCount that Tbpagelist needs and the rows that
            // the checkbox loop below walks.
            BindDbGrid();
            Tbpagelist();            
            // Every control is hidden or disabled here, and the level checks below switch them
            // back on cumulatively, so a higher level keeps everything a lower one gets.
            DataGrid1.Columns[0].Visible=false;
            DataGrid1.Columns[9].Visible=false;
            ImBtAdd.Visible=false;
            BtnDelete.Visible=false; 
            btPrint.Visible=false; 
            btHelp.Visible=false;
            Btoutput.Visible=false;
            Btfresh.Visible=false;
            Btsearch.Enabled=false;

            // Below level 1 the page writes an alert and Response.End stops the response, so
            // nothing after this runs for that user.
            if (Employee.Employee.getint("a10",Convert.ToInt32(Session["EmployeeCode"])) < 1)
            {
                string Str;
                Str="<Script language=javascript>";
                Str+=" alert('很抱歉，您没有访问这个页面的权限。');";
                Str+="</script>";
                Response.Write(Str);
                Response.End();						
            }
    
            if (Employee.Employee.getint("a10",Convert.ToInt32(Session["EmployeeCode"])) == 1)
            {
                Btsearch.Enabled=true;
                btHelp.Visible=true;
            }

            if(Employee.Employee.getint("a10",Convert.ToInt32(Session["EmployeeCode"])) == 2)
            {
                ImBtAdd.Visible=true;
                Btsearch.Enabled=true;
                btHelp.Visible=true;
            }

            // Above level 2 this also shows column 0 and the export, print and refresh buttons,
            // and the same threshold in BindDbGrid lifts the public-or-own-row filter.
            if(Employee.Employee.getint("a10",Convert.ToInt32(Session["EmployeeCode"])) > 2)
            {
                DataGrid1.Columns[0].Visible=true;
                ImBtAdd.Visible=true;
                btPrint.Visible=true;
                btHelp.Visible=true;
                Btoutput.Visible=true;
                Btfresh.Visible=true;
                Btsearch.Enabled=true;
            }

            // Only levels above 3 get column 9 and the delete button.
            if(Employee.Employee.getint("a10",Convert.ToInt32(Session["EmployeeCode"])) > 3)
            {
                DataGrid1.Columns[9].Visible=true;
                BtnDelete.Visible=true;
            }

            // Rows whose TextBox1 carries AccessKey "Y" start with their ChkDelete box ticked, and
            // this happens only on the first load.
            for (int i=0; i < DataGrid1.Items.Count;i++)
            {
               CheckBox ck=(CheckBox)DataGrid1.Items[i].FindControl("ChkDelete");
               TextBox tb=(TextBox)DataGrid1.Items[i].FindControl("TextBox1");
               if ( tb .AccessKey =="Y")
                  ck.Checked=true;                
            }                
         }
      }

      private void BindDbGrid()
      {
         string strSql;
         string strTemp;
         // Doubling each single quote keeps the search text inside the SQL literal, so O'Neil
         // becomes O''Neil.
         string search = Txtsearch.Text.Replace("'", "''");

         // At level 2 or below, only rows flagged public or rows whose employee column equals the
         // session Name are listed, and that name is quoted the same way.
         if(Employee.Employee.getint("a10",Convert.ToInt32(Session["EmployeeCode"])) > 2)
            strSql="select * from Melvovex_TalbeTra_WorkForm where DeleteFlag='N' ";
         else
            strSql="select * from Melvovex_TalbeTra_WorkForm where DeleteFlag='N' and (Melvovex_TalbeTra_IsPublic='Y' or Melvovex_TalbeTra_Employee='" + Session["Name"].ToString().Replace("'", "''") + "' )";
         
         // The search term is ORed across nine columns inside one pair of parentheses, so the
         // whole group is ANDed with the visibility filter.
         if(Txtsearch.Text!="")
         {  
            strSql+= " and (" ;
            strSql+= "  Melvovex_TalbeTra_ProductSer like '%" + search + "%' ";
            strTemp= " or Melvovex_TalbeTra_Phone like '%" ;
            strTemp+=search;
            strTemp+="%' or Melvovex_TalbeTra_Client like '%";
            strTemp+=search;
            strTemp+="%' ";
            strSql=strSql+ strTemp;
            strSql+= " or Melvovex_TalbeTra_Linkman like '%" + search + "%'" ;
            strTemp= " or Melvovex_TalbeTra_Type like '%" ;
            strTemp+=search;
            strTemp+="%' or Melvovex_TalbeTra_Address like '%";
            strTemp+=search;
            strTemp+="%' ";
            strSql=strSql+ strTemp;
            strSql+= " or Melvovex_TalbeTra_Product like '%" + search + "%' ";
            strSql+= " or Melvovex_TalbeTra_info like '%" + search + "%' " ;
            strSql+=" ) ";
         }
         
         strSql+="order by id desc";         
         DataSet ds=new DataSet(); 
         ADOHelper ad=new ADOHelper();
         // ExecuteGet returns the DataSet, and the helper is disposed right after, before binding.
         ds=ad.ExecuteGet(strSql);
         ad.DisposeD();  
         DataGrid1.PageSize= Convert.ToInt32(Session["PageSizeB"].ToString());         
         DataGrid1.DataSource = ds.Tables[0].DefaultView;       
         DataGrid1.DataBind();
         // The count covers every matched row, not just the current page, so 23 matches at 20 per
         // page reports 23 records and 20 per page.
         Lgrid.Text = "共有" + ds.Tables[0].Rows.Count + "条记录; 当前设置" + DataGrid1.PageSize + "条记录/每页";
      }

      override protected void OnInit(EventArgs e)
      {
         //
         // CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
         //
         InitializeComponent();
         // Handlers are attached before base.OnInit so that Load and the control events reach this
         // page's methods.
         base.OnInit(e);
      }
		
      /// <summary>
      /// 设计器支持所需的方法 - 不要使用代码编辑器修改
      /// 此方法的内容。
      /// </summary>
      private void InitializeComponent()
      {    
         this.Btsearch.Click += new System.EventHandler(this.Btsearch_Click);
         this.ImBtAdd.Click += new System.Web.UI.ImageClickEventHandler(this.ImBtAdd_Click);
         this.BtnDelete.Click += new System.Web.UI.ImageClickEventHandler(this.BtnDelete_Click);
         this.btPrint.Click += new System.Web.UI.ImageClickEventHandler(this.btPrint_Click);
         this.btHelp.Click += new System.Web.UI.ImageClickEventHandler(this.btHelp_Click);
         this.Btoutput.Click += new System.Web.UI.ImageClickEventHandler(this.Btoutput_Click);
         this.Btfresh.Click += new System.Web.UI.ImageClickEventHandler(this.Btfresh_Click);
         this.DataGrid1.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.DataGrid1_PageIndexChanged);
         this.DataGrid1.SelectedIndexChanged += new System.EventHandler(this.DataGrid1_SelectedIndexChanged);
         this.Btpage.Click += new System.EventHandler(this.Btpage_Click);
         this.Load += new System.EventHandler(this.Page_Load);

      }

      private void DataGrid1_SelectedIndexChanged(object sender, System.EventArgs e)
      {
         string str;
         str="<Script language=javascript>";
         // Cell 1 of the selected row holds the record id, which is passed to the edit page opened
         // in a new window.
         str+=" window.open('WorkFormEdit.aspx?mode=edit&id=" +DataGrid1.SelectedItem.Cells[1].Text +"','_blank','left=150,top=50,width=750,height=690,scrollbars=1,toolbar=1,resizable=1');";
         str+="</script>";
         Response.Write(str);
      }

      private void DataGrid1_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
      {
         // The new index has to be set before rebinding, because DataBind renders whichever page
         // CurrentPageIndex selects.
         DataGrid1.CurrentPageIndex=e.NewPageIndex;
         BindDbGrid();
      }

      private void ImBtAdd_Click(object sender, System.Web.UI.ImageClickEventArgs e)
      {
         string str;
         str="<Script language=javascript>";
         str+=" window.open('WorkFormEdit.aspx?mode=add','_blank','left=150,top=50,width=750,height=690,toolbar=1,resizable=1,scrollbars=1');";
         str+="</script>";
         Response.Write(str);
      }

      private void BtnDelete_Click(object sender, System.Web.UI.ImageClickEventArgs e)
      {
         // Only rows on the current page are checked, and each ticked row's id is read from its
         // TextBox1 CssClass.
         for (int i=0; i < DataGrid1.Items.Count;i++)
         {
            CheckBox ck=(CheckBox)DataGrid1.Items[i].FindControl("ChkDelete");
            TextBox tb=(TextBox)DataGrid1.Items[i].FindControl("TextBox1");
            if ( ck .Checked ==true )
               DoDelete(Convert.ToInt32(tb.CssClass),"Y");                
         }
         // Rebinding drops the flagged rows, and the page list is rebuilt because the page count
         // may shrink.
         BindDbGrid();
         Tbpagelist();
      }

      /// <summary>
      /// Sets DeleteFlag to YorN for one Id, then logs the action with the session Name and
      /// Department. Since BindDbGrid keeps only 'N' rows, a "Y" hides the row without removing it.
      /// </summary>
      private void DoDelete(int id,string YorN)
      {
         ADOHelper ad=new ADOHelper();  
         string StrSql;
         StrSql="update Melvovex_TalbeTra_WorkForm set DeleteFlag='";
         StrSql+=YorN;
         StrSql+="' where Id=";
         StrSql+=id;
         StrSql+="";
         ad.ExecuteUpdate(StrSql);
         ad.DisposeD();
         VelsaTor.Include.Include.LogDo(Session["Name"].ToString(),"删除",Session["Department"].ToString(),"删除派工单"+id );
      }

      private void btPrint_Click(object sender, System.Web.UI.ImageClickEventArgs e)
      {
      }

      private void btHelp_Click(object sender, System.Web.UI.ImageClickEventArgs e)
      {
         string str;
         str="<Script language=javascript>";
         str+=" window.open('../help/help.aspx?id=23','_blank','left=200,top=100,width=700,height=400,toolbar=1,resizable=1,scrollbars=1,');";
         str+="</script>";
         Response.Write(str);
      }

      private void Btoutput_Click(object sender, System.Web.UI.ImageClickEventArgs e)
      {
         DataTable myTable = new DataTable();
         // Columns 1 to 8 become string columns named by their header text, and because
         // DataGrid1.Items holds only the current page, the export never holds more than one page.
         for(int i=1;i<9;i++)
            myTable.Columns.Add(new DataColumn (DataGrid1.Columns[i].HeaderText,typeof(string)));
         for(int j=0;j<DataGrid1.Items.Count;j++)
         {
            DataRow dr=myTable.NewRow();
            for(int k=0; k<8 ;k++)
               dr[k]=DataGrid1.Items[j].Cells[k+1].Text;
            myTable.Rows.Add(dr); 
         }  
        
         // The table reaches PrintInfoWord.aspx through the session, and the redirect loads that
         // page next.
         Session["PrintInfo"]=myTable;              
         Response.Redirect("../include/PrintInfoWord.aspx");       
      }

      private void Btfresh_Click(object sender, System.Web.UI.ImageClickEventArgs e)
      {
         // Refresh rebinds at the current page index with the current search text and leaves the
         // page list unchanged.
         BindDbGrid();         
      }

      private void Btsearch_Click(object sender, System.EventArgs e)
      {
         // A new search goes back to the first page, because the old index may be beyond the new
         // page count.
         DataGrid1.CurrentPageIndex=0;
         BindDbGrid();
         Tbpagelist();
      }

      private void Btpage_Click(object sender, System.EventArgs e)
      {
         // The picker lists 1-based numbers, so choosing "3" sets index 2.
         DataGrid1.CurrentPageIndex= System.Convert.ToInt32(Tbpage.SelectedItem.Text) - 1 ;
         BindDbGrid();
      }

      private void Tbpagelist()
      {
         // Clearing first keeps repeated fills from stacking duplicate page numbers.
         Tbpage.Items.Clear();       
         // Filled from the page count of the last bind, on first load, search and delete. With 45
         // rows and 10 per page it lists 1 to 5.
         for(int i=1 ;i < DataGrid1.PageCount + 1 ;i++ )
         Tbpage.Items.Add(i.ToString ());
      
      }
     

   }
}
