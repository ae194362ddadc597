/*
 * Shows one read-only record from the Melvovex_TalbeTra_Communion table in a web page. On each
 * load, Page_Load checks the session employee's "a8" permission, sets up the print button and
 * calls ReadData. ReadData builds a query from the id or StrName query-string value and copies the
 * matching row into the page's controls. The image buttons redirect to other pages and pass the
 * current text of a time field or the employee field. OnInit must wire the handlers before the
 * Load event fires, or Page_Load never runs.
 */
namespace VelsaTor.CL
{
    using FreeTextBoxControls;
    using System;
    using System.Data.OleDb;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using WebHelp;

    public class CommunionView : Page
    {
        protected System.Web.UI.WebControls.Button Button1;
        protected System.Web.UI.WebControls.Button Button2;
        protected System.Web.UI.WebControls.Button btPrint;
        protected System.Web.UI.WebControls.CheckBox Melvovex_TalbeTra_IsPublic;
        protected System.Web.UI.WebControls.DropDownList Melvovex_TalbeTra_Class;
        protected FreeTextBoxControls.FreeTextBox Melvovex_TalbeTra_Info;
        protected System.Web.UI.WebControls.ImageButton ImageButton1;
        protected System.Web.UI.WebControls.ImageButton Imagebutton2;
        protected System.Web.UI.WebControls.ImageButton Imagebutton4;
        protected System.Web.UI.WebControls.ImageButton Imagebutton5;
        protected System.Web.UI.WebControls.Label LabelCF;
        protected System.Web.UI.WebControls.Label Label2;
        protected System.Web.UI.WebControls.Label Label9;
        protected System.Web.UI.WebControls.Label Label10;
        protected System.Web.UI.WebControls.Label Label3;
        protected System.Web.UI.WebControls.Label Label4;
        protected System.Web.UI.WebControls.Label Label11;
        protected System.Web.UI.WebControls.Label Label12;
        protected System.Web.UI.WebControls.Label Label5;
        protected System.Web.UI.WebControls.Label Label6;
        protected System.Web.UI.WebControls.Label Label7;
        protected System.Web.UI.WebControls.Label Label8;
        protected System.Web.UI.WebControls.Label Label13;
        protected System.Web.UI.WebControls.Label Label14;
        protected System.Web.UI.WebControls.Label Label15;
        protected System.Web.UI.WebControls.Label Label16;
        protected System.Web.UI.WebControls.Label Msg;
        protected System.Web.UI.WebControls.Panel Panel1;
        protected System.Web.UI.WebControls.Panel Panel2;
        protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Clientid;
        protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Name;
        protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Id;
        protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_OId;
        protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Type;
        protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Client;
        protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Linkman;
        protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Department;
        protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Employee;
        protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Time;
        protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Phone;
        protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_OTime;
        protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_OTime1;
        protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Address;
        protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Postnum;
        protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Address1;
        protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Postnum1;

        /// <summary>
        /// Hooks up the four image-button click handlers and the Load handler. OnInit calls it.
        /// </summary>
        private void InitializeComponent()
        {
            this.Imagebutton4.Click += new System.Web.UI.ImageClickEventHandler(this.Imagebutton4_Click);
            this.Imagebutton5.Click += new System.Web.UI.ImageClickEventHandler(this.Imagebutton5_Click);
            this.ImageButton1.Click += new System.Web.UI.ImageClickEventHandler(this.ImageButton1_Click);
            this.Imagebutton2.Click += new System.Web.UI.ImageClickEventHandler(this.Imagebutton2_Click);
            base.Load += new System.EventHandler(this.Page_Load);
        }

        private void Page_Load(object sender, EventArgs e)
        {
            // A missing session value converts to 0, so a user with no EmployeeCode fails the
            // check just like one whose permission value is below 1.
            if (Employee.Employee.getint("a8", Convert.ToInt32(base.Session["EmployeeCode"])) < 1)
            {
                base.Response.Write("<Script language=javascript> alert('很抱歉，您没有访问这个页面的权限。');</script>");
                // Response.End stops the request here, so a user without permission never reaches
                // ReadData.
                base.Response.End();
            }
            // The browser runs the client-side print() script when the button is clicked. Its
            // return value decides whether the postback goes ahead.
            this.btPrint.Attributes["OnClick"] = "{return print();}";
            // This runs on every request, postbacks included, so the controls are always refilled
            // from the database rather than from view state.
            this.ReadData();
        }

        protected override void OnInit(EventArgs e)
        {
            this.InitializeComponent();
            base.OnInit(e);
        }

        /// <summary>
        /// Chooses a query from the query string and fills every field from the rows it returns.
        /// Any failure is shown as text in Msg.
        /// </summary>
        private void ReadData()
        {
            string sqlstr = "";
            string str2 = base.Request.QueryString["id"];
            string str3 = base.Request.QueryString["StrName"];
            // An id that is not a whole number, such as "12a", leaves sqlstr empty.
            if (str2 != null)
            {
                int id;
                if (int.TryParse(str2, out id))
                {
                    sqlstr = "select * from  [Melvovex_TalbeTra_Communion] where  Melvovex_TalbeTra_Id=" + id;
                }
            }
            // StrName is checked second, so when both parameters are given it replaces the id
            // query. Doubling single quotes keeps a name like O'Neil inside the string literal,
            // giving 'O''Neil'.
            if (str3 != null)
            {
                sqlstr = "select top 1 * from  [Melvovex_TalbeTra_Communion] where  Melvovex_TalbeTra_Name='" + str3.Replace("'", "''") + "'";
            }
            try
            {
                // If neither parameter produces a query, sqlstr is still the empty string when it
                // is passed here.
                OleDbDataReader reader = new ADOHelper().ExecuteRead(sqlstr);
                // Each row overwrites the controls, so if the id query matches several rows, the
                // last one read is what stays on the page.
                while (reader.Read())
                {
                    this.Melvovex_TalbeTra_Id.Text = reader["Melvovex_TalbeTra_Id"].ToString();
                    this.Melvovex_TalbeTra_Name.Text = reader["Melvovex_TalbeTra_Name"].ToString();
                    // FindByValue returns null when no list item has the stored class value. The
                    // exception that follows jumps to the catch, so the fields from here down keep
                    // their previous contents.
                    this.Melvovex_TalbeTra_Class.Items.FindByValue(reader["Melvovex_TalbeTra_Class"].ToString()).Selected = true;
                    this.Melvovex_TalbeTra_OId.Text = reader["Melvovex_TalbeTra_OId"].ToString();
                    this.Melvovex_TalbeTra_Type.Text = reader["Melvovex_TalbeTra_Type"].ToString();
                    this.Melvovex_TalbeTra_Client.Text = reader["Melvovex_TalbeTra_Client"].ToString();
                    // The client id box is filled from the add_x column, not from a
                    // Melvovex_TalbeTra_ column.
                    this.Melvovex_TalbeTra_Clientid.Text = reader["add_x"].ToString();
                    this.Melvovex_TalbeTra_Linkman.Text = reader["Melvovex_TalbeTra_Linkman"].ToString();
                    this.Melvovex_TalbeTra_Department.Text = reader["Melvovex_TalbeTra_Department"].ToString();
                    this.Melvovex_TalbeTra_Employee.Text = reader["Melvovex_TalbeTra_Employee"].ToString();
                    this.Melvovex_TalbeTra_Phone.Text = reader["Melvovex_TalbeTra_Phone"].ToString();
                    this.Melvovex_TalbeTra_Address.Text = reader["Melvovex_TalbeTra_Address"].ToString();
                    this.Melvovex_TalbeTra_Postnum.Text = reader["Melvovex_TalbeTra_Postnum"].ToString();
                    this.Melvovex_TalbeTra_Address1.Text = reader["Melvovex_TalbeTra_Address1"].ToString();
                    this.Melvovex_TalbeTra_Postnum1.Text = reader["Melvovex_TalbeTra_Postnum1"].ToString();
                    this.Melvovex_TalbeTra_Time.Text = reader["Melvovex_TalbeTra_Time"].ToString();
                    this.Melvovex_TalbeTra_OTime.Text = reader["Melvovex_TalbeTra_OTime"].ToString();
                    this.Melvovex_TalbeTra_OTime1.Text = reader["Melvovex_TalbeTra_OTime1"].ToString();
                    this.Melvovex_TalbeTra_Info.Text = reader["Melvovex_TalbeTra_Info"].ToString();
                    // Only the exact string "Y" ticks the box. "y", "Yes" or a null column leave
                    // it cleared.
                    if ("Y" == reader["Melvovex_TalbeTra_IsPublic"].ToString())
                    {
                        this.Melvovex_TalbeTra_IsPublic.Checked = true;
                    }
                    else
                    {
                        this.Melvovex_TalbeTra_IsPublic.Checked = false;
                    }
                }
                // Close is only reached when no exception is thrown.
                reader.Close();
            }
            catch (Exception exception)
            {
                this.Msg.Text = exception.Message.ToString();
            }
        }

        private void Imagebutton2_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            // Sends the OTime1 text to the time page with the value wrapped in single quotes, e.g.
            // StrTime='2020-1-1'.
            base.Response.Redirect("../include/TimePast.aspx?StrTime='" + this.Melvovex_TalbeTra_OTime1.Text + "'");
        }

        private void Imagebutton4_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            // Opens the employee editor by name, using whatever text is in the employee box. That
            // text is not quoted.
            base.Response.Redirect("../Human/EmpEdit.aspx?StrName=" + this.Melvovex_TalbeTra_Employee.Text);
        }

        private void Imagebutton5_Click(object sender, ImageClickEventArgs e)
        {
            // Same pattern as the other time buttons, but it passes the Time field.
            base.Response.Redirect("../include/TimePast.aspx?StrTime='" + this.Melvovex_TalbeTra_Time.Text + "'");
        }

        private void ImageButton1_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            // Same pattern, but it passes the OTime field.
            base.Response.Redirect("../include/TimePast.aspx?StrTime='" + this.Melvovex_TalbeTra_OTime.Text + "'");
        }
    }
}
