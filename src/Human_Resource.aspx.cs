/*
 * Saves, lists and charts dated human-resource snapshots: staff counts by project line, by
 * employment type and by education level. Page_Load gates access through the SharedInfo object in
 * session and handles a delete request from the query string. It then rebuilds the record list
 * and, on the first request only, binds the three dropdowns and renders the newest record.
 * MakeReport turns one record into count and percentage labels plus three pie charts.
 * btnDo01_Click charts a date range as stacked bars, and btnGotoExcel1_Click streams an Excel
 * export. Chart output reaches the browser as a registered startup script that runs on
 * window.onload.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace Project_Management_Information_System1._0
{
    public class Human_Resource : System.Web.UI.Page
    {
        /// <summary>
        /// Session state of the signed-in user, assigned in Page_Load; the handlers later read
        /// SI.User_Name for logging, so they depend on Page_Load having run first in the same
        /// request.
        /// </summary>
        public SharedInfo SI;
        /// <summary>
        /// HTML rows for the saved-records table (index, date, edit link, delete link), rebuilt
        /// from the database on every request, postbacks included.
        /// </summary>
        public string RPContent;
        /// <summary>
        /// Color legend for the range chart; set only by btnDo01_Click and left unset when the
        /// selected report type matches none of its cases.
        /// </summary>
        public string NavContent;

        /// <summary>
        /// Container whose TextBox children are validated in btnSave_Click; children that are not
        /// text boxes are skipped by that loop.
        /// </summary>
        protected HtmlGenericControl ControlContainer01;
        protected TextBox txtTDate;
        protected TextBox txtLine3;
        protected TextBox txtLine2;
        protected TextBox txtOtherP;
        protected TextBox txtRasmi;
        protected TextBox txtGharardaadi;
        protected TextBox txtVazife;
        protected TextBox txtSaati;
        protected TextBox txtEdu_PhD;
        protected TextBox txtEdu_Master;
        protected TextBox txtEdu_Bachelor;
        protected TextBox txtEdu_Diploma;
        protected TextBox txtEdu_Cycle;
        protected Button btnClear;
        protected Button btnSave;
        /// <summary>
        /// Holds record Codes as values and dates as text; its selection drives both MakeReport and
        /// the Excel export.
        /// </summary>
        protected DropDownList dpRPList1;
        protected HtmlButton btnMakeReport;
        protected HtmlAnchor btnGotoExcel1;
        protected HtmlTableCell CLine2;
        protected HtmlGenericControl lblLine2C;
        protected HtmlGenericControl lblLine2R;
        protected HtmlTableCell CLine3;
        protected HtmlGenericControl lblLine3C;
        protected HtmlGenericControl lblLine3R;
        protected HtmlTableCell CLineOther;
        protected HtmlGenericControl lblLineOtherC;
        protected HtmlGenericControl lblLineOtherR;
        protected HtmlGenericControl lblProjTC;
        protected HtmlTableCell CRasmi;
        protected HtmlGenericControl lblRasC;
        protected HtmlGenericControl lblRasR;
        protected HtmlTableCell CGharardadi;
        protected HtmlGenericControl lblGharC;
        protected HtmlGenericControl lblGharR;
        protected HtmlTableCell CVazife;
        protected HtmlGenericControl lblVazC;
        protected HtmlGenericControl lblVazR;
        protected HtmlTableCell CSati;
        protected HtmlGenericControl lblSatC;
        protected HtmlGenericControl lblSatR;
        protected HtmlGenericControl lblOzvTC;
        protected HtmlTableCell CCycle;
        protected HtmlGenericControl lblCyclC;
        protected HtmlGenericControl lblCyclR;
        protected HtmlTableCell CDiplom;
        protected HtmlGenericControl lblDipC;
        protected HtmlGenericControl lblDipR;
        protected HtmlTableCell CBachelor;
        protected HtmlGenericControl lblBachC;
        protected HtmlGenericControl lblBachR;
        protected HtmlTableCell Cmaster;
        protected HtmlGenericControl lblMasterC;
        protected HtmlGenericControl lblMasterR;
        protected HtmlTableCell CPhD;
        protected HtmlGenericControl lblPhDC;
        protected HtmlGenericControl lblPhDR;
        protected HtmlGenericControl lblEduTC;
        /// <summary>
        /// Both range lists use TDate as value as well as text, so LoadHR receives date strings
        /// rather than Codes.
        /// </summary>
        protected DropDownList dpFromDate;
        protected DropDownList dpToList;
        protected DropDownList dpHRType;
        protected HtmlButton btnDo01;
        protected HtmlGenericControl chartscript02;

        protected void Page_Load(object sender, EventArgs e)
        {
            // No session object means nobody is signed in; the raw URL, which starts with '/', is
            // passed so Login can come back here after its local-URL check.
            if (Session["SI"] == null)
            {
                // Response.Redirect with only a URL ends the response, so nothing below runs for
                // anonymous requests; this is what keeps SI non-null from here on.
                Response.Redirect("Login.aspx?return=" + Request.RawUrl);
            }
            else
            {
                SI = (SharedInfo)Session["SI"];
                // Users with NoAccess to this module go to the dashboard before any data is read
                // or changed.
                if (SI.Human_Resource == Access_Type.NoAccess)
                {
                    Response.Redirect("DashBoard.aspx");
                }
            }
            // Delete requests arrive as links carrying m=del and the record id; redirecting to the
            // bare page afterwards drops the query string, so a refresh does not repeat the
            // delete.
            if (Request.QueryString["m"] == "del" && SI.Human_Resource < Access_Type.View)
            {
                new HR_Class().Delete(Table_Names.Human_Resource, Request.QueryString["id"]);
                Response.Redirect("Human_Resource.aspx");
            }
            // Entering the module is logged once per visit, not on each postback.
            if (!Page.IsPostBack)
            {
                Log_Class.Log(SI.User_Name, DateTime.Now, Parts_enum.HumanResource,
                Activity_enum.EnterPart);
            }
            using SqlConnection db = new SqlConnection(DB_BaseClass.ConnectionStringStr);
            // Opened explicitly; the using declaration disposes it when Page_Load returns, and the
            // adapter below works on the already open connection.
            db.Open();
            RPContent = "";

            // Newest first, so after binding the first dropdown item is the latest record, and
            // that is the report MakeReport shows on the first load.
            string Q1 = "SELECT T.Code, T.[TDate] FROM [dbo].[Human_Resource] T ORDER BY T.TDate DESC";

            SqlDataAdapter SeDA = new SqlDataAdapter(Q1, db);
            DataTable Sedt = new DataTable();
            SeDA.Fill(Sedt);

            // Rows are numbered from 1 in this date order; the date is HTML-encoded, while the
            // Code is embedded as a quoted argument to the client functions RP_Det and RP_Del.
            for (int i = 0; i < Sedt.Rows.Count; i++)
            {
                RPContent = RPContent + "<tr><td>" + (i + 1).ToString() + "</td><td>Report - Date " + HttpUtility.HtmlEncode(Sedt.Rows[i][1].ToString()) + "</td>";
                RPContent = RPContent + "<td><a href=\"#\" class=\"glyphicon glyphicon-pencil\" onclick=\"javascript:RP_Det('" + Sedt.Rows[i][0].ToString() + "');\" /></td>";
                RPContent = RPContent + "<td><a href=\"#\" class=\"glyphicon glyphicon-trash\" onclick=\"javascript:RP_Del('" + Sedt.Rows[i][0].ToString() + "');\" /></td></tr>";
            }
            String script = "";
            // Binding only on the first request keeps the users' posted dropdown selections intact
            // for the click handlers that run after Page_Load.
            if (!Page.IsPostBack)
            {
                dpRPList1.DataSource = Sedt;
                dpRPList1.DataValueField = "Code";
                dpRPList1.DataTextField = "TDate";
                dpFromDate.DataSource = Sedt;
                dpFromDate.DataValueField = "TDate";
                dpFromDate.DataTextField = "TDate";
                dpToList.DataSource = Sedt;
                dpToList.DataValueField = "TDate";
                dpToList.DataTextField = "TDate";
                dpRPList1.DataBind();
                dpFromDate.DataBind();
                dpToList.DataBind();
                // With the lists just bound and nothing posted, SelectedValue is the first, newest
                // Code, so the initial view shows the latest record.
                MakeReport();
                // Startup script that triggers a click on every element with the class
                // fa-chevron-up.
                script = "$('.fa-chevron-up').click();";
                ClientScript.RegisterStartupScript(this.GetType(), "", script, true);
            }

            db.Close();
        }

        protected void btnSave_Click(object sender, EventArgs e)
        {
            // Becomes true at the first text box that is empty or, for any box other than the
            // date, not a whole number; the loop then stops.
            bool NotFilled = false;
            foreach (Control CItem in ControlContainer01.Controls)
            {
                try
                {
                    // The cast throws for any child that is not a TextBox, and the empty catch
                    // turns that into a skip, so only text boxes are checked. Example: '12a' fails
                    // int.TryParse and sets NotFilled, while txtTDate only needs to be non-empty.
                    TextBox txt = (TextBox)CItem;
                    if (txt.Text == "" || (txt != txtTDate && !int.TryParse(txt.Text, out _)))
                    {
                        NotFilled = true;
                        break;
                    }
                }
                catch (Exception)
                {
                    // ignored
                }
            }
            // Failure is reported through an Error_Class kept in session plus a redirect, which
            // ends the request before anything is converted or inserted.
            if (NotFilled)
            {
                Session.Remove("Error");
                Session["Error"] = new Error_Class("All fields should be filled.");
                Response.Redirect("Human_Resource.aspx");
            }
            HR_Class HRitem = new HR_Class();
            // Key taken from the current time in ticks at the moment of saving.
            HRitem.Code = DateTime.Now.Ticks.ToString();
            // User_Code is stored empty; the saving user appears only in the log entry below.
            HRitem.User_Code = "";
            HRitem.TDate = txtTDate.Text;
            // A box inside ControlContainer01 has already passed int.TryParse, which accepts the
            // same Int32 range as Convert.ToInt32, so a value such as 3000000000 is rejected by
            // the check above instead of throwing here.
            HRitem.Line2 = Convert.ToInt32(txtLine2.Text);
            HRitem.Line3 = Convert.ToInt32(txtLine3.Text);
            HRitem.LineOther = Convert.ToInt32(txtOtherP.Text);
            HRitem.Rasmi = Convert.ToInt32(txtRasmi.Text);
            HRitem.Gharardaadi = Convert.ToInt32(txtGharardaadi.Text);
            HRitem.Vazife = Convert.ToInt32(txtVazife.Text);
            HRitem.Saati = Convert.ToInt32(txtSaati.Text);
            HRitem.Edu_PhD = Convert.ToInt32(txtEdu_PhD.Text);
            HRitem.Edu_Master = Convert.ToInt32(txtEdu_Master.Text);
            HRitem.Edu_Bachelor = Convert.ToInt32(txtEdu_Bachelor.Text);
            HRitem.Edu_Diploma = Convert.ToInt32(txtEdu_Diploma.Text);
            HRitem.Edu_Cycle = Convert.ToInt32(txtEdu_Cycle.Text);
            // Values are passed by position in this order (Code, User_Code, TDate, Line3, Line2,
            // Rasmi, ... Edu_Cycle, LineOther), which differs from the assignment order above;
            // keep it aligned with what Insert consumes for this table.
            HRitem.Insert(Table_Names.Human_Resource, new string[]{ HRitem.Code, HRitem.User_Code,
                HRitem.TDate,
                HRitem.Line3.ToString(), HRitem.Line2.ToString(), HRitem.Rasmi.ToString(),
                HRitem.Gharardaadi.ToString(), HRitem.Vazife.ToString(), HRitem.Saati.ToString(),
                HRitem.Edu_PhD.ToString(), HRitem.Edu_Master.ToString(), HRitem.Edu_Bachelor.ToString(),
                HRitem.Edu_Diploma.ToString(), HRitem.Edu_Cycle.ToString(), HRitem.LineOther.ToString() });
            Log_Class.Log(SI.User_Name, DateTime.Now, Parts_enum.HumanResource, Activity_enum.Save);
            // Redirecting after the save reloads the page with GET, so the new record shows in the
            // list and a browser refresh does not post the form again.
            Response.Redirect("Human_Resource.aspx");
        }

        protected void btnMakeRep_Click(object sender, EventArgs e)
        {
            MakeReport();
        }

        /// <summary>
        /// Loads one record, fills three groups of count and percentage labels, colors the legend
        /// cells to match the pie slices and registers a single startup script that draws all three
        /// pies; each run also logs a Report activity, including the automatic call on first load.
        /// </summary>
        protected void MakeReport()
        {
            // Counts come from the record whose Code is selected in dpRPList1.
            HR_Class HRI = new HR_Class(dpRPList1.SelectedValue);
            // Sum of the three project-line counts, used as the divisor for every percentage
            // below, the type and education groups included. Example: Line2 3, Line3 5, LineOther
            // 2 give 10, so lblLine2R shows 3*100/10 = '30.0%'. When all three are 0, the double
            // division yields NaN instead of throwing, and the culture's NaN text is shown.
            double Total_Projects = (HRI.Line2 + HRI.Line3 + HRI.LineOther);
            //progress
            lblLine2C.InnerHtml = HRI.Line2.ToString();
            lblLine2R.InnerHtml = (HRI.Line2 * 100d / Total_Projects).ToString("0.0") + "%";
            lblLine3C.InnerHtml = HRI.Line3.ToString();
            lblLine3R.InnerHtml = (HRI.Line3 * 100d / Total_Projects).ToString("0.0") + "%";
            lblLineOtherC.InnerHtml = HRI.LineOther.ToString();
            lblLineOtherR.InnerHtml = (HRI.LineOther * 100d / Total_Projects).ToString("0.0") + "%";
            lblProjTC.InnerHtml = Total_Projects.ToString("0");
            //OZv
            lblRasC.InnerHtml = HRI.Rasmi.ToString();
            lblRasR.InnerHtml = (HRI.Rasmi * 100d / Total_Projects).ToString("0.0") + "%";
            lblGharC.InnerHtml = HRI.Gharardaadi.ToString();
            lblGharR.InnerHtml = (HRI.Gharardaadi * 100d / Total_Projects).ToString("0.0") + "%";
            lblVazC.InnerHtml = HRI.Vazife.ToString();
            lblVazR.InnerHtml = (HRI.Vazife * 100d / Total_Projects).ToString("0.0") + "%";
            lblSatC.InnerHtml = HRI.Saati.ToString();
            lblSatR.InnerHtml = (HRI.Saati * 100d / Total_Projects).ToString("0.0") + "%";
            lblOzvTC.InnerHtml = Total_Projects.ToString("0");
            //Edu
            lblCyclC.InnerHtml = HRI.Edu_Cycle.ToString();
            lblCyclR.InnerHtml = (HRI.Edu_Cycle * 100d / Total_Projects).ToString("0.0") + "%";
            lblDipC.InnerHtml = HRI.Edu_Diploma.ToString();
            lblDipR.InnerHtml = (HRI.Edu_Diploma * 100d / Total_Projects).ToString("0.0") + "%";
            lblBachC.InnerHtml = HRI.Edu_Bachelor.ToString();
            lblBachR.InnerHtml = (HRI.Edu_Bachelor * 100d / Total_Projects).ToString("0.0") + "%";
            lblMasterC.InnerHtml = HRI.Edu_Master.ToString();
            lblMasterR.InnerHtml = (HRI.Edu_Master * 100d / Total_Projects).ToString("0.0") + "%";
            lblPhDC.InnerHtml = HRI.Edu_PhD.ToString();
            lblPhDR.InnerHtml = (HRI.Edu_PhD * 100d / Total_Projects).ToString("0.0") + "%";
            lblEduTC.InnerHtml = Total_Projects.ToString("0");

            // Three independent label and dataset pairs, one per pie chart; each ChartJS_Class
            // receives its own lists.
            List<DataSets> Dss = new List<DataSets>();
            List<string> Labels = new List<string>();
            List<DataSets> Dss1 = new List<DataSets>();
            List<string> Labels1 = new List<string>();
            List<DataSets> Dss2 = new List<DataSets>();
            List<string> Labels2 = new List<string>();
            DataSets ds = new DataSets();
            ds.ChartType = Chart_Type.Pie;
            ds.Label = "Project";
            ds.data = new List<decimal>();
            // Data, Backgroundcolor, Hovercolor and Labels are index-aligned: slice n uses element
            // n of each. Adding a category therefore means adding to all four lists.
            ds.data.Add(HRI.Line2);
            ds.data.Add(HRI.Line3);
            ds.data.Add(HRI.LineOther);
            ds.Backgroundcolor = new List<string>();
            ds.Backgroundcolor.Add("#F7464A");
            ds.Backgroundcolor.Add("#FDB45C");
            ds.Backgroundcolor.Add("#46BFBD");
            ds.Hovercolor = new List<string>();
            ds.Hovercolor.Add("#FF5A5E");
            ds.Hovercolor.Add("#FFC870");
            ds.Hovercolor.Add("#5AD3D1");
            Dss.Add(ds);
            Labels.Add("P1");
            Labels.Add("P2");
            Labels.Add("P3");
            // The cells beside the count labels reuse the slice colors in the same order, so the
            // table acts as the pie's legend; change both together.
            CLine2.BgColor = "#F7464A";
            CLine3.BgColor = "#FDB45C";
            CLineOther.BgColor = "#46BFBD";

            ChartJS_Class CG = new ChartJS_Class(Labels, Dss, Chart_Type.Pie);
            // The generated text is later placed between braces in a Chart constructor call, so it
            // has to be the body of a configuration object.
            String ScriptOut = CG.GenerateChartJS();

            DataSets ds1 = new DataSets();
            ds1.ChartType = Chart_Type.Pie;
            ds1.Label = "Type";
            ds1.data = new List<decimal>();
            ds1.data.Add(HRI.Rasmi);
            ds1.data.Add(HRI.Gharardaadi);
            ds1.data.Add(HRI.Vazife);
            ds1.data.Add(HRI.Saati);
            ds1.Backgroundcolor = new List<string>();
            ds1.Backgroundcolor.Add("#F7464A");
            ds1.Backgroundcolor.Add("#FDB45C");
            ds1.Backgroundcolor.Add("#46BFBD");
            ds1.Backgroundcolor.Add("#9B9BFF");
            ds1.Hovercolor = new List<string>();
            ds1.Hovercolor.Add("#FF5A5E");
            ds1.Hovercolor.Add("#FFC870");
            ds1.Hovercolor.Add("#5AD3D1");
            ds1.Hovercolor.Add("#9B9BFF");
            Dss1.Add(ds1);
            Labels1.Add("T1");
            Labels1.Add("T2");
            Labels1.Add("T3");
            Labels1.Add("T4");
            // Legend colors for the type pie follow the same order as ds1's data: Rasmi,
            // Gharardaadi, Vazife, Saati.
            CRasmi.BgColor = "#F7464A";
            CGharardadi.BgColor = "#FDB45C";
            CVazife.BgColor = "#46BFBD";
            CSati.BgColor = "#9B9BFF";

            ChartJS_Class CG1 = new ChartJS_Class(Labels1, Dss1, Chart_Type.Pie);
            String ScriptOut1 = CG1.GenerateChartJS();

            //Edu
            DataSets ds2 = new DataSets();
            // Education slices run from Cycle to PhD, with a fifth color added for PhD; the cells
            // CCycle to CPhD are colored to match.
            ds2.ChartType = Chart_Type.Pie;
            ds2.Label = "Education";
            ds2.data = new List<decimal>();
            ds2.data.Add(HRI.Edu_Cycle);
            ds2.data.Add(HRI.Edu_Diploma);
            ds2.data.Add(HRI.Edu_Bachelor);
            ds2.data.Add(HRI.Edu_Master);
            ds2.data.Add(HRI.Edu_PhD);
            ds2.Backgroundcolor = new List<string>();
            ds2.Backgroundcolor.Add("#F7464A");
            ds2.Backgroundcolor.Add("#FDB45C");
            ds2.Backgroundcolor.Add("#46BFBD");
            ds2.Backgroundcolor.Add("#9B9BFF");
            ds2.Backgroundcolor.Add("#64508C");
            ds2.Hovercolor = new List<string>();
            ds2.Hovercolor.Add("#FF5A5E");
            ds2.Hovercolor.Add("#FFC870");
            ds2.Hovercolor.Add("#5AD3D1");
            ds2.Hovercolor.Add("#9B9BFF");
            ds2.Hovercolor.Add("#64508C");
            Dss2.Add(ds2);
            Labels2.Add("Cycle");
            Labels2.Add("Diploma");
            Labels2.Add("Bachelor");
            Labels2.Add("Master");
            Labels2.Add("PhD");
            CCycle.BgColor = "#F7464A";
            CDiplom.BgColor = "#FDB45C";
            CBachelor.BgColor = "#46BFBD";
            Cmaster.BgColor = "#9B9BFF";
            CPhD.BgColor = "#64508C";

            ChartJS_Class CG2 = new ChartJS_Class(Labels2, Dss2, Chart_Type.Pie);
            String ScriptOut2 = CG2.GenerateChartJS();

            // One window.onload assignment draws all three charts once the canvases exist. Each
            // Chart receives its canvas through the element's id-named global (canvasProject,
            // canvasOzv, canvasEdu). TToggle is then called for the ifa01/pb01 and ifa02/pb02
            // pairs.
            String scriptcode = "window.onload = function () {" +
                "var ctx1 = document.getElementById('canvasProject').getContext('2d'); " +
                "var myProject = new Chart(canvasProject, {" + ScriptOut + "}); " +
                "var ctx2 = document.getElementById('canvasOzv').getContext('2d'); " +
                "var myOzv = new Chart(canvasOzv, {" + ScriptOut1 + "});" +
                "var ctx3 = document.getElementById('canvasEdu').getContext('2d'); " +
                "var myEdu = new Chart(canvasEdu, {" + ScriptOut2 + "}); " +
                "TToggle('ifa01','pb01'); " +
                "TToggle('ifa02','pb02');" +
                "};";
            Log_Class.Log(SI.User_Name, DateTime.Now, Parts_enum.HumanResource, Activity_enum.Report);
            // addScriptTags is true, so the text is emitted wrapped in its own script block.
            ClientScript.RegisterStartupScript(this.GetType(), "", scriptcode, true);
        }

        /// <summary>
        /// Charts every record between the two selected dates as a stacked bar chart. Each record
        /// is one bar labelled with its TDate, with one stacked series per category of the chosen
        /// report type. A matching color legend is written to NavContent.
        /// </summary>
        protected void btnDo01_Click(object sender, EventArgs e)
        {
            // Range bounds are the TDate strings from the two dropdowns; each returned HR_Class
            // item becomes one bar.
            List<HR_Class> HRt = HR_Class.LoadHR(dpFromDate.SelectedValue, dpToList.SelectedValue);
            List<DataSets> Dss = new List<DataSets>();
            List<string> Labels = new List<string>();
            DataSets ds = new DataSets();
            DataSets ds1 = new DataSets();
            DataSets ds2 = new DataSets();
            DataSets ds3 = new DataSets();
            DataSets ds4 = new DataSets();
            // Stays empty if the selected type matches no case; the startup script is then still
            // emitted, with nothing between the braces, and NavContent is not set.
            string ScriptOut = "";
            // The dropdown value is an integer cast to HR_Report_Types; a non-numeric value makes
            // Convert.ToInt32 throw a FormatException.
            switch ((HR_Report_Types)(Convert.ToInt32(dpHRType.SelectedValue)))
            {
                case HR_Report_Types.Projects:
                    ds.ChartType = Chart_Type.Bar;
                    ds.Label = "P1";
                    ds1.ChartType = Chart_Type.Bar;
                    ds1.Label = "P2";
                    ds2.ChartType = Chart_Type.Bar;
                    ds2.Label = "P3";
                    ds.data = new List<decimal>();
                    ds1.data = new List<decimal>();
                    ds2.data = new List<decimal>();
                    // One pass fills the series and the x-axis labels together, so an index refers
                    // to the same record in every list. Example: records dated d1 and d2 give
                    // Labels [d1, d2] and ds.data [Line2 of d1, Line2 of d2].
                    foreach (HR_Class IM in HRt)
                    {
                        ds.data.Add(IM.Line2);
                        ds1.data.Add(IM.Line3);
                        ds2.data.Add(IM.LineOther);
                        Labels.Add(IM.TDate);
                    }
                    ds.Backgroundcolor = new List<string>();
                    ds.Backgroundcolor.Add("#F7464A");
                    ds1.Backgroundcolor = new List<string>();
                    ds1.Backgroundcolor.Add("#46BFBD");
                    ds2.Backgroundcolor = new List<string>();
                    ds2.Backgroundcolor.Add("#64508C");
                    ds.Hovercolor = new List<string>();
                    ds.Hovercolor.Add("#FF5A5E");
                    ds1.Hovercolor = new List<string>();
                    ds1.Hovercolor.Add("#46BFBD");
                    ds2.Hovercolor = new List<string>();
                    ds2.Hovercolor.Add("#64508C");
                    Dss.Add(ds);
                    Dss.Add(ds1);
                    Dss.Add(ds2);
                    // Stacking both axes puts a record's categories on top of one another, so each
                    // bar's height is that record's total.
                    ChartJS_Class CG = new ChartJS_Class(Labels, Dss, Chart_Type.Bar, "options: {scales: {xAxes: [{stacked:true}],yAxes: [{stacked:true}]}}");
                    ScriptOut = CG.GenerateChartJS();
                    // The swatches must match each dataset's Backgroundcolor in order: Project 1
                    // #F7464A (Line2), Project 2 #46BFBD (Line3), Project 3 #64508C (LineOther).
                    NavContent = "<table align=\"center\" cellpadding=\"30px\" cellspacing=\"30px\"><tr><td style=\"padding:10px;\">Project 1</td><td style=\"padding:10px;\">Project 2</td><td style=\"padding:10px;\">Project 3</td></tr><tr><td style=\"background-color:#F7464A; height:10px;\"></td><td style=\"background-color:#46BFBD; height:10px;\"></td><td style=\"background-color:#64508C; height:10px;\"></td></tr></table>";
                    break;
                case HR_Report_Types.Education:
                    ds.ChartType = Chart_Type.Bar;
                    ds.Label = "Cycle";
                    ds1.ChartType = Chart_Type.Bar;
                    ds1.Label = "Diploma";
                    ds2.ChartType = Chart_Type.Bar;
                    ds2.Label = "Bachelor";
                    ds3.ChartType = Chart_Type.Bar;
                    ds3.Label = "Master";
                    ds4.ChartType = Chart_Type.Bar;
                    ds4.Label = "PhD";
                    ds.data = new List<decimal>();
                    ds1.data = new List<decimal>();
                    ds2.data = new List<decimal>();
                    ds3.data = new List<decimal>();
                    ds4.data = new List<decimal>();
                    // The fresh lists here and in the later cases are equivalent to the empty ones
                    // declared above, since only one case runs per click.
                    Labels = new List<string>();
                    foreach (HR_Class IM in HRt)
                    {
                        ds.data.Add(IM.Edu_Cycle);
                        ds1.data.Add(IM.Edu_Diploma);
                        ds2.data.Add(IM.Edu_Bachelor);
                        ds3.data.Add(IM.Edu_Master);
                        ds4.data.Add(IM.Edu_PhD);
                        Labels.Add(IM.TDate);
                    }
                    ds.Backgroundcolor = new List<string>();
                    ds.Backgroundcolor.Add("#9B9BFF");
                    ds1.Backgroundcolor = new List<string>();
                    ds1.Backgroundcolor.Add("#FDB45C");
                    ds2.Backgroundcolor = new List<string>();
                    ds2.Backgroundcolor.Add("#64508C");
                    ds3.Backgroundcolor = new List<string>();
                    ds3.Backgroundcolor.Add("#46BFBD");
                    ds4.Backgroundcolor = new List<string>();
                    ds4.Backgroundcolor.Add("#F7464A");
                    ds.Hovercolor = new List<string>();
                    ds.Hovercolor.Add("#9B9BFF");
                    ds1.Hovercolor = new List<string>();
                    ds1.Hovercolor.Add("#FDB45C");
                    ds2.Hovercolor = new List<string>();
                    ds2.Hovercolor.Add("#64508C");
                    ds3.Hovercolor = new List<string>();
                    ds3.Hovercolor.Add("#46BFBD");
                    ds4.Hovercolor = new List<string>();
                    ds4.Hovercolor.Add("#F7464A");
                    Dss = new List<DataSets>();
                    Dss.Add(ds);
                    Dss.Add(ds1);
                    Dss.Add(ds2);
                    Dss.Add(ds3);
                    Dss.Add(ds4);
                    // CG, declared in the Projects case, is in scope for the whole switch block,
                    // so it is assigned here rather than declared again.
                    CG = new ChartJS_Class(Labels, Dss, Chart_Type.Bar, "options: {scales: {xAxes: [{stacked:true}],yAxes: [{stacked:true}]}}");
                    ScriptOut = CG.GenerateChartJS();
                    // The legend lists the categories in reverse, PhD first, yet each swatch
                    // matches its dataset: PhD #F7464A, Master #46BFBD, Bachelor #64508C, Diploma
                    // #FDB45C, Cycle #9B9BFF.
                    NavContent = "<table align=\"center\" cellpadding=\"30px\" cellspacing=\"30px\"><tr><td style=\"padding:10px;\">PhD</td><td style=\"padding:10px;\">Master</td><td style=\"padding:10px;\">Bachelor</td><td style=\"padding:10px;\">Diploma</td><td style=\"padding:10px;\">Cycle</td></tr><tr><td style=\"background-color:#F7464A; height:10px;\"></td><td style=\"background-color:#46BFBD; height:10px;\"></td><td style=\"background-color:#64508C; height:10px;\"></td><td style=\"background-color:#FDB45C; height:10px;\"></td><td style=\"background-color:#9B9BFF; height:10px;\"></td></tr></table>";
                    break;
                case HR_Report_Types.Position:
                    ds.ChartType = Chart_Type.Bar;
                    ds.Label = "T1";
                    ds1.ChartType = Chart_Type.Bar;
                    ds1.Label = "T2";
                    ds2.ChartType = Chart_Type.Bar;
                    ds2.Label = "T3";
                    ds3.ChartType = Chart_Type.Bar;
                    ds3.Label = "T4";
                    ds.data = new List<decimal>();
                    ds1.data = new List<decimal>();
                    ds2.data = new List<decimal>();
                    ds3.data = new List<decimal>();
                    Labels = new List<string>();

                    foreach (HR_Class IM in HRt)
                    {
                        // Series T1 to T4 follow Rasmi, Gharardaadi, Vazife, Saati, the same order
                        // as the type pie in MakeReport.
                        ds.data.Add(IM.Rasmi);
                        ds1.data.Add(IM.Gharardaadi);
                        ds2.data.Add(IM.Vazife);
                        ds3.data.Add(IM.Saati);
                        Labels.Add(IM.TDate);
                    }
                    ds.Backgroundcolor = new List<string>();
                    ds.Backgroundcolor.Add("#F7464A");
                    ds1.Backgroundcolor = new List<string>();
                    ds1.Backgroundcolor.Add("#46BFBD");
                    ds2.Backgroundcolor = new List<string>();
                    ds2.Backgroundcolor.Add("#64508C");
                    ds3.Backgroundcolor = new List<string>();
                    ds3.Backgroundcolor.Add("#FDB45C");
                    ds.Hovercolor = new List<string>();
                    ds.Hovercolor.Add("#FF5A5E");
                    ds1.Hovercolor = new List<string>();
                    ds1.Hovercolor.Add("#46BFBD");
                    ds2.Hovercolor = new List<string>();
                    ds2.Hovercolor.Add("#64508C");
                    ds3.Hovercolor = new List<string>();
                    ds3.Hovercolor.Add("#FDB45C");
                    Dss = new List<DataSets>();
                    Dss.Add(ds);
                    Dss.Add(ds1);
                    Dss.Add(ds2);
                    Dss.Add(ds3);
                    CG = new ChartJS_Class(Labels, Dss, Chart_Type.Bar, "options: {scales: {xAxes: [{stacked:true}],yAxes: [{stacked:true}]}}");
                    ScriptOut = CG.GenerateChartJS();
                    // Swatches in order #F7464A, #46BFBD, #64508C, #FDB45C match ds through ds3 of
                    // this case.
                    NavContent = "<table align=\"center\" cellpadding=\"30px\" cellspacing=\"30px\"><tr><td style=\"padding:10px;\">رسمی</td><td style=\"padding:10px;\">قراردادی</td><td style=\"padding:10px;\">وظیفه</td><td style=\"padding:10px;\">ساعتی</td></tr><tr><td style=\"background-color:#F7464A; height:10px;\"></td><td style=\"background-color:#46BFBD; height:10px;\"></td><td style=\"background-color:#64508C; height:10px;\"></td><td style=\"background-color:#FDB45C; height:10px;\"></td></tr></table>";
                    break;
            }
            // Draws onto canvas2 on window.onload and repeats the TToggle calls made by
            // MakeReport's script.
            String scriptcode = "window.onload = function () {" +
            "var ctx1 = document.getElementById('canvas2').getContext('2d'); " +
            "var mybar = new Chart(canvas2, {" + ScriptOut + "}); " +
            "TToggle('ifa01', 'pb01'); " +
            "TToggle('ifa02', 'pb02'); " +
            "};";
            Log_Class.Log(SI.User_Name, DateTime.Now, Parts_enum.HumanResource, Activity_enum.Report);
            ClientScript.RegisterStartupScript(this.GetType(), "", scriptcode, true);
        }

        /// <summary>
        /// Exports the record selected in dpRPList1.
        /// </summary>
        protected void btnGotoExcel1_Click(object sender, EventArgs e)
        {
            String Result = Excel_Template_Filler.HR_Periodic(dpRPList1.SelectedValue);
            // A result starting with '-' is treated as failure and nothing is sent; any other
            // result is taken as a file name, without extension, under Reports/Download Excel.
            if (Result[0] != '-')
            {
                DownloadFile("Reports/Download Excel/" + Result + ".xlsx");
            }
        }

        protected void DownloadFile(String FileAddress)
        {
            // Clearing buffered content and headers first keeps page output out of the downloaded
            // file.
            Response.Clear();
            Response.ClearContent();
            Response.ClearHeaders();
            // The browser is always offered the name Report.xlsx, whatever the stored file is
            // called.
            Response.AddHeader("Content-Disposition", "attachement; filename=Report.xlsx");
            Response.ContentType = "Application/x-msexcel";
            // The application-relative address is mapped to a physical path, and TransmitFile
            // writes that file to the response without first buffering it in memory.
            Response.TransmitFile(Server.MapPath(FileAddress));
            // Response.End stops the page lifecycle, so no rendered HTML is appended to the
            // workbook.
            Response.End();
        }
    }
}
