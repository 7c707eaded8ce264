using System;
using System.Collections.Generic;

namespace Project_Management_Information_System1._0
{
    public class DailyReport_Station
    {
        public string DR_ID;
        public Enum_Stations myStations;
        public DR_StationInfo myStation = new DR_StationInfo();
        public DR_HR myHR = new DR_HR();
        public DR_Materials myMaterials = new DR_Materials();
        public DR_Equipments myEquipments = new DR_Equipments();
        public DR_Construction myConstruction = new DR_Construction();
        public DR_NazokKari myNazokKari = new DR_NazokKari();
        public DR_Mechanical myMechanical = new DR_Mechanical();
        public DR_Electrical myElectrical = new DR_Electrical();
        public DR_WorkDescription myWorkDescription = new DR_WorkDescription();
        public DailyReport_Station(string drId, Enum_Stations station) { DR_ID = drId; myStations = station; }
        public void AddUpdateAllParts() { throw new NotImplementedException(); }
        public void DeleteAllParts() { throw new NotImplementedException(); }
    }

    public class DR_StationInfo
    {
        public Enum_DR_Status DR_Status;
        public string CreateDate, CreateUser, LastModifiedDate, LastModifiedUser;
        public void iAddUpdate() { throw new NotImplementedException(); }
    }

    public class DR_HR
    {
        public List<string> HR_ID = new List<string>();
        public List<HR_Type> HR_Types = new List<HR_Type>();
        public List<HR_Shift> HR_Shifts = new List<HR_Shift>();
        public List<int> HR_Today = new List<int>(), HR_Cum = new List<int>();
    }

    public class DR_Materials
    {
        public List<string> MTR_ID = new List<string>();
        public List<Enum_MTR_Type> MTR_Type = new List<Enum_MTR_Type>();
        public List<Enum_MTR_Unit> MTR_Unit = new List<Enum_MTR_Unit>();
        public List<decimal> MTR_Today = new List<decimal>(), MTR_Cum = new List<decimal>();
    }

    public class DR_Equipments
    {
        public List<string> EQ_ID = new List<string>();
        public List<Enum_EQ_Type> EQ_Type = new List<Enum_EQ_Type>();
        public List<Enum_EQ_Unit> EQ_Unit = new List<Enum_EQ_Unit>();
        public List<int> EQ_Today = new List<int>(), EQ_Cum = new List<int>();
    }

    public class DR_Construction
    {
        public List<string> Con_ID = new List<string>();
        public List<Enum_Con_Type> Con_Type = new List<Enum_Con_Type>();
        public List<Enum_Con_Unit> Con_Unit = new List<Enum_Con_Unit>();
        public List<decimal> Con_Today = new List<decimal>(), Con_Cum = new List<decimal>(), Con_Total = new List<decimal>();
    }

    public class DR_NazokKari
    {
        public List<string> NK_ID = new List<string>();
        public List<Enum_NK_Type> NK_Type = new List<Enum_NK_Type>();
        public List<Enum_Con_Unit> NK_Unit = new List<Enum_Con_Unit>();
        public List<decimal> NK_Today = new List<decimal>(), NK_Cum = new List<decimal>(), NK_Total = new List<decimal>();
    }

    public class DR_Mechanical
    {
        public List<string> Mec_ID = new List<string>();
        public List<Enum_Mec_Type> Mec_Type = new List<Enum_Mec_Type>();
        public List<Enum_Con_Unit> Mec_Unit = new List<Enum_Con_Unit>();
        public List<decimal> Mec_Today = new List<decimal>(), Mec_Cum = new List<decimal>(), Mec_Total = new List<decimal>();
    }

    public class DR_Electrical
    {
        public List<string> Elec_ID = new List<string>();
        public List<Enum_Elec_Type> Elec_Type = new List<Enum_Elec_Type>();
        public List<Enum_Con_Unit> Elec_Unit = new List<Enum_Con_Unit>();
        public List<decimal> Elec_Today = new List<decimal>(), Elec_Cum = new List<decimal>(), Elec_Total = new List<decimal>();
    }

    public class DR_WorkDescription
    {
        public string WD_ID, Description;
    }
}
