/*
 * Posts one logon record as a JSON object to a remote HTTP service and returns the service's reply
 * as a string. The base address comes from the LogonHistServiceAddr app setting, with a local
 * address as the fallback. Errors raised while building, sending or reading the request do not
 * reach the caller: they come back as the exception message or as a fixed error text. Callers must
 * inspect the returned string rather than catch exceptions.
 */
using System;
using System.Net;
using System.IO;

namespace TeltaLix.Common
{
    public class LogonHistUtils
    {
        /// <summary>
        /// Read once, when the class is first used, so a later change to the setting takes effect
        /// only after the process restarts.
        /// </summary>
        private static readonly string LogonHistServiceAddr = System.Configuration.ConfigurationManager.AppSettings["LogonHistServiceAddr"] ?? "http://127.0.0.1:18090";

        /// <summary>
        /// Escapes quotes, backslashes and control characters so the value can sit inside a JSON
        /// string literal.
        /// </summary>
        private static string Esc(string s)
        {
            return System.Web.HttpUtility.JavaScriptStringEncode(s);
        }

        /// <summary>
        /// Returns the response body on success. It returns the fixed error text when no HTTP
        /// request, response or response stream is obtained. Any other failure returns the
        /// exception message, for example a timeout, or an error HTTP status, since GetResponse
        /// throws WebException for those.
        /// </summary>
        public static string Add(string prodName, string prodVer, string userName, string custName, string accName, string media, DateTime time)
        {
            Stream requestStream = null;
            Stream myResponseStream = null;
            WebResponse response = null;
            StreamReader myStreamReader = null;

            try
            {
                var httpWebReqest =
                    WebRequest.Create(string.Format("{0}/LogonHistService.svc/Add", LogonHistServiceAddr)) as HttpWebRequest;
                if (httpWebReqest == null) return "服务端异常.";

                // prepare post request
                httpWebReqest.Method = "POST";
                httpWebReqest.ContentType = "application/json";
                httpWebReqest.Headers.Add("Authorization", "<AUTHORIZATION_TOKEN>");

                // write json body
                var encoding = new System.Text.UTF8Encoding();
                // Values are escaped as JSON string content, so a quote or backslash in any
                // argument stays inside its string.
                var body = encoding.GetBytes("{" + string.Format("\"prodname\":\"{0}\",\"prodver\":\"{1}\",\"username\":\"{2}\",\"custname\":\"{3}\",\"accname\":\"{4}\",\"media\":\"{5}\",\"time\":\"{6}\"",
                                                              Esc(prodName), Esc(prodVer), Esc(userName), Esc(custName), Esc(accName), Esc(media), time.ToString("yyyy-MM-dd HH:mm:ss.ff")) + "}");
                // Must be set before GetRequestStream. It counts UTF-8 bytes, not characters, so a
                // two-character Chinese user name adds six bytes to the body.
                httpWebReqest.ContentLength = body.Length;
                requestStream = httpWebReqest.GetRequestStream();
                requestStream.Write(body, 0, body.Length);

                // get response
                response = httpWebReqest.GetResponse() as HttpWebResponse;
                if (response == null) return "服务端异常.";
                myResponseStream = response.GetResponseStream();
                if (myResponseStream == null) return "服务端异常.";
                myStreamReader = new StreamReader(myResponseStream);
                return myStreamReader.ReadToEnd();

            }
            catch (Exception ex)
            {
                return ex.Message;
            }
            finally
            {
                // Runs on every return path, including the early error returns, and closes
                // whichever of the four objects were actually created.
                if (requestStream != null) requestStream.Close();
                if (response != null) response.Close();
                if (myResponseStream != null) myResponseStream.Close();
                if (myStreamReader != null) myStreamReader.Close();
            }
        }
    }
}
