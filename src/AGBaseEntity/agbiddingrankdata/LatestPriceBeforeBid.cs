/*
 * Stores one price with the account and three ids it belongs to, through plain properties with no
 * checks. All five values start at 0 and nothing records whether they were assigned, so a price of
 * 0 and a price never set read the same.
 */
namespace AGBaseEntity.agbiddingrankdata {
    /// <summary>
    /// 竞价前关键词匹配方式价格
    /// </summary>
    public class LatestPriceBeforeBid {
        /// <summary>
        /// These initializers repeat the values C# would assign by default.
        /// </summary>
        private int accid = 0;
        private long src1 = 0;
        private long src2 = 0;
        private long src3 = 0;
        private double price = 0;

        /// <summary>
        /// 管理账户，管理账户id，客户ID
        /// </summary>
        public int Accid {
            get { return accid; }
            set { this.accid = value; }
        }
        /// <summary>
        /// 推广计划id
        /// </summary>
        public long Src1 {
            get { return src1; }
            set { this.src1 = value; }
        }
        /// <summary>
        /// 推广单元Id
        /// </summary>
        public long Src2 {
            get { return src2; }
            set { this.src2 = value; }
        }
        /// <summary>
        /// 推广关键词id
        /// </summary>
        public long Src3 {
            get { return src3; }
            set { this.src3 = value; }
        }
        /// <summary>
        /// 关键词匹配方式的价格
        /// </summary>
        public double Price {
            get { return price; }
            set { this.price = value; }
        }
        

    }
}
