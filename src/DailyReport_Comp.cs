using System;
using System.Collections.Generic;

namespace Project_Management_Information_System1._0
{
    public class DailyReport_Comp
    {
        public string DR_ID;
        public Enum_Weather Weather;
        public int TempMin, TempMax;
        public Enum_Completion_Type Completion;
        public List<DailyReport_Station> DR_Station = new List<DailyReport_Station>();
        public DailyReport_Comp(string drId, out bool inDatabase) { throw new NotImplementedException(); }
        public void iAddUpdate() { throw new NotImplementedException(); }
        public static string GetWeatherString(Enum_Weather weather) { throw new NotImplementedException(); }
        public static string GeneratRandomStr(Random rnd, int length) { throw new NotImplementedException(); }
        public static int CheckNullityI(string value) { throw new NotImplementedException(); }
        public static decimal CheckNullityD(string value) { throw new NotImplementedException(); }
    }
}
