/*
 * Holds a username and a password as plain strings, each starting empty, behind read-write
 * properties.
 */
namespace IServerCrawler
{
    public class BdAccountInfo
    {
        private string username = "";
        private string passwd = "";
        public string UserName
        {
            set { username = value; }
            get { return username; }
        }
        public string PassWord
        {
            set { passwd = value; }
            get { return passwd; }
        }
    }
}
