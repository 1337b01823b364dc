using System;
using AGBaseEntity.Entity;

namespace AGBidHelper.Entity.Sogou
{
    /// <summary>
    /// 搜狗关键词的一条出价记录（BidRecord表的一行）。Prices are PC prices.
    /// </summary>
    public class SogouBidRecord
    {
        private DateTime time;
        private double priceBeforeBidPC;
        private double priceAfterBidPC;
        private string rankBeforeBid;
        private string rankAfterBid;
        private string htmlPath;
        private string planName;
        private string unitName;
        private string keywordName;
        private double ratio;
        private string msg;
        private string regionName;
        private bool success;
        private string target1;
        private string target2;
        private double maxprice1;
        private double maxprice2;
        private bool isPc;
        private BaseStrategy strategy;

        public DateTime Time { get { return time; } set { time = value; } }
        public double PriceBeforeBidPC { get { return priceBeforeBidPC; } set { priceBeforeBidPC = value; } }
        public double PriceAfterBidPC { get { return priceAfterBidPC; } set { priceAfterBidPC = value; } }
        public string RankBeforeBid { get { return rankBeforeBid; } set { rankBeforeBid = value; } }
        public string RankAfterBid { get { return rankAfterBid; } set { rankAfterBid = value; } }
        public string HtmlPath { get { return htmlPath; } set { htmlPath = value; } }
        public string PlanName { get { return planName; } set { planName = value; } }
        public string UnitName { get { return unitName; } set { unitName = value; } }
        public string KeywordName { get { return keywordName; } set { keywordName = value; } }
        /// <summary>
        /// 移动出价比例
        /// </summary>
        public double Ratio { get { return ratio; } set { ratio = value; } }
        public string Msg { get { return msg; } set { msg = value; } }
        public string RegionName { get { return regionName; } set { regionName = value; } }
        public bool Success { get { return success; } set { success = value; } }
        /// <summary>
        /// 竞价目标一、二及其最高限价
        /// </summary>
        public string Target1 { get { return target1; } set { target1 = value; } }
        public string Target2 { get { return target2; } set { target2 = value; } }
        public double Maxprice1 { get { return maxprice1; } set { maxprice1 = value; } }
        public double Maxprice2 { get { return maxprice2; } set { maxprice2 = value; } }
        public bool IsPc { get { return isPc; } set { isPc = value; } }
        public BaseStrategy Strategy { get { return strategy; } set { strategy = value; } }
    }
}
