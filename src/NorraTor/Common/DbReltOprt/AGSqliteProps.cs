using System;
using System.Collections.Generic;
using NorraTor.Entity;
using NorraTor.Function;
using SQLite;
using NorraTor.Common;
using System.Data.SQLite;
using System.Data.SqlClient;
using System.Data.Common;



using NorraTor.Common.APIRptSettings;






namespace NorraTor.Common.DbReltOprt
{
    public class AGSqliteProps
    {

        /// <summary>
        /// Returns false for missing arguments, a table that does not exist, an index that does not
        /// exist, or an exception, and returns true only after the DROP statement has run.
        /// </summary>
        public static bool DropIndex(SQLite.SQLite sqlite, string tableName, List<string> collumns)
        {
            bool returnV = true;

            try
            {


                if (sqlite == null || string.IsNullOrEmpty(tableName) || collumns == null || collumns.Count == 0)
                {
                    returnV = false;
                    return returnV;
                }

                if (!sqlite.IsTableExisted(tableName) )
                {
                    returnV = false;
                    return returnV;
                }

                int count = collumns.Count;
                // Column order is part of the name, so [a,b] and [b,a] give different indexes and
                // neither call finds the other.
                string indexName = GenerateIndexName(tableName, collumns);
                if (!sqlite.IsIndexExisted(indexName))
                {
                    returnV = false;
                    return returnV;
                }

                string dropIndex = string.Format("DROP INDEX {0}",
                    indexName);

                sqlite.ExecuteNonQuery(dropIndex);
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);

                returnV = false;
            }
            return returnV;
        }


        public static bool CreateIndex(SQLite.SQLite sqlite, string tableName, List<string> collumns)
        {

            bool returnV = true;

            try
            {
                if (sqlite == null || string.IsNullOrEmpty(tableName) || collumns == null || collumns.Count == 0)
                {
                    returnV = false;
                    return returnV;
                }

                if (!sqlite.IsTableExisted(tableName) )
                {
                    returnV = false;
                    return returnV;
                }

                int count = collumns.Count;
                string indexName = GenerateIndexName(tableName, collumns);
                // An existing index makes the call return false without running SQL, so repeated
                // calls do not try to create it again.
                if (sqlite.IsIndexExisted(indexName))
                {
                    returnV = false;
                    return returnV;
                }


                // Builds "table(col1,...,colN)". For table T and columns [a,b] the loop produces
                // "T(a", then "T(a,b", and adds ")" on the last column.
                string createColumns = tableName;
                for (int i = 0; i < count; i++)
                {
                    if (i == 0) createColumns = createColumns + "(" + collumns[i];
                    else createColumns = createColumns + "," + collumns[i];

                    if (i == count - 1)
                        createColumns = createColumns + ")";
                }

                // For that example this runs CREATE INDEX I_T_a_b ON T(a,b).
                string createIndex = string.Format("CREATE INDEX {0} ON {1}",
                    indexName, createColumns);

                sqlite.ExecuteNonQuery(createIndex);

            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }


            return returnV;


        }

        /// <summary>
        /// Builds a connection string from the data source and opens a connection that is separate
        /// from any SQLite wrapper instance; failures are logged and swallowed.
        /// </summary>
        public static void PRAGMA(string datasource, string command)
        {
            SQLiteConnection cnn = null;
            try
            {
                string connectstr = string.Format("Data Source={0}", datasource);

                cnn = new SQLiteConnection(connectstr);
                cnn.Open();

                SQLiteCommand cmd = new SQLiteCommand(cnn);
                cmd.CommandText = command;
                cmd.ExecuteNonQuery();

            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);

            }
            finally
            {
                // The null check covers a constructor that threw, and Close runs even when Open or
                // the command failed.
                if (cnn != null) cnn.Close();
            }
        }


        /// <summary>
        /// Returns null when the table name is empty or there are no columns; otherwise returns
        /// "I_" plus the table name, then "_" and each column, for example "I_T_a_b".
        /// </summary>
        public static string GenerateIndexName(string table, List<string> colummns)
        {
            string returnV = null;
            try
            {
                if (!string.IsNullOrEmpty(table) && colummns != null && colummns.Count > 0)
                {
                    returnV = "I_" + table;
                    for (int i = 0, count = colummns.Count;i < count; i++)
                    {
                        returnV = returnV + "_" + colummns[i];
                    }
                }
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
            return returnV;
        }



    }



}
