/*
 * Sends visitors without a session to Login.aspx. When an Id query value is given, the page maps
 * it to a station, looks up that station's default PID and redirects to VTViewer.aspx with it.
 */
using System;



namespace Project_Management_Information_System1._0
{
    public partial class Virtual_Tour : System.Web.UI.Page
    {
        public SharedInfo SI = new SharedInfo();
        public string MapAreas;   
        protected void Page_Load(object sender, EventArgs e)
        {

            if (Session["SI"] == null)
            {
                Response.Redirect("Login.aspx");
            }
            else
            {
                SI = (SharedInfo)Session["SI"];
            }

            if (!String.IsNullOrEmpty(Request.QueryString["Id"]))
            {
                // A non-numeric Id makes Convert.ToInt32 throw.
                Enum_Stations Station1 = (Enum_Stations)Convert.ToInt32(Request.QueryString["Id"]);
                string NewPID = VirtualTourClass.GetDefaultPID(Station1);
                Response.Redirect("VTViewer.aspx?Id=" + NewPID);
            }
        }
    }
}
