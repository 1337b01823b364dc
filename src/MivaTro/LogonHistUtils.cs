/*
 * Records a logon event by sending its product, user, customer, account, media and time values as
 * a JSON object in a POST to a fixed HTTP endpoint, then returns the reply text. Add builds the
 * body by hand and passes each string through JsonEscape, so quotes, backslashes and control
 * characters stay inside their string values. No failure escapes as an exception: callers get the
 * response body, a fixed error message or an exception message, all as plain strings.
 */
using System;
using System.Text;
using System.IO;
using System.Net;

namespace MivaTro
{
    public class LogonHistUtils
    {
        private const string LogonHistServiceAddr = "http://logonhist.example:8030";
        public static string Add(string prodName, string prodVer, string userName, string custName, string accName, string media, DateTime time)
        {
            Stream stream = null;
            Stream resStream = null;
            WebResponse response = null;
            StreamReader streamReader = null;

            try
            {
                HttpWebRequest webrequest = WebRequest.Create(string.Format("{0}/LogonHistService.svc/Add", LogonHistServiceAddr)) as HttpWebRequest;
                if (webrequest == null)
                    return "服务端异常.";
                webrequest.Method = "POST";
                webrequest.ContentType = "application/json";
                webrequest.Headers.Add("Authorization", "YOUR_AUTHORIZATION_KEY");
                // Time is sent as text truncated to hundredths, e.g. 14:05:09.123 becomes
                // 14:05:09.12, and a null field goes out as an empty string.
                string json = "{" + string.Format(@"""prodname"":""{0}"",""prodver"":""{1}"",""username"":""{2}"",""custname"":""{3}"",""accname"":""{4}"",""media"":""{5}"",""time"":""{6}""", JsonEscape(prodName), JsonEscape(prodVer), JsonEscape(userName), JsonEscape(custName), JsonEscape(accName), JsonEscape(media), time.ToString("yyyy-MM-dd HH:mm:ss.ff")) + "}";
                byte[] byteData = Encoding.UTF8.GetBytes(json);
                // ContentLength is the UTF-8 byte count, not the character count, because
                // non-ASCII text such as Chinese takes several bytes per character.
                webrequest.ContentLength = byteData.Length;
                stream = webrequest.GetRequestStream();
                stream.Write(byteData, 0, byteData.Length);
                response = webrequest.GetResponse() as HttpWebResponse;
                if (response == null)
                    return "服务端异常.";
                resStream = response.GetResponseStream();
                if (resStream == null)
                    return "服务端异常.";
                streamReader = new StreamReader(resStream);
                return streamReader.ReadToEnd();
            }
            catch (Exception ex)
            {
                // GetResponse throws WebException on HTTP error statuses, so these also come back
                // as message text.
                return ex.Message;
            }
            finally
            {
                if (stream != null)
                    stream.Close();
                if (response != null)
                    response.Close();
                if (resStream != null)
                    resStream.Close();
                if (streamReader != null)
                    streamReader.Close();
            }
        }

        private static string JsonEscape(string value)
        {
            if (value == null)
                return string.Empty;
            StringBuilder sb = new StringBuilder(value.Length);
            foreach (char c in value)
            {
                switch (c)
                {
                    case '"':
                        sb.Append("\\\"");
                        break;
                    case '\\':
                        sb.Append("\\\\");
                        break;
                    default:
                        if (c < 0x20 || c == '\u2028' || c == '\u2029')
                            sb.AppendFormat("\\u{0:x4}", (int)c);
                        else
                            sb.Append(c);
                        break;
                }
            }
            return sb.ToString();
        }
    }
}
