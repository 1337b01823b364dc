using System.Collections.Generic;

namespace AGBidHelper.Entity
{
    /// <summary>
    /// 代表一个推广单元，及其下的关键词（按关键词id）
    /// </summary>
    public class AGEnterpriseUnitInfo
    {
        private string unitName = "";
        private double maxPrice = 0;
        private double priceRatio = 0;
        private string unitPause = "";
        private Dictionary<long, AGEnterpriseKeywordInfo> keywordDic = null;

        public string UnitName { get { return unitName; } set { unitName = value; } }
        /// <summary>
        /// 单元出价，关键词无出价时使用
        /// </summary>
        public double MaxPrice { get { return maxPrice; } set { maxPrice = value; } }
        /// <summary>
        /// 单元的移动出价比例
        /// </summary>
        public double PriceRatio { get { return priceRatio; } set { priceRatio = value; } }
        public string UnitPause { get { return unitPause; } set { unitPause = value; } }
        /// <summary>
        /// Null until the first keyword of the unit is read.
        /// </summary>
        public Dictionary<long, AGEnterpriseKeywordInfo> KeywordDic { get { return keywordDic; } set { keywordDic = value; } }
    }
}
