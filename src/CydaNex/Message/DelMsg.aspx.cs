namespace CydaNex.Message
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	public class DelMsg : System.Web.UI.Page
	{
		private void Page_Load(object sender, System.EventArgs e)
		{
			string UId=Request.QueryString["id"];
			DoDelete(Convert.ToInt32(UId));
			Response.Redirect("inbox.aspx");
		}

		private void DoDelete(int id)
		{
			string sql="";
			sql="update Melvovex_TalbeTra_Message set Melvovex_TalbeTra_Status='del'  where Melvovex_TalbeTra_id="+id+" and (Melvovex_TalbeTra_To=? or Melvovex_TalbeTra_From=?)";
			System.Data.OleDb.OleDbConnection con=new System.Data.OleDb.OleDbConnection(WebHelp.ADOHelper.ConnectionString());
			System.Data.OleDb.OleDbCommand cmd=new System.Data.OleDb.OleDbCommand(sql,con);
			cmd.Parameters.AddWithValue("?",Session["Name"].ToString());
			cmd.Parameters.AddWithValue("?",Session["Name"].ToString());
			con.Open();
			cmd.ExecuteNonQuery();
			con.Close();
		}

		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
	}
}
