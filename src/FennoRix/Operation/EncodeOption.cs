namespace FennoRix.Operation
{
    /// <summary>
    /// What AGTrackingURL adds to a URL: the media's tracking string (BaiduPPC), the GA
    /// parameters and the AG keyword id (ag_kwid).
    /// </summary>
    public class EncodeOption
    {
        public OprMode RunMode { get; set; }
        public int MediaId { get; set; }
        public bool IsMobileURL { get; set; }
        public int UseClickMode { get; set; }
        public int AGTrackingMode { get; set; }
        public bool UseBaiduPPC { get; set; }
        public string BaiduPPC { get; set; }
        public bool UseGA { get; set; }
        public GAParams GAParams { get; set; }
        public bool UseAGKWID { get; set; }
    }
}
