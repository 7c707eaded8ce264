/*
 * Reads the dashboard's figures once in the constructor, each with a single query through Row, and
 * keeps them as display strings formatted in the current culture. Money figures are grouped
 * integers ("#,0") and progress figures are percentages with one decimal. The same income,
 * outcome, plan and actual values are also written into JScript using invariant culture, so the
 * numbers stay valid JavaScript whatever the server culture is.
 */
using System;
using System.Data;
using System.Globalization;

namespace PMIS_Finance
{
    /// <summary>
    /// The dashboard's figures: the latest human resources report, the equipment of the latest report
    /// date, the latest statement at each stage, income and costs, and the latest project progress.
    /// JScript draws them with Chart.js on the dashboard's canvases.
    /// </summary>
    public class DashboardClass
    {
        public string HRTotal, EQTotal, CSNumber, CSRial, CSEuro, CCNumber, CCRial, CCEuro, TCNumber, TCRial, TCEuro,
            InCome, OutCome, Profit, PPPAct, PPPPlan, PPPDiff, JScript;

        public DashboardClass()
        {
            // Takes the latest report by TDate and sums Line2, Line3 and Data1, the same columns
            // HR_Class reads as Line2, Line3 and LineOther.
            DataRow R = Row("SELECT TOP 1 Line2 + Line3 + Data1 FROM [dbo].[Human_Resource] ORDER BY TDate DESC");
            HRTotal = R == null ? "0" : R[0].ToString();
            R = Row("SELECT SUM(E_Count) FROM [dbo].[Eqs_Items] WHERE TDate = (SELECT MAX(TDate) FROM [dbo].[Eqs_Items])");
            // SUM returns one row even when no row matches, with NULL in it, which is why DBNull
            // is checked as well as null.
            EQTotal = R == null || R[0] == DBNull.Value ? "0" : R[0].ToString();
            string[] stage = Stage("Consultant_Sent_");
            CSNumber = stage[0]; CSRial = stage[1]; CSEuro = stage[2];
            stage = Stage("Consultant_Confirmed_");
            CCNumber = stage[0]; CCRial = stage[1]; CCEuro = stage[2];
            stage = Stage("TaskMaster_Confirmed_");
            TCNumber = stage[0]; TCRial = stage[1]; TCEuro = stage[2];
            R = Row("SELECT SUM(E_Rial) FROM [dbo].[Financial_Resources]");
            decimal income = R == null || R[0] == DBNull.Value ? 0 : Convert.ToDecimal(R[0]);
            // Outcome sums Mande_Bedehkar over the latest TarazJari date only, while income above
            // sums E_Rial over every Financial_Resources row.
            R = Row("SELECT SUM(Mande_Bedehkar) FROM [dbo].[TarazJari] WHERE TDate = (SELECT MAX(TDate) FROM [dbo].[TarazJari])");
            decimal outcome = R == null || R[0] == DBNull.Value ? 0 : Convert.ToDecimal(R[0]);
            InCome = income.ToString("#,0");
            OutCome = outcome.ToString("#,0");
            // Profit may be negative: an income of 500 and an outcome of 800 give "-300".
            Profit = (income - outcome).ToString("#,0");
            R = Row("SELECT TOP 1 PhysAct, PhysSch FROM [dbo].[Progress] ORDER BY TDate DESC");
            // PhysAct and PhysSch are scaled by 100 to percent, so 0.42 and 0.5 give "42.0",
            // "50.0" and a difference of "-8.0".
            double act = R == null ? 0 : Convert.ToDouble(R[0]) * 100, plan = R == null ? 0 : Convert.ToDouble(R[1]) * 100;
            PPPAct = act.ToString("0.0");
            PPPPlan = plan.ToString("0.0");
            PPPDiff = (act - plan).ToString("0.0");
            // Both charts are built on window.onload, so the page must contain the canvases
            // canvasFinance and canvasProgress; the progress axis runs from 0 to a fixed maximum
            // of 100.
            JScript = "window.onload = function () {"
                + "new Chart(document.getElementById('canvasFinance'), {type:'doughnut',data:{labels:['InCome','OutCome'],datasets:[{data:["
                + income.ToString(CultureInfo.InvariantCulture) + "," + outcome.ToString(CultureInfo.InvariantCulture)
                + "],backgroundColor:['#46BFBD','#F7464A']}]}});"
                + "new Chart(document.getElementById('canvasProgress'), {type:'bar',data:{labels:['Plan','Actual'],datasets:[{label:'%',data:["
                + plan.ToString("0.0", CultureInfo.InvariantCulture) + "," + act.ToString("0.0", CultureInfo.InvariantCulture)
                + "],backgroundColor:['#FDB45C','#46BFBD']}]},options:{scales:{yAxes:[{ticks:{beginAtZero:true,max:100}}]}}});};";
        }

        /// <summary>
        /// Returns the first row, or null when the query returns none.
        /// </summary>
        static DataRow Row(string sql)
        {
            DataTable DT = DB_BaseClass.Query(sql);
            return DT.Rows.Count == 0 ? null : DT.Rows[0];
        }

        /// <summary>Number, rial and euro of the latest statement that reached the stage.</summary>
        static string[] Stage(string s)
        {
            // The prefix names the stage's columns. For example, "Consultant_Sent_" reads
            // Consultant_Sent_Number, Consultant_Sent_Rial and Consultant_Sent_Euro of the
            // statements whose Consultant_Sent_Date is not empty, newest Statement_Date first.
            DataRow R = Row("SELECT TOP 1 " + s + "Number, " + s + "Rial, " + s + "Euro FROM [dbo].[Statement_Main] WHERE "
                + s + "Date != '' ORDER BY Statement_Date DESC");
            // When no statement has reached that stage, the result is "-" with zero amounts.
            if (R == null)
                return new[] { "-", "0", "0" };
            return new[] { R[0].ToString(), Convert.ToDecimal(R[1]).ToString("#,0"), Convert.ToDecimal(R[2]).ToString("#,0") };
        }
    }
}
