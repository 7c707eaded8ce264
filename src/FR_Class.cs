using System;
using System.Collections.Generic;

namespace Project_Management_Information_System1._0
{
    public class FR_Class
    {
        public List<string> Codes = new List<string>(), TDate = new List<string>(), Descs = new List<string>();
        public List<Currency_Unit> Units = new List<Currency_Unit>();
        public List<Earned_Type> Titles = new List<Earned_Type>();
        public List<decimal> E_Rial = new List<decimal>(), E_Euro = new List<decimal>();
        public static void AddBatchToDB(FR_Class items) { throw new NotImplementedException(); }
        public static string DrawEarnedChart(string fromYYYYMM, string toYYYYMM) { throw new NotImplementedException(); }
    }
}
