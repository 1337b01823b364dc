namespace NorraTor.Entity
{
    /// <summary>
    /// One row of a batch operation (add, update, delete) sent to an engine, with the outcome the
    /// operation writes back: OperateResult is "成功", "错误", "忽略" or empty, OperateMsg the
    /// reason. An instance standing for a whole batch carries the counts instead.
    /// </summary>
    public class OperateInfo
    {
        /// <summary>Zero-based row of the item in the sheet it came from.</summary>
        public int LineNum { get; set; }

        public string OperateResult { get; set; } = string.Empty;

        public string OperateMsg { get; set; } = string.Empty;

        public string OperateMsg1 { get; set; } = string.Empty;

        public int SucceedNum { get; set; }

        public int FailNum { get; set; }

        /// <summary>Rows that were ignored ("忽略").</summary>
        public int ErrorNum { get; set; }
    }
}
