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

        /// <summary>The column's place among all columns of the report, hidden ones included.</summary>
        public int ColumnRealIndex { get; set; }

        public bool DefaultItem { get; set; }

        public bool DefaultChecked { get; set; }

        public bool RevenueCol { get; set; }

        public double ColumnWidth { get; set; }

        /// <summary>How the column is summed up in a pivot: upper-case, e.g. a ratio "A/B".</summary>
        public string CalculateFormula { get; set; }

        public string Format { get; set; }

        public string ColumnType { get; set; }

        public int SpecialIndex { get; set; } = -1;

        /// <summary>The factor of a ratio column (100 for a percentage).</summary>
        public float TimesValue { get; set; } = 1f;

        public int Device { get; set; } = -1;

        /// <summary>The template of the customer's own revenue columns.</summary>
        public bool IsCustomCol { get; set; }

        /// <summary>The template of the tracked-event columns.</summary>
        public bool IsEidCol { get; set; }

        /// <summary>The revenue item (AGRevDef.RevIndex) an event column shows.</summary>
        public int RevIndex { get; set; }

        /// <summary>The user's custom column (Custom.CustomCols) a custom column shows.</summary>
        public int CustomColIndex { get; set; }

        public Column Clone()
        {
            return (Column)MemberwiseClone();
        }
    }
}
