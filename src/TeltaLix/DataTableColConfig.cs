/*
 * Holds the string constants used as DataTable column names, grouped by region into plan, keyword,
 * creative, sublink, image, phone, online status, task and analysis fields. Referring to a
 * constant instead of retyping the string keeps every user of a column on the same name.
 */
namespace TeltaLix
{
    public class DataTableColConfig
    {
        /// <summary>
        /// With a private constructor and no instance members, the class is used only through its
        /// constants. Because these are const fields, their values are compiled into any code that
        /// references them, so changing a value requires rebuilding that code too.
        /// </summary>
        private DataTableColConfig()
        {
        }

        #region   计划
        /// <summary>
        /// Src1/Des1 here, Src2/Des2 later in this region and Src3/Des3 in the keyword region are
        /// numbered column names whose values are their lower-case names.
        /// </summary>
        public const string Src1 = "src1";
        public const string Des1 = "des1";
        public const string Budget = "budget";
        public const string Pause = "pause";

        /// <summary>
        /// Each negative word list column has a companion count column, and the exact variants
        /// follow the same pairing.
        /// </summary>
        public const string NegativeWords = "negativeWords";                    //否定关键词
        public const string NegativeWordsCount = "negativeWordsCount";          //否定关键词个数
        public const string ExactNegativeWords = "exactNegativeWords";          //精确否定关键词
        public const string ExactNegativeWordsCount = "exactNegativeWordsCount";//精确否定关键词个数

        public const string ExcludeIp = "excludeIp";

        public const string RegionTarget = "regionTarget";                      //地域设置

        #region 分时折扣
        public const string Schedule = "schedule";                              //分时折扣
        #endregion

        #region 预算下线
        public const string BudgetOffLineTime = "budgetOffLineTime";            //预算下线时间
        #endregion

        #region 投放日期
        public const string BeginTime = "beginTime";                            //投放开始时间
        public const string EndTime = "endTime";                                //投放结束时间
        #endregion

        public const string Device = "device";
        public const string MobileStatus = "mobileStatus";                      //移动状态

        #region 溢价比例
        public const string PriceRatio = "priceRatio";                          //出价溢价比
        public const string UnitPriceRatio = "unitPriceRatio";                  //单元出价溢价比
        #endregion

        public const string ShowProb = "showProb";                              //展现优化
        public const string ExtendAdType = "extendAdType";                      //推广类型

        #region 客户意向等级(打分)
        public const string SearchIntention = "searchIntention";                //搜索意向量级
        #endregion

        public const string Src2 = "src2";
        public const string Des2 = "des2";
        public const string MaxPrice = "maxPrice";

        #endregion



        #region  关键词

        public const string Src3 = "src3";
        public const string Des3 = "des3";
        public const string MatchType = "matchType";
        public const string Price = "price";
        public const string Url = "url";
        public const string TrackingUrl = "trackingUrl";

        public const string MobileURL = "mobileURL";
        public const string MobileDestinationUrl = "mobileDestinationUrl";

        public const string Quality = "quality";
        public const string Mobilequality = "mobilequality";

        public const string Status = "status";
        /// <summary>
        /// A value's casing does not always match its constant's name. PCReason maps to "pcreason"
        /// and MobileURL to "mobileURL", which is another reason to use the constant rather than a
        /// typed string.
        /// </summary>
        public const string PCReason = "pcreason";
        public const string MobileReason = "mobilereason";

        public const string ShowOnlineStatus = "showOnlineStatus";
        public const string showOffLineReason = "showOffLineReason";

        #endregion

        #region 创意
        public const string Des4 = "des4";
        public const string Des5 = "des5";

        public const string DisplayUrl = "displayUrl";
        public const string MobileDisplayUrl = "mobileDisplayUrl";
        #endregion

        #region 超链接管理
        public const string SublinkId = "sublinkId";
        public const string Sublink1 = "sublink1";
        public const string Sublink2 = "sublink2";
        public const string Sublink3 = "sublink3";
        public const string Sublink4 = "sublink4";

        public const string Subdes1 = "subdes1";
        public const string Subdes2 = "subdes2";
        public const string Subdes3 = "subdes3";
        public const string Subdes4 = "subdes4";

        /// <summary>
        /// SublinkText and SublinkUrl hold the same values as Subdes1 and Sublink1, so each pair
        /// names one column, not two.
        /// </summary>
        public const string SublinkText = "subdes1";
        public const string SublinkUrl = "sublink1";
        
        #endregion

        #region 图片管理
        /// <summary>
        /// The identifier columns differ in casing: "imageid" is all lower case, while "phoneId" is
        /// camel case.
        /// </summary>
        public const string ImageId = "imageid";
        public const string Link = "link";
        public const string ImgUrl = "imgurl";
        #endregion

        #region 号码管理
        public const string PhoneId = "phoneId";
        public const string PhoneNum = "phonenum";
        #endregion

        #region 在线状态
        public const string OpColName = "opColName";            //操作后的列名
        public const string OpValue = "opValue";                //操作后的值
        #endregion

        #region 关键词管理
        /// <summary>
        /// RowState, CheckState, NodeId and Des begin with a capital letter, unlike most values in
        /// this class.
        /// </summary>
        public const string RowState = "RowState";              //DataTable行状态
        #endregion

        public const string NgWords = "ngWords";
        public const string CheckState = "CheckState";          //选中状态

        #region 任务管理($AuditDBManager.cs)
        public const string Time = "time";
        public const string EditType = "editType";
        public const string AccName = "accName";
        #endregion

        #region 理想推广优化分析
        public const string IdeaDisplayMode = "ideaDisplayMode";
        #endregion

        public const string NodeId = "NodeId";
        public const string Level = "level";
        /// <summary>
        /// Des is a column name of its own, separate from the numbered Des1 to Des5 values.
        /// </summary>
        public const string Des = "Des";

    }


}
