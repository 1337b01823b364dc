namespace TordaRex.Controls
{
    /// <summary>
    /// StrategyControl's strategy changed; the bid page re-checks its buttons.
    /// </summary>
    public delegate void ValueChanged();
}
