/*
 * A sublink tied to a plan by PlanId and to a unit by AdgroupId, with its links as SESublinkInfo
 * entries, its pause state, status and both names.
 */
namespace SEAPICommons.common.Entity
{
    /// <summary>
    /// 子链（搜索引擎API的子链对象）
    /// </summary>
    public class SESublinkType
    {
        public long SublinkId { get; set; }

        public long PlanId { get; set; }

        public long AdgroupId { get; set; }

        public SESublinkInfo[] SublinkInfos { get; set; }

        public bool Pause { get; set; }

        public bool PauseSpecified { get; set; }

        public int Status { get; set; }

        public string PlanName { get; set; }

        public string UnitName { get; set; }
    }
}
