using System.Drawing;
using System.Windows.Forms;

namespace NorraTor.Controls
{
    /// <summary>
    /// Base of the controls' dialogs: a fixed dialog whose top 40 pixels show FormText as its
    /// heading; the dialogs lay their own controls out below it.
    /// </summary>
    public class FrmBase : Form
    {
        private Label lblFormText;

        public FrmBase()
        {
            lblFormText = new Label();
            lblFormText.Dock = DockStyle.Top;
            lblFormText.Height = 40;
            lblFormText.Padding = new Padding(10, 0, 0, 0);
            lblFormText.Font = new Font("微软雅黑", 12F);
            lblFormText.TextAlign = ContentAlignment.MiddleLeft;
            Controls.Add(lblFormText);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
        }

        /// <summary>
        /// 窗体标题
        /// </summary>
        public string FormText
        {
            get { return lblFormText.Text; }
            set { lblFormText.Text = value; }
        }
    }
}
