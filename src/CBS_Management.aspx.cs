/*
 * Lets a user pair a work breakdown item with a finance code and store the pair as a cost record.
 * Every request without a session "SI" entry is sent to the login page with its own address as the
 * return target. The load button fills both list boxes, WBS rows from the database and codes from
 * a worksheet column, and must run before save, which reads their selections. On the first,
 * non-postback request the tree view gets one root node and several queries run into one shared
 * table.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Web.UI.WebControls;
using Project_Management_Information_System1._0;
using OfficeOpenXml;

namespace Project_Management_Information_System1._0
{
    public partial class CBS_Management : System.Web.UI.Page
    {
        /// <summary>
        /// Rebuilt on every load click; each request is served by a new page object, so the list
        /// does not carry over to a later save click.
        /// </summary>
        public List<WBS_Class> WBS_List;
        protected void Page_Load(object sender, EventArgs e)
        {
            // Response.Redirect ends the response here, so a user without a session never gets the
            // tree view built.
            if (Session["SI"] == null) { Response.Redirect("Login.aspx?return=" + Request.RawUrl); }
            if (!IsPostBack) LoadTreeView();
        }
        /// <summary>
        /// Builds and stores a CBS record from the selected WBS item and the selected finance code. Any
        /// exception, including having nothing selected, only changes the label text.
        /// </summary>
        public void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                WBS_Class W = new WBS_Class(lstItems.SelectedItem.Value);
                CBS_Class C = new CBS_Class();
                // The current tick count becomes the record code, so two saves in the same tick
                // would get the same code.
                C.Code = DateTime.Now.Ticks.ToString();
                C.Cost_Code = lstFin.SelectedValue;
                C.Description = W.Description;
                C.Last_Cost = 0;
                C.Cum_Cost = 0;
                C.WBS_ID = W.WBS_ID;
                C.CBS_Level = W.WBS_Level;
                C.AddUpdate();
                lblerr.Text = "ثبت شد";
            }
            catch (Exception)
            {
                lblerr.Text = "اشکالی در ثبت وجود دارد";
            }

        }

        public void btnload_Click(object sender, EventArgs e)
        {
            WBS_List = new List<WBS_Class>();
            lstItems.Items.Clear();
            lstFin.Items.Clear();
            DataTable dt = new DataTable();
            using SqlConnection conn = new SqlConnection(DB_BaseClass.ConnectionStringStr);
            conn.Open();
            // SELECT * puts the WBS columns first, so the count of CBS rows for each WBS item
            // arrives last, at index 6.
            string str = "SELECT * , (SELECT COUNT(*) FROM dbo.CBS T WHERE T.WBS_ID = M.WBS_ID) FROM [dbo].[WBS] M ORDER BY WBS_ID";
            SqlCommand cmd = new SqlCommand(str, conn);
            SqlDataAdapter ad = new SqlDataAdapter(cmd);
            ad.Fill(dt);

            foreach (DataRow item in dt.Rows)
            {
                // Columns are read by position; column 2 must hold integer text or Convert.ToInt32
                // throws and the handler stops.
                WBS_Class x = new WBS_Class( item[0].ToString(), item[1].ToString(), Convert.ToInt32(item[2].ToString()), item[3].ToString(), item[4].ToString(), item[5].ToString());
                x.CBS_Count = item[6].ToString();
                WBS_List.Add(x);
            }
            // Re-sorts by the WBS_ID text, so "10" comes before "9" whatever order the SQL
            // returned.
            WBS_List = WBS_List.OrderBy(x => x.WBS_ID).ToList();
            foreach (WBS_Class item in WBS_List)
            {
                ListItem l = new ListItem(item.Description + "--" + item.WBS_ID, item.WBS_ID);
                // Items with exactly one CBS record are listed but cannot be picked; a count of 0,
                // or of 2 or more, stays selectable.
                if (item.CBS_Count == "1") l.Enabled = false;
                lstItems.Items.Add(l);
            }

            FileInfo existingFile = new FileInfo("C:\\Users\\jdoe\\Desktop\\940331.xlsx");
            using ExcelPackage ep = new ExcelPackage(existingFile);
            // If no sheet has this exact name, ws is null and the first cell read throws.
            ExcelWorksheet ws = ep.Workbook.Worksheets["معین "];
            Dictionary<string, string> MoEn = new Dictionary<string, string>();

            // Reads rows 3 through 1568 of column B. An empty cell reads as an empty text.
            for (int i = 3; i < 1569; i++)
            {
                string txt = Convert.ToString(ws.Cells["B" + i].Value);
                // Only texts with the marker in their first five characters are treated as codes.
                if (txt.Substring(0, Math.Min(5, txt.Length)).Contains("کد"))
                {
                    // Removes every occurrence of the marker, not only the first, before the
                    // leading spaces are trimmed.
                    txt = txt.Replace("کد", "");
                    txt = txt.TrimStart();
                    // The first nine characters are the code, the tenth is skipped and the rest is
                    // the name. For example, "123456789 Cash" gives code "123456789" and name
                    // "Cash". A text shorter than ten characters throws and stops the handler.
                    string code = txt.Substring(0, 9);
                    string name = txt.Remove(0, 10);
                    // A repeated code keeps only its first row; MoEn is used here only to catch
                    // these repeats.
                    if (!MoEn.ContainsKey(code))
                    {
                        MoEn.Add(code, name);
                        ListItem l = new ListItem(txt, code);
                        lstFin.Items.Add(l);
                    }
                }
            }
        }


        public void LoadTreeView()
        {
            TV1.Nodes.Clear();
            DataTable dt = new DataTable();
            using SqlConnection conn = new SqlConnection(DB_BaseClass.ConnectionStringStr);
            conn.Open();
            TV1.Nodes.Add(new TreeNode("پروژه نمونه","EPC"));
            string str;
            // i starts at 2 and rises once per root node. With the single root added above it
            // reaches 3, so the level loop below queries CBS levels 3 to 5.
            int i = 2;
            foreach(TreeNode item in TV1.Nodes)
            {
                if (i < 5)
                {
                    str = "SELECT T.* FROM [dbo].[WBS] T WHERE T.Parent_ID = @Parent_ID";
                    SqlCommand cmd = new SqlCommand(str, conn);
                    cmd.Parameters.AddWithValue("@Parent_ID", item.Value);
                    SqlDataAdapter ad = new SqlDataAdapter(cmd);
                    ad.Fill(dt);
                    i++;
                }
            }
            for (; i < 6; i++)
            {
                str = "SELECT T.* FROM [dbo].[CBS] T WHERE T.CBS_Level = " + i;
                SqlCommand cmd = new SqlCommand(str, conn);
                SqlDataAdapter ad = new SqlDataAdapter(cmd);
                ad.Fill(dt);
                // Every query fills the same table, so each level's rows are added to those of
                // earlier queries and this loop walks all of them.
                foreach (DataRow row in dt.Rows)
                {
                    int j = 0;
                    List<TreeNode> node = new List<TreeNode>();
                    TreeNode tr = new TreeNode();
                }
            }
        }
    }
}
