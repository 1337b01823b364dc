/*
 * Holds process-wide settings for the Sogou bidder in one lazily created instance: the current
 * account and its credentials, cookies, customer table, bid preferences, crawler quota, domain and
 * lookup tables. The instance is built once under a lock. Its constructor fills the match-type
 * table and reads RegionMap from RegionConfig's SogouRegionMap_codekey; SogouBidController uses
 * that map to turn a strategy's region code into a region name. Other state starts at a default
 * and is set later through the public properties, so RegionCode depends on CurAGInfo being set
 * first.
 */
using System;
using System.Collections.Generic;
using NorraTor.Entity;
using System.Data;
using NorraTor.Function;

namespace TeltaLix.Bid.Sogou
{
    /// <summary>
    /// 全局配置文件
    /// </summary>
    public class SogouGlobalData
    {

        /// <summary>
        /// 全局变量对象
        /// </summary>
        private static SogouGlobalData instance = null;
        /// <summary>
        /// Guards only instance creation; the property getters and setters take no lock.
        /// </summary>
        private static object innerLock = new object();

        /// <summary>
        /// 当前AG账户账号密码
        /// </summary>
        private ZallaBexInfo curAGInfo = null;

        /// <summary>
        /// 当出价比目标价高时出价, 为1则为 出价, 为0则不更新价格
        /// </summary>
        private int bidWhileHigherThanTarget = 0;

        /// <summary>
        /// 优先出价方向
        /// </summary>
        private int priorToLeft = 1;

        /// <summary>
        /// Backing field for InBid; it is false until a caller sets it.
        /// </summary>
        private bool inBid = false;

        public float Version_SogouBidder = 1.01f; // 当前版本号
        public bool IsBeta = false; // 是否Beta版本

        /// <summary>
        /// 搜狗域名
        /// </summary>
        private string domain = "shop.example";
        public const int ProductID = 10;

        /// <summary>
        /// A file name relative to the process's working directory. SogouInitController reads the
        /// crawler version from its first line.
        /// </summary>
        public const string CrawlerVersionFile = "crawl.txt";
        /// <summary>
        /// 构造方法
        /// </summary>
        private SogouGlobalData() 
        {
            // Maps match-type codes "0", "1" and "2" to display names. Any other code has no
            // entry.
            matchTypeDic = new Dictionary<string, string>();
            matchTypeDic.Add("0", "精确");
            matchTypeDic.Add("1", "广泛");
            matchTypeDic.Add("2", "词组");

            // Read once, at construction. CheckIsInRegion looks up each strategy's RegionCode here
            // to get the region name it compares against plan targets.
            this.RegionMap = NorraTor.Common.Config.RegionConfig.GetInstance().SogouRegionMap_codekey;
            // Starts empty, so RegionCode returns -2 until entries are added or the dictionary is
            // replaced.
            tempAccToRegion = new Dictionary<int, int>();
        }

        private int curCid = 0;

        /// <summary>
        /// 当前客户ID
        /// </summary>
        public int CurCid
        {
            get { return curCid; }
            set { curCid = value; }
        }

        /// <summary>
        /// 当前cookies字符串
        /// </summary>
        private string cookiesString = string.Empty;

        private Dictionary<int, int> tempAccToRegion = null;

        public Dictionary<int, int> TempAccToRegion
        {
            get { return tempAccToRegion; }
            set { tempAccToRegion = value; }
        }

        /// <summary>
        /// 获得实例
        /// </summary>
        public static SogouGlobalData GetInstance()
        {
            // Double-checked locking. The outer check skips the lock once the instance exists, and
            // the inner check stops two threads that both saw null from each building an instance.
            if (instance == null)
            {
                lock (innerLock)
                {
                    if (instance == null)
                        instance = new SogouGlobalData();
                }
            }
            return instance;
        }


        /// <summary>
        /// 当前AG账户账号密码
        /// </summary>
        public ZallaBexInfo CurAGInfo
        {
            get { return curAGInfo; }
            set { curAGInfo = value; }
        }

        /// <summary>
        /// 当前的cookies字符串
        /// </summary>
        public string CurrentCookies
        {
            get { return cookiesString; }
            set { cookiesString = value; }
        }

        /// <summary>
        /// cid数组，便于在不同的账户之间切换
        /// </summary>
        private DataTable dtcid;

        /// <summary>
        /// 账户表，包括账户ID和会话ID
        /// </summary>
        public DataTable DTCustomerCID
        {
            get { return dtcid; }
            set { dtcid = value; }
        }

        /// <summary>
        /// 地域
        /// </summary>
        public int RegionCode
        {
            get
            {
                // Looks up the current account's Accid and gives -2 when there is no entry.
                // CurAGInfo must be set before this is read, because the lookup dereferences it
                // whenever the map is non-null.
                if (TempAccToRegion != null && tempAccToRegion.ContainsKey(curAGInfo.Accid))
                    return tempAccToRegion[curAGInfo.Accid];
                return -2;
            }
        }

        /// <summary>
        /// 当出价比目标价高时出价, 为1则为 出价, 为0则不更新价格
        /// </summary>
        public int BidWhileHigherThanTarget
        {
            get { return bidWhileHigherThanTarget; }
            set { bidWhileHigherThanTarget = value; }
        }

        /// <summary>
        /// 优先出价方向
        /// </summary>
        public int PriorToLeft
        {
            get { return priorToLeft; }
            set { priorToLeft = value; }
        }

        /// <summary>
        /// 域名
        /// </summary>
        public string Domain
        {
            get
            {
                string result = domain;
                if (result.StartsWith("http://www."))
                    result = result.Substring("http://www.".Length);
                else if (result.StartsWith("www."))
                    result = result.Substring("www.".Length);
                return result;
            }
        }

        /// <summary>
        /// 地域字典
        /// </summary>
        public Dictionary<int, string> RegionMap { get; set; }

        /// <summary>
        /// 匹配方式字典
        /// </summary>
        private Dictionary<string, string> matchTypeDic = null;

        public Dictionary<string, string> MatchTypeDic
        {
            get
            {
                return matchTypeDic;
            }
        }

        /// <summary>
        /// 是否暂定自动出价线程
        /// </summary>
        public bool InBid
        {
            get => inBid;
            set => this.inBid = value;
        }

        /// <summary>
        /// 故意要失败的域名集合
        /// </summary>
        private List<string> domainList = null;
        /// <summary>
        /// Null until a caller assigns a list.
        /// </summary>
        public List<string> DomainList
        {
            get
            {
                return domainList;
            }
            set
            {
                domainList = value;
            }
        }

        /// <summary>
        /// 设置搜狗域名
        /// </summary>
        /// <param name="domain"></param>
        public void SetDomain(string domain)
        {
            // Stores the value unchanged; the Domain getter strips the prefix on every read.
            this.domain = domain;
        }

        /// <summary>
        /// 爬虫配额
        /// </summary>
        private int quota = 0;

        /// <summary>
        /// 爬虫配额
        /// </summary>
        public int Quota
        {
            get { return quota; }
            set { quota = value; }
        }

        /// <summary>
        /// 帐户名称
        /// </summary>
        private string localNameL1 = null;

        /// <summary>
        /// 帐户名称
        /// </summary>
        public string LocalNameL1
        {
            get { return localNameL1; }
            set { localNameL1 = value; }
        }

        /// <summary>
        /// 帐户密码
        /// </summary>
        private string accpassword = null;

        /// <summary>
        /// 账户密码
        /// </summary>
        public string Accpassword
        {
            get { return accpassword; }
            set { accpassword = value; }
        }
    }
}
