using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Project_Management_Information_System1._0
{
    /// <summary>
    /// Costs from the trial balances (TarazJari): the debit balance (Mande_Bedehkar) of each account at a date,
    /// their trend over the dates, and the profit (income of Financial_Resources less costs) at each date.
    /// </summary>
    public class Costs_Class
    {
        /// <summary>The accounts of the trial balance of the date, then their total with ICode "T".</summary>
        public static List<Cost_Items> GetCosts(string tDate)
        {
            List<Cost_Items> items = DB_BaseClass.Query("SELECT MCode, MTitle, ISNULL(Mande_Bedehkar, 0) FROM [dbo].[TarazJari] WHERE TDate = @p0 ORDER BY MCode", tDate)
                .Rows.Cast<DataRow>().Select((R, i) => new Cost_Items { ID = i, ICode = R[0].ToString(), ITitle = R[1].ToString(), ICost = Convert.ToDecimal(R[2]) }).ToList();
            items.Add(new Cost_Items { ID = items.Count, ICode = "T", ITitle = "Total", ICost = items.Sum(x => x.ICost) });
            return items;
        }

        /// <summary>Total cost of each trial-balance date from "from" to "to" ("0" = from the start).</summary>
        static DataTable CostsByDate(string from, string to)
        {
            return DB_BaseClass.Query("SELECT TDate, SUM(ISNULL(Mande_Bedehkar, 0)) FROM [dbo].[TarazJari] WHERE TDate >= @p0 AND TDate <= @p1 GROUP BY TDate ORDER BY TDate", from, to);
        }

        /// <summary>A bar data set of one colour.</summary>
        public static DataSets BarSet(string label, string color, IEnumerable<decimal> data)
        {
            DataSets ds = new DataSets { ChartType = Chart_Type.Bar, Label = label };
            ds.data.AddRange(data);
            ds.Backgroundcolor.Add(color);
            return ds;
        }

        /// <summary>The startup script that draws the chart on the canvas.</summary>
        public static string Script(string canvas, List<string> labels, params DataSets[] sets)
        {
            return "window.onload = function () {new Chart(document.getElementById('" + canvas + "'), {"
                + new ChartJS_Class(labels, sets.ToList(), Chart_Type.Bar).GenerateChartJS() + "});};";
        }

        /// <summary>Bar chart of the total cost at each date; null when there is none.</summary>
        public static string DrawCostTrendChart(string from, string to)
        {
            DataTable DT = CostsByDate(from, to);
            if (DT.Rows.Count == 0) return null;
            List<DataRow> rows = DT.Rows.Cast<DataRow>().ToList();
            return Script("canvasCostTrend", rows.Select(R => R[0].ToString()).ToList(),
                BarSet("Costs", "rgba(247,70,74,0.6)", rows.Select(R => Convert.ToDecimal(R[1]))));
        }

        /// <summary>
        /// Bar chart of income (rial financial resources up to the date), costs and profit at each trial-balance
        /// date; null when there is none.
        /// </summary>
        public static string DrawProfitChart(string from, string to)
        {
            DataTable DT = CostsByDate(from, to);
            if (DT.Rows.Count == 0) return null;
            List<DataRow> fr = DB_BaseClass.Query("SELECT TDate, ISNULL(E_Rial, 0) FROM [dbo].[Financial_Resources]").Rows.Cast<DataRow>().ToList();
            List<string> labels = new List<string>();
            List<decimal> income = new List<decimal>(), costs = new List<decimal>();
            foreach (DataRow R in DT.Rows)
            {
                string d = R[0].ToString().Replace("/", "");
                labels.Add(R[0].ToString());
                income.Add(fr.Where(F => string.CompareOrdinal(F[0].ToString(), d) <= 0).Sum(F => Convert.ToDecimal(F[1])));
                costs.Add(Convert.ToDecimal(R[1]));
            }
            return Script("canvasProfit", labels, BarSet("InCome", "rgba(70,191,189,0.6)", income),
                BarSet("Costs", "rgba(247,70,74,0.6)", costs), BarSet("Profit", "rgba(253,180,92,0.6)", income.Select((x, i) => x - costs[i])));
        }
    }
}
