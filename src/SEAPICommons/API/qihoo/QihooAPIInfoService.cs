/*
 * Supplies the 360 lookup tables that BaseService's translation methods read through the
 * overridden properties: match types, state names and the program's state codes. The HTTP calls
 * are made by QihooBaseService.
 */
using System.Collections.Generic;
using SEAPICommons.common;

namespace SEAPICommons.API.qihoo
{
    /// <summary>
    /// 360's match types and states: matchType 1 精确, 2 短语 (sub-type 1 智能短语), 3 广泛; the
    /// states of plans, groups, keywords and creatives 1 正常, 2 暂停, 3 审核中, 4 审核未通过,
    /// 5 搜索无效, which the program codes 35, 32, 33, 31, 34.
    /// </summary>
    public class QihooAPIInfoService : QihooBaseService, IAPIInfoService
    {
        /// <summary>
        /// Row order matters because GetAGMatchType prefers an exact sub-type, else the first row
        /// with that engine code. So type 2 with sub-type 1 gives PHRASE_INTELLIGENCE, and any
        /// other sub-type gives PHRASE.
        /// </summary>
        private static readonly MatchTypeItem[] matchTypes = new MatchTypeItem[]
        {
            new MatchTypeItem("EXACT", 1, "精确", 1, -1),
            new MatchTypeItem("PHRASE", 3, "普通短语", 2, -1),
            new MatchTypeItem("PHRASE_INTELLIGENCE", 5, "智能短语", 2, 1),
            new MatchTypeItem("BROAD", 2, "广泛", 3, -1)
        };

        private static readonly Dictionary<string, string> statusNames = new Dictionary<string, string>
        {
            { "1", "正常" }, { "2", "暂停" }, { "3", "审核中" }, { "4", "审核未通过" }, { "5", "搜索无效" }
        };

        private static readonly Dictionary<int, int> agStatus = new Dictionary<int, int>
        {
            { 1, 35 }, { 2, 32 }, { 3, 33 }, { 4, 31 }, { 5, 34 }
        };

        public QihooAPIInfoService()
        {
        }

        public QihooAPIInfoService(SEAuthHeader header)
            : base(header)
        {
        }

        protected override MatchTypeItem[] MatchTypes { get { return matchTypes; } }

        /// <summary>
        /// Plans, groups, keywords and creatives share one table, so a renamed state changes for
        /// all four.
        /// </summary>
        protected override Dictionary<string, string> PlanStatusNames { get { return statusNames; } }

        protected override Dictionary<string, string> UnitStatusNames { get { return statusNames; } }

        protected override Dictionary<string, string> KeywordStatusNames { get { return statusNames; } }

        protected override Dictionary<string, string> CreativeStatusNames { get { return statusNames; } }

        /// <summary>The program's code of a 360 state (31-35), -1 when unknown.</summary>
        public override int GetSEStatus(int status)
        {
            int code;
            // A state outside 1-5, such as 6, gives -1 instead of the raw value the BaseService
            // version returns.
            return agStatus.TryGetValue(status, out code) ? code : -1;
        }
    }
}
