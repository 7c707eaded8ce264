using System;

namespace Project_Management_Information_System1._0
{
    /// <summary>A row of Statement_Justified: a justified statement and its four stages, as Statement_Main.</summary>
    public class Statement_Justified
    {
        public string Code, Statement_Date, User_Code;
        public string In_Progress_Date = "", In_Progress_Number = "";
        public decimal In_Progress_Rial, In_Progress_Euro, In_Progress_Rial_C, In_Progress_Euro_C;
        public string Consultant_Sent_Date = "", Consultant_Sent_Number = "";
        public decimal Consultant_Sent_Rial, Consultant_Sent_Euro, Consultant_Sent_Rial_C, Consultant_Sent_Euro_C;
        public string Consultant_Confirmed_Date = "", Consultant_Confirmed_Number = "";
        public decimal Consultant_Confirmed_Rial, Consultant_Confirmed_Euro, Consultant_Confirmed_Rial_C, Consultant_Confirmed_Euro_C;
        public string TaskMaster_Confirmed_Date = "", TaskMaster_Confirmed_Number = "";
        public decimal TaskMaster_Confirmed_Rial, TaskMaster_Confirmed_Euro, TaskMaster_Confirmed_Rial_C, TaskMaster_Confirmed_Euro_C;

        /// <summary>The justified statement with this code; null when absent.</summary>
        public static Statement_Justified LoadStatement(string code)
        {
            Statement_Justified S = new Statement_Justified();
            return Statement_Main.Read("Statement_Justified", code, S) ? S : null;
        }

        /// <summary>Replaces the row of this code, or adds it.</summary>
        public void AddUpdate()
        {
            Statement_Main.Write("Statement_Justified", this);
        }
    }
}
