namespace CydaNex.Office
{
	using System;
	using System.Data;
	using System.Data.OleDb;
	using System.Configuration;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;


	//********************************************************************
	// The purpose of the File class is two-fold: to serve form the web database
	// and to delete files from it.
	//
	//********************************************************************
	public class File : System.Web.UI.Page
	{
		//
		// Handle "delete" and "view" actions.
		//************************************
		private void Page_Load(object sender, System.EventArgs e)
		{
			// Obtain parameters from the URL (ID first).
			string  on_server_id = Request.QueryString["file_id"];
			// Obtain the action, which is carried int he "mode" parameter.
			string action = Request.QueryString["mode"];

			HandleFileAction(Convert.ToInt32(on_server_id), action);
		}

		private void Page_Error(object sender, System.EventArgs e)
		{
			// Serve as a global error handler.
			Response.Redirect("Files.aspx");
		}

		//********************************************************************
		// Handles the two types of actions: delivering data from the database
		// and deleting information based on the id from the database.
		//
		//********************************************************************
		private void HandleFileAction(int fileId, string mode)
		{
			switch (mode)
			{
				case "view":
					ViewFile(fileId, false);
					break;

                case "delete":
					DeleteFile(fileId);
					break;

				case "download":
					ViewFile(fileId, true);
					break;

				default:
					Response.Redirect("FileManage.aspx");
					break;
			}

		}

		//
		// Serve file from the database.
		//
		//**********************************************
		private void ViewFile(int fileId, bool forceDownload)
		{
			// Query text, isolate the data for the file.
			string cmdText = "SELECT Melvovex_TalbeTra_Name,Melvovex_TalbeTra_Size,Melvovex_TalbeTra_ContentType,Melvovex_TalbeTra_Ole FROM Melvovex_TalbeTra_File WHERE Melvovex_TalbeTra_ID =" + fileId + "";

			using (OleDbConnection dbConnection = new OleDbConnection(ConfigurationSettings.AppSettings["ConnectionString"]) )
			{
				using (OleDbCommand cmd = new OleDbCommand(cmdText, dbConnection))
				{
					dbConnection.Open();
					OleDbDataReader dreader = cmd.ExecuteReader(CommandBehavior.CloseConnection);
					if(dreader.Read())
					{
						// Store the field from the DB
						string fName = dreader["Melvovex_TalbeTra_Name"].ToString();
						// Length
                        int fLength = Convert.ToInt32(dreader["Melvovex_TalbeTra_Size"].ToString());
						// Content type.
                        string cType = dreader["Melvovex_TalbeTra_ContentType"].ToString();
						// Clear anything sent to the client up to this point.
						Response.Clear();

						// Content disposition defines whethe the content should be force downloaded
						// or displayed on the client, in our case - when a generic type of object -(other),
						// force the user to download this file.
						if (forceDownload)
							Response.AppendHeader("Content-Disposition", "attachment; filename=" + fName);
						else
							Response.AppendHeader("Content-Disposition", "filename=" + fName);
            
						// Set the type of content.
						Response.ContentType = cType;

						// Stream to the browser.
						byte[] content = (byte[]) dreader["Melvovex_TalbeTra_ole"];
						Response.OutputStream.Write(content, 0, fLength);
					}	
					dreader.Close();
				}			
			}
		}


		//
		// Delete file based on the id we were given in the URL.
		//*********************************
		private void DeleteFile(int fileId)
		{

			// Query text.
            string cmdText = "DELETE FROM Melvovex_TalbeTra_File WHERE Melvovex_TalbeTra_ID = " + fileId + "";

			// Instantiate a database connection class based on the DB vendor, i.e.: SqlConnection.
			using (OleDbConnection dbConnection = new OleDbConnection( ConfigurationSettings.AppSettings["ConnectionString"] ))
			{
				// Prepare query
				using (OleDbCommand cmd = new OleDbCommand(cmdText, dbConnection))
				{
					// Execute query
					dbConnection.Open();
					cmd.ExecuteNonQuery();
				}
			}
            
			// Redirect the user back to the files page.
           Response.Redirect("FileManage.aspx");
		}



		#region Web Form Designer generated code
		//**********************************************************
		// Required method for Designer support - do not modify
		// the contents of this method with the code editor.
		//**********************************************************
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

	}
}
