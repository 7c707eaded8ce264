using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using OfficeOpenXml;

namespace Project_Management_Information_System1._0
{
    /// <summary>
    /// The base list of account codes and titles (TarazMabna), read from the first sheet of a workbook:
    /// from row 2 on, A code, B title, up to the first empty code (a TarazJari sheet has this layout too).
    /// </summary>
    public class TarazMabna_Class
    {
        public List<string> MCodes = new List<string>(), MTitles = new List<string>();

        public static TarazMabna_Class LoadFromExcel(string path)
        {
            TarazMabna_Class TM = new TarazMabna_Class();
            using (ExcelPackage ep = new ExcelPackage(new FileInfo(path)))
            {
                ExcelWorksheet ews = ep.Workbook.Worksheets[1];
                for (int r = 2; ews.Cells[r, 1].Value != null; r++)
                {
                    TM.MCodes.Add(ews.Cells[r, 1].Value.ToString());
                    TM.MTitles.Add(ews.Cells[r, 2].Text);
                }
            }
            return TM;
        }

        /// <summary>Writes each code with its title, replacing the code's former title.</summary>
        public static void AddBatchToDB(TarazMabna_Class items)
        {
            using (SqlConnection Con = new SqlConnection(DB_BaseClass.ConnectionStringStr))
            {
                Con.Open();
                for (int i = 0; i < items.MCodes.Count; i++)
                {
                    SqlCommand cmd = new SqlCommand(@"DELETE FROM [dbo].[TarazMabna] WHERE [MCode] = @MCode;
                        INSERT INTO [dbo].[TarazMabna] ([MCode],[MTitle]) VALUES (@MCode, @MTitle)", Con);
                    cmd.Parameters.AddWithValue("@MCode", items.MCodes[i]);
                    cmd.Parameters.AddWithValue("@MTitle", items.MTitles[i]);
                    cmd.ExecuteNonQuery();
                }
            }
        }
    }
}
