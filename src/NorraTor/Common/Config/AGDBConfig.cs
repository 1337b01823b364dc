/*
 * Loads table and index definitions for the application's SQLite databases from embedded XML
 * resources, and creates those databases and tables on demand. The constructor parses the base
 * AGDB resource into a dictionary keyed by lowercased database name. It then merges in a
 * product-specific overlay chosen by Const.REGNAME, and every public method reads that merged
 * dictionary. CreateAGDataDB and CreateAGSettingDB build the tables that have fixed names.
 * CreateAGTable builds a table under a name chosen by the caller, using the definition that
 * GetAGTableConfig looks up. All creation goes through createTable and createIndex, which skip
 * objects that already exist.
 */
using NorraTor.Entity;
using SQLite;
using System.IO;
using System.Xml;
using System.Reflection;
using System.Collections.Generic;
using System.Linq;

namespace NorraTor.Common.Config
{
    public class AGDBConfig
    {
        /// <summary>
        /// Database definitions keyed by DBName lowercased and trimmed, each holding its tables
        /// keyed by lowercased table name; this stays null when the base resource is absent.
        /// </summary>
        private Dictionary<string, AGDataBase> agDBs = null;

        public AGDBConfig()
        {
            // The base definitions must be loaded first, because updateAGDBConfig edits this
            // dictionary in place.
            agDBs = getAGDBConfig("AGDB");
            updateAGDBConfig();
        }

        public Dictionary<string, AGDataBase> AGDBs
        {
            set { agDBs = value; }
            get { return agDBs; }
        }

        /// <summary>
        /// 创建推广数据数据库
        /// </summary>
        public void CreateAGDataDB()
        {
            // One SQLite object is shared across the four databases, and createDataDB opens and
            // closes it around each file. Keys absent from the config are skipped, so an overlay
            // that deletes a database also keeps its file from being built here.
            SQLite.SQLite sqlite = new SQLite.SQLite();
            AGDataBase agDataBase;

            if (agDBs.Keys.Contains("agdata"))
            {
                agDataBase = agDBs["agdata"];
                createDataDB(Const.DB_AGDATA, sqlite, agDataBase);
            }

            if (agDBs.Keys.Contains("agreportdata"))
            {
                agDataBase = agDBs["agreportdata"];
                createDataDB(Const.DB_AGREPORTDATA, sqlite, agDataBase);
            }

            if (agDBs.Keys.Contains("agtrackingdata"))
            {
                agDataBase = agDBs["agtrackingdata"];
                createDataDB(Const.DB_AGTRACKINGDATA, sqlite, agDataBase);
            }

            if (agDBs.Keys.Contains("agbiddingrankdata"))
            {
                agDataBase = agDBs["agbiddingrankdata"];
                createDataDB(Const.DB_AGBIDDINGRANKDATA, sqlite, agDataBase);
            }
        }

        /// <summary>
        /// 创建业务数据数据库
        /// </summary>
        /// <param name="datasource">数据库文件完整路径</param>
        /// <param name="sqlite">SQLite对象实例</param>
        private void createDataDB(string datasource, SQLite.SQLite sqlite, AGDataBase agDataBase)
        {
            // Opens the file at datasource, creates every table with a fixed name along with its
            // indexes, then closes the file.
            sqlite.OpenDB(datasource, Const.DB_PASSWORD);
            foreach (AGDataTable agDataTable in agDataBase.Tables.Values)
            {
                // Tables split per account or per month have no fixed name, so they are left to
                // CreateAGTable, which formats the stored SQL with a concrete table name.
                if (agDataTable.BranchedByAccid || agDataTable.BranchedMonthly)
                {
                    continue;//需要按accid、按月分表
                }

                // Here the stored table and index SQL is executed exactly as written, with no
                // formatting step.
                createTable(sqlite, agDataTable.Name, agDataTable.SQLText);
                foreach (AGDB agDB in agDataTable.Indexs)
                {
                    createIndex(sqlite, agDB.Name, agDB.SQLText);
                }
            }
            sqlite.CloseDB(datasource, Const.DB_PASSWORD);
        }

        /// <summary>
        /// 创建系统数据数据库
        /// </summary>
        public void CreateAGSettingDB()
        {
            // Every database flagged IsBaseDB is written into the same settings file, so tables
            // from several base databases sit side by side in it; the file is opened and closed
            // once per such database.
            SQLite.SQLite sqlite = new SQLite.SQLite();
            foreach (AGDataBase agDB in agDBs.Values)
            {
                if (!agDB.IsBaseDB)
                {
                    continue;
                }
                sqlite.OpenDB(Const.DB_AGSETTING, Const.DB_PASSWORD);
                foreach (AGDataTable agDataTable in agDB.Tables.Values)
                {
                    // Tables marked Is360EditorDT are left out of the settings file.
                    if (agDataTable.Is360EditorDT)
                    {
                        continue;
                    }
                    createTable(sqlite, agDataTable.Name, agDataTable.SQLText);
                    foreach (AGDB agDB1 in agDataTable.Indexs)
                    {
                        createIndex(sqlite, agDB1.Name, agDB1.SQLText);
                    }
                }
                sqlite.CloseDB(Const.DB_AGSETTING, Const.DB_PASSWORD);
            }
        }

        /// <summary>
        /// 由表名获取数据库表结构配置项
        /// </summary>
        /// <param name="dbName">AG数据技术数据库资源文件名称，eg: agdata_baidu.db</param>
        /// <param name="baseTableName">数据库表的基础表名</param>
        public AGDataTable GetAGTableConfig(string dbName, string baseTableName)
        {
            // Backslash paths (the code's own) are split on Mono too.
            dbName = Path.GetFileName(dbName.Replace('\\', '/')).ToLower();
            baseTableName = baseTableName.ToLower().Trim();
            // Picks a database whose DBName plus an underscore begins the file name, then looks up
            // the table. Example: a path ending in agdata_baidu.db matches a database named agdata
            // but not agreportdata, and the table name AdGroup becomes adgroup, the key form used
            // when parsing. The first matching database that has the table wins, and null means no
            // match.
            foreach (AGDataBase agDB in agDBs.Values)
            {
                if (!dbName.StartsWith(agDB.DBName + "_", System.StringComparison.CurrentCultureIgnoreCase))
                {
                    continue;
                }
                if (agDB.Tables.ContainsKey(baseTableName))
                {
                    return agDB.Tables[baseTableName];
                }
            }
            return null;
        }

        /// <summary>
        /// 按月分表的创建数据库表的方法
        /// </summary>
        public void CreateAGTable(string datasource, string tableName, SQLite.SQLite sqlite, AGDataTable agTable)
        {
            // The stored SQL is a string.Format template. The table SQL gets the table name as
            // {0}. The index name template gets the table name as {0}. The index SQL gets the
            // index name as {0} and the table name as {1}. Example: table Report_7 with index name
            // {0}_ix gives index Report_7_ix. Literal braces in any of this SQL must be doubled.
            sqlite.OpenDB(datasource, Const.DB_PASSWORD);
            // Indexes are created only together with a new table; when the table already exists
            // nothing runs, so index definitions added later are not applied to existing tables.
            if (!sqlite.IsTableExisted(tableName))
            {
                string sqlTextTable = string.Format(agTable.SQLText, tableName);
                createTable(sqlite, tableName, sqlTextTable);
                string indexName, sqlTextIndex;
                foreach (AGDB index in agTable.Indexs)
                {
                    indexName = string.Format(index.Name, tableName);
                    sqlTextIndex = string.Format(index.SQLText, indexName, tableName);
                    createIndex(sqlite, indexName, sqlTextIndex);
                }
            }
            sqlite.CloseDB(datasource, Const.DB_PASSWORD);
        }

        /// <summary>
        /// Merges the product overlay into the base definitions. A database present in both is
        /// dropped when the overlay marks it DELETE. Otherwise each overlay table is applied by its
        /// Status: ADD inserts only an absent table, UPDATE replaces the whole definition only if
        /// present, DELETE removes only if present, and any other or missing Status is ignored. A
        /// database found only in the overlay is added only when marked ADD. Example: base has
        /// table x, overlay has x UPDATE and y ADD, so x is replaced and y is added.
        /// </summary>
        private void updateAGDBConfig()
        {
            Dictionary<string, AGDataBase> agDBsProductSettings = getAGDBProductSettings();
            // Unlisted product names and missing overlay resources both yield null, which leaves
            // the base definitions unchanged.
            if (agDBsProductSettings != null && agDBs != null)
            {
                AGDataTable agTablePS = null;
                foreach (string psKeyName in agDBsProductSettings.Keys)
                {
                    if (agDBs.ContainsKey(psKeyName))
                    {
                        if (agDBsProductSettings[psKeyName].Status == "DELETE")
                        {
                            agDBs.Remove(psKeyName);
                        }
                        else
                        {
                            agTablePS = null;
                            foreach (string psKeyName1 in agDBsProductSettings[psKeyName].Tables.Keys)
                            {
                                agTablePS = agDBsProductSettings[psKeyName].Tables[psKeyName1];
                                if (agTablePS.Status == "ADD")
                                {
                                    if (agDBs[psKeyName].Tables.ContainsKey(psKeyName1))
                                    {
                                        continue;
                                    }
                                    agDBs[psKeyName].Tables.Add(psKeyName1, agTablePS);
                                }
                                else if (agTablePS.Status == "UPDATE")
                                {
                                    if (!agDBs[psKeyName].Tables.ContainsKey(psKeyName1))
                                    {
                                        continue;
                                    }
                                    agDBs[psKeyName].Tables[psKeyName1] = agTablePS;
                                }
                                else if (agTablePS.Status == "DELETE")
                                {
                                    if (!agDBs[psKeyName].Tables.ContainsKey(psKeyName1))
                                    {
                                        continue;
                                    }
                                    agDBs[psKeyName].Tables.Remove(psKeyName1);
                                }
                            }
                        }
                    }
                    else
                    {
                        if (agDBsProductSettings[psKeyName].Status == "ADD")
                        {
                            agDBs.Add(psKeyName, agDBsProductSettings[psKeyName]);
                        }
                    }
                }
            }
        }

        private Dictionary<string, AGDataBase> getAGDBProductSettings()
        {
            Dictionary<string, AGDataBase> agDBsProductSettings = null;
            // The product name is compared through ToUpper, so case does not matter; each product
            // shares one overlay with its beta, and any other name gets no overlay.
            if (Const.REGNAME.ToUpper() == "GALBERO" || Const.REGNAME.ToUpper() == "GALBEROBETA")
            {
                agDBsProductSettings = getAGDBConfig("AGDB_SogouSMB");
            }
            else if (Const.REGNAME.ToUpper() == "JALVINOR" || Const.REGNAME.ToUpper() == "JALVINORBETA")
            {
                agDBsProductSettings = getAGDBConfig("AGDB_360Editor");
            }
            else if (Const.REGNAME.ToUpper() == "AGSHENMA" || Const.REGNAME.ToUpper() == "AGSHENMABETA")
            {
                agDBsProductSettings = getAGDBConfig("AGDB_Shenma");
            }

            return agDBsProductSettings;
        }

        private Dictionary<string, AGDataBase> getAGDBConfig(string configName)
        {
            XmlDocument xmlDoc = new XmlDocument();
            // Resource names follow NorraTor.Common.Config.AGDBConfig.<configName>.xml; a missing
            // resource returns null instead of throwing.
            Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream("NorraTor.Common.Config.AGDBConfig." + configName + ".xml");

            if (stream == null)
            {
                return null;
            }
            Dictionary<string, AGDataBase> agDBs = new Dictionary<string, AGDataBase>();
            xmlDoc.Load(stream);
            // Expected layout: an AGDB root, database elements under it, table elements under
            // those, and index elements under tables. Database and table children are cast
            // straight to XmlElement, while index children that are not elements are skipped.
            XmlNode rootNode = xmlDoc.SelectSingleNode("AGDB");
            foreach (XmlNode el_db in rootNode.ChildNodes)
            {
                XmlElement el = (XmlElement)el_db;
                AGDataBase db = new AGDataBase();
                db.DBName = el.GetAttribute("DBName");
                // Flags and Status are trimmed and uppercased, so true and TRUE count alike; any
                // other text gives false, and an absent optional attribute keeps the entity's
                // default.
                db.IsBaseDB = el.GetAttribute("IsBaseDB").ToUpper().Trim() == "TRUE";
                if (el.HasAttribute("Status"))
                {
                    db.Status = el.GetAttribute("Status").ToUpper().Trim();
                }
                // Add throws on a database name repeated after lowercasing, and the same holds for
                // table names within one database.
                agDBs.Add(db.DBName.ToLower().Trim(), db);

                foreach (XmlNode el_dt in el_db.ChildNodes)
                {
                    el = (XmlElement)el_dt;
                    AGDataTable dt = new AGDataTable();
                    dt.Name = el.GetAttribute("TableName");
                    dt.SQLText = el.GetAttribute("SQL");
                    if (el.HasAttribute("BranchedByAccid"))
                    {
                        dt.BranchedByAccid = el.GetAttribute("BranchedByAccid").ToUpper().Trim() == "TRUE";
                    }
                    if (el.HasAttribute("BranchedMonthly"))
                    {
                        dt.BranchedMonthly = el.GetAttribute("BranchedMonthly").ToUpper().Trim() == "TRUE";
                    }
                    if (el.HasAttribute("Is360EditorDT"))
                    {
                        dt.Is360EditorDT = el.GetAttribute("Is360EditorDT").ToUpper().Trim() == "TRUE";
                    }
                    if (el.HasAttribute("Status"))
                    {
                        dt.Status = el.GetAttribute("Status").ToUpper().Trim();
                    }
                    db.Tables.Add(dt.Name.ToLower().Trim(), dt);

                    foreach (XmlNode el_ix in el_dt.ChildNodes)
                    {
                        if (!(el_ix is XmlElement))
                        {
                            continue;
                        }
                        el = (XmlElement)el_ix;
                        AGDB ix = new AGDB();
                        ix.Name = el.GetAttribute("IndexName");
                        ix.SQLText = el.GetAttribute("SQL");
                        dt.Indexs.Add(ix);
                    }
                }
            }
            return agDBs;
        }

        /// <summary>
        /// Existence is checked by name, so repeat calls on the same file skip the SQL; this holds
        /// only if the name passed is the one the SQL creates.
        /// </summary>
        private void createTable(SQLite.SQLite sqlite, string tableName, string sql)
        {
            if (!sqlite.IsTableExisted(tableName))
            {
                sqlite.ExecuteNonQuery(sql);
            }
        }

        private void createIndex(SQLite.SQLite sqlite, string indexName, string sql)
        {
            if (!sqlite.IsIndexExisted(indexName))
            {
                sqlite.ExecuteNonQuery(sql);
            }
        }
    }
}
