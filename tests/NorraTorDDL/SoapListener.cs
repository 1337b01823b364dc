/*
 * Runs a small HTTP server on a free loopback port whose background thread turns each incoming
 * request into a SOAP reply. The operation is the last segment of the SOAPAction header, its reply
 * body comes from Bodies, and every raw request envelope is appended to Requests. Tests fill
 * Bodies or set Fault before making calls, and the thread reads both while serving. Answer points
 * an app setting at Url and keeps the setting's earlier value. Dispose writes those values back
 * and then closes the listener, which also ends the serving thread.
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

namespace Tests.NorraTorDDL
{
    /// <summary>
    /// A test's own SOAP endpoint on 127.0.0.1: answers each call with the body the test gives for
    /// its operation (or a fault), and keeps the request envelopes it received.
    /// </summary>
    internal sealed class SoapListener : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly Thread thread;
        /// <summary>
        /// Keyed by operation name; each value is the inner XML that Serve places inside that
        /// operation's Response element.
        /// </summary>
        public readonly Dictionary<string, string> Bodies = new Dictionary<string, string>();
        public readonly List<string> Requests = new List<string>();
        /// <summary>
        /// When true, every call gets the 500 fault, whatever Bodies holds.
        /// </summary>
        public bool Fault;
        public string Url { get; private set; }

        public SoapListener()
        {
            // Binding to port 0 lets the system choose a free port. The probe is stopped so that
            // HttpListener can take the same port a few lines below.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            // Url ends in /Service.asmx, but the prefix is the port's root, so a request to any
            // path on this port reaches Serve.
            Url = "http://127.0.0.1:" + port + "/Service.asmx";
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            // A background thread does not keep the test process alive if a test never disposes
            // the listener.
            thread = new Thread(Serve) { IsBackground = true };
            thread.Start();
        }

        private void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext ctx;
                // GetContext throws once Dispose has closed the listener, and returning here ends
                // the thread.
                try { ctx = listener.GetContext(); } catch { return; }
                string request = new StreamReader(ctx.Request.InputStream, Encoding.UTF8).ReadToEnd();
                string action = (ctx.Request.Headers["SOAPAction"] ?? "").Trim('"');
                string op = action.Substring(action.LastIndexOf('/') + 1);
                lock (Requests) Requests.Add(request);
                string inner;
                // An operation with no registered body gets the same fault, so a test that
                // registers nothing sees every call refused.
                if (Fault || !Bodies.TryGetValue(op, out inner))
                {
                    ctx.Response.StatusCode = 500;
                    inner = "<soap:Fault><faultcode>soap:Server</faultcode><faultstring>refused</faultstring></soap:Fault>";
                }
                else
                {
                    inner = "<" + op + "Response xmlns=\"http://tempuri.org/\">" + inner + "</" + op + "Response>";
                }
                byte[] bytes = Encoding.UTF8.GetBytes("<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body>" + inner + "</soap:Body></soap:Envelope>");
                ctx.Response.ContentType = "text/xml; charset=utf-8";
                // The length is the UTF-8 byte count, which differs from the string length when
                // the body holds Chinese text.
                ctx.Response.ContentLength64 = bytes.Length;
                ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
                ctx.Response.Close();
            }
        }

        /// <summary>
        /// Original values by key, kept so Dispose can restore them; a key that was absent is
        /// stored with a null value.
        /// </summary>
        private readonly Dictionary<string, string> replaced = new Dictionary<string, string>();

        /// <summary>
        /// Points the app setting key at this listener until it is disposed.
        /// </summary>
        public void Answer(string key)
        {
            // Only the first original is kept, so calling Answer again on the same key still
            // restores the value from before the first call.
            if (!replaced.ContainsKey(key))
            {
                replaced[key] = ConfigurationManager.AppSettings[key];
            }
            SetAppSetting(key, Url);
        }

        public void Dispose()
        {
            foreach (KeyValuePair<string, string> setting in replaced)
            {
                // An original null goes through SetAppSetting's null branch, which removes the key
                // again.
                SetAppSetting(setting.Key, setting.Value);
            }
            listener.Close();
        }

        /// <summary>
        /// Sets an app setting for this test process (the data sources read their addresses there).
        /// Mono builds a new AppSettings collection from the loaded configuration on every read, so
        /// the value goes into that configuration; .NET hands out one collection, made writable here.
        /// </summary>
        private static void SetAppSetting(string key, string value)
        {
            NameValueCollection settings = ConfigurationManager.AppSettings;
            // Both members are non-public and looked up by name. If either is absent,
            // configuration stays null and the writable-collection branch below is used.
            PropertyInfo system = typeof(ConfigurationManager).GetProperty("ConfigurationSystem", BindingFlags.NonPublic | BindingFlags.Static);
            object configSystem = system == null ? null : system.GetValue(null, null);
            FieldInfo loaded = configSystem == null ? null : configSystem.GetType().GetField("cfg", BindingFlags.NonPublic | BindingFlags.Instance);
            Configuration configuration = loaded == null ? null : loaded.GetValue(configSystem) as Configuration;
            if (configuration != null)
            {
                // Removing first leaves the key holding only the new value; with a null value the
                // key simply stays removed.
                configuration.AppSettings.Settings.Remove(key);
                if (value != null)
                {
                    configuration.AppSettings.Settings.Add(key, value);
                }
                return;
            }
            // Clears the collection's non-public read-only flag so that Set and Remove on it do
            // not throw.
            typeof(NameObjectCollectionBase).GetProperty("IsReadOnly", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(settings, false, null);
            if (value == null)
            {
                settings.Remove(key);
            }
            else
            {
                settings.Set(key, value);
            }
        }
    }
}
