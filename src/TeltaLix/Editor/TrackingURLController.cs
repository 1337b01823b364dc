/*
 * Rebuilds the PC and mobile tracking URLs for an account's locally downloaded keywords and sends
 * only the changed keywords to the remote keyword service in batches of 500. It also records each
 * keyword's outcome in two local databases. Run is the thread entry: it checks that local data
 * exists and validates the account, retrying other stored tokens if needed. Then GetAllKeyword and
 * SetKwData build the change list, and UpdateKeyword sends it batch by batch. SaveResultdataToDB
 * splits each batch into failed and successful rows. Progress and messages reach the UI through
 * TrackingRefreshInterFace, and the status field, set through Status, is polled between steps so a
 * cancel stops work at the next check.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SEAPICommons.common;
using SEAPICommons.common.Entity;
using NorraTor.Entity;
using SEAPICommons.common.Entity.baiduV3;
using AGBaseDao.agdata;
using System.Data;
using FennoRix.Operation;
using FennoRix.Entity;
using AGBaseEntity.Entity;
using AGBaseDao.agbiddingrankdata;
using AGBaseEntity.agbiddingrankdata;
using TeltaLix.Interface;
using NorraTor.Function;
using NorraTor.Common;
using NorraTor.DDL;
using AGBaseEntity;

namespace TeltaLix.Editor
{
    // 追踪URL
    public class TrackingURLController
    {
        // 事件定义
        public event TrackingFinishedEventHandler TrackingFinished;
        /// <summary>
        /// Raised with (progress step, message, picture name); SetInfo sends a zero step with text,
        /// and SetProgress sends a step with null text and picture.
        /// </summary>
        public event RefreshInterFaceEventHandler TrackingRefreshInterFace;
        //追踪状态
        private TrackingStatus status = TrackingStatus.NotBegin;
        // 百度凭次服务
        private CLService clService = null;

        //账户信息
        private ZallaBexInfo agAccInfo = null;

        // 关键词总数
        private int allCount = 0;

        // 下载数据库
        private BaseAgdata agData = null;
        // 排名数据库
        private BaseAgbiddingrankdata agBidData = null;
        // 处理数据
        private IInfo _infoService = null;

        // 不需要更新的个数
        private int noUpdateCount = 0;

        /// <summary>
        /// Tracking string for the account's media, read from TrackingSettings by MediaId;
        /// GetEncodeOption hands it to the encoder as BaiduPPC, so it must be loaded before any URL
        /// is generated.
        /// </summary>
        private string _mediaTrackingString = string.Empty;

        /// <summary>
        /// 状态类
        /// </summary>
        public TrackingStatus Status
        {
            // Write-only: within this class, status is assigned nowhere except its initializer and
            // this setter, so cancel or pause can only come from outside through this property
            // while Run is working.
            set{status = value;}
        }

        /// <summary>
        /// Both data accessors are created here because every save path (SaveResultdataToDB,
        /// GetAllKeyword, Run) uses them and none of those paths creates them.
        /// </summary>
        public TrackingURLController()
        {
            agData = new BaseAgdata(Const.DB_AGDATA, Const.DB_PASSWORD);
            agBidData = new BaseAgbiddingrankdata(Const.DB_AGBIDDINGRANKDATA, Const.DB_PASSWORD);
        }

        /// <summary>
        /// Used when the caller needs the public URL methods without Run: it loads the account, its
        /// media tracking string and a service whose header is built from the account, so
        /// GenerateTrackingUrl and the Update*URL methods have agAccInfo and clService to work
        /// with.
        /// </summary>
        public TrackingURLController(ZallaBexInfo info)
            : this()
        {
            agAccInfo = info;
            _mediaTrackingString = AppCommonSettingsHelper.GetInstance().TrackingSettings[agAccInfo.MediaId];
            clService = new CLService(Function.InitHeader(agAccInfo));
        }

        /// <summary>
        /// 线程启动类
        /// </summary>
        /// <param name="accountInfo"></param>
        public void Run(object accountInfo)
        {
            // Any exception from the steps below ends here; the cast of accountInfo is inside the
            // try, so a wrong argument type is logged and reported like any other failure.
            try
            {
                if (IsUserCancel()) return;
                agAccInfo = (ZallaBexInfo)accountInfo;

                // Run reloads the account, info service and tracking string from its argument,
                // replacing whatever the info constructor set, so the account passed here is the
                // one the whole run uses.
                _infoService = AppCommonSettingsHelper.GetInstance().GetInfoService(agAccInfo.MediaId);
                _mediaTrackingString = AppCommonSettingsHelper.GetInstance().TrackingSettings[agAccInfo.MediaId];

                // Without downloaded keywords there is nothing to compare against, so the run
                // stops with a message and raises TrackingFinished.
                if (agData.IsDownLoadAccount(agAccInfo.Accid))
                {
                    if (IsUserCancel()) return;
                    SetProgress(2);
                    string errMsg = null;
                    // GetValidateAccount also returns true when the user cancels, so the cancel
                    // check just below, not the return value, is what stops a cancelled run.
                    if (GetValidateAccount(ref errMsg))
                    {

                        if (IsUserCancel()) return;
                        SetProgress(3);
                        // GetAllKeyword returns null on cancel, on a missing table or on error;
                        // UpdateKeyword ignores null, so in those cases no summary is shown here.
                        List<SMB_SEKeyword> keyWordList = GetAllKeyword();
                        UpdateKeyword(keyWordList);
                    }
                    else
                    {
                        SetCancleDownLoadMsg(errMsg, "DownLoadError.png");
                    }
                }
                else
                {
                    SetCancleDownLoadMsg("未找到本地关键词文件，请先下载账户后再执行上传追踪代码", "DownLoadError.png");
                }
            }
            catch (Exception ex)
            {
                CLLog.Error("UpdateKw()", ex);
                // A cancelled run ends silently; any other failure gets a generic message and
                // finishes the run.
                if (status != TrackingStatus.Cancle)
                {
                    SetCancleDownLoadMsg("更新出错，未知原因", "DownLoadError.png");
                }
            }

        }

        /// <summary>
        /// Pause and cancel both suppress the message and the TrackingFinished event, so a paused
        /// run that hits an error or an invalid account ends without notifying the UI.
        /// </summary>
        private void SetCancleDownLoadMsg(string msg, string picName)
        {
            if (status != TrackingStatus.Cancle && status != TrackingStatus.Pause)
            {
                SetInfo(msg, picName);
                //更新操作完成
                if (TrackingFinished != null)
                {
                    TrackingFinished();
                }
            }
        }

        /// <summary>
        /// 设置显示信息
        /// </summary>
        /// <param name="info"></param>
        private void SetInfo(string info, string picName)
        {
            // Raises the event only when there is a subscriber; the zero progress step tells the
            // receiver this call carries text only.
            if (TrackingRefreshInterFace != null)
            {
                TrackingRefreshInterFace(0, info, picName);
            }
        }

        /// <summary>
        /// 设置进度条状态方法
        /// </summary>
        /// <param name="progress"></param>
        private void SetProgress(int progress)
        {
            // Progress values are steps added on top of earlier ones: callers sum what they send
            // (allProgress) and later send the difference to reach a fixed budget.
            if (TrackingRefreshInterFace != null)
            {
                TrackingRefreshInterFace(progress, null, null);
            }
        }

        /// <summary>
        /// 更新关键词方法
        /// </summary>
        /// <param name="keyWordList">需要更新的关键词</param>
        private void UpdateKeyword(List<SMB_SEKeyword> keyWordList)
        {

            try
            {
                // A null list means the keyword step already failed or was cancelled, so nothing
                // is sent and no finished event is raised here.
                if (keyWordList != null)
                {
                    if (IsUserCancel()) return;
                    CLLog.Info("allCount" + allCount + "updateCount : " + keyWordList.Count + "noUpdateCount" + noUpdateCount);
                    List<SMB_SEKeyword> perData = null;
                    OperResult result = null;
                    int kwSum, perSum, iLoopSum, iLoop, cursor, cursorEnd;
                    kwSum = keyWordList.Count;
                    perSum = 500;
                    iLoop = 0;
                    // Ceiling division gives the number of batches: 1201 keywords give 1201/500 =
                    // 2, plus 1 for the remainder of 201, so 3 batches; 0 keywords give 0 batches.
                    iLoopSum = kwSum / perSum + (((kwSum % perSum) == 0) ? 0 : 1);
                    cursor = 0;
                    cursorEnd = 0;

                    int errNum = 0;
                    int succeedNum = 0;

                    bool errB = false, succeedB = false;

                    // A budget of 70 progress units is spread over the batches; for example with 3
                    // batches, max is 70, min is 3 and each batch adds 70/3 = 23, giving 23, 46,
                    // 69, and the later top-up sends 70 - 69 = 1.
                    int progress = 70;
                    int maxProgress = Math.Max(iLoopSum, progress);
                    int minProgress = Math.Min(iLoopSum, progress);
                    // With zero batches the loop never runs and min is 0, so the step is the whole
                    // 70; the top-up then sends 70 - 0 = 70.
                    int addProgress = minProgress == 0 ? maxProgress : maxProgress / minProgress;
                    int allProgress = 0;

                    while (iLoop < iLoopSum)
                    {
                        if (IsUserCancel()) return;

                        // Steps stop once the accumulated value passes the 70 budget, so many
                        // small batches do not push progress further.
                        if (allProgress < progress || allProgress == progress)
                        {
                            SetProgress(addProgress);
                            allProgress += addProgress;
                        }
                        // Batch bounds are half-open: with 1201 keywords the third batch covers
                        // 1000 up to 1201, the end clipped by Math.Min to the list size.
                        cursor = iLoop * perSum;
                        cursorEnd = Math.Min(kwSum, perSum * (iLoop + 1));

                        perData = GetOperateData(keyWordList, cursor, cursorEnd);
                        // One remote call per batch; an exception here jumps to the catch below
                        // and skips the remaining batches, while batches already saved stay saved.
                        result = clService.UpdateKeyword(perData.ToArray());

                        // The flags and counters are shared across batches through ref, so the
                        // summary reflects the whole list, not only the last batch.
                        SaveResultdataToDB(result, perData, iLoop, ref errB, ref succeedB, ref errNum, ref succeedNum);

                        iLoop++;
                    }

                    // Sends the rest of the 70 budget so the batch phase always ends at the same
                    // total, whatever the step rounding left out.
                    SetProgress(progress - allProgress);

                    // Two fixed steps of 10 close the run, with a short pause before the summary
                    // text is built.
                    SetProgress(10);
                    System.Threading.Thread.Sleep(100);
                    string info = GetInfo(errB, succeedB, errNum, succeedNum);

                    SetProgress(10);
                    SetInfo(info, "DownLoadComplete.png");
                    if (TrackingFinished != null)
                    {
                        TrackingFinished();
                    }
                }
            }
            catch (Exception ex)
            {
                CLLog.Error("UpdateKeyword()  keyWordList : " + keyWordList.Count, ex);
                if (status != TrackingStatus.Cancle)
                {
                    string exMsg = null;
                    // A socket-abort message from the connection is replaced by a fixed text;
                    // every other exception message is shown as it is.
                    if (ex.Message.Contains("套接字连接已中止"))
                    {
                        exMsg = " 远程主机强迫关闭了一个现有的连接";
                    }
                    else
                    {
                        exMsg = ex.Message;
                    }
                    SetCancleDownLoadMsg(exMsg, "DownLoadError.png");
                }
            }
        }

        /// <summary>
        /// 保存更新备份数据备份
        /// </summary>
        /// <param name="result"></param>
        /// <param name="perData"></param>
        /// <param name="inum"></param>
        /// <param name="errB"></param>
        /// <param name="succeedB"></param>
        /// <param name="errNum"></param>
        /// <param name="succeedNum"></param>
        private void SaveResultdataToDB(OperResult result, List<SMB_SEKeyword> perData, int inum, ref bool errB, ref bool succeedB
            , ref int errNum, ref int succeedNum)
        {
            // Failures are matched back to batch rows by KeywordLine, and every row not in the
            // failure set counts as successful when the call reports full or partial success. Any
            // exception is only logged, so a save error does not stop later batches.
            try
            {
                List<TrackingRecordInfo> trackList = new List<TrackingRecordInfo>();
                TrackingRecordInfo track = null;
                List<KeywordInfo> infoList = new List<KeywordInfo>();
                KeywordInfo info = null;
                if (result != null)
                {
                    // Used only as a set of failed KeywordLine values, so the success pass can
                    // skip those rows.
                    Dictionary<int, int> failureDic = new Dictionary<int, int>();
                    SMB_SEKeyword smb_keyword = null;
                    int failureLine = 0;
                    if (result.FailureCollection.Count > 0)
                    {
                        CLLog.Error("更新操作，更新失败信息 " + inum);
                        errB = true;
                        foreach (OperFailure operFailure in result.FailureCollection)
                        {
                            // Failure entries whose object is not a keyword are not counted and
                            // get no record.
                            if (operFailure.FailureObj is SMB_SEKeyword)
                            {
                                failureLine = ((operFailure.FailureObj as SMB_SEKeyword).KeywordLine);
                                if (!failureDic.ContainsKey(failureLine))
                                {
                                    failureDic.Add(failureLine, failureLine);
                                }
                                smb_keyword = GetDesignateKeyword(perData, failureLine);
                                CLLog.Error(GetInfo(smb_keyword) + "  错误信息 ：" + operFailure.FailureMessage + "\r\n");
                                // When no row in the batch has the failing line, GetRecordInfo
                                // returns null and no record is added.
                                track = GetRecordInfo(smb_keyword, false, operFailure.FailureMessage);
                                if (track != null)
                                {
                                    trackList.Add(track);
                                }
                                // errNum counts failure entries, not distinct lines: two failures
                                // for one keyword add 2.
                                errNum += 1;
                            }
                        }
                    }
                    // A partial failure still carries the updated keywords in Obj, so successful
                    // rows are saved in both the SUCCESS and FAILURE_PART cases.
                    if (result.Obj != null &&
                        (result.Code == AGSTATUS.SUCCESS || result.Code == AGSTATUS.FAILURE_PART))//设置成功的数据保存到数据库
                    {
                        CLLog.Info("更新操作，更新成功信息 " + inum);
                        succeedB = true;
                        // The success count is the length of the array the service returned, not
                        // the number of rows saved below.
                        succeedNum += (result.Obj as SEKeyword[]).Length;
                        for (int i = 0; i < perData.Count; i++)
                        {
                            smb_keyword = perData[i];
                            
                                // Rows whose line failed are left out of both the keyword update
                                // and the success records.
                                if (!failureDic.ContainsKey(smb_keyword.KeywordLine))
                                {
                                    CLLog.Debug(GetInfo(smb_keyword) + "\r\n");
                                    info = GetKeywordInfo(smb_keyword);
                                    if (info != null)
                                    {
                                        infoList.Add(info);
                                    }
                                    track = GetRecordInfo(smb_keyword, true, null);
                                    if (track != null)
                                    {
                                        trackList.Add(track);
                                    }

                                }

                        }
                    }
                }
                // Both writes run for every call, even when result is null and the lists are
                // empty.
                agBidData.SetTrackingRecord(agAccInfo.Accid, trackList);
                agData.UpdateKeywordO(agAccInfo.Accid, infoList);
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
        }

        /// <summary>
        /// 保存更新备份数据备份
        /// </summary>
        /// <param name="result"></param>
        /// <param name="perData"></param>
        /// <param name="inum"></param>
        /// <param name="errB"></param>
        /// <param name="succeedB"></param>
        /// <param name="errNum"></param>
        /// <param name="succeedNum"></param>
        private void SaveResultdataToDB(OperResult result, List<SMB_SubLinkInfo> perData, int inum, ref bool errB, ref bool succeedB
            , ref int errNum, ref int succeedNum)
        {
            // Same flow as the keyword overload, keyed by LineNo, except that each sublink expands
            // to one record per SublinkInfos entry and the successful items go to two database
            // calls.
            try
            {
                List<AnGSmbRefreshUrlRecord_Sublink> trackList = new List<AnGSmbRefreshUrlRecord_Sublink>();
                List<AnGSmbRefreshUrlRecord_Sublink> track = null;
                List<SublinkInfo> infoList = new List<SublinkInfo>();
                if (result != null)
                {
                    Dictionary<int, int> failureDic = new Dictionary<int, int>();
                    SMB_SubLinkInfo smb_sublink = null;
                    int failureLine = 0;
                    if (result.FailureCollection.Count > 0)
                    {
                        CLLog.Error("更新操作，更新失败信息 " + inum);
                        errB = true;
                        foreach (OperFailure operFailure in result.FailureCollection)
                        {
                            if (operFailure.FailureObj is SMB_SubLinkInfo)
                            {
                                failureLine = ((operFailure.FailureObj as SMB_SubLinkInfo).LineNo);
                                if (!failureDic.ContainsKey(failureLine))
                                {
                                    failureDic.Add(failureLine, failureLine);
                                }
                                smb_sublink = GetDesignateSublink(perData, failureLine);
                                track = GetSublinkRecordInfo(smb_sublink, false, operFailure.FailureMessage);
                                // GetSublinkRecordInfo returns an empty list when the sublink has
                                // no items, so nothing is added for it.
                                if (track.Count > 0)
                                {
                                    trackList.AddRange(track);
                                }
                                errNum += 1;
                            }
                        }
                    }
                    if (result.Obj != null &&
                        (result.Code == AGSTATUS.SUCCESS || result.Code == AGSTATUS.FAILURE_PART))//设置成功的数据保存到数据库
                    {
                        CLLog.Info("更新操作，更新成功信息 " + inum);
                        succeedB = true;
                        // As with keywords, succeedNum is the length of the returned array, not
                        // the number of items written.
                        succeedNum += (result.Obj as SESublinkType[]).Length;
                        for (int i = 0; i < perData.Count; i++)
                        {
                            smb_sublink = perData[i];
                            if (!failureDic.ContainsKey(smb_sublink.LineNo))
                            {
                                List<SublinkInfo> itemList = GetSublink(smb_sublink);
                                if (itemList.Count > 0)
                                {
                                    infoList.AddRange(itemList);
                                }
                                track = GetSublinkRecordInfo(smb_sublink, true, null);
                                if (track != null)
                                {
                                    trackList.AddRange(track);
                                }

                            }
                        }
                    }
                }
                // The tracking records are written first; UpdateSublinkO and DeleteSubLinkM then
                // both receive the same list of successful sublink items, in that order.
                agBidData.SetSublinkTrackingRecord(agAccInfo.Accid, trackList);
                agData.UpdateSublinkO(agAccInfo.Accid, infoList);
                agData.DeleteSubLinkM(agAccInfo.Accid, infoList);
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
        }

        /// <summary>
        /// 获取要设置的子链数据
        /// </summary>
        /// <param name="perData"></param>
        /// <param name="lineNum"></param>
        /// <returns></returns>
        private SMB_SubLinkInfo GetDesignateSublink(List<SMB_SubLinkInfo> perData, int lineNum)
        {
            // Linear search that returns the first row with a matching LineNo, or null when none
            // matches.
            foreach (SMB_SubLinkInfo item in perData)
            {
                if (item.LineNo == lineNum)
                {
                    return item;
                }
            }
            return null;
        }

        /// <summary>
        /// 获取要插入数据库TrackingRecordInfo对象
        /// </summary>
        /// <param name="smb_keyword"></param>
        /// <param name="isSuccess"></param>
        /// <param name="resultInfo"></param>
        /// <returns></returns>
        private TrackingRecordInfo GetRecordInfo(SMB_SEKeyword smb_keyword, bool isSuccess, string resultInfo)
        {
            // Returns null for a null keyword so callers can skip it. URLs are recorded only on
            // success, and Result is 1 or 0 to match.
            TrackingRecordInfo track = null;
            if (smb_keyword != null)
            {
                track = new TrackingRecordInfo();
                track.Src1 = smb_keyword.PlanId;
                track.Src2 = smb_keyword.UnitId;
                track.Src3 = smb_keyword.KeywordId;
                track.Des1 = smb_keyword.PlanName;
                track.Des2 = smb_keyword.UnitName;
                track.Des3 = smb_keyword.Keyword;
                track.TrackingURL = (isSuccess == true) ? smb_keyword.PcDestinationUrl : null;
                track.TrackingURL_Mobile = (isSuccess == true) ? smb_keyword.MobileDestinationUrl : null; ;
                track.Result = (isSuccess == true) ? 1 : 0;
                track.ResultInfo = resultInfo;
            }
            return track;
        }

        /// <summary>
        /// 获取要插入数据库子链对象
        /// </summary>
        /// <param name="smb_sublink"></param>
        /// <returns></returns>
        private List<SublinkInfo> GetSublink(SMB_SubLinkInfo smb_sublink)
        {
            // Makes one database row per SublinkInfos item, all sharing the plan, group and
            // sublink ids; a null item list gives an empty result.
            List<SublinkInfo> track = new List<SublinkInfo>();
            if (smb_sublink.SublinkInfos != null)
            {
                foreach (SESublinkInfo item in smb_sublink.SublinkInfos)
                {
                    SublinkInfo info = new SublinkInfo();
                    info.Src1 = smb_sublink.PlanId;
                    info.Src2 = smb_sublink.AdgroupId;
                    info.SublinkId = smb_sublink.SublinkId;
                    info.Sublink1 = item.DestinationUrl;
                    track.Add(info);
                }
            }
            return track;
        }

        /// <summary>
        /// One record per sublink item. The account name comes from the globally current account,
        /// not from agAccInfo, and on failure Sublink1 is null while ResultInfo holds the message.
        /// </summary>
        private List<AnGSmbRefreshUrlRecord_Sublink> GetSublinkRecordInfo(SMB_SubLinkInfo smb_sublink, bool isSuccess, string resultInfo)
        {
            List<AnGSmbRefreshUrlRecord_Sublink> trackList = new List<AnGSmbRefreshUrlRecord_Sublink>();
            if (smb_sublink.SublinkInfos != null)
            {
                string currentAccName = BaseGlobalData.GetInstance().CurrentAccountInfo.Accname;
                foreach (SESublinkInfo item in smb_sublink.SublinkInfos)
                {
                    AnGSmbRefreshUrlRecord_Sublink track = new AnGSmbRefreshUrlRecord_Sublink();
                    track.AccName = currentAccName;
                    track.Src1 = smb_sublink.PlanId;
                    track.Src2 = smb_sublink.AdgroupId;
                    track.SublinkId = smb_sublink.SublinkId;
                    track.Sublink1 = (isSuccess == true) ? item.DestinationUrl : null;
                    track.Result = (isSuccess == true) ? 1 : 0;
                    track.ResultInfo = resultInfo;
                    track.Device = smb_sublink.Device;
                    track.PlanName = smb_sublink.PlanName;
                    track.UnitName = smb_sublink.UnitName;
                    track.Subdes1 = item.Description;
                    trackList.Add(track);
                }
            }
            return trackList;
        }

        /// <summary>
        /// 获取要插入数据库KeywordInfo对象
        /// </summary>
        /// <param name="smb_keyword"></param>
        /// <returns></returns>
        private KeywordInfo GetKeywordInfo(SMB_SEKeyword smb_keyword)
        {
            // Row for the local keyword update: it carries the newly encoded PC and mobile URLs,
            // with null passed through for a null keyword.
            KeywordInfo info = null;
            if (smb_keyword != null)
            {
                info = new KeywordInfo();
                info.Src1 = smb_keyword.PlanId;
                info.Src2 = smb_keyword.UnitId;
                info.Src3 = smb_keyword.KeywordId;
                info.TrackingUrl = smb_keyword.PcDestinationUrl;
                info.MobileDestinationUrl = smb_keyword.MobileDestinationUrl;
            }
            return info;
        }

        /// <summary>
        /// 获取信息
        /// </summary>
        /// <param name="smb_keyword"></param>
        /// <returns></returns>
        private string GetInfo(SMB_SEKeyword smb_keyword)
        {
            // Builds the log line for one keyword: original URLs from Url/Url_Mobile next to the
            // encoded destination URLs; the keyword must not be null.
            string strMsg = "计划 ：{0} 单元 ：{1} 关键词 ：{2} 匹配方式 ：{3} PC原始URL ：{4} 移动原始URL ：{5} PC访问URL ：{6} 移动访问URL ：{7}";
            string info = string.Format(strMsg, smb_keyword.PlanName, smb_keyword.UnitName,
                smb_keyword.Keyword, smb_keyword.MatchType, smb_keyword.Url, smb_keyword.Url_Mobile,
                smb_keyword.PcDestinationUrl, smb_keyword.MobileDestinationUrl);
            return info;
        }


        /// <summary>
        /// 获取要备份的数据记录
        /// </summary>
        /// <param name="perData"></param>
        /// <param name="irow"></param>
        /// <returns></returns>
        private SMB_SEKeyword GetDesignateKeyword(List<SMB_SEKeyword> perData, int irow)
        {
            // Returns the first row in the batch whose KeywordLine equals irow, or null.
            foreach (SMB_SEKeyword item in perData)
            {
                if (item.KeywordLine == irow)
                {
                    return item;
                }
            }
            return null;
        }

        /// <summary>
        /// 验证账户是否正确
        /// </summary>
        /// <returns></returns>
        private bool GetValidateAccount(ref string errMsg)
        {
            // Tries the account's own token first, then each stored super-account token for the
            // same media until one works. Every cancel check returns true so that Run's own cancel
            // check ends the work.
            bool isTrue = true;
            try
            {
                if (IsUserCancel())
                    return true;
                if (!GetValidateToken(ref errMsg))//验证token
                {
                    if (IsUserCancel())
                        return true;
                    // A message about an invalid password means no other token can help, so the
                    // fallback tokens are skipped and validation fails.
                    if (!string.IsNullOrEmpty(errMsg) && errMsg.Contains("密码不合法"))
                        isTrue = false;
                    else
                    {
                        if (IsUserCancel())
                            return true;
                        // An empty super-account collection triggers GetSuperAccoutInfo before the
                        // list for this media is read from UserInfoHelper.
                        if (UserInfoHelper.GetInstance().Account.SuperAccoutInfo.Count == 0)
                        {
                            GetSuperAccoutInfo();
                        }
                        int iNum = 0;
                        List<ZallaBexInfo> superAccoutInfo = UserInfoHelper.GetInstance().Account.SuperAccoutInfo[agAccInfo.MediaId];
                        foreach (ZallaBexInfo item in superAccoutInfo)
                        {
                            if (IsUserCancel())
                                return true;
                            // The tried token is written into agAccInfo, and GetValidateToken
                            // rebuilds clService from it, so the service used for the later
                            // updates carries the last token tried.
                            agAccInfo.Token = item.Token;
                            if (GetValidateToken(ref errMsg))
                            {
                                // A token that has quota still fails validation if the service
                                // also returned an error text.
                                if (!(string.IsNullOrEmpty(errMsg)))
                                    isTrue = false;
                                else
                                    isTrue = true;
                                return isTrue;
                            }
                            iNum++;
                        }
                        // iNum counts tried tokens for this media; when all of them failed, the
                        // account is not valid.
                        if (iNum == superAccoutInfo.Count)
                        {
                            // iNum equals the list size only when the loop ran to the end, so
                            // every fallback failing, or an empty list (0 == 0), makes the account
                            // invalid.
                            isTrue = false;
                        }
                    }
                }
                else
                {
                    // Even with quota, an invalid-password message marks the account invalid.
                    if (!string.IsNullOrEmpty(errMsg) && errMsg.Contains("密码不合法"))
                        isTrue = false;
                    else
                        isTrue = true;
                }
            }
            catch (Exception ex)
            {
                // Any exception, including one from a missing media entry, yields invalid with a
                // fixed message.
                CLLog.Error("GetValidateAccount()", ex);
                errMsg = "验证账户时出错！";
                isTrue = false;
            }
            return isTrue;
        }

        /// <summary>
        /// 验证账户、Token是否合法
        /// </summary>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        private bool GetValidateToken(ref string errMsg)
        {


            // Each call replaces clService with a new service whose header comes from agAccInfo's
            // current name, password, token and media. errMsg is overwritten with the service's
            // error text even when the token is accepted.
            CLLog.Info("accName : " + agAccInfo.Accname);
            //预处理服务
            SEAuthHeader m_AuthHeader = new SEAuthHeader();
            m_AuthHeader.User = agAccInfo.Accname;
            m_AuthHeader.Password = agAccInfo.Accpass;
            m_AuthHeader.Token = agAccInfo.Token;
            m_AuthHeader.Se = agAccInfo.MediaId;
            clService = new CLService(m_AuthHeader);

            SEAccountInfo accInfo = clService.GetAccountInfo();
            errMsg = accInfo.Error;
            // Validity is judged only by remaining quota: a value above zero counts as valid, and
            // zero or less does not.
            if (accInfo.Rquota > 0)
                return true;
            else

                return false;


        }

        /// <summary>
        /// 获取所有预处理关键词
        /// </summary>
        /// <returns></returns>
        private List<SMB_SEKeyword> GetAllKeyword()
        {
            // Returns the keywords whose encoded URLs differ from the stored ones; a null table
            // gives null, and a cancel or error also gives null after any message is shown.
            List<SMB_SEKeyword> kwList = null;
            try
            {
                if (IsUserCancel())
                    return null;
                DataTable table = agData.GetKeywordJoinAD1JoinAD2(agAccInfo.Accid);
                SetProgress(5);
                if (table != null)
                {
                    if (IsUserCancel())
                        return null;
                    // allCount holds every row read, changed or not, and GetInfo uses it for the
                    // summary total.
                    allCount = table.Rows.Count;
                    kwList = new List<SMB_SEKeyword>();
                    
                    // Line numbers start at 1 and advance only for keywords that are added, so
                    // they are unique within the list and let failures be matched back to rows.
                    int keywordLine = 1;
                    //获取关键词编码参数
                    EncodeOption opOption = GetEncodeOption();
                    int tsum;
                    int allProgress = 0;
                    int maxProgress = 10;
                    // tsum is the row interval for a progress step, rounded up: 95 rows give 95/10
                    // = 9 plus 1 for the remainder, so 10.
                    tsum = allCount / 10 + ((allCount % 10 > 0) ? 1 : 0);

                    //当计划和单元名称匹配完后开始 对应对关键词信息
                    for (int i = 0; i < table.Rows.Count; i++)
                    {
                        if (IsUserCancel())
                            return null;
                        AddProgress(ref tsum, i, ref allProgress, maxProgress);

                        DataRow dr = table.Rows[i];
                        SetKwData(opOption, dr, kwList,ref keywordLine);

                    }
                    // Tops the phase up to its budget of 10; with 95 rows AddProgress sends 4
                    // steps, so this sends 6.
                    SetProgress(10 - allProgress);
                }
            }
            catch (Exception ex)
            {
                CLLog.Error("GetAllKeyword()", ex);
                kwList = null;
                if (status != TrackingStatus.Cancle)
                {
                    SetCancleDownLoadMsg("预处理数据时出错", "DownLoadError.png");
                }
            }
            return kwList;
        }

        /// <summary>
        /// 设置关键词信息
        /// </summary>
        /// <param name="op"></param>
        /// <param name="dr"></param>
        /// <param name="seKeywordList"></param>
        private void SetKwData(EncodeOption op, DataRow dr,List<SMB_SEKeyword> seKeywordList,ref int i)
        {
            // Encodes the PC URL and then the mobile URL with the same Keyword object, switching
            // op.IsMobileURL between the two, so op is left in mobile mode afterwards. Keywords
            // whose two encoded URLs equal the stored ones are only counted and never sent.
            long plan_ID = 0, unit_ID = 0, kw_ID = 0;
            string plan_Name = null, unit_Name = null, kw_Text = null, matchType = null;
            string curTrackingURL, curMobileTrackingURL;
            string isCurTrackingURL, isCurMobileTrackingURL;
            string trackingUrl, trackingUrl_mobile, mobileUrl;
            // Ids that fail to parse stay 0 rather than throwing.
            long.TryParse(dr["src1"].ToString(), out plan_ID);
            long.TryParse(dr["src2"].ToString(), out unit_ID);
            long.TryParse(dr["src3"].ToString(), out kw_ID);
            plan_Name = dr["des1"].ToString();
            unit_Name = dr["des2"].ToString();
            kw_Text = dr["des3"].ToString();
            matchType = dr["matchType"].ToString();

            // DataRow values are turned into strings, and a database null becomes an empty string,
            // so the Equals comparison further down never sees null.
            string oldUrl = dr["trackingUrl"].ToString();
            curTrackingURL = trackingUrl = oldUrl;

            string oldMobileUrl = dr["mobileDestinationUrl"].ToString();
            mobileUrl = trackingUrl_mobile = curMobileTrackingURL = oldMobileUrl;

            Keyword agKWType = new Keyword();
            agKWType.Cid = UserInfoHelper.GetInstance().Account.UserCID;
            agKWType.Accid = agAccInfo.Accid;
            agKWType.Des1 = plan_Name;
            agKWType.Des2 = unit_Name;
            agKWType.Des3 = kw_Text;
            agKWType.MatchType = TransAGMatchType(matchType);
            agKWType.Url = trackingUrl;
            agKWType.TrackingUrl = curTrackingURL;
            // Url and TrackingUrl are both set from the stored URL, so the encoder receives the
            // current URL as the source for both.
            if (string.IsNullOrEmpty(agKWType.Url))
            {
                agKWType.Url = curTrackingURL;
            }
            op.IsMobileURL = false; //非移动端
            isCurTrackingURL = AGTrackingURL.EncodeTrackingURL(agKWType, op);
            agKWType.Url = trackingUrl_mobile;
            agKWType.TrackingUrl = curMobileTrackingURL;
            if (string.IsNullOrEmpty(agKWType.Url))
            {
                agKWType.Url = curMobileTrackingURL;
            }
            op.IsMobileURL = true; //移动端URL编码
            isCurMobileTrackingURL = AGTrackingURL.EncodeTrackingURL(agKWType, op);
            // noUpdateCount is a field that is never reset in this class, so it keeps growing if
            // the same instance runs again.
            if (oldUrl.Equals(isCurTrackingURL) && oldMobileUrl.Equals(isCurMobileTrackingURL))
            {
                noUpdateCount++;
            }
            else
            {
                SMB_SEKeyword sm_se = new SMB_SEKeyword();
                sm_se.PlanId = plan_ID;
                sm_se.PlanName = plan_Name;
                sm_se.UnitId = unit_ID;
                sm_se.UnitName = unit_Name;
                sm_se.KeywordId = kw_ID;
                sm_se.Keyword = kw_Text;
                // The match type shown to users is translated through the global info service,
                // while the encoder gets the enum from TransAGMatchType.
                sm_se.MatchType = BaseGlobalData.GetInstance().InfoService.TransMatchToCHS(matchType);
                sm_se.Url = trackingUrl;
                sm_se.PcDestinationUrl = isCurTrackingURL;
                sm_se.PcDestinationUrlSpecified = true;
                sm_se.Url_Mobile = mobileUrl;
                sm_se.MobileDestinationUrl = isCurMobileTrackingURL;
                sm_se.MobileDestinationUrlSpecified = true;
                // The current line number is stored on the keyword and then advanced through ref,
                // so the next changed keyword in GetAllKeyword gets the next number.
                sm_se.KeywordLine = i;
                seKeywordList.Add(sm_se);
                i += 1;

            }

        }

        /// <summary>
        /// A new option object each call, so callers can set IsMobileURL freely. Click modes 1 and
        /// 2 set the keyword-id flag and the tracking mode; any other value leaves those two at
        /// EncodeOption's defaults.
        /// </summary>
        private EncodeOption GetEncodeOption()
        {
            int userClickMode = UserInfoHelper.GetInstance().Custom.CustomerSetting.UseClickMode;
            EncodeOption opOption = new EncodeOption();
            opOption.RunMode = OprMode.Normal;
            opOption.UseBaiduPPC = true;
            opOption.BaiduPPC = _mediaTrackingString;
            opOption.MediaId = agAccInfo.MediaId;
            if (userClickMode == 1)//方式1
            {
                opOption.UseAGKWID = false;
                opOption.AGTrackingMode = 1;
            }
            else if (userClickMode == 2)//方式2
            {
                opOption.UseAGKWID = true;
                opOption.AGTrackingMode = 2;
            }
            opOption.UseGA = false;
            opOption.UseClickMode = userClickMode;
            return opOption;
        }

        #region 追踪代码新增方法


        /// <summary>
        /// 根据范围 获取需要操作(更新)的关键词
        /// </summary>
        /// <param name="iStartRow">开始范围</param>
        /// <param name="iEndRow">结束范围</param>
        /// <returns></returns>
        private List<SMB_SEKeyword> GetOperateData(List<SMB_SEKeyword> keyWordList, int iStartRow, int iEndRow)
        {
            // When the range covers the whole list, the same list instance is returned rather than
            // a copy; otherwise rows from iStartRow up to, but not including, iEndRow are copied.
            if (iStartRow == 0 && iEndRow == keyWordList.Count)
            {
                return keyWordList;
            }
            else
            {
                List<SMB_SEKeyword> keywords = new List<SMB_SEKeyword>();
                for (int i = iStartRow; i < iEndRow; i++)
                {
                    keywords.Add(keyWordList[i]);
                }
                return keywords;
            }
        }

        /// <summary>
        /// 判断用户是否取消了当前操作
        /// </summary>
        /// <returns></returns>
        private bool IsUserCancel()
        {
            // Only cancel is checked, so a pause does not stop the loops; it only suppresses the
            // final messages in SetCancleDownLoadMsg.
            return status == TrackingStatus.Cancle;
        }

        /// <summary>
        /// 获取更新情况信息
        /// </summary>
        /// <param name="errB"></param>
        /// <param name="succeedB"></param>
        /// <param name="errNum"></param>
        /// <param name="succeedNum"></param>
        /// <returns></returns>
        private string GetInfo(bool errB, bool succeedB, int errNum, int succeedNum)
        {
            // Example: 100 rows with 20 unchanged, 75 updated and 5 failed give
            // "共100个关键词，原来已设置20个，本次上传成功75个，失败5个".
            string info = "共" + allCount + "个关键词";
            if (noUpdateCount != 0)
            {
                info += "，原来已设置" + noUpdateCount + "个";
                if (succeedB)
                {
                    info += "，本次上传成功" + succeedNum + "个";
                }
                if (errB)
                {
                    if (succeedB)
                    {
                        info += "，失败" + errNum + "个";
                    }
                    else
                    {
                        info += "，本次上传失败" + errNum + "个";
                    }
                }
            }
            else
            {
                // With no unchanged rows and no errors, the text reports full success whatever the
                // success flag says.
                if (!errB)
                {
                    info += "，全部成功";
                }
                else
                {
                    if (succeedB)
                    {
                        info += "，本次上传成功" + succeedNum + "个";
                    }
                    if (errB)
                    {
                        if (succeedB)
                        {
                            info += "，失败" + errNum + "个";
                        }
                        else
                        {
                            info += "，本次上传失败" + errNum + "个";
                        }
                    }
                }
            }
            return info;
        }

        /// <summary>
        /// 增加进度的方法
        /// </summary>
        /// <param name="num">每个进度大小</param>
        /// <param name="irow">当前行</param>
        /// <param name="allProgress">当前已经进行的进度</param>
        /// <param name="maxProgress">最大进度跳</param>
        private void AddProgress(ref int num, int irow, ref int allProgress, int maxProgress)
        {
            // num starts at the interval and doubles after each step, so steps come at rows 10,
            // 20, 40 and 80 for an interval of 10. Steps are sent only while num is below
            // allCount, and the else branch runs only when num is zero or less.
            if (num > 0)
            {
                if (num == irow && num < allCount)
                {
                    if (allProgress < maxProgress || allProgress == maxProgress)
                    {
                        SetProgress(1);
                        ++allProgress;
                    }
                    num += num;
                }
            }
            else
            {
                if (allProgress < maxProgress || allProgress == maxProgress)
                {
                    SetProgress(1);
                    ++allProgress;
                }
            }
        }

        /// <summary>
        /// Case and surrounding spaces are ignored, all PHRASE variants collapse to PHRASE, and any
        /// unknown text maps to INVALID; a null argument throws.
        /// </summary>
        private Keyword.MATCH_TYPE TransAGMatchType(string matchType)
        {
            switch (matchType.ToUpper().Trim())
            {
                case "BROAD":
                    return Keyword.MATCH_TYPE.BROAD;
                case "PHRASE":
                case "PHRASE-1":
                case "PHRASE-2":
                case "PHRASE-3":
                    return Keyword.MATCH_TYPE.PHRASE;
                case "EXACT":
                    return Keyword.MATCH_TYPE.EXACT;
                case "PHRASE_INTELLIGENCE":
                    return Keyword.MATCH_TYPE.PHRASE_INTELLIGENCE;
                default:
                    return Keyword.MATCH_TYPE.INVALID;
            }
        }
        /// <summary>
        /// 获取默认的主账户信息
        /// </summary>
        private void GetSuperAccoutInfo()
        {
            // Any result of the call is not used here; GetValidateAccount reads the super-account
            // list from UserInfoHelper after this returns.
            DataReader tdr = new DataReader();
            tdr.GetAGDefaultAccount(agAccInfo.MediaId, 1);
        }
        #endregion

        /// <summary>
        /// 生产跟踪URL
        /// </summary>
        /// <param name="sekeyword">需要设置追踪的关键词</param>
        /// <param name="url">原始URL</param>
        /// <param name="mobile">是否是移动单元</param>
        /// <returns></returns>
        public string GenerateTrackingUrl(SMB_SEKeyword sekeyword, string url, bool mobile)
        {
            // Needs agAccInfo, so it only works after the info constructor or Run; the given URL
            // is passed as both source and current tracking URL.
            EncodeOption opOption = GetEncodeOption();
            Keyword agKWType = new Keyword();
            agKWType.Cid = UserInfoHelper.GetInstance().Account.UserCID;
            agKWType.Des1 = sekeyword.PlanName;
            agKWType.Des2 = sekeyword.UnitName;
            agKWType.Des3 = sekeyword.Keyword;
            agKWType.MatchType = TransAGMatchType(sekeyword.MatchType);
            agKWType.Url = agKWType.TrackingUrl = url;
            agKWType.Accid = agAccInfo.Accid;

            opOption.IsMobileURL = mobile;
            string trackUrl = AGTrackingURL.EncodeTrackingURL(agKWType, opOption);

            return trackUrl;
        }

        /// <summary>
        /// 生产跟踪URL
        /// </summary>
        /// <param name="url">原始URL</param>
        /// <param name="mobile">是否是移动单元</param>
        /// <returns></returns>
        public string GenerateSublinkTrackingUrl(string plan, string unit, string des,string url, bool mobile)
        {
            // Same encoding as for keywords, but no match type is set, so the encoder gets the
            // Keyword default.
            EncodeOption opOption = GetEncodeOption();
            opOption.IsMobileURL = mobile;

            Keyword agKWType = new Keyword();
            agKWType.Cid = UserInfoHelper.GetInstance().Account.UserCID;
            agKWType.Des1 = plan;
            agKWType.Des2 = unit;
            agKWType.Des3 = des;
            agKWType.Url = agKWType.TrackingUrl = url;
            agKWType.Accid = agAccInfo.Accid;

            string trackUrl = AGTrackingURL.EncodeTrackingURL(agKWType, opOption);

            return trackUrl;
        }

        /// <summary>
        /// 更新URL
        /// </summary>
        /// <param name="keyWordList"></param>
        public int UpdateKeywordURL(List<SMB_SEKeyword> keyWordList)
        {
            // Sends the whole list in one call, without batching. The return value is the count
            // taken from the service's returned array, or 0 when an exception is logged.
            int fullCount = 0;
            OperResult result = null;
            try
            {
                bool errB = false, succeedB = false;
                int errNum = 0;
                int succeedNum = 0;
                SMB_SEKeyword[] ee = keyWordList.ToArray();
                result = clService.UpdateKeyword(ee);
                SaveResultdataToDB(result, keyWordList, 0, ref errB, ref succeedB, ref errNum, ref succeedNum);
                fullCount = succeedNum;
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message,ex);
            }
            return fullCount;
        }

        /// <summary>
        /// 更新URL
        /// </summary>
        /// <param name="sublinkList"></param>
        public int UpdateSublinkURL(List<SMB_SubLinkInfo> sublinkList)
        {
            int fullCount = 0;
            OperResult result = null;
            List<SMB_SubLinkInfo> pcSublinkList = new List<SMB_SubLinkInfo>();
            List<SMB_SubLinkInfo> mobileSublinkList = new List<SMB_SubLinkInfo>();
            try
            {
                // Device 0 goes to the PC list and every other value to the mobile list; each list
                // is sent separately with the matching device flag.
                foreach (SMB_SubLinkInfo item in sublinkList)
                {
                    if (item.Device == 0)
                    {
                        pcSublinkList.Add(item);
                    }
                    else
                    {
                        mobileSublinkList.Add(item);
                    }
                }
                // Each group keeps its own flags and counters, and only the success counts are
                // added to the return value.
                if (pcSublinkList.Count > 0)
                {
                    bool errB = false;
                    bool succeedB = false;
                    int errNum = 0;
                    int succeedNum = 0;
                    SMB_SubLinkInfo[] ee = pcSublinkList.ToArray();
                    result = clService.UpdateSublink(ee, 0);
                    SaveResultdataToDB(result, pcSublinkList, 0, ref errB, ref succeedB, ref errNum, ref succeedNum);
                    fullCount += succeedNum;
                }
                if (mobileSublinkList.Count > 0)
                {
                    bool errB = false;
                    bool succeedB = false;
                    int errNum = 0;
                    int succeedNum = 0;
                    SMB_SubLinkInfo[] ee = mobileSublinkList.ToArray();
                    result = clService.UpdateSublink(ee, 1);
                    SaveResultdataToDB(result, mobileSublinkList, 0, ref errB, ref succeedB, ref errNum, ref succeedNum);
                    fullCount += succeedNum;
                }
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
            return fullCount;
        }

        /// <summary>
        /// 更新URL
        /// </summary>
        /// <param name="sublinkList"></param>
        public int UpdateSublinkURL(List<SESublinkType> sublinkList)
        {
            int fullCount = 0;
            OperResult result = null;
            try
            {
                // Sends all sublinks in one call; an exception is only logged.
                result = clService.UpdateSublink(sublinkList.ToArray());
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
            return fullCount;
        }
    }
}
