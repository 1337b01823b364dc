/*
 * Lets the user pick a date range, either with six preset check buttons or with two calendars, and
 * then opens FrmReportProgress with that range and a text label for it. The check buttons act as a
 * single-choice group. When a button turns on, its handler clears the other handlers' guard flags
 * and unchecks their buttons, so the handlers of those buttons do nothing. It then restores the
 * flags, writes the range into the calendars and locks or unlocks them. StartDate and EndDate read
 * the calendars directly. btnOK_Click checks the order of the dates and passes the progress
 * dialog's result on as this form's DialogResult.
 */
using System;
using System.Windows.Forms;

namespace JaldaTix.Forms.BizForms.Account
{
    public partial class FrmReportDownload : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Each handler writes the range it chose here and then copies it into the calendars. The
        /// public properties read the calendars, not these fields.
        /// </summary>
        DateTime startTime;
        DateTime endTime;
        /// <summary>
        /// These are guard flags, one per check button, and true lets that button's handler react.
        /// A handler sets the other five to false around its own programmatic unchecking, so their
        /// CheckedChanged events fall through, and then it sets them back to true.
        /// </summary>
        bool custom = true;
        bool lastmonth = true;
        bool curmonth = true;
        bool latest = true;
        bool yestoday = true;
        bool today = true;
        public FrmReportDownload()
        {
            InitializeComponent();
            // Both calendars start at midnight today. cb_custom is checked in the designer, so the
            // calendars stay enabled at first.
            this.startTime = this.endTime = DateTime.Now.Date;
            this.dateNavigator1.DateTime = this.startTime;
            this.dateNavigator2.DateTime = this.endTime;
        }

        public DateTime StartDate {
            get { return this.dateNavigator1.DateTime; }
        }
        public DateTime EndDate
        {
            get { return this.dateNavigator2.DateTime; }
        }

        private void cb_custom_CheckedChanged(object sender, EventArgs e)
        {
            // The handler reacts only when this button becomes checked. Being unchecked by another
            // handler, or with its guard flag cleared, does nothing.
            if (this.custom && this.cb_custom.Checked)
            {
                this.today = this.yestoday = this.latest = this.curmonth = this.lastmonth = false;
                // !cb_custom.Checked is false here, so all five other buttons are unchecked.
                this.cb_today.Checked = this.cb_yestoday.Checked = this.cb_7days.Checked = this.cb_curMonth.Checked = this.cb_lastmonth.Checked = !this.cb_custom.Checked;
                this.today = this.yestoday = this.latest = this.curmonth = this.lastmonth = true;
                // Custom keeps whatever dates the calendars already show and unlocks them for
                // editing.
                this.startTime = this.dateNavigator1.DateTime;
                this.endTime = this.dateNavigator2.DateTime;
                this.dateNavigator2.Enabled = this.dateNavigator1.Enabled = true;
            }
        }

        private void cb_lastmonth_CheckedChanged(object sender, EventArgs e)
        {
            if (this.lastmonth && this.cb_lastmonth.Checked)
            {
                this.today = this.yestoday = this.latest = this.curmonth = this.custom = false;
                this.cb_today.Checked = this.cb_yestoday.Checked = this.cb_7days.Checked = this.cb_curMonth.Checked = this.cb_custom.Checked = !this.cb_lastmonth.Checked;
                this.today = this.yestoday = this.latest = this.curmonth = this.custom = true;
                DateTime now = DateTime.Now;
                DateTime date = now.AddMonths(-1);
                this.startTime = new DateTime(date.Year, date.Month, 1);
                // On 15 March, date is 15 February, so start is 1 February 00:00 and end is 1
                // March minus one second, the last second of February. AddMonths on 31 March gives
                // the end of February, so the month is still correct.
                this.endTime = this.startTime.AddMonths(1).AddSeconds(-1);
                this.dateNavigator1.DateTime = this.startTime;
                this.dateNavigator2.DateTime = this.endTime;
                this.dateNavigator2.Enabled = this.dateNavigator1.Enabled = false;
            }
        }

        private void cb_curMonth_CheckedChanged(object sender, EventArgs e)
        {
            if (this.curmonth && this.cb_curMonth.Checked)
            {
                this.today = this.yestoday = this.latest = this.lastmonth = this.custom = false;
                this.cb_today.Checked = this.cb_yestoday.Checked = this.cb_7days.Checked = this.cb_lastmonth.Checked = this.cb_custom.Checked = !this.cb_curMonth.Checked; ;
                this.today = this.yestoday = this.latest = this.lastmonth = this.custom = true;
                DateTime now = DateTime.Now;
                this.startTime = new DateTime(now.Year, now.Month, 1);
                // The range ends yesterday. On the first of a month the end falls before the
                // start, for example start 1 May and end 30 April, and btnOK_Click then refuses
                // it.
                this.endTime = now.Date.AddDays(-1);
                this.dateNavigator1.DateTime = this.startTime;
                this.dateNavigator2.DateTime = this.endTime;
                this.dateNavigator2.Enabled = this.dateNavigator1.Enabled = false;
            }
        }

        private void cb_7days_CheckedChanged(object sender, EventArgs e)
        {
            if (this.latest && this.cb_7days.Checked)
            {
                this.today = this.yestoday = this.curmonth = this.lastmonth = this.custom = false;
                this.cb_today.Checked = this.cb_yestoday.Checked = this.cb_lastmonth.Checked = this.cb_curMonth.Checked = this.cb_custom.Checked = !this.cb_7days.Checked; ;
                this.today = this.yestoday = this.curmonth = this.lastmonth = this.custom = true;
                // This gives seven days ending yesterday. If today is 10 June, the range runs from
                // 3 June to 9 June.
                this.endTime = DateTime.Now.Date.AddDays(-1);
                this.startTime = this.endTime.AddDays(-6);
                this.dateNavigator1.DateTime = this.startTime;
                this.dateNavigator2.DateTime = this.endTime;
                this.dateNavigator2.Enabled = this.dateNavigator1.Enabled = false;
            }
        }

        private void cb_yestoday_CheckedChanged(object sender, EventArgs e)
        {
            if (this.yestoday && this.cb_yestoday.Checked)
            {
                this.today = this.latest = this.curmonth = this.lastmonth = this.custom = false;
                this.cb_today.Checked = this.cb_7days.Checked = this.cb_lastmonth.Checked = this.cb_curMonth.Checked = this.cb_custom.Checked = !this.cb_yestoday.Checked; ;
                this.today = this.latest = this.curmonth = this.lastmonth = this.custom = true;
                this.startTime = this.endTime = DateTime.Now.Date.AddDays(-1);
                this.dateNavigator1.DateTime = this.startTime;
                this.dateNavigator2.DateTime = this.endTime;
                this.dateNavigator2.Enabled = this.dateNavigator1.Enabled = false;
            }
        }

        private void cb_today_CheckedChanged(object sender, EventArgs e)
        {
            if (this.today && this.cb_today.Checked)
            {
                this.yestoday = this.latest = this.curmonth = this.lastmonth = this.custom = false;
                this.cb_yestoday.Checked = this.cb_7days.Checked = this.cb_lastmonth.Checked = this.cb_curMonth.Checked = this.cb_custom.Checked = !this.cb_today.Checked;
                this.yestoday = this.latest = this.curmonth = this.lastmonth = this.custom = true;
                this.startTime = this.endTime = DateTime.Now.Date;
                this.dateNavigator1.DateTime = this.startTime;
                this.dateNavigator2.DateTime = this.endTime;
                this.dateNavigator2.Enabled = this.dateNavigator1.Enabled = false;
            }
        }

        /// <summary>
        /// Builds the label passed to the progress dialog by checking the buttons in a fixed order.
        /// If no button is checked, for example after the active one is clicked off, it falls back
        /// to the custom label.
        /// </summary>
        private string GetDes() {
            string des = "自定义";
            if (this.cb_custom.Checked)
            {
                des = "自定义";
            }
            else if (this.cb_today.Checked)
            {
                des = "今天";
            }
            else if (this.cb_yestoday.Checked)
            {
                des = "昨天";
            }
            else if (this.cb_curMonth.Checked)
            {
                des = "本月";
            }
            else if (this.cb_lastmonth.Checked)
            {
                des = "上月";
            }
            else if (this.cb_7days.Checked)
            {
                des = "最近7天";
            }
            return des;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // The full calendar values are compared, time included, so last month's end at
            // 23:59:59 still passes.
            if (this.StartDate > this.EndDate)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("结束日期不能小于开始日期！", "提示", MessageBoxButtons.OK);
                return;
            }
            FrmReportProgress dlg = new FrmReportProgress(this.StartDate, this.EndDate, this.GetDes());
            // The progress dialog's result becomes this form's DialogResult, and on a modal form
            // any value other than None closes it.
            this.DialogResult = dlg.ShowDialog();
        }

        private void dateNavigator1_EditDateModified(object sender, EventArgs e)
        {
            // The read-only text box mirrors the start calendar as yyyy-MM-dd whenever that
            // calendar raises EditDateModified.
            this.startDateText.Text = this.dateNavigator1.DateTime.ToString("yyyy-MM-dd");
        }

        private void dateNavigator2_EditDateModified(object sender, EventArgs e)
        {
            this.endDateText.Text = this.dateNavigator2.DateTime.ToString("yyyy-MM-dd");
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closes the form without setting a DialogResult.
            this.Close();
        }
    }
}
