/*
 * Reads per-account tables, whose names end in the account id, from the SQLite database at
 * Const.DB_AGDATA and returns them as DataTables. Each method formats the id (and sometimes a src1
 * value) into its SQL, opens the database, runs the query and closes it in a finally block. Errors
 * are logged through CLLog and swallowed, so a caller can get null back. Only
 * GetCustomAccKeywords1 can rethrow. The keyword readers join the three levels ad3, ad2 and ad1
 * and key the result on their description columns.
 */
using System;
using System.Data;
using NorraTor.Function;
using NorraTor.Common;

namespace AGBaseDao.Utils
{
    public class CustomDao
    {
        #region unitId-unitName对照表

        /// <summary>
        /// 读取关键词表
        /// </summary>
        /// <param name="accid"></param>
        /// <returns></returns>
        public DataTable GetCustomAccKeywords1(int accid)
        {
            DataTable tab = null;
            // Left joins keep every ad3 row with temp = 0 even when its ad2 or ad1 parent is
            // missing, which leaves the parent columns null. ad2.priceRatio is aliased
            // unitPriceRatio so it does not clash with ad1.priceRatio.
            string sql = @"select ad1.src1,ad1.des1,ad2.src2,ad2.des2,ad3.src3,ad3.des3,ad3.pause,ad3.status,ad3.quality,ad3.mobilequality,ad3.matchType,ad1.priceRatio,ad3.price,ad2.maxPrice,ad1.pause as pause1,ad2.pause as pause2,ad2.priceRatio as unitPriceRatio
                                    from ad3_{0} as ad3 left join ad2_{0} as ad2 on ad3.src1 = ad2.src1 and ad3.src2 = ad2.src2 left join ad1_{0} as ad1 on ad3.src1 = ad1.src1 where ad3.temp = 0";

            SQLite.SQLite db = new SQLite.SQLite();
            try
            {
                db.OpenDB(Const.DB_AGDATA, Const.DB_PASSWORD);
                tab = db.GetDataTable(string.Format(sql, accid));

                // This is set before the key so that des values differing only in letter case
                // count as distinct. Without it, "Shoe" and "shoe" under the same parents would
                // collide.
                tab.CaseSensitive = true;
                // Assigning the key throws if two rows share a des1, des2, des3 triple. By then
                // tab is already filled, so a swallowed error leaves the caller with an unkeyed
                // table.
                tab.PrimaryKey = new DataColumn[] { tab.Columns["des1"], tab.Columns["des2"], tab.Columns["des3"] };
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
                // Only a failure with exactly this message is rethrown. Any other exception is
                // logged, and the method returns tab, which is null if opening or querying failed.
                if (ex.Message == "这些列当前不具有唯一值。")
                {
                    throw ex;
                }
            }
            finally
            {
                if (db != null) db.CloseDB(Const.DB_AGDATA, Const.DB_PASSWORD);
            }

            return tab;
        }

        /// <summary>
        /// 读取关键词表(搜狗版)
        /// </summary>
        /// <param name="accid"></param>
        /// <returns></returns>
        public DataTable GetSogouAccKeywords(int accid)
        {
            DataTable tab = null;
            // Unlike GetCustomAccKeywords1, this query has no temp filter and adds cost, click and
            // online-status columns. A failed key assignment here is only logged.
            string sql = @"select ad1.src1,ad1.des1,ad2.src2,ad2.des2,ad3.src3,ad3.des3,ad3.pause,ad3.status,ad3.quality,ad3.mobilequality,ad3.matchType,ad1.priceRatio,ad3.price,ad2.maxPrice,ad1.pause as pause1,ad2.pause as pause2,ad3.cpc,ad3.cost,ad3.click,ad3.showOnlineStatus,ad3.showOffLineReason
                                    from ad3_{0} as ad3 left join ad2_{0} as ad2 on ad3.src1 = ad2.src1 and ad3.src2 = ad2.src2 left join ad1_{0} as ad1 on ad3.src1 = ad1.src1";

            SQLite.SQLite db = new SQLite.SQLite();
            try
            {
                db.OpenDB(Const.DB_AGDATA, Const.DB_PASSWORD);
                tab = db.GetDataTable(string.Format(sql, accid));

                tab.CaseSensitive = true;
                tab.PrimaryKey = new DataColumn[] { tab.Columns["des1"], tab.Columns["des2"], tab.Columns["des3"] };
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
            finally
            {
                if (db != null) db.CloseDB(Const.DB_AGDATA, Const.DB_PASSWORD);
            }
            return tab;
        }

        /// <summary>
        /// 读取unit表
        /// </summary>
        /// <param name="accid"></param>
        /// <returns></returns>
        public DataTable GetCustomUnitTable(int accid)
        {
            DataTable tab = null;
            // Flattens two levels into one parent-child list: ad1 rows get the account id as pid,
            // and ad2 rows get their ad1 src1. For accid 5, ad1 src1 10 and ad2 (10, 20) give rows
            // (5, 10) and (10, 20), and UNION drops exact duplicates.
            string sql = @"select * from (select {0} as pid ,ad1.src1 as id,ad1.des1 as des from ad1_{0} as ad1 union select ad1.src1 as pid,ad2.src2 as id,ad2.des2 as des
                                    from ad2_{0} as ad2 left join ad1_{0} as ad1 on ad2.src1 = ad1.src1)";

            SQLite.SQLite db = new SQLite.SQLite();
            try
            {
                db.OpenDB(Const.DB_AGDATA, Const.DB_PASSWORD);
                tab = db.GetDataTable(string.Format(sql, accid));
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
            finally
            {
                if (db != null) db.CloseDB(Const.DB_AGDATA, Const.DB_PASSWORD);
            }
            return tab;
        }
        #endregion

        #region 关键词追踪
        public DataTable GetKeywordTrackingTable(int accid, long src1)
        {
            DataTable returnDatatable = null;

            // Restricts the rows to a single src1 value, which is formatted straight into the SQL
            // text.
            string sql = string.Format(@"select src1,src2,src3,des3,matchType,trackingUrl,mobileDestinationUrl from AD3_{0} where src1 = {1}", accid, src1);


            var db = new SQLite.SQLite();
            try
            {
                db.OpenDB(Const.DB_AGDATA, Const.DB_PASSWORD);
                returnDatatable = db.GetDataTable(string.Format(sql, accid));

            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
            finally
            {
                if (db != null) db.CloseDB(Const.DB_AGDATA, Const.DB_PASSWORD);
            }
            return returnDatatable;
        }
        public DataTable GetSublinkTrackingTable(int accid, long src1)
        {
            DataTable returnDatatable = null;

            string sql = string.Format(@"select src1,src2,sublinkid,sublink1,subdes1,device from ADSUBLINK_{0} where src1 = {1}", accid, src1);

            var db = new SQLite.SQLite();
            try
            {
                db.OpenDB(Const.DB_AGDATA, Const.DB_PASSWORD);
                returnDatatable = db.GetDataTable(string.Format(sql, accid));

            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
            finally
            {
                if (db != null) db.CloseDB(Const.DB_AGDATA, Const.DB_PASSWORD);
            }
            return returnDatatable;
        }
        #endregion


    }
}
