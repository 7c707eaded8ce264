using System;
using System.Collections.Generic;
using System.Data;
using System.Configuration;
using System.Data.SqlClient;
using System.Linq;

/// <summary>
/// Base of the data classes: the connection string and the generic writes by table. Values are
/// given in the order of the table's columns below; the first column is the row's key.
/// </summary>
public class DB_BaseClass
{
    public static string ConnectionStringStr = ConfigurationManager.ConnectionStrings["PMIS"].ConnectionString;

    static readonly Dictionary<Table_Names, string[]> Columns = new Dictionary<Table_Names, string[]>
    {
        { Table_Names.WBS, new[] { "Code", "WBS_ID", "WBS_Level", "Description", "Parent_ID" } },
        { Table_Names.Users, new[] { "User_Code", "User_Name", "Pass", "F_Name", "L_Name", "Department", "AccLvl", "Reg_Date",
            "CBS_Mng", "WBS_Mng", "Statements_Mng", "EQ_Mng", "HR_Mng", "Contracts_Mng", "Progress_Mng", "Financial_Mng",
            "User_Mng", "DashBoard_Mng", "TarazJari_Mng", "Setting_Mng", "DailyReport_Mng", "ExtraOptionAccess", "VirtualTour_Mng" } },
        { Table_Names.Human_Resource, new[] { "Code", "User_Code", "TDate", "Line3", "Line2", "Rasmi", "Gharardaadi", "Vazife",
            "Saati", "Edu_PhD", "Edu_Master", "Edu_Bachelor", "Edu_Diploma", "Edu_Cycle", "Data1" } },
        { Table_Names.Eqs_Items, new[] { "Code", "User_Code", "TDate", "P_Name", "E_Name", "E_Type", "O_Name", "E_Count" } },
        { Table_Names.Virtual_Tours, new[] { "VT_ID", "FileName", "Title", "Description", "Station_ID", "VT_Date", "VT_Position",
            "VT_Status", "File_WH", "IsDefault", "VT_PosID" } },
        { Table_Names.VT_Link, new[] { "WVT_ID", "VT_ID", "Coords", "Description", "Target_ID" } },
    };

    static string TableName(Table_Names table)
    {
        return table == Table_Names.Virtual_Tours ? "VirtualTours" : table.ToString();
    }

    /// <summary>Runs SQL with the arguments as parameters @p0, @p1, ... and returns its first result set.</summary>
    public static DataTable Query(string sql, params object[] args)
    {
        using (SqlConnection Con = new SqlConnection(ConnectionStringStr))
        {
            Con.Open();
            SqlDataAdapter SDA = new SqlDataAdapter(sql, Con);
            for (int i = 0; i < args.Length; i++)
                SDA.SelectCommand.Parameters.AddWithValue("@p" + i, args[i] ?? DBNull.Value);
            DataTable DT = new DataTable();
            SDA.Fill(DT);
            return DT;
        }
    }

    /// <summary>Adds a row, in place of the row with the same key if there is one; returns the number of rows written.</summary>
    public int Insert(Table_Names table, string[] values)
    {
        Delete(table, values[0]);
        string[] cols = Columns[table].Take(values.Length).ToArray();
        string sql = "INSERT INTO [dbo].[" + TableName(table) + "] (" + string.Join(",", cols.Select(c => "[" + c + "]"))
            + ") VALUES (" + string.Join(",", cols.Select((c, i) => "@p" + i)) + ")";
        using (SqlConnection Con = new SqlConnection(ConnectionStringStr))
        {
            Con.Open();
            SqlCommand cmd = new SqlCommand(sql, Con);
            for (int i = 0; i < cols.Length; i++)
                cmd.Parameters.AddWithValue("@p" + i, (object)values[i] ?? System.DBNull.Value);
            return cmd.ExecuteNonQuery();
        }
    }

    /// <summary>Removes the row whose key is the given code.</summary>
    public int Delete(Table_Names table, string code)
    {
        using (SqlConnection Con = new SqlConnection(ConnectionStringStr))
        {
            Con.Open();
            SqlCommand cmd = new SqlCommand("DELETE FROM [dbo].[" + TableName(table) + "] WHERE [" + Columns[table][0] + "] = @Code", Con);
            cmd.Parameters.AddWithValue("@Code", code);
            return cmd.ExecuteNonQuery();
        }
    }

    /// <summary>Writes the row whose key is values[0]: replaces it when it exists, adds it otherwise.</summary>
    public int AddUpdate(Table_Names table, string[] values)
    {
        Delete(table, values[0]);
        return Insert(table, values);
    }
}
