using System;
using System.IO;
using OfficeOpenXml;
using Xunit;

namespace PMIS.Tests
{
    [Collection("site")]
    public class WbsCbsTests
    {
        readonly SiteFixture Site;
        public WbsCbsTests(SiteFixture site) { Site = site; }

        void AddWbs(string code, string id, int level, string desc, string parent)
        {
            Site.Query("DELETE FROM WBS WHERE Code = @p0", code);
            Site.Query("INSERT INTO WBS (Code, WBS_ID, WBS_Level, Description, Parent_ID) VALUES (@p0, @p1, @p2, @p3, @p4)", code, id, level, desc, parent);
        }

        [Fact]
        public void AddedNodeIsStoredAndShownInTheTree()
        {
            // The first row (here the only one) is drawn too, in a script that runs.
            Site.Query("DELETE FROM WBS");
            AddWbs("w-root", "0", 0, "root item", "");
            var b = new Browser(Site).Login();
            b.Get("WBS_Management.aspx");
            Assert.Contains("var WBS_ID = new Array(\"0\"); ", b.Html);
            Assert.Contains("var WBS_Desc = new Array(\"root item\"); ", b.Html);
            b.PostBack("ctl00$ContentPlaceHolder1$btnAdd", ("ctl00$ContentPlaceHolder1$txtWBS_ID", "7.1"),
                ("ctl00$ContentPlaceHolder1$txtParent_ID", "7"), ("ctl00$ContentPlaceHolder1$txtWBS_Level", "2"),
                ("ctl00$ContentPlaceHolder1$txtDescription", "new node"));
            Assert.Contains("با موفقیت ثبت شد", b.Html);
            Assert.Equal("7", Site.Scalar("SELECT Parent_ID FROM WBS WHERE WBS_ID = '7.1'"));
            b.Get("WBS_Management.aspx");
            Assert.Contains("\"7_1\"", b.Html);
            Assert.Contains("\"new node\"", b.Html);
        }

        [Fact]
        public void LoadListsItemsAndCodesAndSaveStoresTheCbsRecord()
        {
            AddWbs("c-1", "C1", 2, "cbs item one", "EPC");
            AddWbs("c-2", "C2", 2, "cbs item two", "EPC");
            Site.Query("DELETE FROM CBS WHERE WBS_ID IN ('C1', 'C2')");
            using (var p = new ExcelPackage())
            {
                var ws = p.Workbook.Worksheets.Add("معین ");
                for (int i = 3; i < 1569; i++)
                    ws.Cells["B" + i].Value = i == 5 ? "کد 123456789 Cash" : i == 6 ? "ab" : i == 7 ? null : "title " + i;
                Site.Place(@"C:\Users\jdoe\Desktop\940331.xlsx", p.GetAsByteArray());
            }
            var b = new Browser(Site);
            b.Get("CBS_Management.aspx");
            Assert.StartsWith("/Login.aspx", b.Url);
            b.Login().Get("CBS_Management.aspx");
            b.PostBack("btnload");
            Assert.Contains("<option value=\"123456789\">123456789 Cash</option>", b.Html);
            Assert.Contains("<option value=\"C1\">cbs item one--C1</option>", b.Html);

            b.PostBack("btnSave", ("lstItems", "C1"), ("lstFin", "123456789"));
            Assert.Contains("ثبت شد", b.Html);
            Assert.Equal("123456789", Site.Scalar("SELECT Cost_Code FROM CBS WHERE WBS_ID = 'C1'"));
            // An item with one CBS record is listed but cannot be chosen.
            Assert.Contains("<option value=\"C1\" disabled=\"disabled\">", b.PostBack("btnload"));
        }
    }
}
