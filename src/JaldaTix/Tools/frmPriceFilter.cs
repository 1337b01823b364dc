/*
 * Small dialog that asks for a lower and an upper price and builds a filter expression from them
 * for the column that the constructor's tag selects. The constructor sets up decimal spin editors
 * and picks the template. OK fills FilterString from the two values and closes with OK; Cancel
 * closes with Cancel and leaves FilterString unchanged.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.Utils;

namespace JaldaTix.Tools
{
    public partial class FrmPriceFilter : DevExpress.XtraEditors.XtraForm
    {
        public FrmPriceFilter(string tag)
        {
            InitializeComponent();
            SetFloatFormat();
            InitByOption(tag);
        }
        private string _formatFilter;
        /// <summary>
        /// Values step by 0.1. Only se_from gets the 999999999 maximum here; se_to keeps its
        /// designer maximum.
        /// </summary>
        private void SetFloatFormat()
        {
            se_from.Properties.IsFloatValue = true;
            se_to.Properties.IsFloatValue = true;
            se_to.Properties.Increment = Convert.ToDecimal(0.1);
            se_from.Properties.Increment = Convert.ToDecimal(0.1);
            se_from.Properties.MaxValue = Convert.ToDecimal(999999999);
        }

        public string FilterString { get => this._filterString; set => this._filterString = value; }

        /// <summary>
        /// "keyword" filters on Price and "unit" on MaxPrice; any other tag leaves _formatFilter
        /// null.
        /// </summary>
        private void InitByOption(string tag)
        {
            switch (tag){
                case "keyword":
                    this._formatFilter = "[Price] >= {0} AND [Price] <= {1}";
                    break;
                case "unit":
                    this._formatFilter = "[MaxPrice] >= {0} AND [MaxPrice] <= {1}";
                    break;
            }
        }

        /// <summary>
        /// 点击"确定"按钮事件处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_confirm_Click(object sender, EventArgs e)
        {
            // With tag "keyword", the values 1.5 and 20.5 give "[Price] >= 1.5 AND [Price] <=
            // 20.5". The two bounds are not compared with each other.
            this.FilterString = string.Format(this._formatFilter,se_from.Value.ToString(),se_to.Value.ToString());
            DialogResult = DialogResult.OK;
        }
        /// <summary>
        /// 点击"取消"按钮事件处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_cancel_Click(System.Object sender, System.EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }
    }
}
