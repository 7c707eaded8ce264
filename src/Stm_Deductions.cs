using System;
using System.Collections.Generic;

namespace Project_Management_Information_System1._0
{
    public class Stm_Deductions
    {
        public string Code;
        public decimal Received_Rial, Received_Euro, Insurance_Rial, Insurance_Euro, Tax_Rial, Tax_Euro,
            GPerformance_Rial, GPerformance_Euro, PreReceived_Rial, PreReceived_Euro, Resolution_Rial, Resolution_Euro;
        public void AddUpdate() { throw new NotImplementedException(); }
    }
}
