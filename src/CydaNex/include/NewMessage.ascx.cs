/*
 * Fills a notification strip. On load it hides the three icons, then runs five database checks in
 * a fixed order. For each check that finds rows, it sets a hyperlink's text and URL, targets the
 * "main" frame and shows an icon. Each check opens an ADOHelper, runs one select, disposes it and
 * reports whether the first result table has any rows. Only the message and task checks filter by
 * Session["Name"]; the notice and contract checks apply to every user.
 */
using System;
using System.Data;
using System.Drawing;
using System.Web;
using System.Web.UI.WebControls;
using WebHelp;

namespace CydaNex.include
{
	/// <summary>
	///		NewMessage 的摘要说明。
	/// </summary>
	public class NewMessage : System.Web.UI.UserControl
	{
		protected System.Web.UI.WebControls.HyperLink Hl2;
		protected System.Web.UI.WebControls.HyperLink Hl3; 
		protected System.Web.UI.WebControls.Image Image1;
		protected System.Web.UI.WebControls.Image Image2;
		protected System.Web.UI.WebControls.Image Image3;
		protected System.Web.UI.WebControls.HyperLink Hl4;
		protected System.Web.UI.WebControls.HyperLink Hl;

		private void Page_Load(object sender, System.EventArgs e)
		{
			// Every icon starts hidden on each load, so only the checks that find rows turn one
			// on.
			Image1.Visible = false;
			Image2.Visible = false;
			Image3.Visible = false; 
			if (HasNewMsg())
			{
				Hl.Text = "新消息";
				Hl.NavigateUrl = "../Message/Boxframe.htm";
				Hl.Target = "main";
				Image1.Visible = true;
			}
			if (HasNewNote())
			{
				Hl2.Text = "近3天有公告";
				Hl2.NavigateUrl = "../Office/Notes.aspx";
				Hl2.Target = "main";
				Image2.Visible = true;
			}
			if (HasNewTask())
			{
				Hl3.Text = "新工作任务";
				Hl3.NavigateUrl = "../Human/Plan.aspx";
				Hl3.Target = "main";
				Image3.Visible = true;
			}
			// This runs after HasNewNote and writes the same Hl2 link. When both find rows, the
			// staff-contract link replaces the notice link.
			if (HasBargain())
			{
				Hl2.Text = "有到期人事合同";
				Hl2.NavigateUrl = "../Human/EmBargain.aspx";
				Hl2.Target = "main";
				Image2.Visible = true;
			}
			// This branch sets Hl4 but turns on Image2, the same icon used by the notice and
			// staff-contract branches.
			if (HasBargainCli())
			{
				Hl4.Text = "有到期合同";
				Hl4.NavigateUrl = "../Office/Bargain.aspx";
				Hl4.Target = "main";
				Image2.Visible = true;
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
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		/// <summary>
		/// 检测是否有新消息
		/// </summary>
		/// <returns></returns>
		private bool HasNewMsg()
		{
			DataSet ds=new DataSet();
			ADOHelper ado=new ADOHelper();
			// Convert.ToString turns a missing session name into an empty string instead of
			// throwing.
			ds=ado.ExecuteGet("select Melvovex_TalbeTra_Id from Melvovex_TalbeTra_Message where Melvovex_TalbeTra_IsChecked = 'N' and Melvovex_TalbeTra_Status!='del' and Melvovex_TalbeTra_To='"+Convert.ToString(Session["Name"]).Replace("'","''")+"'");
			ado.DisposeD ();
			if (ds.Tables[0].Rows.Count>0) return true;
			else return false;
		}
		private bool HasNewTask()
		{
			DataSet ds=new DataSet();
			ADOHelper ado=new ADOHelper ();
			// LIKE with % on both sides matches any recipient field that contains the name; for
			// example, "ab" matches "xab,cd". The DATEDIFF condition of <= 0 keeps only tasks
			// whose end day is today or later.
			ds=ado.ExecuteGet("select Melvovex_TalbeTra_Id from Melvovex_TalbeTra_Task where Melvovex_TalbeTra_IsChecked = 'N' and DeleteFlag='N' AND (DATEDIFF(d, Melvovex_TalbeTra_EndTime, GETDATE())<= 0) and Melvovex_TalbeTra_TO like '%"+Convert.ToString(Session["Name"]).Replace("'","''")+"%'");
			ado.DisposeD (); 
			if (ds.Tables[0].Rows.Count>0)
				return true;
			else
				return false; 
		}

		private bool HasNewNote()
		{
			DataSet ds=new DataSet();
			ADOHelper ado=new ADOHelper ();
			// Subtracting GETDATE() gives a day offset, and >= -4 keeps notes timed no more than
			// four days before now, as well as any notes dated in the future.
			ds=ado.ExecuteGet("select  * from Melvovex_TalbeTra_Notes where  (Melvovex_TalbeTra_Time - GETDATE() >= - 4) and DeleteFlag='N'");
			ado.DisposeD ();
			if (ds.Tables[0].Rows.Count>0) return true; 
			else return false;
		}
		private bool HasBargain()
		{
			DataSet ds=new DataSet();
			ADOHelper ado=new ADOHelper ();
			// The two DATEDIFF bounds keep rows whose add_x day runs from one day before today to
			// two days after. With today as the 10th, add_x dates from the 9th to the 12th match.
			ds=ado.ExecuteGet("select  * from Melvovex_TalbeTra_BargainEm WHERE (DATEDIFF(d, add_x, GETDATE()) >= - 2) AND (DATEDIFF(d, add_x, GETDATE())<= 1) and DeleteFlag='N'");
			ado.DisposeD ();
			if (ds.Tables[0].Rows.Count>0) return true; 
			else return false;
		}
		private bool HasBargainCli()
		{
			DataSet ds=new DataSet();
			ADOHelper ado=new ADOHelper ();
			// Uses the same date window as HasBargain, applied to the other contract table.
			ds=ado.ExecuteGet("select  * from Melvovex_TalbeTra_Bargain WHERE (DATEDIFF(d, add_x, GETDATE()) >= - 2) AND (DATEDIFF(d, add_x, GETDATE())<= 1) and DeleteFlag='N'");
			ado.DisposeD ();
			if (ds.Tables[0].Rows.Count>0) return true; 
			else return false;
		}
	}
}
