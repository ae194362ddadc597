/*
 * Searches the product in/out records by box number, product, employee and id; each is an exact
 * match used only when its box is filled. All matches are bound to Datagrid2, newest id first. The
 * page shows unfiltered results on first load, and Button1_Click rebinds from the boxes. No
 * permission check, paging or totals are done here.
 */
namespace VelsaTor.Storehouse
{
    using System;
    using System.Data;
    using System.Web;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.HtmlControls;
    using WebHelp;

    /// <summary>
    ///		BoxCheck 的摘要说明。
    /// </summary>
    public class BoxCheck : System.Web.UI.Page
    {
        protected System.Web.UI.WebControls.TextBox BoxNo;
        protected System.Web.UI.WebControls.Label Label2;
        protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Product;
        protected System.Web.UI.WebControls.Label Label3;
        protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_employee;
        protected System.Web.UI.WebControls.Label Label4;
        protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_id;
        protected System.Web.UI.WebControls.Button Button1;
        protected System.Web.UI.WebControls.Label Lgrid;
        protected System.Web.UI.WebControls.DataGrid Datagrid2;
        protected System.Web.UI.WebControls.Label Label1;

        private void Page_Load(object sender, System.EventArgs e)
        {
            // 在此处放置用户代码以初始化页面
                if (!this.IsPostBack)
                {
                    // The boxes are empty on first load, so every record is listed.
                    BindDatagrid2(BoxNo.Text, Melvovex_TalbeTra_Product.Text, Melvovex_TalbeTra_employee.Text,Melvovex_TalbeTra_id.Text);
                }
        }

        /// <summary>
        /// The parameters shadow the same-named text box fields, so inside this method the names
        /// refer to the passed strings.
        /// </summary>
        private void BindDatagrid2(string BoxNo, string Melvovex_TalbeTra_Product,string Melvovex_TalbeTra_employee,string Melvovex_TalbeTra_id)
        {
            string sqlstr="";

            // 1=1 lets each filter start with AND whether or not an earlier one was added; with
            // all boxes empty, the query returns the whole table.
            sqlstr = "select * from Melvovex_TalbeTra_ProductInOut where 1=1 ";
                // Quotes are doubled, so a box number of O'1 is sent as 'O''1'.
                if (BoxNo != string.Empty && BoxNo != null)
                    sqlstr = sqlstr + " AND BoxNo ='" + BoxNo.Replace("'", "''") + "' ";
                if (Melvovex_TalbeTra_Product != string.Empty && Melvovex_TalbeTra_Product != null)
                    sqlstr = sqlstr + " AND Melvovex_TalbeTra_Product ='" + Melvovex_TalbeTra_Product.Replace("'", "''") + "' ";
                if (Melvovex_TalbeTra_employee != string.Empty && Melvovex_TalbeTra_employee != null)
                    sqlstr = sqlstr + " AND Melvovex_TalbeTra_employee ='" + Melvovex_TalbeTra_employee.Replace("'", "''") + "' ";
                if (Melvovex_TalbeTra_id != string.Empty && Melvovex_TalbeTra_id != null)
                    sqlstr = sqlstr + " AND Melvovex_TalbeTra_id ='" + Melvovex_TalbeTra_id.Replace("'", "''") + "' ";
            sqlstr +=" order by Melvovex_TalbeTra_Id desc ";

            DataSet MyDS = new DataSet();
            ADOHelper myado = new ADOHelper();
            // The DataSet from ExecuteGet replaces the empty one created above, and its first
            // table is bound.
            MyDS = myado.ExecuteGet(sqlstr);

            myado.DisposeD();
            Datagrid2.DataSource = MyDS.Tables[0].DefaultView;
            Datagrid2.DataBind();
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
            this.Load += new System.EventHandler(this.Page_Load);

        }
        #endregion

        private void Button1_Click(object sender, System.EventArgs e)
        {
            // Every click rebinds from the current boxes; there is no paging state to reset.
            BindDatagrid2(BoxNo.Text, Melvovex_TalbeTra_Product.Text, Melvovex_TalbeTra_employee.Text,Melvovex_TalbeTra_id.Text);
            return;
        }
    }
}
