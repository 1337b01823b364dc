/*
 * Holds one creative's text fields as strings, beside the names and IDs of its account, plan and
 * unit. Through OperateInfo it also carries the row number and outcome of a batch operation.
 */
namespace NorraTor.Entity
{
    /// <summary>
    /// A creative of a unit; Name is its title, PID and UID its plan's and unit's IDs.
    /// </summary>
    public class CreativeInfo : OperateInfo
    {
        /// <summary>
        /// MediaID is the only number here and is zero until set. Every string below starts empty,
        /// so a field that is never filled reads as "" rather than null.
        /// </summary>
        public int MediaID { get; set; }

        public string AccName { get; set; } = string.Empty;

        public string PlanName { get; set; } = string.Empty;

        public string UnitName { get; set; } = string.Empty;

        public string PID { get; set; } = string.Empty;

        public string UID { get; set; } = string.Empty;

        public string ID { get; set; } = string.Empty;

        public string Name { get; set; } = string.Empty;

        public string Description1 { get; set; } = string.Empty;

        public string Description2 { get; set; } = string.Empty;

        public string DestinationUrl { get; set; } = string.Empty;

        public string DisplayUrl { get; set; } = string.Empty;

        public string MobileDestinationUrl { get; set; } = string.Empty;

        public string MobileDisplayUrl { get; set; } = string.Empty;

        public string Pause { get; set; } = string.Empty;

        public string Status { get; set; } = string.Empty;

        public string Temp { get; set; } = string.Empty;
    }
}
