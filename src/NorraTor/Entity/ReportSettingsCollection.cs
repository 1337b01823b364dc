using System.Collections.Generic;

namespace NorraTor.Entity
{
    /// <summary>
    /// 所有报表配置
    /// </summary>
    public class ReportSettingsCollection : List<ReportSettings>
    {
        /// <summary>
        /// The settings of that report source, type and grain, or null.
        /// </summary>
        public ReportSettings this[string reportSource, string reportType, string grainName]
        {
            get { return Find(r => r.ReportSource == reportSource && r.ReportType == reportType && r.GrainName == grainName); }
        }
    }
}
