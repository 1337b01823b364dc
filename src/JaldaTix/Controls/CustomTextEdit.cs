/*
 * Length-limited text box with a used/limit label, built on BaseCustomTextEdit with no ignored
 * characters, so braces count like any other character.
 */
using System.Windows.Forms;
using JaldaTix.Controls;
namespace JaldaTix.Controls
{
    /// <summary>
    /// 描述：自定义文本输入控件 输入字数有上限
    /// </summary>
    public partial class CustomTextEdit : UserControl
    {
        public CustomTextEdit()
        {
            InitializeComponent();
            txt.IgnoreChars = null;
        }
        public override string Text
        {
            get { return txt.ToolTip; }
            set { txt.Text = value; txt.ToolTip = value; }
        }
        public int BaseMaxLength
        {
            set
            {
                txt.BaseMaxLength = value;
                // Changing the limit does not cut existing text. The label is refreshed with the
                // current weighted length, and cutting waits for the next text change.
                this.txt_InputLengthChanged(GetInputWordlen(txt.Text));
            }
            get { return txt.BaseMaxLength; }
        }
        private void txt_InputLengthChanged(int len)
        {
            lblLen.Text = string.Format("{0}/{1}", len, txt.BaseMaxLength);
        }
        /// <summary>
        /// Uses the same weighting as BaseCustomTextEdit: a character above code 255 counts two,
        /// any other counts one, so "ab中" is 4.
        /// </summary>
        private int GetInputWordlen(string word)
        {
            if (string.IsNullOrEmpty(word))
                return 0;

            int enWord = 0;
            int chWord = 0;
            foreach (char ch in word)
            {
                if (ch > 255)
                {
                    chWord++;
                }
                else
                {
                    enWord++;
                }
            }
            return enWord + chWord * 2;
        }
    }
}
