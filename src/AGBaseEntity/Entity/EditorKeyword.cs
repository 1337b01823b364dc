using SEAPICommons.common;

namespace AGBaseEntity.Entity
{
    /// <summary>
    /// A 关键词 read from the local edits for upload, carrying the result of its operation and the IDs
    /// it had before the upload.
    /// </summary>
    public class EditorKeyword : SEKeyword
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
        /// -1 until set: no previous ID recorded.
        /// </summary>
        public long PrePlanId { get; set; } = -1;

        /// <summary>
        /// -1 until set: no previous ID recorded.
        /// </summary>
        public long PreUnitId { get; set; } = -1;

        /// <summary>
        /// -1 until set: no previous ID recorded.
        /// </summary>
        public long PreKeywordId { get; set; } = -1;
    }
}
