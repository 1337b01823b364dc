using SEAPICommons.common;

namespace AGBaseEntity.Entity
{
    /// <summary>
    /// A 计划 read from the local edits for upload, carrying the result of its operation and the IDs
    /// it had before the upload.
    /// </summary>
    public class EditorPlan : SEPlan
    {
        /// <summary>
        /// 执行结果
        /// </summary>
        public string OpResult { get; set; }

        /// <summary>
        /// 执行消息
        /// </summary>
        public string OpMsg { get; set; }

        /// <summary>
        /// The local text of the list fields, as stored before they are parsed for the engine.
        /// </summary>
        public string RegionStr { get; set; }

        public string ScheduleStr { get; set; }

        public string NegativeWordsStr { get; set; }

        public string ExactNegativeWordsStr { get; set; }

        public string ExcludeIPStr { get; set; }

        /// <summary>
        /// -1 until set: no previous ID recorded.
        /// </summary>
        public long PrePlanId { get; set; } = -1;
    }
}
