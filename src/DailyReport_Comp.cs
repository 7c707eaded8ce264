using System;
using System.Collections.Generic;
using System.Data;

namespace Project_Management_Information_System1._0
{
    /// <summary>
    /// A day of the daily site reports (table DailyReport, DR_ID = ticks of the date): weather, temperatures,
    /// completion, and the reports of the 20 stations once any station has one.
    /// </summary>
    public class DailyReport_Comp
    {
        public string DR_ID;
        public Enum_Weather Weather;
        public int TempMin, TempMax;
        public Enum_Completion_Type Completion;
        public List<DailyReport_Station> DR_Station = new List<DailyReport_Station>();

        static readonly string[] WeatherNames = { "آفتابی", "ابری", "بارانی", "برفی", "وزش باد" };

        /// <summary>Reads the day's row, adding it when missing, so that the day is in the database.</summary>
        public DailyReport_Comp(string drId, out bool inDatabase)
        {
            DR_ID = drId;
            DataTable DT = DB_BaseClass.Query("SELECT * FROM [dbo].[DailyReport] WHERE DR_ID = @p0", drId);
            if (DT.Rows.Count > 0)
            {
                DataRow R = DT.Rows[0];
                Weather = (Enum_Weather)Convert.ToInt32(R["Weather"]);
                TempMin = Convert.ToInt32(R["TempMin"]);
                TempMax = Convert.ToInt32(R["TempMax"]);
                Completion = (Enum_Completion_Type)Convert.ToInt32(R["Completion"]);
            }
            else
                iAddUpdate();
            inDatabase = true;
            if (DB_BaseClass.Query("SELECT Station_ID FROM [dbo].[DR_Station] WHERE DR_ID = @p0", drId).Rows.Count > 0)
                for (int i = 0; i < 20; i++)
                    DR_Station.Add(new DailyReport_Station(drId, (Enum_Stations)i));
        }

        public void iAddUpdate()
        {
            DB_BaseClass.Query("DELETE FROM [dbo].[DailyReport] WHERE DR_ID = @p0", DR_ID);
            DB_BaseClass.Query("INSERT INTO [dbo].[DailyReport] (DR_ID, Weather, TempMin, TempMax, Completion) VALUES (@p0, @p1, @p2, @p3, @p4)",
                DR_ID, (int)Weather, TempMin, TempMax, (int)Completion);
        }

        public static string GetWeatherString(Enum_Weather weather)
        {
            return WeatherNames[(int)weather];
        }

        public static string GeneratRandomStr(Random rnd, int length)
        {
            const string chars = "ABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789";
            char[] s = new char[length];
            for (int i = 0; i < length; i++)
                s[i] = chars[rnd.Next(chars.Length)];
            return new string(s);
        }

        /// <summary>The number in a form field; 0 when it is empty.</summary>
        public static int CheckNullityI(string value)
        {
            return string.IsNullOrEmpty(value) ? 0 : Convert.ToInt32(value);
        }

        public static decimal CheckNullityD(string value)
        {
            return string.IsNullOrEmpty(value) ? 0 : Convert.ToDecimal(value);
        }
    }
}
