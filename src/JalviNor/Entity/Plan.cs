using SEAPICommons.common;

namespace JalviNor.Entity
{
    /// <summary>
    /// A 360 计划 as the local store takes it (BaseDBCommand): the engine's plan with
    /// its region and schedule in the store's text form.
    /// </summary>
    public class Plan : SEPlan
    {
        public string RegionStr { get; set; }

        public string ScheduleStr { get; set; }
    }
}
