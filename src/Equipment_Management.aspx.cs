/*
 * Runs an equipment inventory page that lists, edits and deletes equipment rows for one chosen
 * date and builds a summary report with three doughnut charts for another date. The chosen date
 * travels in the URL as the tick count of that day under a nameless query key, so the Load and
 * date-picker buttons redirect and Page_Load calls UpdateTable to draw the HTML item table. Saving
 * writes one item through Equipments_Class.AddUpdate and then redraws the table. MakeReport groups
 * the same kind of rows by project, owner and type, fills count and percentage labels, and
 * registers client script that draws the charts.
 */
using System;

using System.Collections.Generic;

using System.Linq;

using System.Web;

using System.Web.UI;

using System.Web.UI.HtmlControls;

using System.Web.UI.WebControls;



namespace Project_Management_Information_System1._0

{

    public class Equipment_Management : System.Web.UI.Page

    {

        /// <summary>
        /// The signed-in user's shared info, read from session on every request in Page_Load before
        /// any handler uses it.
        /// </summary>
        public SharedInfo SI;

        /// <summary>
        /// Holds the HTML table markup produced by UpdateTable; it stays empty when no date is in
        /// the URL or the date has no items.
        /// </summary>
        public string TContent = "";

        /// <summary>
        /// Server controls bound by id from the page markup; in the report block each C label shows
        /// a count, each R label a percentage, each HtmlTableCell the legend color of a chart
        /// slice, and each TC label the total.
        /// </summary>
        protected DropDownList dpReportListDate;
        protected HtmlButton btnLoadEq;
        protected HtmlGenericControl EntryBox;
        protected HtmlInputText txtEqItemCode1;
        protected DropDownList dpFName;
        protected DropDownList dpFProject;
        protected DropDownList dpFOwner;
        protected DropDownList dpFType;
        protected TextBox txtFCount;
        protected HtmlButton btnSave;
        protected DropDownList dpRPList1;
        protected HtmlButton btnMakeReport;
        protected HtmlTableCell CLine2;
        protected HtmlGenericControl lblLine2C;
        protected HtmlGenericControl lblLine2R;
        protected HtmlTableCell CLine3;
        protected HtmlGenericControl lblLine3C;
        protected HtmlGenericControl lblLine3R;
        protected HtmlTableCell CMoasese;
        protected HtmlGenericControl lblMoaseseC;
        protected HtmlGenericControl lblMoaseseR;
        protected HtmlGenericControl lblProjTC;
        protected HtmlTableCell CJaltano;
        protected HtmlGenericControl lblJaltanoC;
        protected HtmlGenericControl lblJaltanoR;
        protected HtmlTableCell CEstijari;
        protected HtmlGenericControl lblEstijariC;
        protected HtmlGenericControl lblEstijariR;
        protected HtmlTableCell CNiro;
        protected HtmlGenericControl lblNiroC;
        protected HtmlGenericControl lblNiroR;
        protected HtmlGenericControl lblMalekTC;
        protected HtmlTableCell CHMec;
        protected HtmlGenericControl lblHMecC;
        protected HtmlGenericControl lblHMecR;
        protected HtmlTableCell CHGen;
        protected HtmlGenericControl lblHGenC;
        protected HtmlGenericControl lblHGenR;
        protected HtmlTableCell CRaah;
        protected HtmlGenericControl lblRaahC;
        protected HtmlGenericControl lblRaahR;
        protected HtmlTableCell CSangin;
        protected HtmlGenericControl lblSanginC;
        protected HtmlGenericControl lblSanginR;
        protected HtmlTableCell CSabok;
        protected HtmlGenericControl lblSabokC;
        protected HtmlGenericControl lblSabokR;
        protected HtmlTableCell CTajhizat;
        protected HtmlGenericControl lblTajhizatC;
        protected HtmlGenericControl lblTajhizatR;
        protected HtmlGenericControl lblTypeTC;
        protected HtmlInputText txtCreatDate;
        protected HtmlButton btnDateSelect;



        /// <summary>
        /// Checks session and access on every request; on a first load it fills the lists and
        /// chooses whether the entry box shows; on any request carrying m it handles a delete.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)

        {

            if (Session["SI"] == null)

            {



                // The current URL is passed as the return target so the user comes back here after
                // signing in; Redirect ends the response here, so SI is never used unset.
                Response.Redirect("Login.aspx?return=" + Request.RawUrl);

            }

            else

            {

                SI = (SharedInfo)Session["SI"];



                // NoAccess users are sent away; any other access value may view, and edit rights
                // are tested separately against the enum's integer value.
                if (SI.Equipment == Access_Type.NoAccess)

                {

                    Response.Redirect("DashBoard.aspx");

                }



            }



            // List filling and the start-activity log run only on the first GET, so postbacks keep
            // the user's selections through view state.
            if (!Page.IsPostBack)

            {

                // Item values are the indices 0 to 19 cast to Eq_Names, so btnSave can cast the
                // selected value straight back, and the reset to "0" in btnSave needs the entry
                // for index 0.
                for (int i = 0; i < 20; i++)

                {

                    dpFName.Items.Add(new ListItem(Equipments_Class.GetEqName((Eq_Names)i), i.ToString()));

                }

                // Both the browse list and the report list get the same saved dates as yyyy/MM/dd
                // strings, which the button handlers split on '/'.
                List<string> T1 = Equipments_Class.LoadReportDates();

                dpReportListDate.DataSource = T1;

                dpReportListDate.DataBind();



                dpRPList1.DataSource = T1;

                dpRPList1.DataBind();



                Log_Class.Log(SI.User_Name, DateTime.Now, Parts_enum.Equipment, Activity_enum.شروع_فعالیت);





                //Load Query Tables

                if (!String.IsNullOrEmpty(Request.QueryString[""]))

                {

                    // A date in the URL opens the entry box and draws its items; without one the
                    // box stays hidden and TContent stays empty.
                    EntryBox.Style["display"] = "";

                    UpdateTable();



                }

                else

                {



                    EntryBox.Style["display"] = "none";

                }

            }





            // Runs on postbacks as well; a delete link must also carry q, the item code, or
            // reading it fails.
            if (!String.IsNullOrEmpty(Request.QueryString["m"]))

            {



                string Sel = Request.QueryString["q"].ToString();

                string mod = Request.QueryString["m"].ToString();



                // Deletion is done only when the integer value of SI.Equipment is zero or less,
                // the same test that decides whether edit and delete links are drawn.
                if (mod == "del" && !((int)SI.Equipment > 0))

                {



                    Equipments_Class E1 = new Equipments_Class();

                    E1.Delete(Table_Names.Eqs_Items, Sel);

                    // Redirecting to the URL with only the date drops m and q, so a page refresh
                    // does not repeat the delete, and the table is redrawn on that next first
                    // load.
                    Response.Redirect("Equipment_Management.aspx?=" + Request.QueryString[""].ToString());

                }





            }

        }

        /// <summary>
        /// Reads the tick count as the first query value, loads that day's items and builds
        /// TContent, then makes the browse list show that date; the delete links put the date first
        /// so index 0 still finds it.
        /// </summary>
        private void UpdateTable()

        {

            string qS = Request.QueryString[0].ToString();



            List<Equipments_Class> Eqs = Equipments_Class.LoadEq(qS);

            // Turns the ticks back into a date only to format and select it in the list; LoadEq
            // gets the raw tick string.
            DateTime RD = new DateTime(Convert.ToInt64(qS));








            //Load Eq Items

            if (Eqs.Count > 0)

            {



                string myContent = "<table class=\"table\" >";



                foreach (var T in Eqs)

                {



                    // Each span id ends with the item code and carries the enum's integer value in
                    // val, so client code given only the code can find a row's fields and raw
                    // values for editing.
                    myContent +=

                        "<tr><td style=\"width:20%;\"><span id=\"E_Name_" + T.Code

                        + "\" val=\"" + ((int)T.E_Name) + "\">"

                        + Equipments_Class.GetEqName(T.E_Name)

                        + "</span></td><td style=\"width:20%;\">"

                        +

                        "<span id=\"P_Name_" + T.Code + "\" val=\"" + (int)T.P_Name + "\">"

                        + Equipments_Class.GetProjectName(T.P_Name)

                        + "</span></td><td style=\"width:20%;\">"

                        +

                        "<span id=\"O_Name_" + T.Code + "\" val=\"" + (int)T.O_Name + "\">"

                        + Equipments_Class.GetOwnerName(T.O_Name)

                        + "</span></td><td style=\"width:20%;\">"

                        +

                        "<span id=\"E_Type_" + T.Code + "\" val=\"" + (int)(T.E_Type) + "\">"

                        +

                        Equipments_Class.GetEqType(T.E_Type)

                        +

                        "</span></td>"

                        +

                        "<td style=\"width:10%;\">"

                        +

                        "<span id=\"E_Count_" + T.Code + "\">"

                        + T.E_Count.ToString() + "</span></td>";

                    // Edit and delete links are added only under the same access test used for
                    // deletion; other users see read-only rows.
                    if (!((int)SI.Equipment > 0))

                    {

                        myContent +=

                        "<td style=\"width:5%;\">"

                        + "<a href=\"#\" onclick=\"javascript:EditEqItem('" + T.Code + "');\"><span class=\"glyphicon glyphicon-pencil\"></span></a></td>";



                        // The delete link repeats the current date first and adds q and m=del,
                        // which Page_Load handles on the next request.
                        myContent +=

                        "<td style=\"width:5%;\">"

                        + "<a href=\"Equipment_Management.aspx?=" + qS + "&q=" + T.Code + "&m=del\"><span class=\"glyphicon glyphicon-trash\"></span></a></td>";

                    }



                }



                TContent = myContent + "</tr></table>";



                // Rebuilds the list text as year/two-digit month/two-digit day, for example
                // 2020/03/07, so it matches the stored text exactly.
                dpReportListDate.Items.FindByText("" + RD.Year + "/" + RD.Month.ToString("d2") + "/" + RD.Day.ToString("d2")).Selected = true;



            }

            else

            {





                // A date with no items is not among the saved dates, so it is appended and
                // selected to keep the list showing the date being edited.
                dpReportListDate.Items.Add(RD.Year + "/" + RD.Month.ToString("d2")

                + "/" + RD.Day.ToString("d2"));



                dpReportListDate.SelectedIndex = dpReportListDate.Items.Count - 1;



            }







        }

        /// <summary>
        /// Builds the report for the date chosen in dpRPList1: per-category counts, shares and
        /// totals, three chart configurations, matching legend colors and a startup script; called
        /// only from btnMakeRep_Click.
        /// </summary>
        protected void MakeReport()

        {

            // Parses yyyy/MM/dd text; its midnight tick count is the same key format the date
            // buttons put in the URL and UpdateTable passes to LoadEq.
            var T2 = dpRPList1.SelectedItem.Text.Split('/');





            DateTime RD = new DateTime(Convert.ToInt32(T2[0]), Convert.ToInt32(T2[1]), Convert.ToInt32(T2[2]));




            //Load Reports

            List<Equipments_Class> Eqs = Equipments_Class.LoadEq(RD.Ticks.ToString());



            //Add labels 



            double stSum1 = Eqs.Where(x => x.P_Name == Project_Names.Project1).Sum(x => x.E_Count)

                            + Eqs.Where(x => x.P_Name == Project_Names.Project2).Sum(x => x.E_Count)

                            + Eqs.Where(x => x.P_Name == Project_Names.Project3).Sum(x => x.E_Count);



            // Every percentage in all three sections divides by stSum1, the total over the three
            // projects; for example counts of 6, 10 and 8 give a total of 24 and 6 shows as 25.0%.
            lblLine2C.InnerHtml = Eqs.Where(x => x.P_Name == Project_Names.Project1).Sum(x => x.E_Count).ToString();

            lblLine2R.InnerHtml = (Eqs.Where(x => x.P_Name == Project_Names.Project1).Sum(x => x.E_Count)*100 / stSum1).ToString("0.0")+"%";



            lblLine3C.InnerHtml = Eqs.Where(x => x.P_Name == Project_Names.Project2).Sum(x => x.E_Count).ToString();

            lblLine3R.InnerHtml = (Eqs.Where(x => x.P_Name == Project_Names.Project2).Sum(x => x.E_Count) * 100 / stSum1).ToString("0.0") + "%";



            lblMoaseseC.InnerHtml = Eqs.Where(x => x.P_Name == Project_Names.Project3).Sum(x => x.E_Count).ToString();

            lblMoaseseR.InnerHtml = (Eqs.Where(x => x.P_Name == Project_Names.Project3).Sum(x => x.E_Count) * 100 / stSum1).ToString("0.0") + "%";



            lblProjTC.InnerHtml = stSum1.ToString("0");





            //Malek



            lblJaltanoC.InnerHtml = Eqs.Where(x => x.O_Name == Owner_Names.JaltaNo).Sum(x => x.E_Count).ToString();

            // Owner shares use the project total as denominator, so they add to 100% only when
            // every row's project is one of the three summed ones.
            lblJaltanoR.InnerHtml = (Eqs.Where(x => x.O_Name == Owner_Names.JaltaNo).Sum(x => x.E_Count) * 100 / stSum1).ToString("0.0") + "%";



            lblEstijariC.InnerHtml = Eqs.Where(x => x.O_Name == Owner_Names.Estijari).Sum(x => x.E_Count).ToString();

            lblEstijariR.InnerHtml = (Eqs.Where(x => x.O_Name == Owner_Names.Estijari).Sum(x => x.E_Count) * 100 / stSum1).ToString("0.0") + "%";



            lblNiroC.InnerHtml = Eqs.Where(x => x.O_Name == Owner_Names.Niroo).Sum(x => x.E_Count).ToString();

            lblNiroR.InnerHtml = (Eqs.Where(x => x.O_Name == Owner_Names.Niroo).Sum(x => x.E_Count) * 100 / stSum1).ToString("0.0") + "%";



            lblMalekTC.InnerHtml = stSum1.ToString("0");



            //Eq Type



            lblHMecC.InnerHtml = Eqs.Where(x => x.E_Type == Eq_Types.Heavy).Sum(x => x.E_Count).ToString();

            lblHMecR.InnerHtml = (Eqs.Where(x => x.E_Type == Eq_Types.Heavy).Sum(x => x.E_Count) * 100 / stSum1).ToString("0.0") + "%";



            lblHGenC.InnerHtml = Eqs.Where(x => x.E_Type == Eq_Types.Generator).Sum(x => x.E_Count).ToString();

            lblHGenR.InnerHtml = (Eqs.Where(x => x.E_Type == Eq_Types.Generator).Sum(x => x.E_Count) * 100 / stSum1).ToString("0.0") + "%";



            lblRaahC.InnerHtml = Eqs.Where(x => x.E_Type == Eq_Types.Rah).Sum(x => x.E_Count).ToString();

            lblRaahR.InnerHtml = (Eqs.Where(x => x.E_Type == Eq_Types.Rah).Sum(x => x.E_Count) * 100 / stSum1).ToString("0.0") + "%";



            lblSanginC.InnerHtml = Eqs.Where(x => x.E_Type == Eq_Types.San).Sum(x => x.E_Count).ToString();

            lblSanginR.InnerHtml = (Eqs.Where(x => x.E_Type == Eq_Types.San).Sum(x => x.E_Count) * 100 / stSum1).ToString("0.0") + "%";



            lblSabokC.InnerHtml = Eqs.Where(x => x.E_Type == Eq_Types.Sabok).Sum(x => x.E_Count).ToString();

            lblSabokR.InnerHtml = (Eqs.Where(x => x.E_Type == Eq_Types.Sabok).Sum(x => x.E_Count) * 100 / stSum1).ToString("0.0") + "%";



            lblTajhizatC.InnerHtml = Eqs.Where(x => x.E_Type == Eq_Types.Tajhizat).Sum(x => x.E_Count).ToString();

            lblTajhizatR.InnerHtml = (Eqs.Where(x => x.E_Type == Eq_Types.Tajhizat).Sum(x => x.E_Count) * 100 / stSum1).ToString("0.0") + "%";



            lblTypeTC.InnerHtml = stSum1.ToString("0");



            //Chart Project

            ChartJS_Class CJS1;

            // L1 to L3 hold slice labels and DS1 to DS3 one dataset each for the project, owner
            // and type charts; labels, data and colors are matched by position.
            List<string> L1 = new List<string>();

            List<DataSets> DS1 = new List<DataSets>();







            List<string> L2 = new List<string>();

            List<DataSets> DS2 = new List<DataSets>();



            List<string> L3 = new List<string>();

            List<DataSets> DS3 = new List<DataSets>();





            DataSets DS11 = new DataSets();

            DS11.ChartType = Chart_Type.doughnut;

            DS11.Label = "Project";



            DataSets DS12 = new DataSets();

            DS12.ChartType = Chart_Type.doughnut;

            DS12.Label = "Owner";



            DataSets DS13 = new DataSets();

            DS13.ChartType = Chart_Type.doughnut;

            DS13.Label = "Type";





            // Slice colors are listed in the same order as the data values added below, and the
            // legend cell colors further down are set to pair with these slices.
            DS11.Backgroundcolor = new List<string>();

            DS11.Backgroundcolor.Add("#F7464A");

            DS11.Backgroundcolor.Add("#FDB45C");

            DS11.Backgroundcolor.Add("#64508C");



            DS12.Backgroundcolor = new List<string>();

            DS12.Backgroundcolor.Add("#F7464A");

            DS12.Backgroundcolor.Add("#46BFBD");

            DS12.Backgroundcolor.Add("#FDB45C");



            DS13.Backgroundcolor = new List<string>();

            DS13.Backgroundcolor.Add("#F7464A");

            DS13.Backgroundcolor.Add("#46BFBD");

            DS13.Backgroundcolor.Add("#FDB45C");

            DS13.Backgroundcolor.Add("#64508C");

            DS13.Backgroundcolor.Add("#9B9BFF");

            DS13.Backgroundcolor.Add("#F7464A");





            DS11.Hovercolor = new List<string>();

            DS11.Hovercolor.Add("#FF5A5E");

            DS11.Hovercolor.Add("#FFC870");

            DS11.Hovercolor.Add("#64508C");



            DS12.Hovercolor = new List<string>();

            DS12.Hovercolor.Add("#FF5A5E");

            DS12.Hovercolor.Add("#46BFBD");

            DS12.Hovercolor.Add("#FFC870");



            DS13.Hovercolor = new List<string>();

            DS13.Hovercolor.Add("#FF5A5E");

            DS13.Hovercolor.Add("#46BFBD");

            DS13.Hovercolor.Add("#FFC870");

            DS13.Hovercolor.Add("#64508C");

            DS13.Hovercolor.Add("#9B9BFF");

            DS13.Hovercolor.Add("#F7464A");





            // Data values are added in the same category order as the count labels above, so slice
            // n and label n describe the same group.
            DS11.data = new List<decimal>();

            DS11.data.Add(Eqs.Where(x => x.P_Name == Project_Names.Project1).Sum(x => x.E_Count));

            DS11.data.Add(Eqs.Where(x => x.P_Name == Project_Names.Project2).Sum(x => x.E_Count));

            DS11.data.Add(Eqs.Where(x => x.P_Name == Project_Names.Project3).Sum(x => x.E_Count));



            DS12.data = new List<decimal>();

            DS12.data.Add(Eqs.Where(x => x.O_Name == Owner_Names.JaltaNo).Sum(x => x.E_Count));

            DS12.data.Add(Eqs.Where(x => x.O_Name == Owner_Names.Estijari).Sum(x => x.E_Count));

            DS12.data.Add(Eqs.Where(x => x.O_Name == Owner_Names.Niroo).Sum(x => x.E_Count));



            DS13.data = new List<decimal>();

            DS13.data.Add(Eqs.Where(x => x.E_Type == Eq_Types.Heavy).Sum(x => x.E_Count));

            DS13.data.Add(Eqs.Where(x => x.E_Type == Eq_Types.Generator).Sum(x => x.E_Count));

            DS13.data.Add(Eqs.Where(x => x.E_Type == Eq_Types.Rah).Sum(x => x.E_Count));

            DS13.data.Add(Eqs.Where(x => x.E_Type == Eq_Types.San).Sum(x => x.E_Count));

            DS13.data.Add(Eqs.Where(x => x.E_Type == Eq_Types.Sabok).Sum(x => x.E_Count));

            DS13.data.Add(Eqs.Where(x => x.E_Type == Eq_Types.Tajhizat).Sum(x => x.E_Count));





            //set labels



            L1.Add("Project 1");

            L1.Add("Project 2");

            L1.Add("Project 3");



            L2.Add("X1");

            L2.Add("X2");

            L2.Add("X3");



            L3.Add("T1");

            L3.Add("T2");

            L3.Add("T3");

            L3.Add("T4");

            L3.Add("T5");

            L3.Add("T6");





            DS1.Add(DS11);

            DS2.Add(DS12);

            DS3.Add(DS13);



            // CJS1 is reused for each chart; each GenerateChartJS string is taken before the next
            // object replaces it.
            CJS1 = new ChartJS_Class(L1, DS1, Chart_Type.doughnut, "");



            string MyChartProject = CJS1.GenerateChartJS();

            CJS1 = new ChartJS_Class(L2, DS2, Chart_Type.doughnut, "");

            string MyChartMalek = CJS1.GenerateChartJS();



            CJS1 = new ChartJS_Class(L3, DS3, Chart_Type.doughnut, "");

            string MyChartType = CJS1.GenerateChartJS();



            CLine2.BgColor = "#F7464A";

            CLine3.BgColor = "#FDB45C";

            CMoasese.BgColor = "#64508C";



            CJaltano.BgColor = "#F7464A";

            CEstijari.BgColor = "#46BFBD";

            CNiro.BgColor = "#FDB45C";



            CHMec.BgColor = "#FF5A5E";

            CHGen.BgColor = "#46BFBD";

            CRaah.BgColor = "#FDB45C";

            CSangin.BgColor = "#64508C";

            CSabok.BgColor = "#9B9BFF";

            CTajhizat.BgColor = "#F7464A";



            // The startup script waits for window.onload and wraps each generated string in braces
            // as the options object of a new Chart; the markup must contain canvases with the
            // three ids used here.
            string HiddenToRun = "window.onload = function () {var ctx1 = document.getElementById('canvasProject').getContext('2d'); var myProject = new Chart(canvasProject, {" + MyChartProject +

                                 "});var ctx2 = document.getElementById('canvasMalek').getContext('2d'); var myMalek = new Chart(canvasMalek, {" + MyChartMalek +

                                 "});var ctx3 = document.getElementById('canvasType').getContext('2d'); var myType = new Chart(canvasType, {" + MyChartType +

                                 "});};";



            Log_Class.Log(SI.User_Name, DateTime.Now, Parts_enum.Equipment, Activity_enum.گزار_ساز_);



            // The last argument asks ASP.NET to add the script tags around the text.
            ClientScript.RegisterStartupScript(this.GetType(), "", HiddenToRun, true);



        }



        /// <summary>
        /// Report button handler; all work is in MakeReport.
        /// </summary>
        protected void btnMakeRep_Click(object sender, EventArgs e)

        {

            //make report

            MakeReport();

        }



        /// <summary>
        /// Turns the date picked in the browse list into ticks and reloads the page with that date,
        /// which makes Page_Load show and fill the entry table.
        /// </summary>
        protected void btnLoadEq_Click(object sender, EventArgs e)

        {

            var T2 = dpReportListDate.SelectedItem.Text.Split('/');

            // For example "2020/3/7" gives year 2020, month 3, day 7; text with fewer than three
            // parts or non-numeric parts throws before any redirect.
            DateTime RD = new DateTime(Convert.ToInt32(T2[0]), Convert.ToInt32(T2[1]), Convert.ToInt32(T2[2]));






            Response.Redirect("Equipment_Management.aspx?=" + RD.Ticks);







        }

        /// <summary>
        /// Same as the Load button but reads a typed yyyy/MM/dd date, so a date with no saved items
        /// can be opened and filled.
        /// </summary>
        protected void btnDateSelect_Click(object sender, EventArgs e)

        {

            var T2 = txtCreatDate.Value.Split('/');

            DateTime RD = new DateTime(Convert.ToInt32(T2[0]), Convert.ToInt32(T2[1]), Convert.ToInt32(T2[2]));






            Response.Redirect("Equipment_Management.aspx?=" + RD.Ticks);

        }



        /// <summary>
        /// Saves one item for the date in the URL, clears the form, then redraws the table from
        /// storage so the new or changed row shows.
        /// </summary>
        protected void btnSave_Click(object sender, EventArgs e)

        {

            Equipments_Class E1;



            // A filled hidden code means an existing row is being edited and its code is kept;
            // otherwise the current tick count becomes a new code.
            if (txtEqItemCode1.Value != "")

            {

                // The URL date ticks link the item to its day; a blank or non-numeric count makes
                // Convert.ToInt32 throw before anything is saved.
                E1 = new Equipments_Class(txtEqItemCode1.Value, "",

                Request.QueryString[""].ToString(),

                (Project_Names)Convert.ToInt32(dpFProject.SelectedValue),

                (Eq_Names)Convert.ToInt32(dpFName.SelectedValue),

                (Eq_Types)Convert.ToInt32(dpFType.SelectedValue),

                (Owner_Names)Convert.ToInt32(dpFOwner.SelectedValue),

                Convert.ToInt32(txtFCount.Text)

                );



            }

            else

            {



                E1 = new Equipments_Class(DateTime.Now.Ticks.ToString(), "",

                          Request.QueryString[""].ToString(),

                          (Project_Names)Convert.ToInt32(dpFProject.SelectedValue),

                          (Eq_Names)Convert.ToInt32(dpFName.SelectedValue),

                          (Eq_Types)Convert.ToInt32(dpFType.SelectedValue),

                          (Owner_Names)Convert.ToInt32(dpFOwner.SelectedValue),

                          Convert.ToInt32(txtFCount.Text)

                          );



            }



            // Fields are reset before AddUpdate, but E1 already holds the values; each dropdown
            // needs an item valued "0" for this to work.
            txtFCount.Text = "";

            txtEqItemCode1.Value = "";

            dpFName.SelectedValue = "0";

            dpFProject.SelectedValue = "0";

            dpFOwner.SelectedValue = "0";

            dpFType.SelectedValue = "0";

            E1.AddUpdate();

            // UpdateTable reads the date from the URL again, which still holds on this postback
            // because the form posts back to the same URL.
            UpdateTable();

        }

    }

}
