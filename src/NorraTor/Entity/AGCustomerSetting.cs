namespace NorraTor.Entity
{
    /// <summary>
    /// The customer's tracking settings from the account service.
    /// </summary>
    public class AGCustomerSetting
    {
        public int CID { get; set; }
        public string AGTrackingEntry { get; set; }
        public bool UseAgTracking { get; set; }
        public bool UseLocalAccount { get; set; }
        public int UseClickMode { get; set; }
    }
}
