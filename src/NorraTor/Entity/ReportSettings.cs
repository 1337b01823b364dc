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
        /// <summary>The user's custom columns of the report (set from Custom.CustomCols).</summary>
        public ColumnCollection CustomColumns { get; set; }

        /// <summary>Visible columns whose value is the same in every row of a group.</summary>
        public ColumnCollection ConstColumns
        {
            get { return VisibleWhere(c => c.Const); }
        }

        /// <summary>Visible columns summed in a group: CalculateFormula SUM or AVG.</summary>
        public ColumnCollection SumColumns
        {
            get { return VisibleWhere(c => c.CalculateFormula == "SUM" || c.CalculateFormula == "AVG"); }
        }

        /// <summary>Visible columns averaged over a group: CalculateFormula AVG.</summary>
        public ColumnCollection AVGColumns
        {
            get { return VisibleWhere(c => c.CalculateFormula == "AVG"); }
        }

        /// <summary>Visible columns computed from two others: CalculateFormula "NAME/NAME".</summary>
        public ColumnCollection FormulaColumns
        {
            get { return VisibleWhere(c => c.CalculateFormula != null && c.CalculateFormula.Contains("/")); }
        }

        private ColumnCollection VisibleWhere(System.Predicate<Column> match)
        {
            ColumnCollection result = new ColumnCollection();
            result.AddRange(VisibleColumns.FindAll(match));
            return result;
        }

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
