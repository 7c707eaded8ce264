using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using OfficeOpenXml;

namespace Project_Management_Information_System1._0
{
    /// <summary>
    /// A trial balance (TarazJari) of one date, read from a workbook sheet: from row 2 on, A code, B title,
    /// C debit balance (Mande_Bedehkar), D credit balance (Mande_Bestankar), up to the first empty code.
    /// </summary>
    public class TarazJari_Class
    {
        public string TDate;
        public List<string> MCodes = new List<string>(), MTitles = new List<string>();
        public List<decimal> Mande_Bedehkar = new List<decimal>(), Mande_Bestankar = new List<decimal>();

        /// <summary>The sheet's rows for the date ("yyyy/MM/dd"); null when the workbook or sheet cannot be read.</summary>
        public static TarazJari_Class LoadFromExcel(string path, string sheetName, string date)
        {
            try
            {
                using (ExcelPackage ep = new ExcelPackage(new FileInfo(path)))
                {
                    ExcelWorksheet ews = ep.Workbook.Worksheets[sheetName];
                    TarazJari_Class TJ = new TarazJari_Class { TDate = date };
                    for (int r = 2; ews.Cells[r, 1].Value != null; r++)
                    {
                        TJ.MCodes.Add(ews.Cells[r, 1].Value.ToString());
                        TJ.MTitles.Add(ews.Cells[r, 2].Text);
                        TJ.Mande_Bedehkar.Add(Convert.ToDecimal(ews.Cells[r, 3].Value ?? 0));
                        TJ.Mande_Bestankar.Add(Convert.ToDecimal(ews.Cells[r, 4].Value ?? 0));
                    }
                    return TJ.MCodes.Count > 0 ? TJ : null;
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>Adds the rows as one entry (EDate: the ticks of now); 1 when written, 0 when there is nothing to write.</summary>
        public static int AddBatchToDB(TarazJari_Class items, string userCode)
        {
            if (items == null)
                return 0;
            string EDate = DateTime.Now.Ticks.ToString();
            using (SqlConnection Con = new SqlConnection(DB_BaseClass.ConnectionStringStr))
            {
                Con.Open();
                for (int i = 0; i < items.MCodes.Count; i++)
                {
                    SqlCommand cmd = new SqlCommand(@"INSERT INTO [dbo].[TarazJari] ([TDate],[EDate],[User_Code],[MCode],[MTitle],[Mande_Bedehkar],[Mande_Bestankar])
                        VALUES (@TDate, @EDate, @User_Code, @MCode, @MTitle, @Mande_Bedehkar, @Mande_Bestankar)", Con);
                    cmd.Parameters.AddWithValue("@TDate", items.TDate);
                    cmd.Parameters.AddWithValue("@EDate", EDate);
                    cmd.Parameters.AddWithValue("@User_Code", userCode);
                    cmd.Parameters.AddWithValue("@MCode", items.MCodes[i]);
                    cmd.Parameters.AddWithValue("@MTitle", items.MTitles[i]);
                    cmd.Parameters.AddWithValue("@Mande_Bedehkar", items.Mande_Bedehkar[i]);
                    cmd.Parameters.AddWithValue("@Mande_Bestankar", items.Mande_Bestankar[i]);
                    cmd.ExecuteNonQuery();
                }
            }
            return 1;
        }
    }
}
