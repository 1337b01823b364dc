/*
 * Tests the 360 client (requests made with Se 10) against a loopback JSON endpoint built into the
 * test class. The constructor starts the listener on a free port, serves it on a background thread
 * and points the client's QihooApiUrl app setting at it. Serve maps each request path below
 * /qihoo/2.0/ to a canned JSON answer and records the path, the accessToken header and the
 * username and list form fields. The tests then check the calls recorded and what the client
 * returned: the login's token must be sent on later calls, and failures must point at the objects
 * sent.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Configuration;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using SEAPICommons.common;
using SEAPICommons.common.Entity;
using Xunit;

namespace Tests.SEAPICommons
{
    /// <summary>
    /// The 360 client's rules the 360 login, download and upload rest on, against a test's own
    /// JSON endpoint: the login's access token goes with every later call, and the failures of a
    /// change point at the objects sent.
    /// </summary>
    public class QihooClientTests : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        /// <summary>
        /// Keyed by the path below /qihoo/2.0/, for example "account/clientLogin"; a test fills it
        /// before making any call.
        /// </summary>
        private readonly Dictionary<string, string> answers = new Dictionary<string, string>();
        /// <summary>
        /// Each entry reads "&lt;path&gt; token=&lt;accessToken header&gt;
        /// &lt;username&gt;&lt;list&gt;", so a missing header leaves "token= " and a call with
        /// neither field ends in a space.
        /// </summary>
        private readonly List<string> calls = new List<string>();

        public QihooClientTests()
        {
            // Lets the system pick a free port, then frees it for the HttpListener.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
            // The client reads the 360 address from this setting, so it must be set before any
            // client call in the test.
            SetAppSetting("SEAPICommons.QihooApiUrl", "http://127.0.0.1:" + port + "/qihoo/2.0");
        }

        public void Dispose()
        {
            listener.Close();
        }

        private void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext ctx;
                try { ctx = listener.GetContext(); } catch { return; }
                // Paths are taken relative to the API root, for example /qihoo/2.0/keyword/update
                // gives "keyword/update".
                string path = ctx.Request.Url.AbsolutePath.Substring("/qihoo/2.0/".Length);
                NameValueCollection form = new NameValueCollection();
                // The body is parsed as a URL-encoded form. A pair that splits into anything other
                // than exactly two parts is dropped, and '+' in a value becomes a space before
                // unescaping.
                foreach (string pair in new StreamReader(ctx.Request.InputStream, Encoding.UTF8).ReadToEnd().Split('&'))
                {
                    string[] kv = pair.Split('=');
                    if (kv.Length == 2) form[Uri.UnescapeDataString(kv[0])] = Uri.UnescapeDataString(kv[1].Replace('+', ' '));
                }
                lock (calls) calls.Add(path + " token=" + ctx.Request.Headers["accessToken"] + " " + form["username"] + form["list"]);
                string answer;
                // An unknown path gets 404 with an empty JSON object.
                if (!answers.TryGetValue(path, out answer))
                {
                    ctx.Response.StatusCode = 404;
                    answer = "{}";
                }
                byte[] bytes = Encoding.UTF8.GetBytes(answer);
                ctx.Response.ContentType = "application/json; charset=utf-8";
                ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
                ctx.Response.Close();
            }
        }

        /// <summary>Sets an app setting for this test process, where the client reads the 360 address.</summary>
        private static void SetAppSetting(string key, string value)
        {
            // It first tries to reach the loaded Configuration object through the non-public
            // ConfigurationSystem property and its cfg field; each lookup gives null when the
            // member is missing, and any null moves on to the fallback below.
            PropertyInfo system = typeof(ConfigurationManager).GetProperty("ConfigurationSystem", BindingFlags.NonPublic | BindingFlags.Static);
            object configSystem = system == null ? null : system.GetValue(null, null);
            FieldInfo loaded = configSystem == null ? null : configSystem.GetType().GetField("cfg", BindingFlags.NonPublic | BindingFlags.Instance);
            Configuration configuration = loaded == null ? null : loaded.GetValue(configSystem) as Configuration;
            if (configuration != null)
            {
                // Removing the key first leaves it holding only the new value.
                configuration.AppSettings.Settings.Remove(key);
                configuration.AppSettings.Settings.Add(key, value);
                return;
            }
            NameValueCollection settings = ConfigurationManager.AppSettings;
            // The fallback clears the read-only flag of the AppSettings collection so Set can
            // change the value in memory.
            typeof(NameObjectCollectionBase).GetProperty("IsReadOnly", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(settings, false, null);
            settings.Set(key, value);
        }

        [Fact]
        public void TheLoginsAccessToken_GoesWithTheAccountsCalls()
        {
            answers["account/clientLogin"] = "{\"accessToken\":\"at-1\"}";
            answers["account/getInfo"] = "{\"rquota\":80,\"account\":{\"Balance\":12.5,\"OpenDomains\":[\"a.example\"]}}";
            SEAuthHeader header = new SEAuthHeader { Se = 10, User = "u360", Password = "pw", DeveloperToken = "key" };

            // The login call sends the username with no token, and on success writes the returned
            // accessToken into the header object itself.
            Assert.True(new BaseService().GetAccessToken(header));
            // The same header object is passed on, so this call carries the token the login
            // stored.
            SEAccountInfoBaiduV2 info = (SEAccountInfoBaiduV2)new CLService(header).GetAccountInfo();

            Assert.Equal("at-1", header.Token);
            // The login leaves the developer token as it was.
            Assert.Equal("key", header.DeveloperToken);
            Assert.Null(info.Error);
            Assert.Equal(12.5, info.Balance);
            Assert.Equal(80, info.Rquota);
            // Exactly two calls, in this order. The login has no token and the getInfo call has no
            // username, which leaves its trailing space.
            Assert.Equal(new[] { "account/clientLogin token= u360", "account/getInfo token=at-1 " }, calls.ToArray());
        }

        [Fact]
        public void TheFailuresOfAChange_PointAtTheObjectsSent()
        {
            // The failure position list[1] counts from zero, so it names the second keyword sent,
            // and the returned list holds only keyword 1.
            answers["keyword/update"] = "{\"list\":[{\"KeywordId\":1,\"Price\":2.0}],\"failures\":[{\"code\":3,\"message\":\"价格过高\",\"position\":\"list[1]\"}]}";
            SEKeyword ok = new SEKeyword { KeywordId = 1, Price = 2, PriceSpecified = true };
            SEKeyword refused = new SEKeyword { KeywordId = 2, Price = 900, PriceSpecified = true };

            // The token is set directly, so no login call is made and calls[0] is the update
            // itself.
            OperResult result = new CLService(new SEAuthHeader { Se = 10, Token = "at" }).UpdateKeyword(new[] { ok, refused });

            Assert.Equal(AGSTATUS.FAILURE_PART, result.Code);
            Assert.Same(refused, result.FailureCollection[0].FailureObj);
            Assert.Equal(1, ((SEKeyword[])result.Obj)[0].KeywordId);
            // The list field carries the objects as JSON, with the refused price written as 900.0.
            Assert.Contains("\"Price\":900.0", calls[0]);
        }
    }
}
