/*
 * Wraps a BaseCustomTextEdit with a used/limit label and a button that puts braces around text.
 * Text is read from the inner editor's ToolTip, which holds the content after length cutting.
 */
using System;
using System.Windows.Forms;
using JaldaTix;

namespace JaldaTix.Controls
{
    /// <summary>
    /// 描述：自定义文本输入控件 输入字数有上限
    /// </summary>
    public partial class CustomIdeaTextEdit : UserControl
    {
        public CustomIdeaTextEdit()
        {
            InitializeComponent();
        }
        public override string Text
        {
            get { return txt.ToolTip; }
            set { txt.Text = value; txt.ToolTip = value; }
        }
        public char[] IgnoreChars
        {
            set { txt.IgnoreChars = value; }
            get { return txt.IgnoreChars; }
        }
        public int BaseMaxLength
        {
            set
            {
                txt.BaseMaxLength = value;
                // The label shows 0 against the new limit until the next text change reports the
                // real length.
                this.txt_InputLengthChanged(0);
            }
            get { return txt.BaseMaxLength; }
        }
        private void txt_InputLengthChanged(int len)
        {
            lblLen.Text = string.Format("{0}/{1}", len, txt.BaseMaxLength);
        }
        /// <summary>
        /// Wraps the selection in braces, or the whole text when nothing is selected; empty text is
        /// left as is. Braces are free in the length count while they remain in IgnoreChars.
        /// </summary>
        private void btnAddWildcard_Click(object sender, EventArgs e)
        {
            string selectedText = txt.SelectedText;
            if (string.IsNullOrEmpty(selectedText))
            {
                string text = txt.Text;
                if (!string.IsNullOrEmpty(text))
                    txt.Text = "{" + text + "}";
            }
            else
                txt.SelectedText = "{" + selectedText + "}";
            txt.ToolTip = txt.Text;
        }
    }
}
