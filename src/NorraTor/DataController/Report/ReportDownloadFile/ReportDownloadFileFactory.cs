using NorraTor.Interface;

namespace NorraTor.DataController.Report.ReportDownloadFile
{
    public class ReportDownloadFileFactory
    {
        private static ReportDownloadFileFactory instance = null;

        public static ReportDownloadFileFactory GetInstance()
        {
            if (instance == null)
            {
                instance = new ReportDownloadFileFactory();
            }
            return instance;
        }

        /// <summary>
        /// The report files of a task type, by the task types of AGReportFactory: 1 the REV
        /// (keyword daily) report, 4 the transaction detail report; null for the others.
        /// </summary>
        public IReportDownloadFile CreateReportDownloadFile(int taskType)
        {
            if (taskType == 1)
            {
                return new REVReportDownloadFile();
            }
            else if (taskType == 4)
            {
                return new TransDetailReportDownloadFile();
            }
            return null;
        }
    }
}
