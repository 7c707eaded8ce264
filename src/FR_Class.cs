/*
 * Stores and charts income rows of Financial_Resources. A caller fills the parallel lists of one
 * FR_Class, where index i of each list is one row, and passes it to AddBatchToDB. DrawEarnedChart
 * reads the rows back between two months, sums them per month and hands the labels and two sets to
 * Costs_Class for a bar chart.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace Project_Management_Information_System1._0
{
    /// <summary>
    /// A batch of financial resources (income): rows of Financial_Resources with TDate "yyyyMMdd", the currency
    /// unit, the kind of income (Title), a description and the rial and euro amounts.
    /// </summary>
    public class FR_Class
    {
        /// <summary>
        /// Every list is read at the same index up to Codes.Count, so all of them must be at least
        /// as long as Codes.
        /// </summary>
        public List<string> Codes = new List<string>(), TDate = new List<string>(), Descs = new List<string>();
        public List<Currency_Unit> Units = new List<Currency_Unit>();
        public List<Earned_Type> Titles = new List<Earned_Type>();
        public List<decimal> E_Rial = new List<decimal>(), E_Euro = new List<decimal>();

        public static void AddBatchToDB(FR_Class items)
        {
            using (SqlConnection Con = new SqlConnection(DB_BaseClass.ConnectionStringStr))
            {
                Con.Open();
                // Uses one connection for the batch and one INSERT per row. If a row throws, the
                // rows before it stay written and the remaining rows are not tried.
                for (int i = 0; i < items.Codes.Count; i++)
                {
                    SqlCommand cmd = new SqlCommand(@"INSERT INTO [dbo].[Financial_Resources] ([Code],[TDate],[Unit],[Title],[Description],[E_Rial],[E_Euro])
                        VALUES (@Code, @TDate, @Unit, @Title, @Description, @E_Rial, @E_Euro)", Con);
                    cmd.Parameters.AddWithValue("@Code", items.Codes[i]);
                    cmd.Parameters.AddWithValue("@TDate", items.TDate[i]);
                    // Unit and Title are stored as ints, so Currency_Unit.Euro is stored as 1.
                    cmd.Parameters.AddWithValue("@Unit", (int)items.Units[i]);
                    cmd.Parameters.AddWithValue("@Title", (int)items.Titles[i]);
                    cmd.Parameters.AddWithValue("@Description", items.Descs[i]);
                    cmd.Parameters.AddWithValue("@E_Rial", items.E_Rial[i]);
                    cmd.Parameters.AddWithValue("@E_Euro", items.E_Euro[i]);
                    cmd.ExecuteNonQuery();
                }
            }
        }

        /// <summary>Bar chart of the rial and euro income of each month from "yyyyMM" to "yyyyMM"; null when there is none.</summary>
        public static string DrawEarnedChart(string fromYYYYMM, string toYYYYMM)
        {
            // Appending "99" to the upper bound makes every yyyyMMdd of the last month sort below
            // it, and the bare yyyyMM lower bound sorts below every day of the first month. Rows
            // are then grouped by their first six characters and ordered by that key.
            var months = DB_BaseClass.Query("SELECT TDate, ISNULL(E_Rial, 0), ISNULL(E_Euro, 0) FROM [dbo].[Financial_Resources] WHERE TDate >= @p0 AND TDate <= @p1",
                fromYYYYMM, toYYYYMM + "99").Rows.Cast<DataRow>().GroupBy(R => R[0].ToString().Substring(0, 6)).OrderBy(g => g.Key).ToList();
            // Returns null when no row falls in the range.
            if (months.Count == 0) return null;
            // Each label splits its key after four digits into yyyy/MM, and both sets list their
            // monthly sums in the same order as the labels.
            return Costs_Class.Script("canvasEarned", months.Select(g => g.Key.Substring(0, 4) + "/" + g.Key.Substring(4)).ToList(),
                Costs_Class.BarSet("Rial", "rgba(70,191,189,0.6)", months.Select(g => g.Sum(R => Convert.ToDecimal(R[1])))),
                Costs_Class.BarSet("Euro", "rgba(151,187,205,0.6)", months.Select(g => g.Sum(R => Convert.ToDecimal(R[2])))));
        }
    }
}
