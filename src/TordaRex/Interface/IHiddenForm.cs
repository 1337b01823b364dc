namespace TordaRex.Interface
{
    /// <summary>
    /// 可隐藏的窗口：a window that hides instead of minimising while it works, reporting its progress
    /// so that FormHiddenUtil can show it elsewhere and bring the window back.
    /// </summary>
    public interface IHiddenForm
    {
        /// <summary>
        /// Progress while the work goes on; the state is a BidProgressInfo.
        /// </summary>
        event FormChangedEventHandler FormChangedEvent;

        /// <summary>
        /// The window has hidden itself, with the progress at that moment.
        /// </summary>
        event FormHideEventHandler FormHideEvent;

        /// <summary>
        /// The hidden window asks to be shown again.
        /// </summary>
        event FormRequestRestoreEventHandler FormRequestRestoreEvent;
    }
}
