/*
 * Shows a paged grid of the client rows the signed-in user may see, and sends one mail typed into
 * the page's text boxes to a semicolon-separated list of addresses. Page_Load first checks bit 0x1
 * of session value "r1" and stops the response when that bit is clear. Otherwise it rebinds the
 * grid on every request, postbacks included, through MelvovexUserDataBind, which takes its scope
 * from session values "RightCode", "RoleCode", "Department", "Name" and "PageSizeB". Paging sets
 * CurrentPageIndex and binds again. Button1_Click builds a jmail message and reports the outcome
 * in label w1.
 */
using System;
using System.Data;
using CydaNex;
using System.Web.UI.WebControls;
using System.Web.UI;
using CydaNex.include;


namespace ZaldeMex.Tools
{
    /// <summary>
    /// sendmail 的摘要说明。
    /// </summary>
    public class Sendmail : System.Web.UI.Page
    {
        protected System.Web.UI.WebControls.TextBox TextBox2;
        protected System.Web.UI.WebControls.TextBox TextBox3;
        protected System.Web.UI.WebControls.TextBox TextBox4;
        protected System.Web.UI.WebControls.Button Button1;
        protected System.Web.UI.WebControls.Label Label2;
        protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Client;
        protected System.Web.UI.WebControls.Label w1;
        protected System.Web.UI.WebControls.Label Label1;
        protected System.Web.UI.WebControls.DataGrid DataGrid1;
        protected System.Web.UI.WebControls.Label Label3;

        private void Page_Load(object sender, System.EventArgs e)
        {
            Response.Clear();

            // A missing "r1" converts to 0, so a session without it is refused just like one whose
            // bit is clear; e.g. r1 = 6 (binary 110) is refused and r1 = 5 passes.
            if ((Convert.ToInt32(Session["r1"]) & 0x1) == 0)
            {
                string s;
                s = "<Script language=javascript>";
                s = s + " alert('很抱歉，您没有访问这个页面的权限。');";
                s = s + "</script>";
                Response.Write(s);
                // Response.End ends the request by throwing ThreadAbortException, so the grid is
                // never bound for a refused user.
                Response.End();

            }

            MelvovexUserDataBind();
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
        /// 设计器支持所需的方法 - 不要使用代码编辑器 
        /// 修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.Button1.Click += new System.EventHandler(this.Button1_Click);
            this.DataGrid1.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.DataGrid1_PageIndexChanged);
            this.DataGrid1.SelectedIndexChanged += new System.EventHandler(this.DataGrid1_SelectedIndexChanged);
            this.Load += new System.EventHandler(this.Page_Load);

        }
        #endregion

        private void Button1_Click(object sender, System.EventArgs e)
        {

            string mailTitle = TextBox3.Text;
            string mailBody = TextBox4.Text;
            string FromEmail = "support@mailer.example";
            string mailaddress = TextBox2.Text;

            jmail.Message msg = new jmail.MessageClass();

            // With Silent set, a failed Send returns false instead of throwing, which the check
            // below relies on; Logging writes each send or failure to the trace log.
            msg.Silent = true;
            msg.Logging = true;
            // MessageClass falls back to UTF-8 when the runtime does not know this charset name.
            msg.Charset = "GB2312";
            msg.From = FromEmail;
            msg.MailServerUserName = "support@mailer.example";
            msg.MailServerPassWord = System.Configuration.ConfigurationSettings.AppSettings["MailServerPassWord"];
            msg.Subject = mailTitle;
            msg.Body = mailBody + "本邮件由http://www.mailer.example提供发送服务，欢迎您使用我们的产品。";
            // For "a@x;b@y;" the split yields three entries, the last one empty; the label still
            // gets a "<br>" for it, while AddRecipient skips blank entries and trims the rest.
            string[] sArray = mailaddress.Split(';');
            w1.Text = "已发出邮件至：";
            foreach (string i in sArray)
            {
                w1.Text = w1.Text + "<br>" + i;
                msg.AddRecipient(i, "", "");
            }
            // MessageClass ignores this host and sends through the server in appSetting
            // "SmtpServer"; with no recipients or no such setting, Send returns false here and the
            // failure text replaces the address list in w1.
            if (!msg.Send("mail.mailer.example", false))
            {
                w1.Text = "邮件发送失败。";
            }
            // Close clears the recipient list, so the message keeps no addresses after the click.
            msg.Close();

        }
        private void DataGrid1_SelectedIndexChanged(object sender, System.EventArgs e)
        {

        }

        private void MelvovexUserDataBind()
        {

            string sqlstr;

            // The first branch that matches sets the scope: the first role sees every undeleted
            // client, the second also needs IsPublic='Y' or its own department, and everyone else
            // needs IsPublic='Y' or their own name as employee.
            if (WebHelp.Stringhelp.IsIn(Session["RightCode"].ToString(), "系统管理员"))
            {
                //超级管理员权限
                sqlstr = "select  * from Melvovex_TalbeTra_Client where DeleteFlag='N' ";
            }
            else
            {
                //管理员权限
                if (WebHelp.Stringhelp.IsIn(Session["RoleCode"].ToString(), "管理员"))
                {
                    // Single quotes are doubled so that a session value such as O'Neil stays
                    // inside the SQL string literal.
                    sqlstr = "select  * from Melvovex_TalbeTra_Client where DeleteFlag='N' and (Melvovex_TalbeTra_IsPublic='Y' or Melvovex_TalbeTra_Department='" + Session["Department"].ToString().Replace("'", "''") + "' )";
                }
                else
                {
                    sqlstr = "select  * from Melvovex_TalbeTra_Client where DeleteFlag='N' and (Melvovex_TalbeTra_IsPublic='Y' or Melvovex_TalbeTra_Employee='" + Session["Name"].ToString().Replace("'", "''") + "' )";
                }
            }

            DataSet myDataSet = new DataSet();
            WebHelp.ADOHelper dao = new WebHelp.ADOHelper();
            myDataSet = dao.ExecuteGet(sqlstr);
            dao.DisposeD();

            // Convert.ToInt32 throws unless "PageSizeB" holds an integer string.
            DataGrid1.PageSize = Convert.ToInt32(Session["PageSizeB"].ToString());

            // Only the first table of the result is shown.
            DataGrid1.DataSource = myDataSet.Tables[0].DefaultView;
            DataGrid1.DataBind();
        }

        private void DataGrid1_PageIndexChanged(object source, DataGridPageChangedEventArgs e)
        {
            // The new index must be set before rebinding, because MelvovexUserDataBind binds to
            // whatever page is current.
            DataGrid1.CurrentPageIndex = e.NewPageIndex;
            MelvovexUserDataBind();
        }

    }
}
