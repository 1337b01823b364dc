/*
 * Drop-down for statistics ranges: yesterday, the last 7 or 30 days ending yesterday, or a custom
 * span from a dialog. Init must run first: it fills the items, sets the default range, attaches
 * the selection handler and selects the first item. Before that, the list is empty and StartDate
 * and EndDate are DateTime.MinValue.
 */
using System;
using System.Windows.Forms;

namespace JaldaTix.Controls
{
    /// <summary>
    /// 描述：数据统计，通用下拉选择框 
    /// </summary>
    public partial class StatisticalComboBoxEdit : UserControl
    {
        public StatisticalComboBoxEdit()
        {
            InitializeComponent();
        }

        public DateTime StartDate
        {
            get { return _startDate; }
        }

        public DateTime EndDate
        {
            get { return _endDate; }
        }

        public void Init()
        {
            this.statisticalComboBoxEdit.Properties.Items.Clear();

            // Labels are built from the clock when Init runs and stay as they are until Init runs
            // again, while the handler recomputes the dates on each change.
            this.statisticalComboBoxEdit.Properties.Items.Add(string.Format("昨天({0:yyyy/M/d})", System.DateTime.Now.AddDays(-1)));
            this.statisticalComboBoxEdit.Properties.Items.Add(string.Format("近7天({0:yyyy/M/d}-{1:yyyy/M/d})", System.DateTime.Now.AddDays(-7), System.DateTime.Now.AddDays(-1)));
            this.statisticalComboBoxEdit.Properties.Items.Add(string.Format("近30天({0:yyyy/M/d}-{1:yyyy/M/d})", System.DateTime.Now.AddDays(-30), System.DateTime.Now.AddDays(-1)));
            this.statisticalComboBoxEdit.Properties.Items.Add("自定义");
            
            // These dates keep the current time of day rather than midnight.
            _startDate = System.DateTime.Now.AddDays(-1);
            _endDate = System.DateTime.Now.AddDays(-1);

            //为选项添加一个响应函数 
            this.statisticalComboBoxEdit.SelectedIndexChanged += new System.EventHandler(statisticalComboBoxEdit_SelectedIndexChanged);

            // Selecting the first item after attaching the handler runs it, which sets the same
            // yesterday range again.
            this.statisticalComboBoxEdit.SelectedIndex = 0;
        }

        private void statisticalComboBoxEdit_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.statisticalComboBoxEdit.SelectedIndex == 0)
            {
                _startDate = System.DateTime.Now.AddDays(-1);
                _endDate = System.DateTime.Now.AddDays(-1);
            }
            else if (this.statisticalComboBoxEdit.SelectedIndex == 1)
            {
                // The range runs from seven days back to yesterday, so today is left out, as the
                // item label shows.
                _startDate = System.DateTime.Now.AddDays(-7);
                _endDate = System.DateTime.Now.AddDays(-1);
            }
            else if (this.statisticalComboBoxEdit.SelectedIndex == 2)
            {
                _startDate = System.DateTime.Now.AddDays(-30);
                _endDate = System.DateTime.Now.AddDays(-1);
            }
            else if (this.statisticalComboBoxEdit.SelectedIndex == 3)
            {
                JaldaTix.Tools.FrmCustomDuration dlg = new JaldaTix.Tools.FrmCustomDuration();
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    _startDate = dlg.FromDate;
                    _endDate = dlg.ToDate;

                }
                // This runs even when the dialog is cancelled: the dates stay as before and the
                // label shows them under the custom caption.
                this.statisticalComboBoxEdit.Text = string.Format("自定义 {0:yyyy/M/d}-{1:yyyy/M/d}", _startDate, _endDate);
            }
        }
    }
}
