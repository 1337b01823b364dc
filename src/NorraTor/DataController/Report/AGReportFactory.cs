/*
 * Turns a numeric task type into a new IAGReport object. A shared instance is available through
 * GetInstance, but the constructor is also public.
 */
using NorraTor.Entity;
using NorraTor.Interface;
using NorraTor.DataController.Report;

namespace NorraTor.DataController.Report
{
    public class AGReportFactory
    {
        private static AGReportFactory instance = null;

        /// <summary>
        /// Creates the shared instance on the first call and returns that same object on later
        /// calls.
        /// </summary>
        public static AGReportFactory GetInstance()
        {
            if (instance == null)
            {
                instance = new AGReportFactory();
            }
            return instance;
        }

        public AGReportFactory()
        {
        }

        /// <summary>
        /// Every call builds a new report: 1 gives BaseREVReport, 2 and 3 both give BaseCostReport,
        /// 4 BaseTransDetailReport, 5 BaseBaiduSearchReport, 6 BaseUnionReport, 7
        /// BaseUnionDailyReport and 8 BaseQihooSearchReport; any other value returns null.
        /// </summary>
        public IAGReport CreateAGReport(int taskType)
        {
            if (taskType == 1)
            {
                return new BaseREVReport();
            }
            else if (taskType == 2)
            {
                return new BaseCostReport();
            }
            else if (taskType == 3)
            {
                return new BaseCostReport();
            }
            else if (taskType == 4)
            {
                return new BaseTransDetailReport();
            }
            else if (taskType == 5)
            {
                return new BaseBaiduSearchReport();
            }
            else if (taskType == 8)
            {
                return new BaseQihooSearchReport();
            }
            else if (taskType == 6)
            {
                return new BaseUnionReport();
            }
            else if (taskType == 7)
            {
                return new BaseUnionDailyReport();
            }
            else
                return null;
        }
    }
}
