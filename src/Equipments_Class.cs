/*
 * Maps equipment report items between Eqs_Items rows and objects. Reading goes through the static
 * loaders, which call the base Query with @p0 parameters. Writing goes through AddUpdate, which
 * hands the fields to the base AddUpdate as strings, with every enum turned into its int. The Get
 * helpers turn the enums into the display names shown on the pages.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;

namespace Project_Management_Information_System1._0
{
    /// <summary>
    /// A row of Eqs_Items: how many of one equipment a project had on a report date (TDate, in ticks).
    /// </summary>
    public class Equipments_Class : DB_BaseClass
    {
        public string Code, User_Code, TDate;
        public Project_Names P_Name;
        public Eq_Names E_Name;
        public Eq_Types E_Type;
        public Owner_Names O_Name;
        public int E_Count;

        /// <summary>
        /// Display names indexed by the enum's int value; each array must keep the order and length
        /// of its enum (20 names for Eq_Names, then 3, 3 and 6 for the others).
        /// </summary>
        static readonly string[] EqNames = { "لودر", "بولدوزر", "گریدر", "بیل مکانیکی", "غلتک", "جرثقیل", "کامیون", "دامپر",
            "میکسر", "پمپ", "کمپرسور", "ژنراتور", "دستگاه حفاری", "لیفتراک", "تانکر", "سواری", "مینی بوس", "اتوبوس", "دستگاه جوش", "سایر" };
        static readonly string[] ProjectNames = { "پروژه 1", "پروژه 2", "پروژه 3" };
        static readonly string[] OwnerNames = { "جلتانو", "استیجاری", "نیرو" };
        static readonly string[] EqTypes = { "ماشین آلات سنگین", "مولد برق", "راهسازی", "خودروی سنگین", "خودروی سبک", "تجهیزات" };

        public Equipments_Class() { }

        public Equipments_Class(string code, string userCode, string tDate, Project_Names project, Eq_Names name, Eq_Types type, Owner_Names owner, int count)
        {
            Code = code;
            User_Code = userCode;
            TDate = tDate;
            P_Name = project;
            E_Name = name;
            E_Type = type;
            O_Name = owner;
            E_Count = count;
        }

        /// <summary>
        /// A value outside the array, such as an int of 20 or more cast to Eq_Names, throws
        /// IndexOutOfRangeException.
        /// </summary>
        public static string GetEqName(Eq_Names name)
        {
            return EqNames[(int)name];
        }

        public static string GetProjectName(Project_Names name)
        {
            return ProjectNames[(int)name];
        }

        public static string GetOwnerName(Owner_Names name)
        {
            return OwnerNames[(int)name];
        }

        public static string GetEqType(Eq_Types type)
        {
            return EqTypes[(int)type];
        }

        /// <summary>The report dates (yyyy/MM/dd), oldest first.</summary>
        public static List<string> LoadReportDates()
        {
            List<string> L = new List<string>();
            // Ticks are turned back into a DateTime, and invariant culture keeps the slashes and
            // the Gregorian calendar whatever the server culture is.
            foreach (DataRow R in Query("SELECT DISTINCT TDate FROM [dbo].[Eqs_Items] ORDER BY TDate").Rows)
                L.Add(new DateTime(Convert.ToInt64(R["TDate"])).ToString("yyyy/MM/dd", CultureInfo.InvariantCulture));
            return L;
        }

        /// <summary>The items of the report date given in ticks, in the order they were added.</summary>
        public static List<Equipments_Class> LoadEq(string ticks)
        {
            List<Equipments_Class> L = new List<Equipments_Class>();
            // ticks is compared with TDate as stored, so it must be the tick string itself, not a
            // yyyy/MM/dd date returned by LoadReportDates.
            foreach (DataRow R in Query("SELECT * FROM [dbo].[Eqs_Items] WHERE TDate = @p0 ORDER BY Code", ticks).Rows)
                L.Add(new Equipments_Class(R["Code"].ToString(), R["User_Code"].ToString(), R["TDate"].ToString(),
                    (Project_Names)Convert.ToInt32(R["P_Name"]), (Eq_Names)Convert.ToInt32(R["E_Name"]),
                    (Eq_Types)Convert.ToInt32(R["E_Type"]), (Owner_Names)Convert.ToInt32(R["O_Name"]), Convert.ToInt32(R["E_Count"])));
            return L;
        }

        /// <summary>Writes this item under its Code: replaces the row when it exists, adds it otherwise.</summary>
        public void AddUpdate()
        {
            // Values go in the order Code, User_Code, TDate, P_Name, E_Name, E_Type, O_Name,
            // E_Count, with enums as their ints; for example, Eq_Names.Crane is sent as "5".
            AddUpdate(Table_Names.Eqs_Items, new[] { Code, User_Code, TDate, ((int)P_Name).ToString(), ((int)E_Name).ToString(),
                ((int)E_Type).ToString(), ((int)O_Name).ToString(), E_Count.ToString() });
        }
    }
}
