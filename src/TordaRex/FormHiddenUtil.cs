/*
 * Stands in a tray icon for a window that hides itself while it works, and brings the window back.
 * Assigning HiddenForm subscribes to the window's hide, progress and restore-request events. On
 * hide, the icon is created on first use, given the progress text and made visible. Later progress
 * updates the text only while the icon is visible. Clicking the icon or a restore request hides
 * the icon and shows and activates the window.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using AGBaseEntity.Entity;
using TordaRex.Interface;

namespace TordaRex
{
    /// <summary>
    /// 窗口隐藏：while the window handed to HiddenForm is hidden, a tray icon shows its progress;
    /// clicking the icon, or the window asking to be restored, shows the window again.
    /// </summary>
    public class FormHiddenUtil
    {
        private IHiddenForm hiddenForm = null;
        private NotifyIcon notifyIcon = null;

        public IHiddenForm HiddenForm
        {
            set
            {
                hiddenForm = value;
                hiddenForm.FormHideEvent += new FormHideEventHandler(HiddenForm_FormHideEvent);
                hiddenForm.FormChangedEvent += new FormChangedEventHandler(HiddenForm_FormChangedEvent);
                hiddenForm.FormRequestRestoreEvent += new FormRequestRestoreEventHandler(Restore);
            }
        }

        private void HiddenForm_FormHideEvent(BidProgressInfo info)
        {
            Form form = hiddenForm as Form;
            if (notifyIcon == null)
            {
                // Created once and reused for every later hide, so the click handler is attached
                // only once.
                notifyIcon = new NotifyIcon();
                // Uses the window's own icon when the window is a Form that has one, else the
                // system application icon.
                notifyIcon.Icon = form != null && form.Icon != null ? form.Icon : SystemIcons.Application;
                notifyIcon.Click += delegate { Restore(); };
            }
            SetText(info);
            notifyIcon.Visible = true;
        }

        private void HiddenForm_FormChangedEvent(object state)
        {
            // Progress that arrives while the window is shown is dropped. A state that is not a
            // BidProgressInfo becomes null and leaves the text unchanged.
            if (notifyIcon != null && notifyIcon.Visible)
            {
                SetText(state as BidProgressInfo);
            }
        }

        private void SetText(BidProgressInfo info)
        {
            if (info == null) return;
            // For example, 3 of 10 keywords done reads "竞价进度：3/10".
            string progressText = string.Format("竞价进度：{0}/{1}", info.BidOverCount, info.Total);
            // A tray icon's text holds at most 63 characters.
            notifyIcon.Text = progressText.Length > 63 ? progressText.Substring(0, 63) : progressText;
        }

        private void Restore()
        {
            if (notifyIcon != null)
            {
                notifyIcon.Visible = false;
            }
            Form form = hiddenForm as Form;
            if (form != null && !form.IsDisposed)
            {
                // BeginInvoke runs Show and Activate on the thread that owns the window, whichever
                // thread raised the request or the click.
                form.BeginInvoke(new MethodInvoker(delegate { form.Show(); form.Activate(); }));
            }
        }
    }
}
