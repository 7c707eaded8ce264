/*
 * Inserts one cost breakdown row into table CBS from the public fields, which the caller sets
 * before calling AddUpdate; the method opens and closes its own connection.
 */
using System.Data.SqlClient;

namespace Project_Management_Information_System1._0
{
    /// <summary>
    /// A cost breakdown record (table CBS): a finance code joined to a WBS item.
    /// </summary>
    public class CBS_Class
    {
        public string Code, Cost_Code, Description, WBS_ID;
        public decimal Last_Cost, Cum_Cost;
        public int CBS_Level;

        /// <summary>
        /// Issues only an INSERT and never an update, so each successful call adds a new row.
        /// </summary>
        public void AddUpdate()
        {
            using (SqlConnection Con = new SqlConnection(DB_BaseClass.ConnectionStringStr))
            {
                Con.Open();
                SqlCommand cmd = new SqlCommand(@"INSERT INTO [dbo].[CBS] ([Code],[Cost_Code],[Description],[WBS_ID],[Last_Cost],[Cum_Cost],[CBS_Level])
                    VALUES (@Code, @Cost_Code, @Description, @WBS_ID, @Last_Cost, @Cum_Cost, @CBS_Level)", Con);
                cmd.Parameters.AddWithValue("@Code", Code);
                cmd.Parameters.AddWithValue("@Cost_Code", Cost_Code);
                cmd.Parameters.AddWithValue("@Description", Description);
                cmd.Parameters.AddWithValue("@WBS_ID", WBS_ID);
                cmd.Parameters.AddWithValue("@Last_Cost", Last_Cost);
                cmd.Parameters.AddWithValue("@Cum_Cost", Cum_Cost);
                cmd.Parameters.AddWithValue("@CBS_Level", CBS_Level);
                // If the insert throws, the exception leaves the method and the using block still
                // closes the connection.
                cmd.ExecuteNonQuery();
            }
        }
    }
}
