/*
 * Text editor that limits text by a weighted length instead of a character count: characters above
 * code 255 count 2, characters in IgnoreChars count 0, and all others count 1. Every text change
 * truncates the text to BaseMaxLength units, then sets the editor's MaxLength so that its own
 * character limit matches the room left. A key press of an ignored character raises that limit by
 * one first.
 */
using System;
using System.Windows.Forms;

namespace JalviNor.Views.Controls
{
    /// <summary>
    /// 自定义文本编辑控件
    /// </summary>
    public class CustomTextEdit : DevExpress.XtraEditors.TextEdit
    {
        private int baseMaxLen = 80;//中文字符算2个长度,默认最大长度80


        /// <summary>
        /// XtraTextEdit的最大长度属性MaxLength不起作用
        /// 最大长度以该属性值为准
        /// </summary>
        public int BaseMaxLength
        {
            get { return baseMaxLen; }
            set { baseMaxLen = value; }
        }

        private char[] ignoreChars = new char[] { '{', '}' };
        /// <summary>
        /// 允许输入的,但是不计入长度范围内的字符
        /// </summary>
        public char[] IgnoreChars
        {
            get { return ignoreChars; }
            set { ignoreChars = value; }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            //截取允许输入的文本
            string oriStr = this.Text;
            string resStr = string.Empty;
            int ignoreCharsNum = 0;
            int charInterval = 0;
            int curLen = 0;
            int extraNum = 0;
            foreach (char c in oriStr)
            {
                // Ignored characters add 0, so they never cause the break themselves, but one that
                // comes after the cut-off is still dropped.
                if (IsIgnoreChar(c))
                {
                    ignoreCharsNum++;
                    charInterval = 0;
                }
                else if ((int)c > 255)
                {
                    charInterval = 2;
                    extraNum++;
                }
                else
                    charInterval = 1;
                // Stops at the first character that would overflow and drops it along with
                // everything after it. For example, with BaseMaxLength 2, "{中}" counts 0, 2 and 0,
                // so all three characters stay.
                if (curLen + charInterval > baseMaxLen)
                    break;
                else
                {
                    curLen += charInterval;
                    resStr += c;
                }
            }
            this.Text = resStr;//调整文本
            // Turns the weighted limit into a character count. For "{中}" above, 2 plus 2 ignored
            // characters minus 1 wide character gives MaxLength 3, exactly the current length.
            this.Properties.MaxLength = baseMaxLen + ignoreCharsNum - extraNum;
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            // MaxLength is raised before the base handler sees the key, so the limit does not
            // refuse a typed ignored character. OnTextChanged then recomputes MaxLength.
            if (IsIgnoreChar(e.KeyChar))
                this.Properties.MaxLength += 1;
            base.OnKeyPress(e);
        }

        private bool IsIgnoreChar(char inputChar)
        {
            // A null or empty IgnoreChars means every character counts.
            if (ignoreChars == null || ignoreChars.Length == 0)
                return false;
            foreach (char c in ignoreChars)
            {
                if (inputChar == c)
                    return true;
            }
            return false;
        }
    }
}
