/*
 * Works on the given view's active sheet, always under the view's lock. FindNext scans cells in
 * row order, starting after the selection and wrapping around. Replace rewrites the selected cell
 * and then moves on through FindNext. ReplaceAll walks the whole used range. Each outcome is shown
 * in lblResult.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SpreadsheetGear;
using SpreadsheetGear.Windows.Forms;

namespace NorraTor.Controls
{
    /// <summary>
    /// 查找与替换: finds text in the cells of the view's active sheet, row by row from the
    /// selection on, and replaces it in text cells, one at a time or all at once.
    /// </summary>
    public class FrmFindAndReplace : Form
    {
        private WorkbookView wbv;
        private Label lblFind;
        private Label lblReplace;
        private TextBox txtFind;
        private TextBox txtReplace;
        private Button btnFindNext;
        private Button btnReplace;
        private Button btnReplaceAll;
        private Label lblResult;

        public FrmFindAndReplace(WorkbookView wbv)
        {
            this.wbv = wbv;
            InitializeComponent();
        }

        /// <summary>
        /// Selects the next cell after the selection whose shown text holds the searched text,
        /// going on from the top after the last used cell. Returns false when no cell holds it.
        /// </summary>
        private bool FindNext()
        {
            string find = txtFind.Text;
            if (find == string.Empty) return false;
            bool found = false;
            // The lock is released in finally, so the view is not left locked if a cell access
            // throws.
            wbv.GetLock();
            try
            {
                IWorksheet sheet = wbv.ActiveWorksheet;
                IRange used = sheet.UsedRange;
                // The scanned grid runs from row 0, column 0 to the end of the used range.
                // Example: a used range B2:C3 (Row 1, RowCount 2) gives rows 3, cols 3, nine
                // cells.
                int rows = used.Row + used.RowCount;
                int cols = used.Column + used.ColumnCount;
                // Linear index of the selected cell. With cols 3 and the selection at row 1,
                // column 2, start is 5, so i visits cells 6, 7, 8, 0, and so on. The last step, i
                // = 9, reaches cell 5, so the selected cell itself is checked last.
                int start = wbv.RangeSelection.Row * cols + wbv.RangeSelection.Column;
                for (int i = 1; i <= rows * cols && !found; i++)
                {
                    int cell = (start + i) % (rows * cols);
                    IRange range = sheet.Cells[cell / cols, cell % cols];
                    // Text is the shown, formatted text, so numbers match as displayed. Contains
                    // is case-sensitive.
                    if (range.Text != null && range.Text.Contains(find))
                    {
                        wbv.RangeSelection = range;
                        found = true;
                    }
                }
            }
            finally
            {
                wbv.ReleaseLock();
            }
            lblResult.Text = found ? string.Empty : "找不到“" + find + "”";
            return found;
        }

        /// <summary>
        /// Replaces the searched text in the selected cell when it holds it, then finds the next.
        /// </summary>
        private void Replace()
        {
            string find = txtFind.Text;
            if (find == string.Empty) return;
            wbv.GetLock();
            try
            {
                IRange range = wbv.RangeSelection;
                // Only string values are changed; a number cell that FindNext matched by its shown
                // text is left as it is.
                string value = range.Value as string;
                if (value != null && value.Contains(find))
                {
                    // Writes the top-left cell of the selection.
                    range[0, 0].Value = value.Replace(find, txtReplace.Text);
                }
            }
            finally
            {
                wbv.ReleaseLock();
            }
            // FindNext runs even when nothing was replaced, so a click on a cell without a match
            // just moves to the next match.
            FindNext();
        }

        /// <summary>
        /// Replaces the searched text in every text cell of the used range and tells how many
        /// cells changed.
        /// </summary>
        private int ReplaceAll()
        {
            string find = txtFind.Text;
            if (find == string.Empty) return 0;
            int count = 0;
            wbv.GetLock();
            try
            {
                IWorksheet sheet = wbv.ActiveWorksheet;
                IRange used = sheet.UsedRange;
                for (int r = used.Row; r < used.Row + used.RowCount; r++)
                {
                    for (int c = used.Column; c < used.Column + used.ColumnCount; c++)
                    {
                        // count is the number of cells changed, not of occurrences: "ab ab" with
                        // "ab" counts once.
                        string value = sheet.Cells[r, c].Value as string;
                        if (value != null && value.Contains(find))
                        {
                            sheet.Cells[r, c].Value = value.Replace(find, txtReplace.Text);
                            count++;
                        }
                    }
                }
            }
            finally
            {
                wbv.ReleaseLock();
            }
            lblResult.Text = "共替换" + count + "处";
            return count;
        }

        private void btnFindNext_Click(object sender, EventArgs e)
        {
            FindNext();
        }

        private void btnReplace_Click(object sender, EventArgs e)
        {
            Replace();
        }

        private void btnReplaceAll_Click(object sender, EventArgs e)
        {
            ReplaceAll();
        }

        /// <summary>
        /// AcceptButton makes Enter run Find Next.
        /// </summary>
        private void InitializeComponent()
        {
            lblFind = new Label();
            lblReplace = new Label();
            txtFind = new TextBox();
            txtReplace = new TextBox();
            btnFindNext = new Button();
            btnReplace = new Button();
            btnReplaceAll = new Button();
            lblResult = new Label();
            SuspendLayout();
            lblFind.AutoSize = true;
            lblFind.Location = new Point(12, 15);
            lblFind.Name = "lblFind";
            lblFind.Text = "查找内容:";
            lblReplace.AutoSize = true;
            lblReplace.Location = new Point(12, 45);
            lblReplace.Name = "lblReplace";
            lblReplace.Text = "替换为:";
            txtFind.Location = new Point(80, 12);
            txtFind.Name = "txtFind";
            txtFind.Size = new Size(260, 21);
            txtReplace.Location = new Point(80, 42);
            txtReplace.Name = "txtReplace";
            txtReplace.Size = new Size(260, 21);
            btnReplaceAll.Location = new Point(80, 75);
            btnReplaceAll.Name = "btnReplaceAll";
            btnReplaceAll.Size = new Size(80, 25);
            btnReplaceAll.Text = "全部替换";
            btnReplaceAll.Click += new EventHandler(btnReplaceAll_Click);
            btnReplace.Location = new Point(170, 75);
            btnReplace.Name = "btnReplace";
            btnReplace.Size = new Size(80, 25);
            btnReplace.Text = "替换";
            btnReplace.Click += new EventHandler(btnReplace_Click);
            btnFindNext.Location = new Point(260, 75);
            btnFindNext.Name = "btnFindNext";
            btnFindNext.Size = new Size(80, 25);
            btnFindNext.Text = "查找下一个";
            btnFindNext.Click += new EventHandler(btnFindNext_Click);
            lblResult.AutoSize = true;
            lblResult.Location = new Point(12, 110);
            lblResult.Name = "lblResult";
            AcceptButton = btnFindNext;
            ClientSize = new Size(354, 135);
            Controls.Add(lblFind);
            Controls.Add(lblReplace);
            Controls.Add(txtFind);
            Controls.Add(txtReplace);
            Controls.Add(btnReplaceAll);
            Controls.Add(btnReplace);
            Controls.Add(btnFindNext);
            Controls.Add(lblResult);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            Name = "FrmFindAndReplace";
            StartPosition = FormStartPosition.Manual;
            Text = "查找与替换";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
