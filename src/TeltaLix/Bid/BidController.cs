/*
 * Builds and keeps up to date the bidding view of one or more advertising accounts. Flat keyword
 * rows from the account store become a plan → unit → keyword dictionary tree. Stored bid
 * strategies, bid history, cached latest ranks and downloaded cost figures are then laid onto the
 * keywords of that tree, matched by plan, unit and keyword ids. The reverse path saves or deletes
 * strategy rows and cached ranks, grouped by account id. Account names are turned into ids through
 * AGAPICache.GetAccID with 1 as first argument. Order matters: InitStrategy has to run before
 * InitLastRankInfo, because a keyword that already has a bid history id keeps its history rank
 * instead of the cached one.
 */
using System;
using System.Collections.Generic;
using System.Data;

using AGBaseDao.agbiddingrankdata;
using AGBaseEntity.agbiddingrankdata;
using NorraTor.Function;
using NorraTor.Common;
using NorraTor.Entity;
using NorraTor.RENTETIX;
using TeltaLix.Interface;
using AGBidHelper.Entity;
using BralaRio;

namespace TeltaLix.Bid
{
    /// <summary>
    /// Holds two lazily created DAOs and _curAccountData, which GetAccountData overwrites on every
    /// call. Most other methods open a fresh BaseAgbiddingrankdata for each call instead of using
    /// the cached ones.
    /// </summary>
    public class BidController
    {

        #region Private Instance

        /// <summary>
        /// Backing field for AGDao; stays null until the property is first read.
        /// </summary>
        AGBaseDao.agdata.BaseAgdata _agdao = null;
        /// <summary>
        /// DAO on Const.DB_AGDATA, created on first use and then reused by
        /// UpdateKeywordPriceStatus, GetRegionTarget and WriteMonitorBusinessLog.
        /// </summary>
        private AGBaseDao.agdata.BaseAgdata AGDao
        {
            get
            {
                if (_agdao == null)
                {
                    _agdao = new AGBaseDao.agdata.BaseAgdata(Const.DB_AGDATA, Const.DB_PASSWORD);
                }
                return _agdao;
            }
        }

        /// <summary>
        /// Backing field for Biddao; stays null until the property is first read.
        /// </summary>
        AGBaseDao.agbiddingrankdata.BaseAgbiddingrankdata _biddao = null;
        /// <summary>
        /// DAO on Const.DB_AGBIDDINGRANKDATA, created on first use and then reused by
        /// DeleteLatestRankInfo, UpdateSchemeName, DeleteScheme and ClearSchemeBidHist.
        /// </summary>
        private AGBaseDao.agbiddingrankdata.BaseAgbiddingrankdata Biddao
        {
            get
            {
                if (_biddao == null)
                {
                    _biddao = new AGBaseDao.agbiddingrankdata.BaseAgbiddingrankdata(Const.DB_AGBIDDINGRANKDATA, Const.DB_PASSWORD);
                }
                return _biddao;
            }
        }

        /// <summary>
        /// Account tree last loaded by GetAccountData, with scheme 11 strategies already laid on;
        /// no other method reads it.
        /// </summary>
        private AGBidHelper.Entity.AGEnterpriseAccountInfo _curAccountData = null;

        #endregion

        //---------------------------------------------------------------------------

        #region 定时任务
        /// <summary>
        /// 获取定时任务间隔
        /// </summary>
        public AGBaseEntity.Entity.TimingTaskInfo GetTimingTaskInfo()
        {
            // Comes back default-constructed, not null, when the table is null or empty, so
            // callers cannot tell "no task" from a task with default values.
            AGBaseEntity.Entity.TimingTaskInfo result = new AGBaseEntity.Entity.TimingTaskInfo();
            TimingTaskDao timingTaskDao = new TimingTaskDao();
            DataTable tti = timingTaskDao.GetTimingTaskInfo();

            // Reads only row 0 even when the query returns several rows; GetAllTimingTaskInfo runs
            // the same query and keeps every row.
            if (tti != null && tti.Rows.Count > 0)
            {
                DataRow dr = tti.Rows[0];
                // Convert.ToInt32 throws on DBNull or non-numeric text, and nothing in this method
                // catches it.
                result.Id = Convert.ToInt32(dr["id"]);
                // The "Type" column is converted, so a bad value throws, and copied into
                // result.Type.
                result.Type = Convert.ToInt32(dr["Type"]);
                result.SchemeId = Convert.ToInt32(dr["schemeId"]);
                // Convert.ToString turns DBNull into an empty string, so the text columns never
                // throw here.
                result.TimingRule = Convert.ToString(dr["timingRule"]);
                result.Status = Convert.ToInt32(dr["status"]);
                result.CreateTime = Convert.ToString(dr["createTime"]);
                result.ModifyTime = Convert.ToString(dr["modifyTime"]);
                result.LastRunTime = Convert.ToString(dr["lastRunTime"]);
            }
            return result;
        }

        /// <summary>
        ///  保存任务
        /// </summary>
        public bool AddTimingTaskInfo(AGBaseEntity.Entity.TimingTaskInfo tti)
        {
            TimingTaskDao timingTaskDao = new TimingTaskDao();
            // Hands the object to TimingTaskDao unchanged; the bool is whatever the DAO reports.
            return timingTaskDao.AddTimingTaskInfo(tti);

        }

        /// <summary>
        ///  保存指定任务的最近一次执行时间
        /// </summary>
        public bool UpdateLastRunTimeBySchemeId(int id, string lastRunTime)
        {
            TimingTaskDao timingTaskDao = new TimingTaskDao();
            // Forwards both values to TimingTaskDao unchanged; lastRunTime is passed as text and
            // is not parsed here.
            return timingTaskDao.UpdateLastRunTimeBySchemeId(id, lastRunTime);

        }

        /// <summary>
        /// 获取定时任务任务
        /// <para>获得所有方案的定时任务信息</para>
        /// <returns>Dictionary[schemeId]</returns>
        /// </summary>
        public Dictionary<int, AGBaseEntity.Entity.TimingTaskInfo> GetAllTimingTaskInfo()
        {
            // Keyed by SchemeId, so each scheme can have at most one task in the result.
            Dictionary<int, AGBaseEntity.Entity.TimingTaskInfo> result = new Dictionary<int, AGBaseEntity.Entity.TimingTaskInfo>();
            TimingTaskDao timingTaskDao = new TimingTaskDao();
            DataTable tti = timingTaskDao.GetTimingTaskInfo();

            if (tti != null && tti.Rows.Count > 0)
            {
                for (int i = 0; i < tti.Rows.Count; i++)
                {
                    DataRow dr = tti.Rows[i];
                    AGBaseEntity.Entity.TimingTaskInfo tti2 = new AGBaseEntity.Entity.TimingTaskInfo();
                    tti2.Id = Convert.ToInt32(dr["id"]);
                    tti2.Type = Convert.ToInt32(dr["Type"]);
                    tti2.SchemeId = Convert.ToInt32(dr["schemeId"]);
                    tti2.TimingRule = Convert.ToString(dr["timingRule"]);
                    tti2.Status = Convert.ToInt32(dr["status"]);
                    tti2.CreateTime = Convert.ToString(dr["createTime"]);
                    tti2.ModifyTime = Convert.ToString(dr["modifyTime"]);
                    tti2.LastRunTime = Convert.ToString(dr["lastRunTime"]);
                    // Dictionary.Add throws ArgumentException when two rows share a schemeId, and
                    // that exception leaves the method, so nothing is returned.
                    result.Add(tti2.SchemeId, tti2);
                }
            }
            return result;
        }

        /// <summary>
        /// 删除指定定时任务
        /// <para>返回删除结果</para>
        /// </summary>
        /// <returns>
        /// True:删除成功
        /// False:删除失败
        /// </returns>
        public bool DelectTimingTaskInfo()
        {
            TimingTaskDao timingTaskDao = new TimingTaskDao();
            // Takes no id; which rows are removed is decided inside TimingTaskDao.
            return timingTaskDao.DelectTimingTaskInfo();
        }

        /// <summary>
        /// 删除指定方案的定时任务
        /// <para>返回删除结果</para>
        /// </summary>
        /// <returns>
        /// True:删除成功
        /// False:删除失败
        /// </returns>
        public bool DeleteTimingTaskInfoBySchemeId(int sid)
        {
            TimingTaskDao timingTaskDao = new TimingTaskDao();
            // Forwards the scheme id; the result is the DAO's bool.
            return timingTaskDao.DeleteTimingTaskInfoBySchemeId(sid);
        }

        #endregion

        #region 出价程序-保存出价结果

        /// <summary>
        /// 获取本地竞价排名缓存
        /// </summary>
        public List<AGBaseEntity.agbiddingrankdata.LatestRankInfo> GetLatestRankInfo(string accName, int deviceID)
        {
            // Stays null when no row comes back, so callers must check for null, not only for an
            // empty list.
            List<AGBaseEntity.agbiddingrankdata.LatestRankInfo> result = null;
            BaseAgbiddingrankdata biddao = new BaseAgbiddingrankdata(Const.DB_AGBIDDINGRANKDATA, Const.DB_PASSWORD);
            // The name is resolved to an account id before the query; GetLatestRank filters by
            // that id and by deviceID.
            int accid = AGAPICache.GetAccID(1, accName);
            DataTable dt = biddao.GetLatestRank(accid, deviceID);
            if (dt != null && dt.Rows.Count != 0)
            {
                result = new List<AGBaseEntity.agbiddingrankdata.LatestRankInfo>();
                foreach (DataRow dr in dt.Rows)
                {
                    long src1 = 0, src2 = 0, src3 = 0;
                    // A row whose plan, unit or keyword id is not a whole number is skipped
                    // without logging.
                    if (!long.TryParse(dr["src1"].ToString(), out src1))
                        continue;
                    if (!long.TryParse(dr["src2"].ToString(), out src2))
                        continue;
                    if (!long.TryParse(dr["src3"].ToString(), out src3))
                        continue;
                    // Unlike the private GetLatestRankInfo overload, this one does not read the
                    // htmlpath column. Convert.ToInt32 on device throws on DBNull.
                    AGBaseEntity.agbiddingrankdata.LatestRankInfo rankInfo =
                        new AGBaseEntity.agbiddingrankdata.LatestRankInfo(src1, src2, src3, dr["rank"].ToString(), Convert.ToInt32(dr["device"]));
                    result.Add(rankInfo);
                }
            }
            return result;
        }

        /// <summary>
        /// Passes null as the list; what a null list removes is decided by the DAO.
        /// </summary>
        public bool DeleteLatestRankInfo(int accid)
        {
            bool result = false;
            result = Biddao.DeleteLatestRankInfo(accid, null);
            return result;
        }

        /// <summary>
        /// Forwards the list of rank entries to the DAO for the given account.
        /// </summary>
        public bool DeleteLatestRankInfo(int accid, List<AGBaseEntity.agbiddingrankdata.LatestRankInfo> list)
        {
            bool result = false;
            result = Biddao.DeleteLatestRankInfo(accid, list);
            return result;
        }

        /// <summary>
        /// Merges the ranks just captured for keywordlist into the cached latest-rank rows of one
        /// account and device. Example: the cache holds (plan 1, unit 2, keyword 3); the list holds
        /// 1/2/3 and 1/2/4 with deviceID 0. Keyword 3 updates its cached entry with the new rank
        /// and HTML path, and keyword 4 is inserted as a new row.
        /// </summary>
        public bool SaveLatestRankInfo(List<AGBidHelper.Entity.AGEnterpriseKeywordInfo> keywordlist, string accName, int deviceID)
        {
            bool result = false;
            // An empty or null list returns false, the same value as a failure.
            if (keywordlist == null || keywordlist.Count == 0)
                return result;
            try
            {
                // Reads the cache with the same accName and deviceID that the final writes use, so
                // matches only ever come from that account and device.
                List<AGBaseEntity.agbiddingrankdata.LatestRankInfo> lastRank = GetLatestRankInfo(accName, deviceID);
                List<AGBaseEntity.agbiddingrankdata.LatestRankInfo> updateList = new List<AGBaseEntity.agbiddingrankdata.LatestRankInfo>();
                List<AGBaseEntity.agbiddingrankdata.LatestRankInfo> insertList = new List<AGBaseEntity.agbiddingrankdata.LatestRankInfo>();
                if (lastRank != null && lastRank.Count > 0)
                {
                    foreach (AGBidHelper.Entity.AGEnterpriseKeywordInfo kwdinfo in keywordlist)
                    {
                        AGBidHelper.Entity.AGEnterpriseKeywordInfo kwd = kwdinfo;
                        bool isExist = false;
                        // The inner loop does not break on a match, so a keyword matching several
                        // cached entries updates and adds each of them.
                        foreach (AGBaseEntity.agbiddingrankdata.LatestRankInfo lRAEKI in lastRank)
                        {
                            AGBaseEntity.agbiddingrankdata.LatestRankInfo last = lRAEKI;

                            // A cached entry matches only when all four parts (plan, unit, keyword
                            // and device) are equal.
                            if (kwd.PlanId == last.Src1 && kwd.UnitId == last.Src2 && kwd.KeywordId == last.Src3 && deviceID == last.Device)
                            {
                                isExist = true;
                                // Changes the cached object in place before queuing it for
                                // UpdateLatestRankInfo.
                                last.Rank = kwd.CurrentRankInfo;
                                last.HtmlPath = kwd.LocalHtmlPath;
                                updateList.Add(last);
                            }
                        }
                        if (!isExist)
                        {
                            AGBaseEntity.agbiddingrankdata.LatestRankInfo last = new AGBaseEntity.agbiddingrankdata.LatestRankInfo(kwd.PlanId, kwd.UnitId, kwd.KeywordId, kwd.CurrentRankInfo, deviceID);
                            last.HtmlPath = kwd.LocalHtmlPath;
                            insertList.Add(last);
                        }
                    }
                }
                else
                {
                    // With an empty cache every keyword becomes an insert; no match is attempted.
                    foreach (AGBidHelper.Entity.AGEnterpriseKeywordInfo kwd in keywordlist)
                    {
                        AGBaseEntity.agbiddingrankdata.LatestRankInfo last = new AGBaseEntity.agbiddingrankdata.LatestRankInfo(kwd.PlanId, kwd.UnitId, kwd.KeywordId, kwd.CurrentRankInfo, deviceID);
                        last.HtmlPath = kwd.LocalHtmlPath;
                        insertList.Add(last);
                    }
                }
                BaseAgbiddingrankdata biddao = new BaseAgbiddingrankdata(Const.DB_AGBIDDINGRANKDATA, Const.DB_PASSWORD);
                int accid = AGAPICache.GetAccID(1, accName);
                // Updates run before inserts. Both use the account id looked up again from
                // accName.
                biddao.UpdateLatestRankInfo(accid, updateList);
                biddao.InsertLatestRankInfo(accid, insertList);
                result = true;
            }
            catch (Exception ex)
            {
                // Any exception, from the read or from either write, is logged and the method
                // returns false.
                CLLog.Error(ex.Message, ex);
            }
            return result;
        }
        #endregion

        #region 读取和保存出价参数

        /// <summary>
        /// 获取本地出价历史
        /// </summary>
        private Dictionary<string, AGBaseEntity.Entity.BidHistoryInfo> GetBidHistoryDic(int accid)
        {

            // Stays null when the table is empty; once rows exist it is created before parsing
            // starts.
            Dictionary<string, AGBaseEntity.Entity.BidHistoryInfo> result = null;
            try
            {
                BaseAgbiddingrankdata biddao = new BaseAgbiddingrankdata(Const.DB_AGBIDDINGRANKDATA, Const.DB_PASSWORD);
                DataTable dt = biddao.GetLocalBidResultHistory(accid);
                if (dt != null && dt.Rows.Count > 0)
                {
                    if (result == null)
                        result = new Dictionary<string, AGBaseEntity.Entity.BidHistoryInfo>();

                    foreach (DataRow dr in dt.Rows)
                    {
                        // bidHistoryId is the key; when several rows share it, only the first is
                        // kept.
                        string mid = dr["bidHistoryId"].ToString();
                        if (!result.ContainsKey(mid))
                        {
                            AGBaseEntity.Entity.BidHistoryInfo bhi = new AGBaseEntity.Entity.BidHistoryInfo();
                            // int.Parse and double.Parse throw on bad or null values. The catch
                            // below then ends the loop, and the rows added so far are returned,
                            // not null.
                            bhi.Bidresult = int.Parse(dr["bidSuccessYn"].ToString()) == 1;
                            bhi.LastBid = double.Parse(dr["originalBid"].ToString());
                            bhi.CurrentBid = double.Parse(dr["afterwardBid"].ToString());
                            bhi.LastRankInfo = dr["originalRank"].ToString();
                            bhi.CurrentRankInfo = dr["afterwardRank"].ToString();
                            bhi.BidHistoryId = mid;
                            // A DBNull message becomes an empty string, so Msg is never null for
                            // keywords loaded from history.
                            bhi.Msg = dr.IsNull("msg") ? "" : dr["msg"].ToString();
                            // Ratio stays at the object's default when the column is DBNull; an
                            // unparsable value gives 0, because TryParse writes 0 on failure.
                            if (!dr.IsNull("ratio"))
                            {
                                double ratio = 0;
                                double.TryParse(dr["ratio"].ToString(), out ratio);
                                bhi.Ratio = ratio;
                            }
                            // HtmlPath is null, not empty, when no file path was stored.
                            bhi.HtmlPath = dr.IsNull("resultHtmlFilePath") ? null : dr["resultHtmlFilePath"].ToString();
                            result.Add(mid, bhi);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
            return result;
        }

        /// <summary>
        /// 删除指定账户下的出价策略
        /// </summary>
        /// <param name="accname">账户名称</param>
        /// <param name="scheme">默认方案</param>
        public bool DelectBidStrategy(string accname, int scheme)
        {
            // Deletes every strategy of the scheme in the account.
            int accid = AGAPICache.GetAccID(1, accname);
            // Deletes every strategy row of the scheme for the account id resolved from the name,
            // the same call DeleteBidStrategy(int, int) makes.
            BaseAgbiddingrankdata bd = new BaseAgbiddingrankdata(Const.DB_AGBIDDINGRANKDATA, Const.DB_PASSWORD);
            return bd.DeleteBidStrategy(accid, scheme);
        }

        /// <summary>
        /// 删除指定账户里满足条件的出价策略
        /// </summary>
        /// <param name="accid">账户ID</param>
        /// <param name="scheme">方案</param>
        public bool DeleteBidStrategy(int accid, int scheme)
        {
            BaseAgbiddingrankdata bd = new BaseAgbiddingrankdata(Const.DB_AGBIDDINGRANKDATA, Const.DB_PASSWORD);
            // Deletes every strategy row of the scheme in the given account; the keyword-list
            // overloads narrow this to chosen keywords.
            return bd.DeleteBidStrategy(accid, scheme);
        }

        /// <summary>
        /// 删除指定账户里对应关键词的出价策略
        /// </summary>
        /// <param name="accname">账户名称</param>
        /// <param name="kwdList">需要删除的出价策略</param>
        /// <param name="scheme">默认方案</param>
        public bool DeleteBidStrategy(string accname, List<AGEnterpriseKeywordInfo> kwdList, int scheme)
        {
            // An empty or null list counts as success; the DAO is not called.
            if (kwdList == null || kwdList.Count == 0)
                return true;
            // Every keyword is deleted under the account of accname, whatever each keyword's own
            // AccName says.
            int accid = AGAPICache.GetAccID(1, accname);
            BaseAgbiddingrankdata bd = new BaseAgbiddingrankdata(Const.DB_AGBIDDINGRANKDATA, Const.DB_PASSWORD);
            List<BidStrategyInfo> bidkwdinfoList = new List<BidStrategyInfo>();
            foreach (var item in kwdList)
            {
                // Only the scheme and the three ids are set; these identify the rows to delete.
                BidStrategyInfo bidkwdinfo = new BidStrategyInfo();
                bidkwdinfo.SchemeId = scheme;
                bidkwdinfo.Src1 = item.PlanId;
                bidkwdinfo.Src2 = item.UnitId;
                bidkwdinfo.Src3 = item.KeywordId;
                bidkwdinfoList.Add(bidkwdinfo);
            }
            return bd.DeleteBidStrategy(accid, bidkwdinfoList);
        }

        /// <summary>
        /// (规避引用搜狗账户名)删除指定账户里对应关键词的出价策略
        /// </summary>
        /// <param name="kwdList">需要删除的出价策略</param>
        /// <param name="scheme">默认方案</param>
        public void DeleteBidStrategy(List<AGEnterpriseKeywordInfo> kwdList, int scheme)
        {
            // A null or empty list returns at once, with no DAO call.
            if (kwdList == null || kwdList.Count == 0)
                return;

            // Groups delete keys by account id so that the DAO receives one call per account.
            Dictionary<int, List<BidStrategyInfo>> bidkwdDic = new Dictionary<int, List<BidStrategyInfo>>();

            BaseAgbiddingrankdata bd = new BaseAgbiddingrankdata(Const.DB_AGBIDDINGRANKDATA, Const.DB_PASSWORD);
            List<BidStrategyInfo> bidkwdinfoList = new List<BidStrategyInfo>();
            foreach (var item in kwdList)
            {
                BidStrategyInfo bidkwdinfo = new BidStrategyInfo();
                bidkwdinfo.SchemeId = scheme;
                bidkwdinfo.Src1 = item.PlanId;
                bidkwdinfo.Src2 = item.UnitId;
                bidkwdinfo.Src3 = item.KeywordId;
                // The account comes from each keyword's own AccName. Example: keywords from
                // accounts A, A and B give two DAO calls, one with two keys and one with one.
                int accid = AGAPICache.GetAccID(1, item.AccName);
                if (!bidkwdDic.ContainsKey(accid))
                {
                    bidkwdDic.Add(accid, new List<BidStrategyInfo>());
                }
                bidkwdDic[accid].Add(bidkwdinfo);
            }
            foreach (var item in bidkwdDic.Keys)
            {
                // The DAO's return values are ignored, so a failed delete is not reported to the
                // caller.
                bd.DeleteBidStrategy(item, bidkwdDic[item]);
            }
        }

        /// <summary>
        /// 转换出价策略到出价策略对象
        /// </summary>
        private AGBaseEntity.agbiddingrankdata.BidStrategyInfo GetBidStrategyInfo(AGBidHelper.Entity.AGEnterpriseKeywordInfo keywordInfo)
        {
            // Returns null when the keyword has no strategy; SaveBidStrategy uses this null to
            // send the keyword to its delete list instead.
            BidStrategyInfo bidinfo = null;

            if (keywordInfo.BidStrategy != null)
            {
                bidinfo = new BidStrategyInfo();
                // The scheme is taken from the keyword itself (ScheamId), not from a parameter.
                bidinfo.SchemeId = keywordInfo.ScheamId;
                bidinfo.Src1 = keywordInfo.PlanId;
                bidinfo.Src2 = keywordInfo.UnitId;
                bidinfo.Src3 = keywordInfo.KeywordId;
                bidinfo.MaxBid = keywordInfo.BidStrategy.MaxBid;
                bidinfo.StrategyType = keywordInfo.BidStrategy.Code;
                // The strategy object is stored in serialized form, as produced by its GetXml
                // member.
                bidinfo.StrategyInfo = keywordInfo.BidStrategy.GetXml;
            }

            return bidinfo;
        }

        /// <summary>
        /// 转换出价策略到出价策略对象
        /// </summary>
        private AGBaseEntity.agbiddingrankdata.BidStrategyInfo GetBidStrategyInfo(AGBaseEntity.sogou.Keyword k)
        {
            BidStrategyInfo bidinfo = null;
            // Same mapping for the other keyword type. Here BidStrategy is cast to BaseStrategy,
            // and the cast throws InvalidCastException for any other stored type.
            if (k.BidStrategy != null)
            {
                bidinfo = new BidStrategyInfo();
                bidinfo.SchemeId = k.ScheamId;
                bidinfo.Src1 = k.PlanId;
                bidinfo.Src2 = k.UnitId;
                bidinfo.Src3 = k.KeywordId;
                bidinfo.MaxBid = ((AGBaseEntity.Entity.BaseStrategy)k.BidStrategy).MaxBid;
                bidinfo.StrategyType = ((AGBaseEntity.Entity.BaseStrategy)k.BidStrategy).Code;
                bidinfo.StrategyInfo = ((AGBaseEntity.Entity.BaseStrategy)k.BidStrategy).GetXml;
            }

            return bidinfo;
        }

        /// <summary>
        /// Builds a key-only strategy record with no MaxBid or strategy data, used to name the rows
        /// to delete.
        /// </summary>
        private AGBaseEntity.agbiddingrankdata.BidStrategyInfo GetBidStrategyInfo(int schemeId, long src1, long src2, long src3)
        {
            BidStrategyInfo bidinfo = new BidStrategyInfo();
            bidinfo.SchemeId = schemeId;
            bidinfo.Src1 = src1;
            bidinfo.Src2 = src2;
            bidinfo.Src3 = src3;
            return bidinfo;
        }

        /// <summary>
        /// 保存出价策略
        /// </summary>
        public bool SaveBidStrategy(IList<AGBidHelper.Entity.AGEnterpriseKeywordInfo> keywordlist, string accName)
        {
            // Splits the keywords by whether they carry a strategy. Example: k1 and k3 have
            // strategy S and k2 has none. k1 and k3 go to SetBidStrategy, k2 gets a delete, and
            // the business log receives S once.
            BaseAgbiddingrankdata biddao = new BaseAgbiddingrankdata(Const.DB_AGBIDDINGRANKDATA, Const.DB_PASSWORD);
            int accid = AGAPICache.GetAccID(1, accName);
            bool result = false;
            // Only a null list returns false. An empty list returns true and writes nothing,
            // because the log is skipped when no strategy was collected.
            if (keywordlist != null)
            {
                List<BidStrategyInfo> bidList = new List<BidStrategyInfo>();  //关键词出价 
                List<BidStrategyInfo> nobidList = new List<BidStrategyInfo>(); //非关键词出价
                Dictionary<string, string> logStrategyDic = new Dictionary<string, string>();
                foreach (AGBidHelper.Entity.AGEnterpriseKeywordInfo k in keywordlist)
                {
                    // Dedupes the log text by StrategyInfo. A null StrategyInfo would make
                    // ContainsKey throw ArgumentNullException, and no catch surrounds this loop.
                    if (k.BidStrategy != null && !logStrategyDic.ContainsKey(k.BidStrategy.StrategyInfo))
                        logStrategyDic.Add(k.BidStrategy.StrategyInfo, k.BidStrategy.StrategyInfo); //业务日志转换

                    BidStrategyInfo bidinfo = GetBidStrategyInfo(k);

                    if (bidinfo != null)
                        bidList.Add(bidinfo);
                    else
                        nobidList.Add(GetBidStrategyInfo(k.ScheamId, k.PlanId, k.UnitId, k.KeywordId));
                }
                // Deletes run before sets. A keyword whose strategy was removed loses its row, and
                // the others are written after.
                if (nobidList.Count > 0)
                {
                    biddao.DeleteBidStrategy(accid, nobidList);
                }
                if (bidList.Count > 0)
                {
                    // DAO results are ignored; the method returns true as soon as the list was not
                    // null.
                    biddao.SetBidStrategy(accid, bidList);
                }

                WriteBusinessLog_SaveStrategy(logStrategyDic);  //业务日志记录
                result = true;
            }
            return result;
        }

        /// <summary>
        /// （规避引用搜狗账户名）保存出价策略
        /// </summary>
        public bool SaveBidStrategy(IList<AGBaseEntity.sogou.Keyword> keywordlist, int accid)
        {
            // Same split as the other overload, but the caller supplies the account id directly
            // and no business log is written.
            BaseAgbiddingrankdata biddao = new BaseAgbiddingrankdata(Const.DB_AGBIDDINGRANKDATA, Const.DB_PASSWORD);
            bool result = false;
            if (keywordlist != null)
            {
                List<BidStrategyInfo> bidList = new List<BidStrategyInfo>();  //关键词出价 
                List<BidStrategyInfo> nobidList = new List<BidStrategyInfo>(); //非关键词出价
                foreach (AGBaseEntity.sogou.Keyword k in keywordlist)
                {
                    BidStrategyInfo bidinfo = GetBidStrategyInfo(k);

                    if (bidinfo != null)
                        bidList.Add(bidinfo);
                    else
                        nobidList.Add(GetBidStrategyInfo(k.ScheamId, k.PlanId, k.UnitId, k.KeywordId));
                }
                if (nobidList.Count > 0)
                {
                    biddao.DeleteBidStrategy(accid, nobidList);
                }
                if (bidList.Count > 0)
                {
                    biddao.SetBidStrategy(accid, bidList);
                }
                result = true;
            }
            return result;
        }
        #endregion

        #region 读取关键词报表数据

        /// <summary>
        /// 更新出价状态
        /// </summary>
        /// <param name="accid">账户ID</param>
        /// <param name="keywordInfo">更新后的对象</param>
        public object UpdateKeywordPriceStatus(int accid, AGBaseEntity.KeywordInfo keywordInfo)
        {
            // Wraps the single keyword in a one-item list and returns the DAO's result unchanged.
            return AGDao.UpdateKeywordO(accid, new List<AGBaseEntity.KeywordInfo> { keywordInfo });
        }

        /// <summary>
        /// 读取最近消费信息
        /// <para>根据搜狗账户名获取近12个小时的消费</para>
        /// <param name="ai">账户</param>
        /// </summary>
        public bool InitCostData(Dictionary<long, AGBidHelper.Entity.AGEnterprisePlanInfo> innerDic,
            ZallaBexInfo ai, bool isPCDevice, ref DateTime fromDate, ref DateTime toDate)
        {
            // Returns false on empty input; otherwise true means only that no exception occurred,
            // not that cost data was found.
            bool result = false;
            if (innerDic == null || innerDic.Count == 0 || null == ai)
                return result;
            try
            {
                // Device code 0 means PC and 1 means mobile. It selects which cached ranks are
                // laid on before costs.
                int deviceVal = isPCDevice ? 0 : 1;
                // Ranks from the cache are applied first; keywords with a LastBidHistoryId keep
                // the ranks from their bid history.
                InitLastRankInfo(ai.Accid, innerDic, deviceVal);

                // The download helper is chosen by the account's SE value, and the account is set
                // on it before the download.
                ICostDataDownload util = AppCommonSettingsHelper.GetInstance().GetCostDataUtil(ai.SE);
                util.AccountInfo = ai;
                // The range is passed by ref, so whatever values the download leaves in fromDate
                // and toDate flow back to the caller.
                if (util.GetLatestCostData(ref fromDate, ref toDate))
                {
                    // Only one table is read, depending on isPCDevice; the other device's figures
                    // are left on the helper.
                    DataTable dt = isPCDevice ? util.KeywordCostData_PC : util.KeywordCostData_Mobile;
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        foreach (DataRow dr in dt.Rows)
                        {
                            long src1 = 0, src2 = 0, src3 = 0;
                            if (!long.TryParse(dr["src1"].ToString(), out src1))
                                continue;
                            if (!long.TryParse(dr["src2"].ToString(), out src2))
                                continue;
                            if (!long.TryParse(dr["src3"].ToString(), out src3))
                                continue;

                            AGBidHelper.Entity.AGEnterprisePlanInfo sbpi = null;
                            AGBidHelper.Entity.AGEnterpriseUnitInfo sbui = null;
                            AGBidHelper.Entity.AGEnterpriseKeywordInfo sbki = null;
                            // Chained lookups drop any row whose plan, unit or keyword is not in
                            // innerDic, or whose unit or keyword dictionary is null.
                            if (innerDic.TryGetValue(src1, out sbpi) && sbpi.UnitDic != null &&
                                sbpi.UnitDic.TryGetValue(src2, out sbui) && sbui.KeywordDic != null &&
                                sbui.KeywordDic.TryGetValue(src3, out sbki))
                            {
                                long clicks = 0;
                                long impression = 0;
                                double money = 0;
                                double ctr = 0;
                                double cpc = 0;
                                double avgRank = 0;

                                // A failed TryParse leaves the figure at 0, so unreadable columns
                                // show as zero rather than failing the row.
                                long.TryParse(dr["click"].ToString(), out clicks);
                                long.TryParse(dr["impression"].ToString(), out impression);
                                // Computed in floating point. Example: 5 clicks and 200
                                // impressions give 0.025. With 0 impressions it gives NaN (0/0) or
                                // positive infinity, and does not throw.
                                ctr = (double)clicks / (double)impression;
                                double.TryParse(dr["cpc"].ToString(), out cpc);
                                double.TryParse(dr["cost"].ToString(), out money);
                                double.TryParse(dr["position"].ToString(), out avgRank);

                                //封装数据
                                sbki.Clicks = clicks;
                                sbki.Views = impression;
                                sbki.Cost = money;
                                sbki.CTR = ctr;
                                sbki.CPC = cpc;
                                sbki.AverageRank = avgRank;
                            }
                        }
                    }
                }

                // Reached even when GetLatestCostData returned false, so the caller still gets
                // true.
                result = true;
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
            return result;
        }

        #endregion

        #region  检查关键词是否在出价地域设置内

        /// <summary>
        /// Reads the plan's regionTarget column into a list of region ids. A DBNull column, or a
        /// row count other than exactly one, gives an empty list.
        /// </summary>
        private List<int> GetRegionTarget(int accid, long src1)
        {
            List<int> result = new List<int>();
            try
            {
                string regionTarget = null;
                // Queries the account store with a plan object that carries only Src1, to fetch
                // that one plan.
                DataTable dt = AGDao.GetPlanO(accid, new List<AGBaseEntity.PlanInfo> { new AGBaseEntity.PlanInfo { Src1 = src1 } });
                if (dt != null && dt.Rows.Count == 1)
                {
                    DataRow dr = dt.Rows[0];
                    if (!dr.IsNull("regionTarget"))
                    {
                        regionTarget = dr["regionTarget"].ToString();
                        // "||".ToCharArray() splits on each '|' character, and RemoveEmptyEntries
                        // drops the gaps. Example: "1||2||3" gives 1, 2 and 3.
                        string[] regionIdList = regionTarget.Split("||".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                        if (regionIdList != null && regionIdList.Length > 0)
                        {
                            foreach (string id in regionIdList)
                            {
                                // Convert.ToInt32 throws on a non-numeric part; the catch then
                                // returns the ids already added.
                                int regtionId = Convert.ToInt32(id);
                                result.Add(regtionId);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
            return result;
        }

        /// <summary>
        /// Tests whether regionId is covered by a plan's regions, using AreaMapping_keyofapi, which
        /// maps an id to a list of ids. Example with {10: [101, 102]}: plan [10] with region 101
        /// passes, plan [101] with region 10 passes, and plan [20] with region 10 fails when 20 is
        /// also a key.
        /// </summary>
        private bool IsInRegion(List<int> planRegionList, int regionId)
        {
            bool result = false;

            try
            {
                Dictionary<int, List<int>> regionDic = BaseAppSetting.GetInstance().AreaMapping_keyofapi;
                // Decides which branch runs. A regionId that is not a key is looked for inside the
                // plan region's list; a regionId that is a key is matched against plan regions
                // that are not keys.
                bool regionIdExist = regionDic.ContainsKey(regionId);
                foreach (int planRegionId in planRegionList)
                {
                    // An exact id match passes at once and stops the scan.
                    if (planRegionId == regionId) //省份等于省份
                    {
                        result = true;
                        break;
                    }
                    else if (!regionIdExist) //省份不等于市
                    {
                        if (regionDic.ContainsKey(planRegionId) && regionDic[planRegionId].Count > 0)
                        {
                            List<int> regionList = regionDic[planRegionId];
                            foreach (int i in regionList)
                            {
                                // The inner foreach only repeats the same Contains test; the first
                                // pass decides it, and the break leaves only this inner loop.
                                if (regionList.Contains(regionId))
                                {
                                    result = true;
                                    break;
                                }
                            }
                        }
                    }
                    else    //市不等于省份
                    {
                        // When both ids are keys and differ, neither branch applies, so two
                        // different entries at the same level never match.
                        if (!regionDic.ContainsKey(planRegionId))
                        {
                            List<int> regionList = regionDic[regionId];
                            if (regionList.Count > 0)
                            {
                                if (regionList.Contains(planRegionId))
                                {
                                    result = true;
                                    break;
                                }
                            }
                        }
                    }
                }
                // Overrides everything above. An empty plan list, or 9999999 as the first plan
                // region, passes any region. Only element 0 is compared with 9999999.
                if (planRegionList.Count == 0 || planRegionList[0] == 9999999)
                    result = true;
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
                // On any exception the region counts as covered, so an error never excludes a
                // keyword.
                result = true;//建议采用忽略的方式处理
            }
            return result;
        }

        /// <summary>
        /// Runs the same test as the list overload but loads the plan's regions itself, one
        /// database read per call.
        /// </summary>
        private bool IsInRegion(int accid, long src1, int regionId)
        {
            bool result = false;

            try
            {
                List<int> planRegionList = GetRegionTarget(accid, src1);
                Dictionary<int, List<int>> regionDic = BaseAppSetting.GetInstance().AreaMapping_keyofapi;
                bool regionIdExist = regionDic.ContainsKey(regionId);
                foreach (int planRegionId in planRegionList)
                {
                    if (planRegionId == regionId) //省份等于省份
                    {
                        result = true;
                        break;
                    }
                    else if (!regionIdExist) //省份不等于市
                    {
                        if (regionDic.ContainsKey(planRegionId) && regionDic[planRegionId].Count > 0)
                        {
                            List<int> regionList = regionDic[planRegionId];
                            foreach (int i in regionList)
                            {
                                if (regionList.Contains(regionId))
                                {
                                    result = true;
                                    break;
                                }
                            }
                        }
                    }
                    else    //市不等于省份
                    {
                        if (!regionDic.ContainsKey(planRegionId))
                        {
                            List<int> regionList = regionDic[regionId];
                            if (regionList.Count > 0)
                            {
                                if (regionList.Contains(planRegionId))
                                {
                                    result = true;
                                    break;
                                }
                            }
                        }
                    }
                }
                // Same override as in the list overload: empty plan regions, or 9999999 as the
                // first region, pass.
                if (planRegionList.Count == 0 || planRegionList[0] == 9999999)
                    result = true;
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
                // Errors count as inside the region here too.
                result = true;//建议采用忽略的方式处理
            }
            return result;
        }

        /// <summary>
        /// 出价地域是否在关键词所属计划的推广地域里，不满足返回false，否则返回true
        /// <para>地域如果跨层级设置，会被过滤掉，同级地域扩大，会默认通过检查</para>
        /// </summary>
        public bool CheckIsInRegion(int accid, int regionId, IList<AGEnterpriseKeywordInfo> keywordList,
            ref List<AGEnterpriseKeywordInfo> des1List)
        {
            // Returns false if the bid region (an API region code) falls outside any keyword's
            // plan regions, and lists those keywords in des1List.
            bool result = true;

            Dictionary<long, bool> accountPlanRegionDic = new Dictionary<long, bool>();//根据账户，计划层级查看
            Dictionary<long, AGEnterpriseKeywordInfo> isExitKeywordDic = new Dictionary<long, AGEnterpriseKeywordInfo>();//判断keyword是否已经加入List
            // des1List is replaced even when keywordList is null; in that case the result is true
            // with an empty list.
            des1List = new List<AGEnterpriseKeywordInfo>();

            // Caches regions per plan. Example: keywords in plans 5, 5 and 6 cost two
            // GetRegionTarget reads instead of three.
            Dictionary<long, List<int>> planRegionDic = new Dictionary<long, List<int>>();
            if (keywordList != null)
            {
                foreach (AGEnterpriseKeywordInfo keyword in keywordList)
                {
                    long src1 = keyword.PlanId;
                    if (!planRegionDic.ContainsKey(src1))
                    {
                        planRegionDic.Add(src1, GetRegionTarget(accid, src1));
                    }
                    // Every keyword is checked; there is no early exit, so des1List collects all
                    // failing keywords.
                    bool isInRegion = IsInRegion(planRegionDic[src1], regionId);
                    if (!isInRegion)
                    {
                        result = false;
                        des1List.Add(keyword);
                    }
                }
            }
            return result;
        }
        #endregion

        #region 获取账户树数据


        /// <summary>
        /// 获取账户树数据-方法
        /// </summary>
        public Dictionary<long, AGBidHelper.Entity.AGEnterprisePlanInfo> GetAccountData(AGBidHelper.Entity.AGEnterpriseAccountInfo accountNode)
        {
            // The field is cleared first, so the test below always succeeds and each call reloads
            // the account through InitAccount.
            _curAccountData = null;
            Dictionary<long, AGBidHelper.Entity.AGEnterprisePlanInfo> result = new Dictionary<long, AGBidHelper.Entity.AGEnterprisePlanInfo>();
            if (_curAccountData == null || _curAccountData.Accid != accountNode.Accid)
            {
                // Loads every plan, unit or keyword named in accountNode's tree, with scheme 11
                // strategies applied.
                _curAccountData = InitAccount(accountNode, accountNode.AccName);
            }
            // A node without a plan dictionary asks for the whole account, so the loaded plans are
            // returned as they are.
            if (accountNode.Plandic == null)
            {
                result = _curAccountData.Plandic;
            }
            else
            {
                AGBidHelper.Entity.AGEnterprisePlanInfo kWTreeListPlans = null;
                foreach (long planid in accountNode.Plandic.Keys)
                {
                    if (accountNode.Plandic[planid].UnitDic == null)
                    {
                        // A selected plan with a null UnitDic is taken whole. The indexer throws
                        // KeyNotFoundException if the store returned no rows for that plan.
                        result.Add(planid, _curAccountData.Plandic[planid]);
                    }
                    else
                    {
                        // A plan with listed units becomes a new plan object holding only
                        // PlanName, PriceRatio and the chosen units. PlanPause and PlanStatus are
                        // not copied.
                        kWTreeListPlans = new AGBidHelper.Entity.AGEnterprisePlanInfo();
                        kWTreeListPlans.PlanName = _curAccountData.Plandic[planid].PlanName;
                        kWTreeListPlans.PriceRatio = _curAccountData.Plandic[planid].PriceRatio;
                        kWTreeListPlans.UnitDic = new Dictionary<long, AGEnterpriseUnitInfo>();
                        foreach (long unitId in accountNode.Plandic[planid].UnitDic.Keys)
                        {
                            // Units are copied whole, so any keyword filter in the node only
                            // narrows the query in InitAccount, not this copy.
                            kWTreeListPlans.UnitDic.Add(unitId, _curAccountData.Plandic[planid].UnitDic[unitId]);
                        }
                        result.Add(planid, kWTreeListPlans);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// 竞价页的计划/单元/关键词字典：every keyword of the account from the local store, marked with
        /// the scheme shown; the scheme's strategies are laid on by InitBidStrategy.
        /// </summary>
        public Dictionary<long, AGBidHelper.Entity.AGEnterprisePlanInfo> GetInnerDic(string accName, int scheme)
        {
            // The account object has no Plandic, so GetSqlCondition yields an empty condition and
            // GetKeyword is given no plan filter.
            AGBidHelper.Entity.AGEnterpriseAccountInfo accInfo = new AGBidHelper.Entity.AGEnterpriseAccountInfo();
            accInfo.Accid = AGAPICache.GetAccID(1, accName);
            accInfo.AccName = accName;
            Dictionary<long, AGBidHelper.Entity.AGEnterprisePlanInfo> innerDic = GetKeywordData(accInfo);
            // GetKeywordData passes on TransData's Plandic, which is replaced only when rows
            // exist, so this may be null.
            if (innerDic != null)
            {
                foreach (AGBidHelper.Entity.AGEnterprisePlanInfo plan in innerDic.Values)
                {
                    if (plan.UnitDic == null) continue;
                    foreach (AGBidHelper.Entity.AGEnterpriseUnitInfo unit in plan.UnitDic.Values)
                    {
                        if (unit.KeywordDic == null) continue;
                        foreach (AGBidHelper.Entity.AGEnterpriseKeywordInfo keyword in unit.KeywordDic.Values)
                        {
                            // Tags every keyword with the requested scheme before strategies are
                            // applied; SaveBidStrategy later reads this ScheamId.
                            keyword.ScheamId = scheme;
                        }
                    }
                }
            }
            return innerDic;
        }

        /// <summary>
        /// 初始化方案策略：lays the scheme's stored strategies and last bid results on the keywords of
        /// the dictionary that GetInnerDic built.
        /// </summary>
        public void InitBidStrategy(Dictionary<long, AGBidHelper.Entity.AGEnterprisePlanInfo> innerDic, string accName, int scheme)
        {
            // GetSchemeData returns null when the scheme has no strategy rows for the account;
            // InitStrategy then changes nothing.
            InitStrategy(innerDic, GetSchemeData(AGAPICache.GetAccID(1, accName), scheme));
        }

        /// <summary>
        /// 初始化账户的关键词
        /// </summary>
        /// <param name="accInfo">账户</param>
        /// <param name="accName">账户名称</param>
        private AGBidHelper.Entity.AGEnterpriseAccountInfo InitAccount(AGBidHelper.Entity.AGEnterpriseAccountInfo accInfo, string accName)
        {
            // Keyword rows are read through the bidding-rank DAO type but opened on
            // Const.DB_AGDATA, the account store.
            BaseAgbiddingrankdata BdRankDao = new BaseAgbiddingrankdata(Const.DB_AGDATA, Const.DB_PASSWORD);
            // The condition follows accInfo's plan, unit and keyword tree; an empty tree yields no
            // filter.
            string sqlCondition = GetSqlCondition(accInfo);
            DataTable dt = BdRankDao.GetKeyword(accInfo.Accid, sqlCondition);
            bool accPaused = false;
            // Matches by account name. An account not found among the current user's accounts is
            // treated as not paused.
            foreach (ZallaBexInfo ai in UserInfoHelper.GetInstance().Account.CurUserAccountInfo)
            {
                if (ai.Accname == accName)
                {
                    accPaused = ai.IsPaused;
                    break;
                }
            }
            AGBidHelper.Entity.AGEnterpriseAccountInfo result = TransData(dt, accName, accPaused);
            result.Accid = accInfo.Accid;
            // Applies scheme 11's strategies and history to the fresh tree before it is cached in
            // _curAccountData.
            InitStrategy(result, 11);
            return result;
        }

        /// <summary>
        /// 初始化方案策略
        /// </summary>
        /// <param name="accountData">账户数据</param>
        /// <param name="schemeId">方案ID</param>
        private void InitStrategy(AGBidHelper.Entity.AGEnterpriseAccountInfo accountData, int schemeId)
        {
            // Nothing happens when the account or its plans are null.
            if (accountData != null && accountData.Plandic != null)
            {
                AGBidHelper.Entity.AGEnterpriseAccountInfo accSchemeData = GetSchemeData(accountData.Accid, schemeId);
                InitStrategy(accountData.Plandic, accSchemeData);
            }
        }

        /// <summary>
        /// Walks the scheme tree, not the account tree. Keywords only in the scheme are skipped,
        /// and keywords only in the account keep their current values.
        /// </summary>
        private void InitStrategy(Dictionary<long, AGBidHelper.Entity.AGEnterprisePlanInfo> accountPlanData, AGBidHelper.Entity.AGEnterpriseAccountInfo accSchemeData)
        {
            if (accountPlanData != null)
            {
                if (accSchemeData != null && accSchemeData.Plandic != null)
                {
                    foreach (long planid in accSchemeData.Plandic.Keys)
                    {
                        // Each level checks both trees for the id and a non-null child dictionary
                        // before going down, so gaps in either tree are skipped quietly.
                        if (!accountPlanData.ContainsKey(planid))
                        {
                            continue;
                        }
                        if (null == accountPlanData[planid].UnitDic)
                        {
                            continue;
                        }
                        if (null == accSchemeData.Plandic[planid].UnitDic)
                        {
                            continue;
                        }
                        foreach (long unitid in accSchemeData.Plandic[planid].UnitDic.Keys)
                        {
                            if (!accountPlanData[planid].UnitDic.ContainsKey(unitid))
                            {
                                continue;
                            }
                            if (null == accountPlanData[planid].UnitDic[unitid].KeywordDic)
                            {
                                continue;
                            }
                            if (null == accSchemeData.Plandic[planid].UnitDic[unitid].KeywordDic)
                            {
                                continue;
                            }
                            foreach (long kwdid in accSchemeData.Plandic[planid].UnitDic[unitid].KeywordDic.Keys)
                            {
                                if (!accountPlanData[planid].UnitDic[unitid].KeywordDic.ContainsKey(kwdid))
                                {
                                    continue;
                                }

                                // Nine fields are copied as they are, including nulls and zeros. A
                                // scheme keyword with no applied history therefore clears
                                // BidSuccessYn, LastBid and the ranks the account keyword held.
                                accountPlanData[planid].UnitDic[unitid].KeywordDic[kwdid].BidStrategy
                                    = accSchemeData.Plandic[planid].UnitDic[unitid].KeywordDic[kwdid].BidStrategy;
                                accountPlanData[planid].UnitDic[unitid].KeywordDic[kwdid].BidSuccessYn
                                    = accSchemeData.Plandic[planid].UnitDic[unitid].KeywordDic[kwdid].BidSuccessYn;
                                accountPlanData[planid].UnitDic[unitid].KeywordDic[kwdid].LastBid
                                    = accSchemeData.Plandic[planid].UnitDic[unitid].KeywordDic[kwdid].LastBid;
                                accountPlanData[planid].UnitDic[unitid].KeywordDic[kwdid].LastRankInfo
                                    = accSchemeData.Plandic[planid].UnitDic[unitid].KeywordDic[kwdid].LastRankInfo;
                                accountPlanData[planid].UnitDic[unitid].KeywordDic[kwdid].CurrentRankInfo
                                    = accSchemeData.Plandic[planid].UnitDic[unitid].KeywordDic[kwdid].CurrentRankInfo;
                                accountPlanData[planid].UnitDic[unitid].KeywordDic[kwdid].Msg
                                    = accSchemeData.Plandic[planid].UnitDic[unitid].KeywordDic[kwdid].Msg;
                                // LastBidHistoryId is set whenever the strategy row had one, which
                                // makes InitLastRankInfo leave this keyword's ranks alone.
                                accountPlanData[planid].UnitDic[unitid].KeywordDic[kwdid].LastBidHistoryId =
                                    accSchemeData.Plandic[planid].UnitDic[unitid].KeywordDic[kwdid].LastBidHistoryId;
                                accountPlanData[planid].UnitDic[unitid].KeywordDic[kwdid].LocalHtmlPath =
                                    accSchemeData.Plandic[planid].UnitDic[unitid].KeywordDic[kwdid].LocalHtmlPath;
                                accountPlanData[planid].UnitDic[unitid].KeywordDic[kwdid].LastBid_Mobile =
                                    accSchemeData.Plandic[planid].UnitDic[unitid].KeywordDic[kwdid].LastBid_Mobile;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Lays cached ranks and HTML paths for one device onto the tree. InitCostData calls it,
        /// after InitStrategy in GetSchemeDataByID, so LastBidHistoryId is already in place.
        /// </summary>
        private void InitLastRankInfo(int accid, Dictionary<long, AGBidHelper.Entity.AGEnterprisePlanInfo> accountPlanData, int deviceID)
        {
            if (accountPlanData != null)
            {
                Dictionary<long, Dictionary<long, Dictionary<long, AGBaseEntity.agbiddingrankdata.LatestRankInfo>>> rankInfo
                    = GetLatestRankInfo(accid, deviceID);
                if (rankInfo != null)
                {
                    foreach (long planid in rankInfo.Keys)
                    {
                        if (!accountPlanData.ContainsKey(planid))
                        {
                            continue;
                        }
                        if (null == accountPlanData[planid].UnitDic)
                        {
                            continue;
                        }

                        foreach (long unitid in rankInfo[planid].Keys)
                        {
                            if (!accountPlanData[planid].UnitDic.ContainsKey(unitid))
                            {
                                continue;
                            }
                            if (null == accountPlanData[planid].UnitDic[unitid].KeywordDic)
                            {
                                continue;
                            }

                            foreach (long kwdid in rankInfo[planid][unitid].Keys)
                            {
                                if (!accountPlanData[planid].UnitDic[unitid].KeywordDic.ContainsKey(kwdid))
                                {
                                    continue;
                                }
                                // A keyword with a bid history id keeps the rank from that
                                // history; the cache fills only keywords without one.
                                if (!string.IsNullOrEmpty(accountPlanData[planid].UnitDic[unitid].KeywordDic[kwdid].LastBidHistoryId))
                                {
                                    continue;
                                }
                                accountPlanData[planid].UnitDic[unitid].KeywordDic[kwdid].CurrentRankInfo
                                    = rankInfo[planid][unitid][kwdid].Rank;
                                accountPlanData[planid].UnitDic[unitid].KeywordDic[kwdid].LocalHtmlPath
                                    = rankInfo[planid][unitid][kwdid].HtmlPath;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 数据转换
        /// </summary>
        private AGBidHelper.Entity.AGEnterpriseAccountInfo TransData(DataTable dt, string accName, bool accPaused)
        {
            // Turns flat keyword rows into the plan → unit → keyword tree. Each row carries a
            // keyword together with its unit and plan columns.
            AGBidHelper.Entity.AGEnterpriseAccountInfo aeai = new AGBidHelper.Entity.AGEnterpriseAccountInfo();
            Dictionary<long, AGBidHelper.Entity.AGEnterprisePlanInfo> plandic = aeai.Plandic;
            if (dt != null && dt.Rows.Count > 0)
            {
                plandic = new Dictionary<long, AGBidHelper.Entity.AGEnterprisePlanInfo>();
                foreach (DataRow dr in dt.Rows)
                {
                    long src1 = 0;
                    long src2 = 0;
                    long src3 = 0;

                    // A row without a numeric plan id is dropped completely.
                    if (!long.TryParse(dr["src1"].ToString(), out src1))
                        continue;
                    AGBidHelper.Entity.AGEnterprisePlanInfo kwp = null;
                    // Plan fields come from the first row seen for that plan id; later rows of the
                    // same plan do not change them.
                    if (!plandic.TryGetValue(src1, out kwp))
                    {
                        kwp = new AGBidHelper.Entity.AGEnterprisePlanInfo();
                        kwp.PlanName = dr["des1"].ToString();
                        double priceRatio = 1;
                        // On a failed parse TryParse writes 0, so an unreadable priceRatio gives
                        // 0, not the 1 assigned before it.
                        double.TryParse(dr["priceRatio"].ToString(), out priceRatio);
                        kwp.PriceRatio = priceRatio;
                        kwp.PlanPause = dr["planPause"].ToString();
                        kwp.PlanStatus = dr["planStatus"].ToString();

                        plandic.Add(src1, kwp);
                    }
                    // A row with a bad unit id still leaves its plan in the tree, possibly with no
                    // units.
                    if (!long.TryParse(dr["src2"].ToString(), out src2))
                        continue;
                    if (kwp.UnitDic == null)
                        kwp.UnitDic = new Dictionary<long, AGBidHelper.Entity.AGEnterpriseUnitInfo>();
                    AGBidHelper.Entity.AGEnterpriseUnitInfo kwu = null;
                    if (!kwp.UnitDic.TryGetValue(src2, out kwu))
                    {
                        kwu = new AGBidHelper.Entity.AGEnterpriseUnitInfo();
                        kwu.UnitName = dr["des2"].ToString();

                        double unitMaxPrice = 1;
                        // A failed parse gives 0 here as well, since TryParse overwrites
                        // unitMaxPrice.
                        double.TryParse(dr["maxPrice"].ToString(), out unitMaxPrice);
                        kwu.MaxPrice = unitMaxPrice;

                        double unitPriceRatio = 0;
                        double.TryParse(dr["unitPriceRatio"].ToString(), out unitPriceRatio);
                        kwu.PriceRatio = unitPriceRatio;
                        kwu.UnitPause = dr["unitPause"].ToString();

                        kwp.UnitDic.Add(src2, kwu);
                    }
                    // A row with a bad keyword id still leaves its plan and unit in the tree.
                    if (!long.TryParse(dr["src3"].ToString(), out src3))
                        continue;
                    if (kwu.KeywordDic == null)
                        kwu.KeywordDic = new Dictionary<long, AGBidHelper.Entity.AGEnterpriseKeywordInfo>();
                    // Duplicate keyword ids within a unit keep the first row.
                    if (!kwu.KeywordDic.ContainsKey(src3))
                    {
                        AGBidHelper.Entity.AGEnterpriseKeywordInfo keyword = new AGBidHelper.Entity.AGEnterpriseKeywordInfo();
                        keyword.AccName = accName;
                        keyword.IsAccountPaused = accPaused;
                        keyword.PlanId = src1;
                        keyword.UnitId = src2;
                        keyword.KeywordId = src3;
                        keyword.PlanName = kwp.PlanName;
                        keyword.UnitName = kwu.UnitName;
                        keyword.PlanPause = kwp.PlanPause;
                        keyword.UnitPause = kwu.UnitPause;
                        keyword.PlanStatus = kwp.PlanStatus;
                        keyword.KeywordName = dr["des3"].ToString();
                        keyword.MatchType = dr["matchType"].ToString();
                        // Only the exact text "0" counts as running; anything else, including an
                        // empty value, is stored as paused (1).
                        keyword.Pause = dr["pause"].ToString() == "0" ? 0 : 1;
                        keyword.Status = dr["status"].ToString();

                        int quality = 1;
                        // quality and mobileQuality become 0, not 1, when their columns do not
                        // parse.
                        int.TryParse(dr["quality"].ToString(), out quality);
                        keyword.Quality = quality;

                        int mobileQuality = 1;
                        int.TryParse(dr["mobilequality"].ToString(), out mobileQuality);
                        keyword.MobileQuality = mobileQuality;

                        double price = 0;
                        // When price does not parse, for example DBNull read as empty text, the
                        // unit's MaxPrice is used instead.
                        keyword.Price = double.TryParse(dr["price"].ToString(), out price) ? price : kwu.MaxPrice;
                        keyword.PriceRatio = kwp.PriceRatio;
                        keyword.UnitPriceRatio = kwu.PriceRatio;
                        // Ranks start empty; InitStrategy or InitLastRankInfo fill them later.
                        keyword.CurrentRankInfo = null;

                        kwu.KeywordDic.Add(src3, keyword);

                        // Set after the keyword is added; the dictionary holds the same object, so
                        // these values still reach the tree.
                        keyword.PCReason = dr["pcreason"].ToString();
                        keyword.MobileReason = dr["mobilereason"].ToString();
                    }
                }
                // Plandic is replaced only when rows exist; with no rows the object keeps its own
                // default.
                aeai.Plandic = plandic;
            }
            return aeai;
        }
        #endregion

        #region 方案

        /// <summary>
        /// 获取出价方案
        /// </summary>
        public Dictionary<int, AGBaseEntity.Entity.SchemeInfo> GetSchemeInfo()
        {
            // Reads every scheme row; no account filter is applied.
            BaseAgbiddingrankdata biddao = new BaseAgbiddingrankdata(Const.DB_AGBIDDINGRANKDATA, Const.DB_PASSWORD);
            DataTable dtscheme = biddao.GetSchemeInfo();

            Dictionary<int, AGBaseEntity.Entity.SchemeInfo> schemeList = new Dictionary<int, AGBaseEntity.Entity.SchemeInfo>();
            foreach (DataRow dr in dtscheme.Rows)
            {
                // Any device value above 0 gives true for the third constructor argument, and 0 or
                // less gives false. int.Parse throws on a non-numeric id or device.
                AGBaseEntity.Entity.SchemeInfo si = new AGBaseEntity.Entity.SchemeInfo
                    (dr["schemeName"].ToString(), int.Parse(dr["schemeId"].ToString()), int.Parse(dr["device"].ToString()) > 0);
                // A repeated schemeId makes Add throw, and the exception is not caught here.
                schemeList.Add(si.SchemeId, si);
            }
            return schemeList;
        }

        /// <summary>
        /// 根据方案ID获取对象
        /// </summary>
        public Dictionary<long, AGBidHelper.Entity.AGEnterprisePlanInfo> GetSchemeDataByID(int schemeId, ref DateTime dateBegin, ref DateTime dateEnd)
        {
            // Merges plans from every usable account into one dictionary. When two accounts have
            // the same plan id, the first account's plan is kept.
            Dictionary<long, AGBidHelper.Entity.AGEnterprisePlanInfo> result = new Dictionary<long, AGBidHelper.Entity.AGEnterprisePlanInfo>();
            Dictionary<long, AGBidHelper.Entity.AGEnterprisePlanInfo> ekdic = null;

            // One device flag is used for every account's cost download.
            bool isPCDevice = AGBidHelper.Utils.SchemeUtil.GetInstance().IsPcDevice(schemeId);

            NorraTor.Entity.ZallaBexInfo ai = null;
            // Only unpaused accounts with SE 1 that have strategy rows for this scheme appear
            // here.
            Dictionary<int, AGBidHelper.Entity.AGEnterpriseAccountInfo> dicSchemeAccountInfoList = GetSchemeData(schemeId);
            foreach (AGBidHelper.Entity.AGEnterpriseAccountInfo item in dicSchemeAccountInfoList.Values)
            {
                // Loads only the keywords named in the account's scheme tree, because
                // GetSqlCondition is built from it.
                ekdic = GetKeywordData(item);
                if (ekdic != null)
                {
                    ai = AGBaseUtils.Utils.CommonFunc.GetInstance().GetZallaBexInfo(item.Accid);
                    // Strategies go on before InitCostData, so the rank overlay inside it can see
                    // LastBidHistoryId.
                    InitStrategy(ekdic, item);
                    // Each account's download may move dateBegin and dateEnd, so the caller
                    // receives the range left by the last account. The bool result is ignored.
                    InitCostData(ekdic, ai, isPCDevice, ref dateBegin, ref dateEnd);
                    foreach (KeyValuePair<long, AGBidHelper.Entity.AGEnterprisePlanInfo> planEntry in ekdic)
                    {
                        if (!result.ContainsKey(planEntry.Key))
                        {
                            result.Add(planEntry.Key, planEntry.Value);
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// 获取方案数据
        /// </summary>
        private Dictionary<int, AGBidHelper.Entity.AGEnterpriseAccountInfo> GetSchemeData(int schemeId)
        {
            // Keyed by account id; accounts whose scheme data is null are left out.
            Dictionary<int, AGBidHelper.Entity.AGEnterpriseAccountInfo> result = new Dictionary<int, AGBidHelper.Entity.AGEnterpriseAccountInfo>();
            AGBidHelper.Entity.AGEnterpriseAccountInfo saiItem = null;

            foreach (NorraTor.Entity.ZallaBexInfo accountInfo in UserInfoHelper.GetInstance().Account.CurUserAccountInfo)
            {
                // Paused accounts and accounts whose SE is not 1 are skipped before any database
                // read.
                if (accountInfo.IsPaused)
                    continue;
                if (accountInfo.SE != 1)
                    continue;

                saiItem = GetSchemeData(accountInfo.Accid, schemeId);
                if (saiItem != null)
                {
                    saiItem.Accid = accountInfo.Accid;
                    // The name comes from AGAPICache rather than from the account entry being
                    // looped over.
                    saiItem.AccName = NorraTor.RENTETIX.AGAPICache.GetAccName(accountInfo.Accid);
                    result.Add(accountInfo.Accid, saiItem);
                }
            }
            return result;
        }

        /// <summary>
        /// 获取方案数据
        /// </summary>
        private AGBidHelper.Entity.AGEnterpriseAccountInfo GetSchemeData(int accid, int schemeId)
        {
            // Builds a sparse tree holding only keywords that have strategy rows for this account
            // and scheme. Nodes get no names or prices, just strategy and history fields.
            AGBidHelper.Entity.AGEnterpriseAccountInfo result = null;

            // True when SchemeUtil does not report the scheme as a PC scheme. This flag decides
            // which history rows are applied below.
            bool isPCDevice = !AGBidHelper.Utils.SchemeUtil.GetInstance().IsPcDevice(schemeId);
            BaseAgbiddingrankdata biddao = new BaseAgbiddingrankdata(Const.DB_AGBIDDINGRANKDATA, Const.DB_PASSWORD);
            DataTable SchemeInfo = biddao.GetBidStrategyInfo(accid, schemeId);
            if (SchemeInfo != null && SchemeInfo.Rows.Count > 0)
            {
                long src1 = -1;
                long src2 = -1;
                long src3 = -1;
                AGBaseEntity.Entity.BidHistoryInfo bistInfo = null;
                string mId = null;

                // May be null when there is no history or the read failed before any row; the
                // lookup below checks for that.
                Dictionary<string, AGBaseEntity.Entity.BidHistoryInfo> originalHist = GetBidHistoryDic(accid);
                result = new AGBidHelper.Entity.AGEnterpriseAccountInfo();
                result.Plandic = new Dictionary<long, AGBidHelper.Entity.AGEnterprisePlanInfo>();

                foreach (DataRow dr in SchemeInfo.Rows)
                {

                    // Rows with a non-numeric plan, unit or keyword id are skipped.
                    if (!long.TryParse(dr["src1"].ToString(), out src1))
                        continue;
                    if (!long.TryParse(dr["src2"].ToString(), out src2))
                        continue;
                    if (!long.TryParse(dr["src3"].ToString(), out src3))
                        continue;
                    if (!result.Plandic.ContainsKey(src1))
                    {
                        result.Plandic.Add(src1, new AGBidHelper.Entity.AGEnterprisePlanInfo());
                        result.Plandic[src1].UnitDic = new Dictionary<long, AGBidHelper.Entity.AGEnterpriseUnitInfo>();
                    }
                    if (!result.Plandic[src1].UnitDic.ContainsKey(src2))
                    {
                        result.Plandic[src1].UnitDic.Add(src2, new AGBidHelper.Entity.AGEnterpriseUnitInfo());
                        result.Plandic[src1].UnitDic[src2].KeywordDic = new Dictionary<long, AGBidHelper.Entity.AGEnterpriseKeywordInfo>();
                    }

                    // Duplicate rows for the same keyword keep the first one.
                    if (!result.Plandic[src1].UnitDic[src2].KeywordDic.ContainsKey(src3))
                    {
                        result.Plandic[src1].UnitDic[src2].KeywordDic.Add(src3, new AGBidHelper.Entity.AGEnterpriseKeywordInfo());
                        result.Plandic[src1].UnitDic[src2].KeywordDic[src3].BidStrategy = InitStrategy(dr);
                        // The history id is stored even when no history is found or applied, so
                        // InitLastRankInfo will still skip this keyword.
                        mId = dr["bidHistoryId"] is System.DBNull ? null : dr["bidHistoryId"].ToString();
                        result.Plandic[src1].UnitDic[src2].KeywordDic[src3].LastBidHistoryId = mId;
                        bistInfo = null;
                        if (!string.IsNullOrEmpty(mId) && originalHist != null)
                        {
                            originalHist.TryGetValue(mId, out bistInfo);
                        }
                        if (bistInfo != null)
                        {
                            // History applies when the flag is true and Ratio is above 0, or when
                            // the flag is false and Ratio is exactly 0. Otherwise the keyword
                            // keeps only its strategy and history id.
                            bool isadd = (isPCDevice && bistInfo.Ratio > 0) || (!isPCDevice && bistInfo.Ratio == 0);
                            if (isadd)
                            {
                                result.Plandic[src1].UnitDic[src2].KeywordDic[src3].BidSuccessYn = bistInfo.Bidresult;
                                result.Plandic[src1].UnitDic[src2].KeywordDic[src3].LastBid = bistInfo.LastBid;
                                result.Plandic[src1].UnitDic[src2].KeywordDic[src3].LastRankInfo = bistInfo.LastRankInfo;
                                result.Plandic[src1].UnitDic[src2].KeywordDic[src3].CurrentRankInfo = bistInfo.CurrentRankInfo;
                                result.Plandic[src1].UnitDic[src2].KeywordDic[src3].Msg = bistInfo.Msg;
                                result.Plandic[src1].UnitDic[src2].KeywordDic[src3].LastBidHistoryId = bistInfo.BidHistoryId;
                                result.Plandic[src1].UnitDic[src2].KeywordDic[src3].LocalHtmlPath = bistInfo.HtmlPath;
                                // Rounded to 2 decimals, with halves away from zero. Example:
                                // LastBid 1.25 with Ratio 0.5 gives 0.625, which becomes 0.63;
                                // banker's rounding would give 0.62.
                                result.Plandic[src1].UnitDic[src2].KeywordDic[src3].LastBid_Mobile =
                                    Math.Round(bistInfo.LastBid * bistInfo.Ratio, 2, MidpointRounding.AwayFromZero);
                            }
                        }
                    }
                }

            }
            return result;
        }

        /// <summary>
        /// 根据出价历史ID初始化出价策略对象
        /// </summary>
        private AGBaseEntity.Entity.BaseStrategy InitStrategy(DataRow drStrategy)
        {
            // Null when strategyInfo is DBNull or empty; such keywords carry no strategy and
            // SaveBidStrategy deletes their rows.
            AGBaseEntity.Entity.BaseStrategy result = null;
            string strInfo = drStrategy.IsNull("strategyInfo") ? null : drStrategy["strategyInfo"].ToString();
            if (!string.IsNullOrEmpty(strInfo))
            {
                // The serialized text is turned back into a strategy object; maxBid and the step
                // length are then read from their own columns.
                result = AGBidHelper.Utils.Convertor.GetInstance().GetStrategyByXML(drStrategy["strategyInfo"].ToString());
                double maxBid = 0;
                // Unparsable maxBid or bidStepLength values become 0.
                double.TryParse(drStrategy["maxBid"].ToString(), out maxBid);
                result.MaxBid = maxBid;
                double bidStepLength = 0;
                double.TryParse(drStrategy["bidStepLength"].ToString(), out bidStepLength);
                result.BidStepSize = bidStepLength;
            }
            return result;
        }

        /// <summary>
        /// Nested by plan, unit and keyword ids for direct lookup by InitLastRankInfo. Null when
        /// the account has no cached ranks for the device.
        /// </summary>
        private Dictionary<long, Dictionary<long, Dictionary<long, AGBaseEntity.agbiddingrankdata.LatestRankInfo>>> GetLatestRankInfo(int accid, int deviceID)
        {
            Dictionary<long, Dictionary<long, Dictionary<long, AGBaseEntity.agbiddingrankdata.LatestRankInfo>>> result = null;
            BaseAgbiddingrankdata biddao = new BaseAgbiddingrankdata(Const.DB_AGBIDDINGRANKDATA, Const.DB_PASSWORD);
            DataTable dt = biddao.GetLatestRank(accid, deviceID);
            if (dt != null && dt.Rows.Count != 0)
            {
                result = new Dictionary<long, Dictionary<long, Dictionary<long, AGBaseEntity.agbiddingrankdata.LatestRankInfo>>>();
                AGBaseEntity.agbiddingrankdata.LatestRankInfo rankInfo = null;
                foreach (DataRow dr in dt.Rows)
                {
                    long src1 = 0, src2 = 0, src3 = 0;
                    if (!long.TryParse(dr["src1"].ToString(), out src1))
                        continue;
                    if (!long.TryParse(dr["src2"].ToString(), out src2))
                        continue;
                    if (!long.TryParse(dr["src3"].ToString(), out src3))
                        continue;
                    // Convert.ToInt32 on device throws on DBNull, and nothing here catches it.
                    rankInfo = new AGBaseEntity.agbiddingrankdata.LatestRankInfo(src1, src2, src3, dr["rank"].ToString(), Convert.ToInt32(dr["device"]));
                    // Unlike the public overload, this one reads the HTML path when the column
                    // holds a value.
                    if (!dr.IsNull("htmlpath")) rankInfo.HtmlPath = dr["htmlpath"].ToString();
                    if (!result.ContainsKey(src1))
                    {
                        result.Add(src1, new Dictionary<long, Dictionary<long, AGBaseEntity.agbiddingrankdata.LatestRankInfo>>());
                    }
                    if (!result[src1].ContainsKey(src2))
                    {
                        result[src1].Add(src2, new Dictionary<long, AGBaseEntity.agbiddingrankdata.LatestRankInfo>());
                    }
                    // The first row for a keyword wins; later duplicates are dropped.
                    if (!result[src1][src2].ContainsKey(src3))
                    {
                        result[src1][src2].Add(src3, rankInfo);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// 获取方案数据
        /// </summary>
        private Dictionary<long, AGBidHelper.Entity.AGEnterprisePlanInfo> GetKeywordData(AGBidHelper.Entity.AGEnterpriseAccountInfo accInfo)
        {
            // Loads the keywords selected by accInfo's tree, the same way as InitAccount but
            // without laying on any strategy.
            if (accInfo == null)
                return null;

            string sqlCondition = GetSqlCondition(accInfo);
            BaseAgbiddingrankdata BdRankDao = new BaseAgbiddingrankdata(Const.DB_AGDATA, Const.DB_PASSWORD);
            DataTable dt = BdRankDao.GetKeyword(accInfo.Accid, sqlCondition);
            bool accPaused = false;
            foreach (ZallaBexInfo ai in UserInfoHelper.GetInstance().Account.CurUserAccountInfo)
            {
                // The paused flag is looked up by accInfo.AccName, so an account object without a
                // name is treated as not paused.
                if (ai.Accname == accInfo.AccName)
                {
                    accPaused = ai.IsPaused;
                    break;
                }
            }
            AGBidHelper.Entity.AGEnterpriseAccountInfo result = TransData(dt, accInfo.AccName, accPaused);
            return result.Plandic;
        }

        /// <summary>
        /// 获取SQL查询条件
        /// </summary>
        private string GetSqlCondition(AGBidHelper.Entity.AGEnterpriseAccountInfo accInfo)
        {
            // Builds the keyword filter from the account tree. Example: plan 5 with no units, and
            // plan 7 with unit 70 and keywords 700 and 701, gives "{2}.src1 = 5 or ({2}.src1 = 7
            // and (({2}.src2 = 70 and ({2}.src3 = 700 or {2}.src3 = 701))))".
            string result = string.Empty;
            // A null or empty plan dictionary gives an empty string, meaning no filter and every
            // keyword of the account.
            if (accInfo != null && accInfo.Plandic != null && accInfo.Plandic.Count != 0)
            {
                string tableName = "{2}";
                string planCondition = string.Empty;
                string unitCondition = string.Empty;
                foreach (long planId in accInfo.Plandic.Keys)
                {
                    // Only numeric ids are joined into the text, each prefixed with the tableName
                    // text.
                    planCondition = tableName + ".src1 = " + planId.ToString();
                    unitCondition = string.Empty;
                    if (accInfo.Plandic[planId].UnitDic != null)
                    {
                        unitCondition = GetUnitCondition(tableName, accInfo.Plandic[planId].UnitDic);
                    }
                    if (!string.IsNullOrEmpty(unitCondition))
                        planCondition = "(" + planCondition + " and (" + unitCondition + "))";
                    result += planCondition + " or ";
                }

                // Cuts the trailing " or " (four characters) after the last plan.
                result = result.Substring(0, result.Length - 4);
            }
            return result;
        }

        /// <summary>
        /// Produces one parenthesised term per unit joined by " or ". The unit id always appears,
        /// with keyword conditions added when the unit has them.
        /// </summary>
        private string GetUnitCondition(string tableName, Dictionary<long, AGBidHelper.Entity.AGEnterpriseUnitInfo> unitDic)
        {
            string result = string.Empty;
            string kwdCondition = string.Empty;
            // An empty but non-null unit dictionary reaches Substring with length -4, which throws
            // ArgumentOutOfRangeException. A null dictionary, not an empty one, is how every unit
            // is asked for.
            if (unitDic != null)
            {
                foreach (long unitId in unitDic.Keys)
                {
                    kwdCondition = GetKeywordCondition(tableName, unitDic[unitId].KeywordDic);
                    if (!string.IsNullOrEmpty(kwdCondition))
                        kwdCondition = tableName + ".src2 = " + unitId.ToString() + " and (" + kwdCondition + ")";
                    else
                        kwdCondition = tableName + ".src2 = " + unitId.ToString();
                    result += "(" + kwdCondition + ") or ";
                }
                // Removes the final " or " after the last unit term.
                result = result.Substring(0, result.Length - 4);
            }
            return result;
        }

        /// <summary>
        /// Joins one src3 equality per keyword with " or ". A null dictionary yields an empty
        /// string, so the unit matches all its keywords; an empty dictionary makes Substring throw.
        /// </summary>
        private string GetKeywordCondition(string tableName, Dictionary<long, AGBidHelper.Entity.AGEnterpriseKeywordInfo> keywordDic)
        {
            string result = string.Empty;
            if (keywordDic != null)
            {
                foreach (long kwdId in keywordDic.Keys)
                {
                    result += tableName + ".src3 = " + kwdId.ToString() + " or ";
                }
                result = result.Substring(0, result.Length - 4);
            }
            return result;
        }

        /// <summary>
        /// 更新方案名称
        /// </summary>
        public void UpdateSchemeName(AGBaseEntity.Entity.SchemeInfo scheme)
        {
            // Forwards to the cached bidding-rank DAO.
            Biddao.UpdateSchemeName(scheme);
        }

        /// <summary>
        /// 删除方案信息,目前只限删除账户级方案
        /// </summary>
        public void DeleteScheme(AGBaseEntity.Entity.SchemeInfo scheme)
        {
            // Forwards to the cached bidding-rank DAO; which schemes can actually be removed is
            // decided there.
            Biddao.DeleteScheme(scheme);
        }

        #endregion

        #region 读取监控文件夹数据

        /// <summary>
        /// 获取监控文件夹数据
        /// </summary>
        /// <param name="accid">账户ID</param>
        public Dictionary<long, AGBidHelper.Entity.AGEnterprisePlanInfo> GetFolderData(int accid, long folderId)
        {
            // Null when the folder has no rows; GetKeywordData then returns null and no strategies
            // are loaded.
            AGBidHelper.Entity.AGEnterpriseAccountInfo result = GetMonitorData(accid, folderId);
            // Loads only the keywords listed in the folder, since the condition is built from the
            // folder's id tree.
            Dictionary<long, AGBidHelper.Entity.AGEnterprisePlanInfo> kdic = GetKeywordData(result);
            if (kdic != null)
            {
                // Folder keywords get scheme 12's strategies and history.
                AGBidHelper.Entity.AGEnterpriseAccountInfo schemeData = GetSchemeData(result.Accid, 12);
                InitStrategy(kdic, schemeData);
            }
            return kdic;
        }

        private AGBidHelper.Entity.AGEnterpriseAccountInfo GetMonitorData(int accid, long folderId)
        {
            AGBidHelper.Entity.AGEnterpriseAccountInfo result = null;
            BaseAgbiddingrankdata biddao = new BaseAgbiddingrankdata(Const.DB_AGDATA, Const.DB_PASSWORD); // the monitor folders are stored with the account data
            // The folder id is a long, so only digits and a sign can enter the condition text.
            string condition = "folderId = " + folderId.ToString();
            DataTable ta = biddao.GetMonitor(accid, condition);
            if (ta != null && ta.Rows.Count > 0)
            {
                long planid = -1;
                long unitid = -1;
                long kwdid = -1;
                result = new AGBidHelper.Entity.AGEnterpriseAccountInfo();
                result.Accid = accid;
                result.AccName = AGAPICache.GetAccName(accid);
                result.Plandic = new Dictionary<long, AGBidHelper.Entity.AGEnterprisePlanInfo>();
                foreach (DataRow dr in ta.Rows)
                {

                    // Monitor rows name their ids campaignId, adgroupId and keywordId; each must
                    // parse, or the row is skipped.
                    if (!long.TryParse(dr["campaignId"].ToString(), out planid))
                        continue;
                    if (!long.TryParse(dr["adgroupId"].ToString(), out unitid))
                        continue;
                    if (!long.TryParse(dr["keywordId"].ToString(), out kwdid))
                        continue;
                    if (!result.Plandic.ContainsKey(planid))
                    {
                        result.Plandic.Add(planid, new AGBidHelper.Entity.AGEnterprisePlanInfo());
                        result.Plandic[planid].UnitDic = new Dictionary<long, AGBidHelper.Entity.AGEnterpriseUnitInfo>();
                    }
                    if (!result.Plandic[planid].UnitDic.ContainsKey(unitid))
                    {
                        result.Plandic[planid].UnitDic.Add(unitid, new AGBidHelper.Entity.AGEnterpriseUnitInfo());
                        result.Plandic[planid].UnitDic[unitid].KeywordDic = new Dictionary<long, AGBidHelper.Entity.AGEnterpriseKeywordInfo>();
                    }

                    if (!result.Plandic[planid].UnitDic[unitid].KeywordDic.ContainsKey(kwdid))
                    {
                        // Keywords are empty placeholders; only their ids matter for the query
                        // that follows.
                        result.Plandic[planid].UnitDic[unitid].KeywordDic.Add(kwdid, new AGBidHelper.Entity.AGEnterpriseKeywordInfo());
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Groups keys by each keyword's account, like DeleteBidStrategy(list, scheme), with p as
        /// the scheme id, but calls the DAO's DeleteBidStrategyOnly. How it differs from
        /// DeleteBidStrategy is decided in the DAO.
        /// </summary>
        public void DeleteBidStrategyOnly(List<AGEnterpriseKeywordInfo> kwdList, int p)
        {
            if (kwdList == null || kwdList.Count == 0)
                return;

            Dictionary<int, List<BidStrategyInfo>> bidkwdDic = new Dictionary<int, List<BidStrategyInfo>>();

            BaseAgbiddingrankdata bd = new BaseAgbiddingrankdata(Const.DB_AGBIDDINGRANKDATA, Const.DB_PASSWORD);
            List<BidStrategyInfo> bidkwdinfoList = new List<BidStrategyInfo>();
            foreach (var item in kwdList)
            {
                BidStrategyInfo bidkwdinfo = new BidStrategyInfo();
                bidkwdinfo.SchemeId = p;
                bidkwdinfo.Src1 = item.PlanId;
                bidkwdinfo.Src2 = item.UnitId;
                bidkwdinfo.Src3 = item.KeywordId;
                int accid = AGAPICache.GetAccID(1, item.AccName);
                if (!bidkwdDic.ContainsKey(accid))
                {
                    bidkwdDic.Add(accid, new List<BidStrategyInfo>());
                }
                bidkwdDic[accid].Add(bidkwdinfo);
            }
            foreach (var item in bidkwdDic.Keys)
            {
                // One DAO call per account id; return values are ignored.
                bd.DeleteBidStrategyOnly(item, bidkwdDic[item]);
            }


        }

        /// <summary>
        /// 记录业务日志--保存策略
        /// </summary>
        /// <param name="logStrategyDic">设置的策略</param>
        public void WriteBusinessLog_SaveStrategy(Dictionary<string, string> logStrategyDic)
        {
            try
            {
                Dictionary<string, string> busValues = new Dictionary<string, string>();
                string strategy = null;
                // Joins the strategy texts with commas. Example: keys "A" and "B" give "A,B". With
                // no keys, strategy stays null and nothing is logged.
                foreach (string strategyInfo in logStrategyDic.Keys)
                {
                    if (strategy == null)
                        strategy = strategyInfo;
                    else
                        strategy = strategy + "," + strategyInfo;
                }

                if (strategy != null)
                {
                    busValues.Add("设置策略", strategy);
                    // Logged under code A03017, with the joined text as the only value.
                    BusinessLog.LogInfo(
                        "TeltaLix.Bid.BidController",
                        "SaveBidStrategy",
                        "A03017", busValues);
                }
            }
            catch (Exception ex)
            {
                // Any failure, including a null dictionary, is only logged, so saving a strategy
                // never fails because of this log.
                CLLog.Error(ex.Message, ex);
            }

        }

        /// <summary>
        /// 记录业务日志--监控文件夹统计
        /// </summary>
        public void WriteMonitorBusinessLog()
        {
            try
            {
                // Reads accounts from BaseGlobalData, not from the UserInfoHelper list the other
                // methods use.
                List<NorraTor.Entity.ZallaBexInfo> userAccountList = BaseGlobalData.GetInstance().AccountList;//获取搜狗账户code
                Dictionary<string, string> busValues = new Dictionary<string, string>();
                string folderCountStr = null;
                if (userAccountList != null)
                {
                    foreach (NorraTor.Entity.ZallaBexInfo ai in userAccountList)
                    {
                        // Only accounts with SE 1 are counted, and each costs one
                        // GetMonitorFolderCount query.
                        if (ai.SE != 1) continue;

                        int folderCount = AGDao.GetMonitorFolderCount(ai.Accid);

                        // Builds "name:count" pairs separated by ";". Example: "acc1:3;acc2:0".
                        if (folderCountStr == null)
                            folderCountStr = string.Format("{0}:{1}", ai.Accname, folderCount.ToString());
                        else
                            folderCountStr = (folderCountStr + ";" + string.Format("{0}:{1}", ai.Accname, folderCount.ToString()));
                    }

                    if (folderCountStr != null)
                    {
                        busValues.Add("监控文件夹数量", folderCountStr);
                        // Logged under code A03018, and only when at least one account was
                        // counted.
                        BusinessLog.LogInfo(
                            "TeltaLix.Bid.BidController",
                            "WriteMonitorBusinessLog",
                            "A03018", busValues);
                    }
                }
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }

        }

        #endregion

        #region 重置历史竞价

        public void ClearSchemeBidHist(int accid, int schemeId)
        {
            // Hands the account and scheme to the DAO's ResetBidHistId; what is reset is decided
            // there.
            Biddao.ResetBidHistId(accid, schemeId);
        }
        #endregion
    }
}
