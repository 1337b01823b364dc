/*
 * Parses HTML with HtmlAgilityPack for a crawler: it reads a login form's hidden inputs and
 * code-image address, a page title, and the host names of result links. ParseLogin fills the
 * Hidden dictionary and Src, which callers read afterwards. Hidden is cleared at the start of each
 * call, while Src keeps its previous value until an image is found. The other methods are
 * independent and keep no state. Failures are logged and turned into false, null or a partial list
 * rather than thrown.
 */
using System;
using System.Collections.Generic;
using HtmlAgilityPack;

namespace RankCrawlerLibrary
{
    class HtmlParser
    {
        /**
         * 登陆页面的隐藏字段
         */
        public Dictionary<string, string> Hidden
        {
            get { return this.hidden; }
            set { this.hidden = value; }
        }

        /// <summary>
        /// Keyed by input name and filled by ParseLogin; a caller assigning Hidden replaces the
        /// whole dictionary.
        /// </summary>
        private Dictionary<string, string> hidden = new Dictionary<string, string>();

        /**
         * 验证码地址
         */
        public string Src = null;

        /**
         * @brief 解析登陆页面，获取隐藏字段，验证码字段
         * @param html 页面内容
         */
        public bool ParseLogin(string html)
        {
            bool result = false;
            try
            {
                // Clearing first means a failed parse leaves only the fields read before the
                // failure, not those of an earlier page.
                hidden.Clear();

                HtmlDocument htmlDoc = new HtmlDocument();
                htmlDoc.LoadHtml(html);
                // If no form has this id, the node is null and the next SelectNodes call throws,
                // so the method returns false; a form with no inputs makes SelectNodes return null
                // and the foreach throw in the same way.
                HtmlNode nodeAccountLogin = htmlDoc.DocumentNode.SelectSingleNode("//form[@id='accountFBean']");

                // The leading ".//" limits the XPath search to inputs inside the form node.
                HtmlNodeCollection node_col = nodeAccountLogin.SelectNodes(".//input");
                int count = 0;
                foreach (HtmlNode node in node_col)
                {
                    if (
                        node.Attributes.Contains("type") &&
                        node.Attributes["type"].Value == "hidden"
                        )
                    {
                        // A hidden input without a name or value attribute throws here and ends
                        // the parse with false.
                        string key = node.Attributes["name"].Value;
                        string value = node.Attributes["value"].Value;

                        // Repeated names keep the first value and are not counted, so count is the
                        // number of distinct hidden names.
                        if (
                            !hidden.ContainsKey(key)
                            )
                        {
                            hidden.Add(key, value);
                            count++;
                        }
                        sogou.SogouServerCrawler.log.Error(string.Format(
                            "name={0}\tvalue={1}",
                            key,
                            value
                            ));
                    }
                }

                // This searches the whole document. A missing image throws, and the method
                // returns false even if the hidden fields were read.
                HtmlNode node_src = nodeAccountLogin.SelectSingleNode("//img[@id='validateCodeImg']");
                this.Src = node_src.Attributes["src"].Value;

                // Success needs exactly three distinct hidden fields; two or four give false even
                // though Hidden and Src are filled.
                if (
                    count == 3
                    )
                    result = true;
            }
            catch (Exception e)
            {
                result = false;
                sogou.SogouServerCrawler.log.Error(e.Message, e);
            }
            return result;
        }

        /**
         * @brief 基础查找在页面中出现的标签名
         * @param html 页面内容
         * @param tagName 标签名
         * @return 返回HtmlNodeCollection类型集合
         */
        private HtmlNodeCollection GetNodeCollection(string html, string tagName)
        {
            // Stays null when LoadHtml or the query throws; SelectNodes also returns null when no
            // element matches, so callers must check for null.
            HtmlNodeCollection nodecollection = null;
            try
            {
                HtmlDocument htmlDoc = new HtmlDocument();
                htmlDoc.LoadHtml(html);
                nodecollection = htmlDoc.DocumentNode.SelectNodes("//" + tagName);
            }
            catch (Exception e)
            {
                sogou.SogouServerCrawler.log.Error(e.Message, e);
            }
            return nodecollection;
        }

        /**
         * 获取页面的title
         */
        public string GetTitle(string html)
        {
            string title = null;
            HtmlNodeCollection nodecollection = GetNodeCollection(html, "title");
            if (nodecollection != null)
            {
                // Only the first title element's inner text is used; with no title the result is
                // null.
                foreach (HtmlNode node in nodecollection)
                {
                    title = node.InnerText;
                    break;
                }
            }
            return title;
        }

        /**
         * 获取页面结果链接中的域名列表（去掉www.前缀）
         * @param html 当前页的页面内容
         */
        public List<string> GetDomains(string html)
        {
            List<string> resultlist = new List<string>();
            try
            {
                HtmlDocument htmlDoc = new HtmlDocument();
                htmlDoc.LoadHtml(html);
                // When nothing matches, SelectNodes returns null, the foreach throws, and the
                // catch returns the empty list.
                HtmlNodeCollection nodecollection = htmlDoc.DocumentNode.SelectNodes("//div/ul/li/div[@class='item-con']/a[@href]");
                foreach (HtmlNode node in nodecollection)
                {
                    string href = node.Attributes["href"].Value.Trim();
                    // The case-insensitive "http" prefix admits both http and https links;
                    // relative links are skipped.
                    if (
                        !string.IsNullOrEmpty(href) && href.ToLower().StartsWith("http")
                        )
                    {
                        href = href.TrimEnd("/".ToCharArray());
                        Uri uri = new Uri(href);
                        href = uri.Host;
                        if (
                            href.StartsWith("www.")
                            )
                            href = href.Substring(4);
                        // Duplicates are kept, one entry per matching link in page order.
                        resultlist.Add(href);
                    }
                }
            }
            catch (Exception e)
            {
                sogou.SogouServerCrawler.log.Error(e.Message, e);
            }
            return resultlist;
        }
    }
}
