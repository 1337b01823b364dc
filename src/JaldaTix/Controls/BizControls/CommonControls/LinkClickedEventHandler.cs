/*
 * Declares a delegate that takes only the sender object and returns nothing.
 */
namespace JaldaTix.Controls.BizControls.CommonControls
{
    public delegate void LinkClickedEventHandler(object sender);
}
