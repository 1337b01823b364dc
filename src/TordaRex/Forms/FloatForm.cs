/*
 * Shows bidding progress in a small always-on-top window without a taskbar entry, docked to the
 * bottom-right corner of the primary screen on load. Callers on any thread call ShowMessage with
 * progress counts and a log line. The form updates its label, its progress bar and its read-only
 * log. A system maximize request is not applied to the form and instead raises FormRestoreEvent.
 */
using System;
using System.Drawing;
using System.Windows.Forms ;


namespace TordaRex.Forms
{
    /// <summary>
    /// 浮动窗口，用于显示竞价进度．
    /// </summary>
    public class FloatForm : DevExpress.XtraEditors.XtraForm
    {
        private DevExpress.XtraEditors.LabelControl progressLabel;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private TextBox messagePool;
        private DevExpress.XtraEditors.ProgressBarControl progressBarControl;
        private System.ComponentModel.IContainer components = null;

        public FloatForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Win32 CS_NOCLOSE class style, OR-ed in below so the window's close button is disabled.
        /// </summary>
        private const int CP_NOCLOSE_BUTTON = 0x200;
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams myCp = base.CreateParams;
                myCp.ClassStyle = myCp.ClassStyle | CP_NOCLOSE_BUTTON;
                return myCp;
            }
        }
        
        private void FloatForm_Load(object sender, EventArgs e)
        {
            // Uses the working area, so the form sits just above the taskbar rather than under it.
            this.Location = new Point(Screen.PrimaryScreen.WorkingArea.Right - this.Width, Screen.PrimaryScreen.WorkingArea.Bottom - this.Height);
        }

        private FormRestoreEventHandler FormRestoreHandler;
        protected override void WndProc(ref Message msg)
        {
            // WM_SYSCOMMAND with SC_MAXIMIZE is swallowed, never reaching base, so the form cannot
            // maximize and subscribers are notified instead.
            if (msg.Msg == 0x112 && (int)msg.WParam == 0xF030)
            {
                this.OnRestoreForm();
            }
            else
                base.WndProc(ref msg);
        }

        public void ShowMessage(int bidOverCount, int total, string newMessage)
        {
            // Returns without doing anything when total is zero or less, which also keeps the
            // bar's Maximum above 0.
            if (total <= 0 || string.IsNullOrEmpty(newMessage)) return;

            if (this.InvokeRequired)
            {
                MethodInvoker inv = new MethodInvoker( delegate {this.ShowMessage(bidOverCount, total, newMessage);});
                // Invoke is synchronous, so a worker thread waits until the UI thread has applied
                // the update.
                this.Invoke(inv);
                return;
            }

            // For example, 3 of 5 keeps the in-progress text and 5 of 5 shows the completion text.
            this.progressLabel.Text = bidOverCount == total ? "竞价完成！" : "努力竞价中..";
            this.progressBarControl.Properties.Maximum = total;
            this.progressBarControl.Position = bidOverCount ;
            // AppendText adds no line break, so callers must include their own.
            this.messagePool.AppendText(newMessage);
            
        }

        /// <summary>
        /// 当窗口请求最大化时，触发该事件．
        /// </summary>
        public event FormRestoreEventHandler FormRestoreEvent
        {
            add { this.FormRestoreHandler+=value; }
            remove { this.FormRestoreHandler -= value; }
        }

        private void OnRestoreForm()
        {
            if (FormRestoreHandler != null)
                FormRestoreHandler();
        }

        private void ProgressBarControl_CustomDisplayText(object sender, DevExpress.XtraEditors.Controls.CustomDisplayTextEventArgs e)
        {
            // Replaces the bar's title with a count such as "3/5", since PercentView is off.
            e.DisplayText = string.Format("{0}/{1}", this.progressBarControl.Position, this.progressBarControl.Properties.Maximum);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.progressLabel = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.messagePool = new TextBox();
            this.progressBarControl = new DevExpress.XtraEditors.ProgressBarControl();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControl.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // progressLabel
            // 
            this.progressLabel.Appearance.Font = new Font("微软雅黑", 9F);
            this.progressLabel.Location = new Point(105, 8);
            this.progressLabel.Name = "progressLabel";
            this.progressLabel.Size = new Size(66, 17);
            this.progressLabel.TabIndex = 0;
            this.progressLabel.Text = "努力竞价中..";
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.Font = new Font("微软雅黑", 9F);
            this.labelControl2.Location = new Point(55, 26);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new Size(180, 17);
            this.labelControl2.TabIndex = 1;
            this.labelControl2.Text = "（竞价中部分功能暂时不可用！）";
            // 
            // messagePool
            // 
            this.messagePool.AcceptsReturn = true;
            this.messagePool.BackColor = Color.White;
            this.messagePool.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.messagePool.Location = new Point(12, 81);
            this.messagePool.Multiline = true;
            this.messagePool.Name = "messagePool";
            this.messagePool.ReadOnly = true;
            this.messagePool.ScrollBars = ScrollBars.Vertical;
            this.messagePool.Size = new Size(266, 197);
            this.messagePool.TabIndex = 7;
            // 
            // progressBarControl
            // 
            this.progressBarControl.Location = new Point(26, 49);
            this.progressBarControl.Name = "progressBarControl";
            this.progressBarControl.Properties.Maximum = 0;
            this.progressBarControl.Properties.PercentView = false;
            this.progressBarControl.Properties.ProgressViewStyle = DevExpress.XtraEditors.Controls.ProgressViewStyle.Broken;
            this.progressBarControl.Properties.ShowTitle = true;
            this.progressBarControl.Size = new Size(235, 23);
            this.progressBarControl.TabIndex = 8;
            this.progressBarControl.CustomDisplayText += new DevExpress.XtraEditors.Controls.CustomDisplayTextEventHandler(this.ProgressBarControl_CustomDisplayText);
            // 
            // FloatForm
            // 
            this.Appearance.BackColor = Color.White;
            this.Appearance.Font = new Font("微软雅黑", 9F);
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.AutoScaleMode = AutoScaleMode.None;
            this.ClientSize = new Size(290, 290);
            this.Controls.Add(this.progressBarControl);
            this.Controls.Add(this.messagePool);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.progressLabel);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximumSize = new Size(296, 318);
            this.MinimizeBox = false;
            this.MinimumSize = new Size(296, 318);
            this.Name = "FloatForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = SizeGripStyle.Hide;
            this.Text = "执行竞价";
            this.TopMost = true;
            this.Load += new EventHandler(this.FloatForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControl.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
