/*
 * Edits one row of the Melvovex_TalbeTra_Repine table on a Web Forms page, along with the lists of
 * notes and files attached to that row. The query string sets the mode: mode=add starts a blank
 * form stamped with the current time, while any other mode loads the row whose
 * Melvovex_TalbeTra_Id matches the id parameter. On submit the controls are validated and passed
 * field by field to AddData or EditData, which build SQL text through SqlText and SqlNumber. The
 * page then leaves follow-up links in session and redirects to a shared confirmation page. The
 * Melvovex_TalbeTra_Id text box is the shared key: ReadData fills it, and the note and file grids,
 * the note insert and the upload link all filter by it or tag with it.
 */
namespace VelsaTor.Crm
{
	using System;
	using System.Data;
	using System.Data.OleDb;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using VelsaTor;
	using WebHelp;

	public class ClientFeedBackEdit : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.Label Label2;
		/// <summary>
		/// Holds the key of the loaded row. EditData's where clause, the note insert, both grid
		/// queries and the upload link all read it. It stays empty until ReadData fills it.
		/// </summary>
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Id;
		protected System.Web.UI.WebControls.Label Label3;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Linkman;
		protected System.Web.UI.WebControls.Label Label4;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Address;
		protected System.Web.UI.WebControls.Label Label7;
		protected System.Web.UI.WebControls.Label Label10;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Phone;
		protected System.Web.UI.WebControls.Label Label11;
		protected System.Web.UI.WebControls.Label Label9;
		protected System.Web.UI.WebControls.Label Label8;
		protected System.Web.UI.WebControls.Label Label15;
		protected System.Web.UI.WebControls.Label Label14;
		protected System.Web.UI.WebControls.Label Label13;
		protected System.Web.UI.WebControls.Label Label12;
		protected System.Web.UI.WebControls.Label Label16;
		protected System.Web.UI.WebControls.ImageButton ImageButton1;
		protected System.Web.UI.WebControls.Panel Panel1;
		protected System.Web.UI.WebControls.Button Button5;
		protected System.Web.UI.WebControls.Panel Panel3;
		/// <summary>
		/// Round-trips the row's DeleteFlag column as "Y" when checked and "N" otherwise.
		/// </summary>
		protected System.Web.UI.WebControls.CheckBox DeleteFlag;
		protected System.Web.UI.WebControls.Button BtSubmit;
		protected System.Web.UI.WebControls.Button Btcopy;
		protected System.Web.UI.WebControls.Button Button2;
		protected System.Web.UI.WebControls.Button BtPrint;
		protected System.Web.UI.WebControls.Button BtFile;
		protected System.Web.UI.WebControls.Label Msg;
		protected System.Web.UI.WebControls.Label Label35;
		protected System.Web.UI.WebControls.TextBox TextBox1;
		protected System.Web.UI.WebControls.Button Button6;
		protected System.Web.UI.WebControls.DataGrid DataGridNote;
		protected System.Web.UI.WebControls.Label Label40;
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Reason;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Employee;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Product;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_ProductSer;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_BuyTime;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_StartTime;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_EndTime;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Rate;
		protected System.Web.UI.WebControls.Label Label5;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Type;
		protected System.Web.UI.WebControls.Label Label17;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Way;
		protected System.Web.UI.WebControls.Label Label18;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_FeedBack;
		/// <summary>
		/// Rich text editor whose Text is stored unchanged apart from quote doubling. Its text is
		/// HTML-decoded before it goes to the print table.
		/// </summary>
		protected FreeTextBoxControls.FreeTextBox Melvovex_TalbeTra_Info;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Client;
		/// <summary>
		/// Stored as "Y" or "N" in the Melvovex_TalbeTra_IsPublic column, in the same way as
		/// DeleteFlag.
		/// </summary>
		protected System.Web.UI.WebControls.CheckBox Melvovex_TalbeTra_IsPublic;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Time;
		protected System.Web.UI.WebControls.DropDownList PrintList;
		/// <summary>
		/// Its text goes to the add_x column through SqlNumber, so non-numeric input is stored as
		/// 0. Add mode preloads "0".
		/// </summary>
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Clientid;
		/// <summary>
		/// Shows the rows returned by ValidateCustom's check list. It is visible only while at
		/// least one check failed.
		/// </summary>
		protected System.Web.UI.WebControls.DataGrid DGValidate;
		protected System.Web.UI.WebControls.DataGrid DataGridFile;

		private void Page_Load(object sender, System.EventArgs e)
		{
			// Runs only on the first GET. Control state on postbacks comes from view state, so
			// ReadData does not overwrite the user's edits.
			if (!Page.IsPostBack)
			{
				// Any mode value other than "add", including a missing one, takes the edit branch
				// below.
				if (Request.QueryString["mode"] == "add")
				{
					BtSubmit.Text="添加投诉";
					Panel3.Visible=true;
					BtPrint.Enabled=false;
					
					// Stamps the entry time with the server's current culture format, for example
					// "2/3/2024 4:05:06 PM" under en-US. The text is later stored as a string.
					Melvovex_TalbeTra_Time.Text=DateTime.Now.ToString();
					Melvovex_TalbeTra_Clientid.Text="0";
				}
				else
				{
					BtSubmit.Text="修改投诉";
					Panel3.Visible=true;
					// A missing id gives null, which is not equal to "", so ReadData still runs.
					// Its TryParse then returns without loading anything.
					if (Request.QueryString["id"]!="")
						ReadData();
				}
				// The grids run after ReadData because both filter by the Id text box. In add mode
				// that box is still empty, so the queries look for ObjectId ''.
				BindDbGridNote();
				BindDbGridFile();
			}
		}

		#region Web 窗体设计器生成的代码
		/// <summary>
		/// Wires the event handlers, including Page_Load, during Init so they are attached before
		/// the Load and postback events are raised.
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
		///		设计器支持所需的方法 - 不要使用代码编辑器修改
		///		此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.Button1.Click += new System.EventHandler(this.Button1_Click);
			this.Melvovex_TalbeTra_Time.TextChanged += new System.EventHandler(this.Melvovex_TalbeTra_Time_TextChanged);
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
		/// Doubles every single quote so the value can sit inside a '...' SQL literal. For example,
		/// O'Neil becomes O''Neil, and null becomes an empty string.
		/// </summary>
		private static string SqlText(string value)
		{
			return value==null ? "" : value.Replace("'","''");
		}

		/// <summary>
		/// Gives the text of a value that int.TryParse accepts, or "0" for anything else. For
		/// example, "42" gives "42", " 7 " gives "7", and "abc", "" or "99999999999" (overflow)
		/// give "0".
		/// </summary>
		private static string SqlNumber(string value)
		{
			int number;
			return int.TryParse(value,out number) ? number.ToString() : "0";
		}

		private void Button1_Click(object sender, System.EventArgs e)
		{
			// Shows or hides Panel1 on each click. The visibility persists across postbacks
			// through view state.
			Panel1.Visible=!Panel1.Visible;	
		}

		private void Button5_Click(object sender, System.EventArgs e)
		{
			Panel3.Visible=!Panel3.Visible;
		}

		private void ReadData()
		{	
		
			string sql="";
			// Leaves the form untouched when id is missing or not an integer. For example, "12"
			// loads row 12, while "12a" loads nothing.
			string thisid=Request.QueryString["id"];
			int idValue;
			if (!int.TryParse(thisid,out idValue))
				return;

			sql="select * from  [Melvovex_TalbeTra_Repine] where " +" Melvovex_TalbeTra_Id="+idValue;
			try
			{
				ADOHelper helper=new ADOHelper();
				OleDbDataReader dr=helper.ExecuteRead(sql);
				// Copies every column into its control. If several rows matched, the last one read
				// wins; if none matched, the controls keep their defaults.
				while(dr.Read())
				{
				Melvovex_TalbeTra_Id.Text=dr["Melvovex_TalbeTra_Id"].ToString();
				Melvovex_TalbeTra_Client.Text=dr["Melvovex_TalbeTra_Client"].ToString();
				// The add_x column feeds the Clientid box, which mirrors where AddData and
				// EditData write it.
				Melvovex_TalbeTra_Clientid.Text=dr["add_x"].ToString();
				Melvovex_TalbeTra_Linkman.Text=dr["Melvovex_TalbeTra_Linkman"].ToString();
				Melvovex_TalbeTra_Address.Text=dr["Melvovex_TalbeTra_Address"].ToString();
				Melvovex_TalbeTra_Phone.Text=dr["Melvovex_TalbeTra_Phone"].ToString();
				Melvovex_TalbeTra_Time.Text=dr["Melvovex_TalbeTra_Time"].ToString();
				Melvovex_TalbeTra_Info.Text=dr["Melvovex_TalbeTra_Info"].ToString();
				Melvovex_TalbeTra_Reason.Text=dr["Melvovex_TalbeTra_Reason"].ToString();
				Melvovex_TalbeTra_Employee.Text=dr["Melvovex_TalbeTra_Employee"].ToString();
				Melvovex_TalbeTra_Product.Text=dr["Melvovex_TalbeTra_Product"].ToString();
				Melvovex_TalbeTra_ProductSer.Text=dr["Melvovex_TalbeTra_ProductSer"].ToString();
				Melvovex_TalbeTra_BuyTime.Text=dr["Melvovex_TalbeTra_BuyTime"].ToString();
				Melvovex_TalbeTra_StartTime.Text=dr["Melvovex_TalbeTra_StartTime"].ToString();
				Melvovex_TalbeTra_EndTime.Text=dr["Melvovex_TalbeTra_EndTime"].ToString();
				Melvovex_TalbeTra_Rate.Text=dr["Melvovex_TalbeTra_Rate"].ToString();
				Melvovex_TalbeTra_Type.Text=dr["Melvovex_TalbeTra_Type"].ToString();
				Melvovex_TalbeTra_Way.Text=dr["Melvovex_TalbeTra_Way"].ToString();
				Melvovex_TalbeTra_FeedBack.Text=dr["Melvovex_TalbeTra_FeedBack"].ToString();
				// Only the exact string "Y" checks the box. Any other value, including DBNull
				// rendered as "", leaves it unchecked.
				if ("Y"==dr["DeleteFlag"].ToString())
					DeleteFlag.Checked=true;
				else
					DeleteFlag.Checked=false;
				if ("Y"==dr["Melvovex_TalbeTra_IsPublic"].ToString())
					Melvovex_TalbeTra_IsPublic.Checked=true;
				else
					Melvovex_TalbeTra_IsPublic.Checked=false;


					
				}
				dr.Close();
			}
			catch(Exception ex)
			{
				// A failed query or a missing column shows the exception message in Msg instead of
				// raising an error page.
				Msg.Text=ex.Message.ToString();
			}
		}

		private void BtSubmit_Click(object sender, System.EventArgs e)
		{
			// Stops before any database write when a required field is empty. The failures are
			// then listed in DGValidate.
			if(!this.ValidateCustom()) return;
			if (Request.QueryString["mode"]=="add")
			{
				// Check boxes are turned into "Y" or "N" here so that AddData and EditData receive
				// only strings.
				AddData(Melvovex_TalbeTra_Client.Text,Melvovex_TalbeTra_Clientid.Text,Melvovex_TalbeTra_Linkman.Text,Melvovex_TalbeTra_Address.Text,Melvovex_TalbeTra_Phone.Text,Melvovex_TalbeTra_Time.Text,Melvovex_TalbeTra_Info.Text,Melvovex_TalbeTra_Reason.Text,Melvovex_TalbeTra_Employee.Text,Melvovex_TalbeTra_Product.Text,Melvovex_TalbeTra_ProductSer.Text,Melvovex_TalbeTra_BuyTime.Text,Melvovex_TalbeTra_StartTime.Text,Melvovex_TalbeTra_EndTime.Text,Melvovex_TalbeTra_Rate.Text,Melvovex_TalbeTra_Type.Text,Melvovex_TalbeTra_Way.Text,Melvovex_TalbeTra_FeedBack.Text,(Melvovex_TalbeTra_IsPublic.Checked? "Y":"N"),(DeleteFlag.Checked? "Y":"N"));

				// Session keys for the confirmation page: posttype marks the action ("a" for add,
				// "e" for edit, "c" for copy), and postnew and postlist hold the follow-up links.
				Session["posttype"]="a";
				
				Session["postnew"]="../Cl/ClientFeedBackEdit.aspx?mode=add";
				Session["postlist"]="../Cl/ClientFeedBack.aspx";
				
				// Response.Redirect ends the current request, so nothing after it in this branch
				// runs.
				Response.Redirect("../include/Isok.aspx"); 
			}
			else
			{
				// Convert.ToInt32 throws a FormatException if the Id box is empty or not numeric,
				// for example when the edit page was opened with no valid id.
				EditData(Convert.ToInt32(Melvovex_TalbeTra_Id.Text),Melvovex_TalbeTra_Client.Text,Melvovex_TalbeTra_Clientid.Text,Melvovex_TalbeTra_Linkman.Text,Melvovex_TalbeTra_Address.Text,Melvovex_TalbeTra_Phone.Text,Melvovex_TalbeTra_Time.Text,Melvovex_TalbeTra_Info.Text,Melvovex_TalbeTra_Reason.Text,Melvovex_TalbeTra_Employee.Text,Melvovex_TalbeTra_Product.Text,Melvovex_TalbeTra_ProductSer.Text,Melvovex_TalbeTra_BuyTime.Text,Melvovex_TalbeTra_StartTime.Text,Melvovex_TalbeTra_EndTime.Text,Melvovex_TalbeTra_Rate.Text,Melvovex_TalbeTra_Type.Text,Melvovex_TalbeTra_Way.Text,Melvovex_TalbeTra_FeedBack.Text,(Melvovex_TalbeTra_IsPublic.Checked? "Y":"N"),(DeleteFlag.Checked? "Y":"N"));
				
				Session["posttype"]="e";
				
				Session["postnew"]="../Cl/ClientFeedBackEdit.aspx?mode=add";
				Session["postlist"]="../Cl/ClientFeedBack.aspx";
				
				Response.Redirect("../include/Isok.aspx"); 
			}
		}

		private void AddData(string Melvovex_TalbeTra_Client,string Melvovex_TalbeTra_Clientid,string Melvovex_TalbeTra_Linkman,string Melvovex_TalbeTra_Address,string Melvovex_TalbeTra_Phone,
			string Melvovex_TalbeTra_Time,string Melvovex_TalbeTra_Info,string Melvovex_TalbeTra_Reason,string Melvovex_TalbeTra_Employee,string Melvovex_TalbeTra_Product,
			string Melvovex_TalbeTra_ProductSer,string Melvovex_TalbeTra_BuyTime,string Melvovex_TalbeTra_StartTime,string Melvovex_TalbeTra_EndTime,string Melvovex_TalbeTra_Rate,
			string Melvovex_TalbeTra_Type,string Melvovex_TalbeTra_Way,string Melvovex_TalbeTra_FeedBack,string Melvovex_TalbeTra_IsPublic,string DeleteFlag)
		{
			// Builds one insert whose column list and values list must stay in the same order.
			// Twenty columns map to twenty values, and only add_x is written unquoted, as a
			// number.
			ADOHelper helper=new ADOHelper();
			string insertCmd = "insert into Melvovex_TalbeTra_Repine" +
				"(Melvovex_TalbeTra_Client,add_x,Melvovex_TalbeTra_Linkman,Melvovex_TalbeTra_Address,Melvovex_TalbeTra_Phone,Melvovex_TalbeTra_Time,Melvovex_TalbeTra_Info,Melvovex_TalbeTra_Reason,Melvovex_TalbeTra_Employee,Melvovex_TalbeTra_Product,Melvovex_TalbeTra_ProductSer," +
				"Melvovex_TalbeTra_BuyTime,Melvovex_TalbeTra_StartTime,Melvovex_TalbeTra_EndTime,Melvovex_TalbeTra_Rate,Melvovex_TalbeTra_Type,Melvovex_TalbeTra_Way,Melvovex_TalbeTra_FeedBack,Melvovex_TalbeTra_IsPublic,DeleteFlag) " +
				"values ('"+SqlText(Melvovex_TalbeTra_Client)+"',"+SqlNumber(Melvovex_TalbeTra_Clientid)+",'"+SqlText(Melvovex_TalbeTra_Linkman)+"','"+SqlText(Melvovex_TalbeTra_Address)+"','"+SqlText(Melvovex_TalbeTra_Phone)+"','"+SqlText(Melvovex_TalbeTra_Time)+"','"+Melvovex_TalbeTra_Info.Replace("'","''")+"','"+SqlText(Melvovex_TalbeTra_Reason)+"','"+SqlText(Melvovex_TalbeTra_Employee)+"','"+SqlText(Melvovex_TalbeTra_Product)+"','"+SqlText(Melvovex_TalbeTra_ProductSer)+"'," +
				"'"+SqlText(Melvovex_TalbeTra_BuyTime)+"','"+SqlText(Melvovex_TalbeTra_StartTime)+"','"+SqlText(Melvovex_TalbeTra_EndTime)+"','"+SqlText(Melvovex_TalbeTra_Rate)+"','"+SqlText(Melvovex_TalbeTra_Type)+"','"+SqlText(Melvovex_TalbeTra_Way)+"','"+SqlText(Melvovex_TalbeTra_FeedBack)+"','"+SqlText(Melvovex_TalbeTra_IsPublic)+"','"+SqlText(DeleteFlag)+"')";
			// The record key is not part of the insert, so the row's Melvovex_TalbeTra_Id comes
			// from the database.
			helper.ExecuteUpdate(insertCmd);
			helper.DisposeD();
				
			Msg.Text="已成功添加记录";
		}

		private void EditData(int Id,string Melvovex_TalbeTra_Client,string Melvovex_TalbeTra_Clientid,string Melvovex_TalbeTra_Linkman,string Melvovex_TalbeTra_Address,string Melvovex_TalbeTra_Phone,
			string Melvovex_TalbeTra_Time,string Melvovex_TalbeTra_Info,string Melvovex_TalbeTra_Reason,string Melvovex_TalbeTra_Employee,string Melvovex_TalbeTra_Product,
			string Melvovex_TalbeTra_ProductSer,string Melvovex_TalbeTra_BuyTime,string Melvovex_TalbeTra_StartTime,string Melvovex_TalbeTra_EndTime,string Melvovex_TalbeTra_Rate,
			string Melvovex_TalbeTra_Type,string Melvovex_TalbeTra_Way,string Melvovex_TalbeTra_FeedBack,string Melvovex_TalbeTra_IsPublic,string DeleteFlag)
		{
			ADOHelper helper=new ADOHelper();
			// Updates the same twenty columns as AddData, keyed by the integer Id. An Id that
			// matches no row changes nothing and reports no error.
			string updateCmd="update Melvovex_TalbeTra_Repine set Melvovex_TalbeTra_Client='"+SqlText(Melvovex_TalbeTra_Client)+"',add_x="+SqlNumber(Melvovex_TalbeTra_Clientid)+",Melvovex_TalbeTra_Linkman='"+SqlText(Melvovex_TalbeTra_Linkman)+"',Melvovex_TalbeTra_Address='"+SqlText(Melvovex_TalbeTra_Address)+"'," +
				"Melvovex_TalbeTra_Phone='"+SqlText(Melvovex_TalbeTra_Phone)+"',Melvovex_TalbeTra_Time='"+SqlText(Melvovex_TalbeTra_Time)+"',Melvovex_TalbeTra_Info='"+Melvovex_TalbeTra_Info.Replace("'","''")+"',Melvovex_TalbeTra_Reason='"+SqlText(Melvovex_TalbeTra_Reason)+"',Melvovex_TalbeTra_Employee='"+SqlText(Melvovex_TalbeTra_Employee)+"'," +
				"Melvovex_TalbeTra_Product='"+SqlText(Melvovex_TalbeTra_Product)+"',Melvovex_TalbeTra_ProductSer='"+SqlText(Melvovex_TalbeTra_ProductSer)+"',Melvovex_TalbeTra_BuyTime='"+SqlText(Melvovex_TalbeTra_BuyTime)+"',Melvovex_TalbeTra_StartTime='"+SqlText(Melvovex_TalbeTra_StartTime)+"',Melvovex_TalbeTra_EndTime='"+SqlText(Melvovex_TalbeTra_EndTime)+"'," +
				"Melvovex_TalbeTra_Rate='"+SqlText(Melvovex_TalbeTra_Rate)+"',Melvovex_TalbeTra_Type='"+SqlText(Melvovex_TalbeTra_Type)+"',Melvovex_TalbeTra_Way='"+SqlText(Melvovex_TalbeTra_Way)+"',Melvovex_TalbeTra_FeedBack='"+SqlText(Melvovex_TalbeTra_FeedBack)+"',Melvovex_TalbeTra_IsPublic='"+SqlText(Melvovex_TalbeTra_IsPublic)+"',DeleteFlag='"+SqlText(DeleteFlag)+"' where Melvovex_TalbeTra_Id="+Id+"";
			helper.ExecuteUpdate(updateCmd);
			helper.DisposeD();

			Msg.Text="已成功修改记录";
		}

		private bool ValidateCustom()
		{
			//在此处添加自定义的验证
			System.Collections.ArrayList al=new System.Collections.ArrayList();
			// Both the reason and the type are required. A value counts as empty according to
			// WebHelp's IsNotEmpty check.
			al.Add(new WebHelp.ValidateInfo("投诉情况",Melvovex_TalbeTra_Reason.Text,WebHelp.CheckType.IsNotEmpty));
			al.Add(new WebHelp.ValidateInfo("投诉类型",Melvovex_TalbeTra_Type.Text,WebHelp.CheckType.IsNotEmpty));
			// ValidateList returns one row per failed check. A row count of zero means every check
			// passed.
			DataTable dt=WebHelp.Validator.ValidateList(al);

			if(dt.Rows.Count>0)
			{
				DGValidate.DataSource=dt.DefaultView;
				DGValidate.DataBind();
				DGValidate.Visible=true;
				return false;
			}
			else
			{
				DGValidate.Visible=false;
				return true;
			}
		}

		/// <summary>
		/// Inserts the current form as a new row even when the page is in edit mode, leaving the
		/// loaded row unchanged.
		/// </summary>
		private void Btcopy_Click(object sender, System.EventArgs e)
		{
			if(!this.ValidateCustom()) return;
			// Uses the same validation and field order as the add path of BtSubmit_Click.
			AddData(Melvovex_TalbeTra_Client.Text,Melvovex_TalbeTra_Clientid.Text,Melvovex_TalbeTra_Linkman.Text,Melvovex_TalbeTra_Address.Text,Melvovex_TalbeTra_Phone.Text,Melvovex_TalbeTra_Time.Text,Melvovex_TalbeTra_Info.Text,Melvovex_TalbeTra_Reason.Text,Melvovex_TalbeTra_Employee.Text,Melvovex_TalbeTra_Product.Text,Melvovex_TalbeTra_ProductSer.Text,Melvovex_TalbeTra_BuyTime.Text,Melvovex_TalbeTra_StartTime.Text,Melvovex_TalbeTra_EndTime.Text,Melvovex_TalbeTra_Rate.Text,Melvovex_TalbeTra_Type.Text,Melvovex_TalbeTra_Way.Text,Melvovex_TalbeTra_FeedBack.Text,(Melvovex_TalbeTra_IsPublic.Checked? "Y":"N"),(DeleteFlag.Checked? "Y":"N"));

			Session["posttype"]="c";
			
			Session["postnew"]="../Cl/ClientFeedBackEdit.aspx?mode=add";
			Session["postlist"]="../Cl/ClientFeedBack.aspx";
			
			Response.Redirect("../include/Isok.aspx"); 
		}

		/// <summary>
		/// Returns to the list page without saving.
		/// </summary>
		private void Button2_Click(object sender, System.EventArgs e)
		{
			Response.Redirect("ClientFeedBack.aspx");
		}

		private void BtPrint_Click(object sender, System.EventArgs e)
		{
			// Builds a two-column label/value table that the print pages read from session.
			DataTable PrintInfo=new DataTable();
			PrintInfo.Columns.Add(new DataColumn("描述",typeof(string)));
			PrintInfo.Columns.Add(new DataColumn("对应值",typeof(string)));
			DataRow dr;
			
			// Each block adds one row only when its control is non-empty, so the printout keeps
			// this fixed order and leaves out blank fields.
			if (Melvovex_TalbeTra_Client.Text!="")
			{
				dr=PrintInfo.NewRow();
				dr[0]="客户名称";
				dr[1]=Melvovex_TalbeTra_Client.Text;
				
				PrintInfo.Rows.Add(dr);
			}
			if (Melvovex_TalbeTra_Reason.Text!="")
			{
				dr=PrintInfo.NewRow();
				dr[0]="投诉情况";
				dr[1]=Melvovex_TalbeTra_Reason.Text;
				
				PrintInfo.Rows.Add(dr);
			}
			if (Melvovex_TalbeTra_Type.Text!="")
			{
				dr=PrintInfo.NewRow();
				dr[0]="投诉类型";
				dr[1]=Melvovex_TalbeTra_Type.Text;
				
				PrintInfo.Rows.Add(dr);
			}
			if (Melvovex_TalbeTra_Linkman.Text!="")
			{
				dr=PrintInfo.NewRow();
				dr[0]="联系人";
				dr[1]=Melvovex_TalbeTra_Linkman.Text;
				
				PrintInfo.Rows.Add(dr);
			}
			if (Melvovex_TalbeTra_Address.Text!="")
			{
				dr=PrintInfo.NewRow();
				dr[0]="地址";
				dr[1]=Melvovex_TalbeTra_Address.Text;
				
				PrintInfo.Rows.Add(dr);
			}
			if (Melvovex_TalbeTra_Phone.Text!="")
			{
				dr=PrintInfo.NewRow();
				dr[0]="联系电话";
				dr[1]=Melvovex_TalbeTra_Phone.Text;
				
				PrintInfo.Rows.Add(dr);
			}
			if (Melvovex_TalbeTra_Employee.Text!="")
			{
				dr=PrintInfo.NewRow();
				dr[0]="服务员工";
				dr[1]=Melvovex_TalbeTra_Employee.Text;
				
				PrintInfo.Rows.Add(dr);
			}
			if (Melvovex_TalbeTra_Product.Text!="")
			{
				dr=PrintInfo.NewRow();
				dr[0]="相关产品";
				dr[1]=Melvovex_TalbeTra_Product.Text;
				
				PrintInfo.Rows.Add(dr);
			}
			if (Melvovex_TalbeTra_ProductSer.Text!="")
			{
				dr=PrintInfo.NewRow();
				dr[0]="产品序号";
				dr[1]=Melvovex_TalbeTra_ProductSer.Text;
				
				PrintInfo.Rows.Add(dr);
			}
			if (Melvovex_TalbeTra_BuyTime.Text!="")
			{
				dr=PrintInfo.NewRow();
				dr[0]="产品购买日期";
				dr[1]=Melvovex_TalbeTra_BuyTime.Text;
				
				PrintInfo.Rows.Add(dr);
			}
			if (Melvovex_TalbeTra_StartTime.Text!="")
			{
				dr=PrintInfo.NewRow();
				dr[0]="开始解决时间";
				dr[1]=Melvovex_TalbeTra_StartTime.Text;
				
				PrintInfo.Rows.Add(dr);
			}
			if (Melvovex_TalbeTra_EndTime.Text!="")
			{
				dr=PrintInfo.NewRow();
				dr[0]="最终解决时间";
				dr[1]=Melvovex_TalbeTra_EndTime.Text;
				
				PrintInfo.Rows.Add(dr);
			}
			if (Melvovex_TalbeTra_Rate.Text!="")
			{
				dr=PrintInfo.NewRow();
				dr[0]="投诉解决程度";
				dr[1]=Melvovex_TalbeTra_Rate.Text;
				
				PrintInfo.Rows.Add(dr);
			}
			if (Melvovex_TalbeTra_FeedBack.Text!="")
			{
				dr=PrintInfo.NewRow();
				dr[0]="客户反馈";
				dr[1]=Melvovex_TalbeTra_FeedBack.Text;
				
				PrintInfo.Rows.Add(dr);
			}
			if (Melvovex_TalbeTra_Way.Text!="")
			{
				dr=PrintInfo.NewRow();
				dr[0]="解决过程/方法";
				// The solution text, the time and the info field are HTML-decoded. For example,
				// &amp;lt;b&amp;gt; prints as &lt;b&gt;. The other fields are copied as they are.
				dr[1]=Server.HtmlDecode(Melvovex_TalbeTra_Way.Text);
				
				PrintInfo.Rows.Add(dr);
			}
			if (Melvovex_TalbeTra_Time.Text!="")
			{
				dr=PrintInfo.NewRow();
				dr[0]="录入时间";
				dr[1]=Server.HtmlDecode(Melvovex_TalbeTra_Time.Text);
				
				PrintInfo.Rows.Add(dr);
			}
			if (Melvovex_TalbeTra_Info.Text!="")
			{
				dr=PrintInfo.NewRow();
				dr[0]="其他信息";
				dr[1]=Server.HtmlDecode(Melvovex_TalbeTra_Info.Text);
				
				PrintInfo.Rows.Add(dr);
			}
			
			// Replaces any earlier PrintInfo held in the session, so only the latest print is
			// kept.
			Session["PrintInfo"]=PrintInfo;
			Session["title"]="投诉管理";
			// The first entry of PrintList selects PrintInfo.aspx, and any other entry selects
			// PrintInfoWord.aspx.
			if (PrintList.SelectedIndex==0)
			{
				Response.Redirect("../include/PrintInfo.aspx");
			}
			else
			{
				Response.Redirect("../include/PrintInfoWord.aspx");
			}
		}

		private void BtFile_Click(object sender, System.EventArgs e)
		{
			// Passes the current absolute URL, URL-encoded, so the upload page can return here.
			// The id and the other parameters are appended without encoding.
			Response.Redirect("../include/fileup.aspx?thisid="+Melvovex_TalbeTra_Id.Text+"&url="+Server.UrlEncode(Request.Url.AbsoluteUri)+"&filetype=投诉管理&Status=相关文件");
		}

		private void BindDbGridFile()
		{

			// Lists the attachments of this record that are not deleted, newest first, matched by
			// type and by ObjectId equal to the Id text.
			string sql="select * from Melvovex_TalbeTra_Url where DeleteFlag='N' and Melvovex_TalbeTra_Type='投诉管理' and Melvovex_TalbeTra_ObjectId='"+SqlText(Melvovex_TalbeTra_Id.Text)+"'";
			sql=sql+ " order by Melvovex_TalbeTra_Time desc";
			DataSet ds=new DataSet();  

			ADOHelper helper=new ADOHelper();
			ds=helper.ExecuteGet(sql);
			helper.DisposeD(); //释放dataset

			// Requires Session["PageSizeS"] to hold an integer string. A missing entry throws a
			// NullReferenceException, and a non-numeric one throws a FormatException.
			DataGridFile.PageSize=Convert.ToInt32(Session["PageSizeS"].ToString());
			// Only the first table of the returned DataSet is bound.
			DataGridFile.DataSource=ds.Tables[0].DefaultView;
			DataGridFile.DataBind();
		}

		private void Button6_Click(object sender, System.EventArgs e)
		{	
			ADOHelper helper=new ADOHelper();
			// Adds a note tagged with this record's Id and with the Name and Department from the
			// session. Convert.ToString turns a missing session value into an empty string.
			string insertCmd = "insert into Melvovex_TalbeTra_Note" +
				"(Melvovex_TalbeTra_Name,Melvovex_TalbeTra_Type,Melvovex_TalbeTra_ObjectId,Melvovex_TalbeTra_Employee,Melvovex_TalbeTra_Department,Melvovex_TalbeTra_Time,Melvovex_TalbeTra_Status,DeleteFlag) " +
				"values ('"+SqlText(TextBox1.Text)+"','投诉管理','"+SqlText(Melvovex_TalbeTra_Id.Text)+"','"+SqlText(Convert.ToString(Session["Name"]))+"','"+SqlText(Convert.ToString(Session["Department"]))+"','"+DateTime.Now.ToString()+"','备忘','N')";
			helper.ExecuteUpdate(insertCmd);
			helper.DisposeD();

			Msg.Text="已成功发表备忘！";
			
			// Rebinds the grid so the new note appears in the same postback, without reloading the
			// record.
			BindDbGridNote();
		}

		private void BindDbGridNote()
		{
			// Lists the notes of this record that are not deleted, newest first, using the same
			// filters as BindDbGridFile against Melvovex_TalbeTra_Note.
			string sql="select * from Melvovex_TalbeTra_Note where DeleteFlag='N' and Melvovex_TalbeTra_Type='投诉管理' and Melvovex_TalbeTra_ObjectId='"+SqlText(Melvovex_TalbeTra_Id.Text)+"'";
			sql=sql+ " order by Melvovex_TalbeTra_Time desc";
			DataSet ds=new DataSet();  

			ADOHelper helper=new ADOHelper();
			ds=helper.ExecuteGet(sql);
			helper.DisposeD(); //释放dataset

			// Has the same Session["PageSizeS"] requirement as the file grid.
			DataGridNote.PageSize=Convert.ToInt32(Session["PageSizeS"].ToString());
			DataGridNote.DataSource=ds.Tables[0].DefaultView;
			DataGridNote.DataBind();
		}

		private void Melvovex_TalbeTra_Time_TextChanged(object sender, System.EventArgs e)
		{
		
		}
	}
}
