using System;
using System.Collections.Generic;

namespace Project_Management_Information_System1._0
{
    public class VT_LinkClass : DB_BaseClass
    {
        public string WVT_ID, VT_ID, Target_ID, Description;
        public decimal[] Coords;
        public static List<VT_LinkClass> LoadLinksLatest(string vtId) { throw new NotImplementedException(); }
        public static List<VT_LinkClass> LoadLinks(string vtId) { throw new NotImplementedException(); }
    }
}
