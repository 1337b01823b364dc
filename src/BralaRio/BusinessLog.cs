/*
 * Writes pipe-delimited business log lines through log4net into hourly rolling files and sends
 * finished files to an HTTP upload service. InitLog must run first: it stores the user and process
 * identifiers, builds a dedicated log4net repository and appender, and starts a background thread.
 * LogInfo and Error calls made before that are dropped. The thread tidies the log folder once,
 * then in minute 5 of each hour uploads files from earlier hours through CustomWebClient. A
 * ".upload" copy beside a ".log" file marks that file as sent: the client creates the copy before
 * sending and deletes it when sending fails, and the next startup archives the copies and deletes
 * the matching logs.
 */
using log4net;
using log4net.Appender;
using log4net.Config;
using log4net.Layout;
using log4net.Repository;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Management;

namespace BralaRio
{
    public class BusinessLog
    {
        /// <summary>
        /// Logger from the default log4net repository, used only by the Error methods for the
        /// class's own diagnostics; it stays null until InitLog runs, so those messages are dropped
        /// before then.
        /// </summary>
        private static ILog sysLog;//记录系统级别的日志信息 和log相对应

        /// <summary>
        /// pid, cid, username and productname are set once by InitLog; username and cid also go
        /// into the log file name, and productname into the upload address.
        /// </summary>
        private static int pid;

        private static int cid;

        private static string username;

        private static string productname;

        /// <summary>
        /// Computed once when the class is first used; it is an empty string for any platform or
        /// version the switch in GetOSInfo does not list.
        /// </summary>
        private static string osVersion = GetOSInfo();

        /// <summary>
        /// Ten placeholders joined by "|~|" with the literal ERROR as the third field; the appender
        /// layout prefixes the timestamp, so a line reads
        /// "time|~|Cls|~|Run|~|ERROR|~|os|~|150|~|user|~|7|~|1234|~|E01|~|{...}|~|text".
        /// </summary>
        private static string logInfoFormat = "{0}|~|{1}|~|ERROR|~|{2}|~|{3}|~|{4}|~|{5}|~|{6}|~|{7}|~|{8}|~|{9}";

        /// <summary>
        /// Business logger in the "MyRepository" repository; being null is what marks the class as
        /// not yet initialised.
        /// </summary>
        private static ILog log;

        private static Thread _thread;

        /// <summary>
        /// Only the first call takes effect, because log is non-null afterwards and later arguments
        /// are ignored. This guard also keeps the fixed repository name from being created twice,
        /// which log4net rejects.
        /// </summary>
        public static void InitLog(string pname, string uname, int _cid, int _pid)
        {
            if (log == null)
            {
                pid = _pid;

                cid = _cid;

                username = uname;

                productname = pname;

                sysLog = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

                //文件名中加上GUID、用户名和cid，这样才能分辨是哪个用户
                string filePath = string.Format("businessLogs\\{0}-{1}-{2}-{3}-", pname, GetGUID(), username, cid);

                // The appender adds DatePattern to the file prefix, giving names like
                // "App-<guid>-user-7-" plus "yyyy-MM-dd-HH.log". The 13 characters before ".log"
                // are the hour stamp that CheckIn1Minute reads, and the GUID keeps each run's
                // files apart.
                RollingFileAppender roller = new RollingFileAppender();

                roller.Name = "bizLog";

                roller.File = filePath;

                roller.Encoding = Encoding.UTF8;

                // The quoted '.log' is literal text, and the hour field means a new file starts
                // every hour.
                roller.DatePattern = "yyyy-MM-dd-HH'.log'";

                // Composite mode rolls on both the date pattern and file size, so within one hour
                // up to 20 extra files of about 15000 KB each are kept.
                roller.RollingStyle = RollingFileAppender.RollingMode.Composite;

                roller.Layout = new PatternLayout("%date{yyyy-MM-dd HH:mm:ss}|~|%message%newline");

                roller.MaxSizeRollBackups = 20;
                roller.MaximumFileSize = "15000KB";
                // With StaticLogFileName false, the active file already carries the date-stamped
                // name, so the scanners below see the same name before and after the hour rolls.
                roller.StaticLogFileName = false;

                // log4net applies the appender properties only when ActivateOptions is called, so
                // it must follow the settings above.
                roller.ActivateOptions();

                // Only Error-level events pass, which is why Log writes every business line with
                // log.Error.
                roller.Threshold = log4net.Core.Level.Error;

                ILoggerRepository repository = LogManager.CreateRepository("MyRepository");

                // The appender is attached to the new repository alone, so business lines never
                // reach sysLog's outputs.
                BasicConfigurator.Configure(repository, roller);

                log = LogManager.GetLogger(repository.Name, "bizLog");

                // A background thread does not keep the process alive at exit; the loop in
                // RunLogThread never ends on its own.
                _thread = new Thread(RunLogThread);

                _thread.IsBackground = true;

                _thread.Start();
            }
        }

        #region 运行日志的相关操作

        /// <summary>
        /// Tidies once, then checks every 30 seconds. Because the sleep is 30 seconds, minute 5 of
        /// an hour can be seen once or twice.
        /// </summary>
        private static void RunLogThread()
        {
            DeleteUploadedFile();

            while (true)
            {
                Thread.Sleep(30000);

                CheckIn1Minute();
            }
        }

        private static void DeleteUploadedFile()
        {
            try
            {
                //获取此刻申请运行的应用程序的路径，以便进入外部程序所在的目录
                System.Text.StringBuilder logbasePath = new System.Text.StringBuilder();

                logbasePath.Append(AppDomain.CurrentDomain.SetupInformation.ApplicationBase);

                logbasePath.Append("\\businessLogs");

                string logArrayFile = logbasePath.ToString();

                // Only the top level is listed, so files already moved into "uploaded" are not
                // seen again.
                string[] logArray = Directory.GetFiles(logArrayFile);
                if (null != logArray && logArray.Length > 0)
                {
                    if (!Directory.Exists(logArrayFile + "\\uploaded"))

                        Directory.CreateDirectory(logArrayFile + "\\uploaded");

                    FileInfo logFile = null;

                    List<string> logList = new List<string>();

                    List<string> uploadedList = new List<string>();

                    for (int i = 0; i < logArray.Length; i++)
                    {
                        string tempFile = logArray[i];

                        logFile = new FileInfo(tempFile);

                        if (logFile.Extension == ".log")
                        {
                            logList.Add(tempFile.TrimEnd(".log".ToCharArray()));
                        }
                        else if (logFile.Extension == ".upload")
                        {
                            uploadedList.Add(tempFile.TrimEnd(".upload".ToCharArray()));

                            // The move happens during the scan, after the name is recorded, so the
                            // comparison below still matches the log file.
                            File.Move(tempFile, logArrayFile + "\\uploaded\\" + logFile.Name);
                        }
                    }

                    // Both lists hold full paths in the same folder with the extension trimmed, so
                    // equal entries mean the log was sent.
                    foreach (var item in logList)
                    {
                        if (uploadedList.Contains(item))
                            File.Delete(item + ".log");
                    }
                }
            }
            catch (Exception e)
            {
                Error(e.Message, e);
            }
        }

        /// <summary>
        /// Acts only in minute 5 of the hour and uploads each unsent log whose hour stamp is
        /// earlier than the current hour.
        /// </summary>
        private static void CheckIn1Minute()
        {
            try
            {

                //每次检查业务日志的时间，如果是05，则上传之前的日志信息
                DateTime now = DateTime.Now;

                if (now.Minute == 5)
                {
                    // Holds names of ".upload" copies, without the extension, so a log that
                    // already has a copy is skipped.
                    List<string> uploadList = new List<string>();

                    //格式为 2013-01-17-10   表示第10个小时的中的日志信息
                    string lastLogTimeFormat = now.ToString("yyyy-MM-dd-HH");

                    //获取此刻申请运行的应用程序的路径，以便进入外部程序所在的目录
                    System.Text.StringBuilder logbasePath = new System.Text.StringBuilder();

                    logbasePath.Append(AppDomain.CurrentDomain.SetupInformation.ApplicationBase);

                    logbasePath.Append("\\businessLogs");

                    string logFilePath = logbasePath.ToString();

                    if (Directory.Exists(logFilePath))
                    {
                        string[] logFiles = Directory.GetFiles(logFilePath);

                        if (null != logFiles && logFiles.Length > 0)
                        {
                            FileInfo logFile = null;

                            //先找到已上传的日志信息，把他们存入到上传日志集合中
                            foreach (string file in logFiles)
                            {
                                logFile = new FileInfo(file);

                                if (logFile.Extension == ".upload")
                                {

                                    uploadList.Add(logFile.Name.TrimEnd(".upload".ToCharArray()));
                                }
                            }


                            foreach (string file in logFiles)
                            {
                                logFile = new FileInfo(file);

                                if (logFile.Extension.ToLower() == ".log")
                                {
                                    string logFileName = logFile.Name.TrimEnd(".log".ToCharArray());

                                    // The length check guarantees that the last 13 characters, the
                                    // "yyyy-MM-dd-HH" stamp, exist before Substring reads them.
                                    if (logFileName.Length > (13) && (!uploadList.Contains(logFileName)))
                                    {
                                        // The stamp is fixed-width and zero-padded, so ordinal
                                        // comparison follows time. Example: a file ending in hour
                                        // 09 against a current hour of 10 on the same day compares
                                        // lower and is sent, while the current hour's file is
                                        // equal and is left alone.
                                        string logTimeFormat = logFileName.Substring(logFileName.Length - 13, 13);

                                        //小于当前的小时，昨天的也能过滤掉 如2013-01-18-09 只上传2013-01-18-09之前的日志信息
                                        if (logTimeFormat.CompareTo(lastLogTimeFormat) < 0)
                                        {
                                            Error(String.Format("开始上传【{0}】", logFile.Name));

                                            // Returns before the upload finishes; the ".upload"
                                            // copy is made synchronously inside, so a second pass
                                            // in the same minute finds it.
                                            UploadFileAsynch(logFile);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

            }
            catch (Exception ee)
            {
                Error(ee.Message, ee);
            }
        }


        //挂掉时，把文件上传
        public static void Upload()
        {
            // Unlike CheckIn1Minute, this pass sends every unsent log, including the current
            // hour's file, and waits for each upload in turn.
            List<string> uploadList = new List<string>();

            //获取此刻申请运行的应用程序的路径，以便进入外部程序所在的目录
            System.Text.StringBuilder logbasePath = new System.Text.StringBuilder();

            logbasePath.Append(AppDomain.CurrentDomain.SetupInformation.ApplicationBase);

            logbasePath.Append("\\businessLogs");

            string logFilePath = logbasePath.ToString();

            if (Directory.Exists(logFilePath))
            {
                string[] logFiles = Directory.GetFiles(logFilePath);

                if (null != logFiles && logFiles.Length > 0)
                {
                    FileInfo logFile = null;

                    //先找到已上传的日志信息，把他们存入到上传日志集合中
                    foreach (string file in logFiles)
                    {
                        logFile = new FileInfo(file);

                        if (logFile.Extension == ".upload")
                        {
                            uploadList.Add(logFile.Name.TrimEnd(".upload".ToCharArray()));
                        }
                    }

                    foreach (string file in logFiles)
                    {
                        logFile = new FileInfo(file);

                        if (logFile.Extension.ToLower() == ".log")
                        {
                            string logFileName = logFile.Name.TrimEnd(".log".ToCharArray());

                            // 上传大于13位格式的文件，当然属于已上传文件集合的不用上传
                            if (logFileName.Length > (13) && (!uploadList.Contains(logFileName)))
                            {

                                Error(String.Format("开始上传【{0}】", logFile.Name));

                                UploadFile(logFile);

                                // UploadFile catches and logs its own exceptions and removes the
                                // ".upload" copy on failure, so the copy shows whether it was sent.
                                if (File.Exists(Path.ChangeExtension(logFile.FullName, ".upload")))
                                    Error(String.Format("上传成功【{0}】", logFile.Name));
                            }
                        }
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// 获取操作系统的信息
        /// </summary>
        /// <returns>操作系统信息</returns>
        private static string GetOSInfo()
        {

            //获取操作系统信息
            string osInfo = string.Empty;                                //声明操作系统信息变量

            //在抽象类当前进程环境中获取有关当前操作系统的信息。
            OperatingSystem os = Environment.OSVersion;


            // Maps the platform and version numbers to a display name; any unlisted major or minor
            // version leaves osInfo as the empty string.
            switch (os.Platform)
            {                              //具有系统
                case PlatformID.Win32Windows:                            //硬件平台是处于 Windows 98、Windows 95 或 Windows Me。
                    switch (os.Version.Minor)
                    {
                        case 0:
                            osInfo = "Windows   95";
                            break;
                        case 10:
                            if (os.Version.Revision.ToString() == "2222A ")
                                osInfo = "Windows   98   第二版";
                            else
                                osInfo = "Windows   98";
                            break;
                        case 90:
                            osInfo = "Windows   Me";
                            break;
                    }
                    break;
                case PlatformID.Win32NT:                                 //硬件平台是处于 Windows 的 NT 或 CE 系列产品。
                    switch (os.Version.Major)
                    {
                        case 3:
                            osInfo = "Windows   NT   3.51";
                            break;
                        case 4:
                            osInfo = "Windows   NT   4.0";
                            break;
                        case 5:
                            switch (os.Version.Minor)
                            {
                                case 0:
                                    osInfo = "Windows   2000";
                                    break;
                                case 1:
                                    osInfo = "Windows   XP";
                                    break;
                                case 2:
                                    osInfo = "Windows   2003";
                                    break;
                            }
                            break;
                        case 6:
                            switch (os.Version.Minor)
                            {
                                case 0:
                                    osInfo = "Windows  Vista";
                                    break;
                                case 1:
                                    osInfo = "Windows   7";
                                    break;
                            }
                            break;
                    }
                    break;
            }
            return osInfo;
        }



        /// <summary>
        /// 输出业务日志的信息
        /// </summary>
        /// <param name="className"></param>
        /// <param name="methodName"></param>
        /// <param name="eventCode"></param>
        public static void LogInfo(string className, string methodName, string eventCode)
        {
            // Passes null for the parameters and description, which become empty fields in the
            // line.
            LogInfo(className, methodName, eventCode, null, null);
        }


        /// <summary>
        /// 输出业务日志的信息
        /// </summary>
        /// <param name="className"></param>
        /// <param name="methodName"></param>
        /// <param name="eventCode"></param>
        /// <param name="param">参数列表</param>
        public static void LogInfo(string className, string methodName, string eventCode, Dictionary<string, string> param)
        {
            // Passes a null description, which String.Format writes as an empty field.
            LogInfo(className, methodName, eventCode, param, null);
        }



        /// <summary>
        /// 输出业务日志的信息
        /// </summary>
        /// <param name="className"></param>
        /// <param name="methodName"></param>
        /// <param name="eventCode"></param>
        /// <param name="param">参数列表</param>
        /// <param name="description"></param>
        public static void LogInfo(string className, string methodName, string eventCode, Dictionary<string, string> param, string description)
        {
            // Builds one business line from the caller's fields plus the stored user, process and
            // machine values, then writes it through Log.
            string logInfo = null;

            string paramStr = string.Empty;

            // Entries become "key"="value" pairs joined by commas and wrapped in braces, for
            // example {"a"="1","b"="2"}; a null or empty dictionary leaves the field empty.
            if (param != null)
            {
                foreach (string key in param.Keys)
                {
                    if (string.IsNullOrEmpty(paramStr))

                        paramStr = string.Format("\"{0}\"=\"{1}\"", key, param[key]);
                    else

                        paramStr += string.Format(",\"{0}\"=\"{1}\"", key, param[key]);
                }

                if (!string.IsNullOrEmpty(paramStr))

                    paramStr = "{" + paramStr + "}";

            }

            // GetMemory is sampled each time a line is written, while osVersion was fixed when the
            // class was initialised.
            logInfo = String.Format(logInfoFormat, className, methodName, osVersion, GetMemory(), username, cid, pid, eventCode, paramStr, description);

            Log(logInfo);
        }

        /// <summary>
        /// Drops the message when InitLog has not run yet.
        /// </summary>
        private static void Log(string msg)
        {
            if (log != null)
            {
                log.Error(msg);
            }

        }

        #region 私有方法  

        private static string GetMac()
        {
            string macAddress = "MACADDRESS";    //获取要获取的网络地址类型信息

            //返回有关 Windows 管理规范 (WMI) 对象架构的信息。

            System.Management.ManagementClass mc = new System.Management.ManagementClass("Win32_NetworkAdapterConfiguration");

            System.Management.ManagementObjectCollection col = mc.GetInstances();

            foreach (System.Management.ManagementObject objItem in col)
            {
                if (objItem["IPEnabled"].ToString() == "True")

                    macAddress = objItem["MacAddress"].ToString();     //返回MAC地址
            }

            return macAddress.Replace(":", "");
        }


        /// <summary>
        /// 获取guid
        /// </summary>
        /// <returns></returns>
        private static string GetGUID()
        {
            // Each call returns a new value; InitLog calls it once, so every file from one run
            // shares the same GUID.
            return System.Guid.NewGuid().ToString();
        }

        //进程使用的内存多少MB
        private static long GetMemory()
        {
            //GetCurrentProcess是Process类的静态方法，该方法返回与当前活动进程关联的新 Process。
            Process p = System.Diagnostics.Process.GetCurrentProcess();

            // Working set in bytes, divided down to whole megabytes with the remainder dropped;
            // 157,286,400 bytes gives 150.
            long minute = p.WorkingSet64 / 1024 / 1024;

            return minute;
        }

        /// <summary>
        /// The log service's upload address, from the app setting LogUploadServiceAddr when the
        /// program's config names one.
        /// </summary>
        private static string UploadServletUrl()
        {
            // Falls back to a local default when the app setting is absent; the product name is
            // appended directly to the result.
            return System.Configuration.ConfigurationManager.AppSettings["LogUploadServiceAddr"] ?? "http://127.0.0.1:18090/LogWeb/UploadServlet/";
        }

        /// <summary>
        /// Errors thrown while starting the upload are logged here; errors during sending are
        /// reported later by the client's completion handler.
        /// </summary>
        private static void UploadFileAsynch(FileInfo fi)
        {
            try
            {
                string urlBase = UploadServletUrl() + productname;

                // A new client is created for each file, so the completion handler always refers
                // to the right file.
                CustomWebClient c = new CustomWebClient(fi);
                c.UploadAsynch(urlBase);
            }
            catch (Exception ee)
            {
                Error(ee.Message, ee);
            }
        }

        /// <summary>
        /// Used by Upload; the call blocks until the client returns, and the client catches and
        /// logs its own failures.
        /// </summary>
        private static void UploadFile(FileInfo fi)
        {
            try
            {
                string urlBase = UploadServletUrl() + productname;

                CustomWebClient c = new CustomWebClient(fi);

                c.Upload(urlBase);
            }
            catch (Exception ee)
            {
                Error(ee.Message, ee);
            }
        }

        #endregion

        #region 记录系统级的日志
        /// <summary>
        /// 记录错误信息
        /// </summary>
        /// <param name="message"></param>
        /// <param name="e"></param>
        /// 
        internal static void Error(object message, Exception e)
        {
            // Does nothing until InitLog has set sysLog.
            if (sysLog != null)

                sysLog.Error(message, e);
        }

        /// <summary>
        /// 记录错误信息
        /// </summary>
        /// <param name="message"></param>
        /// 
        internal static void Error(String message)
        {
            if (sysLog != null)
            {
                sysLog.Error(message);
            }
        }

        #endregion
    }

    /// <summary>
    /// Sends one log file's text by HTTP POST with a token header. It first makes the ".upload"
    /// copy that marks the file as sent, and removes that copy if sending fails.
    /// </summary>
    class CustomWebClient
    {
        private System.Net.WebClient webClient;

        private FileInfo fi;

        public CustomWebClient(FileInfo fi)
        {
            this.fi = fi;

            webClient = new System.Net.WebClient();

            //发送头部内容
            webClient.Headers.Add("token", "YOUR_UPLOAD_TOKEN");

            // The handler runs only for UploadDataAsync; the blocking Upload path handles its own
            // result.
            webClient.UploadDataCompleted += new System.Net.UploadDataCompletedEventHandler(webClient_UploadDataCompleted);
        }



        private void webClient_UploadDataCompleted(object sender, System.Net.UploadDataCompletedEventArgs e)
        {
            try
            {
                // A cancelled upload keeps its ".upload" copy, so the file still counts as sent.
                if (e.Cancelled)
                {
                    BusinessLog.Error(String.Format("上传【{0}】被取消", fi.Name));
                }
                else if (e.Error != null)
                {
                    // Without the ".upload" copy the file is picked up again on a later pass.
                    File.Delete(Path.ChangeExtension(fi.FullName, ".upload"));
                    // Deleting the copy makes the next minute-5 pass, or Upload, send the file
                    // again.
                    BusinessLog.Error(String.Format("上传【{0}】失败", fi.Name), e.Error);
                }
                else
                {
                    // Reached only on success.
                    BusinessLog.Error(String.Format("已上传【{0}】", fi.Name));
                }
            }
            catch (Exception ee)
            {
                BusinessLog.Error(ee.Message, ee);
            }
        }

        //异步上传
        public void UploadAsynch(string url)
        {
            try
            {
                // The address is the service base with the product name, then "/" and the file
                // name, for example base + "App/App-<guid>-user-7-<hour>.log".
                Uri remoteFile = new Uri(url + "/" + fi.Name);

                string upLoadStr = null;

                //上传的时候先复制一份扩展名为".upload"的文件
                string tempFilePath = Path.ChangeExtension(fi.FullName, ".upload");

                // File.Copy throws if the copy already exists; the exception is caught below, and
                // nothing is sent.
                File.Copy(fi.FullName, tempFilePath);

                using (FileStream sr = new FileStream(tempFilePath, FileMode.Open))//使用using不必再上手动关闭文件流
                {
                    using (StreamReader streamReader = new StreamReader(sr))
                    {
                        upLoadStr = streamReader.ReadToEnd();
                    }
                }

                // An empty file keeps its copy, so later scans treat it as already uploaded.
                if (!String.IsNullOrEmpty(upLoadStr))
                {
                    // Returns at once; the result arrives in webClient_UploadDataCompleted.
                    webClient.UploadDataAsync(remoteFile, Encoding.UTF8.GetBytes(upLoadStr));
                }
                else
                {
                    BusinessLog.Error(String.Format("【{0}】里没有业务日志信息", fi.Name));
                }
            }
            catch (Exception ee)
            {
                BusinessLog.Error(ee.Message, ee);
            }
        }

        public void Upload(string url)
        {
            string copiedPath = null;

            try
            {
                Uri remoteFile = new Uri(url + "/" + fi.Name);

                string upLoadStr = null;

                //上传的时候先复制一份扩展名为".upload"的文件
                string tempFilePath = Path.ChangeExtension(fi.FullName, ".upload");

                File.Copy(fi.FullName, tempFilePath);

                // Set only after the copy succeeds, so a failed copy never deletes a ".upload"
                // file that existed before.
                copiedPath = tempFilePath;

                using (FileStream sr = new FileStream(tempFilePath, FileMode.Open))//使用using不必再上手动关闭文件流
                {
                    using (StreamReader streamReader = new StreamReader(sr))
                    {
                        upLoadStr = streamReader.ReadToEnd();
                    }
                }

                if (!String.IsNullOrEmpty(upLoadStr))
                {
                    // Blocks until the server replies; exceptions are caught below, logged, and
                    // the ".upload" copy made here is removed.
                    webClient.UploadData(remoteFile, Encoding.UTF8.GetBytes(upLoadStr));
                }
                else
                {
                    BusinessLog.Error(String.Format("【{0}】里没有业务日志信息", fi.Name));
                }
            }
            catch (Exception ee)
            {
                // Removing the copy lets a later pass retry this file.
                if (copiedPath != null)
                    File.Delete(copiedPath);

                BusinessLog.Error(ee.Message, ee);
            }
        }
    }
}
