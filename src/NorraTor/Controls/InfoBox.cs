using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace NorraTor.Controls
{
    /// <summary>
    /// 提示信息框: a modal message with an OK button (and Cancel when asked), returning the button
    /// pressed.
    /// </summary>
    public static class InfoBox
    {
        public static DialogResult Show(string text)
        {
            return Show(text, "提示");
        }

        public static DialogResult Show(string text, string caption)
        {
            return Show(text, caption, false, false);
        }

        /// <param name="showCancel">OK and Cancel instead of OK alone</param>
        /// <param name="warning">the warning icon instead of the information icon</param>
        public static DialogResult Show(string text, string caption, bool showCancel, bool warning)
        {
            return XtraMessageBox.Show(text, caption, showCancel ? MessageBoxButtons.OKCancel : MessageBoxButtons.OK,
                warning ? MessageBoxIcon.Warning : MessageBoxIcon.Information);
        }
    }
}
