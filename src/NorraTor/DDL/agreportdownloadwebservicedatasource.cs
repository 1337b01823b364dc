/*
 * Fetches report files for an account from a remote report-download web service. The service
 * returns one download URL per report type, through the plan, group, keyword and idea V3 calls.
 * One overload just collects these URLs; the other downloads each file to disk, expands it to a
 * .txt file and deletes the compressed copy. Decompression depends on the search engine code: gzip
 * via SharpZipLib for code 1, the AGZip library otherwise. GetInstance supplies a proxy carrying
 * the current user's credentials in a ReportSoapHeader, and errors are logged rather than thrown.
 */
using System;
using NorraTor.Function;
using NorraTor.DDL.AGReportDownloadWebService;
using System.Configuration;
using System.Net;
using ICSharpCode.SharpZipLib.GZip;
using System.IO;
using System.Net.Mail;
using AGZip;
using NorraTor.Entity;
using NorraTor.Common;

namespace NorraTor.DDL
{
    class AGReportDownloadWebServiceDataSource
    {
        /// <summary>
        /// AG报表下载地址
        /// </summary>
        /// <param name="accid"></param>
        /// <returns></returns>
        public string[] DownLoadAGData(int accid)
        {
            ReportDownloadWebServiceV2 _target;
            string[] urls;

            try
            {
                _target = GetInstance();

                // The array order is fixed as plan, group, keyword, idea. A null proxy or any
                // failing call makes the whole result null rather than a partial array.
                urls = new string[] { 
                                                _target.DownloadPlanV3(UserInfoHelper.GetInstance().Account.UserCID,accid),
                                                _target.DownloadGroupV3(UserInfoHelper.GetInstance().Account.UserCID,accid),
                                                _target.DownloadKeywordV3(UserInfoHelper.GetInstance().Account.UserCID,accid),
                                                _target.DownloadIdeaV3(UserInfoHelper.GetInstance().Account.UserCID, accid),
                                            };
            }
            catch (Exception ex)
            {
                CLLog.Error("执行DownLoadAGData.urls()时发生错误！", ex);
                urls = null;
            }

            return urls;
        }

         /// <summary>
        /// AG报表下载地址
        /// </summary>
        /// <param name="filepath"></param>
        /// <param name="zallaBexInfo"></param>
        /// <param name="downDate"></param>
        public void DownLoadAGData(string filepath, ZallaBexInfo zallaBexInfo, string downDate)
        {
            try
            {
                
                ReportDownloadWebServiceV2 _target = GetInstance();

                // These labels drive the switch below and also become part of each output file
                // name.
                string[] DownTypeArr = new string[] {"计划", "单元", "关键词", "创意" };

                String sUrl = String.Empty;
                string sName = String.Empty;
                String sExtName = String.Empty;
                String sPathName = String.Empty;

                // A failure on any type leaves the loop through the outer catch, so later types
                // are not downloaded in this call.
                foreach (String sDownType in DownTypeArr)
                {
                    sUrl = String.Empty;
                    switch (sDownType)
                    {
                        case "计划":
                            sUrl = _target.DownloadPlanV3(UserInfoHelper.GetInstance().Account.UserCID, zallaBexInfo.Accid);
                            break;
                        case "单元":
                            sUrl = _target.DownloadGroupV3(UserInfoHelper.GetInstance().Account.UserCID, zallaBexInfo.Accid);
                            break;
                        case "关键词":
                            sUrl = _target.DownloadKeywordV3(UserInfoHelper.GetInstance().Account.UserCID, zallaBexInfo.Accid);
                            break;
                        case "创意":
                            sUrl = _target.DownloadIdeaV3(UserInfoHelper.GetInstance().Account.UserCID, zallaBexInfo.Accid);
                            break;
                    }

                    sExtName = String.Empty;
                    //根据搜索引擎不同,文件扩展名不同(搜索引擎编码 1-百度 2-google 3-雅虎)
                    switch (zallaBexInfo.SE)
                    {
                        case (int)SearchEngineType.BaiDu:
                            sExtName = ".gz";
                            break;
                        case (int)SearchEngineType.GoogleCN:
                        case (int)SearchEngineType.Yahoo:
                            sExtName = ".zip";
                            break;
                    }

                    //下载文件的路径
                    sPathName = filepath + UserInfoHelper.GetInstance().Account.AuthHeader.UserID + "_" + zallaBexInfo.Accname + "_" + sDownType + "_" + downDate + sExtName;
                    //下载文件并解压
                    downloadDataByUrl(zallaBexInfo.SE, sUrl, sPathName);
                }
            }
            catch (Exception ex)
            {
                CLLog.Error("执行DownLoadAGData()时发生错误！", ex);
            }


        }

        /// <summary>
        /// 通过url下载文件
        /// </summary>
        /// <param name="se"></param>
        /// <param name="returnUrl"></param>
        /// <param name="pathfilename"></param>
        private void downloadDataByUrl(int se, string returnUrl, string pathfilename)
        {
            // An empty URL for a type skips that type silently, and no file is created.
            if (string.IsNullOrEmpty(returnUrl))
                return;

            // There is no try here, so download and unzip errors propagate to the caller's catch.
            // The compressed file is deleted only after unZipFile returns.
            WebClient client = new WebClient();
            client.DownloadFile(returnUrl, pathfilename);
            unZipFile(se, pathfilename);
            File.Delete(pathfilename);
        }

        /// <summary>
        /// 解压文件
        /// </summary>
        /// <param name="se"></param>
        /// <param name="pathfilename"></param>
        private void unZipFile(int se, string pathfilename)
        {
            // Tests the raw code 1, whereas the extension choice in DownLoadAGData uses the
            // SearchEngineType enum. Every other code goes to the zip path.
            if (se == 1)
            {
                unZipFile_Baidu(pathfilename);
            }
            else
            {
                unZipFile_AG(pathfilename);
            }



        }

        /// <summary>
        /// 解压AG账户文件
        /// </summary>
        /// <param name="pathAndFileName">压缩文件</param>
        private void unZipFile_AG(string pathAndFileName)
        {
  
            // Rebuilds the archive path as directory + "\" + base name + ".zip" and asks AGZip to
            // extract into the same directory under base name + ".txt".
            string path = System.IO.Path.GetDirectoryName(pathAndFileName);
            string filename = System.IO.Path.GetFileNameWithoutExtension(pathAndFileName);
            string zipFile = filename + ".zip";

            AGZip.Zip.UnZipFile(path +"\\"+ zipFile, path, filename + ".txt");
        }

        /// <summary>
        /// 解压百度账户文件
        /// </summary>
        /// <param name="pathAndFileName">压缩文件</param>
        private void unZipFile_Baidu(string pathAndFileName)
        {
            GZipInputStream gzipStream = null;
            FileStream outFileStream = null;

            try
            {
                // The output name swaps .gz for .txt, so u1_acc_x_d1.gz becomes u1_acc_x_d1.txt
                // beside it.
                string outFileName = pathAndFileName.Replace(".gz", ".txt");

                gzipStream = new GZipInputStream(File.OpenRead(pathAndFileName));
                outFileStream = File.Create(outFileName);
                int size = 2048;
                byte[] writeData = new byte[2048];
                // Copies in 2048-byte chunks. A Read returning 0 ends the loop, and a shorter read
                // writes only size bytes.
                while (true)
                {
                    size = gzipStream.Read(writeData, 0, writeData.Length);
                    if (size > 0)
                    {
                        outFileStream.Write(writeData, 0, size);
                    }
                    else
                    {
                        break;
                    }
                }

            }
            catch (Exception ex)
            {
                // Errors are logged, not rethrown, so downloadDataByUrl still deletes the .gz
                // afterwards.
                CLLog.Error("执行UnZipFile_Baidu()时发生错误！", ex);
            }
            finally
            {
                // Closes the output before the input. Both are null-checked because either open
                // may have failed.
                if (outFileStream != null) { outFileStream.Close(); outFileStream = null; }
                if (gzipStream != null) { gzipStream.Close(); gzipStream = null; }
            }

        }


        /// <summary>
        /// 获取AGReportDownload Web Service实例
        /// </summary>
        /// <returns></returns>
        private ReportDownloadWebServiceV2 GetInstance()
        {
            // Returns null when the address setting is empty or missing, or when reading the
            // user's credentials throws. Callers then fail on their first service call and log it.
            ReportDownloadWebServiceV2 webservice = null;
            try
            {
                string addr = ConfigurationSettings.AppSettings["AGReportDownloadWebServiceAddr"].ToString();

                if (!string.IsNullOrEmpty(addr))
                {
                    webservice = new ReportDownloadWebServiceV2();
                    webservice.Url = addr;

                    // All three header fields come from the logged-in account's AuthHeader and
                    // travel with every call made through this proxy.
                    ReportSoapHeader header = new ReportSoapHeader();
                    header.Username = UserInfoHelper.GetInstance().Account.AuthHeader.UserID;
                    header.ProductId = UserInfoHelper.GetInstance().Account.AuthHeader.ProductID;
                    header.Token = UserInfoHelper.GetInstance().Account.AuthHeader.Token;

                    webservice.ReportSoapHeaderValue = header;
                }
                else
                {
                    CLLog.Info("NorraTor.DDL.AGReportDownloadWebService.ReportDownloadWebServiceV2 URL is null.");
                }

                
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }

            return webservice;
        }


    }
}
