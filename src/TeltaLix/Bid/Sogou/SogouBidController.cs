/*
 * Connects the Sogou bidding workflow to two databases: it turns keyword lists into bid-strategy
 * rows to save or clear, checks keywords against their plan's target regions, and stores the price
 * and rank data kept per keyword. Two DAOs are created on first use and reused for the life of the
 * controller: one for account ad data (plans, keywords, table row counts) and one for bidding and
 * rank data. Region checks combine plan rows fetched through the ad-data DAO with the RegionMap
 * held by SogouGlobalData. Most public methods take the account id and pass it straight to a DAO
 * call.
 */
using System;
using System.Collections.Generic;
using System.Data;
using AGBaseEntity;
using AGBaseDao.agdata;
using AGBaseDao.agbiddingrankdata;
using AGBaseEntity.sogou;
using NorraTor.Common;
using AGBaseEntity.agbiddingrankdata;
using NorraTor.Function;

namespace TeltaLix.Bid.Sogou
{
    public class SogouBidController
    {
        /// <summary>
        /// Backing field for AGDao; it stays null until the property is first read.
        /// </summary>
        private BaseAgdata _agdao = null;
        private BaseAgbiddingrankdata bidDao = null;
        /// <summary>
        /// Creates the ad-data DAO on first read with the Const database name and password, then
        /// returns that same instance on every later read.
        /// </summary>
        private BaseAgdata AGDao
        {
            get
            {
                if (_agdao == null)
                    _agdao = new BaseAgdata(Const.DB_AGDATA, Const.DB_PASSWORD);
                return _agdao;
            }
        }

        /// <summary>
        /// Same lazy pattern as AGDao, but for the bidding and rank database.
        /// </summary>
        private BaseAgbiddingrankdata BidDao
        {
            get
            {
                if (bidDao == null)
                    bidDao = new BaseAgbiddingrankdata(Const.DB_AGBIDDINGRANKDATA, Const.DB_PASSWORD);
                return bidDao;
            }
        }

        /// <summary>
        /// 保存方案
        /// </summary>
        /// <param name="keywordlist"></param>
        /// <param name="accid"></param>
        /// <returns></returns>
        public  bool SaveBidStrategy(IList<Keyword> keywordlist, int accid)
        {
            // Set to true once the DAO calls for a non-null list complete without throwing.
            bool saved = false;
            // A null list does no database work and returns false. An empty list returns true
            // without calling either DAO, because both lists stay empty.
            if (keywordlist != null)
            {
                List<BidStrategyInfo> saveList = new List<BidStrategyInfo>();
                List<BidStrategyInfo> clearList = new List<BidStrategyInfo>();
                BidStrategyInfo bsi = null;
                foreach (Keyword Key in keywordlist)
                {
                    // A keyword with a Strategy yields a full row with its ids, strategy code and
                    // XML. One without a Strategy yields null and is turned into an id-only row
                    // that marks its strategy for removal. For example, K1 with a strategy and K2
                    // without give saveList [K1] and clearList [K2].
                    bsi = GetBidStrategyInfo(Key);
                    if (bsi != null)
                        saveList.Add(bsi);
                    else
                        clearList.Add(GetBidStrategyInfo(Key.ScheamId, Key.PlanId, Key.UnitId, Key.KeywordId));
                }

                // Deletes are sent before sets. A DAO exception propagates to the caller rather
                // than producing a false return.
                if (clearList.Count > 0)
                {
                    BidDao.DeleteBidStrategy(accid, clearList);
                }

                if (saveList.Count > 0)
                {
                    BidDao.SetBidStrategy(accid, saveList);
                }
                saved = true;
            }

            return saved;
        }
        /// <summary>
        /// Returns null when the keyword has no Strategy, and SaveBidStrategy uses that null to
        /// route the keyword to the clear list. ScheamId becomes SchemeId, and the plan, unit and
        /// keyword ids become Src1, Src2 and Src3.
        /// </summary>
        private  BidStrategyInfo GetBidStrategyInfo(Keyword keywordInfo)
        {
            BidStrategyInfo bsi = null;
            if (keywordInfo.Strategy != null)
            {
                 bsi = new BidStrategyInfo();
                bsi.SchemeId = keywordInfo.ScheamId;
                bsi.Src1 = keywordInfo.PlanId;
                bsi.Src2 = keywordInfo.UnitId;
                bsi.Src3 = keywordInfo.KeywordId;
                bsi.StrategyType = keywordInfo.Strategy.Code;
                bsi.StrategyInfo = keywordInfo.Strategy.GetXml;
            }
            return bsi;
        }

        /// <summary>
        /// Builds an id-only row with no strategy type or XML, which is enough to say which saved
        /// strategy to delete.
        /// </summary>
        private BidStrategyInfo GetBidStrategyInfo(int scheme, long src1, long src2, long src3)
        {
            BidStrategyInfo bsi = new BidStrategyInfo();
            bsi.SchemeId = scheme;
            bsi.Src1 = src1;
            bsi.Src2 = src2;
            bsi.Src3 = src3;
            return bsi;
        }

        /// <summary>
        /// 当前关键词出价状态
        /// </summary>
        /// <param name="accid"></param>
        /// <param name="keywordInfo"></param>
        /// <returns></returns>
        public  object UpdateKeywordPriceStatus(int accid,KeywordInfo keywordInfo)
        {
            // Wraps the single keyword in a one-element list for the batch update call and returns
            // that call's result unchanged.
            return AGDao.UpdateKeywordO(accid, new List<KeywordInfo> { keywordInfo });
        }

        /// <summary>
        /// 检查关键词是否在目标地域
        /// </summary>
        /// <param name="accid"></param>
        /// <param name="keywordList"></param>
        /// <param name="des1List"></param>
        /// <param name="planRegionDic"></param>
        /// <returns></returns>
        public  bool CheckIsInRegion(int accid, IList<Keyword> keywordList, out List<Keyword> des1List, out Dictionary<long, List<string>> planRegionDic)
        {
            // Stays true only if every keyword passes. The first out list collects each failing
            // keyword, and the out dictionary hands back the region list fetched for each plan.
            bool allInRegion = true;

            des1List = new List<Keyword>(); // 推广计划
            planRegionDic = new Dictionary<long, List<string>>();
            Dictionary<int, string> regionDic = SogouGlobalData.GetInstance().RegionMap;

            if (keywordList != null)
            {
                AGBaseEntity.Entity.SogouStrategy strategy = null;
                long src1 = 0;
                foreach (Keyword key in keywordList)
                {
                    strategy = key.Strategy as AGBaseEntity.Entity.SogouStrategy;
                    src1 = key.PlanId;
                    // Caches each plan's region list by PlanId, so keywords sharing a plan cost
                    // one GetPlanO lookup; for example, five keywords spread over two plans make
                    // two lookups.
                    if (!planRegionDic.ContainsKey(src1))
                    {
                        planRegionDic.Add(src1, GetRegionTarget(accid,src1));
                    }
                    // Precondition: each keyword's Strategy must be a SogouStrategy whose
                    // RegionCode is a key of RegionMap. Otherwise the cast gives null or the
                    // dictionary lookup throws, and the exception leaves this method.
                    bool isin = IsInRegion(planRegionDic[src1], regionDic[strategy.RegionCode]);
                    if (!isin)
                    {
                        allInRegion = false;
                        des1List.Add(key);
                    }
                }
            }

            return allInRegion;
        }

        /// <summary>
        /// Tests leniently. The target "本地" always passes, an empty region list passes, and a list
        /// containing "所有地区" passes. Otherwise the target must equal one listed region exactly; for
        /// example, list [A, B] with target C fails. Any exception is logged and counted as a pass.
        /// </summary>
        private  bool IsInRegion(List<string> regionList, string targetRegion)
        {
            bool inRegion = false;
            try
            {
                if (targetRegion == "本地")
                {
                    inRegion = true;
                }
                else
                {
                    // An empty list counts as no restriction. This includes the empty list
                    // GetRegionTarget returns when the plan lookup fails or finds no targets.
                    if (regionList.Count > 0)
                    {
                        foreach (string reg in regionList)
                        {
                            if (reg == targetRegion || reg == "所有地区")
                            {
                                inRegion = true;
                                break;
                            }
                        }
                    }
                    else
                        inRegion = true;
                }
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
                inRegion = true;
            }

            return inRegion;
        }

        /// <summary>
        /// Reads the plan's regionTarget column and splits it on both the ASCII comma and the
        /// full-width comma, dropping empty pieces; "A,B，,C" gives [A, B, C]. Spaces are not
        /// trimmed, so "A, B" yields " B", which will not equal "B". Zero or several matching rows,
        /// a null column or any exception all give an empty list.
        /// </summary>
        private  List<string> GetRegionTarget(int accid, long src1)
        {
            List<string> result = new List<string>();
            try
            {
                string regionStr = null;
                PlanInfo plan = new PlanInfo();
                plan.Src1 = src1;
                DataTable dt = AGDao.GetPlanO(accid, new List<PlanInfo> { plan });
                if (dt != null && dt.Rows.Count == 1)
                {
                    DataRow dr = dt.Rows[0];
                    if (!dr.IsNull("regionTarget"))
                    {
                        regionStr = dr["regionTarget"].ToString();
                        string[] splits = regionStr.Split(new char[] {',','，' },System.StringSplitOptions.RemoveEmptyEntries);
                        if (splits != null && splits.Length > 0)
                        {
                            foreach (string str in splits)
                            {
                                result.Add(str);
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
        /// 老的出价
        /// </summary>
        /// <param name="accid"></param>
        /// <param name="src1"></param>
        /// <param name="src2"></param>
        /// <param name="src3"></param>
        /// <param name="price"></param>
        /// <returns></returns>
        public  bool InsertOldPrice(int accid,long src1,long src2,long src3,double price)
        {
            // Packs the account, plan, unit and keyword ids and the price into one
            // LatestPriceBeforeBid row. The returned flag is the DAO insert's own result.
            bool inserted = false;
            LatestPriceBeforeBid bid = new LatestPriceBeforeBid();
            bid.Accid = accid;
            bid.Src1 = src1;
            bid.Src2 = src2;
            bid.Src3 = src3;
            bid.Price = price;

            inserted = BidDao.InsertPriceBeforeBid(bid);
            return inserted;
        }

        /// <summary>
        /// 根据接口返回保存方案
        /// </summary>
        /// <param name="accid"></param>
        /// <param name="keywordlist"></param>
        /// <returns></returns>
        public  bool SaveBidStrategy(int accid, IList<Keyword> keywordlist)
        {
            // Has the same body as the (keywordlist, accid) overload. Only the parameter order
            // differs, and that order is what selects between the two at a call site.
            bool saved = false;
            if (keywordlist != null)
            {
                List<BidStrategyInfo> saveList = new List<BidStrategyInfo>();
                List<BidStrategyInfo> clearList = new List<BidStrategyInfo>();
                BidStrategyInfo bsi = null;
                foreach (Keyword Key in keywordlist)
                {
                    bsi = GetBidStrategyInfo(Key);
                    if (bsi != null)
                        saveList.Add(bsi);
                    else
                        clearList.Add(GetBidStrategyInfo(Key.ScheamId, Key.PlanId, Key.UnitId, Key.KeywordId));
                }

                if (clearList.Count > 0)
                {
                    BidDao.DeleteBidStrategy(accid, clearList);
                }

                if (saveList.Count > 0)
                {
                    BidDao.SetBidStrategy(accid, saveList);
                }
                saved = true;
            }

            return saved;
        }

        /// <summary>
        /// 获取最新的出价
        /// </summary>
        /// <returns></returns>
        public  Dictionary<long, LastKeywordPrice> GetLastPriceInfo(int accid)
        {
            // Keys the result by Src3 alone, so when two rows share a keyword id, the first row
            // read is kept and the later ones are dropped. A null or empty table gives an empty
            // dictionary, not null.
            Dictionary<long, LastKeywordPrice> result = new Dictionary<long, LastKeywordPrice>();
            DataTable dt = BidDao.GetLastPrice(accid);
            if(dt != null && dt.Rows.Count > 0)
            {
                LastKeywordPrice lastPrice = null;
                foreach (DataRow dr in dt.Rows)
                {
                    lastPrice = new LastKeywordPrice();
                    // Convert throws on a DBNull value, so every column read here must hold a
                    // value in each row. src2 is read as a 32-bit integer, while src1 and src3 are
                    // 64-bit.
                    lastPrice.Accid = Convert.ToInt32(dr["accid"]);
                    lastPrice.Src1 = Convert.ToInt64(dr["src1"]);
                    lastPrice.Src2 = Convert.ToInt32(dr["src2"]);
                    lastPrice.Src3 = Convert.ToInt64(dr["src3"]);
                    lastPrice.LastPrice = Convert.ToDouble(dr["pricebeforebid"]);
                    if (!result.ContainsKey(lastPrice.Src3))
                        result.Add(lastPrice.Src3, lastPrice);
                }
            }
            return result;
        }
        /// <summary>
        /// 获取最新排名信息，从数据库中读取
        /// </summary>
        /// <param name="accid"></param>
        /// <param name="deviceID">1-pc, 2-mobile</param>
        /// <returns></returns>
        public  List<LatestRankInfo> GetLatestRankInfo(int accid, int deviceID)
        {
            // Returns null, not an empty list, when the table is null or has no rows, so callers
            // must check for null.
            List<LatestRankInfo> infoList = null;
            System.Data.DataTable da = BidDao.GetLatestRank(accid, deviceID);
            if (da != null && da.Rows.Count != 0)
            {
                infoList =  new List<LatestRankInfo>();
                foreach (System.Data.DataRow dr in da.Rows)
                {
                    long src1 = 0, src2 = 0, src3 = 0;
                    // Rows whose src1, src2 or src3 does not parse as a long are skipped instead
                    // of failing the whole read.
                    if (!long.TryParse(dr["src1"].ToString(), out src1)
                        || !long.TryParse(dr["src2"].ToString(), out src2)
                        || !long.TryParse(dr["src3"].ToString(), out src3))
                        continue;
                    var info = new LatestRankInfo(src1, src2, src3, dr["rank"].ToString(), Convert.ToInt32(dr["device"]));
                    infoList.Add(info);
                }
            }
            return infoList;
        }

        /// <summary>
        /// 存储排名信息
        /// </summary>
        public  bool SaveLatestRankInfo(List<Keyword> keywordlist, int accId, int deviceID)
        {
            // Returns false at once for a null or empty list. It also returns false when the
            // lookup or either DAO call throws, since the catch only logs.
            bool success = false;
            if (keywordlist == null || keywordlist.Count == 0) 
                return success;
            try
            {
                // Loads the stored rank rows for this account and device. A keyword that matches a
                // stored row on plan, unit and keyword id and device overwrites that row's Rank
                // and HtmlPath and queues it for update. Any other keyword is queued for insert.
                List<LatestRankInfo> lastList = GetLatestRankInfo(accId, deviceID);
                List<LatestRankInfo> shouldUpdateList = new List<LatestRankInfo>();
                List<LatestRankInfo> shouldInsertList = new List<LatestRankInfo>();
                if (lastList != null && lastList.Count > 0)
                {
                    Keyword kwd;
                    bool exists;
                    LatestRankInfo info;
                    foreach (var x in keywordlist)
                    {
                        kwd = x;
                        exists = false;
                        // Scans every stored row for each keyword, so the cost grows as keywords
                        // times stored rows. A keyword that matches several rows queues each of
                        // them.
                        foreach (var y in lastList)
                        {
                            info = y;
                            if (kwd.PlanId == info.Src1 && kwd.UnitId == info.Src2 && kwd.KeywordId == info.Src3 && deviceID == info.Device)
                            {
                                exists = true;
                                info.Rank = kwd.CurRankInfo;
                                info.HtmlPath = kwd.HtmlPath;
                                shouldUpdateList.Add(info);
                            }
                        }

                        if (!exists)
                        {
                            info = new LatestRankInfo(kwd.PlanId, kwd.UnitId, kwd.KeywordId, kwd.CurRankInfo, deviceID);
                            info.HtmlPath = kwd.HtmlPath;
                            shouldInsertList.Add(info);
                        }
                    }
                }
                else
                {
                    // With no stored rows, every keyword is inserted. Here the six-argument
                    // constructor carries HtmlPath instead of it being set afterwards.
                    foreach (var x in keywordlist)
                    {
                        var kwd = x;
                        var info = new LatestRankInfo(kwd.PlanId, kwd.UnitId, kwd.KeywordId, kwd.CurRankInfo, deviceID, kwd.HtmlPath);
                        shouldInsertList.Add(info);
                    }
                }
                // Both calls run even when a list is empty, and updates are sent before inserts.
                BidDao.UpdateLatestRankInfo(accId, shouldUpdateList);
                BidDao.InsertLatestRankInfo(accId, shouldInsertList);

                success = true;
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }

            return success;
        }

        /// <summary>
        /// 去掉方案
        /// </summary>
        /// <param name="kwdList"></param>
        public  void DeleteBidStrategy(int accid, List<Keyword> kwdList, int scheme)
        {
            // Uses the caller's scheme for every row, not each keyword's ScheamId. A null or empty
            // list returns without touching the database.
            if (kwdList == null || kwdList.Count == 0) return;
            List<BidStrategyInfo> clearList = new List<BidStrategyInfo>();
            BidStrategyInfo bsi;
            foreach (Keyword Key in kwdList)
            {
                bsi = new BidStrategyInfo();
                bsi.SchemeId = scheme;
                bsi.Src1 = Key.PlanId;
                bsi.Src2 = Key.UnitId;
                bsi.Src3 = Key.KeywordId;
                clearList.Add(bsi);
            }
            BidDao.DeleteBidStrategy(accid, clearList);
        }

        /// <summary>
        /// Calls the DAO overload that takes only a scheme id, with no keyword list.
        /// </summary>
        public  void DeleteSchemeStrategy(int accid, int scheme)
        {
            BidDao.DeleteBidStrategy(accid, scheme);
        }

        /// <summary>
        /// 下载账号基础信息汇总
        /// </summary>
        /// <param name="accid"></param>
        /// <returns></returns>
        public int GetPlanCnt(int accid)
        {
            // Counts rows in a per-account table whose name is built from the account id; for
            // example, accid 42 gives "ad1_42". GetUnitCnt and GetKeywordCnt do the same with
            // "ad2_" and "ad3_".
            int ret = 0;
            ret = AGDao.GetTableRowCnt(string.Format("ad1_{0}", accid));
            return ret;
        }

        public int GetUnitCnt(int accid)
        {
            int ret = 0;
            ret = AGDao.GetTableRowCnt(string.Format("ad2_{0}", accid));
            return ret;
        }

        public int GetKeywordCnt(int accid)
        {
            int ret = 0;
            ret = AGDao.GetTableRowCnt(string.Format("ad3_{0}", accid));
            return ret;
        }

        /// <summary>
        /// Builds the same id rows as DeleteBidStrategy, but sends them to the DAO's
        /// DeleteBidStrategyOnly instead.
        /// </summary>
        public void DeleteBidStrategyOnly(int accid, List<Keyword> source, int scheme)
        {
            if (source == null || source.Count == 0) return;
            List<BidStrategyInfo> clearList = new List<BidStrategyInfo>();
            BidStrategyInfo bsi;
            foreach (Keyword Key in source)
            {
                bsi = new BidStrategyInfo();
                bsi.SchemeId = scheme;
                bsi.Src1 = Key.PlanId;
                bsi.Src2 = Key.UnitId;
                bsi.Src3 = Key.KeywordId;
                clearList.Add(bsi);
            }
            BidDao.DeleteBidStrategyOnly(accid, clearList);
        }
    }
}
