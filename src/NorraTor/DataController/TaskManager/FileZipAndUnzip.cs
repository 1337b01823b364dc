/*
 * Moves task files between the local data folder and a remote file server as zip archives.
 * Outgoing data is written as XML or JSON text and zipped by zipFile, which deletes the source
 * file. uploadFile then posts the zip, deletes it and returns the server's reply, which callers
 * keep as the file's URL. Incoming archives are fetched with WebClient and extracted by unZipFile
 * or unZipFIle. Both first check with EnsureEntriesInsideDirectory that no entry lands outside the
 * target folder. Local paths are built from the current user's data path and customer id, read
 * through UserInfoHelper.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Net;
using Ionic.Zip;
using NorraTor.Entity.TaskManager;
using NorraTor.Function;
using NorraTor.Common;
using System.Web;
using System.Windows.Forms;
using NorraTor.DDL;
using NorraTor.Controls;

namespace NorraTor.DataController.TaskManager
{
    public class FileZipAndUnzip
    {
        #region 投放定时任务

        /// <summary>
        /// Shared by all instances and filled lazily from DataReader.GetInputFileUrl; uploadFile
        /// reassigns it on each call.
        /// </summary>
        private static string uploadFileServerURL = null;

        /// <summary>
        /// 获取文件上传的服务器地址
        /// </summary>
        public static string GetUploadFileServerURL()
        {
            // The lookup runs once per process; if it returns null, the next call asks DataReader
            // again.
            if (uploadFileServerURL == null)
            {
                NorraTor.DDL.DataReader inputFilereader = new NorraTor.DDL.DataReader();
                uploadFileServerURL = inputFilereader.GetInputFileUrl();
            }

            return uploadFileServerURL;
        }

        public static AGTask DownLoadUrlToTaskScope(string webUrl, int appid, int groupid)
        {
            FileZipAndUnzip fileZU = new FileZipAndUnzip();

            // downloadFromFileServer returns the path of the extracted file, and that path is what
            // TaskConfigWithXml receives.
            string xmlToText = fileZU.downloadFromFileServer(webUrl);
           
            AGTask agTask = TaskConfigWithXml.GetAGReportFromXml(xmlToText);

            return agTask;
        }

        public static GarraViaTask DownLoadUrlToRankXml(string webUrl, int appid, int groupid)
        {
            FileZipAndUnzip fileZU = new FileZipAndUnzip();

            string xmlToText = fileZU.downloadFromFileServer(webUrl);

            GarraViaTask rankTask = TaskConfigWithXml.GetGarraViaTaskFromXml(xmlToText);

            return rankTask;
        }

        private void CreateDir()
        {
            if (!Directory.Exists(UserInfoHelper.GetInstance().Custom.AppInfo.DataPath + "\\task"))
                Directory.CreateDirectory(UserInfoHelper.GetInstance().Custom.AppInfo.DataPath + "\\task");

            if (!Directory.Exists(UserInfoHelper.GetInstance().Custom.AppInfo.DataPath + "\\task\\upload"))
                Directory.CreateDirectory(UserInfoHelper.GetInstance().Custom.AppInfo.DataPath + "\\task\\upload");
        }

        /// <summary>
        /// Writes the budget task as gb2312 JSON text, zips it and uploads the zip with the fixed
        /// values 2 and 68 as appid and groupid, then returns the server's reply. zipFile deletes
        /// the text file and uploadFile deletes the zip.
        /// </summary>
        public string UploadInputFile(BudgetTaskInfo task)
        {
            string retFileUrl = String.Empty;
            CreateDir();
            string taskJson = Newtonsoft.Json.JsonConvert.SerializeObject(task);

            // The timestamp only goes down to the second. Two calls for the same Cid within one
            // second therefore get the same name, and FileMode.Create below overwrites the earlier
            // file.
            string fileName=task.Cid + "_updatebudget"+DateTime.Now.ToString("yyyyMMdd_HHmmss")+".txt";
            
		  	// This path is under the data path, in the same folder that CreateDir makes.
		  	string fullFileName = UserInfoHelper.GetInstance().Custom.AppInfo.DataPath +"\\task\\upload\\" + fileName;

            #region write to file
            using (FileStream fs = new FileStream(fullFileName, FileMode.Create))
            {
                using (StreamWriter sw = new StreamWriter(fs, Encoding.GetEncoding("gb2312")))
                {
                    sw.Write(taskJson);
                }
            }
            #endregion

            FileZipAndUnzip fileZU = new FileZipAndUnzip();
            string zipFileName = fileZU.zipFile(fullFileName);
            retFileUrl = fileZU.uploadFile(zipFileName, 2, 68);

            return retFileUrl;
        }

        /// <summary>
        /// Sets the scope on the task first. Only when checkForm is true does it save the task as
        /// XML, zip and upload it, and store the reply in ScopeUrl. The empty-scope check runs
        /// after the upload, so ScopeUrl is set even when false is returned. With checkForm false,
        /// nothing is written and false is returned.
        /// </summary>
        public bool XmlToZipAndWeb(AGTask task, bool checkForm, List<AGTaskScope> getTaskScopeFromText)
        {
            bool CheckValidation = true;

            task.TaskScope = getTaskScopeFromText;
            if (checkForm)
            {
                FileZipAndUnzip zu = new FileZipAndUnzip();
                string xmlFileName = task.Cid + "_AutoSetPauseStatusTask" + DateTime.Now.ToString("yyyyMMdd_HHmmss") + ".xml";

                string filename = TaskConfigWithXml.SaveAGTaskToXml(task, xmlFileName);

                string zipFileName = zu.zipFile(filename);

                task.ScopeUrl = zu.uploadFile(zipFileName, task.AppId, (int)task.TaskType);

                if (task.TaskScope.Count == 0)
                {
                    InfoBox.Show("执行范围不合法！");
                    CheckValidation = false;
                }
            }
            else
            {
                CheckValidation = false;
            }

            return CheckValidation;
        }

        public bool XmlToZipAndWeb(AGTask task, GarraViaTask rankTask, bool checkValidation)
        {
            bool CheckValidation = true;

            FileZipAndUnzip zu = new FileZipAndUnzip();
            string xmlFileName = task.Cid + "_RankMonitorTask" + DateTime.Now.ToString("yyyyMMdd_HHmmss") + ".xml";

            if (checkValidation)
            {
                // Copied into rankTask so that the saved XML carries the task's name and e-mail
                // settings.
                rankTask.EmailAddress = task.EmailAddress;
                rankTask.SendEmail = task.SendEmail;
                rankTask.TaskName = task.TaskName;

                string filename = TaskConfigWithXml.SaveRankMonitorToXml(rankTask, xmlFileName);

                string zipFileName = zu.zipFile(filename);

                task.ScopeUrl = zu.uploadFile(zipFileName, task.AppId, (int)task.TaskType);
            }
            else
            {
                CheckValidation = false;
            }

            return CheckValidation;
        }

        /// <summary>
        /// Downloads serverFileUrl as &lt;name&gt;.zip next to localFilePath, then unZipFIle
        /// renames the archive's first entry to localFilePath. Example: D:\r\out.xlsx is downloaded
        /// as D:\r\out.zip. Errors are logged and rethrown.
        /// </summary>
        public void downloadTaskResultFile(String serverFileUrl, String localFilePath)
        {
            System.Net.WebClient wc = new System.Net.WebClient();
            string localDirectory = Path.GetDirectoryName(localFilePath);
            string localFileNameWithoutExtendFileName = Path.GetFileNameWithoutExtension(localFilePath);
            string zipLocalFileName = localFileNameWithoutExtendFileName + ".zip";
            try
            {
                wc.DownloadFile(serverFileUrl, localDirectory + "\\" + zipLocalFileName);
                unZipFIle(localDirectory + "\\" + zipLocalFileName, localFilePath);
            }
            catch (Exception ex)
            {
                CLLog.Error("下载文件的时候出错！", ex);
                throw ex;
            }
        }

        /// <summary>
        /// 下载文件服务器的二进制文件
        /// </summary>
        /// <param name="serverFileName">服务器所在的文件名</param>
        /// <returns>下载文件后的绝对路径</returns>
        public String downloadFile(string serverFileName,int appid,int taskType)
        {
            System.Net.WebClient wc = new System.Net.WebClient();
            string downloadDirectory = null;
            string downloadFileName = null;
            try
            {
                downloadDirectory = createDownLoadDirectory(UserInfoHelper.GetInstance().Account.CustomerCID);

                // Builds the address from the instance field downloadFileServerURL, not the upload
                // URL. The customer id, appid and taskType go in the query string, and the file is
                // saved under serverFileName in the customer's download folder.
                wc.DownloadFile(downloadFileServerURL + "?cid=" + UserInfoHelper.GetInstance().Account.CustomerCID + "&InOrOut=IN&filename=" 
                    + serverFileName +"&appid="+appid+"&groupid="+taskType, downloadDirectory + "\\" + serverFileName);
                downloadFileName = downloadDirectory + "\\" + serverFileName;//生成的zip文件
                string unZipFileName = unZipFile(downloadFileName);
                downloadFileName = downloadDirectory + "\\" + unZipFileName;//生成的xml文件
            }
            catch (Exception ex)
            {
                CLLog.Error("下载文件的时候出错！", ex);
                throw ex;
            }
            return downloadFileName;
        }

        /// <summary>
        /// 下载文件服务器的二进制文件
        /// </summary>
        /// <param name="serverFilename">服务器文件的URL</param>
        /// <returns>下载文件后的绝对路径</returns>
        public String downloadFromFileServer(string serverFilename)
        {
            System.Net.WebClient wc = new System.Net.WebClient();
            string downloadDirectory = null;
            string downloadFileName = null;
            try
            {
                downloadDirectory = createDownLoadDirectory(UserInfoHelper.GetInstance().Account.CustomerCID);

                // Unlike downloadFile, this takes a full URL, and the archive is always saved
                // under this one fixed name, so any leftover copy is deleted first.
                string zipFileName = downloadDirectory + "\\download.zip";
                if(System.IO.File.Exists(zipFileName)) System.IO.File.Delete(zipFileName);

                wc.DownloadFile(serverFilename, zipFileName);
                string unZipFileName = unZipFile(zipFileName);

                // unZipFile extracts into this same folder, so the folder plus the first entry's
                // name is the extracted file. If unZipFile failed and returned null, the path ends
                // in a separator.
                downloadFileName = downloadDirectory + "\\" + unZipFileName;//生成的xml文件

            }
            catch (Exception ex)
            {
                CLLog.Error("下载文件的时候出错！", ex);
                throw ex;
            }
            return downloadFileName;
        }

        /// <summary>
        /// 创建下载目录
        /// </summary>
        /// <param name="cid">客户的CID</param>
        /// <returns>下载的目录</returns>
        public String createDownLoadDirectory(int cid)
        {
            string downloadDirectory = UserInfoHelper.GetInstance().Custom.AppInfo.DataPath;
            // Example: DataPath C:\data and cid 1001 give C:\data\task\download\1001.
            downloadDirectory += "\\task\\download\\" + cid;
            try
            {
                createDirectory(downloadDirectory);
            }
            catch (Exception ex)
            {
                CLLog.Error("创建目录的时候出错", ex);
                throw ex;
            }
            return downloadDirectory;
        }

        /// <summary>
        /// 创建目录
        /// </summary>
        /// <param name="path">路径</param>
        public void createDirectory(string path)
        {
            try
            {
                // Creates each level in turn. Example: C:\data\task is checked as C:, then
                // C:\data, then C:\data\task. Only backslashes are treated as separators.
                string[] subPaht = path.Split("\\".ToCharArray());
                string newPath = String.Empty;
                for (int i = 0; i < subPaht.Length; ++i)
                {
                    if (i == 0)
                        newPath = subPaht[i];
                    else
                        newPath = newPath + "\\" + subPaht[i];
                    if (!Directory.Exists(newPath))
                        Directory.CreateDirectory(newPath);
                }
            }
            catch (Exception ex)
            {
                CLLog.Error("创建目录的时候出错！", ex);
                throw ex;
            }
        }
        /// <summary>
        /// 解压文件
        /// </summary>
        /// <param name="absoluteFileName">文件的绝对路径(走压缩文件)</param>
        public string unZipFile(string absoluteFileName)
        {
            // Always extracts into the current customer's download folder, wherever the archive
            // itself is.
            string specifiedPath = createDownLoadDirectory(UserInfoHelper.GetInstance().Account.CustomerCID);
            string returnFileName = null;
            try
            {
                ZipFile zipFile = ZipFile.Read(absoluteFileName);
                // Runs before anything is extracted. An entry that would land outside the folder
                // throws, so the catch below leaves nothing extracted and the archive not deleted.
                EnsureEntriesInsideDirectory(zipFile, specifiedPath);
                foreach (string str in zipFile.EntryFileNames)
                {
                    returnFileName = str;
                    break;
                }

                // If a file named like the first entry already exists, extraction is skipped,
                // which keeps the earlier file as it is.
                if (!System.IO.File.Exists(specifiedPath + "\\" + returnFileName))
                    zipFile.ExtractAll(specifiedPath);
                zipFile.Dispose();
                System.IO.File.Delete(absoluteFileName);//删除文件
            }
            catch (System.Exception ex)
            {
                // Failures are logged and not rethrown. The caller gets null, or the first entry's
                // name if the failure came after that name was read.
                CLLog.Error("解压文件的时候出错！", ex);
            }
            return returnFileName;
        }

        /// <summary>
        /// 解压文件
        /// </summary>
        /// <param name="absoluteFileName">文件的绝对路径(走压缩文件)</param>
        public void unZipFIle(string absoluteFileName,string specifiedFileName)
        {
            // Any file already at the target path is deleted first, so the rename below can use
            // that name.
            if (System.IO.File.Exists(specifiedFileName))
            {
                System.IO.File.Delete(specifiedFileName);
            }
            // The archive is extracted next to the target file, not into the customer download
            // folder.
            string specifiedPath = System.IO.Path.GetDirectoryName(specifiedFileName);
            string specifiedFileNameWithoutDirectory = System.IO.Path.GetFileName(specifiedFileName);
            string returnFileName = null;
            try
            {
                ZipFile zipFile = ZipFile.Read(absoluteFileName);
                EnsureEntriesInsideDirectory(zipFile, specifiedPath);
                foreach (string str in zipFile.EntryFileNames)
                {
                    returnFileName = str;
                    break;
                }
                if (!System.IO.File.Exists(specifiedPath + "\\" + returnFileName))
                    zipFile.ExtractAll(specifiedPath);
                zipFile.Dispose();
                System.IO.File.Delete(absoluteFileName);//删除文件
            }
            catch (System.Exception ex)
            {
                CLLog.Error("解压文件的时候出错！", ex);
            }
            // This Move runs outside the try, so if extraction failed, the Move throws even though
            // the catch above only logged the error.
            System.IO.File.Move(specifiedPath + "\\" + returnFileName, specifiedPath + "\\" + specifiedFileNameWithoutDirectory);//确保文件名的正确性
        }

        /// <summary>
        /// Example: target C:\t and entry ..\x.txt resolve to C:\x.txt, which lacks the C:\t\
        /// prefix, so an IOException naming the entry is thrown.
        /// </summary>
        private static void EnsureEntriesInsideDirectory(ZipFile zipFile, string targetDirectory)
        {
            // The trailing separator makes "C:\a" reject entries that resolve into a sibling
            // folder such as "C:\ab". The comparison ignores case, as Windows paths do. The
            // system's separator is used, as GetFullPath writes it (Mono maps "\" to "/").
            string basePath = Path.GetFullPath(targetDirectory).TrimEnd('\\', '/') + Path.DirectorySeparatorChar;
            foreach (ZipEntry entry in zipFile)
            {
                string entryPath = Path.GetFullPath(Path.Combine(basePath, entry.FileName));
                if (!entryPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase))
                    throw new IOException("压缩包条目路径不合法：" + entry.FileName);
            }
        }


        /// <summary>
        /// 上传文件到文件服务器
        /// </summary>
        /// <param name="absoluteFileName">文件的绝对路径(这里上传压缩过的文件)</param>
        public string uploadFile(string absoluteFileName, int appid, int taskType)
        {
            byte[] responseArray = null;
            try
            {
                WebClient wc = new WebClient();
                uploadFileServerURL = GetUploadFileServerURL();
                // The customer id, the fixed IN marker, appid and taskType are appended to the
                // upload URL as query values.
                string address = uploadFileServerURL + "?cid=" + UserInfoHelper.GetInstance().Account.CustomerCID + "&InOrOut=IN&appid=" + appid + "&groupid=" + taskType;
                string fileName = absoluteFileName;
                responseArray = wc.UploadFile(address, absoluteFileName);
                CLLog.Error("address:" + address);
                CLLog.Error("fileName:" + fileName);
                
                // The zip is deleted only after UploadFile returns without an error.
                System.IO.File.Delete(absoluteFileName);//删除文件
            }
            catch (Exception ex)
            {
                CLLog.Error("上传文件的时候出错！", ex);
                throw ex;
            }
            // The response body is decoded as UTF-8, and callers store this text as the uploaded
            // file's URL.
            return System.Text.Encoding.UTF8.GetString(responseArray);
        }
        /// <summary>
        /// 压缩文件
        /// </summary>
        /// <param name="absoluteFileName">文件的绝对路径</param>
        /// <returns>返回值是压缩后的文件的绝对路径(原文件路径+.zip)</returns>
        public string zipFile(String absoluteFileName)
        {
            ZipFile zipFile = new ZipFile(Encoding.Default);
            // Example: C:\a\t.xml becomes C:\a\t.xml.zip, and t.xml is then deleted.
            string newFileName = absoluteFileName + ".zip";
            try
            {
                // The empty directory path puts the entry at the archive root under its bare file
                // name, which is the name the extract methods read back as the first entry.
                zipFile.AddFile(absoluteFileName, "");
                zipFile.Save(newFileName);
                System.IO.File.Delete(absoluteFileName);//删除文件
            }
            catch (Exception ex)
            {
                
                CLLog.Error("打包文件的时候出错！", ex);
                throw ex;
            }
            return newFileName;
        }

        public String fileName = "";
        /// <summary>
        /// Field initializers call UserInfoHelper.GetInstance() every time an instance is built,
        /// including the temporary instances that the methods above create.
        /// </summary>
        private int cid = UserInfoHelper.GetInstance().Account.UserCID;
        /// <summary>
        /// downloadFile appends its query string directly after this trailing slash.
        /// </summary>
        private string downloadFileServerURL = Properties.Settings.Default.TaskFileServerURL + "/";
        #endregion
      
    }
}
