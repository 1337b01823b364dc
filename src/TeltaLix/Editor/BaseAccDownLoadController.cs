/*
 * Runs an account download in two stages and reports progress and outcome to the UI through
 * events. GetURL asks the media's account tree data for download URLs and, if that succeeds, calls
 * the subclass's DownLoadAccount to fetch the files. SaveData later reloads the account's plan,
 * unit, keyword and creative data from those files and calls SaveMonitor. The stages share
 * _accInfo, urls, filepath and downLoadDate. Cancelling means setting Status to CANCELDOWNLOAD,
 * which both stages poll between steps, and each outcome is written to the database through
 * SaveDownloadAccResultInfo.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NorraTor.Entity;
using NorraTor.Common;
using NorraTor.Interface;
using AGBaseEntity.Entity;
using AGBaseDao.agdata;
using System.IO;
using NorraTor.Function;
using System.IO.Compression;
using ICSharpCode.SharpZipLib.GZip;
using SEAPICommons.common;
using NorraTor.RENTETIX;
using NorraTor.DataController;
using NorraTor.DataController.AccData;
using DownLoadStatus = AGBaseEntity.Entity.DownLoadStatus;

namespace TeltaLix.Editor
{
    public class BaseAccDownLoadController
    {

        /// <summary>
        /// Current stage. CANCELDOWNLOAD doubles as the cancel flag read by IsUserCancel, and
        /// SetCancleDownLoadMsg ignores calls once the status is CANCELDOWNLOAD or COMPLETE.
        /// </summary>
        protected DownLoadStatus status = DownLoadStatus.NOTBEGINING;
        protected ZallaBexInfo _accInfo = null;
        protected string mediaName = string.Empty;
        protected DateTime downLoadDate = System.DateTime.Now;//下载账户生成的时间点，只能生成一次，有外界调用
        protected string[] urls = null;
        protected bool isVisibleSetAccountLink = false;
        /// <summary>
        /// Folder for downloaded report files, fixed from the user's data path when the controller
        /// is built. It ends in a backslash so file names can be appended.
        /// </summary>
        protected string filepath = UserInfoHelper.GetInstance().Custom.AppInfo.DataPath + @"\BatchData\local\";
        AGBaseDao.agdata.BaseAgdata agData = null;
        /// <summary>
        /// Raised with (progress, null, null) for progress steps and with (0, message, picture) for
        /// status messages.
        /// </summary>
        public event RefreshInterFaceEventHandler DownLoadRefreshInterFace;
        /// <summary>
        /// Raised by SetStatus after each status message.
        /// </summary>
        public event CancleEventHandler DownLoadCancleEventHandler;
        /// <summary>
        /// Subclasses raise this through DownLoadFinish once their files are in place; SaveData
        /// raises Finished below instead.
        /// </summary>
        public event TrackingFinishedEventHandler DownLoadFinished;
        /// <summary>
        /// 下载完毕
        /// </summary>
        public event TrackingFinishedEventHandler Finished;

        /// <summary>
        /// 构造器
        /// </summary>
        public BaseAccDownLoadController()
        {
            agData = new AGBaseDao.agdata.BaseAgdata(Const.DB_AGDATA, Const.DB_PASSWORD);
        }

        public ZallaBexInfo AccInfo
        {
            set
            {
                this._accInfo = value;
            }
        }

        /// <summary>
        /// Setting CANCELDOWNLOAD from outside cancels a running download at its next IsUserCancel
        /// check.
        /// </summary>
        public DownLoadStatus Status
        {
            set
            {
                status = value;
            }

        }

        /// <summary>
        /// Set for the download that follows an upload: the local edits still pending (those the
        /// engine refused) stay, where a download otherwise drops them.
        /// </summary>
        public bool KeepLocalEdits { get; set; }

        public bool IsVisibleSetAccountLink
        {
            get
            {
                return isVisibleSetAccountLink;
            }
        }

        /// <summary>
        /// 获取账户的URL
        /// </summary>
        /// <param name="accInfo"></param>
        /// <param name="downLoadStatus"></param>
        public void GetURL(ZallaBexInfo accInfo, DownLoadStatus downLoadStatus)
        {
            // Runs the first stage: it reports 5 progress units, stamps downLoadDate, gets the
            // URLs and calls DownLoadAccount. A refusal from the media is shown as a failure
            // message and makes IsVisibleSetAccountLink true.
            try
            {
                if (IsUserCancel()) return;
                _accInfo = accInfo;
                status = downLoadStatus;
                SetProgress(5);
                string errMsg = null;
                // Stamped once per run. The subclass names its files with it and SaveData loads by
                // it, so it must not change between the two stages.
                downLoadDate = System.DateTime.Now;
                if (isNetworkConnection())
                {
                    if (IsUserCancel()) return;
                    bool blndown = this.DownLoadAccFromMedia(ref urls, ref errMsg, _accInfo.Accname, downLoadDate, _accInfo.MediaId);
                    if (blndown)
                    {
                        if (IsUserCancel()) return;
                        DownLoadAccount();
                    }
                    else
                    {

                        // Splitting on both '\r' and '\n' leaves empty entries between them, but
                        // msgs[0] is still the first line.
                        string[] msgs = errMsg.Split('\r', '\n');
                        this.isVisibleSetAccountLink = true;

                        // Contains on the array matches whole lines only, so the password text
                        // must be a line of its own.
                        if (msgs.Contains("账户请输入密码"))
                        {
                            errMsg = "下载失败！账户密码错误，请修改后重试";
                        }
                        else
                        {

                            // Removes the account name wherever it appears in the first line, so
                            // "acc: quota exceeded" for account acc becomes "下载失败！: quota
                            // exceeded".
                            errMsg = "下载失败！" + msgs[0].Replace(_accInfo.Accname, null);
                        }
                        SetCancleDownLoadMsg(errMsg, "DownLoadError.png");
                        CLLog.Info("errMsg " + errMsg);
                    }
                }
                else
                {
                    errMsg = string.Format("下载失败！无法连接{0}服务器。", mediaName);
                    SetCancleDownLoadMsg(errMsg, "DownLoadError.png");
                }
            }
            catch (Exception ex)
            {
                CLLog.Error("AccountDownloadControl.GetURL()时发生错误！  Source  : " + ex.Source, ex);
                SetCancleDownLoadMsg(string.Format("下载失败！无法连接{0}服务器。", mediaName), "DownLoadError.png");
            }
        }

        /// <summary>
        /// Subclasses override these. DownLoadAccount fetches the files into filepath once GetURL
        /// has the URLs, and SaveMonitor runs inside SaveData.
        /// </summary>
        protected virtual void DownLoadAccount() { }
        protected virtual void SaveMonitor() { }

        /// <summary>
        /// 保存报告数据到数据库
        /// </summary>
        public void SaveData()
        {
            // Runs the second stage. BEGINDATATODB makes a later failure message also remove
            // partial data. The stage clears this account's rows and cache, then loads from the
            // files named by downLoadDate, reporting 10, 10, 18 and 12 progress units.
            if (IsUserCancel()) return;
            try
            {
                status = DownLoadStatus.BEGINDATATODB;
                var accTreeData_PC = AccDataFactory.GetInstance().CreateAccountTreeData(_accInfo.MediaId);//取媒体 PC 账户树数据管理器
                if (IsUserCancel()) return;
                AccTreeData.ProductID = 3;
                // Existing rows for this account are removed before the load. If the load fails or
                // is cancelled, the account has no data until the next download.
                AccTreeData.ResetAccData();
                AccTreeData.DeleteAccnameAllRowsData(_accInfo.MediaId, _accInfo.Accname);
                AccTreeData.AccountTreeData[_accInfo.MediaId][_accInfo.Accname].ClearCache();
                System.Threading.Thread.Sleep(100);
                if (IsUserCancel()) return;
                SaveMonitor();
                if (IsUserCancel()) return;
                AccTreeData.AccountTreeData[_accInfo.MediaId][_accInfo.Accname].PlanDataToDataBase(downLoadDate, _accInfo.Accname, filepath);
                if (IsUserCancel()) return;
                SetProgress(10);
                System.Threading.Thread.Sleep(100);
                if (IsUserCancel()) return;
                AccTreeData.AccountTreeData[_accInfo.MediaId][_accInfo.Accname].UnitDataToDataBase(downLoadDate, _accInfo.Accname, filepath);
                if (IsUserCancel()) return;
                SetProgress(10);
                System.Threading.Thread.Sleep(100);
                if (IsUserCancel()) return;
                AccTreeData.AccountTreeData[_accInfo.MediaId][_accInfo.Accname].KeywordDataToDataBase(downLoadDate, _accInfo.Accname, filepath);
                if (IsUserCancel()) return;
                SetProgress(18);
                System.Threading.Thread.Sleep(100);
                if (IsUserCancel()) return;
                AccTreeData.AccountTreeData[_accInfo.MediaId][_accInfo.Accname].CreativeDataToDataBase(downLoadDate, _accInfo.Accname, filepath);
                if (IsUserCancel()) return;
                SetProgress(12);
                AccTreeData.DelDataToDic();
                AccTreeData.AccountTreeData[_accInfo.MediaId][_accInfo.Accname].ClearCache();
                // This runs only after all four loads have succeeded.
                if (!KeepLocalEdits) agData.DeleteAllLocalData(_accInfo.Accid);
                System.Threading.Thread.Sleep(100);
                if (IsUserCancel()) return;
                // Status 0 records success; the catch below records 1 with "已取消".
                SaveDownloadAccResultInfo(0, null);

            }
            catch (Exception ex)
            {
                // Any exception, including one from SaveMonitor, is recorded and shown as a
                // cancel, and the partly loaded data is deleted.
                SaveDownloadAccResultInfo(1, "已取消");
                SetStatus("已取消", "DownLoadCancel.png");
                DeleteAccountData();
                CLLog.Error("curAccName:" + _accInfo.Accname + ex.Message, ex);
            }
            finally
            {
                // The finally block runs on every exit, including the early returns on cancel.
                // Finished is therefore raised once per SaveData call, whether it succeeded,
                // failed or was cancelled.
                if (Finished != null)
                {
                    Finished();
                }
            }
        }
        /// <summary>
        /// 获取下载失败，或者取消下载时的消息
        /// </summary>
        /// <param name="msg">要显示的提示信息</param>
        /// <param name="picName">要显示的图片</param>
        public void SetCancleDownLoadMsg(string msg, string picName)
        {
            // Ignored after a cancel or completion, so only the first failure is recorded and
            // shown.
            if (status != DownLoadStatus.CANCELDOWNLOAD && status != DownLoadStatus.COMPLETE)
            {
                // An error picture, matched without regard to case, records status 1 with the
                // message. Any other picture records status 2 without one.
                if (picName.ToLower() == "downloaderror.png")
                {
                    SaveDownloadAccResultInfo(1, msg);
                }
                else
                {
                    SaveDownloadAccResultInfo(2, null);
                }
                SetStatus(msg, picName);
                // Only a failure during SaveData's load also deletes the account's partly loaded
                // rows.
                if (status == DownLoadStatus.BEGINDATATODB)
                {
                    DeleteAccountData();
                }
            }
        }
        /// <summary>
        /// 取消下载时删除已经下载下来的账户数据
        /// </summary>
        public void DeleteAccountData()
        {
            AccTreeData.ResetAccData();
            AccTreeData.DeleteAccnameAllRowsData(_accInfo.MediaId, _accInfo.Accname);
            AccTreeData.DelDataToDic();
        }

        /// <summary>
        /// 保存下载账户结果信息
        /// </summary>
        /// <param name="status">下载状态码</param>
        /// <param name="msg">记录信息</param>
        public void SaveDownloadAccResultInfo(int status, string msg)
        {
            // Writes one result row for this account id, stamped with the current time; _accInfo
            // must already be set.
            AGSmbAccountInfo sai = new AGSmbAccountInfo();
            sai.Accid = this._accInfo.Accid;
            sai.DownLoadTime = DateTime.Now;
            sai.Status = status;
            sai.Msg = msg;
            agData.AddDownloadAccountResultInfo(new List<AGSmbAccountInfo> { sai });
        }
        /// <summary>
        /// 下载完成
        /// </summary>
        protected void DownLoadFinish()
        {
            if (DownLoadFinished != null)
            {
                DownLoadFinished();
            }
        }
        #region 内部工具

        /// <summary>
        /// 是否用户取消
        /// </summary>
        /// <returns>true:用户已取消 false:用户未取消</returns>
        protected bool IsUserCancel()
        {

            return status == DownLoadStatus.CANCELDOWNLOAD;
        }
        protected bool DownLoadAccFromMedia(ref string[] urls, ref string errMsg, string accName, DateTime downDate, int media)
        {
            // The media's account tree data fills urls and errMsg through the ref parameters. A
            // true result means the URLs are ready.
            var accTreeData = AccDataFactory.GetInstance().CreateAccountTreeData(media);
            accTreeData.AccName = accName;
            accTreeData.SE = media;
            return accTreeData.DownLoad(ref urls, ref errMsg, accName, downDate);
        }
        protected bool isNetworkConnection()
        {
            return true;
        }

        

        /// <summary>
        /// 构建本地环境
        /// </summary>
        protected void ConstructLocalEnvironment()
        {
            // Creates the local folder when it is missing. The check uses filepath with its
            // trailing backslash, while the folder is created from the path without it.
            if (!Directory.Exists(filepath))
            {
                if (!Directory.Exists(UserInfoHelper.GetInstance().Custom.AppInfo.DataPath + @"\BatchData\local"))
                {
                    Directory.CreateDirectory(UserInfoHelper.GetInstance().Custom.AppInfo.DataPath + @"\BatchData\local");
                }
            }
        }

        /// <summary>
        /// 设置下载提示与取消下载提示文本
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="picName"></param>
        protected void SetStatus(string msg, string picName)
        {
            // Sends the message with 0 progress, then raises the cancel event, so each status
            // message is followed by that event.
            if (DownLoadRefreshInterFace != null)
            {
                DownLoadRefreshInterFace(0, msg, picName);
            }

            if (DownLoadCancleEventHandler != null)
            {
                DownLoadCancleEventHandler();
            }
        }
        /// <summary>
        /// 设置进度条
        /// </summary>
        /// <param name="progress"></param>
        protected void SetProgress(int progress)
        {
            // Callers pass increments rather than totals; DownLoadFile sends several small amounts
            // that sum to the file's weight.
            if (DownLoadRefreshInterFace != null)
            {
                DownLoadRefreshInterFace(progress, null, null);
            }
        }

        #endregion
    }
}
