/*
 * Code-behind for a daily site-report page with two roles. It lets a user enter or reopen one
 * station's report for a chosen day, and it shows managers a status table covering all 20 stations
 * for one day. A report is keyed by the Ticks of the day's midnight, held as the string DRID. That
 * key moves between the URL id, the session key LastDRID_Mng and the DailyReport_Comp and
 * DailyReport_Station loaders. Page_Load checks the session user and access level, and on a fresh
 * GET carrying id and s it loads that station's report into the form. Button handlers save,
 * confirm or reload, and most end by redirecting back here, while Page_LoadComplete runs after
 * them and rebuilds the manager table from the session date.
 */
using System;
using System.Data;
using System.Linq;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace Project_Management_Information_System1._0
{
    /// <summary>
    /// Keeps per-request state in its fields, while the signed-in user and the manager's chosen day
    /// live in Session so they survive across requests and redirects.
    /// </summary>
    public class DailyReport_Management : System.Web.UI.Page
    {
        /// <summary>
        /// Signed-in user's SharedInfo, taken from Session["SI"]. Page_Load sets it before any
        /// other code reads it. Its DailyReport access level and ExtraAccessOption station decide
        /// what each action may do.
        /// </summary>
        public SharedInfo SI;
        /// <summary>
        /// Yesterday as yyyy/MM/dd with zero-padded month and day, used as the default entry date;
        /// after a report is loaded from the query string it is replaced by that date's short form.
        /// </summary>
        public string TodayDate;
        /// <summary>
        /// Short date of the day shown in the manager table, set in Page_LoadComplete from the
        /// session key.
        /// </summary>
        public string CurrentDate;
        public string blStation;
        /// <summary>
        /// HTML table rows for the 20 stations, as returned by StationStatusLoader.
        /// </summary>
        public string StationStatusContent;
        /// <summary>
        /// Weekday name, a dash and the short date of the manager table's day, built in
        /// Page_LoadComplete.
        /// </summary>
        public string strCurrRepDate;
        /// <summary>
        /// Whole-number percentage of the 20 stations with a stored report; strConfirmPercent below
        /// does the same for confirmed reports. Both are computed with integer division in
        /// StationStatusLoader.
        /// </summary>
        public string strRegisterPercent;
        public string strConfirmPercent;
        /// <summary>
        /// Seeded for each request from a new Guid's hash, so two requests that start at the same
        /// moment still get different sequences; GetDataFromForm draws every row ID from it.
        /// </summary>
        public Random RndGen;

        /// <summary>
        /// Date input for the manager table, read by btnLoadReports_Click in the same yyyy/MM/dd
        /// form as txtDRDate.
        /// </summary>
        protected HtmlInputText txtDateMng;
        protected HtmlButton btnLoadReports;
        protected HtmlInputButton btnsregister;
        protected HtmlInputButton btnsconfirm;
        protected HtmlInputButton btnscomplete;
        protected HtmlInputButton btnsreport;
        /// <summary>
        /// These header elements receive the day's weather text and minimum and maximum
        /// temperatures from StationStatusLoader.
        /// </summary>
        protected HtmlGenericControl txtCWeather;
        protected HtmlGenericControl txtCTempMax;
        protected HtmlGenericControl txtCTempMin;
        /// <summary>
        /// Enabled by StationStatusLoader only when all 20 stations are confirmed and the day is
        /// not yet Complete.
        /// </summary>
        protected HtmlInputButton btndocomplete;
        protected HtmlInputText txtDRDate;
        protected RequiredFieldValidator rfvtxtDRDate;
        /// <summary>
        /// Item values are station numbers as text, converted with Convert.ToInt32 and cast to
        /// Enum_Stations wherever a station is read.
        /// </summary>
        protected DropDownList dpStationList;
        protected HtmlButton btnLoadDR;
        /// <summary>
        /// Item values are Enum_Weather numbers as text; FillDatainForm and Page_Load select an
        /// item by casting the stored weather to int.
        /// </summary>
        protected DropDownList dpDRWeather;
        protected HtmlInputText txtDRMinTemp;
        protected HtmlInputText txtDRMaxTemp;
        /// <summary>
        /// Each quantity input from here down maps to exactly one list entry built in
        /// GetDataFromForm and read back in FillDatainForm, and most also appear in DisableForm and
        /// EnableForm. Adding or renaming one means changing all of these together.
        /// </summary>
        protected HtmlInputText txtHRGH;
        protected HtmlInputText txtHRP;
        protected HtmlInputText txtMatArm;
        protected HtmlInputText txtMatAyegh;
        protected HtmlInputText txtMatBeton;
        protected HtmlInputText txtMatSiman;
        protected HtmlInputText txtEqJaresaghil;
        protected HtmlInputText txtEqTower;
        protected HtmlInputText txtEqBil;
        protected HtmlInputText txtEqLoader;
        protected HtmlInputText txtEqBoldozer;
        protected HtmlInputText txtEqCompressi;
        protected HtmlInputText txtEqMixer;
        protected HtmlInputText txtEqDoorbin;
        protected HtmlInputText txtEqBatching;
        protected HtmlInputText txtEqPompBeton;
        protected HtmlInputText txtEqCompressor;
        protected HtmlInputText txtEqPompKafkesh;
        protected HtmlInputText txtEqGhaleb;
        /// <summary>
        /// The Con, NK, Mech and Elec inputs are stored and loaded only for stations before
        /// Tunnel1.
        /// </summary>
        protected HtmlInputText txtConKhakbardari;
        protected HtmlInputText txtConBetonMegr;
        protected HtmlInputText txtConArmator;
        protected HtmlInputText txtConGhalebbandi;
        protected HtmlInputText txtConBetonSazei;
        protected HtmlInputText txtConShatkerit;
        protected HtmlInputText txtConEsterat;
        protected HtmlInputText txtConAsfalt;
        protected HtmlInputText txtConAyeghkari;
        protected HtmlInputText txtConBackfill;
        protected HtmlInputText txtConHaffari;
        protected HtmlInputText txtNKDivar;
        protected HtmlInputText txtNKShasiKeshi;
        protected HtmlInputText txtNKWallPost;
        protected HtmlInputText txtNKSaghf;
        protected HtmlInputText txtNKCeramik;
        protected HtmlInputText txtNKRang;
        protected HtmlInputText txtMechCanal;
        protected HtmlInputText txtMechLoole;
        protected HtmlInputText txtMechSupport;
        protected HtmlInputText txtMechGutter;
        protected HtmlInputText txtElecCable;
        protected HtmlInputText txtElecSini;
        protected HtmlInputText txtElecSupport;
        protected HtmlInputText txtElecLoole;
        /// <summary>
        /// The txtM inputs are stored and loaded only for Tunnel1 and later, as construction types
        /// CO12 to CO16.
        /// </summary>
        protected HtmlInputText txtMTBM;
        protected HtmlInputText txtMCage;
        protected HtmlInputText txtMTravers;
        protected HtmlInputText txtMSegment;
        protected HtmlInputText txtMBeton;
        protected TextBox txtDesc;
        protected HtmlButton btnSaveForm;
        protected HtmlButton btnClearForm;
        protected HtmlButton btnVerify;
        protected HtmlInputText txtCreatDate;

        protected void Page_Load(object sender, EventArgs e)
        {

            // Reports default to yesterday. databaseDT drops the time of day so that its Ticks
            // equal the midnight key the handlers derive from a yyyy/MM/dd date.
            DateTime newDT = DateTime.Now.AddDays(-1);
            DateTime databaseDT = new DateTime(newDT.Year, newDT.Month, newDT.Day);

            RndGen = new Random(Guid.NewGuid().GetHashCode());

            // Without a session user, the request goes to Login with the current raw URL as its
            // return value. The return stops this method before SI is read.
            if (Session["SI"] == null)
            {
                Response.Redirect("Login.aspx?return=" + Request.RawUrl);
                return;
            }
            else
            {
                SI = (SharedInfo)Session["SI"];
            }
            // Recomputed on every request, postbacks included, so it always reflects yesterday
            // relative to the current request.
            TodayDate= DateTime.Now.AddDays(-1).Year + "/" + DateTime.Now.AddDays(-1).Month.ToString("d2") + "/" + DateTime.Now.AddDays(-1).Day.ToString("d2");

            // On the first GET only, the entry date is defaulted and the manager table is pointed
            // at yesterday. On postbacks, view state and the session keep whatever the user chose.
            if (!IsPostBack)
            {
                txtDRDate.Value = TodayDate;
                Session["LastDRID_Mng"] = databaseDT.Ticks.ToString();
            }

            // Users above Read_Only cannot pick a station or change the day's shared weather and
            // temperatures; a Station-level user is pinned to the station stored in
            // ExtraAccessOption. Users at Read_Only or below may choose any station.
            if (SI.DailyReport > Access_Type.Read_Only)
            {
                dpStationList.Enabled = false;
                if (SI.DailyReport == Access_Type.Station)
                {
                    dpStationList.SelectedValue = SI.ExtraAccessOption;
                }
                txtDRMaxTemp.Disabled = true;
                txtDRMinTemp.Disabled = true;
                dpDRWeather.Enabled = false;
            }
            else
            {
                dpStationList.Enabled = true;
            }

            // A GET shaped ?id=<ticks>&s=<station number>, produced by btnLoadDR_Click and by the
            // table's view links, loads one station's report. Each outcome builds a client script
            // that toggles the 'ifa01' and 'pb01' elements and shows a noty message of type
            // danger, info, success or warning; the script is registered at the end.
            if (!IsPostBack && !string.IsNullOrEmpty(Request.QueryString["id"]))
            {
                string err = "";
                // Loading is refused when the access level is above View, or when a Station-level
                // user asks for a station other than their own.
                if (SI.DailyReport > Access_Type.View || (SI.DailyReport == Access_Type.Station && SI.ExtraAccessOption != Request.QueryString["s"].ToString()) )
                {
                    err = " TToggle('ifa01','pb01'); noty({text:'امکان نمایش این گزارش برای شما وجود ندارد',layout:'top', type:'danger'});";
                }
                else
                {
                    String DRID = Request.QueryString["id"].ToString();
                    // id is parsed as DateTime Ticks. A day later than now is refused in the else
                    // branch, so the form loads reports only for today and earlier.
                    newDT = new DateTime(Convert.ToInt64(DRID));

                    if (newDT.Ticks <= DateTime.Now.Ticks)
                    {
                        // The station part of the report is looked up from the same id and the s
                        // number cast to Enum_Stations.
                        DailyReport_Station mDRS = new DailyReport_Station(Request.QueryString["id"].ToString(), (Enum_Stations)Convert.ToInt32(Request.QueryString["s"].ToString()));
                        bool inDatabase;
                        // The day-level record supplies weather and temperatures; its inDatabase
                        // flag is not consulted on this path.
                        DailyReport_Comp mDRC = new DailyReport_Comp(mDRS.DR_ID, out inDatabase);

                        // A stored station report is recognized by having any HR rows, which is a
                        // reliable test because every save through GetDataFromForm writes two HR
                        // entries.
                        if (mDRS.myHR.HR_ID.Count > 0)
                        {
                            FillDatainForm(mDRS);
                            // Month and day are unpadded in this message text, unlike TodayDate,
                            // and the English weekday name follows two dashes.
                            TodayDate = newDT.ToShortDateString();
                            string PersianDate = newDT.Year.ToString() + "/" + newDT.Month.ToString() + "/" + newDT.Day.ToString() + "--" + newDT.DayOfWeek;
                            // A Registered report stays editable, while any other status, such as
                            // Confirmed, opens the form read-only.
                            if (mDRS.myStation.DR_Status == Enum_DR_Status.Registered)
                            {
                                err = " TToggle('ifa01','pb01'); noty({text:'گزارش روزانه ایستگاه  " + mDRS.myStations.ToString() + " در تاریخ " + PersianDate + " بارگیری شد.',layout:'top', type:'info'});";
                                EnableForm();
                            }
                            else
                            {
                                err = " TToggle('ifa01','pb01'); noty({text:'گزارش روزانه ایستگاه  " + mDRS.myStations.ToString() + " در تاریخ " + PersianDate + " بارگیری شد. گزارش توسط مدیر تائید شده است و امکان ویرایش وجود ندارد.',layout:'top', type:'success'});";
                                DisableForm();
                            }
                        }
                        else
                        {
                            // No station report exists for this day yet. The form is prefilled
                            // with the day's weather, temperatures, station and date so the user
                            // can enter a new report for it.
                            txtDRMinTemp.Value = mDRC.TempMin.ToString();
                            txtDRMaxTemp.Value = mDRC.TempMax.ToString();
                            dpDRWeather.SelectedValue = ((int)mDRC.Weather).ToString();
                            dpStationList.SelectedValue = ((int)mDRS.myStations).ToString();
                            txtDRDate.Value = newDT.ToString("yyyy/MM/dd");
                            err = " TToggle('ifa01','pb01'); noty({text:'گزارشی برای این تاریخ ثبت نشده است، اکنون می توانید برای این تاریخ گزارش ثبت کنید.',layout:'top', type:'warning'});";
                        }
                    }
                    else
                    {
                        err = " TToggle('ifa01','pb01'); noty({text:'امکان ثبت گزارش برای روزهای آتی وجود ندارد. در انتخاب تاریخ دقت کنید',layout:'top', type:'warning'});";
                    }
                }
                ClientScript.RegisterStartupScript(this.GetType(), "", err, true);
            }
        }

        /// <summary>
        /// Runs after the postback event handlers, so a date just stored by btnLoadReports_Click is
        /// already in the session here. Only users at Read_Only or below get the manager table.
        /// </summary>
        protected void Page_LoadComplete(object sender, EventArgs e)
        {
            if(SI.DailyReport <= Access_Type.Read_Only)
            { 
                string DRIDX = "";
                // The session key is set on the first GET in Page_Load, so on later postbacks it
                // holds either yesterday's key or the manager's last choice.
                if (Session["LastDRID_Mng"] != null) DRIDX = Session["LastDRID_Mng"].ToString();
                StationStatusContent = StationStatusLoader(DRIDX);
                // The stored key is converted from Ticks back into a date to build the two heading
                // strings.
                DateTime strCurrRep = new DateTime(Convert.ToInt64(DRIDX));
                strCurrRepDate = strCurrRep.DayOfWeek.ToString() + " - " + strCurrRep.ToShortDateString();
                CurrentDate = strCurrRep.ToShortDateString();
            }
        }


        /// <summary>
        /// Saves the form as one station's report for the chosen day. It then redirects, so the
        /// page always reloads fresh after a save attempt.
        /// </summary>
        protected void btnSaveForm_Click(object sender, EventArgs e)
        {
            // Both temperature fields must be filled. Otherwise nothing is stored and the method
            // falls straight through to the redirect.
            if (txtDRMaxTemp.Value != "" && txtDRMinTemp.Value != "")
            {
                // txtDRDate is expected as yyyy/MM/dd. The three parts become a midnight DateTime
                // whose Ticks form the report key, the same kind of value that Page_Load stores
                // for yesterday.
                string[] parts = txtDRDate.Value.Split('/');
                DateTime myDate = new DateTime(Convert.ToInt32(parts[0]), Convert.ToInt32(parts[1]), Convert.ToInt32(parts[2]));

                string myDRID = myDate.Ticks.ToString();
                bool inDatabase;
                // inDatabase reports whether a day-level record exists for this key, and the
                // branch below depends on it.
                DailyReport_Comp mDRC = new DailyReport_Comp(myDRID, out inDatabase);
                Enum_Stations mStation = (Enum_Stations)Convert.ToInt32(dpStationList.SelectedValue);

                // When the day record exists, its weather and temperatures are updated from the
                // form and it is marked Partial, because a station's data has changed. The station
                // report is then written as Registered.
                if (inDatabase)
                {
                    mDRC.Weather = (Enum_Weather)Convert.ToInt32(dpDRWeather.SelectedValue);
                    mDRC.TempMin = Convert.ToInt32(txtDRMinTemp.Value);
                    mDRC.TempMax = Convert.ToInt32(txtDRMaxTemp.Value);
                    mDRC.Completion = Enum_Completion_Type.Partial;

                    DailyReport_Station mDRS = GetDataFromForm(myDRID, mStation);
                    // The creation and modification stamps are both set to the current Ticks and
                    // user on every save through this branch.
                    mDRS.myStation.CreateDate = DateTime.Now.Ticks.ToString();
                    mDRS.myStation.CreateUser = SI.User_Name;
                    mDRS.myStation.LastModifiedDate = DateTime.Now.Ticks.ToString();
                    mDRS.myStation.LastModifiedUser = SI.User_Name;
                    mDRS.myStation.DR_Status = Enum_DR_Status.Registered;

                    // The day record is written before the station parts.
                    mDRC.iAddUpdate();
                    mDRS.AddUpdateAllParts();
                }
                else
                {
                    // When the day record is absent, this path writes only the station parts, with
                    // status and stamps left as the object from GetDataFromForm holds them.
                    DailyReport_Station mDRS = GetDataFromForm(myDRID, mStation);

                    DailyReport_Station mDRSX = new DailyReport_Station(myDRID, mStation);
                    if (mDRSX.myHR.HR_ID.Count > 0)
                    {
                        // Stored parts for this station and day are deleted before the form's
                        // rows, which carry newly drawn random IDs, are added.
                        mDRSX.DeleteAllParts(); //First Delete all which exist, then transfare
                        mDRS.AddUpdateAllParts();
                    }
                    else
                    {
                        mDRS.AddUpdateAllParts();
                    }
                }           
            }
            // The redirect has no query string in every case, so the next request is a fresh GET
            // and the form returns to its defaults.
            Response.Redirect("DailyReport_Management.aspx");
        }

        protected void btnClearForm_Click(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// Converts the chosen date to its midnight Ticks and redirects with id and s. Loading then
        /// happens in Page_Load's query branch on a new GET, where the access and future-date
        /// checks apply.
        /// </summary>
        protected void btnLoadDR_Click(object sender, EventArgs e)
        {
            string[] parts = txtDRDate.Value.Split('/');
            DateTime myDate = new DateTime(Convert.ToInt32(parts[0]), Convert.ToInt32(parts[1]), Convert.ToInt32(parts[2]));

            Response.Redirect("DailyReport_Management.aspx?id=" + myDate.Ticks.ToString() + "&s=" + dpStationList.SelectedValue);
        }

        /// <summary>
        /// Only stores the chosen day's key in the session. Page_LoadComplete in this same postback
        /// then rebuilds the table for that day.
        /// </summary>
        protected void btnLoadReports_Click(object sender, EventArgs e)
        {
            string[] parts = txtDateMng.Value.Split('/');
            DateTime myDate = new DateTime(Convert.ToInt32(parts[0]), Convert.ToInt32(parts[1]), Convert.ToInt32(parts[2]));

            Session["LastDRID_Mng"] = myDate.Ticks.ToString();
        }

        protected void btnVerify_Click(object sender, EventArgs e)
        {
            // Confirming is limited to users at Read_Only or below; anyone else returns with no
            // change.
            if (SI.DailyReport > Access_Type.Read_Only) return;
            string[] parts = txtDRDate.Value.Split('/');
            DateTime myDate = new DateTime(Convert.ToInt32(parts[0]), Convert.ToInt32(parts[1]), Convert.ToInt32(parts[2]));
            // The date and station come from the form's current values, so the confirmation
            // applies to whichever report those two fields name.
            Confirmation(myDate.Ticks.ToString(), (Enum_Stations)Convert.ToInt32(dpStationList.SelectedValue));
        }

        /// <summary>
        /// Loads the day record for DRID and writes its weather and temperatures into the header
        /// elements. It then returns one table row for each station number from 0 to 19, counting
        /// registered and confirmed reports as it goes. Finally, it decides which stage buttons are
        /// enabled.
        /// </summary>
        public string StationStatusLoader(string DRID)
        {
            string myContents = "";
            bool inDatabase;
            DailyReport_Comp mDRC = new DailyReport_Comp(DRID, out inDatabase);
            txtCWeather.InnerHtml = DailyReport_Comp.GetWeatherString(mDRC.Weather);
            txtCTempMin.InnerHtml = mDRC.TempMin.ToString();
            txtCTempMax.InnerHtml = mDRC.TempMax.ToString();
            int registeredStations = 0;
            int confirmedStations = 0;
            // Station numbers are taken to run from 0 to 19, and that same count of 20 is the
            // divisor for the percentages below.
            for (int i = 0; i < 20; i++)
            {
                string currentStatus="";
                if (mDRC.DR_Station.Count > 0)
                {
                    // When the day record holds station entries, the entry whose station number
                    // equals i is used, and having HR rows marks it as registered.
                    DailyReport_Station myDRS = mDRC.DR_Station.Where(x => (int)x.myStations == i).ToList()[0];
                    if (myDRS.myHR.HR_ID.Count > 0)
                    {
                        if (myDRS.myStation.DR_Status == Enum_DR_Status.Registered)
                        {
                            currentStatus = "<span class=\"label label-info\" style=\"font-size:14px;\">ثبت شده</span>";
                        }
                        else if (myDRS.myStation.DR_Status == Enum_DR_Status.Confirmed)
                        {
                            currentStatus = "<span class=\"label label-success\" style=\"font-size:14px;\">تائید شده</span>";
                            confirmedStations++;
                        }
                        // Counted for both Registered and Confirmed, so confirmedStations never
                        // exceeds registeredStations.
                        registeredStations++;
                    }
                    else
                    {
                        // A station with no HR rows, or a day with no station entries at all, gets
                        // the grey not-registered label.
                        currentStatus = "<span class=\"label label-default\" style=\"font-size:14px;\">ثبت نشده</span>";
                    }
                }
                else
                {
                    currentStatus = "<span class=\"label label-default\" style=\"font-size:14px;\">ثبت نشده</span>";
                }

                // Each row has a checkbox, the station's enum name (or its number when i has no
                // named value), the status label, two '---' cells and a view link. The link
                // reopens this day and station through Page_Load's query branch.
                myContents += "<tr>" +
                                    "<td><input type=\"checkbox\" /></td>" +
                                    "<td>" + (Enum_Stations)i + "</td>" +
                                    "<td>" + currentStatus + "</td>" +
                                    "<td>---</td>" +
                                    "<td>---</td>" +
                                    "<td><a class=\"btn btn-link\" href=\"DailyReport_Management.aspx?id=" + DRID + "&s=" + i.ToString() + "\">مشاهده</a></td>" +
                              "</tr>";
            }

            // Integer division is used: 7 registered stations give 700/20 = 35, and 13 give
            // 1300/20 = 65, with any fraction dropped.
            strRegisterPercent = ((registeredStations*100)/20).ToString();
            strConfirmPercent = ((confirmedStations * 100) / 20).ToString();

            // btnsregister is enabled only when all 20 stations are registered, and btnsconfirm
            // only when all 20 are confirmed. btndocomplete is disabled by either shortfall and by
            // a Complete day, so it ends up enabled only with 20 confirmed stations and an
            // incomplete day.
            if (registeredStations == 20) btnsregister.Disabled = false;
            else
            {
                btndocomplete.Disabled = true;
                btnsregister.Disabled = true;
            }
            if (confirmedStations == 20) btnsconfirm.Disabled = false;
            else
            {
                btnsconfirm.Disabled = true;
                btndocomplete.Disabled = true;
            }

            // Once the day is Complete, btnscomplete and btnsreport become enabled and the
            // completion action becomes disabled.
            bool final = mDRC.Completion == Enum_Completion_Type.Complete;

            if (final == true)
            {
                btnscomplete.Disabled = false;
                btnsreport.Disabled = false;
                btndocomplete.Disabled = true;
            }
            else
            {
                btnscomplete.Disabled = true;
                btnsreport.Disabled = true;
                if (confirmedStations == 20) btndocomplete.Disabled = false;
            }
                    
            return myContents;
        }

        /// <summary>
        /// Builds a station report object from the form for the given key and station. Each item
        /// appends one entry to every list in its group (ID, type, unit, today's amount, cumulative
        /// and, for work groups, total). This keeps the lists index-aligned, so FillDatainForm can
        /// find an amount through IndexOf on the type list. Each call draws new IDs from
        /// GeneratRandomStr(RndGen, 10).
        /// </summary>
        public DailyReport_Station GetDataFromForm(string mDRID, Enum_Stations mStation)
        {
            DailyReport_Station mDRS = new DailyReport_Station(mDRID, mStation);

            // HR and equipment counts go through CheckNullityI, while materials and work
            // quantities go through CheckNullityD. Cumulative and total slots are set to -1, since
            // the form supplies only today's amounts.
            mDRS.myHR.HR_ID.Add(DailyReport_Comp.GeneratRandomStr(RndGen, 10));
            mDRS.myHR.HR_Types.Add(HR_Type.Engineers);
            mDRS.myHR.HR_Shifts.Add(HR_Shift.Nothing);
            mDRS.myHR.HR_Today.Add(DailyReport_Comp.CheckNullityI(txtHRGH.Value));
            mDRS.myHR.HR_Cum.Add(-1);

            mDRS.myHR.HR_ID.Add(DailyReport_Comp.GeneratRandomStr(RndGen, 10));
            mDRS.myHR.HR_Types.Add(HR_Type.Paramedic);
            mDRS.myHR.HR_Shifts.Add(HR_Shift.Nothing);
            mDRS.myHR.HR_Today.Add(DailyReport_Comp.CheckNullityI(txtHRP.Value));
            mDRS.myHR.HR_Cum.Add(-1);

            // The four materials are Rebar and Cement in Ton, Stone in Meter and Beton in Cubic.
            mDRS.myMaterials.MTR_ID.Add(DailyReport_Comp.GeneratRandomStr(RndGen, 10));
            mDRS.myMaterials.MTR_Type.Add(Enum_MTR_Type.Rebar);
            mDRS.myMaterials.MTR_Unit.Add(Enum_MTR_Unit.Ton);
            mDRS.myMaterials.MTR_Today.Add(DailyReport_Comp.CheckNullityD(txtMatArm.Value));
            mDRS.myMaterials.MTR_Cum.Add(-1);

            mDRS.myMaterials.MTR_ID.Add(DailyReport_Comp.GeneratRandomStr(RndGen, 10));
            mDRS.myMaterials.MTR_Type.Add(Enum_MTR_Type.Stone);
            mDRS.myMaterials.MTR_Unit.Add(Enum_MTR_Unit.Meter);
            mDRS.myMaterials.MTR_Today.Add(DailyReport_Comp.CheckNullityD(txtMatAyegh.Value));
            mDRS.myMaterials.MTR_Cum.Add(-1);

            mDRS.myMaterials.MTR_ID.Add(DailyReport_Comp.GeneratRandomStr(RndGen, 10));
            mDRS.myMaterials.MTR_Type.Add(Enum_MTR_Type.Beton);
            mDRS.myMaterials.MTR_Unit.Add(Enum_MTR_Unit.Cubic);
            mDRS.myMaterials.MTR_Today.Add(DailyReport_Comp.CheckNullityD(txtMatBeton.Value));
            mDRS.myMaterials.MTR_Cum.Add(-1);

            mDRS.myMaterials.MTR_ID.Add(DailyReport_Comp.GeneratRandomStr(RndGen, 10));
            mDRS.myMaterials.MTR_Type.Add(Enum_MTR_Type.Cement);
            mDRS.myMaterials.MTR_Unit.Add(Enum_MTR_Unit.Ton);
            mDRS.myMaterials.MTR_Today.Add(DailyReport_Comp.CheckNullityD(txtMatSiman.Value));
            mDRS.myMaterials.MTR_Cum.Add(-1);

            // Equipment types EQ1 to EQ13 are stored in Unit, except EQ13, which is stored as
            // Cubic.
            mDRS.myEquipments.EQ_ID.Add(DailyReport_Comp.GeneratRandomStr(RndGen, 10));
            mDRS.myEquipments.EQ_Type.Add(Enum_EQ_Type.EQ1);
            mDRS.myEquipments.EQ_Unit.Add(Enum_EQ_Unit.Unit);
            mDRS.myEquipments.EQ_Today.Add(DailyReport_Comp.CheckNullityI(txtEqJaresaghil.Value));
            mDRS.myEquipments.EQ_Cum.Add(-1);

            mDRS.myEquipments.EQ_ID.Add(DailyReport_Comp.GeneratRandomStr(RndGen, 10));
            mDRS.myEquipments.EQ_Type.Add(Enum_EQ_Type.EQ2);
            mDRS.myEquipments.EQ_Unit.Add(Enum_EQ_Unit.Unit);
            mDRS.myEquipments.EQ_Today.Add(DailyReport_Comp.CheckNullityI(txtEqTower.Value));
            mDRS.myEquipments.EQ_Cum.Add(-1);

            mDRS.myEquipments.EQ_ID.Add(DailyReport_Comp.GeneratRandomStr(RndGen, 10));
            mDRS.myEquipments.EQ_Type.Add(Enum_EQ_Type.EQ3);
            mDRS.myEquipments.EQ_Unit.Add(Enum_EQ_Unit.Unit);
            mDRS.myEquipments.EQ_Today.Add(DailyReport_Comp.CheckNullityI(txtEqBil.Value));
            mDRS.myEquipments.EQ_Cum.Add(-1);

            mDRS.myEquipments.EQ_ID.Add(DailyReport_Comp.GeneratRandomStr(RndGen, 10));
            mDRS.myEquipments.EQ_Type.Add(Enum_EQ_Type.EQ4);
            mDRS.myEquipments.EQ_Unit.Add(Enum_EQ_Unit.Unit);
            mDRS.myEquipments.EQ_Today.Add(DailyReport_Comp.CheckNullityI(txtEqLoader.Value));
            mDRS.myEquipments.EQ_Cum.Add(-1);

            mDRS.myEquipments.EQ_ID.Add(DailyReport_Comp.GeneratRandomStr(RndGen, 10));
            mDRS.myEquipments.EQ_Type.Add(Enum_EQ_Type.EQ5);
            mDRS.myEquipments.EQ_Unit.Add(Enum_EQ_Unit.Unit);
            mDRS.myEquipments.EQ_Today.Add(DailyReport_Comp.CheckNullityI(txtEqBoldozer.Value));
            mDRS.myEquipments.EQ_Cum.Add(-1);

            mDRS.myEquipments.EQ_ID.Add(DailyReport_Comp.GeneratRandomStr(RndGen, 10));
            mDRS.myEquipments.EQ_Type.Add(Enum_EQ_Type.EQ6);
            mDRS.myEquipments.EQ_Unit.Add(Enum_EQ_Unit.Unit);
            mDRS.myEquipments.EQ_Today.Add(DailyReport_Comp.CheckNullityI(txtEqCompressi.Value));
            mDRS.myEquipments.EQ_Cum.Add(-1);

            mDRS.myEquipments.EQ_ID.Add(DailyReport_Comp.GeneratRandomStr(RndGen, 10));
            mDRS.myEquipments.EQ_Type.Add(Enum_EQ_Type.EQ7);
            mDRS.myEquipments.EQ_Unit.Add(Enum_EQ_Unit.Unit);
            mDRS.myEquipments.EQ_Today.Add(DailyReport_Comp.CheckNullityI(txtEqMixer.Value));
            mDRS.myEquipments.EQ_Cum.Add(-1);

            mDRS.myEquipments.EQ_ID.Add(DailyReport_Comp.GeneratRandomStr(RndGen, 10));
            mDRS.myEquipments.EQ_Type.Add(Enum_EQ_Type.EQ8);
            mDRS.myEquipments.EQ_Unit.Add(Enum_EQ_Unit.Unit);
            mDRS.myEquipments.EQ_Today.Add(DailyReport_Comp.CheckNullityI(txtEqDoorbin.Value));
            mDRS.myEquipments.EQ_Cum.Add(-1);

            mDRS.myEquipments.EQ_ID.Add(DailyReport_Comp.GeneratRandomStr(RndGen, 10));
            mDRS.myEquipments.EQ_Type.Add(Enum_EQ_Type.EQ9);
            mDRS.myEquipments.EQ_Unit.Add(Enum_EQ_Unit.Unit);
            mDRS.myEquipments.EQ_Today.Add(DailyReport_Comp.CheckNullityI(txtEqBatching.Value));
            mDRS.myEquipments.EQ_Cum.Add(-1);

            mDRS.myEquipments.EQ_ID.Add(DailyReport_Comp.GeneratRandomStr(RndGen, 10));
            mDRS.myEquipments.EQ_Type.Add(Enum_EQ_Type.EQ10);
            mDRS.myEquipments.EQ_Unit.Add(Enum_EQ_Unit.Unit);
            mDRS.myEquipments.EQ_Today.Add(DailyReport_Comp.CheckNullityI(txtEqPompBeton.Value));
            mDRS.myEquipments.EQ_Cum.Add(-1);

            mDRS.myEquipments.EQ_ID.Add(DailyReport_Comp.GeneratRandomStr(RndGen, 10));
            mDRS.myEquipments.EQ_Type.Add(Enum_EQ_Type.EQ11);
            mDRS.myEquipments.EQ_Unit.Add(Enum_EQ_Unit.Unit);
            mDRS.myEquipments.EQ_Today.Add(DailyReport_Comp.CheckNullityI(txtEqCompressor.Value));
            mDRS.myEquipments.EQ_Cum.Add(-1);

            mDRS.myEquipments.EQ_ID.Add(DailyReport_Comp.GeneratRandomStr(RndGen, 10));
            mDRS.myEquipments.EQ_Type.Add(Enum_EQ_Type.EQ12);
            mDRS.myEquipments.EQ_Unit.Add(Enum_EQ_Unit.Unit);
            mDRS.myEquipments.EQ_Today.Add(DailyReport_Comp.CheckNullityI(txtEqPompKafkesh.Value));
            mDRS.myEquipments.EQ_Cum.Add(-1);

            mDRS.myEquipments.EQ_ID.Add(DailyReport_Comp.GeneratRandomStr(RndGen, 10));
            mDRS.myEquipments.EQ_Type.Add(Enum_EQ_Type.EQ13);
            mDRS.myEquipments.EQ_Unit.Add(Enum_EQ_Unit.Cubic);
            mDRS.myEquipments.EQ_Today.Add(DailyReport_Comp.CheckNullityI(txtEqGhaleb.Value));
            mDRS.myEquipments.EQ_Cum.Add(-1);


            // Stations before Tunnel1 report civil work (CO1 to CO11), finishing (NK1 to NK6),
            // mechanical and electrical items, while Tunnel1 and later report only CO12 to CO16.
            // FillDatainForm uses the same split, so the two methods must change together.
            if (mStation < Enum_Stations.Tunnel1)
            {
                mDRS.myConstruction.Con_ID.Add(DailyReport_Comp.GeneratRandomStr(RndGen, 10));
                mDRS.myConstruction.Con_Type.Add(Enum_Con_Type.CO1);
                mDRS.myConstruction.Con_Unit.Add(Enum_Con_Unit.Cubic);
                mDRS.myConstruction.Con_Today.Add(DailyReport_Comp.CheckNullityD(txtConKhakbardari.Value));
                mDRS.myConstruction.Con_Cum.Add(-1);
                mDRS.myConstruction.Con_Total.Add(-1);

                mDRS.myConstruction.Con_ID.Add(DailyReport_Comp.GeneratRandomStr(RndGen, 10));
                mDRS.myConstruction.Con_Type.Add(Enum_Con_Type.CO2);
                mDRS.myConstruction.Con_Unit.Add(Enum_Con_Unit.Cubic);
                mDRS.myConstruction.Con_Today.Add(DailyReport_Comp.CheckNullityD(txtConBetonMegr.Value));
                mDRS.myConstruction.Con_Cum.Add(-1);
                mDRS.myConstruction.Con_Total.Add(-1);

                mDRS.myConstruction.Con_ID.Add(DailyReport_Comp.GeneratRandomStr(RndGen, 10));
                mDRS.myConstruction.Con_Type.Add(Enum_Con_Type.CO3);
                mDRS.myConstruction.Con_Unit.Add(Enum_Con_Unit.Kilogram);
                mDRS.myConstruction.Con_Today.Add(DailyReport_Comp.CheckNullityD(txtConArmator.Value));
                mDRS.myConstruction.Con_Cum.Add(-1);
                mDRS.myConstruction.Con_Total.Add(-1);

                mDRS.myConstruction.Con_ID.Add(DailyReport_Comp.GeneratRandomStr(RndGen, 10));
                mDRS.myConstruction.Con_Type.Add(Enum_Con_Type.CO4);
                mDRS.myConstruction.Con_Unit.Add(Enum_Con_Unit.Unit);
                mDRS.myConstruction.Con_Today.Add(DailyReport_Comp.CheckNullityD(txtConGhalebbandi.Value));
                mDRS.myConstruction.Con_Cum.Add(-1);
                mDRS.myConstruction.Con_Total.Add(-1);

                mDRS.myConstruction.Con_ID.Add(DailyReport_Comp.GeneratRandomStr(RndGen, 10));
                mDRS.myConstruction.Con_Type.Add(Enum_Con_Type.CO5);
                mDRS.myConstruction.Con_Unit.Add(Enum_Con_Unit.Cubic);
                mDRS.myConstruction.Con_Today.Add(DailyReport_Comp.CheckNullityD(txtConBetonSazei.Value));
                mDRS.myConstruction.Con_Cum.Add(-1);
                mDRS.myConstruction.Con_Total.Add(-1);

                mDRS.myConstruction.Con_ID.Add(DailyReport_Comp.GeneratRandomStr(RndGen, 10));
                mDRS.myConstruction.Con_Type.Add(Enum_Con_Type.CO6);
                mDRS.myConstruction.Con_Unit.Add(Enum_Con_Unit.Unit);
                mDRS.myConstruction.Con_Today.Add(DailyReport_Comp.CheckNullityD(txtConShatkerit.Value));
                mDRS.myConstruction.Con_Cum.Add(-1);
                mDRS.myConstruction.Con_Total.Add(-1);

                mDRS.myConstruction.Con_ID.Add(DailyReport_Comp.GeneratRandomStr(RndGen, 10));
                mDRS.myConstruction.Con_Type.Add(Enum_Con_Type.CO7);
                mDRS.myConstruction.Con_Unit.Add(Enum_Con_Unit.Square);
                mDRS.myConstruction.Con_Today.Add(DailyReport_Comp.CheckNullityD(txtConEsterat.Value));
                mDRS.myConstruction.Con_Cum.Add(-1);
                mDRS.myConstruction.Con_Total.Add(-1);

                mDRS.myConstruction.Con_ID.Add(DailyReport_Comp.GeneratRandomStr(RndGen, 10));
                mDRS.myConstruction.Con_Type.Add(Enum_Con_Type.CO8);
                mDRS.myConstruction.Con_Unit.Add(Enum_Con_Unit.Unit);
                mDRS.myConstruction.Con_Today.Add(DailyReport_Comp.CheckNullityD(txtConAsfalt.Value));
                mDRS.myConstruction.Con_Cum.Add(-1);
                mDRS.myConstruction.Con_Total.Add(-1);

                mDRS.myConstruction.Con_ID.Add(DailyReport_Comp.GeneratRandomStr(RndGen, 10));
                mDRS.myConstruction.Con_Type.Add(Enum_Con_Type.CO9);
                mDRS.myConstruction.Con_Unit.Add(Enum_Con_Unit.Unit);
                mDRS.myConstruction.Con_Today.Add(DailyReport_Comp.CheckNullityD(txtConAyeghkari.Value));
                mDRS.myConstruction.Con_Cum.Add(-1);
                mDRS.myConstruction.Con_Total.Add(-1);

                mDRS.myConstruction.Con_ID.Add(DailyReport_Comp.GeneratRandomStr(RndGen, 10));
                mDRS.myConstruction.Con_Type.Add(Enum_Con_Type.CO10);
                mDRS.myConstruction.Con_Unit.Add(Enum_Con_Unit.Cubic);
                mDRS.myConstruction.Con_Today.Add(DailyReport_Comp.CheckNullityD(txtConBackfill.Value));
                mDRS.myConstruction.Con_Cum.Add(-1);
                mDRS.myConstruction.Con_Total.Add(-1);

                mDRS.myConstruction.Con_ID.Add(DailyReport_Comp.GeneratRandomStr(RndGen, 10));
                mDRS.myConstruction.Con_Type.Add(Enum_Con_Type.CO11);
                mDRS.myConstruction.Con_Unit.Add(Enum_Con_Unit.Cubic);
                mDRS.myConstruction.Con_Today.Add(DailyReport_Comp.CheckNullityD(txtConHaffari.Value));
                mDRS.myConstruction.Con_Cum.Add(-1);
                mDRS.myConstruction.Con_Total.Add(-1);

                // Finishing, mechanical and electrical items take their units from Enum_Con_Unit,
                // as the construction items do.
                mDRS.myNazokKari.NK_ID.Add(DailyReport_Comp.GeneratRandomStr(RndGen, 10));
                mDRS.myNazokKari.NK_Type.Add(Enum_NK_Type.NK1);
                mDRS.myNazokKari.NK_Unit.Add(Enum_Con_Unit.Unit);
                mDRS.myNazokKari.NK_Today.Add(DailyReport_Comp.CheckNullityD(txtNKDivar.Value));
                mDRS.myNazokKari.NK_Cum.Add(-1);
                mDRS.myNazokKari.NK_Total.Add(-1);

                mDRS.myNazokKari.NK_ID.Add(DailyReport_Comp.GeneratRandomStr(RndGen, 10));
                mDRS.myNazokKari.NK_Type.Add(Enum_NK_Type.NK2);
                mDRS.myNazokKari.NK_Unit.Add(Enum_Con_Unit.SqrMeter);
                mDRS.myNazokKari.NK_Today.Add(DailyReport_Comp.CheckNullityD(txtNKShasiKeshi.Value));
                mDRS.myNazokKari.NK_Cum.Add(-1);
                mDRS.myNazokKari.NK_Total.Add(-1);

                mDRS.myNazokKari.NK_ID.Add(DailyReport_Comp.GeneratRandomStr(RndGen, 10));
                mDRS.myNazokKari.NK_Type.Add(Enum_NK_Type.NK3);
                mDRS.myNazokKari.NK_Unit.Add(Enum_Con_Unit.Unit);
                mDRS.myNazokKari.NK_Today.Add(DailyReport_Comp.CheckNullityD(txtNKWallPost.Value));
                mDRS.myNazokKari.NK_Cum.Add(-1);
                mDRS.myNazokKari.NK_Total.Add(-1);

                mDRS.myNazokKari.NK_ID.Add(DailyReport_Comp.GeneratRandomStr(RndGen, 10));
                mDRS.myNazokKari.NK_Type.Add(Enum_NK_Type.NK4);
                mDRS.myNazokKari.NK_Unit.Add(Enum_Con_Unit.Unit);
                mDRS.myNazokKari.NK_Today.Add(DailyReport_Comp.CheckNullityD(txtNKSaghf.Value));
                mDRS.myNazokKari.NK_Cum.Add(-1);
                mDRS.myNazokKari.NK_Total.Add(-1);

                mDRS.myNazokKari.NK_ID.Add(DailyReport_Comp.GeneratRandomStr(RndGen, 10));
                mDRS.myNazokKari.NK_Type.Add(Enum_NK_Type.NK5);
                mDRS.myNazokKari.NK_Unit.Add(Enum_Con_Unit.Unit);
                mDRS.myNazokKari.NK_Today.Add(DailyReport_Comp.CheckNullityD(txtNKCeramik.Value));
                mDRS.myNazokKari.NK_Cum.Add(-1);
                mDRS.myNazokKari.NK_Total.Add(-1);

                mDRS.myNazokKari.NK_ID.Add(DailyReport_Comp.GeneratRandomStr(RndGen, 10));
                mDRS.myNazokKari.NK_Type.Add(Enum_NK_Type.NK6);
                mDRS.myNazokKari.NK_Unit.Add(Enum_Con_Unit.Unit);
                mDRS.myNazokKari.NK_Today.Add(DailyReport_Comp.CheckNullityD(txtNKRang.Value));
                mDRS.myNazokKari.NK_Cum.Add(-1);
                mDRS.myNazokKari.NK_Total.Add(-1);

                mDRS.myMechanical.Mec_ID.Add(DailyReport_Comp.GeneratRandomStr(RndGen, 10));
                mDRS.myMechanical.Mec_Type.Add(Enum_Mec_Type.Mec1);
                mDRS.myMechanical.Mec_Unit.Add(Enum_Con_Unit.SqrMeter);
                mDRS.myMechanical.Mec_Today.Add(DailyReport_Comp.CheckNullityD(txtMechCanal.Value));
                mDRS.myMechanical.Mec_Cum.Add(-1);
                mDRS.myMechanical.Mec_Total.Add(-1);

                mDRS.myMechanical.Mec_ID.Add(DailyReport_Comp.GeneratRandomStr(RndGen, 10));
                mDRS.myMechanical.Mec_Type.Add(Enum_Mec_Type.Mec2);
                mDRS.myMechanical.Mec_Unit.Add(Enum_Con_Unit.SqrMeter);
                mDRS.myMechanical.Mec_Today.Add(DailyReport_Comp.CheckNullityD(txtMechLoole.Value));
                mDRS.myMechanical.Mec_Cum.Add(-1);
                mDRS.myMechanical.Mec_Total.Add(-1);

                mDRS.myMechanical.Mec_ID.Add(DailyReport_Comp.GeneratRandomStr(RndGen, 10));
                mDRS.myMechanical.Mec_Type.Add(Enum_Mec_Type.Mec3);
                mDRS.myMechanical.Mec_Unit.Add(Enum_Con_Unit.Meter);
                mDRS.myMechanical.Mec_Today.Add(DailyReport_Comp.CheckNullityD(txtMechSupport.Value));
                mDRS.myMechanical.Mec_Cum.Add(-1);
                mDRS.myMechanical.Mec_Total.Add(-1);

                mDRS.myMechanical.Mec_ID.Add(DailyReport_Comp.GeneratRandomStr(RndGen, 10));
                mDRS.myMechanical.Mec_Type.Add(Enum_Mec_Type.Mec4);
                mDRS.myMechanical.Mec_Unit.Add(Enum_Con_Unit.Meter);
                mDRS.myMechanical.Mec_Today.Add(DailyReport_Comp.CheckNullityD(txtMechGutter.Value));
                mDRS.myMechanical.Mec_Cum.Add(-1);
                mDRS.myMechanical.Mec_Total.Add(-1);

                mDRS.myElectrical.Elec_ID.Add(DailyReport_Comp.GeneratRandomStr(RndGen, 10));
                mDRS.myElectrical.Elec_Type.Add(Enum_Elec_Type.Elec1);
                mDRS.myElectrical.Elec_Unit.Add(Enum_Con_Unit.SqrMeter);
                mDRS.myElectrical.Elec_Today.Add(DailyReport_Comp.CheckNullityD(txtElecCable.Value));
                mDRS.myElectrical.Elec_Cum.Add(-1);
                mDRS.myElectrical.Elec_Total.Add(-1);

                mDRS.myElectrical.Elec_ID.Add(DailyReport_Comp.GeneratRandomStr(RndGen, 10));
                mDRS.myElectrical.Elec_Type.Add(Enum_Elec_Type.Elec2);
                mDRS.myElectrical.Elec_Unit.Add(Enum_Con_Unit.SqrMeter);
                mDRS.myElectrical.Elec_Today.Add(DailyReport_Comp.CheckNullityD(txtElecSini.Value));
                mDRS.myElectrical.Elec_Cum.Add(-1);
                mDRS.myElectrical.Elec_Total.Add(-1);

                mDRS.myElectrical.Elec_ID.Add(DailyReport_Comp.GeneratRandomStr(RndGen, 10));
                mDRS.myElectrical.Elec_Type.Add(Enum_Elec_Type.Elec3);
                mDRS.myElectrical.Elec_Unit.Add(Enum_Con_Unit.Meter);
                mDRS.myElectrical.Elec_Today.Add(DailyReport_Comp.CheckNullityD(txtElecSupport.Value));
                mDRS.myElectrical.Elec_Cum.Add(-1);
                mDRS.myElectrical.Elec_Total.Add(-1);

                mDRS.myElectrical.Elec_ID.Add(DailyReport_Comp.GeneratRandomStr(RndGen, 10));
                mDRS.myElectrical.Elec_Type.Add(Enum_Elec_Type.Elec4);
                mDRS.myElectrical.Elec_Unit.Add(Enum_Con_Unit.SqrMeter);
                mDRS.myElectrical.Elec_Today.Add(DailyReport_Comp.CheckNullityD(txtElecLoole.Value));
                mDRS.myElectrical.Elec_Cum.Add(-1);
                mDRS.myElectrical.Elec_Total.Add(-1);
            }
            else if (mStation >= Enum_Stations.Tunnel1)
            {
                mDRS.myConstruction.Con_ID.Add(DailyReport_Comp.GeneratRandomStr(RndGen, 10));
                mDRS.myConstruction.Con_Type.Add(Enum_Con_Type.CO12);
                mDRS.myConstruction.Con_Unit.Add(Enum_Con_Unit.SqrMeter);
                mDRS.myConstruction.Con_Today.Add(DailyReport_Comp.CheckNullityD(txtMTBM.Value));
                mDRS.myConstruction.Con_Cum.Add(-1);
                mDRS.myConstruction.Con_Total.Add(-1);

                mDRS.myConstruction.Con_ID.Add(DailyReport_Comp.GeneratRandomStr(RndGen, 10));
                mDRS.myConstruction.Con_Type.Add(Enum_Con_Type.CO13);
                mDRS.myConstruction.Con_Unit.Add(Enum_Con_Unit.Meter);
                mDRS.myConstruction.Con_Today.Add(DailyReport_Comp.CheckNullityD(txtMCage.Value));
                mDRS.myConstruction.Con_Cum.Add(-1);
                mDRS.myConstruction.Con_Total.Add(-1);

                mDRS.myConstruction.Con_ID.Add(DailyReport_Comp.GeneratRandomStr(RndGen, 10));
                mDRS.myConstruction.Con_Type.Add(Enum_Con_Type.CO14);
                mDRS.myConstruction.Con_Unit.Add(Enum_Con_Unit.Meter);
                mDRS.myConstruction.Con_Today.Add(DailyReport_Comp.CheckNullityD(txtMTravers.Value));
                mDRS.myConstruction.Con_Cum.Add(-1);
                mDRS.myConstruction.Con_Total.Add(-1);

                mDRS.myConstruction.Con_ID.Add(DailyReport_Comp.GeneratRandomStr(RndGen, 10));
                mDRS.myConstruction.Con_Type.Add(Enum_Con_Type.CO15);
                mDRS.myConstruction.Con_Unit.Add(Enum_Con_Unit.Meter);
                mDRS.myConstruction.Con_Today.Add(DailyReport_Comp.CheckNullityD(txtMSegment.Value));
                mDRS.myConstruction.Con_Cum.Add(-1);
                mDRS.myConstruction.Con_Total.Add(-1);

                mDRS.myConstruction.Con_ID.Add(DailyReport_Comp.GeneratRandomStr(RndGen, 10));
                mDRS.myConstruction.Con_Type.Add(Enum_Con_Type.CO16);
                mDRS.myConstruction.Con_Unit.Add(Enum_Con_Unit.Cubic);
                mDRS.myConstruction.Con_Today.Add(DailyReport_Comp.CheckNullityD(txtMBeton.Value));
                mDRS.myConstruction.Con_Cum.Add(-1);
                mDRS.myConstruction.Con_Total.Add(-1);
            }

            // The work description is a single record with its own random ID rather than a list.
            mDRS.myWorkDescription.WD_ID = DailyReport_Comp.GeneratRandomStr(RndGen, 10);
            mDRS.myWorkDescription.Description = txtDesc.Text;

            return mDRS;
        }

        /// <summary>
        /// Reverse of GetDataFromForm: it fills the form from a loaded station report and from the
        /// day record for the same key. Each amount is found by its type's position in the matching
        /// type list, so the report must contain every type read here. The finishing, mechanical
        /// and electrical groups are skipped when their lists are empty.
        /// </summary>
        public void FillDatainForm(DailyReport_Station DRS)
        {
            // Read from DRDatabase
            bool inDatabase;
            // Weather and temperatures belong to the day rather than the station, so they are read
            // from DailyReport_Comp.
            DailyReport_Comp mDRC = new DailyReport_Comp(DRS.DR_ID, out inDatabase);

            dpDRWeather.SelectedValue = ((int)mDRC.Weather).ToString();  
            txtDRMinTemp.Value = mDRC.TempMin.ToString();
            txtDRMaxTemp.Value = mDRC.TempMax.ToString();
            dpStationList.SelectedValue = ((int)DRS.myStations).ToString();
            // DR_ID holds the Ticks of the report's midnight. Formatting it back gives the
            // yyyy/MM/dd text that the save and load handlers split on '/'.
            DateTime myDt = new DateTime(Convert.ToInt64(DRS.DR_ID));
            txtDRDate.Value = myDt.ToString("yyyy/MM/dd");

            // HR entries are matched by type, so the order in which GetDataFromForm appended them
            // does not matter here.
            txtHRGH.Value = DRS.myHR.HR_Today[DRS.myHR.HR_Types.IndexOf(HR_Type.Engineers)].ToString();
            txtHRP.Value = DRS.myHR.HR_Today[DRS.myHR.HR_Types.IndexOf(HR_Type.Paramedic)].ToString();
            txtMatArm.Value = DRS.myMaterials.MTR_Today[DRS.myMaterials.MTR_Type.IndexOf(Enum_MTR_Type.Rebar)].ToString();
            txtMatAyegh.Value = DRS.myMaterials.MTR_Today[DRS.myMaterials.MTR_Type.IndexOf(Enum_MTR_Type.Stone)].ToString();
            txtMatBeton.Value = DRS.myMaterials.MTR_Today[DRS.myMaterials.MTR_Type.IndexOf(Enum_MTR_Type.Beton)].ToString();
            txtMatSiman.Value = DRS.myMaterials.MTR_Today[DRS.myMaterials.MTR_Type.IndexOf(Enum_MTR_Type.Cement)].ToString();
            txtEqJaresaghil.Value = DRS.myEquipments.EQ_Today[DRS.myEquipments.EQ_Type.IndexOf(Enum_EQ_Type.EQ1)].ToString();
            txtEqTower.Value = DRS.myEquipments.EQ_Today[DRS.myEquipments.EQ_Type.IndexOf(Enum_EQ_Type.EQ2)].ToString();
            txtEqBil.Value = DRS.myEquipments.EQ_Today[DRS.myEquipments.EQ_Type.IndexOf(Enum_EQ_Type.EQ3)].ToString();
            txtEqLoader.Value = DRS.myEquipments.EQ_Today[DRS.myEquipments.EQ_Type.IndexOf(Enum_EQ_Type.EQ4)].ToString();
            txtEqBoldozer.Value = DRS.myEquipments.EQ_Today[DRS.myEquipments.EQ_Type.IndexOf(Enum_EQ_Type.EQ5)].ToString();
            txtEqCompressi.Value = DRS.myEquipments.EQ_Today[DRS.myEquipments.EQ_Type.IndexOf(Enum_EQ_Type.EQ6)].ToString();
            txtEqMixer.Value = DRS.myEquipments.EQ_Today[DRS.myEquipments.EQ_Type.IndexOf(Enum_EQ_Type.EQ7)].ToString();
            txtEqDoorbin.Value = DRS.myEquipments.EQ_Today[DRS.myEquipments.EQ_Type.IndexOf(Enum_EQ_Type.EQ8)].ToString();
            txtEqBatching.Value = DRS.myEquipments.EQ_Today[DRS.myEquipments.EQ_Type.IndexOf(Enum_EQ_Type.EQ9)].ToString();
            txtEqPompBeton.Value = DRS.myEquipments.EQ_Today[DRS.myEquipments.EQ_Type.IndexOf(Enum_EQ_Type.EQ10)].ToString();
            txtEqCompressor.Value = DRS.myEquipments.EQ_Today[DRS.myEquipments.EQ_Type.IndexOf(Enum_EQ_Type.EQ11)].ToString();
            txtEqPompKafkesh.Value = DRS.myEquipments.EQ_Today[DRS.myEquipments.EQ_Type.IndexOf(Enum_EQ_Type.EQ12)].ToString();
            txtEqGhaleb.Value = DRS.myEquipments.EQ_Today[DRS.myEquipments.EQ_Type.IndexOf(Enum_EQ_Type.EQ13)].ToString();

            // Uses the same station split as GetDataFromForm, so a station only ever fills the
            // inputs it can save.
            if (DRS.myStations < Enum_Stations.Tunnel1)
            {
                txtConKhakbardari.Value = DRS.myConstruction.Con_Today[DRS.myConstruction.Con_Type.IndexOf(Enum_Con_Type.CO1)].ToString();
                txtConBetonMegr.Value = DRS.myConstruction.Con_Today[DRS.myConstruction.Con_Type.IndexOf(Enum_Con_Type.CO2)].ToString();
                txtConArmator.Value = DRS.myConstruction.Con_Today[DRS.myConstruction.Con_Type.IndexOf(Enum_Con_Type.CO3)].ToString();
                txtConGhalebbandi.Value = DRS.myConstruction.Con_Today[DRS.myConstruction.Con_Type.IndexOf(Enum_Con_Type.CO4)].ToString();
                txtConBetonSazei.Value = DRS.myConstruction.Con_Today[DRS.myConstruction.Con_Type.IndexOf(Enum_Con_Type.CO5)].ToString();
                txtConShatkerit.Value = DRS.myConstruction.Con_Today[DRS.myConstruction.Con_Type.IndexOf(Enum_Con_Type.CO6)].ToString();
                txtConEsterat.Value = DRS.myConstruction.Con_Today[DRS.myConstruction.Con_Type.IndexOf(Enum_Con_Type.CO7)].ToString();
                txtConAsfalt.Value = DRS.myConstruction.Con_Today[DRS.myConstruction.Con_Type.IndexOf(Enum_Con_Type.CO8)].ToString();
                txtConAyeghkari.Value = DRS.myConstruction.Con_Today[DRS.myConstruction.Con_Type.IndexOf(Enum_Con_Type.CO9)].ToString();
                txtConBackfill.Value = DRS.myConstruction.Con_Today[DRS.myConstruction.Con_Type.IndexOf(Enum_Con_Type.CO10)].ToString();
                txtConHaffari.Value = DRS.myConstruction.Con_Today[DRS.myConstruction.Con_Type.IndexOf(Enum_Con_Type.CO11)].ToString();
                // Only the finishing, mechanical and electrical groups are checked for Count > 0;
                // the civil construction and equipment lists are read without such a check.
                if (DRS.myNazokKari.NK_Today.Count > 0)
                {
                    txtNKDivar.Value = DRS.myNazokKari.NK_Today[DRS.myNazokKari.NK_Type.IndexOf(Enum_NK_Type.NK1)].ToString();
                    txtNKShasiKeshi.Value = DRS.myNazokKari.NK_Today[DRS.myNazokKari.NK_Type.IndexOf(Enum_NK_Type.NK2)].ToString();
                    txtNKWallPost.Value = DRS.myNazokKari.NK_Today[DRS.myNazokKari.NK_Type.IndexOf(Enum_NK_Type.NK3)].ToString();
                    txtNKSaghf.Value = DRS.myNazokKari.NK_Today[DRS.myNazokKari.NK_Type.IndexOf(Enum_NK_Type.NK4)].ToString();
                    txtNKCeramik.Value = DRS.myNazokKari.NK_Today[DRS.myNazokKari.NK_Type.IndexOf(Enum_NK_Type.NK5)].ToString();
                    txtNKRang.Value = DRS.myNazokKari.NK_Today[DRS.myNazokKari.NK_Type.IndexOf(Enum_NK_Type.NK6)].ToString();
                }
                if (DRS.myMechanical.Mec_Today.Count > 0)
                {
                    txtMechCanal.Value = DRS.myMechanical.Mec_Today[DRS.myMechanical.Mec_Type.IndexOf(Enum_Mec_Type.Mec1)].ToString();
                    txtMechLoole.Value = DRS.myMechanical.Mec_Today[DRS.myMechanical.Mec_Type.IndexOf(Enum_Mec_Type.Mec2)].ToString();
                    txtMechSupport.Value = DRS.myMechanical.Mec_Today[DRS.myMechanical.Mec_Type.IndexOf(Enum_Mec_Type.Mec3)].ToString();
                    txtMechGutter.Value = DRS.myMechanical.Mec_Today[DRS.myMechanical.Mec_Type.IndexOf(Enum_Mec_Type.Mec4)].ToString();
                }
                if (DRS.myElectrical.Elec_Today.Count > 0)
                {
                    txtElecCable.Value = DRS.myElectrical.Elec_Today[DRS.myElectrical.Elec_Type.IndexOf(Enum_Elec_Type.Elec1)].ToString();
                    txtElecSini.Value = DRS.myElectrical.Elec_Today[DRS.myElectrical.Elec_Type.IndexOf(Enum_Elec_Type.Elec2)].ToString();
                    txtElecSupport.Value = DRS.myElectrical.Elec_Today[DRS.myElectrical.Elec_Type.IndexOf(Enum_Elec_Type.Elec3)].ToString();
                    txtElecLoole.Value = DRS.myElectrical.Elec_Today[DRS.myElectrical.Elec_Type.IndexOf(Enum_Elec_Type.Elec4)].ToString();
                }
            }
            else if (DRS.myStations >= Enum_Stations.Tunnel1)
            {
                // Tunnel stations hold only CO12 to CO16 in their construction lists.
                txtMTBM.Value = DRS.myConstruction.Con_Today[DRS.myConstruction.Con_Type.IndexOf(Enum_Con_Type.CO12)].ToString();
                txtMCage.Value = DRS.myConstruction.Con_Today[DRS.myConstruction.Con_Type.IndexOf(Enum_Con_Type.CO13)].ToString();
                txtMTravers.Value = DRS.myConstruction.Con_Today[DRS.myConstruction.Con_Type.IndexOf(Enum_Con_Type.CO14)].ToString();
                txtMSegment.Value = DRS.myConstruction.Con_Today[DRS.myConstruction.Con_Type.IndexOf(Enum_Con_Type.CO15)].ToString();
                txtMBeton.Value = DRS.myConstruction.Con_Today[DRS.myConstruction.Con_Type.IndexOf(Enum_Con_Type.CO16)].ToString();
            }
            
            // The description is restored from the station's single work-description record.
            txtDesc.Text= DRS.myWorkDescription.Description;
        }

        /// <summary>
        /// Loads the station report, sets it to Confirmed and writes only the station record, then
        /// redirects for a fresh GET. From then on Page_Load opens the report read-only and
        /// StationStatusLoader counts it as confirmed.
        /// </summary>
        public void Confirmation(string DRID,Enum_Stations myStation)
        {
            DailyReport_Station mDRS = new DailyReport_Station(DRID, myStation);
            mDRS.myStation.DR_Status = Enum_DR_Status.Confirmed;
            mDRS.myStation.iAddUpdate();

            Response.Redirect("DailyReport_Management.aspx");
        }
        
        /// <summary>
        /// Locks a report whose status is not Registered. Browsers do not post disabled inputs, so
        /// these fields send no values while the form is locked. The txtM tunnel inputs are not in
        /// this list.
        /// </summary>
        public void DisableForm()
        {
            txtHRGH.Disabled = true;
            txtHRP.Disabled = true;
            txtMatArm.Disabled = true;
            txtMatAyegh.Disabled = true;
            txtMatBeton.Disabled = true;
            txtMatSiman.Disabled = true;
            txtEqBatching.Disabled = true;
            txtEqBil.Disabled = true;
            txtEqBoldozer.Disabled = true;
            txtEqCompressi.Disabled = true;
            txtEqCompressor.Disabled = true;
            txtEqDoorbin.Disabled = true;
            txtEqGhaleb.Disabled = true;
            txtEqJaresaghil.Disabled = true;
            txtEqLoader.Disabled = true;
            txtEqMixer.Disabled = true;
            txtEqPompBeton.Disabled = true;
            txtEqPompKafkesh.Disabled = true;
            txtEqTower.Disabled = true;
            txtConArmator.Disabled = true;
            txtConAsfalt.Disabled = true;
            txtConAyeghkari.Disabled = true;
            txtConBackfill.Disabled = true;
            txtConBetonMegr.Disabled = true;
            txtConBetonSazei.Disabled = true;
            txtConEsterat.Disabled = true;
            txtConGhalebbandi.Disabled = true;
            txtConHaffari.Disabled = true;
            txtConKhakbardari.Disabled = true;
            txtConShatkerit.Disabled = true;
            txtNKCeramik.Disabled = true;
            txtNKDivar.Disabled = true;
            txtNKRang.Disabled = true;
            txtNKSaghf.Disabled = true;
            txtNKShasiKeshi.Disabled = true;
            txtNKWallPost.Disabled = true;
            txtMechCanal.Disabled = true;
            txtMechGutter.Disabled = true;
            txtMechLoole.Disabled = true;
            txtMechSupport.Disabled = true;
            txtElecCable.Disabled = true;
            txtElecLoole.Disabled = true;
            txtElecSini.Disabled = true;
            txtElecSupport.Disabled = true;
            // txtDesc is a server TextBox, so it is locked through Enabled rather than the
            // Disabled attribute used by the HTML inputs.
            txtDesc.Enabled = false;
            btnClearForm.Disabled = true;
            btnSaveForm.Disabled = true;
            btnVerify.Disabled = true;
        }

        /// <summary>
        /// Re-opens the same inputs and the save and clear buttons for a Registered report;
        /// btnVerify keeps whatever state it already had.
        /// </summary>
        public void EnableForm()
        {
            txtHRGH.Disabled = false;
            txtHRP.Disabled = false;
            txtMatArm.Disabled = false;
            txtMatAyegh.Disabled = false;
            txtMatBeton.Disabled = false;
            txtMatSiman.Disabled = false;
            txtEqBatching.Disabled = false;
            txtEqBil.Disabled = false;
            txtEqBoldozer.Disabled = false;
            txtEqCompressi.Disabled = false;
            txtEqCompressor.Disabled = false;
            txtEqDoorbin.Disabled = false;
            txtEqGhaleb.Disabled = false;
            txtEqJaresaghil.Disabled = false;
            txtEqLoader.Disabled = false;
            txtEqMixer.Disabled = false;
            txtEqPompBeton.Disabled = false;
            txtEqPompKafkesh.Disabled = false;
            txtEqTower.Disabled = false;
            txtConArmator.Disabled = false;
            txtConAsfalt.Disabled = false;
            txtConAyeghkari.Disabled = false;
            txtConBackfill.Disabled = false;
            txtConBetonMegr.Disabled = false;
            txtConBetonSazei.Disabled = false;
            txtConEsterat.Disabled = false;
            txtConGhalebbandi.Disabled = false;
            txtConHaffari.Disabled = false;
            txtConKhakbardari.Disabled = false;
            txtConShatkerit.Disabled = false;
            txtNKCeramik.Disabled = false;
            txtNKDivar.Disabled = false;
            txtNKRang.Disabled = false;
            txtNKSaghf.Disabled = false;
            txtNKShasiKeshi.Disabled = false;
            txtNKWallPost.Disabled = false;
            txtMechCanal.Disabled = false;
            txtMechGutter.Disabled = false;
            txtMechLoole.Disabled = false;
            txtMechSupport.Disabled = false;
            txtElecCable.Disabled = false;
            txtElecLoole.Disabled = false;
            txtElecSini.Disabled = false;
            txtElecSupport.Disabled = false;
            txtDesc.Enabled = true;
            btnClearForm.Disabled = false;
            btnSaveForm.Disabled = false;
        }
    }
}
