/*
 * Edits, adds, copies and prints one Melvovex_TalbeTra_ShortBoard row, the same way as the
 * Employee page of the same name, with an extra access check on the b6 level. On the first load,
 * add mode fills in defaults from session, and edit mode reads the row named by the query id and
 * enables submit and copy only for its author. After the form is filled, the b6 level decides
 * whether the page is refused, whether the save buttons are visible, and whether DeleteFlag can be
 * changed. Saves validate the title, write the SQL through ADOHelper, then redirect to Isok.aspx
 * with follow-up links in session.
 */
using System;
using System.Collections;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using WebHelp;

namespace VelsaTor.Human
{
	/// <summary>
	/// ShortBoardEdit 的摘要说明。
	/// </summary>
	public class ShortBoardEdit : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Button Button1;
		/// <summary>
		/// Filled by ReadData. EditData needs a number here, because Convert.ToInt32 parses it.
		/// </summary>
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Id;
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Title;
		protected System.Web.UI.WebControls.Label Label2;
		/// <summary>
		/// The loaded author is compared with Session["Name"]. Only a match enables submit and
		/// copy.
		/// </summary>
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Author;
		protected System.Web.UI.WebControls.Label Label3;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Time;
		protected System.Web.UI.WebControls.ImageButton ImageButton1;
		protected System.Web.UI.WebControls.Label Label5;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Prior;
		protected System.Web.UI.WebControls.Label Label4;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Rate;
		protected System.Web.UI.WebControls.Label Label7;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Department;
		protected System.Web.UI.WebControls.Label Label10;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Employee;
		protected System.Web.UI.WebControls.CheckBox Melvovex_TalbeTra_IsPublic;
		/// <summary>
		/// Disabled on every first load and enabled again only for b6 levels above 3. A disabled
		/// checkbox posts no value, so a save then stores N.
		/// </summary>
		protected System.Web.UI.WebControls.CheckBox DeleteFlag;
		protected System.Web.UI.WebControls.CheckBox Melvovex_TalbeTra_IsCompany;
		protected System.Web.UI.WebControls.Panel Panel1;
		protected System.Web.UI.WebControls.Button Button5;
		protected System.Web.UI.WebControls.Panel Panel3;
		protected System.Web.UI.WebControls.Button BtSubmit;
		protected System.Web.UI.WebControls.Button BtPrint;
		protected System.Web.UI.WebControls.Button Button2;
		protected System.Web.UI.WebControls.Label Msg;
		protected System.Web.UI.WebControls.Button Btcopy;
		/// <summary>
		/// Lists validation errors from ValidateCustom and is hidden once the title passes.
		/// </summary>
		protected System.Web.UI.WebControls.DataGrid DGValidate;
		protected System.Web.UI.WebControls.Label LabelCF;
		/// <summary>
		/// Rich-text body, escaped inline with Replace rather than SqlText.
		/// </summary>
		protected FreeTextBoxControls.FreeTextBox Melvovex_TalbeTra_Info;
		/// <summary>
		/// Index 0 chooses PrintInfo.aspx. Any other index chooses PrintInfoWord.aspx.
		/// </summary>
		protected System.Web.UI.WebControls.DropDownList PrintList;
	
		/// <summary>
		/// All setup runs only on the first request, so postbacks keep what the user typed.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			
			if( !IsPostBack )
			{
				// ToString is called on Session["Css"], so it must be set before the page opens.
				this.Melvovex_TalbeTra_Info.DesignModeCss=Session["Css"].ToString();
				// Add mode prefills author, department, the current time, rate 30% and priority
				// 一般. Print and copy start disabled, since there is no saved row to act on.
				if(Request.QueryString["mode"]=="add")
				{
					this.BtSubmit.Text="添加记录";
	
					this.Melvovex_TalbeTra_Author.Text=Session["Name"].ToString();
					this.Melvovex_TalbeTra_Department.Text=Session["Department"].ToString();
					this.Melvovex_TalbeTra_Time.Text=System.DateTime.Now.ToString();		
					Melvovex_TalbeTra_Rate.Text="30%";
					Melvovex_TalbeTra_Prior.Text="一般";
					this.BtPrint.Enabled=false;
					this.Btcopy.Enabled=false;	
					this.LabelCF.Visible=false;
	

				}
				else
				{
					this.BtSubmit.Text="修改记录";
					this.Panel3.Visible=true;
					// A missing id (null) also passes this test, and TryParse then turns it into
					// 0.
					if(Request.QueryString["id"]!="")
					ReadData();

					// Must follow ReadData so that the stored author is compared. When no row
					// loaded, the box is empty and the buttons are disabled.
					if(Session["Name"].ToString()!=Melvovex_TalbeTra_Author.Text)
					{
						this.BtSubmit.Enabled=false;
						this.Btcopy.Enabled=false;	
					}
					else
					{
						this.BtSubmit.Enabled=true;
						this.Btcopy.Enabled=true;	
					}

				}
                // Reset first so that only the level check below can enable it.
                this.DeleteFlag.Enabled=false;
	
				// A level below 1 writes an alert script and calls Response.End, which stops the
				// page. This check happens after the form has already been filled.
				if(Employee.Employee.getint("b6",Convert.ToInt32(Session["EmployeeCode"]))<1)
				{
					String sc;
					sc= "<Script language=javascript>";
					sc+= " alert('很抱歉，您没有访问这个页面的权限。');"; 
					sc+= "</script>";
					Response.Write(sc);
					Response.End();
				}
				// Levels 0 and 1 hide submit and copy. Levels 2 and up show them, although
				// ownership may still have disabled them. For example, a level 3 user who is not
				// the author sees both buttons greyed out.
				if(Employee.Employee.getint("b6",Convert.ToInt32(Session["EmployeeCode"]))<2)
				{
					this.Btcopy.Visible=false;
					BtSubmit.Visible=false;
				}
				if(Employee.Employee.getint("b6",Convert.ToInt32(Session["EmployeeCode"]))>=2)
				{
					this.Btcopy.Visible=true;
					BtSubmit.Visible=true;
				}
				// Only levels 4 and up may change the recycle flag.
				if(Employee.Employee.getint("b6",Convert.ToInt32(Session["EmployeeCode"]))>3)
                    this.DeleteFlag.Enabled=true;
		
				// The elapsed-time button needs a time to pass on.
				if( Melvovex_TalbeTra_Time.Text=="" )
					ImageButton1.Visible=false;		
				else
					ImageButton1.Visible=true;	
		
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
			if(this.Panel1.Visible)
				this.Panel1.Visible=false;
			else
				this.Panel1.Visible=true;
		}

		private void Button5_Click(object sender, System.EventArgs e)
		{
			if(this.Panel3.Visible)
				this.Panel3.Visible=false;
			else
				this.Panel3.Visible=true;
		}
		
		/// <summary>
		/// Validation failure returns before any write, with the error grid shown.
		/// </summary>
		private void BtSubmit_Click(object sender, System.EventArgs e)
		{
			//数据验证控制
			if(!ValidateCustom())
				return;
			// Reads mode from the query string again on the postback, so the URL decides between
			// insert and update.
			if(Request.QueryString["mode"]=="add")
			{
				AddData(Melvovex_TalbeTra_Title.Text,Melvovex_TalbeTra_Author.Text,Melvovex_TalbeTra_Time.Text,
					Melvovex_TalbeTra_Prior.Text,Melvovex_TalbeTra_Rate.Text,Melvovex_TalbeTra_Department.Text,
					Melvovex_TalbeTra_Employee.Text,Melvovex_TalbeTra_Info.Text,(Melvovex_TalbeTra_IsCompany.Checked?"Y":"N"),(Melvovex_TalbeTra_IsPublic.Checked?"Y":"N"),
                    (DeleteFlag.Checked?"Y":"N"));
				
				// Set before the redirect, because Response.Redirect ends the response and nothing
				// after it runs. Copy uses posttype c, edit uses e.
				Session["posttype"]="a";
				Session["postnew"]="../Human/ShortBoardEdit.aspx?mode=add";
				Session["postlist"]="../Human/ShortBoard.aspx";
				Response.Redirect("../include/Isok.aspx");
			}
			else
			{
				
				
				// Throws if the id box is empty or not a number, which happens when ReadData found
				// no row.
				EditData(Convert.ToInt32(Melvovex_TalbeTra_Id.Text),Melvovex_TalbeTra_Title.Text,Melvovex_TalbeTra_Author.Text,Melvovex_TalbeTra_Time.Text,
					Melvovex_TalbeTra_Prior.Text,Melvovex_TalbeTra_Rate.Text,Melvovex_TalbeTra_Department.Text,
					Melvovex_TalbeTra_Employee.Text,Melvovex_TalbeTra_Info.Text,(Melvovex_TalbeTra_IsCompany.Checked?"Y":"N"),(Melvovex_TalbeTra_IsPublic.Checked?"Y":"N"),
                    (DeleteFlag.Checked?"Y":"N"));
				
				Session["posttype"]="e";
				Session["postnew"]="../Human/ShortBoardEdit.aspx?mode=add";
				Session["postlist"]="../Human/ShortBoard.aspx";
				Response.Redirect("../include/Isok.aspx");
				
			}		
		}

		/// <summary>
		/// Prints the form's current values, edited or not, as label/value rows in a session
		/// DataTable.
		/// </summary>
		private void BtPrint_Click(object sender, System.EventArgs e)
		{
			DataTable dt=new DataTable();
			dt.Columns.Add(new DataColumn("描述",typeof(string))); 
			dt.Columns.Add(new DataColumn("对应值",typeof(string)));
			DataRow PrintValue;
			
			// Empty fields are skipped. With only the title A and author B filled in, two rows are
			// added: 短版简述/A and 发表人/B.
			if(Melvovex_TalbeTra_Id.Text!="")
			{
				PrintValue=dt.NewRow();  
				PrintValue[0]="编号";
				PrintValue[1]=this.Melvovex_TalbeTra_Id.Text;
				dt.Rows.Add(PrintValue);
			}
			if(Melvovex_TalbeTra_Title.Text!="")
			{
				PrintValue=dt.NewRow();  
				PrintValue[0]="短版简述";
				PrintValue[1]=this.Melvovex_TalbeTra_Title.Text;
				dt.Rows.Add(PrintValue);
			}
			
			if(Melvovex_TalbeTra_Author.Text!="")
			{
				PrintValue=dt.NewRow();  
				PrintValue[0]="发表人";
				PrintValue[1]=this.Melvovex_TalbeTra_Author.Text;
				dt.Rows.Add(PrintValue);
			}
	      
			if(Melvovex_TalbeTra_Time.Text!="")
			{
				PrintValue=dt.NewRow();  
				PrintValue[0]="发表日期";
				PrintValue[1]=this.Melvovex_TalbeTra_Time.Text;
				dt.Rows.Add(PrintValue);
			}

			if(Melvovex_TalbeTra_Prior.Text!="")
			{
				PrintValue=dt.NewRow();  
				PrintValue[0]="重要性";
				PrintValue[1]=this.Melvovex_TalbeTra_Prior.Text;
				dt.Rows.Add(PrintValue);
			}
			if(Melvovex_TalbeTra_Rate.Text!="")
			{
				PrintValue=dt.NewRow();  
				PrintValue[0]="克服率";
				PrintValue[1]=this.Melvovex_TalbeTra_Rate.Text;
				dt.Rows.Add(PrintValue);
			}

			if(Melvovex_TalbeTra_Department.Text!="")
			{
				PrintValue=dt.NewRow();  
				PrintValue[0]="相关部门";
				PrintValue[1]=this.Melvovex_TalbeTra_Department.Text;
				dt.Rows.Add(PrintValue);
			}
	      
			if(Melvovex_TalbeTra_Employee.Text!="")
			{
				PrintValue=dt.NewRow();  
				PrintValue[0]="相关员工";
				PrintValue[1]=this.Melvovex_TalbeTra_Employee.Text;
				dt.Rows.Add(PrintValue);
			}

			if(Melvovex_TalbeTra_Info.Text!="")
			{
				PrintValue=dt.NewRow();  
				PrintValue[0]="短板内容";
				PrintValue[1]=this.Melvovex_TalbeTra_Info.Text;
				dt.Rows.Add(PrintValue);
			}

			// The table and heading go through session, and PrintList picks the page that receives
			// them.
			Session["PrintInfo"]=dt;
			Session["title"]="短板中心";
			if(this.PrintList.SelectedIndex==0)
				Response.Redirect("../include/PrintInfo.aspx");
			else
                Response.Redirect("../include/PrintInfoWord.aspx");
		}

		private void Button2_Click(object sender, System.EventArgs e)
       {
            Response.Redirect("ShortBoard.aspx");
      	}

		//读取数据库中数据行
		private void ReadData()
		{
			// Fills the form from the row whose id matches the query value. The last row read
			// wins, and with no match the controls stay as they were.
			string strCon;
			strCon="";
			string Owsdn_TalbeTra_Id=Request.QueryString["id"];
			int idValue;
			// A missing or non-numeric id becomes 0 instead of throwing.
			int.TryParse(Owsdn_TalbeTra_Id,out idValue);
			
			// Only the parsed integer reaches the WHERE clause.
			strCon="select * from  "+"[Melvovex_TalbeTra_ShortBoard] where  Melvovex_TalbeTra_Id="+idValue;
 
			
			try
			{
				ADOHelper dt=new ADOHelper();
				
				//使用datareader对象
				System.Data.OleDb.OleDbDataReader myReader= dt.ExecuteRead(strCon);
				
				while(myReader.Read())
				{
					Melvovex_TalbeTra_Id.Text=myReader["Melvovex_TalbeTra_Id"].ToString();
					Melvovex_TalbeTra_Title.Text=myReader["Melvovex_TalbeTra_Title"].ToString();
					Melvovex_TalbeTra_Author.Text=myReader["Melvovex_TalbeTra_Author"].ToString();
					Melvovex_TalbeTra_Time.Text=myReader["Melvovex_TalbeTra_Time"].ToString();
					Melvovex_TalbeTra_Prior.Text=myReader["Melvovex_TalbeTra_Prior"].ToString();
					Melvovex_TalbeTra_Rate.Text=myReader["Melvovex_TalbeTra_Rate"].ToString();
					Melvovex_TalbeTra_Department.Text=myReader["Melvovex_TalbeTra_Department"].ToString();
					Melvovex_TalbeTra_Employee.Text=myReader["Melvovex_TalbeTra_Employee"].ToString();
					Melvovex_TalbeTra_Info.Text=myReader["Melvovex_TalbeTra_Info"].ToString();
					// Only the exact string Y checks a box. A database null turns into an empty
					// string and leaves the box unchecked.
					if("Y"==myReader["Melvovex_TalbeTra_IsCompany"].ToString())
						Melvovex_TalbeTra_IsCompany.Checked=true;
					else
						Melvovex_TalbeTra_IsCompany.Checked=false;
					if("Y"==myReader["DeleteFlag"].ToString())
						DeleteFlag.Checked=true;
					else
						DeleteFlag.Checked=false;
					if("Y"==myReader["Melvovex_TalbeTra_IsPublic"].ToString())
						Melvovex_TalbeTra_IsPublic.Checked=true;
					else
						Melvovex_TalbeTra_IsPublic.Checked=false;					
                    
				}
                
				//用毕，关闭连接
				dt.DisposeD();
				
				//用毕，关闭记录集
				myReader.Close();

			}
			catch(Exception exp)
			{
				// Errors are shown in Msg instead of being thrown. Fields read before the failure
				// keep their values.
				Msg.Text=exp.Message.ToString();
			}
		}

		//SQL 字符串转义
		private static string SqlText(string value)
		{
			// Doubles single quotes so that O'Neil becomes O''Neil. Null is returned as null, and
			// concatenating null adds nothing, so it ends up as ''.
			return value==null ? null : value.Replace("'","''");
		}

		//添加数据记录
		private void AddData(string Melvovex_TalbeTra_Title,string Melvovex_TalbeTra_Author,string Melvovex_TalbeTra_Time,string Melvovex_TalbeTra_Prior,
			                 string Melvovex_TalbeTra_Rate,string Melvovex_TalbeTra_Department,string Melvovex_TalbeTra_Employee,string Melvovex_TalbeTra_Info,
							 string Melvovex_TalbeTra_IsCompany,string Melvovex_TalbeTra_IsPublic,string DeleteFlag)
		{

			
			// Inserts a new row from the given values. The Id column is left out, so the database
			// assigns it.
			ADOHelper dt=new ADOHelper();
			string strCon;
			
			//数据库插入动作字符串
			strCon="insert into Melvovex_TalbeTra_ShortBoard(Melvovex_TalbeTra_Title,Melvovex_TalbeTra_Author,Melvovex_TalbeTra_Time,Melvovex_TalbeTra_Prior,Melvovex_TalbeTra_Rate,"+
				     "Melvovex_TalbeTra_Department,Melvovex_TalbeTra_Employee,Melvovex_TalbeTra_Info,Melvovex_TalbeTra_IsCompany,Melvovex_TalbeTra_IsPublic,DeleteFlag) values ('"+ 
					SqlText(Melvovex_TalbeTra_Title)+"','"+SqlText(Melvovex_TalbeTra_Author)+"','"+SqlText(Melvovex_TalbeTra_Time)+"','"+
				SqlText(Melvovex_TalbeTra_Prior)+"','"+SqlText(Melvovex_TalbeTra_Rate)+"','"+SqlText(Melvovex_TalbeTra_Department)+"','"+SqlText(Melvovex_TalbeTra_Employee)+"','"+Melvovex_TalbeTra_Info.Replace("'","''")+"',"+
				"'"+SqlText(Melvovex_TalbeTra_IsCompany)+"','"+SqlText(Melvovex_TalbeTra_IsPublic)+"','"+SqlText(DeleteFlag)+"')";
		           		
			// If the insert throws, the exception reaches the calling handler before its redirect
			// runs.
			dt.ExecuteUpdate(strCon);
			
			//用毕，关闭连接
			dt.DisposeD();
			
		
			Msg.Text="已成功添加记录";
		}

		//修改数据
		private void EditData(int Melvovex_TalbeTra_Id,string Melvovex_TalbeTra_Title,string Melvovex_TalbeTra_Author,string Melvovex_TalbeTra_Time,string Melvovex_TalbeTra_Prior,
			       string Melvovex_TalbeTra_Rate,string Melvovex_TalbeTra_Department,string Melvovex_TalbeTra_Employee,string Melvovex_TalbeTra_Info,
					string Melvovex_TalbeTra_IsCompany,string Melvovex_TalbeTra_IsPublic,string DeleteFlag)
		{
			// Overwrites all eleven editable columns of the row with the given id.
			ADOHelper dt=new ADOHelper();
			string strCon;
			
			strCon="update Melvovex_TalbeTra_ShortBoard set Melvovex_TalbeTra_Title='"+SqlText(Melvovex_TalbeTra_Title)+"',"+
										"Melvovex_TalbeTra_Author='"+SqlText(Melvovex_TalbeTra_Author)+"',"+
										"Melvovex_TalbeTra_Time='"+SqlText(Melvovex_TalbeTra_Time)+"',"+
										"Melvovex_TalbeTra_Prior='"+SqlText(Melvovex_TalbeTra_Prior)+"',"+
										 "Melvovex_TalbeTra_Rate='"+SqlText(Melvovex_TalbeTra_Rate)+"',"+
										"Melvovex_TalbeTra_Department='"+SqlText(Melvovex_TalbeTra_Department)+"',"+
										 "Melvovex_TalbeTra_Employee='"+SqlText(Melvovex_TalbeTra_Employee)+"',"+
										 "Melvovex_TalbeTra_Info='"+Melvovex_TalbeTra_Info.Replace("'","''")+"',"+
										 "Melvovex_TalbeTra_IsCompany='"+SqlText(Melvovex_TalbeTra_IsCompany)+"',"+
										 "Melvovex_TalbeTra_IsPublic='"+SqlText(Melvovex_TalbeTra_IsPublic)+"',"+
                                         "DeleteFlag='"+SqlText(DeleteFlag)+"'"+
										 " where Melvovex_TalbeTra_Id="+Melvovex_TalbeTra_Id+"";
            		
			// Msg is set only after ExecuteUpdate has returned.
			dt.ExecuteUpdate(strCon);
			
			//用毕，关闭连接
			dt.DisposeD();
			
			Msg.Text="已成功修改记录";
			
		}

		//后台数据校验
		private bool ValidateCustom()
		{
			// Only the title is checked, for being non-empty. Any row that Validator.ValidateList
			// returns counts as a failure.
			ArrayList alItems=new ArrayList();
			alItems.Add(new ValidateInfo("短版简述",this.Melvovex_TalbeTra_Title.Text,CheckType.IsNotEmpty));
		
			DataTable dtErrors = Validator.ValidateList(alItems);
			if (dtErrors.Rows.Count > 0) 
			{
				this.DGValidate.DataSource=dtErrors.DefaultView;
				this.DGValidate.DataBind();
				this.DGValidate.Visible=true;
				return false;
			}
			else
			{
				this.DGValidate.Visible=false;
				return true;
			}
		}



		private void ImageButton1_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			// The time text goes into the StrTime query value wrapped in single quotes.
			Response.Redirect("../include/TimePast.aspx?StrTime='"+Melvovex_TalbeTra_Time.Text+"'");	
		}

		private void Btcopy_Click(object sender, System.EventArgs e)
		{
			//数据验证控制
			if(!ValidateCustom())
				return;
			// Copies the form into a new row and leaves the loaded row untouched. In edit mode the
			// button is enabled only for the author and is visible only from level 2.
			AddData(Melvovex_TalbeTra_Title.Text,Melvovex_TalbeTra_Author.Text,Melvovex_TalbeTra_Time.Text,
				Melvovex_TalbeTra_Prior.Text,Melvovex_TalbeTra_Rate.Text,Melvovex_TalbeTra_Department.Text,
				Melvovex_TalbeTra_Employee.Text,Melvovex_TalbeTra_Info.Text,(Melvovex_TalbeTra_IsCompany.Checked?"Y":"N"),(Melvovex_TalbeTra_IsPublic.Checked?"Y":"N"),
                (DeleteFlag.Checked?"Y":"N"));
			
			Msg.Text="已成功复制记录";
			
			Session["posttype"]="c";
			Session["postnew"]="../Human/ShortBoardEdit.aspx?mode=add";
			Session["postlist"]="../Human/ShortBoard.aspx";
			Response.Redirect("../include/Isok.aspx");
			
			
		}

		private void ImageEmployee_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			Response.Redirect("../Human/EmpEdit.aspx?StrName="+Melvovex_TalbeTra_Employee.Text+"");	
		}


	}
}
