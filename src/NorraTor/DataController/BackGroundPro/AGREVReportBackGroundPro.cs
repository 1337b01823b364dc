/*
 * Writes revenue report data for a download task into the database in the background. It hands the
 * task to one report helper created with this instance and logs the task's identifiers before and
 * after the write.
 */
namespace NorraTor.DataController.BackGroundPro
{
    using NorraTor.DataController.Report;
    using NorraTor.Entity;
    using NorraTor.Function;
    using NorraTor.Interface;

    internal class AGREVReportBackGroundPro : IBackGroundPro
    {
        private BaseREVReport baseRevReport = null;

        public AGREVReportBackGroundPro()
        {
            this.baseRevReport = new BaseREVReport();
        }

        public void Run(AGDownLoadInfo curTask)
        {
            // A null task is skipped without writing either log entry.
            if (curTask == null)
            {
                return;
            }
            CLLog.Debug(string.Format("baseRevReport.AddREVDataToDB() begins. cid:{0} accid:{1} reportDate:{2} ckey:{3}", new object[] { curTask.Cid, curTask.Accid, curTask.RptDate, curTask.CKey }));
            this.baseRevReport.AddREVDataToDB(curTask);
            CLLog.Debug(string.Format("baseRevReport.AddREVDataToDB() ends. cid:{0} accid:{1} reportDate:{2} ckey:{3}", new object[] { curTask.Cid, curTask.Accid, curTask.RptDate, curTask.CKey }));
        }
    }
}
