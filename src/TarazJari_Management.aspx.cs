/*
 * Lists, deletes and imports TarazJari rows grouped by their TDate. Page_Load checks the session
 * and access level, handles a delete request from the query string and logs the first view. The
 * button click runs between Page_Load and Page_LoadComplete, so the list that Page_LoadComplete
 * builds already shows an import made in the same postback. Imports go through TarazJari_Class
 * from an uploaded Excel sheet.
 */
using System;
using System.IO;
using System.Web;
using System.Web.UI;

using System.Data.SqlClient;
using System.Data;

namespace Project_Management_Information_System1._0
{
    public partial class TarazJari_Management : System.Web.UI.Page
    {
        public SharedInfo SI = new SharedInfo();

        public string TJContent;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["SI"] == null)
            {
                // Response.Redirect ends the request, so the code below runs only when a session
                // exists; the current URL is passed along as return.
                Response.Redirect("Login.aspx?return=" + Request.RawUrl);
            }
            else
            {
                SI = (SharedInfo)Session["SI"];
                // ReportOperator shares the value 3 with NoAccess and the other no-access names,
                // so users at any of those levels are sent to the dashboard.
                if(SI.TarazJari == Access_Type.ReportOperator)
                {
                    Response.Redirect("Dashboard.aspx");
                }
            }
            // Only levels below View may delete, which means 0 and the value 1 shared by ReadWrite
            // and its equals. id is a TDate, and every row of that date is removed.
            if (Request.QueryString["m"] == "del" && SI.TarazJari < Access_Type.View)
            {
                DB_BaseClass.Query("DELETE FROM [dbo].[TarazJari] WHERE [TDate] = @p0", Request.QueryString["id"]);
                Response.Redirect("TarazJari_Management.aspx");
            }
            // Logged only on the first GET, not on postbacks such as the upload.
            if (!Page.IsPostBack)
            {
                Log_Class.Log(SI.User_Name, DateTime.Now, Parts_enum.TarazJari, Activity_enum.View);
                
            }
            ClientScript.RegisterStartupScript(GetType(), "", " TToggle('ifa01','pb01');", true);
        }
        protected void Page_LoadComplete(object sender, System.EventArgs e)
        {
            // Rebuilt from scratch on every request.
            TJContent = "";
            
            using SqlConnection Con = new SqlConnection(DB_BaseClass.ConnectionStringStr);
            Con.Open();

            // Returns one row per distinct pair of TDate and EDate, so a TDate stored with two
            // EDate values appears twice.
            string SQLQ = "SELECT DISTINCT [TDate], EDate FROM [dbo].[TarazJari] T ORDER BY T.TDate";
            SqlCommand myCmd = new SqlCommand(SQLQ, Con);
            DataTable DT = new DataTable();

            SqlDataAdapter SQDA = new SqlDataAdapter(myCmd);
            SQDA.Fill(DT);
            for (int i = 0; i < DT.Rows.Count; i++)
            {
                // The row number starts at 1, and the date is HTML-encoded before it goes into the
                // cell.
                TJContent = TJContent + "<tr><td>" + (i + 1).ToString() + "</td><td>Current Account for Date " + HttpUtility.HtmlEncode(DT.Rows[i][0].ToString()) + "</td>";
                // Values go into a JavaScript string inside an HTML attribute, so they are
                // JavaScript-escaped first and attribute-encoded second. The edit link passes
                // EDate, and the delete link below passes TDate.
                TJContent = TJContent + "<td><a href=\"#\" class=\"glyphicon glyphicon-pencil\" data-toggle=\"modal\" data-target=\"#myModal\" onclick=\"javascript:TJ_Det('" + HttpUtility.HtmlAttributeEncode(HttpUtility.JavaScriptStringEncode(DT.Rows[i][1].ToString())) + "');\" />";
                TJContent = TJContent + "</td><td><a href=\"#\" class=\"glyphicon glyphicon-trash\" onclick=\"javascript:TJ_Del('" + HttpUtility.HtmlAttributeEncode(HttpUtility.JavaScriptStringEncode(DT.Rows[i][0].ToString())) + "');\" /></td></tr>";
            }
            // Runs after TJContent is complete, so any binding on the page that reads it gets the
            // finished rows.
            this.DataBind();
            
        }
        protected void btnLoadSave_Click(object sender, EventArgs e)
        {
            // The upload is saved to a fresh temporary file because LoadFromExcel reads from a
            // path.
            string TJPath = Path.GetTempFileName();
            fu1.SaveAs(TJPath);
            
            

            // A return value of 1 from AddBatchToDB is treated as success, and any other value
            // shows the error message.
            if (TarazJari_Class.AddBatchToDB(TarazJari_Class.LoadFromExcel(TJPath, txtSheetName.Value, txtDate.Value), "22") == 1)
            {
                lblErr.InnerHtml = "Registered successfully.";
                lblErr.Attributes["class"] = "text-center alert alert-success";
                lblErr.Visible = true;
            }
            else
            {
                lblErr.InnerHtml = "Unexpected problem has occured.";
                lblErr.Attributes["class"] = "text-center alert alert-danger";
                lblErr.Visible = true;
            }
            // The temporary file is deleted after either outcome of the import.
            File.Delete(TJPath);

            // Logged as a save whatever the result of the import.
            Log_Class.Log(SI.User_Name, DateTime.Now, Parts_enum.TarazJari, Activity_enum.Save);
        }
    }
}
