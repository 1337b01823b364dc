/*
 * Hosts AGCell in a shown form and lays down a four-column header with InitWorkSheetFormat. It
 * copies three data rows under the header and reads cell texts back from the active worksheet. The
 * tests cover sorting, emptying, header protection when typing into the view's DataGridView, and
 * Replace All in the find-and-replace dialog.
 */
using System.Data;
using System.Linq;
using System.Windows.Forms;
using NorraTor.Controls;
using SpreadsheetGear;
using Xunit;

namespace Tests.NorraTorControls
{
    /// <summary>
    /// AGCell as the batch forms use it: a header row from AGCellFormat, rows pasted or imported
    /// under it, read back from the sheet.
    /// </summary>
    public class AGCellTests
    {
        /// <summary>
        /// These texts serve both as row 0 of the sheet and as the DataTable column names.
        /// </summary>
        private static readonly string[] Header = { "推广计划", "推广单元", "关键词", "出价" };

        private static AGCell ShowCell(Form host)
        {
            AGCell cell = new AGCell();
            cell.Dock = DockStyle.Fill;
            host.Controls.Add(cell);
            host.Show();
            cell.InitWorkSheetFormat(Header, new double[] { 20, 20, 20, 10 });
            DataTable rows = new DataTable();
            foreach (string name in Header) rows.Columns.Add(name);
            rows.Rows.Add("计划A", "单元1", "鲜花", "10");
            rows.Rows.Add("计划A", "单元1", "鲜花速递", "9");
            rows.Rows.Add("计划B", "单元2", "蛋糕", "100");
            // Copying starts at row 1, column 0, so the data fills rows 1 to 3 under the header.
            cell.CopyFromDataTable(1, 0, rows);
            return cell;
        }

        private static string[] Column(AGCell cell, int col)
        {
            IRange cells = cell.Workbook.ActiveWorkbook.ActiveWorksheet.Cells;
            // The header sits in row 0, so the used range starts there; with three data rows the
            // count is 4 and indices 0 to 3 are read.
            int count = cell.Workbook.ActiveWorkbook.ActiveWorksheet.UsedRange.RowCount;
            return Enumerable.Range(0, count).Select(r => cells[r, col].Text).ToArray();
        }

        [Fact]
        public void RowsReadBackUnderTheHeaderAndSortAndEmptyLeaveTheHeader()
        {
            using (Form host = new Form())
            {
                AGCell cell = ShowCell(host);
                Assert.False(cell.IsEmptyWorkbookView());
                Assert.Equal(new[] { "关键词", "鲜花", "鲜花速递", "蛋糕" }, Column(cell, 2));

                // Bids are text; TextAsNumbers orders them by value, and row 0 stays put.
                cell.SortData(3, true);
                Assert.Equal(new[] { "出价", "9", "10", "100" }, Column(cell, 3));
                // Whole rows move with the sort: bids 10, 9 and 100 become 9, 10 and 100, so the
                // keywords follow in the same new order.
                Assert.Equal(new[] { "关键词", "鲜花速递", "鲜花", "蛋糕" }, Column(cell, 2));

                // After emptying, the view counts as empty although row 0 still shows the header.
                cell.EmptyWorkbookView(0);
                Assert.True(cell.IsEmptyWorkbookView());
                Assert.Equal("推广单元", cell.Workbook.ActiveWorkbook.ActiveWorksheet.Cells[0, 1].Text);
            }
        }

        [Fact]
        public void TypingOverAHeaderCellIsUndoneButADataCellKeepsTheEdit()
        {
            using (Form host = new Form())
            {
                AGCell cell = ShowCell(host);
                // The sheet is edited through the DataGridView inside Workbook, as a user would
                // type.
                DataGridView grid = cell.Workbook.Controls.OfType<DataGridView>().First();
                // Row 0, column 1 is the header "推广单元"; row 1, column 2 holds the keyword "鲜花".
                Type(grid, 0, 1, "单元名");
                Type(grid, 1, 2, "玫瑰");

                IRange cells = cell.Workbook.ActiveWorkbook.ActiveWorksheet.Cells;
                Assert.Equal("推广单元", cells[0, 1].Text);
                Assert.Equal("玫瑰", cells[1, 2].Text);
            }
        }

        private static void Type(DataGridView grid, int row, int col, string text)
        {
            // The grid may fill only after messages are pumped; WaitFor gives up after 10 seconds.
            Dialogs.WaitFor(() => grid.RowCount > row && grid.ColumnCount > col);
            grid.Focus();
            grid.CurrentCell = grid[col, row];
            // BeginEdit returns false when the cell cannot enter edit mode, so a refused edit
            // fails here instead of later.
            Assert.True(grid.BeginEdit(true));
            grid.EditingControl.Text = text;
            // Marking the cell dirty makes EndEdit commit the typed text, and DoEvents lets the
            // control's handlers run before the asserts.
            grid.NotifyCurrentCellDirty(true);
            grid.EndEdit();
            Application.DoEvents();
        }

        [Fact]
        public void FindAndReplaceChangesEveryTextCellHoldingTheText()
        {
            using (Form host = new Form())
            {
                AGCell cell = ShowCell(host);
                // FindAndReplace returns while its dialog stays open, so the test finds the dialog
                // among the open forms by name.
                cell.FindAndReplace();
                Form dialog = Application.OpenForms.Cast<Form>().Single(f => f.Name == "FrmFindAndReplace");
                Dialogs.Find<TextBox>(dialog, "txtFind").Text = "鲜花";
                Dialogs.Find<TextBox>(dialog, "txtReplace").Text = "玫瑰";
                Dialogs.Find<Button>(dialog, "btnReplaceAll").PerformClick();

                // "鲜花" occurs in two cells, "鲜花" and "鲜花速递", hence "共替换2处"; the header and "蛋糕"
                // are left as they were.
                Assert.Equal(new[] { "关键词", "玫瑰", "玫瑰速递", "蛋糕" }, Column(cell, 2));
                Assert.Equal("共替换2处", Dialogs.Find<Label>(dialog, "lblResult").Text);
                dialog.Close();
            }
        }
    }
}
