using System;
using System.Linq;
using Xunit;

namespace PMIS.Tests
{
    [Collection("site")]
    public class DailyReportTests
    {
        readonly SiteFixture Site;
        public DailyReportTests(SiteFixture site) { Site = site; }

        const string P = "ctl00$ContentPlaceHolder1$";
        static readonly Random Rnd = new Random();

        // A past day of its own for each test; its rows are removed afterwards.
        DateTime Day()
        {
            return new DateTime(2001, 1, 1).AddDays(Rnd.Next(7000));
        }

        void Clean(DateTime day)
        {
            foreach (string t in new[] { "DailyReport", "DR_Station", "DR_Items" })
                Site.Query("DELETE FROM " + t + " WHERE DR_ID = @p0", day.Ticks.ToString());
        }

        static string Url(DateTime day, int station)
        {
            return "DailyReport_Management.aspx?id=" + day.Ticks + "&s=" + station;
        }

        // Loads the station's day, then fills the form and saves it.
        static void Save(Browser b, DateTime day, int station, params (string name, string value)[] fields)
        {
            b.Get(Url(day, station));
            for (int i = 0; i < fields.Length; i++)
                fields[i].name = P + fields[i].name;
            b.PostBack("$" + P + "btnSaveForm", fields);
        }

        static string Box(string html, string id)
        {
            var m = System.Text.RegularExpressions.Regex.Match(html, "<input[^>]*id=\"ctl00_ContentPlaceHolder1_" + id + "\"[^>]*>");
            Assert.True(m.Success, id);
            return System.Text.RegularExpressions.Regex.Match(m.Value, "value=\"([^\"]*)\"").Groups[1].Value;
        }

        [Fact]
        public void SaveOfFirstStationStoresDayAndReportAndReloadsEveryFigure()
        {
            DateTime day = Day();
            try
            {
                var b = new Browser(Site).Login();
                Assert.Contains("گزارشی برای این تاریخ ثبت نشده است", b.Get(Url(day, 3)));
                Save(b, day, 3, ("dpDRWeather", "2"), ("txtDRMinTemp", "-4"), ("txtDRMaxTemp", "12"), ("txtHRGH", "7"),
                    ("txtMatBeton", "12.5"), ("txtEqGhaleb", "3"), ("txtConHaffari", "40"), ("txtNKRang", "1.25"),
                    ("txtMechGutter", "6"), ("txtElecCable", "8"), ("txtDesc", "بتن ریزی"));
                Assert.Equal("2", Site.Scalar("SELECT Weather FROM DailyReport WHERE DR_ID = @p0", day.Ticks.ToString()).ToString());
                Assert.Equal("1", Site.Scalar("SELECT DR_Status FROM DR_Station WHERE DR_ID = @p0 AND Station_ID = 3", day.Ticks.ToString()).ToString());

                string html = b.Get(Url(day, 3));
                Assert.Contains("بارگیری شد.", html);
                Assert.Equal(new[] { "-4", "12", "7", "12.5", "3", "40", "1.25", "6", "8", "0" },
                    new[] { "txtDRMinTemp", "txtDRMaxTemp", "txtHRGH", "txtMatBeton", "txtEqGhaleb", "txtConHaffari", "txtNKRang",
                        "txtMechGutter", "txtElecCable", "txtHRP" }.Select(id => Box(html, id)).ToArray());
                Assert.Contains("<option selected=\"selected\" value=\"2\">", html);
                Assert.Contains("بتن ریزی</textarea>", html);

                // A tunnel section keeps its own figures; saving again replaces the stored ones.
                Save(b, day, 17, ("txtMTBM", "2.5"), ("txtMBeton", "9"));
                Save(b, day, 17, ("txtMTBM", "3"));
                html = b.Get(Url(day, 17));
                Assert.Equal("3", Box(html, "txtMTBM"));
                Assert.Equal("9", Box(html, "txtMBeton"));
                Assert.Equal("-4", Box(html, "txtDRMinTemp"));
            }
            finally { Clean(day); }
        }

        [Fact]
        public void ConfirmedReportLoadsDisabledAndStationTableCountsIt()
        {
            DateTime day = Day();
            try
            {
                var b = new Browser(Site).Login();
                Save(b, day, 0, ("txtDRMinTemp", "1"), ("txtDRMaxTemp", "2"), ("txtHRP", "4"));
                Save(b, day, 5, ("txtHRP", "5"));
                b.Get(Url(day, 5));
                b.PostBack("$" + P + "btnVerify");

                string html = b.Get(Url(day, 5));
                Assert.Contains("گزارش توسط مدیر تائید شده است", html);
                Assert.Matches("id=\"ctl00_ContentPlaceHolder1_txtHRP\"[^>]*disabled", html);
                Assert.Matches("<button[^>]*btnSaveForm[^>]*disabled", html);

                b.Get("DailyReport_Management.aspx");
                html = b.PostBack("$" + P + "btnLoadReports", (P + "txtDateMng", day.ToString("yyyy/MM/dd")));
                Assert.Contains(day.ToString("yyyy/MM/dd"), html);
                Assert.Equal(1, html.Split(new[] { "label-info" }, StringSplitOptions.None).Length - 1);
                Assert.Equal(1, html.Split(new[] { "label-success" }, StringSplitOptions.None).Length - 1);
                Assert.Equal(18, html.Split(new[] { "ثبت نشده" }, StringSplitOptions.None).Length - 1);
                Assert.Contains("<span id=\"strRegisterPercent\">10</span>", html);
                Assert.Contains("<span id=\"strConfirmPercent\">5</span>", html);
            }
            finally { Clean(day); }
        }

        [Fact]
        public void ReportsSavedOneAfterAnotherKeepItemIdsOfTheirOwn()
        {
            DateTime day = Day();
            try
            {
                var bs = Enumerable.Range(1, 4).Select(s => { var b = new Browser(Site).Login(); b.Get(Url(day, s)); return b; }).ToList();
                foreach (var b in bs)
                    b.PostBack("$" + P + "btnSaveForm");
                // 44 items for each of the four stations
                Assert.Equal("176", Site.Scalar("SELECT COUNT(DISTINCT Item_ID) FROM DR_Items WHERE DR_ID = @p0", day.Ticks.ToString()).ToString());
            }
            finally { Clean(day); }
        }

        [Fact]
        public void FutureDayWarnsAndStationUserSeesOnlyHisStation()
        {
            var b = new Browser(Site).Login();
            Assert.Contains("امکان ثبت گزارش برای روزهای آتی وجود ندارد", b.Get(Url(DateTime.Now.AddDays(2), 3)));

            DateTime day = Day();
            Save(b, day, 0, ("dpDRWeather", "1"));
            string code = "dr" + Rnd.Next(100000);
            Site.Query("INSERT INTO Users VALUES (@p0, @p0, 'pw', 'F', 'L', 0, 3, '0', 3, 3, 3, 3, 3, 3, 3, 3, 3, 3, 3, 3, 2, '6', 3)", code);
            try
            {
                b = new Browser(Site).Login(code, "pw");
                Assert.Contains("امکان نمایش این گزارش برای شما وجود ندارد", b.Get(Url(day, 7)));
                Assert.Contains("گزارشی برای این تاریخ ثبت نشده است", b.Get(Url(day, 6)));
                Assert.Contains("<option selected=\"selected\" value=\"6\">", b.Html);
                // The weather of the day is not his to change: its list is disabled in the browser.
                b.PostBack("$" + P + "btnSaveForm", (P + "txtHRGH", "2"), (P + "dpDRWeather", "4"), (P + "dpStationList", "7"));
                Assert.Equal("1", Site.Scalar("SELECT DR_Status FROM DR_Station WHERE DR_ID = @p0 AND Station_ID = 6", day.Ticks.ToString()).ToString());
                Assert.Equal("1", Site.Scalar("SELECT Weather FROM DailyReport WHERE DR_ID = @p0", day.Ticks.ToString()).ToString());
                // Confirming is the manager's: his verify leaves the report registered.
                b.Get(Url(day, 6));
                b.PostBack("$" + P + "btnVerify");
                Assert.Equal("1", Site.Scalar("SELECT DR_Status FROM DR_Station WHERE DR_ID = @p0 AND Station_ID = 6", day.Ticks.ToString()).ToString());
            }
            finally
            {
                Clean(day);
                Site.Query("DELETE FROM Users WHERE User_Code = @p0", code);
            }
        }
    }
}
