using System.Configuration;
using MySql.Data.MySqlClient;

namespace MySQLPackage
{
    /// <summary>
    /// Creates MySQL connections from the app config's connection strings: one per database name
    /// ("admedia", "aguser", ...), and "cid" for the customers' ad data. The connection is opened
    /// by MySqlHelperBase when a command runs.
    /// </summary>
    public class ConnectionFactory
    {
        private static readonly ConnectionFactory instance = new ConnectionFactory();

        public static ConnectionFactory GetInstance()
        {
            return instance;
        }

        public MySqlConnection CreateNormalConnection(ReadFlag flag, string dbName)
        {
            ConnectionStringSettings setting = ConfigurationManager.ConnectionStrings[dbName];
            if (setting == null)
            {
                throw new ConfigurationErrorsException("No connection string named " + dbName);
            }
            return new MySqlConnection(setting.ConnectionString);
        }

        public MySqlConnection CreateCidConnection(ReadFlag flag, int cid)
        {
            return CreateNormalConnection(flag, "cid");
        }
    }
}
