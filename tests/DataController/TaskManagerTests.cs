/*
 * Tests the task manager's XML scope files, their zipped download from a file server, and the
 * turning of schedules into cron expressions and back. The constructor points the shared
 * UserInfoHelper at a fresh temporary data folder and customer 7. It keeps the previous app info
 * and account so that Dispose can restore them. Because that helper is shared, other code changing
 * it at the same time would disturb these tests. Scope files are written through
 * TaskConfigWithXml, read back, and compared field by field with AssertSameScope.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Threading;
using AGSchedComm;
using NorraTor.Common;
using NorraTor.DataController.TaskManager;
using NorraTor.Entity.TaskManager;
using Xunit;

namespace Tests.DataController
{
    /// <summary>
    /// The task manager's scope files (written for the task file server and read back from it) and
    /// its schedule rules, under a temporary data folder as the logged-in customer 7.
    /// </summary>
    public class TaskManagerTests : IDisposable
    {
        /// <summary>
        /// A GUID-named folder for each test instance keeps repeated or parallel runs from sharing
        /// files.
        /// </summary>
        private readonly string dataPath = Path.Combine(Path.GetTempPath(), "agtask-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Field initialisers run before the constructor body, so these capture the values in place
        /// before the test replaces them.
        /// </summary>
        private readonly AGApplicationInfo oldAppInfo = UserInfoHelper.GetInstance().Custom.AppInfo;
        private readonly UserAccount oldAccount = UserInfoHelper.GetInstance().Account;

        public TaskManagerTests()
        {
            Directory.CreateDirectory(dataPath);
            UserInfoHelper.GetInstance().Custom.AppInfo = new AGApplicationInfo { DataPath = dataPath };
            UserInfoHelper.GetInstance().Account = new UserAccount { UserCID = 7, CustomerCID = 7 };
        }

        public void Dispose()
        {
            UserInfoHelper.GetInstance().Custom.AppInfo = oldAppInfo;
            UserInfoHelper.GetInstance().Account = oldAccount;
            // An IOException during the delete is ignored, so a file still held open cannot fail
            // the test afterwards.
            try { Directory.Delete(dataPath, true); } catch (IOException) { }
        }

        /// <summary>
        /// Builds one scope entry at each grain, from account down to creative, each naming its
        /// parents, so a round trip must keep every level's fields. The pause flag decides which
        /// task type is read back.
        /// </summary>
        private static AGTask TaskWithEveryGrain(bool pause)
        {
            return new AGTask
            {
                TaskName = "暂停任务",
                Pause = pause,
                SendEmail = true,
                EmailAddress = "a@example.com",
                TaskScope = new List<AGTaskScope>
                {
                    new AGTaskScope { Grain = GrainLevel.Account, AccName = "acc" },
                    new AGTaskScope { Grain = GrainLevel.Plan, AccName = "acc", PlanName = "计划" },
                    new AGTaskScope { Grain = GrainLevel.Unit, AccName = "acc", PlanName = "计划", UnitName = "单元" },
                    new AGTaskScope { Grain = GrainLevel.Keyword, AccName = "acc", PlanName = "计划", UnitName = "单元", Keyword = "鲜花", MatchType = "2" },
                    new AGTaskScope { Grain = GrainLevel.CreativeIdea, AccName = "acc", PlanName = "计划", UnitName = "单元", IdeaId = 99, IdeaTitle = "标题", Des1 = "一", Des2 = "二", Url = "http://x.example/" },
                },
            };
        }

        private static void AssertSameScope(List<AGTaskScope> expected, List<AGTaskScope> actual)
        {
            Assert.Equal(expected.Count, actual.Count);
            for (int i = 0; i < expected.Count; i++)
            {
                Assert.Equal(expected[i].Grain, actual[i].Grain);
                Assert.Equal(expected[i].AccName, actual[i].AccName);
                Assert.Equal(expected[i].PlanName, actual[i].PlanName);
                Assert.Equal(expected[i].UnitName, actual[i].UnitName);
                Assert.Equal(expected[i].Keyword, actual[i].Keyword);
                Assert.Equal(expected[i].MatchType, actual[i].MatchType);
                Assert.Equal(expected[i].IdeaTitle, actual[i].IdeaTitle);
                Assert.Equal(expected[i].Url, actual[i].Url);
            }
            // IdeaId is checked only on the fifth entry, the creative, because it is the only
            // entry built with an id.
            Assert.Equal(99, actual[4].IdeaId);
        }

        [Fact]
        public void TaskScopeFileKeepsEveryGrainAndIsReadOnce()
        {
            AGTask task = TaskWithEveryGrain(true);
            // The returned path is the file actually written; the test reads from it rather than
            // from the name it passed.
            string file = TaskConfigWithXml.SaveAGTaskToXml(task, "7_task.xml");

            AGTask read = TaskConfigWithXml.GetAGReportFromXml(file);

            // Cid comes back as 7, the customer set in the constructor, although the task built
            // here sets none.
            Assert.Equal(7, read.Cid);
            Assert.Equal("暂停任务", read.TaskName);
            Assert.True(read.SendEmail);
            Assert.Equal("a@example.com", read.EmailAddress);
            // A paused task comes back as a downloaded-report task.
            Assert.Equal(AGTask.groupid.ReportDownloaded, read.TaskType);
            AssertSameScope(task.TaskScope, read.TaskScope);
            // Reading consumes the file: it is gone afterwards, and a second read yields null.
            Assert.False(File.Exists(file));
            Assert.Null(TaskConfigWithXml.GetAGReportFromXml(file));
        }

        [Fact]
        public void RankMonitorFileKeepsKeywordsEnginesAndRegion()
        {
            GarraViaTask rank = new GarraViaTask
            {
                TaskName = "排名", OurDomain = "our.example", CompetitorDomains = "a.example,b.example", PageCount = 3,
                SE = new[] { "1", "3" }, RegionCode = 1000, RegionName = "北京", UserName = "u", EmailAddress = "a@example.com", SendEmail = false,
                TaskScope = new List<AGTaskScope> { new AGTaskScope { Keyword = "鲜花" }, new AGTaskScope { Keyword = "玫瑰" } },
            };
            string file = TaskConfigWithXml.SaveRankMonitorToXml(rank, "7_rank.xml");

            GarraViaTask read = TaskConfigWithXml.GetGarraViaTaskFromXml(file);

            Assert.Equal(AGTask.groupid.RankTask, read.TaskType);
            Assert.Equal(new[] { "1", "3" }, read.SE);
            Assert.Equal(1000, read.RegionCode);
            Assert.Equal("北京", read.RegionName);
            Assert.Equal(3, read.PageCount);
            Assert.Equal("a.example,b.example", read.CompetitorDomains);
            Assert.False(read.SendEmail);
            Assert.Equal(new[] { "鲜花", "玫瑰" }, read.TaskScope.ConvertAll(s => s.Keyword).ToArray());
            // The keyword entries were built without a Grain, yet each comes back at keyword
            // grain.
            Assert.All(read.TaskScope, s => Assert.Equal(GrainLevel.Keyword, s.Grain));
        }

        [Fact]
        public void ScopeFileZippedOnTheServerIsDownloadedUnzippedAndRead()
        {
            AGTask task = TaskWithEveryGrain(false);
            FileZipAndUnzip zu = new FileZipAndUnzip();
            // The scope file is zipped and its bytes kept in memory, so the listener can still
            // serve them after the zip is deleted. The download must then fetch, unzip and parse
            // them on its own.
            string zip = zu.zipFile(TaskConfigWithXml.SaveAGTaskToXml(task, "7_served.xml"));
            byte[] served = File.ReadAllBytes(zip);
            File.Delete(zip);

            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:18093/");
            listener.Start();
            string asked = null;
            Thread server = new Thread(() =>
            {
                HttpListenerContext context = listener.GetContext();
                asked = context.Request.Url.PathAndQuery;
                context.Response.OutputStream.Write(served, 0, served.Length);
                context.Response.Close();
            }) { IsBackground = true };
            server.Start();
            try
            {
                AGTask read = FileZipAndUnzip.DownLoadUrlToTaskScope("http://127.0.0.1:18093/files/7_served.zip", 1, 1);

                Assert.Equal("/files/7_served.zip", asked);
                // This unpaused task comes back as report data, where the paused one in the first
                // test came back as a downloaded report.
                Assert.Equal(AGTask.groupid.ReportData, read.TaskType);
                AssertSameScope(task.TaskScope, read.TaskScope);
            }
            finally
            {
                // Closing the listener in finally frees the port for later tests even when an
                // assertion fails.
                listener.Close();
            }
        }

        [Fact]
        public void SchedulesBecomeCronExpressionsAndBack()
        {
            CronAndUncron cron = new CronAndUncron();
            DateTime start = new DateTime(2020, 1, 1), end = new DateTime(2020, 12, 31);
            // make builds a task run at half past the given hour, with fixed start and end dates,
            // so each case differs only in type, hour and recurrence value.
            Func<Schedule_Type, int, string, AGTask> make = (type, hour, date) => new AGTask
            {
                TaskSchedule = new AGTaskSchedule { ScheduleType = type, ExcuteTime = new DateTime(2020, 1, 1, hour, 30, 0), ReccurringDate = date, StartDate = start, EndDate = end },
            };

            AGTask daily = make(Schedule_Type.Daily, 14, null);
            // CronSchedule is static and sets CronType and Cronexp on the task. The test then
            // replaces TaskSchedule with one holding only the dates, so UnCronexp must rebuild the
            // type, day and hour from the expression alone.
            CronAndUncron.CronSchedule(daily);
            Assert.Equal(AGTask.scheduleType.period, daily.CronType);
            daily.TaskSchedule = new AGTaskSchedule { StartDate = start, EndDate = end };
            cron.UnCronexp(daily);
            Assert.Equal(Schedule_Type.Daily, daily.TaskSchedule.ScheduleType);
            // Only the hour is kept: 14:30 runs at 14:00.
            Assert.Equal(new TimeSpan(14, 0, 0), daily.TaskSchedule.ExcuteTime.TimeOfDay);

            // Weekdays are numbered from Sunday = 1: 4 is Wednesday.
            AGTask weekly = make(Schedule_Type.Weekly, 9, "4");
            CronAndUncron.CronSchedule(weekly);
            // The expression is also decoded separately through CronHelper, so the weekday is
            // checked as written and not only as UnCronexp reads it back.
            Assert.Equal(new List<DayOfWeek> { DayOfWeek.Wednesday }, CronHelper.CronToCronDescription(weekly.Cronexp).Week);
            weekly.TaskSchedule = new AGTaskSchedule { StartDate = start, EndDate = end };
            cron.UnCronexp(weekly);
            Assert.Equal(Schedule_Type.Weekly, weekly.TaskSchedule.ScheduleType);
            Assert.Equal("4", weekly.TaskSchedule.ReccurringDate);
            Assert.Equal(9, weekly.TaskSchedule.ExcuteTime.Hour);

            // Day 31 and hour 23, the largest values, must come back unchanged, and the start date
            // must survive the round trip too.
            AGTask monthly = make(Schedule_Type.Monthly, 23, "31");
            CronAndUncron.CronSchedule(monthly);
            monthly.TaskSchedule = new AGTaskSchedule { StartDate = start, EndDate = end };
            cron.UnCronexp(monthly);
            Assert.Equal(Schedule_Type.Monthly, monthly.TaskSchedule.ScheduleType);
            Assert.Equal("31", monthly.TaskSchedule.ReccurringDate);
            Assert.Equal(23, monthly.TaskSchedule.ExcuteTime.Hour);
            Assert.Equal(start, monthly.TaskSchedule.StartDate);

            // A task run once has no expression, and reading it back leaves the schedule alone.
            AGTask once = make(Schedule_Type.Once, 8, null);
            CronAndUncron.CronSchedule(once);
            Assert.Equal(AGTask.scheduleType.once, once.CronType);
            Assert.Equal(string.Empty, once.Cronexp);
            cron.UnCronexp(once);
            Assert.Equal(Schedule_Type.Once, once.TaskSchedule.ScheduleType);
        }
    }
}
