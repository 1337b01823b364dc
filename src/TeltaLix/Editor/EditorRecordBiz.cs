/*
 * Reads tab-separated edit-history files kept under the application's Hist folder, in a subfolder
 * named by UserInfoHelper's Account.UserCID, and returns them as string-column DataTables for
 * seven record kinds. Each public Get method builds an empty table from its kind's template and
 * walks each subfolder of basePath. It picks files whose name begins with that kind's literal
 * before the first underscore and passes each to a private reader (setPlanRecords, setGroupRecords
 * and so on), which parses lines into rows on the shared table. Overloads taking fromDt and toDt
 * filter each line by its first field parsed as a time; the plan, unit, keyword and idea readers
 * keep records on the bounds, while the sublink, pic and phone readers drop them. The constructor,
 * reached only through GetInstance, sets basePath and creates the folders before any Get call, and
 * errors in the Get methods are logged through CLLog and swallowed, so each returns a table even
 * when reading fails part-way.
 */
using System;
using System.Text;
using System.IO;
using NorraTor.Common;
using NorraTor.Function;
using AGBidHelper;
using System.Data;

namespace TeltaLix.Editor
{
    /// <summary>
    /// No method here writes record files: the class only creates its folders and reads whatever
    /// files it finds, so the field counts and index mappings in the readers are the only
    /// description of the line layouts in this class.
    /// </summary>
    public class EditorRecordBiz
    {
        /// <summary>
        /// 提供文件写入实现线程锁定的lock
        /// </summary>
        private static object _lock = new object();
        private static EditorRecordBiz _instance = null;

        /// <summary>
        /// 基准目录
        /// </summary>
        private string basePath = null;

        /// <summary>
        /// Each call builds a new object through the private constructor and overwrites _instance
        /// with it, so the folder checks run again and basePath reflects the UserCID current at
        /// that call; a caller that keeps an older object keeps its older basePath.
        /// </summary>
        public static EditorRecordBiz GetInstance()
        {
            _instance = new EditorRecordBiz();
            return _instance;
        }

        /// <summary>
        /// Any exception from the path lookup or folder creation is not caught here and reaches the
        /// GetInstance caller, unlike the Get methods, which log and swallow their errors.
        /// </summary>
        private EditorRecordBiz()
        {            
            // For a UserCID of 1001, basePath is the application base directory followed by
            // Hist\1001, and every Get method lists the subfolders of that path to find record
            // files.
            basePath = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + @"Hist\" + UserInfoHelper.GetInstance().Account.UserCID;
            // Creating Hist and then the user folder up front means
            // Directory.GetDirectories(basePath) in the Get methods finds an existing folder, so a
            // new account gets empty tables instead of a logged missing-path error.
            if (!Directory.Exists(AppDomain.CurrentDomain.SetupInformation.ApplicationBase + @"Hist"))
                Directory.CreateDirectory(AppDomain.CurrentDomain.SetupInformation.ApplicationBase + @"Hist");

            //创建文件目录
            if (!Directory.Exists(basePath))
                Directory.CreateDirectory(basePath);
        }


        /// <summary>
        /// 获取计划记录table模版
        /// </summary>
        private DataTable GetPlanTableTemplate()
        {
            // Columns are added by name with no type, so each holds strings; the readers fill them
            // by name, which is why this column order can differ from the field order inside the
            // files.
            DataTable retDt = new DataTable();
            retDt.Columns.Add("time");
            retDt.Columns.Add("editType");
            retDt.Columns.Add("accName");
            retDt.Columns.Add("des1");
            retDt.Columns.Add("budget");
            retDt.Columns.Add("schedule");
            retDt.Columns.Add("regionTarget");
            retDt.Columns.Add("ideaDisplayMode");
            retDt.Columns.Add("excludeIp");
            retDt.Columns.Add("priceRatio");
            retDt.Columns.Add("pause");
            retDt.Columns.Add("negativeWords");
            retDt.Columns.Add("beginTime");
            retDt.Columns.Add("device");
            retDt.Columns.Add("extendAdType");
            retDt.Columns.Add("endTime");
            retDt.Columns.Add("result");
            return retDt;
        }

        /// <summary>
        /// 返回计划列表
        /// </summary>
        public DataTable GetPlanRecordTable()
        {
            // The table is created before the try, so if the scan throws part-way the caller still
            // gets it with the rows added up to that point.
            DataTable plantable = GetPlanTableTemplate();

            try
            {
                // Only the immediate subfolders of basePath are scanned, and only files directly
                // inside them; files in basePath itself or in deeper folders are never read.
                // Nothing is sorted, so rows come in the order the file system lists folders and
                // files, then in line order within each file.
                string[] dates = Directory.GetDirectories(basePath);

                //遍历日期
                foreach (string path in dates)
                {                    
                    string[] files = Directory.GetFiles(path);
                    if (files != null)
                    {
                        int fileNum = files.Length;
                        for (int i = 0; i < fileNum; i++)
                        {
                            string fullfileName = files[i];
                            FileInfo curFile = new FileInfo(fullfileName);
                            // The title keeps everything up to and including the first dot:
                            // 计划_acc1.txt gives 计划_acc1., which splits into 计划 and acc1., so the
                            // account segment keeps its trailing dot. A third segment, as in
                            // 计划_a_b.txt, is ignored.
                            string filetitle = curFile.Name.Substring(0, curFile.Name.IndexOf(".") + 1);
                            // A name with no underscore, or with no dot (IndexOf gives -1, so the
                            // title is empty), leaves tmp with one element and tmp[1] throws. This
                            // happens before the kind check, so even a file of another kind ends
                            // the scan of the whole folder tree.
                            string[] tmp = filetitle.Split('_');
                            string type = tmp[0];
                            string accName = tmp[1];

                            // The prefix is compared exactly after trimming spaces. The account
                            // segment from the name is passed as the reader's type parameter and
                            // lands in each row's editType column, while the row's accName column
                            // comes from the second field of the line.
                            if (type.Trim() == "计划")
                                setPlanRecords(fullfileName, accName, plantable);                           
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Only failures outside a reader land here, such as a listing error or a bad file
                // name, and they stop the remaining folders and files. Failures while reading one
                // file are caught by the reader and cost only the rest of that file.
                CLLog.Error(e.Message, e);
            }

            return plantable;
        }

        /// <summary>
        /// 指定时间查询
        /// </summary>
        public DataTable GetPlanRecordTable(DateTime fromDt, DateTime toDt)
        {
            // Scans exactly like the unfiltered overload; folder names play no part in the range
            // test, so every 计划 file is opened and filtered line by line by setPlanRecords.
            DataTable tmpDt = GetPlanTableTemplate();
            try
            {
                // If basePath was removed after construction, GetDirectories throws, the catch
                // logs it, and the method returns the empty template.
                string[] dates = Directory.GetDirectories(basePath);

                //遍历日期
                foreach (string path in dates)
                {
                    string[] files = Directory.GetFiles(path);

                    if (files != null)
                    {
                        int fileNum = files.Length;
                        for (int i = 0; i < fileNum; i++)
                        {
                            string fullfileName = files[i];
                            FileInfo curFile = new FileInfo(fullfileName);
                            string filetitle = curFile.Name.Substring(0, curFile.Name.IndexOf(".") + 1);
                            string[] tmp = filetitle.Split('_');
                            string type = tmp[0];
                            string accName = tmp[1];
                            
                            // The range overload shares the name parsing of the unfiltered scan,
                            // so a file like 计划_acc1.txt also reaches setPlanRecords here with
                            // acc1. as its type.
                            if (type.Trim() == "计划")
                                setPlanRecords(fullfileName, accName, tmpDt, fromDt, toDt);                           
                        }
                    }
                }
            }
            catch (Exception e)
            {
                CLLog.Error(e.Message, e);
            }

            return tmpDt;
        }

        /// <summary>
        /// 设置计划记录
        /// </summary>
        private void setPlanRecords(string fullfileName, string type, DataTable planTable)
        {
            try
            {
                // This FileStream constructor asks for read-write access and shares only reading,
                // so a read-only file, one held open for writing elsewhere, or one deleted after
                // listing fails here and is skipped with a log entry.
                using (FileStream fs = new FileStream(fullfileName, FileMode.Open))
                {
                    // Text is decoded as UTF-8, and ReadLine strips the line ending, so the last
                    // field carries no carriage return; a flag written in another encoding would
                    // not equal 失败 and would show as 成功.
                    using (StreamReader sr = new StreamReader(fs, Encoding.UTF8))
                    {
                        while (!sr.EndOfStream)
                        {
                            string line = sr.ReadLine();
                            // Fields are split on every tab with empty pieces kept, so a plan line
                            // ending in a stray tab yields 18 pieces and a blank line yields one;
                            // neither passes the count check below.
                            string[] info = line.Split('\t');

                            // Exactly 17 fields are required because indexes up to 16 are read;
                            // any other count is skipped silently rather than logged.
                            if (info != null && info.Length == 17)
                            {
                                DataRow newRow = planTable.NewRow();
                                // The unfiltered reader stores the time text as written and never
                                // parses it, so lines whose time is not a valid date still appear
                                // here.
                                newRow["time"] = info[0];
                                newRow["editType"] = type;
                                // File field order is time, accName, des1, budget, pause,
                                // ideaDisplayMode, schedule, regionTarget, negativeWords,
                                // excludeIp, priceRatio, beginTime, endTime, device, extendAdType,
                                // result flag and reason; a change to that layout must be mirrored
                                // by index here and in the filtered reader.
                                newRow["accName"] = info[1];
                                newRow["des1"] = info[2];
                                newRow["budget"] = info[3];
                                newRow["pause"] = info[4];
                                newRow["ideaDisplayMode"] = info[5];
                                newRow["schedule"] = info[6];
                                newRow["regionTarget"] = info[7];
                                newRow["negativeWords"] = info[8];
                                newRow["excludeIp"] = info[9];
                                newRow["priceRatio"] = info[10];
                                newRow["beginTime"] = info[11];
                                newRow["endTime"] = info[12];
                                newRow["device"] = info[13];
                                newRow["extendAdType"] = info[14];
                                string result = info[15];
                                // Only the exact text 失败 counts as failure, giving 失败： followed by
                                // field 16; any other flag, even an empty one, becomes 成功 and
                                // field 16 is dropped.
                                if (result == "失败")
                                    newRow["result"] = "失败：" + info[16];
                                else
                                    newRow["result"] = "成功";

                                planTable.Rows.Add(newRow);
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Rows already added from this file stay in the table, and the caller's loop then
                // continues with the next file.
                CLLog.Error(e.Message, e);
            }
        }


        /// <summary>
        ///  设置计划记录
        /// </summary>
        private void setPlanRecords(string fullfileName, string type, DataTable planTable, DateTime fromDt, DateTime toDt)
        {
            try
            {
                // Same file opening as the unfiltered reader, with the same read-write access
                // request, so the same files fail to open here.
                using (FileStream fs = new FileStream(fullfileName, FileMode.Open))
                {
                    using (StreamReader sr = new StreamReader(fs, Encoding.UTF8))
                    {				
                        while (!sr.EndOfStream)
                        {
                            string line = sr.ReadLine();
                            string[] info = line.Split('\t');

                            // Same 17-field check and field order as the unfiltered reader; the
                            // two must change together or range queries and full queries will fill
                            // columns differently.
                            if (info != null && info.Length == 17)
                            {
                                DataRow newRow = planTable.NewRow();
                                newRow["time"] = info[0];
                                newRow["editType"] = type;
                                newRow["accName"] = info[1];
                                newRow["des1"] = info[2];
                                newRow["budget"] = info[3];
                                newRow["pause"] = info[4];
                                newRow["ideaDisplayMode"] = info[5];
                                newRow["schedule"] = info[6];
                                newRow["regionTarget"] = info[7];
                                newRow["negativeWords"] = info[8];
                                newRow["excludeIp"] = info[9];
                                newRow["priceRatio"] = info[10];
                                newRow["beginTime"] = info[11];
                                newRow["endTime"] = info[12];
                                newRow["device"] = info[13];
                                newRow["extendAdType"] = info[14];
                                string result = info[15];
                                if (result == "失败")
                                {
                                    newRow["result"] = "失败：" + info[16];
                                }
                                else
                                {
                                    newRow["result"] = "成功";
                                }

                                // If TryParse fails, t is DateTime.MinValue, so an unparsable time
                                // passes the range test only when fromDt is DateTime.MinValue as
                                // well.
                                DateTime t = DateTime.MinValue;
                                // The text is read back from the row, which holds the same string
                                // as info[0], and parsed with the current culture's date rules, so
                                // the stored time format must suit that culture.
                                DateTime.TryParse(newRow["time"].ToString(), out t);

                                // Both bounds are inclusive: with toDt at 18:00 of a day, a line
                                // stamped exactly 18:00 that day is kept, whereas the sublink, pic
                                // and phone readers drop that same line.
                                if (t >= fromDt && t <= toDt)
                                {
                                    // Rows outside the range were made with NewRow but are never
                                    // added, so they stay detached and the table is unchanged.
                                    planTable.Rows.Add(newRow);
                                }
                            }                      
                        }
                    }
                }
            }
            catch (Exception e)
            {
                CLLog.Error(e.Message, e);
            }
        }

        #region GetUnitRecordTable

        /// <summary>
        /// 获取单元记录table模版
        /// </summary>
        private DataTable getGroupTableTemplate()
        {
            // Unit table template; the unit readers fill every column here from a 10-field line,
            // with flag and reason merged into result.
            DataTable retDt = new DataTable();
            retDt.Columns.Add("time");
            retDt.Columns.Add("editType");
            retDt.Columns.Add("accName");
            retDt.Columns.Add("des1");
            retDt.Columns.Add("des2");
            retDt.Columns.Add("maxPrice");
            retDt.Columns.Add("negativeWords");
            retDt.Columns.Add("device");
            retDt.Columns.Add("pause");
            retDt.Columns.Add("result");
            return retDt;
        }

        /// <summary>
        /// 指定时间查询
        /// </summary>
        public DataTable GetUnitRecordTable(DateTime fromDt, DateTime toDt)
        {
            // Range query over 单元 files; it differs from the unfiltered overload below only in
            // passing fromDt and toDt on, which setGroupRecords applies per line.
            DataTable groupTable = getGroupTableTemplate();
            try
            {
                string[] dates = Directory.GetDirectories(basePath);

                //遍历日期
                foreach (string path in dates)
                {
                    string[] files = Directory.GetFiles(path);
                    if (files != null)
                    {
                        int fileNum = files.Length;
                        for (int i = 0; i < fileNum; i++)
                        {
                            string fullfileName = files[i];
                            FileInfo curFile = new FileInfo(fullfileName);
                            // Same name parsing as the plan scan: 单元_acc1.log yields 单元 and acc1.,
                            // and a name without an underscore or dot throws and ends the scan.
                            string filetitle = curFile.Name.Substring(0, curFile.Name.IndexOf(".") + 1);
                            string[] tmp = filetitle.Split('_');
                            string type = tmp[0];
                            string accName = tmp[1];

                            if (type.Trim() == "单元")
                                setGroupRecords(fullfileName, accName, groupTable, fromDt, toDt);                           
                        }
                    }
                }
            }
            catch (Exception e)
            {
                CLLog.Error(e.Message, e);
            }

            return groupTable;
        }

        /// <summary>
        /// 获取单元记录
        /// </summary>
        public DataTable GetUnitRecordTable()
        {
            // Returns every 10-field line of every 单元 file with no time check, in folder and file
            // listing order.
            DataTable groupTable = getGroupTableTemplate();
            try
            {
                string[] dates = Directory.GetDirectories(basePath);

                //遍历日期
                foreach (string path in dates)
                {
                    string[] files = Directory.GetFiles(path);
                    if (files != null)
                    {
                        int fileNum = files.Length;
                        for (int i = 0; i < fileNum; i++)
                        {
                            string fullfileName = files[i];
                            FileInfo curFile = new FileInfo(fullfileName);
                            string filetitle = curFile.Name.Substring(0, curFile.Name.IndexOf(".") + 1);
                            string[] tmp = filetitle.Split('_');
                            string type = tmp[0];
                            string accName = tmp[1];

                            if (type.Trim() == "单元")
                                setGroupRecords(fullfileName, accName, groupTable);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                CLLog.Error(e.Message, e);
            }

            return groupTable;
        }

        /// <summary>
        /// 设置单元记录
        /// </summary>
        private void setGroupRecords(string fullfileName, string type, DataTable groupTable, DateTime fromDt, DateTime toDt)
        {
            try
            {
                // Files are read whole even when no line falls in the range, since filtering
                // happens per line.
                using (FileStream fs = new FileStream(fullfileName, FileMode.Open))
                {
                    using (StreamReader sr = new StreamReader(fs, Encoding.UTF8))
                    {
                        while (!sr.EndOfStream)
                        {
                            string line = sr.ReadLine();
                            string[] info = line.Split('\t');

                            // Unit lines have 10 fields: time, accName, des1, des2, maxPrice,
                            // pause, negativeWords, device, result flag and reason. Pic lines also
                            // have 10, so only the file name prefix keeps the two kinds apart.
                            if (info != null && info.Length == 10)
                            {
                                DataRow newRow = groupTable.NewRow();
                                newRow["time"] = info[0];
                                newRow["editType"] = type;
                                newRow["accName"] = info[1];
                                newRow["des1"] = info[2];
                                newRow["des2"] = info[3];
                                newRow["maxPrice"] = info[4];
                                newRow["pause"] = info[5];
                                newRow["negativeWords"] = info[6];
                                newRow["device"] = info[7];
                                // Result rule as for plans, with the flag at index 8 and the
                                // reason at index 9.
                                string result = info[8];
                                if (result == "失败")
                                {
                                    newRow["result"] = "失败：" + info[9];
                                }
                                else
                                {
                                    newRow["result"] = "成功";
                                }
                                DateTime t = DateTime.MinValue;
                                // Parses info[0] directly; an unparsable time leaves t at
                                // DateTime.MinValue, which fails the test below unless fromDt is
                                // DateTime.MinValue.
                                DateTime.TryParse(info[0], out t);

                                // Inclusive on both ends, matching the plan reader.
                                if (t >= fromDt && t <= toDt)
                                {
                                    groupTable.Rows.Add(newRow);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                CLLog.Error(e.Message, e);
            }
        }

        /// <summary>
        /// 设置单元记录
        /// </summary>
        private void setGroupRecords(string fullfileName, string type, DataTable groupTable)
        {
            try
            {
                using (FileStream fs = new FileStream(fullfileName, FileMode.Open))
                {
                    using (StreamReader sr = new StreamReader(fs, Encoding.UTF8))
                    {
                        while (!sr.EndOfStream)
                        {
                            string line = sr.ReadLine();
                            string[] info = line.Split('\t');

                            // The unfiltered ad group reader accepts lines of exactly 10 fields,
                            // the same count used by the filtered reader.
                            if (info != null && info.Length == 10)
                            {
                                DataRow newRow = groupTable.NewRow();
                                newRow["time"] = info[0];
                                newRow["editType"] = type;
                                newRow["accName"] = info[1];
                                newRow["des1"] = info[2];
                                newRow["des2"] = info[3];
                                newRow["maxPrice"] = info[4];
                                newRow["pause"] = info[5];
                                newRow["negativeWords"] = info[6];
                                newRow["device"] = info[7];
                                string result = info[8];
                                if (result == "失败")
                                {
                                    newRow["result"] = "失败：" + info[9];
                                }
                                else
                                {
                                    newRow["result"] = "成功";
                                }
                                // No range check here, so lines whose time cannot be parsed are
                                // included.
                                groupTable.Rows.Add(newRow);
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                CLLog.Error(e.Message, e);
            }
        }
        #endregion

        /// <summary>
        /// 获取关键词记录table模版
        /// </summary>
        private DataTable getKeywordTableTemplate()
        {
            // Keyword table template; column order need not follow the file, since the readers
            // fill by name.
            DataTable retDt = new DataTable();
            retDt.Columns.Add("time");
            retDt.Columns.Add("editType");
            retDt.Columns.Add("accName");
            retDt.Columns.Add("des1");
            retDt.Columns.Add("des2");
            retDt.Columns.Add("des3");
            retDt.Columns.Add("matchType");
            retDt.Columns.Add("price");
            retDt.Columns.Add("trackingUrl");
            retDt.Columns.Add("mobileDestinationUrl");
            retDt.Columns.Add("pause");
            retDt.Columns.Add("device");
            retDt.Columns.Add("result");
            return retDt;
        }  

        /// <summary>
        /// 设置关键词
        /// </summary>
        private void setKeywordRecords(string fullfileName, string type, DataTable keywordTable)
        {
            try
            {
                using (FileStream fs = new FileStream(fullfileName, FileMode.Open))
                {
                    using (StreamReader sr = new StreamReader(fs, Encoding.UTF8))
                    {
                        int n = 0;
                        while (!sr.EndOfStream)
                        {
                            string line = sr.ReadLine();
                            string[] info = line.Split('\t');

                            // Keyword lines have 13 fields: time, accName, des1, des2, des3,
                            // matchType, price, trackingUrl, mobileDestinationUrl, pause, device,
                            // result flag and reason.
                            if (info != null && info.Length == 13)
                            {
                                DataRow newRow = keywordTable.NewRow();
                                newRow["time"] = info[0];
                                newRow["editType"] = type;
                                newRow["accName"] = info[1];
                                newRow["des1"] = info[2];
                                newRow["des2"] = info[3];
                                newRow["des3"] = info[4];
                                newRow["matchType"] = info[5];
                                newRow["price"] = info[6];
                                newRow["trackingUrl"] = info[7];
                                newRow["mobileDestinationUrl"] = info[8];
                                newRow["pause"] = info[9];
                                newRow["device"] = info[10];

                                // The flag is at index 11 and the reason at 12, the last two
                                // fields, as in every other layout in this class.
                                string result = info[11];
                                if (result == "失败")
                                {
                                    newRow["result"] = "失败：" + info[12];
                                }
                                else
                                {
                                    newRow["result"] = "成功";
                                }
                                keywordTable.Rows.Add(newRow);
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                CLLog.Error(e.Message, e);
            }
        }

        /// <summary>
        /// Filtered twin of the reader above: same 13-field layout, plus an inclusive range test on
        /// the parsed first field before the row is added.
        /// </summary>
        private void setKeywordRecords(string fullfileName, string type, DataTable keywordTable, DateTime fromDt, DateTime toDt)
        {
            try
            {
                // Opening and decoding match the other readers: UTF-8, one record per line, errors
                // logged and the rest of the file skipped.
                using (FileStream fs = new FileStream(fullfileName, FileMode.Open))
                {
                    using (StreamReader sr = new StreamReader(fs, Encoding.UTF8))
                    {
                        int n = 0;
                        while (!sr.EndOfStream)
                        {
                            string line = sr.ReadLine();
                            string[] info = line.Split('\t');

                            // 13 fields are required; a keyword line with a tab inside a field
                            // splits into more pieces and is dropped.
                            if (info != null && info.Length == 13)
                            {
                                DataRow newRow = keywordTable.NewRow();
                                newRow["time"] = info[0];
                                newRow["editType"] = type;
                                newRow["accName"] = info[1];
                                newRow["des1"] = info[2];
                                newRow["des2"] = info[3];
                                newRow["des3"] = info[4];
                                newRow["matchType"] = info[5];
                                newRow["price"] = info[6];
                                newRow["trackingUrl"] = info[7];
                                newRow["mobileDestinationUrl"] = info[8];
                                newRow["pause"] = info[9];
                                newRow["device"] = info[10];

                                string result = info[11];
                                if (result == "失败")
                                {
                                    newRow["result"] = "失败：" + info[12];
                                }
                                else
                                {
                                    newRow["result"] = "成功";
                                }

                                DateTime t = DateTime.MinValue;
                                DateTime.TryParse(info[0], out t);

                                // A line stamped exactly at fromDt or toDt is kept; a line whose
                                // time fails to parse is kept only when fromDt is
                                // DateTime.MinValue.
                                if (t >= fromDt && t <= toDt)
                                {
                                    keywordTable.Rows.Add(newRow);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                CLLog.Error(e.Message, e);
            }
        }

        #region GetKeywordRecordTable
        /// <summary>
        /// 指定时间查询
        /// </summary>
        public DataTable GetKeywordRecordTable(DateTime fromDt, DateTime toDt)
        {
            // Range query over 关键词 files; when basePath has no subfolders the check below skips
            // the loop and the table comes back empty.
            DataTable tmpDt = getKeywordTableTemplate();
            try
            {
                string[] dates = Directory.GetDirectories(basePath);
                if (dates != null && dates.Length > 0)
                {
                    //遍历日期
                    foreach (string path in dates)
                    {
                        string[] files = Directory.GetFiles(path);

                        if (files != null)
                        {
                            int fileNum = files.Length;
                            for (int i = 0; i < fileNum; i++)
                            {
                                string fullfileName = files[i];
                                FileInfo curFile = new FileInfo(fullfileName);
                                // A name without an underscore or dot throws here and ends the
                                // keyword scan, even when that file is of another kind.
                                string filetitle = curFile.Name.Substring(0, curFile.Name.IndexOf(".") + 1);
                                string[] tmp = filetitle.Split('_');
                                string type = tmp[0];
                                string accName = tmp[1];

                                if (type.Trim() == "关键词")
                                    setKeywordRecords(fullfileName, accName, tmpDt, fromDt, toDt);
                            }
                        }
                    }
                }

            }
            catch (Exception e)
            {
                CLLog.Error(e.Message, e);
            }

            return tmpDt;
        }

        public DataTable GetKeywordRecordTable()
        {

            // Unfiltered keyword query; the scan, name parsing and error handling match
            // GetPlanRecordTable, with 关键词 as the prefix.
            DataTable tmpDt = getKeywordTableTemplate();
            try
            {
                string[] dates = Directory.GetDirectories(basePath);
                if (dates != null && dates.Length > 0)
                {
                    //遍历日期
                    foreach (string path in dates)
                    {
                        string[] files = Directory.GetFiles(path);

                        if (files != null)
                        {
                            int fileNum = files.Length;
                            for (int i = 0; i < fileNum; i++)
                            {
                                string fullfileName = files[i];
                                FileInfo curFile = new FileInfo(fullfileName);
                                string filetitle = curFile.Name.Substring(0, curFile.Name.IndexOf(".") + 1);
                                string[] tmp = filetitle.Split('_');
                                string type = tmp[0];
                                string accName = tmp[1];

                                if (type.Trim() == "关键词")
                                    setKeywordRecords(fullfileName, accName, tmpDt);
                            }
                        }
                    }
                }

            }
            catch (Exception e)
            {
                CLLog.Error(e.Message, e);
            }

            return tmpDt;
        }

        #endregion

        /// <summary>
        /// 获取创意记录table模版
        /// </summary>
        private DataTable getIdeaTableTemplate()
        {
            // Idea table template; displayUrl comes before url here, while the file stores url
            // first.
            DataTable retDt = new DataTable();
            retDt.Columns.Add("time");
            retDt.Columns.Add("editType");
            retDt.Columns.Add("accName");
            retDt.Columns.Add("des1");
            retDt.Columns.Add("des2");
            retDt.Columns.Add("des3");
            retDt.Columns.Add("des4");
            retDt.Columns.Add("des5");
            retDt.Columns.Add("displayUrl");
            retDt.Columns.Add("url");
            retDt.Columns.Add("mobileDisplayUrl");
            retDt.Columns.Add("mobileDestinationUrl");
            retDt.Columns.Add("device");
            retDt.Columns.Add("pause");
            retDt.Columns.Add("result");
            return retDt;
        }  

        /// <summary>
        /// 指定时间查询
        /// </summary>
        private void setIdeaRecords(string fullfileName, string type, DataTable ideaTable, DateTime fromDt, DateTime toDt)
        {
            try
            {
                using (FileStream fs = new FileStream(fullfileName, FileMode.Open))
                {
                    using (StreamReader sr = new StreamReader(fs, Encoding.UTF8))
                    {
                        while (!sr.EndOfStream)
                        {
                            string line = sr.ReadLine();
                            string[] info = line.Split('\t');

                            // Idea lines have 15 fields: time, accName, des1 to des5, url,
                            // displayUrl, mobileDestinationUrl, mobileDisplayUrl, pause, device,
                            // result flag and reason.
                            if (info != null && info.Length == 15)
                            {
                                DataRow newRow = ideaTable.NewRow();
                                newRow["time"] = info[0];
                                newRow["editType"] = type;
                                newRow["accName"] = info[1];
                                newRow["des1"] = info[2];
                                newRow["des2"] = info[3];
                                newRow["des3"] = info[4];
                                newRow["des4"] = info[5];
                                newRow["des5"] = info[6];
                                // The file has url before displayUrl and mobileDestinationUrl
                                // before mobileDisplayUrl, the reverse of the template's column
                                // order, so these indexes cannot follow the template.
                                newRow["url"] = info[7];
                                newRow["displayUrl"] = info[8];
                                newRow["mobileDestinationUrl"] = info[9];
                                newRow["mobileDisplayUrl"] = info[10];
                                newRow["pause"] = info[11];
                                newRow["device"] = info[12];

                                string result = info[13];
                                if (result == "失败")
                                {
                                    newRow["result"] = "失败：" + info[14];
                                }
                                else
                                {
                                    newRow["result"] = "成功";
                                }

                                DateTime t = DateTime.MinValue;
                                DateTime.TryParse(info[0], out t);

                                // Inclusive bounds, so an idea record stamped exactly at fromDt is
                                // kept.
                                if (t >= fromDt && t <= toDt)
                                {
                                    ideaTable.Rows.Add(newRow);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                CLLog.Error(e.Message, e);
            }

        }

        /// <summary>
        /// Unfiltered idea reader: same 15-field layout and result rule as the filtered one, but
        /// every matching line is added whatever its time text.
        /// </summary>
        private void setIdeaRecords(string fullfileName, string type, DataTable ideaTable)
        {
            try
            {
                using (FileStream fs = new FileStream(fullfileName, FileMode.Open))
                {
                    using (StreamReader sr = new StreamReader(fs, Encoding.UTF8))
                    {
                        while (!sr.EndOfStream)
                        {
                            string line = sr.ReadLine();
                            string[] info = line.Split('\t');

                            // This reader takes lines of exactly 15 fields, the same count accepted
                            // by the filtered reader.
                            if (info != null && info.Length == 15)
                            {
                                DataRow newRow = ideaTable.NewRow();
                                newRow["time"] = info[0];
                                newRow["editType"] = type;
                                newRow["accName"] = info[1];
                                newRow["des1"] = info[2];
                                newRow["des2"] = info[3];
                                newRow["des3"] = info[4];
                                newRow["des4"] = info[5];
                                newRow["des5"] = info[6];
                                newRow["url"] = info[7];
                                newRow["displayUrl"] = info[8];
                                newRow["mobileDestinationUrl"] = info[9];
                                newRow["mobileDisplayUrl"] = info[10];
                                newRow["pause"] = info[11];
                                newRow["device"] = info[12];

                                string result = info[13];
                                if (result == "失败")
                                {
                                    newRow["result"] = "失败：" + info[14];
                                }
                                else
                                {
                                    newRow["result"] = "成功";
                                }

                                ideaTable.Rows.Add(newRow);
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                CLLog.Error(e.Message, e);
            }
        }


        /// <summary>
        /// 返回创意table
        /// </summary>
        public DataTable GetIdeaRecordsTable(DateTime fromDt, DateTime toDt)
        {

            // Range query over 创意 files, passing both bounds to the filtered setIdeaRecords.
            DataTable tmpDt = getIdeaTableTemplate();
            try
            {
                string[] dates = Directory.GetDirectories(basePath);
                if (dates != null && dates.Length > 0)
                {
                    //遍历日期
                    foreach (string path in dates)
                    {
                        string[] files = Directory.GetFiles(path);

                        if (files != null)
                        {
                            int fileNum = files.Length;
                            for (int i = 0; i < fileNum; i++)
                            {
                                string fullfileName = files[i];
                                FileInfo curFile = new FileInfo(fullfileName);
                                string filetitle = curFile.Name.Substring(0, curFile.Name.IndexOf(".") + 1);
                                string[] tmp = filetitle.Split('_');
                                string type = tmp[0];
                                string accName = tmp[1];

                                if (type.Trim() == "创意")
                                    setIdeaRecords(fullfileName, accName, tmpDt, fromDt, toDt);
                            }
                        }
                    }
                }

            }
            catch (Exception e)
            {
                CLLog.Error(e.Message, e);
            }

            return tmpDt;
        }

        /// <summary>
        /// Unfiltered idea query; only the 创意 prefix is accepted, and errors end the scan as in the
        /// other Get methods.
        /// </summary>
        public DataTable GetIdeaRecordsTable()
        {

            DataTable tmpDt = getIdeaTableTemplate();
            try
            {
                string[] dates = Directory.GetDirectories(basePath);
                if (dates != null && dates.Length > 0)
                {
                    //遍历日期
                    foreach (string path in dates)
                    {
                        string[] files = Directory.GetFiles(path);

                        if (files != null)
                        {
                            int fileNum = files.Length;
                            for (int i = 0; i < fileNum; i++)
                            {
                                string fullfileName = files[i];
                                FileInfo curFile = new FileInfo(fullfileName);
                                string filetitle = curFile.Name.Substring(0, curFile.Name.IndexOf(".") + 1);
                                string[] tmp = filetitle.Split('_');
                                string type = tmp[0];
                                string accName = tmp[1];

                                if (type.Trim() == "创意")
                                    setIdeaRecords(fullfileName, accName, tmpDt);
                            }
                        }
                    }
                }

            }
            catch (Exception e)
            {
                CLLog.Error(e.Message, e);
            }

            return tmpDt;
        }


        /// <summary>
        /// 获取子链记录table模版
        /// </summary>
        private DataTable getSublinkTableTemplate()
        {
            // Sublink table template: the file stores each description and link as a pair, while
            // here the four links come before the four descriptions.
            DataTable retDt = new DataTable();
            retDt.Columns.Add("time");
            retDt.Columns.Add("editType");
            retDt.Columns.Add("accName");
            retDt.Columns.Add("des1");
            retDt.Columns.Add("des2");
            retDt.Columns.Add("sublink1");
            retDt.Columns.Add("sublink2");
            retDt.Columns.Add("sublink3");
            retDt.Columns.Add("sublink4");
            retDt.Columns.Add("subdes1");
            retDt.Columns.Add("subdes2");
            retDt.Columns.Add("subdes3");
            retDt.Columns.Add("subdes4");
            retDt.Columns.Add("device");
            retDt.Columns.Add("pause");
            retDt.Columns.Add("result");
            return retDt;
        }  

        /// <summary>
        /// 设置子链记录
        /// </summary>
        private void setSublinkRecords(string fullfileName, string type, DataTable sublinkTable, DateTime fromDt, DateTime toDt)
        {
            try
            {
                using (FileStream fs = new FileStream(fullfileName, FileMode.Open))
                {
                    using (StreamReader sr = new StreamReader(fs, Encoding.UTF8))
                    {
                        while (!sr.EndOfStream)
                        {
                            string line = sr.ReadLine();
                            string[] info = line.Split('\t');

                            // Sublink lines have 16 fields: time, accName, des1, des2, four
                            // description and link pairs, device, pause, result flag and reason;
                            // device comes before pause here, unlike the plan and unit layouts.
                            if (info != null && info.Length == 16)
                            {
                                DataRow newRow = sublinkTable.NewRow();
                                newRow["time"] = info[0];
                                // The time is tested first and the line abandoned with continue,
                                // leaving the new row detached; the other fields are read only for
                                // lines inside the range.
                                DateTime t = DateTime.MinValue;
                                DateTime.TryParse(info[0], out t);
                                // Both bounds are exclusive: with fromDt at midnight, a line
                                // stamped exactly at that midnight is skipped here though the plan
                                // reader would keep it. An unparsable time gives
                                // DateTime.MinValue, which is never above fromDt, so such lines
                                // are always skipped.
                                if (t <= fromDt || t >= toDt)
                                {
                                    continue;
                                }
                                newRow["editType"] = type;
                                newRow["accName"] = info[1];
                                newRow["des1"] = info[2];
                                newRow["des2"] = info[3];
                                newRow["subdes1"] = info[4];
                                newRow["sublink1"] = info[5];
                                newRow["subdes2"] = info[6];
                                newRow["sublink2"] = info[7];
                                newRow["subdes3"] = info[8];
                                newRow["sublink3"] = info[9];
                                newRow["subdes4"] = info[10];
                                newRow["sublink4"] = info[11];
                                newRow["device"] = info[12];
                                newRow["pause"] = info[13];
                                string result = info[14];
                                if (result == "失败")
                                {
                                    newRow["result"] = "失败：" + info[15];
                                }
                                else
                                {
                                    newRow["result"] = "成功";
                                }
                                sublinkTable.Rows.Add(newRow);
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                CLLog.Error(e.Message, e);
            }

        }

        /// <summary>
        /// Unfiltered sublink reader: no time parsing, so every 16-field line is added, including
        /// those stamped exactly at a bound or with unreadable times.
        /// </summary>
        private void setSublinkRecords(string fullfileName, string type, DataTable sublinkTable)
        {
            try
            {
                using (FileStream fs = new FileStream(fullfileName, FileMode.Open))
                {
                    using (StreamReader sr = new StreamReader(fs, Encoding.UTF8))
                    {
                        while (!sr.EndOfStream)
                        {
                            string line = sr.ReadLine();
                            string[] info = line.Split('\t');

                            if (info != null && info.Length == 16)
                            {
                                DataRow newRow = sublinkTable.NewRow();
                                newRow["time"] = info[0];
                                newRow["editType"] = type;
                                newRow["accName"] = info[1];
                                newRow["des1"] = info[2];
                                newRow["des2"] = info[3];
                                // As in the filtered reader, each pair is read as the description
                                // first and then the link.
                                newRow["subdes1"] = info[4];
                                newRow["sublink1"] = info[5];
                                newRow["subdes2"] = info[6];
                                newRow["sublink2"] = info[7];
                                newRow["subdes3"] = info[8];
                                newRow["sublink3"] = info[9];
                                newRow["subdes4"] = info[10];
                                newRow["sublink4"] = info[11];
                                newRow["device"] = info[12];
                                newRow["pause"] = info[13];
                                string result = info[14];
                                if (result == "失败")
                                {
                                    newRow["result"] = "失败：" + info[15];
                                }
                                else
                                {
                                    newRow["result"] = "成功";
                                }
                                sublinkTable.Rows.Add(newRow);
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                CLLog.Error(e.Message, e);
            }

        }

        /// <summary>
        /// 指定时间查询
        /// </summary>
        public DataTable GetSublinkRecordTable(DateTime fromDt, DateTime toDt)
        {

            // Because setSublinkRecords uses exclusive bounds, fromDt and toDt themselves fall
            // outside the result: passing midnight to the next midnight drops records stamped at
            // either midnight.
            DataTable tmpDt = getSublinkTableTemplate();
            try
            {
                string[] dates = Directory.GetDirectories(basePath);
                if (dates != null && dates.Length > 0)
                {
                    //遍历日期
                    foreach (string path in dates)
                    {
                        string[] files = Directory.GetFiles(path);

                        if (files != null)
                        {
                            int fileNum = files.Length;
                            for (int i = 0; i < fileNum; i++)
                            {
                                string fullfileName = files[i];
                                FileInfo curFile = new FileInfo(fullfileName);
                                string filetitle = curFile.Name.Substring(0, curFile.Name.IndexOf(".") + 1);
                                string[] tmp = filetitle.Split('_');
                                string type = tmp[0];
                                string accName = tmp[1];

                                if (type.Trim() == "子链")
                                    setSublinkRecords(fullfileName, accName, tmpDt, fromDt, toDt);
                            }
                        }
                    }
                }

            }
            catch (Exception e)
            {
                CLLog.Error(e.Message, e);
            }

            return tmpDt;
        }

        public DataTable GetSublinkRecordTable()
        {

            // Unfiltered sublink query, with the same scan as the other Get methods and 子链 as the
            // prefix.
            DataTable tmpDt = getSublinkTableTemplate();
            try
            {
                string[] dates = Directory.GetDirectories(basePath);
                if (dates != null && dates.Length > 0)
                {
                    //遍历日期
                    foreach (string path in dates)
                    {
                        string[] files = Directory.GetFiles(path);

                        if (files != null)
                        {
                            int fileNum = files.Length;
                            for (int i = 0; i < fileNum; i++)
                            {
                                string fullfileName = files[i];
                                FileInfo curFile = new FileInfo(fullfileName);
                                string filetitle = curFile.Name.Substring(0, curFile.Name.IndexOf(".") + 1);
                                string[] tmp = filetitle.Split('_');
                                string type = tmp[0];
                                string accName = tmp[1];

                                if (type.Trim() == "子链")
                                    setSublinkRecords(fullfileName, accName, tmpDt);
                            }
                        }
                    }
                }

            }
            catch (Exception e)
            {
                CLLog.Error(e.Message, e);
            }

            return tmpDt;
        }

        /// <summary>
        /// 获取图片记录table模版
        /// </summary>
        private DataTable getPicTableTemplate()
        {
            // Pic table template; link and imgurl sit between des2 and device, the same relative
            // order as in the file.
            DataTable retDt = new DataTable();
            retDt.Columns.Add("time");
            retDt.Columns.Add("editType");
            retDt.Columns.Add("accName");
            retDt.Columns.Add("des1");
            retDt.Columns.Add("des2");
            retDt.Columns.Add("link");
            retDt.Columns.Add("imgurl");
            retDt.Columns.Add("device");
            retDt.Columns.Add("pause");
            retDt.Columns.Add("result");
            return retDt;
        }  

        /// <summary>
        /// 设置图片
        /// </summary>
        private void setPicRecords(string fullfileName, string type, DataTable picTable, DateTime fromDt, DateTime toDt)
        {
            try
            {
                using (FileStream fs = new FileStream(fullfileName, FileMode.Open))
                {
                    using (StreamReader sr = new StreamReader(fs, Encoding.UTF8))
                    {
                        while (!sr.EndOfStream)
                        {
                            string line = sr.ReadLine();
                            string[] info = line.Split('\t');

                            // Pic lines have 10 fields: time, accName, des1, des2, link, imgurl,
                            // device, pause, result flag and reason.
                            if (info != null && info.Length == 10)
                            {
                                DataRow newRow = picTable.NewRow();
                                newRow["time"] = info[0];
                                DateTime t = DateTime.MinValue;
                                DateTime.TryParse(info[0], out t);
                                // Exclusive bounds as in the sublink reader: a line stamped
                                // exactly at toDt is skipped, and an unparsable time is always
                                // skipped.
                                if (t <= fromDt || t >= toDt)
                                {
                                    continue;
                                }

                                newRow["editType"] = type;
                                newRow["accName"] = info[1];
                                newRow["des1"] = info[2];
                                newRow["des2"] = info[3];
                                newRow["link"] = info[4];
                                newRow["imgurl"] = info[5];
                                newRow["device"] = info[6];
                                newRow["pause"] = info[7];
                                string result = info[8];
                                if (result == "失败")
                                {
                                    newRow["result"] = "失败：" + info[9];
                                }
                                else
                                {
                                    newRow["result"] = "成功";
                                }
                                picTable.Rows.Add(newRow);
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                CLLog.Error(e.Message, e);
            }
        }

        /// <summary>
        /// Unfiltered pic reader: same 10-field layout, no range test, so every matching line is
        /// added.
        /// </summary>
        private void setPicRecords(string fullfileName, string type, DataTable picTable)
        {
            try
            {
                using (FileStream fs = new FileStream(fullfileName, FileMode.Open))
                {
                    using (StreamReader sr = new StreamReader(fs, Encoding.UTF8))
                    {
                        while (!sr.EndOfStream)
                        {
                            string line = sr.ReadLine();
                            string[] info = line.Split('\t');

                            if (info != null && info.Length == 10)
                            {
                                DataRow newRow = picTable.NewRow();
                                newRow["time"] = info[0];

                                newRow["editType"] = type;
                                newRow["accName"] = info[1];
                                newRow["des1"] = info[2];
                                newRow["des2"] = info[3];
                                newRow["link"] = info[4];
                                newRow["imgurl"] = info[5];
                                newRow["device"] = info[6];
                                newRow["pause"] = info[7];
                                string result = info[8];
                                if (result == "失败")
                                {
                                    newRow["result"] = "失败：" + info[9];
                                }
                                else
                                {
                                    newRow["result"] = "成功";
                                }
                                picTable.Rows.Add(newRow);
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                CLLog.Error(e.Message, e);
            }
        }

        /// <summary>
        /// Range query over 图片 files using the exclusive test in setPicRecords.
        /// </summary>
        public DataTable GetPicRecordTable(DateTime fromDt, DateTime toDt)
        {
            DataTable tmpDt = getPicTableTemplate();
            try
            {
                string[] dates = Directory.GetDirectories(basePath);
                if (dates != null && dates.Length > 0)
                {
                    //遍历日期
                    foreach (string path in dates)
                    {
                        string[] files = Directory.GetFiles(path);

                        if (files != null)
                        {
                            int fileNum = files.Length;
                            for (int i = 0; i < fileNum; i++)
                            {
                                string fullfileName = files[i];
                                FileInfo curFile = new FileInfo(fullfileName);
                                string filetitle = curFile.Name.Substring(0, curFile.Name.IndexOf(".") + 1);
                                string[] tmp = filetitle.Split('_');
                                string type = tmp[0];
                                string accName = tmp[1];

                                if (type.Trim() == "图片")
                                    setPicRecords(fullfileName, accName, tmpDt, fromDt, toDt);
                            }
                        }
                    }
                }

            }
            catch (Exception e)
            {
                CLLog.Error(e.Message, e);
            }

            return tmpDt;
        }

        /// <summary>
        /// Unfiltered pic query with 图片 as the prefix; a malformed name of any kind still ends the
        /// scan.
        /// </summary>
        public DataTable GetPicRecordTable()
        {
            DataTable tmpDt = getPicTableTemplate();
            try
            {
                string[] dates = Directory.GetDirectories(basePath);
                if (dates != null && dates.Length > 0)
                {
                    //遍历日期
                    foreach (string path in dates)
                    {
                        string[] files = Directory.GetFiles(path);

                        if (files != null)
                        {
                            int fileNum = files.Length;
                            for (int i = 0; i < fileNum; i++)
                            {
                                string fullfileName = files[i];
                                FileInfo curFile = new FileInfo(fullfileName);
                                string filetitle = curFile.Name.Substring(0, curFile.Name.IndexOf(".") + 1);
                                string[] tmp = filetitle.Split('_');
                                string type = tmp[0];
                                string accName = tmp[1];

                                if (type.Trim() == "图片")
                                    setPicRecords(fullfileName, accName, tmpDt);
                            }
                        }
                    }
                }

            }
            catch (Exception e)
            {
                CLLog.Error(e.Message, e);
            }

            return tmpDt;
        }


        /// <summary>
        /// 获取电话直呼记录模版
        /// </summary>
        private DataTable getPhoneTableTemplate()
        {
            // Eight columns: seven filled from the line, where the flag and reason fields merge
            // into result, and editType from the file name.
            DataTable retDt = new DataTable();
            retDt.Columns.Add("time");
            retDt.Columns.Add("editType");
            retDt.Columns.Add("accName");
            retDt.Columns.Add("des1");
            retDt.Columns.Add("des2");
            retDt.Columns.Add("phonenum");
            retDt.Columns.Add("pause");
            retDt.Columns.Add("result");
            return retDt;
        } 

        /// <summary>
        /// 设置电话直呼
        /// </summary>
        private void setPhoneRecords(string fullfileName, string type, DataTable phoneTable, DateTime fromDt, DateTime toDt)
        {
            try
            {
                using (FileStream fs = new FileStream(fullfileName, FileMode.Open))
                {
                    using (StreamReader sr = new StreamReader(fs, Encoding.UTF8))
                    {
                        while (!sr.EndOfStream)
                        {
                            string line = sr.ReadLine();
                            string[] info = line.Split('\t');

                            // Phone lines have 8 fields: time, accName, des1, des2, phonenum,
                            // pause, result flag and reason.
                            if (info != null && info.Length == 8)
                            {
                                DataRow newRow = phoneTable.NewRow();
                                newRow["time"] = info[0];
                                DateTime t = DateTime.MinValue;
                                DateTime.TryParse(info[0], out t);
                                // Exclusive bounds again; phone, sublink and pic share this test,
                                // while plan, unit, keyword and idea keep records stamped on the
                                // bounds.
                                if (t <= fromDt || t >= toDt)
                                {
                                    continue;
                                }
                                newRow["editType"] = type;
                                newRow["accName"] = info[1];
                                newRow["des1"] = info[2];
                                newRow["des2"] = info[3];
                                newRow["phonenum"] = info[4];
                                newRow["pause"] = info[5];
                                string result = info[6];
                                if (result == "失败")
                                {
                                    newRow["result"] = "失败：" + info[7];
                                }
                                else
                                {
                                    newRow["result"] = "成功";
                                }
                                phoneTable.Rows.Add(newRow);
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                CLLog.Error(e.Message, e);
            }
        }

        /// <summary>
        /// Unfiltered phone reader; the 8-field layout matches the filtered one and no time is
        /// parsed.
        /// </summary>
        private void setPhoneRecords(string fullfileName, string type, DataTable phoneTable)
        {
            try
            {
                using (FileStream fs = new FileStream(fullfileName, FileMode.Open))
                {
                    using (StreamReader sr = new StreamReader(fs, Encoding.UTF8))
                    {
                        while (!sr.EndOfStream)
                        {
                            string line = sr.ReadLine();
                            string[] info = line.Split('\t');

                            // This reader takes lines of exactly 8 fields, the same count as the
                            // filtered reader.
                            if (info != null && info.Length == 8)
                            {
                                DataRow newRow = phoneTable.NewRow();
                                newRow["time"] = info[0];
                                newRow["editType"] = type;
                                newRow["accName"] = info[1];
                                newRow["des1"] = info[2];
                                newRow["des2"] = info[3];
                                newRow["phonenum"] = info[4];
                                newRow["pause"] = info[5];
                                string result = info[6];
                                if (result == "失败")
                                {
                                    newRow["result"] = "失败：" + info[7];
                                }
                                else
                                {
                                    newRow["result"] = "成功";
                                }
                                phoneTable.Rows.Add(newRow);
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                CLLog.Error(e.Message, e);
            }
        }

        /// <summary>
        /// 拉入时间段，查询电话直呼记录
        /// </summary>
        public DataTable GetPhoneRecordTable(DateTime fromDt, DateTime toDt)
        {

            // Range query over 电话直呼 files; the whole prefix before the first underscore must equal
            // that literal after trimming.
            DataTable tmpDt = getPhoneTableTemplate();
            try
            {
                string[] dates = Directory.GetDirectories(basePath);
                if (dates != null && dates.Length > 0)
                {
                    //遍历日期
                    foreach (string path in dates)
                    {
                        // Each subfolder is listed separately; a listing failure in one subfolder
                        // ends the whole phone scan through the outer catch.
                        string[] files = Directory.GetFiles(path);

                        if (files != null)
                        {
                            int fileNum = files.Length;
                            for (int i = 0; i < fileNum; i++)
                            {
                                string fullfileName = files[i];
                                FileInfo curFile = new FileInfo(fullfileName);
                                string filetitle = curFile.Name.Substring(0, curFile.Name.IndexOf(".") + 1);
                                string[] tmp = filetitle.Split('_');
                                string type = tmp[0];
                                string accName = tmp[1];

                                if (type.Trim() == "电话直呼")
                                    setPhoneRecords(fullfileName, accName, tmpDt, fromDt, toDt);
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                CLLog.Error(e.Message, e);
            }

            return tmpDt;
        }

        /// <summary>
        /// Unfiltered phone query; same scan and error handling as every other Get method.
        /// </summary>
        public DataTable GetPhoneRecordTable()
        {

            DataTable tmpDt = getPhoneTableTemplate();
            try
            {
                string[] dates = Directory.GetDirectories(basePath);
                if (dates != null && dates.Length > 0)
                {
                    //遍历日期
                    foreach (string path in dates)
                    {
                        string[] files = Directory.GetFiles(path);

                        if (files != null)
                        {
                            int fileNum = files.Length;
                            for (int i = 0; i < fileNum; i++)
                            {
                                string fullfileName = files[i];
                                FileInfo curFile = new FileInfo(fullfileName);
                                string filetitle = curFile.Name.Substring(0, curFile.Name.IndexOf(".") + 1);
                                string[] tmp = filetitle.Split('_');
                                string type = tmp[0];
                                string accName = tmp[1];

                                if (type.Trim() == "电话直呼")
                                    setPhoneRecords(fullfileName, accName, tmpDt);
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                CLLog.Error(e.Message, e);
            }

            // Rows from every 电话直呼 file come back in listing order, or the table is empty if no
            // such file exists or the scan failed before any row was added.
            return tmpDt;
        }
    }
}
