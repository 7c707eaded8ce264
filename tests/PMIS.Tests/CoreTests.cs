/*
 * End-to-end checks of the PMIS web site: each test drives a Browser over the shared SiteFixture
 * and, where the result lives in the database, reads or writes the tables directly through
 * Site.Scalar and Site.Query. The tests cover the public pages and 404 handling, signing in and
 * out, the return link after login, and dashboard figures. Tests that add rows remove them again
 * so the shared database stays as seeded.
 */
using System;
using System.Linq;
using Xunit;

namespace PMIS.Tests
{
    /// <summary>
    /// Classes in the same xUnit collection run one after another, which matters here because all
    /// of them share one site and one database.
    /// </summary>
    [Collection("site")]
    public class CoreTests
    {
        readonly SiteFixture Site;
        public CoreTests(SiteFixture site) { Site = site; }

        [Fact]
        public void PublicPagesOpenAndUnknownPageShows404()
        {
            var b = new Browser(Site);
            Assert.Contains("Login.aspx", b.Get(""));
            Assert.Contains("Testing", b.Get("Testing.aspx"));
            Assert.Contains("404", b.Get("NoSuchPage.aspx"));
            Assert.Contains("/Error_Pages/404.aspx", b.Url);
        }

        [Fact]
        public void SignInLandsOnDashboardAndIsLogged()
        {
            // The count is taken first and compared as before + 1, because other tests also sign
            // in as admin and add rows to Logs.
            long before = Convert.ToInt64(Site.Scalar("SELECT COUNT(*) FROM Logs WHERE User_Name = 'admin' AND LPart = 1"));
            var b = new Browser(Site).Login();
            Assert.EndsWith("/Dashboard.aspx", b.Url, StringComparison.OrdinalIgnoreCase);
            Assert.Contains("canvasFinance", b.Html);
            Assert.Equal(before + 1, Convert.ToInt64(Site.Scalar("SELECT COUNT(*) FROM Logs WHERE User_Name = 'admin' AND LPart = 1")));
        }

        [Fact]
        public void WrongPasswordShowsError()
        {
            var b = new Browser(Site).Login("admin", "wrong");
            Assert.EndsWith("/Login.aspx", b.Url);
            Assert.Contains("نام کاربری و یا رمز عبور صحیح نمی باشد.", b.Html);
        }

        [Fact]
        public void ReturnUrlIsFollowedOnlyWhenLocal()
        {
            var b = new Browser(Site);
            b.Get("Login.aspx?return=/Testing.aspx");
            b.PostBack("Button1", ("txtUserName", "admin"), ("txtPass", "admin"));
            Assert.EndsWith("/Testing.aspx", b.Url);

            b = new Browser(Site);
            // A protocol-relative target such as //example.invalid/x leaves the site, so the login
            // must ignore it and land on the dashboard instead.
            b.Get("Login.aspx?return=" + Uri.EscapeDataString("//example.invalid/x"));
            b.PostBack("Button1", ("txtUserName", "admin"), ("txtPass", "admin"));
            Assert.EndsWith("/Dashboard.aspx", b.Url, StringComparison.OrdinalIgnoreCase);
        }

        [Fact]
        public void RememberMeSetsCookieAndLogoutEndsSession()
        {
            var b = new Browser(Site);
            b.Get("Login.aspx");
            b.PostBack("Button1", ("txtUserName", "admin"), ("txtPass", "admin"), ("chkrememberme", "on"));
            var cookie = b.Cookies.GetCookies(new Uri(Site.BaseUrl))["PMIS_Login"];
            Assert.Equal("1", cookie?.Value);

            // Logout from a page in the subfolder reaches the login page of the site.
            b.Get("ProjectManagementInformationSystem/Project_Progress.aspx");
            // The event target is used exactly as the page posts it; the page lies one folder
            // down, so this also checks that logout goes to the site root.
            b.PostBack("$ctl00$btnLogout");
            Assert.Equal("/Login.aspx", b.Url);
            Assert.Null(b.Cookies.GetCookies(new Uri(Site.BaseUrl))["PMIS_Login"]);
            b.Get("DashBoard.aspx");
            Assert.EndsWith("/Login.aspx", b.Url);
        }

        [Fact]
        public void DashboardFiguresComeFromTheDatabase()
        {
            // The expected cells below follow from these rows: HRTotal is 3 + 4 + 5 = 12, PPPDiff
            // is 0.4 - 0.5 = -0.1 shown as -10.0%, and 1500 prints as 1,500.
            Site.Query("INSERT INTO Human_Resource (Code, TDate, Line2, Line3, Data1) VALUES ('dash', '900000000000000000', 3, 4, 5)");
            Site.Query("INSERT INTO Progress (Code, TDate, PhysSch, PhysAct, FinSch, FinAct) VALUES ('dash', '2999/01', 0.5, 0.4, 0, 0)");
            Site.Query("INSERT INTO Statement_Main (Code, Statement_Date, Consultant_Sent_Date, Consultant_Sent_Number, Consultant_Sent_Rial, Consultant_Sent_Euro) VALUES ('77', '2999/01/01', '2999/01/02', 'CS-77', 1500, 20)");
            try
            {
                var b = new Browser(Site).Login();
                Assert.Contains("<td id=\"HRTotal\">12</td>", b.Html);
                Assert.Contains("<td id=\"CSNumber\">CS-77</td>", b.Html);
                Assert.Contains("<td id=\"CSRial\">1,500</td>", b.Html);
                Assert.Contains("<td id=\"PPPDiff\">-10.0%</td>", b.Html);
            }
            finally
            {
                Site.Query("DELETE FROM Human_Resource WHERE Code = 'dash'");
                Site.Query("DELETE FROM Progress WHERE Code = 'dash'");
                Site.Query("DELETE FROM Statement_Main WHERE Code = '77'");
            }
        }
    }
}
