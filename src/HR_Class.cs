using System;
using System.Collections.Generic;

namespace Project_Management_Information_System1._0
{
    public class HR_Class : DB_BaseClass
    {
        public string Code, User_Code, TDate;
        public int Line2, Line3, Data1, Rasmi, Gharardaadi, Vazife, Saati, Edu_PhD, Edu_Master, Edu_Bachelor, Edu_Diploma, Edu_Cycle;
        public HR_Class() { }
        public HR_Class(string code) { throw new NotImplementedException(); }
        public static List<HR_Class> LoadHR(string fromTDate, string toTDate) { throw new NotImplementedException(); }
    }
}
