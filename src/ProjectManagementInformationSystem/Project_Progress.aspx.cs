/*
 * Shows the project's physical and financial progress over time and lets users edit the values for
 * one period. Page_Load reads every Progress row ordered by TDate. On first load only, it fills
 * the two period dropdowns. On every request it rebuilds PPContent with one span per row, then
 * registers a startup call to PP_Phys_SCurve(0, 4). The dropdown change handlers load the chosen
 * period's stored values through Progress_Class into the textboxes. The save handlers write them
 * back and rerun Page_Load. Access comes from the SharedInfo held in the session.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using System.Data;

namespace ProjectManagementInformationSystem
{
    public class Project_Progress : System.Web.UI.Page
    {
        public string NavContent;
        /// <summary>
        /// Reset to empty on each Page_Load, then given one span per Progress row, with id "PP_"
        /// plus the row index.
        /// </summary>
        public string PPContent;
        public SharedInfo SessionInfo;

        protected DropDownList dpPhDates;
        protected DropDownList dpPhType;
        protected TextBox txtPhSch;
        protected TextBox txtPhActual;
        protected System.Web.UI.HtmlControls.HtmlButton btnPhSave;
        protected DropDownList dpFDates;
        protected DropDownList dpFType;
        protected TextBox txtFSch;
        protected TextBox txtFActual;
        protected System.Web.UI.HtmlControls.HtmlButton btnFSave;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["SI"] == null) { 
                 Response.Redirect("~/Login.aspx?return=" + Request.RawUrl);
            }
            else
            {
                SessionInfo = (SharedInfo)Session["SI"];
                // A user whose Project_Progress access is DisAccess is sent to the dashboard.
                if (SessionInfo.Project_Progress == Access_Type.DisAccess) { 
                    Response.Redirect("~/DashBoard.aspx");
                }
            }




            SqlConnection conn = new SqlConnection(DB_BaseClass.ConnectionStringStr);
            conn.Open();
            // SELECT * means columns are read by position: 0 is the row code, 1 is the TDate text,
            // and 2 to 5 are four fractional values.
            string SQLStr = "SELECT * FROM [dbo].[Progress] ORDER BY TDate";
            SqlCommand cmd = new SqlCommand(SQLStr, conn);
            DataTable dt = new DataTable();
            SqlDataAdapter da = new SqlDataAdapter(cmd);
            da.Fill(dt);
            conn.Close();

            PPContent = "";

            // Filling the dropdowns only on the first request keeps the user's selection across
            // postbacks, and the view is logged only once for the same reason.
            if (!Page.IsPostBack)
            {
                Log_Class.Log(SessionInfo.User_Name, DateTime.Now,
                Parts_enum.Project_Progress, Activity_enum.Show);
                

                dpPhDates.Items.Clear();
                dpFDates.Items.Clear();
                foreach (DataRow dr in dt.Rows)
                {
                    // The label is the first seven characters of the TDate text, which for a
                    // "yyyy/MM/..." value is the year and month; shorter text throws. The item
                    // value is the row code that Progress_Class takes.
                    dpPhDates.Items.Add(new ListItem(dr[1].ToString().Substring(0, 7), dr[0].ToString()));
                    dpFDates.Items.Add(new ListItem(dr[1].ToString().Substring(0, 7), dr[0].ToString()));
                }
            }


            // This runs on postbacks too, so the spans always reflect the rows read on this
            // request.
            for (int i = 0 ; i < dt.Rows.Count; i++)
            {
                DataRow dr = dt.Rows[i];

                PPContent += "<span id=\"PP_" + i.ToString() + "\">" + GetDateStr(dr[1].ToString()) + "$" + (Convert.ToDouble(dr[2].ToString()) * 100).ToString() +
                                "$" + (Convert.ToDouble(dr[3].ToString()) * 100).ToString() +
                                "$" + (Convert.ToDouble(dr[4].ToString()) * 100).ToString() +
                                "$" + (Convert.ToDouble(dr[5].ToString()) * 100).ToString() +
                                "</span>";


            }



            // The type and empty key let only one registration per request take effect, so
            // rerunning Page_Load from a save handler does not add a second call.
            ClientScript.RegisterStartupScript(this.GetType(), "", "PP_Phys_SCurve(0, 4);", true);
        }

        protected void btnFSave_Click(object sender, EventArgs e)
        {
            Progress_Class Pc = new Progress_Class(dpFDates.SelectedValue);
            Pc.FinAct = Convert.ToDouble(txtFActual.Text);
            Pc.FinSch = Convert.ToDouble(txtFSch.Text);
            Pc.AddUpdate();
            Page_Load(sender, e);   // the curve, built before this handler ran, shows the saved values
        }

        protected void btnPhSave_Click(object sender, EventArgs e)
        {
            string sCode = dpPhDates.SelectedValue;

            Progress_Class Pc = new Progress_Class(sCode);
            // Only the physical fields are set here. Any financial values in the stored record are
            // whatever the Progress_Class constructor loaded for sCode.
            Pc.PhysAct = Convert.ToDouble(txtPhActual.Text);
            Pc.PhysSch = Convert.ToDouble(txtPhSch.Text);

            Pc.AddUpdate();
            Page_Load(sender, e);   // the curve, built before this handler ran, shows the saved values



        }

        protected void dpPhDates_Changed(object sender, EventArgs e)
        {
            string sCode = dpPhDates.SelectedValue;

            Progress_Class Pc = new Progress_Class(sCode);
            // This shows the stored values for the selected period so they can be edited and then
            // saved with btnPhSave.
            txtPhActual.Text = Pc.PhysAct.ToString();
            txtPhSch.Text = Pc.PhysSch.ToString();
        }

        protected void dpFDates_Changed(object sender, EventArgs e)
        {
            Progress_Class Pc = new Progress_Class(dpFDates.SelectedValue);
            txtFActual.Text = Pc.FinAct.ToString();
            txtFSch.Text = Pc.FinSch.ToString();
        }



        /// <summary>
        /// Splits the date on '/', looks up the month part, and returns the matching month name
        /// followed by the year without its first two characters. A four-digit year therefore keeps
        /// its last two digits. Only the padded forms "01" to "12" match, so "7" or any other text
        /// returns an empty string. A date without '/' throws when the month part is indexed.
        /// </summary>
        public string GetDateStr(string Date)
        {
            string Year = Date.Split('/')[0];
            string Month = Date.Split('/')[1];

            switch (Month)
            {
                case "01":
                    return "فروردین " + Year.Substring(2);
                case "02":
                    return "اردیبهشت " + Year.Substring(2);
                case "03":
                    return "خرداد " + Year.Substring(2);
                case "04":
                    return "تیر " + Year.Substring(2);
                case "05":
                    return "مرداد " + Year.Substring(2);
                case "06":
                    return "شهریور " + Year.Substring(2);
                case "07":
                    return "مهر " + Year.Substring(2);
                case "08":
                    return "آبان " + Year.Substring(2);
                case "09":
                    return "آذر " + Year.Substring(2);
                case "10":
                    return "دی " + Year.Substring(2);
                case "11":
                    return "بهمن " + Year.Substring(2);
                case "12":
                    return "اسفند " + Year.Substring(2);
                default:
                    return "";
            }
        }





    }


}
