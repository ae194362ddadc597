/*
 * Records the outgoing details of one sale order. On the first request, Page_Load fills the
 * O-fields from the session and the current time. BindOrderIn then loads the order header named by
 * the id query value into the text boxes, and view state keeps these values across the postback.
 * Button3_Click writes the O-fields back, sets IsSale to 'Y' and redirects to SaleOrderAdd1.aspx
 * with every field in the query string. Button1_Click returns to the order list.
 */
namespace RalvoLix.Order
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using WebHelp;

	public class SaleOrderAdd : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Clientid;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Id;
		protected System.Web.UI.WebControls.Label Label8;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Oldid;
		protected System.Web.UI.WebControls.Label Label4;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Employee;
		protected System.Web.UI.WebControls.Label Label3;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Client;
		protected System.Web.UI.WebControls.Label Label5;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Department;
		protected System.Web.UI.WebControls.Label Label6;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Time;
		protected System.Web.UI.WebControls.Label Label9;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_SEmployee;
		protected System.Web.UI.WebControls.Label Label10;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_SDepartment;
		protected System.Web.UI.WebControls.Label Label11;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Storehouse;
		protected System.Web.UI.WebControls.Label Label12;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_STime;
		protected System.Web.UI.WebControls.Label Label7;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Info;
		protected System.Web.UI.WebControls.Label Label13;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_SInfo;
		protected System.Web.UI.WebControls.Label Label14;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_OEmployee;
		protected System.Web.UI.WebControls.Label Label15;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_ODepartment;
		protected System.Web.UI.WebControls.Label Label16;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Type;
		protected System.Web.UI.WebControls.Label Label17;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Number;
		protected System.Web.UI.WebControls.Label Label19;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_OTime;
		protected System.Web.UI.WebControls.Label Label18;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_OInfo;
		protected System.Web.UI.WebControls.Label Msg;
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.Button Button2;
		protected System.Web.UI.WebControls.TextBox TextBox1;
		protected System.Web.UI.WebControls.Label Label20;
		protected System.Web.UI.WebControls.TextBox TextBox2;
		protected System.Web.UI.WebControls.Button Button3;

		private void Page_Load(object sender, System.EventArgs e)
		{
			// Fields are filled only on first load, so edits made by the user survive the postback
			// to Button3_Click. Session["Name"] and Session["Department"] must be set.
			// DateTime.Now is formatted with the server's current culture and later stored as that
			// text.
			if(!this.IsPostBack)
			{
				Melvovex_TalbeTra_OEmployee.Text=Session["Name"].ToString();
				Melvovex_TalbeTra_ODepartment.Text=Session["Department"].ToString();
				Melvovex_TalbeTra_OTime.Text=DateTime.Now.ToString();
				BindOrderIn(Request.QueryString["id"]);
			}
		}

		/// <summary>
		/// Doubles single quotes for use inside quoted SQL literals, the same way SaleOrder does.
		/// </summary>
		private static string SqlText(string value)
		{
			return value==null ? null : value.Replace("'","''");
		}

		#region Web 窗体设计器生成的代码
		/// <summary>
		/// Handlers are attached during Init, before Load and click events run.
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
			this.Button3.Click += new System.EventHandler(this.Button3_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		#region private void BindOrderIn(string id)
		//=========================
		private void BindOrderIn(string id)
		{
			// Only the first matching row is read. If none matches, the text boxes keep the values
			// they already had.
			string sql="select * from Melvovex_TalbeTra_Sale where Melvovex_TalbeTra_Id='"+SqlText(id)+"' and  DeleteFlag='N' ";
			ADOHelper myado=new ADOHelper();
			System.Data.OleDb.OleDbDataReader dr=myado.ExecuteRead(sql);		
			if(dr.Read())
			{
				Melvovex_TalbeTra_Id.Text=dr["Melvovex_TalbeTra_Id"].ToString();
				Melvovex_TalbeTra_Oldid.Text=dr["Melvovex_TalbeTra_Oldid"].ToString();
				Melvovex_TalbeTra_Client.Text=dr["Melvovex_TalbeTra_Client"].ToString();
				Melvovex_TalbeTra_Employee.Text=dr["Melvovex_TalbeTra_Employee"].ToString();
				Melvovex_TalbeTra_Department.Text=dr["Melvovex_TalbeTra_Department"].ToString();
				Melvovex_TalbeTra_Time.Text=dr["Melvovex_TalbeTra_Time"].ToString();
				Melvovex_TalbeTra_Info.Text=dr["Melvovex_TalbeTra_Info"].ToString();
				Melvovex_TalbeTra_SEmployee.Text=dr["Melvovex_TalbeTra_SEmployee"].ToString();
				Melvovex_TalbeTra_SDepartment.Text=dr["Melvovex_TalbeTra_SDepartment"].ToString();
				Melvovex_TalbeTra_STime.Text=dr["Melvovex_TalbeTra_STime"].ToString();
				Melvovex_TalbeTra_SInfo.Text=dr["Melvovex_TalbeTra_SInfo"].ToString();
			}
			myado.DisposeD();
			dr.Close();
		}
		#endregion

		/// <summary>
		/// The WHERE clause uses the Id text box, which BindOrderIn filled and view state kept, so
		/// the update targets the loaded order. Every value passes through SqlText because it is
		/// quoted into the statement.
		/// </summary>
		private void Button3_Click(object sender, System.EventArgs e)
		{
			ADOHelper myado=new ADOHelper();
			string sql="update Melvovex_TalbeTra_Sale set Melvovex_TalbeTra_OEmployee='"+SqlText(this.Melvovex_TalbeTra_OEmployee.Text)+"', ";
			sql+="Melvovex_TalbeTra_ODepartment='"+SqlText(this.Melvovex_TalbeTra_ODepartment.Text)+"',";
			sql+="Melvovex_TalbeTra_OTime='"+SqlText(this.Melvovex_TalbeTra_OTime.Text)+"',";
			sql+="Melvovex_TalbeTra_Type='"+SqlText(this.Melvovex_TalbeTra_Type.Text)+"',";
			sql+="Melvovex_TalbeTra_Number='"+SqlText(this.Melvovex_TalbeTra_Number.Text)+"',";
			// Setting IsSale to 'Y' moves the order out of SaleOrder's first grid, which requires
			// IsSale='N'. Depending on its detail lines, it then shows in Datagrid3 or Datagrid4.
			sql+="Melvovex_TalbeTra_OInfo='"+SqlText(this.Melvovex_TalbeTra_OInfo.Text)+"',IsSale='Y' where Melvovex_TalbeTra_Id='"+SqlText(this.Melvovex_TalbeTra_Id.Text)+"'";
			myado.ExecuteUpdate(sql);
			myado.DisposeD(); 
			Msg.Text="已保存记录";
			string strid;
			// Each value is URL-encoded so that a character such as & or = in a field cannot split
			// the query string: "A&B" becomes "A%26B".
			strid="SaleOrderAdd1.aspx?Melvovex_TalbeTra_Id="+Server.UrlEncode(Melvovex_TalbeTra_Id.Text)+"&Melvovex_TalbeTra_Client="+Server.UrlEncode(Melvovex_TalbeTra_Client.Text)+"&";
			strid+="Melvovex_TalbeTra_Employee="+Server.UrlEncode(Melvovex_TalbeTra_Employee.Text)+"&Melvovex_TalbeTra_Department="+Server.UrlEncode(Melvovex_TalbeTra_Department.Text)+"&";
			strid+="Melvovex_TalbeTra_Time="+Server.UrlEncode(Melvovex_TalbeTra_Time.Text)+"&Melvovex_TalbeTra_Info="+Server.UrlEncode(Melvovex_TalbeTra_Info.Text)+"&";
			strid+="Melvovex_TalbeTra_SEmployee="+Server.UrlEncode(Melvovex_TalbeTra_SEmployee.Text)+"&Melvovex_TalbeTra_SDepartment="+Server.UrlEncode(Melvovex_TalbeTra_SDepartment.Text)+"&";
			strid+="Melvovex_TalbeTra_Storehouse="+Server.UrlEncode(Melvovex_TalbeTra_Storehouse.Text)+"&Melvovex_TalbeTra_STime="+Server.UrlEncode(Melvovex_TalbeTra_STime.Text)+"&";
			strid+="Melvovex_TalbeTra_OEmployee="+Server.UrlEncode(Melvovex_TalbeTra_OEmployee.Text)+"&Melvovex_TalbeTra_ODepartment="+Server.UrlEncode(Melvovex_TalbeTra_ODepartment.Text)+"&";
			strid+="Melvovex_TalbeTra_OTime="+Server.UrlEncode(Melvovex_TalbeTra_OTime.Text)+"&Melvovex_TalbeTra_Type="+Server.UrlEncode(Melvovex_TalbeTra_Type.Text)+"&";
			strid+="Melvovex_TalbeTra_Number="+Server.UrlEncode(Melvovex_TalbeTra_Number.Text)+"&Melvovex_TalbeTra_OInfo="+Server.UrlEncode(Melvovex_TalbeTra_OInfo.Text)+"&"; 
			strid+="Melvovex_TalbeTra_SInfo="+Server.UrlEncode(Melvovex_TalbeTra_SInfo.Text)+"";
			// Redirect ends this response, so the next page receives the data only through the
			// query string.
			Response.Redirect(strid);
		}

		private void Button1_Click(object sender, System.EventArgs e)
		{
			// Goes back to the list page without writing anything.
			Response.Redirect("SaleOrder.aspx");
		}
	}
}
