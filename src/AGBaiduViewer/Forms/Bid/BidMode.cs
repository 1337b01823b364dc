namespace AGBaiduViewer.Forms.Bid
{
    /// <summary>
    /// 竞价方式 of FrmBid: a run of the scheme now, a run repeated every interval, or a run at the
    /// timing plan's times.
    /// </summary>
    public enum BidMode
    {
        Normal,
        Cycle,
        Timing,
        // The name the main window's 循环竞价 button uses.
        CircleBid = Cycle
    }
}
