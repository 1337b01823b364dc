/*
 * Reads and replaces an account's timing tasks and its timing-task setting, kept in the
 * TimingTaskInfo_accid and TimingTaskSetting_accid tables of the Const.DB_AGBIDDINGRANKDATA
 * database. The class derives from CommonDao to reuse its table-name, existence and null-reading
 * helpers. Both write methods clear their table before inserting, so each call replaces the whole
 * task list or the single setting row. The readers return an empty list when a table is missing
 * and null after a logged exception. GetTimingTaskSetting builds on the setting list reader and
 * takes its first row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SQLite;
using NorraTor.Common;
using GalbeRo.entitys;
using System.Data.SQLite;
using NorraTor.Function;
using GalbeRo.utils;

namespace GalbeRo.dao
{
    public class TimingTaskDao : CommonDao
    {
        public static List<TimingTaskInfo> GetTimingTaskList(int accid)
        {
            List<TimingTaskInfo> tasks = null;
            SQLite.SQLite sqlite = null;
            try
            {
                tasks = new List<TimingTaskInfo>();
                sqlite = new SQLite.SQLite();
                sqlite.OpenDB(Const.DB_AGBIDDINGRANKDATA, Const.DB_PASSWORD);
                string infoTable = CommonDao.GetTableName("TimingTaskInfo", accid);
                string settingTable = CommonDao.GetTableName("TimingTaskSetting", accid);
                // Both tables must exist even though only the task table is read here; otherwise
                // the empty list is returned.
                if (IsTableExistIgnoreCase(sqlite, infoTable)
                    && IsTableExistIgnoreCase(sqlite, settingTable))
                {
                    string selectSql = string.Format(@"select id, schemeId, timingType, runTime from {0}", infoTable);
                    SQLiteDataReader reader = sqlite.GetSQLiteDataReader(selectSql);
                    while (reader.Read())
                    {
                        TimingTaskInfo info = new TimingTaskInfo();
                        info.ID = Convert.ToInt32(CommonDao.ReaderGetValue(reader, 0));
                        info.SchemeId = Convert.ToInt32(CommonDao.ReaderGetValue(reader, 1));
                        // Setting holds the timingType column; only type 0,
                        // TimeSetting_SpecifiedTime, has its run time parsed.
                        info.Setting = Convert.ToInt32(CommonDao.ReaderGetValue(reader, 2));
                        if (info.Setting == 0)
                        {
                            string s = Convert.ToString(CommonDao.ReaderGetValue(reader, 3));
                            if (!string.IsNullOrEmpty(s))
                            {
                                // runTime is parsed as hour:minute, for example "9:30" gives Hour
                                // 9 and Minute 30. A value without ':' makes arr[1] throw, which
                                // the catch below turns into a null result.
                                string[] arr = s.Split(':');
                                info.RunTime = new SGTime();
                                info.RunTime.Hour = Convert.ToInt32(arr[0]);
                                info.RunTime.Minute = Convert.ToInt32(arr[1]);
                            }
                        }
                        // SchemeName is not filled by this query and stays null.
                        tasks.Add(info);
                    }
                }
            }
            catch (Exception)
            {
                tasks = null;
                CLLog.Error("");
            }
            finally
            {
                sqlite.CloseDB(Const.DB_AGBIDDINGRANKDATA, Const.DB_PASSWORD);
            }
            return tasks;
        }

        public static void AddTimingTask2DB(List<TimingTaskInfo> tList, int accid)
        {
            SQLite.SQLite sqlite = null;
            try
            {
                sqlite = new SQLite.SQLite();
                sqlite.OpenDB(Const.DB_AGBIDDINGRANKDATA, Const.DB_PASSWORD);
                string infoTable = CommonDao.GetTableName("TimingTaskInfo", accid);
                // If the table is missing, nothing is deleted or written.
                if (IsTableExistIgnoreCase(sqlite, infoTable))
                {
                    // All existing rows are removed first, so the list passed in becomes the
                    // account's full task list; a null or empty list leaves the table empty.
                    string delSql = string.Format("DELETE FROM {0}", infoTable);
                    sqlite.ExecuteNonQuery(delSql);
                    if (tList != null 
                        && tList.Count > 0)
                    {
                        foreach (TimingTaskInfo info in tList)
                        {
                            // The stored text comes from SGTime.ToString(); a null RunTime is
                            // stored as an empty string, which GetTimingTaskList does not parse.
                            string runTime = info.RunTime == null ? string.Empty : info.RunTime.ToString();
                            // id is not supplied, and createTime is the local time formatted by
                            // DateTime.ToString() in the current culture.
                            string addSql = string.Format("insert into {0} (schemeId, timingType, runTime, createTime) VALUES ({1}, {2}, '{3}', '{4}')", infoTable, info.SchemeId, info.Setting, runTime, DateTime.Now.ToString());
                            sqlite.ExecuteNonQuery(addSql);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                CLLog.Error("AddTimingTask2DB() error.", e);
            }
            finally
            {
                sqlite.CloseDB(Const.DB_AGBIDDINGRANKDATA, Const.DB_PASSWORD);
            }
        }

        public static void AddTimingTaskSetting2DB(TimingTaskSetting setting, int accid)
        {
            if (setting == null)
                return;
            SQLite.SQLite sqlite = null;
            try
            {
                sqlite = new SQLite.SQLite();
                sqlite.OpenDB(Const.DB_AGBIDDINGRANKDATA, Const.DB_PASSWORD);
                string TimingTaskSetting = CommonDao.GetTableName("TimingTaskSetting", accid);
                // Deleting before the insert keeps at most one setting row per account, which is
                // the row GetTimingTaskSetting returns.
                if (IsTableExistIgnoreCase(sqlite, TimingTaskSetting))
                {
                    string delSql = string.Format("DELETE FROM {0}", TimingTaskSetting);
                    sqlite.ExecuteNonQuery(delSql);

                    // A missing start or stop time is written as hour 0 and minute 0; values
                    // follow the order of the column list.
                    string n =  string.Format("INSERT INTO {0} (conflicSetting, loopSetting, loopTimes, startHour, startMinute, stopHour, stopMinute, interval) VALUES ({1},{2},{3},{4}, {5}, {6}, {7}, {8})",
                                                                                                TimingTaskSetting,
                                                                                                setting.ConflictSetting,
                                                                                                setting.LoopSetting,
                                                                                                setting.LoopTimes,
                                                                                                setting.StarTime == null ? 0 : setting.StarTime.Hour,
                                                                                                setting.StarTime == null ? 0 : setting.StarTime.Minute,
                                                                                                setting.StopTime == null ? 0 : setting.StopTime.Hour,
                                                                                                setting.StopTime == null ? 0 : setting.StopTime.Minute,
                                                                                                setting.Interval);
                    sqlite.ExecuteNonQuery(n);
                }
            }
            catch (Exception e)
            {
                CLLog.Error(e.Message, e);
            }
            finally
            {
                sqlite.CloseDB(Const.DB_AGBIDDINGRANKDATA, Const.DB_PASSWORD);
            }
        }

        public static List<TimingTaskSetting> GetTimingTaskSettingList(int accid)
        {
            List<TimingTaskSetting> settings = null;
            SQLite.SQLite sqlite = null;
            try
            {
                settings = new List<TimingTaskSetting>();
                sqlite = new SQLite.SQLite();
                sqlite.OpenDB(Const.DB_AGBIDDINGRANKDATA, Const.DB_PASSWORD);
                string infoTable = CommonDao.GetTableName("TimingTaskInfo", accid);
                string settingTable = CommonDao.GetTableName("TimingTaskSetting", accid);
                // The task table is checked as well, so a missing TimingTaskInfo table also yields
                // an empty list.
                if (IsTableExistIgnoreCase(sqlite, infoTable) 
                    && IsTableExistIgnoreCase(sqlite, settingTable))
                {
                    string selectSql = string.Format(@"SELECT id, conflicSetting, loopSetting, loopTimes, startHour, startMinute, stopHour, stopMinute, interval FROM {0}", settingTable);
                    SQLiteDataReader reader = sqlite.GetSQLiteDataReader(selectSql);
                    while (reader.Read())
                    {
                        TimingTaskSetting info = new TimingTaskSetting();
                        // Column 0, id, is selected but not read into the setting.
                        info.ConflictSetting = Convert.ToInt32(CommonDao.ReaderGetValue(reader, 1));
                        info.LoopSetting = Convert.ToInt32(CommonDao.ReaderGetValue(reader, 2));
                        // LoopSetting picks which columns apply: 0 (LoopSetting_Count) reads
                        // loopTimes, 1 (LoopSetting_Time) reads the start and stop times, and any
                        // other value leaves LoopTimes at 0 and both times null.
                        if (info.LoopSetting == 0)
                        {
                            info.LoopTimes = Convert.ToInt32(CommonDao.ReaderGetValue(reader, 3));
                        }
                        else if (info.LoopSetting == 1)
                        {
                            info.StarTime = new SGTime();
                            info.StarTime.Hour = Convert.ToInt32(CommonDao.ReaderGetValue(reader, 4));
                            info.StarTime.Minute = Convert.ToInt32(CommonDao.ReaderGetValue(reader, 5));
                            info.StopTime = new SGTime();
                            info.StopTime.Hour = Convert.ToInt32(CommonDao.ReaderGetValue(reader, 6));
                            info.StopTime.Minute = Convert.ToInt32(CommonDao.ReaderGetValue(reader, 7));
                        }
                        // Interval is read for every loop mode.
                        info.Interval = Convert.ToInt32(CommonDao.ReaderGetValue(reader, 8));
                        settings.Add(info);
                    }
                }
            }
            catch (Exception e)
            {
                settings = null;
                CLLog.Error(e.Message, e);
            }
            finally
            {
                sqlite.CloseDB(Const.DB_AGBIDDINGRANKDATA, Const.DB_PASSWORD);
            }
            return settings;
        }

        public static TimingTaskSetting GetTimingTaskSetting(int accid)
        {
            TimingTaskSetting info = null;
            // Any read failure is logged inside the list reader and arrives here as null.
            List<TimingTaskSetting> settings = GetTimingTaskSettingList(accid);
            // Null is returned when the read failed or no setting row exists; otherwise the first
            // row, which is the single row AddTimingTaskSetting2DB leaves after a successful
            // write.
            if (settings != null && settings.Count > 0)
                info = settings[0];

            return info;
        }
    }
}
