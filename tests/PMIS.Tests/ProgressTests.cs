using System;
using Xunit;

namespace PMIS.Tests
{
    [Collection("site")]
    public class ProgressTests
    {
        readonly SiteFixture Site;
        public ProgressTests(SiteFixture site) { Site = site; }

        const string P = "ctl00$ContentPlaceHolder1$", Url = "ProjectManagementInformationSystem/Project_Progress.aspx";

        string AddMonth(string tDate)
        {
            string code = "pp" + Guid.NewGuid().ToString("N").Substring(0, 10);
            Site.Query("INSERT INTO Progress (Code, TDate, PhysSch, PhysAct, FinSch, FinAct) VALUES (@p0, @p1, 0.25, 0.5, 0.75, 1)", code, tDate);
            return code;
        }

        [Fact]
        public void SCurveDataOfEveryMonthAfterSignIn()
        {
            string c1 = AddMonth("1399/01"), c2 = AddMonth("1399/12");
            try
            {
                var b = new Browser(Site);
                b.Get(Url);
                Assert.EndsWith("/Login.aspx?return=/" + Url, b.Url);
                b.PostBack("Button1", ("txtUserName", "admin"), ("txtPass", "admin"));
                Assert.EndsWith(Url, b.Url);
                Assert.Contains("\">فروردین 99$25$50$75$100</span>", b.Html);
                Assert.Contains("\">اسفند 99$25$50$75$100</span>", b.Html);
                Assert.Contains("PP_Phys_SCurve(0, 4);", b.Html);
            }
            finally { Site.Query("DELETE FROM Progress WHERE Code IN (@p0, @p1)", c1, c2); }
        }

        [Fact]
        public void ChoosingAMonthShowsAndSavingStoresItsValues()
        {
            string first = AddMonth("1398/04"), code = AddMonth("1398/05");   // a change of month: not the first in the list
            try
            {
                var b = new Browser(Site).Login();
                b.Get(Url);
                b.PostBack("$" + P + "dpPhDates", (P + "dpPhDates", code));
                var f = Browser.Fields(b.Html);
                Assert.Equal("0.25|0.5", f[P + "txtPhSch"] + "|" + f[P + "txtPhActual"]);
                b.PostBack("$" + P + "dpFDates", (P + "dpFDates", code));
                f = Browser.Fields(b.Html);
                Assert.Equal("0.75|1", f[P + "txtFSch"] + "|" + f[P + "txtFActual"]);

                b.PostBack("$" + P + "btnPhSave", (P + "txtPhSch", "0.3"), (P + "txtPhActual", "0.2"));
                Assert.Contains("\">مرداد 98$30$20$75$100</span>", b.Html);   // the page the save answers with
                b.PostBack("$" + P + "btnFSave", (P + "txtFSch", "0.6"), (P + "txtFActual", "0.4"));
                Assert.Contains("\">مرداد 98$30$20$60$40</span>", b.Html);
                b.Get(Url);
                Assert.Contains("\">مرداد 98$30$20$60$40</span>", b.Html);
                Assert.Equal("0.3|0.2|0.6|0.4", string.Join("|", Site.Query("SELECT PhysSch, PhysAct, FinSch, FinAct FROM Progress WHERE Code = @p0", code).Rows[0].ItemArray));
            }
            finally { Site.Query("DELETE FROM Progress WHERE Code IN (@p0, @p1)", first, code); }
        }
    }
}
