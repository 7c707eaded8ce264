/*
 * Application-wide event handlers, all empty except one that adds a disabled attribute to every
 * disabled list control and list item on each page.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Project_Management_Information_System1._0
{
    public class Global : System.Web.HttpApplication
    {

        protected void Application_Start(object sender, EventArgs e)
        {

        }

        protected void Session_Start(object sender, EventArgs e)
        {

        }

        protected void Application_BeginRequest(object sender, EventArgs e)
        {

        }

        protected void Application_AuthenticateRequest(object sender, EventArgs e)
        {

        }

        // Mono marks a disabled list only with the class aspNetDisabled, and a disabled list item not at all, so
        // the browser would let them be changed; here they get the disabled attribute, as IIS renders them.
        protected void Application_PreRequestHandlerExecute(object sender, EventArgs e)
        {
            // Non-page handlers are skipped, and a fresh handler is attached to each page request.
            Page page = Context.Handler as Page;
            if (page != null)
                page.SaveStateComplete += (s, a) => DisableLists(page);
        }

        /// <summary>
        /// Walks the whole control tree depth-first.
        /// </summary>
        static void DisableLists(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                ListControl list = c as ListControl;
                if (list != null)
                {
                    if (!list.Enabled)
                        list.Attributes["disabled"] = "disabled";
                    // Items are checked even when the list itself is enabled.
                    foreach (ListItem item in list.Items)
                        if (!item.Enabled)
                            item.Attributes["disabled"] = "disabled";
                }
                // Recurses into every control, lists included, so lists nested inside other
                // controls are reached.
                DisableLists(c);
            }
        }

        protected void Application_Error(object sender, EventArgs e)
        {

        }

        protected void Session_End(object sender, EventArgs e)
        {

        }

        protected void Application_End(object sender, EventArgs e)
        {

        }
    }
}
