/*
 * Keeps per-engine tracking parameter strings, keyed by an integer engine id, in step with the
 * GeneralSign table of the agdata database. The singleton constructor seeds defaults for ids 1, 3
 * and 10. It then either creates the table and stores those defaults, or overlays the defaults
 * with the stored rows. Assigning Generalstring writes every entry back.
 */
using System;
using System.Collections.Generic;
using System.Data;
using NorraTor.Entity;
using SQLite;
using NorraTor.Common.Config;

namespace NorraTor.Common
{

    public class GeneralSignHelper
    {
        private static GeneralSignHelper instance = null;


        /// <summary>
        /// Changes made to the returned dictionary stay in memory; only assigning through the
        /// setter opens the database and rewrites every entry.
        /// </summary>
        private Dictionary<int, string> generalstring;
        public Dictionary<int, string> Generalstring
        {
            get { return generalstring; }
            set
            {
                SQLite.SQLite sqlLite = new SQLite.SQLite();
                sqlLite.OpenDB(Const.DB_AGDATA, Const.DB_PASSWORD);
                generalstring = value;
                UpdateData(sqlLite, generalstring);
                sqlLite.CloseDB(Const.DB_AGDATA, Const.DB_PASSWORD);
            }
        }

        private GeneralSignHelper()
        {

            generalstring = new Dictionary<int, string>();
            SQLite.SQLite sqlLite = new SQLite.SQLite();
            sqlLite.OpenDB(Const.DB_AGDATA, Const.DB_PASSWORD);

            string tableName = "GeneralSign";
            generalstring.Add(1, "src=Baidu&medium=PPC&Network={mediatype}&kw={keywordid}&ad={creative}&mt={matchtype}&ap={adposition}");
            generalstring.Add(3, "src=sogou&kw={keywordid}&ad={creative}");
            generalstring.Add(10, "src=360&kw={wordid}&plid={planid}&grid={groupid}&ad={creativeid}");
            // A missing table is created from the agdata config definition, with its fixed name as
            // the format argument, and then filled with the three defaults.
            if (!sqlLite.IsTableExisted(tableName))
            {
                AGDataTable agDataTable = UserInfoHelper.GetInstance().Custom.DBConfig.GetAGTableConfig(Const.DB_AGDATA, tableName);
                UserInfoHelper.GetInstance().Custom.DBConfig.CreateAGTable(Const.DB_AGDATA, tableName, sqlLite, agDataTable);
                UpdateData(sqlLite, generalstring);
            }
            else
            {
                // 读取通用追踪器
                DataTable dtGeneralSign = sqlLite.GetDataTable($"select * from {tableName}");
                if (dtGeneralSign != null && dtGeneralSign.Rows.Count > 0)
                {
                    int se;
                    foreach (DataRow drGeneral in dtGeneralSign.Rows)
                    {
                        // Stored rows override the defaults and may add engine ids beyond 1, 3 and
                        // 10; int.Parse throws on a non-numeric se.
                        se = int.Parse(drGeneral["se"].ToString());
                        if (generalstring.ContainsKey(se))
                        {
                            generalstring[se] = drGeneral["generalstring"].ToString();
                        }
                        else
                        {
                            generalstring.Add(se, drGeneral["generalstring"].ToString());
                        }
                    }

                    if (generalstring.ContainsKey(1))
                    {
                        // These rewrites change only the in-memory text; the stored row keeps its
                        // old text until the setter writes it back.
                        generalstring[1] = generalstring[1].Replace("Nerwork={mediatype}", "Network={mediatype}");
                        //去除site预占位
                        generalstring[1] = generalstring[1].Replace("site={placement}", "");
                    }
                }
            }
            sqlLite.CloseDB(Const.DB_AGDATA, Const.DB_PASSWORD);
        }

        public static GeneralSignHelper GetInstance()
        {
            // The first call opens the database and may create the table.
            if (instance == null)
                instance = new GeneralSignHelper();
            return instance;
        }

        /// <summary>
        /// Writes nothing when the table is missing. Single quotes are doubled so each value stays
        /// inside its SQL literal, and a null value is written as an empty string. REPLACE INTO
        /// deletes any row that conflicts on a unique key before inserting.
        /// </summary>
        private void UpdateData(SQLite.SQLite sqlite, Dictionary<int, string> generalstring)
        {
            if (sqlite.IsTableExisted("GeneralSign"))
            {
                foreach (var keyValue in generalstring)
                {
                    string value = keyValue.Value == null ? null : keyValue.Value.Replace("'", "''");
                    sqlite.ExecuteNonQuery(
                        $"replace into GeneralSign( se,generalstring) VALUES ( {keyValue.Key},'{value}')");
                }
            }
        }

    }
}
