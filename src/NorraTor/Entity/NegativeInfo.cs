namespace NorraTor.Entity
{
    /// <summary>
    /// One negative keyword to set on a plan, or on a unit when IsSetNegativeForUnit;
    /// NegativeWordMatchType is "否定" or "精确否定".
    /// </summary>
    public class NegativeInfo : OperateInfo
    {
        public int MediaID { get; set; }

        public string AccName { get; set; } = string.Empty;

        public string PlanName { get; set; } = string.Empty;

        public string UnitName { get; set; } = string.Empty;

        public string NegativeWord { get; set; } = string.Empty;

        public string NegativeWordMatchType { get; set; } = string.Empty;

        public bool IsSetNegativeForUnit { get; set; }
    }
}
