/*
 * Plain holder for one proxy's address, port and credentials; each property reads and writes its
 * field directly, with no checks and no defaults.
 */
namespace GarraVia.Entity
{
    /// <summary>
    /// An HTTP proxy that a keyword's pages are crawled through.
    /// </summary>
    public class AGProxy
    {
        private string address;
        /// <summary>
        /// The port is kept as text, so whoever opens the connection has to turn it into a number.
        /// </summary>
        private string port;
        private string username;
        private string password;

        public string Address
        {
            get { return address; }
            set { address = value; }
        }

        public string Port
        {
            get { return port; }
            set { port = value; }
        }

        public string Username
        {
            get { return username; }
            set { username = value; }
        }

        public string Password
        {
            get { return password; }
            set { password = value; }
        }
    }
}
