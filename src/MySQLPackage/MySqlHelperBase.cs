/*
 * Both public methods build their command through CreateCommand, which opens the connection when
 * needed and attaches the parameters. Neither closes the connection or disposes the command, so
 * the caller keeps ownership of both.
 */
using System.Data;
using MySql.Data.MySqlClient;

namespace MySQLPackage
{
    /// <summary>
    /// Runs a command on a connection, opening it first when it is closed.
    /// </summary>
    public class MySqlHelperBase
    {
        public static int ExecuteNonQuery(MySqlConnection conn, CommandType commandType, string sql, params MySqlParameter[] parameters)
        {
            return CreateCommand(conn, commandType, sql, parameters).ExecuteNonQuery();
        }

        public static MySqlDataReader ExcuteReader(MySqlConnection conn, CommandType commandType, string sql, params MySqlParameter[] parameters)
        {
            // The reader is returned on the still-open connection. MySQL allows one open reader
            // per connection, so it must be closed before another command runs on that connection.
            return CreateCommand(conn, commandType, sql, parameters).ExecuteReader();
        }

        private static MySqlCommand CreateCommand(MySqlConnection conn, CommandType commandType, string sql, MySqlParameter[] parameters)
        {
            if (conn.State != ConnectionState.Open)
            {
                conn.Open();
            }
            MySqlCommand cmd = new MySqlCommand(sql, conn);
            cmd.CommandType = commandType;
            // A params call with no arguments passes an empty array; null arrives only when a
            // caller passes null explicitly.
            if (parameters != null)
            {
                cmd.Parameters.AddRange(parameters);
            }
            return cmd;
        }
    }
}
