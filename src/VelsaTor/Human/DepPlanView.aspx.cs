using System;
using System.Web.UI;

namespace VelsaTor.Human
{
    /// <summary>
    /// Read-only detail page for one row of the Melvovex_TalbeTra_DepartTask table: Page_Load
    /// checks the signed-in employee's "b3" permission and then fills the labelled text boxes and
    /// check box from the row whose id is in the query string, while the three image buttons send
    /// the user to TimePast.aspx with the matching time field's text.
    /// </summary>
    public class DepPlanView : Page
    {
        protected System.Web.UI.WebControls.Button Button1;
        protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Id;
        protected System.Web.UI.WebControls.Label LabelCF;
        protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Clientid;
        protected System.Web.UI.WebControls.Label Label1;
        protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Name;
        protected System.Web.UI.WebControls.Label Label2;
        protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Prior;
        protected System.Web.UI.WebControls.Label Label3;
        protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Time;
        protected System.Web.UI.WebControls.ImageButton ImageButton1;
        protected System.Web.UI.WebControls.Label Label6;
        protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Department;
        protected System.Web.UI.WebControls.Label Label4;
        protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_StartTime;
        protected System.Web.UI.WebControls.ImageButton Imagebutton2;
        protected System.Web.UI.WebControls.Label Label5;
        protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_EndTime;
        protected System.Web.UI.WebControls.ImageButton ImageButton3;
        protected System.Web.UI.WebControls.Label Label7;
        protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_TO;
        protected System.Web.UI.WebControls.Label Label8;
        protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Percent;
        protected System.Web.UI.WebControls.Label Label9;
        protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Client;
        protected System.Web.UI.WebControls.Label Label10;
        protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Linkman;
        protected System.Web.UI.WebControls.Label Label12;
        protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Author;
        protected System.Web.UI.WebControls.CheckBox Melvovex_TalbeTra_IsPublic;
        protected System.Web.UI.WebControls.CheckBox DeleteFlag;
        protected System.Web.UI.WebControls.Label Label11;
        protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Problem;
        protected System.Web.UI.WebControls.Panel Panel1;
        protected System.Web.UI.WebControls.Button Button5;
        protected System.Web.UI.WebControls.Panel Panel3;
        protected System.Web.UI.WebControls.Button btPrint;
        protected FreeTextBoxControls.FreeTextBox Melvovex_TalbeTra_Info;
        protected System.Web.UI.WebControls.Label Msg;

        private void Page_Load(object sender, EventArgs e)
        {
            // A missing Session["EmployeeCode"] converts to 0, and that 0 is what reaches the
            // permission lookup; any result below 1 denies access.
            if (Employee.Employee.getint("b3", Convert.ToInt32(Session["EmployeeCode"])) < 1)
            {
                string str = "<Script language=javascript>";
                str += " alert('很抱歉，您没有访问这个页面的权限。');";
                str += "</script>";
                Response.Write(str);
                // Response.End stops the request here, so a denied user gets only the alert script
                // and ReadData never runs.
                Response.End();
            }
            // Sets the client-side onclick of the print button, so printing happens in the browser
            // without a postback.
            btPrint.Attributes["OnClick"] = "{return print();}";
            // Runs on every request, postbacks included, so the fields are reloaded from the table
            // each time the page is processed.
            ReadData();
        }

        /// <summary>
        /// Looks up the row named by the "id" query value and copies its columns into the page
        /// controls; a failure while reading is reported in Msg rather than thrown.
        /// </summary>
        private void ReadData()
        {
            string strSql = "";
            string id = Request.QueryString["id"];
            int idValue;
            // A missing or non-integer id, such as "?id=abc", returns early and leaves every field
            // empty; only a parsed int is put into the SQL text.
            if (!int.TryParse(id, out idValue))
            {
                return;
            }
            // For "?id=42" this builds "select * from  [Melvovex_TalbeTra_DepartTask] where
            // Melvovex_TalbeTra_Id=42".
            strSql = "select * from  [Melvovex_TalbeTra_DepartTask] where  Melvovex_TalbeTra_Id=" + idValue;
            try
            {
                WebHelp.ADOHelper helper = new WebHelp.ADOHelper();
                System.Data.OleDb.OleDbDataReader dr = helper.ExecuteRead(strSql);
                // Melvovex_TalbeTra_Id should match at most one row; if several match, each row
                // overwrites the fields and the last one read is shown.
                while (dr.Read())
                {
                    Melvovex_TalbeTra_Id.Text = dr["Melvovex_TalbeTra_Id"].ToString();
                    Melvovex_TalbeTra_Name.Text = dr["Melvovex_TalbeTra_Name"].ToString();
                    Melvovex_TalbeTra_Author.Text = dr["Melvovex_TalbeTra_Author"].ToString();
                    Melvovex_TalbeTra_Time.Text = dr["Melvovex_TalbeTra_Time"].ToString();
                    Melvovex_TalbeTra_StartTime.Text = dr["Melvovex_TalbeTra_StartTime"].ToString();
                    Melvovex_TalbeTra_EndTime.Text = dr["Melvovex_TalbeTra_EndTime"].ToString();
                    Melvovex_TalbeTra_Department.Text = dr["Melvovex_TalbeTra_Department"].ToString();
                    Melvovex_TalbeTra_Prior.Text = dr["Melvovex_TalbeTra_Prior"].ToString();
                    Melvovex_TalbeTra_TO.Text = dr["Melvovex_TalbeTra_TO"].ToString();
                    Melvovex_TalbeTra_Client.Text = dr["Melvovex_TalbeTra_Client"].ToString();
                    // The client id box is filled from the column add_x, not from a column named
                    // after the box.
                    Melvovex_TalbeTra_Clientid.Text = dr["add_x"].ToString();
                    Melvovex_TalbeTra_Linkman.Text = dr["Melvovex_TalbeTra_Linkman"].ToString();
                    Melvovex_TalbeTra_Percent.Text = dr["Melvovex_TalbeTra_Percent"].ToString();
                    Melvovex_TalbeTra_Problem.Text = dr["Melvovex_TalbeTra_Problem"].ToString();
                    Melvovex_TalbeTra_Info.Text = dr["Melvovex_TalbeTra_Info"].ToString();
                    // The box is checked only when the column text is exactly "Y"; a null value
                    // (empty text), lowercase "y" or any other value leaves it unchecked.
                    if ("Y" == dr["Melvovex_TalbeTra_IsPublic"].ToString()) Melvovex_TalbeTra_IsPublic.Checked = true;
                    else Melvovex_TalbeTra_IsPublic.Checked = false;
                }
                // If the query or a read throws, these two lines are skipped and control goes
                // straight to the catch block.
                helper.DisposeD();
                dr.Close();
            }
            catch (Exception e)
            {
                // The exception message is shown on the page, and the fields keep whatever values
                // were set before the failure.
                Msg.Text = e.Message.ToString();
            }
        }

        protected override void OnInit(EventArgs e)
        {
            // Handlers are attached before base.OnInit, so Page_Load is already registered when
            // the Load phase starts.
            InitializeComponent();
            base.OnInit(e);
        }

        private void InitializeComponent()
        {
            ImageButton1.Click += new System.Web.UI.ImageClickEventHandler(ImageButton1_Click);
            Imagebutton2.Click += new System.Web.UI.ImageClickEventHandler(Imagebutton2_Click);
            ImageButton3.Click += new System.Web.UI.ImageClickEventHandler(ImageButton3_Click);
            Load += new EventHandler(Page_Load);
        }

        private void ImageButton1_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            // Wraps the time text in single quotes as the StrTime value; text "T" gives
            // "../include/TimePast.aspx?StrTime='T'".
            Response.Redirect("../include/TimePast.aspx?StrTime='" + Melvovex_TalbeTra_Time.Text + "'");
        }

        private void Imagebutton2_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            // Same redirect as ImageButton1_Click, but passes the start time text.
            Response.Redirect("../include/TimePast.aspx?StrTime='" + Melvovex_TalbeTra_StartTime.Text + "'");
        }

        private void ImageButton3_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            // Same redirect again, passing the end time text.
            Response.Redirect("../include/TimePast.aspx?StrTime='" + Melvovex_TalbeTra_EndTime.Text + "'");
        }
    }
}
