// Enumerations shared by the pages and the data layer. Values are stored as ints in the database.

public enum Access_Type
{
    // 0 is full access; ReadWrite, Reader_Group and Read_Only may edit; Station and View are limited
    // to reading; the remaining names all mean "no access".
    ReadWrite = 1, Reader_Group = 1, Read_Only = 1,
    Station = 2, View = 2,
    ReportOperator = 3, DisAccess = 3, Inaccessible = 3, NoAccess = 3, No_Access = 3
}

/// <summary>
/// Passed to Log_Class.Log as the part being used, as the TarazJari page does with TarazJari.
/// TarazJari has the value 3, so inserting a name before it would shift every later value.
/// </summary>
public enum Parts_enum
{
    Not_specified, Login_Module, Logout, TarazJari, Users, Project_Progress, HumanResource,
    FinanceAndAccounting, Finance, Statement, Statements, Equipment, Resource, شفاف_سازی
}

/// <summary>
/// Passed to Log_Class.Log together with Parts_enum; the TarazJari page logs View and Save.
/// </summary>
public enum Activity_enum
{
    Logged_In, EnterPage, EnterPart, Logout, View, Show, Save, Add, Set, Update, Report, ENQuery,
    شروع_فعالیت, گزار_ساز_, مشاهده
}

/// <summary>
/// Equipments_Class passes Eqs_Items to the base AddUpdate to name its table.
/// </summary>
public enum Table_Names { WBS, Users, Human_Resource, Eqs_Items, Virtual_Tours, VT_Link }

namespace Project_Management_Information_System1._0
{
    /// <summary>
    /// Lowercased by ChartJS_Class into the Chart.js type, so Pie gives 'pie'.
    /// </summary>
    public enum Chart_Type { doughnut, Pie, Bar }
    public enum HR_Report_Types { Projects, Education, Position }
    /// <summary>
    /// Stored as Station_ID in DR_Station and DR_Items: Station1 to Station16 are 0 to 15 and
    /// Tunnel1 to Tunnel4 are 16 to 19.
    /// </summary>
    public enum Enum_Stations
    {
        Station1, Station2, Station3, Station4, Station5, Station6, Station7, Station8, Station9, Station10,
        Station11, Station12, Station13, Station14, Station15, Station16, Tunnel1, Tunnel2, Tunnel3, Tunnel4
    }
    /// <summary>
    /// Order and count must match the EqNames array in Equipments_Class, which GetEqName indexes by
    /// this value; Project_Names, Owner_Names and Eq_Types must match their arrays in the same way.
    /// </summary>
    public enum Eq_Names
    {
        Loader, Bulldozer, Grader, Excavator, Roller, Crane, Truck, Dumper, Mixer, Pump,
        Compressor, Generator, Drill, Forklift, Tanker, Car, Minibus, Bus, Welder, Other
    }
    public enum Departments_Name
    {
        Management, Planning, Finance, Engineering, Execution, Equipment, HumanResources, Contracts,
        Quality, Safety, Support, IT
    }
    public enum Access_Levels { Administrator, Manager, Expert, Operator }
    public enum Project_Names { Project1, Project2, Project3 }
    public enum Owner_Names { JaltaNo, Estijari, Niroo }
    public enum Eq_Types { Heavy, Generator, Rah, San, Sabok, Tajhizat }
    public enum ENUM_VT_Status { To_Do }
    public enum Enum_Weather { Sunny, Cloudy, Rainy, Snowy, Windy }
    public enum Currency_Unit { Rial, Euro }
    public enum Earned_Type { Statement, Prepayment, Other }
    /// <summary>
    /// Starts at 1, so a report read with no DR_Station row has status 0, which has no name here.
    /// </summary>
    public enum Enum_DR_Status { Registered = 1, Confirmed = 2 }
    public enum Enum_Completion_Type { Partial, Complete }
    public enum HR_Type { Engineers, Paramedic }
    public enum HR_Shift { Nothing }
    public enum Enum_MTR_Type { Rebar, Stone, Beton, Cement }
    public enum Enum_MTR_Unit { Ton, Meter, Cubic }
    public enum Enum_EQ_Type { EQ1, EQ2, EQ3, EQ4, EQ5, EQ6, EQ7, EQ8, EQ9, EQ10, EQ11, EQ12, EQ13 }
    public enum Enum_EQ_Unit { Unit, Cubic }
    public enum Enum_Con_Type { CO1, CO2, CO3, CO4, CO5, CO6, CO7, CO8, CO9, CO10, CO11, CO12, CO13, CO14, CO15, CO16 }
    /// <summary>
    /// Shared as Item_Unit by construction, NazokKari, mechanical and electrical items.
    /// </summary>
    public enum Enum_Con_Unit { Cubic, Kilogram, Unit, Square, SqrMeter, Meter }
    public enum Enum_NK_Type { NK1, NK2, NK3, NK4, NK5, NK6 }
    public enum Enum_Mec_Type { Mec1, Mec2, Mec3, Mec4 }
    public enum Enum_Elec_Type { Elec1, Elec2, Elec3, Elec4 }
}

namespace PMIS_Schedule
{
}
