/*
 * Drop-down that turns a chosen time window (today, yesterday, last 3, 7 or 30 days, or a custom
 * range) into StartDate and EndDate, then raises Tongzhi so listeners can read the new range. Each
 * selection change recomputes both dates from the current clock in cbe_time_SelectedIndexChanged.
 * When the custom dialog is cancelled, the previous choice kept in preIndex and preText is
 * restored.
 */
using System;
using System.Windows.Forms;
using JaldaTix;
using JaldaTix.Tools;

namespace JaldaTix.Controls.BaseControls
{
    /// <summary>
    /// 描述：记录查看 下拉选择框 
    /// </summary>
    public partial class RecordTimeComboBoxEdit : UserControl
    {
        public RecordTimeComboBoxEdit()
        {
            InitializeComponent();

            _endDate = DateTime.Now;
            // Subtracting the hour, minute and second lands on midnight two days back, with
            // milliseconds kept. This matches item 2, the default.
            _startDate = _endDate.AddDays(-2).AddHours(-_endDate.Hour).AddMinutes(-_endDate.Minute).AddSeconds(-_endDate.Second);
            // Setting the index goes through the SelectedIndexChanged handler wired in
            // InitializeComponent, which records preIndex and preText for later restores.
            this.cbe_time.SelectedIndex = 2;
        }


        private void cbe_time_SelectedIndexChanged(object sender, EventArgs e)
        {
            DateTime now = DateTime.Now;
            if (cbe_time.SelectedIndex == 0)
            {
                _startDate = now.AddHours(-now.Hour).AddMinutes(-now.Minute).AddSeconds(-now.Second);
                _endDate = now;
            }
            else if (cbe_time.SelectedIndex == 1)
            {
                // Yesterday runs from its midnight to 24 hours later: at 15:20:10 the range is
                // 00:00:00 yesterday to 00:00:00 today.
                _startDate = now.AddDays(-1).AddHours(-now.Hour).AddMinutes(-now.Minute).AddSeconds(-now.Second);
                _endDate = _startDate.AddHours(24);
            }
            else if (cbe_time.SelectedIndex == 2)
            {
                // Day offsets count today as one of the days: -2 gives three days, -6 gives seven
                // and -29 gives thirty.
                _startDate = now.AddDays(-2).AddHours(-now.Hour).AddMinutes(-now.Minute).AddSeconds(-now.Second);
                _endDate = now;
            }
            else if (cbe_time.SelectedIndex == 3)
            {
                _startDate = now.AddDays(-6).AddHours(-now.Hour).AddMinutes(-now.Minute).AddSeconds(-now.Second);
                _endDate = now;
            }
            else if (cbe_time.SelectedIndex == 4)
            {
                _startDate = now.AddDays(-29).AddHours(-now.Hour).AddMinutes(-now.Minute).AddSeconds(-now.Second);
                _endDate = now;
            }
            else if (cbe_time.SelectedIndex == 5)
            {
                JaldaTix.Tools.FrmCustomDuration dlg = new JaldaTix.Tools.FrmCustomDuration();
                dlg.WarnVisible = false;
                DateTime defaultValue = System.DateTime.Now;
                dlg.FromDEMaxValue = defaultValue;
                dlg.ToDEMaxValue = defaultValue;
                dlg.FromDate = defaultValue;
                dlg.ToDate = defaultValue;
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    _startDate = dlg.FromDate;
                    // EndDate is moved 24 hours past the picked last day, while the label shows
                    // the picked day itself.
                    _endDate = dlg.ToDate.AddHours(24);
                    cbe_time.Text = string.Format("自定义 {0:yyyy/M/d}-{1:yyyy/M/d}", _startDate, dlg.ToDate);
                }
                else
                {
                    // Restoring the previous index can run this handler again for that index. The
                    // text is then reset to the saved label, because a custom label is not one of
                    // the items.
                    cbe_time.SelectedIndex = preIndex;
                    cbe_time.Text = preText;
                    bNeedTongzhi = false;
                    return;
                }
            }
            else
            {
                // With no selection (index -1) the dates are left alone and nothing is raised.
                return;
            }
            // These are saved only after a successful choice, so a later cancel has something to
            // go back to.
            preText = cbe_time.Text;
            preIndex = cbe_time.SelectedIndex;
            if (Tongzhi != null) Tongzhi();
            bNeedTongzhi = true;
        }
    }
}
