/*
 * Holds the latest rank of one keyword on one device, optionally with the path of a stored file.
 * It can be filled through the parameterless constructor and setters, or in one call through the
 * five- or six-argument constructor. The IsSrcNSpecified flags are independent of the ids: neither
 * the constructors nor the Src setters touch them, so they change only when assigned directly.
 * Nothing validates the rank text, the device code or the path.
 */
namespace AGBaseEntity.agbiddingrankdata {
    /// <summary>
    /// 关键词最新排名实体
    /// </summary>
    public class LatestRankInfo {
        private long src1;
        private long src2;
        private long src3;
        /// <summary>
        /// rank is a string, so the value is kept as given text and no ordering is implied.
        /// </summary>
        private string rank;
        private int device;

        /// <summary>
        /// The three flags start false and stay false after either constructor. For example, new
        /// LatestRankInfo(1, 2, 3, "5", 0) has Src1 = 1 but IsSrc1Specified false.
        /// </summary>
        private bool isSrc1Specified = false;
        private bool isSrc2Specified = false;
        private bool isSrc3Specified = false;
        /// <summary>
        /// htmlPath is explicitly null; only the six-argument constructor or the HtmlPath setter
        /// gives it a value.
        /// </summary>
        private string htmlPath = null;

        /// <summary>
        /// 构造函数
        /// </summary>
        public LatestRankInfo() {

        }
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="src1"></param>
        /// <param name="src2"></param>
        /// <param name="src3"></param>
        /// <param name="rank"></param>
        /// <param name="device"></param>
        public LatestRankInfo(long src1, long src2, long src3, string rank, int device) {
            // The five-argument form leaves htmlPath null.
            this.src1 = src1;
            this.src2 = src2;
            this.src3 = src3;
            this.rank = rank;
            this.device = device;
        }
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="src1"></param>
        /// <param name="src2"></param>
        /// <param name="src3"></param>
        /// <param name="rank"></param>
        /// <param name="device"></param>
        /// <param name="htmlPath"></param>
        public LatestRankInfo(long src1, long src2, long src3, string rank, int device,string htmlPath) {
            // Same assignments as the five-argument form, plus htmlPath, which may itself be null.
            this.src1 = src1;
            this.src2 = src2;
            this.src3 = src3;
            this.rank = rank;
            this.device = device;
            this.htmlPath = htmlPath;
        }
        /// <summary>
        /// 是否有设置Src1
        /// </summary>
        public bool IsSrc1Specified {
            get { return isSrc1Specified; }
            set { this.isSrc1Specified = value; }
        }
        /// <summary>
        /// 是否有设置Src2
        /// </summary>
        public bool IsSrc2Specified {
            get { return isSrc2Specified; }
            set { this.isSrc2Specified = value; }
        }
        /// <summary>
        /// 是否有设置Src3
        /// </summary>
        public bool IsSrc3Specified {
            get { return isSrc3Specified; }
            set { this.isSrc3Specified = value; }
        }
        /// <summary>
        /// 推广计划Id（相当于竞价参数中的srcid）
        /// </summary>
        public long Src1 {
            get { return src1; }
            // Assigning Src1 here does not raise IsSrc1Specified, unlike the Src setters of the
            // value/flag classes.
            set { this.src1 = value; }
        }
        /// <summary>
        /// 推广组Id（相当于竞价参数中的srcid）
        /// </summary>
        public long Src2 {
            get { return src2; }
            set { this.src2 = value; }
        }
        /// <summary>
        /// 关键词Id（相当于竞价参数中的srcid）
        /// </summary>
        public long Src3 {
            get { return src3; }
            set { this.src3 = value; }
        }
        /// <summary>
        /// 最新下排名
        /// </summary>
        public string Rank {
            get { return rank; }
            set { this.rank = value; }
        }
        /// <summary>
        /// 推广终端：0计算机设备，1移动设备
        /// </summary>
        public int Device {
            get { return device; }
            set { this.device = value; }
        }
        /// <summary>
        /// 存储文件地址
        /// </summary>
        public string HtmlPath {
            get { return htmlPath; }
            set { this.htmlPath = value; }
        }
    }
}
