namespace NorraTor.Controls
{
    /// <summary>
    /// 可筛选的列: a column that GalvaLixControl offers in its filter dialog.
    /// </summary>
    public class AGFilterColumn
    {
        /// <summary>The data column's name, used in the filter expression.</summary>
        public string ColumnKey { get; set; }

        /// <summary>The name shown in the column chooser.</summary>
        public string ColumnCaption { get; set; }

        /// <summary>"float" for numeric columns, "datetime" for dates; any other value is text.</summary>
        public string ColumnType { get; set; }
    }
}
