/*
 * Code-behind for a single work-form page that creates, edits, copies and prints one record in the
 * Melvovex_TalbeTra_WorkForm table, and lists the notes and attached files tied to that record. On
 * the first load, a mode=add query fills in defaults; any other request calls ReadData to fill the
 * controls from the row named by the id query value. In both modes the notes and files grids are
 * then bound, filtered by the text of the Melvovex_TalbeTra_Id box. Submit and copy run
 * ValidateCustom first, then AddData or EditData, which build SQL text with the Quote and Number
 * helpers. They then set three Session keys and redirect to a confirmation page. Print flattens
 * the filled-in fields into a two-column DataTable held in Session, and the Id box is the shared
 * state that links the form to its record, notes and files.
 */
namespace VelsaTor.Crm
{
    using System;
    using System.Collections;
    using System.Data;
    using System.Data.OleDb;
    using System.Web;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.HtmlControls;
    using WebHelp;
    using FreeTextBoxControls;

    public class WorkFormEdit : System.Web.UI.Page
    {
        protected System.Web.UI.WebControls.Button Button1;
        protected System.Web.UI.WebControls.Label Label2;
        /// <summary>
        /// Holds the record key. ReadData fills it, EditData reads it back with Convert.ToInt32 for
        /// its where clause, and the note, file and upload actions pass its text on as the object
        /// id. It stays empty in add mode.
        /// </summary>
        protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Id;
        protected System.Web.UI.WebControls.Label Label3;
        protected System.Web.UI.WebControls.Label Label5;
        protected System.Web.UI.WebControls.Label Label4;
        protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Address;
        protected System.Web.UI.WebControls.Label Label7;
        protected System.Web.UI.WebControls.Label Label10;
        protected System.Web.UI.WebControls.Label Label9;
        protected System.Web.UI.WebControls.Label Label8;
        protected System.Web.UI.WebControls.Label Label15;
        protected System.Web.UI.WebControls.Label Label14;
        protected System.Web.UI.WebControls.Label Label13;
        protected System.Web.UI.WebControls.Label Label12;
        protected System.Web.UI.WebControls.Label Label6;
        protected System.Web.UI.WebControls.Label Label16;
        protected System.Web.UI.WebControls.ImageButton ImageButton1;

        protected System.Web.UI.WebControls.Panel Panel1;
        protected System.Web.UI.WebControls.Button Button5;
        /// <summary>
        /// Toggled by Button5. Page_Load shows it on the first load in both modes.
        /// </summary>
        protected System.Web.UI.WebControls.Panel Panel3;
        protected System.Web.UI.WebControls.Button BtSubmit;
        protected System.Web.UI.WebControls.Button Btcopy;
        protected System.Web.UI.WebControls.Button Button2;
        protected System.Web.UI.WebControls.Button BtPrint;
        protected System.Web.UI.WebControls.Button BtFile;
        /// <summary>
        /// Status line shared by every action: success text from AddData, EditData and Button6, the
        /// exception message from ReadData, and the money format error from ValidateCustom.
        /// </summary>
        protected System.Web.UI.WebControls.Label Msg;
        protected System.Web.UI.WebControls.Label Label35;
        protected System.Web.UI.WebControls.TextBox TextBox1;
        protected System.Web.UI.WebControls.Button Button6;
        protected System.Web.UI.WebControls.DataGrid DataGridNote;
        protected System.Web.UI.WebControls.Label Label40;
        protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Client;
        protected System.Web.UI.WebControls.Label Label1;
        protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Reason;
        protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Type;
        protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Linkman;
        protected System.Web.UI.WebControls.Label Label17;
        protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Way;
        protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Phone;
        protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_PerTime;
        protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_StartTime;
        protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_EndTime;
        protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Employee;
        protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Product;
        protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_ProductSer;
        protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_BuyTime;
        protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_ProductInfo;
        protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Money;
        protected System.Web.UI.WebControls.Label Label11;
        protected System.Web.UI.WebControls.Label Label18;
        protected System.Web.UI.WebControls.TextBox TextBox2;
        protected System.Web.UI.WebControls.Label Label20;
        protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_FeedBack;
        protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Time;
        /// <summary>
        /// Each of the checkboxes Isback through Melvovex_TalbeTra_IsPublic is stored as the string
        /// "Y" when checked and "N" when not. ReadData ticks a box only when the stored value is
        /// exactly "Y".
        /// </summary>
        protected System.Web.UI.WebControls.CheckBox Isback;
        protected System.Web.UI.WebControls.CheckBox IsComplete;
        protected System.Web.UI.WebControls.CheckBox DeleteFlag;
		/// <summary>
		/// When this is checked after the first load's ReadData, Page_Load disables BtSubmit, so a
		/// locked record can't be saved from this page. Copy and print stay enabled.
		/// </summary>
		protected System.Web.UI.WebControls.CheckBox Locked;
        protected System.Web.UI.WebControls.CheckBox Melvovex_TalbeTra_IsPublic;
        protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_MoneyInfo;
        protected System.Web.UI.WebControls.Label LabelCF;
        /// <summary>
        /// Rich-text editor whose Text goes into the SQL with single quotes doubled directly, not
        /// through Quote. BtPrint_Click HtmlDecodes it before putting it in the print table.
        /// </summary>
        protected FreeTextBoxControls.FreeTextBox Melvovex_TalbeTra_Info;
		/// <summary>
		/// Selected index 0 sends printing to PrintInfo.aspx. Any other index sends it to
		/// PrintInfoWord.aspx.
		/// </summary>
		protected System.Web.UI.WebControls.DropDownList PrintList;
        /// <summary>
        /// Bound to the add_x column. Add mode starts it at "0", and Number turns any non-integer
        /// text into 0 before it reaches the SQL.
        /// </summary>
        protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Clientid;
		/// <summary>
		/// Shows the failure rows that Validator returns. It is visible only while validation is
		/// failing.
		/// </summary>
		protected System.Web.UI.WebControls.DataGrid DGValidate;
        protected System.Web.UI.WebControls.DataGrid DataGridFile; 

        /// <summary>
        /// Runs all setup only on the first request. Postbacks keep control values from view state,
        /// so reloading here would overwrite what the user typed.
        /// </summary>
        private void Page_Load(object sender, System.EventArgs e)
        {
            // 在此处放置用户代码以初始化页面
            if (!IsPostBack) 
            {
                // Only the exact value "add" selects add mode. A missing or different mode value
                // falls through to edit mode, and the same test picks insert or update again on
                // submit.
                if (Request.QueryString["mode"] == "add") 
                {
                    BtSubmit.Text = "添加派工单";
                    Panel3.Visible = true;
                    // Printing is off for a new record, because nothing has been saved yet.
                    BtPrint.Enabled = false;

                    // Seeds Money with "0" so that ValidateCustom's double parse passes unless the
                    // user changes it.
                    Melvovex_TalbeTra_Money.Text = "0";
                    Melvovex_TalbeTra_Time.Text = DateTime.Now.ToString();
                    LabelCF.Visible = false;
                    // Seeds the client id with "0", which Number passes through unchanged into
                    // add_x.
                    Melvovex_TalbeTra_Clientid.Text = "0";
                }
                else
                {				
                    BtSubmit.Text = "修改派工单";
                    Panel3.Visible = true;
                    // A missing id query value is null, not "", so it still calls ReadData. There
                    // Number turns it into 0.
                    if (Request.QueryString["id"] != "")
                        ReadData();
                }
                // Both grids bind in every mode. In add mode the Id box is empty, so the filters
                // match only rows whose object id is the empty string.
                BindDbGridNote();
                BindDbGridFile();

				// Checked after ReadData so that the stored lock state decides it. In add mode the
				// box keeps its designer default.
				if( Locked.Checked )
					BtSubmit.Enabled = false;
            }
        }

        #region Web 窗体设计器生成的代码
        override protected void OnInit(EventArgs e)
        {
            //
            // CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
            //
            InitializeComponent();
            // InitializeComponent runs before base.OnInit so that the Load handler is attached
            // before the Load event is raised.
            base.OnInit(e);
        }
		
        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {    
            this.Button1.Click += new System.EventHandler(this.Button1_Click);
            this.Melvovex_TalbeTra_MoneyInfo.TextChanged += new System.EventHandler(this.Melvovex_TalbeTra_MoneyInfo_TextChanged);
            this.Button5.Click += new System.EventHandler(this.Button5_Click);
            this.BtSubmit.Click += new System.EventHandler(this.BtSubmit_Click);
            this.Btcopy.Click += new System.EventHandler(this.Btcopy_Click);
            this.Button2.Click += new System.EventHandler(this.Button2_Click);
            this.BtPrint.Click += new System.EventHandler(this.BtPrint_Click);
            this.BtFile.Click += new System.EventHandler(this.BtFile_Click);
            this.Button6.Click += new System.EventHandler(this.Button6_Click);
            this.Load += new System.EventHandler(this.Page_Load);
        }
        #endregion

        /// <summary>
        /// Turns any value into a SQL string literal body by doubling each single quote, so O'Neil
        /// becomes O''Neil. Convert.ToString turns a null object into an empty string, so missing
        /// Session values become ''.
        /// </summary>
        private static string Quote(object value)
        {
            return Convert.ToString(value).Replace("'", "''");
        }

        /// <summary>
        /// Makes an integer literal for SQL. TryParse accepts an optional sign and surrounding
        /// spaces, so " 42 " gives "42". Empty, non-numeric or out-of-range text such as "abc" or
        /// "99999999999" gives "0".
        /// </summary>
        private static string Number(string value)
        {
            int number;
            return int.TryParse(value, out number) ? number.ToString() : "0";
        }

        private void Button1_Click(object sender, System.EventArgs e)
		{
			// Shows or hides Panel1. The state survives postbacks through view state.
			Panel1.Visible = !(Panel1.Visible);		
		
		}

        

        
    
        private void Button5_Click(object sender, System.EventArgs e)
		{
			Panel3.Visible = !(Panel3.Visible);		
		
		}



        /// <summary>
        /// Loads one work-form row into the controls, using the id query value passed through
        /// Number. If no row matches, the controls keep their designer values. If several rows came
        /// back, the last one read would win. Any exception is shown in Msg instead of being
        /// thrown.
        /// </summary>
        private void ReadData()
        {
            string strSql = "";
            string tempid = Request.QueryString["id"];

            strSql = "select * from  [Melvovex_TalbeTra_WorkForm] where  Id=" + Number(tempid);
		
            ADOHelper myado = null;
            OleDbDataReader dr = null;
            try
            {
                myado = new ADOHelper();
                dr = myado.ExecuteRead(strSql);
			
                while (dr.Read())
                {
                    Melvovex_TalbeTra_Id.Text=dr["Id"].ToString();
                    Melvovex_TalbeTra_Address.Text=dr["Melvovex_TalbeTra_Address"].ToString();
                    Melvovex_TalbeTra_Info.Text=dr["Melvovex_TalbeTra_Info"].ToString();
                    Melvovex_TalbeTra_Client.Text=dr["Melvovex_TalbeTra_Client"].ToString();
                    // The client id control maps to the add_x column, which AddData and EditData
                    // write back.
                    Melvovex_TalbeTra_Clientid.Text=dr["add_x"].ToString();
                    Melvovex_TalbeTra_Reason.Text=dr["Melvovex_TalbeTra_Reason"].ToString();
                    Melvovex_TalbeTra_Type.Text=dr["Melvovex_TalbeTra_Type"].ToString();
                    Melvovex_TalbeTra_Linkman.Text=dr["Melvovex_TalbeTra_Linkman"].ToString();
                    Melvovex_TalbeTra_Way.Text=dr["Melvovex_TalbeTra_Way"].ToString();
                    Melvovex_TalbeTra_Phone.Text=dr["Melvovex_TalbeTra_Phone"].ToString();
                    Melvovex_TalbeTra_PerTime.Text=dr["Melvovex_TalbeTra_PerTime"].ToString();
                    Melvovex_TalbeTra_StartTime.Text=dr["Melvovex_TalbeTra_StartTime"].ToString();
                    Melvovex_TalbeTra_EndTime.Text=dr["Melvovex_TalbeTra_EndTime"].ToString();
                    Melvovex_TalbeTra_Employee.Text=dr["Melvovex_TalbeTra_Employee"].ToString();
                    Melvovex_TalbeTra_Product.Text=dr["Melvovex_TalbeTra_Product"].ToString();
                    Melvovex_TalbeTra_ProductSer.Text=dr["Melvovex_TalbeTra_ProductSer"].ToString();
                    Melvovex_TalbeTra_BuyTime.Text=dr["Melvovex_TalbeTra_BuyTime"].ToString();
                    Melvovex_TalbeTra_ProductInfo.Text=dr["Melvovex_TalbeTra_ProductInfo"].ToString();
                    Melvovex_TalbeTra_Money.Text=dr["Melvovex_TalbeTra_Money"].ToString();
                    Melvovex_TalbeTra_FeedBack.Text=dr["Melvovex_TalbeTra_FeedBack"].ToString();
                    Melvovex_TalbeTra_Time.Text=dr["Melvovex_TalbeTra_Time"].ToString();
                    // Any value other than the exact string "Y", including an empty value or a
                    // database null, leaves the box unchecked.
                    if("Y"==dr["DeleteFlag"].ToString())
                        DeleteFlag.Checked=true;
                    else
                        DeleteFlag.Checked=false;
                    if("Y"==dr["Isback"].ToString())
                        Isback.Checked=true;
                    else
                        Isback.Checked=false;
                    if("Y"==dr["IsComplete"].ToString())
                        IsComplete.Checked=true;
                    else
                        IsComplete.Checked=false;
                    if("Y"==dr["Locked"].ToString())
                        Locked.Checked=true;
                    else
                        Locked.Checked=false;
                    Melvovex_TalbeTra_IsPublic.Checked="Y"==dr["Melvovex_TalbeTra_IsPublic"].ToString();
                
                }
                // Closing here is repeated in finally. The IsClosed check there keeps a second
                // Close from running when this line has already closed the reader.
                dr.Close();
            }
            catch(Exception ee)
            {
                Msg.Text = ee.Message.ToString();
            }
            finally
            {
                // Runs on both success and failure, so the reader and helper are released even
                // when a column lookup throws.
                if (dr != null && !dr.IsClosed)
                    dr.Close();
                if (myado != null)
                    myado.DisposeD();
            }
        }
        /// <summary>
        /// Saves the form. Validation must pass first, then the mode query value chooses insert or
        /// update. Each branch then records the outcome in Session and leaves the page by redirect.
        /// </summary>
        private void BtSubmit_Click(object sender, System.EventArgs e)
        {
			if( !ValidateCustom() )
				return;
			
            if (Request.QueryString["mode"] == "add")
            {
                // Money is converted to a double here only after ValidateCustom has confirmed it
                // parses. The checkboxes are flattened to "Y" or "N" in the same order as
                // AddData's parameters.
                AddData(Melvovex_TalbeTra_Address.Text,Melvovex_TalbeTra_MoneyInfo.Text,Melvovex_TalbeTra_Info.Text,Melvovex_TalbeTra_Client.Text,Melvovex_TalbeTra_Clientid.Text,Melvovex_TalbeTra_Reason.Text,Melvovex_TalbeTra_Type.Text,Melvovex_TalbeTra_Linkman.Text,Melvovex_TalbeTra_Way.Text,Melvovex_TalbeTra_Phone.Text,Melvovex_TalbeTra_PerTime.Text,Melvovex_TalbeTra_StartTime.Text,Melvovex_TalbeTra_EndTime.Text,Melvovex_TalbeTra_Employee.Text,Melvovex_TalbeTra_Product.Text,Melvovex_TalbeTra_ProductSer.Text,Melvovex_TalbeTra_BuyTime.Text,Melvovex_TalbeTra_ProductInfo.Text,Convert.ToDouble(Convert.ToDouble(Melvovex_TalbeTra_Money.Text)),Melvovex_TalbeTra_FeedBack.Text,Melvovex_TalbeTra_Time.Text,Isback.Checked?"Y":"N",IsComplete.Checked?"Y":"N",Locked.Checked?"Y":"N",Melvovex_TalbeTra_IsPublic.Checked?"Y":"N",DeleteFlag.Checked?"Y":"N");
                // posttype is "a" for add, "e" for edit and "c" for copy. postnew and postlist
                // hold the addresses for a new form and for the list, all set before the redirect
                // to Isok.aspx.
                Session["posttype"] = "a";
                Session["postnew"] = "../Cl/WorkFormEdit.aspx?mode=add";
                Session["postlist"]="../Cl/WorkForm.aspx";
                Response.Redirect("../include/Isok.aspx");
            }
            else
            {

                // The Id box text must be an integer here. ReadData sets it from the row, so edit
                // mode depends on ReadData having found a record on the first load.
                EditData(Convert.ToInt32(Melvovex_TalbeTra_Id.Text),Melvovex_TalbeTra_Address.Text,Melvovex_TalbeTra_MoneyInfo.Text,Melvovex_TalbeTra_Info.Text,Melvovex_TalbeTra_Client.Text,Melvovex_TalbeTra_Clientid.Text,Melvovex_TalbeTra_Reason.Text,Melvovex_TalbeTra_Type.Text,Melvovex_TalbeTra_Linkman.Text,Melvovex_TalbeTra_Way.Text,Melvovex_TalbeTra_Phone.Text,Melvovex_TalbeTra_PerTime.Text,Melvovex_TalbeTra_StartTime.Text,Melvovex_TalbeTra_EndTime.Text,Melvovex_TalbeTra_Employee.Text,Melvovex_TalbeTra_Product.Text,Melvovex_TalbeTra_ProductSer.Text,Melvovex_TalbeTra_BuyTime.Text,Melvovex_TalbeTra_ProductInfo.Text,Convert.ToDouble(Melvovex_TalbeTra_Money.Text),Melvovex_TalbeTra_FeedBack.Text,Melvovex_TalbeTra_Time.Text,Isback.Checked?"Y":"N",IsComplete.Checked?"Y":"N",Locked.Checked?"Y":"N",Melvovex_TalbeTra_IsPublic.Checked?"Y":"N",DeleteFlag.Checked?"Y":"N");              
                Session["posttype"] = "e";
                Session["postnew"] = "../Cl/WorkFormEdit.aspx?mode=add";
                Session["postlist"]="../Cl/WorkForm.aspx";
                Response.Redirect("../include/Isok.aspx");

            }
        }

        /// <summary>
        /// Builds one insert statement of 26 columns and runs it. The column list and the value
        /// list are matched by position, so adding or moving a field means editing both lists, the
        /// parameters and every caller together. Text values are wrapped in quotes after Quote.
        /// add_x and Money go in unquoted: add_x as Number's integer text and Money as the double's
        /// string form, so 12.5 appears as 12.5.
        /// </summary>
        private void AddData(
            string Melvovex_TalbeTra_Address,
            string Melvovex_TalbeTra_MoneyInfo,
            string Melvovex_TalbeTra_Info,
            string Melvovex_TalbeTra_Client,
            string Melvovex_TalbeTra_Clientid,
            string Melvovex_TalbeTra_Reason,
            string Melvovex_TalbeTra_Type,
            string Melvovex_TalbeTra_Linkman,
            string Melvovex_TalbeTra_Way,
            string Melvovex_TalbeTra_Phone,
            string Melvovex_TalbeTra_PerTime,
            string Melvovex_TalbeTra_StartTime,
            string Melvovex_TalbeTra_EndTime,
            string Melvovex_TalbeTra_Employee,
            string Melvovex_TalbeTra_Product,
            string Melvovex_TalbeTra_ProductSer,
            string Melvovex_TalbeTra_BuyTime,
            string Melvovex_TalbeTra_ProductInfo,
            double Melvovex_TalbeTra_Money,
            string Melvovex_TalbeTra_FeedBack,
            string Melvovex_TalbeTra_Time,
            string Isback,
            string IsComplete,
            string Locked,
            string Melvovex_TalbeTra_IsPublic,
            string DeleteFlag)
        {
            ADOHelper myado = new ADOHelper();
            string strSql = "insert into Melvovex_TalbeTra_WorkForm(Melvovex_TalbeTra_Address,Melvovex_TalbeTra_MoneyInfo,Melvovex_TalbeTra_Info,Melvovex_TalbeTra_Client,add_x,Melvovex_TalbeTra_Reason,Melvovex_TalbeTra_Type,Melvovex_TalbeTra_Linkman,Melvovex_TalbeTra_Way,Melvovex_TalbeTra_Phone,Melvovex_TalbeTra_PerTime,Melvovex_TalbeTra_StartTime,Melvovex_TalbeTra_EndTime,Melvovex_TalbeTra_Employee,Melvovex_TalbeTra_Product,Melvovex_TalbeTra_ProductSer,Melvovex_TalbeTra_BuyTime,Melvovex_TalbeTra_ProductInfo,Melvovex_TalbeTra_Money,Melvovex_TalbeTra_FeedBack,Melvovex_TalbeTra_Time,Isback,IsComplete,Locked,Melvovex_TalbeTra_IsPublic,DeleteFlag) values ('" + Quote(Melvovex_TalbeTra_Address) + "','" + Quote(Melvovex_TalbeTra_MoneyInfo) + "','" + Melvovex_TalbeTra_Info.Replace("'", "''") + "','" + Quote(Melvovex_TalbeTra_Client) + "'," + Number(Melvovex_TalbeTra_Clientid) + ",'" + Quote(Melvovex_TalbeTra_Reason) + "','" + Quote(Melvovex_TalbeTra_Type) + "','" + Quote(Melvovex_TalbeTra_Linkman) + "','" + Quote(Melvovex_TalbeTra_Way) + "','" + Quote(Melvovex_TalbeTra_Phone) + "','" + Quote(Melvovex_TalbeTra_PerTime) + "','" + Quote(Melvovex_TalbeTra_StartTime) + "','" + Quote(Melvovex_TalbeTra_EndTime) + "','" + Quote(Melvovex_TalbeTra_Employee) + "','" + Quote(Melvovex_TalbeTra_Product) + "','" + Quote(Melvovex_TalbeTra_ProductSer) + "','" + Quote(Melvovex_TalbeTra_BuyTime) + "','" + Quote(Melvovex_TalbeTra_ProductInfo) + "'," + Melvovex_TalbeTra_Money + ",'" + Quote(Melvovex_TalbeTra_FeedBack) + "','" + Quote(Melvovex_TalbeTra_Time) + "','" + Quote(Isback) + "','" + Quote(IsComplete) + "','" + Quote(Locked) + "','" + Quote(Melvovex_TalbeTra_IsPublic) + "','" + Quote(DeleteFlag) + "')";
            myado.ExecuteUpdate(strSql);
            myado.DisposeD();
			// Set after the insert returns. Both callers redirect right afterward.
			Msg.Text = "已成功添加记录";
        }
        /// <summary>
        /// Writes every form field back to the row whose Id matches, using the same per-column
        /// quoting as AddData: add_x through Number, Money as a bare double, and all other fields
        /// as quoted text. All 26 fields are overwritten on every save, so any field left blank on
        /// the form is stored blank.
        /// </summary>
        private void EditData(int Id,
            string Melvovex_TalbeTra_Address,
            string Melvovex_TalbeTra_MoneyInfo,
            string Melvovex_TalbeTra_Info,
            string Melvovex_TalbeTra_Client,
            string Melvovex_TalbeTra_Clientid,
            string Melvovex_TalbeTra_Reason,
            string Melvovex_TalbeTra_Type,
            string Melvovex_TalbeTra_Linkman,
            string Melvovex_TalbeTra_Way,
            string Melvovex_TalbeTra_Phone,
            string Melvovex_TalbeTra_PerTime,
            string Melvovex_TalbeTra_StartTime,
            string Melvovex_TalbeTra_EndTime,
            string Melvovex_TalbeTra_Employee,
            string Melvovex_TalbeTra_Product,
            string Melvovex_TalbeTra_ProductSer,
            string Melvovex_TalbeTra_BuyTime,
            string Melvovex_TalbeTra_ProductInfo,
            double Melvovex_TalbeTra_Money,
            string Melvovex_TalbeTra_FeedBack,
            string Melvovex_TalbeTra_Time,
            string Isback,
            string IsComplete,
            string Locked,
            string Melvovex_TalbeTra_IsPublic,
            string DeleteFlag)
        {
            ADOHelper myado = new ADOHelper();
            string strSql = "update Melvovex_TalbeTra_WorkForm set Melvovex_TalbeTra_Address='" + Quote(Melvovex_TalbeTra_Address) + "',Melvovex_TalbeTra_MoneyInfo='" + Quote(Melvovex_TalbeTra_MoneyInfo) + "',Melvovex_TalbeTra_Info='" + Melvovex_TalbeTra_Info.Replace("'", "''") + "',Melvovex_TalbeTra_Client='" + Quote(Melvovex_TalbeTra_Client) + "',add_x=" + Number(Melvovex_TalbeTra_Clientid) + ",Melvovex_TalbeTra_Reason='" + Quote(Melvovex_TalbeTra_Reason) + "',Melvovex_TalbeTra_Type='" + Quote(Melvovex_TalbeTra_Type) + "',Melvovex_TalbeTra_Linkman='" + Quote(Melvovex_TalbeTra_Linkman) + "',Melvovex_TalbeTra_Way='" + Quote(Melvovex_TalbeTra_Way) + "',Melvovex_TalbeTra_Phone='" + Quote(Melvovex_TalbeTra_Phone) + "',Melvovex_TalbeTra_PerTime='" + Quote(Melvovex_TalbeTra_PerTime) + "',Melvovex_TalbeTra_StartTime='" + Quote(Melvovex_TalbeTra_StartTime) + "',Melvovex_TalbeTra_EndTime='" + Quote(Melvovex_TalbeTra_EndTime) + "',Melvovex_TalbeTra_Employee='" + Quote(Melvovex_TalbeTra_Employee) + "',Melvovex_TalbeTra_Product='" + Quote(Melvovex_TalbeTra_Product) + "',Melvovex_TalbeTra_ProductSer='" + Quote(Melvovex_TalbeTra_ProductSer) + "',Melvovex_TalbeTra_BuyTime='" + Quote(Melvovex_TalbeTra_BuyTime) + "',Melvovex_TalbeTra_ProductInfo='" + Quote(Melvovex_TalbeTra_ProductInfo) + "',Melvovex_TalbeTra_Money=" + Melvovex_TalbeTra_Money + ",Melvovex_TalbeTra_FeedBack='" + Quote(Melvovex_TalbeTra_FeedBack) + "',Melvovex_TalbeTra_Time='" + Quote(Melvovex_TalbeTra_Time) + "',Isback='" + Quote(Isback) + "',IsComplete='" + Quote(IsComplete) + "',Locked='" + Quote(Locked) + "',Melvovex_TalbeTra_IsPublic='" + Quote(Melvovex_TalbeTra_IsPublic) + "',DeleteFlag='" + Quote(DeleteFlag) + "' where Id=" + Id + "";
            myado.ExecuteUpdate(strSql);
            myado.DisposeD();
			Msg.Text = "已成功修改记录";
        }
		
		/// <summary>
		/// Returns true only when Reason and Type are non-empty and Money parses as a double. The
		/// required-field check runs first: with Reason empty, one failure row is shown in
		/// DGValidate and the money check is never reached. With both fields filled but Money
		/// "abc", the grid is hidden, Msg explains, and the result is false.
		/// </summary>
		private bool ValidateCustom()
		{
			ArrayList al = new ArrayList();
			// The first argument is the label shown in the failure grid, and the second is the
			// value being checked.
			al.Add( new ValidateInfo("派工原因", Melvovex_TalbeTra_Reason.Text, CheckType.IsNotEmpty ) );
			al.Add( new ValidateInfo("派工服务类型", Melvovex_TalbeTra_Type.Text, CheckType.IsNotEmpty ) );
			DataTable dt = Validator.ValidateList( al );
			
			// Any returned row counts as a failure. An empty table means every rule passed.
			if( dt.Rows.Count > 0 )
			{
				this.DGValidate.DataSource = dt.DefaultView ;
				this.DGValidate.DataBind();
				this.DGValidate.Visible = true; 
				return false;
			}
			else
			{
				this.DGValidate.Visible = false; 
				double money;
				if( !double.TryParse(Melvovex_TalbeTra_Money.Text, out money) )
				{
					Msg.Text = "费用必须为数字";
					return false;
				}
				return true;
			}
		}
		
        /// <summary>
        /// Inserts the current form contents as a new record through AddData, even in edit mode,
        /// and leaves the source record unchanged. It uses the same validation as submit and marks
        /// the outcome with posttype "c".
        /// </summary>
        private void Btcopy_Click(object sender, System.EventArgs e)
        {
			if( !ValidateCustom() )
				return;
				
            AddData(Melvovex_TalbeTra_Address.Text,Melvovex_TalbeTra_MoneyInfo.Text,Melvovex_TalbeTra_Info.Text,Melvovex_TalbeTra_Client.Text,Melvovex_TalbeTra_Clientid.Text,Melvovex_TalbeTra_Reason.Text,Melvovex_TalbeTra_Type.Text,Melvovex_TalbeTra_Linkman.Text,Melvovex_TalbeTra_Way.Text,Melvovex_TalbeTra_Phone.Text,Melvovex_TalbeTra_PerTime.Text,Melvovex_TalbeTra_StartTime.Text,Melvovex_TalbeTra_EndTime.Text,Melvovex_TalbeTra_Employee.Text,Melvovex_TalbeTra_Product.Text,Melvovex_TalbeTra_ProductSer.Text,Melvovex_TalbeTra_BuyTime.Text,Melvovex_TalbeTra_ProductInfo.Text,Convert.ToDouble(Melvovex_TalbeTra_Money.Text),Melvovex_TalbeTra_FeedBack.Text,Melvovex_TalbeTra_Time.Text,Isback.Checked?"Y":"N",IsComplete.Checked?"Y":"N",Locked.Checked?"Y":"N",Melvovex_TalbeTra_IsPublic.Checked?"Y":"N",DeleteFlag.Checked?"Y":"N");
            Session["posttype"] = "c";
            Session["postnew"] = "../Cl/WorkFormEdit.aspx?mode=add";
            Session["postlist"] = "../Cl/WorkForm.aspx";
            Response.Redirect("../include/Isok.aspx");
        }
     
        private void Button2_Click(object sender, System.EventArgs e)
        {
            // Goes back to the list page without saving.
            Response.Redirect("WorkForm.aspx");
        }

        /// <summary>
        /// Turns the current form into label and value rows for printing. Only non-empty fields are
        /// added, in the fixed order below, so an empty field leaves no row. Money starts as "0" in
        /// add mode and so usually yields a row. The table goes into Session and the chosen print
        /// page is opened by redirect.
        /// </summary>
        private void BtPrint_Click(object sender, System.EventArgs e)
        {

                //定义模板数据规则
                DataTable dt = new DataTable();
                // Column 0 holds the display label and column 1 the field value. The rows below
                // fill them by index in that order.
                dt.Columns.Add(new DataColumn("描述", typeof(string)));
                dt.Columns.Add(new DataColumn("对应值", typeof(string)));
                DataRow dr;
              
                if (Melvovex_TalbeTra_Client.Text != "")
                {
                    //加记录
                    dr = dt.NewRow();
                    dr[0] = "客户名称";
                    dr[1] = Melvovex_TalbeTra_Client.Text;
                    dt.Rows.Add(dr);
                }

                if (Melvovex_TalbeTra_Reason.Text != "")
                {
                    //加记录
                    dr = dt.NewRow();
                    dr[0] = "派工原因";
                    dr[1] = Melvovex_TalbeTra_Reason.Text;
                    dt.Rows.Add(dr);
                }
                if (Melvovex_TalbeTra_Type.Text != "")
                {
                    //加记录
                    dr = dt.NewRow();
                    dr[0] = "派工服务类型";
                    dr[1] = Melvovex_TalbeTra_Type.Text;
                    dt.Rows.Add(dr);
                }
                if (Melvovex_TalbeTra_Way.Text != "")
                {
                    //加记录
                    dr = dt.NewRow();
                    dr[0] = "解决过程/方法";
                    dr[1] = Melvovex_TalbeTra_Way.Text;
                    dt.Rows.Add(dr);
                }
                if (Melvovex_TalbeTra_Linkman.Text != "")
                {
                    //加记录
                    dr = dt.NewRow();
                    dr[0] = "联系人";
                    dr[1] = Melvovex_TalbeTra_Linkman.Text;
                    dt.Rows.Add(dr);
                }
                if (Melvovex_TalbeTra_Address.Text != "")
                {
                    //加记录
                    dr = dt.NewRow();
                    dr[0] = "客服地址";
                    dr[1] = Melvovex_TalbeTra_Address.Text;
                    dt.Rows.Add(dr);
                }
                if (Melvovex_TalbeTra_Phone.Text != "")
                {
                    //加记录
                    dr = dt.NewRow();
                    dr[0] = "联系电话";
                    dr[1] = Melvovex_TalbeTra_Phone.Text;
                    dt.Rows.Add(dr);
                }
                if (Melvovex_TalbeTra_PerTime.Text != "")
                {
                    //加记录
                    dr = dt.NewRow();
                    dr[0] = "预约时间";
                    dr[1] = Melvovex_TalbeTra_PerTime.Text;
                    dt.Rows.Add(dr);
                }
                if (Melvovex_TalbeTra_StartTime.Text != "")
                {
                    //加记录
                    dr = dt.NewRow();
                    dr[0] = "服务开始时间";
                    dr[1] = Melvovex_TalbeTra_StartTime.Text;
                    dt.Rows.Add(dr);
                }
                if (Melvovex_TalbeTra_EndTime.Text != "")
                {
                    //加记录
                    dr = dt.NewRow();
                    dr[0] = "服务结束时间";
                    dr[1] = Melvovex_TalbeTra_EndTime.Text;
                    dt.Rows.Add(dr);
                }
                if (Melvovex_TalbeTra_Employee.Text != "")
                {
                    //加记录
                    dr = dt.NewRow();
                    dr[0] = "服务员工";
                    dr[1] = Melvovex_TalbeTra_Employee.Text;
                    dt.Rows.Add(dr);
                }
                if (Melvovex_TalbeTra_Product.Text != "")
                {
                    //加记录
                    dr = dt.NewRow();
                    dr[0] = "相关产品";
                    dr[1] = Melvovex_TalbeTra_Product.Text;
                    dt.Rows.Add(dr);
                }
                if (Melvovex_TalbeTra_ProductSer.Text != "")
                {
                    //加记录
                    dr = dt.NewRow();
                    dr[0] = "产品序号";
                    dr[1] = Melvovex_TalbeTra_ProductSer.Text;
                    dt.Rows.Add(dr);
                }
                if (Melvovex_TalbeTra_BuyTime.Text != "")
                {
                    //加记录
                    dr = dt.NewRow();
                    dr[0] = "产品购买日期";
                    dr[1] = Melvovex_TalbeTra_BuyTime.Text;
                    dt.Rows.Add(dr);
                }
                if (Melvovex_TalbeTra_ProductInfo.Text != "")
                {
                    //加记录
                    dr = dt.NewRow();
                    dr[0] = "产品情况";
                    dr[1] = Melvovex_TalbeTra_ProductInfo.Text;
                    dt.Rows.Add(dr);
                }
                if (Melvovex_TalbeTra_FeedBack.Text != "")
                {
                    //加记录
                    dr = dt.NewRow();
                    dr[0] = "客户反馈";
                    dr[1] = Melvovex_TalbeTra_FeedBack.Text;
                    dt.Rows.Add(dr);
                }
                if (Melvovex_TalbeTra_Money.Text != "")
                {
                    //加记录
                    dr = dt.NewRow();
                    dr[0] = "费用";
                    // The last four values are HtmlDecoded before printing. Info comes from the
                    // rich-text editor, and the same decoding is applied to Money, MoneyInfo and
                    // Time.
                    dr[1] = Server.HtmlDecode(Melvovex_TalbeTra_Money.Text);
                    dt.Rows.Add(dr);
                }
                if (Melvovex_TalbeTra_MoneyInfo.Text != "")
                {
                    //加记录
                    dr = dt.NewRow();
                    dr[0] = "费用说明";
                    dr[1] = Server.HtmlDecode(Melvovex_TalbeTra_MoneyInfo.Text);
                    dt.Rows.Add(dr);
                }
                if (Melvovex_TalbeTra_Time.Text != "")
                {
                    //加记录
                    dr = dt.NewRow();
                    dr[0] = "录入时间";
                    dr[1] = Server.HtmlDecode(Melvovex_TalbeTra_Time.Text);
                    dt.Rows.Add(dr);
                }
                if (Melvovex_TalbeTra_Info.Text != "")
                {
                    //加记录
                    dr = dt.NewRow();
                    dr[0] = "其他信息";
                    dr[1] = Server.HtmlDecode(Melvovex_TalbeTra_Info.Text);
                    dt.Rows.Add(dr);
                }
                // The print pages are reached by redirect, so the table and title are handed over
                // through Session, not through the query string.
                Session["PrintInfo"] = dt;
                Session["title"] = "派工单管理";

                // Index 0 chooses the plain print page, and any other selection chooses the Word
                // print page.
                if (PrintList.SelectedIndex == 0)
                    Response.Redirect("../include/PrintInfo.aspx");	
                else
                    Response.Redirect("../include/PrintInfoWord.aspx");
        }
		
        private void BtFile_Click(object sender, System.EventArgs e)
        {
            // Opens the upload page with the record Id, this page's full address and two fixed
            // labels. Only the address is URL-encoded here, so it survives as one query value.
            Response.Redirect("../include/fileup.aspx?thisid=" + Melvovex_TalbeTra_Id.Text + "&url=" + Server.UrlEncode(Request.Url.AbsoluteUri) + "&filetype=派工单管理&Status=相关文件");
        }
		
        /// <summary>
        /// Lists the files attached to this record that are not deleted, newest first. They are
        /// matched by the fixed type tag and by the Id text compared as a string.
        /// Session["PageSizeS"] must already hold an integer, because the grid's page size is read
        /// from it on every bind.
        /// </summary>
        private void BindDbGridFile()
        {
            string strSql = "select * from Melvovex_TalbeTra_Url where DeleteFlag='N' and Melvovex_TalbeTra_Type='派工单管理' and Melvovex_TalbeTra_ObjectId='" + Quote(Melvovex_TalbeTra_Id.Text) + "'";
            strSql += " order by Melvovex_TalbeTra_Time desc" ;

            DataSet ds = new DataSet();
            ADOHelper myado = new ADOHelper();
            ds = myado.ExecuteGet(strSql);
            myado.DisposeD();

            DataGridFile.PageSize=Convert.ToInt32(Session["PageSizeS"].ToString());
            DataGridFile.DataSource = ds.Tables[0].DefaultView;
            DataGridFile.DataBind();
        }

        /// <summary>
        /// Adds a note for this record from TextBox1. It stores the author name and department from
        /// Session, the current server time as text, a fixed status and DeleteFlag N. It then
        /// rebinds the notes grid so the new note shows without a reload.
        /// </summary>
        private void Button6_Click(object sender, System.EventArgs e)
        {
            ADOHelper myado = new ADOHelper();
            // The note's object id is the Id box text, quoted as a string. This matches how
            // BindDbGridNote filters, so the two must stay consistent.
            string strSql = "insert into Melvovex_TalbeTra_Note(Melvovex_TalbeTra_Name,Melvovex_TalbeTra_Type,Melvovex_TalbeTra_ObjectId,Melvovex_TalbeTra_Employee,Melvovex_TalbeTra_Department,Melvovex_TalbeTra_Time,Melvovex_TalbeTra_Status,DeleteFlag) values ('" + Quote(TextBox1.Text) + "','派工单管理','"+ Quote(Melvovex_TalbeTra_Id.Text) + "','" + Quote(Session["Name"]) + "','" + Quote(Session["Department"]) + "','" + DateTime.Now.ToString() + "','备忘','N')";
            myado.ExecuteUpdate(strSql);
            myado.DisposeD();
			Msg.Text = "已成功发表备忘！";
            BindDbGridNote();
        }
		
        /// <summary>
        /// Same query shape as BindDbGridFile, but against the notes table. It shows the undeleted
        /// notes for this record, newest first by their stored time text, with the page size taken
        /// from Session.
        /// </summary>
        private void BindDbGridNote()
        {
            string strSql = "select * from Melvovex_TalbeTra_Note where DeleteFlag='N' and Melvovex_TalbeTra_Type='派工单管理' and Melvovex_TalbeTra_ObjectId='" + Quote(Melvovex_TalbeTra_Id.Text) + "'";
            strSql += " order by Melvovex_TalbeTra_Time desc";

            DataSet ds = new DataSet();
            ADOHelper myado = new ADOHelper();
            ds = myado.ExecuteGet(strSql);
            myado.DisposeD();

            DataGridNote.PageSize=Convert.ToInt32(Session["PageSizeS"].ToString());
            DataGridNote.DataSource = ds.Tables[0].DefaultView;
            DataGridNote.DataBind();
        }

        private void Melvovex_TalbeTra_MoneyInfo_TextChanged(object sender, System.EventArgs e)
        {
        
        }

        

    }
}
