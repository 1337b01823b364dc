/*
 * Stores and reads scheduled bidding tasks in the TimingBidTask table of a password-protected
 * SQLite database. Each public method opens its own connection, runs one or two SQL statements
 * built by string formatting, and closes the connection in a finally block, so no connection is
 * shared between calls. Errors are logged and reported as null or false instead of being thrown.
 * Added tasks get status 1, the only status the list query returns, and adding a task first
 * deletes the rows of the same scheme, so adding it again replaces its earlier task.
 */
using System;
using System.Data;
using AGBaseEntity.Entity;
using SQLite;
using NorraTor.Common;
using NorraTor.Function;

namespace AGBaseDao.agbiddingrankdata
{
    public class TimingTaskDao
    {
        /// <summary>
        /// 定时任务表名称
        /// </summary>
        private readonly string TimingBidTaskTable = "TimingBidTask";

        /// <summary>
        /// 获取列表
        /// </summary>
        public DataTable GetTimingTaskInfo()
        {
            // Stays null when opening or querying throws, so callers must test for null and not
            // just for an empty table.
            DataTable searchResult = null;
            var sqlite = new SQLite.SQLite();
            try
            {
                sqlite.OpenDB(Const.DB_AGBIDDINGRANKDATA, Const.DB_PASSWORD);
                var sql = string.Format("select id, type, schemeId, timingRule, status, createTime, modifyTime, lastRunTime from {0} where status = 1", TimingBidTaskTable);

                searchResult = sqlite.GetDataTable(sql);
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
            finally
            {
                // Runs on success and on failure alike, including when OpenDB itself threw.
                sqlite.CloseDB(Const.DB_AGBIDDINGRANKDATA, Const.DB_PASSWORD);
            }

            return searchResult;
        }

        /// <summary>
        /// 新增定时任务
        /// </summary>
        public bool AddTimingTaskInfo(TimingTaskInfo tti)
        {
            bool result = false;
            var sqlite = new SQLite.SQLite();
            try
            {
                sqlite.OpenDB(Const.DB_AGBIDDINGRANKDATA, Const.DB_PASSWORD);
                // The delete and the insert run as separate statements, so if the insert throws,
                // the scheme is left with no task and the method returns false.
                var sql2 = string.Format("delete from {0} where schemeId={1}", TimingBidTaskTable,tti.SchemeId);
                sqlite.ExecuteNonQuery(sql2);

                // Every value is quoted, status 1 and area -1 included; both times are the same
                // local DateTime.Now formatted by ToString, so their text follows the machine's
                // culture settings.
                var sql = string.Format("Insert into {0} (type, schemeId, timingRule, status, area, createTime, modifyTime) values ('{1}', '{2}', '{3}', '{4}', '{5}', '{6}', '{7}')", TimingBidTaskTable,
                    EscapeSql(tti.Type), EscapeSql(tti.SchemeId), EscapeSql(tti.TimingRule), 1, -1, DateTime.Now, DateTime.Now);
                sqlite.ExecuteNonQuery(sql);
                // Set only after both statements have run without throwing.
                result = true;
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
            finally
            {
                sqlite.CloseDB(Const.DB_AGBIDDINGRANKDATA, Const.DB_PASSWORD);
            }
            return result;
        }

        /// <summary>
        /// 删除所有定时任务
        /// </summary>
        public bool DelectTimingTaskInfo()
        {
            bool result = false;
            var sqlite = new SQLite.SQLite();
            try
            {
                sqlite.OpenDB(Const.DB_AGBIDDINGRANKDATA, Const.DB_PASSWORD);
                // With no where clause this removes every task, whatever its status.
                var sql = string.Format("delete from {0} ", TimingBidTaskTable);
                sqlite.ExecuteNonQuery(sql);
                result = true;
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
            finally
            {
                sqlite.CloseDB(Const.DB_AGBIDDINGRANKDATA, Const.DB_PASSWORD);
            }

            return result;
        }

        /// <summary>
        /// 通过schemeId删除定时任务
        /// </summary>
        public bool DeleteTimingTaskInfoBySchemeId(int schemeId)
        {
            bool result = false;
            var sqlite = new SQLite.SQLite();
            try
            {
                sqlite.OpenDB(Const.DB_AGBIDDINGRANKDATA, Const.DB_PASSWORD);
                // schemeId is an int, so it goes into the SQL unquoted.
                var sql = string.Format("delete from {0} where schemeId={1}", TimingBidTaskTable, schemeId);
                sqlite.ExecuteNonQuery(sql);
                result = true;
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
            finally
            {
                sqlite.CloseDB(Const.DB_AGBIDDINGRANKDATA, Const.DB_PASSWORD);
            }

            return result;
        }
        /// <summary>
        /// 通过方案Id更新最后执行时间
        /// </summary>
        public bool UpdateLastRunTimeBySchemeId(int id, string lastRunTime)
        {
            bool result = false;
            var sqlite = new SQLite.SQLite();
            try
            {
                sqlite.OpenDB(Const.DB_AGBIDDINGRANKDATA, Const.DB_PASSWORD);
                // The id argument is matched against the schemeId column, not the id column, so
                // every row of that scheme gets the new time; lastRunTime is stored exactly as the
                // given text.
                var sql = string.Format("update {0} set lastRunTime='{1}' where schemeId={2}",
                    TimingBidTaskTable,EscapeSql(lastRunTime),id);
                sqlite.ExecuteNonQuery(sql);
                // True even when no row matched, since the affected-row count is not checked.
                result = true;
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
            finally
            {
                sqlite.CloseDB(Const.DB_AGBIDDINGRANKDATA, Const.DB_PASSWORD);
            }

            return result;
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string EscapeSql(object value)
        {
            // Doubles each single quote so that O'Neil becomes O''Neil inside a quoted literal; a
            // null value returns null, which string.Format writes as nothing, leaving an empty
            // literal ''.
            return value == null ? null : value.ToString().Replace("'", "''");
        }
    }

}
