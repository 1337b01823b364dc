using System;

namespace NorraTor.Controls
{
    /// <summary>
    /// Handler of AGCell.AGCellEidted.
    /// </summary>
    public delegate void AGCellEidtedEventHandler(object sender, EventArgs e);
}
