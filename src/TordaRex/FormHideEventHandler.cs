using AGBaseEntity.Entity;

namespace TordaRex
{
    /// <summary>
    /// A window hid itself instead of minimising (IHiddenForm.FormHideEvent).
    /// </summary>
    public delegate void FormHideEventHandler(BidProgressInfo info);
}
