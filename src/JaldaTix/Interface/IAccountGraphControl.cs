/*
 * Declares a contract for a control that holds a date range, dock style and back color, raises a
 * locked event, and shows account data, synchronously or not, or clears it.
 */
using System;
using NorraTor.Entity;
using DevExpress.XtraEditors;
using NorraTor.RENTETIX;

namespace JaldaTix.Interface
{
    public interface IAccountGraphControl
    {
        DateTime FromDate { get; set; }
        DateTime ToDate { get; set; }
        System.Windows.Forms.DockStyle Dock { get; set; }
        System.Drawing.Color BackColor { get; set; }

        event AGEvents.OnLockedEventHandler ControlLocked;
        /// <summary>
        /// A read-only flag that implementers expose to callers.
        /// </summary>
        bool ReGetAccounInfo { get; }
        void ShowAccountDatas(bool synchronous);
        void Clear();
    }
}
