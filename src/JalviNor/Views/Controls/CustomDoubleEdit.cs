/*
 * A DevExpress text editor that tidies numeric text when focus leaves it. By default it rewrites
 * the value with exactly two decimals; when IsOnlyAllowInputInt is set, it drops the fractional
 * part instead. OnLeave checks the text with CheckDouble, then passes the trimmed text to
 * RoundDouble or ConvertToInt, which parse it again and return it unchanged if it is empty.
 */
using System;
using DevExpress.XtraEditors;
using System.Windows.Forms;

namespace JalviNor.Views.Controls
{
    public class CustomDoubleEdit : TextEdit
    {
        /// <summary>
        /// Defaults to false, so two-decimal rounding is the default behaviour.
        /// </summary>
        private bool isOnlyAllowInputInt = false;

        /// <summary>
        /// 是否只允许输入整数
        /// </summary>
        public bool IsOnlyAllowInputInt {
            get { return isOnlyAllowInputInt; }
            set { isOnlyAllowInputInt = value; }
        }

        /// <summary>
        /// 失去焦点时如果输入是浮点数，则四舍五入为两位；
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLeave(EventArgs e)
        {
            //检查是否为浮点数
            if (CheckDouble(this.Text))
            {
                if (!isOnlyAllowInputInt)
                {
                    //如果是浮点数，四舍五入为两个小数；
                    this.Text = RoundDouble(this.Text.Trim());
                }
                else
                { 
                    this.Text = ConvertToInt(this.Text.Trim());
                }

                // Reached only when CheckDouble accepted the text; for text that does not parse,
                // the text stays as typed and the base leave handling is not called.
                base.OnLeave(e);
            }
        }

        /// <summary>
        /// 检查是否为浮点数
        /// </summary>
        /// <param name="txt"></param>
        /// <returns></returns>
        private bool CheckDouble(string txt)
        {
            // Null or empty text counts as valid, so a blank editor still reaches base.OnLeave and
            // both converters hand it back unchanged.
            if (string.IsNullOrEmpty(txt))
                return true;

            double temp = 0.0;

            return double.TryParse(txt, out temp);
        }

        /// <summary>
        /// 将浮点数四舍五入为两位小数
        /// </summary>
        /// <param name="txt"></param>
        /// <returns></returns>
        private string RoundDouble(string txt)
        {
            if (!string.IsNullOrEmpty(txt))
            {
                double t = 0.0;
                if (double.TryParse(txt, out t))
                {
                    // Math.Round rounds half to even, so 0.125 becomes 0.12; 3.14159 gives 3.14,
                    // and F2 pads 2.5 to 2.50.
                    txt = System.Math.Round(t, 2).ToString("F2");
                }
            }
            return txt;
        }

        /// <summary>
        /// 将浮点数转换为整数
        /// </summary>
        /// <param name="txt"></param>
        /// <returns></returns>
        private string ConvertToInt(string txt) {
            if (!string.IsNullOrEmpty(txt))
            {
                double t = 0.0;
                if (double.TryParse(txt, out t))
                {
                    // The cast truncates toward zero: 3.9 gives 3 and -2.7 gives -2.
                    txt = ((int)t).ToString();
                }
            }
            return txt;
        }
    }

}
