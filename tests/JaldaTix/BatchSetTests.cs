/*
 * Two tests drive FrmBatchSet the way the ribbon opens it. Each pastes rows into the form's AGCell
 * sheet under its header row and invokes the private btn_next_Click by reflection. It then pumps
 * messages until the private endTransaction field turns true, and checks the result text boxes,
 * the form's private fields and the rows in the account database. Each test owns a JaldaTixStore,
 * which sets up the user, account 15 and temporary database files, and restores the earlier user
 * on dispose. The nested usings dispose the form before the store.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using JaldaTix.Forms.BizForms;
using NorraTor.Controls;
using Xunit;

namespace Tests.JaldaTix
{
    /// <summary>
    /// 批量添加关键词 as the ribbon opens it: rows pasted under the level's header go into the
    /// local store, and the result page counts what was added and what was refused.
    /// </summary>
    public class BatchSetTests
    {
        [Fact]
        public void PastedKeywordsAreStoredLocallyAndARowWithoutItsUnitIsCountedAsFailed()
        {
            using (JaldaTixStore store = new JaldaTixStore())
            using (FrmBatchSet form = new FrmBatchSet(FrmBatchSet.SetLevel.Keyword, FrmBatchSet.OptType.Add))
            {
                // Show raises the form's Load handling, so the title and header cells are read
                // after the form has built its sheet.
                form.Show();
                AGCell cell = JaldaTixStore.Find<AGCell>(form, "agCell1");
                Assert.Equal("批量添加/更新关键词", form.Text);
                // At the keyword level the header spans columns 0 to 7, the same eight columns the
                // pasted table fills.
                Assert.Equal("推广计划", cell.Workbook.ActiveWorkbook.ActiveWorksheet.Cells[0, 0].Text);
                Assert.Equal("启用/暂停", cell.Workbook.ActiveWorkbook.ActiveWorksheet.Cells[0, 7].Text);

                DataTable rows = new DataTable();
                // Eight columns, c0 to c7; the names only exist to create the columns.
                for (int i = 0; i < 8; i++) rows.Columns.Add("c" + i);
                // A full row: plan, unit, keyword, an empty cell, price 1.5, URL, an empty cell
                // and 暂停, which is later expected back as pause "1".
                rows.Rows.Add("鲜花计划", "玫瑰单元", "红玫瑰", "", "1.5", "http://flower.example/rose", "", "暂停");
                // The unit name is required: LocalBatch refuses the row.
                rows.Rows.Add("鲜花计划", "", "白玫瑰", "", "2", "", "", "");
                // The paste starts at row 1, column 0, just below header row 0, so the header
                // itself is not overwritten.
                cell.CopyFromDataTable(1, 0, rows);

                // btn_next_Click is private, so Call finds and invokes it by reflection, with the
                // form as sender.
                JaldaTixStore.Call(form, "btn_next_Click", form, EventArgs.Empty);
                // The work ends asynchronously; PumpUntil runs DoEvents every 20 ms and throws
                // TimeoutException after 20 seconds.
                JaldaTixStore.PumpUntil(() => (bool)JaldaTixStore.Field(form, "endTransaction"));

                // Both pasted rows are counted here; the next two boxes hold 1 each, one for the
                // stored row and one for the refused row.
                Assert.Equal("2", JaldaTixStore.Find<TextEdit>(form, "txt_cell11").Text);
                Assert.Equal("1", JaldaTixStore.Find<TextEdit>(form, "txt_cell12").Text);
                Assert.Equal("1", JaldaTixStore.Find<TextEdit>(form, "txt_cell13").Text);
                Assert.Equal("完成", JaldaTixStore.Find<SimpleButton>(form, "btn_OkCancel").Text);

                // The _15 suffix is the store's account id. Single fails unless exactly one
                // keyword row exists, so the refused row added nothing at this level.
                DataRow keyword = store.Query("select des3, price, pause from AD3_OpInfo_Add_15").Rows.Cast<DataRow>().Single();
                Assert.Equal("红玫瑰", keyword["des3"]);
                Assert.Equal(1.5, Convert.ToDouble(keyword["price"]));
                Assert.Equal("1", keyword["pause"].ToString());
                Assert.Equal("鲜花计划", store.Query("select des1 from AD1_OpInfo_Add_15").Rows[0]["des1"]);
                Assert.Equal("玫瑰单元", store.Query("select des2 from AD2_OpInfo_Add_15").Rows[0]["des2"]);

                form.Close();
                // Closing the form once it shows 完成 leaves DialogResult.OK.
                Assert.Equal(DialogResult.OK, form.DialogResult);
            }
        }

        [Fact]
        public void CreativesByIdAreAllReadWhenACreativeHasNoId()
        {
            using (JaldaTixStore store = new JaldaTixStore())
            using (FrmBatchSet form = new FrmBatchSet(FrmBatchSet.SetLevel.Idea, FrmBatchSet.OptType.Add))
            {
                form.Show();
                // With checkEdit1 checked, column 0 of each row is taken as the creative's id and
                // ends up in src3.
                JaldaTixStore.Find<CheckEdit>(form, "checkEdit1").Checked = true;
                AGCell cell = JaldaTixStore.Find<AGCell>(form, "agCell1");

                DataTable rows = new DataTable();
                // The creative level uses nine columns, one more than the keyword level.
                for (int i = 0; i < 9; i++) rows.Columns.Add("c" + i);
                rows.Rows.Add("501", "玫瑰特价", "新鲜玫瑰", "当天送达", "flower.example", "http://flower.example/rose", "", "", "");
                // No id: the row is still read, with id 0, and so is every row after it.
                rows.Rows.Add("", "百合特价", "新鲜百合", "当天送达", "flower.example", "http://flower.example/lily", "", "", "");
                rows.Rows.Add("503", "郁金香特价", "新鲜郁金香", "当天送达", "flower.example", "http://flower.example/tulip", "", "", "");
                cell.CopyFromDataTable(1, 0, rows);

                JaldaTixStore.Call(form, "btn_next_Click", form, EventArgs.Empty);
                JaldaTixStore.PumpUntil(() => (bool)JaldaTixStore.Field(form, "endTransaction"));

                // crList is the private list of rows the form read, in sheet order, so index 1 is
                // the row with the blank id.
                List<DataRow> read = (List<DataRow>)JaldaTixStore.Field(form, "crList");
                Assert.Equal(new[] { "玫瑰特价", "百合特价", "郁金香特价" }, read.Select(r => r["des3"].ToString()).ToArray());
                // The blank id in column 0 is read as 0, not skipped, and 503 is still read after
                // it.
                Assert.Equal(0L, Convert.ToInt64(read[1]["src3"]));
                form.Close();
            }
        }
    }
}
