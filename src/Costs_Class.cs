using System;
using System.Collections.Generic;

namespace Project_Management_Information_System1._0
{
    public class Costs_Class
    {
        public static List<Cost_Items> GetCosts(string tDate) { throw new NotImplementedException(); }
        public static string DrawCostTrendChart(string from, string to) { throw new NotImplementedException(); }
        public static string DrawProfitChart(string from, string to) { throw new NotImplementedException(); }
    }
}
