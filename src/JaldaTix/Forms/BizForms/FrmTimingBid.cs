/*
 * Edits the stored timing-bid plan. The constructor fills the scheme list from SchemeUtil, a
 * caller then loads the current plan with DrawTimingTaskForm, and the save button checks the input
 * and writes through BidController. Once the input passes its checks, both branches delete the
 * stored plan. When enabled, a new plan is added and read back, and its region and next run time
 * are filled in. Either that plan or an empty TimingTaskInfo goes to TimingTaskManager, and then
 * the timer restarts.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using AGBaseEntity.Entity;
using AGBidHelper.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using TeltaLix;
using TeltaLix.Bid;

namespace JaldaTix.Forms.BizForms
{
    /// <summary>
    /// 定时竞价：the scheme that runs by itself and the times of day it runs at ("HH:mm" separated
    /// by ','). Saving replaces the stored plan and rearms TimingTaskManager's timer.
    /// </summary>
    public class FrmTimingBid : XtraForm
    {
        private CheckEdit chkEnable;
        private LabelControl lblScheme;
        private ImageComboBoxEdit cmbScheme;
        private LabelControl lblTimes;
        private TextEdit txtTimes;
        private LabelControl lblHint;
        private SimpleButton btnOK;
        private SimpleButton btnCancel;

        public FrmTimingBid()
        {
            InitializeComponent();
            // A null SchemeList gives an empty combo instead of an exception.
            foreach (SchemeInfo scheme in SchemeUtil.GetInstance().SchemeList ?? new List<SchemeInfo>())
            {
                cmbScheme.Properties.Items.Add(new ImageComboBoxItem(scheme.SchemeName, scheme.SchemeId, -1));
            }
        }

        /// <summary>
        /// Shows the plan as it stands; null or an inactive plan shows the current scheme, off.
        /// </summary>
        public void DrawTimingTaskForm(TimingTaskInfo info)
        {
            bool valid = info != null && info.Status == 1;
            chkEnable.Checked = valid;
            cmbScheme.EditValue = valid ? info.SchemeId : SchemeUtil.GetInstance().Scheme;
            txtTimes.Text = valid ? info.TimingRule : string.Empty;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            BidController controller = new BidController();
            TimingTaskInfo info = new TimingTaskInfo();
            if (chkEnable.Checked)
            {
                List<string> times = new List<string>();
                // Times may be separated by ASCII commas, full-width commas or spaces. Empty
                // pieces are dropped, so "08:30,,14:00" gives two entries.
                foreach (string item in txtTimes.Text.Split(new char[] { ',', '，', ' ' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    TimeSpan time;
                    // TimeSpan.TryParse also accepts forms such as "8" (eight days) or "1.02:00",
                    // and the range check rejects anything outside one day. The first bad item
                    // stops the save before anything is deleted.
                    if (!TimeSpan.TryParse(item, out time) || time < TimeSpan.Zero || time >= TimeSpan.FromDays(1))
                    {
                        XtraMessageBox.Show("执行时间格式不正确，请按“08:30,14:00”的格式填写！", "定时竞价", MessageBoxButtons.OK);
                        return;
                    }
                    // Times are stored as two-digit hh:mm, so "8:5" becomes "08:05" and any
                    // seconds are dropped. Duplicate times are kept.
                    times.Add(time.ToString(@"hh\:mm"));
                }
                // Reached with no times only when the text held nothing but separators or was
                // empty.
                if (cmbScheme.EditValue == null || times.Count == 0)
                {
                    XtraMessageBox.Show("请选择方案并填写执行时间！", "定时竞价", MessageBoxButtons.OK);
                    return;
                }
                info.SchemeId = Convert.ToInt32(cmbScheme.EditValue);
                info.TimingRule = string.Join(",", times.ToArray());
                info.Status = 1;
                // Deleting and then adding replaces the stored plan.
                controller.DelectTimingTaskInfo();
                controller.AddTimingTaskInfo(info);
                // The plan is read back from storage, so the object handed to the timer is the
                // stored one, not the one built above. RegionId is set only when the scheme has an
                // entry in RegionMapping.
                info = controller.GetTimingTaskInfo();
                int regionId;
                if (BaseAppSetting.GetInstance().RegionMapping.TryGetValue(info.SchemeId, out regionId))
                    info.RegionId = regionId;
                info.RunningTime = info.GetRunTime();
            }
            else
            {
                controller.DelectTimingTaskInfo();
            }
            // When disabled, a fresh TimingTaskInfo with default fields is passed, and the timer
            // is still restarted.
            TimingTaskManager.GetInstance().InitTimingTaskInfo(info);
            TimingTaskManager.GetInstance().TimerStart();
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.chkEnable = new CheckEdit();
            this.lblScheme = new LabelControl();
            this.cmbScheme = new ImageComboBoxEdit();
            this.lblTimes = new LabelControl();
            this.txtTimes = new TextEdit();
            this.lblHint = new LabelControl();
            this.btnOK = new SimpleButton();
            this.btnCancel = new SimpleButton();
            this.SuspendLayout();
            this.chkEnable.Location = new Point(20, 16);
            this.chkEnable.Name = "chkEnable";
            this.chkEnable.Size = new Size(200, 19);
            this.chkEnable.Text = "开启定时竞价";
            this.lblScheme.Location = new Point(20, 52);
            this.lblScheme.Text = "竞价方案";
            this.cmbScheme.Location = new Point(90, 48);
            this.cmbScheme.Name = "cmbScheme";
            this.cmbScheme.Size = new Size(220, 22);
            this.lblTimes.Location = new Point(20, 86);
            this.lblTimes.Text = "执行时间";
            this.txtTimes.Location = new Point(90, 82);
            this.txtTimes.Name = "txtTimes";
            this.txtTimes.Size = new Size(220, 22);
            this.lblHint.Appearance.ForeColor = Color.Gray;
            this.lblHint.Location = new Point(90, 110);
            this.lblHint.Text = "每天的执行时刻，多个时刻以逗号分隔，如 08:30,14:00";
            this.btnOK.Location = new Point(154, 140);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 25);
            this.btnOK.Text = "保存";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(235, 140);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 25);
            this.btnCancel.Text = "取消";
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(330, 180);
            this.Controls.AddRange(new Control[] { this.chkEnable, this.lblScheme, this.cmbScheme, this.lblTimes, this.txtTimes, this.lblHint, this.btnOK, this.btnCancel });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmTimingBid";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "定时竞价";
            this.ResumeLayout(false);
        }
    }
}
