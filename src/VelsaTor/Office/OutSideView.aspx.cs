/*
 * Shows one record of the Melvovex_TalbeTra_OutSide table, chosen by the "id" query value, in the
 * page's text boxes, checkbox and rich-text editor. On every request Page_Load first checks the
 * session employee's "c8" value and stops the response if it is below 1. Otherwise it sets up the
 * print button and calls ReadData, which turns the id into an integer with ToId, runs the query
 * and copies each column into its control. The four image buttons each redirect to TimePast.aspx,
 * carrying the text of one time field.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.OleDb;
using WebHelp;
namespace VelsaTor.Office
{
 /// <summary>
 /// OutSideView 的摘要说明。
 /// </summary>
 public class OutSideView : System.Web.UI.Page
 {
  protected System.Web.UI.WebControls.Button Button1;
  protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Id;
  protected System.Web.UI.WebControls.Label LabelCF;
  protected System.Web.UI.WebControls.Label Label1;
  protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Title;
  protected System.Web.UI.WebControls.Label Label2;
  protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Author;
  protected System.Web.UI.WebControls.Label Label3;
  protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Time;
  protected System.Web.UI.WebControls.ImageButton ImageButton1;
  protected System.Web.UI.WebControls.Label Label6;
  protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Department;
  protected System.Web.UI.WebControls.Label Label4;
  protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_StartTime;
  protected System.Web.UI.WebControls.ImageButton Imagebutton2;
  protected System.Web.UI.WebControls.Label Label5;
  protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_EndTime;
  protected System.Web.UI.WebControls.ImageButton ImageButton3;
  protected System.Web.UI.WebControls.Label Label7;
  protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_OKTime;
  protected System.Web.UI.WebControls.ImageButton ImageButton4;
  protected System.Web.UI.WebControls.Label Label8;
  protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_OKMan;
  protected System.Web.UI.WebControls.CheckBox Melvovex_TalbeTra_IsPublic;
  protected System.Web.UI.WebControls.Panel Panel1;
  protected System.Web.UI.WebControls.Button Button5;
  protected System.Web.UI.WebControls.Panel Panel3;
  protected System.Web.UI.WebControls.Button btPrint;
  protected FreeTextBoxControls.FreeTextBox Melvovex_TalbeTra_Info;
  protected System.Web.UI.WebControls.Label Msg;
 
  private void Page_Load(object sender, System.EventArgs e)
  {
   // 在此处放置用户代码以初始化页面
   if(Employee.Employee.getint("c8",Convert.ToInt32(Session["EmployeeCode"]))<1)
   {
    string str=("<Script language=javascript>");
    str+=" alert('很抱歉，您没有访问这个页面的权限。');";
    str+=("</script>");
    Response.Write(str);
    // Response.End stops the page here, so ReadData never runs for a user who fails the check.
    Response.End();
   }
   // The client click returns the result of print(), so a false result stops the postback.
   btPrint.Attributes["OnClick"]="{return print();}";
   //读取
   ReadData();
  }
	
  #region Web Form Designer generated code
  override protected void OnInit(EventArgs e)
  {
   //
   // CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
   //
   InitializeComponent();
   // Handlers are wired before base.OnInit so that Load and the click events are attached before
   // they can fire.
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
   this.ImageButton3.Click += new System.Web.UI.ImageClickEventHandler(this.ImageButton3_Click);
   this.ImageButton4.Click += new System.Web.UI.ImageClickEventHandler(this.ImageButton4_Click);
   this.Load += new System.EventHandler(this.Page_Load);
  }
  #endregion
  private void ImageButton1_Click(object sender, System.Web.UI.ImageClickEventArgs e)
  {
   // The field text is wrapped in single quotes, so text T is sent as StrTime='T'.
   Response.Redirect("../include/TimePast.aspx?StrTime='"+Melvovex_TalbeTra_Time.Text+"'");      
  
  }

  private void Imagebutton2_Click(object sender, System.Web.UI.ImageClickEventArgs e)
  {
   Response.Redirect("../include/TimePast.aspx?StrTime='"+Melvovex_TalbeTra_StartTime.Text+"'");      
  
  }

  private void ImageButton4_Click(object sender, System.Web.UI.ImageClickEventArgs e)
  {
   Response.Redirect("../include/TimePast.aspx?StrTime='"+Melvovex_TalbeTra_OKTime.Text+"'");      
  
  }

  private void ImageButton3_Click(object sender, System.Web.UI.ImageClickEventArgs e)
  {
   Response.Redirect("../include/TimePast.aspx?StrTime='"+Melvovex_TalbeTra_EndTime.Text+"'");      
  
  }
  private void ReadData()
  {
   string sqlstr="";
   string Id=Request.QueryString["id"];
   // ToId makes the value a plain integer, so a bad or missing id still gives a query, for id 0.
   sqlstr="select * from  [Melvovex_TalbeTra_OutSide] where  Melvovex_TalbeTra_Id="+ToId(Id); 
   try
   {
    ADOHelper aa=new ADOHelper();
    OleDbDataReader dr=aa.ExecuteRead(sqlstr);
    // If several rows match, each overwrites the controls and the last one shows; if none match,
    // the controls keep their current values.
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
     // Only the exact string "Y" ticks the box; any other value, including "y" or an empty value,
     // clears it.
     if("Y"==dr["Melvovex_TalbeTra_IsPublic"].ToString())Melvovex_TalbeTra_IsPublic.Checked=true;
     else Melvovex_TalbeTra_IsPublic.Checked=false;
    }
    aa.DisposeD();
    dr.Close();
   }
   catch(Exception f)
   {
    // An error during the query or the reads is shown to the user in Msg rather than thrown.
    Msg.Text=f.Message.ToString();
   }
   
  }
  //编号转为整数，无效时为0
  private static int ToId(string value)
  {
   int id;
   int.TryParse(value,out id);
   return id;
  }
 }
}
