using System;
using System.Xml;
using AGBaseEntity.Entity;
using NorraTor.Function;

namespace AGBidHelper.Utils
{
    /// <summary>
    /// 由策略的XML（BaseStrategy.GetXml 所写）还原出竞价策略对象。MaxBid and BidStepSize are
    /// kept in their own columns, so callers set them after parsing.
    /// </summary>
    public class Convertor
    {
        static Convertor _instance = new Convertor();

        private Convertor()
        {
        }

        public static Convertor GetInstance()
        {
            return _instance;
        }

        /// <summary>
        /// Returns null for an empty text, an unknown root or XML that does not parse.
        /// </summary>
        public BaseStrategy GetStrategyByXML(string xml)
        {
            if (string.IsNullOrEmpty(xml)) return null;
            BaseStrategy result = null;
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.LoadXml(xml);
                XmlElement root = doc.DocumentElement;
                if (root.Name == BaseStrategy.SpecStrategyRoot)
                {
                    PosSpecStrategy strategy = new PosSpecStrategy();
                    foreach (XmlNode node in root.ChildNodes)
                    {
                        if (node.Name == BaseStrategy.ElemRegionName || node.Name == BaseStrategy.ElemDeviceName) continue;
                        strategy.Option = strategy.GetOption(node.Name);
                        if (strategy.Option == PosSpecStrategy.SpecOption.PosSpec) strategy.Position = int.Parse(node.InnerText);
                    }
                    result = strategy;
                }
                else if (root.Name == BaseStrategy.OptimizePriceRoot)
                {
                    OptimizePriceStrategy strategy = new OptimizePriceStrategy();
                    foreach (XmlNode node in root.ChildNodes)
                    {
                        if (node.Name == BaseStrategy.ElemRegionName || node.Name == BaseStrategy.ElemDeviceName) continue;
                        if (node.Name == OptimizePriceStrategy.StrRecoverPrice)
                        {
                            strategy.RecoverPrice = bool.Parse(node.InnerText);
                            continue;
                        }
                        strategy.Option = strategy.getOption(node.Name);
                        if (strategy.Option == OptimizePriceStrategy.OptPriceOption.SpecPrice) strategy.Price = double.Parse(node.InnerText);
                        else if (strategy.Option == OptimizePriceStrategy.OptPriceOption.MultiplyPercent) strategy.Percent = double.Parse(node.InnerText);
                        else if (strategy.Option == OptimizePriceStrategy.OptPriceOption.AddSubtract) strategy.Addend = double.Parse(node.InnerText);
                    }
                    result = strategy;
                }
                else if (root.Name == LocRivalStrategy.LocRivalRoot)
                {
                    LocRivalStrategy strategy = new LocRivalStrategy();
                    foreach (XmlNode node in root.ChildNodes)
                    {
                        if (node.Name != LocRivalStrategy.StrSurpass && node.Name != LocRivalStrategy.StrFollow) continue;
                        strategy.Option = node.Name == LocRivalStrategy.StrFollow ? LocRivalStrategy.LocOption.Follow : LocRivalStrategy.LocOption.Surpass;
                        strategy.RivalDomain = node.InnerText;
                    }
                    result = strategy;
                }
                else if (root.Name == BaseStrategy.nodeCaption_root)
                {
                    SogouStrategy strategy = new SogouStrategy();
                    XmlNode r1 = root.SelectSingleNode("r1");
                    if (r1 != null)
                    {
                        strategy.from1 = int.Parse(r1.SelectSingleNode("from").InnerText);
                        strategy.to1 = int.Parse(r1.SelectSingleNode("to").InnerText);
                        strategy.max1 = double.Parse(r1.SelectSingleNode("max").InnerText);
                        strategy.option1 = int.Parse(r1.SelectSingleNode("option").InnerText);
                    }
                    XmlNode r2 = root.SelectSingleNode("r2");
                    if (r2 != null)
                    {
                        strategy.from2 = int.Parse(r2.SelectSingleNode("from").InnerText);
                        strategy.to2 = int.Parse(r2.SelectSingleNode("to").InnerText);
                        strategy.max2 = double.Parse(r2.SelectSingleNode("max").InnerText);
                        strategy.option2 = int.Parse(r2.SelectSingleNode("option").InnerText);
                    }
                    result = strategy;
                }

                if (result != null)
                {
                    XmlNode region = root.SelectSingleNode(BaseStrategy.ElemRegionName);
                    if (region != null) result.RegionCode = int.Parse(region.InnerText);
                    XmlNode device = root.SelectSingleNode(BaseStrategy.ElemDeviceName);
                    if (device != null) result.Device = int.Parse(device.InnerText);
                }
            }
            catch (Exception ex)
            {
                result = null;
                CLLog.Error(ex.Message, ex);
            }
            return result;
        }
    }
}
