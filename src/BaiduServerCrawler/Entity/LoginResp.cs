namespace BaiduServerCrawler.Entity
{
    /// <summary>
    /// The back office's answer to a login. Status 0 is success; -8 asks for a verification code,
    /// -9 means a wrong user name or password, -1 that the back office could not be reached.
    /// </summary>
    public class LoginResp
    {
        private int status = -1;
        private string message = string.Empty;

        public int Status
        {
            get { return status; }
            set { status = value; }
        }

        public string Message
        {
            get { return message; }
            set { message = value; }
        }

        public bool Failed
        {
            get { return status != 0; }
        }
    }
}
