/*
 * Serves user administration: a table of all users, an edit form for one user, figures from the
 * Logs table and a search over those logs. Page_Load checks the session and fills the form
 * controls on the first request only. On every request it rebuilds the users rows and the log
 * figures into public strings and then calls DataBind. The user to edit travels as the first
 * query-string value ("?=code" for an existing user, "?=n" for a new one), and both Page_Load and
 * btnSave_Click read it. btnSSubmit_Click builds the log rows for a date range and binds again.
 */
using System;
using System.Web;
using System.Data.SqlClient;
using System.Data;
using System.Web.UI.WebControls;



namespace Project_Management_Information_System1._0
{
    public partial class User_Management : System.Web.UI.Page
    {

        /// <summary>
        /// HTML rows for the users table, built on every request in Page_Load, and for the log
        /// search, built only by btnSSubmit_Click and so empty otherwise; text taken from the
        /// database is HTML-encoded before it goes in.
        /// </summary>
        public string RPContent;
        public string LogContent;

        /// <summary>
        /// Dashboard figures from one query over Logs in Page_Load: the total row count, then the
        /// most frequent user and the most frequent part, each written as "name (count)".
        /// </summary>
        public string AllRecordsCount;
        public string BestUser;
        public string BestPart;

        /// <summary>
        /// Replaced by the session's object in Page_Load; ASP.NET runs Page_Load before click
        /// handlers, so btnSave_Click logs under the signed-in user name.
        /// </summary>
        public SharedInfo SI = new SharedInfo();

        protected void Page_Load(object sender, EventArgs e)
        {
            // Without a session the user logs in and returns to this URL; Response.Redirect with
            // one argument ends the request, so nothing below runs in that case.
            if (Session["SI"] == null)
            {
                Response.Redirect("Login.aspx?return=" + Request.RawUrl);
            }
            else
            {
                SI = (SharedInfo)Session["SI"];
                // Users whose access to the Users part is ReportOperator may not manage users and
                // are sent to the dashboard.
                if (SI.Users == Access_Type.ReportOperator)
                {
                    Response.Redirect("DashBoard.aspx");
                }
            }

            // First request only: on postbacks view state keeps the controls' items and values, so
            // adding the items again would double the dropdown lists and overwrite what the user
            // typed.
            if (!Page.IsPostBack)
            {
                // The search range defaults to the last five days, written as year/MM/dd with
                // zero-padded month and day, which is the form btnSSubmit_Click splits at '/'.
                txtSFromDate.Text = DateTime.Now.AddDays(-5).Year + "/" + DateTime.Now.AddDays(-5).Month.ToString("d2") + "/" + DateTime.Now.AddDays(-5).Day.ToString("d2");
                txtSToDate.Text = DateTime.Now.Year + "/" + DateTime.Now.Month.ToString("d2") + "/" + DateTime.Now.Day.ToString("d2");

                // Item values are the enum numbers 0 to 11, and the texts come from DepNames in
                // Users_Class, which has exactly 12 entries; a larger count would index past that
                // array.
                int C1 = 12;
                for (int i = 0; i < C1; i++)
                {
                    this.dpDepartment.Items.Add(new ListItem(Users_Class.GetDepName((Departments_Name)i), i.ToString()));
                }
                // Four access levels, matching the four AccLvlNames; each item's value is again
                // the enum number as text.
                C1 = 4;
                for (int i = 0; i < C1; i++)
                {
                    this.dpAccLvl.Items.Add(new ListItem(Users_Class.GetAccLvlName((Access_Levels)i), i.ToString()));
                }


                // Only the first value is read, whatever its key: edit links use "?=code" and the
                // new-user button uses "?=n".
                if (Request.QueryString.HasKeys())
                {
                    var Q = Request.QueryString[0].ToString();
                    if (Q.ToLower() != "n")
                    {
                        // When no row has this code, LoadUser returns an object with null strings
                        // and zero enums, so the form stays empty and the first department and
                        // level are selected.
                        Users_Class TU = Users_Class.LoadUser(Q);

                        txtUserName.Value = TU.User_Name;
                        txtPassword.Value = TU.Pass;
                        txtF_Name1.Value = TU.F_Name;
                        txtL_Name1.Value = TU.L_Name;

                        // Dropdown values are enum numbers as text, so the casts to int match the
                        // item values added above.
                        this.dpDepartment.SelectedValue = ((int)TU.DP_Name).ToString();
                        this.dpAccLvl.SelectedValue = ((int)TU.AccLvl).ToString();

                        this.dpCBS_Mng.SelectedValue = ((int)TU.CBS_Mng).ToString();
                        this.dpWBS_Mng.SelectedValue = ((int)TU.WBS_Mng).ToString();
                        this.dpStatements.SelectedValue = ((int)TU.Statements_Mng).ToString();
                        this.dpEQ_Mng.SelectedValue = ((int)TU.EQ_Mng).ToString();
                        this.dpHR_Mng.SelectedValue = ((int)TU.HR_Mng).ToString();
                        this.dpContracts_Mng.SelectedValue = ((int)TU.Contracts_Mng).ToString();
                        this.dpProgress.SelectedValue = ((int)TU.Progress_Mng).ToString();
                        this.dpFinance.SelectedValue = ((int)TU.Financial_Mng).ToString();
                        this.dpUsers.SelectedValue = ((int)TU.User_Mng).ToString();
                        this.dpDashboard.SelectedValue = ((int)TU.DashBoard_Mng).ToString();
                        this.dpTarazJari.SelectedValue = ((int)TU.TarazJari_Mng).ToString();
                        this.dpSetting.SelectedValue = ((int)TU.Setting_Mng).ToString();
                        this.dpDailyReport.SelectedValue = ((int)TU.DailyReport_Mng).ToString();
                        // ExtraOptionAccess is stored as text, so it is used as the value
                        // directly.
                        this.dpStationList.SelectedValue = TU.ExtraOptionAccess;
                        this.dpVirtualTour.SelectedValue = ((int)TU.VirtualTour_Mng).ToString();
                    }

                    // Calls the page script TToggle on two panel pairs after load, for an existing
                    // user and for "n" alike.
                    string JSTR = " TToggle('ifa02','pb02'); TToggle('ifa03','pb03');";
                    ClientScript.RegisterStartupScript(this.GetType(), "", JSTR, true);
                }

                // A View entry is logged once per visit, not on postbacks.
                Log_Class.Log(SI.User_Name, DateTime.Now, Parts_enum.Users, Activity_enum.View);
                ClientScript.RegisterStartupScript(GetType(), "", "$('.fa-chevron-up').click();", true);
            }

            using SqlConnection Con = new SqlConnection(DB_BaseClass.ConnectionStringStr);
            // The connection is a using declaration, so it stays open for both queries below and
            // closes when Page_Load returns.
            Con.Open();
            RPContent = "";
            // Runs on every request, postbacks included; because Page_Load comes before click
            // handlers, a user saved in this same postback is not yet among these rows.
            string SQLQ = "SELECT [User_Code],[User_Name],[F_Name],[L_Name],[Department],[AccLvl] FROM [dbo].[Users] ORDER BY AccLvl";
            SqlDataAdapter SDA = new SqlDataAdapter(SQLQ, Con);
            DataTable DT = new DataTable();
            SDA.Fill(DT);

            for (int i=0; i< DT.Rows.Count; i++)
            {
                DataRow DR1 = DT.Rows[i];
                // Columns are read by their position in the SELECT: 0 code, 1 user name, 2 and 3
                // first and last name, 4 department, 5 level; the row number counts from 1.
                RPContent = RPContent + "<tr><td>" + (i+1) + "</td>";
                RPContent = RPContent + "<td>" + HttpUtility.HtmlEncode(DR1[2].ToString()) + " " + HttpUtility.HtmlEncode(DR1[3].ToString()) + "</td>";
                RPContent = RPContent + "<td>" + HttpUtility.HtmlEncode(DR1[1].ToString()) + "</td>";
                // Department and AccLvl are stored as numbers and shown through the fixed name
                // arrays; a number outside those arrays throws here.
                RPContent = RPContent + "<td>" + Users_Class.GetDepName((Departments_Name)Convert.ToInt32(DR1[4].ToString())) + "</td>";
                RPContent = RPContent + "<td>" + Users_Class.GetAccLvlName((Access_Levels)Convert.ToInt32(DR1[5].ToString())) + "</td>";
                // The edit link carries the code under an empty key (User_Management.aspx?=code);
                // it is URL-encoded for the query, then attribute-encoded for the href.
                RPContent = RPContent + "<td><a class=\"btn btn-link\" href=\"User_Management.aspx?=" + HttpUtility.HtmlAttributeEncode(HttpUtility.UrlEncode(DR1[0].ToString())) + "\"><span class=\"glyphicon glyphicon-pencil\"></span></a></td>";
                RPContent = RPContent + "<td><a class=\"btn btn-link\"><span class=\"glyphicon glyphicon-trash\"></span></a></td></tr>";
            }


            //Dashboard informations
            {
                // Three derived tables joined ON 1=1 give one row: the total log count, the user
                // name with the most log rows and its count, and the LPart with the most rows and
                // its count. With an empty Logs table the TOP(1) tables have no row, so the join
                // yields none and DT.Rows[0] below throws.
                SQLQ = @"SELECT F0.AllRecords, F1.User_Name BestUserName, F1.M BestUserCount, F2.LPart BestPartName, F2.M BestPartCount FROM (SELECT COUNT(T.Code) AllRecords FROM [dbo].[Logs] T) F0
                            JOIN (SELECT TOP(1) T.User_Name, COUNT(T.User_Name) M FROM [dbo].[Logs] T GROUP BY T.User_Name ORDER BY M DESC) F1 ON 1=1
                            JOIN (SELECT TOP(1) T.LPart, COUNT(T.LPart) M FROM [dbo].[Logs] T GROUP BY T.LPart ORDER BY M DESC)F2 ON 1=1";
                SDA = new SqlDataAdapter(SQLQ, Con);
                DT = new DataTable();
                SDA.Fill(DT);
                AllRecordsCount = DT.Rows[0][0].ToString();
                BestUser = HttpUtility.HtmlEncode(DT.Rows[0][1].ToString()) + " (" + DT.Rows[0][2].ToString() + ")";
                // LPart holds a Parts_enum number; ToString gives the member name, or just the
                // digits when no member has that value, followed by the count, e.g. " (120)".
                BestPart = ((Parts_enum)Convert.ToInt32(DT.Rows[0][3].ToString())).ToString() + " (" + DT.Rows[0][4].ToString() + ")";
            }
            // Evaluates the page's data-binding expressions after the strings above are set.
            this.DataBind();
        }

        /// <summary>
        /// Saves the form as one Users row. A new user gets a fresh code from the current ticks, an
        /// edited user keeps the code from the query string, and an empty password box keeps the
        /// stored password.
        /// </summary>
        protected void btnSave_Click(object sender, EventArgs e)
        {
            Users_Class TU = new Users_Class();
            // Ticks count 100-nanosecond steps since year 1, so codes made at different instants
            // differ; the same clock gives the time value placed eighth in the row.
            string UsC = DateTime.Now.Ticks.ToString();
            string Ps = txtPassword.Value;
            if (Request.QueryString.HasKeys() && Request.QueryString[0].ToString().ToLower() != "n")
            {
                UsC = Request.QueryString[0].ToString();
                if (txtPassword.Value == "")
                    Ps = Users_Class.LoadUser(UsC).Pass;
            }


            // Values are positional: code, user name, password, first and last name, department,
            // level, time in ticks, then one access value per part in this fixed order; the order
            // of the list is all that ties a value to its field.
            TU.Insert(Table_Names.Users, new string[] {
                UsC, txtUserName.Value, Ps, txtF_Name1.Value, txtL_Name1.Value, dpDepartment.SelectedValue
                , dpAccLvl.SelectedValue, DateTime.Now.Ticks.ToString()
                , dpCBS_Mng.SelectedValue, dpWBS_Mng.SelectedValue, dpStatements.SelectedValue
                , dpEQ_Mng.SelectedValue, dpHR_Mng.SelectedValue, dpContracts_Mng.SelectedValue
                , dpProgress.SelectedValue, dpFinance.SelectedValue, dpUsers.SelectedValue
                , dpDashboard.SelectedValue, dpTarazJari.SelectedValue, dpSetting.SelectedValue
                , dpDailyReport.SelectedValue, dpStationList.SelectedValue, dpVirtualTour.SelectedValue });


            // Logged under the session user that Page_Load put in SI.
            Log_Class.Log(SI.User_Name, DateTime.Now, Parts_enum.Users, Activity_enum.Save);
        }

        /// <summary>
        /// Dates are split at '/' into year, month and day; text that is not three numbers, or not
        /// a real date, throws before any query runs.
        /// </summary>
        protected void btnSSubmit_Click(object sender, EventArgs e)
        {

            string dfrom = txtSFromDate.Text;
            string dto = txtSToDate.Text;
            // The bounds cover whole days: the from date at 00:00:00 and the to date at 23:59:59,
            // both as tick counts.
            string TFromDate = new DateTime(Convert.ToInt32(dfrom.Split('/')[0]), Convert.ToInt32(dfrom.Split('/')[1]), Convert.ToInt32(dfrom.Split('/')[2]), 0, 0, 0).Ticks.ToString();
            string TToDate = new DateTime(Convert.ToInt32(dto.Split('/')[0]), Convert.ToInt32(dto.Split('/')[1]), Convert.ToInt32(dto.Split('/')[2]), 23, 59, 59).Ticks.ToString();
            // The name filter is added only when the box has text, and its value goes in as a
            // parameter wrapped in '%', so "ali" matches any user name containing "ali".
            string UN_FLT = txtSUser_Name.Text == "" ? "" : " AND T.User_Name LIKE @UserName";
            string GroupBy = "";
            // Despite its name this only sets the order: "0" puts the newest Code first, "1"
            // orders by user name and then newest first; any other value leaves GroupBy empty, the
            // query ends in a bare ORDER BY, and SQL Server rejects it.
            switch (dpSGroupBy.SelectedValue)
            {
                case "0":
                    GroupBy = "T.Code DESC";
                    break;
                case "1":
                    GroupBy = "T.User_Name, T.Code DESC";
                    break;
            }

            using SqlConnection Con = new SqlConnection(DB_BaseClass.ConnectionStringStr);
            Con.Open();
            LogContent = "";
            // Placeholders: {0} upper tick bound, {1} lower bound, {2} name filter, {3} ordering.
            // The bounds go in quoted; tick counts for years from about 318 to 3169 all have 18
            // digits, so comparing them as text keeps numeric order. The join drops logs whose
            // User_Name has no row in Users.
            string SQLQ = @"SELECT F.F_Name + ' ' + F.L_Name, T.[User_Name],[TDate],[LPart],[LActvt],[LogStr]
                                                  FROM [dbo].[Logs] T JOIN dbo.Users F ON T.User_Name = F.User_Name
                                                  WHERE T.TDate <= '{0}' AND T.TDate >= '{1}' {2}
                                                  ORDER BY {3}";
            SqlDataAdapter SDA = new SqlDataAdapter(string.Format(SQLQ, TToDate, TFromDate, UN_FLT, GroupBy), Con);
            if (txtSUser_Name.Text != "")
                SDA.SelectCommand.Parameters.AddWithValue("@UserName", "%" + txtSUser_Name.Text + "%");
            DataTable DT = new DataTable();



            SDA.Fill(DT);
            for (int i = 0; i < DT.Rows.Count; i++)
            {
                DataRow DR1 = DT.Rows[i];
                // TDate holds ticks; they are turned back into a DateTime and shown as
                // year/MM/dd-HH:mm:ss.
                var D2 = new DateTime(Convert.ToInt64(DR1[2].ToString()));
                string Time1 = D2.Year + "/" + D2.Month.ToString("d2") + "/" + D2.Day.ToString("d2") + "-" + D2.Hour.ToString("d2") + ":" + D2.Minute.ToString("d2") + ":" + D2.Second.ToString("d2");
                LogContent = LogContent + "<tr><td>" + Time1 + "</td>";
                LogContent = LogContent + "<td>" + HttpUtility.HtmlEncode(DR1[0].ToString()) + "</td>";
                LogContent = LogContent + "<td>" + HttpUtility.HtmlEncode(DR1[1].ToString()) + "</td>";
                // LPart and LActvt are enum numbers, shown by member name.
                LogContent = LogContent + "<td>" + ((Parts_enum)Convert.ToInt32(DR1[3].ToString())).ToString() + "</td>";
                LogContent = LogContent + "<td>" + ((Activity_enum)Convert.ToInt32(DR1[4].ToString())).ToString() + "</td></tr>";
            }
            // Binds again so that LogContent set here reaches the page, since Page_Load bound
            // before this handler ran.
            this.DataBind();

            string JSTR = " TToggle('ifa01','pb01'); TToggle('ifa02','pb02');";
            ClientScript.RegisterStartupScript(this.GetType(), "", JSTR, true);
        }

        protected void btnNewUser_Click(object sender, EventArgs e)
        {
            // The first query value "n" makes Page_Load leave the form empty and makes
            // btnSave_Click create a new code.
            Response.Redirect("User_Management.aspx?=n");
        }

    }
}
