using System;

namespace Project_Management_Information_System1._0
{
    public partial class TarazMabna_Management : System.Web.UI.Page
    {

        protected void Page_Load(object sender, EventArgs e)
        {

        }

        protected void btnLoad_Click(object sender, EventArgs e)
        {
            string Adress = @"C:\Users\user1\Desktop\940331.xlsx";

            TarazMabna_Class TMC1 = TarazMabna_Class.LoadFromExcel(Adress);
            TarazMabna_Class.AddBatchToDB(TMC1);
        }
    }
}
