// Stand-in for DevExpress.XtraEditors.XtraMessageBox (not the maker's code; written from the project's callers):
// shows a modal message box, its button captions taken from Localizer.Active, and returns the button pressed.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors
{
    public static class XtraMessageBox
    {
        public static DialogResult Show(string text)
        {
            return Show(null, text, "", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
        }

        public static DialogResult Show(string text, string caption)
        {
            return Show(null, text, caption, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
        }

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons)
        {
            return Show(null, text, caption, buttons, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
        }

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return Show(null, text, caption, buttons, icon, MessageBoxDefaultButton.Button1);
        }

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
        {
            return Show(null, text, caption, buttons, icon, defaultButton);
        }

        public static DialogResult Show(IWin32Window owner, string text)
        {
            return Show(owner, text, "", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
        }

        public static DialogResult Show(IWin32Window owner, string text, string caption)
        {
            return Show(owner, text, caption, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
        }

        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons)
        {
            return Show(owner, text, caption, buttons, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
        }

        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return Show(owner, text, caption, buttons, icon, MessageBoxDefaultButton.Button1);
        }

        /// <summary>
        /// The lookAndFeel argument is ignored in this stub, so the box always looks like a plain
        /// Windows Forms dialog; DevExpress paints the box in that look-and-feel's skin.
        /// </summary>
        public static DialogResult Show(UserLookAndFeel lookAndFeel, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return Show(null, text, caption, buttons, icon, MessageBoxDefaultButton.Button1);
        }

        /// <summary>
        /// As above, lookAndFeel is ignored here; only the owner, text, caption and buttons are
        /// used.
        /// </summary>
        public static DialogResult Show(UserLookAndFeel lookAndFeel, IWin32Window owner, string text, string caption, MessageBoxButtons buttons)
        {
            return Show(owner, text, caption, buttons, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
        }

        public static DialogResult Show(UserLookAndFeel lookAndFeel, IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return Show(owner, text, caption, buttons, icon, MessageBoxDefaultButton.Button1);
        }

        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
        {
            using (var form = new MessageForm(text ?? "", caption ?? "", buttons, icon, defaultButton))
                return owner != null ? form.ShowDialog(owner) : form.ShowDialog();
        }

        private sealed class MessageForm : Form
        {
            public MessageForm(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
            {
                Text = caption;
                FormBorderStyle = FormBorderStyle.FixedDialog;
                MinimizeBox = false;
                MaximizeBox = false;
                ShowInTaskbar = false;
                StartPosition = FormStartPosition.CenterParent;
                AutoSize = true;
                AutoSizeMode = AutoSizeMode.GrowAndShrink;
                Padding = new Padding(12);

                var layout = new TableLayoutPanel { AutoSize = true, ColumnCount = 2, RowCount = 2 };
                Icon shownIcon = GetIcon(icon);
                if (shownIcon != null)
                    layout.Controls.Add(new PictureBox { Image = shownIcon.ToBitmap(), Size = new Size(32, 32), Margin = new Padding(0, 0, 12, 12) }, 0, 0);
                layout.Controls.Add(new Label { Text = text, AutoSize = true, MaximumSize = new Size(480, 0), Margin = new Padding(0, 6, 0, 18) }, 1, 0);

                var buttonRow = new FlowLayoutPanel { AutoSize = true, FlowDirection = FlowDirection.RightToLeft, Dock = DockStyle.Fill, WrapContents = false };
                DialogResult[] results = GetResults(buttons);
                var created = new Button[results.Length];
                for (int i = results.Length - 1; i >= 0; i--)
                {
                    created[i] = new Button { Text = GetCaption(results[i]), DialogResult = results[i], AutoSize = true, MinimumSize = new Size(75, 0) };
                    buttonRow.Controls.Add(created[i]);
                }
                layout.Controls.Add(buttonRow, 0, 1);
                layout.SetColumnSpan(buttonRow, 2);
                Controls.Add(layout);

                int defaultIndex = defaultButton == MessageBoxDefaultButton.Button3 ? 2 : defaultButton == MessageBoxDefaultButton.Button2 ? 1 : 0;
                AcceptButton = created[Math.Min(defaultIndex, created.Length - 1)];
                ActiveControl = (Control)AcceptButton;
                foreach (var button in created)
                    if (button.DialogResult == DialogResult.Cancel || (results.Length == 1 && button.DialogResult == DialogResult.OK))
                        CancelButton = button;
            }

            private static DialogResult[] GetResults(MessageBoxButtons buttons)
            {
                switch (buttons)
                {
                    case MessageBoxButtons.OKCancel: return new[] { DialogResult.OK, DialogResult.Cancel };
                    case MessageBoxButtons.AbortRetryIgnore: return new[] { DialogResult.Abort, DialogResult.Retry, DialogResult.Ignore };
                    case MessageBoxButtons.YesNoCancel: return new[] { DialogResult.Yes, DialogResult.No, DialogResult.Cancel };
                    case MessageBoxButtons.YesNo: return new[] { DialogResult.Yes, DialogResult.No };
                    case MessageBoxButtons.RetryCancel: return new[] { DialogResult.Retry, DialogResult.Cancel };
                    default: return new[] { DialogResult.OK };
                }
            }

            private static string GetCaption(DialogResult result)
            {
                var localizer = Localizer.Active;
                switch (result)
                {
                    case DialogResult.Cancel: return localizer.GetLocalizedString(StringId.XtraMessageBoxCancelButtonText);
                    case DialogResult.Yes: return localizer.GetLocalizedString(StringId.XtraMessageBoxYesButtonText);
                    case DialogResult.No: return localizer.GetLocalizedString(StringId.XtraMessageBoxNoButtonText);
                    case DialogResult.Abort: return localizer.GetLocalizedString(StringId.XtraMessageBoxAbortButtonText);
                    case DialogResult.Retry: return localizer.GetLocalizedString(StringId.XtraMessageBoxRetryButtonText);
                    case DialogResult.Ignore: return localizer.GetLocalizedString(StringId.XtraMessageBoxIgnoreButtonText);
                    default: return localizer.GetLocalizedString(StringId.XtraMessageBoxOkButtonText);
                }
            }

            private static Icon GetIcon(MessageBoxIcon icon)
            {
                switch (icon)
                {
                    case MessageBoxIcon.Error: return SystemIcons.Error;
                    case MessageBoxIcon.Question: return SystemIcons.Question;
                    case MessageBoxIcon.Warning: return SystemIcons.Warning;
                    case MessageBoxIcon.Information: return SystemIcons.Information;
                    default: return null;
                }
            }
        }
    }
}
