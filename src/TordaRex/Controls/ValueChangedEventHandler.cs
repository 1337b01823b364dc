namespace TordaRex.Controls
{
    /// <summary>
    /// A strategy page editor's value changed (PosBidControl, PromoteRankingControl, SpecifyBidControl, SpecifyBidPercentageControl).
    /// </summary>
    public delegate void ValueChangedEventHandler();
}
