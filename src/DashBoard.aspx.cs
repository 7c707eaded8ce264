/*
 * Shows dashboard figures to a signed-in user. Page_Load sends anyone without the session entry
 * "SI" to the login page; otherwise it keeps that session object and records a login event. It
 * then copies every figure from a new DashboardClass into the page's public string fields and adds
 * that object's script to the page.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using PMIS_Finance;

namespace Project_Management_Information_System1._0
{
    public partial class DashBoard : System.Web.UI.Page
    {
        public SharedInfo SessionInfo;
        public string HRTotal, EQTotal, CSNumber, CSRial, CSEuro, CCNumber, CCRial, CCEuro, TCNumber, TCRial,
            TCEuro, InCome, OutCome, Profit, PPPAct, PPPPlan, PPPDiff;
        protected void Page_Load(object sender, EventArgs e)
        {
            // Response.Redirect with one argument ends the response, so the log call below runs
            // only when the session entry exists.
            if (Session["SI"] == null)
            {
                Response.Redirect("Login.aspx");
            }
            else
            {
                SessionInfo = (SharedInfo)Session["SI"];
            }
            // There is no postback check, so each request to this page logs another login event.
            Log_Class.Log(SessionInfo.User_Name, DateTime.Now, Parts_enum.Not_specified, Activity_enum.Logged_In);

            LoadDashboardData();
        }

        protected void LoadDashboardData()
        {
            DashboardClass Retrieve = new DashboardClass();
            HRTotal = Retrieve.HRTotal;
            EQTotal = Retrieve.EQTotal;
            CSNumber = Retrieve.CSNumber;
            CSRial = Retrieve.CSRial;
            CSEuro = Retrieve.CSEuro;
            CCNumber = Retrieve.CCNumber;
            CCRial = Retrieve.CCRial;
            CCEuro = Retrieve.CCEuro;
            TCNumber = Retrieve.TCNumber;
            TCRial = Retrieve.TCRial;
            TCEuro = Retrieve.TCEuro;
            InCome = Retrieve.InCome;
            OutCome = Retrieve.OutCome;
            Profit = Retrieve.Profit;
            PPPAct = Retrieve.PPPAct;
            PPPPlan = Retrieve.PPPPlan;
            PPPDiff = Retrieve.PPPDiff;

            // The final true wraps the script in script tags, so it runs when the page loads in
            // the browser.
            ClientScript.RegisterStartupScript(GetType(), "", Retrieve.JScript, true);
        }
    }
}
