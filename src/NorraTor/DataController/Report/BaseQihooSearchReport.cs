/*
 * Downloads search-term reports for a set of accounts through the Qihoo report service and writes
 * them as tab-separated rows into one file per task. DownLoadReport prepares the output first: it
 * clears the API cache, creates the folder, deletes any old file and writes the header row. It
 * then hands off to DownLoadReport8 or DownLoadReport5, depending on StatementType. Both page
 * through GetQuerywordCount and GetQueryword for each account and append the rows through
 * WriteReports. They also push progress into the bound task list, which setDownloadProgress caps
 * at 90.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.IO;
using NorraTor.Entity;
using NorraTor.Common;
using NorraTor.Function;
using NorraTor.RENTETIX;
using NorraTor.DataController.BackGroundPro;
using NorraTor.DataController.Report;

namespace NorraTor.DataController.Report
{
    /// <summary>
    /// Writes through the shared path field, so each call to DownLoadReport rewrites the file named
    /// after the task's ReportName.
    /// </summary>
    class BaseQihooSearchReport : NorraTor.Interface.IAGReport
    {
        /// <summary>
        /// Folder that holds the output files, built once per instance from the user's data path;
        /// every helper appends the file name and ".csv" to it.
        /// </summary>
        private string path = UserInfoHelper.GetInstance().Custom.AppInfo.DataPath + "\\BaiduReport\\";


        /// <summary>
        /// Must run before CreateFile, because File.Create does not create missing folders.
        /// </summary>
        private void MkDir()
        {
            if (!Directory.Exists(path))
                Directory.CreateDirectory(path);
        }

        private void RemoveFiles(string filename)
        {
            if (File.Exists(path + filename + ".csv"))
            {
                File.Delete(path + filename + ".csv");
            }
        }

        /// <summary>
        /// Writes only the header row; disposing the writer closes the file so that WriteReports
        /// can later reopen it for appending.
        /// </summary>
        private void CreateFile(string filename)
        {
            using (FileStream fs = File.Create(path + filename + ".csv"))
            {
                using (StreamWriter sw = new StreamWriter(fs, Encoding.UTF8))
                {
                    // Twelve tab-separated column names, in the same order that WriteReports fills
                    // them, even though the file carries a .csv extension.
                    string title = "日期\t账户\t推广计划ID\t推广计划\t推广单元ID\t推广单元\t创意ID\t创意标题\t关键词\t搜索词\t展现量\t点击量";
                    sw.WriteLine(title);
                }
            }
        }

        /// <summary>
        /// Appends one line per ReportData to the file that CreateFile started; a null or empty
        /// list writes nothing.
        /// </summary>
        private void WriteReports(string filename, string accname, string date, List<SEAPICommons.API.qihoo.ReportData> list)
        {
            try
            {
                if (list != null && list.Count > 0)
                {
                    // Append mode positions the stream at the end, so the header and the rows from
                    // earlier accounts or days are kept.
                    using (FileStream fs = new FileStream(path + filename + ".csv", FileMode.Append))
                    {
                        using (StreamWriter sw = new StreamWriter(fs, Encoding.UTF8))
                        {
                            foreach (SEAPICommons.API.qihoo.ReportData rdata in list)
                            {
                                string line = string.Format("{0}\t{1}\t{2}\t{3}\t{4}\t{5}\t{6}\t{7}\t{8}\t{9}\t{10}\t{11}", 
                                    date, accname, 
                                    rdata.CampaignId, rdata.CampaignName, 
                                    rdata.GroupId, rdata.GroupName,
                                    rdata.CreativeId, rdata.CreativeName,
                                    rdata.Keyword, rdata.Queryword, 
                                    rdata.Views, rdata.Clicks);
                                sw.WriteLine(line);
                            }
                        }
                    }
                }
            }
            catch (Exception err)
            {
                // The error is only logged, so a failed write does not change the success flag
                // that the caller returns.
                CLLog.Error(err.Message, err);
            }
        }

        /// <summary>
        /// Returns false when there are no accounts, or when StatementType is neither "8" nor "5";
        /// in both cases the file holds only the header.
        /// </summary>
        public bool DownLoadReport(AGReportDownloadTask agTask, BindingList<AGReportDownloadTask> dataSourceList, ref string msg)
        {
            bool bSucc = false;

            //  每次手动都清一次，保证数据的及时获取
            AGAPICache.ClearAPIsCache();
            
            //  创建报告目录
            this.MkDir();
            //  删除报告文件
            this.RemoveFiles(agTask.ReportName);
            //  创建结果文件
            this.CreateFile(agTask.ReportName);

            // The output file has already been recreated by this point, so even a task with no
            // accounts leaves a header-only file behind.
            if (agTask != null && agTask.AccountList != null && agTask.AccountList.Count > 0)
            {
                // Type "8" fetches each account's whole date range in one query set, while type
                // "5" fetches it one day at a time.
                if (agTask.StatementType == "8")
                {
                    bSucc = this.DownLoadReport8(agTask, dataSourceList, ref msg);
                }
                else if(agTask.StatementType=="5")
                {
                    bSucc = this.DownLoadReport5(agTask, dataSourceList, ref msg);
                }
            }
            else
            {
                bSucc = false;
            }

            return bSucc;
        }

        /// <summary>
        /// For each account, this method asks once for the page count over the full range, fetches
        /// pages 1 to totalPage, and writes all of the rows in a single append.
        /// </summary>
        public bool DownLoadReport8(AGReportDownloadTask agTask, BindingList<AGReportDownloadTask> dataSourceList, ref string msg)
        {
            bool bSucc = true;

            try
            {
                int accountCount = agTask.AccountList.Count;
                // The index counts pages across every account, and progress is 5 × index; for
                // example, the 3rd page overall reports 15, and from the 18th page onward the cap
                // holds it at 90.
                int index = 1;
                for (int i = 0; i < accountCount; i++)
                {
                    List<SEAPICommons.API.qihoo.ReportData> reports = new List<SEAPICommons.API.qihoo.ReportData>();
                    ZallaBexInfo account = agTask.AccountList[i];
                    CLLog.Info(string.Format("开始下载{0}的搜索词报告", account.Accname));

                    AGAPI api = AGAPICache.GetAPIPro(account.MediaId, account.Accname);
                    SEAPICommons.API.qihoo.QihooReportService service = (SEAPICommons.API.qihoo.QihooReportService)(api.clService.ReportService);
                    
                    SEAPICommons.common.OperResult result = service.GetQuerywordCount(agTask.StartDate, agTask.EndDate);
                    int[] pages = result.Obj as int[];
                    // A missing page count aborts every remaining account; rows already appended
                    // for earlier accounts stay in the file.
                    if (pages == null)
                    {
                        msg = "调用API失败";
                        return false;
                    }

                    // The result object is an int array whose element 0 drives the page loop;
                    // element 1 is only logged.
                    int totalPage = pages[0];
                    int totalNumber = pages[1];
                    CLLog.Info(string.Format("totalPage={0}\ttotalNumber={1}", totalPage, totalNumber));
                    // Pages are numbered from 1, so a totalPage of 0 makes no calls and writes
                    // nothing for that account.
                    for (int j = 1; j <= totalPage; j++)
                    {
                        SEAPICommons.common.OperResult queryResult = service.GetQueryword(j, agTask.StartDate, agTask.EndDate);
                        List<SEAPICommons.API.qihoo.ReportData> reportList = queryResult.Obj as List<SEAPICommons.API.qihoo.ReportData>;
                        if (reportList != null && reportList.Count > 0)
                        {
                            reports.AddRange(reportList);
                        }

                        setDownloadProgress(agTask, dataSourceList, 5 * index);
                        index++;
                    }

                    // Every row of the account is labelled with the whole range, in the form
                    // "yyyy-MM-dd至yyyy-MM-dd".
                    string date = agTask.StartDate.ToString("yyyy-MM-dd") + "至" + agTask.EndDate.ToString("yyyy-MM-dd");
                    this.WriteReports(agTask.ReportName, account.Accname, date, reports);
                }
            }
            catch (Exception err)
            {
                CLLog.Error(err.Message, err);
                bSucc = false;
                msg = err.Message;
            }

            return bSucc;
        }

        //日期
        //一天天来，效率低，但是好写，不容易出错
        public bool DownLoadReport5(AGReportDownloadTask agTask, BindingList<AGReportDownloadTask> dataSourceList, ref string msg)
        {
            bool bSucc = true;

            try
            {
                //帐号数乘以日期数，从nowt到endt，至少执行帐户数乘以日期数次
                int loopNumber = agTask.AccountList.Count * (agTask.EndDate.Date.Subtract(agTask.StartDate.Date).Days + 1);
                // Integer division: 2 accounts over 5 days gives loopNumber 10 and step 10, while
                // 150 account-days gives step 0, so progress stays at 0.
                int step = 100 / loopNumber;

                int accountCount = agTask.AccountList.Count;
                int index = 1;
                for (int i = 0; i < accountCount; i++)
                {
                    ZallaBexInfo account = agTask.AccountList[i];
                    CLLog.Info(string.Format("开始下载{0}的搜索词报告", account.Accname));

                    AGAPI api = AGAPICache.GetAPIPro(account.MediaId, account.Accname);
                    SEAPICommons.API.qihoo.QihooReportService service = (SEAPICommons.API.qihoo.QihooReportService)(api.clService.ReportService);

                    // The loop compares Date values only, so both ends are included whatever the
                    // time parts are.
                    for (DateTime nowt = agTask.StartDate.Date; nowt <= agTask.EndDate.Date; nowt = nowt.AddDays(1))
                    {
                        // A new list for each day means each day is appended separately, with its
                        // own single-date label.
                        List<SEAPICommons.API.qihoo.ReportData> reports = new List<SEAPICommons.API.qihoo.ReportData>();
                        SEAPICommons.common.OperResult result = service.GetQuerywordCount(nowt, nowt);
                        int[] pages = result.Obj as int[];
                        if (pages == null)
                        {
                            msg = "调用API失败";
                            return false;
                        }

                        int totalPage = pages[0];
                        int totalNumber = pages[1];
                        CLLog.Info(string.Format("totalPage={0}\ttotalNumber={1}", totalPage, totalNumber));
                        for (int j = 1; j <= totalPage; j++)
                        {
                            SEAPICommons.common.OperResult queryResult = service.GetQueryword(j, nowt, nowt);
                            List<SEAPICommons.API.qihoo.ReportData> reportList = queryResult.Obj as List<SEAPICommons.API.qihoo.ReportData>;
                            if (reportList != null && reportList.Count > 0)
                            {
                                reports.AddRange(reportList);
                            }
                        }

                        string date = nowt.ToString("yyyy-MM-dd");
                        this.WriteReports(agTask.ReportName, account.Accname, date, reports);

                        // Progress advances once per account-day and not per page; for example,
                        // with step 10 the 7th day overall reports 70.
                        setDownloadProgress(agTask, dataSourceList, step * index);
                        index++;
                    }
                }
            }
            catch (Exception err)
            {
                CLLog.Error(err.Message, err);
                bSucc = false;
                msg = err.Message;
            }

            return bSucc;
        }

        /// <summary>
        /// Stores the value as a string on the task and calls ResetBindings so that controls bound
        /// to the list redraw; any value above 90 is stored as 90.
        /// </summary>
        private void setDownloadProgress(AGReportDownloadTask agTask, BindingList<AGReportDownloadTask> dataSourceList, int progress)
        {
            if (progress > 90) 
            {
                progress = 90;
            }

            agTask.DownloadProgress = progress.ToString();
            dataSourceList.ResetBindings();
        }
    }
}
