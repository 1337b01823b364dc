namespace TeltaLix.Bid
{
    /// <summary>
    /// The outcome of a login to the Baidu promotion backend: the backend's status code (0 logged
    /// in, -8 captcha, -2 captcha service down, -9 wrong password) and its message.
    /// </summary>
    public class BaiduLoginInfo
    {
        public int Code = 0;

        public string Message = null;
    }
}
