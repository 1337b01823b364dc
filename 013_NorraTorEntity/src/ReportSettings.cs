namespace NorraTor.Entity
{
    /// <summary>
    /// 报表配置: the columns of one report.
    /// </summary>
    public class ReportSettings
    {
        private ColumnCollection columns = new ColumnCollection();

        /// <summary>Where the report comes from ("AG", "客户系统"), its type and its grain.</summary>
        public string ReportSource { get; set; }

        public string ReportType { get; set; }

        public string GrainName { get; set; }

        /// <summary>The indexes of the clicks, impressions and average rank columns.</summary>
        public int ClickCol { get; set; }

        public int ImpressCol { get; set; }

        public int AVGRankCol { get; set; }

        /// <summary>The templates of the custom revenue and the tracked-event columns.</summary>
        public Column CustomColumn { get; set; }

        public Column EidColumn { get; set; }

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
