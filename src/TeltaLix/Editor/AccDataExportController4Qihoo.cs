using System.Data;

namespace TeltaLix.Editor
{
    /// <summary>
    /// Exports a 360 account like AccDataExportController; with IsContainCostData the plan, unit,
    /// keyword and creative sheets also carry the cost data of the grid's period that the 360
    /// tables hold (views_pc, clicks_pc, totalcost_pc, clickrate_pc, clickprice_pc).
    /// </summary>
    public class AccDataExportController4Qihoo : AccDataExportController
    {
        public new enum AccountType { QiHu };

        private static readonly string[,] costColumns =
        {
            { "views_pc", "展现" }, { "clicks_pc", "点击" }, { "totalcost_pc", "消费" },
            { "clickrate_pc", "点击率" }, { "clickprice_pc", "平均点击价格" }
        };

        public new AccountType AccType
        {
            set { base.AccType = AccDataExportController.AccountType.Qihoo; }
        }

        public bool IsContainCostData { get; set; }

        protected override void AddCostColumns(DataTable table)
        {
            if (!IsContainCostData) return;
            for (int i = 0; i < costColumns.GetLength(0); i++)
            {
                table.Columns.Add(costColumns[i, 0]);
                if (table.Rows.Count > 0) table.Rows[0][costColumns[i, 0]] = costColumns[i, 1];
            }
        }

        protected override void SetCostData(DataRow source, DataRow target)
        {
            if (!IsContainCostData) return;
            for (int i = 0; i < costColumns.GetLength(0); i++)
            {
                if (source.Table.Columns.Contains(costColumns[i, 0]))
                    target[costColumns[i, 0]] = source[costColumns[i, 0]].ToString();
            }
        }
    }
}
