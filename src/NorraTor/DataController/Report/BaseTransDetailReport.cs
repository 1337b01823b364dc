/*
 * Downloads the raw tracking-log report and imports a downloaded file into the local tracking
 * database. DownLoadReport hands the task to ReportDownloadFileManager while background processing
 * is paused. AddTrackingEventDataToDB(AGDownLoadInfo) drives the import. GetReportDataDic parses
 * the tab-separated, GB2312-encoded file into one AGTrackingEvt per data row, each carrying a
 * ClickLevel built by GetClickLevelData. The old event and route rows for the download's ckey are
 * then deleted, new rows go to TrackingEventAsync and TrackingEventRouteAsync through one
 * Transaction call each, and the info row's status is set to 2. Every database helper opens its
 * own connection and closes it in a finally block.
 */
using NorraTor.DataController.BackGroundPro;
using NorraTor.DataController.Report.ReportDownloadFile;
using NorraTor.Common;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SQLite;
using System.IO;
using System.Text;
using NorraTor.Entity;
using NorraTor.Function;
using SQLite;
using NorraTor.Interface;

namespace NorraTor.DataController.Report
{
    //目前日志原始数据下载的DataController层
    public class BaseTransDetailReport : ReportDownloadUtils, IAGReport
    {
        /// <summary>
        /// Entry point for a download task: the bool result and the text left in msg come straight
        /// from ReportDownloadFileManager.DoDownLoadReportFile, which runs while
        /// BackGroundProManager is inactive.
        /// </summary>
        public bool DownLoadReport(AGReportDownloadTask agTask, BindingList<AGReportDownloadTask> dataSourceList, ref string msg)
        {
            //执行下载操作
            return GetTransDetailReportAsync(agTask, dataSourceList, ref msg);
        }

        /// <summary>
        /// 请求日志原始数据报告符
        /// </summary>
        private bool GetTransDetailReportAsync(AGReportDownloadTask curDownloadTask, BindingList<AGReportDownloadTask> dataSourceList, ref string msg)
        {
            // Background processing is switched off while the file downloads and switched back on
            // afterwards, also when DoDownLoadReportFile throws.
            BackGroundProManager.GetInstance().IsActive = false;

            Dictionary<string, List<string>> dicCid = new Dictionary<string, List<string>>();

            try
            {
                // The manager receives the task, the bound task list, an empty dictionary and the
                // message by reference. Its bool becomes this method's result, returned only after
                // the finally block has set IsActive back to true.
                return ReportDownloadFileManager.GetInstance().DoDownLoadReportFile(curDownloadTask, dataSourceList, ref dicCid, ref msg);
            }
            finally
            {
                BackGroundProManager.GetInstance().IsActive = true;
            }

        }

        /// <summary>
        /// 将日志原始数据添加到数据库
        /// </summary>
        /// <param name="downloadInfo"></param>
        public void AddTrackingEventDataToDB(AGDownLoadInfo downloadInfo)
        {
            // A null download info is ignored: no file is read and no table is touched.
            if (downloadInfo == null)
            {
                return;
            }

            // The stored FileName carries no extension, so the report is looked up as FileName
            // plus .csv. When FileName is not a full path, the lookup is relative to the process's
            // current directory.
            string fileName = downloadInfo.FileName + ".csv";

            //获取报告数据
            Dictionary<int, AGTrackingEvt> reportDataDic = GetReportDataDic(fileName);
            // A file that is missing or can't be read leaves the stored rows and the status as
            // they are.
            if (reportDataDic == null)
            {
                return;
            }

            List<string> deleteCkeyList = new List<string>();
            //删除ckey相关信息以及报告信息
            deleteCkeyList.Add(downloadInfo.CKey);
            // Old rows for this ckey are removed before inserting, so importing the same file
            // twice leaves one copy of its events rather than two. The false flag keeps the
            // TrackingDownLoadInfoAsync row, which the status update below must still find by
            // ckey.
            DeleteOutdateDataInDB(deleteCkeyList, false);

            // An empty dictionary, from a file with only a header or with no lines at all, passes
            // the null check above. In that case the old rows are still cleared, nothing new is
            // inserted and the status is still set.
            AddTrackingEventReportDataDicToDB(reportDataDic, downloadInfo.CKey);

            // Both insert helpers log their own exceptions and return normally, so this status is
            // set and saved whenever the file was parsed.
            downloadInfo.Status = 2;

            //修改cKeyInfo状态信息
            UpdateDownLoadInfoStatusToDB(downloadInfo);

            //GC优化
            GC.Collect();
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string EscapeSqlValue(string value)
        {
            // Doubles each single quote so the value can sit inside a quoted SQL literal: ab'c
            // becomes ab''c and is written as 'ab''c'. Null stays null, and string concatenation
            // turns it into an empty literal ''.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 删除数据库中报告下载时已过期的数据
        /// </summary>
        /// <param name="deleteCkeyList"></param>
        private void DeleteOutdateDataInDB(List<string> deleteCkeyList, bool ifDeleteInfoData)
        {
            // A null or empty list means nothing to delete, and the database is not opened.
            if (deleteCkeyList == null || deleteCkeyList.Count == 0)
            {
                return;
            }

            SQLite.SQLite sqLite = new SQLite.SQLite();
            // Each helper opens the tracking database with its own connection and passes the same
            // name and password again to CloseDB in its finally block.
            sqLite.OpenDB(Const.DB_AGTRACKINGDATA, Const.DB_PASSWORD);

            try
            {
                string whereStatement = string.Empty;
                // Builds one OR chain over all keys. For keys a and b the loop yields ckey = 'a'
                // or ckey = 'b'; the last term gets no trailing or.
                for (int i = 0; i < deleteCkeyList.Count; i++)
                {
                    if (i == deleteCkeyList.Count - 1)
                    {
                        whereStatement = whereStatement + "ckey = '" + EscapeSqlValue(deleteCkeyList[i]) + "'";
                    }
                    else
                    {
                        whereStatement = whereStatement + "ckey = '" + EscapeSqlValue(deleteCkeyList[i]) + "' or ";
                    }
                }

                string strSql = string.Empty;
                // The info table is cleared only on request. The event and route tables are
                // cleared for the same keys either way.
                if (ifDeleteInfoData)
                {
                    strSql = string.Format("DELETE FROM TrackingDownLoadInfoAsync WHERE {0}", whereStatement);
                    sqLite.ExecuteNonQuery(strSql);
                }
                // Event rows are deleted before route rows, and both statements use the same OR
                // chain.
                strSql = string.Format("DELETE FROM TrackingEventAsync WHERE {0}", whereStatement);
                sqLite.ExecuteNonQuery(strSql);

                strSql = string.Format("DELETE FROM TrackingEventRouteAsync WHERE {0}", whereStatement);
                sqLite.ExecuteNonQuery(strSql);
            }
            catch (Exception e)
            {
                // The exception is logged and not rethrown, and the statements after the failing
                // one do not run.
                CLLog.Error("DeleteTrackingDataInDB() : ", e);
            }
            finally
            {
                // Closes the connection whether or not a statement failed.
                sqLite.CloseDB(Const.DB_AGTRACKINGDATA, Const.DB_PASSWORD);
            }
        }

        /// <summary>
        /// 修改AGDownLoadInfo的状态信息
        /// </summary>
        /// <param name="downloadInfo"></param>
        private void UpdateDownLoadInfoStatusToDB(AGDownLoadInfo downloadInfo)
        {
            // A null download info is ignored without opening the database.
            if (downloadInfo == null)
            {
                return;
            }

            SQLite.SQLite sqLite = new SQLite.SQLite();
            sqLite.OpenDB(Const.DB_AGTRACKINGDATA, Const.DB_PASSWORD);

            try
            {
                // Writes the in-memory status onto the info row with the same ckey. If no such row
                // exists, the UPDATE changes nothing and no error is raised.
                sqLite.ExecuteNonQuery(string.Format("UPDATE TrackingDownLoadInfoAsync SET status={0} WHERE ckey='{1}'", downloadInfo.Status, EscapeSqlValue(downloadInfo.CKey)));
            }
            catch (Exception e)
            {
                CLLog.Error("UpdateDownLoadInfoStatusToDB() : ", e);
            }
            finally
            {
                sqLite.CloseDB(Const.DB_AGTRACKINGDATA, Const.DB_PASSWORD);
            }
        }

        /// <summary>
        /// 添加日志原始数据报告数据
        /// </summary>
        /// <param name="reportDataDic"></param>
        /// <param name="ckey"></param>
        private void AddTrackingEventReportDataDicToDB(Dictionary<int, AGTrackingEvt> reportDataDic, string ckey)
        {
            // A null or empty dictionary writes nothing to either table.
            if (reportDataDic == null || reportDataDic.Count == 0)
            {
                return;
            }

            // The route list collects whole ClickLevel objects; AddTrackingEventRouteDataToDB
            // expands each one into one row per level.
            List<AGTrackingEvt> trackingEvtDataList = new List<AGTrackingEvt>();
            List<ClickLevel> trackingEvtRouteDataList = new List<ClickLevel>();

            // Flattens the dictionary: each event goes to the event list and its ClickLevel
            // entries to the route list. From GetReportDataDic every event holds exactly one
            // ClickLevel, so three events with two levels each give three event rows and six route
            // rows.
            foreach (var key in reportDataDic.Keys)
            {
                var value = reportDataDic[key];
                trackingEvtDataList.Add(value);
                trackingEvtRouteDataList.AddRange(value.ClickLevelList);
            }

            // Events are written before routes. Each call opens its own connection and hands its
            // statements to its own Transaction call.
            AddTrackingEventDataToDB(trackingEvtDataList, ckey);

            AddTrackingEventRouteDataToDB(trackingEvtRouteDataList, ckey);
            trackingEvtDataList = null;
            trackingEvtRouteDataList = null;
        }

        /// <summary>
        /// Builds one INSERT and one parameter array per event and runs them all through a single
        /// Transaction call. Both lists grow in step, so entry n of each comes from the same event.
        /// </summary>
        private void AddTrackingEventDataToDB(List<AGTrackingEvt> trackingEvtDataList, string ckey)
        {
            if (trackingEvtDataList == null || trackingEvtDataList.Count == 0)
            {
                return;
            }

            SQLite.SQLite sqLite = new SQLite.SQLite();
            sqLite.OpenDB(Const.DB_AGTRACKINGDATA, Const.DB_PASSWORD);

            try
            {
                // Statements and parameter arrays for the whole file are held in memory before
                // anything is written, so memory use grows with the number of rows.
                List<string> SQLVec = new List<string>();
                List<SQLiteParameter[]> paramsVec = new List<SQLiteParameter[]>();

                foreach (AGTrackingEvt trackingEvt in trackingEvtDataList)
                {
                    //用于按日显示日志数据
                    DateTime evtDateTime = trackingEvt.EvtDateTime;

                    string rkey = trackingEvt.Rkey;
                    // The stored cid is the logged-in account's UserCID, not the cid parsed from
                    // the file, and the same value goes on every row.
                    int cid = UserInfoHelper.GetInstance().Account.UserCID;
                    int accid = trackingEvt.Accid;
                    string accname = trackingEvt.AccName;

                    string des1 = trackingEvt.Des1;
                    string des2 = trackingEvt.Des2;
                    string des3 = trackingEvt.Des3;
                    int eventid = trackingEvt.EvenTid;
                    // Both times are written as text in the sortable "s" pattern,
                    // yyyy-MM-ddTHH:mm:ss. A time that was missing or unparsable in the file,
                    // DateTime.MinValue, is written in that same pattern rather than as NULL.
                    DateTime indatetime = trackingEvt.IndateTime;
                    string evtp1 = trackingEvt.Evtp1;
                    string evtp2 = trackingEvt.Evtp2;
                    string evtp3 = trackingEvt.Evtp3;
                    string evtp4 = trackingEvt.Evtp4;
                    string url = trackingEvt.InURL;
                    int matchType = trackingEvt.MatchType;
                    double orev = trackingEvt.Orev;
                    double[] revArr = new double[24];
                    int revArrLen = trackingEvt.REV.Length;
                    // Fits the event's REV to exactly 24 slots. A REV of length 10 fills slots 0
                    // to 9 and sets slots 10 to 23 to -1, and entries past the 24th are dropped.
                    // Events parsed by GetReportDataDic already carry 24 values.
                    if (trackingEvt.REV != null)
                    {
                        for (int i = 0; i < 24; i++)
                        {
                            if (i < revArrLen)
                            {
                                revArr[i] = trackingEvt.REV[i];
                            }
                            else
                            {
                                revArr[i] = -1;
                            }
                        }
                    }
                    string param = trackingEvt.Param;
                    string refurl = trackingEvt.RefURL;
                    string refwebsite = trackingEvt.RefWebsite;
                    int region1 = trackingEvt.Region1;
                    int region2 = trackingEvt.Region2;
                    int region3 = trackingEvt.Region3;
                    string searchword = trackingEvt.SearchWord;
                    string tid = trackingEvt.Tid;
                    int uid = trackingEvt.Uid;
                    string uname = trackingEvt.Uname;
                    string userid = trackingEvt.UserId;
                    string userip = trackingEvt.UserIp;
                    string src3 = trackingEvt.Src3;
                    string channel = trackingEvt.Channel;
                    string media = trackingEvt.Media;

                    // Every event row is stored with device 2.
                    int device = 2;
                    // After a null for the first column, the statement takes 58 named values in
                    // table column order, so the table must keep exactly that column layout.
                    string strSql = "INSERT INTO TrackingEventAsync VALUES " +
                        "(null,@ckey,@rkey,@device,@cid,@accid,@accname,@des1,@des2,@des3,@eventid,@evtdatetime,@indatetime,@evtp1,@evtp2,@evtp3,@evtp4,@inurl" +
                        ",@matchType,@orev,@rev1,@rev2,@rev3,@rev4,@rev5,@rev6,@rev7,@rev8,@rev9,@rev10,@rev11,@rev12,@rev13,@rev14,@rev15,@rev16,@rev17,@rev18" +
                        ",@rev19,@rev20,@rev21,@rev22,@rev23,@rev24,@param,@refurl,@refwebsite,@region1,@region2,@region3,@searchword,@tid,@uid,@uname,@userid" +
                        ",@userip,@src3,@channel,@media)";

                    SQLVec.Add(strSql);

                    // Parameters are matched to the statement by name, so their order here need
                    // not follow the column order; device comes last. The order does matter for
                    // the 24 nulls after orev, at positions 18 to 41, which the loop below fills.
                    SQLiteParameter[] paramsArr = new SQLiteParameter[]{new SQLiteParameter("ckey",ckey),new SQLiteParameter("rkey",rkey),new SQLiteParameter("cid",cid),new SQLiteParameter("accid",accid)
                                    ,new SQLiteParameter("accname",accname),new SQLiteParameter("des1",des1),new SQLiteParameter("des2",des2),new SQLiteParameter("des3",des3)
                                    ,new SQLiteParameter("eventid",eventid),new SQLiteParameter("evtdatetime",evtDateTime.ToString("s")),new SQLiteParameter("indatetime",indatetime.ToString("s")),new SQLiteParameter("evtp1",evtp1),new SQLiteParameter("evtp2",evtp2)
                                    ,new SQLiteParameter("evtp3",evtp3),new SQLiteParameter("evtp4",evtp4),new SQLiteParameter("inurl",url)
                                    ,new SQLiteParameter("matchType",matchType),new SQLiteParameter("orev",orev)
                                    //rev1-rev24 由下方循环填充
                                    ,null,null,null,null,null,null,null,null,null,null,null,null
                                    ,null,null,null,null,null,null,null,null,null,null,null,null
                                    ,new SQLiteParameter("param",param),new SQLiteParameter("refurl",refurl),new SQLiteParameter("refwebsite",refwebsite),new SQLiteParameter("region1",region1)
                                    ,new SQLiteParameter("region2",region2),new SQLiteParameter("region3",region3),new SQLiteParameter("searchword",searchword),new SQLiteParameter("tid",tid)
                                    ,new SQLiteParameter("uid",uid),new SQLiteParameter("uname",uname),new SQLiteParameter("userid",userid),new SQLiteParameter("userip",userip)
                                    ,new SQLiteParameter("src3",src3),new SQLiteParameter("channel",channel),new SQLiteParameter("media",media),new SQLiteParameter("device",device)};

                    for (int i = 0; i < 24; i++)
                    {
                        // Slot i goes to parameter rev(i+1) at position 18+i, so slot 0 becomes
                        // rev1 at 18 and slot 23 becomes rev24 at 41. A negative slot, whether
                        // padding, a -1 for a missing revN column or a negative value in the file,
                        // is stored as NULL. A 0 from a blank or unparsable cell is stored as 0.
                        if (revArr[i] < 0)
                        {
                            paramsArr[18 + i] = new SQLiteParameter("rev" + (i + 1), null);
                        }
                        else
                        {
                            paramsArr[18 + i] = new SQLiteParameter("rev" + (i + 1), revArr[i]);
                        }
                    }
                    paramsVec.Add(paramsArr);
                }
                // The statement array and parameter array are passed side by side, one element of
                // each per event.
                sqLite.Transaction(SQLVec.ToArray(), paramsVec.ToArray());
                SQLVec = null;
                paramsVec = null;
            }
            catch (Exception ex)
            {
                // Errors are logged and not rethrown, so the calling import goes on to the route
                // insert and the status update.
                CLLog.Error("AddTrackingEventDataToDB(): ", ex);
            }
            finally
            {
                sqLite.CloseDB(Const.DB_AGTRACKINGDATA, Const.DB_PASSWORD);
                GC.Collect();
            }
        }

        /// <summary>
        /// Writes one TrackingEventRouteAsync row for each LevelClick of each ClickLevel. All
        /// statements are collected first and then handed to a single Transaction call, like the
        /// event insert.
        /// </summary>
        private void AddTrackingEventRouteDataToDB(List<ClickLevel> trackingEvtRouteDataList, string ckey)
        {
            if (trackingEvtRouteDataList == null || trackingEvtRouteDataList.Count == 0)
            {
                return;
            }

            SQLite.SQLite sqLite = new SQLite.SQLite();
            sqLite.OpenDB(Const.DB_AGTRACKINGDATA, Const.DB_PASSWORD);

            try
            {
                List<string> SQLVec = new List<string>();
                List<SQLiteParameter[]> paramsVec = new List<SQLiteParameter[]>();

                foreach (ClickLevel trackingEvtRoute in trackingEvtRouteDataList)
                {
                    string rkey = trackingEvtRoute.Rkey;

                    // ckey is the method argument and is the same for every item. An empty ckey
                    // therefore skips each route, and the Transaction call receives empty arrays.
                    if (string.IsNullOrEmpty(ckey))
                    {
                        continue;
                    }

                    // Route rows get the same account cid and device 2 as the event rows.
                    int cid = UserInfoHelper.GetInstance().Account.UserCID;

                    int device = 2;

                    // Every LevelClick becomes one row, and all rows of a ClickLevel share its
                    // rkey.
                    foreach (LevelClick levelClick in trackingEvtRoute.LevelClickList)
                    {
                        int accid = levelClick.Accid;
                        string accname = levelClick.AccName;
                        string des1 = levelClick.Des1;
                        string des2 = levelClick.Des2;
                        string des3 = levelClick.Des3;
                        string ideaid = levelClick.IdeaId;
                        DateTime indatetime = levelClick.IndateTime;
                        int level = levelClick.Level;
                        int matchType = levelClick.MatchType;
                        string refurl = levelClick.RefURL;
                        string searchword = levelClick.SearchWord;
                        int uid = levelClick.Uid;
                        string uname = levelClick.Uname;
                        string src3 = levelClick.Src3;
                        string channel = levelClick.Channel;
                        string media = levelClick.Media;

                        // After a null for the first column, the statement takes 20 named values,
                        // matched by name to the array below.
                        string strSql = "INSERT INTO TrackingEventRouteAsync VALUES "
                                        + "(null,@ckey,@rkey,@device,@cid,@accid,@accname,@des1,@des2,@des3,@ideaid,@indatetime,@level,@matchtype,@refurl,@searchword,@uid,@uname,@src3,@channel,@media)";

                        SQLVec.Add(strSql);
                        SQLiteParameter[] paramArr = new SQLiteParameter[]{new SQLiteParameter("ckey",ckey),new SQLiteParameter("rkey",rkey),new SQLiteParameter("device",device),new SQLiteParameter("cid",cid)
                            ,new SQLiteParameter("accid",accid),new SQLiteParameter("accname",accname),new SQLiteParameter("des1",des1),new SQLiteParameter("des2",des2),new SQLiteParameter("des3",des3)
                            ,new SQLiteParameter("ideaid",ideaid),new SQLiteParameter("indatetime",indatetime.ToString("s")),new SQLiteParameter("level",level),new SQLiteParameter("matchtype",matchType),
                            new SQLiteParameter("refurl",refurl),new SQLiteParameter("searchword",searchword)
                            ,new SQLiteParameter("uid",uid),new SQLiteParameter("uname",uname),new SQLiteParameter("src3",src3),new SQLiteParameter("channel",channel),
                            new SQLiteParameter("media",media)   
                        };
                        paramsVec.Add(paramArr);
                    }
                }

                // The statements and parameter arrays stay index-aligned, one pair per level row.
                sqLite.Transaction(SQLVec.ToArray(), paramsVec.ToArray());
                SQLVec = null;
                paramsVec = null;
            }
            catch (Exception ex)
            {
                // Errors are logged and not rethrown, so the status update still follows.
                CLLog.Error("AddTrackingEventRouteDataToDB() : ", ex);
            }
            finally
            {
                sqLite.CloseDB(Const.DB_AGTRACKINGDATA, Const.DB_PASSWORD);
                GC.Collect();
            }
        }

        /// <summary>
        /// Parses the report file into events keyed by data-row number. It returns null when the
        /// file is missing or any row throws, and an empty dictionary when the file has no data
        /// rows.
        /// </summary>
        private Dictionary<int, AGTrackingEvt> GetReportDataDic(string fileName)
        {
            // A missing file returns null, and the import then leaves the stored rows as they are.
            if (!File.Exists(fileName))
            {
                return null;
            }
            // A file with its header alone gives an empty dictionary: a day without events.
            Dictionary<int, AGTrackingEvt> dic = new Dictionary<int, AGTrackingEvt>();

            //增加CSV表格第一行标题判定

            try
            {
                // The file is read as GB2312 text, one record per line, with fields split on tabs
                // despite the .csv name. The using block disposes the reader when reading ends or
                // throws.
                using (StreamReader sr = new StreamReader(fileName, Encoding.GetEncoding("GB2312")))
                {
                    int headerFlag = 0;
                    // arrLen keeps the header's field count for the whole file.
                    int arrLen = 0;
                    string lineStr = string.Empty;
                    AGTrackingEvt trackingEvt = null;
                    Dictionary<string, int> headerDic = null;
                    while ((lineStr = sr.ReadLine()) != null)
                    {
                        // The first line is the header: its names become headerDic and its field
                        // count becomes arrLen. Every later row is passed through
                        // FormatArrayLength with that count before its fields are read by
                        // position.
                        if (headerFlag == 0)
                        {
                            string[] strArr = lineStr.Split('\t');
                            arrLen = strArr.Length;
                            headerDic = BuildHeaderIndexMap(strArr);

                            headerFlag++;
                        }
                        else
                        {
                            string[] strArr = lineStr.Split('\t');

                            strArr = FormatArrayLength(strArr, arrLen);

                            #region 添加日志原始数据接口字段

                            // Each field follows one pattern. GetValue looks the column name up in
                            // headerDic, and -1 means the file has no such column, so the field
                            // gets its default: -1 for numbers, null for text, DateTime.MinValue
                            // for times. When the column exists, a failed parse leaves 0 or
                            // DateTime.MinValue, because TryParse writes those on failure. A
                            // missing cid column thus gives -1, but an empty cid cell gives 0.
                            int index = -1;
                            int tempInt = 0;
                            double tempDou = 0d;
                            DateTime tempDateTime = DateTime.MinValue;
                            //日志原始数据原始数据表单
                            trackingEvt = new AGTrackingEvt();
                            #region 公司代码(Cid)
                            index = GetValue("cid", headerDic);
                            if (index != -1)
                            {
                                // int.TryParse fails on text such as 12a or an empty cell and then
                                // stores 0.
                                int.TryParse(strArr[index], out tempInt);
                                trackingEvt.Cid = tempInt;
                            }
                            else
                            {
                                trackingEvt.Cid =-1;
                            }
                            #endregion

                            #region 物料编号(AccId)
                            index = GetValue("accid", headerDic);
                            if (index != -1)
                            {
                                int.TryParse(strArr[index], out tempInt);
                                trackingEvt.Accid = tempInt;
                            }
                            else
                            {
                                trackingEvt.Accid = -1;
                            }
                            #endregion

                            #region 物料名称(AccName)
                            index = GetValue("accname", headerDic);
                            if (index != -1)
                            {
                                trackingEvt.AccName = strArr[index];
                            }
                            else
                            {
                                trackingEvt.AccName = null;
                            }
                            #endregion

                            #region 访客标示(UID)
                            index = GetValue("uid", headerDic);
                            if (index != -1)
                            {
                                int.TryParse(strArr[index], out tempInt);
                                trackingEvt.Uid = tempInt;
                            }
                            else
                            {
                                trackingEvt.Uid = -1;
                            }
                            #endregion

                            #region 访客姓名(UName)
                            index = GetValue("uname", headerDic);
                            if (index != -1)
                            {
                                trackingEvt.Uname = strArr[index];
                            }
                            else
                            {
                                trackingEvt.Uname = null;
                            }
                            #endregion

                            #region 数据事件发生时间(EvtDateTime)
                            index = GetValue("evtdatetime", headerDic);
                            if (index != -1)
                            {
                                // DateTime.TryParse reads the text with the current culture's date
                                // formats, so the same file can parse differently on machines set
                                // to other cultures.
                                DateTime.TryParse(strArr[index], out tempDateTime);
                                trackingEvt.EvtDateTime = tempDateTime;
                            }
                            else
                            {
                                trackingEvt.EvtDateTime = DateTime.MinValue;
                            }
                            #endregion

                            #region 数据事件入库时间(InDateTime)
                            index = GetValue("indatetime", headerDic);
                            if (index != -1)
                            {
                                DateTime.TryParse(strArr[index], out tempDateTime);
                                trackingEvt.IndateTime = tempDateTime;
                            }
                            else
                            {
                                trackingEvt.IndateTime = DateTime.MinValue;
                            }
                            #endregion

                            #region 业务数据(tid)
                            index = GetValue("tid", headerDic);
                            if (index != -1)
                            {
                                trackingEvt.Tid = strArr[index];
                            }
                            else
                            {
                                trackingEvt.Tid = null;
                            }
                            #endregion

                            #region 访问来源(src3)
                            index = GetValue("src3", headerDic);
                            if (index != -1)
                            {
                                trackingEvt.Src3 = strArr[index];
                            }
                            else
                            {
                                trackingEvt.Src3 = null;
                            }
                            #endregion

                            #region 客户关键标示
                            index = GetValue("rkey", headerDic);
                            if (index != -1)
                            {
                                trackingEvt.Rkey = strArr[index];
                            }
                            else
                            {
                                trackingEvt.Rkey = null;
                            }
                            #endregion

                            #region UserId
                            index = GetValue("userid", headerDic);
                            if (index != -1)
                            {
                                trackingEvt.UserId = strArr[index];
                            }
                            else
                            {
                                trackingEvt.UserId = null;
                            }
                            #endregion

                            #region UserIP
                            index = GetValue("userip", headerDic);
                            if (index != -1)
                            {
                                trackingEvt.UserIp = strArr[index];
                            }
                            else
                            {
                                trackingEvt.UserIp = null;
                            }
                            #endregion

                            #region 来路URL
                            index = GetValue("refurl", headerDic);
                            if (index != -1)
                            {
                                trackingEvt.RefURL = strArr[index];
                            }
                            else
                            {
                                trackingEvt.RefURL = null;
                            }
                            #endregion

                            #region 来路URL域名(不带URL路径)
                            index = GetValue("refwebsite", headerDic);
                            if (index != -1)
                            {
                                trackingEvt.RefWebsite = strArr[index];
                            }
                            else
                            {
                                trackingEvt.RefWebsite = null;
                            }
                            #endregion


                            #region 地域维度-省份
                            index = GetValue("region1", headerDic);
                            if (index != -1)
                            {
                                int.TryParse(strArr[index], out tempInt);
                                trackingEvt.Region1 = tempInt;
                            }
                            else
                            {
                                trackingEvt.Region1 = -1;
                            }
                            #endregion

                            #region 地域维度-市
                            index = GetValue("region2", headerDic);
                            if (index != -1)
                            {
                                int.TryParse(strArr[index], out tempInt);
                                trackingEvt.Region2 = tempInt;
                            }
                            else
                            {
                                trackingEvt.Region2 = -1;
                            }
                            #endregion

                            #region 地域维度-区县
                            index = GetValue("region3", headerDic);
                            if (index != -1)
                            {
                                int.TryParse(strArr[index], out tempInt);
                                trackingEvt.Region3 = tempInt;
                            }
                            else
                            {
                                trackingEvt.Region3 = -1;
                            }
                            #endregion

                            #region 事件ID
                            index = GetValue("eventid", headerDic);
                            if (index != -1)
                            {
                                int.TryParse(strArr[index], out tempInt);
                                trackingEvt.EvenTid = tempInt;
                            }
                            else
                            {
                                trackingEvt.EvenTid = -1;
                            }
                            #endregion

                            #region *URL参数
                            index = GetValue("param", headerDic);
                            if (index != -1)
                            {
                                trackingEvt.Param = strArr[index];
                            }
                            else
                            {
                                trackingEvt.Param = null;
                            }
                            #endregion

                            #region 客户参数1
                            index = GetValue("evtp1", headerDic);
                            if (index != -1)
                            {
                                trackingEvt.Evtp1 = strArr[index];
                            }
                            else
                            {
                                trackingEvt.Evtp1 = null;
                            }
                            #endregion

                            #region 客户参数2
                            index = GetValue("evtp2", headerDic);
                            if (index != -1)
                            {
                                trackingEvt.Evtp2 = strArr[index];
                            }
                            else
                            {
                                trackingEvt.Evtp2 = null;
                            }
                            #endregion

                            #region 客户参数3
                            index = GetValue("evtp3", headerDic);
                            if (index != -1)
                            {
                                trackingEvt.Evtp3 = strArr[index];
                            }
                            else
                            {
                                trackingEvt.Evtp3 = null;
                            }
                            #endregion

                            #region 客户参数4
                            index = GetValue("evtp4", headerDic);
                            if (index != -1)
                            {
                                trackingEvt.Evtp4 = strArr[index];
                            }
                            else
                            {
                                trackingEvt.Evtp4 = null;
                            }
                            #endregion

                            #region 统计网址域名
                            index = GetValue("inurl", headerDic);
                            if (index != -1)
                            {
                                trackingEvt.InURL = strArr[index];
                            }
                            else
                            {
                                trackingEvt.InURL = null;
                            }
                            #endregion

                            #region 其它描述信息
                            index = GetValue("des1", headerDic);
                            if (index != -1)
                            {
                                trackingEvt.Des1 = strArr[index];
                            }
                            else
                            {
                                trackingEvt.Des1 = null;
                            }
                            #endregion

                            #region 其它描述信息2
                            index = GetValue("des2", headerDic);
                            if (index != -1)
                            {
                                trackingEvt.Des2 = strArr[index];
                            }
                            else
                            {
                                trackingEvt.Des2 = null;
                            }
                            #endregion

                            #region 其它描述信息3
                            index = GetValue("des3", headerDic);
                            if (index != -1)
                            {
                                trackingEvt.Des3 = strArr[index];
                            }
                            else
                            {
                                trackingEvt.Des3 = null;
                            }
                            #endregion

                            #region 媒体ID
                            index = GetValue("media", headerDic);
                            if (index != -1)
                            {
                                trackingEvt.Media = strArr[index];
                            }
                            else
                            {
                                trackingEvt.Media = null;
                            }
                            #endregion

                            #region 行业ID
                            index = GetValue("channel", headerDic);
                            if (index != -1)
                            {
                                trackingEvt.Channel = strArr[index];
                            }
                            else
                            {
                                trackingEvt.Channel = null;
                            }
                            #endregion

                            #region MatchType
                            index = GetValue("matchtype", headerDic);
                            if (index != -1)
                            {
                                int.TryParse(strArr[index], out tempInt);
                                trackingEvt.MatchType = tempInt;
                            }
                            else
                            {
                                trackingEvt.MatchType = -1;
                            }
                            #endregion

                            #region 搜索词汇
                            index = GetValue("searchword", headerDic);
                            if (index != -1)
                            {
                                trackingEvt.SearchWord = strArr[index];
                            }
                            else
                            {
                                trackingEvt.SearchWord = null;
                            }
                            #endregion

                            #region OREV
                            index = GetValue("orev", headerDic);
                            if (index != -1)
                            {
                                // double.TryParse also uses the current culture, which decides
                                // whether a dot or a comma is read as the decimal separator.
                                double.TryParse(strArr[index], out tempDou);
                                trackingEvt.Orev = tempDou;
                            }
                            else
                            {
                                trackingEvt.Orev = -1;
                            }
                            #endregion

                            #region REV[24]
                            double[] revArr = new double[24];
                            int len = strArr.Length;
                            // Columns rev1 to rev24 fill slots 0 to 23, so REV always has 24
                            // entries. A missing column gives -1, which the event insert turns
                            // into NULL.
                            for (int i = 1; i <= 24; i++)
                            {
                                index = GetValue("rev" + i, headerDic);
                                if (index != -1)
                                {
                                    double.TryParse(strArr[index], out tempDou);
                                    revArr[i - 1] = tempDou;
                                }
                                else
                                    revArr[i - 1] = -1;
                            }
                            trackingEvt.REV = revArr;
                            #endregion
                            #endregion

                            #region 添加日志原始数据扩展点击级别信息
                            // Each event gets a list holding exactly one ClickLevel, built from
                            // the same row.
                            List<ClickLevel> clickLevelList = new List<ClickLevel>();
                            clickLevelList.Add(GetClickLevelData(strArr, headerDic));
                            trackingEvt.ClickLevelList = clickLevelList;

                            #endregion

                            // headerFlag counts the lines read, so data rows get keys 1, 2, 3 and
                            // so on in file order after the header. Because it only grows, no key
                            // repeats and every row is added.
                            if (!dic.ContainsKey(headerFlag))
                            {
                                dic.Add(headerFlag, trackingEvt);
                            }
                            headerFlag++;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Any exception on any row discards everything parsed so far and returns null.
                // AddTrackingEventDataToDB then leaves the stored rows and the status untouched.
                dic = null;
                CLLog.Error("GetReportDataDic() : ", e);
            }
            return dic;
        }

        /// <summary>
        /// Reads follow-up levels 2 to 5 from columns suffixed _2 to _5, such as level_2, accid_2
        /// and indatetime_2. It returns one ClickLevel holding the row's rkey and one LevelClick
        /// per level read, stopping at the first level without a usable time.
        /// </summary>
        private ClickLevel GetClickLevelData(string[] dataArr,Dictionary<string,int> headerDic)
        {
            ClickLevel clickLevel = new ClickLevel();
            List<LevelClick> levelClickList = new List<LevelClick>();

            int tempInt = 0;
            DateTime tempDateTime = DateTime.MinValue;
            int index = -1;
            //添加客户关键标示
            index = GetValue("rkey", headerDic);
            if (index!=-1)
            {
                clickLevel.Rkey = dataArr[index];
            }
            else
            {
                clickLevel.Rkey = null;
            }
            //添加其它更多级别相关内容
            for (int i = 2; i <= 5; i++)
            {
                // A fresh LevelClick is built for each level, and it is added only if its time
                // parses.
                LevelClick levelClick = new LevelClick();

                // level_i holds the level number; an absent column gives -1 and an unparsable cell
                // gives 0.
                index = GetValue("level_" + i, headerDic);
                if (index != -1)
                {
                    int.TryParse(dataArr[index], out tempInt);
                    levelClick.Level = tempInt;
                }
                else
                {
                    levelClick.Level = -1;
                }


                index = GetValue("accid_" + i, headerDic);
                if (index != -1)
                {
                    int.TryParse(dataArr[index], out tempInt);
                    levelClick.Accid = tempInt;
                }
                else
                {
                    levelClick.Accid = -1;
                }

                index = GetValue("accname_" + i, headerDic);
                if (index != -1)
                {
                    levelClick.AccName = dataArr[index];
                }
                else
                {
                    levelClick.AccName = null;
                }

                index = GetValue("uid_" + i, headerDic);
                if (index != -1)
                {
                    int.TryParse(dataArr[index], out tempInt);
                    levelClick.Uid = tempInt;
                }
                else
                {
                    levelClick.Uid = -1;
                }

                index = GetValue("uname_" + i, headerDic);
                if (index != -1)
                {
                    levelClick.Uname = dataArr[index];
                }
                else
                {
                    levelClick.Uname = null;
                }

                // A level counts only when indatetime_i is present and parses. A missing column or
                // a blank or unparsable cell gives DateTime.MinValue and ends the loop, and later
                // levels are not read. With times in indatetime_2 and indatetime_3 but an empty
                // indatetime_4, the list gets two entries and level 5 is skipped even if it is
                // filled.
                index = GetValue("indatetime_" + i, headerDic);
                if (index != -1)
                {
                    DateTime.TryParse(dataArr[index], out tempDateTime);
                    levelClick.IndateTime = tempDateTime;
                }
                else
                {
                    levelClick.IndateTime = DateTime.MinValue;
                }

                //如果该级别的入库时间为空，则认为无相关信息，直接跳出循环
                if (levelClick.IndateTime == DateTime.MinValue)
                {
                    break;
                }

                index = GetValue("des1 _" + i, headerDic);
                if (GetValue("des1_" + i, headerDic) != -1)
                {
                    index = GetValue("des1_" + i, headerDic);
                }
                if (index != -1)
                {
                    levelClick.Des1 = dataArr[index];
                }
                else
                {
                    levelClick.Des1 = null;
                }

                index = GetValue("des2_" + i, headerDic);
                if (index != -1)
                {
                    levelClick.Des2 = dataArr[index];
                }
                else
                {
                    levelClick.Des2 = null;
                }

                index = GetValue("des3_" + i, headerDic);
                if (index != -1)
                {
                    levelClick.Des3 = dataArr[index];
                }
                else
                {
                    levelClick.Des3 = null;
                }

                index = GetValue("media_" + i, headerDic);
                if (index != -1)
                {
                    levelClick.Media = dataArr[index];
                }
                else
                {
                    levelClick.Media = null;
                }

                index = GetValue("channel_" + i, headerDic);
                if (index != -1)
                {
                    levelClick.Channel = dataArr[index];
                }
                else
                {
                    levelClick.Channel = null;
                }

                index = GetValue("matchtype_" + i, headerDic);
                if (index != -1)
                {
                    int.TryParse(dataArr[index], out tempInt);
                    levelClick.MatchType = tempInt;
                }
                else
                {
                    levelClick.MatchType = -1;
                }

                index = GetValue("refurl_" + i, headerDic);
                if (index != -1)
                {
                    levelClick.RefURL = dataArr[index];
                }
                else
                {
                    levelClick.RefURL = null;
                }

                index = GetValue("seachword_" + i, headerDic);
                if (index != -1)
                {
                    levelClick.SearchWord = dataArr[index];
                }
                else
                {
                    levelClick.SearchWord = null;
                }

                index = GetValue("src3_" + i, headerDic);
                if (index != -1)
                {
                    levelClick.Src3 = dataArr[index];
                }
                else
                {
                    levelClick.Src3 = null;
                }

                // IdeaId is assigned only when the column exists; otherwise it keeps the value a
                // new LevelClick starts with.
                index = GetValue("ideaid_" + i, headerDic);
                if (index != -1)
                {
                    levelClick.IdeaId = dataArr[index];
                }

                // Only levels that passed the time check reach this point, so the list holds at
                // most four entries, for levels 2 to 5 in order.
                levelClickList.Add(levelClick);
            }

            // The list is empty when indatetime_2 is missing or unparsable. The ClickLevel is
            // still returned and then adds no route rows.
            clickLevel.LevelClickList = levelClickList;

            return clickLevel;
        }
    }
}
