/*
 * Lists rows of Melvovex_TalbeTra_Storehouse in a paged DataGrid and moves them in and out of a
 * recycle state by setting DeleteFlag to "Y" or "N". BindDbGrid builds the query from
 * DropDownList1 (active or recycled rows) and the optional search boxes, and every handler that
 * changes the view calls it again. On the first request Page_Load sets up the grid and uses the
 * level from Employee.Employee.getint to block the page or to show the search, add and delete
 * controls. Adding goes to StoreHouseEdit.aspx with mode=add, and the page size comes from
 * Session["PageSizeB"].
 */
namespace RalvoLix.Storehouse
{
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using System.Data.OleDb;
    using System.Web;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using WebHelp;

	/// <summary>
	/// 用途：仓库管理页面
	/// </summary>
    public class Storehouse : System.Web.UI.Page
    {
        protected Label Label1;
        protected TextBox Melvovex_TalbeTra_Name;
        protected DropDownList DropDownList1;
        protected Button Button1;
        protected Button Button2;
        protected Button ImBtAdd;
        protected Button BtnDelete;
        protected Label Label4;
        protected TextBox Melvovex_TalbeTra_Employee;
        protected Label Label5;
        protected TextBox Melvovex_TalbeTra_Type;
        protected Label Label6;
        protected TextBox Melvovex_TalbeTra_Phone;
        protected Label Label7;
        protected TextBox Melvovex_TalbeTra_Fax;
        protected Label Label2;
        protected TextBox Melvovex_TalbeTra_Address;
        protected Panel Panel1;
        protected DataGrid DataGrid1;
        protected Label Lgrid;

        #region 自定义函数

        // 转义SQL字符串中的单引号
        private static string EscapeSql(string value)
        {
            // Doubles single quotes so the search text stays inside its quoted LIKE pattern; null
            // passes through unchanged.
            return value == null ? null : value.Replace("'", "''");
        }

        private void BindDbGrid(string Melvovex_TalbeTra_Name, 
            string Melvovex_TalbeTra_Employee, 
            string Melvovex_TalbeTra_Type, 
            string Melvovex_TalbeTra_Phone, 
            string Melvovex_TalbeTra_Fax, 
            string Melvovex_TalbeTra_Address)
        {
            string strSql="";
            // Index 0 lists rows with DeleteFlag 'N' and any other index lists rows with 'Y'; the
            // search boxes then narrow that set.
            if(DropDownList1.SelectedIndex==0)
            {
                strSql = "select * from Melvovex_TalbeTra_Storehouse where DeleteFlag='N' ";
            }
            else
            {
                strSql = "select * from Melvovex_TalbeTra_Storehouse where DeleteFlag='Y' ";
            }
            // Each non-empty box adds one AND ... like '%value%' clause, so matches are
            // substrings. For example, name "A" and phone "12" give ...DeleteFlag='N'  AND
            // Melvovex_TalbeTra_Name like '%A%' AND Melvovex_TalbeTra_Phone like '%12%' order by
            // Melvovex_TalbeTra_Name.
            if(Melvovex_TalbeTra_Name!=String.Empty && Melvovex_TalbeTra_Name!=null)
              strSql += " AND Melvovex_TalbeTra_Name like '%"+EscapeSql(Melvovex_TalbeTra_Name)+"%'";
            if(Melvovex_TalbeTra_Employee!=String.Empty && Melvovex_TalbeTra_Employee!=null)
              strSql += " AND Melvovex_TalbeTra_Employee like '%"+EscapeSql(Melvovex_TalbeTra_Employee)+"%'";
            if(Melvovex_TalbeTra_Type!=String.Empty && Melvovex_TalbeTra_Type!=null)
              strSql += " AND Melvovex_TalbeTra_Type like '%"+EscapeSql(Melvovex_TalbeTra_Type)+"%'";
            if(Melvovex_TalbeTra_Phone!=String.Empty && Melvovex_TalbeTra_Phone!=null)
              strSql += " AND Melvovex_TalbeTra_Phone like '%"+EscapeSql(Melvovex_TalbeTra_Phone)+"%'";
            if(Melvovex_TalbeTra_Fax!=String.Empty && Melvovex_TalbeTra_Fax!=null)
              strSql += " AND Melvovex_TalbeTra_Fax like '%"+EscapeSql(Melvovex_TalbeTra_Fax)+"%'";
            if(Melvovex_TalbeTra_Address!=String.Empty && Melvovex_TalbeTra_Address!=null)
              strSql += " AND Melvovex_TalbeTra_Address like '%"+EscapeSql(Melvovex_TalbeTra_Address)+"%'";
            
            strSql += " order by Melvovex_TalbeTra_Name ";
            DataSet ds = new DataSet();

            WebHelp.ADOHelper adoh = new ADOHelper(); //创建DataAccess对象

            ds = adoh.ExecuteGet(strSql);
            adoh.DisposeD();

            // The page size is set before DataBind because the DataGrid cuts the current page out
            // of the full result while binding. Session["PageSizeB"] must be set, or ToString
            // throws on null.
            this.DataGrid1.PageSize = Convert.ToInt32(Session["PageSizeB"].ToString()); //控制每一页的记录数

            DataGrid1.DataSource = ds.Tables[0].DefaultView;
            this.DataGrid1.DataBind();

            // Items.Count counts only the rows on the current page, not the whole result.
            this.Lgrid.Text="当前页有"+this.DataGrid1.Items.Count+"条记录; 当前设置"+this.DataGrid1.PageSize+"条记录/每页";
        }
    

        #endregion

        /// <summary>
        /// The confirm script is attached on every request. When the user cancels, returning false
        /// stops the click from posting back.
        /// </summary>
        private void Page_Load(object sender, EventArgs e)
        {

            //  在此处放置用户代码以初始化页面
            BtnDelete.Attributes["OnClick"] = "{return confirm('确定要将选择项放进回收站？');}";   //再加一个确认

            if (!IsPostBack)
            {
                DataGrid1.PageSize =Convert.ToInt32(Session["PageSizeB"]);

                // 在此处放置初始化页面的用户代码
                BindDbGrid(Melvovex_TalbeTra_Name.Text,  Melvovex_TalbeTra_Employee.Text,  Melvovex_TalbeTra_Type.Text,  Melvovex_TalbeTra_Phone.Text,  Melvovex_TalbeTra_Fax.Text,  Melvovex_TalbeTra_Address.Text);

                //标识回收站的信息
                for(int i = 0;i<this.DataGrid1.Items.Count;i++)
                {
                    // Each row's checkbox is set from the flag that its TextBox1 carries in
                    // AccessKey, so rows start checked on the recycle view.
                    CheckBox ChkDelete = (CheckBox) this.DataGrid1.Items[i].FindControl("ChkDelete");
                    TextBox Delete = (TextBox)this.DataGrid1.Items[i].FindControl("TextBox1");
                    if(Delete.AccessKey =="Y")
                        ChkDelete.Checked =true;
                }
                

                BtnDelete.Enabled =false;


                // Columns 0, 1 and 7 start hidden. Column 0 appears only when the query string has
                // type=sel, and column 1 appears only at level 3 or more.
                this.DataGrid1.Columns[7].Visible =false;

                this.DataGrid1.Columns[0].Visible =false;
                this.DataGrid1.Columns[1].Visible =false;

                if(Request.QueryString["type"] =="sel")
                    this.DataGrid1.Columns[0].Visible =true;


                // A level below 1 writes an alert script and ends the response, so nothing after
                // it runs and the page is not rendered.
                if(Employee.Employee.getint("f1",System.Convert.ToInt32(Session["EmployeeCode"]))<1)
                {
                    string strScript = "<Script language=javascript>";
                    strScript +=" alert('很抱歉，您没有访问这个页面的权限。');";
                    strScript +="</script>";
                    Response.Write(strScript);
                    Response.End();
                }                

                // These controls start hidden and are then shown by level. Level 2 or more shows
                // the search and add buttons, and level 3 or more also shows the enabled delete
                // button, so level 2 can search and add but not delete. This runs only on the
                // first request, and view state keeps these settings across postbacks.
                this.Button1.Visible =false;
                this.ImBtAdd.Visible =false;
                this.BtnDelete.Visible =false;


                if(Employee.Employee.getint("f1",System.Convert.ToInt32(Session["EmployeeCode"]))>=2)
                {
                    this.Button1.Visible =true;
                    this.ImBtAdd.Visible =true;

                }

                if(Employee.Employee.getint("f1",Convert.ToInt32(Session["EmployeeCode"]))>=3)
                    this.DataGrid1.Columns[1].Visible =true;
                


                if(Employee.Employee.getint("f1",Convert.ToInt32(Session["EmployeeCode"]))>=3)
                    this.BtnDelete.Visible = this.BtnDelete.Enabled = true;


                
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
            this.Button1.Click += new EventHandler ( this.Button1_Click );
            this.Button2.Click += new EventHandler ( this.Button2_Click );
            this.ImBtAdd.Click += new EventHandler ( this.ImBtAdd_Click );
            this.BtnDelete.Click += new EventHandler ( this.BtnDelete_Click );
            this.DataGrid1.PageIndexChanged += new DataGridPageChangedEventHandler ( this.DataGrid1_PageIndexChanged );
            this.Load += new EventHandler(Page_Load);
        }
        #endregion

        private void Button1_Click(object sender, EventArgs e)
        {
            // Rebinds with the current boxes and dropdown, while CurrentPageIndex keeps its value.
            this.DataGrid1.PageSize =Convert.ToInt32(Session["PageSizeB"]);
            BindDbGrid(Melvovex_TalbeTra_Name.Text,  Melvovex_TalbeTra_Employee.Text,  Melvovex_TalbeTra_Type.Text,  Melvovex_TalbeTra_Phone.Text,  Melvovex_TalbeTra_Fax.Text,  Melvovex_TalbeTra_Address.Text);
        }

        private void Button2_Click(object sender, EventArgs e)
        {
            // Toggles the panel of extra search boxes and switches the caption between its two
            // texts.
            Panel1.Visible =!Panel1.Visible;
            Button2.Text = Panel1.Visible ? "隐藏条件↓":"更多条件↓" ;
        }

                //添加记录
        private void ImBtAdd_Click(object sender, EventArgs e)
        {
            // The edit page reads mode=add to insert instead of update.
            Response.Redirect("StoreHouseEdit.aspx?mode=add");
        }

        // 删除用的函数
        private void DoDelete(int id,string YorN)
        {
            string SqlDelete;
            ADOHelper adoh = new ADOHelper();

            SqlDelete ="update Melvovex_TalbeTra_Storehouse set DeleteFlag='"+YorN+"' where Melvovex_TalbeTra_Id="+id+"";
            adoh.ExecuteUpdate(SqlDelete);
            adoh.DisposeD();
        }

        //删除记录（一个或多个）
        private void BtnDelete_Click(object sender, EventArgs e)
        {
            // Every row on the current page is written, not just the checked ones: checked rows
            // get "Y" and unchecked rows get "N", so unchecking a row on the recycle view restores
            // it. The id comes from the CssClass of TextBox1. For example, if the active view
            // shows ids 4 and 7 with 7 checked, 4 is set to "N", 7 is set to "Y", and after the
            // rebind only 4 is listed.
            for(int i = 0;i<this.DataGrid1.Items.Count;i++)
            {
                CheckBox cb = (CheckBox) this.DataGrid1.Items[i].FindControl("ChkDelete");
                TextBox tb = (TextBox)this.DataGrid1.Items[i].FindControl("TextBox1");
                if(cb.Checked) 
                    DoDelete(Convert.ToInt32(tb.CssClass),"Y");
                else
                    DoDelete(Convert.ToInt32(tb.CssClass),"N");
            }
            BindDbGrid(Melvovex_TalbeTra_Name.Text,  Melvovex_TalbeTra_Employee.Text,  Melvovex_TalbeTra_Type.Text,  Melvovex_TalbeTra_Phone.Text,  Melvovex_TalbeTra_Fax.Text,  Melvovex_TalbeTra_Address.Text);
        }

        private void DataGrid1_PageIndexChanged(object source, DataGridPageChangedEventArgs e)
        {
            // The new index is set before rebinding because the grid binds the page that matches
            // CurrentPageIndex.
            this.DataGrid1.CurrentPageIndex = e.NewPageIndex;
            BindDbGrid(Melvovex_TalbeTra_Name.Text,  Melvovex_TalbeTra_Employee.Text,  Melvovex_TalbeTra_Type.Text,  Melvovex_TalbeTra_Phone.Text,  Melvovex_TalbeTra_Fax.Text,  Melvovex_TalbeTra_Address.Text);
        }

}
}
