/*
 * Adapts the shared bid workflow of BidToolV2 to one search engine. Keyword prices and statuses
 * are read and written through a singleton crawl utility, and result pages are fetched by queuing
 * a record and then waiting for its result. Region codes are resolved from a shared region map.
 * BidByStrategy is the per-keyword entry point: it checks a shared quota under lock, then runs
 * either a price-only strategy or a validity check followed by BidByStrategyV3, spends one quota
 * unit after a run, and finally records statistics, persists results and logs a summary. Progress
 * accumulates as ProcessTable rows through setBidProcessInfo, and getTotalKeywordBidInfo later
 * renders those rows as text.
 */
using AGBaseEntity.Entity;
using AGBaseEntity.sogou;
using AGBidHelper.Entity;
using AGBidHelper.Log;
using AGBidHelper.Utils;
using NorraTor.Function;
using GarraVia.Entity;
using DataStruct;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Threading;

namespace TeltaLix.Bid.Sogou
{
    public class SogouBidTool : BidToolV2
    {
        /// <summary>
        /// Every price, status and page request in this class goes through this one crawl-utility
        /// instance, which the constructor takes from SogouCrawlUtil.GetInstance().
        /// </summary>
        private ICrawlUtil icrawlutil = null;
        /// <summary>
        /// Holds a reference to the global data's RegionMap rather than a copy, so lookups see that
        /// map as it is at lookup time.
        /// </summary>
        private Dictionary<int, string> regionDic = null;
        /// <summary>
        /// The stored domain is what the rank lookups match against when they search a result page
        /// for the account's own ad.
        /// </summary>
        public SogouBidTool(string domain)
        {
            icrawlutil = SogouCrawlUtil.GetInstance();
            regionDic = SogouGlobalData.GetInstance().RegionMap;
            this.domain = domain;
        }
        public override KwServer GetKwPriceAndStatus(SmbBidRuleKeywordRecord bidRecord, ref bool isBreak)
        {
            // isBreak is passed by ref so the crawl utility can report cancellation back to the
            // caller.
            return icrawlutil.GetKwPriceAndStatus(bidRecord, ref isBreak);
        }
        public override string GetRegionName(int regionCode)
        {
            // An unknown code yields an empty name instead of throwing.
            if (regionDic.ContainsKey(regionCode))
                return regionDic[regionCode];
            else return string.Empty;
        }
        /// <summary>
        /// Retries the price update until it gets a non-null result with a nonzero Price,
        /// cancellation is signalled, or three attempts have been made. After three failed attempts
        /// the returned result can still be null or carry Price 0.
        /// </summary>
        public override KwServer SetKwPrice(SmbBidRuleKeywordRecord bidRecord, double price, ref bool isBreak)
        {
            KwServer result = null;
            int count = 0;
            // If isBreak is already true on entry, the loop body never runs, and the counters and
            // PriceSetCompleted below still execute with a null result.
            while ((result == null || result.Price == 0) && !isBreak)
            {
                result = icrawlutil.SetKwPrice(bidRecord, price, ref isBreak);
                if (result != null)
                {
                    try
                    {
                        // A mismatch is logged when the confirmed price differs from the request
                        // by 0.001 or more. For example, a request of 1.20 that comes back as 1.19
                        // differs by 0.01 and is logged. The detailed line that follows is written
                        // for every non-null response.
                        if (Math.Abs(price - result.Price) >= 0.001) CLLog.Error(string.Format("set price error:{0}\tbefore set:{1}\tafter set:{2}",bidRecord.Keyword,price,result.Price));
                        string msg = "设置{0}的价格为{1},返回的结果为\t{2}\t{3}\t{4}\t{5}\t{6}";
                        CLLog.Error(string.Format(msg,
                            bidRecord.Keyword,
                            price,
                            result.Price,
                            result.Status,
                            result.Showonlinestatus,
                            result.Showofflinereason,
                            result.Msg));
                    }
                    catch (Exception ex) { CLLog.Error(ex.Message, ex); }
                }
                count++;
                // The attempt cap. Without it, a crawler that keeps returning Price 0 would keep
                // this loop running until cancellation.
                if (count == 3) break;
            }
            // BidCnt and AllBidCnt grow by one per call to this method, not per retry attempt.
            bidRecord.BidCnt++;
            bidRecord.AllBidCnt++;
            PriceSetCompleted(bidRecord);
            return result;
        }
        public override GarraVia.Entity.RemoteRegion TransToRegion(int regionCode)
        {
            // An unknown code still produces a region object, with an empty name.
            if (regionDic.ContainsKey(regionCode))
                return new GarraVia.Entity.RemoteRegion(regionCode, regionDic[regionCode]);
            else return new GarraVia.Entity.RemoteRegion(regionCode, "");
        }
        /// <summary>
        /// Reads the shared isBreakAll field rather than a parameter, so a global cancel also stops
        /// this check.
        /// </summary>
        public override ValidMsg CheckValidBeforeBid(SmbBidRuleKeywordRecord bidRecord)
        {
            ValidMsg vmsg = new ValidMsg();
            KwServer kwServer = icrawlutil.GetKwPriceAndStatus(bidRecord, ref isBreakAll);
            if (!isBreakAll)
            {
                // A zero price counts as a failed read, and the crawler's message becomes the
                // reason.
                if (kwServer.Price == 0d) { vmsg.Msg = kwServer.Msg; vmsg.Valid = false; }
                else
                {
                    // The chained assignment makes the fetched price the OriginalBid, which the
                    // restore step further down falls back to.
                    bidRecord.CurrentBid = bidRecord.PreBid = bidRecord.OriginalBid = kwServer.Price;
                    bidRecord.Showofflinereason = kwServer.Showofflinereason;
                    bidRecord.Showonlinestatus = kwServer.Showonlinestatus;
                    bidRecord.KeywordStatus = kwServer.Status;
                    // Paused, under-review and review-failed statuses are rejected before any
                    // online check. When the status is acceptable and the online flag is not "否",
                    // Valid keeps whatever the ValidMsg constructor set.
                    if (kwServer.Status == "暂停" || kwServer.Status == "审核未通过" || kwServer.Status == "审核中")
                    {
                        vmsg.Msg = kwServer.Status;
                        vmsg.Valid = false;
                    }
                    else if (kwServer.Showonlinestatus == "否")
                    {
                        // An offline keyword is still accepted unless its offline reason matches
                        // one of the blocking phrases in ValidShowoffline.
                        if (!ValidShowoffline(kwServer.Showofflinereason))
                        {
                            vmsg.Msg = kwServer.Showofflinereason;
                            vmsg.Valid = false;
                        }
                        else vmsg.Valid = true;
                    }
                    if (vmsg.Valid)
                    {
                        if (!IsSearchValid(bidRecord))
                        {
                            SogouStrategy bidStragegy = bidRecord.BidStragegy as SogouStrategy;
                            // The 0.3 step and both maxima pass through GetPriceOfPCDevice with
                            // the strategy's Device and the record's Ratio, so they are on the
                            // same scale as CurrentBid. The ceiling is whichever of max1 and max2
                            // is larger.
                            double step = GetPriceOfPCDevice(0.3, bidStragegy.Device, bidRecord.Ratio);
                            int count = 0;
                            double max1 = GetPriceOfPCDevice(bidStragegy.max1, bidStragegy.Device, bidRecord.Ratio);
                            double max2 = GetPriceOfPCDevice(bidStragegy.max2, bidStragegy.Device, bidRecord.Ratio);
                            double max = max1 >= max2 ? max1 : max2;
                            // Clearing all three page records means the first process row carries
                            // no rank text or HTML path.
                            bidRecord.originalPageRecord = bidRecord.PrePageRecord = bidRecord.CurrentPageRecord = null;
                            setBidProcessInfo(bidRecord);
                            while (true)
                            {
                                // Stops after five raises or when the next raise would pass the
                                // ceiling. For example, with step 0.3 and max 1.8, a CurrentBid of
                                // 1.0 passes the check, while 1.6 fails it because 1.9 > 1.8.
                                if (count == 5 || bidRecord.CurrentBid + step > max) break;
                                // Calls the inherited two-argument SetKwPrice, not the
                                // three-argument retry method defined above.
                                SetKwPrice(bidRecord, bidRecord.CurrentBid + step);
                                // Shifts the current page into PrePageRecord so the next process
                                // row shows the before and after ranks.
                                bidRecord.PrePageRecord = bidRecord.CurrentPageRecord; bidRecord.CurrentPageRecord = null;
                                if (IsSearchValid(bidRecord)) break;
                                bidRecord.Express = "调制搜索有效的过程";
                                setBidProcessInfo(bidRecord);
                                count++;
                            }
                            // If raising never made the search valid, the keyword is set back to
                            // OriginalBid and reported as invalid.
                            if (!IsSearchValid(bidRecord))
                            {
                                SetKwPrice(bidRecord, bidRecord.OriginalBid);
                                bidRecord.PrePageRecord = bidRecord.CurrentPageRecord; bidRecord.CurrentPageRecord = null;
                                bidRecord.Express = "调回原价";
                                setBidProcessInfo(bidRecord);
                                vmsg.Valid = false; vmsg.Msg = "关键词搜索无效";
                            }
                            else Sleep(SleepTime);
                        }
                        else vmsg.Valid = true;
                    }
                }
            }
            else { vmsg.Valid = false; vmsg.Msg = "被用户取消"; }
            return vmsg;
        }
        /// <summary>
        /// Returns false when the reason contains any of the listed phrases, for example an
        /// exhausted plan or account budget, a time outside the schedule, or low search volume. A
        /// null reason throws inside the try and leaves the result true.
        /// </summary>
        private bool ValidShowoffline(string p)
        {
            bool valid = true;
            try
            {
                if (p.Contains("计划预算耗尽") || p.Contains("账户预算耗尽") ||
                    p.Contains("计划处在非投放时段") || p.Contains("关键词未生效") ||
                    p.Contains("暂停推广") || p.Contains("关键词审核未通过") ||
                    p.Contains("搜索量过低"))
                {
                    valid = false;
                }
            }
            catch (Exception ex) { CLLog.Error(ex.Message, ex); }
            return valid;
        }
        /// <summary>
        /// A null pageRecord returns an empty string. An exception is logged and returns whatever
        /// text was built so far.
        /// </summary>
        public override string GetCrawlRankInfo(PageRecord pageRecord, bool isPc)
        {
            string info = string.Empty;
            try
            {
                if (pageRecord != null)
                {
                    if (pageRecord.RecordItems != null)
                    {
                        int cnt1 = pageRecord.PageNo;
                        int leftCnt = RankAnalysisTool.GetLeftSemCnt(pageRecord);
                        RecordItem item = RankAnalysisTool.get1stSemDomainRecordItem(domain, pageRecord);
                        if (item != null)
                        {
                            // On PC, a right-side ad's position is counted after the left ads.
                            // With 3 left ads and an item at SemPos 5 on the right, the text reads
                            // right 2, overall rank 5.
                            if (isPc)
                                info += string.Format("首页{0}{1} 综合排名{2}", item.IsLeft ? "左" : "右", item.IsLeft ? item.SemPos : item.SemPos - leftCnt, item.SemPos);
                            else
                            {
                                string top = "首页{0}名 顶部{1}名", bottom = "首页{0}名 底部{1}名";
                                // On mobile, left ads count as top positions and the others as
                                // bottom positions, again offset by the left count.
                                info += item.IsLeft ? string.Format(top, item.SemPos, item.SemPos) : string.Format(bottom, item.SemPos, item.SemPos - leftCnt);
                            }
                        }
                        else
                        {
                            info = "不在首页";
                        }
                    }
                    else if (string.IsNullOrEmpty(pageRecord.Description) || pageRecord.Description == "无广告位")
                    {
                        info = "不在首页";
                    }
                    else
                    {
                        info = "无法获取排名";
                    }
                }
            }
            catch (Exception ex) { NorraTor.Function.CLLog.Error(ex.Message, ex); }
            return info;
        }

        /// <summary>
        /// Marks the record for this engine, queues it with Put, then blocks in GetResult until a
        /// result or cancellation. A result that is not an SmbPageRecord becomes null through the
        /// as-cast, and an exception also yields null.
        /// </summary>
        public override PageRecord GetPageRecord(SmbBidRuleKeywordRecord bidRecord, ref bool isBreak)
        {
            SmbPageRecord pageRecord = null;
            try
            {
                bidRecord.Se = SearchEngine.Sogou;
                icrawlutil.Put(bidRecord);
                pageRecord = icrawlutil.GetResult(bidRecord, ref isBreak) as SmbPageRecord;
            }
            catch (Exception ex)
            {
                NorraTor.Function.CLLog.Error(ex.Message, ex);
            }
            return pageRecord;
        }

        #region 方式3:计算好之后，一次性调整。
        /// <summary>
        /// Locks the global data instance, the same lock ConsumeQuota takes, so the quota is not
        /// read while a decrement is in progress.
        /// </summary>
        private bool CheckRemainedQuota()
        {
            bool remained = false;
            SogouGlobalData gdata = SogouGlobalData.GetInstance();
            lock (gdata)
            {
                remained = gdata.Quota > 0;
            }
            return remained;
        }

        /// <summary>
        /// A keyword whose strategy is neither OptimizePriceStrategy nor SogouStrategy skips
        /// bidding and quota use, but still goes through statistics, sync, record insertion and
        /// logging.
        /// </summary>
        public override BidResult BidByStrategy(Keyword keyword)
        {
            CLLog.Error(string.Format("{0}：进入调价。", keyword.KeywordName));
            BidResult result = new BidResult();
            result.Arg = keyword;
            SmbBidRuleKeywordRecord bidRecord = getBidRuleKeywordRecord(keyword);
            bool needSave = false;
            lock (uiLock)
            {
                BeforeBidEvent(keyword);//关键词调价提前反馈UI。
            }
            Stopwatch sw = new Stopwatch();
            sw.Start();
            // The quota is checked once here and spent only after bidding, in a separate locked
            // step. It is not reserved in advance.
            bool remainedQuota = CheckRemainedQuota();
            if(remainedQuota)
            {
                if (keyword.Strategy is OptimizePriceStrategy)
                {
                    BidByPriceStrategy(bidRecord);
                    result.IsBidSuccess = bidRecord.BidSuccessYn;
                    needSave = true;
                    ConsumeQuota();
                }
                else if (keyword.Strategy is SogouStrategy)
                {
                    // The strategy bid runs only if the pre-bid check passes. A failed check puts
                    // its reason into ErrMsg and spends no quota.
                    ValidMsg msg = CheckValidBeforeBid(bidRecord);
                    if (msg.Valid)
                    {
                        BidByStrategyV3(bidRecord);
                        result.IsBidSuccess = bidRecord.BidSuccessYn;
                        needSave = true;
                        ConsumeQuota();
                    }
                    else { result.IsBidSuccess = false; bidRecord.ErrMsg = msg.Msg; bidRecord.BidSuccessYn = false; }
                }
            }else {
                result.IsBidSuccess = false; bidRecord.ErrMsg = "您的配额已用完。";
            }
            // Statistics and the after-bid UI event are both skipped when the result asks for a
            // retry.
            if (!result.IsNeedRetry)
            {
                BidStatisticsV2.GetInstance().ComputeStatistics(bidRecord);
            }
            SychInfoAfterBid(bidRecord, keyword);
            lock (uiLock)
            {
                InsertBidRecord(curAccid,keyword);
                // LatestRankInfo is written only when a bid actually ran, as needSave shows. The
                // bid record insertion happens on every path.
                if (needSave) bidDao.UpdateLatestRankInfo(curAccid,new List<AGBaseEntity.agbiddingrankdata.LatestRankInfo>() { GetLatestRankInfo(keyword) });
            }
            Monitor(sw, bidRecord);
            if (!result.IsNeedRetry)
            {
                lock (uiLock)
                {
                    if (!isBreakAll)
                    {
                        // The UI is not told about completion once a global cancel has been
                        // signalled.
                        AfterBidEvent(keyword, result);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Calls the remote ExpendQuota first and decrements the local count only if that call
        /// returns. An exception there skips the decrement and is only logged.
        /// </summary>
        private void ConsumeQuota()
        {
            SogouGlobalData gdata = SogouGlobalData.GetInstance();
            lock (gdata)
            {
                try
                {
                    AGBaseUtils.Utils.CommonFunc.GetInstance().ExpendQuota(gdata.CurCid, gdata.CurAGInfo.Accname, 1);
                    gdata.Quota = gdata.Quota - 1;//消耗1个配额
                    CLLog.Error("consume 1 quota,remained "+gdata.Quota);
                }
                catch (Exception ex) { CLLog.Error(ex.Message, ex); }
            }
        }

        /// <summary>
        /// Stops the stopwatch and writes one summary block to both loggers. Any failure, such as a
        /// strategy that is not a BaseStrategy, is logged instead of propagating.
        /// </summary>
        private void Monitor(Stopwatch sw, SmbBidRuleKeywordRecord smbRecord)
        {
            try
            {
                sw.Stop();
                BaseStrategy bidStrategy = smbRecord.BidStragegy as BaseStrategy;
                string messageInfo = getTotalKeywordBidInfo(smbRecord, smbRecord.ProcessTable);
                string strategyInfo = string.Format("竞价目标：{0}\t地域：{1}\t移动出家比例：{2}",
                    bidStrategy.StrategyInfo, getRegionName(smbRecord.Region), smbRecord.Ratio);
                string totalInfo = strategyInfo + "\r\n" + messageInfo;
                // Elapsed minutes are rounded to two decimals, away from zero at the midpoint. For
                // example, 90 seconds prints as 1.5.
                string time = string.Format("总耗时：" +
                                                    Math.Round(sw.Elapsed.TotalMinutes, 2, MidpointRounding.AwayFromZero)
                                                    + "minutes");
                // Reports how a current rank above the target is handled: a value of 0 means such
                // keywords are left unchanged.
                totalInfo += string.Format("现排名高于目标:{0}\r\n", SogouGlobalData.GetInstance().BidWhileHigherThanTarget == 0 ? "忽略不调" : "继续执行");
                totalInfo += time;
                totalInfo += "\r\n---------------------------------------------------------------------------";
                CLLog.Error(totalInfo);
                BidLogger.Error(totalInfo);
            }
            catch (Exception ex) { CLLog.Error(ex.Message, ex); }
        }

        /// <summary>
        /// 记录竞价过程中间信息
        /// </summary>
        /// <param name="bidRuleKeywordRecord"></param>
        public override void setBidProcessInfo(SmbBidRuleKeywordRecord bidRuleKeywordRecord)
        {
            // Appends one row to ProcessTable from the current and previous bid and page. Column
            // names are lowercased to match the table's columns.
            SmbPageRecord currentPage = bidRuleKeywordRecord.CurrentPageRecord;
            SmbPageRecord prevPage = bidRuleKeywordRecord.PrePageRecord;
            double currentBid = bidRuleKeywordRecord.CurrentBid;
            double prevBid = bidRuleKeywordRecord.PreBid;
            BaseStrategy bs = bidRuleKeywordRecord.BidStragegy;
            // Any nonzero Device is treated as mobile when formatting ranks.
            bool ismobile = bs.Device == 0 ? false : true;
            bool isSogouStratagy = bs is SogouStrategy;
            try
            {
                DataRow dataRow = bidRuleKeywordRecord.ProcessTable.NewRow();
                dataRow["excuteTime".ToLower()] = DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss");
                dataRow["beforeBid".ToLower()] = Math.Round(prevBid, 2).ToString();
                dataRow["afterwardBid".ToLower()] = Math.Round(currentBid, 2).ToString();
                // The HTML path and the rank texts are filled only for SogouStrategy runs and only
                // when the matching page exists. Otherwise they are null or empty.
                dataRow["resultHtmlFilePath".ToLower()] = isSogouStratagy && currentPage != null ? currentPage.LocalFilePath : null;
                dataRow["beforeRank".ToLower()] = isSogouStratagy && prevPage != null ? getDomainRankInfo(prevPage, ismobile) : string.Empty;
                dataRow["afterwardRank".ToLower()] = isSogouStratagy && currentPage != null ? getDomainRankInfo(currentPage, ismobile) : string.Empty;
                dataRow["status".ToLower()] = bidRuleKeywordRecord.KeywordStatus;
                dataRow["des1"] = bidRuleKeywordRecord.Express;//用于日志的附加信息，方便查看原因。
                bidRuleKeywordRecord.ProcessTable.Rows.Add(dataRow);
                // Express is cleared after it is written, so each note applies to exactly one row.
                bidRuleKeywordRecord.Express = null;
            }
            catch (Exception ex) { CLLog.Error(ex.Message, ex); }
        }

        /// <summary>
        /// Matches GetCrawlRankInfo's format, but also reports user cancellation, and treats only
        /// an empty description as not on the first page. The callers above only pass non-null
        /// pages.
        /// </summary>
        private string getDomainRankInfo(SmbPageRecord pageRecord, bool isMobile)
        {
            //如果是pc端，按照原来的排名格式，如果是移动端，则显示不同的格式。
            string rankInfo = string.Empty;
            string domain = this.domain;
            if (pageRecord.RecordItems != null)
            {
                #region //左右位置、综合排名信息                
                int cnt1 = pageRecord.PageNo;
                int leftCnt = RankAnalysisTool.GetLeftSemCnt(pageRecord);
                RecordItem item = RankAnalysisTool.get1stSemDomainRecordItem(domain, pageRecord);
                if (item != null)
                {
                    if (!isMobile)
                        rankInfo += string.Format("首页{0}{1} 综合排名{2}", item.IsLeft ? "左" : "右",item.IsLeft? item.SemPos: item.SemPos - leftCnt, item.SemPos);
                    else
                    {
                        string top = "首页{0}名 顶部{1}名", bottom = "首页{0}名 底部{1}名";
                        rankInfo += item.IsLeft ? string.Format(top, item.SemPos, item.SemPos) : string.Format(bottom, item.SemPos, item.SemPos - leftCnt);
                    }
                }
                else
                {
                    rankInfo = "不在首页";
                }
                #endregion
            }
            else if (pageRecord.CanceledByUser)
                rankInfo = "被用户取消";
            else if (string.IsNullOrEmpty(pageRecord.Description)) rankInfo = "不在首页";
            else rankInfo = "无法获取排名";
            return rankInfo;
        }
        /// <summary>
        /// Builds a header line, then one line per process row. The first row is printed as the
        /// before-state, using that row's afterward bid. Later rows are numbered from 1 and show
        /// the change as after minus before.
        /// </summary>
        private string getTotalKeywordBidInfo(SmbBidRuleKeywordRecord bidRuleKeywordRecord, DataTable bidProcessTable)
        {
            string info = string.Empty;
            try
            {
                double ratio = bidRuleKeywordRecord.Ratio;
                // The device label comes from the scheme's PC check, not from the strategy's
                // Device field that setBidProcessInfo uses.
                bool mobile = AGBidHelper.Utils.SchemeUtil.GetInstance().IsPcDevice(bidRuleKeywordRecord.SchemeId) ? false : true;
                string deviceStr = mobile ? "移动端" : "PC端";
                string pattern = "账户：{0}\t计划：{1}\t单元：{2}\t关键词：{3}\t竞价设备：{4}\r\n";
                string kwInfo = string.Format(pattern,
                                                bidRuleKeywordRecord.AccountName,
                                                bidRuleKeywordRecord.Plan,
                                                bidRuleKeywordRecord.Unit,
                                                bidRuleKeywordRecord.Keyword,
                                                deviceStr);
                info += kwInfo;
                if (bidProcessTable != null)
                {
                    int count = 0;
                    foreach (DataRow row in bidProcessTable.Rows)
                    {
                        string beforeBid = row["beforeBid".ToLower()].ToString();
                        string excuteTime = row["excuteTime".ToLower()].ToString();
                        string afterBid = row["afterwardBid".ToLower()].ToString();
                        string afterRank = row["afterwardRank".ToLower()].ToString();
                        string status = row["status".ToLower()].ToString();
                        string str = null;
                        float bidInt = 0f, afterbidInt = 0f;
                        // A value that fails to parse stays 0, so that row shows a price of 0.
                        float.TryParse(beforeBid, out bidInt); float.TryParse(afterBid, out afterbidInt);
                        // The optional des1 and rivals columns read as empty when their cell is
                        // null.
                        string des1 = !row.IsNull("des1") ? row["des1"].ToString() : string.Empty;
                        string rivals = !row.IsNull("rivals") ? row["rivals"].ToString() : string.Empty;
                        if (count == 0)
                        {
                            str = string.Format("{0}\t调整前出价：{1}\t调整前排名：{2}\t调整前状态：{3}\t{4}\r\n", excuteTime, GetTranslatedPrice(mobile, ratio, afterbidInt), afterRank, status, rivals);
                        }
                        else
                        {
                            double after = GetTranslatedPrice(mobile, ratio, afterbidInt), before = GetTranslatedPrice(mobile, ratio, bidInt);
                            str = string.Format("{0}\t第{1}次出价：{2}\t调价后排名：{3}\t调价后状态：{4}\t调价：{5}\t{6}\t{7}\r\n",
                                excuteTime,
                                count,
                                Math.Round(after, 2),
                                afterRank,
                                status,
                                Math.Round(after - before, 2),
                                rivals, des1);
                        }
                        info += str;
                        count++;
                    }
                }
            }
            catch (Exception ex) { CLLog.Error(ex.Message, ex); }
            return info;
        }

        /// <summary>
        /// Mobile prices are scaled by the ratio before rounding. For example, a price of 2.00 with
        /// a ratio of 1.5 gives 3.00, while PC prices are only rounded.
        /// </summary>
        private double GetTranslatedPrice(bool mobile, double ratio, double price)
        {
            if (mobile)
            {
                return Math.Round(price * ratio, 2);
            }
            else return Math.Round(price, 2);
        }

        /// <summary>
        /// A null region throws inside the try, and the name comes back empty after the error is
        /// logged.
        /// </summary>
        private string getRegionName(RemoteRegion remoteRegion)
        {
            string name = string.Empty;
            try
            {
                name = GetRegionName(remoteRegion.RegionId);
            }
            catch (Exception ex) { CLLog.Error(ex.Message, ex); }
            return name;
        }
        #endregion
    }
}
