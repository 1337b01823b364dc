/*
 * Reports a client logon to a remote history service by posting one JSON object over HTTP, and
 * returns the service's reply as text. Add builds the body from its arguments, escaping each one
 * with JsonEscape, and turns every failure into a returned string instead of an exception.
 */
using System;
using System.Text;
using System.Net;
using System.IO;

namespace TeltaLix
{
    /// <summary>
    /// 登录历史记录。
    /// </summary>
    public class LogonHistUtils
    {
        private const string LogonHistServiceAddr = "http://logon-service.example:8030";

        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="prodName">客户端程序名。</param>
        /// <param name="prodVer">客户端程序版本。</param>
        /// <param name="userName">登录账号。</param>
        /// <param name="custName">所属客户名。</param>
        /// <param name="accName">所绑账号。</param>
        /// <param name="media">媒体类型。</param>
        /// <param name="time">登录时间。</param>
        public static string Add(string prodName, string prodVer, string userName, string custName, string accName, string media, DateTime time)
        {
            Stream request = null;
            Stream response = null;
            WebResponse res = null;
            StreamReader sr = null;
            try
            {
                // Anything thrown inside the try, including network errors and the error statuses
                // that GetResponse raises as exceptions, is returned as the exception message.
                // Callers therefore cannot tell a server reply from an error by type.
                HttpWebRequest http = WebRequest.Create(string.Format("{0}/LogonHistService.svc/Add", LogonHistServiceAddr)) as HttpWebRequest;
                if (http == null) return "服务端异常.";
                http.Method = "POST";
                http.ContentType = "application/json";
                http.Headers.Add("Authorization", "<LOGON_HIST_AUTH_TOKEN>");
                // Values are escaped as JSON string content. The time carries two
                // fractional-second digits.
                byte[] reqBody = Encoding.UTF8.GetBytes("{"  + string.Format("\"prodname\":\"{0}\",\"prodver\":\"{1}\",\"username\":\"{2}\",\"custname\":\"{3}\",\"accname\":\"{4}\",\"media\":\"{5}\",\"time\":\"{6}\"", 
                    JsonEscape(prodName), JsonEscape(prodVer), JsonEscape(userName), JsonEscape(custName), JsonEscape(accName), JsonEscape(media), time.ToString("yyyy-MM-dd HH:mm:ss.ff")) + "}");
                // ContentLength is the UTF-8 byte count, which differs from the character count
                // for non-ASCII names, and it is set before the request stream is opened.
                http.ContentLength = reqBody.Length;
                request = http.GetRequestStream();
                request.Write(reqBody, 0, reqBody.Length);
                res = http.GetResponse() as HttpWebResponse;
                if (res == null) return "服务端异常.";
                response = res.GetResponseStream();
                if (response == null) return "服务端异常.";
                sr = new StreamReader(response);
                return sr.ReadToEnd();
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
            finally
            {
                // The request stream, response, response stream and reader are closed on every
                // path, including the early returns.
                if (request != null) request.Close();
                if (res != null) res.Close();
                if (response != null) response.Close();
                if (sr != null) sr.Close();
            }
        }

        private static string JsonEscape(string s)
        {
            // Null becomes an empty string inside the quotes.
            if (s == null) return "";
            StringBuilder sb = new StringBuilder(s.Length);
            foreach (char c in s)
            {
                switch (c)
                {
                    case '"': sb.Append("\\\""); break;
                    case '\\': sb.Append("\\\\"); break;
                    default:
                        if (c < 0x20) sb.AppendFormat("\\u{0:x4}", (int)c);
                        else sb.Append(c);
                        break;
                }
            }
            return sb.ToString();
        }

    }
}
