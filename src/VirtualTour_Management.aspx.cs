/*
 * Admin page for panorama tours and their hotspot links. Every request rebuilds the full tour
 * table. On a first load the m query value picks an action on id: delete a tour, delete a link,
 * make a tour its station's default, or enter settings mode, which fills the station map and link
 * list. Button handlers create a tour from an uploaded image or add a link to the tour in the
 * query string. Each one then redirects back to the bare page, so a refresh does not repeat the
 * action.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using System.Data;
using System.Drawing;
using System.Web;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Project_Management_Information_System1._0;


namespace Project_Management_Information_System1._0
{
    public class VirtualTour_Management : System.Web.UI.Page
    {
        /// <summary>
        /// Fields below feed the markup. IsSetting turns on the settings view, and the content
        /// strings hold pre-built HTML.
        /// </summary>
        public SharedInfo SI;
        public string TourListContent;
        public bool IsSetting;
        public string LinksOnMapContent;
        public string ListOfLinksContent;
        protected HtmlImage imgPic;
        protected HtmlInputText txtLTop;
        protected HtmlInputText txtLLeft;
        protected HtmlInputText txtLWidth;
        protected HtmlInputText txtLHeight;
        protected HtmlInputText txtlTarget;
        protected HtmlInputText txtlTargetID;
        protected HtmlImage imgLMap;
        protected Button btnCancle;
        protected Button btnAddLink;
        protected HtmlSelect dpStationsCreat1;
        protected HtmlInputText txtCreatDate1;
        protected HtmlInputText txtCreatTitle1;
        protected HtmlTextArea txtCreatDescription1;
        protected FileUpload flFile;
        protected HtmlInputText txtTargetPosID;
        protected HtmlInputText txtmouseleft1;
        protected HtmlInputText txtmousetop1;
        protected Button btnCreate;

        protected void Page_Load(object sender, EventArgs e)
        {
            // With no session the user is sent to Login with the current URL as return target.
            // Only sessions whose VirtualTour value is 0 may stay; others go to Dashboard.
            if (Session["SI"] == null)
            {
                Response.Redirect("Login.aspx?return=" + Request.RawUrl);
            }
            else
            {
                if ((int)((SharedInfo)Session["SI"]).VirtualTour != 0)
                {
                    Response.Redirect("Dashboard.aspx");
                }
                SI = (SharedInfo)Session["SI"];
            }
            IsSetting = false;
            // The list is rebuilt on postbacks too, so the tour table stays filled after a button
            // posts back.
            FillVTList();
            if (!IsPostBack)
            {
                // Query actions run only on first load, and each one needs both m and id.
                if (!string.IsNullOrEmpty(Request.QueryString["m"]))
                {
                    string mode = Request.QueryString["m"].ToString();
                    string id = Request.QueryString["id"].ToString();
                    if (mode == "del")
                    {
                        VirtualTourClass VTC = new VirtualTourClass();
                        // The tour is deleted by id through the shared Delete on the Virtual_Tours
                        // table, and the redirect drops m and id from the URL.
                        VTC.Delete(Table_Names.Virtual_Tours, id);
                        Response.Redirect("VirtualTour_Management.aspx");
                    }
                    else if (mode == "setting")
                    {
                        IsSetting = true;
                        VirtualTourClass VTC = new VirtualTourClass(id);
                        // Settings mode shows the thumbnail, which btnCreate saves under the same
                        // FileName, over the station's map.
                        imgPic.Src = "images/panorama/thumbnail/" + VTC.FileName;
                        imgLMap.Src = "images/Stations/" + VTC.VT_Station.ToString() + ".jpg";
                        List<VirtualTourClass> VTCs1 = VirtualTourClass.LoadVTsLatest(VTC.VT_Station);
                        LinksOnMapContent = "";
                        foreach (VirtualTourClass VT in VTCs1)
                        {
                            
                            // This map is scaled 500x350 with a 10px shift. The edited tour shows
                            // as a plain 25px icon. Other tours are clickable 15px icons that pass
                            // their encoded title and position ID to VT_SetTarget.
                            string left = ((int)(VT.VT_Position[0] * 500) - 10).ToString();
                            string top = ((int)(VT.VT_Position[1] * 350) - 10).ToString();
                            if (VT.VT_ID == VTC.VT_ID)
                                LinksOnMapContent += "<img src=\"images/Camera.png\" style=\"width:25px; height:25px;position:absolute; z-index:10; left:" + left + "px; top:" + top + "px;\"></img>";
                            else
                                LinksOnMapContent += "<span onclick=\"javascript:VT_SetTarget('" + HttpUtility.HtmlAttributeEncode(HttpUtility.JavaScriptStringEncode(VT.Title)) + "','" + HttpUtility.HtmlAttributeEncode(HttpUtility.JavaScriptStringEncode(VT.VT_PosID)) + "')\" style=\"position:absolute; cursor:pointer; z-index:10; left:" + left + "px; top:" + top + "px;\"><img src=\"images/Camera.png\" style=\"width:15px; height:15px;\" ></img></span>";
                        }
                        // Each stored link of the tour becomes a table row. It shows its four
                        // Coords joined by colons, a viewer link to the target, and a delete link
                        // using m=ldel with the link's WVT_ID.
                        List<VT_LinkClass> VTLCs1 = VT_LinkClass.LoadLinks(VTC.VT_ID);
                        ListOfLinksContent = "";
                        foreach (var VTLC in VTLCs1)
                        {
                            string coords = VTLC.Coords[0].ToString() + ":" + VTLC.Coords[1].ToString() + ":" + VTLC.Coords[2].ToString() + ":" + VTLC.Coords[3].ToString();
                            ListOfLinksContent += "<tr><td>" + HttpUtility.HtmlEncode(VTLC.Description) + "</td><td>" + coords + "</td><td><a href=\"VTViewer.aspx?id=" + HttpUtility.HtmlAttributeEncode(VTLC.Target_ID) + "\"><span class=\"glyphicon glyphicon-picture\"></span></a></td><td><a href=\"VirtualTour_Management.aspx?m=ldel&id=" + VTLC.WVT_ID + "\"><span class=\"glyphicon glyphicon-trash\"></span></a></td></tr>";
                        }
                    }
                    else if (mode == "ldel")
                    {
                        VT_LinkClass VTLC = new VT_LinkClass();
                        VTLC.Delete(Table_Names.VT_Link, id);
                        Response.Redirect("VirtualTour_Management.aspx");
                    }
                    else if (mode == "default") {
                        VirtualTourClass VTC = new VirtualTourClass(id);
                        using (SqlConnection conn = new SqlConnection(DB_BaseClass.ConnectionStringStr))
                        {
                            conn.Open();
                            // All tours of the same station are cleared first, then this one is
                            // saved with IsDefault 1. This order leaves the chosen tour as the
                            // station's only default.
                            string SQLStr = "UPDATE [dbo].[VirtualTours] SET [IsDefault] = 0 WHERE Station_ID = " + ((int)VTC.VT_Station).ToString();
                            SqlCommand cmd = new SqlCommand(SQLStr, conn);
                            cmd.ExecuteNonQuery();
                            conn.Close();
                        }
                        VTC.IsDefault = 1;
                        // The full record is written back in the fixed field order that btnCreate
                        // uses. Position and size are joined with '!', the separator btnCreate
                        // splits on when it reads positions.
                        VTC.AddUpdate(Table_Names.Virtual_Tours, new string[]{
                                                                        VTC.VT_ID,
                                                                        VTC.FileName,
                                                                        VTC.Title,
                                                                        VTC.Description,
                                                                        ((int)VTC.VT_Station).ToString(),
                                                                        VTC.VT_Date,
                                                                        VTC.VT_Position[0].ToString() + "!" + VTC.VT_Position[1].ToString(),
                                                                        ((int)VTC.VT_Status).ToString(),//ENUM_VT_Status
                                                                        VTC.File_WH[0].ToString() + "!" + VTC.File_WH[1].ToString(),
                                                                        VTC.IsDefault.ToString(),
                                                                        VTC.VT_PosID.ToString()
                                                                        });
                        Response.Redirect("VirtualTour_Management.aspx");
                    }
                }
            }
        }

        public void FillVTList()
        {
            // All tours are loaded, grouped by station, newest first within each station. VT_Date
            // is compared as a string of ticks.
            List<VirtualTourClass> VTCs = VirtualTourClass.LoadVTs(null).OrderBy(v => v.VT_Station).ThenByDescending(v => v.VT_Date).ToList();
            TourListContent = "";
            foreach (VirtualTourClass VT in VTCs)
            {
                // VT_Date holds DateTime ticks as text, so it converts straight back to a date for
                // display.
                DateTime dt = new DateTime(Convert.ToInt64(VT.VT_Date));
                string tdd;
                // Non-default tours get a link that runs the default action. The current default
                // only shows an open-eye icon.
                if (VT.IsDefault == 0)
                {
                    tdd = "<td><a class=\"btn btn-link\" href=\"VirtualTour_Management.aspx?m=default&id=" + VT.VT_ID + " \"><span class=\"glyphicon glyphicon-eye-close\"></span></a></td>";
                }
                else
                {
                    tdd = "<td><span class=\"glyphicon glyphicon-eye-open\"></span></td>";
                }

               TourListContent += "<tr><td>" + dt.ToShortDateString() + "</td><td>" + HttpUtility.HtmlEncode(VT.Title) + "</td><td>" + VT.VT_Station.ToString() + "</td>" + tdd + "<td><a class=\"btn btn-link\" href=\"VirtualTour_Management.aspx?m=setting&id=" + VT.VT_ID + " \"><span class=\"glyphicon glyphicon-cog\"></span></a></td><td><a target=\"_blank\" class=\"btn btn-link\" href=\"VTViewer.aspx?id=" + VT.VT_ID + " \"><span class=\"glyphicon glyphicon-picture\"></span></a></td><td><a class=\"btn btn-link\" href=\"VirtualTour_Management.aspx?m=del&id=" + VT.VT_ID + " \"><span class=\"glyphicon glyphicon-trash\"></span></a></td></tr>";
            }
        }

        /// <summary>
        /// Builds list items for station values 1 through 12. Each item's text is the enum name and
        /// its value the number.
        /// </summary>
        public List<ListItem> FillStationList()
        {
            List<ListItem> ListN = new List<ListItem>();
            for (int i = 1; i < 13; i++)
            {
                ListN.Add(new ListItem(((Enum_Stations)i).ToString(), i.ToString()));
            }
            return (ListN);
        }

        protected void btnCreate_Click(object sender, EventArgs e)
        {
            // The new tour's ID is the current tick count, which also names the image file.
            VirtualTourClass VTC = new VirtualTourClass();
            VTC.VT_ID = DateTime.Now.Ticks.ToString();
            // The date text is split on '/' and its parts read as year, month and day in that
            // order. It is stored as ticks, matching how FillVTList reads it back.
            string[] VT_M = txtCreatDate1.Value.Split('/');
            DateTime VT_D = new DateTime(Convert.ToInt32(VT_M[0]), Convert.ToInt32(VT_M[1]), Convert.ToInt32(VT_M[2]));
            VTC.VT_Date = VT_D.Ticks.ToString();
            // Only the integer after the first '-' in the selected station value is used.
            VTC.VT_Station = (Enum_Stations)Convert.ToInt32(dpStationsCreat1.Value.Split('-')[1]);
            VTC.Title = txtCreatTitle1.Value;
            // Files are grouped in a folder named after the station, below both images/panorama
            // and its thumbnail folder.
            VTC.FileName = VTC.VT_Station.ToString() + "/" + VTC.VT_ID + ".jpg";
            VTC.Description = txtCreatDescription1.Value;
            VTC.VT_Status = ENUM_VT_Status.To_Do;
            // With no target position, the tour starts its own position from the clicked map
            // fractions, and its position ID equals its own ID.
            if (txtTargetPosID.Value == "")
            { //init vtposition value for a new tour
                VTC.VT_Position = new decimal[2];
                VTC.VT_Position[0] = Convert.ToDecimal(txtmouseleft1.Value);
                VTC.VT_Position[1] = Convert.ToDecimal(txtmousetop1.Value);
                VTC.VT_PosID = VTC.VT_ID;
            }
            else //init vtposition and vt_posID for a tour to make a new position
            using (SqlConnection conn = new SqlConnection(DB_BaseClass.ConnectionStringStr))
            {
                conn.Open();
                string SQLStr = "SELECT VT_Position FROM [dbo].[VirtualTours] WHERE VT_PosID = @VT_PosID";
                SqlDataAdapter da = new SqlDataAdapter(SQLStr, conn);
                da.SelectCommand.Parameters.AddWithValue("@VT_PosID", txtTargetPosID.Value);
                DataTable dt = new DataTable();
                da.Fill(dt);
                if (dt.Rows.Count > 0)
                {
                    string[] tmpv = dt.Rows[0][0].ToString().Split('!');
                    VTC.VT_Position = new decimal[2];
                    VTC.VT_Position[0] = Convert.ToDecimal(tmpv[0]);
                    VTC.VT_Position[1] = Convert.ToDecimal(tmpv[1]);
                    VTC.VT_PosID = txtTargetPosID.Value;
                }
                conn.Close();
            }
            // The upload stream is read twice, with its position reset to 0 in between. One image
            // keeps the original size for File_WH, and the other is shrunk for the thumbnail.
            System.Drawing.Image image = System.Drawing.Image.FromStream(flFile.PostedFile.InputStream);
            flFile.PostedFile.InputStream.Position = 0;
            System.Drawing.Image img = System.Drawing.Image.FromStream(flFile.PostedFile.InputStream);
            // The box is 1000 wide, with height set by the original ratio. A 4000x2000 upload
            // gives a 1000x500 thumbnail, and smaller images are kept as they are.
            img = ResizeImage(img, 1000, (int)(1000 * image.PhysicalDimension.Height / image.PhysicalDimension.Width));
            VTC.File_WH = new decimal[2];
            // File_WH stores the original dimensions, which the viewer uses to size the panorama.
            VTC.File_WH[0] = Convert.ToDecimal(image.PhysicalDimension.Width);
            VTC.File_WH[1] = Convert.ToDecimal(image.PhysicalDimension.Height);
            flFile.SaveAs(MapPath("images/panorama/" + VTC.FileName));
            img.Save(MapPath("images/panorama/thumbnail/") + VTC.FileName);
            image.Dispose(); img.Dispose();
            // Fields go in this order: ID, file, title, description, station number, date ticks,
            // "x!y" position, status number, "w!h" size, IsDefault, position ID. The default
            // action writes the same order.
            VTC.AddUpdate(Table_Names.Virtual_Tours, new string[]{
                                                            VTC.VT_ID,
                                                            VTC.FileName,
                                                            VTC.Title,
                                                            VTC.Description,
                                                            ((int)VTC.VT_Station).ToString(),
                                                            VTC.VT_Date,
                                                            VTC.VT_Position[0].ToString() + "!" + VTC.VT_Position[1].ToString(),
                                                            ((int)VTC.VT_Status).ToString(),//ENUM_VT_Status
                                                            VTC.File_WH[0].ToString()+"!"+VTC.File_WH[1].ToString(),
                                                            VTC.IsDefault.ToString(),
                                                            VTC.VT_PosID.ToString()
            });
            Response.Redirect("VirtualTour_Management.aspx");
        }

        /// <summary>
        /// Matches the shape of an Image.GetThumbnailImageAbort callback and always returns false,
        /// so it never asks to abort.
        /// </summary>
        public bool ThumbnailCallback()
        {
            return false;
        }


        protected void btnCancle_Click(object sender, EventArgs e)
        {
            // Redirects to the bare page, which leaves settings mode and drops the query string.
            Response.Redirect("VirtualTour_Management.aspx");
        }

        protected void btnAddLink_Click(object sender, EventArgs e)
        {
            //add temp form value to database
            VT_LinkClass VTLC = new VT_LinkClass();
            // Link IDs are tick counts. The owning tour comes from the id query value, so this
            // button only works while the page has id in its URL.
            VTLC.WVT_ID = DateTime.Now.Ticks.ToString();
            VTLC.VT_ID = Request.QueryString["id"].ToString();
            VTLC.Target_ID = txtlTargetID.Value;
            VTLC.Description = txtlTarget.Value;
            VTLC.Coords = new decimal[4];
            // Coords are left, top, width, height. The viewer treats left and top as fractions of
            // the picture and width and height as pixels.
            VTLC.Coords[0] = Convert.ToDecimal(txtLLeft.Value);
            VTLC.Coords[1] = Convert.ToDecimal(txtLTop.Value);
            VTLC.Coords[2] = Convert.ToDecimal(txtLWidth.Value);
            VTLC.Coords[3] = Convert.ToDecimal(txtLHeight.Value);
            // The four values are joined with '!' for storage, in the same order as the Coords
            // array.
            string Coords = VTLC.Coords[0].ToString() + "!" + VTLC.Coords[1].ToString() + "!" + VTLC.Coords[2].ToString() + "!" + VTLC.Coords[3].ToString();
            VTLC.AddUpdate(Table_Names.VT_Link, new string[]{
                                                            VTLC.WVT_ID,
                                                            VTLC.VT_ID,
                                                            Coords,
                                                            VTLC.Description,
                                                            VTLC.Target_ID
            });
            Response.Redirect("VirtualTour_Management.aspx");
        }

        private System.Drawing.Image ResizeImage(System.Drawing.Image img, int maxWidth, int maxHeight)
        {

            // An image smaller than the box in both directions is returned as is, and the caller
            // gets the same object back.
            if (img.Height < maxHeight && img.Width < maxWidth)
                return img;

            // Otherwise the input image is disposed here, and the caller owns the new bitmap it
            // receives instead.
            using (img)
            {
                Double xRatio = (double)img.Width / maxWidth;
                Double yRatio = (double)img.Height / maxHeight;
                // The larger ratio keeps the result inside both limits with the aspect ratio
                // unchanged. For example, 2000x1500 into 1000x500 gives ratios 2 and 3, so the
                // result is 666x500.
                Double ratio = Math.Max(xRatio, yRatio);
                int newWidth = (int)Math.Floor(img.Width / ratio);
                int newHeight = (int)Math.Floor(img.Height / ratio);
                // A transparent 32-bit ARGB canvas is cleared first, then the whole source is
                // drawn scaled onto it.
                Bitmap cpy = new Bitmap(newWidth, newHeight, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                using (Graphics gr = Graphics.FromImage(cpy))
                {
                    gr.Clear(Color.Transparent);

                    // This is said to give best quality when resizing images
                    gr.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;

                    gr.DrawImage(img,
                        new Rectangle(0, 0, newWidth, newHeight),
                        new Rectangle(0, 0, img.Width, img.Height),
                        GraphicsUnit.Pixel);
                }
                return cpy;
            }
        }
    }
}
