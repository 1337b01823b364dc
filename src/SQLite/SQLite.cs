/*
 * Wraps one SQLite connection behind log4net logging and keeps it in _conn, which OpenDB must set
 * before any other method can do work. OpenDB builds the connection string, optionally keys the
 * file with a password, opens it and turns off synchronous writes. Each later method reuses _conn,
 * reopening it first if it is not open, then runs its SQL through a short-lived SQLiteCommand.
 * Most failures are logged and swallowed, so callers learn of them only through sentinel results:
 * -2 for counts, false for existence checks, or null or an unfilled table for queries. The
 * two-argument GetDataTable does no reading itself and hands the live reader to ReadValueEvent
 * subscribers.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Reflection;

using log4net;
using log4net.Config;

namespace SQLite
{
    /// <summary>
    /// Handler shape for ReadValueEvent: it receives the open reader and the caller's template
    /// table, and any filling of the table is the handler's job.
    /// </summary>
    public delegate void DelegateMehod(SQLiteDataReader reader, DataTable dt); 
    public class SQLite
    {
        /// <summary>
        /// Raised only by the two-argument GetDataTable, while the reader is still open inside that
        /// method's command block.
        /// </summary>
        public event DelegateMehod ReadValueEvent;//定义一个事件

        #region 成员变量
        /// <summary>
        /// Assigned once in the constructor and used by every method to record success at Debug
        /// level and failures at Error level.
        /// </summary>
        private log4net.ILog log = null;//日志
        private string _datasource = string.Empty;//数据库路径
        /// <summary>
        /// Stays null until OpenDB reaches the constructor call. It is assigned before Open runs,
        /// so a failed Open leaves a non-null, closed connection that later methods will try to
        /// reopen.
        /// </summary>
        private SQLiteConnection _conn = null;//数据库连接
        #endregion

        public SQLite() 
        {
            if (log == null)
            {
                log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
            }
        }

        /// <summary>
        /// Any exception is logged and swallowed, so callers cannot tell from this method whether
        /// the database actually opened.
        /// </summary>
        public void OpenDB(string datasource,string password)
        {
            try
            {
                SQLiteConnectionStringBuilder connBuilder = new SQLiteConnectionStringBuilder();
                connBuilder.DataSource = datasource;   //关联数据
                connBuilder.Pooling = false;           //连接池
                connBuilder.FailIfMissing = false;     //如果数据库不存在则创建
                if (!string.IsNullOrEmpty(password))
                {
                    connBuilder.Password = password;   //连接数据库并设置密码
                }
                _conn = new SQLiteConnection(connBuilder.ToString());
                _conn.Open();
                if (!string.IsNullOrEmpty(password))
                {
                    // Runs after Open, so the file is already unlocked with the builder's
                    // password; ChangePassword then re-keys it to the same value. With an empty
                    // password neither step runs and the file is opened without a key.
                    _conn.ChangePassword(password);         //重设密码
                }

                string commandText = "PRAGMA synchronous=OFF"; //关闭磁盘同步写操作
                using (SQLiteCommand command = new SQLiteCommand(_conn))
                {
                    command.CommandText = commandText;
                    command.ExecuteNonQuery();
                }
                log.Debug(string.Format("OpenDB({0}) succeed.", datasource));
            }
            catch (Exception ex)
            {
                log.Error(string.Format("OpenDB({0}) error.", datasource), ex);
            }
        }

        /// <summary>
        /// Both arguments are used only in the log messages. Close leaves _conn non-null, so a
        /// later call to any query method reopens it.
        /// </summary>
        public void CloseDB(string datasource,string password)
        {
            try
            {
                if (_conn != null)
                {
                    _conn.Close();
                }
                log.Debug(string.Format("CloseDB({0}) succeed.", datasource));
            }
            catch (Exception ex)
            {
                log.Error(string.Format("CloseDB({0}) error.", datasource), ex);
            }
        }

        /// <summary>
        /// 处理事务
        /// </summary>
        /// <param name="sqls">SQL语句数组</param>
        /// <param name="pars">参数数组</param>
        public int Transaction(string[] sqls, params SQLiteParameter[][] pars)
        {
            // Returns 1 after a commit and -2 after a rollback. Opening the connection and
            // BeginTransaction sit outside the try, so their exceptions reach the caller instead
            // of becoming a result code.
            int result = -1;
            if (_conn != null && _conn.State != ConnectionState.Open)
            {
                _conn.Open();
            }
            SQLiteTransaction transaction = _conn.BeginTransaction();
            try
            {
                try
                {
                    // One command is reused for every statement and its Parameters are
                    // cleared before each one, so earlier parameters do not carry over.
                    SQLiteCommand command = new SQLiteCommand(_conn);
                    // Statements run in array order, and the first one that throws stops the loop,
                    // so none of the batch is committed.
                    for (int i = 0; i < sqls.Length; i++)
                    {
                        command.CommandText = sqls[i];
                        command.Parameters.Clear();

                        // The i-th parameter array goes with the i-th statement; statements past
                        // the end of pars run with no parameters.
                        if (pars != null && pars.Length > i)
                        {
                            command.Parameters.AddRange(pars[i]);
                        }
                        command.ExecuteNonQuery();
                        log.Debug(string.Format("ExecuteNonQuery({0}) succeed.", sqls[i]));
                    }
                    transaction.Commit();
                    result = 1;
                }
                catch (Exception ex)
                {
                    log.Error("Transaction() error.", ex);
                    // If Rollback itself throws, the exception escapes this method and no result
                    // is returned.
                    transaction.Rollback();
                    result = -2;
                }
            }
            finally
            {
                // These assignments clear only the method's local references. The caller's arrays
                // are left untouched.
                sqls = null;
                pars = null;
                GC.Collect();
            }
            return result;
        }

        /// <summary>
        /// Returns the provider's affected-row count, for example 3 for an UPDATE that changes
        /// three rows, or -2 if opening or executing fails.
        /// </summary>
        public int ExecuteNonQuery(string commandText)
        {
            int result = -1;
            try
            {
                if (_conn != null && _conn.State != ConnectionState.Open)
                {
                    _conn.Open();
                }
                using (SQLiteCommand command = new SQLiteCommand(_conn))
                {
                    command.CommandText = commandText;
                    result = command.ExecuteNonQuery();
                }
                log.Debug(string.Format("ExecuteNonQuery({0}) succeed.", commandText));
            }
            catch (Exception ex)
            {
                log.Error(string.Format("ExecuteNonQuery({0}) error.", commandText), ex);
                result = -2;
            }
            return result;
        }

        public int ExecuteScalar(string commandText)
        {
            int result = -1;
            try
            {
                if (_conn != null && _conn.State != ConnectionState.Open)
                {
                    _conn.Open();
                }
                using (SQLiteCommand command = new SQLiteCommand(_conn))
                {
                    command.CommandText = commandText;
                    // The scalar is turned into a string and parsed. A count of 42 yields 42,
                    // while a non-integer value such as 3.5 makes TryParse fail and leaves result
                    // at 0. A query that returns no row gives null, so ToString throws and the
                    // catch returns -2.
                    int.TryParse(command.ExecuteScalar().ToString(), out result);
                }
                log.Debug(string.Format("ExecuteScalar({0}) succeed.", commandText));
            }
            catch (Exception ex)
            {
                log.Error(string.Format("ExecuteScalar({0}) error.", commandText), ex);
                result = -2;
            }
            return result;
        }

        /// <summary>
        /// Returns false both when the table is absent and when the lookup fails, so the two cases
        /// cannot be told apart.
        /// </summary>
        public bool IsTableExisted(string tableName)
        {

            try
            {
                if (_conn != null && _conn.State != ConnectionState.Open)
                {
                    _conn.Open();
                }
                using (SQLiteCommand command = new SQLiteCommand(_conn))
                {
                    command.CommandText = "select count(*)  as count from sqlite_master where type='table' and name=@name";
                    command.Parameters.AddWithValue("@name", tableName);
                    string count = command.ExecuteScalar().ToString();
                    log.Debug(string.Format("IsTableExisted({0}) succeed.", tableName));
                    // count is the text of count(*), so any value other than "0" means at least
                    // one table of that name was found.
                    return count != "0";
                }
            }
            catch (Exception ex)
            {
                log.Error(string.Format("IsTableExisted({0}) error.", tableName), ex);
            }
            return false;
        }

        /// <summary>
        /// The same check as IsTableExisted but for indexes, and false again covers both absence
        /// and failure.
        /// </summary>
        public bool IsIndexExisted(string indexName)
        {

            try
            {
                if (_conn != null && _conn.State != ConnectionState.Open)
                {
                    _conn.Open();
                }
                using (SQLiteCommand command = new SQLiteCommand(_conn))
                {
                    command.CommandText = "select count(*)  as count from sqlite_master where type='index' and name=@name";
                    command.Parameters.AddWithValue("@name", indexName);
                    string count = command.ExecuteScalar().ToString();
                    log.Debug(string.Format("IsIndexExisted({0}) succeed.", indexName));
                    // Like the table check, a non-"0" count string means at least one index row
                    // matched.
                    return count != "0";
                }
            }
            catch (Exception ex)
            {
                log.Error(string.Format("IsIndexExisted({0}) error.", indexName), ex);
            }
            return false;
        }
        /// <summary>
        /// Returns null if the failure happens before the table is created. A failure while reading
        /// rows returns the partly filled table.
        /// </summary>
        public DataTable GetDataTable(string commandText)
        {
            DataTable dt = null;
            try
            {
                if (_conn != null && _conn.State != ConnectionState.Open)
                {
                    _conn.Open();
                }

                using (SQLiteCommand command = new SQLiteCommand(_conn))
                {
                    command.CommandText = commandText;
                    SQLiteDataReader reader = command.ExecuteReader();
                    dt = new DataTable();
                    // Columns are named and typed from the reader's metadata, so the table's
                    // schema follows whatever the query selects.
                    int count = reader.VisibleFieldCount;
                    for (int i = 0; i < count; i++)
                    { 
                        dt.Columns.Add(reader.GetName(i),reader.GetFieldType(i));
                    }
                    DataRow row = null;
                    while (reader.Read())
                    {
                        row = dt.NewRow();
                        // Values are copied by position, which works because the columns were
                        // added in reader order just above.
                        for (int i = 0; i < dt.Columns.Count;i++)
                        {
                            row[i] = reader.GetValue(i);
                        }
                        dt.Rows.Add(row);
                    }
                    
                }
                log.Debug(string.Format("GetDataTable({0}) succeed.", commandText));
            }
            catch (Exception ex)
            {
                log.Error(string.Format("GetDataTable({0}) error.", commandText), ex);
            }
            return dt;
        }

        /// <summary>
        /// Returns templateTable as the same reference. With no ReadValueEvent subscriber it comes
        /// back unchanged, and on an error it comes back in whatever state the handler left it.
        /// </summary>
        public DataTable GetDataTable(string commandText, DataTable templateTable)
        {
            try
            {
                if (_conn != null && _conn.State != ConnectionState.Open)
                {
                    _conn.Open();
                }

                using (SQLiteCommand command = new SQLiteCommand(_conn))
                {
                    command.CommandText = commandText;
                    SQLiteDataReader reader = command.ExecuteReader();
                    int count = reader.VisibleFieldCount;
                   
                    // Every subscriber is invoked with the same reader, so a handler that reads to
                    // the end leaves nothing for the next one.
                    if (ReadValueEvent != null)
                    {
                        ReadValueEvent(reader, templateTable);
                    }
                    
                }
                log.Debug(string.Format("GetDataTable({0}) succeed.", commandText));
            }
            catch (Exception ex)
            {
                log.Error(string.Format("GetDataTable({0}) error.", commandText), ex);
            }
    
            return templateTable;
        }

        /// <summary>
        /// Returns the open reader, or null if opening or executing throws. Nothing in this class
        /// closes a reader returned here.
        /// </summary>
        public SQLiteDataReader GetSQLiteDataReader(string query)
        {
            SQLiteDataReader reader = null;
            try
            {
                if (_conn != null && _conn.State != ConnectionState.Open)
                {
                    _conn.Open();
                }

                using (SQLiteCommand command = new SQLiteCommand(_conn))
                {
                    command.CommandText = query;
                    reader = command.ExecuteReader();
                }
            }
            catch (Exception ex)
            {
                log.Error(string.Format("GetDataTable({0}) error.", query), ex);
            }
            return reader;
        }
    }
   
    
}
