using System;
using System.Collections.Generic;
using System.Configuration;
using System.Net;
using System.Reflection;
using System.Text;
using System.Threading;

namespace Tests.NorraTorCommon
{
    /// <summary>
    /// The test's own user web service at the address of tests/App.config: it answers each SOAP
    /// action with the body given for it and records the actions asked.
    /// </summary>
    public class FakeUserService : IDisposable
    {
        private readonly HttpListener _listener = new HttpListener();
        private readonly Dictionary<string, string> _answers;
        public readonly List<string> Actions = new List<string>();

        public FakeUserService(Dictionary<string, string> answers)
        {
            _answers = answers;
            _listener.Prefixes.Add("http://127.0.0.1:18771/");
            _listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        /// <summary>
        /// Under Mono, the first web-service call of a test domain hands the configuration over to
        /// the runner program's own config file, so the service address of Tests.dll.config is lost.
        /// This lets that happen first and then puts the test domain's configuration back.
        /// </summary>
        public static void KeepTestSettings()
        {
            Type web = Type.GetType("System.Web.Configuration.WebConfigurationManager, System.Web, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a");
            MethodInfo change = typeof(ConfigurationManager).GetMethod("ChangeConfigurationSystem", BindingFlags.Static | BindingFlags.NonPublic);
            Type client = typeof(ConfigurationManager).Assembly.GetType("System.Configuration.ClientConfigurationSystem");
            if (web == null || change == null || client == null)
            {
                return;
            }
            web.GetMethod("GetWebApplicationSection", new[] { typeof(string) }).Invoke(null, new object[] { "system.web/webServices" });
            change.Invoke(null, new[] { Activator.CreateInstance(client, true) });
        }

        /// <summary>
        /// A LoginStatus as the service writes it.
        /// </summary>
        public static string Status(string statusCode, string errMsg, string licenses = "")
        {
            return "<StatusCode>" + statusCode + "</StatusCode><ErrMsg>" + errMsg + "</ErrMsg><Cid>5</Cid>" + licenses;
        }

        private void Serve()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                try { context = _listener.GetContext(); } catch (Exception) { return; }
                string action = context.Request.Headers["SOAPAction"].Trim('"').Substring("http://tempuri.org/".Length);
                lock (Actions) Actions.Add(action);
                byte[] body = Encoding.UTF8.GetBytes("<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body><"
                    + action + "Response xmlns=\"http://tempuri.org/\">" + _answers[action] + "</" + action + "Response></soap:Body></soap:Envelope>");
                context.Response.ContentType = "text/xml; charset=utf-8";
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
