// Stand-in for the remote services (see Program.cs): the HTTP listener and one exchange (request and
// answer) as the handlers see it. Not the services' code.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using Newtonsoft.Json;

namespace ServiceStandIn
{
    /// <summary>One family of services: answers the exchange and returns true, or leaves it to the next.</summary>
    public interface IHandler
    {
        bool Handle(Exchange x);
    }

    public class Server
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly int port;
        private readonly IHandler[] handlers;

        public Server(int port, Store store)
        {
            this.port = port;
            // The listener takes requests on the loopback address only, so unlike the remote
            // services it replaces, nothing outside this machine can reach it.
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            handlers = new IHandler[]
            {
                new VendorServices(store), new BaiduApi(store), new QihooApi(store), new SearchPages(store), new SogouServices(store)
            };
        }

        public void Start()
        {
            listener.Start();
            new Thread(Loop).Start();
        }

        private void Loop()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context = listener.GetContext();
                ThreadPool.QueueUserWorkItem(_ => Serve(context));
            }
        }

        private void Serve(HttpListenerContext context)
        {
            Exchange x = new Exchange(context, port);
            try
            {
                bool answered = false;
                foreach (IHandler handler in handlers)
                {
                    if (handler.Handle(x))
                    {
                        answered = true;
                        break;
                    }
                }
                if (!answered)
                {
                    x.Status = 404;
                    x.Text("The stand-in serves nothing at " + x.Path, "text/plain; charset=utf-8");
                }
            }
            catch (Exception ex)
            {
                x.Status = 500;
                x.Text(ex.ToString(), "text/plain; charset=utf-8");
            }
            Console.WriteLine("{0} {1} -> {2}", x.Method, x.Path, x.Status);
            x.Send();
        }
    }

    /// <summary>A request and the answer being built for it.</summary>
    public class Exchange
    {
        private readonly HttpListenerContext context;
        public readonly string Method;
        /// <summary>The path, unescaped.</summary>
        public readonly string Path;
        public readonly Dictionary<string, string> Query;
        public readonly byte[] Body;
        /// <summary>This server's address, e.g. http://127.0.0.1:18090.</summary>
        public readonly string BaseUrl;

        public int Status = 200;
        public string ContentType = "text/html; charset=utf-8";
        public byte[] Answer = new byte[0];
        public readonly List<KeyValuePair<string, string>> Headers = new List<KeyValuePair<string, string>>();

        public Exchange(HttpListenerContext context, int port)
        {
            this.context = context;
            Method = context.Request.HttpMethod;
            string raw = context.Request.RawUrl;
            int q = raw.IndexOf('?');
            Path = Uri.UnescapeDataString(q < 0 ? raw : raw.Substring(0, q));
            Query = ParsePairs(q < 0 ? "" : raw.Substring(q + 1));
            using (MemoryStream body = new MemoryStream())
            {
                context.Request.InputStream.CopyTo(body);
                Body = body.ToArray();
            }
            BaseUrl = "http://127.0.0.1:" + port;
        }

        /// <summary>The caller's IP address.</summary>
        public string Caller
        {
            get { return context.Request.RemoteEndPoint.Address.ToString(); }
        }

        public string BodyText
        {
            get { return Encoding.UTF8.GetString(Body); }
        }

        /// <summary>The body as form fields (application/x-www-form-urlencoded, UTF-8).</summary>
        public Dictionary<string, string> Form()
        {
            return ParsePairs(BodyText);
        }

        public string Header(string name)
        {
            return context.Request.Headers[name];
        }

        /// <summary>The value of the request's cookie of that name, or null.</summary>
        public string Cookie(string name)
        {
            foreach (string part in (Header("Cookie") ?? "").Split(';'))
            {
                int eq = part.IndexOf('=');
                if (eq > 0 && part.Substring(0, eq).Trim() == name) return part.Substring(eq + 1).Trim();
            }
            return null;
        }

        public void Text(string text, string contentType = "text/html; charset=utf-8")
        {
            Bytes(Encoding.UTF8.GetBytes(text), contentType);
        }

        public void Json(object value)
        {
            Text(JsonConvert.SerializeObject(value), "application/json; charset=utf-8");
        }

        public void Bytes(byte[] bytes, string contentType)
        {
            Answer = bytes;
            ContentType = contentType;
        }

        public void AddHeader(string name, string value)
        {
            Headers.Add(new KeyValuePair<string, string>(name, value));
        }

        public void Send()
        {
            HttpListenerResponse response = context.Response;
            try
            {
                response.StatusCode = Status;
                response.ContentType = ContentType;
                foreach (KeyValuePair<string, string> header in Headers)
                {
                    if (header.Key == "Location") response.RedirectLocation = header.Value;
                    else response.Headers.Add(header.Key, header.Value);
                }
                response.ContentLength64 = Answer.Length;
                response.OutputStream.Write(Answer, 0, Answer.Length);
                response.Close();
            }
            catch (Exception ex)
            {
                Console.WriteLine("answer not sent: " + ex.Message);
            }
        }

        /// <summary>name=value pairs joined by &amp;, percent-escaped UTF-8 with + for a space.</summary>
        public static Dictionary<string, string> ParsePairs(string text)
        {
            Dictionary<string, string> pairs = new Dictionary<string, string>();
            foreach (string pair in text.Split('&'))
            {
                if (pair.Length == 0) continue;
                int eq = pair.IndexOf('=');
                string name = Unescape(eq < 0 ? pair : pair.Substring(0, eq));
                pairs[name] = eq < 0 ? "" : Unescape(pair.Substring(eq + 1));
            }
            return pairs;
        }

        private static string Unescape(string text)
        {
            return Uri.UnescapeDataString(text.Replace('+', ' '));
        }
    }
}
