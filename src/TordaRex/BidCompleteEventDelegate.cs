namespace TordaRex
{
    /// <summary>
    /// FrmBid has closed; the event carries the keywords it bid on, with their results.
    /// </summary>
    public delegate void BidCompleteEventDelegate(object sender, JaldaTix.BidCompleteEventArgs e);
}
