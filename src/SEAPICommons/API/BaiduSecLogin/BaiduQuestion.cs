using System.Collections.Generic;

namespace SEAPICommons.API.BaiduSecLogin
{
    /// <summary>
    /// The security question, its answer and the bound mobile number of each Baidu account, as the
    /// account list gives them, kept by account name for the account's secure login.
    /// </summary>
    public static class BaiduQuestion
    {
        private static readonly Dictionary<string, string> answers = new Dictionary<string, string>();
        private static readonly Dictionary<string, string> questions = new Dictionary<string, string>();
        private static readonly Dictionary<string, string> mobiles = new Dictionary<string, string>();

        public static void PutAnswer(string accName, string answer)
        {
            lock (answers) answers[accName] = answer;
        }

        public static void PutQuestion(string accName, string question)
        {
            lock (questions) questions[accName] = question;
        }

        public static void PutMobile(string accName, string mobile)
        {
            lock (mobiles) mobiles[accName] = mobile;
        }
    }
}
