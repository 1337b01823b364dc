/*
 * Serves one keyword's bid world over HTTP on a free loopback port. It answers SOAP calls for the
 * account, campaign, adgroup and keyword services, the relay's /getPreview result page and the
 * /customerInfo quota. The constructor starts the listener and a background thread running Serve,
 * then rewrites the Parts assembly's service URL settings to point here. Price is the shared
 * state: keyword reads report it, updateKeyword replaces it, and Page ranks our ad by it against
 * Rivals. Tests set Rivals and NoRankData and read PricesSent and Previews; Dispose closes the
 * listener, which ends Serve.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Newtonsoft.Json;

namespace Tests.TeltaLixBid
{
    /// <summary>
    /// A test's own listener for one bid: the Baidu keyword service (SOAP) holding the price of
    /// one keyword (鲜花 in 计划二/单元A), and the rank relay's /getPreview, which answers the result
    /// page where the ads stand by their bids: rivals at fixed prices, ours (our.com) at the price
    /// the keyword holds now, a tie going to the rival. NoRankData makes the relay answer a failure
    /// for the keyword instead of a page. The relay's /customerInfo gives the day's rank quota.
    /// </summary>
    internal sealed class BidWorld : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        public readonly string BaseUrl;
        /// <summary>
        /// Maps each rival ad's display URL to its fixed bid. It is read on every preview, so a
        /// change takes effect on the next page.
        /// </summary>
        public readonly Dictionary<string, double> Rivals = new Dictionary<string, double>();
        /// <summary>
        /// Every price an updateKeyword request carried, in the order the requests arrived.
        /// </summary>
        public readonly List<double> PricesSent = new List<double>();
        public double Price;
        public bool NoRankData;
        /// <summary>
        /// The number of /getPreview requests answered, also reported as kwUsed by /customerInfo.
        /// </summary>
        public int Previews;

        public BidWorld(double price)
        {
            Price = price;
            // Binding port 0 lets the OS choose a free port. The probe is stopped so the
            // HttpListener can take that same port.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            BaseUrl = "http://127.0.0.1:" + port + "/";
            listener.Prefixes.Add(BaseUrl);
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
            // Each of the four services' URL settings, keyed like
            // BaiduAPIV3_KeywordServiceV3_KeywordService, is set to BaseUrl plus sem/sms/v3/ and
            // the service name, so calls made with these default settings come here.
            object settings = Type.GetType("BaiduAPIV3.Properties.Settings, Parts").GetProperty("Default").GetValue(null, null);
            foreach (string service in new[] { "KeywordService", "AccountService", "CampaignService", "AdgroupService" })
            {
                ((SettingsBase)settings)["BaiduAPIV3_" + service + "V3_" + service] = BaseUrl + "sem/sms/v3/" + service;
            }
        }

        private void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext ctx;
                // GetContext throws once Dispose closes the listener, and that ends the thread.
                try { ctx = listener.GetContext(); } catch { return; }
                // The body is read before the lock is taken, so only building the answer happens
                // under it.
                string request = new StreamReader(ctx.Request.InputStream, Encoding.UTF8).ReadToEnd();
                string answer;
                // Answers are built under a lock on this instance, so Price, Previews and
                // PricesSent change only while that lock is held.
                lock (this)
                {
                    string path = ctx.Request.Url.AbsolutePath;
                    answer = path.EndsWith("/getPreview") ? Preview()
                        : path.EndsWith("/customerInfo") ? "{\"ret\":0,\"keywordQuota\":100,\"kwUsed\":" + Previews + "}"
                        : Soap(ctx.Request.Headers["SOAPAction"] ?? "", request);
                }
                byte[] bytes = Encoding.UTF8.GetBytes(answer);
                // JSON answers start with a brace; everything else is SOAP XML.
                ctx.Response.ContentType = answer.StartsWith("{") ? "application/json" : "text/xml; charset=utf-8";
                ctx.Response.ContentLength64 = bytes.Length;
                ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
                ctx.Response.Close();
            }
        }

        private string Soap(string action, string request)
        {
            string op = action.Trim('"');
            // The operation is the text after the last slash of the unquoted SOAPAction, so
            // "svc/updateKeyword" gives updateKeyword.
            op = op.Substring(op.LastIndexOf('/') + 1);
            string price = Price.ToString(CultureInfo.InvariantCulture);
            string body;
            switch (op)
            {
                case "getAccountInfo":
                    body = "<accountInfoType xmlns=\"\"><userid>99</userid><balance>10.5</balance><openDomains>our.com</openDomains></accountInfoType>";
                    break;
                case "getAllCampaign":
                    body = "<campaignTypes xmlns=\"\"><campaignId>2</campaignId><campaignName>计划二</campaignName></campaignTypes>";
                    break;
                case "getAdgroupByCampaignId":
                    body = "<campaignAdgroups xmlns=\"\"><campaignId>2</campaignId><adgroupTypes><adgroupId>20</adgroupId><campaignId>2</campaignId><adgroupName>单元A</adgroupName></adgroupTypes></campaignAdgroups>";
                    break;
                case "getKeywordByAdgroupId":
                    body = "<groupKeywords xmlns=\"\"><adgroupId>20</adgroupId><keywordTypes><keywordId>200</keywordId><adgroupId>20</adgroupId><keyword>鲜花</keyword><price>" + price + "</price></keywordTypes></groupKeywords>";
                    break;
                case "getKeywordByKeywordId":
                    body = "<keywordTypes xmlns=\"\"><keywordId>200</keywordId><adgroupId>20</adgroupId><keyword>鲜花</keyword><price>" + price + "</price><status>41</status></keywordTypes>";
                    break;
                case "updateKeyword":
                    // The first price element in the request becomes the new Price, so later
                    // keyword reads and previews use it. It is parsed with the invariant culture,
                    // the same culture used to format it.
                    Price = double.Parse(Regex.Match(request, "<price[^>]*>([^<]*)</price>").Groups[1].Value, CultureInfo.InvariantCulture);
                    PricesSent.Add(Price);
                    body = "<keywordTypes xmlns=\"\"><keywordId>200</keywordId><price>" + Price.ToString(CultureInfo.InvariantCulture) + "</price></keywordTypes>";
                    break;
                default:
                    // Any other operation gets a SOAP fault.
                    return "<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body><soap:Fault><faultcode>soap:Server</faultcode><faultstring>no such operation</faultstring></soap:Fault></soap:Body></soap:Envelope>";
            }
            // Every handled operation gets a success header, with its body wrapped in an element
            // named after the operation plus Response.
            return "<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\">"
                + "<soap:Header><ResHeader xmlns=\"http://api.baidu.com/sem/common/v2\"><desc xmlns=\"\">success</desc><quota xmlns=\"\">1</quota><rquota xmlns=\"\">500</rquota><status xmlns=\"\">0</status></ResHeader></soap:Header>"
                + "<soap:Body><" + op + "Response xmlns=\"https://api.baidu.com/sem/sms/v3\">" + body + "</" + op + "Response></soap:Body></soap:Envelope>";
        }

        private string Preview()
        {
            Previews++;
            string failures = "[]";
            string data = "[]";
            if (NoRankData)
            {
                // A failure at the first keyword position, with no preview data.
                failures = "[{\"code\":901,\"message\":\"no preview\",\"position\":\"_sys.getPreviewRequest[keywords[0]]\",\"content\":\"no preview\"}]";
            }
            else
            {
                // The page is gzipped, base64-encoded and embedded as a JSON string inside
                // previewInfos.
                data = "[{\"previewInfos\":[{\"keyword\":\"鲜花\",\"data\":" + JsonConvert.ToString(Zip(Page())) + "}]}]";
            }
            string msg = "{\"header\":{\"desc\":\"success\",\"oprs\":1,\"succ\":1,\"oprtime\":0,\"quota\":1,\"rquota\":99,\"status\":0,\"failures\":" + failures + "},\"body\":{\"data\":" + data + "}}";
            // msg is itself JSON encoded again as a string value, so a reader must parse it twice.
            return "{\"ret\":200,\"msg\":" + JsonConvert.ToString(msg) + "}";
        }

        /// <summary>The result page: the left ads in the order of their bids.</summary>
        private string Page()
        {
            List<KeyValuePair<string, double>> ads = new List<KeyValuePair<string, double>>(Rivals);
            // Our ad ranks at Price minus 0.001 so that an equal rival bid wins. With a rival at
            // 2.1 and Price 2.1, ours sorts at 2.099 and comes second.
            ads.Add(new KeyValuePair<string, double>("www.our.com", Price - 0.001));
            // Sorted by bid, highest first; the div ids start at 3001 and rise in that order.
            ads.Sort((a, b) => b.Value.CompareTo(a.Value));
            StringBuilder left = new StringBuilder();
            int id = 3001;
            foreach (KeyValuePair<string, double> ad in ads)
            {
                left.Append("<div id=\"" + id++ + "\"><h3><a href=\"http://www.baidu.com/baidu.php?url=a\"><em>鲜花</em>速递</a></h3>"
                    + "<div class=\"ec_desc\">低价 <em>鲜花</em> 速递</div><span class=\"ec_url\">" + ad.Key + " 2015-06</span></div>");
            }
            return "<html><head><meta http-equiv=\"Content-Type\" content=\"text/html; charset=utf-8\"></head><body>"
                + "<div id=\"content_left\">" + left + "</div><div id=\"content_right\"></div></body></html>";
        }

        private static string Zip(string text)
        {
            MemoryStream ms = new MemoryStream();
            // The gzip stream must be disposed before ToArray, since disposing writes the
            // remaining compressed data and the trailer.
            using (GZipStream gz = new GZipStream(ms, CompressionMode.Compress))
            {
                byte[] bytes = Encoding.UTF8.GetBytes(text);
                gz.Write(bytes, 0, bytes.Length);
            }
            return Convert.ToBase64String(ms.ToArray());
        }

        public void Dispose()
        {
            listener.Close();
        }
    }
}
