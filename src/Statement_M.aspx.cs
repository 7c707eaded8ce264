/*
 * Runs the statement management page. It lists every statement with its current approval stage,
 * loads one statement into the edit form, saves the form back, proposes the next statement number,
 * and draws summary panels and four charts. Page_Load checks the session and access level and
 * builds the list HTML. On the first request it also calls LoadReports and acts on the query
 * string, whose first value is either a statement code to load or "n-" plus a new code. Edit
 * links, btnaddnewstatement_Click and LoadStatement all steer the user by redirecting back here
 * with that query string. Saving goes through Statement_Main and Stm_Deductions, whose AddUpdate
 * methods write the data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using System.Data;

namespace Project_Management_Information_System1._0
{
    public partial class Statement_M : System.Web.UI.Page
    {
        /// <summary>
        /// HTML table rows for the statement list, rebuilt from the database on every request,
        /// postbacks included. Each row holds the code, a status badge, the date of the latest
        /// reached stage, the statement date and, for users allowed to edit, a pencil link.
        /// </summary>
        public string STMListContent; 
        /// <summary>
        /// Legend HTML for the charts, set by LoadReports; each entry pairs a series name with a
        /// 20px cell coloured like that series.
        /// </summary>
        public string NavContent; 
        /// <summary>
        /// Session copy of the user's shared info; its Statement_M access level gates the page, the
        /// edit links and saving, and User_Name goes into the activity log.
        /// </summary>
        public SharedInfo SI; 

        /// <summary>
        /// Runs on every request. The session and access checks come first because everything after
        /// them reads SI; then the list is rebuilt, and only on the first GET are the reports
        /// loaded, the view logged and the query string acted on.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Without a session the user goes to login with the current URL as the return target;
            // Response.Redirect(string) ends the response, so the code below does not run with a
            // null SI.
            if (Session["SI"] == null) { Response.Redirect("Login.aspx?return=" + Request.RawUrl); }
            else
            {
                SI = (SharedInfo)Session["SI"];
                // Only No_Access is turned away here; every other level may view the page, and
                // later checks decide whether it may edit.
                if (SI.Statement_M == Access_Type.No_Access)
                {
                    Response.Redirect("DashBoard.aspx");
                }
            }
            
            // The list query reads the four stage dates in pipeline order plus the statement date,
            // newest statement first.
            SqlConnection C = new SqlConnection(DB_BaseClass.ConnectionStringStr);
            C.Open();
            string Qry = "SELECT [Code],[In_Progress_Date],[Consultant_Sent_Date],[Consultant_Confirmed_Date],[TaskMaster_Confirmed_Date], [Statement_Date] FROM [dbo].[Statement_Main] T  ORDER BY Statement_Date DESC"; 
            SqlDataAdapter da = new SqlDataAdapter(Qry, C);
            DataTable dt = new DataTable();
            da.Fill(dt);
            STMListContent = ""; 
            foreach (DataRow dr in dt.Rows)
            {
                string label = "";
                string progress = "";
                // The status comes from the first stage whose date is still empty, so stages are
                // read as filling in order. With In_Progress_Date and Consultant_Sent_Date set but
                // Consultant_Confirmed_Date empty, the row shows "Sent to Consultant" with the
                // sent date. Each label string carries the badge colour plus the quote and bracket
                // closing the span's opening tag, so default">In progress completes class="label
                // label-default">In progress. DBNull also converts to an empty string here.
                if (dr[1].ToString()==""){label = "default\">-"; progress = "-";}
                else if (dr[2].ToString() == "") { label = "default\">In progress"; progress = dr[1].ToString(); }
                else if (dr[3].ToString() == "") { label = "primary\">Sent to Consultant"; progress = dr[2].ToString(); }
                else if (dr[4].ToString() == "") { label = "info\">Confirmed by Consultant"; progress = dr[3].ToString(); }
                else { label = "success\">Confirmed by Employer"; progress = dr[4].ToString(); }
                // Code, progress date and statement date are HTML-encoded, while the label comes
                // from the fixed strings above. Levels above Reader_Group get no edit column; the
                // others get a pencil linking to Statement_M.aspx?=code, which Page_Load reads
                // back as the first query value.
                STMListContent += "<tr><td valign=\"middle\">" + HttpUtility.HtmlEncode(dr[0].ToString())+ 
                                "</td><td><span style=\"font-size:12pt;\" class=\"label label-" + label+ "</span></td>" + 
                                "<td>" + HttpUtility.HtmlEncode(progress) + "</td><td>" + HttpUtility.HtmlEncode(dr[5].ToString()) + "</td>" + 
                                ( SI.Statement_M > Access_Type.Reader_Group ? "" : "<td><a class=\"glyphicon glyphicon-pencil\" href=\"Statement_M.aspx?=" + HttpUtility.UrlEncode(dr[0].ToString()) + "\"></a></td>" ) +  "</tr>";
            }
            C.Close();

            string nScript = "";
            // Postbacks skip this block, so the reports, the log entry and the load from the query
            // string happen only on the initial GET.
            if (!Page.IsPostBack)
            {
                // Passing "1" and "0" makes LoadReports fill the range dropdowns and chart every
                // statement without a range filter.
                LoadReports("1","0");
                Log_Class.Log(SI.User_Name, DateTime.Now, Parts_enum.Statements, Activity_enum.Show);
                // The value is read by index 0, so its key name does not matter; links built on
                // this page use an empty key, as in ?=12 or ?=n-13.
                if (Request.QueryString.HasKeys())
                {
                    // A value starting with 'n' carries a number for a new statement, from
                    // btnaddnewstatement_Click or LoadStatement; any other value is an existing
                    // code to load.
                    if (Request.QueryString[0][0] != 'n')
                    {
                        // LoadStatement redirects away when the code is empty or unknown, so the
                        // success notice is only built after a statement has filled the form.
                        LoadStatement(Request.QueryString[0].ToString());
                        // The statement number is JavaScript-encoded because it lands inside a
                        // single-quoted script string passed to noty.
                        nScript = " TToggle('ifa01','pb01'); TToggle('ifa02','pb02'); noty({text:'Statement No. #" + HttpUtility.JavaScriptStringEncode(txtSNumber.Value) + " Loaded Successfully.',layout:'top', type:'success'});";
                    }
                    else
                    {
                        // For "n-13", Split('-')[1] gives "13", which is prefilled as the new
                        // statement's number.
                        txtSNumber.Value = Request.QueryString[0].ToString().Split('-')[1];
                        nScript = " TToggle('ifa01','pb01'); noty({text:'You can submit the Statement No. #" + HttpUtility.JavaScriptStringEncode(Request.QueryString[0].ToString().Split('-')[1]) + ".',layout:'top', type:'information'});";
                    }
                    ClientScript.RegisterStartupScript(this.GetType(), "", nScript, true);
                }
            }
        }

        
        /// <summary>
        /// Redraws the charts for the range chosen in the two dropdowns, whose item texts are
        /// statement codes. A start of "1" charts absolute cumulative values; any other start
        /// charts them relative to the statement before the range.
        /// </summary>
        protected void btnStdDo_Click(object sender, EventArgs e)
        {
            LoadReports(dpStdFrom.SelectedItem.Text, dpStdTo.SelectedItem.Text);
        }

        /// <summary>
        /// Builds a Statement_Main and its Stm_Deductions from the form and stores both. Access
        /// levels above Reader_Group return without saving, matching the hidden edit links.
        /// </summary>
        protected void btnSave_Click(object sender, EventArgs e)
        {
            if (SI.Statement_M > Access_Type.Reader_Group) return;
            Statement_Main S = new Statement_Main();

            S.Code = txtSNumber.Value;
            // Any parse or database error in this block reaches the catch below, which shows a
            // danger notice instead of failing the page.
            try
            {                
                // An empty statement number writes nothing and only shows a warning notice.
                if (S.Code != "")
                {                   
                    S.Statement_Date = txtEDate.Value;
                    S.User_Code = "";

                    // A stage group is copied only when its first rial box is filled; otherwise
                    // this code sets none of that stage's fields. Within the group every amount
                    // box must parse, so a filled rial amount with an empty euro or cumulative box
                    // throws into the catch. Commas are removed first, so "1,250,000" parses as
                    // 1250000, undoing the grouping LoadStatement adds.
                    if (txtIP_Rial1.Value !=""){
                        S.In_Progress_Rial = Convert.ToDecimal(txtIP_Rial1.Value.Replace(",",""));
                        S.In_Progress_Euro = Convert.ToDecimal(txtIP_Euro1.Value.Replace(",", ""));
                        S.In_Progress_Rial_C = Convert.ToDecimal(txtIP_Rial_C.Value.Replace(",", ""));
                        S.In_Progress_Euro_C = Convert.ToDecimal(txtIP_Euro_C.Value.Replace(",", ""));
                        S.In_Progress_Date = txtIP_Date1.Value;
                        S.In_Progress_Number = txtIP_N.Value; 
                    }
                    // Same rule for the consultant-sent stage: its five other fields are read only
                    // when its rial amount is given.
                    if (txtCS_Rial1.Value != "")
                    {
                        S.Consultant_Sent_Rial = Convert.ToDecimal(txtCS_Rial1.Value.Replace(",", ""));
                        S.Consultant_Sent_Euro = Convert.ToDecimal(txtCS_Euro1.Value.Replace(",", ""));
                        S.Consultant_Sent_Rial_C = Convert.ToDecimal(txtCS_Rial_C.Value.Replace(",", ""));
                        S.Consultant_Sent_Euro_C = Convert.ToDecimal(txtCS_Euro_C.Value.Replace(",", ""));
                        S.Consultant_Sent_Date = txtCS_Date1.Value;
                        S.Consultant_Sent_Number = txtCS_N.Value;
                    }
                    // Same rule for the consultant-confirmed stage.
                    if (txtCC_Rial1.Value != "")
                    {
                        S.Consultant_Confirmed_Rial = Convert.ToDecimal(txtCC_Rial1.Value.Replace(",", ""));
                        S.Consultant_Confirmed_Euro = Convert.ToDecimal(txtCC_Euro1.Value.Replace(",", ""));
                        S.Consultant_Confirmed_Rial_C = Convert.ToDecimal(txtCC_Rial_C.Value.Replace(",", ""));
                        S.Consultant_Confirmed_Euro_C = Convert.ToDecimal(txtCC_Euro_C.Value.Replace(",", ""));
                        S.Consultant_Confirmed_Date = txtCC_Date1.Value;
                        S.Consultant_Confirmed_Number = txtCC_N.Value;
                    }
                    // For the employer-confirmed stage only, an empty cumulative box counts as "0"
                    // instead of causing a parse error.
                    if (txtTC_Rial1.Value != "")
                    {
                        S.TaskMaster_Confirmed_Rial = Convert.ToDecimal(txtTC_Rial1.Value.Replace(",", ""));
                        S.TaskMaster_Confirmed_Euro = Convert.ToDecimal(txtTC_Euro1.Value.Replace(",", ""));
                        S.TaskMaster_Confirmed_Rial_C = Convert.ToDecimal((txtTC_Rial_C.Value == "" ? "0" : txtTC_Rial_C.Value).Replace(",", ""));
                        S.TaskMaster_Confirmed_Euro_C = Convert.ToDecimal((txtTC_Euro_C.Value == "" ? "0" : txtTC_Euro_C.Value).Replace(",", ""));
                        S.TaskMaster_Confirmed_Date = txtTC_Date1.Value;
                        S.TaskMaster_Confirmed_Number = txtTC_N.Value;
                    }

                    // The date and number of the two confirmation stages are never left null; a
                    // stage not filled above is stored with empty strings for them.
                    S.Consultant_Confirmed_Date = S.Consultant_Confirmed_Date == null ? "" : S.Consultant_Confirmed_Date;
                    S.Consultant_Confirmed_Number = S.Consultant_Confirmed_Number == null ? "" : S.Consultant_Confirmed_Number;
                    S.TaskMaster_Confirmed_Date = S.TaskMaster_Confirmed_Date ==null? "" : S.TaskMaster_Confirmed_Date;
                    S.TaskMaster_Confirmed_Number = S.TaskMaster_Confirmed_Number == null ? "" : S.TaskMaster_Confirmed_Number;

                    // The deductions use the statement's code. Each empty box stores 0, while a
                    // non-numeric value still throws into the catch.
                    S.STMD = new Stm_Deductions();
                    S.STMD.Code = S.Code;
                    S.STMD.Received_Rial = txtPaidRial.Value != "" ? Convert.ToDecimal(txtPaidRial.Value.Replace(",", "")) : 0;
                    S.STMD.Received_Euro = txtPaidEuro.Value != "" ? Convert.ToDecimal(txtPaidEuro.Value.Replace(",", "")) : 0;
                    S.STMD.Insurance_Rial = txtInsuranceRial.Value != "" ? Convert.ToDecimal(txtInsuranceRial.Value.Replace(",", "")) : 0;
                    S.STMD.Insurance_Euro = txtInsuranceEuro.Value != "" ? Convert.ToDecimal(txtInsuranceEuro.Value.Replace(",", "")) : 0;
                    S.STMD.Tax_Rial = txtTaxRial.Value != "" ? Convert.ToDecimal(txtTaxRial.Value.Replace(",", "")) : 0;
                    S.STMD.Tax_Euro = txtTaxEuro.Value != "" ? Convert.ToDecimal(txtTaxEuro.Value.Replace(",", "")) : 0;
                    S.STMD.GPerformance_Rial = txtGPerformanceRial.Value != "" ? Convert.ToDecimal(txtGPerformanceRial.Value.Replace(",", "")) : 0;
                    S.STMD.GPerformance_Euro = txtGPerformanceEuro.Value != "" ? Convert.ToDecimal(txtGPerformanceEuro.Value.Replace(",", "")) : 0;
                    S.STMD.PreReceived_Rial = txtPreReceivedRial.Value != "" ? Convert.ToDecimal(txtPreReceivedRial.Value.Replace(",", "")) : 0;
                    S.STMD.PreReceived_Euro = txtPreReceivedEuro.Value != "" ? Convert.ToDecimal(txtPreReceivedEuro.Value.Replace(",", "")) : 0;
                    S.STMD.Resolution_Rial = txtResolutionRial.Value != "" ? Convert.ToDecimal(txtResolutionRial.Value.Replace(",", "")) : 0;
                    S.STMD.Resolution_Euro = txtResolutionEuro.Value != "" ? Convert.ToDecimal(txtResolutionEuro.Value.Replace(",", "")) : 0;

                    // The deductions are written before the statement itself.
                    S.STMD.AddUpdate(); 
                    S.AddUpdate(); // Actually does Add or Update        
                    // ClearForm leaves txtSNumber alone, so the notice below can still quote the
                    // saved number.
                    ClearForm();
                    Log_Class.Log(SI.User_Name, DateTime.Now, Parts_enum.Statements, Activity_enum.Add);
                    string nScript = "noty({text:'اطلاعات صورت وضعیت شماره " + HttpUtility.JavaScriptStringEncode(txtSNumber.Value) + " با موفقیت ثبت شد.',layout:'top', type:'success'});";
                    ClientScript.RegisterStartupScript(this.GetType(), "", nScript, true);
                    // The redirect reloads the page without a query string, so the list and charts
                    // are rebuilt from the saved data on a fresh GET.
                    Response.Redirect("Statement_M.aspx");

                }
                else
                {
                    string nScript = "noty({text:'لطفا شماره صحیح برای صورت وضعیت وارد کنید',layout:'top', type:'warning'});";
                    ClientScript.RegisterStartupScript(this.GetType(), "", nScript, true);
                }
            }
            catch (Exception)
            {
                string nScript = "noty({text:'اشکالی در ثبت اطلاعات وجود دارد.',layout:'top', type:'danger'});";
                ClientScript.RegisterStartupScript(this.GetType(), "", nScript, true);
            }
        }

        /// <summary>
        /// Proposes the next statement number. It takes the numerically largest existing code,
        /// truncates it to an integer, adds one, and redirects with "n-" plus that number so
        /// Page_Load prefills it. With no statements yet, the number is 1.
        /// </summary>
        protected void btnaddnewstatement_Click(object sender, EventArgs e)
        {
            SqlConnection C = new SqlConnection(DB_BaseClass.ConnectionStringStr);
            C.Open();
            // Codes are ordered as DECIMAL(5,1), so "10" sorts above "9", which text ordering
            // would not do; a code that cannot convert makes the query fail.
            string Qry = "SELECT Top 1 T.Code FROM [dbo].[Statement_Main] T ORDER BY CONVERT(DECIMAL(5,1), T.Code) DESC";
            SqlDataAdapter da = new SqlDataAdapter(Qry, C);
            DataTable dt = new DataTable();
            da.Fill(dt);
            int Total = 1;
            if (dt.Rows.Count>0)
                Total = (int)Convert.ToDecimal(dt.Rows[0][0], System.Globalization.CultureInfo.InvariantCulture) + 1;            
            C.Close();
            Response.Redirect("Statement_M.aspx?=n-" + Total.ToString() );
        }

        /// <summary>
        /// Empties the statement date and the six boxes of each of the four stages; the statement
        /// number and the deduction boxes keep their values.
        /// </summary>
        protected void ClearForm()
        {
            txtEDate.Value = "";
                    
            txtIP_Rial1.Value = "";
            txtIP_Euro1.Value= "";
            txtIP_Rial_C.Value= "";
            txtIP_Euro_C.Value= "";
            txtIP_Date1.Value= "";
            txtIP_N.Value= "";

            txtCS_Rial1.Value= "";
            txtCS_Euro1.Value= "";
            txtCS_Rial_C.Value= "";
            txtCS_Euro_C.Value= "";
            txtCS_Date1.Value= "";
            txtCS_N.Value= "";

            txtCC_Rial1.Value= "";
            txtCC_Euro1.Value= "";
            txtCC_Rial_C.Value= "";
            txtCC_Euro_C.Value= "";
            txtCC_Date1.Value= "";
            txtCC_N.Value= "";

            txtTC_Rial1.Value= "";
            txtTC_Euro1.Value= "";
            txtTC_Rial_C.Value= "";
            txtTC_Euro_C.Value= "";
            txtTC_Date1.Value= "";
            txtTC_N.Value= "";

        }

        //statement_id
        protected void LoadStatement(string n)
        {
            // Fills the edit form from the statement with code n. An empty code sends the user to
            // the plain page, an unknown code goes to the new-statement form for that same code,
            // and a found statement fills every stage and deduction box.
            if (n != "")
            {
                // A null result is treated as "no such statement" and drives the else branch
                // below.
                Statement_Main S = Statement_Main.LoadStatement(n);
                string label = ""; string progress = "";
                if (S != null)
                {
                    txtSNumber.Value = n;
                    txtEDate.Value = S.Statement_Date;

                    // Amounts are shown with group separators, so 1250000 appears as "1,250,000";
                    // btnSave_Click strips those commas again before parsing.
                    txtIP_Rial1.Value = S.In_Progress_Rial.ToString("0,0");
                    txtIP_Euro1.Value = S.In_Progress_Euro.ToString("0,0");
                    txtIP_Rial_C.Value = S.In_Progress_Rial_C.ToString("0,0");
                    txtIP_Euro_C.Value = S.In_Progress_Euro_C.ToString("0,0");
                    txtIP_Date1.Value = S.In_Progress_Date;
                    txtIP_N.Value = S.In_Progress_Number;
                    // Stages are checked in pipeline order, each later stage with a date
                    // overwriting label and progress, so they end up describing the furthest stage
                    // reached.
                    if (S.In_Progress_Date != "") { progress = S.In_Progress_Date; label = "در دست تهیه"; }

                    txtCS_Rial1.Value = S.Consultant_Sent_Rial.ToString("0,0");
                    txtCS_Euro1.Value = S.Consultant_Sent_Euro.ToString("0,0");
                    txtCS_Rial_C.Value = S.Consultant_Sent_Rial_C.ToString("0,0");
                    txtCS_Euro_C.Value = S.Consultant_Sent_Euro_C.ToString("0,0");
                    txtCS_Date1.Value = S.Consultant_Sent_Date;
                    txtCS_N.Value = S.Consultant_Sent_Number;
                    if (S.Consultant_Sent_Date != "") { progress = S.Consultant_Sent_Date; label = "ارائه به مشاور"; }

                    txtCC_Rial1.Value = S.Consultant_Confirmed_Rial.ToString("0,0");
                    txtCC_Euro1.Value = S.Consultant_Confirmed_Euro.ToString("0,0");
                    txtCC_Rial_C.Value = S.Consultant_Confirmed_Rial_C.ToString("0,0");
                    txtCC_Euro_C.Value = S.Consultant_Confirmed_Euro_C.ToString("0,0");
                    txtCC_Date1.Value = S.Consultant_Confirmed_Date;
                    txtCC_N.Value = S.Consultant_Confirmed_Number;
                    if (S.Consultant_Confirmed_Date != "") { progress = S.Consultant_Confirmed_Date; label = "تائید مشاور"; }

                    txtTC_Rial1.Value = S.TaskMaster_Confirmed_Rial.ToString("0,0");
                    txtTC_Euro1.Value = S.TaskMaster_Confirmed_Euro.ToString("0,0");
                    txtTC_Rial_C.Value = S.TaskMaster_Confirmed_Rial_C.ToString("0,0");
                    txtTC_Euro_C.Value = S.TaskMaster_Confirmed_Euro_C.ToString("0,0");
                    txtTC_Date1.Value = S.TaskMaster_Confirmed_Date;
                    txtTC_N.Value = S.TaskMaster_Confirmed_Number;
                    if (S.TaskMaster_Confirmed_Date != "") { progress = S.TaskMaster_Confirmed_Date; label = "تائید کارفرما"; }


                    // The deduction boxes come from the statement's STMD object, which this code
                    // expects to be set whenever the statement was found.
                    txtPaidRial.Value = S.STMD.Received_Rial.ToString("0,0");
                    txtPaidEuro.Value = S.STMD.Received_Euro.ToString("0,0");
                    txtInsuranceRial.Value = S.STMD.Insurance_Rial.ToString("0,0");
                    txtInsuranceEuro.Value = S.STMD.Insurance_Euro.ToString("0,0");
                    txtTaxRial.Value = S.STMD.Tax_Rial.ToString("0,0");
                    txtTaxEuro.Value = S.STMD.Tax_Euro.ToString("0,0");
                    txtGPerformanceRial.Value = S.STMD.GPerformance_Rial.ToString("0,0");
                    txtGPerformanceEuro.Value = S.STMD.GPerformance_Euro.ToString("0,0");
                    txtPreReceivedRial.Value = S.STMD.PreReceived_Rial.ToString("0,0");
                    txtPreReceivedEuro.Value = S.STMD.PreReceived_Euro.ToString("0,0");
                    txtResolutionRial.Value = S.STMD.Resolution_Rial.ToString("0,0");
                    txtResolutionEuro.Value = S.STMD.Resolution_Euro.ToString("0,0");
                }
                else
                {
                    // The code is URL-encoded so it survives inside the query string, and the
                    // redirect offers the user to create a statement with that number.
                    Response.Redirect("Statement_M.aspx?=n-" + HttpUtility.UrlEncode(n));
                    ClearForm();
                }
            }
            else
            {
                Response.Redirect("Statement_M.aspx");
            }
        }


        /// <summary>
        /// Fills the summary panels with the newest statement at each stage, fills the range
        /// dropdowns on the initial call, and builds four charts over a statement range. An
        /// endStatement of "0" means no range: the dropdowns are filled and all statements are
        /// charted. Otherwise both arguments are codes compared as DECIMAL(5,1), and a start other
        /// than "1" turns cumulative values into differences from the statement before the range.
        /// </summary>
        protected void LoadReports(string startStatement, string endStatement)
        {
            SqlConnection C = new SqlConnection(DB_BaseClass.ConnectionStringStr);
            C.Open();
            // Each of K1 to K4 picks the single newest statement, by Statement_Date, that has a
            // date for one stage, and the ON 1=1 joins set them side by side in one row. K1 is the
            // base, so if no statement has an In_Progress_Date the result is empty and the panels
            // are left unchanged. Missing later stages show '-' and 0 through ISNULL.
            string qry = @"SELECT 
                                    ISNULL(K1.Code,'-') IPC, ISNULL(K1.In_Progress_Date,'-') IPD, ISNULL(K1.In_Progress_Number,'-') IPN, ISNULL(K1.In_Progress_Rial,0) IPR, ISNULL(K1.In_Progress_Euro,0) IPE, ISNULL(K1.In_Progress_Rial_C,0) IPRC, ISNULL(K1.In_Progress_Euro_C,0) IPEC,
                                    ISNULL(K2.Code,'-') CSC, ISNULL(K2.Consultant_Sent_Date,'-') CSD, ISNULL(K2.Consultant_Sent_Number,'-') CSN, ISNULL(K2.Consultant_Sent_Rial,0) CSR, ISNULL(K2.Consultant_Sent_Euro,0) CSE, ISNULL(K2.Consultant_Sent_Rial_C,0) CSRC, ISNULL(K2.Consultant_Sent_Euro_C,0) CSEC,
                                    ISNULL(K3.Code,'-') CCC, ISNULL(K3.Consultant_Confirmed_Date,'-') CCD, ISNULL(K3.Consultant_Confirmed_Number,'-') CCN,ISNULL( K3.Consultant_Confirmed_Rial,0) CCR, ISNULL(K3.Consultant_Confirmed_Euro,0) CCE,ISNULL( K3.Consultant_Confirmed_Rial_C,0) CCRC, ISNULL(K3.Consultant_Confirmed_Euro_C,0) CCEC,
                                    ISNULL(K4.Code,'-') TCC, ISNULL(K4.TaskMaster_Confirmed_Date,'-') TCD, ISNULL(K4.TaskMaster_Confirmed_Number,'-') TCN, ISNULL(K4.TaskMaster_Confirmed_Rial,0) TCR, ISNULL(K4.TaskMaster_Confirmed_Euro,0) TCE, ISNULL(K4.TaskMaster_Confirmed_Rial_C,0) TCRC, ISNULL(K4.TaskMaster_Confirmed_Euro_C,0) TCEC
                                 FROM 
                                    (SELECT TOP(1) F.Code, F.In_Progress_Date, F.In_Progress_Number, F.In_Progress_Rial, F.In_Progress_Euro, F.In_Progress_Rial_C, F.In_Progress_Euro_C FROM [dbo].[Statement_Main] F WHERE F.In_Progress_Date !=''  ORDER BY F.Statement_Date DESC) K1
                                    LEFT JOIN 
                                    (SELECT TOP(1) F.Code, F.Consultant_Sent_Date, F.Consultant_Sent_Number, F.Consultant_Sent_Rial, F.Consultant_Sent_Euro, F.Consultant_Sent_Rial_C, F.Consultant_Sent_Euro_C FROM [dbo].[Statement_Main] F WHERE F.Consultant_Sent_Date !='' ORDER BY F.Statement_Date DESC) K2 ON 1=1
                                    LEFT JOIN
                                    (SELECT TOP(1) F.Code, F.Consultant_Confirmed_Date, F.Consultant_Confirmed_Number, F.Consultant_Confirmed_Rial, F.Consultant_Confirmed_Euro, F.Consultant_Confirmed_Rial_C, F.Consultant_Confirmed_Euro_C FROM [dbo].[Statement_Main] F WHERE F.Consultant_Confirmed_Date !='' ORDER BY F.Statement_Date DESC) K3 ON 1=1
                                    LEFT JOIN
                                    (SELECT TOP(1) F.Code, F.TaskMaster_Confirmed_Date, F.TaskMaster_Confirmed_Number, F.TaskMaster_Confirmed_Rial, F.TaskMaster_Confirmed_Euro, F.TaskMaster_Confirmed_Rial_C, F.TaskMaster_Confirmed_Euro_C FROM [dbo].[Statement_Main] F WHERE F.TaskMaster_Confirmed_Date !='' ORDER BY F.Statement_Date DESC) K4 ON 1=1";

            SqlDataAdapter da = new SqlDataAdapter(qry, C);
            DataTable dt = new DataTable();
            da.Fill(dt);
            int Last = 0;
            if (dt.Rows.Count > 0)
            {
                DataRow dr = dt.Rows[0];
                // Text values are HTML-encoded because they go into InnerHtml; the amounts are
                // formatted numbers.
                txtIPC.InnerHtml = HttpUtility.HtmlEncode(dr["IPC"].ToString());
                txtIPD.InnerHtml = HttpUtility.HtmlEncode(dr["IPD"].ToString());
                txtIPN.InnerHtml = HttpUtility.HtmlEncode(dr["IPN"].ToString());
                txtIPR.InnerHtml = Convert.ToDecimal(dr["IPR"]).ToString("0,0");
                txtIPE.InnerHtml = Convert.ToDecimal(dr["IPE"]).ToString("0,0");
                txtCSC.InnerHtml = HttpUtility.HtmlEncode(dr["CSC"].ToString());
                txtCSD.InnerHtml = HttpUtility.HtmlEncode(dr["CSD"].ToString());
                txtCSN.InnerHtml = HttpUtility.HtmlEncode(dr["CSN"].ToString());
                txtCSR.InnerHtml = Convert.ToDecimal(dr["CSR"]).ToString("0,0");
                txtCSE.InnerHtml = Convert.ToDecimal(dr["CSE"]).ToString("0,0");
                txtCClaimRial.InnerHtml = Convert.ToDecimal(dr["CSRC"]).ToString("0,0");
                txtCClaimEuro.InnerHtml = Convert.ToDecimal(dr["CSEC"]).ToString("0,0");
                txtCCC.InnerHtml = HttpUtility.HtmlEncode(dr["CCC"].ToString());
                txtCCD.InnerHtml = HttpUtility.HtmlEncode(dr["CCD"].ToString());
                txtCCN.InnerHtml = HttpUtility.HtmlEncode(dr["CCN"].ToString());
                txtCCR.InnerHtml = Convert.ToDecimal(dr["CCR"]).ToString("0,0");
                txtCCE.InnerHtml = Convert.ToDecimal(dr["CCE"]).ToString("0,0");
                txtCConConfirmRial.InnerHtml = Convert.ToDecimal(dr["CCRC"]).ToString("0,0");
                txtCConConfirmEuro.InnerHtml = Convert.ToDecimal(dr["CCEC"]).ToString("0,0");
                txtTCC.InnerHtml = HttpUtility.HtmlEncode(dr["TCC"].ToString());
                txtTCD.InnerHtml = HttpUtility.HtmlEncode(dr["TCD"].ToString());
                txtTCN.InnerHtml = HttpUtility.HtmlEncode(dr["TCN"].ToString());
                txtTCR.InnerHtml = Convert.ToDecimal(dr["TCR"]).ToString("0,0");
                txtTCE.InnerHtml = Convert.ToDecimal(dr["TCE"]).ToString("0,0");
                txtCTMConfirmRial.InnerHtml = Convert.ToDecimal(dr["TCRC"]).ToString("0,0");
                txtCTMConfirmEuro.InnerHtml = Convert.ToDecimal(dr["TCEC"]).ToString("0,0");
                int csc, ccc, tcc;
                int.TryParse(dr["CSC"].ToString(), out csc);
                int.TryParse(dr["CCC"].ToString(), out ccc);
                int.TryParse(dr["TCC"].ToString(), out tcc);
                Last = Math.Max(csc, Math.Max(ccc, tcc));
            }


            // Only the initial call passes "0", so the dropdowns are filled once, in
            // statement-date order, with the range preset to the first and last code.
            if (endStatement == "0")
            {
                qry = "SELECT T.Code FROM [dbo].[Statement_Main] T ORDER BY T.Statement_Date";
                da = new SqlDataAdapter(qry, C);
                dt = new DataTable();
                da.Fill(dt);
                foreach (DataRow dr in dt.Rows)
                {
                    dpStdFrom.Items.Add(dr[0].ToString());
                    dpStdTo.Items.Add(dr[0].ToString());
                }
                dpStdFrom.SelectedIndex = 0;
                dpStdTo.SelectedIndex = dpStdTo.Items.Count - 1;                
            }


            if (endStatement != "0")
            {
                // A start of "1" charts the raw cumulative values of every statement whose code
                // lies in the range. Statements whose Statement_Date ends with '*' or '!' are left
                // out of every chart query.
                if (startStatement == "1")
                {
                    qry = @"SELECT T.Code ,T.Statement_Date
                          ,[In_Progress_Rial],[In_Progress_Euro],[In_Progress_Rial_C],[In_Progress_Euro_C]      
                          ,[Consultant_Sent_Rial],[Consultant_Sent_Euro],[Consultant_Sent_Rial_C],[Consultant_Sent_Euro_C]      
                          ,[Consultant_Confirmed_Rial],[Consultant_Confirmed_Euro],[Consultant_Confirmed_Rial_C],[Consultant_Confirmed_Euro_C]      
                          ,[TaskMaster_Confirmed_Rial],[TaskMaster_Confirmed_Euro],[TaskMaster_Confirmed_Rial_C],[TaskMaster_Confirmed_Euro_C]
                        FROM [dbo].[Statement_Main] T 
                        WHERE RIGHT(T.Statement_Date,1) != '*' AND RIGHT(T.Statement_Date,1) != '!' AND CONVERT(DECIMAL(5,1),T.Code)>= CONVERT(DECIMAL(5,1),@From) AND CONVERT(DECIMAL(5,1),T.Code)<=CONVERT(DECIMAL(5,1),@To)
                        ORDER BY T.Statement_Date";
                }
                else
                {
                    // For any other start, @Tb holds the cumulative columns of the highest-coded
                    // statement below @From whose date does not end with '*'. Each cumulative
                    // value in the range is shown minus that baseline, so 800 against a baseline
                    // of 500 shows 300, and it stays 0 where the matching period amount is 0. If
                    // no earlier statement qualifies, @Tb is empty and the join returns no rows.
                    qry = @"DECLARE @Tb TABLE(IPR decimal(24,0),IPE decimal(24,0), CSR decimal(24,0), CSE decimal(24,0), CCR decimal(24,0), CCE decimal(24,0), TCR decimal(24,0), TCE decimal(24,0))
                                    INSERT INTO @Tb
                                    SELECT TOP 1 K.In_Progress_Rial_C, K.In_Progress_Euro_C, Consultant_Sent_Rial_C, Consultant_Sent_Euro_C, Consultant_Confirmed_Rial_C, Consultant_Confirmed_Euro_C, TaskMaster_Confirmed_Rial_C, TaskMaster_Confirmed_Euro_C FROM [dbo].[Statement_Main] K WHERE CONVERT(DECIMAL(5,1),K.Code) < CONVERT(DECIMAL(5,1),@From) AND RIGHT(K.Statement_Date,1) != '*' ORDER BY CONVERT(DECIMAL(5,1),K.Code) DESC
                                    SELECT T.Code ,T.Statement_Date
                                        ,[In_Progress_Rial],[In_Progress_Euro]
                                        ,CASE WHEN [In_Progress_Rial] != 0 THEN ([In_Progress_Rial_C] - F.IPR) ELSE 0 END
                                        ,CASE WHEN [In_Progress_Euro] != 0 THEN [In_Progress_Euro_C] - F.IPE ELSE 0 END
                                        ,[Consultant_Sent_Rial],[Consultant_Sent_Euro]
                                        ,CASE WHEN [Consultant_Sent_Rial] != 0 THEN [Consultant_Sent_Rial_C]-F.CSR ELSE 0 END
                                        ,CASE WHEN [Consultant_Sent_Euro] != 0 THEN [Consultant_Sent_Euro_C]-F.CSE ELSE 0 END     
                                        ,[Consultant_Confirmed_Rial],[Consultant_Confirmed_Euro]
                                        ,CASE WHEN [Consultant_Confirmed_Rial] != 0 THEN [Consultant_Confirmed_Rial_C]-F.CCR ELSE 0 END
                                        ,CASE WHEN [Consultant_Confirmed_Euro] != 0 THEN [Consultant_Confirmed_Euro_C] - F.CCE ELSE 0 END
                                        ,[TaskMaster_Confirmed_Rial],[TaskMaster_Confirmed_Euro]
                                        ,CASE WHEN [TaskMaster_Confirmed_Rial] != 0 THEN [TaskMaster_Confirmed_Rial_C] - F.TCR ELSE 0 END
                                        ,CASE WHEN [TaskMaster_Confirmed_Euro] != 0 THEN [TaskMaster_Confirmed_Euro_C] - F.TCE ELSE 0 END
                                    FROM [dbo].[Statement_Main] T JOIN @Tb F ON 1=1
                                    WHERE RIGHT(T.Statement_Date,1) != '*' AND RIGHT(T.Statement_Date,1) != '!' AND CONVERT(DECIMAL(5,1),T.Code) >= CONVERT(DECIMAL(5,1),@From) AND CONVERT(DECIMAL(5,1),T.Code) <= CONVERT(DECIMAL(5,1),@To)
                                    ORDER BY T.Statement_Date";
                }
            }
            else
            {
                // Without a range, every statement except those with '*' or '!' dates is charted,
                // with the same column order as the start-"1" query.
                qry = @"SELECT T.Code ,T.Statement_Date
                          ,[In_Progress_Rial],[In_Progress_Euro],[In_Progress_Rial_C],[In_Progress_Euro_C]      
                          ,[Consultant_Sent_Rial],[Consultant_Sent_Euro],[Consultant_Sent_Rial_C],[Consultant_Sent_Euro_C]      
                          ,[Consultant_Confirmed_Rial],[Consultant_Confirmed_Euro],[Consultant_Confirmed_Rial_C],[Consultant_Confirmed_Euro_C]      
                          ,[TaskMaster_Confirmed_Rial],[TaskMaster_Confirmed_Euro],[TaskMaster_Confirmed_Rial_C],[TaskMaster_Confirmed_Euro_C]
                        FROM [dbo].[Statement_Main] T 
                        WHERE RIGHT(T.Statement_Date,1) != '*' AND RIGHT(T.Statement_Date,1) != '!'
                        ORDER BY T.Statement_Date";
            }
            
            da = new SqlDataAdapter(qry, C);
            // The codes are sent as strings and converted by CONVERT(DECIMAL(5,1), ...) inside the
            // queries that use them.
            da.SelectCommand.Parameters.AddWithValue("@From", startStatement);
            da.SelectCommand.Parameters.AddWithValue("@To", endStatement);
            dt = new DataTable();
            // Column positions are fixed from here on. Column 0 is the code and 1 the date,
            // followed for each stage (in-progress, consultant-sent, consultant-confirmed,
            // employer-confirmed) by rial, euro, rial cumulative and euro cumulative. So columns 6
            // to 9 belong to consultant-sent and 14 to 17 to employer-confirmed.
            da.Fill(dt);
            C.Close();

            // The seed is nine digits cut from the current tick count, at most 999,999,999, which
            // fits in an int, so the series colours usually change from one request to the next.
            Random rnd = new Random(Convert.ToInt32(DateTime.Now.Ticks.ToString().Substring(6, 9)));

            // Four JavaScript object literals are built as text, each with the shared labels and
            // three datasets, one per stage from consultant-sent onward.
            string barChartDataRC = " var barChartDataRC = { ";
            string barChartDataRP = " var barChartDataRP = { ";
            string barChartDataEC = " var barChartDataEC = { ";
            string barChartDataEP = " var barChartDataEP = { ";
            string labels = " labels: [";
            // The first colour, 0 to 254 per channel, belongs to the "Claimed" series of all four
            // charts. Its rgba base is used at opacity 0.5 for fill, 0.8 for stroke, 0.75 for
            // points and 1 for highlights.
            int[] c = { rnd.Next(255), rnd.Next(255), rnd.Next(255) };
            string fillColor = "\"rgba(" + c[0] + "," + c[1] + "," + c[2] + ",0.5)\"";
            string strokeColor = "\"rgba(" + c[0] + "," + c[1] + "," + c[2] + ",0.8)\"";
            string pointColor = "\"rgba(" + c[0] + "," + c[1] + "," + c[2] + ",0.75)\"";
            string firstcolor = "\"rgba(" + c[0] + "," + c[1] + "," + c[2] + ",1)\"";
            // Substring(1, Length - 2) drops the JavaScript quotes, so "\"rgba(10,20,30,1)\""
            // becomes rgba(10,20,30,1) for the CSS background.
            NavContent = "<table width=\"300px\"><tr><td style=\"text-align:left;\">Claimed </td><td style=\"background-color:" + firstcolor.Substring(1, firstcolor.Length - 2) + "; width:20px;\">   </td>";
            string barChartDataRCDH1 = "{label: \"Claimed\", type:\"line\", fillColor: " + fillColor + ", strokeColor: " + strokeColor + ", pointStrokeColor: " + pointColor + ", pointHighlightFill: " + firstcolor + ", pointHighlightStroke: " + firstcolor + ", data: [";
            fillColor = "\"rgba(" + c[0] + "," + c[1] + "," + c[2] + ",0.5)\"";
            strokeColor = "\"rgba(" + c[0] + "," + c[1] + "," + c[2] + ",0.8)\"";
            pointColor = "\"rgba(" + c[0] + "," + c[1] + "," + c[2] + ",0.75)\"";
            firstcolor = "\"rgba(" + c[0] + "," + c[1] + "," + c[2] + ",1)\"";
            string barChartDataEPDH1 = "{label: \"Claimed\", type:\"line\", fillColor: " + fillColor + ", strokeColor: " + strokeColor + ", pointStrokeColor: " + pointColor + ", pointHighlightFill: " + firstcolor + ", pointHighlightStroke: " + firstcolor + ", data: [";
            fillColor = "\"rgba(" + c[0] + "," + c[1] + "," + c[2] + ",0.5)\"";
            strokeColor = "\"rgba(" + c[0] + "," + c[1] + "," + c[2] + ",0.8)\"";
            pointColor = "\"rgba(" + c[0] + "," + c[1] + "," + c[2] + ",0.75)\"";
            firstcolor = "\"rgba(" + c[0] + "," + c[1] + "," + c[2] + ",1)\"";
            string barChartDataEPDH11 = "{label: \"Claimed\", type:\"bar\", fillColor: " + fillColor + ", strokeColor: " + strokeColor + ", pointStrokeColor: " + pointColor + ", pointHighlightFill: " + firstcolor + ", pointHighlightStroke: " + firstcolor + ", data: [";
            fillColor = "\"rgba(" + c[0] + "," + c[1] + "," + c[2] + ",0.5)\"";
            strokeColor = "\"rgba(" + c[0] + "," + c[1] + "," + c[2] + ",0.8)\"";
            pointColor = "\"rgba(" + c[0] + "," + c[1] + "," + c[2] + ",0.75)\"";
            firstcolor = "\"rgba(" + c[0] + "," + c[1] + "," + c[2] + ",1)\"";
            string barChartDataRPDH1 = "{label: \"Claimed\", type:\"bar\", fillColor: " + fillColor + ", strokeColor: " + strokeColor + ", pointStrokeColor: " + pointColor + ", pointHighlightFill: " + firstcolor + ", pointHighlightStroke: " + firstcolor + ", data: [";
            // The second colour keeps every channel below 80, so "Confirmed by Consultant" is
            // always drawn dark.
            c = new int[] { rnd.Next(80), rnd.Next(80), rnd.Next(80) };
            fillColor = "\"rgba(" + c[0] + "," + c[1] + "," + c[2] + ",0.5)\"";
            strokeColor = "\"rgba(" + c[0] + "," + c[1] + "," + c[2] + ",0.8)\"";
            pointColor = "\"rgba(" + c[0] + "," + c[1] + "," + c[2] + ",0.75)\"";
            firstcolor = "\"rgba(" + c[0] + "," + c[1] + "," + c[2] + ",1)\"";
            NavContent += "<td style=\"text-align:left;\">Confirmed by Consultant  </td><td style=\"background-color:" + firstcolor.Substring(1, firstcolor.Length - 2) + "; width:20px;\">   </td>";
            string barChartDataRCDH2 = "{label: \"Confirmed by Consultant\", type:\"line\", fillColor: " + fillColor + ", strokeColor: " + strokeColor + ", pointStrokeColor: " + pointColor + ", pointHighlightFill: " + firstcolor + ", pointHighlightStroke: " + firstcolor + ", data: [";
            fillColor = "\"rgba(" + c[0] + "," + c[1] + "," + c[2] + ",0.5)\"";
            strokeColor = "\"rgba(" + c[0] + "," + c[1] + "," + c[2] + ",0.8)\"";
            pointColor = "\"rgba(" + c[0] + "," + c[1] + "," + c[2] + ",0.75)\"";
            firstcolor = "\"rgba(" + c[0] + "," + c[1] + "," + c[2] + ",1)\"";
            string barChartDataEPDH2 = "{label: \"Confirmed by Consultant\", type:\"line\", fillColor: " + fillColor + ", strokeColor: " + strokeColor + ", pointStrokeColor: " + pointColor + ", pointHighlightFill: " + firstcolor + ", pointHighlightStroke: " + firstcolor + ", data: [";
            fillColor = "\"rgba(" + c[0] + "," + c[1] + "," + c[2] + ",0.5)\"";
            strokeColor = "\"rgba(" + c[0] + "," + c[1] + "," + c[2] + ",0.8)\"";
            pointColor = "\"rgba(" + c[0] + "," + c[1] + "," + c[2] + ",0.75)\"";
            firstcolor = "\"rgba(" + c[0] + "," + c[1] + "," + c[2] + ",1)\"";
            string barChartDataEPDH21 = "{label: \"Confirmed by Consultant\", type:\"bar\", fillColor: " + fillColor + ", strokeColor: " + strokeColor + ", pointStrokeColor: " + pointColor + ", pointHighlightFill: " + firstcolor + ", pointHighlightStroke: " + firstcolor + ", data: [";
            fillColor = "\"rgba(" + c[0] + "," + c[1] + "," + c[2] + ",0.5)\"";
            strokeColor = "\"rgba(" + c[0] + "," + c[1] + "," + c[2] + ",0.8)\"";
            pointColor = "\"rgba(" + c[0] + "," + c[1] + "," + c[2] + ",0.75)\"";
            firstcolor = "\"rgba(" + c[0] + "," + c[1] + "," + c[2] + ",1)\"";
            string barChartDataRPDH2 = "{label: \"Confirmed by Consultant\", type:\"bar\", fillColor: " + fillColor + ", strokeColor: " + strokeColor + ", pointStrokeColor: " + pointColor + ", pointHighlightFill: " + firstcolor + ", pointHighlightStroke: " + firstcolor + ", data: [";
            // The third colour keeps every channel below 170 and marks "Confirmed by Employer".
            c = new int[] { rnd.Next(170), rnd.Next(170), rnd.Next(170) };
            fillColor = "\"rgba(" + c[0] + "," + c[1] + "," + c[2] + ",0.5)\"";
            strokeColor = "\"rgba(" + c[0] + "," + c[1] + "," + c[2] + ",0.8)\"";
            pointColor = "\"rgba(" + c[0] + "," + c[1] + "," + c[2] + ",0.75)\"";
            firstcolor = "\"rgba(" + c[0] + "," + c[1] + "," + c[2] + ",1)\"";
            NavContent += "<td style=\"text-align:left;\">Confirmed by Employer  </td><td style=\"background-color:" + firstcolor.Substring(1, firstcolor.Length - 2) + "; width:20px;\">   </td></tr></table>";
            string barChartDataRCDH3 = "{label: \"Confirmed by Employer\", type:\"line\", fillColor: " + fillColor + ", strokeColor: " + strokeColor + ", pointStrokeColor: " + pointColor + ", pointHighlightFill: " + firstcolor + ", pointHighlightStroke: " + firstcolor + ", data: [";
            fillColor = "\"rgba(" + c[0] + "," + c[1] + "," + c[2] + ",0.5)\"";
            strokeColor = "\"rgba(" + c[0] + "," + c[1] + "," + c[2] + ",0.8)\"";
            pointColor = "\"rgba(" + c[0] + "," + c[1] + "," + c[2] + ",0.75)\"";
            firstcolor = "\"rgba(" + c[0] + "," + c[1] + "," + c[2] + ",1)\"";
            string barChartDataEPDH3 = "{label: \"Confirmed by Employer\", type:\"line\", fillColor: " + fillColor + ", strokeColor: " + strokeColor + ", pointStrokeColor: " + pointColor + ", pointHighlightFill: " + firstcolor + ", pointHighlightStroke: " + firstcolor + ", data: [";
            fillColor = "\"rgba(" + c[0] + "," + c[1] + "," + c[2] + ",0.5)\"";
            strokeColor = "\"rgba(" + c[0] + "," + c[1] + "," + c[2] + ",0.8)\"";
            pointColor = "\"rgba(" + c[0] + "," + c[1] + "," + c[2] + ",0.75)\"";
            firstcolor = "\"rgba(" + c[0] + "," + c[1] + "," + c[2] + ",1)\"";
            string barChartDataEPDH31 = "{label: \"Confirmed by Employer\", type:\"bar\", fillColor: " + fillColor + ", strokeColor: " + strokeColor + ", pointStrokeColor: " + pointColor + ", pointHighlightFill: " + firstcolor + ", pointHighlightStroke: " + firstcolor + ", data: [";
            fillColor = "\"rgba(" + c[0] + "," + c[1] + "," + c[2] + ",0.5)\"";
            strokeColor = "\"rgba(" + c[0] + "," + c[1] + "," + c[2] + ",0.8)\"";
            pointColor = "\"rgba(" + c[0] + "," + c[1] + "," + c[2] + ",0.75)\"";
            firstcolor = "\"rgba(" + c[0] + "," + c[1] + "," + c[2] + ",1)\"";
            string barChartDataRPDH3 = "{label: \"Confirmed by Employer\", type:\"bar\", fillColor: " + fillColor + ", strokeColor: " + strokeColor + ", pointStrokeColor: " + pointColor + ", pointHighlightFill: " + firstcolor + ", pointHighlightStroke: " + firstcolor + ", data: [";
            // Each row adds one label plus points. RC gets rial cumulative values (columns 8, 12,
            // 16), RP rial period amounts (6, 10, 14), EC euro cumulative values (9, 13, 17) and
            // EP euro period amounts (7, 11, 15).
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                DataRow dr = dt.Rows[i];
                labels += "\"" + HttpUtility.JavaScriptStringEncode(dr[0].ToString()) + "\",";
                barChartDataEPDH11 += dr[6].ToString() + ", ";
                barChartDataRCDH1 += dr[8].ToString() + ", ";
                // The two confirmation series of RC and RP get a point only when the matching rial
                // cumulative value is above zero; no value is appended otherwise, so those series
                // can hold fewer points than there are labels.
                if (Convert.ToDecimal(dr[12].ToString()) > 0)
                {
                    barChartDataEPDH21 += dr[10].ToString() + ", ";
                    barChartDataRCDH2 += dr[12].ToString() + ", ";
                }
                if (Convert.ToDecimal(dr[16].ToString()) > 0)
                {
                    barChartDataEPDH31 += dr[14].ToString() + ", ";
                    barChartDataRCDH3 += dr[16].ToString() + ", ";
                }
                barChartDataRPDH1 += dr[7].ToString() + ",";
                barChartDataEPDH1 += dr[9].ToString() + ",";
                // The euro series test their cumulative value for non-zero rather than above zero,
                // so a negative difference from the range baseline is still drawn here.
                if (Convert.ToDecimal(dr[13].ToString()) != 0)
                {
                    barChartDataRPDH2 += dr[11].ToString() + ",";
                    if (Convert.ToDecimal(dr[13].ToString()) != 0)
                        barChartDataEPDH2 += dr[13].ToString() + ",";
                }
                if (Convert.ToDecimal(dr[17].ToString()) != 0)
                {
                    barChartDataRPDH3 += dr[15].ToString() + ",";
                    if (Convert.ToDecimal(dr[17].ToString()) !=0 )
                        barChartDataEPDH3 += dr[17].ToString() + ",";
                }
            }
            // Each string loses one trailing character. For labels, "\"3\"," loses its comma and
            // an empty label is appended, giving ["1","2","3", '']. Series ending in ", " keep a
            // comma, as in [5, 7,], which JavaScript array literals accept, while series ending in
            // "," lose it. An empty series "data: [" loses its bracket and is repaired by the
            // Replace further down.
            labels = labels.Remove(labels.Length - 1); labels += ", ''], \n";
            barChartDataRCDH1 = barChartDataRCDH1.Remove(barChartDataRCDH1.Length - 1) + "]}, ";
            barChartDataRCDH2 = barChartDataRCDH2.Remove(barChartDataRCDH2.Length - 1) + "]}, ";
            barChartDataRCDH3 = barChartDataRCDH3.Remove(barChartDataRCDH3.Length - 1) + "]} ";
            barChartDataEPDH1 = barChartDataEPDH1.Remove(barChartDataEPDH1.Length - 1) + "]}, ";
            barChartDataEPDH2 = barChartDataEPDH2.Remove(barChartDataEPDH2.Length - 1) + "]}, ";
            barChartDataEPDH3 = barChartDataEPDH3.Remove(barChartDataEPDH3.Length - 1) + "]} ";
            barChartDataEPDH11 = barChartDataEPDH11.Remove(barChartDataEPDH11.Length - 1) + "]}, ";
            barChartDataEPDH21 = barChartDataEPDH21.Remove(barChartDataEPDH21.Length - 1) + "]}, ";
            barChartDataEPDH31 = barChartDataEPDH31.Remove(barChartDataEPDH31.Length - 1) + "]} ";
            barChartDataRPDH1 = barChartDataRPDH1.Remove(barChartDataRPDH1.Length - 1) + "]}, ";
            barChartDataRPDH2 = barChartDataRPDH2.Remove(barChartDataRPDH2.Length - 1) + "]}, ";
            barChartDataRPDH3 = barChartDataRPDH3.Remove(barChartDataRPDH3.Length - 1) + "]} ";
            barChartDataRC += labels + " datasets: [ " + barChartDataRCDH1 + barChartDataRCDH2 + barChartDataRCDH3 + "] }; ";
            barChartDataRP += labels + " datasets: [ " + barChartDataEPDH11 + barChartDataEPDH21 + barChartDataEPDH31 + "] }; ";
            barChartDataEC += labels + " datasets: [ " + barChartDataEPDH1 + barChartDataEPDH2 + barChartDataEPDH3 + "] }; ";
            barChartDataEP += labels + " datasets: [ " + barChartDataRPDH1 + barChartDataRPDH2 + barChartDataRPDH3 + "] }; ";

            // The page must contain canvases with ids canvasSTRC, canvasSTRP, canvasSTEC and
            // canvasSTEP; the charts are created in window.onload, after those elements exist.
            string chartconfig = barChartDataRC + barChartDataRP + barChartDataEC + barChartDataEP;
            chartconfig += @" window.onload = function () { 
                                var ctxRC = document.getElementById('canvasSTRC').getContext('2d'); 
                                var ctxRP = document.getElementById('canvasSTRP').getContext('2d'); 
                                var ctxEC = document.getElementById('canvasSTEC').getContext('2d'); 
                                var ctxEP = document.getElementById('canvasSTEP').getContext('2d'); ";
            // In these chart options, the <%= %> parts are templates evaluated by the chart
            // library. The two rial charts label their scale in units of 1,000,000,000 and the
            // euro charts in units of 1,000, while tooltips show full values.
            string Parameters1 = "{scaleBeginAtZero: false, datasetFill: false, scaleLabel: \"<%=(value/1000000000).format()%>\", responsive: false, multiTooltipTemplate: \"<%= (value).format() %>\",pointDot : true, datasetStrokeWidth : 1, pointHitDetectionRadius: 1}";
            string Parameters2 = "{scaleBeginAtZero: false,barStrokeWidth : 2, datasetFill: false, scaleLabel: \"<%=(value/1000000000).format()%>\", responsive: false, multiTooltipTemplate: \"<%= (value).format() %>\", pointHitDetectionRadius: 5}";
            string Parameters3 = "{scaleBeginAtZero: false, datasetFill: false, scaleLabel: \"<%=(value/1000).format()%>\", responsive: false, multiTooltipTemplate: \"<%= (value).format() %>\",pointDot : true, pointHitDetectionRadius: 1}";
            // The toggles, the log entry and the query-string handling repeat Page_Load's, so they
            // also happen when LoadReports runs for a range postback.
            string nScript = " TToggle('ifa01','pb01'); TToggle('ifa02','pb02');";
            Log_Class.Log(SI.User_Name, DateTime.Now, Parts_enum.Statements, Activity_enum.Show);
            if (Request.QueryString.HasKeys())
            {
                if (Request.QueryString[0][0] != 'n')
                {
                    LoadStatement(Request.QueryString[0].ToString());
                    nScript = " TToggle('ifa01','pb01'); TToggle('ifa02','pb02'); noty({text:'Statement No. #" + HttpUtility.JavaScriptStringEncode(txtSNumber.Value) + " loaded successfully.',layout:'top', type:'success'});";
                }
                else
                {
                    txtSNumber.Value = Request.QueryString[0].ToString().Split('-')[1];
                    nScript = " TToggle('ifa01','pb01'); noty({text:'You can submit statement No. #" + HttpUtility.JavaScriptStringEncode(Request.QueryString[0].ToString().Split('-')[1]) + ".',layout:'top', type:'information'});";
                }
            }
            // Overlay builds a chart that mixes the line and bar datasets; nScript runs last
            // inside window.onload, once all four charts exist.
            chartconfig += " var myBarRC = new Chart(ctxRC).Overlay(barChartDataRC, " + Parameters1 + " ); " +
                                    " var myBarRP = new Chart(ctxRP).Overlay(barChartDataRP," + Parameters2 + "); " +
                                    " var myBarEC = new Chart(ctxEC).Overlay(barChartDataEC, " + Parameters3 + " ); " +
                                    " var myBarEP = new Chart(ctxEP).Overlay(barChartDataEP," + Parameters3 + "); " + nScript + "};";
            // With no rows, for example, the labels become [, ''] and every series becomes data:
            // [].
            chartconfig = chartconfig.Replace("data: ]", "data: []").Replace("labels: ,", "labels: [,"); // an empty series or range keeps its brackets
            // The whole script is registered under the page type with an empty key, the same pair
            // the other notices on this page use.
            ClientScript.RegisterStartupScript(this.GetType(), "", chartconfig, true);
        }
    }
}
