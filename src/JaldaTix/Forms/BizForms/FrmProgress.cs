/*
 * A worker reports percentages to this window through AddProgress. The call may come from any
 * thread and is moved onto the UI thread. Reaching 100 sets IsDone before closing, which lets the
 * caller tell a finished run from a window the user closed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace JaldaTix.Forms.BizForms
{
    /// <summary>
    /// 进度窗口：shows how far an export has got (the percentage its grid reports) and closes
    /// itself, as done, at 100. Closed earlier by the user, IsDone stays false and the caller
    /// stops the work.
    /// </summary>
    public class FrmProgress : XtraForm
    {
        private LabelControl lblInfo;
        private ProgressBarControl progressBar;
        private bool isDone = false;

        public FrmProgress(string operation)
        {
            InitializeComponent();
            this.Text = operation;
            this.lblInfo.Text = "正在" + operation + "，请稍候...";
        }

        public bool IsDone
        {
            get { return isDone; }
        }

        /// <summary>
        /// 更新进度（percent 为已完成的百分比）
        /// </summary>
        public void AddProgress(int percent)
        {
            if (this.InvokeRequired)
            {
                // Invoke blocks the calling thread until the method has run again on the UI thread
                // with the same value.
                this.Invoke(new Action<int>(AddProgress), percent);
                return;
            }
            // Values above 100 are capped for the bar: 120 shows 100 and also counts as done
            // below.
            progressBar.EditValue = Math.Min(percent, 100);
            if (percent >= 100)
            {
                // isDone is set before Close, so it already reads true while the form is closing.
                isDone = true;
                this.Close();
            }
        }

        private void InitializeComponent()
        {
            this.lblInfo = new LabelControl();
            this.progressBar = new ProgressBarControl();
            this.SuspendLayout();
            this.lblInfo.Location = new Point(16, 16);
            this.lblInfo.Name = "lblInfo";
            this.progressBar.Location = new Point(16, 42);
            this.progressBar.Name = "progressBar";
            this.progressBar.Properties.Minimum = 0;
            this.progressBar.Properties.Maximum = 100;
            this.progressBar.EditValue = 0;
            this.progressBar.Size = new Size(320, 18);
            this.ClientSize = new Size(352, 80);
            this.Controls.Add(this.lblInfo);
            this.Controls.Add(this.progressBar);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmProgress";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }
    }
}
