/*
 * Runs the web login's token step against a local HTTP listener that answers one request with a
 * chosen JSON body, then checks both the request path and the tokens handed back. SessionLogin
 * starts the listener and a one-shot server thread before the form asks for tokens. It joins that
 * thread so the captured query is set before it is compared, then returns the form's dictionary.
 */
using System.Collections.Generic;
using System.Net;
using System.Text;
using System.Threading;
using API360MobileToken;
using Xunit;

namespace Tests.API360MobileToken
{
    /// <summary>
    /// The 360 mobile web login's last step: after the code is entered in the login page, the
    /// session login answers the tokens (at the Api360Host setting's default, the local
    /// stand-in's address, where this test listens).
    /// </summary>
    public class WebLoginTests
    {
        private static Dictionary<string, string> SessionLogin(string answer)
        {
            using (HttpListener listener = new HttpListener())
            {
                listener.Prefixes.Add("http://127.0.0.1:18090/api.e.360.cn/");
                listener.Start();
                string query = null;
                Thread server = new Thread(() =>
                {
                    HttpListenerContext context;
                    // GetContext throws HttpListenerException once the listener is stopped, so the
                    // thread ends quietly instead of faulting.
                    try { context = listener.GetContext(); } catch (HttpListenerException) { return; }
                    query = context.Request.Url.PathAndQuery;
                    byte[] body = Encoding.UTF8.GetBytes(answer);
                    context.Response.ContentType = "application/json";
                    context.Response.OutputStream.Write(body, 0, body.Length);
                    context.Response.Close();
                });
                server.IsBackground = true;
                server.Start();
                using (FrmWebbrowser login = new FrmWebbrowser())
                {
                    Dictionary<string, string> tokens = login.GetAccessToken();
                    server.Join();
                    Assert.Equal("/api.e.360.cn/account/sessionLogin?format=json&apiKey=null", query);
                    return tokens;
                }
            }
        }

        [Fact]
        public void SessionLoginHandsOnTheTokensAndARefusalNone()
        {
            Dictionary<string, string> tokens = SessionLogin("{\"accessToken\":\"a-1\",\"sessionToken\":\"s-1\",\"expires\":36000}");
            // The JSON names accessToken and sessionToken, yet the dictionary is read under
            // lower-case keys.
            Assert.Equal("a-1", tokens["accesstoken"]);
            Assert.Equal("s-1", tokens["sessiontoken"]);

            // A failures answer yields a dictionary without an accesstoken key, rather than an
            // exception or null.
            Dictionary<string, string> refused = SessionLogin("{\"failures\":[{\"code\":\"1\",\"message\":\"未登录\"}]}");
            Assert.False(refused.ContainsKey("accesstoken"));
        }
    }
}
