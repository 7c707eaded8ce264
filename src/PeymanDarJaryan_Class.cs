using System;
using System.Collections.Generic;

public class PeymanDarJaryan_Class
{
    public static PeymanDarJaryan_Class LoadFromExcel(string file, string year) { throw new NotImplementedException(); }
    public static void AddBatchToDB(PeymanDarJaryan_Class items) { throw new NotImplementedException(); }
}
