/*
 * Shows one panorama tour chosen by the Id query value, for a signed-in session. It fills public
 * strings that the markup emits: the picture file and size, a small station map of camera icons
 * linking to the other tours there, image-map areas for the tour's links, and next/previous links
 * between tours that share the same position ID. All values are computed in Page_Load, so they
 * exist only when Id names an existing tour.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using System.Web.UI.WebControls;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web;



namespace Project_Management_Information_System1._0
{
    public class VTViewer : System.Web.UI.Page
    {
        public string filename;
        public string pagetitle;
        public string picwidth;
        public string picheight;
        public string LinksContent;
        public string NavigatorsContent;
        public string NavMap;
        public SharedInfo SI;
        protected HtmlForm form1;
        protected HtmlImage imgNavigation;
        protected HtmlAnchor lnkLeftP1;
        protected HtmlAnchor lnkRightP1;
        protected void Page_Load(object sender, EventArgs e)
        {
            // Without a SharedInfo in session the user is sent to Login. Otherwise SI supplies the
            // user name for the log entry below.
            if (Session["SI"] == null)
            {
                Response.Redirect("Login.aspx");
            }
            else
            {
                SI = (SharedInfo)Session["SI"];
            }

            if (!string.IsNullOrEmpty(Request.QueryString["Id"]))
            {
                string Id = Request.QueryString["Id"].ToString();
                VirtualTourClass VTC = new VirtualTourClass(Id);
                // The constructor is given the raw Id. A tour counts as found only when it fills
                // VT_ID, and otherwise every public string stays null.
                if (VTC.VT_ID != "" && VTC.VT_ID != null)
                {
                    filename = VTC.FileName;
                    pagetitle = "ایستگاه " + VTC.VT_Station.ToString() + " - " + VTC.Title;
                    NavMap = "images/Stations/"+VTC.VT_Station.ToString()+".jpg";
                    imgNavigation.Src = NavMap;
                    // Each successful view adds a log entry with the user name and the current
                    // time.
                    Log_Class.Log(SI.User_Name, DateTime.Now, Parts_enum.شفاف_سازی, Activity_enum.مشاهده);
                    picheight = "700";
                    // Height is fixed at 700 and width keeps the stored aspect ratio, doubled. For
                    // example, File_WH 4000x2000 gives 2.0 * 700 * 2 = 2800.
                    picwidth = ((int)(((double)VTC.File_WH[0] / (double)VTC.File_WH[1]) * 700 * 2)).ToString();
                    //get all same station vts for NaviagtorsContent
                    List<VirtualTourClass> VTCs1 = VirtualTourClass.LoadVTsLatest(VTC.VT_Station);
                    NavigatorsContent = "";
                    foreach (VirtualTourClass VT in VTCs1)
                    {
                        // The navigator map is 300x200. The current tour's 25px icon is shifted
                        // 7px, and other tours get 14px icons shifted 2px.
                        string left = ((int)(VT.VT_Position[0] * 300) - 7).ToString();
                        string top = ((int)(VT.VT_Position[1] * 200) - 7).ToString();
                        if (VT.VT_ID == VTC.VT_ID)
                        {
                            NavigatorsContent += "<a href=\"VTViewer.aspx?id=" + VT.VT_ID + "\" style=\"position:absolute; z-index:99999999; left:" + left + "px; top:" + top + "px;\"><img src=\"images/Camera.png\" style=\"width:25px; height:25px;\"></img></a>";
                        }
                        else
                        {
                            left = ((int)(VT.VT_Position[0] * 300)-2).ToString();
                            top = ((int)(VT.VT_Position[1] * 200)-2).ToString();
                            NavigatorsContent += "<a href=\"VTViewer.aspx?id=" + VT.VT_ID + "\" style=\"position:absolute; z-index:99999999; left:" + left + "px; top:" + top + "px;\"><img src=\"images/Camera.png\" style=\" width:14px; height:14px;\" ></img></a>";
                        }
                    }

                    List<VT_LinkClass> VTCs = VT_LinkClass.LoadLinksLatest(VTC.VT_ID);
                    LinksContent = "";
                    foreach (VT_LinkClass VTLC in VTCs)
                    {
                        // Coords[0] and Coords[1] are fractions scaled to the rendered picture
                        // (the top scaled by 700 * 2.5), and Coords[2] and Coords[3] are added as
                        // pixel width and height. For example, (0.1, 0.2, 50, 30) at width 2800
                        // gives the area 280,350,330,380.
                        int y1 = (int)(Convert.ToInt32(picheight) * (double)VTLC.Coords[1] * 2.5);
                        int x1 = (int)(Convert.ToInt32(picwidth) * VTLC.Coords[0]);
                        int y2 = y1 + (int)VTLC.Coords[3];
                        int x2 = x1 + (int)VTLC.Coords[2];
                        LinksContent += "<area shape=\"rect\" coords=\"" + x1 + "," + y1 + "," + x2 + "," + y2 + "\" href=\"VTViewer.aspx?Id=" + HttpUtility.HtmlAttributeEncode(VTLC.Target_ID) + "\" alt=\"" + HttpUtility.HtmlAttributeEncode(VTLC.Description) + "\" class=\"thickbox\" />";
                    }
                    //forward and backward navigation
                    List<VirtualTourClass> VTCs2 = VirtualTourClass.LoadVTByPosID(VTC.VT_PosID);
                    // RN is this tour's rank among tours sharing its VT_PosID. lnkLeftP1 always
                    // goes to RN+1 and lnkRightP1 to RN-1.
                    int icount = VTCs2.Count;
                    int irn = VTCs2.First(x => x.VT_ID == VTC.VT_ID).RN;
                    // Inside the run both links show. At rank 1 only the forward link shows, and
                    // at the last rank only the back link. When the tour stands alone, both are
                    // hidden.
                    if (irn > 1 && irn < icount)
                    {
                        lnkLeftP1.Style.Add(HtmlTextWriterStyle.Display, "block");
                        lnkRightP1.Style.Add(HtmlTextWriterStyle.Display, "block");
                        string NId = VTCs2.First(x => x.RN == irn+1).VT_ID;
                        string BId = VTCs2.First(x => x.RN == irn - 1).VT_ID;
                        lnkLeftP1.HRef = "VTViewer.aspx?Id="+NId;
                        lnkRightP1.HRef = "VTViewer.aspx?Id="+BId;
                    }
                    else if (irn == 1 && irn < icount)
                    {
                        lnkLeftP1.Style.Add(HtmlTextWriterStyle.Display, "block");
                        lnkRightP1.Style.Add(HtmlTextWriterStyle.Display, "none");
                        string NId = VTCs2.First(x => x.RN == irn + 1).VT_ID;
                        lnkLeftP1.HRef = "VTViewer.aspx?Id=" + NId;
                    }
                    else if (irn == icount && irn > 1)
                    {
                        lnkLeftP1.Style.Add(HtmlTextWriterStyle.Display, "none");
                        lnkRightP1.Style.Add(HtmlTextWriterStyle.Display, "block");
                        string BId = VTCs2.First(x => x.RN == irn - 1).VT_ID;
                        lnkRightP1.HRef = "VTViewer.aspx?Id=" + BId;
                    }
                    else
                    {
                        lnkLeftP1.Style.Add(HtmlTextWriterStyle.Display, "none");
                        lnkRightP1.Style.Add(HtmlTextWriterStyle.Display, "none");
                    }
                }
            }
        }

    }

}
