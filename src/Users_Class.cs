/*
 * Maps the Users table to one object per account and turns stored department and level numbers
 * into display names. LoadUser finds a row either by user name and password or by user code and
 * hands the table to Load, which copies each column into a field. Access columns become
 * Access_Type values, and department and level become enums: the same numbers User_Management uses
 * as dropdown values.
 */
using System;
using System.Data;

namespace Project_Management_Information_System1._0
{
    /// <summary>
    /// A row of the Users table: the account, its department and level, and an access per part.
    /// </summary>
    public class Users_Class : DB_BaseClass
    {
        public string User_Code, User_Name, Pass, F_Name, L_Name, ExtraOptionAccess;
        public Departments_Name DP_Name;
        public Access_Levels AccLvl;
        public Access_Type Statements_Mng, EQ_Mng, HR_Mng, Progress_Mng, Financial_Mng, User_Mng, TarazJari_Mng,
            DailyReport_Mng, DashBoard_Mng, Setting_Mng, VirtualTour_Mng, CBS_Mng, WBS_Mng, Contracts_Mng;

        /// <summary>
        /// Indexed by the Departments_Name number, so its 12 names cover values 0 to 11; GetDepName
        /// throws IndexOutOfRangeException for any other value.
        /// </summary>
        static readonly string[] DepNames = { "مدیریت", "برنامه ریزی", "مالی", "مهندسی", "اجرا", "ماشین آلات",
            "منابع انسانی", "قراردادها", "کنترل کیفیت", "ایمنی", "پشتیبانی", "فناوری اطلاعات" };
        /// <summary>
        /// Four names for Access_Levels 0 to 3, indexed the same way by GetAccLvlName.
        /// </summary>
        static readonly string[] AccLvlNames = { "مدیر سیستم", "مدیر", "کارشناس", "کاربر" };

        public static string GetDepName(Departments_Name dep)
        {
            return DepNames[(int)dep];
        }

        public static string GetAccLvlName(Access_Levels level)
        {
            return AccLvlNames[(int)level];
        }

        /// <summary>The user with this name and password; User_Code stays null when there is none.</summary>
        public static Users_Class LoadUser(string userName, string password)
        {
            // A null user name is searched as the empty string; TOP 1 keeps only the first row
            // when several match.
            return Load(Query("SELECT TOP 1 * FROM [dbo].[Users] WHERE User_Name = @p0 AND Pass = @p1", userName ?? "", password));
        }

        public static Users_Class LoadUser(string userCode)
        {
            return Load(Query("SELECT TOP 1 * FROM [dbo].[Users] WHERE User_Code = @p0", userCode ?? ""));
        }

        /// <summary>
        /// With no row, every field keeps its default (strings null, enums 0), so callers can test
        /// User_Code. A NULL text column becomes "" through DBNull.ToString, while a NULL in any
        /// numeric column makes Convert.ToInt32 throw InvalidCastException.
        /// </summary>
        static Users_Class Load(DataTable DT)
        {
            Users_Class U = new Users_Class();
            if (DT.Rows.Count > 0)
            {
                DataRow R = DT.Rows[0];
                U.User_Code = R["User_Code"].ToString();
                U.User_Name = R["User_Name"].ToString();
                U.Pass = R["Pass"].ToString();
                U.F_Name = R["F_Name"].ToString();
                U.L_Name = R["L_Name"].ToString();
                U.DP_Name = (Departments_Name)Convert.ToInt32(R["Department"]);
                U.AccLvl = (Access_Levels)Convert.ToInt32(R["AccLvl"]);
                U.CBS_Mng = (Access_Type)Convert.ToInt32(R["CBS_Mng"]);
                U.WBS_Mng = (Access_Type)Convert.ToInt32(R["WBS_Mng"]);
                U.Statements_Mng = (Access_Type)Convert.ToInt32(R["Statements_Mng"]);
                U.EQ_Mng = (Access_Type)Convert.ToInt32(R["EQ_Mng"]);
                U.HR_Mng = (Access_Type)Convert.ToInt32(R["HR_Mng"]);
                U.Contracts_Mng = (Access_Type)Convert.ToInt32(R["Contracts_Mng"]);
                U.Progress_Mng = (Access_Type)Convert.ToInt32(R["Progress_Mng"]);
                U.Financial_Mng = (Access_Type)Convert.ToInt32(R["Financial_Mng"]);
                U.User_Mng = (Access_Type)Convert.ToInt32(R["User_Mng"]);
                U.DashBoard_Mng = (Access_Type)Convert.ToInt32(R["DashBoard_Mng"]);
                U.TarazJari_Mng = (Access_Type)Convert.ToInt32(R["TarazJari_Mng"]);
                U.Setting_Mng = (Access_Type)Convert.ToInt32(R["Setting_Mng"]);
                U.DailyReport_Mng = (Access_Type)Convert.ToInt32(R["DailyReport_Mng"]);
                U.ExtraOptionAccess = R["ExtraOptionAccess"].ToString();
                U.VirtualTour_Mng = (Access_Type)Convert.ToInt32(R["VirtualTour_Mng"]);
            }
            return U;
        }
    }
}
