/*
 * Holds one cost item: ID, ITitle, ICode and ICost, with no behaviour of its own.
 */
using System;
using System.Collections.Generic;

namespace Project_Management_Information_System1._0
{
    public class Cost_Items
    {
        public int ID;
        public string ITitle, ICode;
        public decimal ICost;
    }
}
