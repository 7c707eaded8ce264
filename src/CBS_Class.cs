using System;
using System.Collections.Generic;

namespace Project_Management_Information_System1._0
{
    public class CBS_Class
    {
        public string Code, Cost_Code, Description, WBS_ID;
        public decimal Last_Cost, Cum_Cost;
        public int CBS_Level;
    }
}
