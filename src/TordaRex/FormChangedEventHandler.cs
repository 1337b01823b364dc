namespace TordaRex
{
    /// <summary>
    /// A hidden window's progress changed (IHiddenForm.FormChangedEvent).
    /// </summary>
    public delegate void FormChangedEventHandler(object state);
}
