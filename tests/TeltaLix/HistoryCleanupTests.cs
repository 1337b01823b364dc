/*
 * Tests the start-up clean-up: the constructor writes an old (two months back) and a new copy of
 * each kind of history, that is result files, per-day html folders and bid run times, plus an
 * error_htmls folder. Each test sets the retention and runs DelHistoryFile, then checks which
 * copies are left. Two singletons are changed for the test, the retention setting and the
 * account's customer id, and Dispose restores both and removes the test's history folder.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AGBaseDao.agbiddingrankdata;
using AGBaseUtils.Utils;
using NorraTor.Common;
using TeltaLix;
using Xunit;

namespace Tests.TeltaLix
{
    /// <summary>
    /// The clean-up thread at start-up (CommonFunc.DelHistoryFile): it removes the upload result
    /// files, the crawl htmls and the bid history older than the retention the user chose
    /// (保存文件时限: "0" keeps everything, "3" keeps one month).
    /// </summary>
    public class HistoryCleanupTests : IDisposable
    {
        // A customer id no real history uses, since the result files live beside the program.
        private const int Cid = 987654;
        private readonly LocalStore store = new LocalStore();
        /// <summary>
        /// Kept so Dispose can put the shared setting back for later tests.
        /// </summary>
        private readonly string keepTime = BaseAppSetting.GetInstance().KeepHistroyFileLimitedTime;
        private readonly int customerCid = UserInfoHelper.GetInstance().Account.CustomerCID;
        /// <summary>
        /// Result files are looked for under the program's folder, in Hist\&lt;customer id&gt;.
        /// </summary>
        private readonly string histDir = Path.Combine(Application.StartupPath, "Hist", Cid.ToString());
        private readonly BaseAgbiddingrankdata bidDao = new BaseAgbiddingrankdata(Const.DB_AGBIDDINGRANKDATA, Const.DB_PASSWORD);
        private readonly DateTime now = DateTime.Now;
        /// <summary>
        /// Two months back lies outside the one month that retention "3" keeps, while now lies
        /// inside it.
        /// </summary>
        private readonly DateTime old = DateTime.Now.AddMonths(-2);

        public HistoryCleanupTests()
        {
            // The clean-up looks for result files of the account's current customer id, so the
            // test's id is set before anything is written.
            UserInfoHelper.GetInstance().Account.CustomerCID = Cid;
            Directory.CreateDirectory(Path.Combine(histDir, "7"));
            File.WriteAllText(ResultFile(old), "old");
            File.WriteAllText(ResultFile(now), "new");
            // Crawl htmls are kept in one folder per day, named yyyyMMdd.
            Directory.CreateDirectory(Path.Combine(store.Dir, "htmls", old.ToString("yyyyMMdd")));
            Directory.CreateDirectory(Path.Combine(store.Dir, "htmls", now.ToString("yyyyMMdd")));
            Directory.CreateDirectory(Path.Combine(store.Dir, "error_htmls"));
            // One bid history row per ckey, with its run time.
            bidDao.AddExecuteTimeInfo("ckey-old", old);
            bidDao.AddExecuteTimeInfo("ckey-new", now);
        }

        public void Dispose()
        {
            BaseAppSetting.GetInstance().KeepHistroyFileLimitedTime = keepTime;
            UserInfoHelper.GetInstance().Account.CustomerCID = customerCid;
            Directory.Delete(histDir, true);
            store.Dispose();
        }

        private string ResultFile(DateTime time)
        {
            // Names follow <customer id>_7_<yyyyMMddHHmmss>.result inside the "7" subfolder, the
            // time in the name being the file's own.
            return Path.Combine(histDir, "7", string.Format("{0}_7_{1}.result", Cid, time.ToString("yyyyMMddHHmmss")));
        }

        private string[] CkeysLeft()
        {
            // The ckeys still stored, in the order the table returns them.
            return bidDao.GetExcuteTimeInfo().Rows.Cast<System.Data.DataRow>().Select(r => r["ckey"].ToString()).ToArray();
        }

        [Fact]
        public void HistoryOlderThanTheRetention_IsDeleted_AndNewerHistoryKept()
        {
            BaseAppSetting.GetInstance().KeepHistroyFileLimitedTime = "3";

            CommonFunc.GetInstance().DelHistoryFile();

            Assert.False(File.Exists(ResultFile(old)));
            Assert.True(File.Exists(ResultFile(now)));
            Assert.False(Directory.Exists(Path.Combine(store.Dir, "htmls", old.ToString("yyyyMMdd"))));
            Assert.True(Directory.Exists(Path.Combine(store.Dir, "htmls", now.ToString("yyyyMMdd"))));
            Assert.Equal(new[] { "ckey-new" }, CkeysLeft());
            // error_htmls goes whatever the retention is.
            Assert.False(Directory.Exists(Path.Combine(store.Dir, "error_htmls")));
        }

        [Fact]
        public void RetentionZero_KeepsAllHistory_ButStillDropsTheErrorPages()
        {
            BaseAppSetting.GetInstance().KeepHistroyFileLimitedTime = "0";

            CommonFunc.GetInstance().DelHistoryFile();

            Assert.True(File.Exists(ResultFile(old)));
            Assert.True(Directory.Exists(Path.Combine(store.Dir, "htmls", old.ToString("yyyyMMdd"))));
            // Nothing is removed, and both rows come back in the order they were added.
            Assert.Equal(new[] { "ckey-old", "ckey-new" }, CkeysLeft());
            Assert.False(Directory.Exists(Path.Combine(store.Dir, "error_htmls")));
        }
    }
}
