/*
 * Fetches keyword suggestions for one seed word through the account's cached API client and
 * appends each one as a seven-column string row to retData. The account name, device, match type
 * and seed words come from the DataRow, and the filter caps results at _baiduMaxNum. The progress
 * bar is advanced by about step units per seed word. The returned string is empty on success and
 * holds a message when there are no results or an error occurs.
 */
using System;
using System.Data;
using System.IO;
using System.Collections.Generic;
using NorraTor.RENTETIX;
using NorraTor.Interface;
using NorraTor.Function;
using NorraTor.Controls;
using ProgressBar = NorraTor.Controls.SuperProgressBar;
using SEAPICommons.common;


namespace NorraTor.DataController.SEMTool.KeywordRecommend
{
    /// <summary>
    /// 百度关键词推荐 
    /// </summary>
    class KeywordRecommendFromBaidu : IKeywordRecommend
    {
        private ProgressBar progressBar = null;
        NorraTor.RENTETIX.AGAPI agAPI = null;
        /// <summary>
        /// Used as MaxNum in the filter built for every request.
        /// </summary>
        public int _baiduMaxNum = 500;
        public ProgressBar AGProgressBar
        {
            set { progressBar = value; }
            get { return progressBar; }
        }
        /// <summary>
        /// 获取关键词推荐
        /// </summary>
        public string GetKeywordRecommend(string seedword, float step, DataRow row, List<string[]> retData)
        {
            string msg = string.Empty;
            // int.Parse throws if MatchType does not hold an integer; that happens before the try
            // block, so the exception reaches the caller.
            SESeedFilter filter = GetSESeedFilter(row);

            // The account is validated before the client is fetched. A failed validation skips the
            // request, advances progress by step - 5 and returns whatever message the validation
            // left in msg.
            if (NorraTor.RENTETIX.AGAPICache.AccountValidate(1, row["AccName"].ToString(), ref msg))
            {
                agAPI = NorraTor.RENTETIX.AGAPICache.GetAPIPro(1, row["AccName"].ToString());

                if (agAPI != null)
                {
                    try
                    {
                        /// 使用种子词及筛选条件在百度上搜索
                        SEKRResult[] keywordRecommendList = agAPI.clService.GetKRByseedWord(seedword, filter);
                        AddProgressBarValue(2);
                        if (keywordRecommendList != null && keywordRecommendList.Length > 0)
                        {
                            // The step - 2 progress units left after the first 2 are spread over
                            // the results. With step 22 and 100 results, tt is 5 and kk is 0, so
                            // every fifth row adds 1, or 20 in total. With 4 results, tt is 0 and
                            // kk is 5, so each row adds 5, again 20.
                            int tt = (int)(keywordRecommendList.Length / (step - 2));
                            int kk = (int)((step - 2) / (keywordRecommendList.Length));
                            for (int i = 0; i < keywordRecommendList.Length; ++i)
                            {
                                string[] items = new string[7];
                                // Device 0 takes total PV, 1 takes PcPV and 2 takes MobilePV; any
                                // other value leaves the volume at 0.
                                long device = Convert.ToInt32(row["device"]);
                                long allpv = 0;
                                switch (device)
                                {
                                    case 0:
                                        allpv = keywordRecommendList[i].PV;
                                        break;
                                    case 1:
                                        allpv = keywordRecommendList[i].PcPV;
                                        break;
                                    case 2:
                                        allpv = keywordRecommendList[i].MobilePV;
                                        break;
                                }
                                items[2] = allpv.ToString();
                                items[0] = row["SeedWords"].ToString().Trim();
                                items[1] = keywordRecommendList[i].Word.Trim();
                                // Competition is divided by 100, so a value of 75 is stored as
                                // "0.75".
                                items[3] = (keywordRecommendList[i].Competition / 100.0f).ToString();
                                items[4] = keywordRecommendList[i].Group;
                                items[5] = "百度";
                                items[6] = "-";
                                retData.Add(items);
                                if (tt > 0)
                                {
                                    if ((i + 1) % tt == 0)
                                    {
                                        AddProgressBarValue(1);
                                    }
                                }
                                else if (tt == 0)
                                {
                                    AddProgressBarValue(kk);
                                }
                            }
                        }
                        else
                        {
                            msg = string.Format("没有获取到种子词“{0}”的百度关键词推荐结果！\r\n", seedword);
                        }

                    }
                    catch (Exception ex)
                    {
                        NorraTor.Function.CLLog.Error("执行获取百度关键词推荐结果功能时发生错误！", ex);
                        msg = string.Format("获取“{0}”的百度推荐结果时发生错误！原因：\r\n{1}\r\n", seedword, "网络连接超时！");
                    }

                }

            }
            else
            {
                // The cast truncates step before subtracting, so a step of 22.7 adds 17.
                AddProgressBarValue((int)step - 5);
            }
            return msg;
        }

        private void AddProgressBarValue(int added)
        {
            if (progressBar != null)
            {
                progressBar.AddProgressBarValue(added);
            }
        }
        /// <summary>
        /// 获取SESeedFilter对象
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        private SESeedFilter GetSESeedFilter(DataRow row)
        {
            // Only the match type and the result cap are set on the filter; the seed word itself
            // is passed separately to GetKRByseedWord.
            SESeedFilter seedFilter = new SESeedFilter()
            {
                MatchType = int.Parse(row["MatchType"].ToString()),
                MaxNum = _baiduMaxNum,
            };
            return seedFilter;
        }

    }
}
