/*
 * Loads and saves one station's daily report. The constructor reads the station's status row into
 * myStation and myWorkDescription, then spreads each DR_Items row into one of seven part holders
 * by its Part number. Each holder keeps parallel lists in which index i of every list describes
 * the same item. Callers add or change items in those lists and call AddUpdateAllParts, which
 * flattens the holders back into rows, deletes what is stored for the report and station, writes
 * the status row through myStation and inserts the items in one statement.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Project_Management_Information_System1._0
{
    /// <summary>
    /// A station's report of a day: its status and description (table DR_Station) and the items of its
    /// parts (table DR_Items, one row per part and type). The constructor reads what is stored.
    /// </summary>
    public class DailyReport_Station
    {
        /// <summary>
        /// Report key; together with myStations it keys every row this class reads, deletes or
        /// writes.
        /// </summary>
        public string DR_ID;
        /// <summary>
        /// Stored as its int value in Station_ID, so Tunnel1 is stored as 16.
        /// </summary>
        public Enum_Stations myStations;
        public DR_StationInfo myStation = new DR_StationInfo();
        public DR_HR myHR = new DR_HR();
        public DR_Materials myMaterials = new DR_Materials();
        public DR_Equipments myEquipments = new DR_Equipments();
        public DR_Construction myConstruction = new DR_Construction();
        public DR_NazokKari myNazokKari = new DR_NazokKari();
        public DR_Mechanical myMechanical = new DR_Mechanical();
        public DR_Electrical myElectrical = new DR_Electrical();
        /// <summary>
        /// Filled from the WD_ID and Description columns of DR_Station, not from a table of its
        /// own.
        /// </summary>
        public DR_WorkDescription myWorkDescription = new DR_WorkDescription();

        public DailyReport_Station(string drId, Enum_Stations station)
        {
            DR_ID = drId;
            myStations = station;
            // Must be set before saving, because iAddUpdate reaches DR_ID, myStations and
            // myWorkDescription only through Owner.
            myStation.Owner = this;
            DataTable DT = DB_BaseClass.Query("SELECT * FROM [dbo].[DR_Station] WHERE DR_ID = @p0 AND Station_ID = @p1", drId, (int)station);
            // With no stored row the status stays the default 0, which is not a named
            // Enum_DR_Status value, and the dates and users stay null.
            if (DT.Rows.Count > 0)
            {
                DataRow R = DT.Rows[0];
                myStation.DR_Status = (Enum_DR_Status)Convert.ToInt32(R["DR_Status"]);
                myStation.CreateDate = R["CreateDate"].ToString();
                myStation.CreateUser = R["CreateUser"].ToString();
                myStation.LastModifiedDate = R["LastModifiedDate"].ToString();
                myStation.LastModifiedUser = R["LastModifiedUser"].ToString();
                myWorkDescription.WD_ID = R["WD_ID"].ToString();
                myWorkDescription.Description = R["Description"].ToString();
            }
            // Each row is one item. Part picks its holder, and one value is added to every list of
            // that holder so the indexes stay aligned.
            foreach (DataRow R in DB_BaseClass.Query("SELECT * FROM [dbo].[DR_Items] WHERE DR_ID = @p0 AND Station_ID = @p1", drId, (int)station).Rows)
            {
                string id = R["Item_ID"].ToString();
                // Item_Unit holds the shift for HR rows and the unit for all other parts.
                int type = Convert.ToInt32(R["Item_Type"]), unit = Convert.ToInt32(R["Item_Unit"]);
                decimal today = Convert.ToDecimal(R["Today"]), cum = Convert.ToDecimal(R["Cum"]), total = Convert.ToDecimal(R["Total"]);
                // Parts 0 to 6 are HR, materials, equipment, construction, NazokKari, mechanical
                // and electrical; any other Part value is skipped.
                switch (Convert.ToInt32(R["Part"]))
                {
                    // HR and equipment counts are ints, so the decimal columns are truncated
                    // toward zero (2.7 becomes 2), and Total is not read for parts 0 to 2.
                    case 0: myHR.HR_ID.Add(id); myHR.HR_Types.Add((HR_Type)type); myHR.HR_Shifts.Add((HR_Shift)unit); myHR.HR_Today.Add((int)today); myHR.HR_Cum.Add((int)cum); break;
                    case 1: myMaterials.MTR_ID.Add(id); myMaterials.MTR_Type.Add((Enum_MTR_Type)type); myMaterials.MTR_Unit.Add((Enum_MTR_Unit)unit); myMaterials.MTR_Today.Add(today); myMaterials.MTR_Cum.Add(cum); break;
                    case 2: myEquipments.EQ_ID.Add(id); myEquipments.EQ_Type.Add((Enum_EQ_Type)type); myEquipments.EQ_Unit.Add((Enum_EQ_Unit)unit); myEquipments.EQ_Today.Add((int)today); myEquipments.EQ_Cum.Add((int)cum); break;
                    case 3: myConstruction.Con_ID.Add(id); myConstruction.Con_Type.Add((Enum_Con_Type)type); myConstruction.Con_Unit.Add((Enum_Con_Unit)unit); myConstruction.Con_Today.Add(today); myConstruction.Con_Cum.Add(cum); myConstruction.Con_Total.Add(total); break;
                    case 4: myNazokKari.NK_ID.Add(id); myNazokKari.NK_Type.Add((Enum_NK_Type)type); myNazokKari.NK_Unit.Add((Enum_Con_Unit)unit); myNazokKari.NK_Today.Add(today); myNazokKari.NK_Cum.Add(cum); myNazokKari.NK_Total.Add(total); break;
                    case 5: myMechanical.Mec_ID.Add(id); myMechanical.Mec_Type.Add((Enum_Mec_Type)type); myMechanical.Mec_Unit.Add((Enum_Con_Unit)unit); myMechanical.Mec_Today.Add(today); myMechanical.Mec_Cum.Add(cum); myMechanical.Mec_Total.Add(total); break;
                    case 6: myElectrical.Elec_ID.Add(id); myElectrical.Elec_Type.Add((Enum_Elec_Type)type); myElectrical.Elec_Unit.Add((Enum_Con_Unit)unit); myElectrical.Elec_Today.Add(today); myElectrical.Elec_Cum.Add(cum); myElectrical.Elec_Total.Add(total); break;
                }
            }
        }

        /// <summary>
        /// Replaces the stored report of the station by this one. Items are keyed by part and type: an item
        /// added after one of the same type (a form's figure after the stored one) takes its place.
        /// </summary>
        public void AddUpdateAllParts()
        {
            // Built from the in-memory lists before anything is deleted. Each entry holds Part,
            // Item_ID, type, unit, Today, Cum and Total, in that order.
            List<object[]> items = new List<object[]>();
            // HR, materials and equipment have no total, so -1 is stored in Total for them.
            for (int i = 0; i < myHR.HR_ID.Count; i++)
                items.Add(new object[] { 0, myHR.HR_ID[i], (int)myHR.HR_Types[i], (int)myHR.HR_Shifts[i], myHR.HR_Today[i], myHR.HR_Cum[i], -1 });
            for (int i = 0; i < myMaterials.MTR_ID.Count; i++)
                items.Add(new object[] { 1, myMaterials.MTR_ID[i], (int)myMaterials.MTR_Type[i], (int)myMaterials.MTR_Unit[i], myMaterials.MTR_Today[i], myMaterials.MTR_Cum[i], -1 });
            for (int i = 0; i < myEquipments.EQ_ID.Count; i++)
                items.Add(new object[] { 2, myEquipments.EQ_ID[i], (int)myEquipments.EQ_Type[i], (int)myEquipments.EQ_Unit[i], myEquipments.EQ_Today[i], myEquipments.EQ_Cum[i], -1 });
            for (int i = 0; i < myConstruction.Con_ID.Count; i++)
                items.Add(new object[] { 3, myConstruction.Con_ID[i], (int)myConstruction.Con_Type[i], (int)myConstruction.Con_Unit[i], myConstruction.Con_Today[i], myConstruction.Con_Cum[i], myConstruction.Con_Total[i] });
            for (int i = 0; i < myNazokKari.NK_ID.Count; i++)
                items.Add(new object[] { 4, myNazokKari.NK_ID[i], (int)myNazokKari.NK_Type[i], (int)myNazokKari.NK_Unit[i], myNazokKari.NK_Today[i], myNazokKari.NK_Cum[i], myNazokKari.NK_Total[i] });
            for (int i = 0; i < myMechanical.Mec_ID.Count; i++)
                items.Add(new object[] { 5, myMechanical.Mec_ID[i], (int)myMechanical.Mec_Type[i], (int)myMechanical.Mec_Unit[i], myMechanical.Mec_Today[i], myMechanical.Mec_Cum[i], myMechanical.Mec_Total[i] });
            for (int i = 0; i < myElectrical.Elec_ID.Count; i++)
                items.Add(new object[] { 6, myElectrical.Elec_ID[i], (int)myElectrical.Elec_Type[i], (int)myElectrical.Elec_Unit[i], myElectrical.Elec_Today[i], myElectrical.Elec_Cum[i], myElectrical.Elec_Total[i] });

            // Clears the station's status row and items so that only what is inserted below
            // remains.
            DeleteAllParts();
            // iAddUpdate deletes the status row again before inserting it, so it can also be
            // called without DeleteAllParts.
            myStation.iAddUpdate();
            List<string> rows = new List<string>();
            List<object> values = new List<object>();
            // Items are keyed by Part and type, for example "3-5" for construction type CO6. The
            // dash keeps "1-15" apart from "11-5". Last() keeps the final item of each key in list
            // order, so if two CO6 items are present the later one is saved and the earlier one
            // dropped.
            foreach (object[] r in items.GroupBy(r => r[0] + "-" + r[2]).Select(g => g.Last()))
            {
                // Each row takes the next nine parameter names, matching the positions of its
                // values in values: the first row uses @p0 to @p8, the second @p9 to @p17.
                rows.Add("(" + string.Join(",", Enumerable.Range(values.Count, 9).Select(i => "@p" + i)) + ")");
                // Values follow the column list of the INSERT below, and Today, Cum and Total are
                // sent as doubles whether they came from int or decimal lists.
                values.AddRange(new object[] { r[1], DR_ID, (int)myStations, r[0], r[2], r[3], Convert.ToDouble(r[4]), Convert.ToDouble(r[5]), Convert.ToDouble(r[6]) });
            }
            // With no items only the status row is written, and no INSERT with an empty VALUES
            // list is sent.
            if (rows.Count > 0)
                DB_BaseClass.Query("INSERT INTO [dbo].[DR_Items] (Item_ID, DR_ID, Station_ID, Part, Item_Type, Item_Unit, Today, Cum, Total) VALUES "
                    + string.Join(",", rows), values.ToArray());
        }

        /// <summary>
        /// Removes the station's status row and all of its items for DR_ID; AddUpdateAllParts calls
        /// it before writing.
        /// </summary>
        public void DeleteAllParts()
        {
            DB_BaseClass.Query("DELETE FROM [dbo].[DR_Station] WHERE DR_ID = @p0 AND Station_ID = @p1", DR_ID, (int)myStations);
            DB_BaseClass.Query("DELETE FROM [dbo].[DR_Items] WHERE DR_ID = @p0 AND Station_ID = @p1", DR_ID, (int)myStations);
        }
    }

    /// <summary>The status row of a station's report; it also holds the report's work description.</summary>
    public class DR_StationInfo
    {
        public Enum_DR_Status DR_Status;
        public string CreateDate, CreateUser, LastModifiedDate, LastModifiedUser;
        /// <summary>
        /// Set by the DailyReport_Station constructor; iAddUpdate reads the keys and the work
        /// description through it.
        /// </summary>
        internal DailyReport_Station Owner;

        /// <summary>
        /// Delete then insert, so repeated calls keep one status row per report and station, and
        /// the row carries the work description too.
        /// </summary>
        public void iAddUpdate()
        {
            DB_BaseClass.Query("DELETE FROM [dbo].[DR_Station] WHERE DR_ID = @p0 AND Station_ID = @p1", Owner.DR_ID, (int)Owner.myStations);
            DB_BaseClass.Query("INSERT INTO [dbo].[DR_Station] (DR_ID, Station_ID, DR_Status, CreateDate, CreateUser, LastModifiedDate, LastModifiedUser, WD_ID, Description) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8)",
                Owner.DR_ID, (int)Owner.myStations, (int)DR_Status, CreateDate, CreateUser, LastModifiedDate, LastModifiedUser, Owner.myWorkDescription.WD_ID, Owner.myWorkDescription.Description);
        }
    }

    /// <summary>
    /// Parallel lists: HR_ID[i], HR_Types[i], HR_Shifts[i], HR_Today[i] and HR_Cum[i] form one
    /// item. AddUpdateAllParts indexes all of them up to HR_ID.Count, so the other lists must be at
    /// least as long.
    /// </summary>
    public class DR_HR
    {
        public List<string> HR_ID = new List<string>();
        public List<HR_Type> HR_Types = new List<HR_Type>();
        public List<HR_Shift> HR_Shifts = new List<HR_Shift>();
        public List<int> HR_Today = new List<int>(), HR_Cum = new List<int>();
    }

    /// <summary>
    /// Same parallel-list layout as DR_HR, with decimal quantities and MTR_Unit as the unit.
    /// </summary>
    public class DR_Materials
    {
        public List<string> MTR_ID = new List<string>();
        public List<Enum_MTR_Type> MTR_Type = new List<Enum_MTR_Type>();
        public List<Enum_MTR_Unit> MTR_Unit = new List<Enum_MTR_Unit>();
        public List<decimal> MTR_Today = new List<decimal>(), MTR_Cum = new List<decimal>();
    }

    /// <summary>
    /// Same parallel-list layout as DR_HR, with counts held as ints.
    /// </summary>
    public class DR_Equipments
    {
        public List<string> EQ_ID = new List<string>();
        public List<Enum_EQ_Type> EQ_Type = new List<Enum_EQ_Type>();
        public List<Enum_EQ_Unit> EQ_Unit = new List<Enum_EQ_Unit>();
        public List<int> EQ_Today = new List<int>(), EQ_Cum = new List<int>();
    }

    /// <summary>
    /// Same parallel-list layout as DR_HR plus Con_Total; this holder and the three below are the
    /// only parts whose total is saved.
    /// </summary>
    public class DR_Construction
    {
        public List<string> Con_ID = new List<string>();
        public List<Enum_Con_Type> Con_Type = new List<Enum_Con_Type>();
        public List<Enum_Con_Unit> Con_Unit = new List<Enum_Con_Unit>();
        public List<decimal> Con_Today = new List<decimal>(), Con_Cum = new List<decimal>(), Con_Total = new List<decimal>();
    }

    /// <summary>
    /// Same layout as DR_Construction, using Enum_Con_Unit for its units.
    /// </summary>
    public class DR_NazokKari
    {
        public List<string> NK_ID = new List<string>();
        public List<Enum_NK_Type> NK_Type = new List<Enum_NK_Type>();
        public List<Enum_Con_Unit> NK_Unit = new List<Enum_Con_Unit>();
        public List<decimal> NK_Today = new List<decimal>(), NK_Cum = new List<decimal>(), NK_Total = new List<decimal>();
    }

    /// <summary>
    /// Same layout as DR_Construction, using Enum_Con_Unit for its units.
    /// </summary>
    public class DR_Mechanical
    {
        public List<string> Mec_ID = new List<string>();
        public List<Enum_Mec_Type> Mec_Type = new List<Enum_Mec_Type>();
        public List<Enum_Con_Unit> Mec_Unit = new List<Enum_Con_Unit>();
        public List<decimal> Mec_Today = new List<decimal>(), Mec_Cum = new List<decimal>(), Mec_Total = new List<decimal>();
    }

    /// <summary>
    /// Same layout as DR_Construction, using Enum_Con_Unit for its units.
    /// </summary>
    public class DR_Electrical
    {
        public List<string> Elec_ID = new List<string>();
        public List<Enum_Elec_Type> Elec_Type = new List<Enum_Elec_Type>();
        public List<Enum_Con_Unit> Elec_Unit = new List<Enum_Con_Unit>();
        public List<decimal> Elec_Today = new List<decimal>(), Elec_Cum = new List<decimal>(), Elec_Total = new List<decimal>();
    }

    /// <summary>
    /// Saved in the DR_Station row, not in DR_Items.
    /// </summary>
    public class DR_WorkDescription
    {
        public string WD_ID, Description;
    }
}
