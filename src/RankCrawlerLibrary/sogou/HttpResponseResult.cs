/*
 * Holds the outcome of one HTTP request: the response when it arrived, or, when sending or
 * receiving threw, a false Success and the exception's message with no response.
 */
using System.Net;

namespace RankCrawlerLibrary.sogou {
    public class HttpResponseResult {
        private HttpWebResponse response = null;
        /// <summary>
        /// 响应流
        /// </summary>
        public HttpWebResponse Response { get { return response; } set { response = value; } }
        /// <summary>
        /// Starts true, so a result is successful unless a caught exception sets it false.
        /// </summary>
        private bool success = true;
        /// <summary>
        /// 是否成功
        /// </summary>
        public bool Success { get { return success; } set { success = value; } }
        private string errMsg = null;
        /// <summary>
        /// 错误信息
        /// </summary>
        public string ErrMsg { get { return errMsg; } set { errMsg = value; } }
    }
}
