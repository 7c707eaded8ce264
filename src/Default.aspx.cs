/*
 * Serves a page with no server-side logic; its Page_Load is empty and adds nothing to the request.
 */
using System;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using PMIS_Schedule;

namespace Project_Management_Information_System1._0
{
    public partial class Default : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {


        }        
    }
}
