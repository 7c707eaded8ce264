/*
 * Copies an HR report template into a download folder under a tick-count file name and fills cells
 * C29 to C40 from an HR_Class built for the given date. It then sets fonts and workbook
 * properties, saves the copy and returns the file name. On failure it returns a negative code
 * instead. DeleteUselessFiles shares that folder and naming scheme. It reads each file name back
 * as a tick count and deletes files created more than five minutes ago.
 */
using System;
using System.IO;
using OfficeOpenXml;
using System.Web;
using System.Drawing;
using Project_Management_Information_System1._0;

namespace Project_Management_Information_System1._0
{
    public class Excel_Template_Filler
    {
        public string FolderPath = @"Excel_Templates\";
        public string FileName = "";

        public static string HR_Periodic(string TDate)
        {
            string FileAddress = @"Excel_Templates\HR_Periodic_Template.xlsx";
            // Return codes: "-1" when the copy or open fails, "-3" when hr is null, and "-2" when
            // filling, cleanup or saving fails.
            string result = "0";
            try
            {
                // The tick count is the file name; DeleteUselessFiles parses it back to judge the
                // file's age.
                string FN = DateTime.Now.Ticks.ToString();
                // File.Copy throws if the target name already exists, which yields "-1".
                File.Copy(HttpContext.Current.Server.MapPath(FileAddress), HttpContext.Current.Server.MapPath(@"Reports//Download Excel//" + FN + ".xlsx"));
                FileInfo existingFile = new FileInfo(HttpContext.Current.Server.MapPath(@"Reports//Download Excel//" + FN + ".xlsx"));
                using ExcelPackage ep = new ExcelPackage(existingFile);
                ExcelWorksheet ws = ep.Workbook.Worksheets["گزارش"];

                HR_Class hr = new HR_Class(TDate);
                if (hr is null) return "-3";
                try
                {
                    // TDate is read as a tick count; text that is not a number throws and yields
                    // "-2". Month and day are zero-padded, so month 3 prints as "03".
                    DateTime dt = new DateTime(Convert.ToInt64(TDate));
                    ws.Cells["C29"].Value = dt.Year + "/" + dt.Month.ToString("d2") + "/" + dt.Day.ToString("d2");
                    ws.Cells["C30"].Value = hr.Line2;
                    ws.Cells["C31"].Value = hr.Line3;
                    ws.Cells["C32"].Value = hr.Edu_Cycle;
                    ws.Cells["C33"].Value = hr.Edu_Diploma;
                    ws.Cells["C34"].Value = hr.Edu_Bachelor;
                    ws.Cells["C35"].Value = hr.Edu_Master;
                    ws.Cells["C36"].Value = hr.Edu_PhD;
                    ws.Cells["C37"].Value = hr.Rasmi;
                    ws.Cells["C38"].Value = hr.Gharardaadi;
                    ws.Cells["C39"].Value = hr.Vazife;
                    ws.Cells["C40"].Value = hr.Saati;

                    // Runs before the save; the new copy's name is current ticks, so it is not old
                    // enough to be removed.
                    DeleteUselessFiles();
                    ep.Workbook.Properties.Author = "PMIS-MELVOLIX-2";
                    ep.Workbook.Properties.Title = "گزارش دوره ای منابع انسانی";

                    ws.SelectedRange["A1:Q23"].Style.Font.Name = "B Nazanin";
                    ws.Cells["E2"].Style.Font.Name = "B Titr";
                    ws.Cells["K2"].Style.Font.Name = "B Titr";
                    ws.Cells["C4"].Style.Font.Name = "B Titr";
                    ws.Cells["H4"].Style.Font.Name = "B Titr";
                    ws.Cells["M4"].Style.Font.Name = "B Titr";
                    ws.SelectedRange["C17:P17"].Style.Font.Name = "B Titr";




                    // Writes the filled values into the copied file, leaving the template
                    // untouched.
                    ep.Save();
                    result = FN;
                }
                catch (Exception)
                {
                    result = "-2";
                }
            }
            catch (Exception)
            {
                result = "-1";
            }
            return result;
        }
        public static void DeleteUselessFiles()
        {
            // The cutoff in ticks; because file names are DateTime.Now.Ticks, comparing numbers
            // compares creation times.
            DateTime dt = DateTime.Now.AddMinutes(-5);
            String[] files = Directory.GetFiles(HttpContext.Current.Server.MapPath(@"Reports//Download Excel"));
            foreach (string path in files)
            {
                // Takes the text between the last backslash or slash and the first dot. For example,
                // "...\637000.xlsx" or ".../637000.xlsx" gives "637000".
                string FN = path.Substring(path.LastIndexOfAny(new[] { '\\', '/' }) + 1).Split('.')[0];
                // A file name that is not a number throws FormatException, which leaves this
                // method uncaught. For example, a cutoff of 637500 deletes file 637000.
                if (Convert.ToInt64(FN) < dt.Ticks)
                {
                    File.Delete(HttpContext.Current.Server.MapPath(@"Reports//Download Excel//" + FN + ".xlsx"));
                }
            }
        }

    }
}
