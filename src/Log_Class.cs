using System;
using System.Data.SqlClient;

/// <summary>
/// Writes one row of the activity log (table Logs) per call; Code is numbered by the database.
/// </summary>
public class Log_Class
{
    public static void Log(string userName, DateTime when, Parts_enum part, Activity_enum activity)
    {
        using (SqlConnection Con = new SqlConnection(DB_BaseClass.ConnectionStringStr))
        {
            Con.Open();
            SqlCommand cmd = new SqlCommand(@"INSERT INTO [dbo].[Logs] ([User_Name],[TDate],[LPart],[LActvt],[LogStr])
                VALUES (@User_Name, @TDate, @LPart, @LActvt, @LogStr)", Con);
            cmd.Parameters.AddWithValue("@User_Name", (object)userName ?? DBNull.Value);
            cmd.Parameters.AddWithValue("@TDate", when.Ticks.ToString());
            cmd.Parameters.AddWithValue("@LPart", (int)part);
            cmd.Parameters.AddWithValue("@LActvt", (int)activity);
            cmd.Parameters.AddWithValue("@LogStr", part + " " + activity);
            cmd.ExecuteNonQuery();
        }
    }
}
