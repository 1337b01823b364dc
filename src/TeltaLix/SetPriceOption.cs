namespace TeltaLix
{
    /// <summary>
    /// 出价设置：how Function.GetTargetPrice works out a new price (a change by amount or percent,
    /// a given price, or the unit's maximum price).
    /// </summary>
    public class SetPriceOption
    {
        public enum SetOption
        {
            /// <summary>
            /// 按幅度调整
            /// </summary>
            EditPercent = 1,
            /// <summary>
            /// 指定出价
            /// </summary>
            Specialval = 2,
            /// <summary>
            /// 使用单元出价
            /// </summary>
            MaxPrice = 3
        }

        public SetOption Type;

        public double Price = 0.00;

        public double IncreasValue = 0.00;

        public bool IsMultiplyPercent = false;

        public bool IsIncrease = true;
    }
}
