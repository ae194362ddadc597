/*
 * Shows one department for viewing or editing, or a blank form for a new one, depending on whether
 * the "ID" query value is present. Page_Load fills the fields through FillControls and sets button
 * rights from the administrator role and from the "b1" level returned by Employee.Employee.getint.
 * Edit_Click and Btcopy_Click first validate with ValidateCustom, then insert through
 * AddDepartMents or update through EditDepartMents. After saving, they store follow-up addresses
 * in session and redirect to ../include/Isok.aspx. BtPrint_Click copies the non-empty fields into
 * a session table for a print page.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Data.OleDb;
using WebHelp;

using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Employee;

namespace VelsaTor.Human
{
	/// <summary>
	/// DepartmentEdit 的摘要说明。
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
			//新增部门操作 
			if(!IsPostBack)
			{
				string strPostID="";
				strPostID=Request.QueryString["ID"];
				// The | operator evaluates both comparisons, and either one being true selects
				// new-department mode. In that mode DepartmentCode stays empty and printing and
				// copying are switched off.
				if(strPostID==string.Empty | strPostID==null)
				{
					Edit.Text="新增部门";
					DepartmentCode.ReadOnly =true;
					Btcopy.Enabled=false;
					BtPrint.Enabled=false;
					LabelCF.Visible=false;
				}
				else
				{
                    Edit.Text="确定修改";
					FillControls();
					DepartmentCode.ReadOnly =true;
				}
				// Edit and copy start disabled, replacing any earlier setting, and only the
				// administrator role check turns them back on.
				Edit.Enabled=false;
				Btcopy.Enabled=false;
				if(Stringhelp.IsIn(Session["RightCode"].ToString(),"系统管理员"))
				{
					Edit.Enabled=true;
					Btcopy.Enabled=true;
				}
				// The calendar button appears only when Btime holds text, so a new form never
				// shows it.
				ImageButton1.Visible=(Btime.Text!="")?true:false;
				DeleteFlag.Enabled=false;
				// A level below 1 ends the request with an alert, and below 2 hides the save and
				// copy buttons. Only a level above 3 lets the user change the DeleteFlag box.
				if(Employee.Employee.getint("b1",Convert.ToInt32(Session["EmployeeCode"]))<1)
				{
					string strscript="<Script language=javascript>";
					strscript+=" alert('很抱歉，您没有访问这个页面的权限。');";
					strscript+="</script>";
					Response.Write(strscript);
					Response.End();
				}
				if(Employee.Employee.getint("b1",Convert.ToInt32(Session["EmployeeCode"]))<2)
				{
					Btcopy.Visible=false;
					Edit.Visible=false;
				}
				if(Employee.Employee.getint("b1",Convert.ToInt32(Session["EmployeeCode"]))>3)
					DeleteFlag.Enabled=true;
				// In new mode DepartmentCode is empty, so this link carries no id, but LabelCF was
				// already hidden above.
				LabelCF.Text="<a HREF=../config/ShowField.aspx?Fid="+DepartmentCode.Text+"&Atype=Melvovex_TalbeTra_DepartMent ><B>*"+"自定义字段信息"+"*</B></A>&nbsp;&nbsp;";
			}
		}

		#region Web Form 设计器生成的代码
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
			// Each click flips the panel's visibility, and the new state carries over to the next
			// postback through view state.
			Panel1.Visible=!Panel1.Visible;
		}

		private void Button2_Click(object sender, System.EventArgs e)
		{ 
		   Panel2.Visible=!Panel2.Visible;
		}
		//部门信息修改与添加
		private void Edit_Click(object sender, System.EventArgs e)
		{
			// If validation fails, the problem grid is shown and the method stops here, so nothing
			// is written.
			if(!ValidateCustom())return;				
			string strPostID=Request.QueryString["ID"];
			// With no ID the form inserts a new row; with an ID on a postback it updates the row
			// with the shown code.
			if((strPostID==string.Empty | strPostID==null) || (!IsPostBack))
			{ 					
				// Manager and Info are HTML-decoded before storage, while the other fields are
				// stored as typed.
				AddDepartMents(Name.Text,Server.HtmlDecode(Melvovex_TalbeTra_Employee.Text),Phone.Text,Fax.Text,Address.Text,Postnum.Text,Btime.Text,(DeleteFlag.Checked)?"Y":"N",Server.HtmlDecode(Info.Text));
				Msg.Text="已成功添加"+DepartmentCode.Text;
				// Just before the redirect, the session records the action kind ("a" for add, "e"
				// for edit, "c" for copy) along with the new-form and list addresses.
				Session["posttype"]="a";
				Session["postnew"]="../Human/DepartmentEdit.aspx?type=new";
				Session["postlist"]="../Human/Department.aspx";
				Response.Redirect("../include/Isok.aspx");
			}
			else
			{
				// Msg is cleared first because EditDepartMents writes to it only on failure. Any
				// text afterwards means the update threw, and the page stays open to show the
				// error.
				Msg.Text="";
				EditDepartMents(DepartmentCode.Text,Name.Text,Server.HtmlDecode(Melvovex_TalbeTra_Employee.Text),Phone.Text,Fax.Text,Address.Text,Postnum.Text,Btime.Text,(DeleteFlag.Checked)?"Y":"N",Server.HtmlDecode(Info.Text));
				if(Msg.Text!="") return;
				Session["posttype"]="e";
				Session["postnew"]="../Human/DepartmentEdit.aspx?type=new";
				Session["postlist"]="../Human/Department.aspx";
				Response.Redirect("../include/Isok.aspx");
			}
		}
		private void Readdata()
		{
		}
		//转义SQL字符串中的单引号
		private string SqlText(string strValue)
		{
			if(strValue==null) return strValue;
			return strValue.Replace("'","''");
		}
		//增加部门信息
        private void AddDepartMents(string Name,string Manager,string Phone,
			string Fax,string Address,string Postnum,string Btime,string DeleteFlag,string Info)
		{
			string strSql="";
			// The department code is not in the column list, so the form's DepartmentCode box
			// plays no part in an insert.
			strSql="Insert into [Melvovex_TalbeTra_DepartMent] (Name,Manager,Phone,Fax,Address,Postnum,Btime,DeleteFlag,Info) VALUES ('"+SqlText(Name)+"','"+SqlText(Manager)+"','"+SqlText(Phone)+"','"+SqlText(Fax)+"','"+SqlText(Address)+"','"+SqlText(Postnum)+"','"+SqlText(Btime)+"','"+SqlText(DeleteFlag)+"','"+SqlText(Info)+"')";
			Trace.Write("sql",strSql);
			ADOHelper objHelper=new ADOHelper();
			objHelper.ExecuteUpdate(strSql);
		}
        //修改部门信息
        private void EditDepartMents(string DepartmentCode, string Name, string Manager, string Phone,
			string Fax,string Address,string Postnum,string Btime,string DeleteFlag,string Info)
		{
			string strSql="";
            // Every value passes through SqlText. The row is matched on DepartmentCode as a quoted
            // string, so code "7" gives "where DepartmentCode='7'".
            strSql = "update [Melvovex_TalbeTra_DepartMent] set Name='" + SqlText(Name) + "',Manager='" + SqlText(Manager) + "',Phone='" + SqlText(Phone) + "',Fax='" + SqlText(Fax) + "',Address='" + SqlText(Address) + "',Postnum='" + SqlText(Postnum) + "',Btime='" + SqlText(Btime) + "',DeleteFlag='" + SqlText(DeleteFlag) + "',Info='" + SqlText(Info) + "'  where DepartmentCode='" + SqlText(DepartmentCode) + "'";
			Trace.Write("sql",strSql);
			try
			{
				ADOHelper objHelper=new ADOHelper();
				objHelper.ExecuteUpdate(strSql);
			}
			catch(Exception ex)
			{
				// The error becomes Msg text instead of propagating, and Edit_Click checks Msg
				// afterwards.
				Msg.Text=ex.Message.ToString();
			}
		}
		//验证
		private bool ValidateCustom()
		{
		    ArrayList al=new ArrayList();
			al.Add(new ValidateInfo("部门名称",Name.Text,CheckType.IsNotEmpty));
			al.Add(new ValidateInfo("成立时间",Btime.Text,CheckType.IsDate));
			// A non-empty result table from Validator.ValidateList counts as failure, and its rows
			// are bound to DGValidate for display.
			System.Data.DataTable  objDT=Validator.ValidateList(al);
			if(objDT.Rows.Count>0)
			{
				DGValidate.DataSource=objDT.DefaultView;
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
		//查询并显示信息
		private void FillControls()
		{
			string strPostID="";
			string strSql="";
			//下列语句用于获取服务器端的参数
			strPostID=Request.QueryString["ID"];
			int intPostID;
			// A missing or non-numeric ID leaves every field blank.
			if(!int.TryParse(strPostID,out intPostID)) return;
			strSql="select * from  [Melvovex_TalbeTra_DepartMent] where  DepartMentCode="+intPostID;
			try
			{			
				ADOHelper objHelper=new ADOHelper();
				OleDbDataReader objReader=objHelper.ExecuteRead(strSql);
				while(objReader.Read())
				{
					DepartmentCode.Text=objReader["DepartMentCode"].ToString();
					Name.Text=objReader["Name"].ToString();
					Melvovex_TalbeTra_Employee.Text=objReader["Manager"].ToString();
					Phone.Text=objReader["Phone"].ToString();
					Fax.Text=objReader["Fax"].ToString();
					Address.Text=objReader["Address"].ToString();
					Postnum.Text=objReader["Postnum"].ToString();
					Btime.Text=objReader["Btime"].ToString();
					Info.Text=objReader["info"].ToString();
					// Only the exact string "Y" checks the box; 'N', an empty value or anything
					// else leaves it clear.
					if("Y"==objReader["DeleteFlag"].ToString())
						DeleteFlag.Checked=true;
					else
						DeleteFlag.Checked=false;
				}
				objHelper.DisposeD();
				objReader.Close();
			}
			catch(Exception ex)
			{
				// A read error is shown in Label5, and any fields already filled keep their
				// values.
				Label5.Text=ex.Message.ToString();
			}
		}
		//返回按钮
		private void Back_Click(object sender, System.EventArgs e)
		{
			Response.Redirect("Department.aspx");
		}
		//复制值操作
		private void Btcopy_Click(object sender, System.EventArgs e)
		{
			// Copy inserts a new row from the current field values whatever the ID, leaving the
			// original department unchanged.
			if(!ValidateCustom())return;
			AddDepartMents(Name.Text,Server.HtmlDecode(Melvovex_TalbeTra_Employee.Text),Phone.Text,Fax.Text,Address.Text,Postnum.Text,Btime.Text,(DeleteFlag.Checked)?"Y":"N",Server.HtmlDecode(Info.Text));
			Msg.Text="已成功复制"+DepartmentCode.Text;
			Session["posttype"]="c";
			Session["postnew"]="../Human/DepartmentEdit.aspx?type=new";
			Session["postlist"]="../Human/Department.aspx";
			Response.Redirect("../include/Isok.aspx");
		}
		private void Info_TextChanged(object sender, System.EventArgs e)
		{
		}
		//起始时间日历点击
		private void ImageButton1_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			// The Btime text is sent wrapped in single quotes as the StrTime value.
			Response.Redirect("../include/TimePast.aspx?StrTime='"+Btime.Text+"'");
		}
		//打印
		private void BtPrint_Click(object sender, System.EventArgs e)
		{
			DataTable dtPrint=new DataTable();
			dtPrint.Columns.Add(new DataColumn("描述",typeof(string)));
			dtPrint.Columns.Add(new DataColumn("对应值",typeof(string)));
			DataRow drPrint;

			// Each field adds a description/value row only when it is not empty, so blank fields
			// are left out of the printed table.
			if(DepartmentCode.Text!="")
			{
				drPrint=dtPrint.NewRow();
				drPrint[0]="编号";
				drPrint[1]=DepartmentCode.Text;
				dtPrint.Rows.Add(drPrint);	
			}
			if(Name.Text!="")
			{
				drPrint=dtPrint.NewRow();
				drPrint[0]="部门名称";
				drPrint[1]=Name.Text;
				dtPrint.Rows.Add(drPrint);	
			}
			if(Melvovex_TalbeTra_Employee.Text!="")
			{
				drPrint=dtPrint.NewRow();
				drPrint[0]="部门经理";
				drPrint[1]=Melvovex_TalbeTra_Employee.Text;
				dtPrint.Rows.Add(drPrint);	
			}
			if(Phone.Text!="")
			{
				drPrint=dtPrint.NewRow();
				drPrint[0]="电话";
				drPrint[1]=Phone.Text;
				dtPrint.Rows.Add(drPrint);	
			}
			if(Fax.Text!="")
			{
				drPrint=dtPrint.NewRow();
				drPrint[0]="传真";
				drPrint[1]=Fax.Text;
				dtPrint.Rows.Add(drPrint);	
			}
			if(Address.Text!="")
			{
				drPrint=dtPrint.NewRow();
				drPrint[0]="地址";
				drPrint[1]=Address.Text;
				dtPrint.Rows.Add(drPrint);	
			}
			if(Postnum.Text!="")
			{
				drPrint=dtPrint.NewRow();
				drPrint[0]="邮编";
				drPrint[1]=Postnum.Text;
				dtPrint.Rows.Add(drPrint);	
			}
			if(Btime.Text!="")
			{
				drPrint=dtPrint.NewRow();
				drPrint[0]="成立时间";
				drPrint[1]=Btime.Text;
				dtPrint.Rows.Add(drPrint);	
			}
			if(Info.Text!="")
			{
				drPrint=dtPrint.NewRow();
				drPrint[0]="详情";
				drPrint[1]=Info.Text;
				dtPrint.Rows.Add(drPrint);	
			}
			Session["PrintInfo"]=dtPrint;
			Session["title"]="部门";
			// The first PrintList entry picks PrintInfo.aspx and any other choice picks
			// PrintInfoWord.aspx. In both cases the table and title are left in session before the
			// redirect.
			if(PrintList.SelectedIndex==0)
				Response.Redirect("../include/PrintInfo.aspx");
			else
				Response.Redirect("../include/PrintInfoWord.aspx");			
		}

		private void ImageEmployee_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			Response.Redirect("../Human/EmpEdit.aspx?StrName="+Melvovex_TalbeTra_Employee.Text);
		}
	}
}
