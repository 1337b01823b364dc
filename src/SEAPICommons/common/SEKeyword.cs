using System.Collections.Generic;

namespace SEAPICommons.common
{
    /// <summary>
    /// 关键词（搜索引擎API的关键词对象）. MatchType is the Chinese name (精确, 短语, 广泛); a field is
    /// sent with an update only when its Specified flag is set; KeywordLine is the input row.
    /// </summary>
    public class SEKeyword
    {
        public long KeywordId { get; set; }

        public long PlanId { get; set; }

        public long UnitId { get; set; }

        public string PlanName { get; set; }

        public string UnitName { get; set; }

        public string Keyword { get; set; }

        public bool KeywordNameSpecified { get; set; }

        public double Price { get; set; }

        public bool PriceSpecified { get; set; }

        public string PcDestinationUrl { get; set; }

        public bool PcDestinationUrlSpecified { get; set; }

        public string MobileDestinationUrl { get; set; }

        public bool MobileDestinationUrlSpecified { get; set; }

        public string MatchType { get; set; }

        public bool MatchTypeSpecified { get; set; }

        public bool Pause { get; set; }

        public bool PauseSpecified { get; set; }

        /// <summary>-1 when the pause state is left as it is, ObjectUpdateStatus.Update to send it.</summary>
        public int PauseStatus { get; set; } = -1;

        public int Status { get; set; }

        public int KeywordLine { get; set; }
    }

    /// <summary>
    /// A keyword as the engines return it.
    /// </summary>
    public class SEKeywordBaiduV2 : SEKeyword
    {
    }

    /// <summary>
    /// Keywords of one account to send together.
    /// </summary>
    public class SEKeywordCollection : List<SEKeyword>
    {
    }
}
