/*
 * Master page that shows the signed-in user's full name from the session's SharedInfo. Its logout
 * button logs the event, drops the session entry, expires the login cookie and returns to the
 * login page.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;

namespace Project_Management_Information_System1._0
{
    public partial class UserMasterLayout : System.Web.UI.MasterPage
    {
        public string User_Name;
        protected void Page_Load(object sender, EventArgs e)
        {
            // With no "SI" entry in the session, x is null and reading its name throws.
            SharedInfo x = (SharedInfo)Session["SI"];
            User_Name = x.User_FullName;
        }

        protected void btnLogout_Click(object sender, EventArgs e)
        {
            SharedInfo x = (SharedInfo)Session["SI"];
            Log_Class.Log(x.User_Name, DateTime.Now, Parts_enum.Logout, Activity_enum.Logout);
            Session.Remove("SI");

            if (Request.Cookies["PMIS_Login"] != null)
            {
                // A cookie with the same name and a past expiry date makes the browser discard the
                // stored one.
                HttpCookie expiredCookie = new HttpCookie("PMIS_Login");
                expiredCookie.Expires = DateTime.Now.AddDays(-1);
                Response.Cookies.Add(expiredCookie);
            }
            Response.Redirect("~/Login.aspx");
        }
    }
}
