/*
 * Keeps one shared set of integer counters for a batch edit, reached through GetInstance, which
 * creates the object on first use. For plans, groups, keywords, ideas, sublinks, phones and images
 * there are counters for new, update and delete requests, each paired with a count of how many
 * succeeded. The fields are public, so any code holding the instance reads or changes them
 * directly. ResetAllCnts sets every counter back to zero so a new tally can start from nothing.
 */
namespace TeltaLix.Editor
{
    public class BatchStatistics
    {
        /// <summary>
        /// Builds the instance only when the static field is still null and returns that same
        /// object on later calls, so counts written by one caller are visible to every other caller
        /// that goes through this method.
        /// </summary>
        public static BatchStatistics GetInstance()
        {
            if (_uniqueBatchStatistics == null)
            {
                _uniqueBatchStatistics = new BatchStatistics();
            }

            return _uniqueBatchStatistics;
        }
         
        /// <summary>
        /// Assigns zero to each of the 42 counter fields declared below, one line per field; a
        /// counter added to the class must also be added here, or it keeps its old value across
        /// resets.
        /// </summary>
        public void ResetAllCnts()
        {
            NewPlanCnt = 0;
            UpdatePlanCnt = 0;
            SuccessNewPlanCnt = 0;
            SuccessUpdatePlanCnt = 0;
            NewGroupCnt = 0;
            UpdagteGroupCnt = 0;
            SuccessNewGroupCnt = 0;
            SuccessUpdateGroupCnt = 0;
            NewKeywordCnt = 0;
            UpdateKeywordCnt = 0;
            SuccessNewKeywodCnt = 0;
            SuccessUpdateKeywordCnt = 0;
            NewIdeaCnt = 0;
            UpdateIdeaCnt = 0;
            SuccessNewIdeaCnt = 0;
            SuccessUpdateIdeaCnt = 0;
            DeletePlanCnt = 0;
            SuccessDeletePlanCnt = 0;
            DeleteGroupCnt = 0;
            SuccessDeleteGroupCnt = 0;
            DeleteIdeaCnt = 0;
            SuccessDeleteIdeaCnt = 0;
            DeleteKeywordCnt = 0;
            SuccessDeleteKeywordCnt = 0;
            NewSublinkCnt = 0;
            UpdateSublinkCnt = 0;
            SuccessNewSublinkCnt = 0;
            SuccessUpdateSublinkCnt = 0;
            DeleteSublinkCnt = 0;
            SuccessDeleteSublinkCnt = 0;
            NewPhoneCnt = 0;
            UpdatePhoneCnt = 0;
            SuccessNewPhoneCnt = 0;
            SuccessUpdatePhoneCnt = 0;
            DeletePhoneCnt = 0;
            SuccessDeletePhoneCnt = 0;
            NewImageCnt = 0;
            UpdateImageCnt = 0;
            SuccessNewImageCnt = 0;
            SuccessUpdateImageCnt = 0;
            DeleteImageCnt = 0;
            SuccessDeleteImageCnt = 0;
        }

        //统计 Plan 数据

        public int NewPlanCnt = 0;
        public int UpdatePlanCnt = 0;
        public int SuccessNewPlanCnt = 0;
        public int SuccessUpdatePlanCnt = 0;
        //统计 Group 数据  
        public int NewGroupCnt = 0;
        public int UpdagteGroupCnt = 0;
        public int SuccessNewGroupCnt = 0;
        public int SuccessUpdateGroupCnt = 0;  
        //统计 Keyword 数据     
        public int NewKeywordCnt = 0;
        public int UpdateKeywordCnt = 0;
        public int SuccessNewKeywodCnt = 0;
        public int SuccessUpdateKeywordCnt = 0;
        //统计 Idea 数据  
        public int NewIdeaCnt = 0;
        public int UpdateIdeaCnt = 0;
        public int SuccessNewIdeaCnt = 0;
        public int SuccessUpdateIdeaCnt = 0;

        //删除计划，组，关键词，创意数量
        public int DeletePlanCnt = 0;
        public int SuccessDeletePlanCnt = 0;
        public int DeleteGroupCnt = 0;
        public int SuccessDeleteGroupCnt = 0;
        public int DeleteIdeaCnt = 0;
        public int SuccessDeleteIdeaCnt = 0;
        public int DeleteKeywordCnt = 0;
        public int SuccessDeleteKeywordCnt = 0;
        //子链
        public int NewSublinkCnt = 0;
        public int UpdateSublinkCnt = 0;
        public int SuccessNewSublinkCnt = 0;
        public int SuccessUpdateSublinkCnt = 0;
        public int DeleteSublinkCnt = 0;
        public int SuccessDeleteSublinkCnt = 0;
        //电话
        public int NewPhoneCnt = 0;
        public int UpdatePhoneCnt = 0;
        public int SuccessNewPhoneCnt = 0;
        public int SuccessUpdatePhoneCnt = 0;
        public int DeletePhoneCnt = 0;
        public int SuccessDeletePhoneCnt = 0;
        //图片
        public int NewImageCnt = 0;
        public int UpdateImageCnt = 0;
        public int SuccessNewImageCnt = 0;
        public int SuccessUpdateImageCnt = 0;
        public int DeleteImageCnt = 0;
        public int SuccessDeleteImageCnt = 0;

        /// <summary>
        /// Null until GetInstance first runs; because it is static, the one instance it holds lives
        /// as long as the process.
        /// </summary>
        private static BatchStatistics _uniqueBatchStatistics = null;
    }

}
