using System;
using NorraTor.Controls;
using ProgressBar = NorraTor.Controls.SuperProgressBar;

namespace NorraTor.DataController
{
    /// <summary>
    /// Class Progress bar 函數方法。
    /// </summary>
    public class ProgressbarMethod
    {
        /// <summary>
        /// 進度列
        /// </summary>
        private ProgressBar _AGProgressBar;
        /// <summary>
        /// 進度列
        /// </summary>
        public ProgressBar AGProgressBar
        {
            get
            {
                return _AGProgressBar;
            }
            set
            {
                // Null is accepted and detaches the bar; later calls then become no-ops. The
                // reference is read on each call, so swapping it takes effect at once.
                _AGProgressBar = value;
            }
        }
        /// <summary>
        /// 執行ProgressBar SetProgressBarMsg 方法程序。
        /// </summary>
        /// <param name="message">字串。</param>
        public void SetProgressBarMsg(string message)
        {
            // Every forwarding method checks for a bar first, so with no bar attached the call
            // does nothing and the message is dropped rather than raising an error.
            if (_AGProgressBar != null)
                _AGProgressBar.SetProgressBarMsg(message);
        }
        /// <summary>
        /// 執行ProgressBar SetProgressBarValue 方法程序。
        /// </summary>
        /// <param name="message">字串。</param>
        /// <param name="value">數值。</param>
        public void SetProgressBarValue(string message, int value)
        {
            if (_AGProgressBar != null)
                _AGProgressBar.SetProgressBarValue(message, value);
        }
        /// <summary>
        /// 執行ProgressBar SetProgressBarValue 方法程序。
        /// </summary>
        /// <param name="value">數值。</param>
        public void SetProgressBarValue(int value)
        {
            if (_AGProgressBar != null)
                _AGProgressBar.SetProgressBarValue(value);
        }
        /// <summary>
        /// 執行ProgressBar AddProgressBarValue 方法程序。
        /// </summary>
        /// <param name="value">累加量。</param>
        public void AddProgressBarValue(int value)
        {
            // The value is passed on as an increment to the bar's current value, unlike
            // SetProgressBarValue, which sets the value directly.
            if (_AGProgressBar != null)
                _AGProgressBar.AddProgressBarValue(value);
        }
    }
}
