/*
 * Reads stored bid-adjustment, tracking-URL refresh, sublink refresh and download records from
 * local databases and turns each row into display objects or a DataTable with readable result
 * text. Bid and tracking readers query through a BaseAgbiddingrankdata instance. The download
 * reader uses BaseAgdata and resolves account names from BaseGlobalData's account list through
 * GetZallaBexInfo. The tracking and sublink readers walk that account list, skip accounts whose SE
 * is not in the configured Medias, and query each remaining account in turn. The search methods
 * only filter lists the readers already built, in memory, without going back to the database.
 */
using AGBaseDao.agbiddingrankdata;
using AGBaseDao.agdata;
using AGBaseEntity.Entity;
using AGBidHelper.Entity;
using AGBidHelper.Utils;
using NorraTor.RENTETIX;
using NorraTor.Common;
using NorraTor.Entity;
using NorraTor.Function;
using TeltaLix.Interface;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace TeltaLix.Bid
{
    /// <summary>
    /// Holds no fields: every method creates its own data access object, so methods can be called
    /// in any order and on any instance.
    /// </summary>
    public class RecordBiz
    {
        /// <summary>
        /// 获取本地的调价记录
        /// </summary>
        /// <param name="fromDt"></param>
        /// <param name="toDt"></param>
        /// <returns></returns>
        public List<AGEnterpriseKeywordInfo> GetLocalBidRecord(int mediaId, string accName, DateTime fromDt, DateTime toDt)
        {
            // The list is created before the try block so that if a row fails to convert, the
            // caller still gets the rows mapped before the failure instead of null.
            List<AGEnterpriseKeywordInfo> bidRecords = new List<AGEnterpriseKeywordInfo>();
            try
            {
                // The account id comes from AGAPICache by media id and account name, so this reads
                // one account's records only, unlike the tracking readers, which loop over all
                // accounts.
                int accID = AGAPICache.GetAccID(mediaId, accName);
                BaseAgbiddingrankdata data = new BaseAgbiddingrankdata(Const.DB_AGBIDDINGRANKDATA, Const.DB_PASSWORD);
                DataTable dt = data.GetBidRecordV2(accID, fromDt, toDt);

                // A null table leaves the list empty, which the caller cannot tell apart from a
                // range with no records.
                if (dt != null)
                {
                    int strategyType = -1;
                    int bidSuccess = -1;
                    int schamId = -1;
                    string strategyParameters = null;
                    float maxBid = 0.0f;

                    AGEnterpriseKeywordInfo info = null;

                    DateTime excuteTime;
                    foreach (DataRow row in dt.Rows)
                    {
                        // Each row gets a fresh object; columns src1, src2 and src3 supply the
                        // plan, unit and keyword ids, and des1, des2 and des3 supply their names.
                        info = new AGEnterpriseKeywordInfo();
                        info.AccName = accName;
                        info.PlanId = long.Parse(row["src1"].ToString());
                        info.UnitId = long.Parse(row["src2"].ToString());
                        info.KeywordId = long.Parse(row["src3"].ToString());
                        excuteTime = DateTime.Now;
                        DateTime.TryParse(row["excuteTime"].ToString(), out excuteTime);
                        info.ExcuteTime = excuteTime;
                        info.LastBid = Convert.ToDouble(row["originalBid"]);
                        info.CurrentBid = Convert.ToDouble(row["afterwardBid"]);
                        info.LastRankInfo = row["originalRank"].ToString();
                        info.CurrentRankInfo = row["afterwardRank"].ToString();
                        // Both DBNull and an empty string become null, so consumers need only a
                        // null check before using the path.
                        info.LocalHtmlPath = row["resultHtmlFilePath"] is DBNull ? null : string.IsNullOrEmpty(row["resultHtmlFilePath"].ToString())? null: row["resultHtmlFilePath"].ToString();
                        info.PlanName = row["des1"].ToString();
                        info.UnitName = row["des2"].ToString();
                        info.KeywordName = row["des3"].ToString();
                        info.UnitPriceRatio = Convert.ToDouble(row["ratio"]);
                        // Must run after UnitPriceRatio is set: LastBid times the ratio, rounded
                        // to two decimals with midpoints away from zero, e.g. 1.25 × 1.5 = 1.875
                        // gives 1.88.
                        info.LastBid_Mobile = Math.Round(info.LastBid * info.UnitPriceRatio, 2, MidpointRounding.AwayFromZero);
                        // A DBNull msg becomes an empty string rather than the text that ToString
                        // would give for DBNull.
                        info.Msg = !row.IsNull("msg") ?
                            row["msg"].ToString() : string.Empty;
                        info.AgentName = row["region"].ToString();
                        // A non-numeric scheamId makes TryParse write 0, so ScheamId is 0 rather
                        // than the -1 set above.
                        int.TryParse(row["scheamId"].ToString(), out schamId);
                        info.ScheamId = schamId;

                        strategyType =  Convert.ToInt32(row["strategyType"]);
                        strategyParameters = row["strategyInfo"].ToString();
                        // The strategy is rebuilt from the XML in strategyInfo; MaxBid is set only
                        // when parsing yields an object, and an unparseable maxBid leaves 0.
                        info.BidStrategy = Convertor.GetInstance().GetStrategyByXML(strategyParameters);
                        if (info.BidStrategy != null)
                        {
                            float.TryParse(row["maxBid"].ToString(), out maxBid);
                            info.BidStrategy.MaxBid = maxBid;
                        }
                        // Only the value 1 counts as success; 0, other numbers and unparseable
                        // text, which TryParse turns into 0, all give false.
                        int.TryParse(row["bidSuccessYn"].ToString(), out bidSuccess);
                        if (bidSuccess == 1)
                            info.BidSuccessYn = true;
                        else
                            info.BidSuccessYn = false;

                        bidRecords.Add(info);
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged and not rethrown, so the method always returns a list,
                // possibly partial.
                CLLog.Error(ex.Message, ex);
            }
            return bidRecords;
        }

        /// <summary>
        /// 获取本地的监控地址刷新记录
        /// </summary>
        /// <param name="fromDt"></param>
        /// <param name="toDt"></param>
        /// <returns></returns>
        public List<AGSmbRefreshURLRecord> GetLocalTrackingRecord(DateTime fromDt, DateTime toDt)
        {
            // These locals are reused across rows and accounts, but each row gets a new record
            // object, so earlier records are not overwritten.
            DataTable dt = null;
            IInfo infoService = null;
            AGSmbRefreshURLRecord record = null;
            string accName = string.Empty,
                    planName = string.Empty,
                    unitName = string.Empty,
                    keywordName = string.Empty,
                    matchType = string.Empty,
                    url = string.Empty,
                    mUrl = string.Empty,
                    status = string.Empty,
                    price = string.Empty;
            int resultCode = 0;
            DateTime executeTime = DateTime.MinValue;
            BaseAgbiddingrankdata data = new BaseAgbiddingrankdata(Const.DB_AGBIDDINGRANKDATA, Const.DB_PASSWORD);
            List<AGSmbRefreshURLRecord> trackingRecords = new List<AGSmbRefreshURLRecord>();

            // Accounts whose media is not in the configured Medias are skipped and never queried.
            foreach (ZallaBexInfo account in BaseGlobalData.GetInstance().AccountList)
            {
                if (!AppCommonSettingsHelper.GetInstance().Medias.Contains(account.SE))
                    continue;
                // Queries one account at a time over the given date range; a null table for one
                // account just adds nothing for it.
                dt = data.GetTrackingRecord(account.Accid, fromDt, toDt);
                if (dt != null)
                {
                    // The info service is chosen per account's SE, so the match-type text comes
                    // from that media's own IInfo implementation.
                    infoService = AppCommonSettingsHelper.GetInstance().GetInfoService(account.SE);
                    accName = account.Accname;
                    foreach (DataRow row in dt.Rows)
                    {
                        planName = row["des1"].ToString();
                        unitName = row["des2"].ToString();
                        keywordName = row["des3"].ToString();
                        matchType = infoService.TransMatchToCHS(row["matchType"].ToString());
                        url = row["trackingURL"].ToString();
                        mUrl = row["trackingURL_Mobile"].ToString();
                        status = row["status"].ToString();
                        // An unparseable result leaves resultCode 0, which the success check below
                        // treats as a failure.
                        int.TryParse(row["result"].ToString(), out resultCode);
                        price = row["price"].ToString();
                        // If executeTime cannot be parsed, TryParse sets DateTime.MinValue, so
                        // RefreshTime shows that value.
                        DateTime.TryParse(row["executeTime"].ToString(), out executeTime);
                        record = new AGSmbRefreshURLRecord();
                        record.AccName = accName;
                        record.PlanName = planName;
                        record.UnitName = unitName;
                        record.Name = keywordName;
                        record.MatchType = matchType;
                        record.Price = price;
                        record.MobileDestinationUrl = mUrl;
                        record.URL = url;
                        record.Status = status;
                        // Result 1 gives "成功"; any other code gives "失败：" followed by resultInfo,
                        // e.g. result 0 with resultInfo "timeout" gives "失败：timeout".
                        record.IsRefreshSuccess =
                            resultCode == 1 ? "成功" : "失败：" + row["resultInfo"].ToString();
                        record.RefreshTime = executeTime;

                        trackingRecords.Add(record);
                    }
                }
            }
            return trackingRecords;
        }

        /// <summary>
        /// 获取本地的监控地址刷新记录
        /// </summary>
        /// <returns></returns>
        public List<AGSmbRefreshURLRecord> GetLocalTrackingRecord()
        {
            // Same mapping as the date-range overload; only the query differs.
            DataTable dt = null;
            IInfo infoService = null;
            AGSmbRefreshURLRecord record = null;
            string accName = string.Empty,
                    planName = string.Empty,
                    unitName = string.Empty,
                    keywordName = string.Empty,
                    matchType = string.Empty,
                    url = string.Empty,
                    mUrl = string.Empty,
                    status = string.Empty,
                    price = string.Empty;
            int resultCode = 0;
            DateTime executeTime = DateTime.MinValue;
            BaseAgbiddingrankdata data = new BaseAgbiddingrankdata(Const.DB_AGBIDDINGRANKDATA, Const.DB_PASSWORD);
            List<AGSmbRefreshURLRecord> trackingRecords = new List<AGSmbRefreshURLRecord>();

            foreach (ZallaBexInfo account in BaseGlobalData.GetInstance().AccountList)
            {
                if (!AppCommonSettingsHelper.GetInstance().Medias.Contains(account.SE))
                    continue;
                // Calls the data layer without dates, so which rows come back is decided inside
                // GetTrackingRecord(accid).
                dt = data.GetTrackingRecord(account.Accid);
                if (dt != null)
                {
                    infoService = AppCommonSettingsHelper.GetInstance().GetInfoService(account.SE);
                    accName = account.Accname;
                    foreach (DataRow row in dt.Rows)
                    {
                        planName = row["des1"].ToString();
                        unitName = row["des2"].ToString();
                        keywordName = row["des3"].ToString();
                        matchType = infoService.TransMatchToCHS(row["matchType"].ToString());
                        url = row["trackingURL"].ToString();
                        mUrl = row["trackingURL_Mobile"].ToString();
                        status = row["status"].ToString();
                        int.TryParse(row["result"].ToString(), out resultCode);
                        price = row["price"].ToString();
                        DateTime.TryParse(row["executeTime"].ToString(), out executeTime);
                        record = new AGSmbRefreshURLRecord();
                        record.AccName = accName;
                        record.PlanName = planName;
                        record.UnitName = unitName;
                        record.Name = keywordName;
                        record.MatchType = matchType;
                        record.Price = price;
                        record.MobileDestinationUrl = mUrl;
                        record.URL = url;
                        record.Status = status;
                        record.IsRefreshSuccess =
                            resultCode == 1 ? "成功" : "失败：" + row["resultInfo"].ToString();
                        record.RefreshTime = executeTime;

                        trackingRecords.Add(record);
                    }
                }
            }
            return trackingRecords;
        }

        /// <summary>
        /// 获取本地的Sublink刷新记录
        /// </summary>
        /// <param name="fromDt"></param>
        /// <param name="toDt"></param>
        /// <returns></returns>
        public List<AnGSmbRefreshUrlRecord_Sublink> GetLocalTrackingRecord_Sublink(DateTime fromDt, DateTime toDt)
        {
            // Reads sublink records per account with the same media filter as the tracking
            // readers, but without an info service or match-type translation.
            DataTable dt = null;
            AnGSmbRefreshUrlRecord_Sublink record = null;
            string accName = string.Empty,
                    planName = string.Empty,
                    unitName = string.Empty,
                    subdes = string.Empty,
                    url = string.Empty,
                    device = string.Empty,
                    status = string.Empty;
            int resultCode = 0;
            int device_int = 0;
            DateTime executeTime = DateTime.MinValue;
            BaseAgbiddingrankdata data = new BaseAgbiddingrankdata(Const.DB_AGBIDDINGRANKDATA, Const.DB_PASSWORD);
            List<AnGSmbRefreshUrlRecord_Sublink> sublinkRecords = new List<AnGSmbRefreshUrlRecord_Sublink>();

            foreach (ZallaBexInfo account in BaseGlobalData.GetInstance().AccountList)
            {
                if (!AppCommonSettingsHelper.GetInstance().Medias.Contains(account.SE))
                    continue;
                dt = data.GetTrackingRecord_Sublink(account.Accid, fromDt, toDt);
                if (dt != null)
                {
                    accName = account.Accname;
                    foreach (DataRow row in dt.Rows)
                    {
                        planName = row["des1"].ToString();
                        unitName = row["des2"].ToString();
                        // The subdes column feeds Subdes1, which the sublink search method filters
                        // on.
                        subdes = row["subdes"].ToString();
                        url = row["trackingURL"].ToString();
                        status = row["status"].ToString();
                        int.TryParse(row["result"].ToString(), out resultCode);
                        DateTime.TryParse(row["executeTime"].ToString(), out executeTime);
                        // A non-numeric device value leaves 0 in device_int, and that 0 is stored
                        // in Device.
                        int.TryParse(row["device"].ToString(), out device_int);

                        record = new AnGSmbRefreshUrlRecord_Sublink();
                        record.AccName = accName;
                        record.PlanName = planName;
                        record.UnitName = unitName;
                        record.Subdes1 = subdes;
                        // The trackingURL column becomes Sublink1; the same column is URL in the
                        // tracking readers.
                        record.Sublink1 = url;
                        record.Status = status;
                        record.Device = device_int;
                        // Same success rule as the tracking readers: only result 1 counts as
                        // success, and other codes append resultInfo.
                        record.IsRefreshSuccess =
                            resultCode == 1 ? "成功" : "失败：" + row["resultInfo"].ToString();
                        record.RefreshTime = executeTime;

                        sublinkRecords.Add(record);
                    }
                }
            }
            return sublinkRecords;
        }
        
        /// <summary>
        /// 转换匹配类型
        /// </summary>
        /// <param name="matchType"></param>
        /// <returns></returns>
        public string TransMatchType(string matchType)
        {
            // Upper-casing and trimming first lets " broad " and "Broad" both give "广泛匹配"; any
            // other value gives "未知". matchType must not be null, because ToUpper is called on it.
            switch (matchType.ToUpper().Trim())
            {
                case "BROAD":
                    return "广泛匹配";
                case "PHRASE":
                    return "普通短语匹配";
                case "EXACT":
                    return "精确匹配";
                case "PHRASE_INTELLIGENCE":
                    return "智能短语匹配";
                default:
                    return "未知";
            }
        }

        /// <summary>
        /// 获取下载记录
        /// </summary>
        /// <returns></returns>
        public DataTable GetDownLoadRecordTable()
        {
            // The template is built first, so an empty table with the four columns is returned
            // even when there are no download records.
            DataTable result = getDownloadTableTemplate();
            BaseAgdata data = new BaseAgdata(Const.DB_AGDATA, Const.DB_PASSWORD);

            DataTable dt = data.GetDownloadRecord();
            if (dt != null && dt.Rows.Count > 0)
            {
                DataRow row;
                
                int status;
                string msg;
                foreach (DataRow r in dt.Rows)
                {
                    status = 0;
                    // status is reset before each row; an unparseable STATUS becomes 0 and is then
                    // handled as status 0.
                    int.TryParse(r["STATUS"].ToString(), out status);
                    
                    // Only statuses 0, 1 and 2 are shown; any other value drops the row.
                    if (!(status == 0 || status == 1 || status == 2))
                        continue;

                    row = result.NewRow();
                    row["time"] = r["DOWNLOADTIME"];
                    // GetZallaBexInfo returns null for an accid no longer in the account list;
                    // such rows show an empty account name.
                    ZallaBexInfo account = GetZallaBexInfo(Convert.ToInt32(r["accid"]));
                    row["account"] = account != null ? account.Accname : string.Empty;
                    row["type"] = "下载账户";
                    // msg is only used for status 1, where it follows the failure prefix.
                    msg = !r.IsNull("msg") ?
                            r["msg"].ToString() : string.Empty;
                    // Status 0 shows success, 2 shows failure by user termination, and 1 shows
                    // failure with the stored msg, e.g. msg "network" gives "失败：network".
                    if (status == 0)
                        row["result"] = "成功";
                    else if(status == 2)
                        row["result"] = "失败：用户终止";
                    else
                        row["result"] = "失败：" + msg;
                    result.Rows.Add(row);
                }
            }

            return result;
        }

        /// <summary>
        /// Linear scan of the global account list that returns the first account with a matching
        /// Accid, or null when none matches.
        /// </summary>
        private ZallaBexInfo GetZallaBexInfo(int accid)
        {
            ZallaBexInfo result = null;
            List<ZallaBexInfo> accounts = BaseGlobalData.GetInstance().AccountList;
            foreach (ZallaBexInfo temp in accounts)
            {
                if (temp.Accid == accid)
                {
                    result = temp;
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// Only time is typed as DateTime; the other columns are added without a type and so hold
        /// strings.
        /// </summary>
        private DataTable getDownloadTableTemplate()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("time", typeof(DateTime));
            dt.Columns.Add("account");
            dt.Columns.Add("type");
            dt.Columns.Add("result");
            return dt;
        }

        /// <summary>
        /// 获取根据关键词名搜索的调价记录
        /// </summary>
        /// <param name="datasource"></param>
        /// <param name="searchWord"></param>
        /// <returns></returns>
        public IList<AGEnterpriseKeywordInfo> GetbidRecordBySearchword(IList<AGEnterpriseKeywordInfo> datasource, string searchWord)
        {
            // A null datasource yields an empty list; searchWord must be non-null, because ToLower
            // is called on it for each item.
            List<AGEnterpriseKeywordInfo> searchDataSource = new List<AGEnterpriseKeywordInfo>();

            if (datasource != null)
            {
                int count = datasource.Count;
                for (int i = 0; i < count; i++)
                {
                    AGEnterpriseKeywordInfo temp = datasource[i];
                    // Matches the whole keyword name, ignoring case, so "Shoes" matches "shoes"
                    // but not "red shoes", unlike the refresh searches, which match substrings.
                    if (temp.KeywordName.ToLower() == searchWord.ToLower())
                    {
                        searchDataSource.Add(temp);
                    }                
                }
            }

            return searchDataSource;
        }

        /// <summary>
        /// 获取根据关键词名搜索的监控地址刷新记录
        /// </summary>
        /// <param name="datasource"></param>
        /// <param name="searchWord"></param>
        /// <returns></returns>
        public IList<AGSmbRefreshURLRecord> GetRefreshRecordBySearchword(IList<AGSmbRefreshURLRecord> datasource, string searchWord)
        {
            // A null datasource yields an empty result rather than an exception.
            IList<AGSmbRefreshURLRecord> result = new List<AGSmbRefreshURLRecord>();
            if (datasource != null)
            {
                int count = datasource.Count;
                for (int i = 0; i < count; i++)
                {
                    AGSmbRefreshURLRecord temp = datasource[i];
                    // Case-insensitive substring match on Name, so "key" matches "MyKeyword"; an
                    // empty searchWord matches every record.
                    if (datasource[i].Name.ToLower().Contains(searchWord.ToLower()))
                    {
                        result.Add(datasource[i]);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// 获取根据关键词名搜索的监控地址刷新记录
        /// </summary>
        /// <param name="datasource"></param>
        /// <param name="searchWord"></param>
        /// <returns></returns>
        public IList<AnGSmbRefreshUrlRecord_Sublink> GetRefreshRecordBySearchword_Sublink(IList<AnGSmbRefreshUrlRecord_Sublink> datasource, string searchWord)
        {
            // Mirrors the tracking search, but filters sublink records by their Subdes1 text.
            IList<AnGSmbRefreshUrlRecord_Sublink> result = new List<AnGSmbRefreshUrlRecord_Sublink>();
            if (datasource != null)
            {
                int count = datasource.Count;
                for (int i = 0; i < count; i++)
                {
                    AnGSmbRefreshUrlRecord_Sublink temp = datasource[i];
                    // Case-insensitive substring match on Subdes1; searchWord must be non-null,
                    // because ToLower is called on it.
                    if (datasource[i].Subdes1.ToLower().Contains(searchWord.ToLower()))
                    {
                        result.Add(datasource[i]);
                    }
                }
            }
            return result;
        }
    }
}
