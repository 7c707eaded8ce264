/*
 * A page whose load and button handlers are empty, so its requests get only standard page
 * processing.
 */
using System;

using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Project_Management_Information_System1._0
{
    public partial class Financial_Resources_Management : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            
        }
    }
}
