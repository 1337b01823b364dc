/*
 * Exercises the business log's hourly files in a folder under the program's base directory. The
 * fixture prepares the folder and calls InitLog once for the whole class. Both tests therefore see
 * the same start: one log with a matching .upload marker and one without. One test reads back a
 * single record and checks its twelve |~|-separated fields. The other waits for start-up tidying
 * to move the marker into uploaded and remove its log, while the unmarked log stays.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using BralaRio;
using Xunit;

namespace Tests.BralaRio
{
    /// <summary>Starts the business log once, after leaving a sent and an unsent hourly file behind.</summary>
    public class BusinessLogFixture
    {
        public readonly string Folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "businessLogs");

        public BusinessLogFixture()
        {
            // Clearing the folder first keeps leftovers from earlier runs out of the tidying and
            // out of the single-record search.
            if (Directory.Exists(Folder)) Directory.Delete(Folder, true);
            Directory.CreateDirectory(Folder);
            File.WriteAllText(Path.Combine(Folder, "AGSmb-sent-2020-01-01-10.log"), "x");
            File.WriteAllText(Path.Combine(Folder, "AGSmb-sent-2020-01-01-10.upload"), "x");
            File.WriteAllText(Path.Combine(Folder, "AGSmb-unsent-2020-01-01-11.log"), "x");
            BusinessLog.InitLog("AGSmb", "tester", 42, 7);
        }
    }

    public class BusinessLogTests : IClassFixture<BusinessLogFixture>
    {
        private readonly BusinessLogFixture _fixture;

        public BusinessLogTests(BusinessLogFixture fixture)
        {
            _fixture = fixture;
        }

        [Fact]
        public void LogInfoWritesOneRecordToTheHourlyFile()
        {
            // A fresh GUID code lets Single pick out exactly this record among any others in the
            // hourly files.
            string eventCode = "T" + Guid.NewGuid().ToString("N");
            BusinessLog.LogInfo("WelleTro.FrmMainManage", "Init", eventCode,
                new Dictionary<string, string> { { "acc", "a1" }, { "se", "1" } }, "done");

            // The pattern matches files carrying the product, user and the 42 given to InitLog,
            // wherever the other name parts fall.
            string line = Directory.GetFiles(_fixture.Folder, "AGSmb-*-tester-42-*.log")
                .SelectMany(f => ReadShared(f)).Single(l => l.Contains(eventCode));
            string[] fields = line.Split(new[] { "|~|" }, StringSplitOptions.None);
            Assert.Equal(12, fields.Length);
            Assert.Equal(new[] { "WelleTro.FrmMainManage", "Init", "ERROR" }, fields.Skip(1).Take(3));
            Assert.Equal(new[] { "tester", "42", "7", eventCode, "{\"acc\"=\"a1\",\"se\"=\"1\"}", "done" }, fields.Skip(6));
        }

        [Fact]
        public void StartingTidiesLogsAlreadySent()
        {
            string sent = Path.Combine(_fixture.Folder, "AGSmb-sent-2020-01-01-10.log");
            // Tidying may still be running when the test starts, so the test polls for up to about
            // five seconds (50 × 100 ms) before asserting.
            for (int i = 0; i < 50 && File.Exists(sent); i++) Thread.Sleep(100);

            Assert.False(File.Exists(sent));
            Assert.True(File.Exists(Path.Combine(_fixture.Folder, "uploaded", "AGSmb-sent-2020-01-01-10.upload")));
            Assert.True(File.Exists(Path.Combine(_fixture.Folder, "AGSmb-unsent-2020-01-01-11.log")));
        }

        private static IEnumerable<string> ReadShared(string path)
        {
            // FileShare.ReadWrite lets the file be read while the log may still hold it open for
            // writing.
            using (var s = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (var r = new StreamReader(s))
                return r.ReadToEnd().Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
        }
    }
}
