using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;

namespace Tests.GarraVia
{
    /// <summary>
    /// The test's own search engine and back office, at the local address the crawlers' host
    /// settings name by default: each request is answered with what the test's handler gives for
    /// its path and query (and form body), and recorded.
    /// </summary>
    public class PageServer : IDisposable
    {
        private readonly HttpListener _listener = new HttpListener();
        private readonly Func<string, string, string> _answer;
        public readonly List<string> Requests = new List<string>();

        public PageServer(Func<string, string, string> answer)
        {
            _answer = answer;
            _listener.Prefixes.Add("http://127.0.0.1:18090/");
            _listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        private void Serve()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                try { context = _listener.GetContext(); } catch (Exception) { return; }
                string form = new StreamReader(context.Request.InputStream, Encoding.UTF8).ReadToEnd();
                string target = Uri.UnescapeDataString(context.Request.Url.PathAndQuery);
                lock (Requests) Requests.Add(target);
                byte[] body = Encoding.UTF8.GetBytes(_answer(target, Uri.UnescapeDataString(form.Replace('+', ' '))));
                context.Response.ContentType = "text/html; charset=utf-8";
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            }
        }

        public void Dispose()
        {
            _listener.Close();
        }
    }
}
