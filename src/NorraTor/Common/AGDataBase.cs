using System.Collections.Generic;

namespace NorraTor.Common
{
    /// <summary>
    /// A database of AGDB.xml with its tables, keyed by lower-case table name. IsBaseDB marks
    /// the tables that go into agsetting.db.
    /// </summary>
    public class AGDataBase
    {
        public string DBName { get; set; }
        public bool IsBaseDB { get; set; }
        public string Status { get; set; }
        public Dictionary<string, AGDataTable> Tables { get; } = new Dictionary<string, AGDataTable>();
    }
}
