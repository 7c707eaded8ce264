using System;
using System.IO;
using System.Linq;
using OfficeOpenXml;
using Xunit;

namespace PMIS.Tests
{
    [Collection("site")]
    public class HumanResourceTests
    {
        readonly SiteFixture Site;
        public HumanResourceTests(SiteFixture site) { Site = site; }

        static readonly string[] Boxes = { "txtTDate", "txtLine2", "txtLine3", "txtOtherP", "txtRasmi", "txtGharardaadi", "txtVazife",
            "txtSaati", "txtEdu_PhD", "txtEdu_Master", "txtEdu_Bachelor", "txtEdu_Diploma", "txtEdu_Cycle" };

        // Adds a report (code = ticks within the given day) with Line3 = 2n, Data1 = 3n and every other count n.
        string AddReport(string tDate, DateTime day, int n)
        {
            string code = (day.Ticks + new Random().Next(1, 1000000)).ToString();
            Site.Query("INSERT INTO Human_Resource VALUES (@p0, '', @p1, @p2, @p3, @p3, @p3, @p3, @p3, @p3, @p3, @p3, @p3, @p3, @p4)",
                code, tDate, 2 * n, n, 3 * n);
            return code;
        }

        Browser Open()
        {
            var b = new Browser(Site).Login();
            b.Get("Human_Resource.aspx");
            Assert.EndsWith("/Human_Resource.aspx", b.Url);
            return b;
        }

        static (string, string)[] Form(string tDate, string empty = null) =>
            Boxes.Select(n => ("ctl00$ContentPlaceHolder1$" + n, n == empty ? "" : n == "txtTDate" ? tDate : "7")).ToArray();

        [Fact]
        public void SavedReportIsStoredAndListed()
        {
            string tDate = "2990/" + new Random().Next(10000, 99999);
            var b = Open();
            try
            {
                b.PostBack("ctl00$ContentPlaceHolder1$btnSave", Form(tDate));
                Assert.EndsWith("/Human_Resource.aspx", b.Url);
                Assert.Contains("Report - Date " + tDate + "</td>", b.Html);
                var row = Site.Query("SELECT Line2, Line3, Data1, Edu_Cycle FROM Human_Resource WHERE TDate = @p0", tDate).Rows[0];
                Assert.Equal(new[] { 7, 7, 7, 7 }, row.ItemArray.Select(Convert.ToInt32));
            }
            finally { Site.Query("DELETE FROM Human_Resource WHERE TDate = @p0", tDate); }
        }

        [Fact]
        public void DeletedReportLeavesTheListAndTheDashboard()
        {
            string kept = AddReport("9999/99/98", DateTime.Now, 1), gone = AddReport("9999/99/99", DateTime.Now, 2);
            try
            {
                var b = Open();
                Assert.Contains("RP_Del('" + gone + "')", b.Html);
                b.Get("Human_Resource.aspx?m=del&id=" + gone);
                Assert.EndsWith("/Human_Resource.aspx", b.Url);
                Assert.DoesNotContain(gone, b.Html);
                Assert.Contains("RP_Del('" + kept + "')", b.Html);
                Assert.Contains("<td id=\"HRTotal\">6</td>", b.Get("DashBoard.aspx"));
            }
            finally { Site.Query("DELETE FROM Human_Resource WHERE Code IN (@p0, @p1)", kept, gone); }
        }

        [Fact]
        public void ListShowsAMarkedUpDateAsText()
        {
            string code = AddReport("<b>x</b>", DateTime.Now, 1);
            try { Assert.Contains("Report - Date &lt;b&gt;x&lt;/b&gt;</td>", Open().Html); }
            finally { Site.Query("DELETE FROM Human_Resource WHERE Code = @p0", code); }
        }

        [Fact]
        public void AnEmptyFieldSavesNothing()
        {
            string tDate = "2990/" + new Random().Next(10000, 99999);
            var b = Open();
            b.PostBack("ctl00$ContentPlaceHolder1$btnSave", Form(tDate, "txtEdu_Cycle"));
            Assert.EndsWith("/Human_Resource.aspx", b.Url);
            Assert.Equal(0L, Convert.ToInt64(Site.Scalar("SELECT COUNT(*) FROM Human_Resource WHERE TDate = @p0", tDate)));
        }

        [Fact]
        public void ReportShowsCountsPercentagesAndThreePies()
        {
            string code = AddReport("2990/00001", new DateTime(2020, 3, 4), 10);
            try
            {
                var b = Open();
                b.PostBack("$ctl00$ContentPlaceHolder1$btnMakeReport", ("ctl00$ContentPlaceHolder1$dpRPList1", code));
                Assert.Matches("lblLine2C\"[^>]*>10<", b.Html);
                Assert.Matches("lblLine2R\"[^>]*>16.7%<", b.Html);
                Assert.Matches("lblOzvTC\"[^>]*>60<", b.Html);
                Assert.Contains("new Chart(canvasProject, {type:'pie',data:{labels:['P1','P2','P3'],datasets:[{label:'Project',data:[10,20,30]", b.Html);
                Assert.Contains("new Chart(canvasOzv, {type:'pie'", b.Html);
                Assert.Contains("new Chart(canvasEdu, {type:'pie'", b.Html);
            }
            finally { Site.Query("DELETE FROM Human_Resource WHERE Code = @p0", code); }
        }

        [Fact]
        public void PeriodChartShowsTheReportsBetweenTwoDatesForEachType()
        {
            var codes = new[] { AddReport("2991/01", DateTime.Today, 1), AddReport("2991/02", DateTime.Today, 2), AddReport("2991/03", DateTime.Today, 3) };
            try
            {
                var b = Open();
                foreach (var (type, first) in new[] { ("0", "{label:'P1',data:[2,3]"), ("1", "{label:'Cycle',data:[2,3]"), ("2", "{label:'T1',data:[2,3]") })
                {
                    b.PostBack("$ctl00$ContentPlaceHolder1$btnDo01", ("ctl00$ContentPlaceHolder1$dpFromDate", "2991/02"),
                        ("ctl00$ContentPlaceHolder1$dpToList", "2991/03"), ("ctl00$ContentPlaceHolder1$dpHRType", type));
                    Assert.Contains("new Chart(canvas2, {type:'bar',data:{labels:['2991/02','2991/03'],datasets:[" + first, b.Html);
                }
            }
            finally { foreach (var c in codes) Site.Query("DELETE FROM Human_Resource WHERE Code = @p0", c); }
        }

        [Fact]
        public void ExcelExportDownloadsTheFilledTemplateAndDropsOldFiles()
        {
            string code = AddReport("2990/00002", new DateTime(2021, 5, 6), 4);
            string folder = Path.Combine(Site.Site, "Reports", "Download Excel"), old = Path.Combine(folder, "1000.xlsx");
            File.WriteAllText(old, "");
            try
            {
                var b = Open();
                b.PostBack("$ctl00$ContentPlaceHolder1$btnGotoExcel1", ("ctl00$ContentPlaceHolder1$dpRPList1", code));
                Assert.Equal("Report.xlsx", b.Last.Content.Headers.ContentDisposition.FileName);
                using (var ep = new ExcelPackage(new MemoryStream(b.Last.Content.ReadAsByteArrayAsync().Result)))
                {
                    var ws = ep.Workbook.Worksheets["گزارش"];
                    Assert.Equal("2021/05/06", ws.Cells["C29"].Text);
                    Assert.Equal(new[] { "4", "8", "4", "4", "4", "4", "4", "4", "4", "4", "4" }, Enumerable.Range(30, 11).Select(r => ws.Cells["C" + r].Text));
                }
                Assert.False(File.Exists(old));
            }
            finally { Site.Query("DELETE FROM Human_Resource WHERE Code = @p0", code); File.Delete(old); }
        }
    }
}
