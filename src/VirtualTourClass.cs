using System;
using System.Collections.Generic;

namespace Project_Management_Information_System1._0
{
    public class VirtualTourClass : DB_BaseClass
    {
        public string VT_ID, FileName, Title, Description, VT_Date, VT_PosID;
        public Enum_Stations VT_Station;
        public decimal[] VT_Position, File_WH;
        public ENUM_VT_Status VT_Status;
        public int IsDefault, RN;
        public VirtualTourClass() { }
        public VirtualTourClass(string id) { throw new NotImplementedException(); }
        public static List<VirtualTourClass> LoadVTsLatest(Enum_Stations station) { throw new NotImplementedException(); }
        public static List<VirtualTourClass> LoadVTByPosID(string posId) { throw new NotImplementedException(); }
        public static List<VirtualTourClass> LoadVTs(string filter) { throw new NotImplementedException(); }
        public static string GetDefaultPID(Enum_Stations station) { throw new NotImplementedException(); }
    }
}
