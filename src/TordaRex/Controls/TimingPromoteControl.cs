using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace TordaRex.Controls
{
    /// <summary>
    /// 定时竞价提示：the next run time of the timing plan, shown on the bid page of the main window
    /// (TimingTaskManager.TimingTaskInfoChanged sets RunningTime).
    /// </summary>
    public class TimingPromoteControl : XtraUserControl
    {
        private Label lblInfo;
        private DateTime runningTime = DateTime.MinValue;

        public TimingPromoteControl()
        {
            lblInfo = new Label();
            lblInfo.Dock = DockStyle.Fill;
            lblInfo.TextAlign = ContentAlignment.MiddleLeft;
            lblInfo.BackColor = Color.Transparent;
            Controls.Add(lblInfo);
        }

        /// <summary>
        /// 下次执行时间
        /// </summary>
        public DateTime RunningTime
        {
            get { return runningTime; }
            set
            {
                runningTime = value;
                lblInfo.Text = string.Format("下次定时竞价：{0:yyyy-MM-dd HH:mm}", value);
            }
        }
    }
}
