/*
 * An image entry of a search-engine API, tied to a plan by PlanId and to a unit by groupId, with
 * both names, its URL, link, pause state and status.
 */
namespace SEAPICommons.common.Entity
{
    /// <summary>
    /// 图片（搜索引擎API的图片对象）
    /// </summary>
    public class SEImageType
    {
        public long id { get; set; }

        public long PlanId { get; set; }

        public long groupId { get; set; }

        public string imgUrl { get; set; }

        public string link { get; set; }

        public bool Pause { get; set; }

        public bool PauseSpecified { get; set; }

        public bool IsImgUrlSpecified { get; set; }

        public int Status { get; set; }

        public string PlanName { get; set; }

        public string UnitName { get; set; }
    }
}
