/*
 * Checks that importing a downloaded tracking day replaces the day's stored rows only when its
 * file exists. The constructor points the two database path constants at fresh files in a per-test
 * temporary folder, and Dispose restores them and removes the folder. Exec and Count each open,
 * use and close the database, so every assertion reads what the import left on disk.
 */
using System;
using System.IO;
using NorraTor.Common;
using NorraTor.DataController.Report;
using NorraTor.Entity;
using Xunit;

namespace Tests.DataController
{
    /// <summary>
    /// The background import of a downloaded tracking day into the local report stores: the event
    /// log (BaseTransDetailReport) and the conversion report (BaseREVReport).
    /// </summary>
    public class TrackingImportTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, and the GUID in "N" form names a separate
        /// folder for each one.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "agtrack-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Field initializers run before the constructor body, so this captures the paths before
        /// they are overwritten; Dispose writes them back for later tests.
        /// </summary>
        private readonly string oldTracking = Const.DB_AGTRACKINGDATA;
        private readonly string oldReport = Const.DB_AGREPORTDATA;

        public TrackingImportTests()
        {
            Directory.CreateDirectory(dir);
            Const.DB_AGTRACKINGDATA = Path.Combine(dir, "agtracking.db");
            Const.DB_AGREPORTDATA = Path.Combine(dir, "agreport.db");
            Const.DB_PASSWORD = string.Empty;
        }

        public void Dispose()
        {
            Const.DB_AGTRACKINGDATA = oldTracking;
            Const.DB_AGREPORTDATA = oldReport;
            // Lets finalizers of objects that are no longer referenced run, since they can release
            // file handles, before the folder is deleted.
            GC.Collect();
            GC.WaitForPendingFinalizers();
            // A folder that cannot be removed is left behind rather than failing the test.
            try { Directory.Delete(dir, true); } catch (IOException) { }
        }

        private static void Exec(string db, params string[] sqls)
        {
            SQLite.SQLite sqlite = new SQLite.SQLite();
            sqlite.OpenDB(db, Const.DB_PASSWORD);
            sqlite.Transaction(sqls);
            sqlite.CloseDB(db, Const.DB_PASSWORD);
        }

        private static long Count(string db, string table)
        {
            SQLite.SQLite sqlite = new SQLite.SQLite();
            sqlite.OpenDB(db, Const.DB_PASSWORD);
            // count(*) yields a single cell. The table name is concatenated into the SQL, so only
            // the fixed names in this file are passed.
            try { return Convert.ToInt64(sqlite.GetDataTable("SELECT count(*) FROM " + table).Rows[0][0]); }
            finally { sqlite.CloseDB(db, Const.DB_PASSWORD); }
        }

        [Fact]
        public void ADayWhoseFileIsMissingKeepsItsStoredRowsAndIsNotMarkedImported()
        {
            // Only the tables the import touches are created, each with just a ckey column. One
            // stored row belongs to day1.
            Exec(Const.DB_AGTRACKINGDATA, "CREATE TABLE TrackingEventAsync (ckey TEXT)", "CREATE TABLE TrackingEventRouteAsync (ckey TEXT)", "CREATE TABLE TrackingDownLoadInfoAsync (ckey TEXT, status INTEGER)",
                "INSERT INTO TrackingEventAsync VALUES ('day1')");
            // FileName has no extension, and the file is later written at FileName + ".csv".
            // Status 1 is the value before import, and a finished import is expected to set it to
            // 2.
            AGDownLoadInfo events = new AGDownLoadInfo { CKey = "day1", FileName = Path.Combine(dir, "day1"), Status = 1 };
            // No file exists yet, so the stored row must survive and Status must stay 1.
            new BaseTransDetailReport().AddTrackingEventDataToDB(events);
            Assert.Equal(1L, Count(Const.DB_AGTRACKINGDATA, "TrackingEventAsync"));
            Assert.Equal(1, events.Status);
            // A day without events (its file holds the header alone) is imported as empty.
            File.WriteAllText(events.FileName + ".csv", "cid\taccid\tckey\r\n");
            // The header-only file now exists, so day1's stored row is removed and Status becomes
            // 2.
            new BaseTransDetailReport().AddTrackingEventDataToDB(events);
            Assert.Equal(0L, Count(Const.DB_AGTRACKINGDATA, "TrackingEventAsync"));
            Assert.Equal(2, events.Status);

            // The report tables carry the month of RptDate: 2020-05-06 gives the suffix _202005.
            Exec(Const.DB_AGREPORTDATA, "CREATE TABLE TrackingREVReport_202005 (ckey TEXT)", "CREATE TABLE TrackingLevelInfo_202005 (ckey TEXT)",
                "INSERT INTO TrackingREVReport_202005 VALUES ('day1')");
            AGDownLoadInfo report = new AGDownLoadInfo { CKey = "day1", FileName = Path.Combine(dir, "report1.csv"), Status = 1, RptDate = new DateTime(2020, 5, 6) };
            // report1.csv is never written, so as with the event log the stored row stays and
            // Status stays 1.
            new BaseREVReport().AddREVDataToDB(report);
            Assert.Equal(1L, Count(Const.DB_AGREPORTDATA, "TrackingREVReport_202005"));
            Assert.Equal(1, report.Status);
        }
    }
}
