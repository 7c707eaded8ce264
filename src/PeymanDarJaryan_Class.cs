using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using OfficeOpenXml;

/// <summary>
/// The items (account codes) of the contracts in progress (PeymanDarJaryan) of one year, read from the
/// workbook's sheet named after the year: from row 2 on, the codes in column A up to the first empty one.
/// </summary>
public class PeymanDarJaryan_Class
{
    public string Year;
    public List<string> MCodes = new List<string>();

    public static PeymanDarJaryan_Class LoadFromExcel(string file, string year)
    {
        PeymanDarJaryan_Class PDJ = new PeymanDarJaryan_Class { Year = year };
        using (ExcelPackage ep = new ExcelPackage(new FileInfo(file)))
        {
            ExcelWorksheet ews = ep.Workbook.Worksheets[year];
            for (int r = 2; ews.Cells[r, 1].Value != null; r++)
                PDJ.MCodes.Add(ews.Cells[r, 1].Value.ToString());
        }
        return PDJ;
    }

    /// <summary>Writes the year's items; an item already there for the year is not added again.</summary>
    public static void AddBatchToDB(PeymanDarJaryan_Class items)
    {
        using (SqlConnection Con = new SqlConnection(DB_BaseClass.ConnectionStringStr))
        {
            Con.Open();
            foreach (string MCode in items.MCodes)
            {
                SqlCommand cmd = new SqlCommand(@"DELETE FROM [dbo].[PeymanDarJaryan] WHERE [MCode] = @MCode AND [TDate] = @TDate;
                    INSERT INTO [dbo].[PeymanDarJaryan] ([MCode],[TDate]) VALUES (@MCode, @TDate)", Con);
                cmd.Parameters.AddWithValue("@MCode", MCode);
                cmd.Parameters.AddWithValue("@TDate", items.Year);
                cmd.ExecuteNonQuery();
            }
        }
    }
}
