/*
 * Shows and edits one employee's location and classification settings. The record is chosen by the
 * integer "id" in the query string. Page_Load first checks access and ends the response for users
 * who fail the check. On the first request, getname reads the matching row into the labels, text
 * boxes, the h8 radio list and Panel1's enabled state. On postback, Button6_Click writes the text
 * boxes and h8 back to the same row with an UPDATE built from escaped text.
 */
#region 使用的命名空间
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

#endregion

namespace VelsaTor.Human
{
    public class DetCLRight : System.Web.UI.Page
    {
        protected System.Web.UI.WebControls.Label Label1;
        protected System.Web.UI.WebControls.Label right;
        protected System.Web.UI.WebControls.Label Msg;
        protected System.Web.UI.WebControls.ImageButton btHelpo;
        protected System.Web.UI.WebControls.Label Label11;
        protected System.Web.UI.WebControls.Panel Panel1;
        protected System.Web.UI.WebControls.Label Label3;
        protected System.Web.UI.WebControls.Panel Panel2;
        protected System.Web.UI.WebControls.Label Label2;
        protected System.Web.UI.WebControls.Label Label4;
        protected System.Web.UI.WebControls.Label Label5;
        protected System.Web.UI.WebControls.Label Label6;
        protected System.Web.UI.WebControls.Label Label7;
        protected System.Web.UI.WebControls.Label Label8;
        protected System.Web.UI.WebControls.TextBox SCITY;
        protected System.Web.UI.WebControls.TextBox SAREA;
        protected System.Web.UI.WebControls.TextBox STYPE;
        protected System.Web.UI.WebControls.TextBox SHY;
        protected System.Web.UI.WebControls.TextBox SXZ;
        protected System.Web.UI.WebControls.TextBox SSY;
        protected System.Web.UI.WebControls.RadioButtonList h8;
        protected System.Web.UI.WebControls.Button Button6;

        #region Web 窗体设计器生成的代码
        protected override void OnInit(EventArgs e)
        {
            //
            // CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
            //
            InitializeComponent();
            base.OnInit(e);
        }

        /// <summary>
        ///		设计器支持所需的方法 - 不要使用代码编辑器修改
        ///		此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.btHelpo.Click += new System.Web.UI.ImageClickEventHandler(this.btHelpo_Click);
            this.Button6.Click += new System.EventHandler(this.Button6_Click);
            this.Load += new System.EventHandler(this.Page_Load);
        }
        #endregion

        private void Page_Load(object sender, System.EventArgs e)
        {
            // Access is refused only when both checks fail: the getint value for "b2" and the
            // session employee code is below 4, and IsIn does not match the rights code against
            // the administrator role name.
            if (Employee.Employee.getint("b2",Convert.ToInt32(Session["EmployeeCode"]))<4 && !WebHelp.Stringhelp.IsIn(Session["RightCode"].ToString(),"系统管理员"))
            {
                string str = "<Script language=javascript>";
                str+=" alert('很抱歉，您没有访问这个页面的权限。');";
                str+="</script>";
                Response.Write(str);
                // Ending the response here means getname and the button handlers never run for a
                // refused user.
                Response.End();
            }
            // The row is loaded only on the first request, so a postback keeps the values the user
            // typed for Button6_Click to save.
            if (!Page.IsPostBack)
                getname();
        }
        //调用帮助页面
        private void btHelpo_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            string strTemp;
            strTemp = "<Script language=javascript>" ;
            // Opens help topic 3 in a new browser window by writing a script into the response.
            strTemp += " window.open('../help/help.aspx?id=3','_blank','left=200,top=100,width=700,height=400,toolbar=1,resizable=1,scrollbars=1,');" ;
            strTemp += "</script>";
            Response.Write(strTemp);
        }
        private void getname()
        {
            string sSql="";
            string id = Request.QueryString["id"] ;
            int empId;
            // When id is missing or not an integer, sSql stays empty, and any exception from the
            // read below ends in the catch.
            if (id != null && int.TryParse(id, out empId))
                sSql = "select * from  [Melvovex_TalbeTra_Employee] where  Melvovex_TalbeTra_Id=" + empId;
            try
            {
                //执行sql
                WebHelp.ADOHelper db=new WebHelp.ADOHelper();
                System.Data.OleDb.OleDbDataReader read;
                read=db.ExecuteRead(sSql);
                while(read.Read())
                {
                    Label1.Text=read["Melvovex_TalbeTra_name"].ToString()+"("+read["Melvovex_TalbeTra_OldName"].ToString()+")";
                    right.Text=read["h9"].ToString();
                    // Panel1 can be edited only when the stored h8 is exactly "1".
                    if (read["h8"].ToString()=="1")
                        Panel1.Enabled=true;
                    else
                        Panel1.Enabled=false;
                    // If no radio item has the stored value, FindByValue gives null and the
                    // exception's message ends up in Msg.
                    h8.Items.FindByValue(read["h8"].ToString()).Selected =true;
                    SCITY.Text=read["SCITY"].ToString();
                    SAREA.Text=read["SAREA"].ToString();
                    STYPE.Text=read["STYPE"].ToString();
                    SHY.Text=read["SHY"].ToString();
                    SXZ.Text=read["SXZ"].ToString();
                    SSY.Text=read["SSY"].ToString();
                }
                read.Close();
                db.DisposeD();
            }
            catch(System.Exception ex)
            {
                Msg.Text=ex.Message.ToString();
            }
        }

        /// <summary>
        /// Doubles single quotes so the text can sit inside a quoted SQL literal, so O'Neil becomes
        /// O''Neil; null becomes an empty string.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

        private void Button6_Click(object sender, System.EventArgs e)
        {
            int empId;
            // Without an integer id, the click saves nothing and shows no message.
            if (!int.TryParse(Request.QueryString["id"], out empId))
                return;
            WebHelp.ADOHelper db=new WebHelp.ADOHelper();
            // h8 is stored as the selected index, not the item's value, so index 1 is saved as '1'
            // and enables Panel1 on the next load.
            string tsql="update Melvovex_TalbeTra_Employee set SCITY='"+SqlText(SCITY.Text)+"',SAREA='"+SqlText(SAREA.Text)+"',STYPE='"+SqlText(STYPE.Text)+"',SHY='"+SqlText(SHY.Text)+"',SXZ='"+SqlText(SXZ.Text)+"',SSY='"+SqlText(SSY.Text)+"',h8='"+h8.SelectedIndex+"' where Melvovex_TalbeTra_Id="+empId+"";
            db.ExecuteUpdate(tsql);
            db.DisposeD();
            // The success text is set right after ExecuteUpdate, without checking what that call
            // returned.
            Msg.Text="已成功保存设置";
        }
    }
}
