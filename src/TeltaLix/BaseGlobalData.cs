/*
 * Process-wide shared state reached through GetInstance, which creates one BaseGlobalData lazily
 * under a lock, checking both before and after locking. It holds host and URL settings, fixed
 * table names, level and operation codes, the account list and current account, the current tree
 * node and tab, and lookup tables used during import. Assigning CurrentAccountInfo drives the
 * search-engine switch: when the engine ID differs from the previous account's, InitSEInfo
 * replaces the settings helper and the IInfo service that CurrentSEInfo and InfoService then
 * return.
 */
using System;
using System.Collections.Generic;
using CALNOLIO;
using DevExpress.XtraTreeList.Nodes;
using System.Windows.Forms;
using NorraTor.Entity;
using NorraTor.Function;
using System.Data;
using TeltaLix.Interface;
using NorraTor.Common;

namespace TeltaLix
{
    /// <summary>
    /// 程序基础控制器
    /// 单态模式
    /// </summary>
    public class BaseGlobalData
    {
        #region 变量
        protected static BaseGlobalData _instance = null;

        /// <summary>
        /// Static, so every instance shares it. AGUIConfig compares it to agsmb, and any other
        /// value, including the empty default, selects the 360 name config.
        /// </summary>
        public static string Prod = "";

        public long CurLowestID;

        #endregion
        #region 构造
        public BaseGlobalData()
        {


        }


        public string CKEY
        {
            get { return ckey; }
            set { ckey = value; }
        }

        public string HOST = string.Empty; 
        public bool IsTestHost = false;

       public readonly string StrategySettingDB = "BidStrategySettings";
       public readonly string LocalBidResultHistoryDB = "LocalBidResultHistory";
       public readonly string ExecuteTimeInfoDB = "ExecuteTimeInfo";
       public readonly string LocalBidProcessInfo = "LocalBidProcessInfo";
       public readonly string TimingBidTaskTable = "TimingBidTask";
       public readonly string TimingBidTaskStatusRecordTable = "TimingBidTaskStatusRecord";
       public readonly string LatestRankDB = "LATEST_RANK";


        /// <summary>
        /// When the config key is absent, AppSettings returns null and the ?? falls back to a
        /// built-in default; TestUrl and HostUrl share the same default.
        /// </summary>
        public readonly string TestUrl = System.Configuration.ConfigurationManager.AppSettings["TestUrl"] ?? "http://127.0.0.1:18090/View/LoginToPage.aspx";
        public readonly string HostUrl = System.Configuration.ConfigurationManager.AppSettings["HostUrl"] ?? "http://127.0.0.1:18090/View/LoginToPage.aspx";

        /// <summary>
        /// Level codes run from 1 for plan to 7 for image. They are readonly instance fields, not
        /// constants, so reading them needs an instance.
        /// </summary>
        public readonly int Level_Plan = 1;
        public readonly int Level_Group = 2;
        public readonly int Level_Keyword = 3;
        public readonly int Level_Idea = 4;
        public readonly int Level_Sublink = 5;
        public readonly int Level_Phone = 6;
        public readonly int Level_Image = 7;

        /// <summary>
        /// Operation codes 1 to 4 for add, modify, delete and reject.
        /// </summary>
        public readonly int OpType_Add = 1;
        public readonly int OpType_Modify = 2;
        public readonly int OpType_Del = 3;
        public readonly int OpType_Reject = 4;

        public readonly int LongRunningSQLCount = 100;
        public float Version_BaiduEditor = 2.99f;
        public float Version_360Editor = 2.1f;
        public bool IsBeta = false;

        #endregion
        /// <summary>
        /// 单态模式静态构造函数
        /// </summary>
        public static BaseGlobalData GetInstance()
        {
            // The unlocked check skips the lock once the instance exists. The second check inside
            // the lock stops two threads that both saw null from each creating an instance.
            if (_instance == null)
            {
                lock (_lock)
                {
                    if (_instance == null)
                    {
                        _instance = new BaseGlobalData();

                    }

                }

            }


            return _instance;
        }

        public TeltaLix.Interface.IInfo InfoService
        {
            get { return infoService; }
        }




        /// <summary>
        /// 当前账户的AccountInfo
        /// 添加账户时需要设置
        /// </summary>
        public ZallaBexInfo CurrentAccountInfo
        {
            get { return curAccountInfo; }
            // The engine comparison needs the old account, so it must run before the assignment
            // below. For example, moving between two accounts with SE 1 skips reinitialisation,
            // while moving to SE 2 triggers it, as does the first assignment. A null value throws
            // at value.SE and leaves the current account unchanged.
            set
            {
                //初始化该账户对应搜索引擎的基础信息
                if (curAccountInfo == null || curAccountInfo.SE != value.SE)
                {
                    InitSEInfo(value.SE);
                    CLLog.Error(string.Format("媒体切换到SE： {0}", value.SE));
                }

                curAccountInfo = value;
            }
        }


        /// <summary>
        /// 搜索引擎UI文字
        /// </summary>
        public AGConfig AGUIConfig
        {
            get
            {
                if (Prod == "agsmb")
                    return AGResource.Instance().GetSmbNameConfig();
                else
                    return AGResource.Instance().Get360NameConfig();
            }
        }


        /// <summary>
        /// 账户列表
        /// </summary>
        public List<ZallaBexInfo> AccountList
        {
            get { return accountlist; }
            set { accountlist = value; }
        }

        /// <summary>
        /// 当前选中节点们eg:treelist账户节点，计划节点
        /// 公共部件，切换账户后，需要设置该属性（否则为上一个账户对应的节点）
        /// </summary>
        public TreeListNode CurTreeListNode
        {
            get { return curTreeListNoe; }
            set { curTreeListNoe = value; }
        }



        /// <summary>一个明细表，导入时能非常快速的取到明细对应的id</summary>
        public DataTable SublinkTable { get { return _sublinkTable; } set { _sublinkTable = value; } }
        /// <summary>一个明细表，导入时能非常快速的取到明细对应的id</summary>
        public DataTable PhoneTable
        {
            // This and the other lookup tables here are plain get/set slots. Nothing in this class
            // loads or clears them, so each stays null until assigned and keeps its value across
            // account switches.
            get { return _phoneTable; }
            set { _phoneTable = value; }
        }
        /// <summary>一个明细表，导入时能非常快速的取到明细对应的id</summary>
        public DataTable ImageTable
        {
            get { return _imageTable; }
            set { _imageTable = value; }
        }
        /// <summary>一张关键词表，方便创意导入时取到关键词对应id</summary>
        public DataTable KeywordTable
        {
            get { return _keywordTable; }
            set { _keywordTable = value; }
        }
        /// <summary>一张创意表，方便创意导入时取到关键词对应id</summary>
        public DataTable CreativeTable
        {
            get { return _creativeTable; }
            set { _creativeTable = value; }
        }
        /// <summary>一张单元表</summary>
        public DataTable UnitTable
        {
            get { return _unitTable; }
            set { _unitTable = value; }
        }

        /// <summary>一张计划表</summary>
        public DataTable PlanTable
        {
            get { return _planTable; }
            set { _planTable = value; }
        }

       

 
        #region 变量公有
        protected IInfo infoService = null;
        ZallaBexInfo curAccountInfo = null;
        TreeListNode curTreeListNoe = null;
        /// <summary>当前Tab的类型，影响下方的td的数据列</summary>
        public TabType CurrentTab = TabType.Keyword;

        /// <summary>明细表，防止导入错误</summary>
        DataTable _sublinkTable = null;
        /// <summary>手机表，防止导入错误</summary>
        DataTable _phoneTable = null;
        /// <summary>图片表，防止导入错误</summary>
        DataTable _imageTable = null;
        /// <summary>关键词表，防止导入错误</summary>
        DataTable _keywordTable = null;
        /// <summary>创意表，防止导入错误</summary>
        DataTable _creativeTable = null;
        /// <summary>单元表，防止导入错误</summary>
        DataTable _unitTable = null;
        /// <summary>计划表，防止导入错误</summary>
        DataTable _planTable = null;
      
    
        string ckey = null;

        List<ZallaBexInfo> accountlist = null;

        static object _lock = new object();

        //媒体切换相关
        AppSettingsHelper currentSEinfo = null;
        public AppSettingsHelper CurrentSEInfo
        {
            get { return currentSEinfo; }
        }

        /// <summary>根据媒体ID不同，切换公共属性和服务</summary>
        TeltaLix.Interface.IInfo InitSEInfo(int mediaId)
        {
            try
            {

                // Both lookups are keyed by the media ID. If the first throws, neither field
                // changes; if the second throws, the settings helper is already replaced while
                // infoService keeps the previous engine's service.
                currentSEinfo = AppCommonSettingsHelper.GetInstance().GetAppSettingsHelper(mediaId);
                infoService = AppCommonSettingsHelper.GetInstance().GetInfoService(mediaId);





            }
            catch (Exception e)
            {
                // Errors are logged and swallowed, so the CurrentAccountInfo setter still switches
                // the account.
                CLLog.Error(string.Format("执行InitSEInfo时出现错误，MediaId = {0}，错误原因为：{1}", mediaId, e));
            }
            // Returns the current service, which after a failure may be the old one or null; the
            // setter ignores this value.
            return infoService;
        }

        //账户下载异常信息（key: 账户名, value: 异常信息）
        Dictionary<string, string> _accErrorDic;
        //竞价进行中标志
        bool _inBid;

        /// <summary>
        /// Plain pass-through properties; AccErrorDic stays null until a dictionary is assigned.
        /// </summary>
        public Dictionary<string, string> AccErrorDic { get => _accErrorDic; set => _accErrorDic = value; }
        public bool InBid { get => _inBid; set => _inBid = value; }
        #endregion

    }
}
