namespace NorraTor.Controls
{
    /// <summary>
    /// Raised by SuperProgressBar when the user closes it to stop the work under way.
    /// </summary>
    public delegate void ProgressStoppedEventHandler();
}
