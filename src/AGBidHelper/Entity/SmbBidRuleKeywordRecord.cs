/*
 * Carries the state of one keyword during automatic bidding: its current, previous, original and
 * latest crawled page records, bid counters, report text and quality scores. Stored bids act as PC
 * prices, and the mobile properties are derived from them by multiplying by the account's Ratio,
 * so both views stay tied to one stored value. Step lengths for fast and slow price raises are
 * computed on each read from the bid strategy's MaxBid, OriginalBid and FirstPageBid.
 * SetPriceAndRecord and SetCurrenPageRecord move the current values into the Pre fields before
 * storing new ones.
 */
using System;
using AGBaseEntity.Entity;
using System.Data;
using AGBidHelper.Utils;
using NorraTor.Function;

namespace AGBidHelper.Entity
{
    /// <summary>
    /// 中小企业版客户端自动出价的关键词对象
    /// </summary>
    public class SmbBidRuleKeywordRecord : BidKeywordRecord
    {
        /// <summary>
        /// Neither SetPriceAndRecord nor SetCurrenPageRecord changes this field; they only shift
        /// CurrentPageRecord into PrePageRecord.
        /// </summary>
        public SmbPageRecord originalPageRecord = null;
        /// <summary>
        /// 标记抓取到的排名信息
        /// </summary>
        public SmbPageRecord lastPageRecord = null;
        //标记当前排名信息
        public SmbPageRecord CurrentPageRecord = null;
        //标记上一次排名信息（方便废标后的恢复）
        public SmbPageRecord PrePageRecord = null;
        /// <summary>
        /// 标记首页第一名的价格：FP
        /// </summary>
        public double FirstPageBid = 0;//标记首页第一名的价格：FP
        /// <summary>
        /// 标记上一次出价的价格：Pre
        /// </summary>
        public double PreBid = 0; //上一次出价的价格
        /// <summary>
        /// 标记采集页面时的服务器时间
        /// </summary>
        public long FetchPagesTime = 0;
      
        /// <summary>
        /// 标记页面处理后的table对象
        /// </summary>
        public DataTable ProcessTable = null;
        /// <summary>
        /// 标记当日青训出价次数
        /// </summary>
        public int BidCnt = 0;
        /// <summary>
        /// 标记当日青训出价总次数
        /// </summary>
        public int AllBidCnt = 0;

        /// <summary>
        /// 是否是当轮最后一次采集。
        /// </summary>
        public bool IsLastFetch = false;
        /// <summary>
        /// 标记pc搜索结果的服务质量
        /// </summary>
        public int QualityOfPC = 0;
        /// <summary>
        /// 标记移动搜索结果的服务质量
        /// </summary>
        public int QualityOfMobile = 0;
        /// <summary>
        /// 关键词追击结果的rang信息保留
        /// </summary>
        public int CrawlCnt = 0;
        /// <summary>
        /// 关键词毕竟快车信息
        /// </summary>
        public string Express
        {
            get { return express; }
            set { express = value; }
        }
        private string express = null;
        /// <summary>
        /// 报告中错误信息
        /// </summary>
        public string ErrMsg1
        {
            get { return errMsg1; }
            set { errMsg1 = value; }
        }
        private string errMsg1 = null;

        public string Showonlinestatus
        {
            get { return showonlinestatus; }
            set { showonlinestatus = value; }
        }
        private string showonlinestatus = null;

        /// <summary>
        /// 百度 不显示原因 去掉
        /// </summary>
        public string Showofflinereason
        {
            get { return showofflinereason; }
            set { showofflinereason = value; }
        }
        private string showofflinereason = null;

        /// <summary>
        /// 是否调用了百度的监控数据
        /// </summary>
        public bool CalledBaiduCloud
        {
            get { return calledBaiduCloud; }
            set { calledBaiduCloud = value; }
        }
        private bool calledBaiduCloud = false;
        /// <summary>
        /// 返回编辑定位持有的版本信息
        /// </summary>
        public int DeviceType
        {
            get
            {
                // Asks the SchemeUtil singleton about SchemeId on every read and returns 1 when it
                // reports a PC scheme, otherwise 2.
                return SchemeUtil.GetInstance().IsPcDevice(SchemeId) ? 1 : 2;
            }
        }


        /// <summary>
        /// 关键词所属计划ID
        /// </summary>
        private int schemeid = 0;
        /// <summary>
        /// 关键词所属计划ID
        /// </summary>
        public int SchemeId
        {
            set { schemeid = value; }
            get { return schemeid; }
        }
        /// <summary>
        /// 标记当前账户的移动折扣系数
        /// </summary>
        private double ratio = 0;
        /// <summary>
        /// 标记当前账户的移动折扣系数
        /// </summary>
        public double Ratio
        {
            set { ratio = value; }
            get { return ratio; }
        }

        /// <summary>
        /// 返回该关键词的当前移动出价
        /// 当前出价价格 x 折扣系数
        /// </summary>
        public double CurrentBid_Mobile
        {
            // For example, CurrentBid 1.25 with Ratio 0.8 reads as 1.0. Setting 1.0 divides by
            // Ratio and stores 1.25, so the setter depends on Ratio already being set to a nonzero
            // factor.
            get { return Math.Round((CurrentBid * Ratio), 2, MidpointRounding.AwayFromZero); }
            set { CurrentBid = Math.Round(value / Ratio, 2, MidpointRounding.AwayFromZero); }
        }
        /// <summary>
        /// 返回该关键词的前一次移动出价
        /// 工作日志出价 x 折扣系数
        /// </summary>
        public double PreBid_Mobile
        {
            get { return Math.Round((PreBid * Ratio), 2, MidpointRounding.AwayFromZero); }
            set { PreBid = Math.Round(value / Ratio, 2, MidpointRounding.AwayFromZero); }
        }
        /// <summary>
        /// 返回该关键词的初始移动出价
        /// 初始出价 x 折扣系数
        /// </summary>
        public double OriginalBid_Mobile
        {
            get { return Math.Round((OriginalBid * Ratio), 2, MidpointRounding.AwayFromZero); }
            set { OriginalBid = Math.Round(value / Ratio, 2, MidpointRounding.AwayFromZero); }
        }

        /// <summary>
        /// 快速出价步长
        /// 快速出价涨幅：当前有定位的关键词找不到，需要快速定位匹配的定位范围，有PC快速上升涨幅和无线快速上升涨幅
        ///快速出价上升涨幅：
        ///快速涨幅=（账户出价上限-账户初始出价）/2；
        ///快速涨幅取值范围：>=0.1；
        ///快速涨幅取值保留规则：保留2位小数并四舍五入；
        /// </summary>
        public double FastStepLength
        {
            get
            {
                // Moves MaxBid into PC terms: it is used as-is for a PC scheme and divided by
                // Ratio otherwise. Math.Round without a mode rounds midpoints to even here, unlike
                // the away-from-zero rounding used for the result.
                double maxBid = SchemeUtil.GetInstance().IsPcDevice(SchemeId) ? Math.Round(BidStragegy.MaxBid, 2) : Math.Round((BidStragegy.MaxBid / Ratio), 2);
                // For example, MaxBid 5 and OriginalBid 1 give (5 - 1) / 2 = 2. MaxBid 1.1 and
                // OriginalBid 1 give 0.05, which the next line raises to 0.1.
                double length = (maxBid - OriginalBid) / 2;
                if (length < 0.1) { length = 0.1; }
                return Math.Round(length, 2, MidpointRounding.AwayFromZero);
            }
        }
        /// <summary>
        /// 缓慢出价步长
        ///缓出涨幅：有定位的关键词要从样式一移动到样式二，需要缓慢靠近，有PC缓慢上升涨幅和无线端缓慢上升涨幅：
        ///缓出涨幅=0.1*账户初始出价；
        ///缓出涨幅取值范围：>=0.1；
        ///缓出涨幅取值保留规则：保留2位小数并四舍五入；
        ///
        ///特色出价策略特殊区域要兼容过来，s200代码 agbid.SmbBidRuleKeywordRecord#SlowStepLength
        /// </summary>
        public double SlowStepLength
        {
            get {
                double slowStepLen = 0.0;
                if (BidStragegy is OptimizePriceStrategy)
                {
                    // For example, OriginalBid 0.5 gives 0.05, which the floor at the end of this
                    // getter raises to 0.1.
                    slowStepLen = OriginalBid * 0.1;
                }
                else if (BidStragegy is PosSpecStrategy)
                {
                    //特色策略中，缓出步长为0.05溢价，应该改为0.2元[svn_21050]
                    if (BidStragegy.SpecificType == SpecificStrategyType.FirstPage3 || BidStragegy.SpecificType == SpecificStrategyType.FirstPage1) {
                        var maxBid = BidStragegy.MaxBid;
                        // When FirstPageBid is known, the step is 20% of the gap between MaxBid
                        // and it; otherwise OriginalBid is used. For example, MaxBid 5 and
                        // FirstPageBid 2 give 0.6, while MaxBid 3 and FirstPageBid 2 give exactly
                        // 0.2. Unlike FastStepLength, MaxBid is not divided by Ratio here.
                        if (FirstPageBid != 0)
                        {
                            var fsl = (maxBid - FirstPageBid) * 0.2;
                            slowStepLen = fsl > 0.2 ? fsl : 0.2;
                        }
                        else {
                            var fsl = (maxBid - OriginalBid) * 0.2;
                            slowStepLen = fsl > 0.2 ? fsl : 0.2;
                        }
                    }
                    else if (BidStragegy.SpecificType == SpecificStrategyType.FirstPage5) {
                        // Uses 5% of the gap between MaxBid and OriginalBid. For example, 10 and 2
                        // give 0.4, and any result under 0.2 is raised to 0.2.
                        slowStepLen = (BidStragegy.MaxBid - OriginalBid) * 0.05;
                        if (slowStepLen < 0.2) { slowStepLen = 0.2; }
                    }
                    else
                    {
                        // Any other specific type uses 20% of OriginalBid and has no 0.2 floor, so
                        // only the 0.1 floor below applies.
                        slowStepLen = OriginalBid * 0.2;
                    }
                }
                else {
                    slowStepLen = OriginalBid * 0.2;
                }

                if (slowStepLen < 0.1) { slowStepLen = 0.1; }// 调低当天初始出价过低，导致缓出限制过低，关键词出现在第二页的情况，原有计算公式没有考虑到
                // Rounds midpoints away from zero to 2 decimals, so 0.125 becomes 0.13.
                return Math.Round(slowStepLen, 2, MidpointRounding.AwayFromZero);
            }
        }
        /// <summary>
        /// 返回该关键词的出价上限
        /// 移动出价上限 = 出价上限/折扣系数 
        /// </summary>
        public double MaxPriceInPC
        {
            get {
                double maxBid = 0.0;
                try
                {
                    // Uses the same PC conversion as FastStepLength, but rounds midpoints away
                    // from zero. If the call throws, the error is logged and 0.0 is returned.
                    maxBid = SchemeUtil.GetInstance().IsPcDevice(SchemeId) ? Math.Round(BidStragegy.MaxBid, 2, MidpointRounding.AwayFromZero) : Math.Round(BidStragegy.MaxBid / Ratio, 2, MidpointRounding.AwayFromZero);
                }
                catch (Exception e) {
                    CLLog.Error(e.Message, e);
                }
                return maxBid;
            }
        }
        /// <summary>
        /// 设定关键词价格并保存该关键词的页面记录
        /// </summary>
        /// <param name="price"></param>
        /// <param name="pr"></param>
        public void SetPriceAndRecord(double price, SmbPageRecord pr)
        {
            // The Pre fields have to be filled before the current ones are overwritten; doing it
            // the other way round would copy the new price and record into Pre and lose the
            // previous round.
            PreBid = CurrentBid;//保存上一轮出价
            PrePageRecord = CurrentPageRecord;//保存上一轮排名信息
            CurrentBid = price;
            CurrentPageRecord = pr;
        }
        /// <summary>
        /// 设定关键词的页面记录
        /// </summary>
        /// <param name="pr"></param>
        public void SetCurrenPageRecord(SmbPageRecord pr)
        {
            // Shifts only the page record; CurrentBid and PreBid stay unchanged.
            PrePageRecord = CurrentPageRecord;
            CurrentPageRecord = pr;
        }
    }
}
