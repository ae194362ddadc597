using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.Configuration;
using System.Data.OleDb;
using System.IO;
using System.Security.Cryptography;

namespace VelsaTor
{
    public class _Default : System.Web.UI.Page
    {
        protected System.Web.UI.WebControls.Label Label3;
        protected System.Web.UI.WebControls.TextBox Name;
        protected System.Web.UI.WebControls.TextBox PassWord;
        protected System.Web.UI.WebControls.Button Btlogin;
        protected System.Web.UI.WebControls.Button Btclear;
        protected System.Web.UI.WebControls.HyperLink Drarevia1;
        protected System.Web.UI.WebControls.Label L1;
        protected System.Web.UI.WebControls.HyperLink Drarevia2;
        protected System.Web.UI.WebControls.Label L2;
        protected System.Web.UI.WebControls.HyperLink Drarevia3;
        protected System.Web.UI.WebControls.Label L3;
        protected System.Web.UI.WebControls.HyperLink Drarevia4;
        protected System.Web.UI.WebControls.Label L4;
        protected System.Web.UI.WebControls.HyperLink Drarevia5;
        protected System.Web.UI.WebControls.RadioButtonList RadioButtonList1;
        protected System.Web.UI.WebControls.Label softname;
        protected System.Web.UI.WebControls.Label Copyname;
        protected System.Web.UI.WebControls.Label company;
        protected System.Web.UI.WebControls.Label DrareviaCom;
        protected System.Web.UI.WebControls.Label msg;
        protected System.Web.UI.WebControls.Label Label1;
        protected System.Web.UI.WebControls.HyperLink Crmbuy;
        protected System.Web.UI.WebControls.Image Image1;

        /// <summary>
        /// Holds the log-row count read by the last OnOEM call; it matters only within that login
        /// request.
        /// </summary>
        private int oldnum;
    
        /// <summary>
        /// This runs on every request, postbacks included, so labels and links are reset each time.
        /// Some values are overwritten before rendering: Copyname ends visible with its second
        /// text, and company's first text is replaced below.
        /// </summary>
        private void Page_Load(object sender, System.EventArgs e)
        {
            Drarevia1.NavigateUrl = "http://DrareVia.example";
            Drarevia2.NavigateUrl = "http://DrareVia.example/StarSuit.htm";
            Drarevia3.NavigateUrl = "http://DrareVia.example/Contact.htm";
            Drarevia5.NavigateUrl = "http://DrareVia.example/product.htm";
            DrareviaCom.Text = "1999-2007 (C) 昕友软件(Drarevia.example),版权所有";
            Crmbuy.Visible = false;
            Copyname.Visible = false;
            softname.Text = "StarSuit商务办公全方位解决方案 v6.8高级企业版";
            company.Text = "昕友软件演示专版";  
            Copyname.Text = "";
            Copyname.Text = "授权给：未注册公司";
            Drarevia1.Visible = true;
            Drarevia2.Visible = true;
            Drarevia3.Visible = true;
            Drarevia4.Visible = true;
            Drarevia5.Visible = true;
            DrareviaCom.Visible = true;
            msg.Visible = true;
            Copyname.Visible = true;
         
            // Label writes its text without HTML-encoding, so these <br> tags become line breaks.
            company.Text = "以下是试用登陆账号：  <br>  系统管理员(老板账户)： admin 密码：1234 ";
            company.Text = company.Text + "<br>* 注意：本系统有些页面是弹出式的，请不要阻止弹出页。本软件请务必在.Net1.1环境下运行，.Net2.0对其的兼容性很差（欲在.Net2.0以上环境使用请和我们联系。）";


        }

     
        #region Web 窗体设计器生成的代码
        /// <summary>
        /// Handlers are attached before base.OnInit, so Page_Load and the button clicks are
        /// registered before those events fire.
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
            this.Btlogin.Click += new System.EventHandler(this.Btlogin_Click);
            this.Btclear.Click += new System.EventHandler(this.Btclear_Click);
            this.Load += new System.EventHandler(this.Page_Load);

        }
        #endregion

        /// <summary>
        /// Login returns a positive employee code on success. Zero or a negative value only shows
        /// the error message.
        /// </summary>
        private void Btlogin_Click(object sender, System.EventArgs e)
        {
            Employee.Employee Employeelog = new Employee.Employee();
            int EmployeeCode = Employeelog.Login(Name.Text, PassWord.Text);
            //登录进去----------------------------
            if (EmployeeCode > 0)
            {
                // The session must be filled first, because Onlogin reads Session["Name"] for the
                // log row.
                Session["RightCode"] = Employeelog.RightCode;
                Session["RoleCode"] = Employeelog.RoleCode;
                Session["EmployeeCode"] = Employeelog.GetEmployeeCode();
                Session["Name"] = Employeelog.Name;
                Session["Department"] = Employeelog.Department;
                Session["Css"] = Employeelog.GetEmployeeCss();
                Session["PageSizeB"] = Employeelog.GetEmployeePageSizeB();
                Session["PageSizeS"] = Employeelog.GetEmployeePageSizeS();
                Session["WelcType"] = Employeelog.GetWelcType();
                // The log row is inserted before OnOEM counts the table, so the count includes
                // this login. If OnOEM ends the response, the session is already filled but no
                // authentication cookie has been issued.
                Onlogin();
                setonline();
                OnOEM();
          
                // GetRedirectUrl gives the ReturnUrl or the configured default page. If that URL
                // ends in default.aspx, the cookie is set directly and a home page is chosen
                // instead. Otherwise RedirectFromLoginPage sets the same non-persistent cookie and
                // goes to the requested URL.
                if (FormsAuthentication.GetRedirectUrl(Convert.ToString(EmployeeCode), false).ToLower().EndsWith("default.aspx"))
                {
                    FormsAuthentication.SetAuthCookie(Convert.ToString(EmployeeCode), false);

                    // Index 0 picks home3.htm. Any other index, including -1 when nothing is
                    // selected, picks home2.htm.
                    if (RadioButtonList1.SelectedIndex == 0)
                        Response.Redirect("include/home3.htm");
                    else
                        Response.Redirect("include/home2.htm");
                }
                else
                    FormsAuthentication.RedirectFromLoginPage(Convert.ToString(EmployeeCode), false);
            }
            else
                Label3.Text = "用户名或密码错误！";
        }

        /// <summary>
        /// Doubling single quotes keeps the name and IP inside their quoted literals. The time uses
        /// the server clock and the current culture's format.
        /// </summary>
        private void Onlogin()
        {

            WebHelp.ADOHelper log = new WebHelp.ADOHelper();
            string sqlz = "INSERT INTO Melvovex_TalbeTra_LogLogin (Melvovex_TalbeTra_Name,Melvovex_TalbeTra_Time,Melvovex_TalbeTra_Ip) VALUES ('" + Convert.ToString(Session["Name"]).Replace("'", "''") + "','" + System.DateTime.Now.ToString() + "','" + Request.UserHostAddress.ToString().Replace("'", "''") + "')";
            log.ExecuteUpdate(sqlz);
            log.DisposeD();
        }
        private void setonline()
        {

            WebHelp.ADOHelper setolinesql = new WebHelp.ADOHelper();
            // This matches rows by the name as typed in the box, not the one stored in the
            // session.
            string setleavesql = "update Melvovex_TalbeTra_Employee set IsOnline='Y' where Melvovex_TalbeTra_Name='" + Name.Text.Replace("'", "''") + "'";
            setolinesql.ExecuteUpdate(setleavesql);
            setolinesql.DisposeD();
        }
        /// <summary>
        /// For example, 5001 rows ends the request here, while 5000 lets it continue.
        /// </summary>
        private void OnOEM()
        {
            oldnum = getoem();
            if (oldnum > 5000)
                Response.End();
        }
        /// <summary>
        /// This returns the count from the first reader row, 9 when no row comes back, and 900 on
        /// any exception. Both fallbacks are below 5000, so the login proceeds; on an exception the
        /// error message is also shown in softname.
        /// </summary>
        private int getoem()
        {
            string sqloldnum = "";
            sqloldnum = "select COUNT(Melvovex_TalbeTra_Id) as Melvovex_TalbeTra_RegMoney from  [Melvovex_TalbeTra_LogLogin] ";

            try
            {
                WebHelp.ADOHelper sqlone = new WebHelp.ADOHelper(); ;
                System.Data.OleDb.OleDbDataReader dr = sqlone.ExecuteRead(sqloldnum);
                if (dr.Read())
                    return Convert.ToInt32(dr["Melvovex_TalbeTra_RegMoney"].ToString());
                else
                    return 9;
            }
            catch (Exception error)
            {
                softname.Text = "欢迎访问昕友软件网站了解更多情况：http://www.DrareVia.example" + error.Message.ToString();
                return 900;
            }

        }




        //加密方法  
        private string EncryptString(string Value, string key, string key1)
        {
            // The key and IV are the UTF-8 bytes of key and key1, and DES needs exactly 8 bytes
            // for each, so other lengths make CreateEncryptor throw. FlushFinalBlock pads and
            // emits the last block before the ciphertext is returned as Base64.
            ICryptoTransform ct;
            MemoryStream ms;
            CryptoStream cs;
            byte[] byt;
            DESCryptoServiceProvider proprovider = new DESCryptoServiceProvider();
            ct = proprovider.CreateEncryptor(System.Text.Encoding.UTF8.GetBytes(key), System.Text.Encoding.UTF8.GetBytes(key1)); ;
            byt = System.Text.Encoding.UTF8.GetBytes(Value);
            ms = new MemoryStream();
            cs = new CryptoStream(ms, ct, CryptoStreamMode.Write);
            cs.Write(byt, 0, byt.Length);
            cs.FlushFinalBlock();
            cs.Close();
            return Convert.ToBase64String(ms.ToArray());
        }

        //解密方法  
        private string DecryptString(string Value, string key, string key1)
        {
            // This reverses EncryptString and needs the same key and key1 strings. Input that is
            // not valid Base64 throws in FromBase64String.
            ICryptoTransform ct;
            MemoryStream ms;
            CryptoStream cs;
            byte[] byt;
            DESCryptoServiceProvider proprovider = new DESCryptoServiceProvider();
            ct = proprovider.CreateDecryptor(System.Text.Encoding.UTF8.GetBytes(key), System.Text.Encoding.UTF8.GetBytes(key1));
            byt = Convert.FromBase64String(Value);
            ms = new MemoryStream();
            cs = new CryptoStream(ms, ct, CryptoStreamMode.Write);
            cs.Write(byt, 0, byt.Length);
            cs.FlushFinalBlock();
            cs.Close();
            return System.Text.Encoding.UTF8.GetString(ms.ToArray());
        }
        /// <summary>
        /// Only the two input boxes are cleared; the session is untouched.
        /// </summary>
        private void Btclear_Click(object sender, System.EventArgs e)
        {
            Name.Text = "";
            PassWord.Text = "";
        }

    }
}
