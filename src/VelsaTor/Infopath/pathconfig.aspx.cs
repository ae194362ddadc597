/*
 * Lists, adds, edits, pages through and deletes rows of the InfopathConfig table through the DGp
 * grid. Each change runs one SQL statement through a new WebHelp.ADOHelper and releases it with
 * DisposeD. It then calls BindPropertyP, which requeries the whole table and rebinds the grid. The
 * edit row and current page are kept in DGp's properties across postbacks, so each handler sets
 * them before it rebinds.
 */
namespace VelsaTor.Infopath
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.Security;
	using System.Web.UI;
	using System.Web.UI.HtmlControls;
	using System.Web.UI.WebControls;

	/// <summary>
	///		信息配置
	/// </summary>
	public class pathconfig : Page
	{
		protected System.Web.UI.WebControls.DataGrid DGp;
		protected System.Web.UI.WebControls.Button BtPropertyP;
		protected System.Web.UI.WebControls.Label msg;
		protected System.Web.UI.WebControls.TextBox name;
		protected System.Web.UI.WebControls.Button Button1;
		protected Label Label23;


		/// <summary>
		/// The grid is bound only on the first request. On postbacks the handlers rebind, so
		/// binding here as well would replace the edited TextBoxes before UpdateCommand reads them.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
			if (!IsPostBack)
			{
				BindPropertyP();
			}
		}

		#region Web 窗体设计器生成的代码
		/// <summary>
		/// The handlers are attached before base.OnInit, so they are in place when Load and the
		/// postback events fire.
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
			this.BtPropertyP.Click += new System.EventHandler(this.BtPropertyP_Click);
			this.DGp.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.DGp_PageIndexChanged);
			this.DGp.CancelCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.DGp_CancelCommand);
			this.DGp.EditCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.DGp_EditCommand);
			this.DGp.UpdateCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.DGp_UpdateCommand);
			this.DGp.DeleteCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.DGp_DeleteCommand);
			this.Button1.Click += new System.EventHandler(this.Button1_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		#region 属性
		/// <summary>
		/// Doubles single quotes so the value can sit inside a quoted SQL literal, so O'Neil
		/// becomes O''Neil. Null becomes an empty string.
		/// </summary>
		private static string SqlText(string value)
		{
			return value == null ? "" : value.Replace("'", "''");
		}

		private void BtPropertyP_Click(object sender, System.EventArgs e)
		{
			Addp(name.Text);  
			BindPropertyP();
		}

		/// <summary>
		/// Sets only the name column. The other columns get whatever the table supplies.
		/// </summary>
		private void Addp(string name)
		{
			WebHelp.ADOHelper ado = new WebHelp.ADOHelper();
			string strSql="insert into InfopathConfig  (name) VALUES ('"+SqlText(name)+"') ";
			ado.ExecuteUpdate (strSql);       
			ado.DisposeD();
			msg.Text="已成功修改记录";
		}

		/// <summary>
		/// Each call requeries every row. The DataGrid picks the page and edit row from
		/// CurrentPageIndex and EditItemIndex.
		/// </summary>
		private void BindPropertyP()
		{
			string strSql="select * from InfopathConfig ";
			DataSet ds=new DataSet();
			WebHelp.ADOHelper ado = new WebHelp.ADOHelper();
			ds= ado.ExecuteGet(strSql);
			DGp.DataSource=ds.Tables[0].DefaultView;
			DGp.DataBind();
			ado.DisposeD();
		}
        
		private void DGp_CancelCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			// -1 ends edit mode, so the row shows read-only again.
			DGp.EditItemIndex=-1; 
			BindPropertyP();
		}

		private void DGp_DeleteCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			WebHelp.ADOHelper ado = new WebHelp.ADOHelper();
			// The key is read from the text of cell 1, not from DataKeys. Convert.ToInt32 throws
			// if that text is not a number.
			string strSql="delete  from InfopathConfig where  id="+Convert.ToInt32(e.Item.Cells[1].Text.Trim());
			ado.ExecuteUpdate (strSql);
			ado.DisposeD();
			BindPropertyP();
		}
        
		private void DGp_EditCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			DGp.EditItemIndex=e.Item.ItemIndex;
			BindPropertyP();
		}

		private void DGp_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
			DGp.CurrentPageIndex = e.NewPageIndex;
			BindPropertyP();
		}

		private void DGp_UpdateCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			string strSql;
			// DataKeys is indexed by ItemIndex within the current page. The cast needs the key
			// field to be an int.
			int id = (int) DGp.DataKeys[e.Item.ItemIndex];
			// In edit mode, cells 2 to 14 each hold a TextBox as their first control, mapped in
			// order to name and l1 to l12. Reordering the columns would shift these indices.
			string name=((TextBox) e.Item.Cells[2].Controls[0]).Text;
			string l1 = ((TextBox) e.Item.Cells[3].Controls[0]).Text;
			string l2 = ((TextBox) e.Item.Cells[4].Controls[0]).Text;
			string l3 = ((TextBox) e.Item.Cells[5].Controls[0]).Text;
			string l4 = ((TextBox) e.Item.Cells[6].Controls[0]).Text;
			string l5 = ((TextBox) e.Item.Cells[7].Controls[0]).Text;
			string l6 = ((TextBox) e.Item.Cells[8].Controls[0]).Text;
            string l7 = ((TextBox) e.Item.Cells[9].Controls[0]).Text;
            string l8 = ((TextBox) e.Item.Cells[10].Controls[0]).Text;
            string l9 = ((TextBox) e.Item.Cells[11].Controls[0]).Text;
            string l10 = ((TextBox) e.Item.Cells[12].Controls[0]).Text;
            string l11 = ((TextBox)e.Item.Cells[13].Controls[0]).Text;
            string l12 = ((TextBox)e.Item.Cells[14].Controls[0]).Text;
			
			// The last column has no trailing comma because the WHERE clause follows.
			strSql = "UPDATE InfopathConfig SET name = '" + SqlText(name) + "', " ;
			strSql = strSql +  "l1 ='"+SqlText(l1)+"',";
			strSql = strSql +  "l2 ='"+SqlText(l2)+"',";
			strSql = strSql + 	"l3 ='"+SqlText(l3)+"',";
			strSql = strSql +  "l4 ='"+SqlText(l4)+"',";
			strSql = strSql + 	"l5 ='"+SqlText(l5)+"',";
			strSql = strSql + 	"l6 ='"+SqlText(l6)+"',";
			strSql = strSql + 	"l7 ='"+SqlText(l7)+"',";
			strSql = strSql + 	"l8 ='"+SqlText(l8)+"',";
            strSql = strSql + "l9 ='" + SqlText(l9) + "',";
            strSql = strSql + "l10 ='" + SqlText(l10) + "',";
            strSql = strSql + "l11 ='" + SqlText(l11) + "',";
			strSql = strSql + 	"l12 ='"+SqlText(l12)+"'";
			WebHelp.ADOHelper ado=new WebHelp.ADOHelper();
			ado.ExecuteUpdate (strSql+"where id = "+id+""); 
			ado.DisposeD();	
			// Cleared before the rebind, so the updated row shows read-only.
			DGp.EditItemIndex = -1; 
			//update and reload
			BindPropertyP(); 
		}

		private void Button1_Click(object sender, System.EventArgs e)
		{
			this.Page.Response.Redirect("myinfopath.aspx");
		}
		#endregion

	}
}
