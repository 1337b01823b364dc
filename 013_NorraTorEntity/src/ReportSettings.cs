namespace NorraTor.Entity
{
    /// <summary>
    /// 报表配置: the columns of one report.
    /// </summary>
    public class ReportSettings
    {
        private ColumnCollection columns = new ColumnCollection();

        public ColumnCollection Columns
        {
            get { return columns; }
        }

        /// <summary>The columns that are not hidden, in their order.</summary>
        public ColumnCollection VisibleColumns
        {
            get
            {
                ColumnCollection visible = new ColumnCollection();
                foreach (Column col in columns)
                {
                    if (!col.Hidden)
                    {
                        visible.Add(col);
                    }
                }
                return visible;
            }
        }
    }
}
