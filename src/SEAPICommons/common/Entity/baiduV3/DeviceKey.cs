namespace SEAPICommons.common.Entity.baiduV3
{
    /// <summary>
    /// The devices a Baidu plan is shown on (SEPlan.Device): 0 all, 1 mobile.
    /// </summary>
    public static class DeviceKey
    {
        public const int All = 0;
    }

    /// <summary>
    /// Which price a Baidu plan bids first (SEPlan.BidPrefer). With PcPriority (2) the PC price is
    /// the unit price times PcPriceRatio; otherwise the mobile price is the price times PriceRatio.
    /// </summary>
    public enum BidPrefer
    {
        PcPriority = 2
    }
}
