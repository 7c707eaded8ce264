using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Project_Management_Information_System1._0
{
    /// <summary>
    /// A row of the VT_Link table: an area of a view (Coords "left!top!width!height") that leads to a
    /// position (Target_ID holds its VT_PosID).
    /// </summary>
    public class VT_LinkClass : DB_BaseClass
    {
        public string WVT_ID, VT_ID, Target_ID, Description;
        public decimal[] Coords;

        /// <summary>The view's links, each leading to the latest view of its target position.</summary>
        public static List<VT_LinkClass> LoadLinksLatest(string vtId)
        {
            List<VT_LinkClass> Links = LoadLinks(vtId);
            foreach (VT_LinkClass L in Links)
                L.Target_ID = VirtualTourClass.LoadVTByPosID(L.Target_ID).Select(v => v.VT_ID).LastOrDefault() ?? L.Target_ID;
            return Links;
        }

        public static List<VT_LinkClass> LoadLinks(string vtId)
        {
            return Query("SELECT * FROM [dbo].[VT_Link] WHERE VT_ID = @p0 ORDER BY WVT_ID", vtId).Rows.Cast<DataRow>().Select(R => new VT_LinkClass
            {
                WVT_ID = R["WVT_ID"].ToString(),
                VT_ID = R["VT_ID"].ToString(),
                Target_ID = R["Target_ID"].ToString(),
                Description = R["Description"].ToString(),
                Coords = R["Coords"].ToString().Split('!').Select(Convert.ToDecimal).ToArray()
            }).ToList();
        }
    }
}
