using System;
using System.Collections.Generic;

namespace Project_Management_Information_System1._0
{
    public class TarazJari_Class
    {
        public static TarazJari_Class LoadFromExcel(string path, string sheetName, string date) { throw new NotImplementedException(); }
        public static int AddBatchToDB(TarazJari_Class items, string userCode) { throw new NotImplementedException(); }
    }
}
