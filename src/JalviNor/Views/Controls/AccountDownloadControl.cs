/*
 * Runs one account download on a background thread and reports its progress in a small status
 * control. Init starts GetURL, which checks connectivity, asks the account data layer for download
 * URLs, then calls DownLoadAccount to fetch the first URL into a local CSV and SaveDataToDB to
 * load it into the account store, and finally has the embedded cost-report control download its
 * data. The shared status field drives cancellation: the owner sets Status to CANCELDOWNLOAD, and
 * the worker checks it between steps and stops at the next check. Every failure path goes through
 * SetCancleDownLoadMsg, which logs the result, shows an error and raises Finished once.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Net;
using System.Threading;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using NorraTor.Function;
using NorraTor.DataController;
using NorraTor.DataController.AccData;
using NorraTor.Interface;
using JalviNor.Common;
using NorraTor.Common;
using ICSharpCode.SharpZipLib.GZip;
using NorraTor.RENTETIX;
using NorraTor.Controls;
using JalviNor.Entity;
using Localization;
using NorraTor.Login;
using JalviNor.Dao;
namespace JalviNor.Views.Controls
{
    public partial class AccountDownloadControl : UserControl
    {
        /// <summary>
        /// Local folder for downloaded account files, set in DownLoadAccount and later passed to
        /// the database import.
        /// </summary>
        private string filepath = null;
        private string accName = null;
        /// <summary>
        /// Overwritten at the start of each download and used both in the file name and as the
        /// import date, so both refer to the same moment.
        /// </summary>
        private DateTime downLoadDate = DateTime.Now;
        /// <summary>
        /// Read and written by the worker thread and by the owner through Status, and checked by
        /// IsUserCancel at each stage.
        /// </summary>
        DownLoadStatus status = DownLoadStatus.NOTBEGINING;
        /// <summary>
        /// Filled by DownLoadAccFromMedia through a ref argument; only the first entry is
        /// downloaded.
        /// </summary>
        string[] urls = null;
        Thread workThread = null;
        Thread saveDataThread = null; //保存数据线程
        public AccountDownloadControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 账户名
        /// </summary>
        public string AccName
        {
            get
            {
                return accName;
            }
            set
            {
                accName = value;
            }
        }

        /// <summary>
        /// 阶段下载安装状态(是否已完成，是否已取消，等)
        /// </summary>
        public DownLoadStatus Status
        {
            get
            {
                return status;
            }
            set
            {
                status = value;
            }
        }

        /// <summary>
        /// The setter also shows or hides the cost-report row, so turning it off hides that part of
        /// the control.
        /// </summary>
        public bool IsNeedDownloadCostReport
        {
            get
            {
                return this.costReportDownloadControl.IsNeedDownloadCostReport;
            }
            set
            {
                this.costReportDownloadControl.Visible = value;
                this.costReportDownloadControl.IsNeedDownloadCostReport = value;
            }
        }

        /// <summary>
        /// Passed straight to the embedded cost-report control, which keeps the value.
        /// </summary>
        public DateTime StartDate
        {
            get
            {
                return this.costReportDownloadControl.StartDate;
            }
            set
            {
                this.costReportDownloadControl.StartDate = value;
            }
        }

        public DateTime EndDate
        {
            get
            {
                return this.costReportDownloadControl.EndDate;
            }
            set
            {
                this.costReportDownloadControl.EndDate = value;
            }
        }

        #region Finished 事件
        /// <summary>
        /// Raised on the worker thread after completion or after a cancel or failure, so handlers
        /// that touch UI must marshal to the UI thread themselves.
        /// </summary>
        public event FinishedEventHandler Finished; //下载完成事件
        #endregion Finished 事件

        /// <summary>
        /// Each call starts a new worker thread running GetURL; nothing here stops a second call
        /// while one is running.
        /// </summary>
        public void Init()
        {
            workThread = new Thread(GetURL);
            workThread.Start();
        }

        #region BeforeSaveToDB 事件 -- 保存账户结构前，清除搜索队列里未处理完的sql语句，保证存到SQLite数据库中的结构和用户下载的结构是一致的

        /// <summary>
        /// Raised on the worker thread just before the account store is cleared, so handlers can
        /// finish pending work against the old data first.
        /// </summary>
        public event FinishedEventHandler BeforeSaveToDB; //保存前事件
        #endregion BeforeSaveToDB 事件

        /// <summary>
        /// Aborts saveDataThread if it has been set; any exception from the abort is logged, not
        /// rethrown.
        /// </summary>
        public void AbortWorkingThread()
        {
            try
            {
                if (saveDataThread != null)
                {
                    saveDataThread.Abort();
                }
            }
            catch (Exception e)
            {
                CLLog.Error(e.Message, e);
            }
        }
        private bool IsUserCancel()
        {
            return status == DownLoadStatus.CANCELDOWNLOAD;
        }

        /// <summary>
        /// Progress adds up: PerformStep advances the bar by step each call, so from the designer's
        /// start value of 10 the steps of 20, 30 and 40 reach 100. Brings the progress panel over
        /// the status panel, since both sit at the same spot.
        /// </summary>
        public void SetStatusProgress(int step)
        {
            try
            {
                if (this.pnlStatusProgress.InvokeRequired)
                {
                    this.Invoke(new Action<int>(SetStatusProgress), new object[] { step });
                }
                else
                {
                    this.pnlStatusProgress.BringToFront();
                    this.prgDownStatus.Properties.Step = step;
                    this.prgDownStatus.PerformStep();
                }
            }
            catch (Exception e)
            {
                CLLog.Error(e.Message, e);
            }
        }
        /// <summary>
        /// Marshals to the UI thread when needed. The image name is both the imageList key and the
        /// switch for red text: only the error image turns the label red.
        /// </summary>
        private void SetStatusInfo(string info, string picName)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action<string, string>(SetStatusInfo), new object[] { info, picName });
            }
            else
            {
                if (picName.ToLower() == "downloaderror.png")
                {
                    this.lblStatusInfo.ForeColor = System.Drawing.Color.Red;
                }
                else
                {
                    this.lblStatusInfo.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
                }
                this.pnlStatusPic.BringToFront();
                this.lblStatusInfo.Text = info;
                // Refresh forces a repaint now instead of waiting for the message loop.
                this.lblStatusInfo.Refresh();
                this.picStatusDownLoadInfo.Image = this.imageList.Images[picName];
                this.picStatusDownLoadInfo.Refresh();
            }
        }

        /// <summary>
        /// Shows both this control's progress bar and the cost-report progress bar before work
        /// starts.
        /// </summary>
        private void ProgressBring2Front()
        {
            if (this.pnlStatusProgress.InvokeRequired)
            {
                this.Invoke(new Action(ProgressBring2Front));
            }
            else
            {
                this.pnlStatusProgress.BringToFront();
                this.costReportDownloadControl.ProgressBring2Front();
            }
        }
        /// <summary>
        /// Worker-thread entry point. Each IsUserCancel check is also how a failure inside
        /// DownLoadAccount stops the chain, because SetStatus switches status to CANCELDOWNLOAD; in
        /// that case the cost report is skipped and Finished is not raised a second time.
        /// </summary>
        private void GetURL()
        {
            try
            {
                status = DownLoadStatus.DOWNLOADING;
                string errMsg = null;
                ProgressBring2Front();
                // Connectivity is checked first so an offline machine gets the connection error
                // without calling the account data layer.
                if (isNetworkConnection())
                {
                    if (IsUserCancel())
                    {
                        return;
                    }
                    downLoadDate = DateTime.Now;
                    if (DownLoadAccFromMedia(ref urls, ref errMsg, accName, downLoadDate))
                    {
                        if (IsUserCancel())
                        {
                            return;
                        }
                        this.SetStatusProgress(20);
                        DownLoadAccount();
                        if (IsUserCancel())
                        {
                            return;
                        }
                        // Status changes around the cost-report call so the owner can tell which
                        // stage is running; COMPLETE is set only after that call returns.
                        status = DownLoadStatus.COSTREPORTDOWNLOADING;
                        this.costReportDownloadControl.DownloadCostReportData();
                        status = DownLoadStatus.COMPLETE;
                        if (Finished != null)
                        {
                            Finished();
                        }
                    }
                    else
                    {
                        // Keeps the text before the first CR or LF and removes the account name
                        // from it, then prefixes the failure text.
                        string[] errMsgs = errMsg.Split("\r\n".ToCharArray());
                        errMsg = "下载失败！" + errMsgs[0].Replace(accName, "");
                        SetCancleDownLoadMsg(errMsg, "DownLoadError.png");
                        CLLog.Info("errMsg " + errMsg);
                    }
                }
                else
                {
                    errMsg = "下载失败！无法连接360服务器。";
                    SetCancleDownLoadMsg(errMsg, "DownLoadError.png");
                }
            }
            catch (Exception e)
            {
                CLLog.Error(e.Message, e);
                SetCancleDownLoadMsg("下载失败！无法连接360服务器。", "DownLoadError.png");
            }

        }

        /// <summary>
        /// Prepares the local folder, removes old files for this account, downloads the first URL
        /// and imports it. A download failure reports an error and skips the import.
        /// </summary>
        private void DownLoadAccount()
        {
            try
            {
                string[] files = null;
                string filename = null;
                string url = null;

                filepath = UserInfoHelper.GetInstance().Custom.AppInfo.DataPath + @"\BatchData\local\";
                if (!Directory.Exists(filepath))
                {
                    // The path without the trailing backslash is checked again and created if
                    // missing, so GetFiles below has a folder to list.
                    if (!Directory.Exists(UserInfoHelper.GetInstance().Custom.AppInfo.DataPath + @"\BatchData\local"))
                    {
                        Directory.CreateDirectory(UserInfoHelper.GetInstance().Custom.AppInfo.DataPath + @"\BatchData\local");
                    }
                }
                files = Directory.GetFiles(filepath);
                foreach (string file in files)
                {
                    if (IsUserCancel())
                    {
                        return;
                    }
                    // GetFiles returns full paths, so the prefix check includes the folder; only
                    // files starting with this account's prefix are deleted, and other accounts'
                    // files are left alone.
                    if (file.StartsWith(filepath + accName + "_Qihoo"))
                    {
                        File.Delete(file);
                    }
                }
                if (IsUserCancel())
                {
                    return;
                }
                url = urls[0];
                // The 14-digit timestamp from downLoadDate gives each run a distinct file name for
                // the same account.
                filename = filepath + accName + "_Qihoo_" + downLoadDate.ToString("yyyyMMddHHmmss") + ".csv";
                // 30 is the progress step added once the file has been written.
                if (!DownLoadFile(url, filename, 30))
                {
                    SetCancleDownLoadMsg("下载失败！无法连接360服务器。", "DownLoadError.png");
                    return;
                }
                if (IsUserCancel())
                {
                    return;
                }
                SaveDataToDB();
            }
            catch (Exception e)
            {
                CLLog.Error(e.Message, e);
                SetCancleDownLoadMsg("下载失败！无法连接360服务器。", "DownLoadError.png");
            }

        }
        /// <summary>
        /// Copies the HTTP response body to filename in 1024-byte chunks and returns false on any
        /// exception. On cancel it closes the streams and returns true; the caller's next
        /// IsUserCancel check then stops the flow.
        /// </summary>
        private bool DownLoadFile(string URL, string filename, int progress)
        {
            bool flag = true;
            Stream so = null;
            Stream st = null;
            HttpWebRequest Myrq = null;
            HttpWebResponse myrp = null;
            try
            {
                Myrq = (HttpWebRequest)HttpWebRequest.Create(URL);
                myrp = (HttpWebResponse)Myrq.GetResponse();
                so = myrp.GetResponseStream();
                st = new FileStream(filename, FileMode.Create);
                byte[] by = new byte[1024];
                int osize = so.Read(by, 0, by.Length);
                while (osize > 0)
                {
                    if (IsUserCancel())
                    {
                        st.Close();
                        so.Close();
                        myrp.Close();
                        Myrq.Abort();
                        return true;
                    }
                    st.Write(by, 0, osize);
                    osize = so.Read(by, 0, by.Length);
                }
                // Progress is added only after the whole body has been copied, not per chunk.
                this.SetStatusProgress(progress);
                flag = true;
            }
            catch (Exception e)
            {
                CLLog.Error(e.Message, e);
                flag = false;
            }
            finally
            {
                if (st != null)
                {
                    st.Close();
                }
                if (so != null)
                {
                    so.Close();
                }
                if (myrp != null)
                {
                    myrp.Close();
                }
                if (Myrq != null)
                {
                    Myrq.Abort();
                }
            }

            return flag;
        }

        /// <summary>
        /// Decompresses a gzip file to a path where each ".gz" is replaced by ".txt". Reading stops
        /// when a read returns no bytes or fewer than 2048 bytes; errors go through the usual
        /// failure message.
        /// </summary>
        private void unZipFile(string pathAndFileName)
        {
            GZipInputStream gzi = null;
            FileStream fs = null;
            try
            {
                string NewFile = pathAndFileName.Replace(".gz", ".txt");
                gzi = new GZipInputStream(File.OpenRead(pathAndFileName));
                fs = File.Create(NewFile);
                int size = 2048;
                byte[] writeData = new byte[2048];
                while (true)
                {
                    size = gzi.Read(writeData, 0, writeData.Length);
                    if (size > 0)
                    {
                        fs.Write(writeData, 0, size);
                    }
                    else
                    {
                        break;
                    }
                    if (size < 2048)
                    {
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
                SetCancleDownLoadMsg("下载失败！无法连接360服务器。", "DownLoadError.png");
            }
            finally
            {
                if (fs != null)
                {
                    fs.Close();
                    fs = null;
                }
                if (gzi != null)
                {
                    gzi.Close();
                    gzi = null;
                }
            }
        }
        /// <summary>
        /// Imports the downloaded file into the account store. Cancel is checked before the store
        /// is touched and again after it has been cleared, so a cancel in between leaves the
        /// account's rows removed; SetCancleDownLoadMsg deals with that case while status is
        /// DATATODB.
        /// </summary>
        private void SaveDataToDB()
        {
            if (IsUserCancel())
            {
                return;
            }
            try
            {
                if (IsUserCancel())
                {
                    return;
                }
                if (BeforeSaveToDB != null)
                {
                    BeforeSaveToDB();
                }
                #region 存储数据库
                // DATATODB tells SetCancleDownLoadMsg that the store is partly changed and that it
                // must remove this account's rows again on failure.
                status = DownLoadStatus.DATATODB;
                AccTreeData.ResetAccData();
                AccTreeData.DeleteAccnameAllRowsData(accName);
                AccTreeData.AccountTreeData[accName].ClearCache();
                System.Threading.Thread.Sleep(100);
                if (IsUserCancel())
                {
                    return;
                }
                // Imports from the folder using downLoadDate, the same value that was put into the
                // file name.
                AccTreeData.AccountTreeData[accName].PlanDataToDataBase(downLoadDate, accName, filepath);
                AccTreeData.DelDataToDic();

                //清除加载到内存中的账户结构数据
                AccTreeData.AccountTreeData[accName].ClearCache();

                // Last progress step, 40; the bar then reads 100.
                SetStatusProgress(40);
                System.Threading.Thread.Sleep(100);
                //logreport简易版
                #region
                SaveDownloadAccountResultInfo(0, null);
                #endregion
                SetStatusInfo("已完成", "DownLoadComplete.png");
                #endregion 存储数据库
            }
            catch (Exception e)
            {
                CLLog.Error(e.Message, e);
                SetCancleDownLoadMsg("下载失败！无法连接360服务器。", "DownLoadError.png");
            }
        }
        /// <summary>
        /// Builds an account data object from the factory and has it fill urls and errMsg through
        /// ref arguments; the return value tells GetURL which of the two to use.
        /// </summary>
        private bool DownLoadAccFromMedia(ref string[] urls, ref string errMsg, string accName, DateTime downDate)
        {
            IAccountTreeData ad = AccDataFactory.GetInstance().CreateAccountTreeData(10);
            ad.AccName = accName;
            ad.SE = 10;
            return ad.DownLoad(ref urls, ref errMsg, accName, downDate);
        }
        /// <summary>
        /// True only when a GET to the fixed external URL returns 200; any exception, including the
        /// one GetResponse throws for an error status, gives false.
        /// </summary>
        private bool isNetworkConnection()
        {
            bool flag = false;
            try
            {
                HttpWebRequest Myrq = (HttpWebRequest)HttpWebRequest.Create("http://www.baidu.com");
                HttpWebResponse myrp = (HttpWebResponse)Myrq.GetResponse();
                if (myrp.StatusCode == HttpStatusCode.OK)
                {
                    flag = true;
                }
                Myrq.Abort();
                myrp.Close();
            }
            catch (Exception)
            {
                flag = false;
            }
            return flag;
        }

        /// <summary>
        /// Does nothing once status is CANCELDOWNLOAD or COMPLETE, so a second failure report on
        /// the same run neither logs again nor raises Finished twice. The error image name selects
        /// result code 1 with the message; any other image logs code 2.
        /// </summary>
        public void SetCancleDownLoadMsg(string msg, string picName)
        {

            if (status != DownLoadStatus.CANCELDOWNLOAD && status != DownLoadStatus.COMPLETE)
            {
                //logreport简易版
                #region
                if (picName.ToLower() == "downloaderror.png")
                {
                    SaveDownloadAccountResultInfo(1, msg);
                }
                else
                {
                    SaveDownloadAccountResultInfo(2, null);
                }
                #endregion
                // During the database stage the account's rows are deleted again after the status
                // is shown, so no partial import is left behind.
                if (status == DownLoadStatus.DATATODB)
                {
                    SetStatus(msg, picName);
                    AbortWorkingThread();
                    AccTreeData.ResetAccData();
                    AccTreeData.DeleteAccnameAllRowsData(accName);
                    AccTreeData.DelDataToDic();
                }
                else
                {
                    SetStatus(msg, picName);
                }

            }
        }
        /// <summary>
        /// Shows the message, marks the cost-report row as cancelled with the same image, then sets
        /// CANCELDOWNLOAD before raising Finished, so handlers already see the final status.
        /// </summary>
        private void SetStatus(string msg, string picName)
        {
            SetStatusInfo(msg, picName);
            this.costReportDownloadControl.SetCostInfo("已取消", picName);
            status = DownLoadStatus.CANCELDOWNLOAD;
            if (Finished != null)
            {
                Finished();
            }
        }

        /// <summary>
        /// 结构下载日志
        /// </summary>
        /// <param name="status">下载完成状态</param>
        /// <param name="msg">具体信息</param>
        private void SaveDownloadAccountResultInfo(int status, string msg)
        {
            // Writes one log record for the current account with the current time, result code and
            // optional message.
            DownLoadaccInfo info = new DownLoadaccInfo();
            info.Accid = GlobalSetting.GetInstance().QihooAccount.Accid;
            info.DownLoadTime = System.DateTime.Now;
            info.Status = status;
            info.Msg = msg;
            DownLoadAccountDaoUtil.GetInstance().AddDownloadAccountResultInfo(new List<DownLoadaccInfo>() { info });
        }
    }
}
