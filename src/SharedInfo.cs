/// <summary>
/// What the pages know of the signed-in user; Login stores it in Session["SI"].
/// </summary>
public class SharedInfo
{
    public string User_FullName;
    public string User_Name;
    public string ExtraAccessOption;
    public Access_Type DailyReport, Equipment, Finance, Human_Resource, Project_Progress, Statement_J, Statement_M,
        TarazJari, Users, VirtualTour, DashBoard, Setting;
}
