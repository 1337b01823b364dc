namespace TordaRex.Forms
{
    /// <summary>
    /// FloatForm asks for the window it stands for to be shown again.
    /// </summary>
    public delegate void FormRestoreEventHandler();
}
