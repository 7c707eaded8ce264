using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Project_Management_Information_System1._0
{
    /// <summary>
    /// A row of the VirtualTours table: one panorama view, taken at a position (VT_PosID) of a station's map.
    /// </summary>
    public class VirtualTourClass : DB_BaseClass
    {
        public string VT_ID, FileName, Title, Description, VT_Date, VT_PosID;
        public Enum_Stations VT_Station;
        public decimal[] VT_Position, File_WH;
        public ENUM_VT_Status VT_Status;
        public int IsDefault, RN;
        public VirtualTourClass() { }

        /// <summary>The view with this id; VT_ID stays null when there is none.</summary>
        public VirtualTourClass(string id)
        {
            foreach (DataRow R in Rows("WHERE VT_ID = @p0", id))
                Read(R);
        }

        /// <summary>The latest view of each position of the station.</summary>
        public static List<VirtualTourClass> LoadVTsLatest(Enum_Stations station)
        {
            return Load("WHERE Station_ID = @p0", (int)station).GroupBy(v => v.VT_PosID).Select(g => g.Last()).ToList();
        }

        /// <summary>The views of a position, oldest first, numbered by RN from 1.</summary>
        public static List<VirtualTourClass> LoadVTByPosID(string posId)
        {
            List<VirtualTourClass> VTs = Load("WHERE VT_PosID = @p0", posId);
            for (int i = 0; i < VTs.Count; i++)
                VTs[i].RN = i + 1;
            return VTs;
        }

        /// <summary>All views, or those of the station number given.</summary>
        public static List<VirtualTourClass> LoadVTs(string station)
        {
            return station == null ? Load("") : Load("WHERE Station_ID = @p0", station);
        }

        /// <summary>The id of the station's default view (null when it has none).</summary>
        public static string GetDefaultPID(Enum_Stations station)
        {
            return Load("WHERE IsDefault = 1 AND Station_ID = @p0", (int)station).Select(v => v.VT_ID).FirstOrDefault();
        }

        static List<VirtualTourClass> Load(string where, params object[] p)
        {
            return Rows(where, p).Select(R => { VirtualTourClass VT = new VirtualTourClass(); VT.Read(R); return VT; }).ToList();
        }

        static IEnumerable<DataRow> Rows(string where, params object[] p)
        {
            return Query("SELECT * FROM [dbo].[VirtualTours] " + where + " ORDER BY VT_Date, VT_ID", p).Rows.Cast<DataRow>();
        }

        void Read(DataRow R)
        {
            VT_ID = R["VT_ID"].ToString();
            FileName = R["FileName"].ToString();
            Title = R["Title"].ToString();
            Description = R["Description"].ToString();
            VT_Station = (Enum_Stations)Convert.ToInt32(R["Station_ID"]);
            VT_Date = R["VT_Date"].ToString();
            VT_Position = R["VT_Position"].ToString().Split('!').Select(Convert.ToDecimal).ToArray();
            VT_Status = (ENUM_VT_Status)Convert.ToInt32(R["VT_Status"]);
            File_WH = R["File_WH"].ToString().Split('!').Select(Convert.ToDecimal).ToArray();
            IsDefault = Convert.ToInt32(R["IsDefault"]);
            VT_PosID = R["VT_PosID"].ToString();
        }
    }
}
