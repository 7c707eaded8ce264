/*
 * Lists PeymanDarJaryan entries as checkboxes and saves a chosen set of them as a named report in
 * CostRepItems. Page_Load reads the entries for one fixed TDate, joined with their TarazMabna
 * titles, and adds one single-cell table row per entry. It then binds the stored CostRepItems
 * reports to the dropdown. btnSave_Click reads the checkboxes back, so it needs Page_Load to have
 * recreated them, in the same order, on the same request. BtnImport_Click loads entries from a
 * spreadsheet through PeymanDarJaryan_Class and stores them as one batch.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using System.Data;

namespace ProjectManagementInformationSystem
{
    public class PeymanDarJaryan_Management : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected TextBox txtYear;
        protected Button BtnImport;
        protected System.Web.UI.HtmlControls.HtmlGenericControl ResultContainer;
        protected Table ProgressTable;
        protected TextBox txtTitle;
        protected Button btnSave;
        protected DropDownList dpRepItems;
        protected Button btnFilter;
        protected ListBox TitleList;

        protected void Page_Load(object sender, EventArgs e)
        {
            // A request with no session goes to the login page with its own URL as the return
            // target, and a user whose TarazJari access is ReportOperator goes to the dashboard.
            if (Session["SI"] == null) { Response.Redirect("~/Login.aspx?return=" + Request.RawUrl); }
            else if (((SharedInfo)Session["SI"]).TarazJari == Access_Type.ReportOperator) { Response.Redirect("~/Dashboard.aspx"); }
            using SqlConnection conn = new SqlConnection(DB_BaseClass.ConnectionStringStr);
            conn.Open();
            // The left join keeps entries that have no TarazMabna row, so their title is empty and
            // the label starts with the underscore.
            string SQLStr = "SELECT T.[MCode], F.MTitle FROM [dbo].[PeymanDarJaryan] T\r\n" +
                                "LEFT JOIN dbo.TarazMabna F ON F.MCode = T.MCode\r\n" +
                                "WHERE T.TDate = 1388";
            SqlCommand cmd = new SqlCommand(SQLStr, conn);

            DataTable dt = new DataTable();
            SqlDataAdapter da = new SqlDataAdapter(cmd);
            da.Fill(dt);

            int i = 0;
            foreach (DataRow dr in dt.Rows)
            {
                CheckBox chk = new CheckBox();
                // The code comes after the last underscore, so titles that contain underscores
                // still work in btnSave_Click: title "A_B" with code 12 gives "A_B_12", and saving
                // recovers "12".
                chk.Text = dr[1].ToString() + "_" + dr[0].ToString();

                TableRow tr = new TableRow();
                tr.Cells.Add(new TableCell());

                ProgressTable.Rows.Add(tr);
                // Indexing by i only finds the row just added if the table was empty before the
                // loop.
                ProgressTable.Rows[i].Cells[0].Controls.Add(chk);
                i++;
            }


            SQLStr = "SELECT [Code],[RepTitle] FROM [dbo].[CostRepItems]";
            cmd = new SqlCommand(SQLStr, conn);

            dt = new DataTable();
            da = new SqlDataAdapter(cmd);
            da.Fill(dt);

            // The list shows each report's RepTitle and carries its Code as the value.
            dpRepItems.DataSource = dt;
            dpRepItems.DataTextField = "RepTitle";
            dpRepItems.DataValueField = "Code";
            dpRepItems.DataBind();



            conn.Close();
        }

        protected void BtnImport_Click(object sender, EventArgs e)
        {
            string Year = txtYear.Text;

            string FileName = @"C:\Users\m.lanlavik\Desktop\m.xlsx";
            // Year is passed as the raw text of txtYear, and the loaded result is then written in
            // a single AddBatchToDB call.
            PeymanDarJaryan_Class PDJ = PeymanDarJaryan_Class.LoadFromExcel(FileName, Year);

            PeymanDarJaryan_Class.AddBatchToDB(PDJ);
        }

        protected void btnSave_Click(object sender, EventArgs e)
        {
            string RepItems = "";
            foreach (TableRow tr in ProgressTable.Rows)
            {
                CheckBox chk = (CheckBox)tr.Cells[0].Controls[0];
                if (chk.Checked)
                {
                    // Checked codes are joined with "!": checking codes 5 and 12 gives "5!12!",
                    // and the trailing separator is then removed to leave "5!12".
                    RepItems += chk.Text.Substring(chk.Text.LastIndexOf('_') + 1) + "!";
                }
            }

            // When nothing is checked, RepItems stays empty and the report is stored with an empty
            // item list.
            if (RepItems.Length > 0)
                RepItems = RepItems.Remove(RepItems.Length - 1, 1);

            using SqlConnection conn = new SqlConnection(DB_BaseClass.ConnectionStringStr);
            conn.Open();
            string SQLStr = @"INSERT INTO [dbo].[CostRepItems]([Code],[RepTitle],[RepItems]) 
                                VALUES(@Code, @RepTitle, @RepItems)";
            SqlCommand cmd = new SqlCommand(SQLStr, conn);
            // The new report's Code is the current tick count as text, so each save gets a fresh
            // code unless two saves fall in the same tick.
            cmd.Parameters.Add(new SqlParameter("@Code", DateTime.Now.Ticks.ToString()));
            cmd.Parameters.Add(new SqlParameter("@RepTitle", txtTitle.Text));
            cmd.Parameters.Add(new SqlParameter("@RepItems", RepItems));
            cmd.ExecuteNonQuery();
            conn.Close();
        }

        protected void btnFilter_Click(object sender, EventArgs e)
        {
            
        }




    }
}
