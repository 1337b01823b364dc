/*
 * Reads per-account operation records from an encrypted SQLite database whose connection is opened
 * once per instance in the constructor. A table name is built in two steps: GetTableBaseName turns
 * a level code and an operation code into a base name, then GetDataTableName looks up that name's
 * table config and, for account-branched tables, appends the account id and asks the config to
 * create the table. GetAllAddInfo and InitDicTableName both go through those two steps, so every
 * read uses the resolved name. The remaining helpers turn raw strings into fragments for
 * hand-built SQL text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using NorraTor.Common;
using SQLite;

namespace AGBaseDao
{
    using NorraTor.Entity;
    /// <summary>
    /// Level codes (1–7) pick the record kind and OpType codes (1–4) pick the operation, both
    /// matching the integer cases in GetTableBaseName.
    /// </summary>
    public class BaseDBCommand
    {
        public readonly int Level_Plan = 1;
        public readonly int Level_Group = 2;
        public readonly int Level_Keyword = 3;
        public readonly int Level_Idea = 4;
        public readonly int Level_Sublink = 5;
        public readonly int Level_Phone = 6;
        public readonly int Level_Image = 7;

        public readonly int OpType_Add = 1;
        public readonly int OpType_Modify = 2;
        public readonly int OpType_Del = 3;
        public readonly int OpType_Reject = 4;

        /// <summary>
        /// The single connection shared by every query of this instance; it is opened in the
        /// constructor and stays open.
        /// </summary>
        private SQLite.SQLite sqlite = null;
        public BaseDBCommand()
        {
            sqlite = new SQLite.SQLite();
            sqlite.OpenDB(Const.DB_AGDATA, Const.DB_PASSWORD);
        }

        /// <summary>
        /// For example, level 3 with opType 2 gives "AD3_OpInfo_Update". A level outside 1–7 leaves
        /// the prefix empty, and opType 4 (Reject) or any other value adds no suffix, so the result
        /// may be a bare prefix or a bare suffix.
        /// </summary>
        private string GetTableBaseName(int level, int opType)
        {
            string baseName = string.Empty;
            switch (level)
            {
                case 1:
                    baseName = "AD1_OpInfo_";
                    break;
                case 2:
                    baseName = "AD2_OpInfo_";
                    break;
                case 3:
                    baseName = "AD3_OpInfo_";
                    break;
                case 4:
                    baseName = "Idea_OpInfo_";
                    break;
                case 5:
                    baseName = "ADSUBLINK_OpInfo_";
                    break;
                case 6:
                    baseName = "ADPHONE_OpInfo_";
                    break;
                case 7:
                    baseName = "ADIMAGE_OpInfo_";
                    break;
            }

            switch (opType)
            {
                case 1:
                    baseName += "Add";
                    break;
                case 2:
                    baseName += "Update";
                    break;
                case 3:
                    baseName += "Delete";
                    break;
            }

            return baseName;
        }

        /// <summary>
        /// With a branched config and accid 42, "AD3_OpInfo_Update" becomes "AD3_OpInfo_Update_42".
        /// CreateAGTable is called on each lookup so the per-account table is in place before the
        /// caller queries it. If no config is found, the base name is returned unchanged.
        /// </summary>
        private string GetDataTableName(int accid, string baseName)
        {
            AGDataTable tableInfo = UserInfoHelper.GetInstance().Custom.DBConfig.GetAGTableConfig(Const.DB_AGDATA, baseName);
            if (tableInfo != null && tableInfo.BranchedByAccid)
            {
                string tableName = baseName + "_" + accid.ToString();
                UserInfoHelper.GetInstance().Custom.DBConfig.CreateAGTable(Const.DB_AGDATA, tableName, this.sqlite, tableInfo);
                return tableName;
            }
            else
                return baseName;
        }

        /// <summary>
        /// Works for any opType, not only Add. Returns null when accid is zero or negative, so
        /// callers must check for null before using the table.
        /// </summary>
        public DataTable GetAllAddInfo(int accid, int level, int opType)
        {
            DataTable dt = null;
            if (accid > 0)
            {
                string baseTableName = GetTableBaseName(level, opType);
                baseTableName = GetDataTableName(accid, baseTableName);
                string strSql = "select * from " + baseTableName;
                dt = sqlite.GetDataTable(strSql);
            }
            return dt;
        }

        /// <summary>
        /// Maps each of Delete, Modify and Add to its resolved table name for one account and
        /// level. Resolving a name may create that account's table.
        /// </summary>
        private Dictionary<int, string> InitDicTableName(int accid, int level)
        {
            Dictionary<int, string> dicResult = new Dictionary<int, string>();
            string baseTableName = GetTableBaseName(level, OpType_Del);
            baseTableName = GetDataTableName(accid, baseTableName);
            dicResult.Add(OpType_Del, baseTableName);

            baseTableName = GetTableBaseName(level, OpType_Modify);
            baseTableName = GetDataTableName(accid, baseTableName);
            dicResult.Add(OpType_Modify, baseTableName);

            baseTableName = GetTableBaseName(level, OpType_Add);
            baseTableName = GetDataTableName(accid, baseTableName);
            dicResult.Add(OpType_Add, baseTableName);

            return dicResult;
        }

        /// <summary>
        /// Returns an empty string when the dictionary is null or empty or has no such key, so
        /// callers cannot tell a missing field from a field whose value is empty.
        /// </summary>
        private string GetFieldValue(Dictionary<string, string> values, string fieldName)
        {
            string ret = string.Empty;
            if (values != null && values.Count > 0 && values.ContainsKey(fieldName))
            {
                ret = values[fieldName];
            }
            return ret;
        }

        /// <summary>
        /// Null or empty input becomes the SQL keyword null, without quotes. Other input is
        /// returned as given, for numeric columns.
        /// </summary>
        private string GetSQLValue(string colValue)
        {
            if (string.IsNullOrEmpty(colValue))
                return "null";
            else
                return colValue;
        }

        /// <summary>
        /// The time of day is dropped and the date is written in the sortable "s" format, e.g.
        /// "2015-3-7 14:20" becomes "2015-03-07T00:00:00". If TryParse fails, tmp is
        /// DateTime.MinValue, giving "0001-01-01T00:00:00".
        /// </summary>
        private string GetSQLStringDateTimeValue(string colValue)
        {
            if (string.IsNullOrEmpty(colValue))
                return "";
            else
            {
                DateTime tmp = DateTime.MinValue;
                DateTime.TryParse(colValue, out tmp);
                return tmp.Date.ToString("s");
            }          
        }

        /// <summary>
        /// Doubling each single quote lets the value sit inside a '...' SQL literal, e.g. O'Neil
        /// becomes O''Neil. Null or empty input becomes an empty string, not SQL null.
        /// </summary>
        private string GetSQLStringValue(string colValue)
        {
            if (string.IsNullOrEmpty(colValue))
                return "";
            else
            {
                if(colValue.Contains("'"))
                {
                    colValue = colValue.Replace("'", "''");
                }
                return colValue;
            }
        }
    }
}
