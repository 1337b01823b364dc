namespace NorraTor.Entity
{
    /// <summary>
    /// 报表列: one column of a report's settings (ReportSettings).
    /// </summary>
    public class Column
    {
        public string ColumnName { get; set; }

        /// <summary>The column's place among the shown columns.</summary>
        public int ColumnIndex { get; set; }

        /// <summary>Not shown.</summary>
        public bool Hidden { get; set; }

        /// <summary>A fixed column (such as a name) rather than a figure.</summary>
        public bool Const { get; set; }

        /// <summary>The report may be grouped (pivoted) by this column.</summary>
        public bool AllowGroup { get; set; }
    }
}
