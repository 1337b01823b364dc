/*
 * Parses an HTML page with HtmlAgilityPack, collecting hidden input name/value pairs into Hidden
 * and the src of the validateCodeImg image into Src. Parse returns true only when exactly three
 * distinct hidden names were stored. Any exception, such as a missing form, image or attribute, is
 * logged and makes the result false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.ExceptionServices;
using RankCrawlerLibrary.sogou;

namespace NorraTor.DataController.SogouAjax
{
    internal class SogouParser
    {
        public Dictionary<string, string> Hidden
        {
            get { return hidden; }
            set { hidden = value; }
        }

        /// <summary>
        /// 获取验证码URL
        /// </summary>
        public string Src = null;

        private Dictionary<string, string> hidden = new Dictionary<string, string>();

        public bool Parse(string html)
        {
            bool res = false;
            try
            {
                // Hidden is cleared at each call, but Src is not, so a parse that throws before
                // reaching the image leaves the previous Src in place.
                hidden.Clear();
                HtmlAgilityPack.HtmlDocument doc = new HtmlAgilityPack.HtmlDocument();
                doc.LoadHtml(html);

                HtmlAgilityPack.HtmlNode form = doc.DocumentNode.SelectSingleNode("//form[@id='accountFBean']");
                // get input list
                HtmlAgilityPack.HtmlNodeCollection hiddenlist = form.SelectNodes("//input");
                int i = 0;
                foreach (HtmlAgilityPack.HtmlNode input in hiddenlist)
                {
                    if (input.Attributes.Contains("type")
                        && input.Attributes["type"].Value == "hidden")
                    {
                        string name = input.Attributes["name"].Value;
                        string value = input.Attributes["value"].Value;

                        // A repeated name keeps its first value and does not add to the count
                        // checked below.
                        if (!hidden.ContainsKey(name))
                        {
                            hidden.Add(name, value);
                            i++;
                        }
                        SogouServerCrawler.log.Error(string.Format("name={0}\tvalue={1}", name, value));
                    }
                }

                // get captcha url
                HtmlAgilityPack.HtmlNode captcha = form.SelectSingleNode("//img[@id='validateCodeImg']");
                Src = captcha.Attributes["src"].Value;
                // For example, three distinct hidden names give true, while two, or four, give
                // false, even though Src has already been set.
                if (i == 3)

                    res = true;
                else
                    res = false;
            }
            catch (Exception ex)
            {
                res = false;
                SogouServerCrawler.log.Error(ex.Message, ex);
            }
            return res;
        }


    }
}
