/*
 * Serves the finance dashboard. It turns away users who have no session or no finance access, and
 * on first load it fills two date lists from TarazJari. Each button then posts back to draw one
 * chart. The cost and debt handlers build an HTML table string and a doughnut chart script, while
 * the period handlers check a from/to pair and hand it to the chart builders in FR_Class and
 * Costs_Class. Errors cross a redirect in Session["Error"] and are shown once by the next
 * Page_Load.
 */
using System;
using System.Collections.Generic;

using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Project_Management_Information_System1._0
{
    public partial class Finance_Management : System.Web.UI.Page
    {
        /// <summary>
        /// Table markup (thead plus tbody) built by btnLoadCost_Click and TBDebtContent by
        /// btnLoadDebt_Click; each stays null on any request where its handler does not run.
        /// </summary>
        public string    TBCostContent;
        public string    TBDebtContent;
        /// <summary>
        /// Taken from Session["SI"] in Page_Load; every handler reads User_Name from it for
        /// logging, so Page_Load must run first.
        /// </summary>
        public SharedInfo SessionInfo;
        public string NavContent;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Response.Redirect ends the response, so a request without a session never reaches
            // the code below, where SessionInfo would still be null.
            if (Session["SI"] == null) { Response.Redirect("Login.aspx?return=" + Request.RawUrl); }
            else { SessionInfo = (SharedInfo)Session["SI"];
                if (SessionInfo.Finance == Access_Type.Inaccessible) { Response.Redirect("Dashboard.aspx"); }         
            }
            String PgLd = "";
            // Both date lists are bound only on the first GET; on postbacks view state keeps their
            // items and the user's selections.
            if (!Page.IsPostBack)
            {
                using System.Data.SqlClient.SqlConnection cnTarazJariDt = new System.Data.SqlClient.SqlConnection(DB_BaseClass.ConnectionStringStr);
                cnTarazJariDt.Open();
                // One row per distinct TDate, newest first, so the first item of each list is the
                // latest date.
                string SQLTarazJari = "SELECT DISTINCT TDate FROM [dbo].[TarazJari] ORDER BY TDate DESC";
                System.Data.SqlClient.SqlCommand cmTarazJariDt = new System.Data.SqlClient.SqlCommand(SQLTarazJari, cnTarazJariDt);
                System.Data.DataTable dtTarazJariDt = new System.Data.DataTable();
                System.Data.SqlClient.SqlDataAdapter adp = new System.Data.SqlClient.SqlDataAdapter(cmTarazJariDt);
                adp.Fill(dtTarazJariDt);
                dpTJList1.DataSource = dtTarazJariDt;
                dpTJList1.DataMember = "TDate";
                dpTJList1.DataValueField = "TDate";
                dpTJList1.DataBind();
                dpTJList2.DataSource = dtTarazJariDt;
                dpTJList2.DataMember = "TDate";
                dpTJList2.DataValueField = "TDate";
                dpTJList2.DataBind();
                // Clicks every .fa-chevron-up element once the page has loaded.
                PgLd = "$('.fa-chevron-up').click();";
                string ErrDt = "";
                // An error stored by a handler before its redirect is shown once as a notification
                // and then removed, so a refresh does not show it again.
                if (Session["Error"] != null)
                {
                    Error_Class Err = (Error_Class)Session["Error"];
                    ErrDt = " noty({text:'" + Err.ErrDesc + "',layout:'top', type:'error'});";
                    Session.Remove("Error");
                }
                // Every handler registers its script with this same type and empty key, but this
                // block runs only on GETs, so it never competes with a handler's script.
                ClientScript.RegisterStartupScript(this.GetType(), "", PgLd + ErrDt, true);
            }
            // Runs on every request, postbacks included, so a button click is logged both here as
            // Set and in its handler as Update.
            Log_Class.Log(SessionInfo.User_Name, DateTime.Now, Parts_enum.FinanceAndAccounting, Activity_enum.Set);
        }
        protected void btnLoadCost_Click(object sender, EventArgs e)
        {
            // Columns and colours follow ascending ID.
            List<Cost_Items> cost = Costs_Class.GetCosts(dpTJList1.SelectedValue);
            cost = cost.OrderBy(x => x.ID).ToList();
            string tbHeader = "<thead><tr>";
            string tbCost = "<tr>";
            string tbseperator = "<tr>";
            List<string> lbCost01 = new List<string>();
            List<DataSets> ds = new List<DataSets>();
            int[] cl = new int[3];

            string bg = "";
            string br = "";

            // Seeded from 9 digits of the tick count, for example characters 6 to 14 of an
            // 18-digit tick string, so the seed is at most 999,999,999 and fits in an Int32.
            Random rnd = new Random(Convert.ToInt32(DateTime.Now.Ticks.ToString().Substring(6, 9)));

            // ds
            DataSets cst = new DataSets();
            cst.ChartType = Chart_Type.doughnut;
            cst.Label = "Costs";

            
            for (int i = 0; i < cost.Count; i++)
            {
                // Next(255) gives 0 to 254 per channel. The same colour is used at alpha 0.5 for
                // the slice and the separator cell and at 0.8 for hover, for example {12,200,45}
                // gives "rgba(12,200,45,0.5)".
                cl = new int[] { rnd.Next(255), rnd.Next(255), rnd.Next(255) };
                bg = "rgba(" + cl[0] + "," + cl[1] + "," + cl[2] + ",0.5)";
                br = "rgba(" + cl[0] + "," + cl[1] + "," + cl[2] + ",0.8)";

                tbHeader = tbHeader + "<th>" + cost[i].ITitle + "</th>";
                // The "0,0" format groups thousands and keeps at least two digits: 1234567 gives
                // "1,234,567", 5 gives "05" and 0 gives "00".
                tbCost = tbCost + "<td>" + cost[i].ICost.ToString("0,0") + "</td>";
                // The last item gets no colour cell, so the separator row has one cell fewer than
                // the header.
                if (i < (cost.Count - 1)) tbseperator = tbseperator + "<td style=\"background-color:" + bg + "; height:10px;\"></td>";

                // Items coded "T" still get a table column and use up a colour, but are left out
                // of the chart labels and data.
                if (cost[i].ICode != "T")
                {
                    lbCost01.Add(cost[i].ITitle);
                    // datasets
                    cst.data.Add(cost[i].ICost);
                    cst.Backgroundcolor.Add(bg);
                    cst.Hovercolor.Add(br);

                }

            }
            ds.Add(cst);
            tbHeader = tbHeader + "</tr></thead>";
            tbCost = tbCost + "</tr>";
            tbseperator = tbseperator + "</tr>";
            // The colour strip row comes before the values row, so each column's colour sits under
            // its title.
            TBCostContent = tbHeader + "<tbody>" + tbseperator + tbCost + "</tbody>";
            // The labels, dataset, type and options string are turned into the chart
            // configuration, which is wrapped in braces inside new Chart(...) below.
            ChartJS_Class chart = new ChartJS_Class(lbCost01,ds, Chart_Type.doughnut, "animation:{animateScale: true}");
            String ChartJS = chart.GenerateChartJS(); 
            
             
            // Registered as window.onload, so the chart is drawn only after the canvas exists on
            // the page.
            String ScriptJS = "window.onload = function () {var ctx = document.getElementById('canvasCost01').getContext('2d'); var myCost01 = new Chart(canvasCost01, {" + ChartJS + "}); TToggle('ifa02','pb02'); TToggle('ifa03','pb03'); TToggle('ifa04','pb04'); TToggle('ifa05','pb05');};";

            Log_Class.Log(SessionInfo.User_Name, DateTime.Now, Parts_enum.FinanceAndAccounting, Activity_enum.Update);
            ClientScript.RegisterStartupScript(this.GetType(), "", ScriptJS, true);
        }

        protected void btnLoadDebt_Click(object sender, EventArgs e)
        {
            // Unlike costs, debts keep the order the query returns.
            List<Debt_Items> debt = Debt_Class.GetDebts(dpTJList2.SelectedValue);
            string tbHeader = "<thead><tr>";
            string tbCost = "<tr>";
            string tbseperator = "<tr>";
            List<string> lbCost01 = new List<string>();
            List<DataSets> ds = new List<DataSets>();
            int[] cl = new int[3];

            string bg = "";
            string br = "";

            Random rnd = new Random(Convert.ToInt32(DateTime.Now.Ticks.ToString().Substring(6, 9)));

            // ds
            DataSets cst = new DataSets();
            cst.ChartType = Chart_Type.doughnut;
            cst.Label = "Costs";


            foreach (Debt_Items d in debt)
            {
                cl = new int[] { rnd.Next(255), rnd.Next(255), rnd.Next(255) };
                bg = "rgba(" + cl[0] + "," + cl[1] + "," + cl[2] + ",0.5)";
                br = "rgba(" + cl[0] + "," + cl[1] + "," + cl[2] + ",0.8)";

                tbHeader = tbHeader + "<th>" + d.MTitle + "</th>";
                tbCost = tbCost + "<td>" + d.Cost.ToString("0,0") + "</td>";
                // Every debt gets a separator cell, the last one included.
                tbseperator = tbseperator + "<td style=\"background-color:" + bg + "; height:10px;\"></td>";

                if (d.MCode != "T")
                {
                    lbCost01.Add(d.MTitle);
                    // datasets
                    cst.data.Add(d.Cost);
                    cst.Backgroundcolor.Add(bg);
                    cst.Hovercolor.Add(br);

                }

            }
            ds.Add(cst);
            ChartJS_Class chart = new ChartJS_Class(lbCost01, ds, Chart_Type.doughnut, "animation:{animateScale: true}");
            string ChartJS = chart.GenerateChartJS();

            tbHeader = tbHeader + "</tr></thead>";
            tbCost = tbCost + "</tr>";
            tbseperator = tbseperator + "</tr>";
            TBDebtContent = tbHeader + "<tbody>" + tbseperator + tbCost + "</tbody>";

            String ScriptJS = "window.onload = function () {var ctx = document.getElementById('canvasDebt01').getContext('2d'); var myCost01 = new Chart(canvasDebt01, {" + ChartJS + "}); TToggle('ifa02','pb02'); TToggle('ifa03','pb03'); TToggle('ifa04','pb04'); TToggle('ifa05','pb05');};";
            Log_Class.Log(SessionInfo.User_Name, DateTime.Now, Parts_enum.FinanceAndAccounting, Activity_enum.Update);

            ClientScript.RegisterStartupScript(this.GetType(), "", ScriptJS, true);
        }
        protected void btnDo01_Click(object sender, EventArgs e)
        {
            // Values are split on '/' into year, month and day. A value that is not numeric, or a
            // date that does not exist, throws here.
            string[] FromDate = dpFromDate.SelectedValue.Split('/');
            DateTime FrD = new DateTime(Convert.ToInt32(FromDate[0]), Convert.ToInt32(FromDate[1]), Convert.ToInt32(FromDate[2]));
            string[] ToDate = dpToList.SelectedValue.Split('/');
            DateTime ToD = new DateTime(Convert.ToInt32(ToDate[0]), Convert.ToInt32(ToDate[1]), Convert.ToInt32(ToDate[2]));
            // The redirect ends the request, so nothing below runs for a reversed period.
            if (FrD > ToD) { Session["Error"] = new Error_Class("No possible period is selected."); Response.Redirect("Finance_Management.aspx"); }
            
            // Slashes are removed and the first 6 characters are kept, for example "2020/05/12"
            // gives "202005".
            string ScriptJS = FR_Class.DrawEarnedChart(dpFromDate.SelectedValue.Replace("/", "").Substring(0, 6), dpToList.SelectedValue.Replace("/", "").Substring(0, 6));
            // A null script means no data, and the error is shown after the redirect.
            if (ScriptJS == null) { Session["Error"] = new Error_Class("Data not found."); Response.Redirect("Finance_Management.aspx"); }
            Log_Class.Log(SessionInfo.User_Name, DateTime.Now, Parts_enum.FinanceAndAccounting, Activity_enum.Update);
            ClientScript.RegisterStartupScript(this.GetType(), "", ScriptJS, true);

        }
        protected void btnCostsDo_Click(object sender, EventArgs e)
        {
            string[] FromCostsDt = dpCostsFrom.SelectedValue.Split('/');
            DateTime CFrD = new DateTime(Convert.ToInt32(FromCostsDt[0]), Convert.ToInt32(FromCostsDt[1]), Convert.ToInt32(FromCostsDt[2]));
            string[] ToCostDt = dpCostsDoTo.SelectedValue.Split('/');
            DateTime CToD = new DateTime(Convert.ToInt32(ToCostDt[0]), Convert.ToInt32(ToCostDt[1]), Convert.ToInt32(ToCostDt[2]));
            if (CFrD > CToD) { Session["Error"] = new Error_Class("No possible period is selected."); Response.Redirect("Finance_Management.aspx"); }

            // The item texts are passed here, not the values that were parsed above.
            string ScriptJS = Costs_Class.DrawCostTrendChart(dpCostsFrom.SelectedItem.Text, dpCostsDoTo.SelectedItem.Text);
            if (ScriptJS == null) { Session["Error"] = new Error_Class("Data not found."); Response.Redirect("Finance_Management.aspx"); }
            Log_Class.Log(SessionInfo.User_Name, DateTime.Now, Parts_enum.FinanceAndAccounting, Activity_enum.Update);
            ClientScript.RegisterStartupScript(this.GetType(), "", ScriptJS, true);

        }
        protected void btnProfitLoad_Click(object sender, EventArgs e)
        {
            // "0" marks an open bound, so the order check runs only when both ends are chosen.
            if (dpprofitfrom.SelectedValue != "0" && dprofitto.SelectedValue != "0")
            {
                string[] FromProfitDt = dpprofitfrom.SelectedValue.Split('/');
                DateTime PFrD = new DateTime(Convert.ToInt32(FromProfitDt[0]), Convert.ToInt32(FromProfitDt[1]), Convert.ToInt32(FromProfitDt[2]));
                string[] ToProfitDt = dprofitto.SelectedValue.Split('/');
                DateTime PToD = new DateTime(Convert.ToInt32(ToProfitDt[0]), Convert.ToInt32(ToProfitDt[1]), Convert.ToInt32(ToProfitDt[2]));
                if (PFrD > PToD) { Session["Error"] = new Error_Class("No possible period is selected."); Response.Redirect("Finance_Management.aspx"); }
            }

            // An open start is passed as "0"; an open end falls back to the text of the last item
            // in the list.
            string Fr = dpprofitfrom.SelectedValue == "0" ? "0" : dpprofitfrom.SelectedItem.Text;
            string To = dprofitto.SelectedValue == "0" ? dprofitto.Items[dprofitto.Items.Count - 1].Text : dprofitto.SelectedItem.Text;

            string ScriptJS = Costs_Class.DrawProfitChart(Fr, To);
            if (ScriptJS == null) { Session["Error"] = new Error_Class("Data not found."); Response.Redirect("Finance_Management.aspx"); }
            Log_Class.Log(SessionInfo.User_Name, DateTime.Now, Parts_enum.FinanceAndAccounting, Activity_enum.Update);
            ClientScript.RegisterStartupScript(this.GetType(), "", ScriptJS, true);

        }

        /// <summary>
        /// Adds one row through the batch insert, then redirects so the page reloads with a fresh
        /// GET.
        /// </summary>
        protected void btnNewFRAdd_Click(object sender, EventArgs e)
        {
            FR_Class fr = new FR_Class();
            // The current tick count serves as a code that differs between calls.
            fr.Codes.Add(DateTime.Now.Ticks.ToString());
            // Slashes are removed, for example "2020/05/12" is stored as "20200512".
            fr.TDate.Add(txtNewFRDate.Text.Replace("/",""));
            fr.Units.Add((Currency_Unit)Convert.ToInt32(dpFRUnit.SelectedValue));
            fr.Titles.Add((Earned_Type)Convert.ToInt32(dpFRType.SelectedValue));
            fr.Descs.Add(txtNewFRDesc.Text);
            // Commas are removed and an empty box counts as 0, for example "1,250,000" gives
            // 1250000. Any other text makes Convert.ToDecimal throw.
            string Rial = txtNewFRAmountRial.Text != "" ? txtNewFRAmountRial.Text.Replace(",", "") : "0";
            fr.E_Rial.Add(Convert.ToDecimal(Rial));
            string Euro = txtNewFRAmountEuro.Text != "" ? txtNewFRAmountEuro.Text.Replace(",", "") : "0";
            fr.E_Euro.Add(Convert.ToDecimal(Euro));
            FR_Class.AddBatchToDB(fr);
            Response.Redirect("Finance_Management.aspx");
        }
    }
}
