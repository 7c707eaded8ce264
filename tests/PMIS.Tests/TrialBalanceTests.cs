using System;
using System.IO;
using System.Text.RegularExpressions;
using OfficeOpenXml;
using Xunit;

namespace PMIS.Tests
{
    [Collection("site")]
    public class TrialBalanceTests
    {
        readonly SiteFixture Site;
        public TrialBalanceTests(SiteFixture site) { Site = site; }

        /// <summary>A workbook with one sheet; rows[i] fills row i + 1 from column A (null cells stay empty).</summary>
        static byte[] Workbook(string sheet, params object[][] rows)
        {
            using (var ep = new ExcelPackage())
            {
                var ws = ep.Workbook.Worksheets.Add(sheet);
                for (int r = 0; r < rows.Length; r++)
                    for (int c = 0; rows[r] != null && c < rows[r].Length; c++)
                        ws.Cells[r + 1, c + 1].Value = rows[r][c];
                return ep.GetAsByteArray();
            }
        }

        /// <summary>
        /// Puts a workbook where the server finds the Windows path the code names: Mono (MONO_IOMAP=all) opens
        /// it as folders C:/Users/... of the server's folder, but checks that it exists by its literal name.
        /// </summary>
        static void Remove(string[] files) { foreach (string f in files) File.Delete(f); }

        const string Upload = "ctl00$ContentPlaceHolder1$";

        string ImportTarazJari(Browser b, string sheet, byte[] book, string date = "1111/01/01")
        {
            b.Get("TarazJari_Management.aspx");
            return b.PostFile(Upload + "btnLoadSave", Upload + "fu1", "tj.xlsx", book, ("__EVENTTARGET", Upload + "btnLoadSave"),
                (Upload + "txtSheetName", sheet), (Upload + "txtDate", date));
        }

        [Fact]
        public void TarazJariImportIsListedAndDetailed()
        {
            var b = new Browser(Site).Login();
            try
            {
                ImportTarazJari(b, "T1", Workbook("T1", new object[] { "Code", "Title", "Debit", "Credit" },
                    new object[] { "tj-1", "Cash", 1234567, 0 }, new object[] { "tj-2", "Bank", 0, 89 }));
                Assert.Contains("Registered successfully.", b.Html);
                Assert.Contains("Current Account for Date 1111/01/01", b.Html);
                string eDate = Site.Scalar("SELECT EDate FROM TarazJari WHERE MCode = 'tj-1'").ToString();
                Assert.Contains("TJ_Det('" + eDate + "')", b.Html);

                b.Get("TJDescription.aspx?=" + eDate);
                Assert.Contains("1111/01/01", b.Html);
                Assert.Contains("<tr><td>tj-1</td><td>Cash</td><td>1,234,567</td><td>00</td></tr>", b.Html);
                Assert.Contains("<tr><td>tj-2</td><td>Bank</td><td>00</td><td>89</td></tr>", b.Html);
            }
            finally { Site.Query("DELETE FROM TarazJari WHERE MCode LIKE 'tj-%'"); }
        }

        [Fact]
        public void TarazJariDeleteRemovesOneDateForAnEditorOnly()
        {
            var b = new Browser(Site).Login();
            string viewer = "tjv" + new Random().Next(100000);
            Site.Query("INSERT INTO Users VALUES (@p0, @p0, 'pw', 'F', 'L', 0, 3, '0', 3, 3, 3, 3, 3, 3, 3, 3, 3, 3, 2, 3, 3, '0', 3)", viewer);
            try
            {
                foreach (string date in new[] { "1111/01/01", "1111/02/02" })
                    ImportTarazJari(b, "T1", Workbook("T1", null, new object[] { "tj-" + date, "X", 1, 0 }), date);
                string gone = Site.Scalar("SELECT EDate FROM TarazJari WHERE TDate = '1111/02/02'").ToString();
                Assert.Contains("TJ_Del('1111/02/02')", b.Html);

                new Browser(Site).Login(viewer, "pw").Get("TarazJari_Management.aspx?m=del&id=1111/02/02");
                Assert.Equal(1L, Convert.ToInt64(Site.Scalar("SELECT COUNT(*) FROM TarazJari WHERE TDate = '1111/02/02'")));

                b.Get("TarazJari_Management.aspx?m=del&id=1111/02/02");
                Assert.EndsWith("/TarazJari_Management.aspx", b.Url);
                Assert.DoesNotContain("1111/02/02", b.Html);
                Assert.Contains("Current Account for Date 1111/01/01", b.Html);
                Assert.DoesNotContain("tj-1111/02/02", b.Get("TJDescription.aspx?=" + gone));
            }
            finally
            {
                Site.Query("DELETE FROM TarazJari WHERE MCode LIKE 'tj-%'");
                Site.Query("DELETE FROM Users WHERE User_Code = @p0", viewer);
            }
        }

        [Fact]
        public void TarazJariWrongSheetOrWorkbookShowsError()
        {
            var b = new Browser(Site).Login();
            byte[] book = Workbook("T1", null, new object[] { "tj-x", "X", 1, 0 });
            foreach (var (sheet, content) in new[] { ("Other", book), ("T1", new byte[] { 1, 2, 3 }) })
            {
                ImportTarazJari(b, sheet, content);
                Assert.Contains("Unexpected problem has occured.", b.Html);
            }
            Assert.Equal(0L, Convert.ToInt64(Site.Scalar("SELECT COUNT(*) FROM TarazJari WHERE MCode = 'tj-x'")));
        }

        [Fact]
        public void TarazMabnaImportsTheUploadedWorkbookForSignedInUsers()
        {
            byte[] book = Workbook("S", null, new object[] { "tm-1", "Title 1" }, new object[] { "tm-2", "Title 2" });
            try
            {
                var b = new Browser(Site);
                b.Get("TarazMabna_Management.aspx");
                Assert.StartsWith("/Login.aspx", b.Url);
                b.Login().Get("TarazMabna_Management.aspx");
                b.PostFile("btnLoad", "fu1", "tm.xlsx", book);
                b.PostFile("btnLoad", "fu1", "tm.xlsx", book);
                Assert.Equal("Title 2", Site.Scalar("SELECT MTitle FROM TarazMabna WHERE MCode = 'tm-2'"));
                Assert.Equal(2L, Convert.ToInt64(Site.Scalar("SELECT COUNT(*) FROM TarazMabna WHERE MCode LIKE 'tm-%'")));
            }
            finally { Site.Query("DELETE FROM TarazMabna WHERE MCode LIKE 'tm-%'"); }
        }

        [Fact]
        public void DebtsImportSkipsRowsAndFindsCodesByTitle()
        {
            var rows = new object[26][];
            rows[0] = new object[] { null, null, null, null, "1111/02/02" };
            for (int j = 3; j <= 26; j++)
                if (j != 12 && j != 18 && j != 22 && j != 23)
                {
                    rows[j - 1] = new object[] { null, "Debt " + j, j == 4 ? (object)null : j * 10 };
                    Site.Query("INSERT INTO Debt_Items (MCode, MTitle) VALUES (@p0, @p1)", "dt-" + j, "Debt " + j);
                }
            var file = Site.Place(@"C:\Users\m.lanlavik\Desktop\m.xlsx", Workbook("بدهی ها ", rows));
            try
            {
                var b = new Browser(Site);
                b.Get("Debt_Management.aspx");
                Assert.StartsWith("/Login.aspx", b.Url);
                b.Login().Get("Debt_Management.aspx");
                b.PostBack("Button1");
                var dt = Site.Query("SELECT MCode, Cost FROM Debts WHERE TDate = '1111/02/02' ORDER BY Cost");
                Assert.Equal(20, dt.Rows.Count);
                Assert.Equal("dt-4", dt.Rows[0][0]);
                Assert.Equal(0m, Convert.ToDecimal(dt.Rows[0][1]));
                Assert.Equal("dt-26", dt.Rows[19][0]);
                Assert.Equal(260m, Convert.ToDecimal(dt.Rows[19][1]));
            }
            finally
            {
                Remove(file);
                Site.Query("DELETE FROM Debts WHERE TDate = '1111/02/02'");
                Site.Query("DELETE FROM Debt_Items WHERE MCode LIKE 'dt-%'");
            }
        }

        [Fact]
        public void PeymanDarJaryanImportListsTheYearsItems()
        {
            Site.Query("INSERT INTO TarazMabna (MCode, MTitle) VALUES ('pd-1', 'Contract A')");
            var file = Site.Place(@"C:\Users\m.lanlavik\Desktop\m.xlsx", Workbook("1388", null, new object[] { "pd-1" }, new object[] { "pd-2" }));
            try
            {
                var b = new Browser(Site);
                b.Get("ProjectManagementInformationSystem/PeymanDarJaryan_Management.aspx");
                Assert.StartsWith("/Login.aspx", b.Url);
                b.Login().Get("ProjectManagementInformationSystem/PeymanDarJaryan_Management.aspx");
                b.PostBack("BtnImport", ("txtYear", "1388"));
                b.Get("ProjectManagementInformationSystem/PeymanDarJaryan_Management.aspx");
                Assert.Contains(">Contract A_pd-1</label>", b.Html);
                Assert.Contains(">_pd-2</label>", b.Html);
            }
            finally
            {
                Remove(file);
                Site.Query("DELETE FROM PeymanDarJaryan WHERE MCode LIKE 'pd-%'");
                Site.Query("DELETE FROM TarazMabna WHERE MCode LIKE 'pd-%'");
            }
        }

        [Fact]
        public void CostReportItemIsSavedFromCheckedItems()
        {
            foreach (string c in new[] { "pr-1", "pr-2", "pr-3" })
                Site.Query("INSERT INTO PeymanDarJaryan (MCode, TDate) VALUES (@p0, 1388)", c);
            try
            {
                var b = new Browser(Site).Login();
                b.Get("ProjectManagementInformationSystem/PeymanDarJaryan_Management.aspx");
                string Box(string code) => Regex.Match(b.Html, @"name=""([^""]+)"" />\s*<label[^>]*>_" + code + "<").Groups[1].Value;
                b.PostBack("btnSave", (Box("pr-1"), "on"), (Box("pr-3"), "on"), ("txtTitle", "Report pr"));
                Assert.Equal("pr-1!pr-3", Site.Scalar("SELECT RepItems FROM CostRepItems WHERE RepTitle = 'Report pr'"));
                b.Get("ProjectManagementInformationSystem/PeymanDarJaryan_Management.aspx");
                Assert.Contains(">Report pr</option>", b.Html);
            }
            finally
            {
                Site.Query("DELETE FROM PeymanDarJaryan WHERE MCode LIKE 'pr-%'");
                Site.Query("DELETE FROM CostRepItems WHERE RepTitle = 'Report pr'");
            }
        }
    }
}
