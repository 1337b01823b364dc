/*
 * Reads and writes the bidding database through one SQLite connection kept in a field, using fixed
 * tables (SchemeInfo, ExcuteTimeInfo) and per-account tables whose names end in the account id.
 * Public methods build SQL text and parameter arrays and pass them to two private helpers. Query
 * turns any error into a logged null. Run submits a batch of statements with their matching
 * parameter arrays and turns any error into a logged false. Time-ranged reads load the whole table
 * and cut it down in memory with FilterByTime; tracking-record reads then open a separate
 * short-lived connection to the promotion database to attach current keyword or sublink columns.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using AGBaseEntity.agbiddingrankdata;
using AGBaseEntity.Entity;
using NorraTor.Common;
using NorraTor.Entity;
using NorraTor.Function;

namespace AGBaseDao.agbiddingrankdata
{
    /// <summary>
    /// 竞价数据库（agbiddingrankdata）的访问类：方案、出价策略、最新排名、出价记录、执行时间和追踪记录。
    /// Per-account tables are BidStrategy_, BidRecord_, LatestRank_, TrackingRecord_ and
    /// SublinkTrackingRecord_{accid} (created by CommonDao.CreateDataTable). The connection is
    /// opened in the constructor and stays open for the object's life.
    /// </summary>
    public class BaseAgbiddingrankdata
    {
        /// <summary>
        /// The single connection every Query and Run call goes through; only GetAgdataRows opens a
        /// second one.
        /// </summary>
        private SQLite.SQLite sqlite = null;

        /// <summary>
        /// The connection is opened here, so every method can assume the field is ready once
        /// construction returns.
        /// </summary>
        public BaseAgbiddingrankdata(string datasource, string password)
        {
            this.sqlite = new SQLite.SQLite();
            this.sqlite.OpenDB(datasource, password);
        }

        #region 方案

        /// <summary>
        /// 所有方案（列schemeId、schemeName、device），按方案ID排序
        /// </summary>
        public DataTable GetSchemeInfo()
        {
            // Rows also carry the accid column, even though only the three columns above are
            // described.
            return Query("select schemeId, schemeName, device, accid from SchemeInfo order by schemeId");
        }

        /// <summary>
        /// 某账户的方案
        /// </summary>
        public DataTable GetSchemeInfo(int accid)
        {
            // accid is formatted straight into the SQL, so only this integer overload builds the
            // filter.
            return Query(string.Format("select schemeId, schemeName, device, accid from SchemeInfo where accid = {0} order by schemeId", accid));
        }

        /// <summary>
        /// 新增方案；device列PC为0，移动为1
        /// </summary>
        public bool AddScheme(SchemeInfo scheme)
        {
            // A single statement and a single parameter array; Run pairs them by position.
            return Run(new string[] { "insert into SchemeInfo (schemeId, schemeName, device, accid) values (@schemeId, @schemeName, @device, @accid)" },
                new SQLiteParameter[][] { new SQLiteParameter[] {
                    new SQLiteParameter("schemeId", scheme.SchemeId), new SQLiteParameter("schemeName", scheme.SchemeName),
                    new SQLiteParameter("device", scheme.IsPcDevice ? 0 : 1), new SQLiteParameter("accid", scheme.Accid) } });
        }

        public bool UpdateSchemeName(SchemeInfo scheme)
        {
            // Only the name changes; schemeId is the key, so an unknown id updates nothing.
            return Run(new string[] { "update SchemeInfo set schemeName = @schemeName where schemeId = @schemeId" },
                new SQLiteParameter[][] { new SQLiteParameter[] { new SQLiteParameter("schemeName", scheme.SchemeName), new SQLiteParameter("schemeId", scheme.SchemeId) } });
        }

        public bool DeleteScheme(SchemeInfo scheme)
        {
            // Removes only the SchemeInfo row; the scheme's keyword strategies stay in
            // BidStrategy_{accid} until DeleteBidStrategy(accid, scheme) is called.
            return Run(new string[] { string.Format("delete from SchemeInfo where schemeId = {0}", scheme.SchemeId) }, null);
        }

        #endregion

        #region 出价策略

        /// <summary>
        /// 方案中各关键词的策略（列src1、src2、src3、strategyInfo、maxBid、bidStepLength、bidHistoryId等）
        /// </summary>
        public DataTable GetBidStrategyInfo(int accid, int schemeId)
        {
            // Returns null, not an empty table, when the account's table is missing or the query
            // fails, because Query catches the error.
            return Query(string.Format("select * from BidStrategy_{0} where schemeId = {1}", accid, schemeId));
        }

        /// <summary>
        /// Forwards unchanged to GetBidStrategyInfo.
        /// </summary>
        public DataTable GetStrategyTable(int accid, int scheme)
        {
            return GetBidStrategyInfo(accid, scheme);
        }

        /// <summary>
        /// 保存关键词在方案中的策略：已有的更新（出价历史ID只在给出时更新），没有的新增
        /// </summary>
        public bool SetBidStrategy(int accid, List<BidStrategyInfo> strategyList)
        {
            // Each strategy adds two statements, an update followed by a conditional insert, to
            // one batch. Together they act as an upsert keyed on schemeId plus src1, src2 and
            // src3.
            string table = "BidStrategy_" + accid;
            List<string> sqlList = new List<string>();
            List<SQLiteParameter[]> parList = new List<SQLiteParameter[]>();
            foreach (BidStrategyInfo info in strategyList)
            {
                // ifnull keeps the stored bidHistoryId when the bound value is null, so saving a
                // strategy without a history id leaves the old link in place.
                sqlList.Add(string.Format("update {0} set minBid = @minBid, maxBid = @maxBid, strategyType = @strategyType, strategyInfo = @strategyInfo, bidHistoryId = ifnull(@bidHistoryId, bidHistoryId)"
                    + " where schemeId = @schemeId and src1 = @src1 and src2 = @src2 and src3 = @src3", table));
                // The update and the insert each get their own copy of the parameter array,
                // because Run pairs statements and arrays one to one.
                parList.Add(GetStrategyParameters(info));
                // Inserts only when no row matches the key. A row already touched by the update
                // above is left alone, and a new key gets one row, not two.
                sqlList.Add(string.Format("insert into {0} (schemeId, src1, src2, src3, minBid, maxBid, strategyType, strategyInfo, bidHistoryId)"
                    + " select @schemeId, @src1, @src2, @src3, @minBid, @maxBid, @strategyType, @strategyInfo, @bidHistoryId"
                    + " where not exists (select 1 from {0} where schemeId = @schemeId and src1 = @src1 and src2 = @src2 and src3 = @src3)", table));
                parList.Add(GetStrategyParameters(info));
            }
            // An empty list produces no statements, and Run then returns true without touching the
            // database.
            return Run(sqlList.ToArray(), parList.ToArray());
        }

        /// <summary>
        /// Builds the full parameter set for a strategy. Statements that name only some of these
        /// parameters, such as UpdateBidStrategyId, still receive the whole array.
        /// </summary>
        private SQLiteParameter[] GetStrategyParameters(BidStrategyInfo info)
        {
            return new SQLiteParameter[] {
                new SQLiteParameter("schemeId", info.SchemeId), new SQLiteParameter("src1", info.Src1),
                new SQLiteParameter("src2", info.Src2), new SQLiteParameter("src3", info.Src3),
                new SQLiteParameter("minBid", info.MinBid), new SQLiteParameter("maxBid", info.MaxBid),
                new SQLiteParameter("strategyType", info.StrategyType), new SQLiteParameter("strategyInfo", info.StrategyInfo),
                new SQLiteParameter("bidHistoryId", info.BidHistoryId) };
        }

        /// <summary>
        /// 把关键词在方案中的策略指向最近一次出价记录
        /// </summary>
        public bool UpdateBidStrategyId(int accid, List<BidStrategyInfo> strategyList)
        {
            // Builds one update per strategy, all sent to Run as one batch. Keys with no stored
            // row are left unchanged and no row is added.
            List<string> sqlList = new List<string>();
            List<SQLiteParameter[]> parList = new List<SQLiteParameter[]>();
            foreach (BidStrategyInfo info in strategyList)
            {
                sqlList.Add(string.Format("update BidStrategy_{0} set bidHistoryId = @bidHistoryId where schemeId = @schemeId and src1 = @src1 and src2 = @src2 and src3 = @src3", accid));
                parList.Add(GetStrategyParameters(info));
            }
            return Run(sqlList.ToArray(), parList.ToArray());
        }

        /// <summary>
        /// 删除关键词在方案中的策略
        /// </summary>
        public bool DeleteBidStrategy(int accid, List<BidStrategyInfo> strategyList)
        {
            // Values are formatted into the SQL text, so no parameter arrays are built and Run
            // receives null for them.
            List<string> sqlList = new List<string>();
            foreach (BidStrategyInfo info in strategyList)
            {
                sqlList.Add(string.Format("delete from BidStrategy_{0} where schemeId = {1} and src1 = {2} and src2 = {3} and src3 = {4}", accid, info.SchemeId, info.Src1, info.Src2, info.Src3));
            }
            return Run(sqlList.ToArray(), null);
        }

        /// <summary>
        /// 删除方案的所有策略
        /// </summary>
        public bool DeleteBidStrategy(int accid, int scheme)
        {
            // Clears every keyword strategy of the scheme in one statement; pairs with
            // DeleteScheme, which removes only the scheme row.
            return Run(new string[] { string.Format("delete from BidStrategy_{0} where schemeId = {1}", accid, scheme) }, null);
        }

        /// <summary>
        /// Forwards unchanged to the list overload of DeleteBidStrategy.
        /// </summary>
        public bool DeleteBidStrategyOnly(int accid, List<BidStrategyInfo> strategyList)
        {
            return DeleteBidStrategy(accid, strategyList);
        }

        /// <summary>
        /// 清除方案中各关键词记下的出价历史ID
        /// </summary>
        public bool ResetBidHistId(int accid, int schemeId)
        {
            // The table name is formatted in, while schemeId is bound as a parameter. Every
            // strategy row of the scheme loses its link to its last bid record.
            return Run(new string[] { string.Format("update BidStrategy_{0} set bidHistoryId = null where schemeId = @schemeId", accid) },
                new SQLiteParameter[][] { new SQLiteParameter[] { new SQLiteParameter("schemeId", schemeId) } });
        }

        #endregion

        #region 最新排名

        /// <summary>
        /// 某设备上关键词的最新排名（列src1、src2、src3、rank、device、htmlpath）
        /// </summary>
        public DataTable GetLatestRank(int accid, int deviceID)
        {
            // deviceID is compared directly with the stored device column.
            return Query(string.Format("select src1, src2, src3, rank, device, htmlpath from LatestRank_{0} where device = {1}", accid, deviceID));
        }

        public bool InsertLatestRankInfo(int accid, List<LatestRankInfo> rankList)
        {
            // Plain inserts with no existence check, so a key already present gets another row
            // unless the table itself prevents it.
            List<string> sqlList = new List<string>();
            List<SQLiteParameter[]> parList = new List<SQLiteParameter[]>();
            foreach (LatestRankInfo info in rankList)
            {
                // All inserts for the list go through one Run call, so a failure anywhere makes
                // the method return false.
                sqlList.Add(string.Format("insert into LatestRank_{0} (src1, src2, src3, rank, device, htmlpath) values (@src1, @src2, @src3, @rank, @device, @htmlpath)", accid));
                parList.Add(GetRankParameters(info));
            }
            return Run(sqlList.ToArray(), parList.ToArray());
        }

        public bool UpdateLatestRankInfo(int accid, List<LatestRankInfo> rankList)
        {
            List<string> sqlList = new List<string>();
            List<SQLiteParameter[]> parList = new List<SQLiteParameter[]>();
            foreach (LatestRankInfo info in rankList)
            {
                // Matches on src1, src2, src3 and device and rewrites only rank and htmlpath. A
                // key with no row is not inserted, so callers choose between this method and
                // InsertLatestRankInfo.
                sqlList.Add(string.Format("update LatestRank_{0} set rank = @rank, htmlpath = @htmlpath where src1 = @src1 and src2 = @src2 and src3 = @src3 and device = @device", accid));
                parList.Add(GetRankParameters(info));
            }
            return Run(sqlList.ToArray(), parList.ToArray());
        }

        /// <summary>
        /// 删除关键词的最新排名；rankList为null时删除账户的全部最新排名
        /// </summary>
        public bool DeleteLatestRankInfo(int accid, List<LatestRankInfo> rankList)
        {
            // null means the whole table, while an empty list builds no statements and Run returns
            // true without deleting anything.
            if (rankList == null)
                return Run(new string[] { string.Format("delete from LatestRank_{0}", accid) }, null);
            List<string> sqlList = new List<string>();
            List<SQLiteParameter[]> parList = new List<SQLiteParameter[]>();
            foreach (LatestRankInfo info in rankList)
            {
                // Reuses the full rank parameter set, although only the key columns are named in
                // the statement.
                sqlList.Add(string.Format("delete from LatestRank_{0} where src1 = @src1 and src2 = @src2 and src3 = @src3 and device = @device", accid));
                parList.Add(GetRankParameters(info));
            }
            return Run(sqlList.ToArray(), parList.ToArray());
        }

        /// <summary>
        /// 竞价前的价格（搜狗竞价还原用），表PriceBeforeBid_{accid}
        /// </summary>
        public bool InsertPriceBeforeBid(LatestPriceBeforeBid bid)
        {
            // The account id picks the table and is also stored as a column of each row.
            return Run(new string[] { string.Format("insert into PriceBeforeBid_{0} (accid, src1, src2, src3, pricebeforebid) values (@accid, @src1, @src2, @src3, @price)", bid.Accid) },
                new SQLiteParameter[][] { new SQLiteParameter[] { new SQLiteParameter("accid", bid.Accid), new SQLiteParameter("src1", bid.Src1),
                    new SQLiteParameter("src2", bid.Src2), new SQLiteParameter("src3", bid.Src3), new SQLiteParameter("price", bid.Price) } });
        }

        /// <summary>
        /// 账户各关键词竞价前的价格（列accid、src1、src2、src3、pricebeforebid），按写入顺序
        /// </summary>
        public DataTable GetLastPrice(int accid)
        {
            // Rows come back in ascending id order, so repeated entries for a keyword appear in
            // the order of their ids.
            return Query(string.Format("select accid, src1, src2, src3, pricebeforebid from PriceBeforeBid_{0} order by id", accid));
        }

        /// <summary>
        /// Shared by the insert, update and delete rank statements, so all three bind the same
        /// parameter names.
        /// </summary>
        private SQLiteParameter[] GetRankParameters(LatestRankInfo info)
        {
            return new SQLiteParameter[] {
                new SQLiteParameter("src1", info.Src1), new SQLiteParameter("src2", info.Src2), new SQLiteParameter("src3", info.Src3),
                new SQLiteParameter("rank", info.Rank), new SQLiteParameter("device", info.Device), new SQLiteParameter("htmlpath", info.HtmlPath) };
        }

        #endregion

        #region 出价记录

        /// <summary>
        /// 写入出价记录，ckey为当天执行的标识。keepRatio为true时（移动方案）记录关键词的移动出价比例，
        /// 否则（PC方案）比例记为0；读回时按比例区分设备（BidController.GetSchemeData）。
        /// </summary>
        public bool SetBidRecordV2(int accid, string ckey, List<BidRecordInfo> recordList, bool keepRatio)
        {
            // Builds one insert per record into one batch. The column scheamId is spelled as the
            // table defines it, and the parameter name follows it.
            List<string> sqlList = new List<string>();
            List<SQLiteParameter[]> parList = new List<SQLiteParameter[]>();
            foreach (BidRecordInfo info in recordList)
            {
                sqlList.Add(string.Format("insert into BidRecord_{0} (bidHistoryId, ckey, scheamId, src1, src2, src3, excuteTime, minBid, maxBid, strategyType, strategyInfo, originalBid, afterwardBid,"
                    + " resultHtmlFilePath, originalRank, afterwardRank, bidSuccessYn, region, msg, ratio, device, des1, des2, des3) values (@bidHistoryId, @ckey, @scheamId, @src1, @src2, @src3,"
                    + " @excuteTime, @minBid, @maxBid, @strategyType, @strategyInfo, @originalBid, @afterwardBid, @resultHtmlFilePath, @originalRank, @afterwardRank, @bidSuccessYn, @region, @msg,"
                    + " @ratio, @device, @des1, @des2, @des3)", accid));
                parList.Add(new SQLiteParameter[] {
                    new SQLiteParameter("bidHistoryId", info.BidHistoryId), new SQLiteParameter("ckey", ckey), new SQLiteParameter("scheamId", info.SchemeId),
                    new SQLiteParameter("src1", info.Src1), new SQLiteParameter("src2", info.Src2), new SQLiteParameter("src3", info.Src3),
                    new SQLiteParameter("excuteTime", info.ExecuteTime == DateTime.MinValue ? DateTime.Now : info.ExecuteTime),
                    new SQLiteParameter("minBid", info.MinBid), new SQLiteParameter("maxBid", info.MaxBid), new SQLiteParameter("strategyType", info.StrategyType),
                    new SQLiteParameter("strategyInfo", info.StrategyInfo), new SQLiteParameter("originalBid", info.OriginalBid), new SQLiteParameter("afterwardBid", info.AfterwardBid),
                    new SQLiteParameter("resultHtmlFilePath", info.ResultHtmlFilePath), new SQLiteParameter("originalRank", info.OriginalRank),
                    new SQLiteParameter("afterwardRank", info.AfterwardRank), new SQLiteParameter("bidSuccessYn", info.BidSuccessYn ? 1 : 0),
                    new SQLiteParameter("region", info.Region), new SQLiteParameter("msg", info.Msg), new SQLiteParameter("ratio", keepRatio ? info.Ratio : 0),
                    new SQLiteParameter("device", info.Device), new SQLiteParameter("des1", info.Des1), new SQLiteParameter("des2", info.Des2), new SQLiteParameter("des3", info.Des3) });
            }
            return Run(sqlList.ToArray(), parList.ToArray());
        }

        /// <summary>
        /// Forwards unchanged to SetBidRecordV2.
        /// </summary>
        public bool SetBidRecord(int accid, string ckey, List<BidRecordInfo> recordList, bool keepRatio)
        {
            return SetBidRecordV2(accid, ckey, recordList, keepRatio);
        }

        /// <summary>
        /// 时间段内的出价记录，按执行时间倒序
        /// </summary>
        public DataTable GetBidRecordV2(int accid, DateTime fromDt, DateTime toDt)
        {
            // The whole table is read in descending time order, then rows outside [fromDt, toDt]
            // are dropped in memory. Because the filter keeps the surviving rows in place, the
            // descending order is preserved.
            return FilterByTime(Query(string.Format("select * from BidRecord_{0} order by excuteTime desc", accid)), "excuteTime", fromDt, toDt);
        }

        /// <summary>
        /// Forwards unchanged to GetBidRecordV2.
        /// </summary>
        public DataTable GetBidRecord(int accid, DateTime fromDt, DateTime toDt)
        {
            return GetBidRecordV2(accid, fromDt, toDt);
        }

        /// <summary>
        /// 账户的出价记录，按出价历史ID与策略关联
        /// </summary>
        public DataTable GetLocalBidResultHistory(int accid)
        {
            // Returns every record of the account with no order and no filter. Callers match rows
            // to strategies through bidHistoryId.
            return Query(string.Format("select bidHistoryId, bidSuccessYn, originalBid, afterwardBid, originalRank, afterwardRank, msg, ratio, resultHtmlFilePath from BidRecord_{0}", accid));
        }

        public DataTable GetLocalExcutionHistoryByKeyword(int accid, long src1, long src2, long src3)
        {
            // The keyword ids are formatted into the SQL text, and the newest execution comes
            // first.
            return Query(string.Format("select * from BidRecord_{0} where src1 = {1} and src2 = {2} and src3 = {3} order by excuteTime desc", accid, src1, src2, src3));
        }

        public bool DeleteLocalBidRecord(int accid)
        {
            // Deletes every bid record of the account, whatever its ckey.
            return Run(new string[] { string.Format("delete from BidRecord_{0}", accid) }, null);
        }

        #endregion

        #region 执行时间

        /// <summary>
        /// 每天一次执行的标识ckey及其执行日期（列ckey、excuteTime）
        /// </summary>
        public DataTable GetExcuteTimeInfo()
        {
            // Returns one row per stored ckey, with no order.
            return Query("select ckey, excuteTime from ExcuteTimeInfo");
        }

        public bool AddExecuteTimeInfo(string ckey, DateTime excuteTime)
        {
            // No duplicate check is made here, so adding the same ckey twice depends on the table
            // definition.
            return Run(new string[] { "insert into ExcuteTimeInfo (ckey, excuteTime) values (@ckey, @excuteTime)" },
                new SQLiteParameter[][] { new SQLiteParameter[] { new SQLiteParameter("ckey", ckey), new SQLiteParameter("excuteTime", excuteTime) } });
        }

        /// <summary>
        /// 删除这些ckey的执行时间和各账户在这些ckey下的出价记录
        /// </summary>
        public bool DeleteHistoryInfo(List<string> ckeyList, List<ZallaBexInfo> accountList)
        {
            List<string> sqlList = new List<string>();
            List<SQLiteParameter[]> parList = new List<SQLiteParameter[]>();
            // For each ckey, the ExcuteTimeInfo delete is added first, followed by one delete per
            // account, all in a single batch.
            foreach (string ckey in ckeyList)
            {
                sqlList.Add("delete from ExcuteTimeInfo where ckey = @ckey");
                parList.Add(new SQLiteParameter[] { new SQLiteParameter("ckey", ckey) });
                foreach (ZallaBexInfo account in accountList)
                {
                    // The table check runs while the list is being built. An account whose
                    // BidRecord table was never created is skipped, so a missing table does not
                    // make the whole batch fail and return false.
                    if (sqlite.IsTableExisted("BidRecord_" + account.Accid))
                    {
                        sqlList.Add(string.Format("delete from BidRecord_{0} where ckey = @ckey", account.Accid));
                        parList.Add(new SQLiteParameter[] { new SQLiteParameter("ckey", ckey) });
                    }
                }
            }
            // With an empty ckeyList no statements are built, and the method returns true.
            return Run(sqlList.ToArray(), parList.ToArray());
        }

        #endregion

        #region 追踪记录

        public bool SetTrackingRecord(int accid, List<TrackingRecordInfo> recordList)
        {
            List<string> sqlList = new List<string>();
            List<SQLiteParameter[]> parList = new List<SQLiteParameter[]>();
            foreach (TrackingRecordInfo info in recordList)
            {
                // Each record becomes one insert, and all of them go through one Run call.
                sqlList.Add(string.Format("insert into TrackingRecord_{0} (src1, src2, src3, des1, des2, des3, trackingURL, trackingURL_Mobile, result, resultInfo, executeTime)"
                    + " values (@src1, @src2, @src3, @des1, @des2, @des3, @trackingURL, @trackingURL_Mobile, @result, @resultInfo, @executeTime)", accid));
                parList.Add(new SQLiteParameter[] {
                    new SQLiteParameter("src1", info.Src1), new SQLiteParameter("src2", info.Src2), new SQLiteParameter("src3", info.Src3),
                    new SQLiteParameter("des1", info.Des1), new SQLiteParameter("des2", info.Des2), new SQLiteParameter("des3", info.Des3),
                    new SQLiteParameter("trackingURL", info.TrackingURL), new SQLiteParameter("trackingURL_Mobile", info.TrackingURL_Mobile),
                    new SQLiteParameter("result", info.Result), new SQLiteParameter("resultInfo", info.ResultInfo), new SQLiteParameter("executeTime", DateTime.Now) });
            }
            return Run(sqlList.ToArray(), parList.ToArray());
        }

        public bool SetSublinkTrackingRecord(int accid, List<AnGSmbRefreshUrlRecord_Sublink> recordList)
        {
            List<string> sqlList = new List<string>();
            List<SQLiteParameter[]> parList = new List<SQLiteParameter[]>();
            foreach (AnGSmbRefreshUrlRecord_Sublink info in recordList)
            {
                // The sublink table uses its own column set: there is no src3, and sublinkId
                // identifies the sublink under the unit.
                sqlList.Add(string.Format("insert into SublinkTrackingRecord_{0} (src1, src2, sublinkId, des1, des2, subdes, trackingURL, result, resultInfo, device, executeTime)"
                    + " values (@src1, @src2, @sublinkId, @des1, @des2, @subdes, @trackingURL, @result, @resultInfo, @device, @executeTime)", accid));
                parList.Add(new SQLiteParameter[] {
                    new SQLiteParameter("src1", info.Src1), new SQLiteParameter("src2", info.Src2), new SQLiteParameter("sublinkId", info.SublinkId),
                    new SQLiteParameter("des1", info.PlanName), new SQLiteParameter("des2", info.UnitName), new SQLiteParameter("subdes", info.Subdes1),
                    new SQLiteParameter("trackingURL", info.Sublink1), new SQLiteParameter("result", info.Result), new SQLiteParameter("resultInfo", info.ResultInfo),
                    new SQLiteParameter("device", info.Device), new SQLiteParameter("executeTime", DateTime.Now) });
            }
            return Run(sqlList.ToArray(), parList.ToArray());
        }

        /// <summary>
        /// 时间段内关键词的追踪记录，附上关键词当前的匹配方式、状态和出价（推广数据库AD3表）
        /// </summary>
        public DataTable GetTrackingRecord(int accid, DateTime fromDt, DateTime toDt)
        {
            // Filtering runs before the join data is added, so only the rows that survive the time
            // range are looked up in AD3.
            return AddKeywordColumns(accid, FilterByTime(Query(string.Format("select * from TrackingRecord_{0} order by executeTime desc", accid)), "executeTime", fromDt, toDt));
        }

        public DataTable GetTrackingRecord(int accid)
        {
            // Same as the ranged overload, but without the time filter.
            return AddKeywordColumns(accid, Query(string.Format("select * from TrackingRecord_{0} order by executeTime desc", accid)));
        }

        /// <summary>
        /// 时间段内子链的追踪记录，附上子链当前的状态（推广数据库ADSUBLINK表）
        /// </summary>
        public DataTable GetTrackingRecord_Sublink(int accid, DateTime fromDt, DateTime toDt)
        {
            // records is null when the query failed, and then the method returns null without
            // opening the promotion database.
            DataTable records = FilterByTime(Query(string.Format("select * from SublinkTrackingRecord_{0} order by executeTime desc", accid)), "executeTime", fromDt, toDt);
            if (records != null)
            {
                // Sublinks are keyed by their first three columns. For src1 5, src2 7 and
                // sublinkid 9 the key is "5_7_9", and the lookup below builds its key from the
                // record's own columns in the same way.
                Dictionary<string, DataRow> sublinks = GetAgdataRows(string.Format("select src1, src2, sublinkid, status from ADSUBLINK_{0}", accid), 3);
                // The status column is added even when no sublink matches. Unmatched rows keep it
                // empty (DBNull).
                records.Columns.Add("status", typeof(string));
                foreach (DataRow row in records.Rows)
                {
                    DataRow sublink;
                    if (sublinks.TryGetValue(string.Format("{0}_{1}_{2}", row["src1"], row["src2"], row["sublinkId"]), out sublink))
                    {
                        row["status"] = sublink["status"];
                    }
                }
            }
            return records;
        }

        public bool DeleteTrackingRecord(int accid)
        {
            return Run(new string[] { string.Format("delete from TrackingRecord_{0}", accid), string.Format("delete from SublinkTrackingRecord_{0}", accid) }, null);
        }

        /// <summary>
        /// Appends matchType, status and price from the promotion database to each tracking row
        /// whose src1, src2 and src3 match a keyword. A null input is passed through unchanged.
        /// </summary>
        private DataTable AddKeywordColumns(int accid, DataTable records)
        {
            if (records != null)
            {
                // One query loads every keyword of the account into a dictionary, so each tracking
                // row needs only a lookup, not its own query.
                Dictionary<string, DataRow> keywords = GetAgdataRows(string.Format("select src1, src2, src3, matchType, status, price from AD3_{0}", accid), 3);
                records.Columns.Add("matchType", typeof(string));
                records.Columns.Add("status", typeof(string));
                records.Columns.Add("price", typeof(string));
                foreach (DataRow row in records.Rows)
                {
                    DataRow keyword;
                    // The key is built the same way as in GetAgdataRows: the three ids joined by
                    // "_". A keyword that no longer exists leaves the three new columns empty.
                    if (keywords.TryGetValue(string.Format("{0}_{1}_{2}", row["src1"], row["src2"], row["src3"]), out keyword))
                    {
                        row["matchType"] = keyword["matchType"];
                        row["status"] = keyword["status"];
                        row["price"] = keyword["price"];
                    }
                }
            }
            return records;
        }

        /// <summary>
        /// 推广数据库中的行，按前keyCount列的值（以"_"相连）索引
        /// </summary>
        private Dictionary<string, DataRow> GetAgdataRows(string sql, int keyCount)
        {
            // Opens its own connection to the promotion database instead of using the field,
            // because the field holds the bidding database.
            Dictionary<string, DataRow> rows = new Dictionary<string, DataRow>();
            SQLite.SQLite agdata = new SQLite.SQLite();
            try
            {
                agdata.OpenDB(Const.DB_AGDATA, Const.DB_PASSWORD);
                DataTable dt = agdata.GetDataTable(sql);
                if (dt != null)
                {
                    foreach (DataRow row in dt.Rows)
                    {
                        // Only the first keyCount values of the row form the key, so the SELECT
                        // must list the key columns first.
                        object[] key = new object[keyCount];
                        Array.Copy(row.ItemArray, key, keyCount);
                        // When two rows give the same key, the later one overwrites the earlier,
                        // so only one row per key survives.
                        rows[string.Join("_", Array.ConvertAll(key, k => Convert.ToString(k)))] = row;
                    }
                }
            }
            finally
            {
                // The finally block closes the promotion connection even when opening the database
                // or running the query throws; the exception still reaches the caller.
                agdata.CloseDB(Const.DB_AGDATA, Const.DB_PASSWORD);
            }
            return rows;
        }

        #endregion

        #region 推广数据（以推广数据库打开时使用）

        /// <summary>
        /// 关键词及其计划、单元信息；sqlCondition中的{2}代表关键词表
        /// </summary>
        public DataTable GetKeyword(int accid, string sqlCondition)
        {
            // Left joins keep keywords whose unit or plan row is missing, with those columns
            // returned as null. Plan and unit columns that share a name with keyword columns are
            // renamed with aliases (planPause, unitPriceRatio and so on).
            string sql = string.Format("select ad3.src1, ad3.src2, ad3.src3, ad1.des1, ad2.des2, ad3.des3, ad3.matchType, ad3.price, ad3.pause, ad3.status, ad3.quality, ad3.mobilequality,"
                + " ad3.pcreason, ad3.mobilereason, ad2.maxPrice, ad1.priceRatio, ad1.pause as planPause, ad1.status as planStatus, ad2.pause as unitPause, ad2.priceRatio as unitPriceRatio"
                + " from AD3_{0} as ad3 left join AD2_{0} as ad2 on ad3.src1 = ad2.src1 and ad3.src2 = ad2.src2 left join AD1_{0} as ad1 on ad3.src1 = ad1.src1", accid);
            if (!string.IsNullOrEmpty(sqlCondition))
            {
                // The condition is appended as raw SQL after "{2}" is swapped for the keyword
                // alias; for example "{2}.status = 1" becomes "ad3.status = 1".
                sql += " where " + sqlCondition.Replace("{2}", "ad3");
            }
            return Query(sql);
        }

        /// <summary>
        /// 监控文件夹中的关键词（列folderId、keywordId、campaignId、adgroupId）
        /// </summary>
        public DataTable GetMonitor(int accid, string condition)
        {
            string sql = string.Format("select folderId, keywordId, campaignId, adgroupId from Monitor_{0}", accid);
            // A null or empty condition returns every monitored keyword of the account.
            return Query(string.IsNullOrEmpty(condition) ? sql : sql + " where " + condition);
        }

        #endregion

        /// <summary>
        /// 查询；出错（如表不存在）时记录日志并返回null
        /// </summary>
        private DataTable Query(string sql)
        {
            try
            {
                // Any exception, including one from a missing per-account table, is logged here,
                // and callers receive null instead.
                return sqlite.GetDataTable(sql);
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
                return null;
            }
        }

        /// <summary>
        /// 只保留时间列在[fromDt, toDt]内的行
        /// </summary>
        private DataTable FilterByTime(DataTable dt, string column, DateTime fromDt, DateTime toDt)
        {
            if (dt != null)
            {
                // Select() returns a separate array of rows, so removing rows from dt.Rows inside
                // the loop does not disturb the loop.
                foreach (DataRow row in dt.Select())
                {
                    DateTime time;
                    // Both bounds are inclusive: a row stamped exactly at fromDt or toDt is kept.
                    // A value that cannot be parsed as a date and time, including an empty or null
                    // cell, drops the row.
                    if (!DateTime.TryParse(Convert.ToString(row[column]), out time) || time < fromDt || time > toDt)
                    {
                        dt.Rows.Remove(row);
                    }
                }
            }
            return dt;
        }

        /// <summary>
        /// 在一个事务中执行；出错时记录日志并返回false
        /// </summary>
        private bool Run(string[] sqls, SQLiteParameter[][] parameters)
        {
            try
            {
                // An empty batch returns true without calling Transaction. Otherwise success means
                // Transaction returned a count above zero. A null parameter set becomes an empty
                // array of arrays, so statements that format their values into the SQL need no
                // parameters.
                return sqls.Length == 0 || sqlite.Transaction(sqls, parameters ?? new SQLiteParameter[0][]) > 0;
            }
            catch (Exception ex)
            {
                // A failure is logged and reported only as false, so callers cannot tell which
                // statement in the batch failed.
                CLLog.Error(ex.Message, ex);
                return false;
            }
        }
    }
}
