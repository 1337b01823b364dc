using System;
using System.Collections.Generic;
using System.Windows.Forms;
using GarraVia.Entity;

namespace GarraVia.Common
{
    /// <summary>
    /// The rank library's run-time settings, one instance for the process: where crawled pages are
    /// saved, and how the remote crawl service is waited for.
    /// </summary>
    public class Settings
    {
        private static readonly Settings instance = new Settings();

        private string basePath = Application.StartupPath;
        private int asynchTimeout = 60;
        private int asynchRetryCnt = 30;

        private Settings()
        {
        }

        public static Settings GetInstance()
        {
            return instance;
        }

        /// <summary>
        /// Folder under which pages are saved (htmls\yyyyMMdd, error_htmls\yyyyMMdd).
        /// </summary>
        public string BasePath
        {
            get { return basePath; }
            set { basePath = value; }
        }

        /// <summary>
        /// Timeout handed to the remote crawl service with each batch of requests.
        /// </summary>
        public int AsynchTimeout
        {
            get { return asynchTimeout; }
            set { asynchTimeout = value; }
        }

        /// <summary>
        /// Rounds of polling the remote crawl service for the results of a batch.
        /// </summary>
        public int AsynchRetryCnt
        {
            get { return asynchRetryCnt; }
            set { asynchRetryCnt = value; }
        }

        /// <summary>
        /// The regions the remote crawl service can crawl from; null when the service can't be
        /// reached.
        /// </summary>
        public List<RemoteRegion> GetAllRegionInfo()
        {
            List<RemoteRegion> result = null;
            RemoteCrawlTaskServiceV2.Region[] regions = new RemoteCrawlServiceV2().GetAllRegionInfo();
            if (regions != null)
            {
                result = new List<RemoteRegion>();
                foreach (RemoteCrawlTaskServiceV2.Region region in regions)
                    result.Add(new RemoteRegion(region.RegionId, region.RegionName));
            }
            return result;
        }
    }
}
