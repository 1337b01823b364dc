/*
 * Background job that passes a non-null download task to its own BaseTransDetailReport so the
 * task's tracking-event data is written to the database; a null task is ignored.
 */
using NorraTor.Interface;
using NorraTor.Entity;
using NorraTor.DataController.Report;

namespace NorraTor.DataController.BackGroundPro
{
    class AGTrackingReportBackGroundPro : IBackGroundPro
    {
        private BaseTransDetailReport  baseTransDetailReport = null;

        public AGTrackingReportBackGroundPro()
        {
            baseTransDetailReport = new BaseTransDetailReport();
        }

        public void Run(AGDownLoadInfo curTask)
        {
            if (curTask == null)
                return;

            baseTransDetailReport.AddTrackingEventDataToDB(curTask);
        }
    }
}
