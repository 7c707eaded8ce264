using System;
using System.Data;
using System.Data.SqlClient;

/// <summary>
/// A month's row of the Progress table: planned (Sch) and actual (Act) physical and financial progress as fractions.
/// </summary>
public class Progress_Class
{
    public string Code;
    public double PhysAct, PhysSch, FinAct, FinSch;

    public Progress_Class(string code)
    {
        Code = code;
        DataTable DT = DB_BaseClass.Query("SELECT PhysSch, PhysAct, FinSch, FinAct FROM [dbo].[Progress] WHERE Code = @p0", code ?? "");
        if (DT.Rows.Count == 0)
            return;
        DataRow R = DT.Rows[0];
        PhysSch = Convert.ToDouble(R[0]);
        PhysAct = Convert.ToDouble(R[1]);
        FinSch = Convert.ToDouble(R[2]);
        FinAct = Convert.ToDouble(R[3]);
    }

    /// <summary>Writes the four fractions to the month's row.</summary>
    public void AddUpdate()
    {
        using (SqlConnection Con = new SqlConnection(DB_BaseClass.ConnectionStringStr))
        {
            Con.Open();
            SqlCommand cmd = new SqlCommand("UPDATE [dbo].[Progress] SET PhysSch = @PhysSch, PhysAct = @PhysAct, FinSch = @FinSch, FinAct = @FinAct WHERE Code = @Code", Con);
            cmd.Parameters.AddWithValue("@PhysSch", PhysSch);
            cmd.Parameters.AddWithValue("@PhysAct", PhysAct);
            cmd.Parameters.AddWithValue("@FinSch", FinSch);
            cmd.Parameters.AddWithValue("@FinAct", FinAct);
            cmd.Parameters.AddWithValue("@Code", Code);
            cmd.ExecuteNonQuery();
        }
    }
}
