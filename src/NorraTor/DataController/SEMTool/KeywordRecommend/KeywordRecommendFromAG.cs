/*
 * Builds keyword recommendation rows for a seed word from data returned by DataReader. Each
 * returned keyword becomes one seven-column string row, appended to the caller's list. Progress is
 * reported on an optional progress bar. GetKeywordRecommend wraps the seed in a one-element array
 * and queries once. It turns the raw counts into a daily volume, a ratio and a CPC range, and
 * returns an error message that stays empty on success.
 */
using System;
using System.Collections.Generic;
using NorraTor.Interface;
using NorraTor.Function;
using System.Data;
using NorraTor.DDL;
using NorraTor.Entity;
using NorraTor.Controls;
using ProgressBar = NorraTor.Controls.SuperProgressBar;

namespace NorraTor.DataController.SEMTool.KeywordRecommend
{
    /// <summary>
    /// 获取AG系统关键词推荐数据
    /// </summary>
    class KeywordRecommendFromAG : IKeywordRecommend
    {
        /// <summary>
        /// Must be set before GetKeywordRecommend for progress to show; while it is null,
        /// AddProgressBarValue does nothing.
        /// </summary>
        public ProgressBar AGProgressBar
        {
            get { return progressBar; }
            set { progressBar = value; }
        }
        private DataReader dataReader = new DataReader();
        private ProgressBar progressBar = null;
        /// <summary>
        /// 搜索返回的关键词的最大条数
        /// </summary>
        private int _seMaxNum = 500;

        /// <summary>
        /// step is the total number of progress units this call should add: 2 right after the
        /// query, and about step - 2 spread across the returned rows.
        /// </summary>
        public string GetKeywordRecommend(string seedword, float step, DataRow row, List<string[]> retData)
        {
            string errmsg = string.Empty;

            string[] sKW = GetSegmentWords(seedword, ref errmsg);

            try
            {
                // _seMaxNum * 2, which is 1000, is passed together with the fixed values 1 and 2;
                // their meaning is set by DataReader.
                List<BaiduSearchKeyword> responseDataList = dataReader.GetKeywordsByModeOrderLimit(sKW,1, _seMaxNum * 2,2);
                AddProgressBarValue(2);
                //每1个百分百单位取几个值
                int maxStep = (int)(responseDataList.Count / (step - 2));
                // Used only when there are fewer rows than step - 2. Example: step 12 and 4 rows
                // give maxStep 0 and minStep (int)2.5 = 2, so each row adds 2 units, 8 in all.
                int minStep = (int)((step-2) / responseDataList.Count);
                
                if (responseDataList != null && responseDataList.Count > 0)
                {

                    
                    for (int i = 0;i< responseDataList.Count ; i++)
                    {


                        string[] valueList = new string[7];

                        valueList[0] = seedword;
                        valueList[1] = responseDataList[i].Query;//关键词名称
                        // Divides PV by 6 and never reports less than 1.
                        valueList[2] = Math.Max(responseDataList[i].PV / 6, 1).ToString();//日均检索量
                        // Both EPV and PV must be non-zero; otherwise "0" is stored and no
                        // division happens.
                        valueList[3] = responseDataList[i].EPV != 0 && responseDataList[i].PV != 0 ? ((float)((float)responseDataList[i].EPV / (float)responseDataList[i].PV)).ToString() : "0";//-- 广告竞价结果相关性
                        valueList[4] = "其他";//品牌
                        valueList[5] = "AG系统";//来源
                        valueList[6] = GetAvgCPC(responseDataList[i].Charge, responseDataList[i].Click); //平均竞价区间
                        retData.Add(valueList);

                       
                        if (maxStep > 0 && (i + 1) % maxStep == 0)
                        {
                            AddProgressBarValue(1);
                        }
                        else if (maxStep == 0)
                        {
                             
                            AddProgressBarValue(minStep);
                        }
                    }

                    
                }
                else
                {
                    errmsg = string.Format("没有获取到种子词“{0}”的AG系统关键词推荐结果！\r\n", seedword);
                }
            }
            catch (Exception ex)
            {
                CLLog.Error("执行获取AG系统关键词推荐结果功能时发生错误！", ex);
                // The text always gives a connection timeout as the cause, whatever the exception
                // was; the real exception goes only to the log. Rows appended before the failure
                // stay in retData.
                errmsg = string.Format("获取“{0}”的AG系统关键词推荐结果时发生错误！原因：\r\n{1}\r\n", seedword, "网络连接超时！");
            }
            return errmsg;
        }

        private void AddProgressBarValue(int added)
        {
            if (progressBar != null)
            {
                progressBar.AddProgressBarValue(added);
            }
        }

        private string[] GetSegmentWords(string seed, ref string errmsg)
        {
            // Returns the seed unchanged as the only word and leaves errmsg untouched.
            return new string[] {seed};
        }

        /// <summary>
        /// 计算平均cpc
        /// </summary>
        /// <param name="charge">费用</param>
        /// <param name="click">点击数</param>
        /// <returns>"平均cpc"+"-"+"平均cpc+10%"(两个数字的取一位小数,且%后不足0.1取0.1)形式的字符串</returns>
        private string GetAvgCPC(double charge, int click)
        {
            // If either charge or click is zero, the fixed range "0-0.6" is returned.
            if (charge == 0 || click == 0)
                return "0-0.6";
            else
            {
                double avg = charge / click/100;
                // Example: charge 5000 and click 10 give avg 5.0; its 10% is 0.5, which is more
                // than 0.1, so the result is "5.0-5.5". With charge 300 and click 10, avg is 0.3
                // and its 10% is under 0.1, so 0.1 is added instead and the result is "0.3-0.4".
                return avg.ToString("F1") + "-" + (avg + (avg * 0.1 > 0.1 ? avg * 0.1 : 0.1)).ToString("F1");
            }
        }
    }
}
