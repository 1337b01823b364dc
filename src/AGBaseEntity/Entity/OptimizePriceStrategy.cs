/*
 * Describes a bid-optimizing strategy whose Option selects one of four modes: keep position, a
 * fixed price, scaling by a percentage, or adding an amount. Option decides which numeric field
 * matters. GetXml writes the option, its value, the inherited region and device, and the recover
 * flag into an XML string. getOption maps an element name back to the enum, while StrategyInfo and
 * SubBidStrategyName give display text for the same choice.
 */
using NorraTor.Function;
using System;
using System.Xml;

namespace AGBaseEntity.Entity
{
    public class OptimizePriceStrategy : BaseStrategy
    {
        /// <summary>
        /// The names are lowercased once at type initialization, so they match the element names
        /// written by GetXml and the lowered input that getOption compares.
        /// </summary>
        public static readonly string StrSpecPrice = "SpecPrice".ToLower();
        public static readonly string StrMultiplyPercent = "MultiplyPercent".ToLower();
        public static readonly string StrKeepPosition = "KeepPosition".ToLower();
        public static readonly string StrAddSubtract = "addsubstract".ToLower(); // +/-
        public static readonly string StrRecoverPrice = "recoverPrice".ToLower(); // 还原价格

        public enum OptPriceOption
        {
            SpecPrice = 1,
            MultiplyPercent = 2,
            KeepPosition = 3,
            AddSubtract = 4
        }

        //优化出价策略
        public OptPriceOption Option = OptPriceOption.KeepPosition;
        /// <summary>
        /// Read only when Option is SpecPrice; both GetXml and StrategyInfo round it to two
        /// decimals.
        /// </summary>
        public double Price = 0.1;  //指定出价
        /// <summary>
        /// Read only for MultiplyPercent; StrategyInfo multiplies it by 100, so 0.25 is shown as
        /// +25%.
        /// </summary>
        public double Percent = 1;    //百分比
        /// <summary>
        /// Read only for AddSubtract and written to XML as is.
        /// </summary>
        public double Addend = 0;
        /// <summary>
        /// Only StrategyInfo's SpecPrice branch reads this flag, but GetXml writes it for every
        /// option.
        /// </summary>
        public bool RecoverPrice = false;   //恢复模式

        /// <summary>
        /// Any option other than keep-position or percentage falls through to SpecifyPrice, so
        /// AddSubtract shares SpecPrice's specific type.
        /// </summary>
        public override SpecificStrategyType SpecificType
        {
            get
            {
                if (Option == OptPriceOption.KeepPosition)
                {
                    return SpecificStrategyType.KeepPosition;
                }
                if (Option == OptPriceOption.MultiplyPercent)
                {
                    return SpecificStrategyType.MultiplyPercent;
                }
                return SpecificStrategyType.SpecifyPrice;
            }
        }

        public override string SubBidStrategyName
        {
            get
            {
                if (Option == OptPriceOption.KeepPosition)
                {
                    return "保排名降出价";
                }
                if (Option == OptPriceOption.MultiplyPercent)
                {
                    return "按百分比指定出价";
                }
                if (Option == OptPriceOption.SpecPrice)
                {
                    return "指定出价";
                }
                return "加减";
            }
        }

        public OptimizePriceStrategy()
            : base()
        {
            Type = StrategyType.OptimizePrice;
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
                    // The root element name comes from the base class. SelectSingleNode then finds
                    // that element again by name to act as the parent for the children.
                    xmlElem = xml.CreateElement(OptimizePriceRoot);
                    xml.AppendChild(xmlElem);
                    XmlNode root = xml.SelectSingleNode(OptimizePriceRoot);

                    // For KeepPosition the option element gets no text, since only the other three
                    // options carry a value.
                    xmlElem = xml.CreateElement(GetOptionName(Option));
                    if (Option == OptPriceOption.SpecPrice)
                        xmlElem.InnerText = Math.Round(Price, 2).ToString();
                    else if (Option == OptPriceOption.MultiplyPercent)
                        xmlElem.InnerText = Percent.ToString();
                    else if (Option == OptPriceOption.AddSubtract)
                        xmlElem.InnerText = Addend.ToString();
                    root.AppendChild(xmlElem);

                    xmlElem = xml.CreateElement(ElemRegionName);
                    xmlElem.InnerText = RegionCode.ToString();
                    root.AppendChild(xmlElem);

                    xmlElem = xml.CreateElement(ElemDeviceName);
                    xmlElem.InnerText = Device.ToString();
                    root.AppendChild(xmlElem);

                    xmlElem = xml.CreateElement(StrRecoverPrice);
                    xmlElem.InnerText = RecoverPrice.ToString();
                    root.AppendChild(xmlElem);

                    // InnerXml includes the declaration. If any step throws, the error is logged
                    // and null is returned instead.
                    xmlStr = xml.InnerXml;
                }
                catch (Exception ex)
                {
                    CLLog.Error(ex.Message, ex);
                }
                return xmlStr;
            }
        }

        /// <summary>
        /// Maps the option to its lowercase element name. A value outside the four members falls
        /// back to PosSpecStrategy's position-spec name.
        /// </summary>
        private string GetOptionName(OptPriceOption optPriceOption)
        {
            string optionName = PosSpecStrategy.StrPosPec;
            switch (optPriceOption)
            {
                case OptPriceOption.KeepPosition:
                    optionName = StrKeepPosition;
                    break;
                case OptPriceOption.MultiplyPercent:
                    optionName = StrMultiplyPercent;
                    break;
                case OptPriceOption.SpecPrice:
                    optionName = StrSpecPrice;
                    break;
                case OptPriceOption.AddSubtract:
                    optionName = StrAddSubtract;
                    break;
            }
            return optionName;
        }

        public override string StrategyInfo
        {
            get
            {
                string info = null;
                switch (Option)
                {
                    case OptPriceOption.KeepPosition:
                        info = "保排名降出价";
                        break;
                    case OptPriceOption.MultiplyPercent:
                        // A positive Percent gets an explicit plus sign, while a negative one
                        // carries its own minus from ToString; for example, -0.5 gives -50%.
                        info = "按百分比调整出价：" + (Percent > 0 ? "+" : "") + (Percent * 100) + "%";
                        break;
                    case OptPriceOption.SpecPrice:
                        if (this.RecoverPrice)
                        {
                            info = "还原关键词出价";
                        }
                        else
                        {
                            // Device 0 shows Price directly, and any other device value goes
                            // through the inherited LocalPriceRatio.
                            if (this.Device == 0)
                            {
                                info = "指定出价：" + Math.Round(Price, 2).ToString() + "元";
                            }
                            else
                            {
                                // If Price divided by LocalPriceRatio rounds below 0.01, the shown
                                // price is raised to 0.01 times the ratio. For example, Price 0.01
                                // with a ratio of 4 gives 0.0025, which rounds to 0, so 0.04 is
                                // shown.
                                var tmp = Math.Round(Price /LocalPriceRatio , 2);
                                var shownPrice = Price;
                                if (tmp < 0.01)
                                {
                                    shownPrice = Math.Round(0.01 * LocalPriceRatio , 2);
                                }
                                info = "指定出价：" + Math.Round(shownPrice, 2).ToString() + "元";
                            }
                        }
                        break;
                    case OptPriceOption.AddSubtract:
                        info = "按幅度调整出价：" + (Addend > 0 ? "+" : "-") + Addend.ToString();
                        break;
                }
                return info;
            }
        }

        public OptPriceOption getOption(string optionName)
        {
            // Matching ignores case and surrounding spaces. A null name throws on ToLower, and any
            // unrecognized name yields KeepPosition.
            optionName = optionName.ToLower().Trim();
            OptPriceOption option = OptPriceOption.KeepPosition;
            if (optionName == StrKeepPosition)
                option = OptPriceOption.KeepPosition;
            else if (optionName == StrMultiplyPercent)
                option = OptPriceOption.MultiplyPercent;
            else if (optionName == StrSpecPrice)
                option = OptPriceOption.SpecPrice;
            else if (optionName == StrAddSubtract)
                option = OptPriceOption.AddSubtract;
            return option;
        }
    }
}
