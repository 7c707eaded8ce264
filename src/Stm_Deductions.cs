using System;

namespace Project_Management_Information_System1._0
{
    /// <summary>A row of Stm_Deductions: the deductions of the statement of the same code (Statement_Main).</summary>
    public class Stm_Deductions
    {
        public string Code;
        public decimal Received_Rial, Received_Euro, Insurance_Rial, Insurance_Euro, Tax_Rial, Tax_Euro,
            GPerformance_Rial, GPerformance_Euro, PreReceived_Rial, PreReceived_Euro, Resolution_Rial, Resolution_Euro;

        /// <summary>Replaces the row of this code, or adds it.</summary>
        public void AddUpdate()
        {
            Statement_Main.Write("Stm_Deductions", this);
        }
    }
}
