/*
 * Text editor that caps input by a weighted length: characters above code 255 count two, the
 * characters in IgnoreChars count zero, and all others count one. OnTextChanged cuts the text at
 * the first character that would pass BaseMaxLength and reports the weighted length through
 * InputLengthChanged. It then resets the editor's character-based MaxLength to match.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace JaldaTix.Controls
{
    public class BaseCustomTextEdit : DevExpress.XtraEditors.TextEdit
    {
        /// <summary>
        /// 允许输入最大长度
        /// </summary>
        private int baseMaxLen = 80;
        /// <summary>
        /// 输入特殊字符，用于生成动态词
        /// </summary>
        private char[] ignoreChars = new char[] { '{', '}' };
        public event AGEvents.OnInputLengthChangedEventHandler InputLengthChanged;
        public int BaseMaxLength
        {
            set { baseMaxLen = value; }
            get { return baseMaxLen; }
        }
        public char[] IgnoreChars
        {
            set { ignoreChars = value; }
            get { return ignoreChars; }
        }
        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            string txt = this.Text;
            string str = string.Empty;
            int ignoreCount = 0, charLen = 0, totalLen = 0, wideCount = 0;
            foreach (char cha in txt)
            {
                if (IsIgnoreChar(cha))
                {
                    ignoreCount++;
                    charLen = 0;
                }
                else if (cha > 255)
                {
                    charLen = 2;
                    wideCount++;
                }
                else
                {
                    charLen = 1;
                }
                // Once one character does not fit, the loop stops, so everything after it is
                // dropped, ignored characters included.
                if (totalLen + charLen <= baseMaxLen)
                {
                    totalLen += charLen;
                    str += cha;
                }
                else
                    break;
            }
            // Writing the cut text back raises this override again; that second pass finds nothing
            // more to cut.
            this.Text = str;
            this.ToolTip = str;
            // MaxLength counts characters, so each wide character removes one slot and each
            // ignored one adds one. With a limit of 80, ten wide characters and two braces give
            // 72: 10 wide, 2 braces and 60 narrow characters, or 80 units.
            this.Properties.MaxLength = baseMaxLen + ignoreCount - wideCount;
            if (InputLengthChanged != null)
            {
                InputLengthChanged(totalLen);
            }
        }
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            if (IsIgnoreChar(e.KeyChar))
            {
                // Raising the limit before the base handler lets an ignored character through even
                // when the editor is full; OnTextChanged then recomputes the limit.
                this.Properties.MaxLength += 1;
            }
            base.OnKeyPress(e);
        }
        private bool IsIgnoreChar(char inputChar)
        {
            // A null or empty array means no character is free, so braces count one like other
            // narrow characters.
            if (ignoreChars == null || ignoreChars.Length == 0)
                return false;
            foreach (char c in ignoreChars)
            {
                if (inputChar == c)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
