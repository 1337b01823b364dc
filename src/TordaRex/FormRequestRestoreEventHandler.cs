namespace TordaRex
{
    /// <summary>
    /// A hidden window asks to be shown again (IHiddenForm.FormRequestRestoreEvent).
    /// </summary>
    public delegate void FormRequestRestoreEventHandler();
}
