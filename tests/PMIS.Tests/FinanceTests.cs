using System;
using Xunit;

namespace PMIS.Tests
{
    [Collection("site")]
    public class FinanceTests
    {
        const string P = "ctl00$ContentPlaceHolder1$";
        readonly SiteFixture Site;
        public FinanceTests(SiteFixture site) { Site = site; }

        void TJ(string date, string code, string title, decimal cost) =>
            Site.Query("INSERT INTO TarazJari (TDate, EDate, MCode, MTitle, Mande_Bedehkar, Mande_Bestankar) VALUES (@p0, @p1, @p2, @p3, @p4, 0)",
                date, date.Replace("/", ""), code, title, cost);

        Browser Page()
        {
            var b = new Browser(Site).Login();
            b.Get("Finance_Management.aspx");
            return b;
        }

        void Clean(string year)
        {
            foreach (var t in new[] { "TarazJari", "Debts", "Financial_Resources" })
                Site.Query("DELETE FROM " + t + " WHERE TDate LIKE @p0", year + "%");
        }

        [Fact]
        public void CostsOfADateShowTableWithTotalAndDoughnut()
        {
            TJ("2901/01/31", "901", "Salaries", 1000);
            TJ("2901/01/31", "902", "Fuel", 500);
            try
            {
                string html = Page().PostBack("$" + P + "btnSetFilter", (P + "dpTJList1", "2901/01/31"));
                Assert.Contains("<th>Salaries</th><th>Fuel</th><th>Total</th>", html);
                Assert.Contains("<td>1,000</td><td>500</td><td>1,500</td>", html);
                Assert.Contains("new Chart(canvasCost01, {type:'doughnut',data:{labels:['Salaries','Fuel'],datasets:[{label:'Costs',data:[1000", html);
            }
            finally { Clean("2901"); }
        }

        [Fact]
        public void DebtsOfADateShowTableAndChart()
        {
            TJ("2902/01/31", "901", "Salaries", 1000);
            Site.Query("INSERT INTO Debt_Items (MCode, MTitle) VALUES ('D2902', 'Bank loan')");
            Site.Query("INSERT INTO Debts (Code, TDate, MCode, Cost) VALUES ('2902a', '2902/01/31', 'D2902', 2000)");
            try
            {
                var b = Page();
                string html = b.PostBack("$" + P + "Button1", (P + "dpTJList2", "2902/01/31"));
                Assert.Contains("<th>Bank loan</th>", html);
                Assert.Contains("<td>2,000</td>", html);
                Assert.Contains("new Chart(canvasDebt01, {type:'doughnut',data:{labels:['Bank loan']", html);
                Assert.Contains("Button1", b.Get("Financial_Resources_Management.aspx"));
            }
            finally { Clean("2902"); Site.Query("DELETE FROM Debt_Items WHERE MCode = 'D2902'"); }
        }

        [Fact]
        public void CostTrendAndProfitChartsAndWrongPeriod()
        {
            TJ("2903/01/31", "901", "Salaries", 100);
            TJ("2903/02/28", "901", "Salaries", 300);
            Site.Query("INSERT INTO Financial_Resources (Code, TDate, Unit, Title, Description, E_Rial, E_Euro) VALUES ('2903', '29030215', 0, 0, 'x', 1000, 0)");
            try
            {
                var b = Page();
                string html = b.PostBack("$" + P + "btnCostsDo", (P + "dpCostsFrom", "2903/01/31"), (P + "dpCostsDoTo", "2903/02/28"));
                Assert.Matches(@"getElementById\('canvasCostTrend'\), \{type:'bar',data:\{labels:\['2903/01/31','2903/02/28'\],datasets:\[\{label:'Costs',data:\[100(\.00)?,300(\.00)?\]", html);

                html = b.PostBack("$" + P + "btnProfitLoad", (P + "dpprofitfrom", "0"), (P + "dprofitto", "2903/02/28"));
                Assert.Matches(@"'2903/01/31','2903/02/28'\],datasets:\[\{label:'InCome',data:\[([^\]]*,)?0(\.00)?,1000(\.00)?\].*label:'Profit',data:\[([^\]]*,)?-100(\.00)?,700(\.00)?\]", html);

                b.PostBack("$" + P + "btnCostsDo", (P + "dpCostsFrom", "2903/02/28"), (P + "dpCostsDoTo", "2903/01/31"));
                Assert.EndsWith("/Finance_Management.aspx", b.Url);
                Assert.Contains("noty({text:'No possible period is selected.'", b.Html);
            }
            finally { Clean("2903"); }
        }

        [Fact]
        public void NewFinancialResourceCountsInEarnedChart()
        {
            TJ("2904/03/31", "901", "Salaries", 100);
            TJ("2904/05/31", "901", "Salaries", 100);
            try
            {
                var b = Page();
                b.PostBack(P + "btnNewFRAdd", (P + "txtNewFRDate", "2904/03/10"), (P + "dpFRUnit", "0"), (P + "dpFRType", "1"),
                    (P + "txtNewFRDesc", "advance 2904"), (P + "txtNewFRAmountRial", "1,500,000"), (P + "txtNewFRAmountEuro", "2,500"));
                var row = Site.Query("SELECT TDate, Title, E_Rial, E_Euro FROM Financial_Resources WHERE Description = 'advance 2904'").Rows[0];
                Assert.Equal("29040310", row[0].ToString());
                Assert.Equal(1, Convert.ToInt32(row[1]));
                Assert.Equal(1500000m, Convert.ToDecimal(row[2]));
                Assert.Equal(2500m, Convert.ToDecimal(row[3]));

                string html = b.PostBack("$" + P + "btnDo01", (P + "dpFromDate", "2904/03/31"), (P + "dpToList", "2904/03/31"));
                Assert.Matches(@"getElementById\('canvasEarned'\), \{type:'bar',data:\{labels:\['2904/03'\],datasets:\[\{label:'Rial',data:\[1500000(\.00)?\]", html);

                b.PostBack("$" + P + "btnDo01", (P + "dpFromDate", "2904/05/31"), (P + "dpToList", "2904/05/31"));
                Assert.Contains("noty({text:'Data not found.'", b.Html);
            }
            finally { Clean("2904"); }
        }
    }
}
