/*
 * Writes rows of the shared SchemeInfo table in the Const.DB_AGBIDDINGRANKDATA database. Each
 * method opens its own connection, formats one SQL statement with the values written into the
 * text, runs it and closes the connection in finally. The result is the count ExecuteNonQuery
 * returns, or -1 when an exception was caught and logged. GetSQLStringValue prepares text for the
 * single-quoted literals these statements use.
 */
using System;
using System.Linq;
using SQLite;
using NorraTor.Entity;
using NorraTor.Common;
using AGBaseEntity.Entity;
using NorraTor.Function;

namespace GalbeRo.dao
{
    public class SchemeDao
    {
        /// <summary>
        /// 添加方案
        /// </summary>
        /// <param name="scheme"></param>
        /// <returns></returns>
        public static int AddScheme(SchemeInfo scheme)
        {
            int result = -1;
            SQLite.SQLite sqlite =null;
            try
            {
                // The stored device flag is the inverse of IsPcDevice: 0 for a PC scheme and 1
                // otherwise. GetSchemeGridDataSource reads a 0 back as true.
                int isPcDevice = 0;
                if (!scheme.IsPcDevice)
                {
                    isPcDevice = 1;
                }
                sqlite = new SQLite.SQLite();
                sqlite.OpenDB(Const.DB_AGBIDDINGRANKDATA, Const.DB_PASSWORD);
                // Values are given by position. The first column is null and is followed by the
                // scheme id, the name, the device flag and the account, so this depends on the
                // table's column order.
                string updateSql = string.Format("insert into SchemeInfo values(null,{0},'{1}',{2},{3})",
                                                 scheme.SchemeId,
                                                 SchemeDao.GetSQLStringValue(scheme.SchemeName),
                                                 isPcDevice,
                                                 scheme.Accid);
                result = sqlite.ExecuteNonQuery(updateSql);
            }
            catch (Exception e)
            {
                CLLog.Error(e.Message, e);
            }
            finally
            {
                sqlite.CloseDB(Const.DB_AGBIDDINGRANKDATA, Const.DB_PASSWORD);
            }
            return result;
        }

        /// <summary>
        /// 更新方案名
        /// </summary>
        /// <param name="scheme"></param>
        /// <returns></returns>
        public static int UpdateSchemeName(SchemeInfo scheme)
        {
            int result = -1;
            SQLite.SQLite sqlite =null;
            try
            {

                sqlite = new SQLite.SQLite();
                sqlite.OpenDB(Const.DB_AGBIDDINGRANKDATA, Const.DB_PASSWORD);
                // Rows are matched by SchemeId alone, so every row with that id gets the new name.
                string updateSql = string.Format("update SchemeInfo set SchemeName ='{1}' where SchemeId = {0}",
                                                 scheme.SchemeId,
                                                 SchemeDao.GetSQLStringValue(scheme.SchemeName));
                result = sqlite.ExecuteNonQuery(updateSql);
            }
            catch (Exception e)
            {
                CLLog.Error(e.Message, e);
            }
            finally
            {
                sqlite.CloseDB(Const.DB_AGBIDDINGRANKDATA, Const.DB_PASSWORD);
            }
            return result;
        }

        /// <summary>
        /// 删除方案
        /// </summary>
        /// <param name="scheme"></param>
        /// <returns></returns>
        public static int DeleteScheme(SchemeInfo scheme)
        {
            int result = -1;
            SQLite.SQLite sqlite = null;
            try
            {

                sqlite = new SQLite.SQLite();
                sqlite.OpenDB(Const.DB_AGBIDDINGRANKDATA, Const.DB_PASSWORD);
                // Only the SchemeInfo row is removed; rows in per-account TimingTaskInfo tables
                // with this SchemeId are left as they are.
                string updateSql = string.Format("delete from SchemeInfo where SchemeId = {0}",
                                                 scheme.SchemeId);
                result =  sqlite.ExecuteNonQuery(updateSql);
            }
            catch (Exception e)
            {
                CLLog.Error(e.Message, e);
            }
            finally
            {
                sqlite.CloseDB(Const.DB_AGBIDDINGRANKDATA, Const.DB_PASSWORD);
            }
            return result;
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a '...' literal: a'b becomes a''b.
        /// Null or empty input returns an empty string, so a null name is stored as ''.
        /// </summary>
        public static string GetSQLStringValue(string colValue)
        {
            if (string.IsNullOrEmpty(colValue))
                return string.Empty;

            if (colValue.Contains("'"))
            {
                colValue = colValue.Replace("'", "''");
            }
            return colValue;
        }
    }
}
