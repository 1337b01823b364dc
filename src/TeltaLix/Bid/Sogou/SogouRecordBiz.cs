/*
 * Reads an account's bid records for a time range from the bidding-rank store and turns each row
 * into a SogouBidRecord. Each row's stored strategy XML is parsed to fill target, max price and
 * device fields. Errors are logged and swallowed, so the caller gets a possibly partial list
 * rather than an exception. A loaded list can then be narrowed by keyword name with
 * GetbidRecordBySearchword, which reads no store.
 */
using System;
using System.Collections.Generic;
using AGBaseDao.agbiddingrankdata;
using NorraTor.Common;
using System.Data;
using AGBidHelper.Entity.Sogou;
using AGBaseEntity.agbiddingrankdata;
using NorraTor.Function;

namespace TeltaLix.Bid.Sogou
{
    /// <summary>
    /// Has no fields, so each method works only from its arguments and, for the first, the store.
    /// </summary>
    public class SogouRecordBiz
    {

        /// <summary>
        /// 查询出价记录
        /// </summary>
        /// <param name="accid"></param>
        /// <param name="fromDt"></param>
        /// <param name="toDt"></param>
        /// <returns></returns>
        public  List<SogouBidRecord> GetLocalBidRecord(int accid, DateTime fromDt, DateTime toDt)
        {
            // Created before the try, so a failure part way still returns the rows added so far,
            // and the result is never null.
            List<SogouBidRecord> sbrList = new List<SogouBidRecord>();
            try
            {
                // A new DAO is created on every call.
                BaseAgbiddingrankdata baseAgent = new BaseAgbiddingrankdata(Const.DB_AGBIDDINGRANKDATA, Const.DB_PASSWORD);
                DataTable dt = baseAgent.GetBidRecord(accid, fromDt, toDt);
                // A null table gives an empty list.
                if (dt != null)
                {
                    int scheamId = -1;
                    string strategInfo = null;
                    SogouBidRecord sbr = null;
                    foreach (DataRow dr in dt.Rows)
                    {
                        sbr = new SogouBidRecord();
                        // If the time text does not parse, TryParse sets dtbid to
                        // DateTime.MinValue, not Now.
                        DateTime dtbid = DateTime.Now;
                        DateTime.TryParse(dr["excuteTime"].ToString(), out dtbid);
                        sbr.Time = dtbid;
                        sbr.PriceBeforeBidPC = Convert.ToDouble(dr["originalBid"]);
                        sbr.PriceAfterBidPC = Convert.ToDouble(dr["afterwardBid"]);
                        sbr.RankBeforeBid = dr["originalRank"].ToString();
                        sbr.RankAfterBid = dr["afterwardRank"].ToString();
                        // Both DBNull and an empty string become null, so callers need only test
                        // HtmlPath for null.
                        sbr.HtmlPath = dr["resultHtmlFilePath"] == DBNull.Value ? null : string.IsNullOrEmpty(dr["resultHtmlFilePath"].ToString()) ? null : dr["resultHtmlFilePath"].ToString();
                        sbr.PlanName = dr["des1"].ToString();
                        sbr.UnitName = dr["des2"].ToString();
                        sbr.KeywordName = dr["des3"].ToString();
                        sbr.Ratio = Convert.ToDouble(dr["ratio"]);
                        // A missing message becomes an empty string, unlike HtmlPath, which
                        // becomes null.
                        sbr.Msg = !dr.IsNull("msg") ? dr["msg"].ToString() : string.Empty;
                        sbr.RegionName = dr["region"].ToString();
                        // Only the value 1 counts as success. 0 or any other number gives false.
                        sbr.Success = Convert.ToInt32(dr["bidSuccessYn"]) == 1;
                        // An unparsable value sets scheamId to 0, and the value is read but never
                        // used further.
                        int.TryParse(dr["scheamId"].ToString(), out scheamId);
                        strategInfo = dr["strategyInfo"].ToString();
                        AGBaseEntity.Entity.BaseStrategy strategyInfo = AGBidHelper.Utils.Convertor.GetInstance().GetStrategyByXML(strategInfo);
                        AGBaseEntity.Entity.SogouStrategy strategy = strategyInfo as AGBaseEntity.Entity.SogouStrategy;

                        if (strategy != null)
                        {
                            sbr.Target1 = strategy.TargetInfo1;
                            sbr.Target2 = strategy.TargetInfo2;
                            sbr.Maxprice1 = strategy.max1;
                            sbr.Maxprice2 = strategy.max2;
                            // Device 0 is read as PC. Any other value gives IsPc false.
                            sbr.IsPc = strategy.Device == 0;
                        }
                        else
                        {
                            // Any strategy that is not a SogouStrategy is treated as
                            // OptimizePriceStrategy. Another type, or null XML, throws here, and
                            // the catch then returns only the records built so far.
                            AGBaseEntity.Entity.OptimizePriceStrategy optStrategy = strategyInfo as AGBaseEntity.Entity.OptimizePriceStrategy;
                            // For this strategy, Target1 holds the strategy's own info text, while
                            // Target2 and both max prices keep their default values.
                            sbr.Target1 = strategyInfo.StrategyInfo;
                            sbr.IsPc = optStrategy.Device == 0;
                        }
                        // The parsed strategy is kept whichever branch ran, so callers can still
                        // reach fields not copied above.
                        sbr.Strategy = strategyInfo;
                        sbrList.Add(sbr);
                    }
                }
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
            return sbrList;
        }


        /// <summary>
        /// 根据关键词进行查询
        /// </summary>
        /// <param name="datasource"></param>
        /// <param name="searchWord"></param>
        /// <returns></returns>
        public IList<SogouBidRecord> GetbidRecordBySearchword(IList<SogouBidRecord> datasource, string searchWord)
        {
            List<SogouBidRecord> result = new List<SogouBidRecord>();

            if (datasource != null)
            {
                // The count is read once, so the loop assumes the list does not change while it
                // runs.
                int cnt = datasource.Count;
                for (int i = 0; i < cnt; i++)
                {
                    SogouBidRecord item = datasource[i];
                    // Case-insensitive exact match, not a substring search. A null KeywordName or
                    // searchWord throws.
                    if (item.KeywordName.ToLower() == searchWord.ToLower())
                    {
                        result.Add(item);
                    }
                }
            }
            // The input list is not changed. A null or empty datasource gives an empty list
            // without reading searchWord.
            return result;
        }
    }
}
