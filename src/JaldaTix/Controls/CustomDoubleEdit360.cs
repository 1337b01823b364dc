/*
 * Reformats a text editor's contents when focus leaves it. Empty text or text that parses as a
 * double is rewritten either as a percentage rounded to one decimal of the typed fraction, or as a
 * truncated integer when IsOnlyAllowInputInt is set. Text that does not parse is left as typed,
 * and base.OnLeave is not called for it.
 */
using System;
using DevExpress.XtraEditors;
using System.Windows.Forms;
//record360数据小数位数，百分号
namespace JaldaTix.Controls
{
    public class CustomDoubleEdit360 : TextEdit
    {

        private bool isOnlyAllowInputInt = false;
        public bool IsOnlyAllowInputInt
        {
            get { return isOnlyAllowInputInt; }
            set { isOnlyAllowInputInt = value; }
        }
        private bool isReadOnly = false;

        protected override void OnLeave(EventArgs e)
        {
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

        private bool CheckDouble(string txt)
        {
            // Empty or null text counts as valid, so leaving an empty box still reaches
            // base.OnLeave.
            if (string.IsNullOrEmpty(txt)) return true;
            double d = 0;
            return double.TryParse(txt, out d);
        }

        private string RoundDouble(string txt)
        {
            if (isReadOnly)
            {
                return txt;
            }
            if (!string.IsNullOrEmpty(txt))
            {
                double d = 0;
                if (double.TryParse(txt, out d))
                {
                    // The fraction is rounded first and then scaled, so "0.456" becomes 0.5 and
                    // shows as "50%". Text that already ends in "%" fails the parse in
                    // CheckDouble, so it is never reformatted.
                    txt = (Math.Round(d, 1) * 100).ToString() + "%";
                }
            }
            return txt;
        }

        private string ConvertToInt(string txt)
        {
            if (!string.IsNullOrEmpty(txt))
            {
                double d = 0;
                if (double.TryParse(txt, out d))
                {
                    // The cast truncates toward zero, so "3.9" becomes "3" and "-3.9" becomes
                    // "-3".
                    txt = ((int)d).ToString();
                }
            }
            return txt;
        }
    }
}
