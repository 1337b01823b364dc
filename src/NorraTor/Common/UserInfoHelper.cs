namespace NorraTor.Common
{
    /// <summary>
    /// The process-wide login state: Account is set by the login, Custom holds the local
    /// configuration (data path, databases, users) set up before it.
    /// </summary>
    public class UserInfoHelper
    {
        private static readonly UserInfoHelper instance = new UserInfoHelper();

        private UserInfoHelper()
        {
        }

        public static UserInfoHelper GetInstance()
        {
            return instance;
        }

        public UserAccount Account { get; set; } = new UserAccount();

        public Custom Custom { get; set; } = new Custom();
    }
}
