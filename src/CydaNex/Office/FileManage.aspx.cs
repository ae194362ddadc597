namespace CydaNex.Office
{
    using System;
    using System.Data;
    using System.Data.OleDb;
    using System.Configuration;
    using System.Text;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.WebControls;

    //********************************************************************
    //	This class's purpos is to serve as a query facility for 
    //	searching files imported into the system.
    //
    //********************************************************************
    public class FileManage : System.Web.UI.Page
    {
        protected const string CmdText = "SELECT * FROM Melvovex_TalbeTra_File";
        protected System.Web.UI.HtmlControls.HtmlGenericControl allFiles;
        //*********************************************************** 
        private void Page_Load(object sender, System.EventArgs e)
        {
            //
            // All filest => the html table container
            //******************************************
            allFiles.InnerHtml = GetFilesFromDb();
        }

        private string GetFilesFromDb()
        {

            // In order to cut back the number of concatenation operations,
            // Use StringBuilder to store the html data using its Append method.
            StringBuilder htmlTable = new StringBuilder(1024);

            // Build the table assembly string:
            htmlTable.Append("<table align=\"center\" width=\"95%\" border=\"0\" cellspacing=\"2\" cellpadding=\"2\">");
            htmlTable.Append("<tr><td width=\"40%\"><span class=\"dimColor\">Name</span></td>");
            htmlTable.Append("<td width=\"20%\" align=\"center\"><span class=\"dimColor\">Size</span></td>");
            htmlTable.Append("<td width=\"40%\" align=\"center\"><span class=\"dimColor\">Content Type</span></td></tr>");

            // Instantiate a database connection class based on the DB vendor, i.e.: SqlConnection.
            using (OleDbConnection dbConnection = new OleDbConnection( ConfigurationSettings.AppSettings["ConnectionString"] ))
            {
                // Bind to the command to a datasource.
                using (OleDbCommand cmd = new OleDbCommand(CmdText, dbConnection))
                {
                    // Open the database pipe.
                    dbConnection.Open();
                    // Execute the query.
                    OleDbDataReader dreader = cmd.ExecuteReader(CommandBehavior.CloseConnection | CommandBehavior.SingleResult);
                    // prepare fields off the database query;
                    int fId;
                    string fName;
                    int fSize;
                    string fType;
                    //Do Loop through data
                    //*********************
                    while(dreader.Read())
                    {
                        // Build the data row.
                        fId = dreader.GetInt32(0);
                        fName = dreader.GetString(1);
                        fSize = dreader.GetInt32(2);
                        fType = dreader.GetString(3);

                        // Click on the href to view the file.
                        htmlTable.Append("<tr><td>");
                        htmlTable.Append("<a href=\"file.aspx?file_id=");
                        htmlTable.Append(fId);
                        htmlTable.Append("&mode=view\">");
                        htmlTable.Append(HttpUtility.HtmlEncode(fName));
                        htmlTable.Append("</a> [ <a href=\"file.aspx?file_id=");
                        htmlTable.Append(fId);
                        htmlTable.Append("&mode=delete\">Del</a> ]");
                        htmlTable.Append(" [ <a href=\"file.aspx?file_id=");
                        htmlTable.Append(fId);
                        htmlTable.Append("&mode=download\">Dnld</a> ]");
                        htmlTable.Append("</td><td align=\"center\">");
                        htmlTable.Append(fSize);
                        htmlTable.Append("</td><td align=\"center\">");
                        htmlTable.Append(HttpUtility.HtmlEncode(fType));
                        htmlTable.Append("</td></tr>");

                    }

                    // Close the data reader

                    dreader.Close();
                    // close the html table
                    htmlTable.Append("</table>");
                 }
            }

            return htmlTable.ToString();

        }

        #region Web Form Designer generated code
        override protected void OnInit(EventArgs e)
        {
            InitializeComponent();
            base.OnInit(e);
        }
        private void InitializeComponent()
        {    
            this.Load += new System.EventHandler(this.Page_Load);
        }
        #endregion
    }
}
