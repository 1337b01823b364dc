namespace NorraTor.Controls
{
    /// <summary>
    /// Raised by ImgButton and ImgTipButton when clicked, with the button as sender.
    /// </summary>
    public delegate void ControlSelectedEventHandler(object sender);
}
