using DevExpress.XtraEditors;

namespace JalviNor.Views.Forms
{
    /// <summary>
    /// 关键词批量出价 of the older window (AccountStructureControl, left out of the build): here only
    /// its option, which LocalBatchDao.GetUpdateKeywordPriceSqlList turns into the new prices.
    /// </summary>
    public class FrmPriceSet : XtraForm
    {
        public class SetPriceOption
        {
            public enum SetOption
            {
                /// <summary>按幅度调整</summary>
                IncreasePrice,
                /// <summary>指定出价</summary>
                SpecifyPrice,
                /// <summary>使用推广组出价</summary>
                SetUnitPrice
            }

            public SetOption Type;

            public double Price = 0.00;

            public double IncreasValue = 0.00;

            public bool IsMultiplyPercent = false;

            public bool IsIncrease = true;
        }
    }
}
