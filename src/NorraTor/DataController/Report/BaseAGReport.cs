/*
 * Keeps a list of report download tasks bound to a grid, loads and saves that list as XML, and
 * runs queued downloads one at a time on a background thread. Callers add a task with
 * AddReportTask, queue its ReportName with AddWaitDownloadTask, then start the worker with
 * DownloadReportThread. The worker moves one name at a time from waitDownloadTaskList into
 * downloadingTaskList and finds the matching row as curDownloadingTask. It then hands that row to
 * the IAGReport created for its TaskType and writes status, message, elapsed time and link texts
 * back onto the row. The static BaseAGReportCommon.ContinueDownloadFlag is the shared cancel
 * signal read throughout, and a finished report can be zipped and mailed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.IO;
using System.ComponentModel;
using NorraTor.DDL;
using NorraTor.Entity;
using NorraTor.Common;
using NorraTor.Common.Config;
using NorraTor.Interface;
using NorraTor.Function;
using System.Net;
using System.Net.Mail;
using NorraTor.Controls;
using System.Windows.Forms;
using AGZip;
using DevExpress.XtraEditors.DXErrorProvider;


namespace NorraTor.DataController.Report
{
    public class BaseAGReport
    {

        /// <summary>
        /// Rows shown in the task grid; GetDTDataFromXml replaces this list, and every status
        /// change is pushed to the grid through RefreshDataSource.
        /// </summary>
        private BindingList<AGReportDownloadTask> dataSourceList = new BindingList<AGReportDownloadTask>();
        private AGReportConfig agReportConfig = new AGReportConfig();
        private bool _isRunning = false;
        /// <summary>
        /// Holds at most one name while the worker runs; its first entry is the task being
        /// downloaded, and the worker clears it after each task.
        /// </summary>
        private List<string> downloadingTaskList = new List<string>();           //当前正在下载任务列表
        private List<string> waitDownloadTaskList = new List<string>();     //等待下载任务列表
        private AGReportDownloadTask curDownloadingTask = null;             //当前正在下载的任务
        /// <summary>
        /// Set just before each task starts and read by setDownloadMsg to compute the elapsed time
        /// shown on the row.
        /// </summary>
        private DateTime beginDowloadTime = DateTime.MinValue;    //当前任务开始下载时时间
        /// <summary>
        /// Folder that holds each finished report's .csv and .agrpt files, named by ReportName;
        /// clearOldFiles deletes from it and zipIt reads from it.
        /// </summary>
        private string path = string.Concat(NorraTor.Common.UserInfoHelper.GetInstance().Custom.AppInfo.DataPath, "\\BaiduReport\\");
        private Thread workthread = null;
        private string baiduSearchReportId = string.Empty;
        /// <summary>
        /// Reads and writes the static flag, so setting it on any instance also affects every other
        /// instance and the running worker loop.
        /// </summary>
        public bool ContinueDownloadFlag
        {
            get
            {
                return BaseAGReportCommon.ContinueDownloadFlag;
            }
            set
            {
                BaseAGReportCommon.ContinueDownloadFlag = value;
            }
        }
        public BindingList<AGReportDownloadTask> DataSourceList
        {
            get
            {
                return dataSourceList;
            }
            set
            {
                dataSourceList = value;
            }

        }
        /// <summary>
        /// 读配置文件
        /// </summary>
        public void GetDTDataFromXml()
        {
            // Rows read back from XML can still carry in-progress statuses, but no thread is
            // running them after a load, so setDataSourceListModified rewrites them.
            agReportConfig.FileName = NorraTor.Common.Function.GetAGReportDownloadFileName();
            agReportConfig.GetAGReportFromXml();
            dataSourceList = agReportConfig.DataSourceList;
            setDataSourceListModified();
        }
        /// <summary>
        /// 写配置文件
        /// </summary>
        public void SaveDTDataToXml()
        {
            // The current list is assigned back first, so rows added or edited since the last load
            // are the ones written.
            agReportConfig.DataSourceList = dataSourceList;
            agReportConfig.FileName = NorraTor.Common.Function.GetAGReportDownloadFileName();
            agReportConfig.SaveAGReportToXml();
        }
        /// <summary>
        /// 退出工作线程
        /// </summary>
        public void CloseThread()
        {
            // Does nothing if DownloadReportThread has never been called; _isRunning and the task
            // lists are not reset here.
            if (workthread != null)
            {
                workthread.Abort();
            }
        }
        /// <summary>
        /// 增加一个报表下载任务
        /// </summary>
        /// <param name="oneAGReportDownloadTask"></param>
        public void AddReportTask(AGReportDownloadTask oneAGReportDownloadTask)
        {
            // A null task is ignored. The new row is shown and the whole list is saved at once,
            // but it is not queued; that takes a separate AddWaitDownloadTask call.
            if (oneAGReportDownloadTask != null)
            {
                dataSourceList.Add(oneAGReportDownloadTask);
                RefreshDataSource();
                SaveDTDataToXml();
            }
        }
        /// <summary>
        /// 删除下载任务
        /// </summary>
        /// <param name="removeTask"></param>
        public void DelReportTask(AGReportDownloadTask removeTask)
        {
            // Matches by ReportName and acts only on the first matching row. A null removeTask
            // throws NullReferenceException here. downloadingTaskList is not touched, so a task
            // that is already downloading keeps running, and the changed list is neither refreshed
            // nor saved here.
            string reportName = removeTask.ReportName;
            //从下载任务列表中移除
            if (waitDownloadTaskList.Contains(reportName))
            {
                waitDownloadTaskList.Remove(reportName);
            }
            if (dataSourceList != null)
            {
                for (int i = 0; i < dataSourceList.Count; i++)
                {
                    if (dataSourceList[i].ReportName == reportName)
                    {
                        // A row is removed only when IsTemplate is the string "false" in any
                        // letter case; any other value keeps the row and only sets
                        // DeletedFromTaskGrid.
                        if (dataSourceList[i].IsTemplate.Equals("false", StringComparison.OrdinalIgnoreCase))
                        {
                            // Removing while indexing is harmless here because the break right
                            // after ends the loop before any index shifts matter.
                            dataSourceList.Remove(dataSourceList[i]);
                        }
                        else 
                        {
                            dataSourceList[i].DeletedFromTaskGrid = true;
                        }
                        break;
                    }
                }
            }
        }
        /// <summary>
        /// 删除已下载文件
        /// </summary>
        /// <param name="filename"></param>
        public void DelFinishedFile(string filename)
        {
            // Deletes both the .csv and the .agrpt copy of the named report from path.
            clearOldFiles(filename);
        }
        /// <summary>
        /// 清理旧文件
        /// </summary>
        /// <param name="fileName"></param>
        private void clearOldFiles(string fileName)
        {
            try
            {
                // File.Delete does not throw when the file is missing. Any other failure is logged
                // and swallowed, and if the .csv delete throws, the .agrpt delete is not
                // attempted.
                System.IO.File.Delete(path + fileName + ".csv");
                System.IO.File.Delete(path + fileName + ".agrpt");
            }
            catch (Exception e)
            {
                CLLog.Error("clearOldFiles() error.", e);
            }
        }

        /// <summary>
        /// 开启工作线程
        /// </summary>
        public void DownloadReportThread()
        {
            // If a worker is already running, the new task is left for that worker's loop to pick
            // up. Otherwise the flag is set back to true first, so an earlier cancel does not stop
            // the new run. The thread is a background thread, so it does not keep the process
            // alive on exit.
            if (!_isRunning)
            {
                ContinueDownloadFlag = true;
                workthread = new Thread(new ThreadStart(DownloadReport));
                workthread.IsBackground = true;
                workthread.Start();
            }
        }

        /// <summary>
        /// 增加等待下载任务列表
        /// </summary>
        /// <param name="reportName"></param>
        public void AddWaitDownloadTask(string reportName)
        {
           
            // A name that is downloading or already waiting is not added again, so each name
            // appears at most once across the two lists.
            if (downloadingTaskList.Contains(reportName))
            {
                return;
            }
            if (waitDownloadTaskList.Contains(reportName))
            {
                return ;
            }
            waitDownloadTaskList.Add(reportName);
        }
        /// <summary>
        /// 取消下载任务
        /// </summary>
        /// <param name="reportName"></param>
        private void updateDataSourceList(string reportName)
        {
            // Marks the first row with this ReportName as cancelled, with size "0KB", the current
            // time as its finish time, and no open or save-as links. It does nothing if the list
            // is null, empty or has no match.
            if (dataSourceList == null || dataSourceList.Count == 0) return ;
            for (int i = 0; i < dataSourceList.Count; i++)
            {
                if (reportName == dataSourceList[i].ReportName)
                {
                    dataSourceList[i].DownloadStatus = "canceldownload";
                    dataSourceList[i].ErrorMsg = "用户取消下载";
                    dataSourceList[i].FileSize = "0KB";
                    dataSourceList[i].FinishedTime = System.DateTime.Now.ToString();
                    dataSourceList[i].OpenFileLinkText = "";
                    dataSourceList[i].SaveAsFileLinkText = "";
                    RefreshDataSource();
                    return ;
                }
            }
            return ;
        }
        /// <summary>
        /// 刷新表格控件
        /// </summary>
        public void RefreshDataSource()
        {
            // ResetBindings raises a reset ListChanged event, so the bound grid re-reads every row
            // instead of only changed ones.
            dataSourceList.ResetBindings();
        }
        /// <summary>
        /// 获取当前下载任务
        /// </summary>
        private void getCurrentDownloadingTask()
        {
            // Leaves curDownloadingTask null when nothing is downloading or when no row has that
            // ReportName; callers check for null before using it.
            string taskName = string.Empty;
            curDownloadingTask = null;
            if (downloadingTaskList.Count > 0)
            {
                taskName = downloadingTaskList[0];
            }
            if (string.IsNullOrEmpty(taskName)) return ;
            if (dataSourceList != null)
            {
                for (int i = 0; i < dataSourceList.Count; i++)
                {
                    if (dataSourceList[i].ReportName == taskName)
                    {
                        curDownloadingTask = dataSourceList[i];
                        break;
                    }
                }
            }
        }
        /// <summary>
        /// 发送任务报表到指定邮箱
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="title"></param>
        /// <param name="mailAddrs"></param>
        private void sendAGReportToMailBox(string fileName, string title, string mailAddrs)
        {
            // Port 25 with EnableSsl set uses STARTTLS. The 300000 ms timeout allows each Send up
            // to five minutes.
            SmtpClient smtpClient = new SmtpClient("smtp.exmail.qq.com", 25);
            smtpClient.EnableSsl = true;
            // The sender's account is read from the program's settings.
            smtpClient.Credentials = new NetworkCredential(System.Configuration.ConfigurationManager.AppSettings["ReportMailUser"], System.Configuration.ConfigurationManager.AppSettings["ReportMailPassword"]);
            smtpClient.Timeout = 300000;
            MailMessage mail = new MailMessage();
            mail.From = new MailAddress("report.sender@mailer.example", "报表助手 自动发送");
            // Addresses are split on ';' and blank pieces are skipped, so two addresses with a
            // doubled or trailing ';' still give two recipients. A malformed address makes
            // MailAddress throw, which ends this method before any send; DownLoad catches and logs
            // that.
            List<string> mailAdrList = mailAddrs.Split(';').ToList();
            foreach (string mailaddr in mailAdrList)
            {
                if (mailaddr == null || mailaddr.Trim().Length == 0)
                {
                    continue;
                }
                mail.To.Add(new MailAddress(mailaddr));
            }
            mail.Subject = title;
            mail.IsBodyHtml = true;
            mail.Body = "报表下载完成，自动发送。";

            // The attachment is a zip of the report's .csv, written to the temp folder by zipIt,
            // not the .csv itself.
            string att = zipIt(fileName);
            mail.Attachments.Add(new Attachment(att));

            // Makes up to five attempts. break skips the Sleep after a successful send, so the 60
            // second wait follows only a failed attempt, including the fifth. The worst case
            // therefore blocks the worker thread for five timeouts plus five minutes of waiting.
            for (int i = 0, n = 5; i < n; i++)
            {
                CLLog.Debug("Mailing report..." + i + " time.");
                try
                {
                    smtpClient.Send(mail);
                    CLLog.Debug("Mailing report succeed.");
                    break;
                }
                catch (Exception e)
                {
                    CLLog.Error("Failed mailing " + i + " time.", e);
                }
                System.Threading.Thread.Sleep(60000);
            }
        }
        /// <summary>
        /// The GUID file name keeps zips from different reports or runs from overwriting each other
        /// in the temp folder; the returned path is the one passed to Zip.ZipFile.
        /// </summary>
        private string zipIt(string filename)
        {
            string tmppath = System.IO.Path.GetTempPath();
            string zipname = Guid.NewGuid().ToString();
            Zip.ZipFile(path + filename + ".csv", tmppath + "\\" + zipname + ".zip");
            return tmppath + "\\" + zipname + ".zip";
        }
        /// <summary>
        /// 重置数据源中各任务的下载状态及链接文本
        /// </summary>
        private void setDataSourceListModified()
        {
            // Any row left as downloading, wait or waitserverbuilt becomes fail with a stopped
            // message. After that, only finished rows get the open and save-as link texts, and
            // every other row has both cleared. For example, a row saved as downloading loads as
            // fail with empty links.
            if (dataSourceList != null && dataSourceList.Count > 0)
            {
                for (int i = 0; i < dataSourceList.Count; i++)
                {
                    if (dataSourceList[i].DownloadStatus == "downloading"
                        || dataSourceList[i].DownloadStatus == "wait"
                        || dataSourceList[i].DownloadStatus == "waitserverbuilt")
                    {
                        dataSourceList[i].DownloadStatus = "fail";
                        dataSourceList[i].ErrorMsg = "用户中止";
                    }
                    if (dataSourceList[i].DownloadStatus == "finished")
                    {
                        dataSourceList[i].OpenFileLinkText = "打开";
                        dataSourceList[i].SaveAsFileLinkText = "另存为";
                    }
                    else 
                    {
                        dataSourceList[i].OpenFileLinkText = "";
                        dataSourceList[i].SaveAsFileLinkText = "";
                    }
                }
            }
        }
        /// <summary>
        /// 设置当前下载任务的信息
        /// </summary>
        private void setDownloadMsg(string status, string msg)
        {
            // Does nothing when there is no current task. Elapsed time is shown in seconds with
            // two decimals, so 12.345 s is stored as "12.35s". A status of "fail" in any letter
            // case also resets progress to "0".
            if (curDownloadingTask != null)
            {
                TimeSpan ts = System.DateTime.Now - beginDowloadTime;   //计算当前任务开始下载时时间及下载任务的持续花费的时间
                curDownloadingTask.DownloadTimeConsum = ts.TotalSeconds.ToString("F2") + "s";
                curDownloadingTask.DownloadStatus = status;
                curDownloadingTask.ErrorMsg = msg;
                if (status.ToLower() == "fail")
                {
                    curDownloadingTask.DownloadProgress = "0";
                }
                CLLog.Debug("AsyncReport: ReportGrain = " + curDownloadingTask.ReportGrain
                            + "  ReportGrainCN = " + curDownloadingTask.ReportGrainCN
                            + "  ReportType = " + curDownloadingTask.ReportType
                            + "  StartDate = " + curDownloadingTask.StartDate
                            + "  EndDate = " + curDownloadingTask.EndDate
                            + "  Status = " + status
                            + "  Msg = " + msg);
                RefreshDataSource();
            }
        }
        /// <summary>
        /// 设置取消下载状态
        /// </summary>
        private void setCancelDownloadState()
        {
            // Assumes curDownloadingTask is not null; both callers reach it only after that check.
            curDownloadingTask.DownloadStatus = "canceldownload";
            curDownloadingTask.ErrorMsg = "用户取消下载";
            curDownloadingTask.FinishedTime = System.DateTime.Now.ToString();
            curDownloadingTask.OpenFileLinkText = "";
            curDownloadingTask.SaveAsFileLinkText = "";
            RefreshDataSource();
        }

        /// <summary>
        /// 检查当前下载任务
        /// </summary>
        private bool checkDTAGReport()
        {
            // Returns true only when the current task should be downloaded, and in that case
            // resets it to waitserverbuilt with progress 0 and no message. A cleared flag marks
            // the row cancelled, while a statusReport type or an already cancelled row is skipped
            // with no change to its status.
            if (curDownloadingTask == null) return false;
            if (!BaseAGReportCommon.ContinueDownloadFlag)
            {
                setCancelDownloadState();
                return false;
            }
            if (curDownloadingTask.ReportType == "statusReport")
            {
                return false;
            }
            if (curDownloadingTask.DownloadStatus == "canceldownload")
            {
                return false;
            }
            if (BaseAGReportCommon.ContinueDownloadFlag)
            {
                curDownloadingTask.ErrorMsg = "";
                curDownloadingTask.DownloadProgress = "0";
                curDownloadingTask.DownloadStatus = "waitserverbuilt";
                RefreshDataSource();
                return true;
            }
            else
            {
                setCancelDownloadState();
                return false;
            }
        }

        /// <summary>
        /// DownloadReport方法
        /// </summary>
        private void DownloadReport()
        {            
            // When the flag is already cleared as the thread starts, only the head of the wait
            // queue is marked cancelled and dropped; the rest of the queue stays waiting.
            if (!BaseAGReportCommon.ContinueDownloadFlag)
            {
                if (waitDownloadTaskList.Count > 0)
                {
                    updateDataSourceList(waitDownloadTaskList[0]);
                    waitDownloadTaskList.RemoveAt(0);
                }
                downloadingTaskList.Clear();
                return ;
            }
            if (_isRunning)
            {
                return ;
            }
            // Each pass takes the head of the wait queue and runs it. Every branch below that
            // handles a found row clears downloadingTaskList again, so the loop goes on to the
            // next name, and it breaks once the queue is empty. For example, with A and B queued,
            // A runs, then B, then the loop ends.
            while (downloadingTaskList.Count == 0 && BaseAGReportCommon.ContinueDownloadFlag)
            {
                _isRunning = true;
                if (waitDownloadTaskList.Count > 0)
                {
                    downloadingTaskList.Add(waitDownloadTaskList[0]);
                    waitDownloadTaskList.RemoveAt(0);
                }
                else
                {
                    if (BaseAGReportCommon.ContinueDownloadFlag)
                    {
                        break;
                    }
                    else
                    {
                        downloadingTaskList.Clear();
                        BaseAGReportCommon.ContinueDownloadFlag = true;
                        continue;
                    }
                }
                if (BaseAGReportCommon.ContinueDownloadFlag)
                {
                    getCurrentDownloadingTask();
                    if (curDownloadingTask != null)
                    {
                        beginDowloadTime = System.DateTime.Now;
                        // The flag is checked again because the UI can clear it between
                        // checkDTAGReport's own check and the start of the download.
                        if (checkDTAGReport() && BaseAGReportCommon.ContinueDownloadFlag)
                        {
                            try
                            {
                                DownLoad();
                            }
                            catch (TimeoutException ex)
                            {
                                setDownloadMsg("fail", "下载失败原因：请求超时");
                                CLLog.Error("执行downloadReport()时发生错误！", ex);
                            }
                            catch (Exception ex)
                            {
                                setDownloadMsg("fail", "下载失败原因：服务器出现异常");
                                CLLog.Error("执行downloadReport()时发生错误！", ex);
                            }
                            finally
                            {
                                // The flag is reset after each task, so a cancel stops only the
                                // current task and the next queued name still starts.
                                ContinueDownloadFlag = true;
                                downloadingTaskList.Clear();
                            }
                        }
                        else
                        {
                            ContinueDownloadFlag = true;
                            downloadingTaskList.Clear();
                        }
                    }
                }
                else
                {
                    ContinueDownloadFlag = true;
                    downloadingTaskList.Clear();
                }
            }
            // Clearing _isRunning lets a later DownloadReportThread call start a new worker.
            _isRunning = false;
            RefreshDataSource();
        }
        /// <summary>
        /// 下载报表执行体
        /// </summary>
        private void DownLoad()
        {
            string errorMessage = null;
            // The IAGReport implementation is chosen by the task's TaskType; when the factory
            // returns null, the row is marked fail with an empty message.
            IAGReport aGReport = AGReportFactory.GetInstance().CreateAGReport(curDownloadingTask.TaskType);
            
            if (aGReport != null)
            {
                // The implementation also receives the whole list so it can update progress on the
                // row while it works. A false result with a message marks the row failed. A false
                // result with no message marks the row cancelled only when the flag was cleared,
                // and otherwise leaves its status as the implementation left it.
                if (aGReport.DownLoadReport(curDownloadingTask, dataSourceList, ref errorMessage))
                {
                    // The link texts and progress 100 are set after setDownloadMsg's refresh, so
                    // they reach the grid through the refresh further down.
                    setDownloadMsg("finished", "下载数据完成");
                    curDownloadingTask.OpenFileLinkText = "打开";
                    curDownloadingTask.SaveAsFileLinkText = "另存为";
                    curDownloadingTask.DownloadProgress = "100";
                    CLLog.Info("AsyncReport: ReportGrain = " + curDownloadingTask.ReportGrain
                        + "  ReportGrainCN = " + curDownloadingTask.ReportGrainCN
                        + "  ReportType = " + curDownloadingTask.ReportType
                        + "  StartDate = " + curDownloadingTask.StartDate
                        + "  EndDate = " + curDownloadingTask.EndDate
                        + "  Status = finished" +
                        "  Msg = " + errorMessage);
                    //发送报表至邮箱
                    if (curDownloadingTask.MailBoxName.Trim() != string.Empty)
                    {
                        // The subject joins AccNames and ReportTimeRange. A failed mail is only
                        // logged, so the row stays finished.
                        string title = "【AGReport】" + curDownloadingTask.AccNames + "_" + curDownloadingTask.ReportTimeRange;
                        try
                        {
                            sendAGReportToMailBox(curDownloadingTask.ReportName, title, curDownloadingTask.MailBoxName);
                        }
                        catch (Exception ex)
                        {
                            CLLog.Error("sendAGReportToMailBox() error.", ex);
                        }
                    }
                }
                else
                {
                    if (!string.IsNullOrEmpty(errorMessage))
                    {
                        setDownloadMsg("fail", errorMessage);
                        curDownloadingTask.DownloadProgress = "0";
                        CLLog.Info("AsyncReport: ReportGrain = " + curDownloadingTask.ReportGrain
                        + "  ReportGrainCN = " + curDownloadingTask.ReportGrainCN
                        + "  ReportType = " + curDownloadingTask.ReportType
                        + "  StartDate = " + curDownloadingTask.StartDate
                        + "  EndDate = " + curDownloadingTask.EndDate
                        + "  Status = fail" +
                        "  Msg = " + errorMessage);
                    }
                    else 
                    {
                        //errorMessage为空时，一般情况下为用户主动取消下载
                        if (!BaseAGReportCommon.ContinueDownloadFlag)
                        {
                            setCancelDownloadState();
                        }
                    }

                }
                // Pushes the last changes made above to the grid, such as the links and progress
                // 100 after a success or the progress reset after a failure.
                RefreshDataSource();
            }
            else
            {
                setDownloadMsg("fail", "");
                curDownloadingTask.DownloadProgress = "0";
            }
        }
        


    }
}
