using System.Collections.Generic;
using MySql.Data.MySqlClient;

namespace FennoRix.Util
{
    /// <summary>
    /// A customer's registry entries (AGUsers.Registry rows: parm, tag, val).
    /// </summary>
    public class Settings
    {
        private Dictionary<string, string> tagVal = new Dictionary<string, string>();

        /// <summary>
        /// Keeps every row's val under "parm.tag"; a later row with the same key wins.
        /// </summary>
        public void FillTagValFromDataReader(MySqlDataReader rd)
        {
            while (rd.Read())
            {
                tagVal[rd["parm"] + "." + rd["tag"]] = rd["val"] as string;
            }
        }
    }
}
