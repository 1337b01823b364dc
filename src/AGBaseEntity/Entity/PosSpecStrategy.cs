/*
 * Describes a position-targeting bid strategy whose Option selects one of four modes: ranking at a
 * given Position, In1stPage, LeftFwd or SearchValid. Position matters only for PosSpec. GetXml
 * stores it as the option element's text, and StrategyInfo turns it into a rank description whose
 * wording depends on the inherited Device. GetOptionName and GetOption convert between the enum
 * and the lowercase element names in both directions.
 */
using System;
using System.Xml;

using NorraTor.Function;

namespace AGBaseEntity.Entity
{
    public class PosSpecStrategy : BaseStrategy

    {
        /// <summary>
        /// Lowercased once so that GetOptionName's output and GetOption's lowered input compare
        /// equal. StrPosPec also serves as OptimizePriceStrategy's fallback element name.
        /// </summary>
        public static readonly string StrPosPec = "PosSpec".ToLower();
        public static readonly string StrLeftFwd = "LeftFwd".ToLower();
        public static readonly string StrIn1stPage = "In1stPage".ToLower();
        public static readonly string StrSearchValid = "SearchValid".ToLower();

        public static readonly string AttrPos = "Position".ToLower();

        public enum SpecOption
        {
            PosSpec = 1,
            LeftFwd = 2,
            In1stPage = 3,
            SearchValid = 4
        }

        /// <summary>
        /// Target rank for PosSpec. On desktop, 1 to 10 read as top ranks and 11 and up as
        /// right-side ranks counted from 11. On mobile, 1 to 3 are top and 4 to 6 are bottom.
        /// </summary>
        public int Position = 1;

        public SpecOption Option = SpecOption.PosSpec;

        /// <summary>
        /// SearchValid and any other unmatched value map to SearchValid.
        /// </summary>
        public override SpecificStrategyType SpecificType
        {
            get
            {
                if (Option == SpecOption.In1stPage)
                {
                    return SpecificStrategyType.Fwd1stPage;
                }
                if (Option == SpecOption.LeftFwd)
                {
                    return SpecificStrategyType.FwdLeft;
                }
                if (Option == SpecOption.PosSpec)
                {
                    return SpecificStrategyType.RankPos;
                }
                return SpecificStrategyType.SearchValid;
            }
        }

        public override string SubBidStrategyName
        {
            get
            {
                if (this.Option == SpecOption.In1stPage)
                {
                    return "推首页";
                }
                if (this.Option == SpecOption.LeftFwd)
                {
                    return "推首页左侧";
                }
                if (this.Option == SpecOption.PosSpec)
                {
                    return "抢排名";
                }
                return "调至搜索有效";
            }
        }

        public PosSpecStrategy()
            : base()
        {
            Type = StrategyType.PositionSpec;
        }

        public override string StrategyInfo
        {
            get
            {
                string info = null;
                switch (Option)
                {
                    case SpecOption.In1stPage:
                        info = "推首页";
                        break;
                    case SpecOption.LeftFwd:
                        info = "推首页左侧";
                        break;
                    case SpecOption.SearchValid:
                        info = "调至搜索有效";
                        break;
                    case SpecOption.PosSpec:
                        info = getPos();
                        break;
                }
                return info;
            }
        }

        /// <summary>
        /// Device 0 selects the desktop wording, and every other device value uses the mobile
        /// wording.
        /// </summary>
        private string getPos()
        {
            if (this.Device == 0)
            {
                return getPosDes(this.Position);
            }
            else
            {
                return getPosDes_Mobile(this.Position);
            }
        }

        private string getPosDes_Mobile(int p)
        {
            string des = null;
            // Values above 6 match neither branch and return null. For example, 2 gives 前2名（顶部）
            // and 5 gives 前5名（底部）.
            if (p <= 3)
            {
                if (p == 1)
                {
                    des = "第一名（顶部）";
                }
                else
                    des = string.Format("前{0}名（顶部）", p);
            }
            else if (p > 3 && p <= 6)
            {
                des = string.Format("前{0}名（底部）", p);
            }
            return des;
        }

        /// <summary>
        /// Positions over 10 are shifted by 10 to count right-side slots: 11 gives 抢右侧第1名 and 12
        /// gives 抢右侧第1-2名, while 7 gives 抢第1-7名.
        /// </summary>
        private string getPosDes(int p)
        {
            string des = null;
            if (p <= 10)
            {
                if (p == 1)
                {
                    des = "抢第1名";
                }
                else
                    des = "抢第1-" + p + "名";
            }
            else
            {
                if (p - 10 == 1)
                {
                    des = "抢右侧第1名";
                }
                else
                    des = "抢右侧第1-" + (p - 10) + "名";
            }
            return des;
        }

        /// <summary>
        /// Starts from StrPosPec, so a value outside the enum's members is written as the PosSpec
        /// name.
        /// </summary>
        public string GetOptionName(SpecOption option)
        {
            string optionName = StrPosPec;
            switch (option)
            {
                case SpecOption.In1stPage:
                    optionName = StrIn1stPage;
                    break;
                case SpecOption.LeftFwd:
                    optionName = StrLeftFwd;
                    break;
                case SpecOption.PosSpec:
                    optionName = StrPosPec;
                    break;
                case SpecOption.SearchValid:
                    optionName = StrSearchValid;
                    break;
            }
            return optionName;
        }

        /// <summary>
        /// Case and surrounding spaces are ignored. A null name throws on ToLower, and unknown
        /// names fall back to PosSpec.
        /// </summary>
        public SpecOption GetOption(string optionName)
        {
            optionName = optionName.ToLower().Trim();
            SpecOption option = SpecOption.PosSpec;
            if (optionName == StrIn1stPage)
                option = SpecOption.In1stPage;
            else if (optionName == StrLeftFwd)
                option = SpecOption.LeftFwd;
            else if (optionName == StrPosPec)
                option = SpecOption.PosSpec;
            else if (optionName == StrSearchValid)
                option = SpecOption.SearchValid;

            return option;
        }

        public override string GetXml
        {
            get
            {
                XmlDocument xml = new XmlDocument();
                string xmlStr = null;
                try
                {
                    XmlDeclaration dec = xml.CreateXmlDeclaration("1.0", "utf-8", null);
                    xml.AppendChild(dec);

                    //StrategyRoot
                    XmlElement xmlElem;
                    // SpecStrategyRoot comes from the base class, and the root is looked up again
                    // by that name so children can be appended to it.
                    xmlElem = xml.CreateElement(SpecStrategyRoot);
                    xml.AppendChild(xmlElem);
                    XmlNode root = xml.SelectSingleNode(SpecStrategyRoot);

                    xmlElem = xml.CreateElement(GetOptionName(Option));
                    // Only PosSpec writes Position as text. The other options produce an empty
                    // element whose name alone carries the choice.
                    if (Option == SpecOption.PosSpec)
                        xmlElem.InnerText = Position.ToString();
                    root.AppendChild(xmlElem);

                    // Only the region follows; unlike OptimizePriceStrategy, no device or recover
                    // element is written.
                    xmlElem = xml.CreateElement(ElemRegionName);
                    xmlElem.InnerText = RegionCode.ToString();
                    root.AppendChild(xmlElem);

                    // Returns the document markup, declaration included, or null after logging if
                    // building it throws.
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
