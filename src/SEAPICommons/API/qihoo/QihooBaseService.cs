using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Net;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SEAPICommons.common;
using SEAPICommons.common.Entity;

namespace SEAPICommons.API.qihoo
{
    /// <summary>
    /// The 360 API over HTTP: every call is a POST of form fields to {QihooApiUrl}/{service}/{method}
    /// with the HTTP headers apiKey (SEAuthHeader.DeveloperToken) and accessToken
    /// (SEAuthHeader.Token), answered by a JSON object. The object's "failures" ([{code, message,
    /// position}]) lists what failed; a position "list[2]" names the third object sent. The
    /// address comes from the app setting SEAPICommons.QihooApiUrl.
    /// </summary>
    public class QihooBaseService : BaseService
    {
        public static int Timeout = 60000;

        public QihooBaseService()
        {
        }

        public QihooBaseService(SEAuthHeader header)
            : base(header)
        {
        }

        public override int SE
        {
            get { return (int)SearchEngine.Qihoo; }
        }

        /// <summary>The address of the 360 API.</summary>
        public static string ApiUrl
        {
            get { return (ConfigurationManager.AppSettings["SEAPICommons.QihooApiUrl"] ?? "http://127.0.0.1:18090/qihoo/2.0").TrimEnd('/'); }
        }

        /// <summary>
        /// Logs the account in (account/clientLogin, with the API key and the agent's secret): on
        /// success the header carries the access token (Token) and the API key (DeveloperToken).
        /// Other engines have no access token and answer false.
        /// </summary>
        public override bool GetAccessToken(SEAuthHeader header)
        {
            if (header == null || header.Se != (int)SearchEngine.Qihoo) return false;
            JObject answer;
            OperResult result = Post(header, "account", "clientLogin", LoginFields(header), null, out answer);
            string token = answer != null ? (string)answer["accessToken"] : null;
            if (result.Code != AGSTATUS.SUCCESS || string.IsNullOrEmpty(token)) return false;
            header.Token = token;
            header.DeveloperToken = ApiKey(header);
            return true;
        }

        /// <summary>
        /// Logs a manager in (account/managerLogin) and lists its client accounts. Returns the
        /// error text, empty on success.
        /// </summary>
        public override string GetClientsByManagerLogin(SEAuthHeader header, ref List<ClientInfo> clients)
        {
            JObject answer;
            OperResult result = Post(header, "account", "managerLogin", LoginFields(header), null, out answer);
            if (result.Code != AGSTATUS.SUCCESS) return string.IsNullOrEmpty(result.Message) ? "登录失败" : result.Message;
            header.Token = (string)answer["accessToken"];
            header.DeveloperToken = ApiKey(header);
            JToken list = answer["clientList"];
            clients = list != null ? list.ToObject<List<ClientInfo>>() : new List<ClientInfo>();
            return string.Empty;
        }

        /// <summary>The API key: the account's developer token, else the agent's.</summary>
        private static string ApiKey(SEAuthHeader header)
        {
            return string.IsNullOrEmpty(header.DeveloperToken) ? header.AgentUserName : header.DeveloperToken;
        }

        private static Dictionary<string, string> LoginFields(SEAuthHeader header)
        {
            Dictionary<string, string> fields = new Dictionary<string, string>();
            fields["username"] = header.User;
            fields["passwd"] = header.Password;
            fields["apiSecret"] = header.AgentPassword;
            fields["clientId"] = header.ClientID;
            return fields;
        }

        /// <summary>One call with the service's own header.</summary>
        protected OperResult Post(string service, string method, Dictionary<string, string> fields, System.Collections.IList sent, out JObject answer)
        {
            return Post(header, service, method, fields, sent, out answer);
        }

        /// <summary>
        /// Posts the fields and reads the answer. The call fails (ERROR) when it throws or answers
        /// something else than a JSON object; it partly fails (FAILURE_PART) when the answer lists
        /// failures. sent is what the failures' positions point into.
        /// </summary>
        protected static OperResult Post(SEAuthHeader header, string service, string method, Dictionary<string, string> fields, System.Collections.IList sent, out JObject answer)
        {
            answer = null;
            string name = service + "/" + method;
            try
            {
                StringBuilder form = new StringBuilder();
                if (fields != null)
                {
                    foreach (KeyValuePair<string, string> field in fields)
                    {
                        if (field.Value == null) continue;
                        if (form.Length > 0) form.Append('&');
                        form.Append(Uri.EscapeDataString(field.Key)).Append('=').Append(Uri.EscapeDataString(field.Value));
                    }
                }
                byte[] body = Encoding.UTF8.GetBytes(form.ToString());
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(ApiUrl + "/" + name);
                request.Method = "POST";
                request.Timeout = Timeout;
                request.ContentType = "application/x-www-form-urlencoded; charset=utf-8";
                request.Headers["apiKey"] = ApiKey(header) ?? string.Empty;
                request.Headers["accessToken"] = header.Token ?? string.Empty;
                request.ContentLength = body.Length;
                using (Stream stream = request.GetRequestStream())
                {
                    stream.Write(body, 0, body.Length);
                }
                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
                {
                    answer = JObject.Parse(reader.ReadToEnd());
                }
            }
            catch (Exception ex)
            {
                log.Error("[Qihoo." + name + "] - " + ex.Message);
                return Failed(ex.Message);
            }
            OperResult result = new OperResult();
            result.Rquota = answer["rquota"] != null ? (int)answer["rquota"] : 0;
            JArray failures = answer["failures"] as JArray;
            if (failures != null && failures.Count > 0)
            {
                result.Code = AGSTATUS.FAILURE_PART;
                foreach (JToken f in failures)
                {
                    OperFailure failure = new OperFailure();
                    failure.FailureCode = f["code"] != null ? (int)f["code"] : 0;
                    failure.FailureMessage = (string)f["message"];
                    failure.FailureObj = FindSent(sent, (string)f["position"]);
                    result.FailureCollection.Add(failure);
                    result.Message += (result.Message == null ? "" : "|") + failure.FailureMessage;
                }
                if (sent == null || sent.Count <= failures.Count) result.Code = AGSTATUS.ERROR;
                log.Error("[Qihoo." + name + "] - " + result.Message);
            }
            return result;
        }

        private static object FindSent(System.Collections.IList sent, string position)
        {
            if (sent == null || string.IsNullOrEmpty(position)) return null;
            System.Text.RegularExpressions.Match m = System.Text.RegularExpressions.Regex.Match(position, @"\[(\d+)\]");
            if (!m.Success) return null;
            int index = int.Parse(m.Groups[1].Value);
            return index < sent.Count ? sent[index] : null;
        }

        /// <summary>The JSON of a value, as the form fields carry lists and objects.</summary>
        protected static string Json(object value)
        {
            return value == null ? null : JsonConvert.SerializeObject(value);
        }
    }
}
