/*
 * Dialog that collects a bulk bid change for the data rows the caller puts in SelectedRowList:
 * either one fixed price, or an up or down adjustment by percent or by amount. Confirm validates
 * the inputs of the selected mode, packs them into a SetPriceOption kept in the public Option
 * field, and starts a worker thread. That thread has LocalBatchDao build SQL statements from the
 * rows and the option, passes them to TransacteSqls, then closes the form. While the save runs,
 * the isSaving flag makes FormClosing cancel every close.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using System.Data.SQLite;

using JalviNor.dao;
using System.Threading;

namespace JalviNor.Views.Forms
{
    public partial class FrmGroupPriceSet : DevExpress.XtraEditors.XtraForm
    {
        private System.Threading.Thread saveThread;
        public SetPriceOption Option;
        public List<DataRow> SelectedRowList;

        public FrmGroupPriceSet()
        {
            InitializeComponent();

            // Called once with null arguments, which the handler ignores, so the editors' enabled
            // states match the designer's default selection 0 (fixed price).
            radioGroup1_EditValueChanged(null, null);
        }

        #region --Private Function--
        /// <summary>
        /// Filters one keystroke by setting e.Handled, which swallows the character. Backspace
        /// always passes. A key is rejected if it is not a digit or '.', if it is a second '0'
        /// after a lone "0", if it is a second '.', or if the text already has two decimals. With
        /// text selected, the key passes before the two-decimal check. Example: "12.34" plus '5' is
        /// rejected, but with "34" selected it passes.
        /// </summary>
        private bool checkNumericFormat(TextEdit tb, KeyPressEventArgs e)
        {
            e.Handled = true;
            if (e.KeyChar == '\b')
            {
                e.Handled = false;
                return true;
            }
            if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != '.') return false;
            if (tb.Text == "0" && '0' == e.KeyChar) return false;
            if (tb.Text.Length > 0 && tb.Text.IndexOf('.') > -1 && '.' == e.KeyChar) return false;

            if (tb.SelectedText.Length > 0)
            {
                e.Handled = false;
                return true;
            }

            if (tb.Text.Length > 0 && tb.Text.IndexOf('.') > -1 && tb.Text.Substring(tb.Text.IndexOf('.') + 1).Length == 2) return false;

            e.Handled = false;
            return !e.Handled;
        }

        private void txt_price_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Shared by txt_price and txt_increase, so both fields get the same filtering; the
            // returned bool is not used.
            this.checkNumericFormat(sender as TextEdit, e);
        }

        private void radioGroup1_EditValueChanged(object sender, EventArgs e)
        {
            int value = 0;
            // If EditValue is not numeric, TryParse leaves value at 0, which selects fixed-price
            // mode.
            int.TryParse(this.radioGroup1.EditValue.ToString(), out value);
            if (value == 0)
            {
                txt_price.Enabled = true;
                txt_increase.Enabled = false;
                cmb_option.Enabled = false;
                cmb_unit.Enabled = false;
            }
            else if (value == 1)
            {
                txt_price.Enabled = false;
                txt_increase.Enabled = true;
                cmb_option.Enabled = true;
                cmb_unit.Enabled = true;
            }
        }

        private bool checkInputValid()
        {
            bool isValid = true;
            double price;
            int option = Convert.ToInt32(this.radioGroup1.EditValue);
            // Only the field of the active mode is checked. The price must parse as a double,
            // while the increase only has to be non-empty.
            if ((String.IsNullOrEmpty(txt_price.Text.Trim()) || !double.TryParse(txt_price.Text.Trim(), out price)) && option == 0)
            {
                isValid = false;
                lb_priceWarning.Visible = true;
            }
            else lb_priceWarning.Visible = false;
            if (String.IsNullOrEmpty(txt_increase.Text.Trim()) && option == 1)
            {
                isValid = false;
                lb_increaseWarning.Visible = true;
            }
            else lb_increaseWarning.Visible = false;
            return isValid;
        }

        /// <summary>
        /// 批量修改广告组出价
        /// </summary>
        private void btn_confirm_Click(object sender, EventArgs e)
        {
            if (checkInputValid())
            {
                //防止在修改过程中退出窗口
                btn_cancel.Enabled = false;
                btn_confirm.Enabled = false;

                Option = new SetPriceOption();
                int option = Convert.ToInt32(this.radioGroup1.EditValue);
                switch (option)
                {
                    case 0://指定出价
                        Option.Type = SetPriceOption.SetOption.SpecifyPrice;
                        double.TryParse(txt_price.Text.Trim(), out Option.Price);
                        break;
                    case 1://调幅
                        Option.Type = SetPriceOption.SetOption.IncreasePrice;
                        int isIncrease = Convert.ToInt32(cmb_option.EditValue);
                        int isMultiplyPercent = Convert.ToInt32(cmb_unit.EditValue);
                        // Combo item 0 means up (上调) and percent (%), so 0 maps to true. For
                        // example, 下调 with 元 and 5 gives IsIncrease false, IsMultiplyPercent false
                        // and IncreasValue 5.
                        Option.IsIncrease = isIncrease == 0 ? true : false;
                        Option.IsMultiplyPercent = isMultiplyPercent == 0 ? true : false;
                        double.TryParse(txt_increase.Text.Trim(), out Option.IncreasValue);
                        break;
                }

                this.Cursor = Cursors.WaitCursor;

                // The flag is set before the thread starts, so a close request during the save is
                // already cancelled. The buttons are never re-enabled because the form closes when
                // the save ends.
                isSaving = true;
                saveThread = new Thread(this.updateGroupPrice);
                saveThread.Start();
            }
        }

        bool isSaving = false;

        private void updateGroupPrice()
        {
            try
            {
                List<string> sqlList = null;
                LocalBatchDao dao = new LocalBatchDao();

                // The SQL list is built through Invoke on the UI thread. Only TransacteSqls runs
                // on the worker thread.
                this.Invoke(new MethodInvoker(delegate()
                { sqlList = dao.GetUpdateGroupPriceSqlList(this.SelectedRowList, this.Option); }));
                dao.TransacteSqls(sqlList);
            }
            catch (Exception ex)
            {
                // Failures are logged and shown to the user; the form still closes.
                NorraTor.Function.CLLog.Error(ex.Message, ex);
                this.Invoke(new MethodInvoker(delegate() { XtraMessageBox.Show(this, ex.Message); }));
            }
            finally { isSaving = false; }


            // isSaving was cleared in finally before this call; otherwise FormClosing would cancel
            // this Close.
            this.Invoke(new MethodInvoker(this.Close));
        }

        #endregion

        #region --Event--
        private void FrmGroupPriceSet_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (isSaving) e.Cancel = true;
        }

        private void btn_cancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        #endregion


        /// <summary>
        /// Carries the chosen mode to GetUpdateGroupPriceSqlList. Only the fields for the selected
        /// Type are filled, and the rest keep their defaults.
        /// </summary>
        public class SetPriceOption
        {
            public enum SetOption
            {
                /// <summary>
                /// 指定出价
                /// </summary>
                SpecifyPrice = 1,
                /// <summary>
                /// 调整幅度
                /// </summary>
                IncreasePrice = 2
            }

            public SetOption Type;
            /// <summary>
            /// 每个广告组统一设置的出价
            /// </summary>
            public double Price = 0.00;
            /// <summary>
            /// 广告组出价调幅的值
            /// </summary>
            public double IncreasValue = 0.00;
            /// <summary>
            /// 出价的调幅类型（按比例上下调整）
            /// </summary>
            public bool IsMultiplyPercent = false;

            /// <summary>
            /// 是调高（true），还是调低（false）
            /// </summary>
            public bool IsIncrease = true;
        }
    }
}
