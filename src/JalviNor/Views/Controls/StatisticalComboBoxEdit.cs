/*
 * Wraps a read-only combo box of reporting periods: yesterday, last 7 days, last 30 days and a
 * custom range. StartDate and EndDate expose the chosen range. Init fills the list and wires the
 * selection handler, which recomputes both dates from DateTime.Now or, for the custom entry, from
 * a dialog. Until Init runs, both dates stay DateTime.MinValue.
 */
using System;
using System.Windows.Forms;

namespace JalviNor.Views.Controls
{
    public partial class StatisticalComboBoxEdit : UserControl
    {
        /// <summary>
        /// 开始日期
        /// </summary>
        DateTime _startDate = DateTime.MinValue;
        /// <summary>
        /// 结束日期
        /// </summary>
        DateTime _endDate = DateTime.MinValue;

        /// <summary>
        /// 构造函数
        /// </summary>
        public StatisticalComboBoxEdit()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 开始日期
        /// </summary>
        public DateTime StartDate
        {
            get { return _startDate; }
        }

        /// <summary>
        /// 结束日期
        /// </summary>
        public DateTime EndDate
        {
            get { return _endDate; }
        }

        /// <summary>
        /// 统计时间下拉初始化
        /// </summary>
        public void Init()
        {
            //统计时间
            statisticalComboBoxEdit.Properties.Items.Clear();
            // The labels show only the date, but the stored dates keep the current time of day
            // from DateTime.Now.
            statisticalComboBoxEdit.Properties.Items.Add(string.Format("昨天({0:yyyy/M/d})", DateTime.Now.AddDays(-1)));
            statisticalComboBoxEdit.Properties.Items.Add(string.Format("近7天({0:yyyy/M/d}-{1:yyyy/M/d})", DateTime.Now.AddDays(-7), DateTime.Now.AddDays(-1)));
            statisticalComboBoxEdit.Properties.Items.Add(string.Format("近30天({0:yyyy/M/d}-{1:yyyy/M/d})", DateTime.Now.AddDays(-30), DateTime.Now.AddDays(-1)));
            statisticalComboBoxEdit.Properties.Items.Add("自定义");
            // Assigned directly so the dates hold yesterday even if the selection below raises no
            // change event.
            _startDate = DateTime.Now.AddDays(-1);
            _endDate = DateTime.Now.AddDays(-1);
            statisticalComboBoxEdit.SelectedIndexChanged += statisticalComboBoxEdit_SelectedIndexChanged;
            statisticalComboBoxEdit.SelectedIndex = 0;
        }

        /// <summary>
        /// Index meaning comes from the item order added in Init: 0 is yesterday, 1 is seven days,
        /// 2 is thirty days and 3 is custom.
        /// </summary>
        private void statisticalComboBoxEdit_SelectedIndexChanged(object sender, EventArgs e)
        { 
            if (statisticalComboBoxEdit.SelectedIndex == 0)
            {
                _startDate = DateTime.Now.AddDays(-1);
                _endDate = DateTime.Now.AddDays(-1);
            }
            else if (statisticalComboBoxEdit.SelectedIndex == 1)
            {
                // Now minus 7 through Now minus 1 covers seven calendar days ending yesterday and
                // leaves out today.
                _startDate = DateTime.Now.AddDays(-7);
                _endDate = DateTime.Now.AddDays(-1); ;
            }
            else if (statisticalComboBoxEdit.SelectedIndex == 2)
            {
                _startDate = DateTime.Now.AddDays(-30);
                _endDate = DateTime.Now.AddDays(-1);
            }
            else if (statisticalComboBoxEdit.SelectedIndex == 3)
            {
                //自定义时间
                JaldaTix.Tools.FrmCustomDuration dialog = new JaldaTix.Tools.FrmCustomDuration();
                // If the dialog is not confirmed with OK, the previous dates are kept.
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    _startDate = dialog.FromDate;
                    _endDate = dialog.ToDate;
                }
                // Runs whether or not the dialog was accepted and shows the range now held, so
                // after a cancel the custom label displays the earlier dates.
                statisticalComboBoxEdit.Text = string.Format("自定义 {0:yyyy/M/d}-{1:yyyy/M/d}", _startDate, _endDate);
            }
        }
    }
}
