/*
 * Shows a single department record so it can be added, edited, copied into a new record, or sent
 * to a print page. On the first request an empty or missing "ID" query value gives add mode, while
 * an ID loads the record through FillControls. Edit and Copy stay disabled unless the role check
 * passes. Saving and copying first run ValidateCustom, then call AddDepartMents or
 * EditDepartMents. They then store three session entries that describe the result and redirect to
 * a shared page. Printing gathers the filled fields into a two-column table in the session for a
 * print page.
 */
namespace CydaNex.Employee
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.Data.OleDb;
	using WebHelp;
	using System.Collections;


	/// <summary>
	///		DepartmentEdit 的摘要说明。
	/// </summary>
	public class DepartmentEdit : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.Button Button2;
		protected System.Web.UI.WebControls.Panel Panel1;
		protected System.Web.UI.WebControls.Panel Panel2;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.Label Label3;
		protected System.Web.UI.WebControls.Label Label4;
		protected System.Web.UI.WebControls.Label Label5;
		protected System.Web.UI.WebControls.Label Label6;
		protected System.Web.UI.WebControls.Label Label7;
		protected System.Web.UI.WebControls.Label Label8;
		protected System.Web.UI.WebControls.Button Edit;
		protected System.Web.UI.WebControls.TextBox Name;
		protected System.Web.UI.WebControls.TextBox Btime;
		protected System.Web.UI.WebControls.TextBox Phone;
		protected System.Web.UI.WebControls.TextBox Fax;
		protected System.Web.UI.WebControls.TextBox Address;
		protected System.Web.UI.WebControls.TextBox Postnum;
		protected System.Web.UI.WebControls.TextBox Info;
		protected System.Web.UI.WebControls.CheckBox DeleteFlag;
		protected System.Web.UI.WebControls.Label Msg;
		protected System.Web.UI.WebControls.Label Label9;
		protected System.Web.UI.WebControls.Button Btcopy;
		protected System.Web.UI.WebControls.Button BtPrint;
		protected System.Web.UI.WebControls.ImageButton ImageButton1;
		protected System.Web.UI.WebControls.TextBox DepartmentCode;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Employee;
		protected System.Web.UI.WebControls.DropDownList PrintList;
		protected System.Web.UI.WebControls.DataGrid DGValidate;
		protected System.Web.UI.WebControls.Label LabelCF;
		protected System.Web.UI.WebControls.Button Back;

		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			if (!IsPostBack)
			{
				string id=Request.QueryString["ID"];
				// The non-short-circuit | still works here, because both operands are plain
				// comparisons.
				if (id==string.Empty|id==null)
				{
					this.Edit.Text="新增部门";
					// The code box is read-only in both modes, so users never type it.
					// AddDepartMents does not write that column.
					this.DepartmentCode.ReadOnly=true;
					this.Btcopy.Enabled =false;
					this.BtPrint.Enabled=false;
					this.LabelCF.Visible =false;
				}
				else
				{
					this.Edit.Text="确定修改";
					FillControls();
					this.DepartmentCode.ReadOnly=true;
				}
				// Whatever the mode set above, Edit and Copy end up disabled unless
				// Stringhelp.IsIn accepts the RightCode entry.
				this.Edit.Enabled=false;
				Btcopy.Enabled=false;
				if (Stringhelp.IsIn(Session["RightCode"].ToString(),"系统管理员"))
				   {
					this.Edit.Enabled=true;
					Btcopy.Enabled=true;
				   }
			
				// In add mode Btime is empty on the first request, so this button starts hidden.
				ImageButton1.Visible=Btime.Text!="";
				// The link carries the current code, which is empty in add mode.
				LabelCF.Text ="<a HREF=../config/ShowField.aspx?Fid="+DepartmentCode.Text+"&Atype=Melvovex_TalbeTra_DepartMent ><B>*自定义字段信息*</B></A>&nbsp;&nbsp;";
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
			this.Button1.Click += new System.EventHandler(this.Button1_Click);
			this.ImageButton1.Click += new System.Web.UI.ImageClickEventHandler(this.ImageButton1_Click);
			this.Button2.Click += new System.EventHandler(this.Button2_Click);
			this.Info.TextChanged += new System.EventHandler(this.Info_TextChanged);
			this.Edit.Click += new System.EventHandler(this.Edit_Click);
			this.Btcopy.Click += new System.EventHandler(this.Btcopy_Click);
			this.Back.Click += new System.EventHandler(this.Back_Click);
			this.BtPrint.Click += new System.EventHandler(this.BtPrint_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion


		
		private void Button1_Click(object sender, System.EventArgs e)
		{
						
				// Flips the panel's visibility. ViewState keeps the new state across postbacks.
				Panel1.Visible=Panel1.Visible==true?false:true;
			

		}

		private void Button2_Click(object sender, System.EventArgs e)
		{
			Panel2.Visible=Panel2.Visible==true?false:true;

		}

		private void Edit_Click(object sender, System.EventArgs e)
		{
			if(!ValidateCustom())
				return;
			
			string id=Request.QueryString["ID"];
			// A click handler runs only on a postback, so !IsPostBack is false here and the choice
			// rests on the ID alone.
			if (id==string.Empty ||id==null||!IsPostBack)
			{
			
				//id为空或不是回发时
				AddDepartMents(Name.Text,this.Server.HtmlDecode(Melvovex_TalbeTra_Employee.Text),Phone.Text,Fax.Text,Address.Text,Postnum.Text,Btime.Text,this.DeleteFlag.Checked==true?"Y":"N",this.Server.HtmlDecode(Info.Text));
						Msg.Text="已成功添加"+DepartmentCode.Text;
				// posttype is 'a' here, 'e' after an update and 'c' after a copy. The other two
				// entries are the same in all three paths.
				Session["posttype"]="a";
				Session["postnew"]="../Human/DepartmentEdit.aspx?type=new";
				Session["postlist"]="../Human/Department.aspx";
				Response.Redirect("../include/Isok.aspx");
				
					}
			else
			{
				// Msg is cleared first, so any text after the call can only come from the catch in
				// EditDepartMents. In that case the user stays on this page and sees the error.
				Msg.Text="";
				EditDepartMents(DepartmentCode.Text,Name.Text,this.Server.HtmlDecode(Melvovex_TalbeTra_Employee.Text),Phone.Text,Fax.Text,Address.Text,Postnum.Text,Btime.Text,this.DeleteFlag.Checked==true?"Y":"N",this.Server.HtmlDecode(Info.Text));
				if (Msg.Text!="")
					return;
				Session["posttype"]="e";
				Session["postnew"]="../Human/DepartmentEdit.aspx?type=new";
				Session["postlist"]="../Human/Department.aspx";
				Response.Redirect("../include/Isok.aspx");
			}
		}

		private void Readdata()
		{
		}

		private static string SqlText(string value)
		{
			return value==null?null:value.Replace("'","''");
		}

		/// <summary>
		/// DepartmentCode is not in the column list. With no try/catch here, a database error
		/// propagates out of Edit_Click or Btcopy_Click, unlike the update path.
		/// </summary>
		private void AddDepartMents(string Name,string Manager,string Phone,string Fax,string Address,string Postnum,
			string Btime,string DeleteFlag,string Info)
		{
			string strQuery="";
			strQuery="Insert into [Melvovex_TalbeTra_DepartMent] (Name,Manager,Phone,Fax,Address,Postnum,Btime,DeleteFlag,Info) VALUES ('"+SqlText(Name)+"','"+SqlText(Manager)+"','"+
				SqlText(Phone)+"','"+SqlText(Fax)+"','"+SqlText(Address)+"','"+SqlText(Postnum)+"','"+SqlText(Btime)+"','"+SqlText(DeleteFlag)+"','"+SqlText(Info)+"')";
			this.Trace.Write("sql",strQuery);
			ADOHelper mydata=new ADOHelper();
			mydata.ExecuteUpdate(strQuery);
		
		}
		private void EditDepartMents(string DepartmentCode,string Name,string Manager,string Phone,string Fax,string Address,string Postnum,
			string Btime,string DeleteFlag,string Info)
		{     
			string strQuery="";
			// Every column is rewritten from the form, and the WHERE clause matches on the code
			// box.
			strQuery="update [Melvovex_TalbeTra_DepartMent] set Name='"+SqlText(Name)+"',Manager='"+SqlText(Manager)+"',Phone='"+SqlText(Phone)+"',Fax='"+SqlText(Fax)+"',Address='"+SqlText(Address)+"',Postnum='"+SqlText(Postnum)+
				"',Btime='"+SqlText(Btime)+"',DeleteFlag='"+SqlText(DeleteFlag)+"',Info='"+SqlText(Info)+"'  where DepartmentCode='"+SqlText(DepartmentCode)+"'";
			this.Trace.Write("sql",strQuery);
			
			try
			{
				ADOHelper mydata=new ADOHelper();
				mydata.ExecuteUpdate(strQuery);
			}
			catch(Exception ex)
			{
				// A non-empty Msg is how Edit_Click learns that the update failed.
				Msg.Text=ex.Message.ToString();
			}

		
		}

		private bool ValidateCustom() 
		{
			ArrayList a=new ArrayList();
            // Each entry pairs a display label with a value and a check type.
            // Validator.ValidateList returns a table, and any row in it counts as a failure.
            a.Add(new ValidateInfo("部门名称",Name.Text, CheckType.IsNotEmpty));
            a.Add(new ValidateInfo("成立时间",Btime.Text, CheckType.IsDate));
			DataTable dt=Validator.ValidateList(a);
			if ( dt.Rows.Count > 0) 
			{
				DGValidate.DataSource = dt.DefaultView;
				DGValidate.DataBind();
				DGValidate.Visible = true;
				return false;
			}

			// Hides the error grid left over from an earlier failed attempt.
			DGValidate.Visible = false;					


			return true;
		}


		private void FillControls()
		{
			string strConnection="";
			string str=Request.QueryString["ID"];
			long code;
			// Only an ID that parses as a long reaches the SQL. For example, "12" gives "where
			// DepartMentCode=12", while "12a" returns and leaves the controls empty.
			if (!long.TryParse(str,out code))
			{
				return;
			}
			strConnection="select * from  [Melvovex_TalbeTra_DepartMent] where  DepartMentCode="+code;
			try
			{	
				ADOHelper helper=new ADOHelper();
				OleDbDataReader myreader;
				myreader=helper.ExecuteRead(strConnection);
				// If several rows matched, the last one read would fill the controls.
				while(myreader.Read())
				{
					DepartmentCode.Text  =myreader["DepartMentCode"].ToString();
					Name.Text     =myreader["Name"].ToString()  ;
					Melvovex_TalbeTra_Employee.Text     =myreader["Manager"].ToString()  ;
					Phone.Text      =myreader["Phone"].ToString()   ;
					Fax.Text    =myreader["Fax"].ToString()     ;
					Address.Text   =myreader["Address"].ToString()    ;
					Postnum.Text    =myreader["Postnum"].ToString()   ;
					Btime.Text    =myreader["Btime"].ToString()   ;
					Info.Text     =myreader["info"].ToString()    ;
					// Only an exact "Y" checks the box; any other stored value leaves it clear.
					if ("Y"==myreader["DeleteFlag"].ToString())
					{
						DeleteFlag.Checked = true ;              
					}
					else
					{
						DeleteFlag.Checked = false ; 
					}
				}
				// An exception skips both cleanup calls and shows its message in Label5.
				helper.DisposeD();
				myreader.Close();
			}
			catch(Exception ex)
			{
				this.Label5.Text=ex.Message.ToString();
			}
		}

		private void Back_Click(object sender, System.EventArgs e)
		{
			Response.Redirect("Department.aspx");
		}


		private void Btcopy_Click(object sender, System.EventArgs e)
		{
			if(!ValidateCustom())
				return;
			// Copying inserts the current form values as a new row. The code is not part of the
			// insert, so the source record is left unchanged.
			AddDepartMents(Name.Text,this.Server.HtmlDecode(Melvovex_TalbeTra_Employee.Text),Phone.Text,Fax.Text,Address.Text,Postnum.Text,Btime.Text,this.DeleteFlag.Checked==true?"Y":"N",this.Server.HtmlDecode(Info.Text));
			Msg.Text="已成功复制"+DepartmentCode.Text;
			Session["posttype"]="c";
			Session["postnew"]="../Human/DepartmentEdit.aspx?type=new";
			Session["postlist"]="../Human/Department.aspx";
			Response.Redirect("../include/Isok.aspx");

		}
		private void Info_TextChanged(object sender, System.EventArgs e)
		{

		}

		private void ImageButton1_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			// The date is passed wrapped in single quotes in the query string.
			this.Response.Redirect("../include/TimePast.aspx?StrTime='"+Btime.Text+"'");
		}

	

		private void BtPrint_Click(object sender, System.EventArgs e)
		{
			DataTable table=new DataTable();
			table.Columns.Add(new DataColumn("描述",typeof(string)));
			table.Columns.Add(new DataColumn("对应值",typeof(string)));
			DataRow row;
			// A field goes into the print table only when its box has text, so no blank rows
			// appear. The postal code instead needs CheckString's IsInt to accept it.
			if (DepartmentCode.Text!="")
			{
				row=table.NewRow();
				row[0]="编号";
				row[1]=DepartmentCode.Text;
				table.Rows.Add(row);
			}
			if (Name.Text!="")
			{
				row=table.NewRow();
				row[0]="部门名称";
				row[1]=Name.Text;
				table.Rows.Add(row);
			}
			if (Melvovex_TalbeTra_Employee.Text!="")
			{
				row=table.NewRow();
				row[0]="部门经理";
				row[1]=Melvovex_TalbeTra_Employee.Text;
				table.Rows.Add(row);
			}
			if (Phone.Text!="")
			{
				row=table.NewRow();
				row[0]="电话";
				row[1]=Phone.Text;
				table.Rows.Add(row);
			}
			if (Fax.Text!="")
			{
				row=table.NewRow();
				row[0]="传真";
				row[1]=Fax.Text;
				table.Rows.Add(row);
			}
			if (Address.Text!="")
			{
				row=table.NewRow();
				row[0]="地址";
				row[1]=Address.Text;
				table.Rows.Add(row);
			}
			if (CheckString.GetInstance().IsInt(Postnum.Text))
			{
				row=table.NewRow();
				row[0]="邮编";
				row[1]=Postnum.Text;
				table.Rows.Add(row);
			}
			if (Btime.Text!="")
			{
				row=table.NewRow();
				row[0]="成立时间";
				row[1]=Btime.Text;
				table.Rows.Add(row);
			}
			if (Info.Text!="")
			{
				row=table.NewRow();
				row[0]="详情";
				row[1]=Info.Text;
				table.Rows.Add(row);
			}
			Session["PrintInfo"]=table;
			Session["title"]="部门";
			// The first list entry selects PrintInfo.aspx; any other selection selects the Word
			// variant.
			if (PrintList.SelectedIndex==0)
			{
				Response.Redirect("../include/PrintInfo.aspx");
			}
			else
				Response.Redirect("../include/PrintInfoWord.aspx");
		}

		private void ImageEmployee_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			// Passes the manager box text as StrName.
			this.Response.Redirect("../Human/EmpEdit.aspx?StrName="+Melvovex_TalbeTra_Employee.Text);
		}



	}
}
