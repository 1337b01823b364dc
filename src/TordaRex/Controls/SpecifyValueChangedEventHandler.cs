namespace TordaRex.Controls
{
    /// <summary>
    /// The specified price of SpecifyBidControl changed.
    /// </summary>
    public delegate void SpecifyValueChangedEventHandler();
}
