/*
 * Numeric text editor that rewrites its content when focus leaves. By default it rounds to two
 * decimal places; when IsOnlyAllowInputInt is set it converts to a whole number. Text that does
 * not parse is left as typed.
 */
using System;

namespace JaldaTix.Controls
{
    /// <summary>
    /// 描述：数值型文本修改框，失去焦点时进行两位小数处理
    /// </summary>
    public class CustomDoubleEdit : DevExpress.XtraEditors.TextEdit
    {
        private bool isOnlyAllowInputInt = false;
        public bool IsOnlyAllowInputInt
        {
            get { return isOnlyAllowInputInt; }
            set { isOnlyAllowInputInt = value; }
        }
        protected override void OnLeave(EventArgs e)
        {
            // When the text does not parse, neither the rewrite nor base.OnLeave runs, so Leave
            // subscribers are not notified.
            if (CheckDouble(this.Text))
            {
                if (!isOnlyAllowInputInt)
                {
                    this.Text = RoundDouble(this.Text.Trim());
                }
                else
                {
                    this.Text = ConvertToInt(this.Text.Trim());
                }

                base.OnLeave(e);
            }
        }

        /// <summary>
        /// 判断字符串是否是合理的数字型字符
        /// </summary>
        /// <param name="txt"></param>
        /// <returns></returns>
        private bool CheckDouble(string txt)
        {
            // Empty counts as valid so a blank field can be left. double.TryParse also accepts
            // surrounding spaces, while text made only of spaces fails.
            if (string.IsNullOrEmpty(txt))
                return true;
            double parsed = 0;
            return double.TryParse(txt, out parsed);
        }

        /// <summary>
        /// 进行两位小数四舍五入处理 保留2位小数
        /// </summary>
        /// <param name="txt"></param>
        /// <returns></returns>
        private string RoundDouble(string txt)
        {
            if (!string.IsNullOrEmpty(txt))
            {
                double parsed = 0;
                if (double.TryParse(txt, out parsed))
                {
                    // F2 pads to two places, so "3.1" becomes "3.10".
                    txt = Math.Round(parsed, 2).ToString("F2");
                }
            }
            return txt;
        }
        /// <summary>
        /// 值转换成整数
        /// </summary>
        /// <param name="txt"></param>
        /// <returns></returns>
        private string ConvertToInt(string txt)
        {
            if (!string.IsNullOrEmpty(txt))
            {
                double parsed = 0;
                if (double.TryParse(txt, out parsed))
                {
                    // The cast drops the fraction toward zero: "3.9" gives "3" and "-2.7" gives
                    // "-2".
                    txt = ((int)parsed).ToString();
                }
            }
            return txt;
        }
    }
}
