/*
 * Downloads a Baidu account's data files from the URLs the base class gathered, unpacks them, and
 * supplies monitor loading for the save stage. DownLoadAccount clears this account's old report
 * files. For each URL it then downloads a .gz file named by user id, account name, level and
 * downLoadDate, and unpacks it beside itself as .txt. DownLoadFile spreads each file's progress
 * weight over the chunks it reads, and DownLoadFinished is raised once the creative file is
 * unpacked. Failures go through SetCancleDownLoadMsg, and the status is polled between steps so a
 * cancel stops the run.
 */
using System;
using System.Windows.Forms;
using NorraTor.Entity;
using NorraTor.Common;
using NorraTor.Interface;
using AGBaseEntity.Entity;
using AGBaseDao.agdata;
using System.IO;
using NorraTor.Function;
using System.Net;
using System.IO.Compression;
using ICSharpCode.SharpZipLib.GZip;
using SEAPICommons.common;
using NorraTor.RENTETIX;
using NorraTor.DataController;

namespace TeltaLix.Editor
{
    public class BaiduAccDownLoadController : BaseAccDownLoadController
    {





        public BaiduAccDownLoadController()
        {
            // Media name used in the base class's connection-failure messages.
            this.mediaName = "百度";
        }



        /// <summary>
        /// The base SaveData calls this after clearing old data and before loading the new files.
        /// An exception from DownMonitor ends in SaveData's cancel path.
        /// </summary>
        protected override void SaveMonitor()
        {
            this.DownMonitor();
        }
        protected override void DownLoadAccount()
        {
            try
            {
                this.ConstructLocalEnvironment();
                if (IsUserCancel()) return;
                // Indexed in step with urls, so urls must list plan, unit, keyword and creative in
                // that order and hold no more than four entries.
                string[] grains = { "计划", "单元", "关键词", "创意" };
                string[] fileNames = Directory.GetFiles(filepath);
                string zipFileName = null;
                string url = null;
                string grain = null;
                int progress = 0;
                foreach (string fileName in fileNames)
                {
                    if (IsUserCancel()) return;
                    // Removes report files left over for this account name, so the folder holds
                    // only this run's files for it.
                    if (NorraTor.Common.Function.IsCurAccNameReportFile(fileName, filepath, _accInfo.Accname))
                    {
                        File.Delete(fileName);
                    }
                }
                if (IsUserCancel()) return;
                //根据地址的个数下载相应的文件.个数一般为4
                //计划，组【单元】，关键词，推广内容
                for (int i = 0; i < urls.Length; i++)
                {
                    if (IsUserCancel()) return;
                    url = urls[i];
                    grain = grains[i];
                    // For example, user id u1 and account acc give u1_acc_计划_ followed by
                    // downLoadDate as yyyyMMddHHmmss and ".gz". SaveData passes the same
                    // downLoadDate and filepath to its loaders.
                    zipFileName = filepath + UserInfoHelper.GetInstance().Account.AuthHeader.UserID + "_" + _accInfo.Accname + "_" + grain + "_" + downLoadDate.ToString("yyyyMMddHHmmss") + ".gz";
                    // Progress weights are 10 each for plan, unit and creative and 15 for
                    // keywords, 45 in all. With GetURL's 5 and SaveData's 10, 10, 18 and 12, the
                    // steps add up to 100.
                    if (grain == "计划" || grain == "单元" || grain == "创意")
                    {
                        progress = 10;
                    }
                    else
                    {
                        progress = 15;
                    }
                    // A failed download stops the loop and reports a connection failure, and the
                    // remaining files are not fetched.
                    if (!this.DownLoadFile(url, zipFileName, progress))
                    {
                        this.SetCancleDownLoadMsg("下载失败！无法连接百度服务器。", "DownLoadError.png");
                        return;
                    }
                    if (IsUserCancel()) return;
                    this.unZipFile_Baidu(zipFileName, grain);
                }
            }
            catch (Exception ex)
            {
                CLLog.Debug("AccountDownloadControl.DownLoadAccount()时发生错误！", ex);
                this.SetCancleDownLoadMsg("下载失败！无法连接百度服务器。", "DownLoadError.png");
            }
        }

        /// <summary>
        /// Gets the media API for this account and throws with the API's error text if none comes
        /// back. It then loads all monitor folders and monitors for the account id.
        /// </summary>
        private void DownMonitor()
        {
            string errorMsg = null;
            AGAPI agAPI = AGAPICache.GetAPIPro(_accInfo.MediaId, _accInfo.Accname.Trim(), ref errorMsg);
            if (agAPI == null)
            {
                throw new Exception(errorMsg);
            }
            MonitorFolderController mfc = new MonitorFolderController(agAPI.clService, this._accInfo.Accid);
            mfc.GetAllFolders();
            mfc.GetAllMonitors();
        }

        /// <summary>
        /// 下载百度账户数据压缩数据
        /// </summary>
        /// <param name="URL"></param>
        /// <param name="filename"></param>
        /// <returns></returns>
        private bool DownLoadFile(string URL, string filename, int progress)
        {
            // Streams the response to filename in 50 KB reads and reports exactly progress units
            // in total. It returns false on any exception and true when finished or cancelled.
            bool rtn = true;
            Stream stream = null;
            Stream fs = null;
            HttpWebRequest httpWebRequest = null;
            HttpWebResponse httpPageResponse = null;
            try
            {
                httpWebRequest = (HttpWebRequest)WebRequest.Create(URL);
                httpPageResponse = (HttpWebResponse)httpWebRequest.GetResponse();
                int bufferSize = 1024 * 50;
                stream = httpPageResponse.GetResponseStream();
                fs = new FileStream(filename, FileMode.Create);
                byte[] data = new byte[bufferSize];
                int retSize = stream.Read(data, 0, data.Length);
                long totalSize = httpPageResponse.ContentLength;
                // The number of chunks is rounded up. For example, 120 KB gives 3 chunks. A
                // ContentLength of -1 (unknown) or 0 gives 0 chunks, and then the whole weight is
                // taken as a single step.
                int partCount = (int)((totalSize / bufferSize) + ((totalSize % bufferSize) > 0 ? 1 : 0));
                int aveProgress = 0;
                int selfProgress = 0;
                // Each chunk reports progress/partCount, with a minimum of 1. For progress 10 and
                // 120 KB, partCount 3 gives 3 per chunk.
                aveProgress = partCount <= 0 ? progress : (progress / partCount == 0 ? 1 : progress / partCount);
                while (retSize > 0)
                {
                    // Returning true on cancel keeps the caller from reporting a connection
                    // failure; the caller's own IsUserCancel check then stops its loop.
                    if (IsUserCancel())
                    {
                        fs.Close();
                        stream.Close();
                        httpPageResponse.Close();
                        httpWebRequest.Abort();
                        return true;
                    }
                    // Caps the running total, because reads can be shorter than the buffer and so
                    // there may be more loop passes than chunks. With 3 per pass the total goes 3,
                    // 6, 9; a fourth pass would exceed 10, so the total is set to 10 and nothing
                    // is reported.
                    if (selfProgress + aveProgress > progress)
                    {
                        selfProgress = progress;
                    }
                    else
                    {
                        selfProgress += aveProgress;
                        this.SetProgress(aveProgress);
                    }
                    fs.Write(data, 0, retSize);
                    retSize = stream.Read(data, 0, data.Length);
                }
                // Reports the remainder so this file's reports sum to progress: after 9 of 10 it
                // sends 1, and after a capped run it sends 0.
                selfProgress = progress - selfProgress;
                this.SetProgress(selfProgress);
                rtn = true;
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
                rtn = false;
            }
            finally
            {
                if (fs != null) fs.Close();
                if (stream != null) stream.Close();
                if (httpPageResponse != null) httpPageResponse.Close();
                if (httpWebRequest != null) httpWebRequest.Abort();
            }
            return rtn;
        }


        /// <summary>
        /// 解压缩百度数据包
        /// </summary>
        /// <param name="pathAndFileName"></param>
        private void unZipFile_Baidu(string pathAndFileName, string grain)
        {
            // Unpacks the .gz into a .txt of the same name in 50 KB blocks. Errors are logged and
            // reported as a failed download.
            GZipInputStream gzi = null;
            FileStream fs = null;
            try
            {
                string oldAbspath = pathAndFileName.Replace(".gz", ".txt");
                gzi = new GZipInputStream(File.OpenRead(pathAndFileName));
                fs = File.Create(oldAbspath);
                int count = 1024 * 50;
                byte[] data = new byte[1024 * 50];
                while (true)
                {
                    count = gzi.Read(data, 0, data.Length);
                    if (count > 0)
                    {
                        fs.Write(data, 0, count);
                    }
                    else
                    {
                        break;
                    }
                    // The loop also ends after any read that returns less than a full buffer.
                    if (count < 1024 * 50)
                    {
                        break;
                    }
                }
                // Creative is the last level in the download order. Unpacking it ends the download
                // stage and raises DownLoadFinished, unless the run was cancelled.
                if (grain == "创意")
                {
                    if (IsUserCancel()) return;
                    this.DownLoadFinish();
                }
            }
            catch (Exception ex)
            {
                CLLog.Error("AccountDownloadControl.UnZipFile_Baidu()时发生错误！", ex);
                this.SetCancleDownLoadMsg("下载失败！无法连接百度服务器。", "DownLoadError.png");
            }
            finally
            {
                // Both streams are closed on every path, including the early return after a
                // cancel.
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
    }
}
