/*
 * Holds the input and state for monitoring one keyword, and defines the bid strategies attached to
 * bidding records. KeywordRecord is a property bag with defaults: READY status, Side.All, zero
 * pages, and empty page and message maps. BidRuleKeywordRecord adds account, bid and rank fields
 * plus a BaseBidStrategy reference. Each concrete strategy sets Type in its constructor, which
 * selects the BidStrategyName label. Each one also implements StrategyInfo as a display summary
 * and GetXml as an XML document under an SEMSettings root whose children carry a single Value
 * attribute.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using GarraVia.Entity;

namespace GarraVia.Entity
{
    /// <summary>
    /// The string fields start as empty strings, but competitorDomainList, region and proxy start
    /// null, and date starts at DateTime.MinValue. Callers must set or check these before use.
    /// </summary>
    public class KeywordRecord
    {
        private SearchEngine se;
        private Agent agent;
        private List<string> competitorDomainList;
        private DateTime date;
        private RemoteRegion region;

        public bool IsCookieExist
        {
            get { return isCookieExist; }
            set { isCookieExist = value; }
        }
        public RemoteRegion Region
        {
            get { return region; }
            set { region = value; }
        }

        public AGProxy Proxy
        {
            get { return proxy; }
            set { proxy = value; }
        }


        public string ErrMsg
        {
            get { return errMsg; }
            set { errMsg = value; }
        }

        //监控页数
        private int pageCount = 0;
        public int PageCount
        {
            get { return pageCount; }
            set { pageCount = value; }
        }

        // 监控关键词
        private string keyword = string.Empty;
        public string Keyword
        {
            get { return keyword; }
            set { keyword = value; }
        }

        //品牌词
        private string brandword = string.Empty;

        public string Brandword
        {
            get { return brandword; }
            set { brandword = value; }
        }

        // 监控搜索引擎
        public SearchEngine Se
        {
            get { return se; }
            set { se = value; }
        }

        //监控方式
        private MonitorStatus status = MonitorStatus.READY;
        public MonitorStatus Status
        {
            get { return status; }
            set { status = value; }
        }

        private bool saveLocalYn = false;
        public bool SaveLocalYn
        {
            get { return saveLocalYn; }
            set { saveLocalYn = value; }
        }

        public Agent Agent
        {
            get { return agent; }
            set { agent = value; }
        }

        //我们的域名
        private string ourDomain = string.Empty;
        public string OurDomain
        {
            get { return ourDomain; }
            set { ourDomain = value; }
        }

        //竞争对手的域名List
        public List<string> CompetitorDomainList
        {
            get { return competitorDomainList; }
            set { competitorDomainList = value; }
        }

        //记录一个搜索关键词在搜索引擎的某一页显示的域名信息
        private Dictionary<int, PageRecord> pageRecordInfoDic = new Dictionary<int, PageRecord>();
        /// <summary>
        /// Keyed by int. The setter accepts any map, including null, and replaces the empty one
        /// created for each instance.
        /// </summary>
        public Dictionary<int, PageRecord> PageRecordInfoDic
        {
            get { return pageRecordInfoDic; }
            set { pageRecordInfoDic = value; }
        }

        private Dictionary<int, string> recordMsgDic = new Dictionary<int, string>();
        public Dictionary<int, string> RecordMsgDic
        {
            get { return recordMsgDic; }
            set { recordMsgDic = value; }
        }

        private Side side = Side.All;

        public Side Side
        {
            get { return side; }
            set { side = value; }
        }

        public DateTime Date
        {
            get { return date; }
            set { date = value; }
        }

        private string errMsg = string.Empty;
        private bool isCookieExist = false;
        private AGProxy proxy = null;
    }

    /// <summary>
    /// Adds the fields used when bidding on a keyword. Src1, Src2 and Src3 default to the string
    /// "0", the other strings to null, and both bids to 0.
    /// </summary>
    public class BidRuleKeywordRecord : KeywordRecord
    {
        public string AccountName = null;
        public string Plan = null;
        public string Src1 = "0";
        public string Unit = null;
        public string Src2 = "0";
        public string Src3 = "0";

        public float CurrentBid = 0.00f;
        public float OriginalBid = 0.00f;

        public string LocalHtmlPath = null;

        /// <summary>
        /// Null by default, meaning no strategy is attached until a caller assigns one.
        /// </summary>
        public BaseBidStrategy BidStragegy = null;

        public bool BidSuccessYn = false;

        public string KeywordStatus = null;

        public string AfterwardRankInfo = null;
        public string CurrentRankInfo = null;
    }

    public abstract class BaseBidStrategy
    {
        /// <summary>
        /// Returns an empty string for NoStrategy and for any Type outside the four listed cases,
        /// because the switch has no default branch.
        /// </summary>
        public string BidStrategyName
        {
            get
            {
                string name = string.Empty;
                switch (Type)
                {
                    case BidStrategyType.CPCOptimization:
                        name = "优化CPC";
                        break;
                    case BidStrategyType.DisplayAdwords:
                        name = "广告有展现";
                        break;
                    case BidStrategyType.RankSpecified:
                        name = "指定排名";
                        break;
                    case BidStrategyType.SurpassCompetitor:
                        name = "锁定竞争对手";
                        break;
                }
                return name;
            }
        }
        public string OurDomain = string.Empty;
        /// <summary>
        /// MaxBid and MinBid both default to 0, so callers must set them; BidStepSize defaults to
        /// 0.1.
        /// </summary>
        public float MaxBid = 0.00f;
        public float MinBid = 0.00f;

        public float BidStepSize = 0.1f;
        /// <summary>
        /// Every concrete subclass overwrites this in its constructor, so the default applies only
        /// until construction finishes.
        /// </summary>
        public BidStrategyType Type = BidStrategyType.CPCOptimization;
        public bool KeepOriginalBidYn = false;
        public bool OptimizeCpcYn = false;

        /// <summary>
        /// A one-line human-readable summary of the strategy's settings; it may be empty.
        /// </summary>
        abstract public string StrategyInfo
        {
            get;
        }

        /// <summary>
        /// The strategy's settings serialized as an XML string, or null if building the document
        /// throws.
        /// </summary>
        abstract public string GetXml
        {
            get;
        }
    }

    public class SurpassCompetitorStrategy : BaseBidStrategy
    {
        /// <summary>
        /// Starts empty but is public, so it can be replaced with null. GetXml treats a null list
        /// as empty; StrategyInfo reads Count without that check.
        /// </summary>
        public List<string> competitorList = new List<string>();
        public int SurpassLength = 0;

        public SurpassCompetitorStrategy()
        {
            Type = BidStrategyType.SurpassCompetitor;
        }

        /// <summary>
        /// Joins the competitors with ";"; for example, ["a.com", "b.com"] gives "a.com;b.com". An
        /// empty list gives "".
        /// </summary>
        public override string StrategyInfo
        {
            get
            {
                string strategyInfo = string.Empty;
                int ccount = competitorList.Count;
                for (int i = 0; i < ccount; i++)
                {
                    if (i < ccount - 1)
                        strategyInfo += competitorList[i] + ";";
                    else
                        strategyInfo += competitorList[i];
                }
                return strategyInfo;
            }
        }

        /// <summary>
        /// Uses "|" as the separator instead of the ";" used by StrategyInfo; the same list gives
        /// Value="a.com|b.com".
        /// </summary>
        public override string GetXml
        {
            get
            {
                XmlDocument xmlDoc = new XmlDocument();
                string xmlString = null;
                try
                {
                    // The document's InnerXml includes this declaration, so the returned string
                    // begins with the <?xml ...?> header.
                    XmlDeclaration xmldecl = xmlDoc.CreateXmlDeclaration("1.0", "utf-8", null); ;
                    xmlDoc.AppendChild(xmldecl);
                    XmlElement rootele = xmlDoc.CreateElement("SEMSettings");
                    xmlDoc.AppendChild(rootele);
                    // Finds the root element just appended, the same node as rootele.
                    XmlNode root = xmlDoc.SelectSingleNode("SEMSettings");
                    string competitor = string.Empty;
                    if (competitorList != null)
                    {
                        int len = competitorList.Count;
                        for (int i = 0; i < len; i++)
                        {
                            if (i < len - 1)
                                competitor += competitorList[i] + "|";
                            else
                                competitor += competitorList[i];
                        }
                    }

                    XmlElement newele = xmlDoc.CreateElement("Competitorsite");
                    newele.SetAttribute("Value", competitor);
                    root.AppendChild(newele);

                    newele = xmlDoc.CreateElement("SurpassLength");
                    newele.SetAttribute("Value", SurpassLength.ToString());
                    root.AppendChild(newele);

                    xmlString = xmlDoc.InnerXml;
                }
                catch (Exception ex)
                {
                    // The exception is logged, and xmlString stays null, so callers receive null
                    // rather than an exception.
                    Logger.Error(ex.Message, ex);
                }
                return xmlString;

            }

        }
    }

    /// <summary>
    /// Describes a target rank range from one page side and position to another. Both ends default
    /// to the first page's left side, position 1.
    /// </summary>
    public class RankSpecifiedStrategy : BaseBidStrategy
    {
        public PageNoSide PageSideFrom = PageNoSide.FirstPageLeftSide;
        public int PositionFrom = 1;

        public PageNoSide PageSideTo = PageNoSide.FirstPageLeftSide;
        public int PositionTo = 1;

        public RankSpecifiedStrategy()
        {
            Type = BidStrategyType.RankSpecified;
        }

        public override string StrategyInfo
        {
            get
            {
                // With the defaults this yields "首页左侧 第1名 到 首页左侧 第1名".
                return getPageSideStr(PageSideFrom) + " " + getPositionStr(PositionFrom) + " 到 "
                    + getPageSideStr(PageSideTo) + " " + getPositionStr(PositionTo);
            }
        }

        /// <summary>
        /// Returns null for any value outside the four enum members; string concatenation then
        /// renders that null as nothing.
        /// </summary>
        private string getPageSideStr(PageNoSide pageSide)
        {
            string str = null;
            switch (pageSide)
            {
                case PageNoSide.FirstPageLeftSide:
                    str = "首页左侧"; break;
                case PageNoSide.FirstPageRightSide:
                    str = "首页右侧"; break;
                case PageNoSide.SecondPageRightSide:
                    str = "第二页"; break;
                case PageNoSide.ThirdPageRightSide:
                    str = "第三页"; break;
            }
            return str;
        }

        /// <summary>
        /// A positive position counts from the top. Zero or a negative value counts from the end
        /// using its absolute value, so -2 gives "最后第2名" and 0 gives "最后第0名".
        /// </summary>
        private string getPositionStr(int position)
        {
            string str = string.Empty;
            if (position > 0)
            {
                str = "第" + position + "名";
            }
            else
            {
                str = "最后第" + Math.Abs(position) + "名";
            }
            return str;
        }

        public override string GetXml
        {
            get
            {
                XmlDocument xmlDoc = new XmlDocument();
                string xmlString = null;
                try
                {
                    XmlDeclaration xmldecl = xmlDoc.CreateXmlDeclaration("1.0", "utf-8", null); ;
                    xmlDoc.AppendChild(xmldecl);
                    XmlElement rootele = xmlDoc.CreateElement("SEMSettings");
                    xmlDoc.AppendChild(rootele);
                    XmlNode root = xmlDoc.SelectSingleNode("SEMSettings");

                    XmlElement ele = xmlDoc.CreateElement("PageSideFrom");
                    // The enum is written as its integer value, 1 to 4, rather than as its name.
                    ele.SetAttribute("Value", ((int)PageSideFrom).ToString());
                    root.AppendChild(ele);

                    ele = xmlDoc.CreateElement("PageSideTo");
                    ele.SetAttribute("Value", ((int)PageSideTo).ToString());
                    root.AppendChild(ele);

                    ele = xmlDoc.CreateElement("PositionFrom");
                    ele.SetAttribute("Value", PositionFrom.ToString());
                    root.AppendChild(ele);


                    ele = xmlDoc.CreateElement("PositionTo");
                    ele.SetAttribute("Value", PositionTo.ToString());
                    root.AppendChild(ele);

                    xmlString = xmlDoc.InnerXml;
                }
                catch (Exception ex)
                {
                    Logger.Error(ex.Message, ex);
                }
                return xmlString;
            }
        }

        /// <summary>
        /// The explicit numbering from 1 matters, because GetXml stores these integers.
        /// </summary>
        public enum PageNoSide
        {
            FirstPageLeftSide = 1,
            FirstPageRightSide = 2,
            SecondPageRightSide = 3,
            ThirdPageRightSide = 4
        }
    }

    public class CPCOptimizationStrategy : BaseBidStrategy
    {
        public CPCOptimizationStrategy()
        {
            Type = BidStrategyType.CPCOptimization;
        }

        public override string StrategyInfo
        {
            get { return string.Empty; }
        }

        /// <summary>
        /// Produces only the declaration and an empty SEMSettings root, since this strategy has no
        /// settings of its own.
        /// </summary>
        public override string GetXml
        {
            get
            {
                XmlDocument xmlDoc = new XmlDocument();
                string xmlString = null;
                try
                {
                    XmlDeclaration xmldecl = xmlDoc.CreateXmlDeclaration("1.0", "utf-8", null); ;
                    xmlDoc.AppendChild(xmldecl);
                    XmlElement rootele = xmlDoc.CreateElement("SEMSettings");
                    xmlDoc.AppendChild(rootele);
                    XmlNode root = xmlDoc.SelectSingleNode("SEMSettings");

                    xmlString = xmlDoc.InnerXml;
                }
                catch (Exception ex)
                {
                    Logger.Error(ex.Message, ex);
                }
                return xmlString;

            }

        }
    }

    public class DisplayAdwordsStrategy : BaseBidStrategy
    {
        /// <summary>
        /// Values 1 to 5 have labels in StrategyInfo; the default 0, like any other value, gives an
        /// empty summary.
        /// </summary>
        public int PageNo = 0;
        public DisplayAdwordsStrategy()
        {
            Type = BidStrategyType.DisplayAdwords;
        }

        public override string StrategyInfo
        {
            get
            {
                string strategyInfo = string.Empty;
                switch (PageNo)
                {
                    case 1: strategyInfo = "展现在首页"; break;
                    case 2: strategyInfo = "展现在前两页"; break;
                    case 3: strategyInfo = "展现在前三页"; break;
                    case 4: strategyInfo = "展现在首页左侧"; break;
                    case 5: strategyInfo = "展现在首页右侧"; break;
                }
                return strategyInfo;
            }
        }

        public override string GetXml
        {
            get
            {
                XmlDocument xmlDoc = new XmlDocument();
                string xmlString = null;
                try
                {
                    XmlDeclaration xmldecl = xmlDoc.CreateXmlDeclaration("1.0", "utf-8", null); ;
                    xmlDoc.AppendChild(xmldecl);
                    XmlElement rootele = xmlDoc.CreateElement("SEMSettings");
                    xmlDoc.AppendChild(rootele);
                    XmlNode root = xmlDoc.SelectSingleNode("SEMSettings");

                    // Stores PageNo unchanged, whether or not StrategyInfo has a label for it.
                    XmlElement newele = xmlDoc.CreateElement("Checkpageno");
                    newele.SetAttribute("Value", PageNo.ToString());
                    root.AppendChild(newele);

                    xmlString = xmlDoc.InnerXml;
                }
                catch (Exception ex)
                {
                    Logger.Error(ex.Message, ex);
                }
                return xmlString;
            }
        }
    }

    /// <summary>
    /// Unlike the other strategies, GetXml returns an empty string rather than an XML document.
    /// Because NoStrategy is not listed in the BidStrategyName switch, its name is empty too.
    /// </summary>
    public class NoStrategy : BaseBidStrategy
    {
        public NoStrategy()
        {
            Type = BidStrategyType.NoStrategy;
        }

        public override string StrategyInfo
        {
            get { return string.Empty; }
        }

        public override string GetXml
        {
            get { return string.Empty; }
        }
    }
}
