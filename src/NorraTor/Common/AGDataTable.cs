using System.Collections.Generic;

namespace NorraTor.Common
{
    /// <summary>
    /// A table of AGDB.xml: its CREATE TABLE text, indexes, and whether it is split per account
    /// or per month (created on demand by AGDBConfig.CreateAGTable).
    /// </summary>
    public class AGDataTable
    {
        public string Name { get; set; }
        public string SQLText { get; set; }
        public bool BranchedByAccid { get; set; }
        public bool BranchedMonthly { get; set; }
        public bool Is360EditorDT { get; set; }
        public string Status { get; set; }
        public List<AGDB> Indexs { get; } = new List<AGDB>();
    }
}
