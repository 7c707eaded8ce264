using System;
using System.Collections.Generic;

namespace Project_Management_Information_System1._0
{
    public class Equipments_Class : DB_BaseClass
    {
        public string Code, User_Code, TDate;
        public Project_Names P_Name;
        public Eq_Names E_Name;
        public Eq_Types E_Type;
        public Owner_Names O_Name;
        public int E_Count;
        public Equipments_Class() { }
        public Equipments_Class(string code, string userCode, string tDate, Project_Names project, Eq_Names name, Eq_Types type, Owner_Names owner, int count) { throw new NotImplementedException(); }
        public static string GetEqName(Eq_Names name) { throw new NotImplementedException(); }
        public static string GetProjectName(Project_Names name) { throw new NotImplementedException(); }
        public static string GetOwnerName(Owner_Names name) { throw new NotImplementedException(); }
        public static string GetEqType(Eq_Types type) { throw new NotImplementedException(); }
        public static List<string> LoadReportDates() { throw new NotImplementedException(); }
        public static List<Equipments_Class> LoadEq(string ticks) { throw new NotImplementedException(); }
        public void AddUpdate() { throw new NotImplementedException(); }
    }
}
