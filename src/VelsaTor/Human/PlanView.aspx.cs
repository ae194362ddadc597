/*
 * Shows one Melvovex_TalbeTra_Task record, chosen by the id query-string parameter, after checking
 * the user's "b4" level. Page_Load runs the check, attaches the print script, then calls ReadData
 * on every request, postbacks included. ReadData copies the columns into text boxes, a label, the
 * FreeTextBox and a checkbox, and shows any error in Msg. The two image buttons redirect to
 * TimePast.aspx with the start or end time.
 */
namespace VelsaTor.Human
{
	#region 引用声明
	 using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using WebHelp;
	using System.Data.OleDb;
	#endregion
	/// <summary>
	/// PlanView 的摘要说明。
	/// </summary>
	public class PlanView : System.Web.UI.Page
	{
		  protected System.Web.UI.WebControls.Button Button1;
		
		protected System.Web.UI.WebControls.Label LabelCF;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Id;
    	
    protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Clientid;
    protected System.Web.UI.WebControls.Label Label6;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Name;
		protected System.Web.UI.WebControls.Label Label4;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Value;
		protected System.Web.UI.WebControls.Label Label7;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_From;
		protected System.Web.UI.WebControls.Label Label5;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Employee;
		protected System.Web.UI.WebControls.Label Label10;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Time;
		protected System.Web.UI.WebControls.Label Label8;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Prior;
		protected System.Web.UI.WebControls.Label Label9;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_StartTime;
		protected System.Web.UI.WebControls.ImageButton ImageButton1;
		protected System.Web.UI.WebControls.Label Label13;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_EndTime;
		protected System.Web.UI.WebControls.ImageButton Imagebutton2;
		protected System.Web.UI.WebControls.Label Label11;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Client;
		protected System.Web.UI.WebControls.Label Label12;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Linkman;
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Percent;
		protected System.Web.UI.WebControls.CheckBox Melvovex_TalbeTra_IsPublic;
		protected System.Web.UI.WebControls.Label Label3;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_WriteTime;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Problem;
		protected System.Web.UI.WebControls.Panel Panel1;
		protected System.Web.UI.WebControls.Button Button5;
		 
		protected System.Web.UI.WebControls.Label Labelinfo;
		protected System.Web.UI.WebControls.Panel Panel3;
		protected System.Web.UI.WebControls.Button btPrint;
		protected FreeTextBoxControls.FreeTextBox Melvovex_TalbeTra_Info;
		protected System.Web.UI.WebControls.Label Msg;

	
		//页面加载事件
		private void Page_Load(object sender, System.EventArgs e)
		{
			// A level below 1 writes an alert and ends the response, so ReadData is never reached.
			if (Employee.Employee.getint("b4",Convert.ToInt32(Session["EmployeeCode"]))<1)//检查是否有权限
			{
				string str = "<Script language=javascript>";
				str += " alert('很抱歉，您没有访问这个页面的权限。');";
				str += "</script>";
				Response.Write(str);
				Response.End();
			}

      // The print button calls the browser's print function on the client.
      btPrint.Attributes["OnClick"]="{return print();}";//被选中时的Javascript

			// This runs on postbacks too, so the fields are reloaded from the database each time
			// and replace anything typed into them.
			ReadData();

		}
		//根据连接网址中的参数查询记录，读取数据
		private void ReadData()
		{
			string S="";
			string Num=Request.QueryString["id"];
			int NumId;
			// If parsing fails, NumId stays 0, so a missing or non-numeric id such as "12a"
			// queries id 0 instead of throwing.
			int.TryParse(Num,out NumId);
			S="select * from  [Melvovex_TalbeTra_Task] where  Melvovex_TalbeTra_Id="+NumId;
			// Any exception from opening, querying or reading puts its message in Msg, and the
			// page still renders.
			try{
			ADOHelper Ado=new ADOHelper();
			OleDbDataReader objRead=Ado.ExecuteRead(S);
			// Each matching row overwrites the controls, so the last one wins; with no match the
			// controls keep their markup values.
			while(objRead.Read())
			{
				
				
        this.Melvovex_TalbeTra_Id.Text=objRead["Melvovex_TalbeTra_Id"].ToString();
				this.Melvovex_TalbeTra_Name.Text=objRead["Melvovex_TalbeTra_Name"].ToString();
				this.Melvovex_TalbeTra_Value.Text=objRead["Melvovex_TalbeTra_Value"].ToString();
				this.Melvovex_TalbeTra_From.Text=objRead["Melvovex_TalbeTra_From"].ToString();
				// The Employee box is filled from the _TO column, not a column of the same name.
				this.Melvovex_TalbeTra_Employee.Text=objRead["Melvovex_TalbeTra_TO"].ToString();
				this.Melvovex_TalbeTra_Time.Text=objRead["Melvovex_TalbeTra_Time"].ToString();
				this.Melvovex_TalbeTra_Prior.Text=objRead["Melvovex_TalbeTra_Prior"].ToString();
				this.Melvovex_TalbeTra_StartTime.Text=objRead["Melvovex_TalbeTra_StartTime"].ToString();
				this.Melvovex_TalbeTra_EndTime.Text=objRead["Melvovex_TalbeTra_EndTime"].ToString();
				this.Melvovex_TalbeTra_Linkman.Text=objRead["Melvovex_TalbeTra_Linkman"].ToString();
				this.Melvovex_TalbeTra_Client.Text=objRead["Melvovex_TalbeTra_Client"].ToString();
        // Clientid is filled from the add_x column.
        this.Melvovex_TalbeTra_Clientid.Text=objRead["add_x"].ToString();
				this.Melvovex_TalbeTra_Percent.Text=objRead["Melvovex_TalbeTra_Percent"].ToString();
				this.Melvovex_TalbeTra_Problem.Text=objRead["Melvovex_TalbeTra_Problem"].ToString();
				this.Melvovex_TalbeTra_Info.Text=objRead["Melvovex_TalbeTra_Info"].ToString();
				// The same Info text goes both to the rich-text editor and to Labelinfo.
				this.Labelinfo.Text=objRead["Melvovex_TalbeTra_Info"].ToString();
				this.Melvovex_TalbeTra_WriteTime.Text=objRead["Melvovex_TalbeTra_WriteTime"].ToString();
				// Only the exact text "Y" checks the box; any other value, including an empty one,
				// clears it.
				if ("Y"==objRead["Melvovex_TalbeTra_IsPublic"].ToString())
					Melvovex_TalbeTra_IsPublic.Checked =true;
				else
					this.Melvovex_TalbeTra_IsPublic.Checked=false;
			}
			
			Ado.DisposeD();
			objRead.Close();
			
			}
			catch(Exception ex)
			{	Msg.Text = ex.Message.ToString();}
		}

		#region Web 窗体设计器生成的代码
		/// <summary>
		/// The image-button and Load handlers are wired before base.OnInit so they are in place for
		/// the page's events.
		/// </summary>
		override protected void OnInit(EventArgs e)
		{
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.ImageButton1.Click += new System.Web.UI.ImageClickEventHandler(this.ImageButton1_Click);
			this.Imagebutton2.Click += new System.Web.UI.ImageClickEventHandler(this.Imagebutton2_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void ImageButton1_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{	//记时,开始时间
			// The start time is sent in single quotes in the StrTime parameter, and Redirect ends
			// the current request.
			Response.Redirect("../include/TimePast.aspx?StrTime='"+Melvovex_TalbeTra_StartTime.Text+"'");
		}

		private void Imagebutton2_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{   //记时,结束时间
			// The end time is sent the same way, quoted inside StrTime.
			Response.Redirect("../include/TimePast.aspx?StrTime='"+Melvovex_TalbeTra_EndTime.Text+"'");
		}

   

  }
}
