using System;

namespace FennoRix.Entity
{
    /// <summary>
    /// An ad unit row (AD_BASE.AD2). Pause -1001, Status -1, MaxPrice 0 and DateTime.MinValue are
    /// the "leave unchanged" markers of UnitOperator's updates, so they are the defaults.
    /// </summary>
    [Serializable]
    public class Unit
    {
        public int Cid { get; set; }
        public int Accid { get; set; }
        public string Src1 { get; set; }
        public string Src2 { get; set; }
        public string SeId { get; set; }
        public string Des2 { get; set; }
        public int Pause { get; set; } = -1001;
        public int Status { get; set; } = -1;
        public float MaxPrice { get; set; }
        public string NegativeWords { get; set; }
        public string ExactNegativeWords { get; set; }
        public DateTime CreateTime { get; set; }
        public DateTime UpdateTime { get; set; }
    }
}
