/*
 * Downloads per-device cost reports for one account from a report service, keeps them as local
 * tab-separated files, loads those files into DataTables and copies chosen cost figures into plan,
 * unit, keyword, creative and sub-link tables. DownloadCostData requests each report, polls its
 * state with a growing wait, fetches the file over HTTP and, once all ten files are in, writes the
 * requested date range to a side file. GetLatestCostData reloads every local file into the
 * inherited tables and recovers the range, either from that side file or from the dates in the
 * account-level rows. The *DataTableAddCostData methods then look up each target row by its plan,
 * unit and keyword or creative IDs and fill PC and mobile columns, so they only see what
 * GetLatestCostData last loaded. Cancellation works through the shared _isUserCancel flag, which
 * the download path checks between remote steps.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Data;
using System.IO;
using SEAPICommons.common.Entity;
using SEAPICommons.common;
using NorraTor.RENTETIX;
using NorraTor.Function;
using TeltaLix;
using TeltaLix.Interface;

namespace AGBaiduViewer
{
    /// <summary>
    /// Implements ICostDataDownload on top of BaseCostDataDownload; _accName, the cancel flag and
    /// the ten cost DataTables used below are inherited, and the two date fields here hold the
    /// range last found by GetLatestCostData.
    /// </summary>
    public class BaiduCostData : BaseCostDataDownload, ICostDataDownload
    {
        
        /// <summary>
        /// 下载csv文件的起始日期
        /// </summary>
        private DateTime _startDate = DateTime.MinValue;
        /// <summary>
        /// 下载csv文件的结束日期
        /// </summary>
        private DateTime _endDate = DateTime.MinValue;

        /// <summary>
        /// 本地csv文件所在路径
        /// </summary>
        private string path = string.Empty;


        /// <summary>
        /// The folder is read only once, here; every file name built later starts from this path,
        /// so a change of data folder after construction is not picked up by this instance.
        /// </summary>
        public BaiduCostData()
        {
            // All report files and the saved download range are kept under this folder, the
            // user's data folder where the account files are downloaded (the 360 cost data are
            // kept there too). Each file name is prefixed with the account name.
            path = NorraTor.Common.UserInfoHelper.GetInstance().Custom.AppInfo.DataPath + "\\BatchData\\local";
        }

        #region 下载消费数据

        /// <summary>
        /// 获取最近一天的消费数据日期（更新后的）
        /// </summary>
        /// <param name="startDate">返回的下载开始日期</param>
        /// <param name="endDate">返回的下载结束日期</param>
        /// <returns>执行成功，返回true</returns>
        public bool GetLatestCostData(ref DateTime startDate, ref DateTime endDate)
        {
            // Both values start at DateTime.MinValue, which GetReportDate treats as "no date found
            // yet"; if nothing yields a date they come back as MinValue.
            startDate = DateTime.MinValue;
            endDate = DateTime.MinValue;

            //创建datatable
            InitDataTable();

            //读取本地的csv文件
            ReadCostData_Account(1, _dtAccount_PC);
            // Device 1 is PC and 2 is mobile; each reader appends rows to the given table and
            // returns without adding anything when its file does not exist, for example before the
            // first download.
            ReadCostData_Account(2, _dtAccount_Mobile);
            ReadCostData_Plan(1, _dtPlan_PC);
            ReadCostData_Plan(2, _dtPlan_Mobile);
            ReadCostData_Group(1, _dtGroup_PC);
            ReadCostData_Group(2, _dtGroup_Mobile);
            ReadCostData_Keyword(1, _dtKeyword_PC);
            ReadCostData_Keyword(2, _dtKeyword_Mobile);
            ReadCostData_Creative(1, _dtCreative_PC);
            ReadCostData_Creative(2, _dtCreative_Mobile);

            // The side file written by SaveDownloadDate takes precedence: when it exists the range
            // comes from it, and the account rows loaded above are not used to find dates.
            string fileName = string.Format("{0}\\{1}_downloadTime.csv", path, _accName);//开始下载的日期和结束下载的日期
            //如果存在开始下载的日期和结束下载的日期文件
            if (File.Exists(fileName))
            {
                //则直接读取这两个日期
                GetReportDateFormFile(ref startDate, ref endDate, fileName);
            }
            else
            {
                //不存在时，则再通过账户层级csv文件的数据判断
                GetReportDate(ref startDate, ref endDate, _dtAccount_PC);

                // PC and mobile account rows are scanned separately and combined by keeping the
                // later start and the later end. Example: PC rows span day 3 to day 9 and mobile
                // rows day 5 to day 8, giving day 5 to day 9; if the PC table has no dated rows,
                // its MinValue pair is replaced by the mobile range.
                DateTime startDate1 = DateTime.MinValue;
                DateTime endDate1 = DateTime.MinValue;
                GetReportDate(ref startDate1, ref endDate1, _dtAccount_Mobile);
                if (startDate < startDate1)
                {
                    startDate = startDate1;
                }
                if (endDate < endDate1)
                {
                    endDate = endDate1;
                }
            }

            // Remembered so that IsContainsCostData can compare a later range against this one.
            _startDate = startDate;
            _endDate = endDate;

            // The result is true on every path; a missing range shows only as MinValue in the
            // returned dates.
            return true;
        }

        /// <summary>
        /// 是否已经包含了更新的消费数据
        /// </summary>
        /// <param name="startDate">更新后的开始日期</param>
        /// <param name="endDate">更新后的结束日期</param>
        /// <returns>是时，返回true；否时，返回false</returns>
        public bool IsContainsCostData(DateTime startDate, DateTime endDate)
        {
            // Both ends must match exactly, time of day included; a range that merely lies inside
            // the stored one counts as not contained.
            return startDate == _startDate && endDate == _endDate;
        }

        /// <summary>
        /// 下载消费数据
        /// </summary>
        /// <param name="startDate">下载消费数据的开始日期</param>
        /// <param name="endDate">下载消费数据的结束日期</param>
        /// <returns>下载数据成功，返回1；网络连接失败，返回0；用户取消操作，返回2</returns>
        public int DownloadCostData(DateTime startDate, DateTime endDate)
        {
            // rst holds the code of the last step; the sequence stops at the first step that does
            // not return 1, so files already downloaded stay replaced while the remaining ones
            // keep their previous contents.
            int rst = 0;

            // The flag is cleared first so that a cancel left over from an earlier run does not
            // stop this one at its first check.
            _isUserCancel = false;


            //1 账户

            int device = 1;
            // Ten reports are fetched in a fixed order, account, plan, unit, keyword, creative,
            // each for device 1 and then device 2; these file names must match the ones the
            // ReadCostData_* methods open.
            string fileName = string.Format("{0}\\{1}_account_{2}.csv", path, _accName, device);

            // The account level is passed as the literal 0, while the other levels come from
            // BaseGlobalData; GetSEReport only chooses a report type for values 0 to 4, so those
            // global level values must equal its case numbers.
            rst = DownloadCostData(startDate, endDate, 0, device, fileName);
            if (rst != 1)
            {
                return rst;
            }

            device = 2;
            fileName = string.Format("{0}\\{1}_account_{2}.csv", path, _accName, device);

            // Same step for mobile; the device number is also part of the file name, so PC and
            // mobile reports never overwrite each other.
            rst = DownloadCostData(startDate, endDate, 0, device, fileName);
            if (rst != 1)
            {
                return rst;
            }


            //2 计划

            device = 1;
            fileName = string.Format("{0}\\{1}_plan_{2}.csv", path, _accName, device);

            // From here on the level comes from BaseGlobalData; only the level and the name part
            // of the file change between steps.
            rst = DownloadCostData(startDate, endDate, BaseGlobalData.GetInstance().Level_Plan, device, fileName);
            if (rst != 1)
            {
                return rst;
            }

            device = 2;
            fileName = string.Format("{0}\\{1}_plan_{2}.csv", path, _accName, device);

            rst = DownloadCostData(startDate, endDate, BaseGlobalData.GetInstance().Level_Plan, device, fileName);
            if (rst != 1)
            {
                return rst;
            }


            //3 单元

            device = 1;
            fileName = string.Format("{0}\\{1}_group_{2}.csv", path, _accName, device);

            // Unit reports are saved under the "group" name part, which ReadCostData_Group opens.
            rst = DownloadCostData(startDate, endDate, BaseGlobalData.GetInstance().Level_Group, device, fileName);
            if (rst != 1)
            {
                return rst;
            }

            device = 2;
            fileName = string.Format("{0}\\{1}_group_{2}.csv", path, _accName, device);

            rst = DownloadCostData(startDate, endDate, BaseGlobalData.GetInstance().Level_Group, device, fileName);
            if (rst != 1)
            {
                return rst;
            }


            //4 关键词

            device = 1;
            fileName = string.Format("{0}\\{1}_keyword_{2}.csv", path, _accName, device);

            // Keyword reports use the keyword-specific performance data chosen in GetSEReport.
            rst = DownloadCostData(startDate, endDate, BaseGlobalData.GetInstance().Level_Keyword, device, fileName);
            if (rst != 1)
            {
                return rst;
            }

            device = 2;
            fileName = string.Format("{0}\\{1}_keyword_{2}.csv", path, _accName, device);

            rst = DownloadCostData(startDate, endDate, BaseGlobalData.GetInstance().Level_Keyword, device, fileName);
            if (rst != 1)
            {
                return rst;
            }


            //5 创意

            device = 1;
            fileName = string.Format("{0}\\{1}_creative_{2}.csv", path, _accName, device);

            // Creative reports are saved under the "creative" name part, the same file read later
            // for the idea tables.
            rst = DownloadCostData(startDate, endDate, BaseGlobalData.GetInstance().Level_Idea, device, fileName);
            if (rst != 1)
            {
                return rst;
            }

            device = 2;
            fileName = string.Format("{0}\\{1}_creative_{2}.csv", path, _accName, device);

            // The last step has no early return; its code flows to the date-saving check below and
            // is returned unchanged, so the method returns 1 only when all ten downloads
            // succeeded.
            rst = DownloadCostData(startDate, endDate, BaseGlobalData.GetInstance().Level_Idea, device, fileName);


            //保存开始下载的日期和结束下载的日期
            fileName = string.Format("{0}\\{1}_downloadTime.csv", path, _accName);
            // The range is written only when every step, the last creative download included,
            // returned 1. GetLatestCostData reads this file back later.
            if (rst == 1)
            {
                SaveDownloadDate(startDate, endDate, fileName);
            }


            return rst; 
        }

        /// <summary>
        /// 下载消费数据
        /// </summary>
        /// <param name="startDate">下载消费数据的开始日期</param>
        /// <param name="endDate">下载消费数据的结束日期</param>
        /// <param name="level">消费数据报告的层级：0-账户 1-计划 2-单元 3-关键词 4-创意</param>
        /// <param name="device">消费数据报告的设备类型：1-PC 2-MOBILE</param>
        /// <param name="fileName">消费数据下载完后生成的本地csv文件名称（含路径）</param>
        /// <returns>下载数据成功，返回1；网络连接失败，返回0；用户取消操作，返回2</returns>
        private int DownloadCostData(DateTime startDate, DateTime endDate, int level, int device, string fileName)
        {
            // GetSEReport supplies the level-specific settings; the dates and device set here
            // override its defaults, Device in particular, which GetSEReport resets to 0.
            SEReport rpt = GetSEReport(level);
            rpt.StartDate = startDate;
            rpt.EndDate = endDate;
            rpt.Device = device;

            OperResult opResult = new OperResult();
            // The API client is taken from a cache keyed by account name; all three service calls
            // below go through this one client.
            AGAPI api = AGAPICache.GetAPIPro(_accName);

            //提交 获取专业版报告ID 请求
            opResult = api.clService.GetProfessionalReportId(rpt);
            // Any non-OK code ends the step with 0; failure messages are logged only when the
            // service supplied a failure collection.
            if (opResult.Code != AGSTATUS.OK)
            {
                if (opResult.FailureCollection != null)
                {
                    CLLog.Debug("GetProfessionalReportId() failed.");
                    foreach (OperFailure oF in opResult.FailureCollection)
                    {
                        CLLog.Debug("FailureMessage=" + oF.FailureMessage);
                    }
                }
                return 0;
            }
            // Cancel is checked after each remote call, so a cancel requested during a call takes
            // effect as soon as that call returns.
            if (_isUserCancel)
            {
                return 2;
            }
            // The job ID returned in Svalue identifies the report for both the state polls and the
            // URL request.
            string jobID = opResult.Svalue;

            //提交 获取报告状态 请求
            int state = 0;
            int i = 0;
            // Polling ends when the state reaches 3 or after 60 polls. The waits from getSleepTime
            // are 2 s for the first poll, 2 to 30 s for polls 2 to 16 and 32 s for each of the
            // remaining 44, about 1650 s, or 27.5 minutes, before the timeout.
            int iDlyMaxCount = 60;
            while (state != 3 && i < iDlyMaxCount)//3:Finish 完成
            {
                if (_isUserCancel)
                {
                    return 2;
                }
                // The sleep blocks the calling thread; the flag is checked both before and after
                // it, so a cancel during a wait of up to 32 s stops the method without another
                // service call.
                System.Threading.Thread.Sleep(getSleepTime(i));
                if (_isUserCancel)
                {
                    return 2;
                }
                opResult = api.clService.GetReportState(jobID);
                if (opResult.Code != AGSTATUS.OK)
                {
                    if (opResult.FailureCollection != null)
                    {
                        CLLog.Debug("GetReportState() failed.");
                        foreach (OperFailure oF in opResult.FailureCollection)
                        {
                            CLLog.Debug("FailureMessage=" + oF.FailureMessage);
                        }
                    }
                    return 0;
                }
                // The job state arrives in Ivalue and is compared with 3 by the loop condition.
                state = (int)opResult.Ivalue;
                i++;
            }
            // Reaching the poll limit is logged and reported with 0, the same code as a network
            // failure, so callers cannot tell the two apart.
            if (i == iDlyMaxCount)
            {
                CLLog.Debug("DownloadCostData() out time.");
                return 0;//下载数据超时后结束下载
            }
            if (_isUserCancel)
            {
                return 2;
            }


            //提交 获取报告文件下载URL 请求
            opResult = api.clService.GetReportFileUrl(jobID);
            if (opResult.Code != AGSTATUS.OK)
            {
                if (opResult.FailureCollection != null)
                {
                    CLLog.Debug("GetReportFileUrl() failed.");
                    foreach (OperFailure oF in opResult.FailureCollection)
                    {
                        CLLog.Debug("FailureMessage=" + oF.FailureMessage);
                    }
                }
                return 0;
            }
            if (_isUserCancel)
            {
                return 2;
            }
            // The report URL from Svalue is fetched directly over HTTP, outside the API client.
            string fileUrl = opResult.Svalue;


            //下载数据文件
            if (!DownloadReportFile(fileUrl, fileName))
            {
                return 0;
            }


            // The step succeeds only at this point, once the local file holds the whole downloaded
            // report.
            return 1;
        }

        /// <summary>
        /// 获取等待的毫秒数
        /// </summary>
        /// <param name="index">循环的计数器</param>
        /// <returns>等待的毫秒数</returns>
        private int getSleepTime(int index)
        {
            // The wait grows by 2 s per poll and is clamped to 2 to 32 s. Example: index 0 gives
            // 0, raised to 2 s; index 7 gives 14 s; index 20 gives 40, capped at 32 s.
            int sd = 2 * index;
            if (sd < 2)
            {
                sd = 2;
            }
            else if (sd > 32)
            { 
                sd = 32;
            }
            // Seconds are converted to milliseconds for Thread.Sleep.
            return sd * 1000;
        }

        /// <summary>
        /// 保存开始下载和结束下载的日期
        /// </summary>
        /// <param name="startDate">开始下载的日期</param>
        /// <param name="endDate">结束下载的日期</param>
        /// <param name="fileName">日期要保存到的文件名称（含路径）</param>
        private void SaveDownloadDate(DateTime startDate, DateTime endDate, string fileName)
        {
            // Any previous range file is removed, then two lines are written, the start date and
            // then the end date, both as yyyy-MM-dd. This is the layout GetReportDateFormFile
            // reads back; the time of day is not kept.
            File.Delete(fileName);
            using (TextWriter writer = new StreamWriter(fileName, false, Encoding.UTF8))
            {
                writer.WriteLine(startDate.ToString("yyyy-MM-dd"));
                writer.WriteLine(endDate.ToString("yyyy-MM-dd"));
            }
        }

        /// <summary>
        /// 下载数据文件
        /// </summary>
        /// <param name="URL">数据文件的下载URL地址</param>
        /// <param name="filename">数据文件保存的文件名</param>
        /// <returns>成功，返回true；失败，返回false</returns>
        private bool DownloadReportFile(string URL, string filename)
        {
            // Declared outside the try so that the catch can close the output file if the copy
            // fails partway.
            Stream so = null;
            try
            {
                // The target is deleted before the request, so a failed request does not leave an
                // earlier report behind under this name.
                File.Delete(filename);
                System.Net.HttpWebRequest hwr = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(URL);
                // The one-minute limit bounds the wait for the response; the body is then copied
                // in 1024-byte chunks until Read returns 0.
                hwr.Timeout = 60000;//1分钟
                System.Net.HttpWebResponse Myrp = (System.Net.HttpWebResponse)hwr.GetResponse();
                Stream st = Myrp.GetResponseStream();
                // FileMode.Create creates the file or truncates an existing one, and the bytes are
                // written unchanged, so the file keeps the service's text encoding.
                so = new System.IO.FileStream(filename, System.IO.FileMode.Create);
                byte[] by = new byte[1024];
                int osize = st.Read(by, 0, by.Length);
                while (osize > 0)
                {
                    so.Write(by, 0, osize);
                    osize = st.Read(by, 0, by.Length);
                }
                so.Flush();
                so.Close();
                so.Dispose();
                st.Close();
                Myrp.Close();
                hwr.Abort();
                return true;
            }
            catch (Exception ex)
            {
                // Any exception, from the delete, the request or the copy, is logged with the URL
                // and turned into false; closing the stream here releases the file handle.
                CLLog.Error("DownloadReportFile(" + URL + ") error.", ex);
                if (so != null)
                {
                    so.Flush();
                    so.Close();
                    so.Dispose();
                }
            }
            return false;
        }

        /// <summary>
        /// 获取生成报告使用的对象
        /// </summary>
        /// <param name="level">报告层级：0-账户 1-计划 2-单元 3-关键词 4-创意</param>
        /// <returns>生成报告使用的对象</returns>
        private SEReport GetSEReport(int level)
        {
            // UnitOfTime is 8 for every level except the account level, which sets 5 below.
            SEReport res = new SEReport();
            res.UnitOfTime = 8;

            // Each level sets its own ReportType and LevelOfDetails; keyword reports use
            // _performanceData_Keyword and every other level uses _performanceData. A level
            // outside 0 to 4 matches no case and leaves those three properties at their defaults.
            switch (level)
            {
                case 0://0-账户
                    res.ReportType = 2;
                    res.LevelOfDetails = 2;
                    res.PerformanceData = _performanceData;
                    res.UnitOfTime = 5;
                    break;

                case 1://1-计划
                    res.ReportType = 10;
                    res.LevelOfDetails = 3;
                    res.PerformanceData = _performanceData;
                    break;

                case 2://2-单元
                    res.ReportType = 11;
                    res.LevelOfDetails = 5;
                    res.PerformanceData = _performanceData;
                    break;
                        
                case 3://3-关键词
                    res.ReportType = 14;
                    res.LevelOfDetails = 11;
                    res.PerformanceData = _performanceData_Keyword;
                    break;

                case 4://4-创意
                    res.ReportType = 12;
                    res.LevelOfDetails = 7;
                    res.PerformanceData = _performanceData;
                    break;
            }

            // StatRange and Device are set for every level; Device is overwritten by the private
            // DownloadCostData right after this returns.
            res.StatRange = 2;
            res.Device = 0;

            return res;
        }

        /// <summary>
        /// 从本地文件中获取开始下载日期和结束下载日期
        /// </summary>
        /// <param name="startDate">开始下载日期</param>
        /// <param name="endDate">结束下载日期</param>
        /// <param name="fileName">本地文件的名称（含路径）</param>
        private void GetReportDateFormFile(ref DateTime startDate, ref DateTime endDate, string fileName)
        {
            //开始下载日期和结束下载日期
            startDate = DateTime.MinValue;
            // On an empty file both values stay MinValue; when a line does not parse, TryParse
            // sets that value to MinValue.
            endDate = DateTime.MinValue;

            using (TextReader reader = new StreamReader(fileName, Encoding.UTF8))
            {
                string sR = string.Empty;
                int i = 0;
                while ((sR = reader.ReadLine()) != null)
                {
                    // The first line is the start date; every later line is parsed into endDate,
                    // so with more than two lines the last one wins.
                    if (i == 0)
                    {
                        DateTime.TryParse(sR, out startDate);
                        i++;
                    }
                    else
                    {
                        DateTime.TryParse(sR, out endDate);
                    }
                }
            }
        }

        #region 读取本地csv文件

        /// <summary>
        /// 读取本地csv消费数据文件
        /// </summary>
        /// <param name="device">设备类型：1-PC 2-移动</param>
        /// <param name="dt">存放csv数据的datatable</param>
        /// <returns>文件不存在或读取结束，返回false</returns>
        private bool ReadCostData_Account(int device, DataTable dt)
        {
            //目前10个字段：日期、账户ID、账户名称、展现、点击、消费、点击率、平均点击价格、千次展现消费、转化数
            string fileName = string.Format("{0}\\{1}_account_{2}.csv", path, _accName, device);
            // A missing file adds no rows and leaves the table as it was.
            if (!File.Exists(fileName))
            {
                return false;
            }
            // The report files are decoded as GB2312 text, matching the bytes DownloadReportFile
            // saved.
            using (StreamReader streamReader = new StreamReader(fileName, Encoding.GetEncoding("GB2312")))
            {
                //读表头数据
                //读行数据
                string[] palce = null;
                string row = string.Empty;
                int i = 0;
                DateTime dateTime = DateTime.MaxValue;
                double dou = 0;
                while ((row = streamReader.ReadLine()) != null)
                {
                    // Columns are split on tabs, not commas; the counter i only serves to skip the
                    // header line.
                    palce = row.Split('\t');
                    if (i == 0)
                    {
                        i++;
                        continue;
                    }
                    // Lines with fewer than the 10 expected columns are skipped instead of raising
                    // an index error.
                    if (palce.Length < 10)
                    {
                        continue;
                    }
                    DataRow dr = dt.NewRow();

                    // Only the account level keeps the date, which GetReportDate reads later. An
                    // unparsable date is stored as DateTime.MinValue and an unparsable number as
                    // 0, because TryParse sets its result that way on failure.
                    dateTime = DateTime.MinValue;
                    DateTime.TryParse(palce[0], out dateTime);
                    dr["date"] = dateTime;//日期

                    dou = 0;
                    // Columns 1 and 2, account ID and name, are not copied; columns 3 to 9 map in
                    // order to impression through conversion.
                    double.TryParse(palce[3], out dou);
                    dr["impression"] = dou;//展现

                    dou = 0;
                    double.TryParse(palce[4], out dou);
                    dr["click"] = dou;//点击

                    dou = 0;
                    double.TryParse(palce[5], out dou);
                    dr["cost"] = dou;//消费

                    dou = 0;
                    double.TryParse(palce[6], out dou);
                    dr["ctr"] = dou;//点击率

                    dou = 0;
                    double.TryParse(palce[7], out dou);
                    dr["cpc"] = dou;//平均点击价格

                    dou = 0;
                    double.TryParse(palce[8], out dou);
                    dr["cpm"] = dou;//千次展现消费

                    dou = 0;
                    double.TryParse(palce[9], out dou);
                    dr["conversion"] = dou;//转化数

                    dt.Rows.Add(dr);
                }
            }
            return false;
        }

        /// <summary>
        /// 读取本地csv消费数据文件
        /// </summary>
        /// <param name="device">设备类型：1-PC 2-移动</param>
        /// <param name="dt">存放csv数据的datatable</param>
        /// <returns>文件不存在或读取结束，返回false</returns>
        private bool ReadCostData_Plan(int device, DataTable dt)
        {
            //目前12个字段：日期、账户ID、账户名、计划ID、计划名、展现、点击、消费、点击率、平均点击价格、千次展现消费、转化数
            string fileName = string.Format("{0}\\{1}_plan_{2}.csv", path, _accName, device);
            // A missing plan file adds no rows, so the plan merge later finds nothing to copy.
            if (!File.Exists(fileName))
            {
                return false;
            }
            using (StreamReader streamReader = new StreamReader(fileName, Encoding.GetEncoding("GB2312")))
            {
                //读表头数据
                //读行数据
                string[] palce = null;
                string row = string.Empty;
                int i = 0;
                long lo = 0;
                double dou = 0;
                while ((row = streamReader.ReadLine()) != null)
                {
                    palce = row.Split('\t');
                    if (i == 0)
                    {
                        i++;
                        continue;
                    }
                    // A plan row needs all 12 columns; the plan ID at index 3 becomes src1, the
                    // lookup key in the plan merge, and indices 5 to 11 hold the figures. No date
                    // is kept at this level.
                    if (palce.Length < 12)
                    {
                        continue;
                    }
                    DataRow dr = dt.NewRow();

                    lo = 0;
                    // A plan ID that does not parse is stored as 0, so all such rows share the key
                    // 0.
                    long.TryParse(palce[3], out lo);
                    dr["src1"] = lo;//计划ID

                    dou = 0;
                    double.TryParse(palce[5], out dou);
                    dr["impression"] = dou;//展现

                    dou = 0;
                    double.TryParse(palce[6], out dou);
                    dr["click"] = dou;//点击

                    dou = 0;
                    double.TryParse(palce[7], out dou);
                    dr["cost"] = dou;//消费

                    dou = 0;
                    double.TryParse(palce[8], out dou);
                    dr["ctr"] = dou;//点击率

                    dou = 0;
                    double.TryParse(palce[9], out dou);
                    dr["cpc"] = dou;//平均点击价格

                    dou = 0;
                    double.TryParse(palce[10], out dou);
                    dr["cpm"] = dou;//千次展现消费

                    dou = 0;
                    double.TryParse(palce[11], out dou);
                    dr["conversion"] = dou;//转化数

                    dt.Rows.Add(dr);
                }
            }
            return false;
        }

        /// <summary>
        /// 读取本地csv消费数据文件
        /// </summary>
        /// <param name="device">设备类型：1-PC 2-移动</param>
        /// <param name="dt">存放csv数据的datatable</param>
        /// <returns>文件不存在或读取结束，返回false</returns>
        private bool ReadCostData_Group(int device, DataTable dt)
        {
            //目前14个字段：日期、账户ID、账户名、计划ID、计划名、单元ID、单元名、展现、点击、消费、点击率、平均点击价格、千次展现消费、转化数
            string fileName = string.Format("{0}\\{1}_group_{2}.csv", path, _accName, device);
            if (!File.Exists(fileName))
            {
                return false;
            }
            using (StreamReader streamReader = new StreamReader(fileName, Encoding.GetEncoding("GB2312")))
            {
                //读表头数据
                //读行数据
                string[] palce = null;
                string row = string.Empty;
                int i = 0;
                long lo = 0;
                long lo_src2 = 0;
                double dou = 0;
                while ((row = streamReader.ReadLine()) != null)
                {
                    palce = row.Split('\t');
                    if (i == 0)
                    {
                        i++;
                        continue;
                    }
                    // Unit rows need 14 columns; plan ID at index 3 and unit ID at index 5 fill
                    // src1 and src2, which together form the key in the unit merge, and the
                    // figures start at index 7.
                    if (palce.Length < 14)
                    {
                        continue;
                    }
                    DataRow dr = dt.NewRow();

                    lo = 0;
                    long.TryParse(palce[3], out lo);
                    dr["src1"] = lo;//计划ID

                    lo_src2 = 0;
                    long.TryParse(palce[5], out lo_src2);
                    dr["src2"] = lo_src2;//单元ID

                    dou = 0;
                    double.TryParse(palce[7], out dou);
                    dr["impression"] = dou;//展现

                    dou = 0;
                    double.TryParse(palce[8], out dou);
                    dr["click"] = dou;//点击

                    dou = 0;
                    double.TryParse(palce[9], out dou);
                    dr["cost"] = dou;//消费

                    dou = 0;
                    double.TryParse(palce[10], out dou);
                    dr["ctr"] = dou;//点击率

                    dou = 0;
                    double.TryParse(palce[11], out dou);
                    dr["cpc"] = dou;//平均点击价格

                    dou = 0;
                    double.TryParse(palce[12], out dou);
                    dr["cpm"] = dou;//千次展现消费

                    dou = 0;
                    double.TryParse(palce[13], out dou);
                    dr["conversion"] = dou;//转化数

                    dt.Rows.Add(dr);
                }
            }
            return false;
        }

        /// <summary>
        /// 读取本地csv消费数据文件
        /// </summary>
        /// <param name="device">设备类型：1-PC 2-移动</param>
        /// <param name="dt">存放csv数据的datatable</param>
        /// <returns>文件不存在或读取结束，返回false</returns>
        private bool ReadCostData_Keyword(int device, DataTable dt)
        {
            //目前18个字段：日期、账户ID、账户名、计划ID、计划名、单元ID、单元名、关键词ID、关键词、……、展现、点击、消费、点击率、平均点击价格、千次展现消费、转化数、平均排名
            string fileName = string.Format("{0}\\{1}_keyword_{2}.csv", path, _accName, device);
            if (!File.Exists(fileName))
            {
                return false;
            }
            using (StreamReader streamReader = new StreamReader(fileName, Encoding.GetEncoding("GB2312")))
            {
                //读表头数据
                //读行数据
                string[] palce = null;
                string row = string.Empty;
                int i = 0;
                long lo = 0;
                long lo_src2 = 0;
                long lo_src3 = 0;
                double dou = 0;
                while ((row = streamReader.ReadLine()) != null)
                {
                    palce = row.Split('\t');
                    if (i == 0)
                    {
                        i++;
                        continue;
                    }
                    // Keyword rows need 18 columns; the IDs at 3, 5 and 7 fill src1 to src3,
                    // indices 8 and 9 are skipped, and 10 to 17 hold the figures, the last of
                    // them, position, only existing at this level.
                    if (palce.Length < 18)
                    {
                        continue;
                    }
                    DataRow dr = dt.NewRow();

                    lo = 0;
                    long.TryParse(palce[3], out lo);
                    dr["src1"] = lo;//计划ID

                    lo_src2 = 0;
                    long.TryParse(palce[5], out lo_src2);
                    dr["src2"] = lo_src2;//单元ID

                    lo_src3 = 0;
                    long.TryParse(palce[7], out lo_src3);
                    dr["src3"] = lo_src3;//关键词ID

                    dou = 0;
                    double.TryParse(palce[10], out dou);
                    dr["impression"] = dou;//展现

                    dou = 0;
                    double.TryParse(palce[11], out dou);
                    dr["click"] = dou;//点击

                    dou = 0;
                    double.TryParse(palce[12], out dou);
                    dr["cost"] = dou;//消费

                    dou = 0;
                    double.TryParse(palce[13], out dou);
                    dr["ctr"] = dou;//点击率

                    dou = 0;
                    double.TryParse(palce[14], out dou);
                    dr["cpc"] = dou;//平均点击价格

                    dou = 0;
                    double.TryParse(palce[15], out dou);
                    dr["cpm"] = dou;//千次展现消费

                    dou = 0;
                    double.TryParse(palce[16], out dou);
                    dr["conversion"] = dou;//转化数

                    dou = 0;
                    double.TryParse(palce[17], out dou);
                    dr["position"] = dou;//平均排名

                    dt.Rows.Add(dr);
                }
            }
            return false;
        }

        /// <summary>
        /// 读取本地csv消费数据文件
        /// </summary>
        /// <param name="device">设备类型：1-PC 2-移动</param>
        /// <param name="dt">存放csv数据的datatable</param>
        /// <returns>文件不存在或读取结束，返回false</returns>
        private bool ReadCostData_Creative(int device, DataTable dt)
        {
            //目前19个字段：日期、账户ID、账户名、计划ID、计划名、单元ID、单元名、创意ID、……、展现、点击、消费、点击率、平均点击价格、千次展现消费、转化数
            string fileName = string.Format("{0}\\{1}_creative_{2}.csv", path, _accName, device);
            if (!File.Exists(fileName))
            {
                return false;
            }
            using (StreamReader streamReader = new StreamReader(fileName, Encoding.GetEncoding("GB2312")))
            {
                //读表头数据
                //读行数据
                string[] palce = null;
                string row = string.Empty;
                int i = 0;
                long lo = 0;
                long lo_src2 = 0;
                long lo_src3 = 0;
                double dou = 0;
                while ((row = streamReader.ReadLine()) != null)
                {
                    palce = row.Split('\t');
                    if (i == 0)
                    {
                        i++;
                        continue;
                    }
                    // Creative rows need 19 columns; the IDs at 3, 5 and 7 fill src1 to src3,
                    // indices 8 to 11 are skipped, and the figures sit at 12 to 18 with no
                    // position column.
                    if (palce.Length < 19)
                    {
                        continue;
                    }
                    DataRow dr = dt.NewRow();

                    lo = 0;
                    long.TryParse(palce[3], out lo);
                    dr["src1"] = lo;//计划ID
                            
                    lo_src2 = 0;
                    long.TryParse(palce[5], out lo_src2);
                    dr["src2"] = lo_src2;//单元ID

                    lo_src3 = 0;
                    long.TryParse(palce[7], out lo_src3);
                    dr["src3"] = lo_src3;//创意ID

                    dou = 0;
                    double.TryParse(palce[12], out dou);
                    dr["impression"] = dou;//展现

                    dou = 0;
                    double.TryParse(palce[13], out dou);
                    dr["click"] = dou;//点击

                    dou = 0;
                    double.TryParse(palce[14], out dou);
                    dr["cost"] = dou;//消费

                    dou = 0;
                    double.TryParse(palce[15], out dou);
                    dr["ctr"] = dou;//点击率

                    dou = 0;
                    double.TryParse(palce[16], out dou);
                    dr["cpc"] = dou;//平均点击价格

                    dou = 0;
                    double.TryParse(palce[17], out dou);
                    dr["cpm"] = dou;//千次展现消费

                    dou = 0;
                    double.TryParse(palce[18], out dou);
                    dr["conversion"] = dou;//转化数

                    dt.Rows.Add(dr);
                }
            }
            return false;

        }

        #endregion

        /// <summary>
        /// 从dt数据中获取开始日期和结束日期
        /// </summary>
        /// <param name="startDate">开始日期</param>
        /// <param name="endDate">结束日期</param>
        /// <param name="dt">存储的数据集</param>
        private void GetReportDate(ref DateTime startDate, ref DateTime endDate, DataTable dt)
        {
            // The range grows row by row: the first parsable date sets both ends, and later ones
            // lower the start or raise the end. Example: rows for day 4, day 2 and day 7 give
            // start day 2 and end day 7. The MinValue pair passed in marks "no date yet", so
            // callers must reset both ends before calling.
            DateTime dateTime = DateTime.MinValue;
            foreach (DataRow dr in dt.Rows)
            {
                dateTime = DateTime.MinValue;
                // The date is read back through ToString and TryParse, so this works whether the
                // column holds a DateTime or text.
                if (DateTime.TryParse(dr["date"].ToString(), out dateTime))
                {
                    if (startDate == DateTime.MinValue && endDate == DateTime.MinValue)
                    {
                        startDate = dateTime;
                        endDate = dateTime;
                    }
                    else
                    {
                        if (startDate > dateTime)
                        {
                            startDate = dateTime;
                        }
                        if (endDate < dateTime)
                        {
                            endDate = dateTime;
                        } 
                    }
                }
            }
        }

        #endregion

        #region 把消费数据加入到ICCT数据里

        /// <summary>
        /// 计划层级的datatable增加消费数据列
        /// </summary>
        /// <param name="dt">计划层级的datatable</param>
        public void PlanDataTableAddCostData(DataTable dt)
        {
            //PC计划
            PlanDataTableAddCostData_PC(dt, _dtPlan_PC);
            //移动计划
            PlanDataTableAddCostData_Mobile(dt, _dtPlan_Mobile);
        }

        /// <summary>
        /// 计划层级的datatable增加消费数据列
        /// </summary>
        /// <param name="dt">计划层级的datatable</param>
        /// <param name="costdt">消费数据集</param>
        private void PlanDataTableAddCostData_PC(DataTable dt, DataTable costdt)
        {
            //dt增加消费数据列
            DataTableAddCostColumns_PC(dt);

            // The cost columns are added before this check, so dt gets them even when nothing is
            // copied; target rows with no match keep DBNull in them.
            if (dt != null && costdt != null && dt.Rows.Count > 0 && costdt.Rows.Count > 0)
            {
                // Setting the primary key builds the index Rows.Find uses; it throws if two loaded
                // cost rows share the same plan ID, so each plan may appear only once in the PC
                // report.
                costdt.PrimaryKey = new DataColumn[] { costdt.Columns["src1"] };//计划列
                DataRow oldRow;
                foreach (DataRow newRow in dt.Rows)
                {
                    // Target rows with no cost entry are left as they are; a match copies clicks,
                    // impressions, cost and cost per click, and computes the click rate.
                    oldRow = costdt.Rows.Find(newRow["src1"]);
                    if (oldRow == null)
                    {
                        continue;
                    }
                    //dt的这行中的消费数据列拷贝过来
                    DataRowCopyCostData_PC(newRow, oldRow);
                }
            }
        }

        /// <summary>
        /// 计划层级的datatable增加消费数据列
        /// </summary>
        /// <param name="dt">计划层级的datatable</param>
        /// <param name="costdt">消费数据集</param>
        private void PlanDataTableAddCostData_Mobile(DataTable dt, DataTable costdt)
        {
            //dt增加消费数据列
            DataTableAddCostColumns_Mobile(dt);

            if (dt != null && costdt != null && dt.Rows.Count > 0 && costdt.Rows.Count > 0)
            {
                // The mobile pass writes only to the _mobile columns, so running it after the PC
                // pass leaves the PC figures intact.
                costdt.PrimaryKey = new DataColumn[] { costdt.Columns["src1"] };//计划列
                DataRow oldRow;
                foreach (DataRow newRow in dt.Rows)
                {
                    oldRow = costdt.Rows.Find(newRow["src1"]);
                    if (oldRow == null)
                    {
                        continue;
                    }
                    //dt的这行中的消费数据列拷贝过来
                    DataRowCopyCostData_Mobile(newRow, oldRow);
                }
            }
        }

        /// <summary>
        /// 推广单元层级的datatable增加消费数据列
        /// </summary>
        /// <param name="dt">推广单元层级的datatable</param>
        public void UnitDataTableAddCostData(DataTable dt)
        {
            //PC推广单元
            UnitDataTableAddCostData_PC(dt, _dtGroup_PC);
            //移动推广单元
            UnitDataTableAddCostData_Mobile(dt, _dtGroup_Mobile);

        }

        /// <summary>
        /// 推广单元层级的datatable增加消费数据列
        /// </summary>
        /// <param name="dt">推广单元层级的datatable</param>
        /// <param name="costdt">消费数据集</param>
        private void UnitDataTableAddCostData_PC(DataTable dt, DataTable costdt)
        {
            //dt增加消费数据列
            DataTableAddCostColumns_PC(dt);

            if (dt != null && costdt != null && dt.Rows.Count > 0 && costdt.Rows.Count > 0)
            {
                // Units are keyed on plan and unit ID together, so the same unit ID under two
                // plans stays separate; a repeated pair throws when the key is set.
                costdt.PrimaryKey = new DataColumn[] { costdt.Columns["src1"], costdt.Columns["src2"] };//计划列、单元列
                DataRow oldRow;
                foreach (DataRow newRow in dt.Rows)
                {
                    // The key values are taken from the target row in the same order as the key
                    // columns, plan first and unit second.
                    oldRow = costdt.Rows.Find(new object[] { newRow["src1"], newRow["src2"] });
                    if (oldRow == null)
                    {
                        continue;
                    }
                    //dt的这行中的消费数据列拷贝过来
                    DataRowCopyCostData_PC(newRow, oldRow);
                }
            }
        }

        /// <summary>
        /// 推广单元层级的datatable增加消费数据列
        /// </summary>
        /// <param name="dt">推广单元层级的datatable</param>
        /// <param name="costdt">消费数据集</param>
        private void UnitDataTableAddCostData_Mobile(DataTable dt, DataTable costdt)
        {
            //dt增加消费数据列
            DataTableAddCostColumns_Mobile(dt);

            if (dt != null && costdt != null && dt.Rows.Count > 0 && costdt.Rows.Count > 0)
            {
                // Same two-part key as the PC pass, built on the mobile unit table.
                costdt.PrimaryKey = new DataColumn[] { costdt.Columns["src1"], costdt.Columns["src2"] };//计划列、单元列
                DataRow oldRow;
                foreach (DataRow newRow in dt.Rows)
                {
                    oldRow = costdt.Rows.Find(new object[] { newRow["src1"], newRow["src2"] });
                    if (oldRow == null)
                    {
                        continue;
                    }
                    //dt的这行中的消费数据列拷贝过来
                    DataRowCopyCostData_Mobile(newRow, oldRow);
                }
            }
        }

        /// <summary>
        /// 关键词层级的datatable增加消费数据列
        /// </summary>
        /// <param name="dt">关键词层级的datatable</param>
        public void KeywordDataTableAddCostData(DataTable dt)
        {
            //PC关键词
            KeywordAndIdeaDataTableAddCostData_PC(dt, _dtKeyword_PC);
            //移动关键词
            KeywordAndIdeaDataTableAddCostData_Mobile(dt, _dtKeyword_Mobile);
        }

        /// <summary>
        /// 创意层级的datatable增加消费数据列
        /// </summary>
        /// <param name="dt">创意层级的datatable</param>
        public void IdeaDataTableAddCostData(DataTable dt)
        {
            //PC创意
            KeywordAndIdeaDataTableAddCostData_PC(dt, _dtCreative_PC);
            //移动创意
            KeywordAndIdeaDataTableAddCostData_Mobile(dt, _dtCreative_Mobile);
        }

        /// <summary>
        /// 子链层级的datatable增加消费数据列：Baidu's cost reports have no sub-link level, so the
        /// sub-link rows get the (empty) cost columns only.
        /// </summary>
        /// <param name="dt">子链层级的datatable</param>
        public void SublinkDataTableAddCostData(DataTable dt)
        {
            // AG竞价助手 (product agsmb) keeps no sub-link table.
            if (dt == null) return;
            // PC columns are added before mobile ones, the same order the plan, unit, keyword and
            // creative merges produce.
            DataTableAddCostColumns_PC(dt);
            DataTableAddCostColumns_Mobile(dt);
        }

        /// <summary>
        /// 关键词或者创意层级的datatable增加消费数据列
        /// </summary>
        /// <param name="dt">关键词或者创意层级的datatable</param>
        /// <param name="costdt">消费数据集</param>
        private void KeywordAndIdeaDataTableAddCostData_PC(DataTable dt, DataTable costdt)
        {
            //dt增加消费数据列
            DataTableAddCostColumns_PC(dt);

            if (dt != null && costdt != null && dt.Rows.Count > 0 && costdt.Rows.Count > 0)
            {
                // Keyword and creative tables share this method because both carry plan, unit and
                // item IDs in src1 to src3; the three-part key must be unique in the loaded
                // report.
                costdt.PrimaryKey = new DataColumn[] { costdt.Columns["src1"], costdt.Columns["src2"], costdt.Columns["src3"] };//计划列、单元列、关键字或者创意列
                DataRow oldRow;
                foreach (DataRow newRow in dt.Rows)
                {
                    oldRow = costdt.Rows.Find(new object[] { newRow["src1"], newRow["src2"], newRow["src3"] });
                    if (oldRow == null)
                    {
                        continue;
                    }
                    //dt的这行中的消费数据列拷贝过来
                    DataRowCopyCostData_PC(newRow, oldRow);
                }
            }
        }

        /// <summary>
        /// 关键词或者创意层级的datatable增加消费数据列
        /// </summary>
        /// <param name="dt">关键词或者创意层级的datatable</param>
        /// <param name="costdt">消费数据集</param>
        private void KeywordAndIdeaDataTableAddCostData_Mobile(DataTable dt, DataTable costdt)
        {
            //dt增加消费数据列
            DataTableAddCostColumns_Mobile(dt);

            if (dt != null && costdt != null && dt.Rows.Count > 0 && costdt.Rows.Count > 0)
            {
                // Same three-part key as the PC pass; a row found here fills only the _mobile
                // columns.
                costdt.PrimaryKey = new DataColumn[] { costdt.Columns["src1"], costdt.Columns["src2"], costdt.Columns["src3"] };//计划列、单元列、关键字或者创意列
                DataRow oldRow;
                foreach (DataRow newRow in dt.Rows)
                {
                    oldRow = costdt.Rows.Find(new object[] { newRow["src1"], newRow["src2"], newRow["src3"] });
                    if (oldRow == null)
                    {
                        continue;
                    }
                    //dt的这行中的消费数据列拷贝过来
                    DataRowCopyCostData_Mobile(newRow, oldRow);
                }
            }
        }

        /// <summary>
        /// dt增加消费数据列
        /// </summary>
        /// <param name="dt">需要添加消费数据列的datatable</param>
        private void DataTableAddCostColumns_PC(DataTable dt)
        {
            // Each column is added only when missing, so repeated calls leave a single set of
            // columns, all typed double.
            if (!dt.Columns.Contains("clicks_pc"))
            {
                dt.Columns.Add("clicks_pc", typeof(double));
            }
            if (!dt.Columns.Contains("views_pc"))
            {
                dt.Columns.Add("views_pc", typeof(double));
            }
            if (!dt.Columns.Contains("totalcost_pc"))
            {
                dt.Columns.Add("totalcost_pc", typeof(double));
            }
            if (!dt.Columns.Contains("clickrate_pc"))
            {
                dt.Columns.Add("clickrate_pc", typeof(double));
            }
            if (!dt.Columns.Contains("clickprice_pc"))
            {
                dt.Columns.Add("clickprice_pc", typeof(double));
            }
        }

        /// <summary>
        /// dt增加消费数据列
        /// </summary>
        /// <param name="dt">需要添加消费数据列的datatable</param>
        private void DataTableAddCostColumns_Mobile(DataTable dt)
        {
            // Mirror of the PC set with the _mobile suffix; existing columns with these names are
            // kept whatever their type.
            if (!dt.Columns.Contains("clicks_mobile"))
            {
                dt.Columns.Add("clicks_mobile", typeof(double));
            }
            if (!dt.Columns.Contains("views_mobile"))
            {
                dt.Columns.Add("views_mobile", typeof(double));
            }
            if (!dt.Columns.Contains("totalcost_mobile"))
            {
                dt.Columns.Add("totalcost_mobile", typeof(double));
            }
            if (!dt.Columns.Contains("clickrate_mobile"))
            {
                dt.Columns.Add("clickrate_mobile", typeof(double));
            }
            if (!dt.Columns.Contains("clickprice_mobile"))
            {
                dt.Columns.Add("clickprice_mobile", typeof(double));
            }
        }

        /// <summary>
        /// dt的这行中的消费数据列拷贝过来
        /// </summary>
        /// <param name="dr">需要添加消费数据的datatable的一行数据</param>
        /// <param name="dr_cost">对应的消费数据集的一行数据</param>
        private void DataRowCopyCostData_PC(DataRow dr, DataRow dr_cost)
        {
            // Clicks, impressions and cost are copied as stored; the ctr, cpm, conversion and
            // position values read from the report are not carried over.
            dr["clicks_pc"] = dr_cost["click"];
            dr["views_pc"] = dr_cost["impression"];
            dr["totalcost_pc"] = dr_cost["cost"];
            double click = 0;
            double impression = 0;
            double.TryParse(dr_cost["click"].ToString(), out click);
            double.TryParse(dr_cost["impression"].ToString(), out impression);
            // The click rate is recomputed as a fraction instead of taken from the report's ctr
            // column. Example: 5 clicks over 200 impressions gives 0.025. With 0 impressions,
            // double division gives NaN for 0 clicks and positive infinity otherwise, without an
            // exception.
            dr["clickrate_pc"] = click / impression;
            // The cost per click is copied from the report as it is, not derived from cost and
            // clicks.
            dr["clickprice_pc"] = dr_cost["cpc"];
        }

        /// <summary>
        /// dt的这行中的消费数据列拷贝过来
        /// </summary>
        /// <param name="dr">需要添加消费数据的datatable的一行数据</param>
        /// <param name="dr_cost">对应的消费数据集的一行数据</param>
        private void DataRowCopyCostData_Mobile(DataRow dr, DataRow dr_cost)
        {
            // Same mapping as DataRowCopyCostData_PC, written to the _mobile columns.
            dr["clicks_mobile"] = dr_cost["click"];
            dr["views_mobile"] = dr_cost["impression"];
            dr["totalcost_mobile"] = dr_cost["cost"];
            double click = 0;
            double impression = 0;
            double.TryParse(dr_cost["click"].ToString(), out click);
            double.TryParse(dr_cost["impression"].ToString(), out impression);
            // The same zero-impression behaviour applies here: NaN or positive infinity, with no
            // exception.
            dr["clickrate_mobile"] = click / impression;
            dr["clickprice_mobile"] = dr_cost["cpc"];
        }

        #endregion
        #region ICostDataDownload
        /// <summary>
        /// The explicit interface members forward to same-named members inherited from
        /// BaseCostDataDownload, so a value set through the interface changes the base state
        /// directly.
        /// </summary>
        NorraTor.Entity.ZallaBexInfo ICostDataDownload.AccountInfo
        {
             get{ return this.AccountInfo;}set{ this.AccountInfo=value;}
        }

        /// <summary>
        /// Forwarded both ways like AccountInfo; the get and set add no logic of their own.
        /// </summary>
        bool ICostDataDownload.IsUserCancel
        {
              get{ return this.IsUserCancel;}set{ this.IsUserCancel=value;}
        }

        /// <summary>
        /// The ten table members can only be read through the interface and return the inherited
        /// properties of the same names.
        /// </summary>
        DataTable ICostDataDownload.AccountCostData_PC
        {
             get{ return this.AccountCostData_PC;}
        }

        DataTable ICostDataDownload.AccountCostData_Mobile
        {
             get{ return this.AccountCostData_Mobile;}
        }

        DataTable ICostDataDownload.PlanCostData_PC
        {
             get{ return this.PlanCostData_PC;}
        }

        DataTable ICostDataDownload.PlanCostData_Mobile
        {
             get{ return this.PlanCostData_Mobile;}
        }

        DataTable ICostDataDownload.GroupCostData_PC
        {
             get{ return this.GroupCostData_PC;}
        }

        DataTable ICostDataDownload.GroupCostData_Mobile
        {
             get{ return this.GroupCostData_Mobile;}
        }

        DataTable ICostDataDownload.KeywordCostData_PC
        {
             get{ return this.KeywordCostData_PC;}
        }

        DataTable ICostDataDownload.KeywordCostData_Mobile
        {
             get{ return this.KeywordCostData_Mobile;}
        }

        DataTable ICostDataDownload.CreativeCostData_PC
        {
             get{ return this.CreativeCostData_PC;}
        }

        DataTable ICostDataDownload.CreativeCostData_Mobile
        {
             get{ return this.CreativeCostData_Mobile;}
        }
        #endregion
    }
}
