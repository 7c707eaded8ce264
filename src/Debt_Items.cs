/*
 * Holds one debt returned by Debt_Class.GetDebts: MCode, MTitle and Cost.
 */
using System;
using System.Collections.Generic;

namespace Project_Management_Information_System1._0
{
    public class Debt_Items
    {
        public string MCode, MTitle;
        public decimal Cost;
    }
}
