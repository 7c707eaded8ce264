/*
 * Uploads an Excel workbook, reads it into a TarazMabna_Class batch and adds that batch to the
 * database; users without a session, or with report-operator TarazJari access, are sent away
 * first.
 */
using System;
using System.IO;

namespace Project_Management_Information_System1._0
{
    public partial class TarazMabna_Management : System.Web.UI.Page
    {

        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["SI"] == null) { Response.Redirect("Login.aspx?return=" + Request.RawUrl); }
            else if (((SharedInfo)Session["SI"]).TarazJari == Access_Type.ReportOperator) { Response.Redirect("Dashboard.aspx"); }
        }

        protected void btnLoad_Click(object sender, EventArgs e)
        {
            // LoadFromExcel takes a path, so the upload is saved to a temporary file first.
            string Adress = Path.GetTempFileName();
            fu1.SaveAs(Adress);

            TarazMabna_Class TMC1 = TarazMabna_Class.LoadFromExcel(Adress);
            File.Delete(Adress);
            TarazMabna_Class.AddBatchToDB(TMC1);
        }
    }
}
