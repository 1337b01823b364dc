using System.Configuration;

namespace NorraTor.DDL
{
    /// <summary>
    /// The service account with which the data sources ask the user web service for an admin token
    /// (GetAccessToken). Its name and password are not part of the code: they are read from the
    /// app settings DDLUserName and DDLPassword, and are empty when those are not set.
    /// </summary>
    internal static class DDLUtil
    {
        public static string Un
        {
            get { return ConfigurationSettings.AppSettings["DDLUserName"] ?? string.Empty; }
        }

        public static string Ps
        {
            get { return ConfigurationSettings.AppSettings["DDLPassword"] ?? string.Empty; }
        }
    }
}
