/*
 * A loopback HTTP endpoint stands in for the Baidu v3 engine and serves two kinds of request on
 * one background thread. A path registered in Files gets its bytes back. Any other request is read
 * as a SOAP envelope and recorded, and its operation name is taken from the SOAPAction header. It
 * gets the next queued answer for that operation, or a fault with status 500 when none is queued.
 * Answer builds each envelope with a ResHeader around the body the test gives, and the constructor
 * points six of the Baidu service addresses at this listener.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;

namespace Tests.SEAPICommons
{
    /// <summary>
    /// A test's own engine endpoint on 127.0.0.1: answers each Baidu v3 SOAP operation with the
    /// response body and ResHeader the test gives (in turn, when several are queued; an operation
    /// without one gets a SOAP fault), serves files by path, and keeps the envelopes it received.
    /// The Baidu services' addresses (BaiduAPIV3.Properties.Settings) are pointed at it.
    /// </summary>
    internal sealed class EngineListener : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly Thread thread;
        /// <summary>
        /// Keyed by operation name, which is the last segment of the SOAPAction header; Answer and
        /// Serve run on different threads and both lock this dictionary.
        /// </summary>
        private readonly Dictionary<string, Queue<string>> answers = new Dictionary<string, Queue<string>>();
        /// <summary>
        /// Keyed by absolute request path with its leading slash, for example "/f/plan.gz" for
        /// BaseUrl + "f/plan.gz".
        /// </summary>
        public readonly Dictionary<string, byte[]> Files = new Dictionary<string, byte[]>();
        /// <summary>
        /// Envelopes in the order they arrived; file downloads are not added.
        /// </summary>
        public readonly List<string> Requests = new List<string>();
        public string BaseUrl { get; private set; }

        public EngineListener()
        {
            // Binding to port 0 lets the system pick a free port; the probe is stopped at once so
            // the HttpListener can take that port.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            BaseUrl = "http://127.0.0.1:" + port + "/";
            // The prefix ends with a slash, so it covers every path below it, both the service
            // paths and the file paths.
            listener.Prefixes.Add(BaseUrl);
            listener.Start();
            // A background thread does not keep the test process alive after the tests end.
            thread = new Thread(Serve) { IsBackground = true };
            thread.Start();
            // Each key is built as BaiduAPIV3_<service>V3_<service>, for example
            // BaiduAPIV3_KeywordServiceV3_KeywordService, and is set to BaseUrl +
            // "sem/sms/v3/KeywordService". StandInProcess writes the same keys, so the last one
            // made decides where calls go.
            object settings = Type.GetType("BaiduAPIV3.Properties.Settings, Parts").GetProperty("Default").GetValue(null, null);
            foreach (string service in new[] { "BulkJobService", "KeywordService", "CreativeService", "AccountService", "CampaignService", "AdgroupService" })
            {
                ((SettingsBase)settings)["BaiduAPIV3_" + service + "V3_" + service] = BaseUrl + "sem/sms/v3/" + service;
            }
        }

        /// <summary>Queues the answer of the next call of the operation: its body elements and header status.</summary>
        public void Answer(string operation, string body, int status = 0, string failures = "", int rquota = 500)
        {
            // A status of 0 writes desc "success" and any other status writes "failure". The
            // failures markup goes inside ResHeader before quota, and the body's elements sit
            // inside <operation>Response in the sms v3 namespace.
            string envelope = "<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\">"
                + "<soap:Header><ResHeader xmlns=\"http://api.baidu.com/sem/common/v2\"><desc xmlns=\"\">" + (status == 0 ? "success" : "failure") + "</desc>" + failures
                + "<quota xmlns=\"\">1</quota><rquota xmlns=\"\">" + rquota + "</rquota><status xmlns=\"\">" + status + "</status></ResHeader></soap:Header>"
                + "<soap:Body><" + operation + "Response xmlns=\"https://api.baidu.com/sem/sms/v3\">" + body
                + "</" + operation + "Response></soap:Body></soap:Envelope>";
            lock (answers)
            {
                // A queue is made for an operation the first time it is answered.
                if (!answers.ContainsKey(operation)) answers[operation] = new Queue<string>();
                answers[operation].Enqueue(envelope);
            }
        }

        private void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext ctx;
                // GetContext throws once Dispose has closed the listener, and that ends the
                // thread.
                try { ctx = listener.GetContext(); } catch { return; }
                string path = ctx.Request.Url.AbsolutePath;
                byte[] bytes;
                // Registered files are checked first, so a file path never reaches the SOAP
                // handling or the Requests list.
                if (Files.TryGetValue(path, out bytes))
                {
                    ctx.Response.ContentType = "application/octet-stream";
                }
                else
                {
                    string request = new StreamReader(ctx.Request.InputStream, Encoding.UTF8).ReadToEnd();
                    lock (Requests) Requests.Add(request);
                    // The header value may come quoted, so the quotes are trimmed. The operation
                    // is what follows the last slash, so a value ending in /updateKeyword gives
                    // "updateKeyword"; a request with no header gives an empty name, which never
                    // has answers.
                    string action = (ctx.Request.Headers["SOAPAction"] ?? "").Trim('"');
                    string op = action.Substring(action.LastIndexOf('/') + 1);
                    string envelope = null;
                    lock (answers)
                    {
                        Queue<string> queue;
                        if (answers.TryGetValue(op, out queue) && queue.Count > 0)
                            envelope = queue.Count > 1 ? queue.Dequeue() : queue.Peek();
                    }
                    if (envelope == null)
                    {
                        // An unanswered operation gets a SOAP fault with HTTP 500.
                        ctx.Response.StatusCode = 500;
                        envelope = "<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body><soap:Fault><faultcode>soap:Server</faultcode><faultstring>no such operation</faultstring></soap:Fault></soap:Body></soap:Envelope>";
                    }
                    ctx.Response.ContentType = "text/xml; charset=utf-8";
                    bytes = Encoding.UTF8.GetBytes(envelope);
                }
                ctx.Response.ContentLength64 = bytes.Length;
                ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
                ctx.Response.Close();
            }
        }

        public void Dispose()
        {
            // Closing the listener stops it listening and makes the pending GetContext throw, so
            // Serve returns.
            listener.Close();
        }
    }
}
