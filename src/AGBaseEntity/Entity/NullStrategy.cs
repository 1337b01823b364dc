namespace AGBaseEntity.Entity
{
    /// <summary>
    /// 无策略：stands for a keyword that has no strategy yet, so the strategy editor can count it
    /// among the kinds of the selected keywords (its kind is Non); it is never saved.
    /// </summary>
    public class NullStrategy : BaseStrategy
    {
        public override SpecificStrategyType SpecificType
        {
            get { return SpecificStrategyType.Non; }
        }

        public override string SubBidStrategyName
        {
            get { return string.Empty; }
        }

        public override string GetXml
        {
            get { return string.Empty; }
        }

        public override string StrategyInfo
        {
            get { return string.Empty; }
        }
    }
}
