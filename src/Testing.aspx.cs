/*
 * Page whose load handler does nothing, so it only renders its markup.
 */
using System;


namespace Project_Management_Information_System1._0
{
    public partial class Testing : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
