/*
 * Turns TarazJari rows whose EDate equals a query-string value into HTML table rows in
 * TJDescContent, with the first row's TDate in TJDate, for the page markup to print. A missing
 * value or no matching rows leaves both fields null.
 */
using System;
using System.Web;

using System.Data.SqlClient;
using System.Data;



namespace Project_Management_Information_System1._0
{
    public partial class TJDescription : System.Web.UI.Page
    {
        public string TJDescContent;
        public string TJDate;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!String.IsNullOrEmpty(Request.QueryString[""]))
            {
                string Str = Request.QueryString[""].ToString();

                using SqlConnection Con = new SqlConnection(DB_BaseClass.ConnectionStringStr);
                Con.Open();

                // EDate is passed as a parameter rather than spliced into the text, and ORDER BY
                // MCode fixes the order of the table rows.
                string SQLQ = "SELECT TDate, [MCode],[MTitle],[Mande_Bedehkar],[Mande_Bestankar] FROM [dbo].[TarazJari] T WHERE T.[EDate] = @EDate ORDER BY T.MCode";
                SqlDataAdapter SDA = new SqlDataAdapter(SQLQ, Con);
                SDA.SelectCommand.Parameters.AddWithValue("@EDate", Str);
                DataTable DT = new DataTable();
                SDA.Fill(DT);

                if (DT.Rows.Count > 0)
                {
                    TJDate = DT.Rows[0][0].ToString();
                    TJDescContent = "";
                    foreach (DataRow DR1 in DT.Rows)
                    {
                        TJDescContent = TJDescContent + "<tr><td>" + HttpUtility.HtmlEncode(DR1[1].ToString()) + "</td><td>";
                        TJDescContent = TJDescContent + HttpUtility.HtmlEncode(DR1[2].ToString()) + "</td><td>";
                        // Both balances go through decimal and the "0,0" format, which drops the
                        // fraction and adds group separators, e.g. 1234567.6 becomes 1,234,568
                        // with comma grouping.
                        TJDescContent = TJDescContent + Convert.ToDecimal(DR1[3].ToString()).ToString("0,0") + "</td><td>";
                        TJDescContent = TJDescContent + Convert.ToDecimal(DR1[4].ToString()).ToString("0,0") + "</td></tr>";
                    }
                }

                Con.Close();
            }

        }
    }
}
