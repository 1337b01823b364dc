/*
 * Runs one report download task through three stages of a download implementation chosen by the
 * task type: collecting job ids, preparing, then downloading. The stages share dictionaries and
 * lists passed by ref, which each stage fills and a later stage reads. The caller gets back
 * historyInfoDic and msg. Between stages, a shared continue flag is checked, and the run returns
 * false once it is cleared.
 */
using System;
using System.Collections.Generic;
using NorraTor.Interface;
using NorraTor.Entity;
using ICSharpCode.SharpZipLib.Zip;
using Ionic.Zip;
using SEAPICommons;
using NorraTor.RENTETIX;
using System.Windows.Forms;
using NorraTor.Function;
using System.ComponentModel;

namespace NorraTor.DataController.Report.ReportDownloadFile
{
    public class ReportDownloadFileManager
    {
        private static ReportDownloadFileManager instance = null;
        /// <summary>
        /// Creates one shared instance on the first call and returns that same instance on every
        /// later call.
        /// </summary>
        public static ReportDownloadFileManager GetInstance()
        {
            if (instance == null)
            {
                instance = new ReportDownloadFileManager();
            }
            return instance;
        }
        
        /// <summary>
        /// 下载报表
        /// </summary>
        /// <param name="curDownloadTask"></param>
        /// <param name="dataSourceList"></param>
        /// <param name="historyInfoDic"></param>
        /// <returns></returns>
        public bool DoDownLoadReportFile(AGReportDownloadTask curDownloadTask, BindingList<AGReportDownloadTask> dataSourceList
            ,ref Dictionary<string, List<string>> historyInfoDic,ref string msg)
        {
            bool bRet = true;
            // A null download implementation for this task type returns true without doing
            // anything.
            IReportDownloadFile reportDownload = ReportDownloadFileFactory.GetInstance().CreateReportDownloadFile(curDownloadTask.TaskType);
            if (reportDownload != null)
            {
                // This list is passed to GetAllJobId and then to Download, so the tasks gathered
                // in the first stage reach the last one.
                List<AGReportDownloadTask> oritasksList = new List<AGReportDownloadTask>();
                Dictionary<string, List<string>> toReplaceAccountDic = new Dictionary<string, List<string>>();//账户失效映射集合
                // The caller's dictionary is replaced with a new one, so anything passed in is
                // discarded. The caller sees only what the stages add.
                historyInfoDic = new Dictionary<string, List<string>>();
                Dictionary<string, AGDownLoadInfo> downloadDataDic = new Dictionary<string, AGDownLoadInfo>();//放所有百度返回的所有下载信息
                Dictionary<string, AGDownLoadInfo> succDownloadDataDic = new Dictionary<string, AGDownLoadInfo>();//放成功下载的所有信息
                // Both removal lists start as null. GetAllJobId receives them by ref, and whatever
                // it leaves in them is handed on to PrepareDownload.
                List<string> userRemoveElement = null;
                List<string> sysRemoveElement = null;
                // The continue flag is checked between stages, so a stop request ends the job
                // after the current stage finishes.
                if (!BaseAGReportCommon.ContinueDownloadFlag) return false;
                CLLog.Info("GetAllJobId() --  Start -- " + DateTime.Now);
                // taskDic is produced here and is used by both PrepareDownload and Download.
                Dictionary<int, AGReportDownloadTask> taskDic = reportDownload.GetAllJobId(curDownloadTask, oritasksList, ref downloadDataDic,
                    ref historyInfoDic, ref toReplaceAccountDic, ref succDownloadDataDic, ref msg, dataSourceList, ref userRemoveElement, ref sysRemoveElement);
                Dictionary<string, int> substituteDic = null;
                Dictionary<int, List<string>> reloadAccount = null;
                Dictionary<int, string> reloadReplaceAccount = null;
                string invalidReplaceStr = string.Empty;
                if (!BaseAGReportCommon.ContinueDownloadFlag) return false;
                // PrepareDownload fills substituteDic and the reload maps that Download then uses.
                // Download runs only if preparation succeeds.
                if (bRet = reportDownload.PrepareDownload(curDownloadTask, ref downloadDataDic, 
                    ref historyInfoDic, ref toReplaceAccountDic, 
                    ref substituteDic, ref succDownloadDataDic, 
                    ref userRemoveElement,ref sysRemoveElement,
                    ref reloadAccount, ref reloadReplaceAccount, ref invalidReplaceStr,
                    taskDic, dataSourceList))
                {
                    if (!BaseAGReportCommon.ContinueDownloadFlag) return false;
                    // Download's result overwrites bRet. A successful preparation therefore still
                    // returns false if the download stage fails.
                    bRet = reportDownload.Download(taskDic, oritasksList, ref msg, ref substituteDic
                        , ref reloadAccount, ref reloadReplaceAccount, curDownloadTask, ref downloadDataDic,ref historyInfoDic,dataSourceList);
                }
                // Only a failure that did not set its own message gets the generic text.
                if (!bRet && string.IsNullOrEmpty(msg))
                {
                    msg = "下载过程中出现错误！";                    
                }
            }
            // When preparation fails, bRet keeps that false result and Download never runs.
            return bRet;
        }

        
    }
}
