/*
 * Downloads an account's report as a gzip file from the first entry in urls, saves it under
 * filepath with a timestamped name, then decompresses it to a .csv file beside it. DownLoadAccount
 * runs the steps in order: prepare the local environment, delete earlier files for the same
 * account, download, then unzip. Cancellation is checked between steps, and progress is set to 20
 * and then 30. Errors are logged and reported through SetCancleDownLoadMsg, and DownLoadFinish is
 * called only after the unzip completes without cancellation.
 */
using System;
using System.IO;
using System.Net;
using NorraTor.Common;
using NorraTor.Function;
using Newtonsoft.Json;
using ICSharpCode.SharpZipLib.GZip;


namespace TeltaLix.Editor
{
    /// <summary>
    /// 【360下载账户的Controller】
    /// 依据URL下载相关信息
    /// </summary>
    public class QihooAccDownLoadController: BaseAccDownLoadController
    {
        public QihooAccDownLoadController()
        {
            mediaName = "360";
        }

        protected override void DownLoadAccount()
        {
            try
            {
                ConstructLocalEnvironment();

                if (IsUserCancel()) return;
                //删除相同账户的本地文件
                foreach (string oldFile in Directory.GetFiles(filepath))
                {
                    // The prefix match removes both the old .gz and .csv files of this account.
                    // filepath is joined without a separator, so it must already end with one,
                    // here and when the file name is built below.
                    if (oldFile.StartsWith(filepath + _accInfo.Accname + "_Qihoo"))
                    {
                        File.Delete(oldFile);
                    }
                }
                SetProgress(20);

                if (IsUserCancel()) return;

                //开始下载整账户文件
                string url = urls[0];
                // For account "abc" this gives "abc_Qihoo_" plus a fourteen-digit timestamp and
                // ".gz". unZipFile derives the .csv name from this path.
                string fullFilePath = filepath + _accInfo.Accname + "_Qihoo_" + downLoadDate.ToString("yyyyMMddHHmmss") + ".gz";
                // A false result stops here, so no unzip is attempted.
                if (!DownLoadFile(url, fullFilePath))
                {
                    SetCancleDownLoadMsg("下载失败！无法连接360服务器。", "DownLoadError.png");
                    return;
                }

                SetProgress(30);
                // unZipFile reports its own errors and calls DownLoadFinish itself.
                unZipFile(fullFilePath);
            }
            catch (Exception ex)
            {
                // Any exception from the steps above, including listing or deleting files, ends
                // with the same failure message.
                CLLog.Error(ex.Message, ex);
                SetCancleDownLoadMsg("下载失败！无法连接360服务器。", "DownLoadError.png");
            }
        }

        private bool DownLoadFile(string reportUrl, string fullFilePath)
        {
            // Stays false unless at least one byte arrives, so an empty body returns false even
            // though an empty file has already been created.
            bool success = false;

            if (!string.IsNullOrEmpty(reportUrl) && !string.IsNullOrEmpty(fullFilePath))
            {
                try
                {
                    HttpWebRequest webRequest = (HttpWebRequest)WebRequest.Create(reportUrl);
                    webRequest.Timeout = 999999;
                    // The response bytes are saved exactly as received and are not decompressed
                    // here.
                    webRequest.Headers.Add(HttpRequestHeader.AcceptEncoding, "gzip,deflate");
                    using (HttpWebResponse webResponse = (HttpWebResponse)webRequest.GetResponse())
                    {
                        using (Stream webStream = webResponse.GetResponseStream())
                        {
                            using (BinaryReader reader = new BinaryReader(webStream))
                            {
                                using (BinaryWriter writer = new BinaryWriter(new FileStream(fullFilePath, FileMode.Create)))
                                {
                                    byte[] buf;
                                    // ReadBytes returns a short chunk only at the end of the
                                    // stream. A 120K body is read as 50K, 50K and 20K, and the
                                    // short chunk ends the loop after it is written.
                                    do
                                    {
                                        buf = reader.ReadBytes(50 * 1024); //每次读取50K的数据
                                        if (buf != null && buf.Length > 0)
                                        {
                                            //只要读到数据，则认为下载成功
                                            success = true;
                                        }

                                        writer.Write(buf);
                                    }
                                    while (buf.Length == (50 * 1024));

                                    writer.Close();
                                }
                                reader.Close();
                            }
                            webStream.Close();
                        }
                        webResponse.Close();
                    }

                    if (!success)
                    {
                        CLLog.Info("下载整账户文件失败,URL=" + reportUrl);
                    }
                }
                catch (IOException ex)
                {
                    // Both handlers log the URL and return false, so the caller shows its failure
                    // message.
                    success = false;
                    CLLog.Error(ex.Message + ",URL=" + reportUrl, ex);
                }
                catch (Exception ex)
                {
                    success = false;
                    CLLog.Error(ex.Message + ",URL=" + reportUrl, ex);
                }
            }

            return success;
        }

        private void unZipFile(string pathAndFileName)
        {
            GZipInputStream myGZipInputStream = null;
            FileStream myFileStream = null;
            
            try
            {
                // Turns the ".gz" in the path into ".csv" to name the output file.
                string unziptheFilename = pathAndFileName.Replace(".gz", ".csv");
                myGZipInputStream = new GZipInputStream(File.OpenRead(pathAndFileName));
                myFileStream = File.Create(unziptheFilename);


                int size = 50 * 1024;
                byte[] data = new byte[1024 * 50]; //每次解压50KB
                // Each chunk is written, and the loop stops when Read returns 0 or fewer than
                // 51200 bytes. For example, reads of 51200, 51200 and 3000 bytes write all three
                // and then stop.
                while (true)
                {
                    size = myGZipInputStream.Read(data, 0, data.Length);
                    if (size > 0)
                    {
                        myFileStream.Write(data, 0, size);
                    }
                    else
                    {
                        break;
                    }

                    if (size < (50 * 1024))
                    {
                        break;
                    }
                }

                // A cancel here skips DownLoadFinish, but the finally block still closes both
                // streams.
                if (IsUserCancel()) return;
                //下载完成
                DownLoadFinish();
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
                SetCancleDownLoadMsg("下载失败！无法连接360服务器。", "DownLoadError.png");
            }
            finally
            {
                //释放资源
                if (myFileStream != null)
                {
                    // Runs on success, error or early return, so neither file handle stays open.
                    myFileStream.Close();
                    myFileStream = null;
                }
                if (myGZipInputStream != null)
                {
                    myGZipInputStream.Close();
                    myGZipInputStream = null;
                }
            }
        }
    }
}
