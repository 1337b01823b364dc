/*
 * Holds one account's numeric id, its name and its plans keyed by a long id. The plan dictionary
 * starts as null, so a caller must assign one before adding or reading plans.
 */
using System.Collections.Generic;

namespace AGBidHelper.Entity
{
    /// <summary>
    /// 代表一个账户,优化师账户和客户自己的账户
    /// </summary>
    public class AGEnterpriseAccountInfo
    {
        /// <summary>
        /// 账户id,account_camp表的id
        /// </summary>
        private int accid = 0;
        /// <summary>
        /// Stays 0 until a caller assigns an id.
        /// </summary>
        public int Accid
        {
            set { accid = value; }
            get { return accid; }
        }
        /// <summary>
        /// 百度账户名称
        /// </summary>
        private string accName = "";
        public string AccName
        {
            get { return accName; }
            set { accName = value; }
        }
        /// <summary>
        /// 存储该账户下的计划
        /// </summary>
        private Dictionary<long, AGEnterprisePlanInfo> plandic = null;
        public Dictionary<long, AGEnterprisePlanInfo> Plandic
        {
            get { return plandic; }
            set { plandic = value; }
        }
    }
}
