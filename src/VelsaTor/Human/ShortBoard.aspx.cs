/*
 * Lists short-board records from the Melvovex_TalbeTra_ShortBoard table in a paged DataGrid and
 * lets the user search, add, edit, soft-delete and export them. On first load Page_Load binds the
 * grid and fills the page-jump list. It then shows or hides controls by the "b6" permission level
 * read for the session's EmployeeCode. Every action that changes what is shown ends in BindDbGrid,
 * which rebuilds the SQL from session values and the search box and clamps the current page. Add,
 * edit and help open popup windows by writing script into the response rather than navigating.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace VelsaTor.Human
{
    public class ShortBoard : System.Web.UI.Page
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
            // 在此处放置用户代码以初始化页面
            BtnDelete.Attributes["OnClick"]="{return confirm('确定要将选择项放进回收站？');}";
            // Returning the client print() result lets the browser cancel the postback; the server
            // handler for this button is empty.
            btPrint.Attributes["OnClick"]="{return print();}";

            if(!IsPostBack)
            {
                // BindDbGrid reads Session["PageSizeB"] again on every bind, so the page size
                // always follows that session value.
                DataGrid1.PageSize=Convert.ToInt32(Session["PageSizeB"]);   
                this.BindDbGrid();
                Tbpagelist();

                // Every permission-dependent control starts hidden and is switched on below. The
                // thresholds add up, so a level of 4 passes both the "> 2" and the "> 3" blocks.
                DataGrid1.Columns[0].Visible=false;//选择列
                DataGrid1.Columns[9].Visible=false;//删除列
                ImBtAdd.Visible=false;
                BtnDelete.Visible=false;
                btPrint.Visible=false;
                btHelp.Visible=false;
                Btoutput.Visible=false;
                Btfresh.Visible=false;
                Btsearch.Enabled=false;

                //按操作权限设置显示内容
                if (Employee.Employee.getint("b6",System.Convert.ToInt32(Session["EmployeeCode"]))<1)
                {
                    // With a level below 1 the alert script is written and Response.End stops the
                    // page, so none of the later settings run.
                    string strScript="<Script language=javascript>";
                    strScript+=" alert('很抱歉，您没有访问这个页面的权限。');";
                    strScript+="</script>";
                    Response.Write(strScript);
                    Response.End();
                }

                if (Employee.Employee.getint("b6",System.Convert.ToInt32(Session["EmployeeCode"]))== 1)
                {//1为只读
                    Btsearch.Enabled=true;
                    btHelp.Visible=true;
                }
                if (Employee.Employee.getint("b6",System.Convert.ToInt32(Session["EmployeeCode"]))== 2)
                {//2为添加数据
                    ImBtAdd.Visible=true;
                    Btsearch.Enabled=true;
                    btHelp.Visible=true;
                }
                if (Employee.Employee.getint("b6",System.Convert.ToInt32(Session["EmployeeCode"]))> 2)
                {
                    DataGrid1.Columns[0].Visible=true;//选择列
                    ImBtAdd.Visible=true;
                    btPrint.Visible=true;
                    btHelp.Visible=true;
                    Btoutput.Visible=true;
                    Btfresh.Visible=true;
                    Btsearch.Enabled=true;
                }
                if (Employee.Employee.getint("b6",System.Convert.ToInt32(Session["EmployeeCode"]))> 3)
                {//删除
                    DataGrid1.Columns[9].Visible=true;//删除
                    BtnDelete.Visible=true;
                }

                //数据权限设置
                CheckBox checkcolumn;	
                TextBox 权限;
                // This runs after BindDbGrid, so it sees only the rows of the current page. A row
                // whose TextBox1 has AccessKey "Y" starts with its checkbox ticked, and this
                // happens only on first load.
                for (int i=0; i<this.DataGrid1.Items.Count; i++)
                {   
                    checkcolumn =(CheckBox)this.DataGrid1.Items[i].FindControl("ChkDelete");
                    权限 =(TextBox)this.DataGrid1.Items[i].FindControl("TextBox1");
                    if(权限.AccessKey=="Y") checkcolumn.Checked=true;
                }
            
            }
        }

        /// <summary>
        /// Doubles each single quote so a value can sit inside a quoted SQL literal, e.g. O'Neil
        /// becomes O''Neil. Null becomes an empty string.
        /// </summary>
        private static string SqlText(string value)
        {
            return value==null ? "" : value.Replace("'","''");
        }

        /// <summary>
        /// Builds the select from session values and the search text, loads it through ADOHelper
        /// and binds the default view. Only rows with DeleteFlag 'N' are selected, which is how
        /// DoDelete's flag hides rows.
        /// </summary>
        private void BindDbGrid()
        {
            string strDataCmd;		
            // When WebHelp.Stringhelp.IsIn matches the session RightCode against 系统管理员, every
            // undeleted record is listed. Otherwise only public records and those of the user's
            // own department are listed.
            if (WebHelp.Stringhelp.IsIn(Session["RightCode"].ToString(),"系统管理员"))
            {
                strDataCmd = "select * from Melvovex_TalbeTra_ShortBoard where DeleteFlag='N' ";
            }
            else
            {
                strDataCmd = "select * from Melvovex_TalbeTra_ShortBoard where DeleteFlag='N' and (Melvovex_TalbeTra_IsPublic='Y' or Melvovex_TalbeTra_Department='"+SqlText(Session["Department"].ToString())+"' )";
            }
            // The same escaped term is matched as a substring against the title, author,
            // department, Prior and info columns. An empty box adds no filter.
            if (this.Txtsearch.Text!="")
                strDataCmd = strDataCmd+" and (  Melvovex_TalbeTra_Title like '%"+SqlText(this.Txtsearch.Text)+"%' or Melvovex_TalbeTra_Author like '%"+SqlText(this.Txtsearch.Text)+"%' " +
                    " or Melvovex_TalbeTra_Department like '%"+SqlText(this.Txtsearch.Text)+"%' or Melvovex_TalbeTra_Prior like '%"+SqlText(this.Txtsearch.Text)+"%' "+
                    " or Melvovex_TalbeTra_info like '%"+SqlText(this.Txtsearch.Text)+"%'  ) ";

            // Newest id first.
            strDataCmd =strDataCmd+" order by Melvovex_TalbeTra_Id desc";
            DataSet myDataSet= new DataSet();
            WebHelp.ADOHelper ado = new WebHelp.ADOHelper();
            myDataSet = ado.ExecuteGet(strDataCmd);
            ado.DisposeD();

            DataGrid1.PageSize=Convert.ToInt32(Session["PageSizeB"].ToString());
            // Ceiling division gives the page count, e.g. 23 rows at 10 per page gives (23+9)/10 =
            // 3 pages. An index of 5 left from an earlier view drops to 2, and zero rows give
            // index 0. DataGrid throws on a page index past its last page, so the clamp has to
            // come before DataBind.
            int pageCount=(myDataSet.Tables[0].Rows.Count+DataGrid1.PageSize-1)/DataGrid1.PageSize;
            if (DataGrid1.CurrentPageIndex>=pageCount)
                DataGrid1.CurrentPageIndex=Math.Max(pageCount-1,0);
            DataGrid1.DataSource = myDataSet.Tables[0].DefaultView;	
            DataGrid1.DataBind();
            Lgrid.Text="共有"+myDataSet.Tables[0].Rows.Count.ToString()+"条记录; 当前设置"+DataGrid1.PageSize.ToString()+"条记录/每页";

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
        #endregion
				
        /// <summary>
        /// Cell 1 of the selected row is used as the record id for ShortBoardEdit.aspx in edit
        /// mode, opened in a new window.
        /// </summary>
        private void DataGrid1_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            string strScript="<Script language=javascript>";
            strScript=strScript+" window.open('ShortBoardEdit.aspx?mode=edit&id="+this.DataGrid1.SelectedItem.Cells[1].Text+"','_blank','left=150,top=50,width=750,height=690,scrollbars=1,toolbar=1,resizable=1');";
            strScript=strScript+"</script>";
            Response.Write(strScript);
        }
        private void DataGrid1_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
        {
            DataGrid1.CurrentPageIndex = e.NewPageIndex;
            this.BindDbGrid();		
        }
        private void ImBtAdd_Click(object sender, ImageClickEventArgs e)
        {
            string strScript="<Script language=javascript>";
            strScript+=" window.open('ShortBoardEdit.aspx?mode=add','_blank','" +
                "left=150,top=50,width=750,height=690,toolbar=1,resizable=1,scrollbars=1');";
            strScript+="</script>";
            Response.Write(strScript);
        }

        /// <summary>
        /// Walks only the current page's items and soft-deletes each checked row. The id comes from
        /// the CssClass of that row's TextBox1. Rebinding afterwards drops the flagged rows from
        /// the grid.
        /// </summary>
        private void BtnDelete_Click(object sender, ImageClickEventArgs e)
        {
            CheckBox checkcolumn;
            TextBox thisid;
            for (int i=0 ; i <DataGrid1.Items.Count ; i++)
            {
                checkcolumn =(CheckBox)this.DataGrid1.Items[i].FindControl("ChkDelete");
                thisid=(TextBox)this.DataGrid1.Items[i].FindControl("TextBox1");
                if( checkcolumn.Checked ) 
                    DoDelete(Convert.ToInt32(thisid.CssClass),"Y");
            }
            BindDbGrid();
        }

        /// <summary>
        /// Writes the given flag into DeleteFlag for one id, then logs the action under the session
        /// user's name and department. With "Y" the row no longer matches BindDbGrid's
        /// DeleteFlag='N' filter.
        /// </summary>
        private void DoDelete(int id,string YorN)
        {
            //**写表***
            WebHelp.ADOHelper ado= new WebHelp.ADOHelper();
            string strDataCmd = "update Melvovex_TalbeTra_ShortBoard set DeleteFlag='"+YorN+"' where Melvovex_TalbeTra_Id="+id+"";
            ado.ExecuteUpdate(strDataCmd);
            ado.DisposeD();
            //写日志
            VelsaTor.Include.Include.LogDo(Session["Name"].ToString(),"删除",Session["Department"].ToString(),"删除短板"+id.ToString());
        }
        private void btPrint_Click(object sender, ImageClickEventArgs e)
        {
        }
        private void btHelp_Click(object sender, ImageClickEventArgs e)
        {
            string strScript="<Script language=javascript>";
            strScript+=" window.open('../help/help.aspx?id=19','_blank','left=200,top=100,width=700,height=400,toolbar=1,resizable=1,scrollbars=1,');";
            strScript+="</script>";
            Response.Write(strScript);
        }

        /// <summary>
        /// Copies the header texts of grid columns 1 through 7 and the cell texts of the current
        /// page's rows into a string-only table. It stores the table in Session["PrintInfo"] and
        /// redirects to PrintInfoWord.aspx.
        /// </summary>
        private void Btoutput_Click(object sender, ImageClickEventArgs e)
        {
            DataTable myDataTable = new DataTable();
            for(int i=1;i<8;i++)						
                myDataTable.Columns.Add(new DataColumn(DataGrid1.Columns[i].HeaderText, typeof(string)));

            DataRow newRow;
            for(int i=0;i<DataGrid1.Items.Count;i++) 
            {
                newRow = myDataTable.NewRow();
                for(int j=0;j<7;j++)
                    newRow[j]=DataGrid1.Items[i].Cells[j+1].Text;

                myDataTable.Rows.Add(newRow);
            }
            Session["PrintInfo"]=myDataTable;
            Response.Redirect("../include/PrintInfoWord.aspx");
        }
        private void Btfresh_Click(object sender, ImageClickEventArgs e)
        {
            this.BindDbGrid();
        }

        private void Btsearch_Click(object sender, System.EventArgs e)
        {
            // Starts from the first page because the filtered result may have fewer pages than the
            // current index.
            DataGrid1.CurrentPageIndex=0;
            BindDbGrid();
        }

        private void Btpage_Click(object sender, System.EventArgs e)
        {
            // List entries are 1-based page numbers while the grid index is 0-based. BindDbGrid
            // clamps an index past the last page.
            DataGrid1.CurrentPageIndex=Convert.ToInt32(Tbpage.SelectedItem.Text)-1;
            BindDbGrid();
        }
        /// <summary>
        /// Fills the jump list with 1 through PageCount of the last bind. It is called only on
        /// first load, so it shows the page count before any search.
        /// </summary>
        private void Tbpagelist()
        {
            Tbpage.Items.Clear();
            for (int i=1;i<(DataGrid1.PageCount+1);i++)
            {
                Tbpage.Items.Add(i.ToString());
            }
        }

    }
}
