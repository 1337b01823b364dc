/*
 * Declares a delegate type that takes no arguments and returns nothing.
 */
namespace JaldaTix.Controls.BaseControls
{
    public delegate void Shijian();
}
