/*
 * Keeps justified statements for one page. Every request rebuilds an HTML table of all
 * Statement_Justified rows, each with its current stage. The first load also fills the range
 * dropdowns, the latest-stage summary and two overlay charts through LoadReports. A statement code
 * passed as the first query value opens that record in the form through LoadStatement, and a value
 * of the form n-<code> opens an empty form for that code. btnSave1_Click reads the four stage
 * groups of inputs into a Statement_Justified object and stores it, btnaddnewstatement_Click
 * derives the next code, and btnStdDo_Click redraws the charts for a chosen code range. All of
 * these rely on SI, which Page_Load takes from session before anything else runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Data.SqlClient;


namespace Project_Management_Information_System1._0
{
    /// <summary>
    /// Access is checked against SI.Statement_J. NoAccess is sent to the dashboard. Editing (the
    /// list's edit links and saving) needs a level that is not above Access_Type.ReadWrite.
    /// </summary>
    public class Statement_J : System.Web.UI.Page
    {
        /// <summary>
        /// Rows of the statement list, rebuilt from the database on every request, postbacks
        /// included; each row is finished HTML.
        /// </summary>
        public string STMListContent;
        /// <summary>
        /// Legend table for the charts, set by LoadReports so each label sits beside a swatch in
        /// the colour of its series; it stays empty on requests that do not run LoadReports.
        /// </summary>
        public string NavContent;

        /// <summary>
        /// User info taken from session in Page_Load. Its Statement_J level gates this page, and
        /// its User_Name goes into every log entry, so the click handlers depend on Page_Load
        /// having set it earlier in the request.
        /// </summary>
        public SharedInfo SI;

        /// <summary>
        /// Code of the record in the form. The save handler keys the record on it, and ClearForm
        /// leaves it untouched so the success message can still quote it.
        /// </summary>
        protected HtmlInputText txtSNumber;
        protected HtmlButton btnaddnewstatement;
        protected HtmlInputText txtEDate;
        /// <summary>
        /// Each stage group (IP, CS, CC, TC) has a Rial amount, a Euro amount, a Rial and a Euro _C
        /// amount, a date and a number. Amounts are shown with group separators and read back after
        /// commas are removed.
        /// </summary>
        protected HtmlInputText txtIP_Rial1;
        protected HtmlInputText txtIP_Rial_C;
        protected HtmlInputText txtIP_Date1;
        protected HtmlInputText txtIP_Euro1;
        protected HtmlInputText txtIP_Euro_C;
        protected HtmlInputText txtIP_N;
        protected HtmlInputText txtCS_Rial1;
        protected HtmlInputText txtCS_Rial_C;
        protected HtmlInputText txtCS_Date1;
        protected HtmlInputText txtCS_Euro1;
        protected HtmlInputText txtCS_Euro_C;
        protected HtmlInputText txtCS_N;
        protected HtmlInputText txtCC_Rial1;
        protected HtmlInputText txtCC_Rial_C;
        protected HtmlInputText txtCC_Date1;
        protected HtmlInputText txtCC_Euro1;
        protected HtmlInputText txtCC_Euro_C;
        protected HtmlInputText txtCC_N;
        protected HtmlInputText txtTC_Rial1;
        protected HtmlInputText txtTC_Rial_C;
        protected HtmlInputText txtTC_Date1;
        protected HtmlInputText txtTC_Euro1;
        protected HtmlInputText txtTC_Euro_C;
        protected HtmlInputText txtTC_N;
        protected HtmlButton btnSave1;
        /// <summary>
        /// Read-only cells that LoadReports fills with the code, date, number and amounts of the
        /// latest statement to reach each stage.
        /// </summary>
        protected HtmlGenericControl txtIPR;
        protected HtmlGenericControl txtIPE;
        protected HtmlGenericControl txtCSR;
        protected HtmlGenericControl txtCSE;
        protected HtmlGenericControl txtCCR;
        protected HtmlGenericControl txtCCE;
        protected HtmlGenericControl txtTCR;
        protected HtmlGenericControl txtTCE;
        protected HtmlGenericControl txtIPC;
        protected HtmlGenericControl txtCSC;
        protected HtmlGenericControl txtCCC;
        protected HtmlGenericControl txtTCC;
        protected HtmlGenericControl txtIPN;
        protected HtmlGenericControl txtIPD;
        protected HtmlGenericControl txtCSN;
        protected HtmlGenericControl txtCSD;
        protected HtmlGenericControl txtCCN;
        protected HtmlGenericControl txtCCD;
        protected HtmlGenericControl txtTCN;
        protected HtmlGenericControl txtTCD;
        protected HtmlGenericControl txtCClaimRial;
        protected HtmlGenericControl txtCClaimEuro;
        protected HtmlGenericControl txtCConConfirmRial;
        protected HtmlGenericControl txtCConConfirmEuro;
        protected HtmlGenericControl txtCTMConfirmRial;
        protected HtmlGenericControl txtCTMConfirmEuro;
        protected DropDownList dpStdFrom;
        protected DropDownList dpStdTo;
        protected HtmlButton btnStdDo;

        /// <summary>
        /// The session check must come first because the list and every later step read SI.
        /// Response.Redirect with one argument ends the response, so a missing session never
        /// reaches the code below.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            //Loging
            if (Session["SI"] == null)
            {
                // A missing session means no SharedInfo; the current raw URL, query included, is
                // passed on as the return value.
                Response.Redirect("Login.aspx?return=" + Request.RawUrl);
            }
            else
            {
                SI = (SharedInfo)Session["SI"];
                // NoAccess leaves the page; any other level may view, while editing depends on how
                // the level compares with Access_Type.ReadWrite further down.
                if (SI.Statement_J == Access_Type.NoAccess)
                    Response.Redirect("DashBoard.aspx");
            }

            #region Fill List
            {
                // The list query runs on every request, so after a save and its redirect the new
                // stage shows at once; rows come newest Statement_Date first.
                SqlConnection conn = new SqlConnection(DB_BaseClass.ConnectionStringStr);
                conn.Open();
                string sqlcmd = "SELECT [Code],[In_Progress_Date],[Consultant_Sent_Date],[Consultant_Confirmed_Date],[TaskMaster_Confirmed_Date], [Statement_Date] FROM [dbo].[Statement_Justified] T  ORDER BY Statement_Date DESC";
                SqlDataAdapter adapt = new SqlDataAdapter(sqlcmd, conn);
                System.Data.DataTable dt = new System.Data.DataTable();
                adapt.Fill(dt);

                STMListContent = "";
                foreach (System.Data.DataRow dr in dt.Rows)
                {
                    string label = "";
                    string progress = "";

                    // The stage is the first empty date among In_Progress, Consultant_Sent,
                    // Consultant_Confirmed and TaskMaster_Confirmed, and progress shows the date
                    // of the last stage reached. A database null becomes an empty string through
                    // ToString, so null and empty dates count alike. Example: In_Progress and
                    // Consultant_Sent dated with Consultant_Confirmed empty gives the primary
                    // label and the Consultant_Sent date.
                    if (dr[1].ToString() == "")
                    {
                        // label carries the CSS class suffix, the closing quote and the > of the
                        // span tag, then the text. It completes the class="label label- attribute
                        // opened in the row markup, so primary">text yields class="label
                        // label-primary">text</span>.
                        label = "default\">-";
                        progress = "-";
                    }
                    else if (dr[2].ToString() == "")
                    {
                        label = "default\">در دست تهیه";
                        progress = dr[1].ToString();
                    }
                    else if (dr[3].ToString() == "")
                    {
                        label = "primary\">ارسالی به مشاور";
                        progress = dr[2].ToString();
                    }
                    else if (dr[4].ToString() == "")
                    {
                        label = "info\">تائید مشاور";
                        progress = dr[3].ToString();
                    }
                    else
                    {
                        label = "success\">تائید کارفرما";
                        progress = dr[4].ToString();
                    }

                    string editContent = "";

                    // The edit link is added only when the level is not above ReadWrite, the same
                    // rule btnSave1_Click applies. The code is URL-encoded into the unnamed first
                    // query value that Page_Load reads back by position.
                    if (!(SI.Statement_J > Access_Type.ReadWrite))
                    {
                        editContent = "<td><a class=\"glyphicon glyphicon-pencil\" href=\"Statement_J.aspx?=" + HttpUtility.UrlEncode(dr[0].ToString()) + "\"></a></td>";
                    }
		    // Code, progress and Statement_Date are HTML-encoded. label goes in raw because it
		    // carries part of the tag and comes only from the fixed strings above.
		    STMListContent += "<tr><td valign=\"middle\">" + HttpUtility.HtmlEncode(dr[0].ToString()) + "</td><td><span style=\"font-size:12pt;\" class=\"label label-" + label + "</span></td><td>" + HttpUtility.HtmlEncode(progress) + "</td><td>" + HttpUtility.HtmlEncode(dr[5].ToString()) +"</td>" + editContent + "</tr>";
                }
                conn.Close();
            }
            #endregion

            string nScript="";
            // Dropdowns, summary, charts and the query-string record are loaded only on the first
            // request. On postbacks the posted control values stay and the click handlers decide
            // what changes.
            if (!Page.IsPostBack)
            {
                #region  fill dropdown
                // The pair ("1", "0") makes LoadReports fill both dropdowns and chart every
                // statement with no range.
                LoadReports("1", "0");
                #endregion
                // Logs a Finance query on first load; LoadReports has already logged a Statement
                // query by this point.
                Log_Class.Log(SI.User_Name, DateTime.Now, Parts_enum.Finance, Activity_enum.ENQuery);

                // The first query value is read by position whatever its name. It is either a code
                // to open or n-<code> for a new record.
                if(Request.QueryString.HasKeys())
                {
                    // A value starting with n is a new-record request, and anything else is taken
                    // as an existing code; an empty value fails on the index [0].
                    if (Request.QueryString[0][0]!='n')
                    {
                        // LoadStatement redirects when the code has no record, so the success
                        // message below is reached only when the form was filled.
                        LoadStatement(Request.QueryString[0].ToString());
			nScript = " TToggle('ifa01','pb01'); TToggle('ifa02','pb02'); noty({text:'تعدیل شماره " + HttpUtility.JavaScriptStringEncode(txtSNumber.Value) + " با موفقیت بارگزاری شد.',layout:'top', type:'success'});";
                    }
                    else
                    {
                        //send message to page for new Statement
			txtSNumber.Value = Request.QueryString[0].ToString().Split('-')[1];

			// Split('-')[1] takes the text between the first and second dash, so n-13 gives 13; a
			// value with no dash throws IndexOutOfRangeException.
			nScript = " TToggle('ifa01','pb01'); noty({text:'تعدیل شماره " + HttpUtility.JavaScriptStringEncode(Request.QueryString[0].ToString().Split('-')[1]) + " را می توانید ثبت کنید.',layout:'top', type:'information'});";
                    }

		            // The code is JavaScript-string-encoded before it is embedded, so a quote in
		            // it cannot end the message literal.
		            ClientScript.RegisterStartupScript(this.GetType(), "", nScript, true);
                }
            }

        }

        /// <summary>
        /// Redraws the charts for the range picked in the two dropdowns. A From text of 1 takes the
        /// LoadReports branch without baseline subtraction, and any other From text subtracts the
        /// record before it.
        /// </summary>
        protected void btnStdDo_Click(object sender, EventArgs e)
        {
            LoadReports(dpStdFrom.SelectedItem.Text, dpStdTo.SelectedItem.Text);
        }

        /// <summary>
        /// Saves the form as one Statement_Justified record keyed on txtSNumber. Users above
        /// ReadWrite are turned away with no message, and any parse or storage exception ends in
        /// the danger message.
        /// </summary>
        protected void btnSave1_Click(object sender, EventArgs e) //update 1
        {
            if (SI.Statement_J > Access_Type.ReadWrite) return;
            Statement_Justified stm = new Statement_Justified();
            stm.Code = txtSNumber.Value;

            try
            {
                // An empty code shows a warning and stores nothing.
                if (stm.Code != "") //no ser must be add
                {

                    stm.Statement_Date = txtEDate.Value;
                    // User_Code is always sent as an empty string.
                    stm.User_Code = "";

                    // A stage is read only when its Rial amount is filled. Its Euro and both _C
                    // amounts must then be filled and numeric, because Convert.ToDecimal throws
                    // FormatException on an empty string and control lands in the catch. Commas
                    // are stripped first, so 1,250,000 as shown by LoadStatement parses as
                    // 1250000, using the current culture.
                    if (txtIP_Rial1.Value != "")
                    {
                        stm.In_Progress_Rial = Convert.ToDecimal(txtIP_Rial1.Value.Replace(",", ""));
                        stm.In_Progress_Euro = Convert.ToDecimal(txtIP_Euro1.Value.Replace(",", ""));
                        stm.In_Progress_Rial_C = Convert.ToDecimal(txtIP_Rial_C.Value.Replace(",", ""));
                        stm.In_Progress_Euro_C = Convert.ToDecimal(txtIP_Euro_C.Value.Replace(",", ""));
                        stm.In_Progress_Date = txtIP_Date1.Value;
                        stm.In_Progress_Number = txtIP_N.Value;
                    }

                    if (txtCS_Rial1.Value != "")
                    {
                        stm.Consultant_Sent_Rial = Convert.ToDecimal(txtCS_Rial1.Value.Replace(",", ""));
                        stm.Consultant_Sent_Euro = Convert.ToDecimal(txtCS_Euro1.Value.Replace(",", ""));
                        stm.Consultant_Sent_Rial_C = Convert.ToDecimal(txtCS_Rial_C.Value.Replace(",", ""));
                        stm.Consultant_Sent_Euro_C = Convert.ToDecimal(txtCS_Euro_C.Value.Replace(",", ""));
                        stm.Consultant_Sent_Date = txtCS_Date1.Value;
                        stm.Consultant_Sent_Number = txtCS_N.Value;
                    }
                    if (txtCC_Rial1.Value != "")
                    {
                        stm.Consultant_Confirmed_Rial = Convert.ToDecimal(txtCC_Rial1.Value.Replace(",", ""));
                        stm.Consultant_Confirmed_Euro = Convert.ToDecimal(txtCC_Euro1.Value.Replace(",", ""));
                        stm.Consultant_Confirmed_Rial_C = Convert.ToDecimal(txtCC_Rial_C.Value.Replace(",", ""));
                        stm.Consultant_Confirmed_Euro_C = Convert.ToDecimal(txtCC_Euro_C.Value.Replace(",", ""));
                        stm.Consultant_Confirmed_Date = txtCC_Date1.Value;
                        stm.Consultant_Confirmed_Number = txtCC_N.Value;
                    }
                    // For Consultant_Confirmed, a stage that was not read gets empty strings
                    // rather than null for its date and number; TaskMaster_Confirmed gets the same
                    // below.
                    stm.Consultant_Confirmed_Date = stm.Consultant_Confirmed_Date == null ? "" : stm.Consultant_Confirmed_Date;
                    stm.Consultant_Confirmed_Number = stm.Consultant_Confirmed_Number == null ? "" : stm.Consultant_Confirmed_Number;

                    if (txtTC_Rial1.Value != "")
                    {
                        stm.TaskMaster_Confirmed_Rial = Convert.ToDecimal(txtTC_Rial1.Value.Replace(",", ""));
                        stm.TaskMaster_Confirmed_Euro = Convert.ToDecimal(txtTC_Euro1.Value.Replace(",", ""));
                        // Only the TaskMaster _C amounts default to 0 when left blank, so this
                        // stage can be saved with just its Rial and Euro amounts.
                        stm.TaskMaster_Confirmed_Rial_C = Convert.ToDecimal((txtTC_Rial_C.Value == "" ? "0" : txtTC_Rial_C.Value).Replace(",", ""));
                        stm.TaskMaster_Confirmed_Euro_C = Convert.ToDecimal((txtTC_Euro_C.Value == "" ? "0" : txtTC_Euro_C.Value).Replace(",", ""));
                        stm.TaskMaster_Confirmed_Date = txtTC_Date1.Value;
                        stm.TaskMaster_Confirmed_Number = txtTC_N.Value;
                    }
                    stm.TaskMaster_Confirmed_Date = stm.TaskMaster_Confirmed_Date == null ? "" : stm.TaskMaster_Confirmed_Date;
                    stm.TaskMaster_Confirmed_Number = stm.TaskMaster_Confirmed_Number == null ? "" : stm.TaskMaster_Confirmed_Number;

                    // Storage is left to AddUpdate. The form is cleared only after it returns, so
                    // a failure keeps the entered values on the page.
                    stm.AddUpdate();
                    ClearForm();

                    Log_Class.Log(SI.User_Name, DateTime.Now, Parts_enum.Finance, Activity_enum.Add);
                    // txtSNumber still holds the code here because ClearForm does not reset it.
                    string nScript = "noty({text:'اطلاعات تعدیل شماره " + HttpUtility.JavaScriptStringEncode(txtSNumber.Value) + " با موفقیت ثبت شد.',layout:'top', type:'success'});";
                    
                    ClientScript.RegisterStartupScript(this.GetType(), "", nScript, true);
                    // Redirecting to the bare page URL reloads it with no query value, so the form
                    // opens empty and the list shows the new state.
                    Response.Redirect("Statement_J.aspx");
                }
                else
                {
                    string nScript = "noty({text:'لطفا شماره صحیح برای تعدیل وارد کنید',layout:'top', type:'warning'});";

                    ClientScript.RegisterStartupScript(this.GetType(), "", nScript, true);
                }

            }
            catch (Exception)
            {
                // Any exception, from a bad number or from storage, produces the same generic
                // message, and the form keeps its posted values.
                string nScript = "noty({text:'اشکالی در ثبت اطلاعات وجود دارد.',layout:'top', type:'danger'});";
                ClientScript.RegisterStartupScript(this.GetType(), "", nScript, true);
            }

        }

        /// <summary>
        /// Finds the next code and reopens the page in new-record mode. Codes are compared as
        /// DECIMAL(5,1), so 9 sorts below 10 as numbers rather than as text. The highest code is
        /// truncated to an integer and raised by one: 12.5 gives 13, and an empty table gives 1.
        /// </summary>
        protected void btnaddnewstatement_Click(object sender, EventArgs e)
        {
            SqlConnection conn = new SqlConnection(DB_BaseClass.ConnectionStringStr);
            conn.Open();
            string sqlcmd = "SELECT Top 1 T.Code FROM [dbo].[Statement_Justified] T ORDER BY CONVERT(DECIMAL(5,1), T.Code) DESC";
            SqlDataAdapter adapt = new SqlDataAdapter(sqlcmd, conn);
            System.Data.DataTable dt = new System.Data.DataTable();
            adapt.Fill(dt);

            int nextCode = 1;
            if(dt.Rows.Count>0)
                nextCode = (int)Convert.ToDecimal(dt.Rows[0][0], System.Globalization.CultureInfo.InvariantCulture) + 1;

            conn.Close();

            // The n- prefix makes Page_Load show an empty form with this code filled in.
            Response.Redirect("Statement_J.aspx?=n-" + nextCode);
        }

        /// <summary>
        /// Empties every stage input but leaves txtSNumber and the dropdowns as they are.
        /// </summary>
        protected void ClearForm()
        {
            txtEDate.Value = "";

            txtIP_Rial1.Value = "";
            txtIP_Euro1.Value = "";
            txtIP_Rial_C.Value = "";
            txtIP_Euro_C.Value = "";
            txtIP_Date1.Value = "";
            txtIP_N.Value = "";

            txtCS_Rial1.Value = "";
            txtCS_Euro1.Value = "";
            txtCS_Rial_C.Value = "";
            txtCS_Euro_C.Value = "";
            txtCS_Date1.Value = "";
            txtCS_N.Value = "";

            txtCC_Rial1.Value = "";
            txtCC_Euro1.Value = "";
            txtCC_Rial_C.Value = "";
            txtCC_Euro_C.Value = "";
            txtCC_Date1.Value = "";
            txtCC_N.Value = "";

            txtTC_Rial1.Value = "";
            txtTC_Euro1.Value = "";
            txtTC_Rial_C.Value = "";
            txtTC_Euro_C.Value = "";
            txtTC_Date1.Value = "";
            txtTC_N.Value = "";
        }
        
        /// <summary>
        /// Fills the form from the stored record with the given code. An empty code goes back to
        /// the bare page, and an unknown code is sent, URL-encoded, to the new-record form for that
        /// code; both redirects end the response.
        /// </summary>
        protected void LoadStatement(string currentStatementCode)
        {
            if (currentStatementCode != "")
            {
                // Loading is left to the static Statement_Justified.LoadStatement, and a null
                // result means no record.
                Statement_Justified stm = Statement_Justified.LoadStatement(currentStatementCode);

                string label = "";
                string progress = "";

                if (stm != null)
                {
                    txtSNumber.Value = currentStatementCode;
                    txtEDate.Value = stm.Statement_Date;

                    // Amounts use the custom format 0,0, which adds group separators, so 1250000
                    // becomes 1,250,000 where the culture uses commas; btnSave1_Click strips the
                    // commas before parsing.
                    txtIP_Rial1.Value = stm.In_Progress_Rial.ToString("0,0");
                    txtIP_Euro1.Value = stm.In_Progress_Euro.ToString("0,0");
                    txtIP_Rial_C.Value = stm.In_Progress_Rial_C.ToString("0,0");
                    txtIP_Euro_C.Value = stm.In_Progress_Euro_C.ToString("0,0");
                    txtIP_Date1.Value = stm.In_Progress_Date;
                    txtIP_N.Value = stm.In_Progress_Number;

                     if (stm.In_Progress_Date != "")
                     {
                         progress = stm.In_Progress_Date;
                         label = "در دست تهیه";
                     }

                    txtCS_Rial1.Value = stm.Consultant_Sent_Rial.ToString("0,0");
                    txtCS_Euro1.Value = stm.Consultant_Sent_Euro.ToString("0,0");
                    txtCS_Rial_C.Value = stm.Consultant_Sent_Rial_C.ToString("0,0");
                    txtCS_Euro_C.Value = stm.Consultant_Sent_Euro_C.ToString("0,0");
                    txtCS_Date1.Value = stm.Consultant_Sent_Date;
                    txtCS_N.Value = stm.Consultant_Sent_Number;

                    if (stm.Consultant_Sent_Date != "")
                    {
                        progress = stm.Consultant_Sent_Date;
                        label = "ارائه به مشاور";
                    }
                    

                    txtCC_Rial1.Value = stm.Consultant_Confirmed_Rial.ToString("0,0");
                    txtCC_Euro1.Value = stm.Consultant_Confirmed_Euro.ToString("0,0");
                    txtCC_Rial_C.Value = stm.Consultant_Confirmed_Rial_C.ToString("0,0");
                    txtCC_Euro_C.Value = stm.Consultant_Confirmed_Euro_C.ToString("0,0");
                    txtCC_Date1.Value = stm.Consultant_Confirmed_Date;
                    txtCC_N.Value = stm.Consultant_Confirmed_Number;

                    if (stm.Consultant_Confirmed_Date != "")
                    {
                        progress = stm.Consultant_Confirmed_Date;
                        label = "تائید مشاور";
                    }

                    txtTC_Rial1.Value = stm.TaskMaster_Confirmed_Rial.ToString("0,0");
                    txtTC_Euro1.Value = stm.TaskMaster_Confirmed_Euro.ToString("0,0");
                    txtTC_Rial_C.Value = stm.TaskMaster_Confirmed_Rial_C.ToString("0,0");
                    txtTC_Euro_C.Value = stm.TaskMaster_Confirmed_Euro_C.ToString("0,0");
                    txtTC_Date1.Value = stm.TaskMaster_Confirmed_Date;
                    txtTC_N.Value = stm.TaskMaster_Confirmed_Number;

                    if (stm.TaskMaster_Confirmed_Date != "")
                    {
                        progress = stm.TaskMaster_Confirmed_Date;
                        label = "تائید کارفرما";
                    }
                }
                else
                {
                    Response.Redirect("Statement_J.aspx?=n-" + HttpUtility.UrlEncode(currentStatementCode));
                    ClearForm();
                }
            }
            else
                Response.Redirect("Statement_J.aspx");
        }

        /// <summary>
        /// Fills the latest-stage summary, fills the range dropdowns on the first call, and builds
        /// the chart script. endStatement "0" means no range: all statements are charted and the
        /// dropdowns are filled. Otherwise startStatement "1" charts the range with the _C values
        /// as stored, and any other start subtracts the _C values of the preceding record.
        /// </summary>
        protected void LoadReports(string startStatement, string endStatement)
        {
            SqlConnection conn = new SqlConnection(DB_BaseClass.ConnectionStringStr);
            conn.Open();
            // Each derived table K1 to K4 picks the one statement with the newest Statement_Date
            // that has a date for its stage, and the ON 1=1 joins put the four into a single row.
            // ISNULL turns a stage with no match into '-' and 0. K1 is the driving side, so when
            // no statement has an In_Progress_Date the result is empty and the summary block below
            // is skipped.
            string sqlcmd = String.Format(@"SELECT 
                                    ISNULL(K1.Code,'-') IPC, ISNULL(K1.In_Progress_Date,'-') IPD, ISNULL(K1.In_Progress_Number,'-') IPN, ISNULL(K1.In_Progress_Rial,0) IPR, ISNULL(K1.In_Progress_Euro,0) IPE, ISNULL(K1.In_Progress_Rial_C,0) IPRC, ISNULL(K1.In_Progress_Euro_C,0) IPEC,
                                    ISNULL(K2.Code,'-') CSC, ISNULL(K2.Consultant_Sent_Date,'-') CSD, ISNULL(K2.Consultant_Sent_Number,'-') CSN, ISNULL(K2.Consultant_Sent_Rial,0) CSR, ISNULL(K2.Consultant_Sent_Euro,0) CSE, ISNULL(K2.Consultant_Sent_Rial_C,0) CSRC, ISNULL(K2.Consultant_Sent_Euro_C,0) CSEC,
                                    ISNULL(K3.Code,'-') CCC, ISNULL(K3.Consultant_Confirmed_Date,'-') CCD, ISNULL(K3.Consultant_Confirmed_Number,'-') CCN,ISNULL( K3.Consultant_Confirmed_Rial,0) CCR, ISNULL(K3.Consultant_Confirmed_Euro,0) CCE,ISNULL( K3.Consultant_Confirmed_Rial_C,0) CCRC, ISNULL(K3.Consultant_Confirmed_Euro_C,0) CCEC,
                                    ISNULL(K4.Code,'-') TCC, ISNULL(K4.TaskMaster_Confirmed_Date,'-') TCD, ISNULL(K4.TaskMaster_Confirmed_Number,'-') TCN, ISNULL(K4.TaskMaster_Confirmed_Rial,0) TCR, ISNULL(K4.TaskMaster_Confirmed_Euro,0) TCE, ISNULL(K4.TaskMaster_Confirmed_Rial_C,0) TCRC, ISNULL(K4.TaskMaster_Confirmed_Euro_C,0) TCEC
                                 FROM 
                                    (SELECT TOP(1) F.Code, F.In_Progress_Date, F.In_Progress_Number, F.In_Progress_Rial, F.In_Progress_Euro, F.In_Progress_Rial_C, F.In_Progress_Euro_C FROM [dbo].[Statement_Justified] F WHERE F.In_Progress_Date !=''  ORDER BY F.Statement_Date DESC) K1
                                    LEFT JOIN 
                                    (SELECT TOP(1) F.Code, F.Consultant_Sent_Date, F.Consultant_Sent_Number, F.Consultant_Sent_Rial, F.Consultant_Sent_Euro, F.Consultant_Sent_Rial_C, F.Consultant_Sent_Euro_C FROM [dbo].[Statement_Justified] F WHERE F.Consultant_Sent_Date !='' ORDER BY F.Statement_Date DESC) K2 ON 1=1
                                    LEFT JOIN
                                    (SELECT TOP(1) F.Code, F.Consultant_Confirmed_Date, F.Consultant_Confirmed_Number, F.Consultant_Confirmed_Rial, F.Consultant_Confirmed_Euro, F.Consultant_Confirmed_Rial_C, F.Consultant_Confirmed_Euro_C FROM [dbo].[Statement_Justified] F WHERE F.Consultant_Confirmed_Date !='' ORDER BY F.Statement_Date DESC) K3 ON 1=1
                                    LEFT JOIN
                                    (SELECT TOP(1) F.Code, F.TaskMaster_Confirmed_Date, F.TaskMaster_Confirmed_Number, F.TaskMaster_Confirmed_Rial, F.TaskMaster_Confirmed_Euro, F.TaskMaster_Confirmed_Rial_C, F.TaskMaster_Confirmed_Euro_C FROM [dbo].[Statement_Justified] F WHERE F.TaskMaster_Confirmed_Date !='' ORDER BY F.Statement_Date DESC) K4 ON 1=1");
            SqlDataAdapter adapt = new SqlDataAdapter(sqlcmd, conn);

            System.Data.DataTable dt = new System.Data.DataTable();

            adapt.Fill(dt);
            int LastCode = 0;

            if (dt.Rows.Count > 0)
            {
                System.Data.DataRow dr = dt.Rows[0];
                // Text columns are HTML-encoded; amounts are formatted numbers and go in as they
                // are.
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
                // The Consultant_Sent _C amounts fill the claim cells, and the
                // Consultant_Confirmed and TaskMaster_Confirmed _C amounts fill the two confirm
                // pairs below.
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

                int csCode, ccCode, tcCode;
                int.TryParse(dr["CSC"].ToString(), out csCode);
                int.TryParse(dr["CCC"].ToString(), out ccCode);
                int.TryParse(dr["TCC"].ToString(), out tcCode);
		LastCode = Math.Max(csCode, Math.Max(ccCode, tcCode));
            }

	       
            // The dropdowns are filled only in the no-range call made on first load, and later
            // calls from btnStdDo_Click keep their items and selections. Items follow
            // Statement_Date order, and selecting the first and last makes the default range cover
            // everything.
            if (endStatement == "0")
            {
                sqlcmd = "SELECT T.Code FROM [dbo].[Statement_Justified] T ORDER BY T.Statement_Date";
                adapt = new SqlDataAdapter(sqlcmd, conn);

                dt = new System.Data.DataTable();

                adapt.Fill(dt);
                foreach (System.Data.DataRow dr in dt.Rows)
                {
                    dpStdFrom.Items.Add(dr[0].ToString());
                    dpStdTo.Items.Add(dr[0].ToString());
                }
                dpStdFrom.SelectedIndex = 0;
                dpStdTo.SelectedIndex = dpStdTo.Items.Count - 1;
            }

            if (endStatement != "0")
            {
                // Range without a baseline covers codes from @Start to @End inclusive, compared as
                // DECIMAL(5,1).
                if (startStatement == "1")
                {
                    // Rows whose Statement_Date ends in * or ! are left out of every chart query.
                    // The column order is fixed because the chart loop reads columns by index: 0
                    // code, 1 date, 2-5 In_Progress, 6-9 Consultant_Sent, 10-13
                    // Consultant_Confirmed, 14-17 TaskMaster_Confirmed, each as Rial, Euro,
                    // Rial_C, Euro_C.
                    sqlcmd = @"SELECT T.Code ,T.Statement_Date
                          ,[In_Progress_Rial],[In_Progress_Euro],[In_Progress_Rial_C],[In_Progress_Euro_C]      
                          ,[Consultant_Sent_Rial],[Consultant_Sent_Euro],[Consultant_Sent_Rial_C],[Consultant_Sent_Euro_C]      
                          ,[Consultant_Confirmed_Rial],[Consultant_Confirmed_Euro],[Consultant_Confirmed_Rial_C],[Consultant_Confirmed_Euro_C]      
                          ,[TaskMaster_Confirmed_Rial],[TaskMaster_Confirmed_Euro],[TaskMaster_Confirmed_Rial_C],[TaskMaster_Confirmed_Euro_C]
                        FROM [dbo].[Statement_Justified] T 
                        WHERE RIGHT(T.Statement_Date,1) != '*' AND RIGHT(T.Statement_Date,1) != '!' AND CONVERT(DECIMAL(5,1),T.Code)>= CONVERT(DECIMAL(5,1),@Start) AND CONVERT(DECIMAL(5,1),T.Code)<=CONVERT(DECIMAL(5,1),@End)
                        ORDER BY T.Statement_Date";
                }
                else
                {
                    // @Tb receives the _C amounts of the record with the largest code below @Start
                    // whose date does not end in *. Each charted _C value has that baseline
                    // subtracted, so a baseline Consultant_Sent_Rial_C of 400 and a row with 1,000
                    // chart as 600. With no earlier record, @Tb is empty and the inner join
                    // returns no rows.
                    sqlcmd = @"DECLARE @Tb TABLE(IPR decimal(24,0),IPE decimal(24,0), CSR decimal(24,0), CSE decimal(24,0), CCR decimal(24,0), CCE decimal(24,0), TCR decimal(24,0), TCE decimal(24,0))
                                    INSERT INTO @Tb
                                    SELECT TOP 1 K.In_Progress_Rial_C, K.In_Progress_Euro_C, Consultant_Sent_Rial_C, Consultant_Sent_Euro_C, Consultant_Confirmed_Rial_C, Consultant_Confirmed_Euro_C, TaskMaster_Confirmed_Rial_C, TaskMaster_Confirmed_Euro_C FROM [dbo].[Statement_Justified] K WHERE CONVERT(DECIMAL(5,1),K.Code) < CONVERT(DECIMAL(5,1),@Start) AND RIGHT(K.Statement_Date,1) != '*' ORDER BY CONVERT(DECIMAL(5,1),K.Code) DESC
                                    SELECT T.Code ,T.Statement_Date
                                        ,[In_Progress_Rial],[In_Progress_Euro],([In_Progress_Rial_C] - F.IPR)
                                        ,[In_Progress_Euro_C] - F.IPE     
                                        ,[Consultant_Sent_Rial],[Consultant_Sent_Euro],[Consultant_Sent_Rial_C]-F.CSR,[Consultant_Sent_Euro_C]-F.CSE      
                                        ,[Consultant_Confirmed_Rial],[Consultant_Confirmed_Euro],[Consultant_Confirmed_Rial_C]-F.CCR,[Consultant_Confirmed_Euro_C] - F.CCE     
                                        ,[TaskMaster_Confirmed_Rial],[TaskMaster_Confirmed_Euro],[TaskMaster_Confirmed_Rial_C] - F.TCR,[TaskMaster_Confirmed_Euro_C] - F.TCE
                                    FROM [dbo].[Statement_Justified] T JOIN @Tb F ON 1=1
                                    WHERE RIGHT(T.Statement_Date,1) != '*' AND RIGHT(T.Statement_Date,1) != '!' AND CONVERT(DECIMAL(5,1),T.Code) >= CONVERT(DECIMAL(5,1),@Start) AND CONVERT(DECIMAL(5,1),T.Code) <= CONVERT(DECIMAL(5,1),@End)
                                    ORDER BY T.Statement_Date";
                }
            }
            else
            {
                // With no range, every statement not marked with * or ! at the end of its date is
                // charted, oldest first.
                sqlcmd = @"SELECT T.Code ,T.Statement_Date
                          ,[In_Progress_Rial],[In_Progress_Euro],[In_Progress_Rial_C],[In_Progress_Euro_C]      
                          ,[Consultant_Sent_Rial],[Consultant_Sent_Euro],[Consultant_Sent_Rial_C],[Consultant_Sent_Euro_C]      
                          ,[Consultant_Confirmed_Rial],[Consultant_Confirmed_Euro],[Consultant_Confirmed_Rial_C],[Consultant_Confirmed_Euro_C]      
                          ,[TaskMaster_Confirmed_Rial],[TaskMaster_Confirmed_Euro],[TaskMaster_Confirmed_Rial_C],[TaskMaster_Confirmed_Euro_C]
                        FROM [dbo].[Statement_Justified] T 
                        WHERE RIGHT(T.Statement_Date,1) != '*' AND RIGHT(T.Statement_Date,1) != '!'
                        ORDER BY T.Statement_Date";
            }

            adapt = new SqlDataAdapter(sqlcmd, conn);
            // Both parameters are added even when the chosen query does not use them. They go in
            // as strings and the SQL converts them, so both values and every code in the table
            // must fit DECIMAL(5,1), at most four digits before one decimal.
            adapt.SelectCommand.Parameters.AddWithValue("@Start", startStatement);
            adapt.SelectCommand.Parameters.AddWithValue("@End", endStatement);

            dt = new System.Data.DataTable();
            adapt.Fill(dt);
            conn.Close();

            // The seed is the nine digits from position 6 of the current tick count, which fit in
            // an int, so the colours change between requests.
            System.Random r = new System.Random(Convert.ToInt32(DateTime.Now.Ticks.ToString().Substring(6, 9)));

            string barChartDataRC = " var barChartDataRC = { ";
            string barChartDataRP = " var barChartDataRP = { ";

            string barChartDataEC = " var barChartDataEC = { ";
            string barChartDataEP = " var barChartDataEP = { ";

            string labels = " labels: [";

            // Three random base colours are drawn, one per stage. The claim series get up to 254
            // per channel, the consultant series below 80 so they come out darker, and the
            // TaskMaster series below 170. Within a stage the four colour strings differ only in
            // alpha (0.5, 0.8, 0.75, 1), and rebuilding them between series gives the same values
            // because RGB is unchanged.
            int[] RGB = new int[3] { r.Next(255), r.Next(255), r.Next(255) };

            string fc = "\"rgba(" + RGB[0] + "," + RGB[1] + "," + RGB[2] + ",0.5)\"";
            string sc = "\"rgba(" + RGB[0] + "," + RGB[1] + "," + RGB[2] + ",0.8)\"";
            string bc = "\"rgba(" + RGB[0] + "," + RGB[1] + "," + RGB[2] + ",0.75)\"";
            string hc = "\"rgba(" + RGB[0] + "," + RGB[1] + "," + RGB[2] + ",1)\"";

            // The legend swatch uses the highlight colour with its surrounding quotes cut off by
            // Substring(1, Length - 2), turning "rgba(10,20,30,1)" into rgba(10,20,30,1) for the
            // CSS.
            NavContent = "<table width=\"300px\"><tr><td style=\"text-align:left;\">ادعایی </td><td style=\"background-color:" + hc.Substring(1, hc.Length - 2) + "; width:20px;\">   </td>";

            // Each series starts as an open object ending in data: [. The loop appends values, and
            // the trimming after the loop closes it.
            string CSSRN = "{label: \"ادعایی\", type:\"line\", fillColor: " + fc + ", strokeColor: " + sc + ", pointStrokeColor: " + bc + ", pointHighlightFill: " + hc + ", pointHighlightStroke: " + hc + ", data: [";

            fc = "\"rgba(" + RGB[0] + "," + RGB[1] + "," + RGB[2] + ",0.5)\"";
            sc = "\"rgba(" + RGB[0] + "," + RGB[1] + "," + RGB[2] + ",0.8)\"";
            bc = "\"rgba(" + RGB[0] + "," + RGB[1] + "," + RGB[2] + ",0.75)\"";
            hc = "\"rgba(" + RGB[0] + "," + RGB[1] + "," + RGB[2] + ",1)\"";

            string CSSPN = "{label: \"ادعایی\", type:\"line\", fillColor: " + fc + ", strokeColor: " + sc + ", pointStrokeColor: " + bc + ", pointHighlightFill: " + hc + ", pointHighlightStroke: " + hc + ", data: [";

            fc = "\"rgba(" + RGB[0] + "," + RGB[1] + "," + RGB[2] + ",0.5)\"";
            sc = "\"rgba(" + RGB[0] + "," + RGB[1] + "," + RGB[2] + ",0.8)\"";
            bc = "\"rgba(" + RGB[0] + "," + RGB[1] + "," + RGB[2] + ",0.75)\"";
            hc = "\"rgba(" + RGB[0] + "," + RGB[1] + "," + RGB[2] + ",1)\"";

            string CSBN = "{label: \"ادعایی\", type:\"bar\", fillColor: " + fc + ", strokeColor: " + sc + ", pointStrokeColor: " + bc + ", pointHighlightFill: " + hc + ", pointHighlightStroke: " + hc + ", data: [";

            fc = "\"rgba(" + RGB[0] + "," + RGB[1] + "," + RGB[2] + ",0.5)\"";
            sc = "\"rgba(" + RGB[0] + "," + RGB[1] + "," + RGB[2] + ",0.8)\"";
            bc = "\"rgba(" + RGB[0] + "," + RGB[1] + "," + RGB[2] + ",0.75)\"";
            hc = "\"rgba(" + RGB[0] + "," + RGB[1] + "," + RGB[2] + ",1)\"";

            string CSPBN = "{label: \"ادعایی\", type:\"bar\", fillColor: " + fc + ", strokeColor: " + sc + ", pointStrokeColor: " + bc + ", pointHighlightFill: " + hc + ", pointHighlightStroke: " + hc + ", data: [";

            RGB = new int[3] { r.Next(80), r.Next(80), r.Next(80) };

            fc = "\"rgba(" + RGB[0] + "," + RGB[1] + "," + RGB[2] + ",0.5)\"";
            sc = "\"rgba(" + RGB[0] + "," + RGB[1] + "," + RGB[2] + ",0.8)\"";
            bc = "\"rgba(" + RGB[0] + "," + RGB[1] + "," + RGB[2] + ",0.75)\"";
            hc = "\"rgba(" + RGB[0] + "," + RGB[1] + "," + RGB[2] + ",1)\"";

            NavContent += "<td style=\"text-align:left;\">تائید مشاور  </td><td style=\"background-color:" + hc.Substring(1, hc.Length - 2) + "; width:20px;\">   </td>";

            string CCSRN = "{label: \"تائید مشاور\", type:\"line\", fillColor: " + fc + ", strokeColor: " + sc + ", pointStrokeColor: " + bc + ", pointHighlightFill: " + hc + ", pointHighlightStroke: " + hc + ", data: [";


            fc = "\"rgba(" + RGB[0] + "," + RGB[1] + "," + RGB[2] + ",0.5)\"";
            sc = "\"rgba(" + RGB[0] + "," + RGB[1] + "," + RGB[2] + ",0.8)\"";
            bc = "\"rgba(" + RGB[0] + "," + RGB[1] + "," + RGB[2] + ",0.75)\"";
            hc = "\"rgba(" + RGB[0] + "," + RGB[1] + "," + RGB[2] + ",1)\"";

            string CCSPN = "{label: \"تائید مشاور\", type:\"line\", fillColor: " + fc + ", strokeColor: " + sc + ", pointStrokeColor: " + bc + ", pointHighlightFill: " + hc + ", pointHighlightStroke: " + hc + ", data: [";

            fc = "\"rgba(" + RGB[0] + "," + RGB[1] + "," + RGB[2] + ",0.5)\"";
            sc = "\"rgba(" + RGB[0] + "," + RGB[1] + "," + RGB[2] + ",0.8)\"";
            bc = "\"rgba(" + RGB[0] + "," + RGB[1] + "," + RGB[2] + ",0.75)\"";
            hc = "\"rgba(" + RGB[0] + "," + RGB[1] + "," + RGB[2] + ",1)\"";

            string CCSBN = "{label: \"تائید مشاور\", type:\"bar\", fillColor: " + fc + ", strokeColor: " + sc + ", pointStrokeColor: " + bc + ", pointHighlightFill: " + hc + ", pointHighlightStroke: " + hc + ", data: [";

            fc = "\"rgba(" + RGB[0] + "," + RGB[1] + "," + RGB[2] + ",0.5)\"";
            sc = "\"rgba(" + RGB[0] + "," + RGB[1] + "," + RGB[2] + ",0.8)\"";
            bc = "\"rgba(" + RGB[0] + "," + RGB[1] + "," + RGB[2] + ",0.75)\"";
            hc = "\"rgba(" + RGB[0] + "," + RGB[1] + "," + RGB[2] + ",1)\"";

            string CCSPBN = "{label: \"تائید مشاور\", type:\"bar\", fillColor: " + fc + ", strokeColor: " + sc + ", pointStrokeColor: " + bc + ", pointHighlightFill: " + hc + ", pointHighlightStroke: " + hc + ", data: [";

            RGB = new int[3] { r.Next(170), r.Next(170), r.Next(170) };

            fc = "\"rgba(" + RGB[0] + "," + RGB[1] + "," + RGB[2] + ",0.5)\"";
            sc = "\"rgba(" + RGB[0] + "," + RGB[1] + "," + RGB[2] + ",0.8)\"";
            bc = "\"rgba(" + RGB[0] + "," + RGB[1] + "," + RGB[2] + ",0.75)\"";
            hc = "\"rgba(" + RGB[0] + "," + RGB[1] + "," + RGB[2] + ",1)\"";

            // This cell closes the legend row and the legend table.
            NavContent += "<td style=\"text-align:left;\">تائید کارفرما  </td><td style=\"background-color:" + hc.Substring(1, hc.Length - 2) + "; width:20px;\">   </td></tr></table>";

            string TCSRN = "{label: \"تائید کارفرما\", type:\"line\", fillColor: " + fc + ", strokeColor: " + sc + ", pointStrokeColor: " + bc + ", pointHighlightFill: " + hc + ", pointHighlightStroke: " + hc + ", data: [";

            fc = "\"rgba(" + RGB[0] + "," + RGB[1] + "," + RGB[2] + ",0.5)\"";
            sc = "\"rgba(" + RGB[0] + "," + RGB[1] + "," + RGB[2] + ",0.8)\"";
            bc = "\"rgba(" + RGB[0] + "," + RGB[1] + "," + RGB[2] + ",0.75)\"";
            hc = "\"rgba(" + RGB[0] + "," + RGB[1] + "," + RGB[2] + ",1)\"";

            string TCSPN = "{label: \"تائید کارفرما\", type:\"line\", fillColor: " + fc + ", strokeColor: " + sc + ", pointStrokeColor: " + bc + ", pointHighlightFill: " + hc + ", pointHighlightStroke: " + hc + ", data: [";

            fc = "\"rgba(" + RGB[0] + "," + RGB[1] + "," + RGB[2] + ",0.5)\"";
            sc = "\"rgba(" + RGB[0] + "," + RGB[1] + "," + RGB[2] + ",0.8)\"";
            bc = "\"rgba(" + RGB[0] + "," + RGB[1] + "," + RGB[2] + ",0.75)\"";
            hc = "\"rgba(" + RGB[0] + "," + RGB[1] + "," + RGB[2] + ",1)\"";

            string TCSBN = "{label: \"تائید کارفرما\", type:\"bar\", fillColor: " + fc + ", strokeColor: " + sc + ", pointStrokeColor: " + bc + ", pointHighlightFill: " + hc + ", pointHighlightStroke: " + hc + ", data: [";

            fc = "\"rgba(" + RGB[0] + "," + RGB[1] + "," + RGB[2] + ",0.5)\"";
            sc = "\"rgba(" + RGB[0] + "," + RGB[1] + "," + RGB[2] + ",0.8)\"";
            bc = "\"rgba(" + RGB[0] + "," + RGB[1] + "," + RGB[2] + ",0.75)\"";
            hc = "\"rgba(" + RGB[0] + "," + RGB[1] + "," + RGB[2] + ",1)\"";

            string TCSPBN = "{label: \"تائید کارفرما\", type:\"bar\", fillColor: " + fc + ", strokeColor: " + sc + ", pointStrokeColor: " + bc + ", pointHighlightFill: " + hc + ", pointHighlightStroke: " + hc + ", data: [";

            // Every row adds a label. The consultant-confirmed and TaskMaster series take a point
            // only when that row's Rial_C (Euro_C for the Euro series) is non-zero, so they can
            // hold fewer points than there are labels and fill from the first label on.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                System.Data.DataRow dr = dt.Rows[i];

                // Codes are JavaScript-string-encoded inside double quotes, and each is followed
                // by a comma.
                labels += '"' + HttpUtility.JavaScriptStringEncode(dr[0].ToString()) + "\",";

                //fill charts
                CSBN += dr[6].ToString() + ", ";
                // The claim series take Consultant_Sent_Rial as the bars and its Rial_C as the
                // line, for every row.
                CSSRN += dr[8].ToString() + ", ";

                // The column text is converted back to decimal to test for zero. After baseline
                // subtraction a value equal to the baseline is also zero and is skipped.
                if (Convert.ToDecimal(dr[12].ToString()) != 0) //valid confirm 
                {
                    CCSBN += dr[10].ToString() + ", ";
                    CCSRN += dr[12].ToString() + ", ";
                }

                if (Convert.ToDecimal(dr[16].ToString()) != 0) //valid final confirm 
                {
                    TCSBN += dr[14].ToString() + ", ";
                    TCSRN += dr[16].ToString() + ", ";
                }
                // The Euro series mirror the Rial ones using columns 7, 9, 11, 13, 15 and 17, with
                // a bare comma as separator.
                CSPBN += dr[7].ToString() + ",";
                CSSPN += dr[9].ToString() + ",";

                if (Convert.ToDecimal(dr[13].ToString()) != 0) //valid confirm 
                {
                    CCSPBN += dr[11].ToString() + ",";
                    CCSPN += dr[13].ToString() + ",";
                }

                if (Convert.ToDecimal(dr[17].ToString()) != 0) //valid final confirm 
                {
                    TCSPBN += dr[15].ToString() + ",";
                    TCSPN += dr[17].ToString() + ",";
                }
            }
            // Remove(Length - 1) drops the last comma, and an empty string label is added at the
            // end. With rows 3 and 4 the result is labels: ["3","4", ''],.
            labels = labels.Remove(labels.Length - 1) + ", ''], \n";

            // Rial values end in a comma and a space, so removing one character leaves the comma:
            // 5, 7, becomes data: [5, 7,]}, and a JavaScript array literal ignores that trailing
            // comma. The last series of each chart gets no comma after its brace because it ends
            // the datasets list.
            CSSRN = CSSRN.Remove(CSSRN.Length - 1) + "]}, ";
            CCSRN = CCSRN.Remove(CCSRN.Length - 1) + "]}, ";
            TCSRN = TCSRN.Remove(TCSRN.Length - 1) + "]} ";

            CSBN = CSBN.Remove(CSBN.Length - 1) + "]}, ";
            CCSBN = CCSBN.Remove(CCSBN.Length - 1) + "]}, ";
            TCSBN = TCSBN.Remove(TCSBN.Length - 1) + "]} ";

            // RC holds the Rial _C line series and RP the plain Rial amount bar series; EC and EP
            // are built the same way for Euro.
            barChartDataRC = barChartDataRC + labels + " datasets: [ " + CSSRN + CCSRN + TCSRN + "] }; ";
            barChartDataRP = barChartDataRP + labels + " datasets: [ " + CSBN + CCSBN + TCSBN + "] }; ";

            // Euro values end in a bare comma, so the removal drops it: 5,7, becomes data: [5,7]}.
            CSSPN = CSSPN.Remove(CSSPN.Length - 1) + "]}, ";
            CCSPN = CCSPN.Remove(CCSPN.Length - 1) + "]}, ";
            TCSPN = TCSPN.Remove(TCSPN.Length - 1) + "]} ";

            CSPBN = CSPBN.Remove(CSPBN.Length - 1) + "]}, ";
            CCSPBN = CCSPBN.Remove(CCSPBN.Length - 1) + "]}, ";
            TCSPBN = TCSPBN.Remove(TCSPBN.Length - 1) + "]} ";

            barChartDataEC = barChartDataEC + labels + " datasets: [ " + CSSPN + CCSPN + TCSPN + "] }; ";
            barChartDataEP = barChartDataEP + labels + " datasets: [ " + CSPBN + CCSPBN + TCSPBN + "] }; ";

            // Only the two Rial charts go into the script, and the window.onload handler draws
            // them on the canvases canvasSTRC and canvasSTRP.
            string chartconfig = barChartDataRC + barChartDataRP;
            chartconfig += " window.onload = function () { \r\n                                var ctxRC = document.getElementById('canvasSTRC').getContext('2d'); \r\n                                var ctxRP = document.getElementById('canvasSTRP').getContext('2d');";
            
            // The <%= %> template text in these options is sent as literal text to the client
            // chart code. The Rial scale label divides values by 1,000,000,000.
            string fillconfig = "{scaleBeginAtZero: false, datasetFill: false, scaleLabel: \"<%=(value/1000000000).format()%>\", responsive: false, multiTooltipTemplate: \"<%= (value).format() %>\",pointDot : true, datasetStrokeWidth : 1, pointHitDetectionRadius: 1}";
            string barconfig = "{scaleBeginAtZero: false,barStrokeWidth : 2, datasetFill: false, scaleLabel: \"<%=(value/1000000000).format()%>\", responsive: false, multiTooltipTemplate: \"<%= (value).format() %>\", pointHitDetectionRadius: 5}";

            string fillconfigP = "{scaleBeginAtZero: false, datasetFill: false, scaleLabel: \"<%=(value/1000).format()%>\", responsive: false, multiTooltipTemplate: \"<%= (value).format() %>\",pointDot : true, pointHitDetectionRadius: 1}";
           
            // The message script is rebuilt here from the query string so it runs inside
            // window.onload after the charts are drawn. LoadStatement also runs from here, with
            // the same redirects for empty or unknown codes.
            string nScript = " TToggle('ifa01','pb01'); TToggle('ifa02','pb02');";
            // Each call of LoadReports logs a Statement query for the user.
            Log_Class.Log(SI.User_Name, DateTime.Now, Parts_enum.Statement, Activity_enum.ENQuery);
            if (Request.QueryString.HasKeys())
            {
                if (Request.QueryString[0][0] != 'n')
                {
                    LoadStatement(Request.QueryString[0].ToString());
                    nScript = " TToggle('ifa01','pb01'); TToggle('ifa02','pb02'); noty({text:'صورت وضعیت شماره " + HttpUtility.JavaScriptStringEncode(txtSNumber.Value) + " با موفقیت بارگزاری شد.',layout:'top', type:'success'});";
                }
                else
                {
                    //send message to page for new Statement
                    txtSNumber.Value = Request.QueryString[0].ToString().Split('-')[1];
                    nScript = " TToggle('ifa01','pb01'); noty({text:'صورت وضعیت شماره " + HttpUtility.JavaScriptStringEncode(Request.QueryString[0].ToString().Split('-')[1]) + " را می توانید ثبت کنید.',layout:'top', type:'information'});";
                }

            }

            // The onload handler creates both overlay charts and then runs nScript, so the toggles
            // and the message wait for the page to finish loading.
            chartconfig += " var myBarRC = new Chart(ctxRC).Overlay(barChartDataRC, " + fillconfig + " );  var myBarRP = new Chart(ctxRP).Overlay(barChartDataRP," + barconfig + "); " + nScript + "};";

            chartconfig = chartconfig.Replace("data: ]", "data: []").Replace("labels: ,", "labels: [,"); // an empty series or range keeps its brackets
            ClientScript.RegisterStartupScript(this.GetType(), "", chartconfig, true);
        }
    }
}
