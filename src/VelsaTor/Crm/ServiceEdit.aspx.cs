/*
 * Edits one customer-service record of the Melvovex_TalbeTra_Service table. On first load it
 * either fills defaults for a new record (mode=add) or loads the record named by the id query
 * value; after that, each button posts back to validate, insert, update, copy, print or navigate.
 * The form controls are the shared state: ReadData fills them from the database, while
 * ValidateCustom, AddData/EditData and BtPrint_Click read them back, so saving writes what is
 * currently on screen. Session brings in the signed-in user's Name, Department and Css, and
 * carries results (posttype, postnew, postlist, PrintInfo, title) to the include pages it
 * redirects to.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using System.Data.OleDb;
using WebHelp;

namespace VelsaTor.Crm
{
	/// <summary>
	/// Code-behind page whose server controls are declared as protected fields so the markup binds
	/// to them by id; the handlers below read and write these controls directly.
	/// </summary>
	public class ServiceEdit : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Button Button1;
		/// <summary>
		/// Holds the record key. Only ReadData fills it, this code never sets it in add mode,
		/// BtSubmit_Click parses it with Convert.ToInt32 when editing, and it is printed as the
		/// first row when non-empty.
		/// </summary>
		protected System.Web.UI.WebControls.TextBox Wsdn_TalbeTra_Id;
		protected System.Web.UI.WebControls.Label Label1;
		/// <summary>
		/// Owner name. It is set from Session["Name"] in add mode and from the record otherwise,
		/// and is read-only in both modes. It is compared with Session["Name"] to decide whether
		/// the user may save or copy.
		/// </summary>
		protected System.Web.UI.WebControls.TextBox Wsdn_TalbeTra_Name;
		protected System.Web.UI.WebControls.Label Label3;
		protected System.Web.UI.WebControls.TextBox Wsdn_TalbeTra_CoName;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.TextBox Wsdn_TalbeTra_Title;
		protected System.Web.UI.WebControls.Label Label6;
		/// <summary>
		/// Entry time. Add mode pre-fills it with DateTime.Now.ToString(), so its format follows
		/// the server's current culture.
		/// </summary>
		protected System.Web.UI.WebControls.TextBox Wsdn_TalbeTra_Time;
		protected System.Web.UI.WebControls.Label Label4;
		protected System.Web.UI.WebControls.TextBox Wsdn_TalbeTra_Type;
		protected System.Web.UI.WebControls.Label Label7;
		protected System.Web.UI.WebControls.TextBox Wsdn_TalbeTra_Way;
		protected System.Web.UI.WebControls.Label Label10;
		/// <summary>
		/// Completion rate, kept as free text; add mode seeds it with "0%".
		/// </summary>
		protected System.Web.UI.WebControls.TextBox Wsdn_TalbeTra_Rate;
		protected System.Web.UI.WebControls.Label Label5;
		protected System.Web.UI.WebControls.TextBox Wsdn_TalbeTra_FromTime;
		protected System.Web.UI.WebControls.Label Label8;
		protected System.Web.UI.WebControls.TextBox Wsdn_TalbeTra_ToTime;
		protected System.Web.UI.WebControls.Label Label9;
		protected System.Web.UI.WebControls.TextBox Wsdn_TalbeTra_Prior;
		protected System.Web.UI.WebControls.Label Label13;
		protected System.Web.UI.WebControls.TextBox Wsdn_TalbeTra_Money;
		protected System.Web.UI.WebControls.Label Label16;
		protected System.Web.UI.WebControls.Label Label12;
		protected System.Web.UI.WebControls.TextBox Wsdn_TalbeTra_Linkman;
		protected System.Web.UI.WebControls.Label Label11;
		protected System.Web.UI.WebControls.TextBox Wsdn_TalbeTra_Project;
		protected System.Web.UI.WebControls.Label Label14;
		protected System.Web.UI.WebControls.TextBox Wsdn_TalbeTra_Department;
		/// <summary>
		/// The IsPublic and DeleteFlag checkboxes are stored as the one-letter strings "Y" or "N";
		/// ReadData ticks them only when the stored value is exactly "Y".
		/// </summary>
		protected System.Web.UI.WebControls.CheckBox Wsdn_TalbeTra_IsPublic;
		protected System.Web.UI.WebControls.CheckBox DeleteFlag;
		protected System.Web.UI.WebControls.Panel Panel1;
		protected System.Web.UI.WebControls.Button Button5;
		protected System.Web.UI.WebControls.Panel Panel3;
		protected System.Web.UI.WebControls.Button BtSubmit;
		protected System.Web.UI.WebControls.Button BtPrint;
		protected System.Web.UI.WebControls.Button Button3;
		protected System.Web.UI.WebControls.Button Button2;
		/// <summary>
		/// Shows the outcome text of AddData/EditData and any exception message caught by
		/// getclientname or ReadData.
		/// </summary>
		protected System.Web.UI.WebControls.Label Msg;
		/// <summary>
		/// Client display name. In edit mode Page_Load replaces the stored name with the one looked
		/// up by id through getclientname.
		/// </summary>
		protected System.Web.UI.WebControls.TextBox Wsdn_TalbeTra_Client;
		protected System.Web.UI.WebControls.Button Btcopy;
		protected System.Web.UI.WebControls.ImageButton ImageButton1;
		protected System.Web.UI.WebControls.ImageButton Imagebutton2;
		protected System.Web.UI.WebControls.ImageButton Imagebutton3;
		protected System.Web.UI.WebControls.Label LabelCF;
		/// <summary>
		/// Index 0 sends printing to PrintInfo.aspx; any other selection sends it to
		/// PrintInfoWord.aspx.
		/// </summary>
		protected System.Web.UI.WebControls.DropDownList PrintList;
		/// <summary>
		/// Numeric client key, saved in the add_x column. Add mode seeds it with "0", and SqlId
		/// turns any non-numeric text into 0 before saving.
		/// </summary>
		protected System.Web.UI.WebControls.TextBox Wsdn_TalbeTra_Clientid;
		/// <summary>
		/// Shown only when ValidateCustom finds errors; it is bound to the error table that
		/// Validator.ValidateList returns.
		/// </summary>
		protected System.Web.UI.WebControls.DataGrid DGValidate;
		protected FreeTextBoxControls.FreeTextBox Wsdn_TalbeTra_Info;
        /// <summary>
        /// Setup runs only on the first request. On postbacks the control values come from view
        /// state and the posted form, so running it again would overwrite the user's edits with
        /// defaults or database values.
        /// </summary>
        void Page_Load(object sender, System.EventArgs e)
        {
            if (!this.IsPostBack)
            {
                // Requires Session["Css"], Session["Name"] and Session["Department"] to be set;
                // calling ToString on a missing session entry throws NullReferenceException.
                Wsdn_TalbeTra_Info.DesignModeCss = Session["Css"].ToString();
                // Any mode value other than "add", including no mode at all, takes the edit path.
                if (Request.QueryString["mode"] == "add")
                {
                    BtSubmit.Text = "添加记录";
                    BtPrint.Enabled = false;
                    Btcopy.Enabled = false;
                    Wsdn_TalbeTra_Name.ReadOnly = true;
                    Wsdn_TalbeTra_Name.Text = Session["Name"].ToString();
                    Wsdn_TalbeTra_Department.Text = Session["Department"].ToString();
                    Wsdn_TalbeTra_Rate.Text = "0%";
                    Wsdn_TalbeTra_Prior.Text = "一般";
                    Wsdn_TalbeTra_Time.Text = DateTime.Now.ToString();
                    LabelCF.Visible = false;
                    // Seeds the client id with "0" so SqlId saves a numeric add_x even when no
                    // client id has been set.
                    Wsdn_TalbeTra_Clientid.Text = "0";
                }
                else
                {
                    BtSubmit.Text = "修改记录";
                    Wsdn_TalbeTra_Name.ReadOnly = true;
                    // Panel3 starts visible in edit mode; Button5 toggles it afterwards.
                    Panel3.Visible = true;
                    // A missing id query value is null, which is not equal to "", so ReadData
                    // still runs; its TryParse then yields 0 and queries id 0.
                    if (Request.QueryString["id"] != "")
                    {
                        ReadData();
                        // Convert.ToInt32 needs Clientid to hold digits; ReadData fills it from
                        // add_x, and an empty or non-numeric value throws FormatException here.
                        Wsdn_TalbeTra_Client.Text = getclientname(Convert.ToInt32(Wsdn_TalbeTra_Clientid.Text));
                    }
                    // Only the record's owner may save or copy it: if the signed-in name differs
                    // from the loaded name, both buttons are disabled. EditData's where clause
                    // enforces the same rule by matching Session["Name"] as well as the id.
                    if (Session["Name"].ToString() != Wsdn_TalbeTra_Name.Text)
                    {
                        BtSubmit.Enabled = false;
                        Btcopy.Enabled = false;
                    }
                    else
                    {
                        BtSubmit.Enabled = true;
                        Btcopy.Enabled = true;
                    }
                }
                // Each calendar image button is visible only when its date box has text. For
                // example, a new record shows ImageButton1 (Time is pre-filled) but not the
                // FromTime or ToTime buttons.
                ImageButton1.Visible = Wsdn_TalbeTra_Time.Text != "";
                Imagebutton2.Visible = Wsdn_TalbeTra_FromTime.Text != "";
                Imagebutton3.Visible = Wsdn_TalbeTra_ToTime.Text != "";
            }
        }
        /// <summary>
        /// Looks up one client's name by numeric id and returns the first row's name. It returns
        /// "未知" when no row matches or the query fails, so callers always get a displayable string.
        /// </summary>
        private string getclientname(int id)
        {
            string strsql = "";
            // id is an int, so its decimal text is embedded directly without quotes.
            strsql = "select Melvovex_TalbeTra_name from  [Melvovex_TalbeTra_Client] where Melvovex_TalbeTra_Id=" + id + "";

            ADOHelper helper = null;
            OleDbDataReader dr = null;
            try
            {
                helper = new ADOHelper();
                dr = helper.ExecuteRead(strsql);
                if (dr.Read())
                    return dr["Melvovex_TalbeTra_name"].ToString();
                else
                    return "未知";

            }
            catch (Exception ex)
            {

                // The error text goes to Msg instead of being rethrown, so Page_Load continues
                // with the fallback name.
                Msg.Text = ex.Message.ToString();
                return "未知";
            }
            finally
            {
                // finally runs after both return paths and after the catch, so the reader is
                // closed before the helper's DisposeD in every case. The null checks cover a
                // failure inside the constructor or in ExecuteRead.
                if (dr != null) dr.Close();
                if (helper != null) helper.DisposeD();
            }
        }

        #region Web 窗体设计器生成的代码
        /// <summary>
        /// InitializeComponent attaches every handler, including Page_Load, before base.OnInit
        /// raises Init, so they are in place when Load and the postback events fire later in the
        /// page life cycle.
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
            this.Button1.Click += new System.EventHandler(this.Button1_Click);
            this.ImageButton1.Click += new ImageClickEventHandler(ImageButton1_Click);
            this.Imagebutton2.Click += new ImageClickEventHandler(Imagebutton2_Click);
            this.Imagebutton3.Click += new ImageClickEventHandler(Imagebutton3_Click);

            this.Button5.Click += new System.EventHandler(this.Button5_Click);
            this.BtSubmit.Click += new System.EventHandler(this.BtSubmit_Click);
            this.Btcopy.Click += new System.EventHandler(this.Btcopy_Click);          
            this.Button3.Click += new System.EventHandler(this.Button3_Click);
            this.Button2.Click += new System.EventHandler(this.Button2_Click);
            this.BtPrint.Click += new System.EventHandler(this.BtPrint_Click);
            this.Load += new System.EventHandler(this.Page_Load);

        }
        #endregion
        /// <summary>
        /// Nothing is written unless ValidateCustom passes. The mode query value chooses insert or
        /// update, and both paths then leave instructions for the result page in Session before
        /// redirecting.
        /// </summary>
        private void BtSubmit_Click(object sender, System.EventArgs e)
        {
            if (!ValidateCustom()) return;
            if (Request.QueryString["mode"] == "add")
            {
                // Empty Money becomes 0, and IsPublic and DeleteFlag are reduced to "Y"/"N" before
                // AddData builds the insert.
                AddData(Wsdn_TalbeTra_Name.Text, Wsdn_TalbeTra_CoName.Text, Wsdn_TalbeTra_Title.Text, Wsdn_TalbeTra_Time.Text, Wsdn_TalbeTra_Type.Text, Wsdn_TalbeTra_Way.Text, Wsdn_TalbeTra_Rate.Text, Wsdn_TalbeTra_FromTime.Text, Wsdn_TalbeTra_ToTime.Text, Wsdn_TalbeTra_Money.Text == "" ? 0 : Convert.ToDouble(Wsdn_TalbeTra_Money.Text), Wsdn_TalbeTra_Prior.Text, Wsdn_TalbeTra_Client.Text, Wsdn_TalbeTra_Clientid.Text, Wsdn_TalbeTra_Linkman.Text, Wsdn_TalbeTra_Project.Text, Wsdn_TalbeTra_Department.Text, Wsdn_TalbeTra_Info.Text, Wsdn_TalbeTra_IsPublic.Checked?"Y":"N",DeleteFlag.Checked ? "Y" : "N");
                // posttype marks the operation for Isok.aspx ("a" here, "e" for edit, "c" for
                // copy); postnew and postlist are the links handed to that page.
                Session["posttype"] = "a";
                Session["postnew"] = "../Cl/ServiceEdit.aspx?mode=add";
                Session["postlist"] = "../Cl/Service.aspx";
                // Response.Redirect(string) ends the current response, so the Msg text set by
                // AddData is not rendered on this page.
                Response.Redirect("../include/Isok.aspx");
            }
            else
            {
                // The record key comes from the Id box that ReadData filled; an empty box makes
                // Convert.ToInt32 throw FormatException.
                EditData(Convert.ToInt32(Wsdn_TalbeTra_Id.Text), Wsdn_TalbeTra_Name.Text, Wsdn_TalbeTra_CoName.Text, Wsdn_TalbeTra_Title.Text, Wsdn_TalbeTra_Time.Text, Wsdn_TalbeTra_Type.Text, Wsdn_TalbeTra_Way.Text, Wsdn_TalbeTra_Rate.Text, Wsdn_TalbeTra_FromTime.Text, Wsdn_TalbeTra_ToTime.Text, Wsdn_TalbeTra_Money.Text == "" ? 0 : Convert.ToDouble(Wsdn_TalbeTra_Money.Text), Wsdn_TalbeTra_Prior.Text, Wsdn_TalbeTra_Client.Text, Wsdn_TalbeTra_Clientid.Text, Wsdn_TalbeTra_Linkman.Text, Wsdn_TalbeTra_Project.Text, Wsdn_TalbeTra_Department.Text, Wsdn_TalbeTra_Info.Text, Wsdn_TalbeTra_IsPublic.Checked?"Y":"N",DeleteFlag.Checked ? "Y" : "N");
                Session["posttype"] = "e";
                // Edit passes the same follow-up links as add; only posttype differs.
                Session["postnew"] = "../Cl/ServiceEdit.aspx?mode=add";
                Session["postlist"] = "../Cl/Service.aspx";
                Response.Redirect("../include/Isok.aspx");
            }
        }
        /// <summary>
        /// Builds a two-column table of label and value, adding a row only for fields that have
        /// text. Rows follow a fixed order: Id, Name, Time, CoName, Title, Way, Type, FromTime,
        /// ToTime, Rate, Prior, Money, Client, Linkman, Project, Department, Info.
        /// </summary>
        private void BtPrint_Click(object sender, System.EventArgs e)
        {
            DataTable datatable = new DataTable();
            datatable.Columns.Add(new DataColumn("描述", typeof(string)));
            datatable.Columns.Add(new DataColumn("对应值", typeof(string)));
            DataRow datarow;
            if (Wsdn_TalbeTra_Id.Text != "")
            {
                datarow = datatable.NewRow();
                datarow[0] = "编号";
                datarow[1] = Wsdn_TalbeTra_Id.Text;
                datatable.Rows.Add(datarow);
            }
            if (Wsdn_TalbeTra_Name.Text != "")
            {
                datarow = datatable.NewRow();
                datarow[0] = "员工ID";
                datarow[1] = Wsdn_TalbeTra_Name.Text;
                datatable.Rows.Add(datarow);
            }
            if (Wsdn_TalbeTra_Time.Text != "")
            {
                datarow = datatable.NewRow();
                datarow[0] = "填写日期";
                datarow[1] = Wsdn_TalbeTra_Time.Text;
                datatable.Rows.Add(datarow);
            }
            if (Wsdn_TalbeTra_CoName.Text != "")
            {
                datarow = datatable.NewRow();
                datarow[0] = "配合人员";
                datarow[1] = Wsdn_TalbeTra_CoName.Text;
                datatable.Rows.Add(datarow);
            }
            if (Wsdn_TalbeTra_Title.Text != "")
            {
                datarow = datatable.NewRow();
                datarow[0] = "问题简述";
                datarow[1] = Wsdn_TalbeTra_Title.Text;
                datatable.Rows.Add(datarow);
            }
            if (Wsdn_TalbeTra_Way.Text != "")
            {
                datarow = datatable.NewRow();
                datarow[0] = "问题及解决方法";
                datarow[1] = Wsdn_TalbeTra_Way.Text;
                datatable.Rows.Add(datarow);
            }
            if (Wsdn_TalbeTra_Type.Text != "")
            {
                datarow = datatable.NewRow();
                datarow[0] = "行动类型";
                datarow[1] = Wsdn_TalbeTra_Type.Text;
                datatable.Rows.Add(datarow);
            }
            if (Wsdn_TalbeTra_FromTime.Text != "")
            {
                datarow = datatable.NewRow();
                datarow[0] = "开始时间";
                datarow[1] = Wsdn_TalbeTra_FromTime.Text;
                datatable.Rows.Add(datarow);
            }
            if (Wsdn_TalbeTra_ToTime.Text != "")
            {
                datarow = datatable.NewRow();
                datarow[0] = "结束时间";
                datarow[1] = Wsdn_TalbeTra_ToTime.Text;
                datatable.Rows.Add(datarow);
            }
            if (Wsdn_TalbeTra_Rate.Text != "")
            {
                datarow = datatable.NewRow();
                datarow[0] = "完成率";
                datarow[1] = Wsdn_TalbeTra_Rate.Text;
                datatable.Rows.Add(datarow);
            }
            if (Wsdn_TalbeTra_Prior.Text != "")
            {
                datarow = datatable.NewRow();
                datarow[0] = "重要性";
                datarow[1] = Wsdn_TalbeTra_Prior.Text;
                datatable.Rows.Add(datarow);
            }
            if (Wsdn_TalbeTra_Money.Text != "")
            {
                datarow = datatable.NewRow();
                datarow[0] = "费用";
                datarow[1] = Wsdn_TalbeTra_Money.Text;
                datatable.Rows.Add(datarow);
            }
            if (Wsdn_TalbeTra_Client.Text != "")
            {
                datarow = datatable.NewRow();
                datarow[0] = "涉及客户";
                datarow[1] = Wsdn_TalbeTra_Client.Text;
                datatable.Rows.Add(datarow);
            }
            if (Wsdn_TalbeTra_Linkman.Text != "")
            {
                datarow = datatable.NewRow();
                datarow[0] = "涉及联系人";
                datarow[1] = Wsdn_TalbeTra_Linkman.Text;
                datatable.Rows.Add(datarow);
            }
            if (Wsdn_TalbeTra_Project.Text != "")
            {
                datarow = datatable.NewRow();
                datarow[0] = "相关项目";
                datarow[1] = Wsdn_TalbeTra_Project.Text;
                datatable.Rows.Add(datarow);
            }
            if (Wsdn_TalbeTra_Department.Text != "")
            {
                datarow = datatable.NewRow();
                datarow[0] = "所在部门";
                datarow[1] = Wsdn_TalbeTra_Department.Text;
                datatable.Rows.Add(datarow);
            }
            if (Wsdn_TalbeTra_Info.Text != "")
            {
                datarow = datatable.NewRow();
                datarow[0] = "内容";
                datarow[1] = Wsdn_TalbeTra_Info.Text;
                datatable.Rows.Add(datarow);
            }
            // The table and title are handed over through Session because Response.Redirect
            // carries no form data to the print page.
            Session["PrintInfo"] = datatable;
            Session["title"] = "客户服务记录";
            if (PrintList.SelectedIndex == 0)
                Response.Redirect("../include/PrintInfo.aspx");
            else
                Response.Redirect("../include/PrintInfoWord.aspx");
        }

        /// <summary>
        /// Navigates to ServiceCal.aspx in this folder without saving anything.
        /// </summary>
        private void Button3_Click(object sender, System.EventArgs e)
        {
            Response.Redirect("ServiceCal.aspx");
        }

        /// <summary>
        /// Navigates back to Service.aspx without saving anything.
        /// </summary>
        private void Button2_Click(object sender, System.EventArgs e)
        {
            Response.Redirect("Service.aspx");
        }
        private void Button1_Click(object sender, System.EventArgs e)
        {
            // Flips Panel1's visibility; Visible is kept in view state, so the choice survives
            // later postbacks.
            Panel1.Visible = Panel1.Visible ? false : true;
        }
        private void Button5_Click(object sender, System.EventArgs e)
        {
            Panel3.Visible = Panel3.Visible ? false : true;
        }
        /// <summary>
        /// Copies one record's columns into the form controls: add_x goes into Clientid, and "Y"
        /// flags become ticked checkboxes.
        /// </summary>
        private void ReadData()
        {
            string strsql = "";
            string _id = Request.QueryString["id"];
            int recordId;
            // TryParse leaves recordId at 0 for a missing or non-numeric id, e.g. "12a" gives 0,
            // so only a number reaches the SQL text.
            int.TryParse(_id, out recordId);
            strsql = "select * from  [Melvovex_TalbeTra_Service] where  Melvovex_TalbeTra_Id=" + recordId;

            try
            {
                ADOHelper helper = new ADOHelper();
                OleDbDataReader dr = helper.ExecuteRead(strsql);
                // Each returned row overwrites the controls, so the last row wins if several
                // match; if none match, the controls keep their markup values.
                while (dr.Read())
                {
                    Wsdn_TalbeTra_Id.Text = dr["Melvovex_TalbeTra_Id"].ToString();
                    Wsdn_TalbeTra_Name.Text = dr["Melvovex_TalbeTra_Name"].ToString();
                    Wsdn_TalbeTra_Title.Text = dr["Melvovex_TalbeTra_Title"].ToString();
                    Wsdn_TalbeTra_Time.Text = dr["Melvovex_TalbeTra_Time"].ToString();
                    Wsdn_TalbeTra_CoName.Text = dr["Melvovex_TalbeTra_CoName"].ToString();
                    Wsdn_TalbeTra_Type.Text = dr["Melvovex_TalbeTra_Type"].ToString();
                    Wsdn_TalbeTra_Way.Text = dr["Melvovex_TalbeTra_Way"].ToString();
                    Wsdn_TalbeTra_Rate.Text = dr["Melvovex_TalbeTra_Rate"].ToString();
                    Wsdn_TalbeTra_Money.Text = dr["Melvovex_TalbeTra_Money"].ToString();
                    Wsdn_TalbeTra_FromTime.Text = dr["Melvovex_TalbeTra_FromTime"].ToString();
                    Wsdn_TalbeTra_Prior.Text = dr["Melvovex_TalbeTra_Prior"].ToString();
                    Wsdn_TalbeTra_ToTime.Text = dr["Melvovex_TalbeTra_ToTime"].ToString();
                    Wsdn_TalbeTra_Client.Text = dr["Melvovex_TalbeTra_Client"].ToString();
                    // The client id comes from add_x; Page_Load then uses it to refresh the client
                    // name.
                    Wsdn_TalbeTra_Clientid.Text = dr["add_x"].ToString();
                    Wsdn_TalbeTra_Linkman.Text = dr["Melvovex_TalbeTra_Linkman"].ToString();
                    Wsdn_TalbeTra_Project.Text = dr["Melvovex_TalbeTra_Project"].ToString();
                    Wsdn_TalbeTra_Department.Text = dr["Melvovex_TalbeTra_Department"].ToString();
                    Wsdn_TalbeTra_Info.Text = dr["Melvovex_TalbeTra_Info"].ToString();
                    if ("Y" == dr["DeleteFlag"].ToString())
                        DeleteFlag.Checked = true;
                    else
                        DeleteFlag.Checked = false;
                    if ("Y" == dr["Melvovex_TalbeTra_IsPublic"].ToString())
                        Wsdn_TalbeTra_IsPublic.Checked = true;
                    else
                        Wsdn_TalbeTra_IsPublic.Checked = false;
                }
                dr.Close();
            }
            catch (Exception ex)
            {

                // Failures are shown in Msg instead of being thrown, which can leave the controls
                // partly filled.
                Msg.Text = ex.Message.ToString();
            }
        }
        /// <summary>
        /// Inserts one row whose column list matches the values in order. Text values are quoted
        /// after SqlText doubles their single quotes, while Money and add_x are embedded unquoted
        /// as numbers.
        /// </summary>
        private void AddData(string Wsdn_TalbeTra_Name, string Wsdn_TalbeTra_CoName, string Wsdn_TalbeTra_Title, string Wsdn_TalbeTra_Time, string Wsdn_TalbeTra_Type, string Wsdn_TalbeTra_Way, string Wsdn_TalbeTra_Rate, string Wsdn_TalbeTra_FromTime, string Wsdn_TalbeTra_ToTime, double Wsdn_TalbeTra_Money, string Wsdn_TalbeTra_Prior, string Wsdn_TalbeTra_Client, string Wsdn_TalbeTra_Clientid, string Wsdn_TalbeTra_Linkman, string Wsdn_TalbeTra_Project, string Wsdn_TalbeTra_Department, string Wsdn_TalbeTra_Info, string Wsdn_TalbeTra_IsPublic, string DeleteFlag)
        {
            ADOHelper helper = new ADOHelper();
            string strsql = "";
            // Info is escaped with Replace directly, so it must not be null here. Money is
            // appended with double's default ToString, which follows the current culture's number
            // format.
            strsql = "insert into Melvovex_TalbeTra_Service(Melvovex_TalbeTra_Name,Melvovex_TalbeTra_CoName,Melvovex_TalbeTra_Title,Melvovex_TalbeTra_Time,Melvovex_TalbeTra_Type,Melvovex_TalbeTra_Way,Melvovex_TalbeTra_Rate,Melvovex_TalbeTra_FromTime,Melvovex_TalbeTra_ToTime,Melvovex_TalbeTra_Money,Melvovex_TalbeTra_Prior,Melvovex_TalbeTra_Client,add_x,Melvovex_TalbeTra_Linkman,Melvovex_TalbeTra_Project,Melvovex_TalbeTra_Department,Melvovex_TalbeTra_Info,Melvovex_TalbeTra_IsPublic,DeleteFlag) values ('" + SqlText(Wsdn_TalbeTra_Name) + "','" + SqlText(Wsdn_TalbeTra_CoName) + "','" + SqlText(Wsdn_TalbeTra_Title) + "','" + SqlText(Wsdn_TalbeTra_Time) + "','" + SqlText(Wsdn_TalbeTra_Type) + "','" + SqlText(Wsdn_TalbeTra_Way) + "','" + SqlText(Wsdn_TalbeTra_Rate) + "','" + SqlText(Wsdn_TalbeTra_FromTime) + "','" + SqlText(Wsdn_TalbeTra_ToTime) + "'," + Wsdn_TalbeTra_Money + ",'" + SqlText(Wsdn_TalbeTra_Prior) + "','" + SqlText(Wsdn_TalbeTra_Client) + "'," + SqlId(Wsdn_TalbeTra_Clientid) + ",'" + SqlText(Wsdn_TalbeTra_Linkman) + "','" + SqlText(Wsdn_TalbeTra_Project) + "','" + SqlText(Wsdn_TalbeTra_Department) + "','" + Wsdn_TalbeTra_Info.Replace("'", "''") + "','" + SqlText(Wsdn_TalbeTra_IsPublic) + "','" + SqlText(DeleteFlag) + "')";
            helper.ExecuteUpdate(strsql);
            helper.DisposeD();
            Msg.Text = "已成功添加记录";
        }
        /// <summary>
        /// Rewrites every editable column of one row. The where clause matches both the id and the
        /// signed-in Session["Name"], so an update by anyone other than the owner changes no rows.
        /// </summary>
        private void EditData(int Wsdn_TalbeTra_Id, string Wsdn_TalbeTra_Name, string Wsdn_TalbeTra_CoName, string Wsdn_TalbeTra_Title, string Wsdn_TalbeTra_Time, string Wsdn_TalbeTra_Type, string Wsdn_TalbeTra_Way, string Wsdn_TalbeTra_Rate, string Wsdn_TalbeTra_FromTime, string Wsdn_TalbeTra_ToTime, double Wsdn_TalbeTra_Money, string Wsdn_TalbeTra_Prior, string Wsdn_TalbeTra_Client, string Wsdn_TalbeTra_Clientid, string Wsdn_TalbeTra_Linkman, string Wsdn_TalbeTra_Project, string Wsdn_TalbeTra_Department, string Wsdn_TalbeTra_Info, string Wsdn_TalbeTra_IsPublic, string DeleteFlag)
        {
            ADOHelper helper = new ADOHelper();
            string strsql = "";
            strsql = "update Melvovex_TalbeTra_Service set Melvovex_TalbeTra_Name='" + SqlText(Wsdn_TalbeTra_Name) + "',Melvovex_TalbeTra_CoName='" + SqlText(Wsdn_TalbeTra_CoName) + "',Melvovex_TalbeTra_Title='" + SqlText(Wsdn_TalbeTra_Title) + "',Melvovex_TalbeTra_Time='" + SqlText(Wsdn_TalbeTra_Time) + "',Melvovex_TalbeTra_Type='" + SqlText(Wsdn_TalbeTra_Type) + "',Melvovex_TalbeTra_Way='" + SqlText(Wsdn_TalbeTra_Way) + "',Melvovex_TalbeTra_FromTime='" + SqlText(Wsdn_TalbeTra_FromTime) + "',Melvovex_TalbeTra_ToTime='" + SqlText(Wsdn_TalbeTra_ToTime) + "',Melvovex_TalbeTra_Rate='" + SqlText(Wsdn_TalbeTra_Rate) + "',Melvovex_TalbeTra_Money=" + Wsdn_TalbeTra_Money + ",Melvovex_TalbeTra_Prior='" + SqlText(Wsdn_TalbeTra_Prior) + "',Melvovex_TalbeTra_Client='" + SqlText(Wsdn_TalbeTra_Client) + "',add_x=" + SqlId(Wsdn_TalbeTra_Clientid) + ",Melvovex_TalbeTra_Linkman='" + SqlText(Wsdn_TalbeTra_Linkman) + "',Melvovex_TalbeTra_Project='" + SqlText(Wsdn_TalbeTra_Project) + "',Melvovex_TalbeTra_Department='" + SqlText(Wsdn_TalbeTra_Department) + "',Melvovex_TalbeTra_Info='" + Wsdn_TalbeTra_Info.Replace("'", "''") + "',Melvovex_TalbeTra_IsPublic='" + SqlText(Wsdn_TalbeTra_IsPublic) + "',DeleteFlag='" + SqlText(DeleteFlag) + "' where Melvovex_TalbeTra_Id=" + Wsdn_TalbeTra_Id + " and Melvovex_TalbeTra_Name='" + SqlText(Session["Name"].ToString()) + "'";

            helper.ExecuteUpdate(strsql);
            helper.DisposeD();
            Msg.Text = "已成功修改记录";
        }
        /// <summary>
        /// Doubles each single quote so the value stays inside a quoted SQL literal, e.g. it's
        /// becomes it''s. A null value passes through, and concatenating null adds an empty string
        /// to the statement.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? value : value.Replace("'", "''");
        }
        /// <summary>
        /// Parses an integer and falls back to 0 for empty or non-numeric input, e.g. "35" gives 35
        /// and "" gives 0, so the unquoted add_x value is always a number.
        /// </summary>
        private static int SqlId(string value)
        {
            int id;
            int.TryParse(value, out id);
            return id;
        }
        /// <summary>
        /// Each ValidateInfo pairs a display label, the field's text and a check type. The table
        /// from Validator.ValidateList counts as failure whenever it has any row.
        /// </summary>
        private bool ValidateCustom()
        {
            ArrayList arrayList = new ArrayList();//用arraylist传值
            arrayList.Add(new ValidateInfo("员工ID", Wsdn_TalbeTra_Name.Text, CheckType.IsNotEmpty));//是否不为空
            arrayList.Add(new ValidateInfo("开始时间", Wsdn_TalbeTra_FromTime.Text, CheckType.IsDate));//是否不为空
            arrayList.Add(new ValidateInfo("开始时间", Wsdn_TalbeTra_FromTime.Text, CheckType.IsDate));
            arrayList.Add(new ValidateInfo("结束时间", Wsdn_TalbeTra_ToTime.Text, CheckType.IsDate));
            arrayList.Add(new ValidateInfo("费用", Wsdn_TalbeTra_Money.Text, CheckType.IsDecimal));
            arrayList.Add(new ValidateInfo("问题简述", Wsdn_TalbeTra_Title.Text, CheckType.IsNotEmpty));//是否不为空
            arrayList.Add(new ValidateInfo("客户", Wsdn_TalbeTra_Client.Text, CheckType.IsNotEmpty));//是否不为空
            DataTable dtError = Validator.ValidateList(arrayList);//进行验证，并返回错误表
            // A non-empty error table is bound to DGValidate and the caller stops. On success the
            // grid is hidden so errors from an earlier postback disappear.
            if (dtError.Rows.Count > 0)//如果有错?
            {
                DGValidate.DataSource = dtError.DefaultView;
                DGValidate.DataBind();
                DGValidate.Visible = true;
                return false;
            }
            else
            {
                DGValidate.Visible = false;
                return true;
            }
        }
        /// <summary>
        /// Saves the current form as a new row through AddData whatever the mode, leaving the
        /// loaded record untouched, and sets posttype to "c".
        /// </summary>
        private void Btcopy_Click(object sender, System.EventArgs e)
        {
            //复制记录
            if (!ValidateCustom()) return;
            AddData(Wsdn_TalbeTra_Name.Text, Wsdn_TalbeTra_CoName.Text, Wsdn_TalbeTra_Title.Text, Wsdn_TalbeTra_Time.Text, Wsdn_TalbeTra_Type.Text, Wsdn_TalbeTra_Way.Text, Wsdn_TalbeTra_Rate.Text, Wsdn_TalbeTra_FromTime.Text, Wsdn_TalbeTra_ToTime.Text, Wsdn_TalbeTra_Money.Text == "" ? 0 : Convert.ToDouble(Wsdn_TalbeTra_Money.Text), Wsdn_TalbeTra_Prior.Text, Wsdn_TalbeTra_Client.Text, Wsdn_TalbeTra_Clientid.Text, Wsdn_TalbeTra_Linkman.Text, Wsdn_TalbeTra_Project.Text, Wsdn_TalbeTra_Department.Text, Wsdn_TalbeTra_Info.Text, Wsdn_TalbeTra_IsPublic.Checked ? "Y" : "N", DeleteFlag.Checked ? "Y" : "N");
            Session["posttype"] = "c";
            Session["postnew"] = "../Cl/ServiceEdit.aspx?mode=add";
            Session["postlist"] = "../Cl/Service.aspx";
            Response.Redirect("../include/Isok.aspx");
        }
        /// <summary>
        /// Opens TimePast.aspx with the Time text wrapped in single quotes as StrTime; the other
        /// two image buttons differ only in which date box they send.
        /// </summary>
        private void ImageButton1_Click(object sender, ImageClickEventArgs e)
        {
            Response.Redirect("../include/TimePast.aspx?StrTime='" + Wsdn_TalbeTra_Time.Text + "'");
        }

        private void Imagebutton2_Click(object sender, ImageClickEventArgs e)
        {
            Response.Redirect("../include/TimePast.aspx?StrTime='" + Wsdn_TalbeTra_FromTime.Text + "'");
        }
        private void Imagebutton3_Click(object sender, ImageClickEventArgs e)
        {
            Response.Redirect("../include/TimePast.aspx?StrTime='" + Wsdn_TalbeTra_ToTime.Text + "'");
        }
        /// <summary>
        /// Opens the client edit page for the client id held in Clientid.
        /// </summary>
        private void ImageClient_Click(object sender, ImageClickEventArgs e)
        {
            Response.Redirect("../Cl/ClEdit.aspx?id=" + Wsdn_TalbeTra_Clientid.Text);
        }

        /// <summary>
        /// Linkman and project are passed by name as StrName, not by id.
        /// </summary>
        private void ImageLinkman_Click(object sender, ImageClickEventArgs e)
        {
            Response.Redirect("../Cl/LinkmanEdit.aspx?StrName=" + Wsdn_TalbeTra_Linkman.Text);
        }

        private void ImageProject_Click(object sender, ImageClickEventArgs e)
        {
            Response.Redirect("../Cl/ProjectEdit.aspx?StrName=" + Wsdn_TalbeTra_Project.Text);
        }
    }
}
