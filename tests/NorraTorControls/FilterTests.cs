/*
 * Covers two paths. FrmFilter validates its condition rows against column types before it accepts
 * them. GalvaLixControl opens that dialog from its filter button with its previous conditions,
 * then filters its DataTable with them. The Dialogs helper clicks OK inside the modal loop.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using NorraTor.Controls;
using NorraTor.Entity;
using Xunit;

namespace Tests.NorraTorControls
{
    /// <summary>
    /// The filter dialog (FrmFilter with its CtrlFilterCondition rows) and the row filter
    /// GalvaLixControl builds from its conditions.
    /// </summary>
    public class FilterTests
    {
        /// <summary>
        /// Value and Name pairs for the column list; the "-1" row is the prompt entry.
        /// </summary>
        private static DataTable FilterColumns()
        {
            DataTable cols = new DataTable();
            cols.Columns.Add("Value");
            cols.Columns.Add("Name");
            cols.Rows.Add("-1", "选择筛选列");
            cols.Rows.Add("Keyword", "关键词");
            cols.Rows.Add("Price", "出价");
            return cols;
        }

        /// <summary>
        /// Keyed by display name, not by the column's Value.
        /// </summary>
        private static Dictionary<string, string> ColumnTypes()
        {
            return new Dictionary<string, string> { { "关键词", "string" }, { "出价", "float" } };
        }

        [Fact]
        public void ARowWithATextValueForANumericColumnKeepsTheDialogOpen()
        {
            using (FrmFilter dialog = new FrmFilter(FilterColumns()))
            {
                dialog.ColumnTypeSettings = ColumnTypes();
                dialog.Show();
                // A new dialog starts with exactly one condition row in panel1.
                CtrlFilterCondition row = Dialogs.Find<Panel>(dialog, "panel1").Controls.OfType<CtrlFilterCondition>().Single();
                row.FilterCol = "Price";
                // Choosing "Price" gives the type "float" through its caption "出价" in
                // ColumnTypeSettings.
                Assert.Equal("float", row.FilterColType);
                row.FilterOpr = ">";
                row.FilterValue = "abc";

                // ImgButton is clicked by raising OnClick, as Dialogs.Click does for any control.
                Dialogs.Click(Dialogs.Find<ImgButton>(dialog, "btnOK"));

                // "abc" is no float, so the dialog does not accept, counts one bad row in lblError
                // and keeps no filters.
                Assert.NotEqual(DialogResult.OK, dialog.DialogResult);
                Assert.Equal("1条件出错", Dialogs.Find<Label>(dialog, "lblError").Text);
                Assert.Empty(dialog.FilterCollection);

                row.FilterValue = "1.5";
                Dialogs.Click(Dialogs.Find<ImgButton>(dialog, "btnOK"));
                Assert.Equal(DialogResult.OK, dialog.DialogResult);
                Filter filter = dialog.FilterCollection.Single();
                // The accepted filter stores the column's Value, "Price", not its caption.
                Assert.Equal(new[] { "Price", "float", ">", "1.5" }, new[] { filter.FilterCol, filter.FilterColType, filter.FilterOpr, filter.FilterValue });
            }
        }

        [Fact]
        public void ConditionsFromTheDialogFilterTheGridRows()
        {
            using (Form host = new Form())
            {
                GalvaLixControl grid = new GalvaLixControl();
                host.Controls.Add(grid);
                host.Show();
                grid.FilterColumnList = new List<AGFilterColumn> {
                    new AGFilterColumn { ColumnKey = "Keyword", ColumnCaption = "关键词", ColumnType = "string" },
                    new AGFilterColumn { ColumnKey = "Price", ColumnCaption = "出价", ColumnType = "float" } };
                DataTable data = new DataTable();
                data.Columns.Add("Keyword", typeof(string));
                data.Columns.Add("Price", typeof(double));
                data.Rows.Add("100%鲜花", 3.0);
                data.Rows.Add("1000鲜花", 2.0);
                data.Rows.Add("100%蛋糕", 0.5);
                data.Rows.Add("O'Neil 100%", 1.2);
                grid.DtGalvaLix = data;
                // Starts at the full count of 4; the test waits for it to change to 2 after
                // filtering.
                grid.LabelTipText = "共获取数据4条";
                // The last conditions come back into the dialog; "%" in a value is matched as text.
                grid.FilterCollection = new FilterCollections {
                    new Filter { FilterCol = "Keyword", FilterColType = "string", FilterOpr = "CONTAINS", FilterValue = "100%" },
                    new Filter { FilterCol = "Price", FilterColType = "float", FilterOpr = ">", FilterValue = "1" } };

                // Each newly shown form is handled once: FrmFilter gets OK, and any other form is
                // closed.
                using (new Dialogs(f =>
                {
                    if (f is FrmFilter) Dialogs.Click(Dialogs.Find<ImgButton>(f, "btnOK"));
                    else f.Close();
                }))
                {
                    // The filter dialog opens modally; the watcher's timer keeps ticking inside
                    // that modal loop.
                    Dialogs.Click(Dialogs.Find<ImgButton>(grid, "btnFilter"));
                    Dialogs.WaitFor(() => grid.LabelTipText == "共获取数据2条");
                }

                DataView shown = (DataView)grid.Grid.GridControl.DataSource;
                // Traced with CONTAINS "100%" and Price > 1: "100%鲜花" (3.0) and "O'Neil 100%"
                // (1.2) pass, "100%蛋糕" fails at 0.5, and "1000鲜花" (2.0) drops out only because "%"
                // is matched as text.
                Assert.Equal(new[] { "100%鲜花", "O'Neil 100%" }, shown.Cast<DataRowView>().Select(r => (string)r["Keyword"]).ToArray());
                // Both conditions stay on the grid for the next time the dialog opens.
                Assert.Equal(2, grid.FilterCollection.Count);
            }
        }
    }
}
