using System;
using System.Collections.Generic;

namespace Project_Management_Information_System1._0
{
    public class TarazMabna_Class
    {
        public static TarazMabna_Class LoadFromExcel(string path) { throw new NotImplementedException(); }
        public static void AddBatchToDB(TarazMabna_Class items) { throw new NotImplementedException(); }
    }
}
