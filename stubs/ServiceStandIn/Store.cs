// Stand-in for the remote services (see Program.cs): its data. standin-data.xml holds the ad accounts
// (Account, se = 1 Baidu, 3 Sogou, 10 360) with their plans (Campaign), units (Adgroup), keywords
// (Keyword, with daily Stat per device) and creatives (Creative), named with the Baidu API's field
// names; the rivals bidding on the same keywords (Rival), the natural results (Site), the crawl regions
// and the published version. The calls that change things write the file back. Not the services' code.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace ServiceStandIn
{
    public class Store
    {
        private readonly string file;
        private readonly XDocument document;
        private readonly Dictionary<string, byte[]> files = new Dictionary<string, byte[]>();

        /// <summary>Held by every handler while it reads or changes the data.</summary>
        public readonly object Lock = new object();

        /// <summary>Fields that hold lists: "a|b" in the data file, repeated elements on the wire.</summary>
        public static readonly string[] ListFields = { "regionTarget", "negativeWords", "exactNegativeWords", "excludeIp", "openDomains" };

        public Store(string file)
        {
            this.file = file;
            document = XDocument.Load(file);
        }

        public XElement Root
        {
            get { return document.Root; }
        }

        public void Save()
        {
            document.Save(file);
        }

        /// <summary>A new object id (the data's nextId, counted up).</summary>
        public long NewId()
        {
            long id = long.Parse(Root.Attribute("nextId").Value);
            Root.SetAttributeValue("nextId", id + 1);
            return id;
        }

        public IEnumerable<XElement> Accounts(int se)
        {
            return Root.Elements("Account").Where(a => Int(a, "se") == se);
        }

        /// <summary>The account of that engine and user name, or null.</summary>
        public XElement Account(int se, string username)
        {
            return Accounts(se).FirstOrDefault(a => Attr(a, "username") == username);
        }

        public void PutFile(string name, byte[] bytes)
        {
            lock (files) files[name] = bytes;
        }

        public byte[] GetFile(string name)
        {
            byte[] bytes;
            lock (files) return files.TryGetValue(name, out bytes) ? bytes : null;
        }

        #region objects of an account

        public static IEnumerable<XElement> Campaigns(XElement account)
        {
            return account.Elements("Campaign");
        }

        public static IEnumerable<XElement> Adgroups(XElement account)
        {
            return account.Elements("Campaign").Elements("Adgroup");
        }

        public static IEnumerable<XElement> Keywords(XElement account)
        {
            return Adgroups(account).Elements("Keyword");
        }

        public static IEnumerable<XElement> Creatives(XElement account)
        {
            return Adgroups(account).Elements("Creative");
        }

        public static XElement ById(IEnumerable<XElement> items, string idField, string id)
        {
            return items.FirstOrDefault(e => Attr(e, idField) == id);
        }

        public static string Attr(XElement e, string name, string fallback = "")
        {
            XAttribute a = e.Attribute(name);
            return a != null ? a.Value : fallback;
        }

        public static int Int(XElement e, string name)
        {
            int value;
            return int.TryParse(Attr(e, name), out value) ? value : 0;
        }

        public static double Num(XElement e, string name)
        {
            double value;
            return double.TryParse(Attr(e, name), NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? value : 0;
        }

        public static bool Paused(XElement e)
        {
            return Attr(e, "pause") == "true";
        }

        #endregion

        #region the ads of a keyword

        /// <summary>
        /// The ads shown for a search: each account of the engine whose live keyword of that text
        /// bids (its price, else its unit's maxPrice; on mobile times its plan's priceRatio), with
        /// its unit's first live creative, and the rivals bidding on the text; the highest bid first.
        /// </summary>
        public List<Ad> Ads(string keyword, int se, bool mobile)
        {
            List<Ad> ads = new List<Ad>();
            string text = keyword.Trim();
            foreach (XElement account in Accounts(se))
            {
                Ad best = null;
                foreach (XElement kw in Keywords(account).Where(k => Attr(k, "keyword") == text && !Paused(k)))
                {
                    XElement adgroup = kw.Parent, campaign = adgroup.Parent;
                    XElement creative = adgroup.Elements("Creative").FirstOrDefault(c => !Paused(c));
                    if (Paused(adgroup) || Paused(campaign) || creative == null) continue;
                    double bid = Num(kw, "price") > 0 ? Num(kw, "price") : Num(adgroup, "maxPrice");
                    if (mobile && Num(campaign, "priceRatio") > 0) bid *= Num(campaign, "priceRatio");
                    if (best != null && best.Bid >= bid) continue;
                    best = new Ad
                    {
                        Bid = bid,
                        Title = Fill(Attr(creative, "title"), text),
                        Description = Fill(Attr(creative, "description1") + Attr(creative, "description2"), text),
                        ShownUrl = Attr(creative, mobile ? "mobileDisplayUrl" : "pcDisplayUrl"),
                        Url = Attr(kw, mobile ? "mobileDestinationUrl" : "pcDestinationUrl"),
                    };
                    if (best.ShownUrl.Length == 0) best.ShownUrl = Attr(creative, "pcDisplayUrl");
                }
                if (best != null) ads.Add(best);
            }
            foreach (XElement rival in Root.Elements("Rival").Where(r => Attr(r, "keyword") == text && (r.Attribute("se") == null || Int(r, "se") == se)))
            {
                ads.Add(new Ad
                {
                    Bid = mobile && rival.Attribute("mobilePrice") != null ? Num(rival, "mobilePrice") : Num(rival, "price"),
                    Title = Fill(Attr(rival, "title"), text),
                    Description = Fill(Attr(rival, "description"), text),
                    ShownUrl = Attr(rival, "domain"),
                    Url = "http://" + Attr(rival, "domain") + "/",
                });
            }
            return ads.OrderByDescending(a => a.Bid).ToList();
        }

        /// <summary>The natural results: every Site, its title and text with the keyword filled in.</summary>
        public List<Ad> Sites(string keyword)
        {
            return Root.Elements("Site").Select(s => new Ad
            {
                Title = Fill(Attr(s, "title"), keyword),
                Description = Fill(Attr(s, "description"), keyword),
                ShownUrl = Attr(s, "domain") + "/",
                Url = "http://" + Attr(s, "domain") + "/",
            }).ToList();
        }

        /// <summary>A creative's wildcard {default text} shows the searched keyword.</summary>
        private static string Fill(string text, string keyword)
        {
            return System.Text.RegularExpressions.Regex.Replace(text, @"\{[^}]*\}", keyword);
        }

        #endregion
    }

    /// <summary>One entry of a result page.</summary>
    public class Ad
    {
        public double Bid;
        public string Title;
        public string Description;
        public string ShownUrl;
        public string Url;
    }
}
