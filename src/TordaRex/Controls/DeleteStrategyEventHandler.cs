namespace TordaRex.Controls
{
    /// <summary>
    /// The strategy editor's delete button was pressed.
    /// </summary>
    public delegate void DeleteStrategyEventHandler();
}
