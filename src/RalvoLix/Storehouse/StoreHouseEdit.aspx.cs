/*
 * Loads, edits, copies and prints one row of the Melvovex_TalbeTra_Storehouse table through a web
 * form. The query string drives the page: mode=add makes the submit button insert, and any other
 * mode fills the boxes from the row named by id and makes submit update that row. Submit and copy
 * both run ValidateCustom first, then build SQL text from the boxes, passing each string through
 * EscapeSql. Print copies the non-empty boxes into a table in Session and redirects to a print
 * page, and the back button returns to Storehouse.aspx.
 */
namespace RalvoLix.Storehouse
{
    using System;
    using System.Collections;
    using System.Data;
    using System.Data.SqlClient;
    using System.Data.OleDb;
    using System.Web;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using WebHelp;

	/// <summary>
	/// 用途：仓库管理编辑页面
	/// </summary>
    public class StoreHouseEdit : System.Web.UI.Page
    {
        protected Button Button1;
        protected TextBox Melvovex_TalbeTra_Id;
        protected Label Label1;
        protected TextBox Melvovex_TalbeTra_Name;
        protected Label Label2;
        protected TextBox Melvovex_TalbeTra_Type;
        protected Label Label3;
        protected TextBox Melvovex_TalbeTra_Employee;
        protected Label Label5;
        protected TextBox Melvovex_TalbeTra_Phone;
        protected Label Label4;
        protected TextBox Melvovex_TalbeTra_Fax;
        protected Label Label7;
        protected TextBox Melvovex_TalbeTra_Address;
        protected CheckBox DeleteFlag;
        protected Panel Panel1;
        protected Button BtSubmit;
        protected Button Btcopy;
        protected Button Button2;
        protected Button BtPrint;
        protected Label Msg;
        protected DropDownList PrintList;
        protected DataGrid DGValidate;

        /// <summary>
        /// Setup runs only on the first request. On postbacks the boxes keep their posted values,
        /// so ReadData does not overwrite the user's edits.
        /// </summary>
        private void Page_Load(object sender, EventArgs e)
        {
            // 在此处放置初始化页面的用户代码
            if (!IsPostBack)
            {
    
                // Storehouse.aspx links here with mode=add. In this mode print and copy stay
                // disabled, so both work only while a loaded row is being edited.
                if(this.Request.QueryString["mode"] =="add")
                {
                    BtSubmit.Text="添加仓库";
                    BtPrint.Enabled =false;
                    Btcopy.Enabled =false;
                }
                else //区分响应修改记录的操作还是添加操作
                {
                    // In edit mode a missing id gives null, which is not equal to "", so ReadData
                    // still runs, and its Convert.ToInt32(null) gives 0.
                    BtSubmit.Text="修改仓库";
                    //查看查询字符串中是否含参数ID

                    if(Request.QueryString["id"] != "")
                    {
                        //如果有就转到修改模块
                        ReadData();
                    }

                }
            }
            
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
            this.BtSubmit.Click += new EventHandler ( this.BtSubmit_Click );
            this.Btcopy.Click += new EventHandler ( this.Btcopy_Click );
            this.Button2.Click += new EventHandler ( this.Button2_Click );
            this.BtPrint.Click += new EventHandler ( this.BtPrint_Click );
            this.Load += new EventHandler(Page_Load);

        }
        #endregion


        #region 按钮事件

        private void BtSubmit_Click(object sender, EventArgs e)
        {
            // Validation runs first, so an empty name stops both branches before any SQL is built.
            // The query string stays on the postback URL, so mode still tells add from edit here.
            // The edit branch needs the Id box to hold the integer that ReadData put there. The
            // checkbox becomes the "Y"/"N" text that ReadData and the list page test.
            if(! ValidateCustom()) return;

            // 添加或保存记录的代码
            if(this.Request.QueryString["mode"] =="add")
                AddData(
                    Melvovex_TalbeTra_Name.Text, 
                    Melvovex_TalbeTra_Type.Text, 
                    Melvovex_TalbeTra_Employee.Text, 
                    Melvovex_TalbeTra_Phone.Text, 
                    Melvovex_TalbeTra_Fax.Text, 
                    Melvovex_TalbeTra_Address.Text, 
                    DeleteFlag.Checked?"Y":"N");
            else
                EditData(Convert.ToInt32(Melvovex_TalbeTra_Id.Text), 
                    Melvovex_TalbeTra_Name.Text, 
                    Melvovex_TalbeTra_Type.Text, 
                    Melvovex_TalbeTra_Employee.Text, 
                    Melvovex_TalbeTra_Phone.Text, 
                    Melvovex_TalbeTra_Fax.Text, 
                    Melvovex_TalbeTra_Address.Text, 
                    DeleteFlag.Checked?"Y":"N");
        }

        // 复制增加一条新的记录
        private void Btcopy_Click(object sender, EventArgs e)
        {
            // Copy inserts a new row from the current boxes while the Id box and the page stay on
            // the original row, so each further click inserts another copy.
            if(! ValidateCustom()) return;

            AddData(
                    Melvovex_TalbeTra_Name.Text, 
                    Melvovex_TalbeTra_Type.Text, 
                    Melvovex_TalbeTra_Employee.Text, 
                    Melvovex_TalbeTra_Phone.Text, 
                    Melvovex_TalbeTra_Fax.Text, 
                    Melvovex_TalbeTra_Address.Text, 
                    DeleteFlag.Checked?"Y":"N");
            // Replaces the message that AddData just set, so the user sees the copy text instead.
            Msg.Text = "已成功复制记录";
        }

        // 返回按钮
        private void Button2_Click(object sender, EventArgs e)
        {
            // Leaves without saving, so any unsaved box values are lost.
            Response.Redirect("Storehouse.aspx");
        }

        #endregion

        /// <summary>
        /// Builds a two-column table of label and value, with one row per non-empty box in a fixed
        /// order. For example, with only Name and Phone filled it holds two rows, Name first.
        /// </summary>
        private void BtPrint_Click(object sender, EventArgs e)
        {

            DataTable dt = new DataTable();
            dt.Columns.Add(new DataColumn("描述", typeof(string)));
            dt.Columns.Add(new DataColumn("对应值", typeof(string)));

            DataRow dr;
            if(Melvovex_TalbeTra_Id.Text!="")
            {
                dr = dt.NewRow();
                dr[0] = "编号";
                dr[1] = Melvovex_TalbeTra_Id.Text;
                dt.Rows.Add(dr);
            }
            if(Melvovex_TalbeTra_Name.Text!="")
            {
                dr = dt.NewRow();
                dr[0] = "仓库名";
                dr[1] = Melvovex_TalbeTra_Name.Text;
                dt.Rows.Add(dr);
            }
            if(Melvovex_TalbeTra_Type.Text!="")
            {
                dr = dt.NewRow();
                dr[0] = "仓库类型";
                dr[1] = Melvovex_TalbeTra_Type.Text;
                dt.Rows.Add(dr);
            }
            if(Melvovex_TalbeTra_Employee.Text!="")
            {
                dr = dt.NewRow();
                dr[0] = "主要负责人";
                dr[1] = Melvovex_TalbeTra_Employee.Text;
                dt.Rows.Add(dr);
            }
            if(Melvovex_TalbeTra_Phone.Text!="")
            {
                dr = dt.NewRow();
                dr[0] = "电话";
                dr[1] = Melvovex_TalbeTra_Phone.Text;
                dt.Rows.Add(dr);
            }
            if(Melvovex_TalbeTra_Fax.Text!="")
            {
                dr = dt.NewRow();
                dr[0] = "传真";
                dr[1] = Melvovex_TalbeTra_Fax.Text;
                dt.Rows.Add(dr);
            }
            if(Melvovex_TalbeTra_Address.Text!="")
            {
                dr = dt.NewRow();
                dr[0] = "地址";
                dr[1] = Melvovex_TalbeTra_Address.Text;
                dt.Rows.Add(dr);
            }

            // The print pages read PrintInfo and title from Session, so both are set before the
            // redirect. PrintList index 0 picks PrintInfo.aspx, and any other index picks
            // PrintInfoWord.aspx.
            Session["PrintInfo"] =dt;
            Session["title"] ="产品管理";
            if(PrintList.SelectedIndex ==0)
                Response.Redirect("../include/PrintInfo.aspx");
            else
                Response.Redirect("../include/PrintInfoWord.aspx");
        }

        // 读取数据

        private void ReadData()
        {
            string mySqlString="";
            string code = Request.QueryString["id"];

	
            try
            {
                // The id is converted to int before it enters the SQL text. A non-numeric id
                // throws FormatException here and lands in the catch, which shows the exception
                // message in Msg.
                mySqlString = "select * from  [Melvovex_TalbeTra_Storehouse] where  Melvovex_TalbeTra_Id=" + Convert.ToInt32(code);

                WebHelp.ADOHelper adoh =new ADOHelper();
                OleDbDataReader read=adoh.ExecuteRead(mySqlString);

                // Each row read overwrites every box. With no matching row the boxes stay as they
                // were; with several rows the last one wins.
                while(read.Read())
                {
                    Melvovex_TalbeTra_Id.Text = read["Melvovex_TalbeTra_Id"].ToString();
                    Melvovex_TalbeTra_Name.Text = read["Melvovex_TalbeTra_Name"].ToString();
                    Melvovex_TalbeTra_Type.Text = read["Melvovex_TalbeTra_Type"].ToString();
                    Melvovex_TalbeTra_Employee.Text = read["Melvovex_TalbeTra_Employee"].ToString();
                    Melvovex_TalbeTra_Phone.Text = read["Melvovex_TalbeTra_Phone"].ToString();
                    Melvovex_TalbeTra_Fax.Text = read["Melvovex_TalbeTra_Fax"].ToString();
                    Melvovex_TalbeTra_Address.Text = read["Melvovex_TalbeTra_Address"].ToString();
                    // Only an exact "Y" checks the box; any other value, including the empty text
                    // of a DBNull, clears it.
                    if("Y" == read["DeleteFlag"].ToString())
                        DeleteFlag.Checked =true; 
                    else
                        DeleteFlag.Checked =false;
                }
                adoh.DisposeD();
                read.Close();
            }
            catch (Exception ex)
            {
                Msg.Text = ex.Message;
            }
        }

        // 转义SQL字符串中的单引号
        private static string EscapeSql(string value)
        {
            // Doubles each single quote so the value stays inside its quoted SQL literal. For
            // example, O'Hara becomes O''Hara, which the database stores as O'Hara. A null value
            // passes through and concatenates as empty text.
            return value == null ? null : value.Replace("'", "''");
        }

        // 增加记录
        private void AddData(
            string Melvovex_TalbeTra_Name, 
            string Melvovex_TalbeTra_Type, 
            string Melvovex_TalbeTra_Employee, 
            string Melvovex_TalbeTra_Phone, 
            string Melvovex_TalbeTra_Fax, 
            string Melvovex_TalbeTra_Address, 
            string DeleteFlag)
        {
            string Sql =""; 
            WebHelp.ADOHelper adoh = new ADOHelper(); //创建DataAccess对象   
   
            // The column list and the values list must stay in the same order. The Id column is
            // left out, so its value comes from the database.
            Sql="insert into Melvovex_TalbeTra_Storehouse(Melvovex_TalbeTra_Name,Melvovex_TalbeTra_Type,Melvovex_TalbeTra_Employee,Melvovex_TalbeTra_Phone,Melvovex_TalbeTra_Fax,Melvovex_TalbeTra_Address,DeleteFlag) values ('"+EscapeSql(Melvovex_TalbeTra_Name)+"','"+EscapeSql(Melvovex_TalbeTra_Type)+"','"+EscapeSql(Melvovex_TalbeTra_Employee)+"','"+EscapeSql(Melvovex_TalbeTra_Phone)+"','"+EscapeSql(Melvovex_TalbeTra_Fax)+"','"+EscapeSql(Melvovex_TalbeTra_Address)+"','"+EscapeSql(DeleteFlag)+"')";

            adoh.ExecuteUpdate(Sql);
            adoh.DisposeD();

            Msg.Text = "已成功添加记录";

        }

        // 修改记录
        private void EditData(int Melvovex_TalbeTra_Id, 
            string Melvovex_TalbeTra_Name, 
            string Melvovex_TalbeTra_Type, 
            string Melvovex_TalbeTra_Employee, 
            string Melvovex_TalbeTra_Phone, 
            string Melvovex_TalbeTra_Fax, 
            string Melvovex_TalbeTra_Address, 
            string DeleteFlag)
        {
            string Sql =""; 
            WebHelp.ADOHelper adoh = new ADOHelper(); //创建DataAccess对象   
   
            // Only the id is written unquoted; it is already an int, so it takes no escaping. The
            // where clause limits the update to that one row.
            Sql="update Melvovex_TalbeTra_Storehouse set Melvovex_TalbeTra_Name='"+EscapeSql(Melvovex_TalbeTra_Name)+"',Melvovex_TalbeTra_Type='"+EscapeSql(Melvovex_TalbeTra_Type)+"',Melvovex_TalbeTra_Employee='"+EscapeSql(Melvovex_TalbeTra_Employee)+"',Melvovex_TalbeTra_Phone='"+EscapeSql(Melvovex_TalbeTra_Phone)+"',Melvovex_TalbeTra_Fax='"+EscapeSql(Melvovex_TalbeTra_Fax)+"',Melvovex_TalbeTra_Address='"+EscapeSql(Melvovex_TalbeTra_Address)+"',DeleteFlag='"+EscapeSql(DeleteFlag)+"' where Melvovex_TalbeTra_Id="+Melvovex_TalbeTra_Id+"";
            adoh.ExecuteUpdate(Sql);
            adoh.DisposeD();
            Msg.Text = "已成功修改记录";
        }


/// <summary>
		/// 提交前的数据验证
		/// </summary>
		/// <returns></returns>
		private bool ValidateCustom()
		{
			// Holds one rule per checked field. Only the name is required here, so checking
			// another field means adding another ValidateInfo.
			ArrayList _validateList = new ArrayList();
			_validateList.Add(new ValidateInfo("仓库名", this.Melvovex_TalbeTra_Name.Text, CheckType.IsNotEmpty));

            // Validator returns one row per failed rule, and an empty table means every rule
            // passed.
            DataTable dt =Validator.ValidateList(_validateList);
            if (dt.Rows.Count > 0)
            {
                this.DGValidate.DataSource = dt.DefaultView;
                this.DGValidate.DataBind();
                DGValidate.Visible = true;
                return false;
            }
            else
            {
                // Hiding the grid on success clears any messages left from an earlier failed
                // attempt.
                DGValidate.Visible = false;
                return true;
            }          
		}
	}
}
