/*
 * Dialog for editing two keyword lists, ordinary negative words and exact negative words, typed
 * one per line into two memo boxes. The caller sets MaxWordsCount, then NegativeWords and
 * ExactNegativeWords, before the form loads, because the Load handler copies those arrays into the
 * boxes. Every parse of box text goes through GetLines, which splits, trims, de-duplicates and
 * caps at the maximum. The key-up handlers use it to refresh the counters, and the OK handler uses
 * it to rebuild both fields, check word lengths and reject exact words already in the negative
 * list. Two read-only flags expose the append-or-replace check boxes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace JaldaTix.Tools {
    /// <summary>
    /// 否定关键词设置弹出窗口
    /// </summary>
    public class FrmNegativeWords : XtraForm {

        private SimpleButton btnOK;
        private SimpleButton btnCancel;
        private Label label1;
        private MemoEdit txtNegativeWords;
        private MemoEdit txtExactNegativeWords;
        private Label lblNegativeWords;
        private Label lblExactNegativeWords;
        private PictureBox picNegativeWords;
        private ToolTip toolTip1;
        private PictureBox picExactNegativeWords;

        /// <summary>
        /// The default of 200 matches the designer's label texts and the memo LinesCount;
        /// MaxWordsCount updates the labels and the cap used by GetLines, but not LinesCount.
        /// </summary>
        private int _maxCount = 200; //否定关键词最大数量
        /// <summary>
        /// Holds the caller's words until Load, then is overwritten by the OK handler with the
        /// parsed list; null when the box is blank.
        /// </summary>
        private string[] negativeWords = null; //否定关键词
        
        private string[] exactNegativeWords = null; //精确否定关键词

        public FrmNegativeWords() {
            InitializeComponent();
        }

        /// <summary>
        /// 否定关键词最大个数
        /// </summary>
        public int MaxWordsCount {
            get { return _maxCount; }
            // This setter resets both counters to 0, so set it before NegativeWords and
            // ExactNegativeWords or their counts are lost.
            set {
                _maxCount = value;
                lblNegativeWords.Text = string.Format("否定关键词(0/{0})", _maxCount);
                lblExactNegativeWords.Text = string.Format("精确否定关键词(0/{0})", _maxCount);
                label1.Text = string.Format("以下设置仅对“广泛”、“短语”匹配的关键词生效。每行1词，每词20汉字以内，最多{0}项。", _maxCount);
            }
        }

        /// <summary>
        /// 否定关键词
        /// </summary>
        public string[] NegativeWords {
            get { return negativeWords; }
            // A null or empty value leaves the counter label unchanged.
            set {
                negativeWords = value;
                if (negativeWords != null && negativeWords.Length > 0) {
                    lblNegativeWords.Text = string.Format("否定关键词({0}/{1})", negativeWords.Length, _maxCount);
                }
            }
        }

        /// <summary>
        /// 精确否定关键词
        /// </summary>
        public string[] ExactNegativeWords {
            get { return exactNegativeWords; }
            set {
                exactNegativeWords = value;
                if (exactNegativeWords != null && exactNegativeWords.Length > 0) {
                    lblExactNegativeWords.Text = string.Format("精确否定关键词({0}/{1})", exactNegativeWords.Length, _maxCount);
                }
            }
        }

        private void FrmNegativeWords_Load(object sender, EventArgs e) {
            //加载数据
            if (negativeWords != null && negativeWords.Length > 0) {
                // Words are shown as given; trimming, de-duplication and the cap apply only when
                // GetLines parses the text again on a key-up or on OK.
                txtNegativeWords.Lines = negativeWords;
            }
            if (exactNegativeWords != null && exactNegativeWords.Length > 0) {
                txtExactNegativeWords.Lines = exactNegativeWords;
            }
        }

        /// <summary>
        /// Negative words are parsed before exact words because IsContainsInNegativeWords reads the
        /// negativeWords field assigned here. Both fields are overwritten even when validation
        /// fails and the dialog stays open.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e) {
            //检查输入内容
            string msg = string.Empty;
            //否定关键词
            negativeWords = GetLines(txtNegativeWords.Text);
            // GetLines returns null for a blank box, so the length check is skipped and the field
            // stays null.
            if (negativeWords != null) {
                foreach (string word in negativeWords) {
                    // Only the first over-long word is reported because the loop breaks at it.
                    if (!CheckInputWord(word)) {
                        msg = string.Format("否定关键词“{0}”超长!\r\n每个否定关键词的长度最长为20个汉字或40个英文字符。", word);
                        break;
                    }
                }
            }
            //精确否定关键词
            exactNegativeWords = GetLines(txtExactNegativeWords.Text);
            // An error found here overwrites any message from the negative list, so at most one
            // message is shown, the exact-list one taking precedence.
            if (exactNegativeWords != null) {
                foreach (string word in exactNegativeWords) {
                    if (!CheckInputWord(word)) {
                        msg = string.Format("精确否定关键词“{0}”超长!\r\n每个精确否定关键词的长度最长为20个汉字或40个英文字符。", word);
                        break;
                    }
                    // Only exact words are checked against the negative list, case-insensitively:
                    // "Shoe" is rejected when "shoe" is a negative word.
                    if (IsContainsInNegativeWords(word.ToLower())) {
                        msg = string.Format("精确否定关键词“{0}”在否定关键词中已存在!", word);
                        break;
                    }
                }
            }

            // Any message keeps the dialog open, with both fields already replaced by the new
            // parse.
            if (!string.IsNullOrEmpty(msg)) {
                XtraMessageBox.Show(msg);
                return;
            }

            // Setting DialogResult on a modal dialog closes it; on any error the dialog stays
            // open.
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// The button's DialogResult is Cancel and it is the form's CancelButton, so a click or
        /// Escape ends here and the dialog returns Cancel.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e) {
            this.Close();
        }

        /// <summary>
        /// 否定关键词内容变动时，处理关键词个数
        /// </summary>
        private void txtNegativeWords_KeyUp(object sender, KeyEventArgs e) {
            // The counter is taken after trimming, de-duplication and the cap, so it never shows
            // more than _maxCount.
            int wordsCount = 0;
            // The whole text is parsed on every key release, so the counter follows pastes and
            // deletions as well as typing.
            string[] words = GetLines(txtNegativeWords.Text);
            if (words != null && words.Length > 0) {
                wordsCount = words.Length;
            }

            lblNegativeWords.Text = string.Format("否定关键词({0}/{1})", wordsCount, _maxCount);

            // Processes pending window messages so the updated label repaints before further input
            // is handled.
            Application.DoEvents();
        }

        /// <summary>
        /// 精确否定关键词内容变动时，处理关键词个数
        /// </summary>
        private void txtExactNegativeWords_KeyUp(object sender, KeyEventArgs e) {
            // Counts only; the length and duplicate checks against the negative list run just on
            // OK.
            int wordsCount = 0;
            string[] words = GetLines(txtExactNegativeWords.Text);
            if (words != null && words.Length > 0) {
                wordsCount = words.Length;
            }

            lblExactNegativeWords.Text = string.Format("精确否定关键词({0}/{1})", wordsCount, _maxCount);

            Application.DoEvents();
        }

        /// <summary>
        /// 判断是否包含在否定关键词中
        /// </summary>
        private bool IsContainsInNegativeWords(string word) {
            // The caller passes an already lower-cased word and each stored word is lower-cased
            // here, so checking n exact words against m negative words costs n×m comparisons.
            if (negativeWords != null) {
                foreach (string s in negativeWords) {
                    if (word == s.ToLower()) {
                        return true;
                    }
                }
            }

            // A null negative list never matches, so exact words are then accepted.
            return false;
        }

        /// <summary>
        /// 根据输入内容处理得到关键词
        /// </summary>
        private string[] GetLines(string input) {
            // Trailing line breaks are removed first, so input made only of line breaks returns
            // null rather than an empty array.
            input = input.TrimEnd('\r', '\n');
            // TrimEnd removes only trailing breaks; leading blank lines are dropped later by
            // RemoveEmptyEntries, and lines of only spaces by CheckWords.
            if (string.IsNullOrEmpty(input)) return null;

            // Splitting on both '\r' and '\n' with empty entries removed accepts CRLF, LF or CR
            // endings and skips blank lines.
            string[] words = input.Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
            // Cleaning runs before the cap so blanks and repeats use no slots: 205 lines with 10
            // repeats give 195 words, all kept under a cap of 200.
            List<string> checkedWords = CheckWords(words); //处理重复、去空值和空格等
            // Take keeps the first _maxCount words in input order; later lines are dropped without
            // a message.
            if (checkedWords.Count > _maxCount) {
                //大于指定个数后，进行处理
                words = checkedWords.Take(_maxCount).ToArray();
            } else {
                words = checkedWords.ToArray();
            }

            return words;
        }

        /// <summary>
        /// 否定关键词处理
        /// </summary>
        private List<string> CheckWords(string[] words) {
            // Words keep the order of their first occurrence; List.Contains scans linearly, so
            // cost grows with the square of the line count.
            List<string> result = new List<string>();
            foreach (string word in words) {
                if (word == null) continue;
                // Lines made only of spaces or tabs are skipped here.
                if (string.IsNullOrEmpty(word.Trim())) continue;
                // Duplicates are compared after trimming and with case, so "a" and " a " merge,
                // but "A" and "a" are both kept.
                if (result.Contains(word.Trim())) continue;

                result.Add(word.Trim());
            }

            return result;
        }

        /// <summary>
        /// 检查输入内容的长度 最长为20个汉字或40个英文字符
        /// </summary>
        private bool CheckInputWord(string word) {
            // GetLines never yields empty words, so this branch matters only for direct calls.
            if (string.IsNullOrEmpty(word)) return true;

            int en = 0;
            int chs = 0;
            // Each UTF-16 char is counted, so a character outside the basic plane is a surrogate
            // pair above 255 and counts as four units.
            foreach (char c in word) {
                // Any char above 255 counts as two units and all others as one.
                if (c > 255) { //汉字
                    chs++;
                } else { //非汉字
                    // Chars up to 255, including accented Latin letters, count one unit each.
                    en++;
                }
            }

            // The limit is 40 units: 20 Chinese chars give 40 and pass; 15 Chinese plus 11 Latin
            // chars give 41 and fail.
            return en + (chs * 2) <= 40;
        }

        /// <summary>
        /// Checked means append to existing data and unchecked means replace it. The box starts
        /// checked.
        /// </summary>
        public bool AppendNegativewords {
            // Not used inside the form; the caller reads it after the dialog closes to choose how
            // to merge the returned words.
            get {
                return chk_negativewords.Checked;
            }
        }

        /// <summary>
        /// Same for the exact list; its box also starts checked, because the designer sets
        /// EditValue to true.
        /// </summary>
        public bool AppendExactnegativewords {
            get {
                return chk_exactnegativewords.Checked;
            }
        }

        #region #Dispose(bool disposing)
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            // components owns the tooltip, so disposing it releases the tooltip along with the
            // form.
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Declared in the designer region but read by the two Append properties above.
        /// </summary>
        private CheckEdit chk_negativewords;
        private CheckEdit chk_exactnegativewords;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmNegativeWords));
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.label1 = new System.Windows.Forms.Label();
            this.txtNegativeWords = new DevExpress.XtraEditors.MemoEdit();
            this.txtExactNegativeWords = new DevExpress.XtraEditors.MemoEdit();
            this.lblNegativeWords = new System.Windows.Forms.Label();
            this.lblExactNegativeWords = new System.Windows.Forms.Label();
            this.picNegativeWords = new System.Windows.Forms.PictureBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.picExactNegativeWords = new System.Windows.Forms.PictureBox();
            this.chk_negativewords = new DevExpress.XtraEditors.CheckEdit();
            this.chk_exactnegativewords = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNegativeWords.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtExactNegativeWords.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picNegativeWords)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picExactNegativeWords)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chk_negativewords.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chk_exactnegativewords.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(13)))), ((int)(((byte)(120)))), ((int)(((byte)(198)))));
            this.btnOK.Appearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(6)))), ((int)(((byte)(89)))), ((int)(((byte)(151)))));
            this.btnOK.Appearance.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.btnOK.Appearance.ForeColor = System.Drawing.Color.White;
            this.btnOK.Appearance.Options.UseBackColor = true;
            this.btnOK.Appearance.Options.UseBorderColor = true;
            this.btnOK.Appearance.Options.UseFont = true;
            this.btnOK.Appearance.Options.UseForeColor = true;
            this.btnOK.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.btnOK.Location = new System.Drawing.Point(324, 376);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(87, 25);
            this.btnOK.TabIndex = 13;
            this.btnOK.Text = "确定";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Appearance.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.btnCancel.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.btnCancel.Appearance.Options.UseFont = true;
            this.btnCancel.Appearance.Options.UseForeColor = true;
            this.btnCancel.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(417, 376);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(87, 25);
            this.btnCancel.TabIndex = 14;
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(21, 13);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(489, 14);
            this.label1.TabIndex = 15;
            this.label1.Text = "以下设置仅对“广泛”、“短语”匹配的关键词生效。每行1词，每词20汉字以内，最多200项。";
            // 
            // txtNegativeWords
            // 
            this.txtNegativeWords.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.txtNegativeWords.Location = new System.Drawing.Point(12, 54);
            this.txtNegativeWords.Name = "txtNegativeWords";
            this.txtNegativeWords.Properties.LinesCount = 200;
            this.txtNegativeWords.Properties.WordWrap = false;
            this.txtNegativeWords.Size = new System.Drawing.Size(237, 288);
            this.txtNegativeWords.TabIndex = 16;
            this.txtNegativeWords.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtNegativeWords_KeyUp);
            // 
            // txtExactNegativeWords
            // 
            this.txtExactNegativeWords.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.txtExactNegativeWords.Location = new System.Drawing.Point(266, 54);
            this.txtExactNegativeWords.Name = "txtExactNegativeWords";
            this.txtExactNegativeWords.Properties.LinesCount = 200;
            this.txtExactNegativeWords.Properties.WordWrap = false;
            this.txtExactNegativeWords.Size = new System.Drawing.Size(237, 288);
            this.txtExactNegativeWords.TabIndex = 17;
            this.txtExactNegativeWords.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtExactNegativeWords_KeyUp);
            // 
            // lblNegativeWords
            // 
            this.lblNegativeWords.AutoSize = true;
            this.lblNegativeWords.Location = new System.Drawing.Point(27, 38);
            this.lblNegativeWords.Name = "lblNegativeWords";
            this.lblNegativeWords.Size = new System.Drawing.Size(110, 14);
            this.lblNegativeWords.TabIndex = 18;
            this.lblNegativeWords.Text = "否定关键词(0/200)";
            // 
            // lblExactNegativeWords
            // 
            this.lblExactNegativeWords.AutoSize = true;
            this.lblExactNegativeWords.Location = new System.Drawing.Point(281, 38);
            this.lblExactNegativeWords.Name = "lblExactNegativeWords";
            this.lblExactNegativeWords.Size = new System.Drawing.Size(134, 14);
            this.lblExactNegativeWords.TabIndex = 19;
            this.lblExactNegativeWords.Text = "精确否定关键词(0/200)";
            // 
            // picNegativeWords
            // 
            this.picNegativeWords.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picNegativeWords.Image = ((System.Drawing.Image)(resources.GetObject("picNegativeWords.Image")));
            this.picNegativeWords.Location = new System.Drawing.Point(12, 38);
            this.picNegativeWords.Name = "picNegativeWords";
            this.picNegativeWords.Size = new System.Drawing.Size(13, 13);
            this.picNegativeWords.TabIndex = 20;
            this.picNegativeWords.TabStop = false;
            this.toolTip1.SetToolTip(this.picNegativeWords, "当且仅当网民的搜索词与否定关键词完全包含时，您的推广结果将不会展现。");
            // 
            // picExactNegativeWords
            // 
            this.picExactNegativeWords.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picExactNegativeWords.Image = ((System.Drawing.Image)(resources.GetObject("picExactNegativeWords.Image")));
            this.picExactNegativeWords.Location = new System.Drawing.Point(266, 39);
            this.picExactNegativeWords.Name = "picExactNegativeWords";
            this.picExactNegativeWords.Size = new System.Drawing.Size(13, 13);
            this.picExactNegativeWords.TabIndex = 21;
            this.picExactNegativeWords.TabStop = false;
            this.toolTip1.SetToolTip(this.picExactNegativeWords, "当且仅当网民的搜索词与否定关键词完全一致时，您的推广结果将不会展现。");
            // 
            // chk_negativewords
            // 
            this.chk_negativewords.EditValue = true;
            this.chk_negativewords.Location = new System.Drawing.Point(10, 348);
            this.chk_negativewords.Name = "chk_negativewords";
            this.chk_negativewords.Properties.Caption = "在原有数据后追加（不勾选为全部替换） ";
            this.chk_negativewords.Size = new System.Drawing.Size(234, 19);
            this.chk_negativewords.TabIndex = 22;
            // 
            // chk_exactnegativewords
            // 
            this.chk_exactnegativewords.EditValue = true;
            this.chk_exactnegativewords.Location = new System.Drawing.Point(264, 348);
            this.chk_exactnegativewords.Name = "chk_exactnegativewords";
            this.chk_exactnegativewords.Properties.Caption = "在原有数据后追加（不勾选为全部替换） ";
            this.chk_exactnegativewords.Size = new System.Drawing.Size(234, 19);
            this.chk_exactnegativewords.TabIndex = 23;
            // 
            // FrmNegativeWords
            // 
            this.AcceptButton = this.btnOK;
            this.Appearance.BackColor = System.Drawing.Color.White;
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(516, 406);
            this.Controls.Add(this.chk_exactnegativewords);
            this.Controls.Add(this.chk_negativewords);
            this.Controls.Add(this.picExactNegativeWords);
            this.Controls.Add(this.picNegativeWords);
            this.Controls.Add(this.txtExactNegativeWords);
            this.Controls.Add(this.txtNegativeWords);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.lblNegativeWords);
            this.Controls.Add(this.lblExactNegativeWords);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmNegativeWords";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "否定关键词设置";
            this.Load += new System.EventHandler(this.FrmNegativeWords_Load);
            ((System.ComponentModel.ISupportInitialize)(this.txtNegativeWords.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtExactNegativeWords.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picNegativeWords)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picExactNegativeWords)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chk_negativewords.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chk_exactnegativewords.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
