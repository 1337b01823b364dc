/*
 * Holds each media's default campaign settings as public static fields and selects among them by
 * media ID. Every getter maps ID 10 to the _360 field, ID 3 to the _sogou field, and any other ID,
 * unknown or negative included, to the _baidu field. The fields are mutable statics, so an
 * assignment anywhere in the process changes what all later getter calls return.
 */
namespace NorraTor.Common.Config
{
    public class DefaultSettings
    {
        #region 公用
        //百度全网默认设置
        public static bool planPause_baidu = true;//计划暂停(默认开启)
        public static double planBudget_baidu = 50.00;//计划预算
        public static int bidPrefer = 1;//切换创意推广目标 0：创意推广目标 1：默认（全网推广目标）
        public static double untiMaxPrice_baidu = 0.1;//单元出价
        public static double PriceRatio_baidu = 1;//价格系
        //360默认设置
        public static bool planPause_360 = true;//计划暂停(默认开启)
        public static double planBudget_360 = 30.00;//计划预算
        public static double PriceRatio_360 = 100;//价格比
        public static double unitMaxPrice_360 = 0.30;//单元出价
        //搜狗默认设计
        public static bool planPause_sogou = true;//计划暂停(默认开启)
        public static double planBudget_sogou = 50.00;//计划预算
        public static double PriceRatio_sogou = 0.1;//价格比
        public static double unitMaxPrice_sogou = 1.0;//单元出价
        //根据媒体ID获取媒体默认计划预算设置
        public static double GetDefaultPlanBudget(int mediaId)
        {
            switch (mediaId)
            {
                case 10:
                    {
                        return planBudget_360;
                    }
                case 3:
                    {
                        return planBudget_sogou;
                    }
                // An unrecognised ID does not fail, e.g. GetDefaultPlanBudget(7) returns 50.00
                // from planBudget_baidu.
                default:
                    {
                        return planBudget_baidu;
                    }
            }
        }
        //根据媒体ID获取媒体默认最高价格设置
        public static double GetDefaultMaxPrice(int mediaId)
        {
            switch (mediaId)
            {
                case 10:
                    {
                        return unitMaxPrice_360;
                    }
                case 3:
                    {
                         return unitMaxPrice_sogou;
                    }
                default:
                    {
                        // Any ID other than 10 or 3, e.g. 99, gets 0.1 here.
                        return untiMaxPrice_baidu;
                    }
            }
        }
        //根据媒体ID获取默认价格系数设置
        public static double GetDefaultRatio(int mediaId)
        {
            // Written as if/else but uses the same mapping as the switches: GetDefaultRatio(10)
            // returns 100, GetDefaultRatio(3) returns 0.1, and GetDefaultRatio(0) returns 1.
            if (mediaId == 10)
                return PriceRatio_360;
            else if (mediaId == 3)
                return PriceRatio_sogou;
            else
                return PriceRatio_baidu;
        }
        //根据媒体ID获取默认计划暂停设置
        public static bool GetDefaultPause(int mediaId)
        {
            switch (mediaId)
            {
                case 10:
                    {
                        return planPause_360;
                    }
                case 3:
                    {
                        return planPause_sogou;
                    }
                default:
                    {
                        // All three pause fields start true, so this returns true for every ID
                        // unless one of them has been reassigned.
                        return planPause_baidu;
                    }
            }
        }
        #endregion
    }
}
