/*
 * Edits one row of the Melvovex_TalbeTra_Config table, or creates a new one, depending on the mode
 * query value. On the first request the page fills the type dropdown from
 * Melvovex_TalbeTra_ConfigType. In add mode it then preselects the type passed in the query;
 * otherwise it loads the row named by the id query value into the form. Submitting validates the
 * form and then inserts or updates the row, while the copy button always inserts the form values
 * as a new row. Both write buttons start disabled and are enabled only when the session's
 * RightCode passes the Stringhelp.IsIn role check.
 */
namespace CydaNex.include
{
	using System;
	using System.Data;
	using System.Data.OleDb;
	using WebHelp;

	/// <summary>
	/// EmConfigEdit 的摘要说明。
	/// </summary>
	public class EmConfigEdit : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Id;
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.Label Label3;
		protected System.Web.UI.WebControls.Label Label6;
		protected System.Web.UI.WebControls.CheckBox DeleteFlag;
		protected System.Web.UI.WebControls.Panel Panel1;
		protected System.Web.UI.WebControls.Button BtSubmit;
		protected System.Web.UI.WebControls.Button Btcopy;
		protected System.Web.UI.WebControls.Button Button2;
		protected System.Web.UI.WebControls.Label Msg;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Name;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Num;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_info;
		protected System.Web.UI.WebControls.DropDownList Melvovex_TalbeTra_Ctype;
		protected System.Web.UI.WebControls.DataGrid DGValidate;
	
		/// <summary>
		/// Runs only on the first request. BindList appends items, so filling the dropdown again on
		/// a postback would duplicate them, and control state already carries across postbacks.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
			if(!this.IsPostBack)
			{ 
				if(Request.QueryString["mode"]=="add")
				{
					BtSubmit.Text="添加配置内容";
					BindList();
					// The type value must match a dropdown item, or FindByValue returns null and
					// setting Selected throws. BindList adds each type as plain text, so an item's
					// value and text are the same string.
					Melvovex_TalbeTra_Ctype.Items.FindByValue(Request.QueryString["type"]).Selected=true;
				}
				else
				{
					// A missing id comes back as null, which is not equal to the empty string, so
					// ReadData still runs and falls back to record id 0.
					if(Request.QueryString["id"]!="")
					{
						// BindList must run before ReadData, because ReadData selects the dropdown
						// item by the stored type text.
						BindList();
						ReadData();
					}
					BtSubmit.Text="修改配置内容";
				}
				// The buttons are disabled first and re-enabled only for sessions that pass the
				// role check; Session["RightCode"] must be set, or ToString throws.
				Btcopy.Enabled=false;
				BtSubmit.Enabled=false;
				if(Stringhelp.IsIn(Session["RightCode"].ToString(),"系统管理员"))
				{BtSubmit.Enabled=true;Btcopy.Enabled=true;}
				
			}
		}

		#region Web Form Designer generated code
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
            this.BtSubmit.Click += new System.EventHandler(this.BtSubmit_Click);
			this.Btcopy.Click += new System.EventHandler(this.Btcopy_Click);
			this.Button2.Click += new System.EventHandler(this.Button2_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		#region function

		private void BtSubmit_Click(object sender, System.EventArgs e)
		{
			// Nothing is written when validation fails; ValidateCustom has already shown the
			// failures in DGValidate.
			if(!ValidateCustom()) return;
			// An empty number field is stored as 0.0, and the checkbox becomes the text flag Y or
			// N. Edit mode takes the row id from the Melvovex_TalbeTra_Id text box that ReadData
			// filled.
			if(Request.QueryString["mode"]=="add")
				AddData(Melvovex_TalbeTra_Name.Text,Melvovex_TalbeTra_Ctype.SelectedItem.Text,Melvovex_TalbeTra_Num.Text==""?0.0:Convert.ToDouble(Melvovex_TalbeTra_Num.Text),Melvovex_TalbeTra_info.Text,DeleteFlag.Checked?"Y":"N");
			else
				EditData(Convert.ToInt32(Melvovex_TalbeTra_Id.Text),Melvovex_TalbeTra_Name.Text,Melvovex_TalbeTra_Ctype.SelectedItem.Text,Melvovex_TalbeTra_Num.Text==""?0.0:Convert.ToDouble(Melvovex_TalbeTra_Num.Text),Melvovex_TalbeTra_info.Text,DeleteFlag.Checked?"Y":"N");
		
		}

		/// <summary>
		/// Inserts the form values as a new row even when the page was opened in edit mode, which
		/// leaves the loaded row unchanged.
		/// </summary>
		private void Btcopy_Click(object sender, System.EventArgs e)
		{
			if(!ValidateCustom()) return;
			AddData(Melvovex_TalbeTra_Name.Text,Melvovex_TalbeTra_Ctype.SelectedItem.Text,Melvovex_TalbeTra_Num.Text==""?0.0:Convert.ToDouble(Melvovex_TalbeTra_Num.Text),Melvovex_TalbeTra_info.Text,DeleteFlag.Checked?"Y":"N");
		}

		private void Button2_Click(object sender, System.EventArgs e)
		{
			
			// Goes back to the list page with the same type, so that page can reselect it.
			Response.Redirect("EsystemConfig.aspx?type="+Request.QueryString["type"]+"");
		}
		private void ReadData()
		{
			string getstr="";

			string id=Request.QueryString["id"];
			int recordId;
			// TryParse leaves recordId at 0 for a missing or non-numeric id, so only an integer is
			// placed in the SQL text.
			int.TryParse(id,out recordId);
			getstr="select * from  [Melvovex_TalbeTra_Config] where  Melvovex_TalbeTra_Id="+recordId+"";
			try
			{
				ADOHelper ad=new ADOHelper();
				OleDbDataReader read =ad.ExecuteRead(getstr);
				
				// Each matching row overwrites the form fields; with no match the fields keep
				// their defaults.
				while(read.Read())
				{
					Melvovex_TalbeTra_Id.Text=read["Melvovex_TalbeTra_Id"].ToString();
					Melvovex_TalbeTra_Name.Text=read["Melvovex_TalbeTra_Name"].ToString();
					Melvovex_TalbeTra_Num.Text=read["Melvovex_TalbeTra_Num"].ToString();
					Melvovex_TalbeTra_info.Text=read["Melvovex_TalbeTra_info"].ToString();
					// The stored type is trimmed before lookup, so trailing spaces in the column
					// still match an item. An unknown type makes FindByText return null, and the
					// catch shows the resulting error in Msg.
					Melvovex_TalbeTra_Ctype.Items.FindByText(read["Melvovex_TalbeTra_Ctype"].ToString().Trim()).Selected=true;
					if("Y"==read["DeleteFlag"].ToString())
						DeleteFlag.Checked=true;
					else
						DeleteFlag.Checked=false;
				}
		
				ad.DisposeD();
				read.Close();    
			}
			catch(Exception Err)
			{
				Msg.Text=Err.Message.ToString(); 
			}
		}

		private void BindList()
		{
			
			string getstr="";

			getstr="Select * from Melvovex_TalbeTra_ConfigType order by Melvovex_TalbeTra_Ctype";
			try
			{
				ADOHelper ad=new ADOHelper();
				OleDbDataReader read =ad.ExecuteRead(getstr);

				// Add(string) sets both Text and Value, which lets Page_Load find an item by value
				// using the type name.
				while(read.Read())
					Melvovex_TalbeTra_Ctype.Items.Add(read["Melvovex_TalbeTra_Ctype"].ToString());
				ad.DisposeD();
				read.Close();    
			}
			catch(Exception Err)
			{
				Msg.Text=Err.Message.ToString(); 
			}

		}

		private static string SqlText(string value)
		{
			// Doubles each single quote so the value fits inside a quoted SQL literal; for
			// example, it's becomes it''s. Null becomes an empty string.
			return value==null?"":value.Replace("'","''");
		}

		private void AddData(string Melvovex_TalbeTra_Name,string Melvovex_TalbeTra_Ctype,double Melvovex_TalbeTra_Num,string Melvovex_TalbeTra_Info,string DeleteFlag)
		{
			ADOHelper ad=new ADOHelper();

			// Text fields pass through SqlText, and the number is appended unquoted as the text of
			// the double.
			string SQLString="insert into Melvovex_TalbeTra_Config(Melvovex_TalbeTra_Name,Melvovex_TalbeTra_Ctype,Melvovex_TalbeTra_Num,Melvovex_TalbeTra_Info,DeleteFlag) values ('"+SqlText(Melvovex_TalbeTra_Name)+"','"+SqlText(Melvovex_TalbeTra_Ctype)+"',"+Melvovex_TalbeTra_Num+",'"+SqlText(Melvovex_TalbeTra_Info)+"','"+SqlText(DeleteFlag)+"')";
			
			ad.ExecuteUpdate(SQLString);
			
	
			ad.DisposeD();

			Msg.Text="已成功添加记录";
		}

		private  void EditData(int Melvovex_TalbeTra_Id,string Melvovex_TalbeTra_Name,string Melvovex_TalbeTra_Ctype,double Melvovex_TalbeTra_Num,string Melvovex_TalbeTra_Info,string DeleteFlag)
		{
			ADOHelper ad=new ADOHelper();
			
			// Overwrites every editable column of the row whose id matches, including the delete
			// flag.
			string SQLString="update Melvovex_TalbeTra_Config set Melvovex_TalbeTra_Name='"+SqlText(Melvovex_TalbeTra_Name)+"',Melvovex_TalbeTra_Ctype='"+SqlText(Melvovex_TalbeTra_Ctype)+"',Melvovex_TalbeTra_Num="+Melvovex_TalbeTra_Num+",Melvovex_TalbeTra_Info='"+SqlText(Melvovex_TalbeTra_Info)+"',DeleteFlag='"+SqlText(DeleteFlag)+"' where Melvovex_TalbeTra_Id="+Melvovex_TalbeTra_Id+"";
			
			ad.ExecuteUpdate(SQLString);
			Msg.Text="已成功修改记录";
			ad.DisposeD();	
		
		}

		#endregion

		#region	代码检验

		/// <summary>
		/// Requires the name field to be non-empty and the number field to pass the IsDecimal
		/// check. Validator.ValidateList returns one table row per failed rule. If there are any
		/// rows, they are bound to DGValidate and shown, and the method returns false so callers
		/// skip the write. With no failures the grid is hidden again.
		/// </summary>
		private bool ValidateCustom()
		{
			System.Collections.ArrayList list=new System.Collections.ArrayList();
			list.Add(new ValidateInfo("内容",this.Melvovex_TalbeTra_Name.Text,CheckType.IsNotEmpty));
			list.Add(new ValidateInfo("数值表示",this.Melvovex_TalbeTra_Num.Text,CheckType.IsDecimal));
			System.Data.DataTable invalidateList=Validator.ValidateList(list);
			if(invalidateList.Rows.Count>0)
			{
				DGValidate.DataSource=invalidateList.DefaultView;	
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
		#endregion
	}
}
