/*
 * Loads one purchase order, chosen by the query-string id, into text boxes and pre-fills the
 * order-side fields with the session's name and department and the current time. Button3 writes
 * those order-side fields, plus type, number and OInfo, back to the same row and sets
 * IsBuyOrder='Y'. It then redirects to BuyOrderAdd1.aspx with every field value in the query
 * string. Button1 returns to the BuyOrder list.
 */
namespace RalvoLix.Order
{
    using System;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using WebHelp;

    public class BuyorderAdd : Page
    {
        protected Button Button1;
        protected Button Button2;
        protected Button Button3;
        protected Label Label1;
        protected Label Label10;
        protected Label Label11;
        protected Label Label12;
        protected Label Label13;
        protected Label Label14;
        protected Label Label15;
        protected Label Label16;
        protected Label Label17;
        protected Label Label18;
        protected Label Label19;
        protected Label Label2;
        protected Label Label3;
        protected Label Label4;
        protected Label Label5;
        protected Label Label6;
        protected Label Label7;
        protected Label Label8;
        protected Label Label9;
        protected Label Msg;
        protected TextBox TextBox1;
        protected TextBox Melvovex_TalbeTra_Client;
        protected TextBox Melvovex_TalbeTra_Clientid;
        protected TextBox Melvovex_TalbeTra_Department;
        protected TextBox Melvovex_TalbeTra_Employee;
        protected TextBox Melvovex_TalbeTra_Id;
        protected TextBox Melvovex_TalbeTra_Info;
        protected TextBox Melvovex_TalbeTra_Number;
        protected TextBox Melvovex_TalbeTra_ODepartment;
        protected TextBox Melvovex_TalbeTra_OEmployee;
        protected TextBox Melvovex_TalbeTra_OInfo;
        protected TextBox Melvovex_TalbeTra_OTime;
        protected TextBox Melvovex_TalbeTra_Oldid;
        protected TextBox Melvovex_TalbeTra_SDepartment;
        protected TextBox Melvovex_TalbeTra_SEmployee;
        protected TextBox Melvovex_TalbeTra_SInfo;
        protected TextBox Melvovex_TalbeTra_STime;
        protected TextBox Melvovex_TalbeTra_Storehouse;
        protected TextBox Melvovex_TalbeTra_Time;
        protected TextBox Melvovex_TalbeTra_Type;

        /// <summary>
        /// Fills the text boxes from the first matching non-deleted row; if no row matches, the
        /// boxes keep what they already held. A null id concatenates as an empty string, so the
        /// query compares the id with ''.
        /// </summary>
        private void BindOrderIn(string id)
        {
            if (id != null)
            {
                // Doubling single quotes keeps the id inside the SQL string literal.
                id = id.Replace("'", "''");
            }
            string strSql = "select * from Melvovex_TalbeTra_BuyOrder where Melvovex_TalbeTra_Id='" + id + "' and  DeleteFlag='N' ";
            ADOHelper ADOHelper = new ADOHelper();
            System.Data.OleDb.OleDbDataReader dr = ADOHelper.ExecuteRead(strSql);
            // Only the first returned row is read.
            if (dr.Read())
            {
                this.Melvovex_TalbeTra_Id.Text = dr["Melvovex_TalbeTra_Id"].ToString();
                this.Melvovex_TalbeTra_Oldid.Text = dr["Melvovex_TalbeTra_Oldid"].ToString();
                this.Melvovex_TalbeTra_Client.Text = dr["Melvovex_TalbeTra_Client"].ToString();
                this.Melvovex_TalbeTra_Employee.Text = dr["Melvovex_TalbeTra_Employee"].ToString();
                this.Melvovex_TalbeTra_Department.Text = dr["Melvovex_TalbeTra_Department"].ToString();
                this.Melvovex_TalbeTra_Time.Text = dr["Melvovex_TalbeTra_Time"].ToString();
                this.Melvovex_TalbeTra_Info.Text = dr["Melvovex_TalbeTra_Info"].ToString();
                this.Melvovex_TalbeTra_SEmployee.Text = dr["Melvovex_TalbeTra_SEmployee"].ToString();
                this.Melvovex_TalbeTra_SDepartment.Text = dr["Melvovex_TalbeTra_SDepartment"].ToString();
                this.Melvovex_TalbeTra_STime.Text = dr["Melvovex_TalbeTra_STime"].ToString();
                this.Melvovex_TalbeTra_SInfo.Text = dr["Melvovex_TalbeTra_SInfo"].ToString();
            }
            ADOHelper.DisposeD();
            dr.Close();
        }

        private void Button1_Click(object sender, EventArgs e)
        {
            base.Response.Redirect("BuyOrder.aspx");
        }

        /// <summary>
        /// Setting IsBuyOrder='Y' takes the order out of Buyorder's first grid, which requires 'N',
        /// and lets it match the two buy-order grids there.
        /// </summary>
        private void Button3_Click(object sender, EventArgs e)
        {
            string nexturl;
            ADOHelper ADOHelper = new ADOHelper();
            string strSql = "update Melvovex_TalbeTra_BuyOrder set Melvovex_TalbeTra_OEmployee='" + this.Melvovex_TalbeTra_OEmployee.Text.Replace("'", "''") + "', ";
            strSql = strSql + "Melvovex_TalbeTra_ODepartment='" + this.Melvovex_TalbeTra_ODepartment.Text.Replace("'", "''") + "',";
            strSql = strSql + "Melvovex_TalbeTra_OTime='" + this.Melvovex_TalbeTra_OTime.Text.Replace("'", "''") + "',";
            strSql = strSql + "Melvovex_TalbeTra_Type='" + this.Melvovex_TalbeTra_Type.Text.Replace("'", "''") + "',";
            strSql = strSql + "Melvovex_TalbeTra_Number='" + this.Melvovex_TalbeTra_Number.Text.Replace("'", "''") + "',";
            // The update targets the id held in the Melvovex_TalbeTra_Id box, which BindOrderIn
            // filled. If that load found no row, the box is empty and the WHERE clause compares
            // with ''.
            strSql = strSql + "Melvovex_TalbeTra_OInfo='" + this.Melvovex_TalbeTra_OInfo.Text.Replace("'", "''") + "',IsBuyOrder='Y' where Melvovex_TalbeTra_Id='" + this.Melvovex_TalbeTra_Id.Text.Replace("'", "''") + "'";
            ADOHelper.ExecuteUpdate(strSql);
            ADOHelper.DisposeD();
            this.Msg.Text = "已保存记录";
            // Each value is URL-encoded so spaces, ampersands and equals signs in user text keep
            // their place in the query string; for example, A&B becomes A%26B.
            nexturl = "BuyOrderAdd1.aspx?Melvovex_TalbeTra_Id=" + base.Server.UrlEncode(this.Melvovex_TalbeTra_Id.Text) + "&Melvovex_TalbeTra_Client=" + base.Server.UrlEncode(this.Melvovex_TalbeTra_Client.Text) + "&";
            nexturl = nexturl + "Melvovex_TalbeTra_Employee=" + base.Server.UrlEncode(this.Melvovex_TalbeTra_Employee.Text) + "&Melvovex_TalbeTra_Department=" + base.Server.UrlEncode(this.Melvovex_TalbeTra_Department.Text) + "&";
            nexturl = nexturl + "Melvovex_TalbeTra_Time=" + base.Server.UrlEncode(this.Melvovex_TalbeTra_Time.Text) + "&Melvovex_TalbeTra_Info=" + base.Server.UrlEncode(this.Melvovex_TalbeTra_Info.Text) + "&";
            nexturl = nexturl + "Melvovex_TalbeTra_SEmployee=" + base.Server.UrlEncode(this.Melvovex_TalbeTra_SEmployee.Text) + "&Melvovex_TalbeTra_SDepartment=" + base.Server.UrlEncode(this.Melvovex_TalbeTra_SDepartment.Text) + "&";
            nexturl = nexturl + "Melvovex_TalbeTra_Storehouse=" + base.Server.UrlEncode(this.Melvovex_TalbeTra_Storehouse.Text) + "&Melvovex_TalbeTra_STime=" + base.Server.UrlEncode(this.Melvovex_TalbeTra_STime.Text) + "&";
            nexturl = nexturl + "Melvovex_TalbeTra_OEmployee=" + base.Server.UrlEncode(this.Melvovex_TalbeTra_OEmployee.Text) + "&Melvovex_TalbeTra_ODepartment=" + base.Server.UrlEncode(this.Melvovex_TalbeTra_ODepartment.Text) + "&";
            nexturl = nexturl + "Melvovex_TalbeTra_OTime=" + base.Server.UrlEncode(this.Melvovex_TalbeTra_OTime.Text) + "&Melvovex_TalbeTra_Type=" + base.Server.UrlEncode(this.Melvovex_TalbeTra_Type.Text) + "&";
            nexturl = nexturl + "Melvovex_TalbeTra_Number=" + base.Server.UrlEncode(this.Melvovex_TalbeTra_Number.Text) + "&Melvovex_TalbeTra_OInfo=" + base.Server.UrlEncode(this.Melvovex_TalbeTra_OInfo.Text) + "&";
            nexturl = nexturl + "Melvovex_TalbeTra_SInfo=" + base.Server.UrlEncode(this.Melvovex_TalbeTra_SInfo.Text) + "";
            // Response.Redirect ends the current response, so the next page receives these values
            // only through this URL.
            base.Response.Redirect(nexturl);
        }

        private void InitializeComponent()
        {
            this.Button1.Click += new EventHandler(this.Button1_Click);
            this.Button3.Click += new EventHandler(this.Button3_Click);
            base.Load += new EventHandler(this.Page_Load);
        }

        protected override void OnInit(EventArgs e)
        {
            this.InitializeComponent();
            base.OnInit(e);
        }

        /// <summary>
        /// Pre-fill runs only on the first request, so on a postback the user's edits to these
        /// boxes are kept and submitted through Button3.
        /// </summary>
        private void Page_Load(object sender, EventArgs e)
        {
            if (!base.IsPostBack)
            {
                // A missing Session["Name"] or Session["Department"] throws NullReferenceException
                // at ToString.
                this.Melvovex_TalbeTra_OEmployee.Text = base.Session["Name"].ToString();
                this.Melvovex_TalbeTra_ODepartment.Text = base.Session["Department"].ToString();
                // DateTime.Now.ToString() uses the server's current culture format, and Button3
                // stores that text unchanged.
                this.Melvovex_TalbeTra_OTime.Text = DateTime.Now.ToString();
                this.BindOrderIn(base.Request.QueryString["id"]);
            }
        }
    }
}
