/*
 * Supplies the Baidu tables that BaseService reads through the overridden properties: match-type
 * items, and state names keyed by state code as strings. The class keeps no state of its own. Both
 * constructors only pass through to BaseService, one of them with the account's header.
 */
using System.Collections.Generic;
using SEAPICommons.common;

namespace SEAPICommons.API.baiduV3
{
    /// <summary>
    /// Baidu's match types and states: matchType 1 精确, 2 短语 (phraseType 1 同义包含, 2 精确包含,
    /// 3 核心包含), 3 广泛; plans 21-25, units 31-33, keywords 41-50, creatives 51-57.
    /// </summary>
    public class BaiduV3APIInfoService : BaseService, IAPIInfoService
    {
        /// <summary>
        /// Each item's fourth value is Baidu's matchType and its fifth the phraseType, with -1
        /// where none applies. The three 短语 variants share matchType 2 and differ only in
        /// phraseType, 1 to 3.
        /// </summary>
        private static readonly MatchTypeItem[] matchTypes = new MatchTypeItem[]
        {
            new MatchTypeItem("EXACT", 1, "精确", 1, -1),
            new MatchTypeItem("PHRASE", 3, "短语", 2, -1),
            new MatchTypeItem("SYNONYMS_INCLUDE", 31, "短语-同义包含", 2, 1),
            new MatchTypeItem("EXACT_INCLUDE", 32, "短语-精确包含", 2, 2),
            new MatchTypeItem("CORE_INCLUDE", 33, "短语-核心包含", 2, 3),
            new MatchTypeItem("BROAD", 2, "广泛", 3, -1)
        };

        /// <summary>
        /// Keys are codes as strings, so a numeric state must be turned into text before lookup, as
        /// AGAPI does with kw.Status.ToString().
        /// </summary>
        private static readonly Dictionary<string, string> planStatus = new Dictionary<string, string>
        {
            { "21", "有效" }, { "22", "处于暂停时段" }, { "23", "暂停推广" }, { "24", "推广计划预算不足" }, { "25", "账户预算不足" }
        };

        private static readonly Dictionary<string, string> unitStatus = new Dictionary<string, string>
        {
            { "31", "有效" }, { "32", "暂停推广" }, { "33", "推广计划暂停推广" }
        };

        /// <summary>
        /// Code 40 is listed with the keyword states. The same name appears for creatives as code
        /// 57.
        /// </summary>
        private static readonly Dictionary<string, string> keywordStatus = new Dictionary<string, string>
        {
            { "40", "有效-移动url审核中" }, { "41", "有效" }, { "42", "暂停推广" }, { "43", "不宜推广" }, { "44", "搜索无效" }, { "45", "待激活" },
            { "46", "审核中" }, { "47", "搜索量过低" }, { "48", "部分无效" }, { "49", "计算机搜索无效" }, { "50", "移动搜索无效" }
        };

        private static readonly Dictionary<string, string> creativeStatus = new Dictionary<string, string>
        {
            { "51", "有效" }, { "52", "暂停推广" }, { "53", "不宜推广" }, { "54", "待激活" }, { "55", "审核中" }, { "56", "部分无效" },
            { "57", "有效-移动url审核中" }
        };

        public BaiduV3APIInfoService()
        {
        }

        public BaiduV3APIInfoService(SEAuthHeader header)
            : base(header)
        {
        }

        public override int SE
        {
            // The engine is Baidu whatever header the service was built with.
            get { return (int)SearchEngine.Baidu; }
        }

        protected override MatchTypeItem[] MatchTypes { get { return matchTypes; } }

        protected override Dictionary<string, string> PlanStatusNames { get { return planStatus; } }

        protected override Dictionary<string, string> UnitStatusNames { get { return unitStatus; } }

        protected override Dictionary<string, string> KeywordStatusNames { get { return keywordStatus; } }

        protected override Dictionary<string, string> CreativeStatusNames { get { return creativeStatus; } }

        /// <summary>Why a keyword's PC quality is what it is: the engine's reason as given.</summary>
        public string GetPCQualityReason(string quality, string reason)
        {
            // A null reason comes back as an empty string, whatever the quality.
            return reason ?? string.Empty;
        }

        /// <summary>Why a keyword's mobile quality is what it is: the engine's reason as given.</summary>
        public string GetMobileQualityReason(string quality, string reason)
        {
            // Works the same way as the PC reason: null becomes empty, and the quality is not
            // consulted.
            return reason ?? string.Empty;
        }
    }
}
