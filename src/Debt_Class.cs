/*
 * Reads the debts of one TDate, each titled from Debt_Items by its MCode.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Project_Management_Information_System1._0
{
    /// <summary>The debts (Debts) imported for a date, titled by their Debt_Items.</summary>
    public class Debt_Class
    {
        public static List<Debt_Items> GetDebts(string tDate)
        {
            // The LEFT JOIN keeps debts whose MCode has no Debt_Items row, and their MTitle comes
            // back as an empty string. A NULL Cost becomes 0, and rows follow D.Code.
            return DB_BaseClass.Query(@"SELECT D.MCode, I.MTitle, ISNULL(D.Cost, 0) FROM [dbo].[Debts] D
                LEFT JOIN [dbo].[Debt_Items] I ON I.MCode = D.MCode WHERE D.TDate = @p0 ORDER BY D.Code", tDate)
                .Rows.Cast<DataRow>().Select(R => new Debt_Items { MCode = R[0].ToString(), MTitle = R[1].ToString(), Cost = Convert.ToDecimal(R[2]) }).ToList();
        }
    }
}
