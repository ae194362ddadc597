/*
 * Edits one product record. On first load the page either prepares a blank form for adding
 * (mode=add, with the query's thisid as the product type) or reads the row chosen by the query's
 * id into the boxes, then loads its notes, archived files, stock total and images. BtSubmit and
 * Btcopy both run ValidateCustom first, then convert the boxes into typed arguments for AddData or
 * EditData, which build SQL text and run it through ADOHelper. The product id in
 * Melvovex_TalbeTra_Id.Text is the shared key: ReadData fills it, and later queries, redirects and
 * the image upload read it. Printing, stock view and file upload hand work to other pages through
 * Session or the query string.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.Text;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using WebHelp ;

namespace RalvoLix.Storehouse
{
	/// <summary>
	/// ProductEdit 的摘要说明。
	/// </summary>
	public class ProductEdit : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Button Button1;
		/// <summary>
		/// Holds the product's key. ReadData fills it; EditData, the note and file grids, GetPnum,
		/// uploadimg and the redirects read it. In add mode it stays empty.
		/// </summary>
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Id;
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Name;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.Label Label3;
		protected System.Web.UI.WebControls.Label Label5;
		protected System.Web.UI.WebControls.Label Label4;
		protected System.Web.UI.WebControls.Label Label7;
		protected System.Web.UI.WebControls.Label Label10;
		protected System.Web.UI.WebControls.CheckBox Melvovex_TalbeTra_IsPublic;
		protected System.Web.UI.WebControls.CheckBox DeleteFlag;
		protected System.Web.UI.WebControls.Panel Panel1;
		protected System.Web.UI.WebControls.Button Button5;
		protected System.Web.UI.WebControls.Panel Panel3;
		protected System.Web.UI.WebControls.Button BtSubmit;
		protected System.Web.UI.WebControls.Button Btcopy;
		protected System.Web.UI.WebControls.Button Button2;
		protected System.Web.UI.WebControls.Button BtPrint;
		/// <summary>
		/// BtPrint_Click sends index 0 to the plain print page and any other index to the Word
		/// page.
		/// </summary>
		protected System.Web.UI.WebControls.DropDownList PrintList;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Sname;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Type;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Unit;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Spec;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_From;
		protected System.Web.UI.WebControls.Label Label6;
		protected System.Web.UI.WebControls.Label Label8;
		protected System.Web.UI.WebControls.Label Label9;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Code;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_St;
		protected System.Web.UI.WebControls.Label Label12;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_StTop;
		protected System.Web.UI.WebControls.Label Label13;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_StBottom;
		protected System.Web.UI.WebControls.Label Label14;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_CostPrice;
		protected System.Web.UI.WebControls.Label Label15;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_MarketPrice;
		protected System.Web.UI.WebControls.Label Label16;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_AgentPrice;
		protected System.Web.UI.WebControls.Label Label17;
		protected System.Web.UI.WebControls.Label Label18;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Price2;
		protected System.Web.UI.WebControls.Label Label19;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Price3;
		protected System.Web.UI.WebControls.Label Label20;
		protected System.Web.UI.WebControls.CheckBox Melvovex_TalbeTra_IsService;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Price4;
		protected System.Web.UI.WebControls.Label Label21;
		protected System.Web.UI.WebControls.TextBox TextBox1;
		protected System.Web.UI.WebControls.Label Label22;
		protected System.Web.UI.WebControls.DataGrid DataGridNote;
		protected System.Web.UI.WebControls.Label Label23;
		protected System.Web.UI.WebControls.DataGrid DataGridFile;
		protected System.Web.UI.WebControls.Button BtFile;
		protected System.Web.UI.WebControls.Button BtNote;
		protected System.Web.UI.WebControls.Label LabelCF;
		/// <summary>
		/// Rich text editor for the product detail; its design-mode CSS is taken from
		/// Session["Css"] on first load.
		/// </summary>
		protected FreeTextBoxControls.FreeTextBox Melvovex_TalbeTra_Info;
		protected System.Web.UI.WebControls.Button Button7;
		/// <summary>
		/// Shows the thisid query value; in add mode the same value also becomes the product type.
		/// </summary>
		protected System.Web.UI.WebControls.Label thisid;
		protected System.Web.UI.WebControls.TextBox Providername;
		/// <summary>
		/// Holds the numeric provider key that ReadData passes to getclientname; the result goes
		/// into Providername.
		/// </summary>
		protected System.Web.UI.WebControls.TextBox ProviderID;
		protected System.Web.UI.WebControls.TextBox Companyname;
		/// <summary>
		/// Holds the numeric company key that ReadData passes to getclientname; the result goes
		/// into Companyname.
		/// </summary>
		protected System.Web.UI.WebControls.TextBox CompanyID;
		protected System.Web.UI.WebControls.TextBox TypeName;
		/// <summary>
		/// Bound to the failure table from ValidateCustom and shown only while that table has rows.
		/// </summary>
		protected System.Web.UI.WebControls.DataGrid DGValidate;
		/// <summary>
		/// Status line: success text, exception messages and the upload report all land here, each
		/// replacing the last.
		/// </summary>
		protected System.Web.UI.WebControls.Label Msg;
		protected System.Web.UI.WebControls.Label Label11;
		protected System.Web.UI.WebControls.Button BtUpload;
		protected System.Web.UI.HtmlControls.HtmlInputFile File2;
		protected System.Web.UI.WebControls.Label Label27;
		protected System.Web.UI.WebControls.Label Label26;
		/// <summary>
		/// BtUpload_Click requires a value in both File1 and File2 before it calls uploadimg.
		/// </summary>
		protected System.Web.UI.HtmlControls.HtmlInputFile File1;
		protected System.Web.UI.WebControls.PlaceHolder PlaceHolder2;
		protected System.Web.UI.WebControls.PlaceHolder PlaceHolder1;
		protected System.Web.UI.WebControls.TextBox Imageurl;
		protected System.Web.UI.WebControls.TextBox BigImageurl;
		protected System.Web.UI.WebControls.TextBox band;
		protected System.Web.UI.WebControls.TextBox pack;
		protected System.Web.UI.WebControls.Label Label24;
		protected System.Web.UI.WebControls.TextBox minnum;
		protected System.Web.UI.WebControls.Label Label25;
		protected System.Web.UI.WebControls.TextBox minpack;
		protected System.Web.UI.WebControls.Label Label28;
		protected System.Web.UI.WebControls.TextBox csize;
		protected System.Web.UI.WebControls.Label Label29;
		protected System.Web.UI.WebControls.TextBox Gw;
		protected System.Web.UI.WebControls.TextBox Melvovex_TalbeTra_Price1;
		protected System.Web.UI.WebControls.TextBox pihao;
		protected System.Web.UI.WebControls.TextBox Str1;
		/// <summary>
		/// Shows the signed stock total that GetPnum sums from the store movement rows.
		/// </summary>
		protected System.Web.UI.WebControls.Label Pnum;

		private void Page_Load(object sender, System.EventArgs e)
		{
			// All setup runs only on the first request; on postbacks the handlers read the values
			// the boxes carried back.
			if (!Page.IsPostBack)
			{
				
				
				thisid.Text=Request.QueryString["thisid"];

				Melvovex_TalbeTra_Info.DesignModeCss = Session["Css"].ToString();
				// The mode value decides add versus edit here, and BtSubmit_Click tests it again
				// on postback, so the URL must keep it.
				if((Request.QueryString["mode"])=="add")
				{
					BtSubmit.Text="添加产品记录";
					// Print, copy, notes, files and upload all work on an existing product id, so
					// they are disabled while adding.
					BtPrint.Enabled =false;
					Btcopy.Enabled =false;
					BtNote.Enabled =false;
					BtFile.Enabled =false;
					LabelCF.Visible =false;
					Melvovex_TalbeTra_Type.Text=Request.QueryString["thisid"];
					// The type box takes the thisid text, so a thisid that is missing or not a
					// whole number makes this conversion throw.
					TypeName.Text=VelsaTor.Include.Include.getPtypename(Convert.ToInt32(Melvovex_TalbeTra_Type.Text));
					BtUpload.Enabled=false;
				}
				else//修改
				{
				
					BtSubmit.Text="修改产品记录";
					// ReadData and showimg run only when id is not the empty string; showimg reads
					// Imageurl and BigImageurl, which ReadData has just filled.
					if((Request.QueryString["id"])!="")
					{
						ReadData();
						showimg();
					}
					//读取备注
					BindDbGridNote();
					//读取归档文件
					BindDbGridFile();

					// GetPnum converts the id box to an int, so it depends on ReadData having
					// filled that box.
					GetPnum();
					// A getint result below 1 for the key "d1" and the logged-in employee code
					// hides the cost and agent price boxes and replaces their labels with a
					// notice.
					if(Employee.Employee.getint("d1",Convert.ToInt32(Session["EmployeeCode"]))<1)
					{
						Melvovex_TalbeTra_AgentPrice.Visible=false;
						Melvovex_TalbeTra_CostPrice.Visible=false;
						Label14.Text="非采购人员不可见成本价";
						Label16.Text="非采购人员不可见销售价";
					}
					// The same test with the key "e2" hides only the market price box.
					if(Employee.Employee.getint("e2",Convert.ToInt32(Session["EmployeeCode"]))<1)
					{
						Melvovex_TalbeTra_MarketPrice.Visible=false;
						Label15.Text="非销售人员不可见销售价";
					}
					// Button7 starts disabled and is enabled only when WebHelp.Stringhelp.IsIn
					// accepts the session's RightCode against the text 仓管.
					Button7.Enabled =false;
					if (  WebHelp.Stringhelp.IsIn( Session["RightCode"].ToString() , "仓管") ) Button7.Enabled =true;
					// The custom-field link is built after ReadData, so it carries the loaded
					// product id.
					LabelCF.Text="<a HREF=../config/ShowField.aspx?Fid="+Melvovex_TalbeTra_Id.Text+"&Atype=Melvovex_TalbeTra_Product ><B>*自定义字段信息*</B></A>&nbsp;&nbsp;";
				}
			}
		}

		#region Web 窗体设计器生成的代码
		/// <summary>
		/// InitializeComponent wires all handlers, Page_Load included, before base.OnInit continues
		/// the page lifecycle, so they are attached before Load fires.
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
			this.Button5.Click += new System.EventHandler(this.Button5_Click);
			this.BtSubmit.Click += new System.EventHandler(this.BtSubmit_Click);
			this.Btcopy.Click += new System.EventHandler(this.Btcopy_Click);
			this.BtFile.Click += new System.EventHandler(this.BtFile_Click);
			this.Button7.Click += new System.EventHandler(this.Button7_Click);
			this.Button2.Click += new System.EventHandler(this.Button2_Click);
			this.BtPrint.Click += new System.EventHandler(this.BtPrint_Click);
			this.BtUpload.Click += new System.EventHandler(this.BtUpload_Click);
			this.BtNote.Click += new System.EventHandler(this.Button3_Click);
			this.DataGridFile.DeleteCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.DataGridFile_DeleteCommand);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		/// <summary>
		/// Each click flips Panel1 between shown and hidden.
		/// </summary>
		private void Button1_Click(object sender, System.EventArgs e)
		{
			//显示隐藏操作
			Panel1.Visible=!Panel1.Visible;		
		}

		/// <summary>
		/// Each click flips Panel3 between shown and hidden.
		/// </summary>
		private void Button5_Click(object sender, System.EventArgs e)
		{
			//显示隐藏？
			Panel3.Visible=!Panel3.Visible;		
		}

		
		/// <summary>
		/// A failed validation returns before any write and leaves the error grid showing. Blank
		/// numeric boxes become 0 or 0.0 instead of being parsed, and checkboxes become "Y" or "N".
		/// For example, an empty stock-top box with a cost price of "12.5" passes StTop 0 and
		/// CostPrice 12.5.
		/// </summary>
		private void BtSubmit_Click(object sender, System.EventArgs e)
		{
			//验证
			if(!ValidateCustom()) return ;
			// Same mode test as Page_Load. "add" inserts a new row; any other value updates the
			// row whose key is in Melvovex_TalbeTra_Id.
			if( (Request.QueryString["mode"])=="add")//增加
			{
			
				AddData(Melvovex_TalbeTra_Name.Text,Melvovex_TalbeTra_Sname.Text,Melvovex_TalbeTra_Type.Text,Melvovex_TalbeTra_Unit.Text,Melvovex_TalbeTra_Spec.Text,
					Melvovex_TalbeTra_From.Text,ProviderID.Text,CompanyID.Text,Melvovex_TalbeTra_Code.Text,((Melvovex_TalbeTra_St.Text=="")? 0: Convert.ToInt32(Melvovex_TalbeTra_St.Text)),
					((Melvovex_TalbeTra_StTop.Text=="")? 0:Convert.ToInt32(Melvovex_TalbeTra_StTop.Text)),((Melvovex_TalbeTra_StBottom.Text=="")? 0:Convert.ToInt32(Melvovex_TalbeTra_StBottom.Text)),
					((Melvovex_TalbeTra_CostPrice.Text=="")? 0.0:Convert.ToDouble(Melvovex_TalbeTra_CostPrice.Text)),((Melvovex_TalbeTra_MarketPrice.Text=="")? 0.0:Convert.ToDouble(Melvovex_TalbeTra_MarketPrice.Text)),
					((Melvovex_TalbeTra_AgentPrice.Text=="")? 0.0:Convert.ToDouble(Melvovex_TalbeTra_AgentPrice.Text)),((Melvovex_TalbeTra_Price1.Text=="")? 0.0:Convert.ToDouble(Melvovex_TalbeTra_Price1.Text)),
					((Melvovex_TalbeTra_Price2.Text=="")? 0.0:Convert.ToDouble(Melvovex_TalbeTra_Price2.Text)),((Melvovex_TalbeTra_Price3.Text=="")? 0.0:Convert.ToDouble(Melvovex_TalbeTra_Price3.Text)),
					((Melvovex_TalbeTra_Price4.Text=="")? 0.0:Convert.ToDouble(Melvovex_TalbeTra_Price4.Text)),pihao.Text , Melvovex_TalbeTra_Info.Text,band.Text,pack.Text,
					minnum.Text,minpack.Text,csize.Text,Gw.Text,Str1.Text,((Melvovex_TalbeTra_IsService.Checked )?"Y":"N"),((Melvovex_TalbeTra_IsPublic.Checked )?"Y":"N"),(( DeleteFlag.Checked)?"Y":"N"));
			}
			else//修改
			{
				// The id box is converted with Convert.ToInt32, so an empty box, meaning no record
				// was loaded, throws here.
				EditData(Convert.ToInt32(Melvovex_TalbeTra_Id.Text),Melvovex_TalbeTra_Name.Text,Melvovex_TalbeTra_Sname.Text,Melvovex_TalbeTra_Type.Text,Melvovex_TalbeTra_Unit.Text,Melvovex_TalbeTra_Spec.Text,
					Melvovex_TalbeTra_From.Text,ProviderID.Text,CompanyID.Text,Melvovex_TalbeTra_Code.Text,((Melvovex_TalbeTra_St.Text=="")? 0: Convert.ToInt32(Melvovex_TalbeTra_St.Text)),
					((Melvovex_TalbeTra_StTop.Text=="")? 0:Convert.ToInt32(Melvovex_TalbeTra_StTop.Text)),((Melvovex_TalbeTra_StBottom.Text=="")? 0:Convert.ToInt32(Melvovex_TalbeTra_StBottom.Text)),
					((Melvovex_TalbeTra_CostPrice.Text=="")? 0.0:Convert.ToDouble(Melvovex_TalbeTra_CostPrice.Text)),((Melvovex_TalbeTra_MarketPrice.Text=="")? 0.0:Convert.ToDouble(Melvovex_TalbeTra_MarketPrice.Text)),
					((Melvovex_TalbeTra_AgentPrice.Text=="")? 0.0:Convert.ToDouble(Melvovex_TalbeTra_AgentPrice.Text)),((Melvovex_TalbeTra_Price1.Text=="")? 0.0:Convert.ToDouble(Melvovex_TalbeTra_Price1.Text)),
					((Melvovex_TalbeTra_Price2.Text=="")? 0.0:Convert.ToDouble(Melvovex_TalbeTra_Price2.Text)),((Melvovex_TalbeTra_Price3.Text=="")? 0.0:Convert.ToDouble(Melvovex_TalbeTra_Price3.Text)),
					((Melvovex_TalbeTra_Price4.Text=="")? 0.0:Convert.ToDouble(Melvovex_TalbeTra_Price4.Text)),pihao.Text , Melvovex_TalbeTra_Info.Text,
					band.Text,pack.Text,minnum.Text,minpack.Text,csize.Text,Gw.Text,Str1.Text,((Melvovex_TalbeTra_IsService.Checked )?"Y":"N"),((Melvovex_TalbeTra_IsPublic.Checked )?"Y":"N"),(( DeleteFlag.Checked)?"Y":"N"));
			}
			
		}

		/// <summary>
		/// Copies the form into a new row through the same AddData call as the add path. The insert
		/// names no id column, so the record currently shown is left unchanged.
		/// </summary>
		private void Btcopy_Click(object sender, System.EventArgs e)
		{
			//验证
			if(!ValidateCustom()) return ;
			AddData(Melvovex_TalbeTra_Name.Text,Melvovex_TalbeTra_Sname.Text,Melvovex_TalbeTra_Type.Text,Melvovex_TalbeTra_Unit.Text,Melvovex_TalbeTra_Spec.Text,
				Melvovex_TalbeTra_From.Text,ProviderID.Text,CompanyID.Text,Melvovex_TalbeTra_Code.Text,((Melvovex_TalbeTra_St.Text=="")? 0: Convert.ToInt32(Melvovex_TalbeTra_St.Text)),
				((Melvovex_TalbeTra_StTop.Text=="")? 0:Convert.ToInt32(Melvovex_TalbeTra_StTop.Text)),((Melvovex_TalbeTra_StBottom.Text=="")? 0:Convert.ToInt32(Melvovex_TalbeTra_StBottom.Text)),
				((Melvovex_TalbeTra_CostPrice.Text=="")? 0.0:Convert.ToDouble(Melvovex_TalbeTra_CostPrice.Text)),((Melvovex_TalbeTra_MarketPrice.Text=="")? 0.0:Convert.ToDouble(Melvovex_TalbeTra_MarketPrice.Text)),
				((Melvovex_TalbeTra_AgentPrice.Text=="")? 0.0:Convert.ToDouble(Melvovex_TalbeTra_AgentPrice.Text)),((Melvovex_TalbeTra_Price1.Text=="")? 0.0:Convert.ToDouble(Melvovex_TalbeTra_Price1.Text)),
				((Melvovex_TalbeTra_Price2.Text=="")? 0.0:Convert.ToDouble(Melvovex_TalbeTra_Price2.Text)),((Melvovex_TalbeTra_Price3.Text=="")? 0.0:Convert.ToDouble(Melvovex_TalbeTra_Price3.Text)),
				((Melvovex_TalbeTra_Price4.Text=="")? 0.0:Convert.ToDouble(Melvovex_TalbeTra_Price4.Text)),pihao.Text , Melvovex_TalbeTra_Info.Text,
				band.Text,pack.Text,minnum.Text,minpack.Text,csize.Text,Gw.Text,Str1.Text,((Melvovex_TalbeTra_IsService.Checked )?"Y":"N"),((Melvovex_TalbeTra_IsPublic.Checked )?"Y":"N"),(( DeleteFlag.Checked)?"Y":"N"));
			
			// Overwrites the message AddData has just set.
			Msg.Text="已成功复制记录";
		}

		private void Button2_Click(object sender, System.EventArgs e)
		{
			//转回去
			Response.Redirect("Product.aspx");		
		}

		/// <summary>
		/// Builds a two-column description/value table that holds only the non-empty boxes, in form
		/// order, and hands it to the print pages through Session.
		/// </summary>
		private void BtPrint_Click(object sender, System.EventArgs e)
		{
			DataTable MyTable=new DataTable();
			MyTable.Columns.Add(new DataColumn("描述",typeof(string)));
			MyTable.Columns.Add(new DataColumn("对应值",typeof(string)));
			DataRow Myrow;
			if(Melvovex_TalbeTra_Id.Text!="")//编号
			{
				Myrow=MyTable.NewRow();
				Myrow[0]="编号";
				Myrow[1]=Melvovex_TalbeTra_Id.Text;
				MyTable.Rows.Add(Myrow);
			}
			if(Melvovex_TalbeTra_Name.Text!="")//产品名称
			{
				Myrow=MyTable.NewRow();
				Myrow[0]="产品名称";
				Myrow[1]=Melvovex_TalbeTra_Name.Text;
				MyTable.Rows.Add(Myrow);
			}
			if(Melvovex_TalbeTra_Sname.Text!="")//产品简称
			{
				Myrow=MyTable.NewRow();
				Myrow[0]="产品简称";
				Myrow[1]=Melvovex_TalbeTra_Sname.Text;
				MyTable.Rows.Add(Myrow);
			}

			if(Melvovex_TalbeTra_Type.Text!="")//类型
			{
				Myrow=MyTable.NewRow();
				Myrow[0]="产品类型";
				Myrow[1]=Melvovex_TalbeTra_Type.Text;
				MyTable.Rows.Add(Myrow);
			}
			if(Melvovex_TalbeTra_Unit.Text!="")//单位
			{
				Myrow=MyTable.NewRow();
				Myrow[0]="单位";
				Myrow[1]=Melvovex_TalbeTra_Unit.Text;
				MyTable.Rows.Add(Myrow);
			}
			if(Melvovex_TalbeTra_Spec.Text!="")//规格
			{
				Myrow=MyTable.NewRow();
				Myrow[0]="规格";
				Myrow[1]=Melvovex_TalbeTra_Spec.Text;
				MyTable.Rows.Add(Myrow);
			}
			if(Melvovex_TalbeTra_From.Text!="")//产地
			{
				Myrow=MyTable.NewRow();
				Myrow[0]="产地";
				Myrow[1]=Melvovex_TalbeTra_From.Text;
				MyTable.Rows.Add(Myrow);
			}
			if(ProviderID.Text!="")//供应商
			{
				Myrow=MyTable.NewRow();
				Myrow[0]="供应商";
				Myrow[1]=ProviderID.Text;
				MyTable.Rows.Add(Myrow);
			}
			if(CompanyID.Text!="")//生产商
			{
				Myrow=MyTable.NewRow();
				Myrow[0]="生产商";
				Myrow[1]=CompanyID.Text;
				MyTable.Rows.Add(Myrow);
			}
			if(Melvovex_TalbeTra_Code.Text!="")//条形码
			{
				Myrow=MyTable.NewRow();
				Myrow[0]="条形码";
				Myrow[1]=Melvovex_TalbeTra_Code.Text;
				MyTable.Rows.Add(Myrow);
			}
			if(Melvovex_TalbeTra_St.Text!="")//现有库存
			{
				Myrow=MyTable.NewRow();
				Myrow[0]="现有库存";
				Myrow[1]=Melvovex_TalbeTra_St.Text;
				MyTable.Rows.Add(Myrow);
			}
			if(Melvovex_TalbeTra_StTop.Text!="")//库存上限
			{
				Myrow=MyTable.NewRow();
				Myrow[0]="库存上限";
				Myrow[1]=Melvovex_TalbeTra_StTop.Text;
				MyTable.Rows.Add(Myrow);
			}
			if(Melvovex_TalbeTra_StBottom.Text!="")//库存下限
			{
				Myrow=MyTable.NewRow();
				Myrow[0]="库存下限";
				Myrow[1]=Melvovex_TalbeTra_StBottom.Text;
				MyTable.Rows.Add(Myrow);
			}
			if(Melvovex_TalbeTra_CostPrice.Text!="")//成本价
			{
				Myrow=MyTable.NewRow();
				Myrow[0]="成本价";
				Myrow[1]=Melvovex_TalbeTra_CostPrice.Text;
				MyTable.Rows.Add(Myrow);
			}
			if(Melvovex_TalbeTra_MarketPrice.Text!="")//市场价
			{
				Myrow=MyTable.NewRow();
				Myrow[0]="市场价";
				Myrow[1]=Melvovex_TalbeTra_MarketPrice.Text;
				MyTable.Rows.Add(Myrow);
			}
			if(Melvovex_TalbeTra_AgentPrice.Text!="")//代理价
			{
				Myrow=MyTable.NewRow();
				Myrow[0]="代理价";
				Myrow[1]=Melvovex_TalbeTra_AgentPrice.Text;
				MyTable.Rows.Add(Myrow);
			}
			if(Melvovex_TalbeTra_Price1.Text!="")//预设价一
			{
				Myrow=MyTable.NewRow();
				Myrow[0]="预设价格一";
				Myrow[1]=Melvovex_TalbeTra_Price1.Text;
				MyTable.Rows.Add(Myrow);
			}
			if(Melvovex_TalbeTra_Price2.Text!="")//预设价二
			{
				Myrow=MyTable.NewRow();
				Myrow[0]="预设价格二";
				Myrow[1]=Melvovex_TalbeTra_Price2.Text;
				MyTable.Rows.Add(Myrow);
			}
			if(Melvovex_TalbeTra_Price3.Text!="")//预设价三
			{
				Myrow=MyTable.NewRow();
				Myrow[0]="预设价格三";
				Myrow[1]=Melvovex_TalbeTra_Price3.Text;
				MyTable.Rows.Add(Myrow);
			}
			if(Melvovex_TalbeTra_Price4.Text!="")//预设价四
			{
				Myrow=MyTable.NewRow();
				Myrow[0]="预设价格四";
				Myrow[1]=Melvovex_TalbeTra_Price4.Text;
				MyTable.Rows.Add(Myrow);
			}
			if(pihao.Text!="")//批号
			{
				Myrow=MyTable.NewRow();
				Myrow[0]="批号";
				Myrow[1]=pihao.Text;
				MyTable.Rows.Add(Myrow);
			}
			if(Melvovex_TalbeTra_Info.Text!="")//产品详细内容
			{
				Myrow=MyTable.NewRow();
				Myrow[0]="产品详细内容";
				Myrow[1]=Melvovex_TalbeTra_Info.Text;
				MyTable.Rows.Add(Myrow);
			}
			// Both Session values are set before the redirect because Response.Redirect ends this
			// request.
			Session["PrintInfo"]=MyTable;
			Session["title"]="商品/产品资料";

			// Index 0 opens the plain print page; any other index opens the Word page.
			if(((System.Web.UI.WebControls.ListControl)this.PrintList).SelectedIndex == 0)
				Response.Redirect("../include/PrintInfo.aspx");
			else
				Response.Redirect("../include/PrintInfoWord.aspx");
		}
		#region 对象操作
		/// <summary>
		/// Loads the row for the query's id into every box and checkbox, then looks up the
		/// provider, company and type names from their numeric keys. Any exception, from the query
		/// or from a conversion, is caught and its message shown in Msg. Boxes after the failing
		/// line keep their earlier values.
		/// </summary>
		private void ReadData()
		{
			string CmdText="";
			string id=Request.QueryString["id"];

			try{
				// The id goes through Convert.ToInt32 before it is joined into the text, so a
				// non-numeric id throws and lands in the catch.
				CmdText="select * from  [Melvovex_TalbeTra_Product] where  Melvovex_TalbeTra_Id="+Convert.ToInt32(id);
				
				ADOHelper ADO=new ADOHelper();
				System.Data.OleDb.OleDbDataReader myReader;
				myReader = ADO.ExecuteRead(CmdText);
				// Fields are assigned once per row read; when no row matches, the boxes stay empty
				// and nothing is reported.
				while (myReader.Read())
				{
					Melvovex_TalbeTra_Id.Text=myReader["Melvovex_TalbeTra_Id"].ToString();
					Melvovex_TalbeTra_Name.Text=myReader["Melvovex_TalbeTra_Name"].ToString();
					Melvovex_TalbeTra_Sname.Text=myReader["Melvovex_TalbeTra_Sname"].ToString();
					Melvovex_TalbeTra_Type.Text=myReader["Melvovex_TalbeTra_Type"].ToString();
					Melvovex_TalbeTra_Unit.Text=myReader["Melvovex_TalbeTra_Unit"].ToString();
					Melvovex_TalbeTra_Spec.Text=myReader["Melvovex_TalbeTra_Spec"].ToString();
					Melvovex_TalbeTra_From.Text=myReader["Melvovex_TalbeTra_From"].ToString();
					CompanyID.Text=myReader["CompanyID"].ToString();
					ProviderID.Text=myReader["ProviderID"].ToString();
					Melvovex_TalbeTra_Code.Text=myReader["Melvovex_TalbeTra_Code"].ToString();
					Melvovex_TalbeTra_St.Text=myReader["Melvovex_TalbeTra_St"].ToString();
					Melvovex_TalbeTra_StTop.Text=myReader["Melvovex_TalbeTra_StTop"].ToString();
					Melvovex_TalbeTra_StBottom.Text=myReader["Melvovex_TalbeTra_StBottom"].ToString();
					Melvovex_TalbeTra_CostPrice.Text=myReader["Melvovex_TalbeTra_CostPrice"].ToString();
					Melvovex_TalbeTra_MarketPrice.Text=myReader["Melvovex_TalbeTra_MarketPrice"].ToString();
					Melvovex_TalbeTra_AgentPrice.Text=myReader["Melvovex_TalbeTra_AgentPrice"].ToString();
					Melvovex_TalbeTra_Price1.Text=myReader["Melvovex_TalbeTra_Price1"].ToString();
					Melvovex_TalbeTra_Price2.Text=myReader["Melvovex_TalbeTra_Price2"].ToString();
					Melvovex_TalbeTra_Price3.Text=myReader["Melvovex_TalbeTra_Price3"].ToString();
					Melvovex_TalbeTra_Price4.Text=myReader["Melvovex_TalbeTra_Price4"].ToString();
					pihao.Text=myReader["pihao"].ToString();
					Melvovex_TalbeTra_Info.Text=myReader["Melvovex_TalbeTra_Info"].ToString();
					band.Text=myReader["band"].ToString();
					pack.Text=myReader["pack"].ToString();
					minnum.Text=myReader["minnum"].ToString();
					minpack.Text=myReader["minpack"].ToString();
					csize.Text=myReader["csize"].ToString();
					Gw.Text=myReader["Gw"].ToString();
					Str1.Text=myReader["Str1"].ToString();
					Imageurl.Text=myReader["Imageurl"].ToString();
					BigImageurl.Text=myReader["BigImageurl"].ToString();

					// An empty ProviderID or CompanyID makes Convert.ToInt32 throw, which skips
					// the type name and all three checkboxes.
					Providername.Text=VelsaTor.Include.Include.getclientname(Convert.ToInt32(ProviderID.Text));
					Companyname.Text=VelsaTor.Include.Include.getclientname(Convert.ToInt32(CompanyID.Text));
					TypeName.Text=VelsaTor.Include.Include.getPtypename(Convert.ToInt32(Melvovex_TalbeTra_Type.Text));
					// Only the exact string "Y" checks a box; "N", an empty value or anything else
					// leaves it unchecked.
					if( "Y"==myReader["Melvovex_TalbeTra_IsService"].ToString() ) Melvovex_TalbeTra_IsService.Checked=true;else Melvovex_TalbeTra_IsService.Checked=false;
					if( "Y"==myReader["Melvovex_TalbeTra_IsPublic"].ToString() ) Melvovex_TalbeTra_IsPublic.Checked=true;else Melvovex_TalbeTra_IsPublic.Checked=false;
					if( "Y"==myReader["DeleteFlag"].ToString() ) DeleteFlag.Checked=true;else DeleteFlag.Checked=false;

				}//end while
				ADO.DisposeD();
				myReader.Close();
			}//end try
			catch (Exception Exc)
			{
				Msg.Text = Exc.Message.ToString();
			}

		}

		//增加一条新记录
		private void AddData(string Melvovex_TalbeTra_Name, string Melvovex_TalbeTra_Sname,string Melvovex_TalbeTra_Type , string Melvovex_TalbeTra_Unit , string Melvovex_TalbeTra_Spec ,  
			string Melvovex_TalbeTra_From, string ProviderID , string  CompanyID, string Melvovex_TalbeTra_Code , int Melvovex_TalbeTra_St , int Melvovex_TalbeTra_StTop , int Melvovex_TalbeTra_StBottom , 
			double Melvovex_TalbeTra_CostPrice , double Melvovex_TalbeTra_MarketPrice , double Melvovex_TalbeTra_AgentPrice , double Melvovex_TalbeTra_Price1 , double Melvovex_TalbeTra_Price2 , 
			double Melvovex_TalbeTra_Price3 , double Melvovex_TalbeTra_Price4,string pihao, string Melvovex_TalbeTra_Info,string band,string pack,string minnum,string minpack,
			string csize, string Gw, string Str1, string Melvovex_TalbeTra_IsService , string Melvovex_TalbeTra_IsPublic , string DeleteFlag)
		{
			// Takes values the caller has already converted. Each apostrophe in a string value is
			// doubled so it stays inside its quotes, e.g. O'Neil becomes O''Neil, while the detail
			// text has its apostrophes turned into spaces. Ints and doubles are joined in as their
			// ToString text.
			ADOHelper ADO = new ADOHelper();
			string CmdText= "insert into Melvovex_TalbeTra_Product(Melvovex_TalbeTra_Name,Melvovex_TalbeTra_Sname,Melvovex_TalbeTra_Type,Melvovex_TalbeTra_Unit,Melvovex_TalbeTra_Spec,Melvovex_TalbeTra_From,ProviderID,CompanyID,Melvovex_TalbeTra_Code,Melvovex_TalbeTra_St,Melvovex_TalbeTra_StTop,Melvovex_TalbeTra_StBottom,Melvovex_TalbeTra_CostPrice,Melvovex_TalbeTra_MarketPrice,Melvovex_TalbeTra_AgentPrice,Melvovex_TalbeTra_Price1,Melvovex_TalbeTra_Price2,Melvovex_TalbeTra_Price3,Melvovex_TalbeTra_Price4,pihao,Melvovex_TalbeTra_Info,band,pack,minnum,minpack,csize,Gw,Str1,Melvovex_TalbeTra_IsService,Melvovex_TalbeTra_IsPublic,DeleteFlag	) values ('"
				+Melvovex_TalbeTra_Name.Replace("'","''")+"','"+Melvovex_TalbeTra_Sname.Replace("'","''")+"','"+Melvovex_TalbeTra_Type.Replace("'","''")+"','"+Melvovex_TalbeTra_Unit.Replace("'","''")+"','"
				+Melvovex_TalbeTra_Spec.Replace("'","''")+"','"+Melvovex_TalbeTra_From.Replace("'","''")+"','"+ProviderID.Replace("'","''")+"','"+CompanyID.Replace("'","''")+"','"+Melvovex_TalbeTra_Code.Replace("'","''")+"',"
				+Melvovex_TalbeTra_St+","+Melvovex_TalbeTra_StTop+","+Melvovex_TalbeTra_StBottom+","+Melvovex_TalbeTra_CostPrice+","+Melvovex_TalbeTra_MarketPrice+","
				+Melvovex_TalbeTra_AgentPrice+","+Melvovex_TalbeTra_Price1+","+Melvovex_TalbeTra_Price2+","+Melvovex_TalbeTra_Price3+","+Melvovex_TalbeTra_Price4+",'"
				+pihao.Replace("'","''")+"','"+Melvovex_TalbeTra_Info.Replace ("'" , " ")+"','"+band.Replace("'","''")+"','"+pack.Replace("'","''")+"','"+minnum.Replace("'","''")+"','"+minpack.Replace("'","''")+"','"+csize.Replace("'","''")+"','"+Gw.Replace("'","''")+"','"+Str1.Replace("'","''")+"','"
				+Melvovex_TalbeTra_IsService+"','"+Melvovex_TalbeTra_IsPublic+"','"+DeleteFlag+"')";
			// AddData has no catch, so a failing insert propagates out of the click handler and
			// Msg is not updated.
			ADO.ExecuteUpdate(CmdText);
			ADO.DisposeD();
			Msg.Text="已成功添加记录";	
		}
		//修改一条记录
		private void EditData(int Melvovex_TalbeTra_Id,string Melvovex_TalbeTra_Name, string Melvovex_TalbeTra_Sname,string Melvovex_TalbeTra_Type , string Melvovex_TalbeTra_Unit , string Melvovex_TalbeTra_Spec ,  
			string Melvovex_TalbeTra_From, string ProviderID , string  CompanyID, string Melvovex_TalbeTra_Code , int Melvovex_TalbeTra_St , int Melvovex_TalbeTra_StTop , int Melvovex_TalbeTra_StBottom , 
			double Melvovex_TalbeTra_CostPrice , double Melvovex_TalbeTra_MarketPrice , double Melvovex_TalbeTra_AgentPrice , double Melvovex_TalbeTra_Price1 , double Melvovex_TalbeTra_Price2 , double Melvovex_TalbeTra_Price3 , 
			double Melvovex_TalbeTra_Price4 ,string pihao, string Melvovex_TalbeTra_Info, string band,string pack,string minnum,string minpack,string csize, 
			string Gw, string Str1, string Melvovex_TalbeTra_IsService , string Melvovex_TalbeTra_IsPublic , string DeleteFlag)
		{
			ADOHelper ADO = new ADOHelper();
			// Rewrites every listed column, the three Y/N flags included, of the row whose key
			// equals the int id, with the same quoting as AddData. Imageurl and BigImageurl are
			// not in the list, so they keep what uploadimg last stored.
			string CmdText= "update Melvovex_TalbeTra_Product set Melvovex_TalbeTra_Name='"+Melvovex_TalbeTra_Name.Replace("'","''")+"',Melvovex_TalbeTra_Sname='"+Melvovex_TalbeTra_Sname.Replace("'","''")+"',Melvovex_TalbeTra_Type='"+Melvovex_TalbeTra_Type.Replace("'","''")+"',"
				+"Melvovex_TalbeTra_Unit='"+Melvovex_TalbeTra_Unit.Replace("'","''")+"',Melvovex_TalbeTra_Spec='"+Melvovex_TalbeTra_Spec.Replace("'","''")+"',Melvovex_TalbeTra_From='"+Melvovex_TalbeTra_From.Replace("'","''")+"',ProviderID='"+ProviderID.Replace("'","''")+"',"
				+"CompanyID='"+CompanyID.Replace("'","''")+"',Melvovex_TalbeTra_Code='"+Melvovex_TalbeTra_Code.Replace("'","''")+"',Melvovex_TalbeTra_St="+Melvovex_TalbeTra_St+",Melvovex_TalbeTra_StTop="+Melvovex_TalbeTra_StTop+",Melvovex_TalbeTra_StBottom="+Melvovex_TalbeTra_StBottom+","
				+"Melvovex_TalbeTra_CostPrice="+Melvovex_TalbeTra_CostPrice+",Melvovex_TalbeTra_MarketPrice="+Melvovex_TalbeTra_MarketPrice+",Melvovex_TalbeTra_AgentPrice="+Melvovex_TalbeTra_AgentPrice+","
				+"Melvovex_TalbeTra_Price1="+Melvovex_TalbeTra_Price1+",Melvovex_TalbeTra_Price2="+Melvovex_TalbeTra_Price2+",Melvovex_TalbeTra_Price3="+Melvovex_TalbeTra_Price3+",Melvovex_TalbeTra_Price4="+Melvovex_TalbeTra_Price4+","
				+"pihao='"+pihao.Replace("'","''")+"',Melvovex_TalbeTra_Info='"+Melvovex_TalbeTra_Info.Replace ("'" , " ")+"',band='"+band.Replace("'","''")+"',pack='"+pack.Replace("'","''")+"',minnum='"+minnum.Replace("'","''")+"',minpack='"+minpack.Replace("'","''")+"',csize='"+csize.Replace("'","''")+"',Gw='"+Gw.Replace("'","''")+"',Str1='"+Str1.Replace("'","''")+"',"
				+"Melvovex_TalbeTra_IsService='"+Melvovex_TalbeTra_IsService+"',Melvovex_TalbeTra_IsPublic='"+Melvovex_TalbeTra_IsPublic+"',DeleteFlag='"+DeleteFlag+"' where Melvovex_TalbeTra_Id="+Melvovex_TalbeTra_Id+"";
			// As in AddData, a failing update propagates and the success message is not set.
			ADO.ExecuteUpdate(CmdText);
			ADO.DisposeD();
			Msg.Text="已成功修改记录";
		}
		#endregion

		/// <summary>
		/// Builds one ValidateInfo per checked box, each with a caption, the raw text and a check
		/// type, and lets Validator.ValidateList return a table of failures. The name uses
		/// IsNotEmpty, the three stock boxes IsInt and the seven price boxes IsDecimal; the other
		/// boxes are not checked here.
		/// </summary>
		private bool ValidateCustom()
		{
			ArrayList val=new ArrayList();
			val.Add(new ValidateInfo("产品名称",Melvovex_TalbeTra_Name.Text,CheckType.IsNotEmpty));
			val.Add(new ValidateInfo("现有库存",Melvovex_TalbeTra_St.Text,CheckType.IsInt));
			val.Add(new ValidateInfo("库存上限",Melvovex_TalbeTra_StTop.Text,CheckType.IsInt));
			val.Add(new ValidateInfo("库存下限",Melvovex_TalbeTra_StBottom.Text,CheckType.IsInt));
			val.Add(new ValidateInfo("成本价",Melvovex_TalbeTra_CostPrice.Text,CheckType.IsDecimal));
			val.Add(new ValidateInfo("市场价",Melvovex_TalbeTra_MarketPrice.Text,CheckType.IsDecimal));
			val.Add(new ValidateInfo("代理价",Melvovex_TalbeTra_AgentPrice.Text,CheckType.IsDecimal));
			val.Add(new ValidateInfo("预设价格一",Melvovex_TalbeTra_Price1.Text,CheckType.IsDecimal));
			val.Add(new ValidateInfo("预设价格二",Melvovex_TalbeTra_Price2.Text,CheckType.IsDecimal));
			val.Add(new ValidateInfo("预设价格三",Melvovex_TalbeTra_Price3.Text,CheckType.IsDecimal));
			val.Add(new ValidateInfo("预设价格四",Melvovex_TalbeTra_Price4.Text,CheckType.IsDecimal));
			DataTable myerr;
			myerr=Validator.ValidateList(val);
			// Any failure row blocks the write, because both submit handlers return at once on
			// false; an empty table hides the grid left over from an earlier failure.
			if(myerr.Rows.Count>0)
			{
				DGValidate.DataSource   = myerr.DefaultView; 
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

		#region 增加备注
		/// <summary>
		/// Adds a note to the current product. The note gets the fixed product type, the fixed
		/// status, DeleteFlag 'N', the session's Name as employee, the session's Department in the
		/// pihao column and DateTime.Now as text. The grid is rebound afterwards, so the new note
		/// shows at once.
		/// </summary>
		private void Button3_Click(object sender, System.EventArgs e)
		{
			ADOHelper ADO = new ADOHelper();
			string CmdText="insert into Melvovex_TalbeTra_Note(Melvovex_TalbeTra_Name,Melvovex_TalbeTra_Type,Melvovex_TalbeTra_ObjectId,Melvovex_TalbeTra_Employee,pihao,Melvovex_TalbeTra_Time,Melvovex_TalbeTra_Status,DeleteFlag) values ('"
				+TextBox1.Text.Replace("'","''")+"','产品','"+Melvovex_TalbeTra_Id.Text.Replace("'","''")+"','"+Session["Name"]+"','"+Session["Department"]+"','"+DateTime.Now.ToString()+"','评论','N')";
			ADO.ExecuteUpdate(CmdText);
			ADO.DisposeD();
			Msg.Text="已成功发表评论！";
			BindDbGridNote();
		}
		//读取备注的DataGrid
		private void BindDbGridNote()
		{	
			// Notes are matched on the product id as text, limited to DeleteFlag 'N' and the
			// product type, newest first.
			string CmdText="select * from Melvovex_TalbeTra_Note where DeleteFlag='N' and Melvovex_TalbeTra_Type='产品' and Melvovex_TalbeTra_ObjectId='"+Melvovex_TalbeTra_Id.Text.Replace("'","''")+"'";
			//根据自己的情况自定义
			CmdText+=" order by Melvovex_TalbeTra_Time desc";
			
			DataSet ds= new DataSet();
			ADOHelper ADO = new ADOHelper() ;
			ds = ADO.ExecuteGet(CmdText);
			ADO.DisposeD();
			// Page size comes from Session["PageSizeS"]; a missing key makes ToString throw before
			// binding.
			DataGridNote.PageSize =Convert.ToInt32(Session["PageSizeS"].ToString()) ;
			DataGridNote.DataSource   = ds.Tables[0].DefaultView; 
			DataGridNote.DataBind ();
		}
		#endregion
		#region 上传文件
		/// <summary>
		/// Passes the product id, this page's encoded full URL as the return address, and a fixed
		/// file type and status to the shared upload page.
		/// </summary>
		private void BtFile_Click(object sender, System.EventArgs e)
		{
			Response.Redirect("../include/fileup.aspx?thisid="+Melvovex_TalbeTra_Id.Text+"&url="+Server.UrlEncode(Request.Url.AbsoluteUri)+"&filetype=产品&Status=相关文件");
		}

		//读取归档文件的DataGrid
		private void BindDbGridFile()
		{	
			// Uses the same filter as the notes grid, but reads the archived-file table.
			string CmdText="select * from Melvovex_TalbeTra_Url where DeleteFlag='N' and Melvovex_TalbeTra_Type='产品' and Melvovex_TalbeTra_ObjectId='"+Melvovex_TalbeTra_Id.Text.Replace("'","''")+"'";
			//根据自己的情况自定义
			CmdText+=" order by Melvovex_TalbeTra_Time desc";
			
			DataSet ds= new DataSet();
			ADOHelper ADO = new ADOHelper() ;
			ds = ADO.ExecuteGet(CmdText);
			ADO.DisposeD();
			DataGridFile.PageSize =Convert.ToInt32(Session["PageSizeS"].ToString()) ;
			DataGridFile.DataSource   = ds.Tables[0].DefaultView; 
			DataGridFile.DataBind ();
		}
		#endregion

		#region 查看库存
		/// <summary>
		/// Passes the product id and name on the query string to the stock summary page.
		/// </summary>
		private void Button7_Click(object sender, System.EventArgs e)
		{
			Response.Redirect("ProductSum.aspx?id="+Melvovex_TalbeTra_Id.Text+"&name="+Melvovex_TalbeTra_Name.Text+"");
		}
		#endregion

		#region 产生数量
		/// <summary>
		/// Sums every live movement row for this product. A row typed "+" adds its quantity and any
		/// other type subtracts it. For rows (+,10), (-,3), (+,5) the label shows 12; with no rows
		/// it shows 0.
		/// </summary>
		private void GetPnum()
		{
			string CmdText="select * from Melvovex_TalbeTra_StoreProduct where  DeleteFlag='N' and  Melvovex_TalbeTra_Productid= "+Convert.ToInt32(Melvovex_TalbeTra_Id.Text)+" ";
			
			DataSet ds= new DataSet();
			ADOHelper ADO = new ADOHelper() ;
			ds = ADO.ExecuteGet(CmdText);

			decimal dss=new decimal(0);
			for(int i=0;i<ds.Tables[0].Rows.Count;i++)
			{
				if( ds.Tables[0].Rows[i]["Melvovex_TalbeTra_Type"].ToString()=="+" ) 
					dss+=Convert.ToDecimal(ds.Tables[0].Rows[i]["Melvovex_TalbeTra_Num"]);
				else
					dss-=Convert.ToDecimal(ds.Tables[0].Rows[i]["Melvovex_TalbeTra_Num"]);
			}

			Pnum.Text=dss.ToString();
		}
		#endregion

		#region 归档文件操作
		/// <summary>
		/// Cell 0 of the clicked row must hold the file row's numeric id. That row is deleted
		/// outright rather than flagged, and the grid is then rebound from the database.
		/// </summary>
		private void DataGridFile_DeleteCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			ADOHelper ADO = new ADOHelper();
			string CmdText="delete  from Melvovex_TalbeTra_Url where  Melvovex_TalbeTra_Id="+Convert.ToInt32(e.Item.Cells[0].Text);
			ADO.ExecuteUpdate(CmdText);
			ADO.DisposeD();
			BindDbGridFile();
		}
		#endregion

		#region 图片处理
		/// <summary>
		/// Uploads only when both file inputs carry a name, and passes 1 so that uploadimg builds
		/// the update command.
		/// </summary>
		private void BtUpload_Click(object sender, System.EventArgs e)
		{
			if( File1.Value !="" & File2.Value!="")uploadimg(1);
		}

		private void showimg()
		{
			System.Web.UI.WebControls.Image  Picture;
			Picture=new System.Web.UI.WebControls.Image();  
			// Both images are drawn at a fixed 350 by 350 pixels.
			Picture.Width=350;Picture.Height=350;
			System.Web.UI.WebControls.HyperLink HL;
			HL=new HyperLink();
			HL.Target="blank";
			HL.Text="图一";

			if( Imageurl.Text=="")
				PlaceHolder1.Visible=false;
			else
			{
				PlaceHolder1.Visible=true;
				if( Imageurl.Text.StartsWith("http://"))
				{
					Picture.ImageUrl=Imageurl.Text;
					HL.NavigateUrl=Imageurl.Text;
				}
				else
				{
					Picture.ImageUrl= "../productIMG/"+Imageurl.Text;
					HL.NavigateUrl= "../productIMG/"+Imageurl.Text;
				}
			}
			this.PlaceHolder1.Controls.Add(Picture);
			this.PlaceHolder1.Controls.Add(new LiteralControl("<<"));
			this.PlaceHolder1.Controls.Add(HL);

			System.Web.UI.WebControls.Image  Picture1;
			Picture1=new System.Web.UI.WebControls.Image();  
			Picture1.Width=350;Picture1.Height=350;
			System.Web.UI.WebControls.HyperLink HL1;
			HL1=new HyperLink();
			HL1.Target="blank";
			HL1.Text="图二";

			if( BigImageurl.Text=="")
				PlaceHolder2.Visible=false;
			else
			{
				PlaceHolder2.Visible=true;
				if( BigImageurl.Text.StartsWith("http://"))
				{
					Picture1.ImageUrl=BigImageurl.Text;
					HL1.NavigateUrl=BigImageurl.Text;
				}
				else
				{
					Picture1.ImageUrl= "../productBIGIMG/"+BigImageurl.Text;
					HL1.NavigateUrl= "../productBIGIMG/"+BigImageurl.Text;
				}
			}
			this.PlaceHolder2.Controls.Add(Picture1);
			this.PlaceHolder2.Controls.Add(new LiteralControl("<<"));
			this.PlaceHolder2.Controls.Add(HL1);
		
		}
		
		/// <summary>
		/// Saves each posted file that passes both the MIME-type and the extension test. File index
		/// 0 goes to ../productIMG/ and becomes image1url; index 1 goes to ../productBIGIMG/ and
		/// becomes image2url. Both names are then written to the product row in one update, and a
		/// per-file report goes to Msg.
		/// </summary>
		private void uploadimg(int neworedit)
		{
			HttpFileCollection  MyFiles;
			MyFiles= HttpContext.Current.Request.Files;  
		
			StringBuilder strResult = new StringBuilder("图片上传:<br>");  

			string image1url="";
			string image2url="";
			try
			{
				for( int iFile=0;iFile<MyFiles.Count;iFile++)
				{
					HttpPostedFile MyFile = MyFiles[iFile];  
					Int32 nFileLen=MyFile.ContentLength;  
					string strType=MyFile.ContentType.ToString();
					// The saved name is the hash code of the current time, an underscore and the
					// client file name, e.g. 12345_photo.jpg. The extension is read from that name
					// and lower-cased, so "photo.JPG" is tested as ".jpg".
					string fname=DateTime.Now.GetHashCode() +"_"+System.IO.Path.GetFileName(MyFile.FileName);
					string strExtend=System.IO.Path.GetExtension(fname).ToLower();
     
					// Both tests must pass: a file sent as image/png fails, and so does a .bmp
					// sent as image/jpeg.
					if((strType=="image/gif" || strType =="image/pjpeg" || strType =="image/jpeg") && (strExtend==".gif" || strExtend==".jpg" || strExtend==".jpeg")){  

					strResult.Append(fname+"<BR>");
					//保存上传的文件  
					if (iFile==0)
					{
						MyFile.SaveAs(HttpContext.Current.Request.MapPath("../productIMG/")+fname);  
						image1url=fname ;
					}
					if (iFile==1)
					{
						MyFile.SaveAs(HttpContext.Current.Request.MapPath("../productBIGIMG/")+fname);  
						image2url=fname ;
					}
					}
					else
					{ 
						strResult.Append(fname+" <font color=\"red\">请您上传gif或jpg的格式的图片</font> <BR>");  
						// A rejected file keeps the name already in the box, or a fixed
						// placeholder name when the box is empty, so the update never writes an
						// empty name into that column.
						if (iFile==0)
							image1url=(Imageurl.Text=="") ? "noname.gif" : Imageurl.Text;  
						if (iFile==1)
							image2url=(BigImageurl.Text=="") ? "noname1.gif" : BigImageurl.Text;  
					}
     
				} 
				string CmdText;
				if( neworedit ==0) 
					CmdText="";
				else
					CmdText="update Melvovex_TalbeTra_Product set Imageurl='"+image1url.Replace("'","''")+
					"',BigImageurl='"+image2url.Replace("'","''")+"' where Melvovex_TalbeTra_id="+Convert.ToInt32(Melvovex_TalbeTra_Id.Text);
					
				ADOHelper ADO = new ADOHelper();
				ADO.ExecuteUpdate(CmdText);
				ADO.DisposeD();

				// The report is shown only after the update returns; an exception from a save or
				// from the update replaces it with the exception message.
				Msg.Text =strResult.ToString();
			}
			catch (Exception exp)
			{
				Msg.Text=exp.Message;
			}
		
		}	
		#endregion

	}
}
