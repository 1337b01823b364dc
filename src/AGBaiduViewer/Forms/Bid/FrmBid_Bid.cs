/*
 * Turns progress callbacks from a bid run into updates on this form. Per-keyword start and result
 * lines go to displayBox1 and cycle round summaries go to displayBox2. Each final keyword result
 * also refreshes the statistics labels and advances the progress bar. The time helpers show the
 * finish time and the time elapsed since execute_startTime. The callbacks update controls directly
 * and call Application.DoEvents. They read bidStatistics, bidSectionCnt, roundCnt and
 * execute_startTime, which need values before the first callback arrives.
 */
using AGBaseEntity.Entity;
using AGBidHelper.Entity;
using TordaRex.Interface;
using TeltaLix.Common;
using System;
using System.Linq;
using System.Windows.Forms;

namespace AGBaiduViewer.Forms.Bid
{
    /// <summary>
    /// 竞价状态界面
    /// 1.界面切换，竞价开始时，界面自动切换到竞价状态
    ///         竞价停止时 界面切回到配置状态
    /// </summary>
    public partial class FrmBid : DevExpress.XtraEditors.XtraForm, IHiddenForm
    {
        /// <summary>
        /// Static, so one value is shared by every FrmBid instance.
        /// </summary>
        public static int SharedArgCount = 0;
        /// <summary>
        /// 更新用时信息
        /// </summary>
        private void updateTimeMsg()
        {

            // One timestamp feeds both the finish time and the elapsed span, so the two always
            // agree.
            DateTime dt = DateTime.Now;
            txt_finish_time.Text = dt.ToString("yyyy/MM/dd HH:mm:ss");
            TimeSpan span = dt.Subtract(execute_startTime);
            string elapsedText = string.Empty;
            // Builds text such as "1小时2分5秒" for a run from 10:00:00 to 11:02:05. A zero hour or
            // minute part is left out, but seconds are always written, so a run under one second
            // shows "0秒".
            int hours = span.Hours;
            int minutes = span.Minutes;
            int seconds = span.Seconds;
            if (seconds == 60)
            {
                minutes++;
                seconds = 0;
            }
            if (minutes == 60)
            {
                hours++;
                minutes = 0;
            }
            if (hours > 0) elapsedText += span.Hours.ToString() + "小时";
            if (minutes > 0) elapsedText += span.Minutes.ToString() + "分";

            elapsedText += seconds + "秒";

            txt_inerval.Text = elapsedText;
        }
        private void updateTimeMsg_employRefreshTime()
        {
            DateTime dt = DateTime.Now;
            txt_finish_time.Text = dt.ToString("yyyy/MM/dd HH:mm:ss");
            TimeSpan span = dt.Subtract(execute_startTime);
            string elapsedText = string.Empty;
            if (span.Hours > 0) elapsedText += span.Hours.ToString() + "小时";
            if (span.Minutes > 0) elapsedText += span.Minutes.ToString() + "分";

            // Adds one second when the current millisecond is below the start millisecond. For
            // example, start 10:00:00.800 and now 10:00:03.200 give span.Seconds 2 but show "3秒",
            // which is the number of clock-second boundaries passed.
            if (dt.Millisecond < execute_startTime.Millisecond)
                elapsedText += (span.Seconds + 1).ToString() + "秒";
            else
                elapsedText += span.Seconds + "秒";

            txt_inerval.Text = elapsedText;
        }
        /// <summary>
        /// Read by refreshBidStatistics on each final keyword result, so it must hold an object
        /// before results arrive.
        /// </summary>
        TeltaLix.Bid.BidStatistics bidStatistics;
        private void refreshBidStatistics()
        {
            // Each phase shows done/total, and txt_finish sums the three phases, e.g. 4/10, 2/5
            // and 1/5 give 7/20.
            txt_optPos_finish.Text = bidStatistics.Cnt_Done_OptPos + "/" + bidStatistics.Cnt_Total_OptPos;
            txt_locRivals_finish.Text = bidStatistics.Cnt_Done_LocRivlas + "/" + bidStatistics.Cnt_Total_LocRivals;
            txt_OptPrice_finish.Text = bidStatistics.Cnt_Done_OptPrice + "/" + bidStatistics.Cnt_Total_OptPrice;
            int cnt_done = bidStatistics.Cnt_Done_OptPos + bidStatistics.Cnt_Done_LocRivlas + bidStatistics.Cnt_Done_OptPrice;
            int cnt_all = bidStatistics.Cnt_Total_OptPos + bidStatistics.Cnt_Total_LocRivals + bidStatistics.Cnt_Total_OptPrice;
            txt_finish.Text = cnt_done + "/" + cnt_all;

            // A label is cleared when its count is zero. The unchanged counts come from
            // subtraction, e.g. 10 positions done with 3 ascended shows 3 in txt_posAsc and 7 in
            // txt_posUnchange.
            txt_posAsc.Text = bidStatistics.Cnt_ascend_OptPos > 0 ? string.Format(str_posAscText, bidStatistics.Cnt_ascend_OptPos) : string.Empty;
            txt_posUnchange.Text = (bidStatistics.Cnt_Done_OptPos - bidStatistics.Cnt_ascend_OptPos) > 0 ? string.Format(str_posUnchangedText, bidStatistics.Cnt_Done_OptPos - bidStatistics.Cnt_ascend_OptPos) : string.Empty;
            txt_surpass.Text = bidStatistics.Cnt_Surpass > 0 ? string.Format(str_surpassRivalsText, bidStatistics.Cnt_Surpass) : string.Empty;
            txt_surpass_unchange.Text = bidStatistics.Cnt_Surpass_PosUnchange > 0 ? string.Format(str_posUnchangedText, bidStatistics.Cnt_Surpass_PosUnchange) : string.Empty;
            txt_follow.Text = bidStatistics.Cnt_Follow > 0 ? string.Format(str_followRivalsText, bidStatistics.Cnt_Follow) : string.Empty;
            txt_follow_unchange.Text = bidStatistics.Cnt_Follow_PosUnchange > 0 ? string.Format(str_posUnchangedText, bidStatistics.Cnt_Follow_PosUnchange) : string.Empty;
            txt_price_changed.Text = bidStatistics.Cnt_OptPrice_changed > 0 ? string.Format(str_priceChangedText, bidStatistics.Cnt_OptPrice_changed) : string.Empty;
            txt_price_unchanged.Text = (bidStatistics.Cnt_Done_OptPrice - bidStatistics.Cnt_OptPrice_changed) > 0 ? string.Format(str_priceUnchangedText, bidStatistics.Cnt_Done_OptPrice - bidStatistics.Cnt_OptPrice_changed) : string.Empty;
        }
        /// <summary>
        /// 竞价单词回调
        /// </summary>
        /// <param name="keywordInfo"></param>
        /// <param name="result"></param>
        private void CallBack_onBidSingleWordsCompleted(AGEnterpriseKeywordInfo keywordInfo, BidResult result)
        {
            // The line is written and completeCnt is counted even when the result asks for a
            // retry. Only the statistics and the progress bar wait for a result that needs no
            // retry.
            string msg = null;
            if (keywordInfo.BidSuccessYn)
                msg = string.Format(bidSuccessMsgFormat, DateTime.Now.ToString("HH:mm"), keywordInfo.KeywordName);
            else
                msg = string.Format(bidFailedMsgFormat, DateTime.Now.ToString("HH:mm"), keywordInfo.KeywordName, keywordInfo.Msg);

            completeCnt++;
            writeDisplayBox(displayBox1, msg);
            // Pumps pending window messages so the new line is painted before the callback
            // returns.
            Application.DoEvents();

            if (!result.IsNeedRetry)
            {
                refreshBidStatistics();

                // Advances by bidSectionCnt minus AllBidCnt when that is positive, otherwise by
                // one. With bidSectionCnt 5, AllBidCnt 2 adds 3, and AllBidCnt 5 or more adds 1.
                // EditValue must hold a boxed int for the cast.
                int tick = bidSectionCnt - keywordInfo.AllBidCnt;
                if (tick > 0)
                    progressBar.EditValue = (int)progressBar.EditValue + tick;
                else
                    progressBar.EditValue = (int)progressBar.EditValue + 1;
            }
            Application.DoEvents();
        }

        /// <summary>
        /// 启动单词竞价回调
        /// </summary>
        /// <param name="keywordInfo"></param>
        private void Callback_onStartBidSingleWordCompleted(AGEnterpriseKeywordInfo keywordInfo)
        {
            string msg = string.Format(startBidMsgFormat, DateTime.Now.ToString("HH:mm"), keywordInfo.KeywordName);
            // Drops the start line when the keyword message contains "aborted" in any letter case,
            // as checked by retryAble. The message is formatted first and then discarded.
            if (!string.IsNullOrEmpty(keywordInfo.Msg) && retryAble(keywordInfo.Msg)) return;
            writeDisplayBox(displayBox1, msg);
        }
        bool retryAble(string msg)
        {
            // ToLower makes the match case-insensitive, so "Aborted" and "ABORTED" both count. The
            // caller checks IsNullOrEmpty first, so msg is never null here.
            if (msg.ToLower().Contains("aborted")) return true;
            return false;
        }

        #region Cycle Bid
        /// <summary>
        /// 执行循环竞价 每一轮竞价完成回调
        /// </summary>
        private void Callback_onBidOneRoundCompleted(int total, int changedCnt, int unchangedCnt)
        {
            if (Mode == BidMode.Cycle)
                writeDisplayBox(displayBox2, string.Format("{0}  第{1}轮竞价结束，累计优化关键词{2}个，已优化{3}个，保持不变{4}个\r\n", DateTime.Now.ToString("yyyy/MM/dd HH:mm"), roundCnt, total, changedCnt, unchangedCnt));

            DateTime dt;
            if (mode == BidMode.Cycle)
            {
                // The next start is now plus cmb_Internal.EditValue read as milliseconds, e.g.
                // 600000 at 09:55 shows 10:05. Convert.ToInt32 throws if the value is not numeric.
                // btn_history becomes visible after the first completed cycle round and stays
                // visible.
                dt = DateTime.Now.AddMilliseconds(Convert.ToInt32(cmb_Internal.EditValue));
                lb_cycleBidMsg.Text = string.Format("已完成第{0}轮竞价   下一轮将在{1}自动开始执行", roundCnt, dt.ToString("HH:mm"));
                lb_cycleBidMsg.Visible = true;
                if (!btn_history.Visible)
                    btn_history.Visible = true;
            }
            else
                lb_cycleBidMsg.Text = string.Empty;
        }
       #endregion


    }
}
