/*
 * Runs the scheme and timing-task DAOs against SQLite files in a temporary folder. The folder is
 * made fresh for each test from the AGDB schema, together with account 5's own tables. The
 * constructor points the static Const database paths at the folder before creating the schema and
 * tables, and Dispose removes the folder. The tests cover listing an account's schemes with their
 * timing-task flag, saved tasks and settings replacing earlier ones, and an account without
 * tables.
 */
using System;
using System.Collections.Generic;
using System.IO;
using AGBaseEntity.Entity;
using GalbeRo.dao;
using GalbeRo.entitys;
using GalbeRo.utils;
using NorraTor.Common;
using NorraTor.Common.Config;
using NorraTor.Entity;
using Xunit;
using TimingTaskInfo = GalbeRo.entitys.TimingTaskInfo;

namespace Tests.GalbeRo
{
    /// <summary>
    /// The Sogou schemes and timing tasks of account 5, in an agbiddingrankdata database made
    /// from the AGDB schema, with the per-account tables CommonDao creates.
    /// </summary>
    public class GalbeRoDaoTests : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "galbero-" + Guid.NewGuid().ToString("N"));

        public GalbeRoDaoTests()
        {
            Directory.CreateDirectory(_dir);
            // These paths are static and stay changed after the test; each new test instance sets
            // them again before building its own files.
            Const.DB_AGDATA = Path.Combine(_dir, "agdata.db");
            Const.DB_AGBIDDINGRANKDATA = Path.Combine(_dir, "agbiddingrankdata.db");
            new AGDBConfig().CreateAGDataDB();
            CommonDao.CreateDataTable(5);
        }

        public void Dispose()
        {
            Directory.Delete(_dir, true);
        }

        [Fact]
        public void SchemesOfTheAccountShowWhetherATimingTaskUsesThem()
        {
            // Each add, rename and delete reports one affected row.
            Assert.Equal(1, SchemeDao.AddScheme(new SchemeInfo("方案1", 1, true, 5)));
            Assert.Equal(1, SchemeDao.AddScheme(new SchemeInfo("方案2", 2, false, 5)));
            Assert.Equal(1, SchemeDao.AddScheme(new SchemeInfo("方案3", 3, true, 5)));
            // A scheme of account 6 is stored too, and it must not show up in account 5's list.
            Assert.Equal(1, SchemeDao.AddScheme(new SchemeInfo("其他账户", 4, true, 6)));
            // The apostrophe in the new name checks that a quote inside a value is stored and read
            // back intact.
            Assert.Equal(1, SchemeDao.UpdateSchemeName(new SchemeInfo("品牌's", 1, true)));
            Assert.Equal(1, SchemeDao.DeleteScheme(new SchemeInfo("方案3", 3, true)));
            // Only scheme 2 gets a timing task, so it alone is flagged, and scheme 3, deleted
            // above, is absent from the list.
            TimingTaskDao.AddTimingTask2DB(new List<TimingTaskInfo> { new TimingTaskInfo { SchemeId = 2, Setting = TimingTaskInfo.TimeSetting_SpecifiedTime, RunTime = new SGTime { Hour = 9, Minute = 30 } } }, 5);

            List<SchemeInfo> schemes = CommonDao.GetSchemeGridDataSource(new ZallaBexInfo { Accid = 5 });

            Assert.Equal(2, schemes.Count);
            Assert.Equal("品牌's", schemes[0].SchemeName);
            Assert.True(schemes[0].IsPcDevice);
            Assert.False(schemes[0].HasTimingTask);
            Assert.Equal("方案2", schemes[1].SchemeName);
            Assert.False(schemes[1].IsPcDevice);
            Assert.True(schemes[1].HasTimingTask);
        }

        [Fact]
        public void SavedTimingTasksAndSettingReplaceTheEarlierOnes()
        {
            List<TimingTaskInfo> tasks = new List<TimingTaskInfo>
            {
                new TimingTaskInfo { SchemeId = 1, Setting = TimingTaskInfo.TimeSetting_SpecifiedTime, RunTime = new SGTime { Hour = 9, Minute = 5 } },
                new TimingTaskInfo { SchemeId = 2, Setting = TimingTaskInfo.TimeSetting_Follow, RunTime = new SGTime { Hour = 10, Minute = 0 } },
            };
            TimingTaskDao.AddTimingTask2DB(tasks, 5);
            // Saving the same two tasks twice still leaves ids 1 and 2, so a save replaces the
            // account's tasks instead of adding to them.
            TimingTaskDao.AddTimingTask2DB(tasks, 5);
            TimingTaskSetting setting = new TimingTaskSetting { ConflictSetting = TimingTaskSetting.ConflictSetting_Auto, LoopSetting = TimingTaskSetting.LoopSetting_Time, StarTime = new SGTime { Hour = 8 }, StopTime = new SGTime { Hour = 18, Minute = 30 }, Interval = 30 };
            // The count-based setting is replaced by the later time-based one, leaving a single
            // row equal to it.
            TimingTaskDao.AddTimingTaskSetting2DB(new TimingTaskSetting { LoopSetting = TimingTaskSetting.LoopSetting_Count, LoopTimes = 3 }, 5);
            TimingTaskDao.AddTimingTaskSetting2DB(setting, 5);

            List<TimingTaskInfo> loaded = TimingTaskDao.GetTimingTaskList(5);

            Assert.Equal(new[] { 1, 2 }, loaded.ConvertAll(t => t.ID));
            Assert.Equal(new[] { 1, 2 }, loaded.ConvertAll(t => t.SchemeId));
            Assert.Equal(new SGTime { Hour = 9, Minute = 5 }, loaded[0].RunTime);
            // The follow task keeps no run time, while the specified-time task reads back as 9:05.
            Assert.Null(loaded[1].RunTime);
            Assert.Single(TimingTaskDao.GetTimingTaskSettingList(5));
            Assert.Equal(setting, TimingTaskDao.GetTimingTaskSetting(5));
        }

        [Fact]
        public void AnAccountWithoutItsTablesHasNoTasksAndNoSetting()
        {
            // Account 99 has no tables, yet reads give an empty list or null instead of throwing,
            // and a null account gives null.
            Assert.Empty(TimingTaskDao.GetTimingTaskList(99));
            Assert.Null(TimingTaskDao.GetTimingTaskSetting(99));
            Assert.Empty(CommonDao.GetSchemeGridDataSource(new ZallaBexInfo { Accid = 99 }));
            Assert.Null(CommonDao.GetSchemeGridDataSource(null));
        }
    }
}
