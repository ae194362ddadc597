/*
 * Lists the non-deleted Melvovex_TalbeTra_Config rows in DataGrid1, either all of them or only
 * those whose type equals the trimmed, HTML-encoded Stringname query value. The first request
 * binds the grid from Page_Load, and each page change rebinds it in DataGrid1_PageIndexChanged.
 * Both paths call BindDbGrid, which builds the query, fetches a DataSet through ADOHelper and
 * sizes pages from Session["PageSizeB"].
 */
namespace VelsaTor.Include
{
	using System;
	using System.Data;
	using System.Data.OleDb;
	using System.Web;
	using System.Web.SessionState;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using WebHelp;
	/// <summary>
	///		DoSelectID 的摘要说明。
	/// </summary>
	public class DoSelectID : System.Web.UI.Page
    {
        protected System.Web.UI.WebControls.DataGrid DataGrid1;
        protected System.Web.UI.WebControls.HyperLink HyperLink1;

        private void Page_Load(object sender, System.EventArgs e)
        {
            if (!IsPostBack)
            {
                // The value is compared before trimming, so " all " misses this test but is
                // trimmed to "all" and still lists everything; without Stringname the ToString
                // call throws.
                if (Request.QueryString["Stringname"] != "all")
                    BindDbGrid(Server.HtmlEncode(Request.QueryString["Stringname"].ToString().Trim()));
                else
                    BindDbGrid("all");
                // The link starts hidden unless enabled here by Stringhelp.IsIn on RightCode,
                // which must be in session.
                if (Stringhelp.IsIn(Session["RightCode"].ToString(), "系统管理员"))
                    HyperLink1.Visible = true;
            }
        }

        private void BindDbGrid(string Melvovex_TalbeTra_Ctype)
        {
            string Sql;
            // Any single quote in the type is doubled, so x'y becomes 'x''y'.
            if (Melvovex_TalbeTra_Ctype == "all")
                Sql = "select * from Melvovex_TalbeTra_Config where Deleteflag='N' order by Melvovex_TalbeTra_Name";
            else
                Sql = "select * from Melvovex_TalbeTra_Config where Melvovex_TalbeTra_Ctype='" + Melvovex_TalbeTra_Ctype.Replace("'", "''") + "'and Deleteflag='N' order by Melvovex_TalbeTra_Name";

            DataSet ds = new DataSet();
            ADOHelper DbClass = new ADOHelper();
            ds = DbClass.ExecuteGet(Sql);
            DbClass.DisposeD();
            // Convert.ToInt32 turns a null PageSizeB into 0.
            DataGrid1.PageSize = Convert.ToInt32(Session["PageSizeB"]);
            DataGrid1.DataSource = ds.Tables[0].DefaultView;
            DataGrid1.DataBind();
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
            this.DataGrid1.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.DataGrid1_PageIndexChanged);
            this.Load += new System.EventHandler(this.Page_Load);

        }
        #endregion

        private void DataGrid1_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
        {
            DataGrid1.CurrentPageIndex = e.NewPageIndex;
            // Rebinding is needed to show the new page; encoding and trimming leave "all" as
            // "all", so the full list pages correctly.
            BindDbGrid(Server.HtmlEncode(Request.QueryString["Stringname"].ToString().Trim()));
        }
    }
}
