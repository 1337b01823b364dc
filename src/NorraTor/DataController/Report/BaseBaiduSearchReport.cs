/*
 * Downloads a search-word report for every account of a download task and merges the per-account
 * CSV files into one report file. For each account it asks the API for a report id, polls the
 * report state until it is ready, fetches the file URL and streams the file to a temporary CSV
 * named by the account's index. The AGAPI client in the shared baidu field is set when the report
 * id is requested, and the polling and download steps then use it, so those calls must come in
 * that order. Progress is kept in baseprogressdata and written to the task, and the bound list is
 * refreshed at each step.
 */
using NorraTor.RENTETIX;
using NorraTor.Common;
using NorraTor.DDL;
using NorraTor.Entity;
using NorraTor.Function;
using NorraTor.Interface;
using SEAPICommons.common;
using SEAPICommons.common.Entity;
using System;
using System.ComponentModel;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;

namespace NorraTor.DataController.Report
{
    public class BaseBaiduSearchReport : IAGReport
    {
        public bool DownLoadReport(AGReportDownloadTask agTask, BindingList<AGReportDownloadTask> dataSourceList, ref string msg)
        {
            return DownloadBaiduSearchReport(agTask, dataSourceList, ref msg);
        }
        private bool DownloadBaiduSearchReport(AGReportDownloadTask agTask, BindingList<AGReportDownloadTask> dataSourceList, ref string msg)
        {
            AGAPICache.ClearAPIsCache();
            setDownloadProgress(agTask, dataSourceList, 10);

            dataReader = new DataReader();
            bool blnAllOk = true;
            // When there is no task or the task has no accounts, nothing is downloaded and true is
            // returned.
            if (agTask != null && agTask.AccountList != null && agTask.AccountList.Count != 0) {
                setDownloadProgress(agTask, dataSourceList, 20);
                baseprogressdata += 20;

                // Removes any earlier final .csv and .agrpt so the merge below does not append to
                // an old report.
                clearOldFiles(agTask.ReportName);

                int accCount = agTask.AccountList.Count;
                // Each account's share of the progress range comes from integer division: with 3
                // accounts it is 3, and with more than 10 accounts it is 0.
                int perCount = 10 / accCount;

                bool blnSetReport = false;
                for (int i = 0; i < accCount; i++) {
                    // Requesting the id also replaces the shared baidu client with this account's
                    // client, which the polling loop and getAGReport then use.
                    string reportId = createSearchWordsReportTaskId(agTask, agTask.AccountList[i], ref msg);

                    if (!string.IsNullOrEmpty(reportId)) {
                        AGReportDownloadStatus dlStatus = new AGReportDownloadStatus();
                        int pollCount = 0;

                        // Polls until the report is ready, the download is cancelled or 60 polls
                        // (30 minutes) have waited; blnAllOk is set false on completion to leave
                        // the loop and reset to true for the next account.
                        while (blnAllOk && BaseAGReportCommon.ContinueDownloadFlag) {
                            OperResult result = baidu.clService.GetReportState(reportId);

                            if (result.Code == AGSTATUS.SUCCESS) {
                                // A state value of 3 is treated as ready, and any other value
                                // means the loop waits and polls again.
                                if (result.Ivalue == 3L) {
                                    dlStatus.StatusCode = DownLoadStatus.COMPLETE;
                                } else {
                                    dlStatus.StatusCode = DownLoadStatus.Waiting;
                                    Thread.Sleep(30000);
                                }
                            } else if (result.Code == AGSTATUS.ERROR) {
                                dlStatus.StatusCode = DownLoadStatus.Waiting;
                                Thread.Sleep(30000);
                            } else {
                                dlStatus.StatusCode = DownLoadStatus.FAILED;
                            }
                            if (dlStatus.StatusCode == DownLoadStatus.Waiting && ++pollCount >= 60) {
                                dlStatus.StatusCode = DownLoadStatus.FAILED;
                                dlStatus.Error = "time_out";
                            }
                            if (dlStatus.StatusCode == DownLoadStatus.NOTFOUND) {
                                msg = "下载失败原因：没有此报表记录";

                                break;
                            }
                            if (dlStatus.StatusCode == DownLoadStatus.FAILED) {
                                if (dlStatus.Error != null && dlStatus.Error.ToUpper() == "time_out".ToUpper()) {
                                    msg = "下载失败原因：服务器下载超时";
                                } else {
                                    msg = "下载失败原因：服务器下载失败";
                                }

                                break;
                            }
                            if (dlStatus.StatusCode == DownLoadStatus.COMPLETE) {
                                // Waits another 10 seconds after the report is reported ready and
                                // before its URL is requested.
                                Thread.Sleep(10000);

                                // The added amount grows with the index: with 2 accounts (perCount
                                // 5) it adds 5 after the first account and 10 after the second.
                                baseprogressdata += (perCount * (i + 1));
                                setDownloadProgress(agTask, dataSourceList, baseprogressdata);

                                blnAllOk = false;
                                // Only one successful account download is needed for the merged
                                // report to be written.
                                bool blnGetAGReport = getAGReport(agTask, reportId, i, dataSourceList, ref msg);
                                if (blnGetAGReport) {
                                    blnSetReport = true;
                                }
                            }
                        }
                    } else {
                        // This replaces any failure message that createSearchWordsReportTaskId put
                        // into msg.
                        msg = "搜索词报表仅提供最近30天的数据，且昨日数据于每天11:51分起开始提供下载";
                    }

                    blnAllOk = true;
                }

                if (blnSetReport) {
                    // Raises progress to at least 60 before the merge starts.
                    if (baseprogressdata < 60) {
                        setDownloadProgress(agTask, dataSourceList, 60);
                    }
                    string filename = path + agTask.ReportName + ".csv";

                    StreamWriter swReport = null;
                    StreamReader srReport = null;
                    try {
                        // Opened in append mode with the system default encoding, and the
                        // temporary files are read with the same encoding.
                        swReport = new StreamWriter(filename, true, Encoding.Default);
                        bool isTitleBook = true;
                        // Temporary files are merged in account order, and indexes whose download
                        // failed are skipped because their files do not exist.
                        for (int i = 0; i < accCount; i++) {
                            string reportTemp = path + agTask.ReportName + "_" + i + ".csv";
                            if (File.Exists(reportTemp)) {
                                srReport = new StreamReader(reportTemp, Encoding.Default);
                                string temp;
                                // The first file that exists keeps its header line, and each later
                                // file has its first line read and dropped, so the header appears
                                // once.
                                if (!isTitleBook) {
                                    temp = srReport.ReadLine();
                                } else {
                                    isTitleBook = false;
                                }
                                while ((temp = srReport.ReadLine()) != null) {
                                    swReport.WriteLine(temp);
                                }
                                srReport.Close();
                                // Each temporary file is deleted once it has been copied.
                                File.Delete(reportTemp);
                            }
                        }
                    }
                    catch (Exception ex) { msg = ex.Message; blnSetReport = false; }
                    finally {
                        // Both streams are closed here as well, so an exception in the middle of
                        // the merge does not leave them open.
                        if (swReport != null) swReport.Close();
                        if (srReport != null) srReport.Close();
                    }
                }

                return blnSetReport;
            }
            else return true;
        }
        /// <summary>
        /// File.Delete raises no error when the file is absent, so a first run with no old files
        /// works.
        /// </summary>
        private void clearOldFiles(string fileName)
        {
            File.Delete(path + fileName + ".csv");
            File.Delete(path + fileName + ".agrpt");
        }
        /// <summary>
        /// Returns the report id for one account, or an empty string when the task is null, no
        /// client is cached for the account, or the API call fails. On failure it copies the first
        /// failure message into errMsg.
        /// </summary>
        private string createSearchWordsReportTaskId(AGReportDownloadTask agTask, ZallaBexInfo accInfo, ref string errMsg)
        {
            string taskId = string.Empty;
            if (agTask != null) {
                baidu = AGAPICache.GetAPIPro(accInfo.MediaId, accInfo.Accname);
                if (baidu == null) return string.Empty;

                // The grain "999" and any value other than "7" both request type 12, and only "7"
                // requests type 7.
                int getType = 12;
                if (agTask.ReportGrain == "999") {
                    getType = 12;
                } else if (agTask.ReportGrain == "7") {
                    getType = 7;
                }
                OperResult result = baidu.clService.GetProfessionalReportId(agTask.StartDate, agTask.EndDate, getType, int.Parse(agTask.StatementType.ToString()), 0);
                if (result.Code == AGSTATUS.SUCCESS) {
                    taskId = result.Svalue;
                } else {
                    taskId = string.Empty;
                    if (result.FailureCollection != null && result.FailureCollection[0] != null) {
                        errMsg = result.FailureCollection[0].FailureMessage;
                    }
                }
            }

            return taskId;
        }
        /// <summary>
        /// Gets the download URL for a ready report and saves the file as ReportName_index.csv
        /// under path, for example ReportName_0.csv for the first account. Progress goes up by one
        /// when the URL is received and again after the download.
        /// </summary>
        private bool getAGReport(AGReportDownloadTask agTask, string reportId, int index, BindingList<AGReportDownloadTask> dataSourceList, ref string msg)
        {
            string URL = string.Empty;
            OperResult result = baidu.clService.GetReportFileUrl(reportId);
            if (result.Code == AGSTATUS.SUCCESS) {
                URL = result.Svalue;
                setDownloadProgress(agTask, dataSourceList, ++baseprogressdata);
            } else {
                URL = null;
                msg = "下载失败原因：服务器获取URL失败";

                return false;
            }

            string filename = path + agTask.ReportName + "_" + index + ".csv";
            if (downloadFile(agTask, URL, filename, dataSourceList, ref msg)) return true;
            else return false;
        }
        /// <summary>
        /// Copies the HTTP response body to filename in 1024-byte chunks. FileMode.Create
        /// overwrites any existing file. A non-OK status sets a message and returns false, and an
        /// exception logs the error and returns false.
        /// </summary>
        private bool downloadFile(AGReportDownloadTask agTask, string URL, string filename, BindingList<AGReportDownloadTask> dataSourceList, ref string msg)
        {
            try {
                HttpWebRequest req = (HttpWebRequest)WebRequest.Create(URL);

                HttpWebResponse response = (HttpWebResponse)req.GetResponse();
                if (response.StatusCode != HttpStatusCode.OK) {
                    if (response.StatusCode == HttpStatusCode.NotFound) {
                        msg = "下载失败原因：HTTP请求404错误";
                    } else {
                        msg = "下载失败原因：HTTP请求失败";
                    }

                    return false;
                }

                Stream flow = response.GetResponseStream();
                Stream outflow = new FileStream(filename, FileMode.Create);

                byte[] buffer = new byte[1024];
                int read = 0;
                read = flow.Read(buffer, 0, buffer.Length);
                while (read > 0) {
                    outflow.Write(buffer, 0, read);
                    read = flow.Read(buffer, 0, buffer.Length);
                }

                outflow.Close();
                flow.Close();
                req.Abort();
                response.Close();

                setDownloadProgress(agTask, dataSourceList, ++baseprogressdata);

                return true;
            }
            catch (Exception ex) {
                // A message that is already set is kept, and the generic text is used only when
                // msg is empty.
                if (string.IsNullOrEmpty(msg)) {
                    msg = "下载失败原因：服务器下载文件失败";
                }
                CLLog.Error("执行BaseBaiduSearchReport.downloadFile()时发生错误！", ex);

                return false;
            }
        }
        /// <summary>
        /// Progress is capped at 90 here, so none of the download steps can report a value above
        /// 90.
        /// </summary>
        private void setDownloadProgress(AGReportDownloadTask agTask, BindingList<AGReportDownloadTask> dataSourceList, int progress)
        {
            if (progress > 90) {
                progress = 90;
            }
            agTask.DownloadProgress = progress.ToString();
            // ResetBindings raises a reset on the list so bound controls re-read the task's new
            // progress.
            dataSourceList.ResetBindings();
        }

        private DataReader dataReader = null;
        /// <summary>
        /// Holds the API client for the account currently being processed.
        /// </summary>
        private AGAPI baidu = null;

        /// <summary>
        /// Built once when the object is created, from the user's data path plus a BaiduReport
        /// folder.
        /// </summary>
        private readonly string path = UserInfoHelper.GetInstance().Custom.AppInfo.DataPath + "\\BaiduReport\\";

        /// <summary>
        /// Running progress value that the download steps add to and then pass to
        /// setDownloadProgress.
        /// </summary>
        private int baseprogressdata = 0;
    }
}
