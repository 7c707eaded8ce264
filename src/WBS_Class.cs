using System;
using System.Data;

namespace Project_Management_Information_System1._0
{
    /// <summary>
    /// An item of the work breakdown structure (table WBS).
    /// </summary>
    public class WBS_Class : DB_BaseClass
    {
        public string WBS_ID, Description, CBS_Count;
        public int WBS_Level;

        public WBS_Class() { }

        /// <summary>Loads the item with this WBS_ID.</summary>
        public WBS_Class(string wbsId)
        {
            DataRow R = Query("SELECT TOP 1 * FROM [dbo].[WBS] WHERE WBS_ID = @p0", wbsId).Rows[0];
            WBS_ID = R["WBS_ID"].ToString();
            WBS_Level = Convert.ToInt32(R["WBS_Level"]);
            Description = R["Description"].ToString();
        }

        /// <summary>An item from the columns of a WBS row, in their order.</summary>
        public WBS_Class(string code, string wbsId, int level, string description, string weight, string parentId)
        {
            WBS_ID = wbsId;
            WBS_Level = level;
            Description = description;
        }
    }
}
