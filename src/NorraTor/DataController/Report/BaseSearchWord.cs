/*
 * Fills a report DataTable with search-word rows for each selected account. GetAGSearchWord sets
 * up the progress bar, then for each account queries the whole range at once or, when rptType is
 * "5", one day at a time. Each query stores its result in _ret, and SavaDataToDataTable appends
 * one row per entry and then clears _ret. Media and match-type text are looked up in the current
 * user's account list held by UserInfoHelper.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using NorraTor.Common;
using NorraTor.Controls;
using ProgressBar = NorraTor.Controls.SuperProgressBar;
using NorraTor.Entity;
using NorraTor.DDL;
using SEAPICommons.common;
using FennoRix.Entity;

namespace NorraTor.DataController.Report
{
    public class BaseSearchWord
    {
        #region AGSearchWord

        public ProgressBar ProgressBar
        {
            get { return _progressBar; }
            set { _progressBar = value; }
        }
        /// <summary>
        /// Result of the latest query, shared between GetAgSearchWord and SavaDataToDataTable; it
        /// is set to null once its rows are copied.
        /// </summary>
        private List<AGReportData> _ret;
        private ProgressBar _progressBar;

        /// <summary>
        /// 获取关键词名
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="accountInfoSelected"></param>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <param name="rptType"></param>
        /// <returns></returns>
        public DataTable GetAGSearchWord(DataTable dt, List<ZallaBexInfo> accountInfoSelected, DateTime startDate, DateTime endDate, string rptType)
        {
            // Both dates are cut to midnight and the range is inclusive: an end two days after the
            // start gives 3.
            int dayCount = Convert.ToInt32(endDate.Date.Subtract(startDate.Date).TotalDays) + 1;

            int accountCount = accountInfoSelected.Count;
            // Progress steps are days times accounts for rptType "5" (3 days and 2 accounts give
            // 6) and one per account otherwise, matching where AddProgressBarValue is called. The
            // loop calls _progressBar directly, so ProgressBar must be set before this method
            // runs.
            if (rptType == "5")
            {
                InitAgProgressBar("获取数据", "获取数据", dayCount * accountCount);
            }
            else
            {
                InitAgProgressBar("获取数据", "获取数据", accountCount);
            }
            for (int i = 0; i < accountCount; i++)
            {
                if (rptType == "5")
                {
                    _progressBar.SetProgressBarMsg(string.Format("正在获取账户 {0} 数据", accountInfoSelected[i].Accname));
                    GetAgSearchWordByDailyReport(dt, accountInfoSelected[i], startDate, dayCount, rptType);
                }
                else
                {
                    _progressBar.SetProgressBarMsg(string.Format("正在获取账户 {0} 数据", accountInfoSelected[i].Accname));
                    GetAgSearchWord(dt, accountInfoSelected[i], startDate, endDate, rptType);
                    _progressBar.AddProgressBarValue(1);
                }
            }
            return dt;
        }

        /// <summary>
        /// 初始化进度条
        /// </summary>
        /// <param name="progressBarName"></param>
        /// <param name="msg"></param>
        /// <param name="progressBarValue"></param>
        private void InitAgProgressBar(string progressBarName, string msg, int progressBarValue)
        {
            // Leaves the bar untouched when none has been assigned.
            if (_progressBar != null)
            {
                _progressBar.Init(progressBarName, msg, 0, 0, progressBarValue);
            }
        }

        /// <summary>
        /// 以日为单位获取关键词名
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="accountInfo"></param>
        /// <param name="startDate"></param>
        /// <param name="dayCount"></param>
        private void GetAgSearchWordByDailyReport(DataTable dt, ZallaBexInfo accountInfo, DateTime startDate, int dayCount, string rptType)
        {
            // Each day is queried with the same date as start and end.
            for (int i = 0; i < dayCount; i++)
            {
                DateTime dateStart = startDate.Date.AddDays(i);
                this.GetAgSearchWord(dt, accountInfo, dateStart, dateStart, rptType);
                _progressBar.AddProgressBarValue(1);
            }
        }

        /// <summary>
        /// 获取关键词名
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="accountInfo"></param>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <param name="rptType"></param>
        private void GetAgSearchWord(DataTable dt, ZallaBexInfo accountInfo, DateTime startDate, DateTime endDate, string rptType)
        {
            DataReader dr = new DataReader();
            // A null result adds no rows.
            _ret = dr.GetAGSearchWordData(this.getAccidList(accountInfo), startDate, endDate, rptType);

            if (_ret != null)
            {
                this.SavaDataToDataTable(dt, rptType, accountInfo.Accid);
            }
        }

        private void SavaDataToDataTable(DataTable dt, string rptType, int accid)
        {
            int iSearchWordCount = _ret.Count;
            // The row count before appending is kept so that row iDtCount + i is the one just
            // added for entry i, where its custom columns are then filled.
            int iDtCount = dt.Rows.Count;
            for (int i = 0; i < iSearchWordCount; i++)
            {
                string timediff = GetTimeDiff(rptType, _ret[i].StartDiff, _ret[i].EndDiff);
                string matchTypeCn = GetMatchTypeCn(accid, _ret[i].MatchType);
                dt.Rows.Add(new object[] { timediff,
                    GetMediaByAccid(accid), 
                    _ret[i].AccName ,
                    _ret[i].Des3,
                    _ret[i].Des4,
                    _ret[i].Des5,
                    matchTypeCn,
                    _ret[i].SearchWord,
                    _ret[i].Orev
                });

                // Custom column j is named colj and takes REV at RevIndex - 1, since RevIndex
                // counts from 1; negative values are stored as 0, so RevIndex 3 reads REV[2] and a
                // value of -4 becomes 0.
                if (UserInfoHelper.GetInstance().Custom.CustomCols != null && UserInfoHelper.GetInstance().Custom.CustomCols.Count > 0)
                {
                    for (int j = 0; j < UserInfoHelper.GetInstance().Custom.CustomCols.Count; j++)
                    {
                        string strCol = "col" + j;
                        dt.Rows[iDtCount + i][strCol] = _ret[i].REV[UserInfoHelper.GetInstance().Custom.CustomCols[j].RevIndex - 1] > 0 ? _ret[i].REV[UserInfoHelper.GetInstance().Custom.CustomCols[j].RevIndex - 1] : 0;
                    }
                }
            }
            _ret = null;
        }

        private string GetMediaByAccid(int accid)
        {
            var ac = UserInfoHelper.GetInstance().Account;

            // Returns null when there is no account list or no account with this id.
            if (ac == null || null == ac.CurUserAccountInfo) return null;

            return ac.CurUserAccountInfo.Where(accInfo => accInfo.Accid == accid).Select(accInfo => NorraTor.Common.Function.GetMediaCHText(accInfo.MediaId)).FirstOrDefault();
        }

        private string GetMatchTypeCn(int accid, int matchtype)
        {
            int midiaId = this.GetMediaIdByAccountId(accid);
            // The integer is cast to Keyword.MATCH_TYPE and its name passed on; a value not
            // defined in the enum yields its number as text. An account that is not found passes
            // media id -1.
            return NorraTor.RENTETIX.MatchTypeService.TransMatchType_CN(midiaId, ((Keyword.MATCH_TYPE)matchtype).ToString());
        }

        /// <summary>
        ///根据账户ID查找其对应的渠道ID
        /// </summary>
        /// <param name="accid"></param>
        /// <returns></returns>
        private int GetMediaIdByAccountId(int accid)
        {
            var ac = UserInfoHelper.GetInstance().Account.CurUserAccountInfo;
            if (ac == null) return -1;

            // The first account with this id wins; -1 means it was not found or there is no
            // account list.
            foreach (ZallaBexInfo info in ac.Where(accInfo => accInfo.Accid == accid))
            {
                return info.MediaId;
            }
            return -1;
        }

        /// <summary>
        /// 获取账户ID
        /// </summary>
        /// <param name="accountInfo"></param>
        /// <returns></returns>
        private int[] getAccidList(ZallaBexInfo accountInfo)
        {
            // Always one element; a null account yields an id of 0.
            int[] ids = new int[1];
            if (accountInfo != null)
            {
                ids[0] = accountInfo.Accid;
            }
            return ids;
        }

        #endregion

        private static string GetTimeDiff(string rptType, DateTime startDiff, DateTime endDiff)
        {
            string timediff;
            // "5" shows the single start date, "3" the start's year and month, and anything else a
            // start-to-end range joined with 至.
            switch (rptType)
            {
                case ("5"):
                    timediff = TransDate(startDiff);
                    break;
                case ("3"):
                    // '/' in a custom date format is the current culture's date separator, so the
                    // output can differ between machines.
                    timediff = startDiff.ToString("yyyy/MM");
                    break;
                default:
                    timediff = TransDate(startDiff) + "至" + TransDate(endDiff);
                    break;
            }
            return timediff;
        }

        private static string TransDate(DateTime date)
        {
            // DateTime.MinValue is shown as "-" instead of a date.
            if (DateTime.MinValue == date) return "-";
            return date.ToString("yyyy/MM/dd");
        }
    }
}
