/*
 * Backs a web form for adding, editing, copying, approving and printing one out-of-office record,
 * and for posting and listing notes attached to it. The query string picks the mode: "mode=add"
 * starts a blank form, while any other value loads the row named by "id" through ReadData.
 * Submitting runs ValidateCustom first, then AddData or EditData, stores the action type and
 * follow-up URLs in session, and redirects to a shared confirmation page. Printing places a
 * label/value DataTable in session for a separate print page. Notes live in a separate table keyed
 * by the type '外出' and the record id, and BindDbGridNote reloads them after each change or page
 * switch.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.OleDb;
using System.Web;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using WebHelp;
namespace VelsaTor.Office
{
 /// <summary>
 /// OutSideEdit 的摘要说明。
 /// </summary>
 public class OutSideEdit : System.Web.UI.Page
 {
  protected System.Web.UI.WebControls.Button Button1;
  /// <summary>
  /// Each Melvovex_TalbeTra_ control mirrors the same-named column of the OutSide table; ReadData
  /// fills these controls from the row, and AddData and EditData take their values as arguments.
  /// </summary>
  protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Id;
  protected System.Web.UI.WebControls.Label Label1;
  protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Title;
  protected System.Web.UI.WebControls.Label Label2;
  protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Author;
  protected System.Web.UI.WebControls.Label Label3;
  protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Time;
  protected System.Web.UI.WebControls.ImageButton ImageButton1;
  protected System.Web.UI.WebControls.Label Label6;
  protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Department;
  protected System.Web.UI.WebControls.CheckBox Melvovex_TalbeTra_IsPublic;
  protected System.Web.UI.WebControls.CheckBox DeleteFlag;
  protected System.Web.UI.WebControls.Panel Panel1;
  protected System.Web.UI.WebControls.Button Button5;
  protected System.Web.UI.WebControls.Panel Panel3;
  protected System.Web.UI.WebControls.Button BtSubmit;
  protected System.Web.UI.WebControls.Button Btcopy;
  protected System.Web.UI.WebControls.Button BtPrint;
  protected System.Web.UI.WebControls.Button Button2;
  protected System.Web.UI.WebControls.Label Msg;
  protected System.Web.UI.WebControls.Label Label4;
  protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_StartTime;
  protected System.Web.UI.WebControls.ImageButton Imagebutton2;
  protected System.Web.UI.WebControls.Label Label5;
  protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_EndTime;
  protected System.Web.UI.WebControls.CheckBox Melvovex_TalbeTra_IsChecked;
  protected System.Web.UI.WebControls.DropDownList PrintList;
  protected System.Web.UI.WebControls.ImageButton ImageButton3;
  protected System.Web.UI.WebControls.Label Label7;
  protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_OKTime;
  protected System.Web.UI.WebControls.ImageButton ImageButton4;
  protected System.Web.UI.WebControls.Label Label8;
  protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_OKMan;
  protected System.Web.UI.WebControls.Label Label38;
  protected System.Web.UI.WebControls.TextBox TextBox1;
  protected System.Web.UI.WebControls.Button Button6;
  protected System.Web.UI.WebControls.DataGrid DGValidate;
  protected System.Web.UI.WebControls.Label LabelCF;
  protected FreeTextBoxControls.FreeTextBox Melvovex_TalbeTra_Info;
  protected System.Web.UI.WebControls.Button Btcheck;
  protected System.Web.UI.WebControls.DataGrid DataGridNote;
 
  /// <summary>
  /// Set-up runs only on the first request; on postbacks the controls keep their state through view
  /// state, so the click handlers read what the user edited.
  /// </summary>
  private void Page_Load(object sender, System.EventArgs e)
  {
   // 在此处放置用户代码以初始化页面
   if(!IsPostBack)
   {
    //只有是主管才能审核
    Melvovex_TalbeTra_IsChecked.Enabled=false;
    Melvovex_TalbeTra_OKTime.Enabled=false;
    Melvovex_TalbeTra_OKMan.Enabled=false;
    Btcheck.Enabled=false;
    //先设置属性值
    if(Request.QueryString["mode"]=="add")
    {
     BtSubmit.Text="添加记录";
     
     // Name and Department must already be in session, since calling ToString on a missing session
     // entry throws a NullReferenceException.
     Melvovex_TalbeTra_Author.Text=Session["Name"].ToString();
     Melvovex_TalbeTra_Department.Text=Session["Department"].ToString();
     Melvovex_TalbeTra_Time.Text=DateTime.Now.ToString();
     // No record id exists yet in add mode, so printing, copying and posting notes are turned off.
     BtPrint.Enabled=false;
     Btcopy.Enabled=false;
     Button6.Enabled=false;
     LabelCF.Visible=false;
    }
    else
    {
     //检查权限
  if(Employee.Employee.getint("c8",Convert.ToInt32(Session["EmployeeCode"]))>3)
   Btcheck.Enabled=true;
     // The line above enables Btcheck only when Employee.getint returns more than 3 for the key c8
     // and the session EmployeeCode.
     BtSubmit.Text="修改记录";
     Panel3.Visible=true;
     //读取
     if(Request.QueryString["id"]!="")
      ReadData();
     // An approved record is locked on this page: submit, copy and approve are disabled, and
     // EditData's SQL also skips rows whose IsChecked is 'Y'.
     if(Melvovex_TalbeTra_IsChecked.Checked)
     {
      BtSubmit.Enabled=false;
      Btcopy.Enabled=false;
      Btcheck.Enabled=false;
     }
    }
    // Each calendar image button is shown only when its date box has text, and this is decided
    // once, on the first load.
    ImageButton1.Visible=(Melvovex_TalbeTra_Time.Text!="");
    Imagebutton2.Visible=(Melvovex_TalbeTra_StartTime.Text!="");
    ImageButton3.Visible=(Melvovex_TalbeTra_EndTime.Text!="");
    ImageButton4.Visible=(Melvovex_TalbeTra_OKTime.Text!="");
    //留讯
    BindDbGridNote();
   }
  }

  #region Web Form Designer generated code
  /// <summary>
  /// InitializeComponent has to run here so that Page_Load and the click handlers are attached
  /// before the Load and postback events are raised.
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
   this.ImageButton1.Click += new System.Web.UI.ImageClickEventHandler(this.ImageButton1_Click);
   this.Imagebutton2.Click += new System.Web.UI.ImageClickEventHandler(this.Imagebutton2_Click);
   this.ImageButton3.Click += new System.Web.UI.ImageClickEventHandler(this.ImageButton3_Click);
   this.ImageButton4.Click += new System.Web.UI.ImageClickEventHandler(this.ImageButton4_Click);
   this.Button5.Click += new System.EventHandler(this.Button5_Click);
   this.BtSubmit.Click += new System.EventHandler(this.BtSubmit_Click);
   this.Btcheck.Click += new System.EventHandler(this.Btcheck_Click);
   this.Btcopy.Click += new System.EventHandler(this.Btcopy_Click);
   this.Button2.Click += new System.EventHandler(this.Button2_Click);
   this.BtPrint.Click += new System.EventHandler(this.BtPrint_Click);
   this.Button6.Click += new System.EventHandler(this.Button6_Click);
   this.DataGridNote.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.DataGridNote_PageIndexChanged);
   this.Load += new System.EventHandler(this.Page_Load);
  }
  #endregion
  //展开日期组件
  private void Button1_Click(object sender, System.EventArgs e)
  {
   // The toggled visibility lasts across postbacks through view state.
   Panel1.Visible=!Panel1.Visible;
  }
  private void Button5_Click(object sender, System.EventArgs e)
  {
   // In edit mode Panel3 starts out visible, so the first click hides it.
   Panel3.Visible=!Panel3.Visible;
  }
  //提交记录 add or edit
  private void BtSubmit_Click(object sender, System.EventArgs e)
  {
   //先检查合法性
   if(!ValidateCustom() )return;
   // The mode is read again from the query string on postback. Add writes all twelve fields,
   // including the approval fields taken from the form, while edit leaves OKTime, OKMan and
   // IsChecked untouched.
   if(Request.QueryString["mode"]=="add")
   {
    AddData(Melvovex_TalbeTra_Title.Text,Melvovex_TalbeTra_Author.Text,Melvovex_TalbeTra_Time.Text,Melvovex_TalbeTra_StartTime.Text,Melvovex_TalbeTra_EndTime.Text,Melvovex_TalbeTra_Info.Text,Melvovex_TalbeTra_Department.Text,Melvovex_TalbeTra_OKTime.Text,Melvovex_TalbeTra_OKMan.Text,Melvovex_TalbeTra_IsChecked.Checked?"Y":"N",Melvovex_TalbeTra_IsPublic.Checked?"Y":"N",DeleteFlag.Checked?"Y":"N");
    // Isok.aspx reads posttype ("a" add, "e" edit, "c" copy) and the two URLs, so they must be set
    // before Redirect, which ends the request.
    Session["posttype"]="a";
    Session["postnew"]="../Office/OutSideEdit.aspx?mode=add";
    Session["postlist"]="../Office/OutSide.aspx";
    Response.Redirect("../include/Isok.aspx");
   }
   else
   {
    // ToId turns a non-numeric id into 0 before it reaches the SQL text.
    EditData(ToId(Request.QueryString["id"]),Melvovex_TalbeTra_Title.Text,Melvovex_TalbeTra_Author.Text,Melvovex_TalbeTra_Time.Text,Melvovex_TalbeTra_StartTime.Text,Melvovex_TalbeTra_EndTime.Text,Melvovex_TalbeTra_Info.Text,Melvovex_TalbeTra_Department.Text,Melvovex_TalbeTra_IsPublic.Checked?"Y":"N",DeleteFlag.Checked?"Y":"N");
    Session["posttype"]="e";
    Session["postnew"]="../Office/OutSideEdit.aspx?mode=add";
    Session["postlist"]="../Office/OutSide.aspx";
    Response.Redirect("../include/Isok.aspx");
   }
  }
  //复制
  private void Btcopy_Click(object sender, System.EventArgs e)
  {
   //先检查合法性
   if(!ValidateCustom() )return;
   // Copy inserts the current form contents as a new row and leaves the loaded record unchanged.
   AddData(Melvovex_TalbeTra_Title.Text,Melvovex_TalbeTra_Author.Text,Melvovex_TalbeTra_Time.Text,Melvovex_TalbeTra_StartTime.Text,Melvovex_TalbeTra_EndTime.Text,Melvovex_TalbeTra_Info.Text,Melvovex_TalbeTra_Department.Text,Melvovex_TalbeTra_OKTime.Text,Melvovex_TalbeTra_OKMan.Text,Melvovex_TalbeTra_IsChecked.Checked?"Y":"N",Melvovex_TalbeTra_IsPublic.Checked?"Y":"N",DeleteFlag.Checked?"Y":"N");
   Msg.Text="已成功复制记录";
   Session["posttype"]="c";
   Session["postnew"]="../Office/OutSideEdit.aspx?mode=add";
   Session["postlist"]="../Office/OutSide.aspx";
   Response.Redirect("../include/Isok.aspx");      
  }
  //打印
  private void BtPrint_Click(object sender, System.EventArgs e)
  {
   // Builds a two-column label/value table with one row for each non-empty field, in a fixed
   // order; for example, a form with only title and author filled gives two rows.
   DataTable dt=new DataTable();
   dt.Columns.Add(new System.Data.DataColumn("描述", typeof(string)));
   dt.Columns.Add(new System.Data.DataColumn("对应值",typeof(string)));
   DataRow dr;
   if(Melvovex_TalbeTra_Id.Text!="")
   {
    dr=dt.NewRow();
    dr[0]="编号";
    dr[1]=Melvovex_TalbeTra_Id.Text;
    dt.Rows.Add(dr);
   }
   if(Melvovex_TalbeTra_Title.Text!="")
   {
    dr=dt.NewRow();
    dr[0]="外出事由";
    dr[1]=Melvovex_TalbeTra_Title.Text;
    dt.Rows.Add(dr);
   }
   if(Melvovex_TalbeTra_Author.Text!="")
   {
    dr=dt.NewRow();
    dr[0]="申请人";
    dr[1]=Melvovex_TalbeTra_Author.Text;
    dt.Rows.Add(dr);
   }
   if(Melvovex_TalbeTra_Time.Text!="")
   {
    dr=dt.NewRow();
    dr[0]="申请日期";
    dr[1]=Melvovex_TalbeTra_Time.Text;
    dt.Rows.Add(dr);
   }
   if(Melvovex_TalbeTra_StartTime.Text!="")
   {
    dr=dt.NewRow();
    dr[0]="外出开始时间";
    dr[1]=Melvovex_TalbeTra_StartTime.Text;
    dt.Rows.Add(dr);
   }
   if(Melvovex_TalbeTra_EndTime.Text!="")
   {
    dr=dt.NewRow();
    dr[0]="外出结束时间";
    dr[1]=Melvovex_TalbeTra_EndTime.Text;
    dt.Rows.Add(dr);
   }
   if(Melvovex_TalbeTra_Department.Text!="")
   {
    dr=dt.NewRow();
    dr[0]="所在部门";
    dr[1]=Melvovex_TalbeTra_Department.Text;
    dt.Rows.Add(dr);
   }
   if(Melvovex_TalbeTra_OKTime.Text!="")
   {
    dr=dt.NewRow();
    dr[0]="批准日期";
    dr[1]=Melvovex_TalbeTra_OKTime.Text;
    dt.Rows.Add(dr);
   }
   if(Melvovex_TalbeTra_OKMan.Text!="")
   {
    dr=dt.NewRow();
    dr[0]="批准人";
    dr[1]=Melvovex_TalbeTra_OKMan.Text;
    dt.Rows.Add(dr);
   }
   if(Melvovex_TalbeTra_Info.Text!="")
   {
    dr=dt.NewRow();
    dr[0]="详情";
    dr[1]=Melvovex_TalbeTra_Info.Text;
    dt.Rows.Add(dr);
   }
   // PrintInfo and title are the session handoff to the print pages: list index 0 opens
   // PrintInfo.aspx, and any other index opens PrintInfoWord.aspx.
   Session["PrintInfo"]=dt;
   Session["title"]="外出登记表" ;
   if(PrintList.SelectedIndex==0)
    Response.Redirect("../include/PrintInfo.aspx");
   else
    Response.Redirect("../include/PrintInfoWord.aspx");
  }
  private void Button2_Click(object sender, System.EventArgs e)
  {
   Response.Redirect("OutSide.aspx");
  }
  private void ReadData()
  {
   string sqlstr="";
   string Id=Request.QueryString["id"];
   // ToId makes sure only an integer is joined into the query, and an invalid id becomes 0.
   sqlstr="select * from  [Melvovex_TalbeTra_OutSide] where  Melvovex_TalbeTra_Id="+ToId(Id); 
   try
   {
    ADOHelper aa=new ADOHelper();
    OleDbDataReader dr=aa.ExecuteRead(sqlstr);
    // If no row matches, the controls keep their defaults; if several matched, the last row's
    // values would remain.
    while(dr.Read())
    {
     //载入实例信息
     Melvovex_TalbeTra_Id.Text=dr["Melvovex_TalbeTra_Id"].ToString();
     Melvovex_TalbeTra_Title.Text=dr["Melvovex_TalbeTra_Title"].ToString();
     Melvovex_TalbeTra_Author.Text=dr["Melvovex_TalbeTra_Author"].ToString();
     Melvovex_TalbeTra_Time.Text=dr["Melvovex_TalbeTra_Time"].ToString();
     Melvovex_TalbeTra_StartTime.Text=dr["Melvovex_TalbeTra_StartTime"].ToString(); 
     Melvovex_TalbeTra_EndTime.Text=dr["Melvovex_TalbeTra_EndTime"].ToString();
     Melvovex_TalbeTra_Department.Text=dr["Melvovex_TalbeTra_Department"].ToString();
     Melvovex_TalbeTra_Info.Text=dr["Melvovex_TalbeTra_Info"].ToString();
     Melvovex_TalbeTra_OKTime.Text=dr["Melvovex_TalbeTra_OKTime"].ToString(); 
     Melvovex_TalbeTra_OKMan.Text=dr["Melvovex_TalbeTra_OKMan"].ToString();
     // Flags are stored as 'Y'/'N' text, and anything other than exactly "Y", including a null
     // column (ToString gives ""), leaves the box unchecked.
     if("Y"==dr["DeleteFlag"].ToString())DeleteFlag.Checked=true;
     else DeleteFlag.Checked=false;
     if("Y"==dr["Melvovex_TalbeTra_IsPublic"].ToString())Melvovex_TalbeTra_IsPublic.Checked=true;
     else Melvovex_TalbeTra_IsPublic.Checked=false;
     if("Y"==dr["Melvovex_TalbeTra_IsChecked"].ToString())Melvovex_TalbeTra_IsChecked.Checked=true;
     else Melvovex_TalbeTra_IsChecked.Checked=false;
    }
    aa.DisposeD();
    dr.Close();
   }
   catch(Exception f)
   {
    // Any failure while reading shows the exception message in Msg, and the fields already loaded
    // stay as they are.
    Msg.Text=f.Message.ToString();
   }
   
  }
  private void AddData(string Melvovex_TalbeTra_Title,string Melvovex_TalbeTra_Author,string Melvovex_TalbeTra_Time,string Melvovex_TalbeTra_StartTime,string Melvovex_TalbeTra_EndTime,string Melvovex_TalbeTra_Info,string Melvovex_TalbeTra_Department,string Melvovex_TalbeTra_OKTime,string Melvovex_TalbeTra_OKMan,string Melvovex_TalbeTra_IsChecked,string Melvovex_TalbeTra_IsPublic,string DeleteFlag)
  {
   ADOHelper iMyDBRequest=new ADOHelper();
   string sqlstr;
   // Text values are quoted after their single quotes are doubled (Info uses the same Replace
   // inline), dates go in as the entered text, and the three flags are put in exactly as the
   // callers pass them.
   sqlstr="insert into Melvovex_TalbeTra_OutSide(Melvovex_TalbeTra_Title,Melvovex_TalbeTra_Author,Melvovex_TalbeTra_Time,Melvovex_TalbeTra_StartTime,Melvovex_TalbeTra_EndTime,Melvovex_TalbeTra_Info,Melvovex_TalbeTra_Department,Melvovex_TalbeTra_OKTime,Melvovex_TalbeTra_OKMan,Melvovex_TalbeTra_IsChecked,Melvovex_TalbeTra_IsPublic,DeleteFlag) values ('"+SqlText(Melvovex_TalbeTra_Title)+"','"+SqlText(Melvovex_TalbeTra_Author)+"','"+SqlText(Melvovex_TalbeTra_Time)+"','"+SqlText(Melvovex_TalbeTra_StartTime)+"','"+SqlText(Melvovex_TalbeTra_EndTime)+"','"+Melvovex_TalbeTra_Info.Replace("'","''")+"','"+SqlText(Melvovex_TalbeTra_Department)+"','"+SqlText(Melvovex_TalbeTra_OKTime)+"','"+SqlText(Melvovex_TalbeTra_OKMan)+"','"+Melvovex_TalbeTra_IsChecked+"','"+Melvovex_TalbeTra_IsPublic+"','"+DeleteFlag+"')";
   iMyDBRequest.ExecuteUpdate(sqlstr);
   iMyDBRequest.DisposeD();
   Msg.Text="已成功添加记录" ;
  }
  private void EditData(int Melvovex_TalbeTra_Id,string Melvovex_TalbeTra_Title,string Melvovex_TalbeTra_Author,string Melvovex_TalbeTra_Time,string Melvovex_TalbeTra_StartTime,string Melvovex_TalbeTra_EndTime,string Melvovex_TalbeTra_Info,string Melvovex_TalbeTra_Department,string Melvovex_TalbeTra_IsPublic,string DeleteFlag)
  {
   ADOHelper iMyDBRequest=new ADOHelper();
   string sqlstr;
   // The IsChecked<>'Y' condition makes the update change nothing once a record is approved, even
   // if this path is reached.
   sqlstr="update Melvovex_TalbeTra_OutSide set "+"Melvovex_TalbeTra_Title='"+ SqlText(Melvovex_TalbeTra_Title)+"'"+",Melvovex_TalbeTra_Author='"+ SqlText(Melvovex_TalbeTra_Author)+"'"+",Melvovex_TalbeTra_Time='"+ SqlText(Melvovex_TalbeTra_Time)+"'"+",Melvovex_TalbeTra_StartTime='"+ SqlText(Melvovex_TalbeTra_StartTime)+"'"+",Melvovex_TalbeTra_EndTime='"+ SqlText(Melvovex_TalbeTra_EndTime)+"'"+",Melvovex_TalbeTra_Department='"+ SqlText(Melvovex_TalbeTra_Department)+"'"+",Melvovex_TalbeTra_Info='"+ Melvovex_TalbeTra_Info.Replace("'","''")+"'"+",Melvovex_TalbeTra_IsPublic='"+ Melvovex_TalbeTra_IsPublic+"'"+ ",DeleteFlag='"+ DeleteFlag+"'"+" where Melvovex_TalbeTra_Id="+Melvovex_TalbeTra_Id+" and Melvovex_TalbeTra_IsChecked<>'Y'";
   iMyDBRequest.ExecuteUpdate(sqlstr);
   iMyDBRequest.DisposeD();
   Msg.Text="已成功修改记录" ;
  }
  //验证页面数据的合法性
  private bool ValidateCustom()
  {
   // Each ValidateInfo pairs a display name, a value and a check; Validator.ValidateList returns a
   // table with one row for each failed check.
   ArrayList TextVaildate=new ArrayList();
   TextVaildate.Add(new ValidateInfo("外出事由",Melvovex_TalbeTra_Title.Text,CheckType.IsNotEmpty));	
   TextVaildate.Add(new ValidateInfo("发表日期",Melvovex_TalbeTra_Time.Text,CheckType.IsDate));   
   TextVaildate.Add(new ValidateInfo("外出开始时间",Melvovex_TalbeTra_StartTime.Text,CheckType.IsDate));   
   TextVaildate.Add(new ValidateInfo("外出结束时间",Melvovex_TalbeTra_EndTime.Text,CheckType.IsDate));
   TextVaildate.Add(new ValidateInfo("外出开始时间",Melvovex_TalbeTra_StartTime.Text,CheckType.IsDate));   
  
   DataTable dtResult=Validator.ValidateList(TextVaildate);
   // Zero rows means the form is valid, and hiding the grid clears errors shown by an earlier
   // attempt.
   if(dtResult.Rows.Count>0)
   {
    DGValidate.DataSource=dtResult.DefaultView;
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

  private void ImageButton1_Click(object sender, System.Web.UI.ImageClickEventArgs e)
  {
   // The date text is added as it stands, between single quotes, as the StrTime parameter; the
   // three handlers below do the same for their own date boxes.
   Response.Redirect("../include/TimePast.aspx?StrTime='"+Melvovex_TalbeTra_Time.Text+"'");      
  
  }

  private void Imagebutton2_Click(object sender, System.Web.UI.ImageClickEventArgs e)
  {
   Response.Redirect("../include/TimePast.aspx?StrTime='"+Melvovex_TalbeTra_StartTime.Text+"'");      
  
  }

  private void ImageButton3_Click(object sender, System.Web.UI.ImageClickEventArgs e)
  {
   Response.Redirect("../include/TimePast.aspx?StrTime='"+Melvovex_TalbeTra_EndTime.Text+"'");      
  
  }

  private void ImageButton4_Click(object sender, System.Web.UI.ImageClickEventArgs e)
  {
   Response.Redirect("../include/TimePast.aspx?StrTime='"+Melvovex_TalbeTra_OKTime.Text+"'");      
  
  }
  //发表
  private void Button6_Click(object sender, System.EventArgs e)
  {
   ADOHelper iMyDBRequest=new ADOHelper();
   string sqlstr;
   // Each note row gets type '外出', the record id text as object id, the poster from session,
   // status '留讯' and DeleteFlag 'N', so BindDbGridNote shows it right away.
   sqlstr="insert into Melvovex_TalbeTra_Note(Melvovex_TalbeTra_Name,Melvovex_TalbeTra_Type,Melvovex_TalbeTra_ObjectId,Melvovex_TalbeTra_Employee,Melvovex_TalbeTra_Department,Melvovex_TalbeTra_Time,Melvovex_TalbeTra_Status,DeleteFlag) values ('"+SqlText(TextBox1.Text)+"','外出','"+SqlText(Melvovex_TalbeTra_Id.Text)+"','"+SqlText(Session["Name"])+"','"+SqlText(Session["Department"])+"','"+DateTime.Now.ToString()+"','留讯','N')";
   iMyDBRequest.ExecuteUpdate(sqlstr);
   iMyDBRequest.DisposeD();
   Msg.Text="已成功发表留讯！" ;
   BindDbGridNote();
  }
  //绑定dbgrid﹡
  private void BindDbGridNote()
  {
   string sqlProc =""; 
    // Matches the rows written by Button6_Click and lists the newest first.
    sqlProc = "select * from Melvovex_TalbeTra_Note where DeleteFlag='N' and Melvovex_TalbeTra_Type='外出' and Melvovex_TalbeTra_ObjectId='"+SqlText(Melvovex_TalbeTra_Id.Text)+"'";
   
   sqlProc+=" order by Melvovex_TalbeTra_Time desc";
   DataSet ds=new DataSet();
   ADOHelper myhelper=new ADOHelper();
   ds=myhelper.ExecuteGet(sqlProc);
   myhelper.DisposeD();
   // Session PageSizeS must hold an integer, or Convert.ToInt32 throws.
   DataGridNote.PageSize=Convert.ToInt32(Session["PageSizeS"].ToString());
   //设置显示的单元格
   
   DataGridNote.DataSource=ds.Tables[0].DefaultView;
   
   DataGridNote.DataBind();
  }
  private void DataGridNote_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
  {
   // The new page index must be set before binding again, or the grid would show the old page.
   DataGridNote.CurrentPageIndex=e.NewPageIndex;
   BindDbGridNote();
  }
  //审核
  private void Btcheck_Click(object sender, System.EventArgs e)
  {
   ADOHelper iMyDBRequest=new ADOHelper();
   string sqlstr;
   // Approval sets the flag, takes the approver from the session Name and uses the current time;
   // it finds the row by the Id text box, which ReadData filled, and has no IsChecked condition.
   sqlstr="update Melvovex_TalbeTra_OutSide set Melvovex_TalbeTra_IsChecked='Y',Melvovex_TalbeTra_OKMan='"+SqlText(Session["Name"])+"',Melvovex_TalbeTra_OKTime='"+DateTime.Now+"' where Melvovex_TalbeTra_Id="+ToId(Melvovex_TalbeTra_Id.Text)+"";
   iMyDBRequest.ExecuteUpdate(sqlstr);
   iMyDBRequest.DisposeD();
   Msg.Text="已成功审核记录" ;
  }
  //转义SQL字符串中的单引号
  private static string SqlText(object value)
  {
   // Doubles single quotes, so O'Brien becomes O''Brien; a null value becomes "" through
   // Convert.ToString.
   return Convert.ToString(value).Replace("'","''");
  }
  //编号转为整数，无效时为0
  private static int ToId(string value)
  {
   int id;
   // TryParse sets id to 0 on failure, so "12" gives 12, while "abc", "" or null give 0.
   int.TryParse(value,out id);
   return id;
  }
 }
}
