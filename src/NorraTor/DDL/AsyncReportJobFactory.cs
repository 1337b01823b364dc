/*
 * Picks the report job implementation for a numeric task type through one shared factory instance
 * that is created lazily.
 */
using NorraTor.Interface;
using NorraTor.Function;

namespace NorraTor.DDL
{
    class AsyncReportJobFactory
    {
        private static AsyncReportJobFactory instance = null;

        /// <summary>
        /// Builds the instance on the first call and hands the same object to every later call.
        /// </summary>
        public static AsyncReportJobFactory GetInstance()
        {
            if (instance == null)
            {
                instance = new AsyncReportJobFactory();
            }
            return instance;
        }
        /// <summary>
        /// Types 1, 2 and 3 all yield the same cost job, and 4, 6 and 7 map to tracking, union and
        /// union daily jobs; any other value, such as 5, gets null, so callers must check the
        /// result.
        /// </summary>
        public IAsyncReportJob CreateAsyncReportJob(int taskType)
        {
            if (taskType == 1)
            {
                return new AsyncCostReportJobV3();
            }
            else if (taskType == 2)
            {
                return new AsyncCostReportJobV3();
            }
            else if (taskType == 3)
            {
                return new AsyncCostReportJobV3();
            }
            else if (taskType == 4)
            {
                return new AsyncTrackingReportJob();
            }
            else if (taskType == 6)
            {
                return new AsyncUnionReportJob();
            }
            else if (taskType == 7)
            {
                return new AsyncUnionDailyReportJob();
            }
            return null;
        }

    }


}
