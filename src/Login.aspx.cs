/*
 * Signs users in. Credentials are checked through Users_Class.LoadUser, and a SharedInfo holding
 * the user's name and per-module access levels is stored in Session["SI"], where other pages check
 * it. An optional cookie remembers the user code, and the browser is then sent to a validated
 * return URL or to the dashboard. Visitors who already have that session object skip the form.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace Project_Management_Information_System1._0
{
    public class Login : System.Web.UI.Page
    {
        protected TextBox txtUserName;
        protected TextBox txtPass;
        protected HtmlInputCheckBox chkrememberme;
        protected Button Button1;
        protected Label lblErr;

        protected void Page_Load(object sender, EventArgs e)
        {
            SharedInfo SI = (SharedInfo)Session["SI"];
            if (SI != null)
                Response.Redirect("Dashboard.aspx");
        }

        protected void btnLogin_Click(object sender, EventArgs e)
        {
            Users_Class UC = Users_Class.LoadUser(txtUserName.Text, txtPass.Text);
            // LoadUser signals wrong credentials by returning a user whose User_Code is null.
            if (UC.User_Code != null)
            {
                LoadUserData(UC);
                if (chkrememberme.Checked == true)
                {
                    // The remember-me cookie carries the user code and expires ten days after
                    // sign-in.
                    Response.Cookies["PMIS_Login"].Value = UC.User_Code;
                    Response.Cookies["PMIS_Login"].Expires = DateTime.Now.AddDays(10);
                }
                // The return URL is followed only when IsLocalUrl accepts it.
                if (!String.IsNullOrEmpty(Request.QueryString["return"]) && IsLocalUrl(Request.QueryString["return"]))
                {
                    Response.Redirect(Request.QueryString["return"]);
                }
                else
                {
                    Response.Redirect("Dashboard.aspx");
                }
            }
            else
            {
                lblErr.Text = "نام کاربری و یا رمز عبور صحیح نمی باشد.";
                lblErr.Visible = true;
            }
        }

        private static bool IsLocalUrl(string url)
        {
            foreach (char c in url)
            {
                // && binds before ||, so any control character, or any whitespace other than a
                // plain space, rejects the URL.
                if (Char.IsControl(c) || Char.IsWhiteSpace(c) && c != ' ')
                    return false;
            }
            string path = url.StartsWith("~/") ? url.Substring(1) : url;
            if (path.StartsWith("//") || path.StartsWith("/\\") || path.StartsWith("\\"))
                return false;
            if (path.StartsWith("/"))
                return true;
            int colon = path.IndexOf(':');
            if (colon < 0)
                return true;
            int sep = path.IndexOfAny(new[] { '/', '?', '#' });
            return sep >= 0 && sep < colon;
        }

        public void LoadUserData(Users_Class UC)
        {
            SharedInfo SI = new SharedInfo();
            SI.User_FullName = UC.F_Name + ' ' + UC.L_Name;
            SI.User_Name = UC.User_Name;
            Log_Class.Log(UC.User_Name, DateTime.Now, Parts_enum.Login_Module,
            Activity_enum.EnterPage);
            SI.DashBoard = UC.DashBoard_Mng;
            SI.Equipment = UC.EQ_Mng;
            SI.Finance = UC.Financial_Mng;
            SI.Human_Resource = UC.HR_Mng;
            SI.Project_Progress = UC.Progress_Mng;
            SI.Setting = UC.Setting_Mng;
            SI.Statement_J = UC.Statements_Mng;
            // Both statement modules take their level from Statements_Mng.
            SI.Statement_M = UC.Statements_Mng;
            SI.TarazJari = UC.TarazJari_Mng;
            SI.Users = UC.User_Mng;
            SI.DailyReport = UC.DailyReport_Mng;
            SI.ExtraAccessOption = UC.ExtraOptionAccess;
            SI.VirtualTour = UC.VirtualTour_Mng;
            Session["SI"] = SI;
        }
    }
}
