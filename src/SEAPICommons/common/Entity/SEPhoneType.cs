/*
 * A phone number entry tied to a plan by PlanId and to a unit by AdgroupId, with both names, its
 * status, and PhoneNum and Pause, each paired with a Specified flag.
 */
namespace SEAPICommons.common.Entity
{
    /// <summary>
    /// 电话（搜索引擎API的电话对象）
    /// </summary>
    public class SEPhoneType
    {
        public long PhoneId { get; set; }

        public long PlanId { get; set; }

        public long AdgroupId { get; set; }

        public string PhoneNum { get; set; }

        public bool PhoneNumSpecified { get; set; }

        public bool Pause { get; set; }

        public bool PauseSpecified { get; set; }

        public int Status { get; set; }

        public string PlanName { get; set; }

        public string UnitName { get; set; }
    }
}
