/*
 * Links one keyword to its folder, campaign and group by holding four long ids behind plain
 * get/set properties. No constructor is declared, so a new instance has every id at 0 until
 * assigned, and nothing here checks that the ids are consistent with each other.
 */
namespace AGBaseEntity
{
    public class MonitorInfo
    {
        /// <summary>
        /// 文件夹Id
        /// </summary>
        private long folderId;
        /// <summary>
        /// 关键词id
        /// </summary>
        private long keywordId;
        /// <summary>
        /// 推广计划Id
        /// </summary>
        private long campaignId;
        /// <summary>
        /// 推广组Id
        /// </summary>
        private long adgroupId;

        /// <summary>
        /// 文件夹Id
        /// </summary>
        public long FolderId
        {
            // No flag records whether FolderId was set, so an id of 0 cannot be told apart from
            // one never assigned.
            get
            {
                return folderId;
            }
            set
            {
                this.folderId = value;
            }
        }
        /// <summary>
        /// 关键词id
        /// </summary>
        public long KeywordId
        {
            get
            {
                return keywordId;
            }
            set
            {
                this.keywordId = value;
            }
        }
        /// <summary>
        /// 推广计划Id
        /// </summary>
        public long CampaignId
        {
            get
            {
                return campaignId;
            }
            set
            {
                this.campaignId = value;
            }
        }
        /// <summary>
        /// 推广组Id
        /// </summary>
        public long AdgroupId
        {
            get
            {
                return adgroupId;
            }
            set
            {
                this.adgroupId = value;
            }
        }
    }
}
