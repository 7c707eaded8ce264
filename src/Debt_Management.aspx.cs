/*
 * Imports debt amounts from an Excel sheet into the Debts table. Page_Load sends users without a
 * session to the login page with a return URL, and sends ReportOperator users to the dashboard.
 * The button handler opens the workbook's named sheet and one SQL connection, then inserts one row
 * for each selected sheet row, all dated by cell E1.
 */
using System;
using System.IO;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using OfficeOpenXml;
using System.Data.SqlClient;

namespace Project_Management_Information_System1._0
{
    public partial class Debt_Management : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        { 
            if (Session["SI"] == null) { Response.Redirect("Login.aspx?return=" + Request.RawUrl); }
            else if (((SharedInfo)Session["SI"]).TarazJari == Access_Type.ReportOperator) { Response.Redirect("Dashboard.aspx"); }
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            string path = @"C:\Users\m.lanlavik\Desktop\m.xlsx";
            FileInfo fi = new FileInfo(path);
            using ExcelPackage ep = new ExcelPackage(fi);
            // The sheet is looked up by its exact name, including the trailing space.
            ExcelWorksheet ews = ep.Workbook.Worksheets["بدهی ها "];

            using SqlConnection conn = new SqlConnection(DB_BaseClass.ConnectionStringStr);

            conn.Open();
            string str;
            // Rows 3 to 26 minus the four skipped rows give 20 inserts. Each insert uses column B
            // as the item title and column C as the amount.
            for (int j = 3; j <= 26; j++)
            {
                if (j != 12 && j != 18 && j != 22 && j != 23)
                {
                    // The MCode is taken from the first Debt_Items row whose MTitle matches column
                    // B. If no title matches, the subquery yields NULL. An empty amount in C is 0.
                    str = @"INSERT INTO [dbo].[Debts] ([Code],[TDate],[MCode],[Cost])
                             VALUES(@Code, @TDate, (SELECT TOP 1 F.MCode FROM  [dbo].Debt_Items F WHERE F.MTitle = @MTitle), @Cost)";
                    SqlCommand cmd = new SqlCommand(str, conn);
                    cmd.Parameters.Add(new SqlParameter("@Code", DateTime.Now.Ticks.ToString()));
                    // An empty E1 makes ToString throw on the first row, so nothing is inserted.
                    cmd.Parameters.Add(new SqlParameter("@TDate", ews.Cells["E1"].Value.ToString()));
                    cmd.Parameters.Add(new SqlParameter("@MTitle", Convert.ToString(ews.Cells["B" + j].Value)));
                    cmd.Parameters.Add(new SqlParameter("@Cost", (ews.Cells["C" + j].Value ?? 0).ToString()));
                    cmd.ExecuteNonQuery();
                }
            }

            conn.Close();
        }
    }
}
