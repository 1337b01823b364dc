/*
 * Supplies BaseService with Shenma's engine number through SE and its match-type table through
 * MatchTypes; the status methods add no mapping of their own.
 */
using SEAPICommons.common;

namespace SEAPICommons.API.shenma
{
    /// <summary>
    /// Shenma's match types: 1 精确, 2 短语, 3 广泛. States are shown as Shenma gives them.
    /// </summary>
    public class ShenmaAPIInfoService : BaseService, IAPIInfoService
    {
        /// <summary>
        /// One static table shared by all instances. The fourth value of each row is the Shenma
        /// code from the class summary (PHRASE 2, BROAD 3).
        /// </summary>
        private static readonly MatchTypeItem[] matchTypes = new MatchTypeItem[]
        {
            new MatchTypeItem("EXACT", 1, "精确", 1, -1),
            new MatchTypeItem("PHRASE", 3, "短语", 2, -1),
            new MatchTypeItem("BROAD", 2, "广泛", 3, -1)
        };

        public ShenmaAPIInfoService()
        {
        }

        public ShenmaAPIInfoService(SEAuthHeader header)
            : base(header)
        {
        }

        public override int SE
        {
            get { return (int)SearchEngine.Shenma; }
        }

        protected override MatchTypeItem[] MatchTypes { get { return matchTypes; } }

        /// <summary>
        /// The three status methods return their input as is, null included.
        /// </summary>
        public string GetSublinkStatus(string seStatus)
        {
            return seStatus;
        }

        public string GetPhoneStatus(string seStatus)
        {
            return seStatus;
        }

        public string GetAppStatus(string seStatus)
        {
            return seStatus;
        }
    }
}
