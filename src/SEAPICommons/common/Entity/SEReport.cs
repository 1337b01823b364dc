using System;

namespace SEAPICommons.common.Entity
{
    /// <summary>
    /// A professional report request: the report type (2 account, 10 plan, 11 unit, 14 keyword,
    /// 12 creative), its level of detail, the columns (PerformanceData), the time unit (5 daily,
    /// 8 whole range), the range and the device (0 all, 1 PC, 2 mobile).
    /// </summary>
    public class SEReport
    {
        public int ReportType { get; set; }

        public int LevelOfDetails { get; set; }

        public string[] PerformanceData { get; set; }

        public int UnitOfTime { get; set; }

        public int StatRange { get; set; }

        public int Device { get; set; }

        public DateTime StartDate { get; set; }

        public DateTime EndDate { get; set; }
    }
}
