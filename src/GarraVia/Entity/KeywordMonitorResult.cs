/*
 * Plain data holders for the outcome of monitoring one keyword. RemoteRegion pairs an int id with
 * a name. KeywordMonitorResult collects, in public fields with no logic, the search engine, agent,
 * status, keyword, first URLs, and first-page left and right counts, along with the record maps.
 */
using System.Collections.Generic;
namespace GarraVia.Entity
{
    public class RemoteRegion
    {
        private int regionId;
        private string regionName;

        public int RegionId
        {
            get { return regionId; }
            set { regionId = value; }
        }
        public string RegionName
        {
            get { return regionName; }
            set { regionName = value; }
        }
        public RemoteRegion(int regionId, string regionName)
        {
            this.regionId = regionId;
            this.regionName = regionName;
        }
    }

    public class KeywordMonitorResult
    {
        public SearchEngine searchEngine;
        public Agent agent;
        public MonitorStatus status;

        public string keyword = null;
        public string firstSeoURL = null;
        public string firstLeftSemURL = null;
        public string firstRightSemURL = null;
        public int fistPageLeftSemCnt = 0;
        public int fistPageRightSemCnt = 0;

        public RemoteRegion Region = null;


        /// <summary>
        /// Both maps are created empty for each instance and are nested first by a string key and
        /// then by an int key. The two source maps below start null and are left for callers to
        /// assign.
        /// </summary>
        public Dictionary<string, Dictionary<int, List<RecordItem>>> domainSemRecord = new Dictionary<string, Dictionary<int, List<RecordItem>>>();
        public Dictionary<string, Dictionary<int, List<RecordItem>>> domainSeoRecord = new Dictionary<string, Dictionary<int, List<RecordItem>>>();

        public Dictionary<int, PageRecord> sourceRecordItemDic = null;
        public Dictionary<int, string> sourceRecordMsg = null;
    }
}
