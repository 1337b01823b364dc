/*
 * Mutable result of one bid attempt, filled in through settable properties and read back by
 * callers. Every flag starts false, both counters start at zero and Arg starts null, so an
 * untouched instance reports an unsuccessful attempt that needs no retry.
 */
using System;

namespace AGBaseEntity.Entity
{
    public class BidResult
    {
        private bool isBidSuccess = false;
        private bool isNeedRetry = false;
        /// <summary>
        /// Untyped payload whose content is chosen by whoever fills in the result, so readers must
        /// cast it to the expected type.
        /// </summary>
        private Object arg = null;
        private int bidCnt = 0;
        private bool breakAll = false;
        private int crawlCnt = 0; //爬次数,不管是否采集成功
        private bool calledBaiduCloud = false; //是否调用百度云计算了

        public BidResult()
        {
        }

        public bool IsBidSuccess
        {
            get { return isBidSuccess; }
            set { isBidSuccess = value; }
        }

        public bool IsNeedRetry
        {
            get { return isNeedRetry; }
            set { isNeedRetry = value; }
        }

        public Object Arg
        {
            get { return arg; }
            set { arg = value; }
        }
        public int BidCnt
        {
            get { return bidCnt; }
            set { bidCnt = value; }
        }
        public bool BreakAll
        {
            get { return breakAll; }
            set { breakAll = value; }
        }
        public int CrawlCnt
        {
            get { return crawlCnt; }
            set { crawlCnt = value; }
        }
        public bool CalledBaiduCloud
        {
            get { return calledBaiduCloud; }
            set { calledBaiduCloud = value; }
        }
    }
}
