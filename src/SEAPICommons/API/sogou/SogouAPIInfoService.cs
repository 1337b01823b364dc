/*
 * Supplies BaseService with Sogou's engine number through SE and its match-type table through
 * MatchTypes.
 */
using SEAPICommons.common;

namespace SEAPICommons.API.sogou
{
    /// <summary>
    /// Sogou's match types: 0 精确, 1 词组, 2 广泛. States are shown as Sogou gives them.
    /// </summary>
    public class SogouAPIInfoService : BaseService, IAPIInfoService
    {
        /// <summary>
        /// A static table shared by all instances. The fourth value of each row is Sogou's code
        /// from the class summary, starting at 0 where Shenma's starts at 1.
        /// </summary>
        private static readonly MatchTypeItem[] matchTypes = new MatchTypeItem[]
        {
            new MatchTypeItem("EXACT", 1, "精确", 0, -1),
            new MatchTypeItem("PHRASE", 3, "词组匹配", 1, -1),
            new MatchTypeItem("BROAD", 2, "广泛", 2, -1)
        };

        public SogouAPIInfoService()
        {
        }

        public SogouAPIInfoService(SEAuthHeader header)
            : base(header)
        {
        }

        public override int SE
        {
            get { return (int)SearchEngine.Sogou; }
        }

        protected override MatchTypeItem[] MatchTypes { get { return matchTypes; } }
    }
}
