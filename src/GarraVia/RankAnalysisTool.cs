/*
 * Static helpers that read the RecordItems of a keyword's PageRecords, stored in dictionaries
 * keyed by page number. They answer domain questions: whether a domain holds organic (Seopos > 0)
 * or SEM (SemPos > 0) slots, how many left and right SEM items a page has, which URL holds
 * position one, and formatted rank text. All domain matching goes through CLFunction.CheckWebSite,
 * except IsBelongDomain, which does its own substring test. The two-argument BelongDomainYn reads
 * the shared static case-sensitivity flag. When a page is missing or its item array is null, the
 * dictionary-based helpers return 0, false or "无" rather than throwing.
 */
using System;
using System.Collections.Generic;
using GarraVia.Entity;
using NorraTor.Function;

namespace GarraVia
{
    public class RankAnalysisTool
    {
        /// <summary>
        /// This is process-wide static state. Setting IsUrlCaseSensitive changes every later call
        /// to the two-argument BelongDomainYn, from every caller.
        /// </summary>
        private static bool isUrlCaseSensitive = false;
        public static bool IsUrlCaseSensitive
        {
            get { return RankAnalysisTool.isUrlCaseSensitive; }
            set { RankAnalysisTool.isUrlCaseSensitive = value; }
        }
       
        /// <summary>
        /// First checks site against the full domain. If IsSubDomain reports more than one dot,
        /// that result is replaced by a check against the domain with its first label removed.
        /// Example: "a.b.com" has its first dot at index 1, so Substring(2) gives "b.com". A
        /// subdomain query therefore matches any site under the parent.
        /// </summary>
        public static bool BelongDomainYn(string domain, string site)
        {
            bool belongYn = CLFunction.CheckWebSite(site, domain, isUrlCaseSensitive);
            if (IsSubDomain(domain))
            {
                String mainDomain = domain.Substring(domain.IndexOf('.') + 1);
                belongYn = CLFunction.CheckWebSite(site, mainDomain,isUrlCaseSensitive);
            }
            return belongYn;    
        }

        /// <summary>
        /// This overload does no subdomain stripping and uses the caller's case flag instead of the
        /// static one.
        /// </summary>
        public static bool BelongDomainYn(string domain, string site,bool isCaseSensitive)
        {
            return CLFunction.CheckWebSite(site, domain,isCaseSensitive); 
        }
        
        
        private static bool IsSubDomain(string domain)
        {
            int dotCnt = 0;

            for (int i = 0, length = domain.Length; i < length; i++)
            {
                if (domain[i] == '.')
                    dotCnt++;
            }

            return dotCnt>1;
        }


        public static bool IsBelongDomain(String domain, String site)
        {
            if (String.IsNullOrEmpty(domain))
                return false;
            if (String.IsNullOrEmpty(site))
                return false;
            string siteDomain = ("." + site.ToLower().Trim());
            string queryDomain = ("." + domain.ToLower().Trim());
            return siteDomain.Contains(queryDomain);
        }

        /// <summary>
        /// Counts the organic items on one page whose URL belongs to the domain, using the
        /// subdomain-aware BelongDomainYn. Returns 0 when the page key is absent.
        /// </summary>
        public static int GetDomainSeoCnt(KeywordRecord keywordRecord, int page, string domain)
        {
            Dictionary<int, PageRecord> pageRecordDic = keywordRecord.PageRecordInfoDic;
            if (!pageRecordDic.ContainsKey(page))
                return 0;

            int cnt = 0;
            PageRecord pageRecord = pageRecordDic[page];
            RecordItem[] recordItemArray = pageRecord.RecordItems;
            if (recordItemArray != null)
            {
                for (int i = 0; i < recordItemArray.Length; i++)
                {
                    RecordItem recordItem = recordItemArray[i];
                    // Seopos is tested first, so CheckWebSite is only called for organic items.
                    if (recordItem.Seopos > 0 && BelongDomainYn(domain, recordItem.Url))
                        cnt++;
                }
            }

            return cnt;
        }

        /// <summary>
        /// Applies the same filter as GetDomainSeoCnt but stops at the first match instead of
        /// counting.
        /// </summary>
        public static bool HaveDomainSeoYn(KeywordRecord keywordRecord, int page, string domain)
        {
            Dictionary<int, PageRecord> pageRecordDic = keywordRecord.PageRecordInfoDic;
            if(!pageRecordDic.ContainsKey(page))
                return false;

            bool yn = false;

            PageRecord pageRecord = pageRecordDic[page];
            RecordItem[] recordItemArray = pageRecord.RecordItems;
            if (recordItemArray != null)
            {
                for (int i = 0; i < recordItemArray.Length; i++)
                {
                    RecordItem recordItem = recordItemArray[i];
                    if (recordItem.Seopos > 0 && BelongDomainYn(domain, recordItem.Url))
                    {
                        yn = true;
                        break;
                    }
                }
            }

            return yn;
        }

        /// <summary>
        /// True when any SEM item on the page belongs to the domain. Unlike the organic helpers,
        /// this one runs the domain check before the position check. The pageRecord argument is
        /// dereferenced without a null test.
        /// </summary>
        public static bool PageBelongDomainYn(PageRecord pageRecord,string domain)
        {
            bool yn = false;

            RecordItem[] recordItemArray = pageRecord.RecordItems;
            if (recordItemArray != null)
            {
                for(int i=0;i<recordItemArray.Length;i++)
                {
                    RecordItem recordItem = recordItemArray[i];
                    string url = recordItem.Url;
                    if (BelongDomainYn(domain, url) && recordItem.SemPos>0)
                    {
                        yn = true;
                        break;
                    }
                }
            }

            return yn;
        }

        /// <summary>
        /// Counts SEM items in the left column. It does the same work as getLeftSEMCnt but takes a
        /// PageRecord directly.
        /// </summary>
        public static int GetLeftSemCnt(PageRecord pageRecord)
        {
            int cnt = 0;
            RecordItem[] recordItemArray = pageRecord.RecordItems;
            if (recordItemArray != null)
            {
                for (int i = 0; i < recordItemArray.Length; i++)
                {
                    RecordItem recordItem = recordItemArray[i];
                    if (recordItem.SemPos>0 && recordItem.IsLeft)
                        cnt++;
                }
            }

            return cnt;
        }

        /// <summary>
        /// Counts SEM items in both columns, so the result equals GetLeftSemCnt plus the
        /// right-column count from getRightSEMCnt.
        /// </summary>
        public static int GetTotalSemCnt(PageRecord pageRecord)
        {
            int cnt = 0;
            RecordItem[] recordItemArray = pageRecord.RecordItems;
            if (recordItemArray != null)
            {
                for (int i = 0; i < recordItemArray.Length; i++)
                {
                    RecordItem recordItem = recordItemArray[i];
                    if (recordItem.SemPos>0)
                        cnt++;
                }
            }

            return cnt;
        }

        /// <summary>
        /// Returns a fixed label for each of the three engine values handled; any other enum value
        /// returns null.
        /// </summary>
        public static string getSearchEnginName(SearchEngine searchEngine)
        {
            string name = null;
            switch (searchEngine)
            {
                case SearchEngine.BAIDU:
                    name = "百度";
                    break;
                case SearchEngine.GOOGLE:
                    name = "谷歌";
                    break;
                case SearchEngine.SOGOU:
                    name = "搜狗";
                    break;
            }

            return name;
        }

        /// <summary>
        /// Returns the first SEM item, in array order, whose URL belongs to the domain. Returns
        /// null if there is no match, if pageRecord is null, or if an exception occurs; exceptions
        /// are logged and not rethrown.
        /// </summary>
        public static RecordItem get1stSemDomainRecordItem(string domain, PageRecord pageRecord)
        {
            RecordItem firstRecordItem = null;
            try
            {
                if (pageRecord != null)
                {
                    RecordItem[] recordItemArray = pageRecord.RecordItems;
                    if (recordItemArray != null)
                    {
                        for (int i = 0; i < recordItemArray.Length; i++)
                        {
                            RecordItem recordItem = recordItemArray[i];
                            if (BelongDomainYn(domain, recordItem.Url) && recordItem.SemPos > 0)
                            {
                                firstRecordItem = recordItem;
                                break;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex.Message, ex);
            }

            return firstRecordItem;
        }

        /// <summary>
        /// Returns a fixed label for each of the five agent values handled; any other value returns
        /// null.
        /// </summary>
        public static string getAgentName(Agent agent)
        {
            string name = null;
            
            switch (agent)
            {
                case Agent.LOCAL:
                    name = "本地";
                    break;
                case Agent.BEIJING:
                    name = "北京";
                    break;
                case Agent.GUANGZHOU:
                    name = "广东";
                    break;
                case Agent.SHANGHAI:
                    name = "上海";
                    break;
                case Agent.OTHER:
                    name = "其他";
                    break;
            }

            return name;
        }

        /// <summary>
        /// Finds the URL of the item with Seopos exactly 1. Returns "无" when the page is missing,
        /// its array is null, or no item holds that position.
        /// </summary>
        public static string get1stSEOURL(Dictionary<int, PageRecord> pageDic, int page)
        {
            if (!pageDic.ContainsKey(page) || pageDic[page].RecordItems == null)
                return "无";

            RecordItem[] recordItems = pageDic[page].RecordItems;
            string seoUrl = "无";
            for (int i = 0; i < recordItems.Length; i++)
            {
                RecordItem recordItem = recordItems[i];
                if (recordItem.Seopos == 1)
                {
                    seoUrl = recordItem.Url;
                    break;
                }
            }
            return seoUrl;
        }
        
        /// <summary>
        /// Looks for the left-column item whose SemPos is exactly 1, and falls back to "无" the same
        /// way as get1stSEOURL.
        /// </summary>
        public static string getLeft1stSEMURL(Dictionary<int,PageRecord> pageDic,int page)
        {
            if (!pageDic.ContainsKey(page) || pageDic[page].RecordItems == null)
                return "无";

            RecordItem[] recordItems = pageDic[page].RecordItems;
            string url = "无";

            for (int i = 0; i < recordItems.Length; i++)
            {
                RecordItem recordItem = recordItems[i];
                if (recordItem.IsLeft && recordItem.SemPos == 1)
                {
                    url = recordItem.Url;
                    break;
                }
            }
            return url;
        }

        /// <summary>
        /// Right-column SemPos values are treated as continuing the numbering after the left
        /// column. So the first right item is the one whose SemPos equals the left count plus 1.
        /// Example: with 3 left ads, the right item with SemPos 4 is returned.
        /// </summary>
        public static string getRight1stSEMURL(Dictionary<int, PageRecord> pageDic, int page)
        {
            if (!pageDic.ContainsKey(page) || pageDic[page].RecordItems == null)
                return "无";

            RecordItem[] recordItems = pageDic[page].RecordItems;

            string url = "无";
            int leftSemCnt = 0;

            for (int i = 0; i < recordItems.Length; i++)
            {
                RecordItem recordItem = recordItems[i];
                if (recordItem.IsLeft && recordItem.SemPos > 0)
                    leftSemCnt++;
            }

            // This pass needs the finished left count, so it must run after the first loop.
            for (int i = 0; i < recordItems.Length; i++)
            {
                RecordItem recordItem = recordItems[i];
                if (!recordItem.IsLeft && recordItem.SemPos > 0 && recordItem.SemPos-leftSemCnt == 1)
                {
                    url = recordItem.Url;
                    break;
                }
            }
            return url;
        }

        /// <summary>
        /// The own domain is always placed at index 0, followed by the competitors in their stored
        /// order. A null competitor list adds nothing.
        /// </summary>
        public static List<String> getAllDomains(KeywordRecord keywordRecord)
        {
            List<String> domainList = new List<string>();
            String ourDomain = keywordRecord.OurDomain;
            List<String> competitorList = keywordRecord.CompetitorDomainList;

            domainList.Add(ourDomain);
            if (competitorList != null)
            {
                domainList.AddRange(competitorList);
            }

            return domainList;
        }

        /// <summary>
        /// Appends " {page}页{左|右}{rank}" for each SEM item on the page that belongs to the domain.
        /// Left items use SemPos as the rank; right items use SemPos minus the page's left SEM
        /// count. Example: page 1 with 2 left ads and a right item at SemPos 3 gives " 1页右1".
        /// </summary>
        public static string getDomainSEMRankInfo_string(Dictionary<int,PageRecord> pageDic,int pageNo,string domain)
        {
            if (!pageDic.ContainsKey(pageNo) || pageDic[pageNo].RecordItems == null)
                return "无";

            string info = string.Empty;

            RecordItem[] recordItems = pageDic[pageNo].RecordItems;
            for (int i = 0; i < recordItems.Length; i++)
            {
                RecordItem recordItem = recordItems[i];
                string url = recordItem.Url;
                // This uses the lowercase belongDomainYn, which does no subdomain stripping and
                // passes no case flag.
                if (belongDomainYn(domain, url))
                {
                    if (recordItem.SemPos > 0)
                        info = info + " " + pageNo + "页" + (recordItem.IsLeft?"左":"右") + 
                            (recordItem.IsLeft ? recordItem.SemPos:recordItem.SemPos- getLeftSEMCnt(pageDic,pageNo));
                }
            }

            // When nothing matched, the empty string is replaced with "无", so callers always get
            // non-empty text.
            if (info == string.Empty)
                info = "无";

            return info;
        }

        /// <summary>
        /// Differs from BelongDomainYn: it calls CheckWebSite with no case flag and matches only
        /// the exact domain given.
        /// </summary>
        public static bool belongDomainYn(string domain,string url)
        {
            return CLFunction.CheckWebSite(url, domain);
        }

        /// <summary>
        /// A dictionary-keyed version of GetLeftSemCnt that returns 0 when the page key or its item
        /// array is missing.
        /// </summary>
        public static int getLeftSEMCnt(Dictionary<int, PageRecord> pageDic, int pageNo)
        {
            if (!pageDic.ContainsKey(pageNo) || pageDic[pageNo].RecordItems == null)
                return 0;

            int cnt = 0;
            RecordItem[] recordItems = pageDic[pageNo].RecordItems;

            for (int i = 0; i < recordItems.Length; i++)
            {
                RecordItem recordItem = recordItems[i];
                if (recordItem.IsLeft && recordItem.SemPos>0)
                    cnt++;
            }

            return cnt;
        }

        /// <summary>
        /// Appends " {page}页{Seopos}" for each organic item that belongs to the domain. Example:
        /// Seopos 5 on page 2 gives " 2页5". Returns "无" when nothing is found.
        /// </summary>
        public static string getDomainSEORankInfo_string(Dictionary<int, PageRecord> pageDic, int pageNo, string domain)
        {
            if (!pageDic.ContainsKey(pageNo) || pageDic[pageNo].RecordItems == null)
                return "无";

            string info = string.Empty;

            RecordItem[] recordItems = pageDic[pageNo].RecordItems;
            for (int i = 0; i < recordItems.Length; i++)
            {
                RecordItem recordItem = recordItems[i];
                string url = recordItem.Url;
                if (belongDomainYn(domain, url))
                {
                    if (recordItem.Seopos > 0)
                        info = info + " " + pageNo + "页" + (recordItem.Seopos);
                }
            }

            if (info == string.Empty)
                info = "无";

            return info;
        }

        /// <summary>
        /// Counts SEM items outside the left column, with the same missing-page handling as
        /// getLeftSEMCnt.
        /// </summary>
        public static int getRightSEMCnt(Dictionary<int, PageRecord> pageDic, int page)
        {
            if (!pageDic.ContainsKey(page) || pageDic[page].RecordItems == null)
                return 0;

            int cnt = 0;
            RecordItem[] recordItems = pageDic[page].RecordItems;

            for (int i = 0; i < recordItems.Length; i++)
            {
                RecordItem recordItem = recordItems[i];
                if (!recordItem.IsLeft && recordItem.SemPos>0)
                    cnt++;
            }

            return cnt;
        }
    }
}
