/*
 * Implements the add and edit form for one row of the Melvovex_TalbeTra_Client table, together
 * with the row's notes, attached files, print export and copy. Page_Load first checks a permission
 * value for the session's employee. On the first request it either fills defaults (mode=add in the
 * query string) or loads the row through ReadData and binds the note and file grids to that row's
 * id. On postback, BtSubmit_Click and Btcopy_Click run ValidateCustom, check for a duplicate name
 * with NotOnly, and hand every form value to AddData or EditData, which build SQL text with
 * SqlText quoting and write a log entry. The id textbox filled by ReadData is the key that
 * EditData, the note and file queries, the note insert and the upload link all read; results and
 * follow-up links reach other pages through Session keys set before a redirect.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace VelsaTor.CL
{
    /// <summary>
    /// Code-behind page whose protected fields bind to same-named server controls in the markup. A
    /// new instance serves each request, so values that must last between postbacks live in control
    /// view state or Session, never in fields of this class.
    /// </summary>
    public class CLEdit : System.Web.UI.Page
    {
        #region 自动生成

        /// <summary>
        /// Wired in InitializeComponent to Button1_Click, whose body is empty, so a click only
        /// causes a postback and a rerun of Page_Load's permission check.
        /// </summary>
        protected System.Web.UI.WebControls.Button Button1;
        /// <summary>
        /// Holds the record key as text. ReadData fills it, and EditData's where clause, both grid
        /// queries, the note insert and the upload link read it, so in add mode it stays empty and
        /// those record-linked actions are disabled.
        /// </summary>
        protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Id;
        protected System.Web.UI.WebControls.Label LabelCF;
        protected System.Web.UI.WebControls.Label Label1;
        /// <summary>
        /// Customer name. It is the only field ValidateCustom requires to be non-empty, and NotOnly
        /// checks it against existing rows before any insert, whether from add or from copy.
        /// </summary>
        protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Name;
        protected System.Web.UI.WebControls.Label Label3;
        protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Linkman;
        protected System.Web.UI.WebControls.Label Label14;
        protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_ClinetType;
        protected System.Web.UI.WebControls.Label Label11;
        protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Character;
        protected System.Web.UI.WebControls.Label Label2;
        protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Vocation;
        protected System.Web.UI.WebControls.Label Label4;
        protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Relation;
        protected System.Web.UI.WebControls.Label Label15;
        protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Phone;
        protected System.Web.UI.WebControls.Label Label16;
        protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Fax;
        protected System.Web.UI.WebControls.Label Label5;
        /// <summary>
        /// Follow-up employee. In add mode Page_Load fills it with Session["Name"], and the add
        /// branch of BtSubmit_Click falls back to the same session value if the user clears it;
        /// edit and copy pass it through unchanged.
        /// </summary>
        protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Employee;
        protected System.Web.UI.WebControls.Label Label6;
        /// <summary>
        /// FirstTime, LatelyTime, RegTime and Time each pair with an ImageButton. Page_Load shows
        /// that button only when the field has text, and a click opens TimePast.aspx with the
        /// field's text.
        /// </summary>
        protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_FirstTime;
        protected System.Web.UI.WebControls.ImageButton ImageButton1;
        protected System.Web.UI.WebControls.Label Label7;
        protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_LatelyTime;
        protected System.Web.UI.WebControls.ImageButton Imagebutton2;
        protected System.Web.UI.WebControls.Label Label10;
        protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Region;
        protected System.Web.UI.WebControls.Label Label8;
        protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Country;
        protected System.Web.UI.WebControls.Label Label9;
        protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Provine;
        protected System.Web.UI.WebControls.Label Label12;
        protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_City;
        protected System.Web.UI.WebControls.Label Label13;
        protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_URL;
        protected System.Web.UI.WebControls.Label Label19;
        protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Postnum;
        protected System.Web.UI.WebControls.Label Label18;
        protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Address;
        protected System.Web.UI.WebControls.Label Label17;
        protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Email;
        protected System.Web.UI.WebControls.Label Label34;
        protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Department;
        protected System.Web.UI.WebControls.Label Label36;
        /// <summary>
        /// Entry time. It is set to DateTime.Now in add mode, and otherwise it is read from the row
        /// and written back like any other text field.
        /// </summary>
        protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Time;
        protected System.Web.UI.WebControls.ImageButton Imagebutton4;
        protected System.Web.UI.WebControls.Label Label37;
        protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Recorder;
        /// <summary>
        /// Stored as "Y" or "N". When ReadData checks it, Page_Load disables BtSubmit so the row
        /// can no longer be saved from this form; Btcopy is not affected by this box.
        /// </summary>
        protected System.Web.UI.WebControls.CheckBox Locked;
        /// <summary>
        /// This box and DeleteFlag below are written as the strings "Y" or "N" and are checked on
        /// load only when the column text is exactly "Y".
        /// </summary>
        protected System.Web.UI.WebControls.CheckBox Melvovex_TalbeTra_IsPublic;
        protected System.Web.UI.WebControls.CheckBox DeleteFlag;
        protected System.Web.UI.WebControls.Panel Panel1;
        protected System.Web.UI.WebControls.Button Button4;
        protected System.Web.UI.WebControls.Label Label20;
        protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Mproduct;
        protected System.Web.UI.WebControls.Label Label33;
        protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Tax;
        protected System.Web.UI.WebControls.Label Label21;
        protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Muser;
        protected System.Web.UI.WebControls.Label Label22;
        protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Pdetp;
        protected System.Web.UI.WebControls.Label Label23;
        protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Mdept;
        protected System.Web.UI.WebControls.Label Label24;
        protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Corporation;
        protected System.Web.UI.WebControls.Label Label25;
        protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Manager;
        protected System.Web.UI.WebControls.Label Label26;
        protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Peoples;
        protected System.Web.UI.WebControls.Label Label27;
        protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Turnover;
        protected System.Web.UI.WebControls.Label Label28;
        protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Fstatus;
        protected System.Web.UI.WebControls.Label Label29;
        protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_RegTime;
        protected System.Web.UI.WebControls.ImageButton Imagebutton3;
        protected System.Web.UI.WebControls.Label Label30;
        protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Bank;
        protected System.Web.UI.WebControls.Label Label31;
        protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_BankAccount;
        protected System.Web.UI.WebControls.Label Label32;
        protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Farea;
        /// <summary>
        /// Panel2, Panel3 and Panel4 are shown and hidden by Button4, Button5 and Button7; each
        /// toggle reads the current state, which view state carries between postbacks.
        /// </summary>
        protected System.Web.UI.WebControls.Panel Panel2;
        protected System.Web.UI.WebControls.Button Button7;
        /// <summary>
        /// Custom fields: strA to strH hold text, decA to decD decimals, intA and intB integers,
        /// dateA and dateB date text. Each has a Label whose text BindLabel can load from
        /// Melvovex_TalbeTra_Field and BtPrint uses as the row description.
        /// </summary>
        protected System.Web.UI.WebControls.Label LabelstrA;
        protected System.Web.UI.WebControls.TextBox strA;
        protected System.Web.UI.WebControls.Label LabelstrB;
        protected System.Web.UI.WebControls.TextBox strB;
        protected System.Web.UI.WebControls.Label LabelstrC;
        protected System.Web.UI.WebControls.TextBox strC;
        protected System.Web.UI.WebControls.Label LabelstrD;
        protected System.Web.UI.WebControls.TextBox strD;
        protected System.Web.UI.WebControls.Label LabelstrE;
        protected System.Web.UI.WebControls.TextBox strE;
        protected System.Web.UI.WebControls.Label LabelstrF;
        protected System.Web.UI.WebControls.TextBox strF;
        protected System.Web.UI.WebControls.Label LabelstrG;
        protected System.Web.UI.WebControls.TextBox strG;
        protected System.Web.UI.WebControls.Label LabelstrH;
        protected System.Web.UI.WebControls.TextBox strH;
        protected System.Web.UI.WebControls.Label LabeldecA;
        protected System.Web.UI.WebControls.TextBox decA;
        protected System.Web.UI.WebControls.Label LabeldecB;
        protected System.Web.UI.WebControls.TextBox decB;
        protected System.Web.UI.WebControls.Label LabeldecC;
        protected System.Web.UI.WebControls.TextBox decC;
        protected System.Web.UI.WebControls.Label LabeldecD;
        protected System.Web.UI.WebControls.TextBox decD;
        protected System.Web.UI.WebControls.Label LabelintA;
        protected System.Web.UI.WebControls.TextBox intA;
        protected System.Web.UI.WebControls.Label LabelintB;
        protected System.Web.UI.WebControls.TextBox intB;
        protected System.Web.UI.WebControls.Label LabeldateA;
        protected System.Web.UI.WebControls.TextBox dateA;
        protected System.Web.UI.WebControls.Label LabeldateB;
        protected System.Web.UI.WebControls.TextBox dateB;
        protected System.Web.UI.WebControls.Panel Panel4;
        protected System.Web.UI.WebControls.Button Button5;
        /// <summary>
        /// Rich-text editor for the free-form Info column. Its Text goes into the SQL through its
        /// own Replace call instead of SqlText, and it is printed only when CheckBox1 is checked.
        /// </summary>
        protected FreeTextBoxControls.FreeTextBox Melvovex_TalbeTra_Info;
        protected System.Web.UI.WebControls.Panel Panel3;
        /// <summary>
        /// Page_Load switches its caption between the add and modify text. The actual add-or-edit
        /// choice is made again from the mode query value inside BtSubmit_Click, not from the
        /// caption.
        /// </summary>
        protected System.Web.UI.WebControls.Button BtSubmit;
        /// <summary>
        /// Inserts the current form as a new row. It is disabled in add mode, where nothing has
        /// been loaded to copy.
        /// </summary>
        protected System.Web.UI.WebControls.Button Btcopy;
        protected System.Web.UI.WebControls.Button Button3;
        protected System.Web.UI.WebControls.Button Button2;
        /// <summary>
        /// Builds the print table. PrintList index 0 sends it to PrintInfo.aspx; any other index
        /// sends it to PrintInfoWord.aspx.
        /// </summary>
        protected System.Web.UI.WebControls.Button BtPrint;
        protected System.Web.UI.WebControls.DropDownList PrintList;
        /// <summary>
        /// CheckBox2 makes BtPrint include every non-empty standard and custom field; CheckBox1
        /// adds only the Info text. With both cleared the print table has no rows.
        /// </summary>
        protected System.Web.UI.WebControls.CheckBox CheckBox2;
        protected System.Web.UI.WebControls.CheckBox CheckBox1;
        protected System.Web.UI.WebControls.Button BtFile;
        /// <summary>
        /// Receives success text and the messages of caught exceptions from ReadData, NotOnly and
        /// BindLabel.
        /// </summary>
        protected System.Web.UI.WebControls.Label Msg;
        /// <summary>
        /// Bound to the error table from WebHelp.Validator.ValidateList and visible only while the
        /// last validation failed.
        /// </summary>
        protected System.Web.UI.WebControls.DataGrid DGValidate;
        protected System.Web.UI.WebControls.Label Label42;
        protected System.Web.UI.WebControls.Label Label44;
        protected System.Web.UI.WebControls.Label Label45;
        protected System.Web.UI.WebControls.Label Label46;
        protected System.Web.UI.WebControls.Label Label53;
        protected System.Web.UI.WebControls.Label Label47;
        protected System.Web.UI.WebControls.Label Label48;
        protected System.Web.UI.WebControls.Label Label49;
        protected System.Web.UI.WebControls.Label Label50;
        protected System.Web.UI.WebControls.Label Label54;
        protected System.Web.UI.WebControls.Label Label43;
        protected System.Web.UI.WebControls.Label Label52;
        protected System.Web.UI.WebControls.Label Label38;
        protected System.Web.UI.WebControls.Label Label39;
        protected System.Web.UI.WebControls.Label Label51;
        protected System.Web.UI.WebControls.Label Label41;
        protected System.Web.UI.WebControls.Label Label55;
        protected System.Web.UI.WebControls.Label Label35;
        /// <summary>
        /// Text of a new note, inserted as the note's name column by Button6_Click.
        /// </summary>
        protected System.Web.UI.WebControls.TextBox TextBox1;
        protected System.Web.UI.WebControls.Button Button6;
        /// <summary>
        /// Lists the record's notes. The delete handler builds its where clause from Cells[0].Text,
        /// so the first column of each row must render the note id as plain text.
        /// </summary>
        protected System.Web.UI.WebControls.DataGrid DataGridNote;
        protected System.Web.UI.WebControls.Label Label40;
        /// <summary>
        /// IsOther, IsCompany, IsProvide and IsClient are written as 1 or 0 and read back by
        /// comparing the column text to "True". In add mode the type query value 1 to 4 pre-checks
        /// one of them.
        /// </summary>
        protected System.Web.UI.WebControls.CheckBox IsOther;
        protected System.Web.UI.WebControls.CheckBox IsCompany;
        protected System.Web.UI.WebControls.CheckBox IsProvide;
        protected System.Web.UI.WebControls.CheckBox IsClient;
        protected System.Web.UI.WebControls.Button Btsearch;
        /// <summary>
        /// Lists the record's attached files from Melvovex_TalbeTra_Url, with the same rule as
        /// DataGridNote: the first cell must hold the row id for deletes.
        /// </summary>
        protected System.Web.UI.WebControls.DataGrid DataGridFile;

        /// <summary>
        /// Runs on every request, postbacks included, so the permission check below also guards
        /// every button handler, since handlers run after Load. Only the initial form setup is
        /// limited to the first request.
        /// </summary>
        private void Page_Load(object sender, System.EventArgs e)
        {
            //权限判断
            if (Employee.Employee.getint("a1", Convert.ToInt32(Session["EmployeeCode"])) < 1)
            {
                // A permission value below 1 for the code "a1" denies access. Convert.ToInt32
                // turns a missing Session["EmployeeCode"] into 0, so an expired session is checked
                // as employee 0.
                string str = "<Script language=javascript>";
                str += " alert('很抱歉，您没有访问这个页面的权限。');";
                str += "</script>";
                // Response.End stops the request right after the alert script is written, so
                // neither the setup below, any click handler nor page rendering runs for a denied
                // user.
                Response.Write(str);
                Response.End();
            }
            // 在此处放置用户代码以初始化页面
            if (!IsPostBack)
            {
                // Runs only on the first request, because on postbacks view state keeps the user's
                // edits and re-filling would overwrite them. mode=add selects a blank form; any
                // other value, or none, means editing an existing row.
                if (Request.QueryString["mode"] == "add")
                {
                    // Record-linked actions are disabled in add mode: printing, copying, file
                    // upload and note posting all expect a loaded record, and the upload and note
                    // actions key on the id, which is still empty.
                    BtSubmit.Text = "添加记录";
                    BtPrint.Enabled = false;
                    Btcopy.Enabled = false;
                    BtFile.Enabled = false;
                    Button6.Enabled = false;
                    // Session["Department"] and Session["Name"] must be present here; calling
                    // ToString on a missing Session entry throws a NullReferenceException and the
                    // page fails.
                    Melvovex_TalbeTra_Department.Text = Session["Department"].ToString();
                    // The four time fields and both custom dates start at the current server time
                    // in the default DateTime string form of the server's culture.
                    Melvovex_TalbeTra_Time.Text = System.DateTime.Now.ToString();
                    Melvovex_TalbeTra_FirstTime.Text = System.DateTime.Now.ToString();
                    Melvovex_TalbeTra_LatelyTime.Text = System.DateTime.Now.ToString();
                    Melvovex_TalbeTra_Recorder.Text = Session["Name"].ToString();
                    Melvovex_TalbeTra_Employee.Text = Session["Name"].ToString();
                    dateA.Text = System.DateTime.Now.ToString();
                    dateB.Text = System.DateTime.Now.ToString();
                    // The numeric custom fields start at "0" because the submit and copy handlers
                    // pass them straight to Convert.ToDecimal and Convert.ToInt32, which throw on
                    // empty text.
                    decA.Text = "0";
                    decB.Text = "0";
                    decC.Text = "0";
                    decD.Text = "0";
                    intA.Text = "0";
                    intB.Text = "0";
                    // type=1 pre-checks IsClient, 2 IsProvide, 3 IsCompany and 4 IsOther; any
                    // other value, or none, leaves all four unchecked. The tests are separate ifs,
                    // but one value can match at most one of them.
                    if (Request.QueryString["type"] == "1")
                        IsClient.Checked = true;
                    if (Request.QueryString["type"] == "2")
                        IsProvide.Checked = true;
                    if (Request.QueryString["type"] == "3")
                        IsCompany.Checked = true;
                    if (Request.QueryString["type"] == "4")
                        IsOther.Checked = true;

                }
                else
                {
                    // The order here matters: ReadData must fill the id textbox before the two
                    // grid binds, because both queries filter on it. If ReadData finds no row, the
                    // grids are queried with an empty id.
                    BtSubmit.Text = "修改记录";
                    ReadData();
                    // A locked row loads normally and can be printed, copied and annotated, but
                    // the save button is disabled for this page view.
                    if (Locked.Checked)
                        BtSubmit.Enabled = false;
                    BindDbGridNote();
                    BindDbGridFile();
                    // Each time-jump button is shown only when its field has text, so a freshly
                    // loaded page never offers to open TimePast.aspx with an empty value.
                    ImageButton1.Visible = Melvovex_TalbeTra_FirstTime.Text != "";
                    Imagebutton2.Visible = Melvovex_TalbeTra_LatelyTime.Text != "";
                    Imagebutton3.Visible = Melvovex_TalbeTra_RegTime.Text != "";
                    Imagebutton4.Visible = Melvovex_TalbeTra_Time.Text != "";

                }
            }

        }

        #region 代码由WEB窗体设计器生成
        /// <summary>
        /// InitializeComponent must run before base.OnInit so the click handlers and Page_Load are
        /// attached before the page raises Load and the postback events; attached later, they would
        /// miss this request.
        /// </summary>
        protected override void OnInit(EventArgs e)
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
            this.Imagebutton2.Click += new System.Web.UI.ImageClickEventHandler(this.Imagebutton2_Click);
            this.ImageButton1.Click += new System.Web.UI.ImageClickEventHandler(this.ImageButton1_Click);
            this.Imagebutton4.Click += new System.Web.UI.ImageClickEventHandler(this.Imagebutton4_Click);
            this.Button4.Click += new System.EventHandler(this.Button4_Click);
            this.Imagebutton3.Click += new System.Web.UI.ImageClickEventHandler(this.Imagebutton3_Click);
            this.Button7.Click += new System.EventHandler(this.Button7_Click);
            this.Button5.Click += new System.EventHandler(this.Button5_Click);
            this.BtSubmit.Click += new System.EventHandler(this.BtSubmit_Click);
            this.Btcopy.Click += new System.EventHandler(this.Btcopy_Click);
            this.Button3.Click += new System.EventHandler(this.Button3_Click);
            this.Button2.Click += new System.EventHandler(this.Button2_Click);
            this.BtPrint.Click += new System.EventHandler(this.BtPrint_Click);
            this.BtFile.Click += new System.EventHandler(this.BtFile_Click);
            this.Button6.Click += new System.EventHandler(this.Button6_Click);
            this.DataGridNote.DeleteCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.DataGridNote_DeleteCommand);
            this.DataGridFile.DeleteCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.DataGridFile_DeleteCommand);
            this.Load += new System.EventHandler(this.Page_Load);
        }

        #endregion

        /// <summary>
        /// Doubles every single quote so the value can sit inside a single-quoted SQL literal:
        /// O'Neil becomes O''Neil. A null input returns null, and concatenating null into the SQL
        /// string adds nothing, so the literal becomes two quotes.
        /// </summary>
        private static string SqlText(string str)
        {
            //单引号转义
            return str == null ? null : str.Replace("'", "''");
        }

        /// <summary>
        /// Returns true when at least one Melvovex_TalbeTra_Client row already has exactly this
        /// name. read.Read() gives the answer, being true only if the query returned a first row;
        /// no column value is read.
        /// </summary>
        bool NotOnly(string str)
        {
            string strsql = "";
            strsql = "select Melvovex_TalbeTra_Name from  [Melvovex_TalbeTra_Client] where  Melvovex_TalbeTra_Name='" + SqlText(str) + "'";
            try
            {
                WebHelp.ADOHelper ado = new WebHelp.ADOHelper();
                System.Data.OleDb.OleDbDataReader read = null;
                // The inner finally closes the reader and disposes the helper whether the read
                // succeeds or throws; only then does the outer catch handle the error.
                try
                {
                    read = ado.ExecuteRead(strsql);
                    return read.Read();
                }
                finally
                {
                    if (read != null) read.Close();
                    ado.DisposeD();
                }
            }
            catch (System.Exception ex)
            {
                // On any database error the message goes to Msg and control falls through to
                // return false, so callers go on as if the name were unused.
                Msg.Text = ex.Message.ToString();
            }
            return false;
        }

        /// <summary>
        /// Save handler for both modes. The form posts back to the same URL with its query string,
        /// so mode is still present and decides add versus edit again here.
        /// </summary>
        private void BtSubmit_Click(object sender, System.EventArgs e)
        {
            // Validation runs first. On failure DGValidate already shows the errors, and nothing
            // is written.
            if (!ValidateCustom())
            {

                return;
            }
            //判断是添加还是修改
            if (Request.QueryString["mode"] == "add")
            {
                // Add refuses a name NotOnly finds. Otherwise the values go to AddData in its
                // parameter order: an empty employee falls back to Session["Name"], empty Peoples
                // and Turnover become 0 (so "" gives 0 and "120" gives 120), and the custom
                // numbers are converted with no such fallback.
                if (NotOnly(Melvovex_TalbeTra_Name.Text))
                {
                    Msg.Text = "您已经输入了相同的客户名！建议您修改客户名称后再复制";
                }
                else
                {
                    //添加数据，形参与实参必须一一对应
                    AddData(Melvovex_TalbeTra_Name.Text, Melvovex_TalbeTra_Linkman.Text, Melvovex_TalbeTra_ClinetType.Text, Melvovex_TalbeTra_Character.Text, Melvovex_TalbeTra_Vocation.Text, Melvovex_TalbeTra_Relation.Text, Melvovex_TalbeTra_Employee.Text == "" ? Session["Name"].ToString() : Melvovex_TalbeTra_Employee.Text, Melvovex_TalbeTra_FirstTime.Text, Melvovex_TalbeTra_LatelyTime.Text, Melvovex_TalbeTra_Country.Text, Melvovex_TalbeTra_Provine.Text, Melvovex_TalbeTra_Region.Text, Melvovex_TalbeTra_City.Text, Melvovex_TalbeTra_Phone.Text, Melvovex_TalbeTra_Fax.Text, Melvovex_TalbeTra_Email.Text, Melvovex_TalbeTra_URL.Text, Melvovex_TalbeTra_Address.Text, Melvovex_TalbeTra_Postnum.Text, Melvovex_TalbeTra_Mproduct.Text, Melvovex_TalbeTra_Muser.Text, Melvovex_TalbeTra_Pdetp.Text, Melvovex_TalbeTra_Mdept.Text, Melvovex_TalbeTra_Corporation.Text, Melvovex_TalbeTra_Manager.Text, Melvovex_TalbeTra_Peoples.Text == "" ? 0 : System.Convert.ToInt32(Melvovex_TalbeTra_Peoples.Text), Melvovex_TalbeTra_Turnover.Text == "" ? 0 : System.Convert.ToDouble(Melvovex_TalbeTra_Turnover.Text), Melvovex_TalbeTra_RegTime.Text, Melvovex_TalbeTra_Bank.Text, Melvovex_TalbeTra_BankAccount.Text, Melvovex_TalbeTra_Fstatus.Text, Melvovex_TalbeTra_Farea.Text, Melvovex_TalbeTra_Tax.Text, Melvovex_TalbeTra_Info.Text, Melvovex_TalbeTra_Department.Text, Melvovex_TalbeTra_Time.Text, Melvovex_TalbeTra_Recorder.Text, strA.Text, strB.Text, strC.Text, strD.Text, strE.Text, strF.Text, strG.Text, strH.Text, Convert.ToDecimal(decA.Text), Convert.ToDecimal(decB.Text), Convert.ToDecimal(decC.Text), Convert.ToDecimal(decD.Text), Convert.ToInt32(intA.Text), Convert.ToInt32(intB.Text), IsProvide.Checked ? 1 : 0, IsCompany.Checked ? 1 : 0, IsClient.Checked ? 1 : 0, IsOther.Checked ? 1 : 0, dateA.Text, dateB.Text, Melvovex_TalbeTra_IsPublic.Checked ? "Y" : "N", DeleteFlag.Checked ? "Y" : "N", Locked.Checked ? "Y" : "N");
                    // posttype "a", "e" and "c", set by the add, edit and copy paths, together
                    // with postnew and postlist, tell Isok.aspx what happened and which pages to
                    // link. Response.Redirect ends this request, so the keys must be set before
                    // it.
                    Session["posttype"] = "a";
                    Session["postnew"] = "../Cl/ClEdit.aspx?mode=add";
                    Session["postlist"] = "../Cl/Cl.aspx";
                    Response.Redirect("../include/Isok.aspx");
                }
            }
            else
            {
                //修改数据，形参与实参必须一一对应
                EditData(System.Convert.ToInt32(Melvovex_TalbeTra_Id.Text), Melvovex_TalbeTra_Name.Text, Melvovex_TalbeTra_Linkman.Text, Melvovex_TalbeTra_ClinetType.Text, Melvovex_TalbeTra_Character.Text, Melvovex_TalbeTra_Vocation.Text, Melvovex_TalbeTra_Relation.Text, Melvovex_TalbeTra_Employee.Text, Melvovex_TalbeTra_FirstTime.Text, Melvovex_TalbeTra_LatelyTime.Text, Melvovex_TalbeTra_Country.Text, Melvovex_TalbeTra_Provine.Text, Melvovex_TalbeTra_Region.Text, Melvovex_TalbeTra_City.Text, Melvovex_TalbeTra_Phone.Text, Melvovex_TalbeTra_Fax.Text, Melvovex_TalbeTra_Email.Text, Melvovex_TalbeTra_URL.Text, Melvovex_TalbeTra_Address.Text, Melvovex_TalbeTra_Postnum.Text, Melvovex_TalbeTra_Mproduct.Text, Melvovex_TalbeTra_Muser.Text, Melvovex_TalbeTra_Pdetp.Text, Melvovex_TalbeTra_Mdept.Text, Melvovex_TalbeTra_Corporation.Text, Melvovex_TalbeTra_Manager.Text, Melvovex_TalbeTra_Peoples.Text == "" ? 0 : Convert.ToInt32(Melvovex_TalbeTra_Peoples.Text), Melvovex_TalbeTra_Turnover.Text == "" ? 0 : Convert.ToDouble(Melvovex_TalbeTra_Turnover.Text), Melvovex_TalbeTra_RegTime.Text, Melvovex_TalbeTra_Bank.Text, Melvovex_TalbeTra_BankAccount.Text, Melvovex_TalbeTra_Fstatus.Text, Melvovex_TalbeTra_Farea.Text, Melvovex_TalbeTra_Tax.Text, Melvovex_TalbeTra_Info.Text, Melvovex_TalbeTra_Department.Text, Melvovex_TalbeTra_Time.Text, Melvovex_TalbeTra_Recorder.Text, strA.Text, strB.Text, strC.Text, strD.Text, strE.Text, strF.Text, strG.Text, strH.Text, Convert.ToDecimal(decA.Text), Convert.ToDecimal(decB.Text), Convert.ToDecimal(decC.Text), Convert.ToDecimal(decD.Text), Convert.ToInt32(intA.Text), Convert.ToInt32(intB.Text), IsProvide.Checked ? 1 : 0, IsCompany.Checked ? 1 : 0, IsClient.Checked ? 1 : 0, IsOther.Checked ? 1 : 0, dateA.Text, dateB.Text, Melvovex_TalbeTra_IsPublic.Checked ? "Y" : "N", DeleteFlag.Checked ? "Y" : "N", Locked.Checked ? "Y" : "N");
                // Reached after EditData has rewritten the row whose id is in the id textbox,
                // parsed with Convert.ToInt32. Unlike add, this path neither checks for a
                // duplicate name nor falls back to the session name for an empty employee.
                Session["posttype"] = "e";
                Session["postnew"] = "../Cl/ClEdit.aspx?mode=add";
                Session["postlist"] = "../Cl/Cl.aspx";
                Response.Redirect("../include/Isok.aspx");
            }
        }

        /// <summary>
        /// Builds a two-column table (description, value) from the form and hands it to a print
        /// page through Session["PrintInfo"] and Session["title"]. Only fields with non-empty text
        /// become rows, in the order written below.
        /// </summary>
        private void BtPrint_Click(object sender, System.EventArgs e)
        {
            DataTable dt = new DataTable();
            dt.Columns.Add(new DataColumn("描述", typeof(string)));
            dt.Columns.Add(new DataColumn("对应值", typeof(string)));
            DataRow dr;
            // Example: a loaded row whose standard fields are empty except id, name and phone
            // yields three rows in that order, followed by the custom rows. Custom numbers showing
            // "0" are still printed, because the test is for empty text, not for zero.
            if (CheckBox2.Checked)
            {
                if (Melvovex_TalbeTra_Id.Text != "")
                {
                    dr = dt.NewRow();
                    dr[0] = "编号";
                    dr[1] = Melvovex_TalbeTra_Id.Text;
                    dt.Rows.Add(dr);
                }
                if (Melvovex_TalbeTra_Name.Text != "")
                {
                    dr = dt.NewRow();
                    dr[0] = "客户名称";
                    dr[1] = Melvovex_TalbeTra_Name.Text;
                    dt.Rows.Add(dr);
                }
                if (Melvovex_TalbeTra_Linkman.Text != "")
                {
                    dr = dt.NewRow();
                    dr[0] = "主要联系人";
                    dr[1] = Melvovex_TalbeTra_Linkman.Text;
                    dt.Rows.Add(dr);
                }
                if (Melvovex_TalbeTra_ClinetType.Text != "")
                {
                    dr = dt.NewRow();
                    dr[0] = "客户类别";
                    dr[1] = Melvovex_TalbeTra_ClinetType.Text;
                    dt.Rows.Add(dr);
                }
                if (Melvovex_TalbeTra_Character.Text != "")
                {
                    dr = dt.NewRow();
                    dr[0] = "客户性质";
                    dr[1] = Melvovex_TalbeTra_Character.Text;
                    dt.Rows.Add(dr);
                }
                if (Melvovex_TalbeTra_Vocation.Text != "")
                {
                    dr = dt.NewRow();
                    dr[0] = "所处行业";
                    dr[1] = Melvovex_TalbeTra_Vocation.Text;
                    dt.Rows.Add(dr);
                }
                if (Melvovex_TalbeTra_Relation.Text != "")
                {
                    dr = dt.NewRow();
                    dr[0] = "商业关系";
                    dr[1] = Melvovex_TalbeTra_Relation.Text;
                    dt.Rows.Add(dr);
                }
                if (Melvovex_TalbeTra_Phone.Text != "")
                {
                    dr = dt.NewRow();
                    dr[0] = "电话";
                    dr[1] = Melvovex_TalbeTra_Phone.Text;
                    dt.Rows.Add(dr);
                }
                if (Melvovex_TalbeTra_Fax.Text != "")
                {
                    dr = dt.NewRow();
                    dr[0] = "传真";
                    dr[1] = Melvovex_TalbeTra_Fax.Text;
                    dt.Rows.Add(dr);
                }
                if (Melvovex_TalbeTra_Employee.Text != "")
                {
                    dr = dt.NewRow();
                    dr[0] = "跟进员工";
                    dr[1] = Melvovex_TalbeTra_Employee.Text;
                    dt.Rows.Add(dr);
                }
                if (Melvovex_TalbeTra_FirstTime.Text != "")
                {
                    dr = dt.NewRow();
                    dr[0] = "第一次会谈时间";
                    dr[1] = Melvovex_TalbeTra_FirstTime.Text;
                    dt.Rows.Add(dr);
                }
                if (Melvovex_TalbeTra_LatelyTime.Text != "")
                {
                    dr = dt.NewRow();
                    dr[0] = "最近联络时间";
                    dr[1] = Melvovex_TalbeTra_LatelyTime.Text;
                    dt.Rows.Add(dr);
                }
                if (Melvovex_TalbeTra_Country.Text != "")
                {
                    dr = dt.NewRow();
                    dr[0] = "国家";
                    dr[1] = Melvovex_TalbeTra_Country.Text;
                    dt.Rows.Add(dr);
                }
                if (Melvovex_TalbeTra_Provine.Text != "")
                {
                    dr = dt.NewRow();
                    dr[0] = "省份";
                    dr[1] = Melvovex_TalbeTra_Provine.Text;
                    dt.Rows.Add(dr);
                }
                if (Melvovex_TalbeTra_Region.Text != "")
                {
                    dr = dt.NewRow();
                    dr[0] = "地区";
                    dr[1] = Melvovex_TalbeTra_Region.Text;
                    dt.Rows.Add(dr);
                }
                if (Melvovex_TalbeTra_City.Text != "")
                {
                    dr = dt.NewRow();
                    dr[0] = "城市";
                    dr[1] = Melvovex_TalbeTra_City.Text;
                    dt.Rows.Add(dr);
                }
                if (Melvovex_TalbeTra_URL.Text != "")
                {
                    dr = dt.NewRow();
                    dr[0] = "公司主页";
                    dr[1] = Melvovex_TalbeTra_URL.Text;
                    dt.Rows.Add(dr);
                }
                if (Melvovex_TalbeTra_Email.Text != "")
                {
                    dr = dt.NewRow();
                    dr[0] = "电子邮件";
                    dr[1] = Melvovex_TalbeTra_Email.Text;
                    dt.Rows.Add(dr);
                }
                if (Melvovex_TalbeTra_Address.Text != "")
                {
                    dr = dt.NewRow();
                    dr[0] = "地址";
                    dr[1] = Melvovex_TalbeTra_Address.Text;
                    dt.Rows.Add(dr);
                }
                if (Melvovex_TalbeTra_Postnum.Text != "")
                {
                    dr = dt.NewRow();
                    dr[0] = "邮编";
                    dr[1] = Melvovex_TalbeTra_Postnum.Text;
                    dt.Rows.Add(dr);
                }
                if (Melvovex_TalbeTra_Mproduct.Text != "")
                {
                    dr = dt.NewRow();
                    dr[0] = "主要产品";
                    dr[1] = Melvovex_TalbeTra_Mproduct.Text;
                    dt.Rows.Add(dr);
                }
                if (Melvovex_TalbeTra_Muser.Text != "")
                {
                    dr = dt.NewRow();
                    dr[0] = "主要用户";
                    dr[1] = Melvovex_TalbeTra_Muser.Text;
                    dt.Rows.Add(dr);
                }
                if (Melvovex_TalbeTra_Pdetp.Text != "")
                {
                    dr = dt.NewRow();
                    dr[0] = "上级机构";
                    dr[1] = Melvovex_TalbeTra_Pdetp.Text;
                    dt.Rows.Add(dr);
                }
                if (Melvovex_TalbeTra_Mdept.Text != "")
                {
                    dr = dt.NewRow();
                    dr[0] = "主要机构";
                    dr[1] = Melvovex_TalbeTra_Mdept.Text;
                    dt.Rows.Add(dr);
                }
                if (Melvovex_TalbeTra_Corporation.Text != "")
                {
                    dr = dt.NewRow();
                    dr[0] = "法人代表";
                    dr[1] = Melvovex_TalbeTra_Corporation.Text;
                    dt.Rows.Add(dr);
                }
                if (Melvovex_TalbeTra_Manager.Text != "")
                {
                    dr = dt.NewRow();
                    dr[0] = "总经理";
                    dr[1] = Melvovex_TalbeTra_Manager.Text;
                    dt.Rows.Add(dr);
                }
                if (Melvovex_TalbeTra_Peoples.Text != "")
                {
                    dr = dt.NewRow();
                    dr[0] = "员工数";
                    dr[1] = Melvovex_TalbeTra_Peoples.Text;
                    dt.Rows.Add(dr);
                }
                if (Melvovex_TalbeTra_Turnover.Text != "")
                {
                    dr = dt.NewRow();
                    dr[0] = "年营业额";
                    dr[1] = Melvovex_TalbeTra_Turnover.Text;
                    dt.Rows.Add(dr);
                }
                if (Melvovex_TalbeTra_Fstatus.Text != "")
                {
                    dr = dt.NewRow();
                    dr[0] = "财务状况";
                    dr[1] = Melvovex_TalbeTra_Fstatus.Text;
                    dt.Rows.Add(dr);
                }
                if (Melvovex_TalbeTra_RegTime.Text != "")
                {
                    dr = dt.NewRow();
                    dr[0] = "注册时间";
                    dr[1] = Melvovex_TalbeTra_RegTime.Text;
                    dt.Rows.Add(dr);
                }
                if (Melvovex_TalbeTra_Bank.Text != "")
                {
                    dr = dt.NewRow();
                    dr[0] = "开户银行";
                    dr[1] = Melvovex_TalbeTra_Bank.Text;
                    dt.Rows.Add(dr);
                }
                if (Melvovex_TalbeTra_BankAccount.Text != "")
                {
                    dr = dt.NewRow();
                    dr[0] = "银行账号";
                    dr[1] = Melvovex_TalbeTra_BankAccount.Text;
                    dt.Rows.Add(dr);
                }
                if (Melvovex_TalbeTra_Farea.Text != "")
                {
                    dr = dt.NewRow();
                    dr[0] = "经营范围";
                    dr[1] = Melvovex_TalbeTra_Farea.Text;
                    dt.Rows.Add(dr);
                }
                if (Melvovex_TalbeTra_Tax.Text != "")
                {
                    dr = dt.NewRow();
                    dr[0] = "税号";
                    dr[1] = Melvovex_TalbeTra_Tax.Text;
                    dt.Rows.Add(dr);
                }
                if (Melvovex_TalbeTra_Department.Text != "")
                {
                    dr = dt.NewRow();
                    dr[0] = "相关部门";
                    dr[1] = Melvovex_TalbeTra_Department.Text;
                    dt.Rows.Add(dr);
                }
                if (Melvovex_TalbeTra_Time.Text != "")
                {
                    dr = dt.NewRow();
                    dr[0] = "录入时间";
                    dr[1] = Melvovex_TalbeTra_Time.Text;
                    dt.Rows.Add(dr);
                }
                if (Melvovex_TalbeTra_Recorder.Text != "")
                {
                    dr = dt.NewRow();
                    dr[0] = "录入人员";
                    dr[1] = Melvovex_TalbeTra_Recorder.Text;
                    dt.Rows.Add(dr);
                }
                // Custom-field rows take their description from the matching Label's current text,
                // which is whatever the markup or BindLabel set, so an unlabeled custom field
                // prints with that default caption.
                if (strA.Text != "")
                {
                    dr = dt.NewRow();
                    dr[0] = LabelstrA.Text;
                    dr[1] = strA.Text;
                    dt.Rows.Add(dr);
                }
                if (strB.Text != "")
                {
                    dr = dt.NewRow();
                    dr[0] = LabelstrB.Text;
                    dr[1] = strB.Text;
                    dt.Rows.Add(dr);
                }
                if (strC.Text != "")
                {
                    dr = dt.NewRow();
                    dr[0] = LabelstrC.Text;
                    dr[1] = strC.Text;
                    dt.Rows.Add(dr);
                }
                if (strD.Text != "")
                {
                    dr = dt.NewRow();
                    dr[0] = LabelstrD.Text;
                    dr[1] = strD.Text;
                    dt.Rows.Add(dr);
                }
                if (strE.Text != "")
                {
                    dr = dt.NewRow();
                    dr[0] = LabelstrE.Text;
                    dr[1] = strE.Text;
                    dt.Rows.Add(dr);
                }
                if (strF.Text != "")
                {
                    dr = dt.NewRow();
                    dr[0] = LabelstrF.Text;
                    dr[1] = strF.Text;
                    dt.Rows.Add(dr);
                }
                if (strG.Text != "")
                {
                    dr = dt.NewRow();
                    dr[0] = LabelstrG.Text;
                    dr[1] = strG.Text;
                    dt.Rows.Add(dr);
                }
                if (strH.Text != "")
                {
                    dr = dt.NewRow();
                    dr[0] = LabelstrH.Text;
                    dr[1] = strH.Text;
                    dt.Rows.Add(dr);
                }
                if (decA.Text != "")
                {
                    dr = dt.NewRow();
                    dr[0] = LabeldecA.Text;
                    dr[1] = decA.Text;
                    dt.Rows.Add(dr);
                }
                if (decB.Text != "")
                {
                    dr = dt.NewRow();
                    dr[0] = LabeldecB.Text;
                    dr[1] = decB.Text;
                    dt.Rows.Add(dr);
                }
                if (decC.Text != "")
                {
                    dr = dt.NewRow();
                    dr[0] = LabeldecC.Text;
                    dr[1] = decC.Text;
                    dt.Rows.Add(dr);
                }
                if (decD.Text != "")
                {
                    dr = dt.NewRow();
                    dr[0] = LabeldecD.Text;
                    dr[1] = decD.Text;
                    dt.Rows.Add(dr);
                }

                if (intA.Text != "")
                {
                    dr = dt.NewRow();
                    dr[0] = LabelintA.Text;
                    dr[1] = intA.Text;
                    dt.Rows.Add(dr);
                }
                if (intB.Text != "")
                {
                    dr = dt.NewRow();
                    dr[0] = LabelintB.Text;
                    dr[1] = intB.Text;
                    dt.Rows.Add(dr);
                }

                if (dateA.Text != "")
                {
                    dr = dt.NewRow();
                    dr[0] = LabeldateA.Text;
                    dr[1] = dateA.Text;
                    dt.Rows.Add(dr);
                }

                if (dateB.Text != "")
                {
                    dr = dt.NewRow();
                    dr[0] = LabeldateB.Text;
                    dr[1] = dateB.Text;
                    dt.Rows.Add(dr);
                }


            }
            // The rich-text Info is controlled only by CheckBox1 and is always added after every
            // other row.
            if (CheckBox1.Checked)
            {
                if (Melvovex_TalbeTra_Info.Text != "")
                {
                    dr = dt.NewRow();
                    dr[0] = "备注";
                    dr[1] = Melvovex_TalbeTra_Info.Text;
                    dt.Rows.Add(dr);
                }
            }
            // The table goes into Session because Response.Redirect starts a new request on the
            // print page, which reads it from there along with the title.
            Session["PrintInfo"] = dt;
            Session["title"] = "客户资料";
            if (PrintList.SelectedIndex == 0)
                Response.Redirect("../include/PrintInfo.aspx");
            else
                Response.Redirect("../include/PrintInfoWord.aspx");
        }

        /// <summary>
        /// Returns to the list page with type taken from Session["cltype"]; a missing entry
        /// concatenates as empty text, giving a bare type=.
        /// </summary>
        private void Button2_Click(object sender, System.EventArgs e)
        {
            Response.Redirect("Cl.aspx?type=" + Session["cltype"] + "");
        }

        private void Button1_Click(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Toggles Panel3's visibility from its current state; the change persists across postbacks
        /// through view state.
        /// </summary>
        private void Button5_Click(object sender, System.EventArgs e)
        {
            Panel3.Visible = !Panel3.Visible;
        }

        /// <summary>
        /// Loads one Melvovex_TalbeTra_Client row into the form. The id query value is used only if
        /// it parses as an integer; a StrName value, when present, replaces that query with a
        /// lookup of the first row with that name, so StrName wins when both are given.
        /// </summary>
        private void ReadData()
        {
            //读取数据库中对应的数据
            string strsql = "";
            string strid = Request.QueryString["id"];
            string strName = Request.QueryString["StrName"];
            int id;
            if (strid != null && int.TryParse(strid, out id))
            {
                //数据库查询操作，按照主键查询
                strsql = "select * from  [Melvovex_TalbeTra_Client] where  Melvovex_TalbeTra_Id=" + id;
            }
            if (strName != null)
            {
                strsql = "select top 1 * from  [Melvovex_TalbeTra_Client] where  Melvovex_TalbeTra_Name='" + SqlText(strName) + "'";
            }
            // If neither query value is usable, strsql is still empty when passed to ExecuteRead.
            // Any exception from the read is caught and shown in Msg, and the controls keep their
            // markup values.
            try
            {
                WebHelp.ADOHelper ado = new WebHelp.ADOHelper();
                System.Data.OleDb.OleDbDataReader read = ado.ExecuteRead(strsql);
                // Every returned row is copied in turn, so with several matches the last row's
                // values remain. The name lookup uses top 1 and returns at most one row.
                while (read.Read())
                {
                    // Each column is copied with ToString, so a NULL column (DBNull) becomes empty
                    // text, and dates and numbers take the server's default string format; those
                    // strings are what later saves send back.
                    Melvovex_TalbeTra_Id.Text = read["Melvovex_TalbeTra_Id"].ToString();
                    Melvovex_TalbeTra_Name.Text = read["Melvovex_TalbeTra_Name"].ToString();
                    Melvovex_TalbeTra_Linkman.Text = read["Melvovex_TalbeTra_Linkman"].ToString();
                    Melvovex_TalbeTra_ClinetType.Text = read["Melvovex_TalbeTra_ClinetType"].ToString();
                    Melvovex_TalbeTra_Character.Text = read["Melvovex_TalbeTra_Character"].ToString();
                    Melvovex_TalbeTra_Vocation.Text = read["Melvovex_TalbeTra_Vocation"].ToString();
                    Melvovex_TalbeTra_Relation.Text = read["Melvovex_TalbeTra_Relation"].ToString();
                    Melvovex_TalbeTra_Employee.Text = read["Melvovex_TalbeTra_Employee"].ToString();
                    Melvovex_TalbeTra_FirstTime.Text = read["Melvovex_TalbeTra_FirstTime"].ToString();
                    Melvovex_TalbeTra_LatelyTime.Text = read["Melvovex_TalbeTra_LatelyTime"].ToString();
                    Melvovex_TalbeTra_Country.Text = read["Melvovex_TalbeTra_Country"].ToString();
                    Melvovex_TalbeTra_Provine.Text = read["Melvovex_TalbeTra_Provine"].ToString();
                    Melvovex_TalbeTra_Region.Text = read["Melvovex_TalbeTra_Region"].ToString();
                    Melvovex_TalbeTra_City.Text = read["Melvovex_TalbeTra_City"].ToString();
                    Melvovex_TalbeTra_Phone.Text = read["Melvovex_TalbeTra_Phone"].ToString();
                    Melvovex_TalbeTra_Fax.Text = read["Melvovex_TalbeTra_Fax"].ToString();
                    Melvovex_TalbeTra_Email.Text = read["Melvovex_TalbeTra_Email"].ToString();
                    Melvovex_TalbeTra_URL.Text = read["Melvovex_TalbeTra_URL"].ToString();
                    Melvovex_TalbeTra_Address.Text = read["Melvovex_TalbeTra_Address"].ToString();
                    Melvovex_TalbeTra_Postnum.Text = read["Melvovex_TalbeTra_Postnum"].ToString();
                    Melvovex_TalbeTra_Mproduct.Text = read["Melvovex_TalbeTra_Mproduct"].ToString();
                    Melvovex_TalbeTra_Muser.Text = read["Melvovex_TalbeTra_Muser"].ToString();
                    Melvovex_TalbeTra_Pdetp.Text = read["Melvovex_TalbeTra_Pdetp"].ToString();
                    Melvovex_TalbeTra_Mdept.Text = read["Melvovex_TalbeTra_Mdept"].ToString();
                    Melvovex_TalbeTra_Corporation.Text = read["Melvovex_TalbeTra_Corporation"].ToString();
                    Melvovex_TalbeTra_Manager.Text = read["Melvovex_TalbeTra_Manager"].ToString();
                    Melvovex_TalbeTra_Peoples.Text = read["Melvovex_TalbeTra_Peoples"].ToString();
                    Melvovex_TalbeTra_Turnover.Text = read["Melvovex_TalbeTra_Turnover"].ToString();
                    Melvovex_TalbeTra_RegTime.Text = read["Melvovex_TalbeTra_RegTime"].ToString();
                    Melvovex_TalbeTra_Bank.Text = read["Melvovex_TalbeTra_Bank"].ToString();
                    Melvovex_TalbeTra_BankAccount.Text = read["Melvovex_TalbeTra_BankAccount"].ToString();
                    Melvovex_TalbeTra_Fstatus.Text = read["Melvovex_TalbeTra_Fstatus"].ToString();
                    Melvovex_TalbeTra_Farea.Text = read["Melvovex_TalbeTra_Farea"].ToString();
                    Melvovex_TalbeTra_Tax.Text = read["Melvovex_TalbeTra_Tax"].ToString();
                    Melvovex_TalbeTra_Info.Text = read["Melvovex_TalbeTra_Info"].ToString();
                    Melvovex_TalbeTra_Department.Text = read["Melvovex_TalbeTra_Department"].ToString();
                    Melvovex_TalbeTra_Time.Text = read["Melvovex_TalbeTra_Time"].ToString();
                    Melvovex_TalbeTra_Recorder.Text = read["Melvovex_TalbeTra_Recorder"].ToString();

                    strA.Text = read["strA"].ToString();
                    strB.Text = read["strB"].ToString();
                    strC.Text = read["strC"].ToString();
                    strD.Text = read["strD"].ToString();
                    strE.Text = read["strE"].ToString();
                    strF.Text = read["strF"].ToString();
                    strG.Text = read["strG"].ToString();
                    strH.Text = read["strH"].ToString();
                    decA.Text = read["decA"].ToString();
                    decB.Text = read["decB"].ToString();
                    decC.Text = read["decC"].ToString();
                    decD.Text = read["decD"].ToString();
                    intA.Text = read["intA"].ToString();
                    intB.Text = read["intB"].ToString();
                    dateA.Text = read["dateA"].ToString();
                    dateB.Text = read["dateB"].ToString();

                    // The flags come in two encodings: DeleteFlag, IsPublic and Locked are "Y"/"N"
                    // text, while IsProvide, IsCompany, IsClient and IsOther are compared to
                    // "True", which is how a boolean column value prints. Any other text, NULL
                    // included, clears the box.
                    if ("Y" == read["DeleteFlag"].ToString())
                        DeleteFlag.Checked = true;
                    else
                        DeleteFlag.Checked = false;
                    if ("Y" == read["Melvovex_TalbeTra_IsPublic"].ToString())
                        Melvovex_TalbeTra_IsPublic.Checked = true;
                    else
                        Melvovex_TalbeTra_IsPublic.Checked = false;
                    if ("Y" == read["Locked"].ToString())
                        Locked.Checked = true;
                    else
                        Locked.Checked = false;
                    if ("True" == read["IsProvide"].ToString())
                        IsProvide.Checked = true;
                    else
                        IsProvide.Checked = false;
                    if ("True" == read["IsCompany"].ToString())
                        IsCompany.Checked = true;
                    else
                        IsCompany.Checked = false;
                    if ("True" == read["IsClient"].ToString())
                        IsClient.Checked = true;
                    else
                        IsClient.Checked = false;
                    if ("True" == read["IsOther"].ToString())
                        IsOther.Checked = true;
                    else
                        IsOther.Checked = false;

                }
                ado.DisposeD();
                read.Close();
            }
            catch (System.Exception ex)
            {
                Msg.Text = ex.Message.ToString();
            }

        }

        /// <summary>
        /// Builds one INSERT from its arguments in column order and executes it, then logs it.
        /// Callers must pass arguments in exactly the parameter order, because most share the
        /// string type and a swapped pair would still compile and land in the wrong column.
        /// </summary>
        private void AddData(
            string Melvovex_TalbeTra_Name,
            string Melvovex_TalbeTra_Linkman,
            string Melvovex_TalbeTra_ClinetType,
            string Melvovex_TalbeTra_Character,
            string Melvovex_TalbeTra_Vocation,
            string Melvovex_TalbeTra_Relation,
            string Melvovex_TalbeTra_Employee,
            string Melvovex_TalbeTra_FirstTime,
            string Melvovex_TalbeTra_LatelyTime,
            string Melvovex_TalbeTra_Country,
            string Melvovex_TalbeTra_Provine,
            string Melvovex_TalbeTra_Region,
            string Melvovex_TalbeTra_City,
            string Melvovex_TalbeTra_Phone,
            string Melvovex_TalbeTra_Fax,
            string Melvovex_TalbeTra_Email,
            string Melvovex_TalbeTra_URL,
            string Melvovex_TalbeTra_Address,
            string Melvovex_TalbeTra_Postnum,
            string Melvovex_TalbeTra_Mproduct,
            string Melvovex_TalbeTra_Muser,
            string Melvovex_TalbeTra_Pdetp,
            string Melvovex_TalbeTra_Mdept,
            string Melvovex_TalbeTra_Corporation,
            string Melvovex_TalbeTra_Manager,
            int Melvovex_TalbeTra_Peoples,
            double Melvovex_TalbeTra_Turnover,
            string Melvovex_TalbeTra_RegTime,
            string Melvovex_TalbeTra_Bank,
            string Melvovex_TalbeTra_BankAccount,
            string Melvovex_TalbeTra_Fstatus,
            string Melvovex_TalbeTra_Farea,
            string Melvovex_TalbeTra_Tax,
            string Melvovex_TalbeTra_Info,
            string Melvovex_TalbeTra_Department,
            string Melvovex_TalbeTra_Time,
            string Melvovex_TalbeTra_Recorder,
            string strA,
            string strB,
            string strC,
            string strD,
            string strE,
            string strF,
            string strG,
            string strH,
            decimal decA,
            decimal decB,
            decimal decC,
            decimal decD,
            int intA,
            int intB,
            int IsProvide,
            int IsCompany,
            int IsClient,
            int IsOther,
            string dateA,
            string dateB,
            string Melvovex_TalbeTra_IsPublic,
            string DeleteFlag,
            string Locked)
        {
            WebHelp.ADOHelper ado = new WebHelp.ADOHelper();
            // Text values go inside single quotes after SqlText; numbers and the 1/0 flags are
            // concatenated bare using their default ToString; the Y/N flags are inserted as
            // passed. Info uses its own Replace, so a null Info would throw here instead of
            // passing through.
            string strsql =
                @"insert into Melvovex_TalbeTra_Client(Melvovex_TalbeTra_Name, Melvovex_TalbeTra_Linkman, Melvovex_TalbeTra_ClinetType, Melvovex_TalbeTra_Character, Melvovex_TalbeTra_Vocation, Melvovex_TalbeTra_Relation, Melvovex_TalbeTra_Employee, Melvovex_TalbeTra_FirstTime, Melvovex_TalbeTra_LatelyTime, Melvovex_TalbeTra_Country, Melvovex_TalbeTra_Provine, Melvovex_TalbeTra_Region, Melvovex_TalbeTra_City, Melvovex_TalbeTra_Phone, Melvovex_TalbeTra_Fax, Melvovex_TalbeTra_Email, Melvovex_TalbeTra_URL, Melvovex_TalbeTra_Address, Melvovex_TalbeTra_Postnum, Melvovex_TalbeTra_Mproduct, Melvovex_TalbeTra_Muser, Melvovex_TalbeTra_Pdetp, Melvovex_TalbeTra_Mdept, Melvovex_TalbeTra_Corporation, Melvovex_TalbeTra_Manager, Melvovex_TalbeTra_Peoples, Melvovex_TalbeTra_Turnover, Melvovex_TalbeTra_RegTime, Melvovex_TalbeTra_Bank, Melvovex_TalbeTra_BankAccount, Melvovex_TalbeTra_Fstatus, Melvovex_TalbeTra_Farea, Melvovex_TalbeTra_Tax, Melvovex_TalbeTra_Info, Melvovex_TalbeTra_Department, Melvovex_TalbeTra_Time, Melvovex_TalbeTra_Recorder,strA,strB,strC,strD,strE,strF,strG,strH,decA,decB,decC,decD,intA,intB,IsProvide,IsCompany,IsClient,IsOther,dateA,dateB, Melvovex_TalbeTra_IsPublic, DeleteFlag, Locked) values ('" + SqlText(Melvovex_TalbeTra_Name) + "','" + SqlText(Melvovex_TalbeTra_Linkman) + "','" + SqlText(Melvovex_TalbeTra_ClinetType) + "','" + SqlText(Melvovex_TalbeTra_Character) + "','" + SqlText(Melvovex_TalbeTra_Vocation) + "','" + SqlText(Melvovex_TalbeTra_Relation) + "','" + SqlText(Melvovex_TalbeTra_Employee) + "','" + SqlText(Melvovex_TalbeTra_FirstTime) + "','" + SqlText(Melvovex_TalbeTra_LatelyTime) + "','" + SqlText(Melvovex_TalbeTra_Country) + "','" + SqlText(Melvovex_TalbeTra_Provine) + "','" + SqlText(Melvovex_TalbeTra_Region) + "','" + SqlText(Melvovex_TalbeTra_City) + "','" + SqlText(Melvovex_TalbeTra_Phone) + "','" + SqlText(Melvovex_TalbeTra_Fax) + "','" + SqlText(Melvovex_TalbeTra_Email) + "','" + SqlText(Melvovex_TalbeTra_URL) + "','" + SqlText(Melvovex_TalbeTra_Address) + "','" + SqlText(Melvovex_TalbeTra_Postnum) + "','" + SqlText(Melvovex_TalbeTra_Mproduct) + "','" + SqlText(Melvovex_TalbeTra_Muser) + "','" + SqlText(Melvovex_TalbeTra_Pdetp) + "','" + SqlText(Melvovex_TalbeTra_Mdept) + "','" + SqlText(Melvovex_TalbeTra_Corporation) + "','" + SqlText(Melvovex_TalbeTra_Manager) + "'," + Melvovex_TalbeTra_Peoples + "," + Melvovex_TalbeTra_Turnover + ",'" + SqlText(Melvovex_TalbeTra_RegTime) + "','" + SqlText(Melvovex_TalbeTra_Bank) + "','" + SqlText(Melvovex_TalbeTra_BankAccount) + "','" + SqlText(Melvovex_TalbeTra_Fstatus) + "','" + SqlText(Melvovex_TalbeTra_Farea) + "','" + SqlText(Melvovex_TalbeTra_Tax) + "','" + Melvovex_TalbeTra_Info.Replace("'", "''") + "','" + SqlText(Melvovex_TalbeTra_Department) + "','" + SqlText(Melvovex_TalbeTra_Time) + "','" + SqlText(Melvovex_TalbeTra_Recorder) + "','" + SqlText(strA) + "','" + SqlText(strB) + "','" + SqlText(strC) + "','" + SqlText(strD) + "','" + SqlText(strE) + "','" + SqlText(strF) + "','" + SqlText(strG) + "','" + SqlText(strH) + "'," + decA + "," + decB + "," + decC + "," + decD + "," + intA + "," + intB + "," + IsProvide + "," + IsCompany + "," + IsClient + "," + IsOther + ",'" + SqlText(dateA) + "','" + SqlText(dateB) + "','" + Melvovex_TalbeTra_IsPublic + "','" + DeleteFlag + "','" + Locked + "')";
            // If ExecuteUpdate throws, the exception propagates to the calling handler, and
            // neither the log line nor the success message below is written.
            ado.ExecuteUpdate(strsql);
            // The log entry records the session user and department, the add action, and the
            // customer name appended to fixed text.
            VelsaTor.Include.Include.LogDo(Session["Name"].ToString(), "添加", Session["Department"].ToString(), "添加客户" + Melvovex_TalbeTra_Name);
            ado.DisposeD();
            Msg.Text = "已成功添加记录";
        }


        /// <summary>
        /// Builds one UPDATE that rewrites every listed column of the row whose
        /// Melvovex_TalbeTra_Id equals the given id, using the same quoting rules as AddData.
        /// Columns not on this form are untouched, and an id that matches no row changes nothing.
        /// </summary>
        private void EditData(
            int Melvovex_TalbeTra_Id,
            string Melvovex_TalbeTra_Name,
            string Melvovex_TalbeTra_Linkman,
            string Melvovex_TalbeTra_ClinetType,
            string Melvovex_TalbeTra_Character,
            string Melvovex_TalbeTra_Vocation,
            string Melvovex_TalbeTra_Relation,
            string Melvovex_TalbeTra_Employee,
            string Melvovex_TalbeTra_FirstTime,
            string Melvovex_TalbeTra_LatelyTime,
            string Melvovex_TalbeTra_Country,
            string Melvovex_TalbeTra_Provine,
            string Melvovex_TalbeTra_Region,
            string Melvovex_TalbeTra_City,
            string Melvovex_TalbeTra_Phone,
            string Melvovex_TalbeTra_Fax,
            string Melvovex_TalbeTra_Email,
            string Melvovex_TalbeTra_URL,
            string Melvovex_TalbeTra_Address,
            string Melvovex_TalbeTra_Postnum,
            string Melvovex_TalbeTra_Mproduct,
            string Melvovex_TalbeTra_Muser,
            string Melvovex_TalbeTra_Pdetp,
            string Melvovex_TalbeTra_Mdept,
            string Melvovex_TalbeTra_Corporation,
            string Melvovex_TalbeTra_Manager,
            int Melvovex_TalbeTra_Peoples,
            double Melvovex_TalbeTra_Turnover,
            string Melvovex_TalbeTra_RegTime,
            string Melvovex_TalbeTra_Bank,
            string Melvovex_TalbeTra_BankAccount,
            string Melvovex_TalbeTra_Fstatus,
            string Melvovex_TalbeTra_Farea,
            string Melvovex_TalbeTra_Tax,
            string Melvovex_TalbeTra_Info,
            string Melvovex_TalbeTra_Department,
            string Melvovex_TalbeTra_Time,
            string Melvovex_TalbeTra_Recorder,
            string strA,
            string strB,
            string strC,
            string strD,
            string strE,
            string strF,
            string strG,
            string strH,
            decimal decA,
            decimal decB,
            decimal decC,
            decimal decD,
            int intA,
            int intB,
            int IsProvide,
            int IsCompany,
            int IsClient,
            int IsOther,
            string dateA,
            string dateB,
            string Melvovex_TalbeTra_IsPublic,
            string DeleteFlag,
            string Locked)
        {
            WebHelp.ADOHelper ado = new WebHelp.ADOHelper();
            string strsql =
                "update Melvovex_TalbeTra_Client set Melvovex_TalbeTra_Name='" + SqlText(Melvovex_TalbeTra_Name) + "', Melvovex_TalbeTra_Linkman='" + SqlText(Melvovex_TalbeTra_Linkman) + "', Melvovex_TalbeTra_ClinetType='" + SqlText(Melvovex_TalbeTra_ClinetType) + "', Melvovex_TalbeTra_Character='" + SqlText(Melvovex_TalbeTra_Character) + "', Melvovex_TalbeTra_Vocation='" + SqlText(Melvovex_TalbeTra_Vocation) + "', Melvovex_TalbeTra_Relation='" + SqlText(Melvovex_TalbeTra_Relation) + "', Melvovex_TalbeTra_Employee='" + SqlText(Melvovex_TalbeTra_Employee) + "', Melvovex_TalbeTra_FirstTime='" + SqlText(Melvovex_TalbeTra_FirstTime) + "', Melvovex_TalbeTra_LatelyTime='" + SqlText(Melvovex_TalbeTra_LatelyTime) + "', Melvovex_TalbeTra_Country='" + SqlText(Melvovex_TalbeTra_Country) + "', Melvovex_TalbeTra_Provine='" + SqlText(Melvovex_TalbeTra_Provine) + "', Melvovex_TalbeTra_Region='" + SqlText(Melvovex_TalbeTra_Region) + "', Melvovex_TalbeTra_City='" + SqlText(Melvovex_TalbeTra_City) + "', Melvovex_TalbeTra_Phone='" + SqlText(Melvovex_TalbeTra_Phone) + "', Melvovex_TalbeTra_Fax='" + SqlText(Melvovex_TalbeTra_Fax) + "', Melvovex_TalbeTra_Email='" + SqlText(Melvovex_TalbeTra_Email) + "', Melvovex_TalbeTra_URL='" + SqlText(Melvovex_TalbeTra_URL) + "', Melvovex_TalbeTra_Address='" + SqlText(Melvovex_TalbeTra_Address) + "', Melvovex_TalbeTra_Postnum='" + SqlText(Melvovex_TalbeTra_Postnum) + "', Melvovex_TalbeTra_Mproduct='" + SqlText(Melvovex_TalbeTra_Mproduct) + "', Melvovex_TalbeTra_Muser='" + SqlText(Melvovex_TalbeTra_Muser) + "', Melvovex_TalbeTra_Pdetp='" + SqlText(Melvovex_TalbeTra_Pdetp) + "', Melvovex_TalbeTra_Mdept='" + SqlText(Melvovex_TalbeTra_Mdept) + "', Melvovex_TalbeTra_Corporation='" + SqlText(Melvovex_TalbeTra_Corporation) + "', Melvovex_TalbeTra_Manager='" + SqlText(Melvovex_TalbeTra_Manager) + "', Melvovex_TalbeTra_Peoples=" + Melvovex_TalbeTra_Peoples + ", Melvovex_TalbeTra_Turnover=" + Melvovex_TalbeTra_Turnover + ", Melvovex_TalbeTra_RegTime='" + SqlText(Melvovex_TalbeTra_RegTime) + "', Melvovex_TalbeTra_Bank='" + SqlText(Melvovex_TalbeTra_Bank) + "', Melvovex_TalbeTra_BankAccount='" + SqlText(Melvovex_TalbeTra_BankAccount) + "', Melvovex_TalbeTra_Fstatus='" + SqlText(Melvovex_TalbeTra_Fstatus) + "', Melvovex_TalbeTra_Farea='" + SqlText(Melvovex_TalbeTra_Farea) + "', Melvovex_TalbeTra_Tax='" + SqlText(Melvovex_TalbeTra_Tax) + "', Melvovex_TalbeTra_Info='" + Melvovex_TalbeTra_Info.Replace("'", "''") + "', Melvovex_TalbeTra_Department='" + SqlText(Melvovex_TalbeTra_Department) + "', Melvovex_TalbeTra_Time='" + SqlText(Melvovex_TalbeTra_Time) + "', Melvovex_TalbeTra_Recorder='" + SqlText(Melvovex_TalbeTra_Recorder) + "', strA='" + SqlText(strA) + "', strB='" + SqlText(strB) + "', strC='" + SqlText(strC) + "', strD='" + SqlText(strD) + "', strE='" + SqlText(strE) + "', strF='" + SqlText(strF) + "', strG='" + SqlText(strG) + "', strH='" + SqlText(strH) + "', decA=" + decA + ", decB=" + decB + ", decC=" + decC + ", decD=" + decD + ", intA=" + intA + ", intB=" + intB + ", IsProvide=" + IsProvide + ", IsCompany=" + IsCompany + ", IsClient=" + IsClient + ", IsOther=" + IsOther + ", dateA='" + SqlText(dateA) + "', dateB='" + SqlText(dateB) + "',Melvovex_TalbeTra_IsPublic='" + Melvovex_TalbeTra_IsPublic + "',DeleteFlag='" + DeleteFlag + "',Locked='" + Locked + "' where Melvovex_TalbeTra_Id=" + Melvovex_TalbeTra_Id + "";
            ado.ExecuteUpdate(strsql);
            // The log stores the full UPDATE text with every single quote replaced by the
            // character “, so the logged SQL holds no single quotes when it is passed to LogDo.
            VelsaTor.Include.Include.LogDo(Session["Name"].ToString(), "修改", Session["Department"].ToString(), strsql.Replace("'", "“"));
            ado.DisposeD();
            Msg.Text = "已成功修改记录";
        }

        /// <summary>
        /// Collects entries of caption, value and check kind and lets
        /// WebHelp.Validator.ValidateList return a table with one row per failure. Any failure
        /// binds that table to DGValidate and returns false; success hides the grid and returns
        /// true, so errors from an earlier submit disappear.
        /// </summary>
        private bool ValidateCustom()
        {
            //生成一个动态数组列表对象
            System.Collections.ArrayList vList = new System.Collections.ArrayList();
            //把要验证的数据写入数组列表
            vList.Add(new WebHelp.ValidateInfo("客户名称", Melvovex_TalbeTra_Name.Text, WebHelp.CheckType.IsNotEmpty));
            // Registration date, turnover, head count, email and the two contact times are checked
            // by kind. Whether empty text passes is decided by the validator; the submit code
            // separately maps empty Peoples and Turnover to 0.
            vList.Add(new WebHelp.ValidateInfo("注册时间", Melvovex_TalbeTra_RegTime.Text, WebHelp.CheckType.IsDate));
            vList.Add(new WebHelp.ValidateInfo("年营业额", Melvovex_TalbeTra_Turnover.Text, WebHelp.CheckType.IsDecimal));
            vList.Add(new WebHelp.ValidateInfo("员工数", Melvovex_TalbeTra_Peoples.Text, WebHelp.CheckType.IsInt));
            vList.Add(new WebHelp.ValidateInfo("电子邮件", Melvovex_TalbeTra_Email.Text, WebHelp.CheckType.IsEMail));
            vList.Add(new WebHelp.ValidateInfo("第一次会谈时间", Melvovex_TalbeTra_FirstTime.Text, WebHelp.CheckType.IsDate));
            vList.Add(new WebHelp.ValidateInfo("最近联络时间", Melvovex_TalbeTra_LatelyTime.Text, WebHelp.CheckType.IsDate));

            // The four decimal and the two integer custom fields share one caption per kind, so an
            // error row does not say which of them failed.
            vList.Add(new WebHelp.ValidateInfo("数字型自定义信息格式错", decA.Text,
                WebHelp.CheckType.IsDecimal));
            vList.Add(new WebHelp.ValidateInfo("数字型自定义信息格式错", decB.Text,
                WebHelp.CheckType.IsDecimal));
            vList.Add(new WebHelp.ValidateInfo("数字型自定义信息格式错", decC.Text,
                WebHelp.CheckType.IsDecimal));
            vList.Add(new WebHelp.ValidateInfo("数字型自定义信息格式错", decD.Text,
                WebHelp.CheckType.IsDecimal));

            vList.Add(new WebHelp.ValidateInfo("整型自定义信息格式错", intA.Text,
                WebHelp.CheckType.IsInt));
            vList.Add(new WebHelp.ValidateInfo("整型自定义信息格式错", intB.Text,
                WebHelp.CheckType.IsInt));

            // Postcode is checked with IsPostCode. To change which fields are checked, add or
            // remove entries before ValidateList runs.
            vList.Add(new WebHelp.ValidateInfo("邮政编码", Melvovex_TalbeTra_Postnum.Text,
                WebHelp.CheckType.IsPostCode));
            System.Data.DataTable vDT = WebHelp.Validator.ValidateList(vList);
            //如果校验结果非空，则要显示错误结果集
            if (vDT.Rows.Count > 0)
            {
                // The error table's DefaultView is bound, so the grid lists the failures in the
                // order ValidateList produced them.
                DGValidate.DataSource = vDT.DefaultView;
                DGValidate.DataBind();
                DGValidate.Visible = true;

                return false;
            }
            DGValidate.Visible = false;
            return true;
        }
        /// <summary>
        /// Inserts the form's current values as a new row, after the same validation and name check
        /// as add. Because the name must not exist yet, copying an unchanged loaded record is
        /// refused until the user edits the name. Unlike the add path of BtSubmit, an empty
        /// employee is inserted as empty text.
        /// </summary>
        private void Btcopy_Click(object sender, System.EventArgs e)
        {
            if (!ValidateCustom())
            {

                return;
            }
            if (NotOnly(Melvovex_TalbeTra_Name.Text))
            {
                Msg.Text = "您已经输入了相同的客户名，建议您修改客户名称后再复制";
            }
            else
            {
                AddData(Melvovex_TalbeTra_Name.Text, Melvovex_TalbeTra_Linkman.Text, Melvovex_TalbeTra_ClinetType.Text, Melvovex_TalbeTra_Character.Text, Melvovex_TalbeTra_Vocation.Text, Melvovex_TalbeTra_Relation.Text, Melvovex_TalbeTra_Employee.Text, Melvovex_TalbeTra_FirstTime.Text, Melvovex_TalbeTra_LatelyTime.Text, Melvovex_TalbeTra_Country.Text, Melvovex_TalbeTra_Provine.Text, Melvovex_TalbeTra_Region.Text, Melvovex_TalbeTra_City.Text, Melvovex_TalbeTra_Phone.Text, Melvovex_TalbeTra_Fax.Text, Melvovex_TalbeTra_Email.Text, Melvovex_TalbeTra_URL.Text, Melvovex_TalbeTra_Address.Text, Melvovex_TalbeTra_Postnum.Text, Melvovex_TalbeTra_Mproduct.Text, Melvovex_TalbeTra_Muser.Text, Melvovex_TalbeTra_Pdetp.Text, Melvovex_TalbeTra_Mdept.Text, Melvovex_TalbeTra_Corporation.Text, Melvovex_TalbeTra_Manager.Text, Melvovex_TalbeTra_Peoples.Text == "" ? 0 : System.Convert.ToInt32(Melvovex_TalbeTra_Peoples.Text), Melvovex_TalbeTra_Turnover.Text == "" ? 0 : System.Convert.ToDouble(Melvovex_TalbeTra_Turnover.Text), Melvovex_TalbeTra_RegTime.Text, Melvovex_TalbeTra_Bank.Text, Melvovex_TalbeTra_BankAccount.Text, Melvovex_TalbeTra_Fstatus.Text, Melvovex_TalbeTra_Farea.Text, Melvovex_TalbeTra_Tax.Text, Melvovex_TalbeTra_Info.Text, Melvovex_TalbeTra_Department.Text, Melvovex_TalbeTra_Time.Text, Melvovex_TalbeTra_Recorder.Text, strA.Text, strB.Text, strC.Text, strD.Text, strE.Text, strF.Text, strG.Text, strH.Text, Convert.ToDecimal(decA.Text), Convert.ToDecimal(decB.Text), Convert.ToDecimal(decC.Text), Convert.ToDecimal(decD.Text), Convert.ToInt32(intA.Text), Convert.ToInt32(intB.Text), IsProvide.Checked ? 1 : 0, IsCompany.Checked ? 1 : 0, IsClient.Checked ? 1 : 0, IsOther.Checked ? 1 : 0, dateA.Text, dateB.Text, Melvovex_TalbeTra_IsPublic.Checked ? "Y" : "N", DeleteFlag.Checked ? "Y" : "N", Locked.Checked ? "Y" : "N");
                Msg.Text = "已成功复制记录";
                // posttype "c" marks a copy for Isok.aspx; postnew and postlist are the same add
                // and list links the other save paths use.
                Session["posttype"] = "c";
                Session["postnew"] = "../Cl/ClEdit.aspx?mode=add";
                Session["postlist"] = "../Cl/Cl.aspx";
                Response.Redirect("../include/Isok.aspx");
            }
        }

        /// <summary>
        /// Opens Analyse.aspx in the same folder.
        /// </summary>
        private void Btsearch_Click(object sender, System.EventArgs e)
        {
            Response.Redirect("Analyse.aspx");
        }

        /// <summary>
        /// Each time-jump button opens TimePast.aspx with StrTime set to its field's text wrapped
        /// in single quotes, appended as-is without URL encoding.
        /// </summary>
        private void ImageButton1_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            Response.Redirect("../include/TimePast.aspx?StrTime='" + Melvovex_TalbeTra_FirstTime.Text + "'");
        }

        private void Imagebutton2_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            Response.Redirect("../include/TimePast.aspx?StrTime='" + Melvovex_TalbeTra_LatelyTime.Text + "'");
        }

        private void Imagebutton3_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            Response.Redirect("../include/TimePast.aspx?StrTime='" + Melvovex_TalbeTra_RegTime.Text + "'");
        }

        private void Imagebutton4_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            Response.Redirect("../include/TimePast.aspx?StrTime='" + Melvovex_TalbeTra_Time.Text + "'");
        }

        /// <summary>
        /// Opens the contact editor by the contact name in StrName, the same name-lookup style that
        /// ReadData supports on this page.
        /// </summary>
        private void ImageButton5_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            Response.Redirect("../Cl/LinkmanEdit.aspx?StrName=" + Melvovex_TalbeTra_Linkman.Text);
        }

        /// <summary>
        /// Opens the employee editor in the Human folder by the follow-up employee's name.
        /// </summary>
        private void ImageButton6_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            Response.Redirect("../Human/EmpEdit.aspx?StrName=" + Melvovex_TalbeTra_Employee.Text);
        }

        /// <summary>
        /// Opens ClientGroup.aspx in the same folder.
        /// </summary>
        private void Button3_Click(object sender, System.EventArgs e)
        {
            Response.Redirect("ClientGroup.aspx");
        }

        /// <summary>
        /// Toggles Panel2's visibility from its current state.
        /// </summary>
        private void Button4_Click(object sender, System.EventArgs e)
        {
            Panel2.Visible = !Panel2.Visible;
        }

        private void ClientEdit_Unload(object sender, System.EventArgs e)
        {

        }

        /// <summary>
        /// 访问Wsdn_TalbeTra_Note,绑定所有备忘
        /// </summary>
        private void BindDbGridNote()
        {

            // Selects this record's notes: DeleteFlag N, the type literal that Button6_Click also
            // writes, and an object id equal to the id textbox compared as quoted text, newest
            // first.
            string strsql = "select * from Melvovex_TalbeTra_Note where DeleteFlag='N' and Melvovex_TalbeTra_Type='客户' and Melvovex_TalbeTra_ObjectId='" + SqlText(Melvovex_TalbeTra_Id.Text) + "'";
            strsql += " order by Melvovex_TalbeTra_Time desc";
            DataSet ds = new DataSet();
            WebHelp.ADOHelper ado = new WebHelp.ADOHelper();
            // ExecuteGet returns a DataSet, and only its first table is bound below.
            ds = ado.ExecuteGet(strsql);
            ado.DisposeD();
            // The page size comes from Session["PageSizeS"]; a missing or non-numeric entry throws
            // here. Rebinding on each call lets a new or deleted note show at once.
            DataGridNote.PageSize = System.Convert.ToInt32(Session["PageSizeS"].ToString());
            DataGridNote.DataSource = ds.Tables[0].DefaultView;
            DataGridNote.DataBind();
        }

        /// <summary>
        /// Adds a note for the loaded record with the current user, department and server time,
        /// status 备忘 and DeleteFlag N, then rebinds so it appears first in the newest-first list.
        /// </summary>
        private void Button6_Click(object sender, System.EventArgs e)
        {
            WebHelp.ADOHelper ado = new WebHelp.ADOHelper();
            string strsql = "insert into Melvovex_TalbeTra_Note(Melvovex_TalbeTra_Name,Melvovex_TalbeTra_Type,Melvovex_TalbeTra_ObjectId,Melvovex_TalbeTra_Employee,Melvovex_TalbeTra_Department,Melvovex_TalbeTra_Time,Melvovex_TalbeTra_Status,DeleteFlag) values ('" + SqlText(TextBox1.Text) + "','客户','" + SqlText(Melvovex_TalbeTra_Id.Text) + "','" + Session["Name"] + "','" + Session["Department"] + "','" + System.DateTime.Now.ToString() + "','备忘','N')";
            ado.ExecuteUpdate(strsql);
            ado.DisposeD();
            Msg.Text = "已成功发表备忘！";
            BindDbGridNote();
        }

        /// <summary>
        /// A DataGrid does not page on its own: this handler stores the new page index and rebinds,
        /// so the grid renders that page from fresh data.
        /// </summary>
        private void DataGridNote_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
        {
            DataGridNote.CurrentPageIndex = e.NewPageIndex;
            BindDbGridNote();
        }

        /// <summary>
        /// Sends the user to the upload page with the record id, this page's full URL encoded as
        /// one query value, and a filetype that matches the type BindDbGridFile filters on.
        /// </summary>
        private void BtFile_Click(object sender, System.EventArgs e)
        {
            Response.Redirect("../include/fileup.aspx?thisid=" + Melvovex_TalbeTra_Id.Text + "&url=" + Server.UrlEncode(Request.Url.AbsoluteUri) + "&filetype=客户&Status=相关文件");
        }

        private void BindDbGridFile()
        {

            // Same pattern as BindDbGridNote, against Melvovex_TalbeTra_Url: this record's files
            // with DeleteFlag N and the client type, newest first.
            string strsql = "select * from Melvovex_TalbeTra_Url where DeleteFlag='N' and Melvovex_TalbeTra_Type='客户' and Melvovex_TalbeTra_ObjectId='" + SqlText(Melvovex_TalbeTra_Id.Text) + "'";
            strsql += " order by Melvovex_TalbeTra_Time desc";
            DataSet ds = new DataSet();
            WebHelp.ADOHelper ado = new WebHelp.ADOHelper();
            ds = ado.ExecuteGet(strsql);
            ado.DisposeD();
            // Shares Session["PageSizeS"] with the note grid, so both grids page by the same size.
            DataGridFile.PageSize = System.Convert.ToInt32(Session["PageSizeS"].ToString());
            DataGridFile.DataSource = ds.Tables[0].DefaultView;
            DataGridFile.DataBind();
        }

        /// <summary>
        /// Removes the clicked row from Melvovex_TalbeTra_Url by the id in the item's first cell,
        /// deleting it outright instead of setting DeleteFlag, then rebinds the grid.
        /// </summary>
        private void DataGridFile_DeleteCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
        {
            WebHelp.ADOHelper ado = new WebHelp.ADOHelper();
            string strsql = "delete  from Melvovex_TalbeTra_Url where  Melvovex_TalbeTra_Id=" + e.Item.Cells[0].Text;
            ado.ExecuteUpdate(strsql);
            ado.DisposeD();
            BindDbGridFile();
        }

        /// <summary>
        /// Removes the clicked note from Melvovex_TalbeTra_Note by the id in the first cell,
        /// deleting it outright instead of setting DeleteFlag, then rebinds the note grid.
        /// </summary>
        private void DataGridNote_DeleteCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
        {
            WebHelp.ADOHelper ado = new WebHelp.ADOHelper();
            string strsql = "delete  from Melvovex_TalbeTra_Note where  Melvovex_TalbeTra_Id=" + e.Item.Cells[0].Text;
            ado.ExecuteUpdate(strsql);
            ado.DisposeD();
            BindDbGridNote();
        }

        /// <summary>
        /// Toggles Panel4's visibility from its current state.
        /// </summary>
        private void Button7_Click(object sender, System.EventArgs e)
        {
            Panel4.Visible = !Panel4.Visible;
        }

        /// <summary>
        /// Reads the custom-field captions for the client table from Melvovex_TalbeTra_Field into
        /// the custom Labels. If several rows match, the last one read wins; if none match, the
        /// Labels keep their markup text. Exceptions are shown in Msg.
        /// </summary>
        private void BindLabel()
        {
            //读取数据库中对应的数据
            string strsql = "";
            strsql = "select * from  [Melvovex_TalbeTra_Field] where Atype='Melvovex_TalbeTra_Client'";
            try
            {
                WebHelp.ADOHelper ado = new WebHelp.ADOHelper();
                System.Data.OleDb.OleDbDataReader read = ado.ExecuteRead(strsql);
                while (read.Read())
                {
                    LabelstrA.Text = read["strA"].ToString();

                    LabelstrB.Text = read["strB"].ToString();
                    LabelstrC.Text = read["strC"].ToString();
                    LabelstrD.Text = read["strD"].ToString();
                    LabelstrE.Text = read["strE"].ToString();
                    LabelstrF.Text = read["strF"].ToString();
                    LabelstrG.Text = read["strG"].ToString();
                    LabelstrH.Text = read["strH"].ToString();
                    LabeldecA.Text = read["decA"].ToString();
                    LabeldecB.Text = read["decB"].ToString();
                    LabeldecC.Text = read["decC"].ToString();
                    LabeldecD.Text = read["decD"].ToString();
                    LabeldateA.Text = read["dateA"].ToString();
                    LabeldateB.Text = read["dateB"].ToString();
                    LabelintA.Text = read["intA"].ToString();
                    LabelintB.Text = read["intB"].ToString();
                }

                read.Close();

            }
            catch (System.Exception ex)
            {
                Msg.Text = ex.Message.ToString();
            }
        }
        #endregion
    }
}
