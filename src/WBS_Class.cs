using System;
using System.Collections.Generic;

namespace Project_Management_Information_System1._0
{
    public class WBS_Class : DB_BaseClass
    {
        public string Code, WBS_ID, Description, Parent_ID, q;
        public int WBS_Level;
        public WBS_Class() { }
        public WBS_Class(string wbsId) { throw new NotImplementedException(); }
        public WBS_Class(string code, string wbsId, int level, string description, string x, string parentId) { throw new NotImplementedException(); }
    }
}
