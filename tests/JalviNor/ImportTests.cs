/*
 * Five tests write export files into the session's data path and import them through 账户导入 with the
 * Import helper. They then query the AD1, AD2, AD3 and Idea additions tables, whose _10 suffix is
 * shared by every query here. Header reads the import's own column titles by reflection, and Row
 * builds a sparse 64-slot row from index-value pairs. ExportFile writes comma-separated 360 files
 * and BaiduFile writes tab-separated Baidu files, both in GB2312. The refused-header test drives
 * the dialog itself instead of using Import.
 */
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using JalviNor.Forms.Import;
using JalviNor.Views.Forms;
using Tests.NorraTorControls;
using Xunit;

namespace Tests.JalviNor
{
    /// <summary>
    /// 账户导入 from the ribbon: a 360 export file's plans, units, keywords and creatives go into the
    /// local store as additions for upload, and the window reloads with them.
    /// </summary>
    public class ImportTests
    {
        [Fact]
        public void A360ExportFileIsStoredAsAdditionsAndShownAfterTheReload()
        {
            using (JalviNorSession session = new JalviNorSession())
            {
                session.Seed();
                session.Open();
                // Each row repeats its parents' names: the plan budget sits in column 3, the unit
                // price in 15, the keyword in 20 with price 24 and match type 27, and the creative
                // in 30 to 34.
                string file = ExportFile(session, Header(), Row(0, "跑步装备", 3, "80"), Row(0, "跑步装备", 12, "运动袜", 15, "1.2"),
                    Row(0, "跑步装备", 12, "运动袜", 20, "跑步袜", 24, "0.9", 27, "精确"),
                    Row(0, "跑步装备", 12, "运动袜", 30, "{跑步袜}特价", 31, "透气{跑步袜}。", 33, "http://www.demo-shoes.example/sock", 34, "www.demo-shoes.example"));
                string result = Import(session, file, false);

                // One item of each level is counted in the message Import returns.
                Assert.Contains("推广计划 1 个，推广组 1 个，关键词 1 个，创意 1 个", result);
                Assert.Equal(80.0, (double)session.Query("select budget from AD1_OpInfo_Add_10 where des1 = '跑步装备'").Rows[0][0]);
                Assert.Equal("运动袜", session.Query("select des2 from AD2_OpInfo_Add_10").Rows[0][0]);
                Assert.Equal("跑步袜", session.Query("select des3 from AD3_OpInfo_Add_10").Rows[0][0]);
                Assert.Equal("{跑步袜}特价", session.Query("select des3 from Idea_OpInfo_Add_10").Rows[0][0]);
                // The reloaded window's status counts two plans.
                Assert.Contains("推广计划 2 个", session.Status);
            }
        }

        [Fact]
        public void A360ExportWithQuotedFieldsAndABlankLineIsReadWhole()
        {
            using (JalviNorSession session = new JalviNorSession())
            {
                session.Seed();
                session.Open();
                // Every value quoted, as a spreadsheet writes it; one empty line between the rows.
                string[] keyword = Row(0, "跑步装备", 12, "运动袜", 20, "跑步袜", 22, "0", 24, "0.9", 27, "精确");
                // new string[0] joins to an empty string, giving the blank line between the plan
                // row and the unit row.
                string file = ExportFile(session, Header(), Row(0, "跑步装备", 3, "80"), new string[0], Row(0, "跑步装备", 12, "运动袜", 15, "1.2"),
                    keyword.Select(c => c == null ? null : "\"" + c + "\"").ToArray());
                Import(session, file, false);

                Assert.Equal("运动袜", session.Query("select des2 from AD2_OpInfo_Add_10").Rows[0][0]);
                // The price arrives as 0.9 even though it was quoted, so the quotes are stripped
                // before parsing.
                Assert.Equal(0.9, System.Convert.ToDouble(session.Query("select price from AD3_OpInfo_Add_10 where des3 = '跑步袜'").Rows[0][0]));
            }
        }

        [Fact]
        public void AFileWithAnotherHeaderIsRefusedAndNothingIsStored()
        {
            using (JalviNorSession session = new JalviNorSession())
            {
                session.Seed();
                session.Open();
                string[] header = Header();
                // Renaming only column 3's title is enough for the header check to refuse the
                // file.
                header[3] = "每日预算";
                string file = ExportFile(session, header, Row(0, "跑步装备", 3, "80"));
                string message = null;
                // The dialog is driven here rather than through Import, because it stays open
                // after the refusal with its message in lblMessage and is closed with btnCancel.
                using (new Dialogs(form =>
                {
                    Dialogs.Find<TextEdit>(form, "txtFile").Text = file;
                    Dialogs.Click(Dialogs.Find<SimpleButton>(form, "btnImport"));
                    message = Dialogs.Find<LabelControl>(form, "lblMessage").Text;
                    Dialogs.Click(Dialogs.Find<SimpleButton>(form, "btnCancel"));
                }))
                {
                    session.Click("accountImportBtn");
                }

                Assert.Equal("文件的列头与所选的文件类型不符，请检查后重试。", message);
                // Nothing reaches the plan additions table after the refusal.
                Assert.Equal(0, session.Query("select * from AD1_OpInfo_Add_10").Rows.Count);
            }
        }

        [Fact]
        public void ABaiduExportFileIsStoredAsAdditionsToo()
        {
            using (JalviNorSession session = new JalviNorSession())
            {
                session.Seed();
                session.Open();
                // Baidu columns differ from 360's: the plan's status is in 2 and budget in 3, the
                // unit's status in 14 and price in 15, and the keyword in 18 with status 21, price
                // 22, match type 26 and URL 27.
                string file = BaiduFile(session, Row(0, "户外装备", 2, "启用", 3, "60"), Row(0, "户外装备", 12, "登山杖", 14, "启用", 15, "1.1"),
                    Row(0, "户外装备", 12, "登山杖", 18, "碳纤维登山杖", 21, "启用", 22, "1.3", 26, "短语", 27, "http://www.demo-shoes.example/pole"));
                Import(session, file, true);

                Assert.Equal(60.0, System.Convert.ToDouble(session.Query("select budget from AD1_OpInfo_Add_10 where des1 = '户外装备'").Rows[0][0]));
                Assert.Equal("登山杖", session.Query("select des2 from AD2_OpInfo_Add_10").Rows[0][0]);
                DataRow keyword = session.Query("select des3, trackingUrl from AD3_OpInfo_Add_10").Rows[0];
                Assert.Equal("碳纤维登山杖", keyword["des3"]);
                Assert.Equal("http://www.demo-shoes.example/pole", keyword["trackingUrl"]);
            }
        }

        [Fact]
        public void ABaiduExportImportedTwiceKeepsThePausedHoursAndOneCreative()
        {
            using (JalviNorSession session = new JalviNorSession())
            {
                session.Seed();
                session.Open();
                // Baidu gives the hours a plan runs, the end hour not included; 360 keeps the paused hours.
                string file = BaiduFile(session, Row(0, "户外装备", 2, "启用", 3, "60", 5, "星期一8-10|星期二1-23|星期三1-24"), Row(0, "户外装备", 12, "登山杖", 14, "启用", 15, "1.1"),
                    Row(0, "户外装备", 12, "登山杖", 29, "轻便登山杖", 30, "碳纤维材质", 31, "全国包邮", 32, "http://www.demo-shoes.example/pole", 33, "www.demo-shoes.example", 37, "启用"));
                Import(session, file, true);
                Import(session, file, true);

                // Traced: Monday runs 8 and 9, so 0-7 and 10-23 are paused. Tuesday 1-23 leaves 0
                // and 23 paused. Wednesday 1-24 leaves only 0 paused. The days not listed are
                // paused 0-23. The second import does not change the result.
                Assert.Equal("周一;0-7;10-23|周二;0-0;23-23|周三;0-0|周四;0-23|周五;0-23|周六;0-23|周日;0-23",
                    session.Query("select schedule from AD1_OpInfo_Add_10 where des1 = '户外装备'").Rows[0][0]);
                // Importing the same file twice still leaves one creative with this title.
                Assert.Equal(1, session.Query("select * from Idea_OpInfo_Add_10 where des3 = '轻便登山杖'").Rows.Count);
            }
        }

        /// <summary>The 360 export's header, as the import checks it.</summary>
        private static string[] Header()
        {
            // The title list is a private instance field, so a fresh QihooFileAnalyses is created
            // just to read it.
            FieldInfo titles = typeof(QihooFileAnalyses).GetField("qihooFileTitleList", BindingFlags.Instance | BindingFlags.NonPublic);
            return ((List<string>)titles.GetValue(new QihooFileAnalyses())).ToArray();
        }

        /// <summary>A row of the export: column index, value, column index, value ...</summary>
        private static string[] Row(params object[] cells)
        {
            // 64 slots, enough for every column index used; cells that are not set stay null.
            string[] row = new string[64];
            // Arguments come in pairs. An odd count makes cells[i + 1] throw, and an index of 64
            // or more overflows the array.
            for (int i = 0; i < cells.Length; i += 2)
            {
                row[(int)cells[i]] = (string)cells[i + 1];
            }
            return row;
        }

        private static string ExportFile(JalviNorSession session, params string[][] lines)
        {
            string file = Path.Combine(session.Local.DataPath, "export.csv");
            // Null cells become empty fields; the file is written in GB2312, so the import has to
            // read that encoding.
            File.WriteAllLines(file, lines.Select(l => string.Join(",", l.Select(c => c ?? ""))), Encoding.GetEncoding("GB2312"));
            return file;
        }

        /// <summary>The Baidu export: tab separated, under its header as the import checks it (shipped with the part).</summary>
        private static string BaiduFile(JalviNorSession session, params string[][] rows)
        {
            string[] header;
            using (StreamReader reader = new StreamReader(typeof(QihooFileAnalyses).Assembly.GetManifestResourceStream("JalviNor.Utils.Config.BaiduFileTitle.txt")))
            {
                // Splitting on '\n' and trimming '\r' reads the resource's header whether it has
                // LF or CRLF line ends, and empty lines are dropped.
                header = reader.ReadToEnd().Split(new[] { '\n' }, System.StringSplitOptions.RemoveEmptyEntries).Select(l => l.Trim('\r')).ToArray();
            }
            string file = Path.Combine(session.Local.DataPath, "baidu.txt");
            // Take(50) writes at most the first 50 columns of the header and of each row, so Baidu
            // column indexes used in rows must stay below 50.
            File.WriteAllLines(file, new[] { header }.Concat(rows).Select(l => string.Join("\t", l.Take(50).Select(c => c ?? ""))), Encoding.GetEncoding("GB2312"));
            return file;
        }

        /// <summary>
        /// Imports the file through 账户导入 (as Baidu's export when baidu), closes the message that
        /// follows and waits for the window's reload; returns the message's texts.
        /// </summary>
        private static string Import(JalviNorSession session, string file, bool baidu)
        {
            string result = null;
            using (new Dialogs(form =>
            {
                // The import window gets the file and the Baidu choice; the next window to reach
                // the handler is the result message.
                if (form is FrmImport)
                {
                    Dialogs.Find<TextEdit>(form, "txtFile").Text = file;
                    if (baidu) Dialogs.Find<RadioButton>(form, "rdoBaidu").Checked = true;
                    Dialogs.Click(Dialogs.Find<SimpleButton>(form, "btnImport"));
                }
                else
                {
                    // The message's texts are kept as the return value before it is closed.
                    result = Dialogs.Texts(form);
                    form.Close();
                }
            }))
            {
                session.Click("accountImportBtn");
            }
            // Closing the message is followed by the window's reload, which must finish before the
            // caller queries or reads the status.
            session.WaitForLoad();
            return result;
        }
    }
}
