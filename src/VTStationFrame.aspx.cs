/*
 * Builds a station map with one clickable camera icon per tour position. The map image and the
 * station come from the first query-string value, and the latest tours for that station become
 * positioned HTML in LinksOnMapContent.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;

namespace Project_Management_Information_System1._0
{
    public class VTStationsFrame : System.Web.UI.Page
    {
        public string LinksOnMapContent;
        protected HtmlForm form1;
        protected HtmlImage imgMaps;

        protected void Page_Load(object sender, EventArgs e)
        {
            
            // Only the first query-string value is read, whatever its key, in the form
            // name-number. For example, "A-3" gives images/Stations/A.jpg and station 3.
            if (!string.IsNullOrEmpty(Request.QueryString[0]))
            {                
                string Station = Request.QueryString[0].ToString();
                imgMaps.Src = "images/Stations/" + Station.Split('-')[0] + ".jpg";
                List<VirtualTourClass> VTCs1 = VirtualTourClass.LoadVTsLatest((Enum_Stations)Convert.ToInt32(Station.Split('-')[1]));
                LinksOnMapContent = "";
                foreach (VirtualTourClass VT in VTCs1)
                {
                    // VT_Position holds fractions of a 500x400 map, shifted 10px so the 25px icon
                    // sits near the point. For example, (0.5, 0.25) gives left 240 and top 90.
                    string left = ((int)(VT.VT_Position[0] * 500) - 10).ToString();
                    string top = ((int)(VT.VT_Position[1] * 400) - 10).ToString();
                    // Values are JavaScript-encoded for the single-quoted call, then
                    // attribute-encoded because that call sits inside a double-quoted onclick.
                    LinksOnMapContent += "<span onclick=\"javascript:VT_SetTarget1('" + HttpUtility.HtmlAttributeEncode(HttpUtility.JavaScriptStringEncode(VT.Title)) + "','" + HttpUtility.HtmlAttributeEncode(HttpUtility.JavaScriptStringEncode(VT.VT_PosID)) + "')\" style=\"position:absolute; cursor:pointer; z-index:10; left:" + left + "px; top:" + top + "px;\"><img id=\"C_" + HttpUtility.HtmlAttributeEncode(VT.VT_PosID) + "\" name=\"ExtantPos\" src=\"images/Camera.png\" style=\"width:25px; height:25px;\" ></img></span>";
                }

            }
        }
    }
}
