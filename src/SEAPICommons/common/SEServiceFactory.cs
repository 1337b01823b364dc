using SEAPICommons.API.baiduV3;
using SEAPICommons.API.qihoo;
using SEAPICommons.API.shenma;
using SEAPICommons.API.sogou;

namespace SEAPICommons.common
{
    /// <summary>
    /// Creates the services of the engine the header names (SEAuthHeader.Se).
    /// </summary>
    public class SEServiceFactory
    {
        /// <summary>The match types and states of the engine, or null for an engine without them.</summary>
        public IAPIInfoService createAPIInfoService(SEAuthHeader header)
        {
            switch ((SearchEngine)header.Se)
            {
                case SearchEngine.Baidu:
                    return new BaiduV3APIInfoService(header);
                case SearchEngine.Sogou:
                    return new SogouAPIInfoService(header);
                case SearchEngine.Qihoo:
                    return new QihooAPIInfoService(header);
                case SearchEngine.Shenma:
                    return new ShenmaAPIInfoService(header);
            }
            return null;
        }

        /// <summary>
        /// The service making the engine's calls for the account. An engine without one gets a
        /// BaseService, which answers every call that the engine does not serve it.
        /// </summary>
        public BaseService createService(SEAuthHeader header)
        {
            switch ((SearchEngine)header.Se)
            {
                case SearchEngine.Baidu:
                    return new BaiduV3Service(header);
                case SearchEngine.Sogou:
                    return new SogouService(header);
                case SearchEngine.Qihoo:
                    return new QihooService(header);
            }
            return new BaseService(header);
        }
    }
}
