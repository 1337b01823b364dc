using System.Collections.Generic;

namespace NorraTor.Entity
{
    /// <summary>
    /// 报表列集合
    /// </summary>
    public class ColumnCollection : List<Column>
    {
        public bool Contains(string columnName)
        {
            return Exists(c => c.ColumnName == columnName);
        }

        /// <summary>The column of that name; null when there is none.</summary>
        public Column this[string columnName]
        {
            get { return Find(c => c.ColumnName == columnName); }
        }
    }
}
