using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using HtmlAgilityPack;
using CrawlerLibrary.Entity;
using CrawlerLibrary.Interface;

namespace CrawlerLibrary.Common
{
    /// <summary>
    /// Fetches a result page over HTTP and reads it. Each engine names its result page's parts:
    /// the container that marks a result page, the ads above the natural results (the left
    /// column), the natural results, and the ads in the right column (at the bottom on mobile
    /// pages). An entry's title is its first h3 (else its first link), its address the text of its
    /// first element whose class names a url (else the link's href), its idea the text of its
    /// first element whose class names an abstract or a description, and its red words the em
    /// elements in it.
    /// </summary>
    public abstract class BaseCrawler : ICrawler
    {
        /// <summary>
        /// Shown by the engines instead of a result page when they take the requests for a robot.
        /// </summary>
        public const string SealedMsg = "访问过于频繁，需要输入验证码";
        public const string ParseErrorMsg = "解析网页出错，不是搜索结果页";

        private static readonly string[] sealedMarks = new string[] { "您的访问出错了", "请您输入验证码", "请输入验证码" };

        /// <summary>
        /// Cookies kept for CrawlWithCookie, for all engines (each cookie keeps to its host).
        /// </summary>
        private static readonly CookieContainer cookies = new CookieContainer();

        /// <summary>
        /// The app setting named key (the engines' hosts are settings), else byDefault.
        /// </summary>
        protected static string AppSetting(string key, string byDefault)
        {
            return ConfigurationManager.AppSettings[key] ?? byDefault;
        }

        protected abstract string GetUrl(Keyword kw, int page);
        protected abstract string ResultPageXPath { get; }
        protected abstract string LeftAdsXPath { get; }
        protected abstract string OrganicXPath { get; }
        protected abstract string RightAdsXPath { get; }

        protected virtual string UserAgent
        {
            get { return "Mozilla/5.0 (Windows NT 6.1; WOW64; Trident/7.0; rv:11.0) like Gecko"; }
        }

        public string Crawl(Keyword kw)
        {
            return Crawl(kw, 1);
        }

        public string Crawl(Keyword kw, int page)
        {
            return Get(GetUrl(kw, page), kw.MyProxy, null);
        }

        public string CrawlWithCookie(Keyword kw, int page)
        {
            return Get(GetUrl(kw, page), kw.MyProxy, cookies);
        }

        private string Get(string url, ProxySetting proxy, CookieContainer cookieContainer)
        {
            HttpWebRequest req = (HttpWebRequest)WebRequest.Create(url);
            req.Method = "GET";
            req.UserAgent = UserAgent;
            req.Accept = "text/html,application/xhtml+xml,*/*";
            req.Headers.Add("Accept-Language", "zh-CN");
            req.AutomaticDecompression = DecompressionMethods.GZip | DecompressionMethods.Deflate;
            req.Timeout = 30000;
            req.CookieContainer = cookieContainer;
            if (proxy != null && !string.IsNullOrEmpty(proxy.Address))
            {
                WebProxy webProxy = new WebProxy(proxy.Address, proxy.Port);
                if (!string.IsNullOrEmpty(proxy.UserName))
                    webProxy.Credentials = new NetworkCredential(proxy.UserName, proxy.Password);
                req.Proxy = webProxy;
            }
            using (HttpWebResponse res = (HttpWebResponse)req.GetResponse())
            {
                Encoding encoding = Encoding.UTF8;
                if (!string.IsNullOrEmpty(res.CharacterSet))
                {
                    try { encoding = Encoding.GetEncoding(res.CharacterSet); }
                    catch (ArgumentException) { }
                }
                using (StreamReader reader = new StreamReader(res.GetResponseStream(), encoding))
                {
                    return reader.ReadToEnd();
                }
            }
        }

        /// <summary>
        /// Reads the entries of a result page. A page the engine shows instead of results, or one
        /// without the result container, throws; a result page without entries gives an empty
        /// set.
        /// </summary>
        public KeywordResult Parse(string html)
        {
            if (string.IsNullOrEmpty(html))
                throw new Exception(ParseErrorMsg);
            foreach (string mark in sealedMarks)
            {
                if (html.Contains(mark))
                    throw new Exception(SealedMsg);
            }

            HtmlDocument doc = new HtmlDocument();
            doc.LoadHtml(html);
            if (doc.DocumentNode.SelectSingleNode(ResultPageXPath) == null)
                throw new Exception(ParseErrorMsg);

            KeywordResult result = new KeywordResult();
            int position = 0, semPos = 0, seoPos = 0;
            foreach (HtmlNode node in Select(doc, LeftAdsXPath))
                result.RankInfoSet.Add(ReadEntry(node, ++position, ++semPos, -1, 1));
            foreach (HtmlNode node in Select(doc, OrganicXPath))
                result.RankInfoSet.Add(ReadEntry(node, ++position, -1, ++seoPos, 1));
            foreach (HtmlNode node in Select(doc, RightAdsXPath))
                result.RankInfoSet.Add(ReadEntry(node, ++position, ++semPos, -1, 0));
            return result;
        }

        private static IEnumerable<HtmlNode> Select(HtmlDocument doc, string xpath)
        {
            HtmlNodeCollection nodes = string.IsNullOrEmpty(xpath) ? null : doc.DocumentNode.SelectNodes(xpath);
            return nodes == null ? (IEnumerable<HtmlNode>)new HtmlNode[0] : nodes;
        }

        private static RankInfo ReadEntry(HtmlNode node, int position, int semPos, int seoPos, int isLeft)
        {
            RankInfo info = new RankInfo();
            info.position = position;
            info.semPos = semPos;
            info.seoPos = seoPos;
            info.isLeft = isLeft;

            HtmlNode link = node.SelectSingleNode(".//a[@href]");
            HtmlNode title = node.SelectSingleNode(".//h3") ?? link;
            if (title != null)
                info.Title = Text(title);

            HtmlNode url = node.SelectSingleNode(".//*[contains(@class,'url')]");
            string address = url != null ? Text(url) : (link != null ? link.GetAttributeValue("href", "") : "");
            // A shown address may be cut ("www.a.com/b...") or followed by a date.
            string[] parts = address.Split(new char[] { ' ', '\u00a0' }, StringSplitOptions.RemoveEmptyEntries);
            info.url = parts.Length > 0 ? parts[0].TrimEnd('.') : string.Empty;
            info.webName = Regex.Replace(info.url, "^[a-zA-Z]+://", "").Split('/')[0];

            HtmlNode idea = node.SelectSingleNode(".//*[contains(@class,'abstract') or contains(@class,'desc')]");
            if (idea != null)
                info.Idea = Text(idea);

            HtmlNodeCollection ems = node.SelectNodes(".//em");
            if (ems != null)
            {
                foreach (HtmlNode em in ems)
                {
                    string word = Text(em);
                    if (word.Length > 0 && !info.RedWords.Contains(word))
                        info.RedWords.Add(word);
                }
            }
            return info;
        }

        private static string Text(HtmlNode node)
        {
            return Regex.Replace(HtmlEntity.DeEntitize(node.InnerText), @"\s+", " ").Trim();
        }
    }
}
