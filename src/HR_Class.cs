/*
 * Reads Human_Resource reports into objects, either one report by Code or a range by TDate. Both
 * paths fill every field from a row through Fill, so the mapping from columns to fields is kept in
 * one place.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace Project_Management_Information_System1._0
{
    /// <summary>A row of the Human_Resource table: one periodic report of the staff counts.</summary>
    public class HR_Class : DB_BaseClass
    {
        public string Code, User_Code, TDate;
        /// <summary>
        /// Counts of one report; they stay 0 when the code is not found.
        /// </summary>
        public int Line2, Line3, LineOther, Rasmi, Gharardaadi, Vazife, Saati, Edu_PhD, Edu_Master, Edu_Bachelor, Edu_Diploma, Edu_Cycle;
        public HR_Class() { }

        /// <summary>The report with this code; the counts stay 0 when there is none.</summary>
        public HR_Class(string code)
        {
            DataTable DT = Query("SELECT * FROM [dbo].[Human_Resource] WHERE Code = @p0", code);
            // When no row matches, Code, User_Code and TDate also stay null.
            if (DT.Rows.Count > 0)
                Fill(DT.Rows[0]);
        }

        /// <summary>The reports dated from fromTDate to toTDate (both included), in date order.</summary>
        public static List<HR_Class> LoadHR(string fromTDate, string toTDate)
        {
            List<HR_Class> L = new List<HR_Class>();
            // Both bounds are compared with TDate as stored and both are included; when nothing
            // matches the list is empty, not null.
            foreach (DataRow R in Query("SELECT * FROM [dbo].[Human_Resource] WHERE TDate >= @p0 AND TDate <= @p1 ORDER BY TDate", fromTDate, toTDate).Rows)
            {
                HR_Class H = new HR_Class();
                H.Fill(R);
                L.Add(H);
            }
            return L;
        }

        /// <summary>
        /// Every count column must be present and non-null, because Convert.ToInt32 throws on
        /// DBNull.
        /// </summary>
        void Fill(DataRow R)
        {
            Code = R["Code"].ToString();
            User_Code = R["User_Code"].ToString();
            TDate = R["TDate"].ToString();
            Line2 = Convert.ToInt32(R["Line2"]);
            Line3 = Convert.ToInt32(R["Line3"]);
            // LineOther comes from Data1, the same column the dashboard adds to Line2 and Line3.
            LineOther = Convert.ToInt32(R["Data1"]);
            Rasmi = Convert.ToInt32(R["Rasmi"]);
            Gharardaadi = Convert.ToInt32(R["Gharardaadi"]);
            Vazife = Convert.ToInt32(R["Vazife"]);
            Saati = Convert.ToInt32(R["Saati"]);
            Edu_PhD = Convert.ToInt32(R["Edu_PhD"]);
            Edu_Master = Convert.ToInt32(R["Edu_Master"]);
            Edu_Bachelor = Convert.ToInt32(R["Edu_Bachelor"]);
            Edu_Diploma = Convert.ToInt32(R["Edu_Diploma"]);
            Edu_Cycle = Convert.ToInt32(R["Edu_Cycle"]);
        }
    }
}
