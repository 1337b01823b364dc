namespace NorraTor.Entity
{
    /// <summary>
    /// 筛选条件: one row of the filter dialog (FrmFilter), read back by the grids that filter their
    /// data with it.
    /// </summary>
    public class Filter
    {
        /// <summary>The column filtered on (its key).</summary>
        public string FilterCol { get; set; }

        /// <summary>The column's type: "float", "date" or "string".</summary>
        public string FilterColType { get; set; }

        /// <summary>CONTAINS, NOTCONTAINS, BEGINWITH, ENDWITH, =, &lt;&gt;, &gt;, &lt;, &gt;=, &lt;=, NULL or NOTNULL.</summary>
        public string FilterOpr { get; set; }

        /// <summary>The value compared with; a date as yyyy/MM/dd.</summary>
        public string FilterValue { get; set; }
    }
}
