/*
 * Shows the work breakdown structure and adds entries to it. Page_Load reads every WBS row, turns
 * the columns into parallel JavaScript arrays, and registers a startup script that passes them to
 * the client-side WBS_Generator on window load. btnAdd_Click inserts one row from the text boxes
 * and reports the result in txtErr.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;

namespace Project_Management_Information_System1._0
{
    public class WBS_Management : System.Web.UI.Page
    {
        public SharedInfo SI;
        public string WBS_Content = "";
        protected TextBox txtWBS_ID;
        protected TextBox txtParent_ID;
        protected TextBox txtWBS_Level;
        protected TextBox txtDescription;
        protected Button btnAdd;
        protected Label txtErr;

        protected void Page_Load(object sender, EventArgs e)
        {
            //check Session
            if (Session["SI"] == null)
            {
                // Without a SharedInfo in session the user is sent to Login.
                Response.Redirect("Login.aspx");
            }
            else
            {
                SI = (SharedInfo)Session["SI"];
            }
            DataTable tblWBSTable = new DataTable();
            using SqlConnection PMIS_Connection = new SqlConnection(DB_BaseClass.ConnectionStringStr);
            PMIS_Connection.Open();
            // Rows are sorted by level, then ID, so the arrays reach the script in that order.
            string selectCommand = "SELECT * FROM [dbo].[WBS] M ORDER BY WBS_Level, WBS_ID";
            SqlCommand cmd = new SqlCommand(selectCommand, PMIS_Connection);
            SqlDataAdapter da = new SqlDataAdapter(cmd);
            da.Fill(tblWBSTable);
            string WBS_ID = "var WBS_ID = new Array(";
            string WBS_Level = "var WBS_Level = new Array(";
            string WBS_ParentID = "var WBS_ParentID = new Array(";
            string WBS_Desc = "var WBS_Desc = new Array(";
            // Columns are read by position: 1 ID, 2 level, 3 description, 5 parent ID. Dots in IDs
            // become underscores in both the ID and parent arrays, so the two stay comparable.
            // Newlines in descriptions become spaces.
            for (int i = 0; i < tblWBSTable.Rows.Count; i++)
            {
                DataRow Wrow = tblWBSTable.Rows[i];
                WBS_ID += "\"" + HttpUtility.JavaScriptStringEncode(Wrow[1].ToString().Replace('.', '_')) + "\", ";
                WBS_Level += Wrow[2].ToString() + ", ";
                WBS_Desc += "\"" + HttpUtility.JavaScriptStringEncode(Wrow[3].ToString().Replace("\n", " ")) + "\", ";
                WBS_ParentID += "\"" + HttpUtility.JavaScriptStringEncode(Wrow[5].ToString().Replace('.', '_')) + "\", ";
            }
            // The trailing ", " left by the loop is cut before the closing bracket. An empty table
            // gives "new Array()".
            WBS_ID = WBS_ID.TrimEnd(',', ' ') + "); ";
            WBS_Level = WBS_Level.TrimEnd(',', ' ') + "); ";
            WBS_ParentID = WBS_ParentID.TrimEnd(',', ' ') + "); ";
            WBS_Desc = WBS_Desc.TrimEnd(',', ' ') + "); ";
            string javascript = "window.onload = function () {" + WBS_ID + WBS_Level + WBS_ParentID + WBS_Desc + " WBS_Generator(WBS_ID, WBS_ParentID, WBS_Desc);} ";
            ClientScript.RegisterStartupScript(this.GetType(), "", javascript, true);
        }

        protected void btnAdd_Click(object sender, EventArgs e)
        {
            txtErr.Text = "";
            // The new row's key is the current tick count, and the typed WBS_ID is stored next to
            // it.
            string WBS_TimeID = DateTime.Now.Ticks.ToString();
            string WBS_ID = txtWBS_ID.Text;
            string WBS_Level = txtWBS_Level.Text;
            string Des = txtDescription.Text;
            string WBS_ParentID = txtParent_ID.Text;

            //رکورد جدید ثبت می شود
            WBS_Class newrow = new WBS_Class();
            // The values go in the order key, ID, level, description, parent. A result of 1 counts
            // as success and shows a green message, and anything else shows a red one.
            int res = newrow.Insert(Table_Names.WBS, new string[] { WBS_TimeID, WBS_ID, WBS_Level, Des, WBS_ParentID });
            if (res == 1)
            {
                txtErr.ForeColor = System.Drawing.Color.Green;
                txtErr.Text = "با موفقیت ثبت شد";
            }
            else
            {
                txtErr.ForeColor = System.Drawing.Color.Red;
                txtErr.Text = "مشکلی در ثبت وجود دارد";
            }
        }
    }
}
