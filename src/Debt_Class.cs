using System;
using System.Collections.Generic;

namespace Project_Management_Information_System1._0
{
    public class Debt_Class
    {
        public static List<Debt_Items> GetDebts(string tDate) { throw new NotImplementedException(); }
    }
}
