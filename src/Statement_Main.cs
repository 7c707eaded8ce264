using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace Project_Management_Information_System1._0
{
    /// <summary>
    /// A row of Statement_Main: a statement and its four stages (in progress, sent to the consultant,
    /// confirmed by the consultant, confirmed by the employer), with its deductions (STMD).
    /// </summary>
    public class Statement_Main
    {
        public string Code, Statement_Date, User_Code;
        public string In_Progress_Date = "", In_Progress_Number = "";
        public decimal In_Progress_Rial, In_Progress_Euro, In_Progress_Rial_C, In_Progress_Euro_C;
        public string Consultant_Sent_Date = "", Consultant_Sent_Number = "";
        public decimal Consultant_Sent_Rial, Consultant_Sent_Euro, Consultant_Sent_Rial_C, Consultant_Sent_Euro_C;
        public string Consultant_Confirmed_Date = "", Consultant_Confirmed_Number = "";
        public decimal Consultant_Confirmed_Rial, Consultant_Confirmed_Euro, Consultant_Confirmed_Rial_C, Consultant_Confirmed_Euro_C;
        public string TaskMaster_Confirmed_Date = "", TaskMaster_Confirmed_Number = "";
        public decimal TaskMaster_Confirmed_Rial, TaskMaster_Confirmed_Euro, TaskMaster_Confirmed_Rial_C, TaskMaster_Confirmed_Euro_C;
        public Stm_Deductions STMD;

        /// <summary>The statement with this code and its deductions (zero when it has none); null when absent.</summary>
        public static Statement_Main LoadStatement(string code)
        {
            Statement_Main S = new Statement_Main();
            if (!Read("Statement_Main", code, S))
                return null;
            S.STMD = new Stm_Deductions();
            S.STMD.Code = code;
            Read("Stm_Deductions", code, S.STMD);
            return S;
        }

        /// <summary>Replaces the row of this code, or adds it.</summary>
        public void AddUpdate()
        {
            Write("Statement_Main", this);
        }

        // The columns of the statement tables bear the names of the public fields of their classes.

        internal static bool Read(string table, string code, object row)
        {
            DataTable DT = new DataTable();
            using (SqlConnection Con = new SqlConnection(DB_BaseClass.ConnectionStringStr))
            {
                SqlDataAdapter SDA = new SqlDataAdapter("SELECT * FROM [dbo].[" + table + "] WHERE Code = @Code", Con);
                SDA.SelectCommand.Parameters.AddWithValue("@Code", code);
                SDA.Fill(DT);
            }
            if (DT.Rows.Count == 0)
                return false;
            foreach (DataColumn C in DT.Columns)
            {
                var F = row.GetType().GetField(C.ColumnName);
                object V = DT.Rows[0][C];
                F.SetValue(row, F.FieldType == typeof(decimal) ? (V is DBNull ? 0m : Convert.ToDecimal(V)) : (object)V.ToString());
            }
            return true;
        }

        internal static void Write(string table, object row)
        {
            var F = row.GetType().GetFields().Where(f => f.FieldType != typeof(Stm_Deductions)).ToArray();
            using (SqlConnection Con = new SqlConnection(DB_BaseClass.ConnectionStringStr))
            {
                Con.Open();
                SqlCommand cmd = new SqlCommand("DELETE FROM [dbo].[" + table + "] WHERE Code = @Code", Con);
                foreach (var f in F)
                    cmd.Parameters.AddWithValue("@" + f.Name, f.GetValue(row) ?? DBNull.Value);
                cmd.ExecuteNonQuery();
                cmd.CommandText = "INSERT INTO [dbo].[" + table + "] (" + string.Join(",", F.Select(f => "[" + f.Name + "]"))
                    + ") VALUES (" + string.Join(",", F.Select(f => "@" + f.Name)) + ")";
                cmd.ExecuteNonQuery();
            }
        }
    }
}
