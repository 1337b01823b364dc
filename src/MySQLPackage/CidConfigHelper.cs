using System;
using System.Collections.Generic;

namespace MySQLPackage
{
    /// <summary>
    /// Table names of a customer's data. All customers share one database; date-partitioned
    /// tables (AD_BASE.AdCost) have one table a month, named base_yyyyMM.
    /// </summary>
    public class CidConfigHelper
    {
        public static string GetTableName(string baseName, int cid)
        {
            return baseName;
        }

        /// <summary>
        /// The monthly tables from start's month to end's month, in order.
        /// </summary>
        public static List<string> GetTableNames(DateTime start, DateTime end, string baseName, int cid)
        {
            List<string> names = new List<string>();
            for (DateTime month = new DateTime(start.Year, start.Month, 1); month <= end; month = month.AddMonths(1))
            {
                names.Add(baseName + "_" + month.ToString("yyyyMM"));
            }
            return names;
        }
    }
}
