/*
 * Adds or edits a single job record, picked by the "mode" and "id" query values, and can print it
 * or save it as a copy. On the first request Page_Load sets button text, loads the record in edit
 * mode, and shows or disables controls from the value Employee.Employee.getint returns for "b10".
 * Submit and copy both run ValidateCustom first, then write through AddData or EditData. They then
 * put the follow-up links in Session and redirect to Isok.aspx. Every text value is passed through
 * SafeSql before being joined into the SQL statements.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.OleDb;
using System.Collections;
using System.Linq;
using System.Web.Security;
using System.Web.UI.WebControls.WebParts;
using WebHelp;
using VelsaTor.Include;
using FreeTextBoxControls;
using Employee;

namespace VelsaTor.Human
{
	/// <summary>
	/// jobEdit 的摘要说明。
	/// </summary>
	public class JobEdit : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.Label LabelCF;
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.Label Label3;
		protected System.Web.UI.WebControls.Label Label5;
		protected System.Web.UI.WebControls.Label Label4;
		protected System.Web.UI.WebControls.Label Label7;
		protected System.Web.UI.WebControls.Label Label10;
		/// <summary>
		/// Mirrors the record's DeleteFlag column; it is only editable at level above 3.
		/// </summary>
		protected System.Web.UI.WebControls.CheckBox DeleteFlag;
		protected System.Web.UI.WebControls.Panel Panel1;
		protected System.Web.UI.WebControls.Button Button5;
		/// <summary>
		/// Rich text editor bound to the goodat column, both when reading and when saving.
		/// </summary>
		protected FreeTextBoxControls.FreeTextBox Melvovex_TalbeTra_Info;
		protected System.Web.UI.WebControls.Panel Panel3;
		protected System.Web.UI.WebControls.Button BtSubmit;
		protected System.Web.UI.WebControls.Button Btcopy;
		protected System.Web.UI.WebControls.Button Button2;
		protected System.Web.UI.WebControls.Button BtPrint;
		protected System.Web.UI.WebControls.DropDownList PrintList;
		protected System.Web.UI.WebControls.Label Msg;
		/// <summary>
		/// Holds the record Id loaded by ReadData; EditData uses it to target the update.
		/// </summary>
		protected System.Web.UI.WebControls.TextBox Id;
		protected System.Web.UI.WebControls.TextBox name;
		protected System.Web.UI.WebControls.TextBox jobtype;
		protected System.Web.UI.WebControls.TextBox sex;
		protected System.Web.UI.WebControls.TextBox age;
		protected System.Web.UI.WebControls.TextBox hukou;
		protected System.Web.UI.WebControls.TextBox address;
		protected System.Web.UI.WebControls.Label Label6;
		protected System.Web.UI.WebControls.TextBox phone;
		protected System.Web.UI.WebControls.Label Label8;
		protected System.Web.UI.WebControls.TextBox mobile;
		protected System.Web.UI.WebControls.Label Label9;
		protected System.Web.UI.WebControls.TextBox email;
		protected System.Web.UI.WebControls.Label Label11;
		protected System.Web.UI.WebControls.TextBox homepage;
		protected System.Web.UI.WebControls.TextBox code;
		/// <summary>
		/// Shows the rows of failed checks returned by Validator.ValidateList; it is hidden when
		/// validation passes.
		/// </summary>
		protected System.Web.UI.WebControls.DataGrid DGValidate;

		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			if (!IsPostBack)
			{				
				//实现数据的绑定
				Melvovex_TalbeTra_Info.DesignModeCss =Session["Css"].ToString();  
				// Any mode other than "add" is handled as edit, including a missing mode.
				if (Request.QueryString ["mode"]=="add")
				{
					//添加不需要绑定
					//按钮显示
					BtSubmit.Text ="添加记录";  
					BtPrint.Enabled =false;
					Btcopy.Enabled =false;
					LabelCF.Visible=false;				 
				}
				else
				{
					//编辑，绑定
					BtSubmit.Text="修改记录";  
					//面板显示
					Panel3.Visible=true;
					//数据绑定
					if  (Request.QueryString ["id"]!="")ReadData(); 
				}
				// Disabled here and re-enabled below only for levels above 3, so lower levels
				// submit whatever flag was loaded.
				DeleteFlag.Enabled =false;

				// A level below 1 gets an alert and Response.End stops the page. Below 2 the
				// submit and copy buttons are hidden, so only levels 2 and up can write.
				if(Employee.Employee.getint("b10",Convert.ToInt32(Session["EmployeeCode"]))<1)
				{
					string str;	
					str="<Script language=javascript>";
					str+=" alert('很抱歉，您没有访问这个页面的权限。');";    
					str+="</script>";
					Response.Write(str);
					Response.End();	
				}
				//选择按钮更改
				if(Employee.Employee.getint("b10",Convert.ToInt32(Session["EmployeeCode"]))<2)
				{
					Btcopy.Visible=false;
					BtSubmit.Visible=false;
				}
				if(Employee.Employee.getint("b10",Convert.ToInt32(Session["EmployeeCode"]))>=2)
				{
					Btcopy.Visible=true;
					BtSubmit.Visible=true;
				}
				if(Employee.Employee.getint("b10",Convert.ToInt32(Session["EmployeeCode"]))>3)
					DeleteFlag.Enabled=true;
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
			this.Button5.Click += new System.EventHandler(this.Button5_Click);
			this.BtSubmit.Click += new System.EventHandler(this.BtSubmit_Click);
			this.Btcopy.Click += new System.EventHandler(this.Btcopy_Click);
			this.Button2.Click += new System.EventHandler(this.Button2_Click);
			this.BtPrint.Click += new System.EventHandler(this.BtPrint_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void Button1_Click(object sender, System.EventArgs e)
		{
			// this is a simple way to show/hide form areas
			Panel1.Visible=!Panel1.Visible;
		}

		private void Button5_Click(object sender, System.EventArgs e)
		{
			Panel3.Visible=!Panel3.Visible;
		}

		private void BtSubmit_Click(object sender, System.EventArgs e)
		{			
			// Nothing is written when validation fails; DGValidate then lists the errors.
			if (!ValidateCustom()) return;

			if (Request.QueryString["mode"]=="add")
			{	
				// The checkbox state is stored as "Y" or "N", the same values job.aspx filters on.
				AddData (code.Text ,name.Text ,jobtype.Text ,sex.Text ,age.Text ,hukou.Text ,phone.Text,email.Text,mobile.Text,address.Text,homepage.Text,Melvovex_TalbeTra_Info.Text ,DeleteFlag.Checked ?"Y":"N");
		        //提交后经行页面链接处理
				Session["posttype"]="a";
				// Isok.aspx reads posttype ("a" for added, "e" for edited) and these two links,
				// one for a new entry and one back to the list.
				Session["postnew"]="../Human/jobEdit.aspx?mode=add";
				Session["postlist"]="../Human/job.aspx";
				Response.Redirect ("../include/Isok.aspx");
			}
			else
			{
				// Id.Text was filled by ReadData on the first request; Convert.ToInt32 turns it
				// back into the key for EditData.
				EditData  (Convert.ToInt32 (Id.Text),code.Text ,name.Text ,jobtype.Text ,sex.Text ,age.Text ,hukou.Text ,phone.Text ,email.Text ,mobile.Text ,address.Text ,homepage.Text,Melvovex_TalbeTra_Info.Text  ,DeleteFlag.Checked ?"Y":"N");
				//提交后经行页面链接处理
				Session["posttype"]="e";
				Session["postnew"]="../Human/jobEdit.aspx?mode=add";
				Session["postlist"]="../Human/job.aspx";
				Response.Redirect ("../include/Isok.aspx");
			}
		
		}

		/// <summary>
		/// Builds a two-column label/value table from the form and hands it to a print page through
		/// Session["PrintInfo"] and Session["title"].
		/// </summary>
		private void BtPrint_Click(object sender, System.EventArgs e)
		{
			//打印
			// Create the DataTable.
			DataTable myTable = new DataTable();
			//打印列头设置
			myTable.Columns.Add(new DataColumn("描述", typeof(string))); 
			myTable.Columns.Add(new DataColumn("对应值", typeof(string))); 
						 
			//打印数据记录
			if(name.Text!="")
			{
				// Each block adds a row only when its field is non-empty, so blank fields are left
				// out of the printout; code and homepage never get a row.
				DataRow my=myTable.NewRow(); 
				my[0]="姓名";
				my[1]=name.Text;  
				myTable.Rows.Add(my);
			}		
			if(jobtype.Text!="")
			{
				DataRow my=myTable.NewRow(); 
				my[0]="职能";
				my[1]=jobtype.Text ;  
				myTable.Rows.Add(my);
			}		
			if(sex.Text!="")
			{
				DataRow my=myTable.NewRow(); 
				my[0]="性别";
				my[1]=sex.Text;  
				myTable.Rows.Add(my);
			}		
			if(age.Text!="")
			{
				DataRow my=myTable.NewRow(); 
				my[0]="年龄";
				my[1]=age.Text;  
				myTable.Rows.Add(my);
			}		
			if(hukou.Text!="")
			{
				DataRow my=myTable.NewRow(); 
				my[0]="户口";
				my[1]=hukou.Text;  
				myTable.Rows.Add(my);
			}	
			if(phone.Text!="")
			{
				DataRow my=myTable.NewRow(); 
				my[0]="电话";
				my[1]=phone.Text ;  
				myTable.Rows.Add(my);
			}		
			if(email.Text!="")
			{
				DataRow my=myTable.NewRow(); 
				my[0]="Email";
				my[1]=email.Text;  
				myTable.Rows.Add(my);
			}		
			if(mobile.Text!="")
			{
				DataRow my=myTable.NewRow(); 
				my[0]="手机";
				my[1]=mobile.Text;  
				myTable.Rows.Add(my);
			}
			if(address.Text!="")
			{
				DataRow my=myTable.NewRow(); 
				my[0]="地址";
				my[1]=address.Text ;  
				myTable.Rows.Add(my);
			}	
			if(Melvovex_TalbeTra_Info.Text!="")
			{
				DataRow my=myTable.NewRow(); 
				my[0]="内容";
				my[1]=Melvovex_TalbeTra_Info.Text;  
				myTable.Rows.Add(my);
			}		
			//用Session来传递DataTable的值
			Session["PrintInfo"]=myTable;
			Session["title"]="简历";
			// Index 0 of PrintList goes to PrintInfo.aspx; any other choice goes to
			// PrintInfoWord.aspx.
			if (PrintList.SelectedIndex==0)
				Response.Redirect ("../include/PrintInfo.aspx");
			else
				Response.Redirect ("../include/PrintInfoWord.aspx");	
		}

		private void Button2_Click(object sender, System.EventArgs e)
		{
			// Returns to the list page without saving.
			Response.Redirect ("job.aspx");
		}

		/*实现数据的绑定*/
		private void ReadData ()
		{ 
			string sql="";
			string id= Request.QueryString ["id"];
			int idValue;
			// A missing or non-numeric id leaves idValue at 0, so the query looks for Id=0 instead
			// of failing.
			int.TryParse(id, out idValue);
			sql="select * from  [Melvovex_TalbeTra_Job] where  Id="+ idValue;
			try
			{
				ADOHelper data=new ADOHelper();
				OleDbDataReader thisread=data.ExecuteRead (sql);
				// Copies each returned row into the form; with no matching row the fields keep
				// their defaults, and any exception text is shown in Msg.
				while(thisread.Read ())
				{	
					//读取数据
					Id.Text=thisread ["Id"].ToString ();
					code.Text =thisread ["code"].ToString ();
					name.Text =thisread ["name"].ToString ();
					jobtype.Text =thisread ["jobtype"].ToString ();
					sex.Text =thisread ["sex"].ToString ();
					age.Text =thisread ["age"].ToString ();
					hukou.Text=thisread ["hukou"].ToString ();
					phone.Text =thisread ["phone"].ToString ();
					email.Text =thisread ["email"].ToString ();
					mobile.Text =thisread ["mobile"].ToString ();
					address.Text =thisread ["address"].ToString ();
					homepage.Text =thisread ["homepage"].ToString ();
					Melvovex_TalbeTra_Info.Text =thisread ["goodat"].ToString ();
					// Only the exact value "Y" checks the box; any other value clears it.
					if ("Y"==thisread ["DeleteFlag"].ToString ())
						DeleteFlag.Checked =true;
					else
						DeleteFlag.Checked =false;
				}
				data.DisposeD();
				thisread.Close();
			}
			catch(Exception ss)
			{
				//错误提示
				Msg.Text = ss.Message.ToString();
			}
		}

		/*SQL 文本中的单引号转义*/
		private static string SafeSql(string value)
		{
			// Doubles each single quote so the value stays inside its quoted SQL literal, e.g.
			// O'Neil becomes O''Neil. A null stays null, and joining null into the string adds
			// nothing.
			return value==null?null:value.Replace("'","''");
		}

		/*实现数据的添加*/
		private void AddData(string code,string name  ,string jobtype  ,string sex  ,string age    ,string hukou  ,string phone ,string email,string mobile,string address,string homepage,string goodat,string DeleteFlag )
		{
			ADOHelper data=new ADOHelper ();
			// Inserts a new row with no Id value, so the database assigns it.
			string sql="insert into Melvovex_TalbeTra_Job(code,name,jobtype,sex,age,hukou,phone,email,mobile,address,homepage,goodat,DeleteFlag) values ('"+SafeSql(code)+"','"+SafeSql(name) +"','"+SafeSql(jobtype) +"','"+SafeSql(sex) +"','"+SafeSql(age) +"','"+SafeSql(hukou) +"','"+SafeSql(phone) +"','"+SafeSql(email)+"','"+SafeSql(mobile)+"','"+SafeSql(address)+"','"+SafeSql(homepage)+"','"+SafeSql(goodat)+"','"+SafeSql(DeleteFlag)+"')"; 
			data.ExecuteUpdate (sql);	
			data.DisposeD();
			Msg.Text ="已成功添加记录";

		}

		/*实现数据的修改*/
		private void EditData  (int Id,string code,string name  ,string jobtype  ,string sex  ,string age    ,string hukou  ,string phone ,string email,string mobile,string address,string homepage,string goodat,string DeleteFlag)
		{
			ADOHelper data = new ADOHelper ();
			// Overwrites every editable column of the row matching Id, including DeleteFlag.
			string sql="update Melvovex_TalbeTra_Job set code='"+SafeSql(code)+"',name='"+SafeSql(name) +"',jobtype='"+SafeSql(jobtype) +"',sex='"+SafeSql(sex) +"',age='"+SafeSql(age)+"',hukou='"+SafeSql(hukou) +"',phone='"+SafeSql(phone) +"',email='"+SafeSql(email)+"',mobile='"+SafeSql(mobile)+"',address='"+SafeSql(address)+"',homepage='"+SafeSql(homepage)+"',goodat='"+SafeSql(goodat)+"',DeleteFlag='"+SafeSql(DeleteFlag)+"' where Id="+Id+"";
			data.ExecuteUpdate (sql);	
			data.DisposeD();

			Msg.Text ="已成功修改记录";
		}

		/*验证字段内容是否符合要求*/
		private bool ValidateCustom()
		{
			// The only rule checked is that the name field is not empty.
			ArrayList v =new ArrayList ();
			v.Add(new ValidateInfo ("姓名", this.name.Text ,CheckType.IsNotEmpty  )); 
			DataTable dt=Validator.ValidateList(v);
			if (dt.Rows .Count >0)
			{
				DGValidate.DataSource=dt.DefaultView;
				DGValidate.DataBind ();
				DGValidate.Visible =true;
				return false;
			}
			else
			{
				DGValidate.Visible =false;
				return true;
			}

		}

		/// <summary>
		/// Saves the current form as a new record even in edit mode, so the loaded record is left
		/// unchanged and a copy is added.
		/// </summary>
		private void Btcopy_Click(object sender, System.EventArgs e)
		{
			if (!ValidateCustom()) return;
			AddData (code.Text ,name.Text ,jobtype.Text ,sex.Text ,age.Text ,hukou.Text ,phone.Text,email.Text,mobile.Text,address.Text,homepage.Text,Melvovex_TalbeTra_Info.Text ,DeleteFlag.Checked ?"Y":"N");
			//提交后经行页面链接处理
			Session["posttype"]="a";
			Session["postnew"]="../Human/jobEdit.aspx?mode=add";
			Session["postlist"]="../Human/job.aspx";
			Response.Redirect ("../include/Isok.aspx");
		}
	}
}
