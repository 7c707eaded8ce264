/*
 * Code-behind for the not-found error page. Page_Load does nothing, so the page renders its markup
 * unchanged.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;

namespace Project_Management_Information_System1._0.Error_Pages
{
    public class _404 : System.Web.UI.Page
    {
        protected HtmlForm form1;

        protected void Page_Load(object sender, EventArgs e)
        {
            
        }
    }
}
