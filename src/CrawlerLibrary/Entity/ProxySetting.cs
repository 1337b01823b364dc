namespace CrawlerLibrary.Entity
{
    /// <summary>
    /// The HTTP proxy a keyword is crawled through; an empty user name means no credentials.
    /// </summary>
    public class ProxySetting
    {
        private string address;
        private int port;
        private string userName;
        private string password;

        public ProxySetting(string address, int port, string userName, string password)
        {
            this.address = address;
            this.port = port;
            this.userName = userName;
            this.password = password;
        }

        public string Address
        {
            get { return address; }
        }

        public int Port
        {
            get { return port; }
        }

        public string UserName
        {
            get { return userName; }
        }

        public string Password
        {
            get { return password; }
        }
    }
}
