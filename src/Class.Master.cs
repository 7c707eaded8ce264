/*
 * Master page with a head placeholder, a main content placeholder and an empty load handler.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;

namespace Project_Management_Information_System1._0
{
    public partial class Class : System.Web.UI.MasterPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
