/*
 * Shows one work-form record read-only, after checking the current user's a10 value. Page_Load
 * looks up a10 through Employee.getint for the Session employee code and ends the response with an
 * alert when the value is below 1. Otherwise it attaches a client print handler and calls ReadData
 * on every request, postbacks included. ReadData loads the row whose Id equals the id query-string
 * parameter and copies each column into the matching text box or check box. Any exception it
 * raises is shown in Msg.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.OleDb;

 
namespace VelsaTor.CL
{
	/// <summary>
	/// WorkFormView 的摘要说明。
	/// </summary>
    public class WorkFormView : System.Web.UI.Page
    {
        protected System.Web.UI.WebControls.Button Button1;
        protected System.Web.UI.WebControls.Label LabelCF;
        /// <summary>
        /// Filled from the add_x column, not from a column with its own name.
        /// </summary>
        protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Clientid;
        protected System.Web.UI.WebControls.Label Label2;
        protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Client;
        /// <summary>
        /// Shows the record's Id column.
        /// </summary>
        protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Id;
        protected System.Web.UI.WebControls.Label Label1;
        protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Reason;
        protected System.Web.UI.WebControls.Label Label3;
        protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Type;
        protected System.Web.UI.WebControls.Label Label5;
        protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Linkman;
        protected System.Web.UI.WebControls.Label Label4;
        protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Address;
        protected System.Web.UI.WebControls.Label Label7;
        protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Phone;
        protected System.Web.UI.WebControls.Label Label10;
        protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_PerTime;
        protected System.Web.UI.WebControls.Label Label9;
        protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_StartTime;
        protected System.Web.UI.WebControls.Label Label8;
        protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_EndTime;
        protected System.Web.UI.WebControls.Label Label15;
        protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Employee;
        protected System.Web.UI.WebControls.Label Label14;
        protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Product;
        protected System.Web.UI.WebControls.Label Label13;
        protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_ProductSer;
        protected System.Web.UI.WebControls.Label Label12;
        protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_BuyTime;
        protected System.Web.UI.WebControls.Label Label6;
        protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_ProductInfo;
        protected System.Web.UI.WebControls.Label Label16;
        protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Money;
        protected System.Web.UI.WebControls.Label Label11;
        protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_MoneyInfo;
        protected System.Web.UI.WebControls.Label Label17;
        protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Way;
        protected System.Web.UI.WebControls.Label Label20;
        protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_FeedBack;
        protected System.Web.UI.WebControls.Label Label18;
        protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Time;
        protected System.Web.UI.WebControls.CheckBox Melvovex_TalbeTra_IsPublic;
        /// <summary>
        /// Checked only when the Isback column holds exactly Y.
        /// </summary>
        protected System.Web.UI.WebControls.CheckBox Isback;
        /// <summary>
        /// Checked only when the IsComplete column holds exactly Y.
        /// </summary>
        protected System.Web.UI.WebControls.CheckBox IsComplete;
        protected System.Web.UI.WebControls.Panel Panel1;
        protected System.Web.UI.WebControls.Button Button5;
        protected System.Web.UI.WebControls.Panel Panel3;
        /// <summary>
        /// Rich-text editor control; ReadData puts the Melvovex_TalbeTra_Info column into its Text.
        /// </summary>
        protected FreeTextBoxControls.FreeTextBox Melvovex_TalbeTra_Info;
        /// <summary>
        /// Page_Load gives it a client click that calls the browser's print() and returns that
        /// result.
        /// </summary>
        protected System.Web.UI.WebControls.Button btPrint;

        /// <summary>
        /// Receives the exception message when ReadData fails.
        /// </summary>
        protected System.Web.UI.WebControls.Label Msg;
       
        /// <summary>
        /// A missing Session EmployeeCode converts to 0, so getint then looks up employee 0. If
        /// that row is missing, getint throws instead of returning a value.
        /// </summary>
        private void Page_Load(object sender, System.EventArgs e)
        {
            	/* 检查是否有浏览权 */
			if(Employee.Employee.getint("a10",System.Convert.ToInt32(Session["EmployeeCode"]))<1)
			{
				// The alert is written as a raw script block. Response.End then stops the page, so
				// ReadData never runs for a user whose a10 is below 1.
				string strTemp="<Script language=javascript>";
				strTemp+=" alert('很抱歉，您没有访问这个页面的权限。');";
				strTemp+="</script>";		
				Response.Write(strTemp);
				Response.End();
			}
              // The braces and return make the browser evaluate print() as the button's click
              // result.
              btPrint.Attributes["OnClick"] = "{return print();}";
            //在此处放置用户代码以初始化页面
            ReadData();

		
		}


        /// <summary>
        /// Runs on every request, so any edits typed into the boxes are overwritten by the stored
        /// values on postback.
        /// </summary>
        private void ReadData()
        {
            string strsql = "";
            string uid = Request.QueryString["id"];
            int idValue;
            // A missing or non-numeric id leaves idValue at 0, so the query asks for Id=0. If no
            // such row exists, the controls keep their previous text.
            int.TryParse(uid, out idValue);

            // idValue is an int, so it is concatenated without quotes.
            strsql = "select * from  [Melvovex_TalbeTra_WorkForm] where  Id=" + idValue;
            try
            {
                WebHelp.ADOHelper ADOH = new WebHelp.ADOHelper();
                System.Data.OleDb.OleDbDataReader OleDbDR = ADOH.ExecuteRead(strsql);
                // One row is expected; if more matched, the last one's values would remain.
                while (OleDbDR.Read())
                {
                    Melvovex_TalbeTra_Id.Text = OleDbDR["Id"].ToString();
                    Melvovex_TalbeTra_Address.Text = OleDbDR["Melvovex_TalbeTra_Address"].ToString();
                    Melvovex_TalbeTra_Info.Text = OleDbDR["Melvovex_TalbeTra_Info"].ToString();
                    Melvovex_TalbeTra_Client.Text = OleDbDR["Melvovex_TalbeTra_Client"].ToString();
                    Melvovex_TalbeTra_Clientid.Text = OleDbDR["add_x"].ToString();
                    Melvovex_TalbeTra_Reason.Text = OleDbDR["Melvovex_TalbeTra_Reason"].ToString();
                    Melvovex_TalbeTra_Type.Text =OleDbDR["Melvovex_TalbeTra_Type"].ToString();
                    Melvovex_TalbeTra_Linkman.Text = OleDbDR["Melvovex_TalbeTra_Linkman"].ToString();
                    Melvovex_TalbeTra_Way.Text = OleDbDR["Melvovex_TalbeTra_Way"].ToString();
                    Melvovex_TalbeTra_Phone.Text = OleDbDR["Melvovex_TalbeTra_Phone"].ToString();
                    Melvovex_TalbeTra_PerTime.Text = OleDbDR["Melvovex_TalbeTra_PerTime"].ToString();
                    Melvovex_TalbeTra_StartTime.Text = OleDbDR["Melvovex_TalbeTra_StartTime"].ToString();
                    Melvovex_TalbeTra_EndTime.Text = OleDbDR["Melvovex_TalbeTra_EndTime"].ToString();
                    Melvovex_TalbeTra_Employee.Text = OleDbDR["Melvovex_TalbeTra_Employee"].ToString();
                    Melvovex_TalbeTra_Product.Text = OleDbDR["Melvovex_TalbeTra_Product"].ToString();
                    Melvovex_TalbeTra_ProductSer.Text = OleDbDR["Melvovex_TalbeTra_ProductSer"].ToString();
                    Melvovex_TalbeTra_BuyTime.Text = OleDbDR["Melvovex_TalbeTra_BuyTime"].ToString();
                    Melvovex_TalbeTra_ProductInfo.Text = OleDbDR["Melvovex_TalbeTra_ProductInfo"].ToString();
                    Melvovex_TalbeTra_Money.Text = OleDbDR["Melvovex_TalbeTra_Money"].ToString();
                    Melvovex_TalbeTra_FeedBack.Text = OleDbDR["Melvovex_TalbeTra_FeedBack"].ToString();
                    Melvovex_TalbeTra_Time.Text = OleDbDR["Melvovex_TalbeTra_Time"].ToString();
                    // Only the exact string Y checks the box. N, an empty string or a DBNull
                    // column (whose ToString is empty) all clear it.
                    if ("Y" == OleDbDR["Isback"].ToString())
                        Isback.Checked = true;
                    else
                        Isback.Checked = false;
                    if ("Y" == OleDbDR["IsComplete"].ToString())
                        IsComplete.Checked = true;
                    else
                        IsComplete.Checked = false;

                }
               
                OleDbDR.Close();
            }
            catch (Exception er)
            {
                // The error is shown on the page instead of being rethrown, so the page still
                // renders with whatever fields were filled before the failure.
                Msg.Text = er.Message.ToString();
            }
        }
		#region Web 窗体设计器生成的代码
		/// <summary>
		/// Handlers are attached before base.OnInit so the Load event raised later reaches
		/// Page_Load.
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
            this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
    }
}
