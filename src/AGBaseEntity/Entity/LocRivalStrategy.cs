using System;
using System.Xml;

using NorraTor.Function;

namespace AGBaseEntity.Entity
{
    /// <summary>
    /// Strategy that ranks a keyword against the rival domains: Surpass puts our ad above the
    /// topmost rival, Follow keeps it at most two places below. RivalDomain names one rival; when
    /// empty the rival list of the settings is used.
    /// </summary>
    public class LocRivalStrategy : BaseStrategy
    {
        public static readonly string LocRivalRoot = "locrivalstrategy";
        public static readonly string StrSurpass = "surpass";
        public static readonly string StrFollow = "follow";

        public enum LocOption
        {
            Surpass = 1,
            Follow = 2
        }

        public LocOption Option = LocOption.Surpass;

        public string RivalDomain = null;

        public LocRivalStrategy()
            : base()
        {
            Type = StrategyType.LocateRivals;
        }

        public override SpecificStrategyType SpecificType
        {
            get { return Option == LocOption.Follow ? SpecificStrategyType.FollowRivals : SpecificStrategyType.SurpassRivals; }
        }

        public override string SubBidStrategyName
        {
            get { return Option == LocOption.Follow ? "跟随对手" : "超越对手"; }
        }

        public override string StrategyInfo
        {
            get { return SubBidStrategyName; }
        }

        /// <summary>
        /// The option is the element name and the rival domain its text. Returns null if building
        /// fails, because the exception is logged and swallowed.
        /// </summary>
        public override string GetXml
        {
            get
            {
                XmlDocument xml = new XmlDocument();
                string xmlStr = null;
                try
                {
                    xml.AppendChild(xml.CreateXmlDeclaration("1.0", "utf-8", null));
                    XmlElement root = xml.CreateElement(LocRivalRoot);
                    xml.AppendChild(root);

                    XmlElement xmlElem = xml.CreateElement(Option == LocOption.Follow ? StrFollow : StrSurpass);
                    xmlElem.InnerText = RivalDomain ?? string.Empty;
                    root.AppendChild(xmlElem);

                    xmlElem = xml.CreateElement(ElemRegionName);
                    xmlElem.InnerText = RegionCode.ToString();
                    root.AppendChild(xmlElem);

                    xmlStr = xml.InnerXml;
                }
                catch (Exception ex)
                {
                    CLLog.Error(ex.Message, ex);
                }
                return xmlStr;
            }
        }
    }
}
