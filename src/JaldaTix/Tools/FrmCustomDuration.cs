/*
 * Asks for a date range. Both pickers start at yesterday and are capped at yesterday through their
 * MaxValue, which callers can move with FromDEMaxValue and ToDEMaxValue. OK closes the dialog only
 * when both dates are set, the start is not after the end, and the end is not after the end
 * picker's cap. Callers then read FromDate and ToDate, which drop any time of day.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace JaldaTix.Tools
{
    /// <summary>
    /// 自定义时段：picks the start and end day of a statistics or record period. By default the
    /// period ends yesterday at the latest, the last day whose cost data exists.
    /// </summary>
    public class FrmCustomDuration : XtraForm
    {
        private LabelControl lblFrom;
        private LabelControl lblTo;
        private DateEdit deFrom;
        private DateEdit deTo;
        private LabelControl lblWarn;
        private SimpleButton btnOK;
        private SimpleButton btnCancel;

        public FrmCustomDuration()
        {
            InitializeComponent();
            // Today's date minus one day, with no time part.
            DateTime yesterday = DateTime.Now.Date.AddDays(-1);
            FromDEMaxValue = ToDEMaxValue = yesterday;
            FromDate = ToDate = yesterday;
        }

        public DateTime FromDate
        {
            // Date strips any time of day the editor holds, so comparisons work on whole days.
            get { return deFrom.DateTime.Date; }
            set { deFrom.DateTime = value; }
        }

        public DateTime ToDate
        {
            get { return deTo.DateTime.Date; }
            set { deTo.DateTime = value; }
        }

        public DateTime FromDEMaxValue
        {
            get { return deFrom.Properties.MaxValue; }
            set { deFrom.Properties.MaxValue = value; }
        }

        public DateTime ToDEMaxValue
        {
            get { return deTo.Properties.MaxValue; }
            set { deTo.Properties.MaxValue = value; }
        }

        /// <summary>
        /// 是否显示消费数据的时段提示
        /// </summary>
        public bool WarnVisible
        {
            get { return lblWarn.Visible; }
            set { lblWarn.Visible = value; }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // A cleared editor has a null EditValue.
            if (deFrom.EditValue == null || deTo.EditValue == null)
            {
                XtraMessageBox.Show("请选择开始日期和结束日期！", "提示", MessageBoxButtons.OK);
                return;
            }
            // Equal dates pass this check, giving a one-day period.
            if (FromDate > ToDate)
            {
                XtraMessageBox.Show("结束日期不能小于开始日期！", "提示", MessageBoxButtons.OK);
                return;
            }
            // A cap of DateTime.MinValue skips this check; otherwise, with a cap of yesterday, an
            // end date of today is rejected.
            if (ToDate > ToDEMaxValue.Date && ToDEMaxValue != DateTime.MinValue)
            {
                XtraMessageBox.Show(string.Format("结束日期不能晚于{0:yyyy/M/d}！", ToDEMaxValue), "提示", MessageBoxButtons.OK);
                return;
            }
            DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        private void InitializeComponent()
        {
            this.lblFrom = new LabelControl();
            this.lblTo = new LabelControl();
            this.deFrom = new DateEdit();
            this.deTo = new DateEdit();
            this.lblWarn = new LabelControl();
            this.btnOK = new SimpleButton();
            this.btnCancel = new SimpleButton();
            this.SuspendLayout();
            this.lblFrom.Location = new Point(20, 24);
            this.lblFrom.Text = "开始日期";
            this.deFrom.Location = new Point(90, 20);
            this.deFrom.Name = "deFrom";
            this.deFrom.Size = new Size(150, 20);
            this.lblTo.Location = new Point(20, 60);
            this.lblTo.Text = "结束日期";
            this.deTo.Location = new Point(90, 56);
            this.deTo.Name = "deTo";
            this.deTo.Size = new Size(150, 20);
            this.lblWarn.Appearance.ForeColor = Color.FromArgb(255, 102, 0);
            this.lblWarn.Location = new Point(20, 92);
            this.lblWarn.Text = "注：只能查看昨天及以前的消费数据";
            this.btnOK.Location = new Point(84, 122);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 25);
            this.btnOK.Text = "确定";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.btnCancel.Location = new Point(170, 122);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 25);
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(265, 162);
            this.Controls.Add(this.lblFrom);
            this.Controls.Add(this.deFrom);
            this.Controls.Add(this.lblTo);
            this.Controls.Add(this.deTo);
            this.Controls.Add(this.lblWarn);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmCustomDuration";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "自定义时段";
            this.ResumeLayout(false);
        }
    }
}
