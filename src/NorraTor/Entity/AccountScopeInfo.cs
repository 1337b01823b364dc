/*
 * Holds the scope of one account as plain get/set properties over private fields: a platform
 * value, the account's ID and name, a list of campaign IDs and a local-account flag. There is no
 * validation and no logic linking these values.
 */
using System.Collections.Generic;
 
namespace NorraTor.Entity
{
    /// <summary>
    /// 当前账户范围的基本信息类
    /// </summary>
    public class AccountScopeInfo
    {
        #region 属性
        private int _Se;
        /// <summary>
        /// 平台标识
        /// </summary>
        public int Se
        {
            get { return _Se; }
            set { _Se = value; }
        }

        private int  _AccountId;
        /// <summary>
        /// 账户ID
        /// </summary>
        public int AccountId
        {
            get { return _AccountId; }
            set { _AccountId = value; }
        }

        private string _AccountName;
        /// <summary>
        /// 账户名称
        /// </summary>
        public string AccountName
        {
            get { return _AccountName; }
            set { _AccountName = value; }
        }

        /// <summary>
        /// Not initialized, so CampaignIds is null until a list is assigned; the getter returns
        /// that same list object, so a caller's changes to it change this object.
        /// </summary>
        private List<long> _CampaignIds;
        /// <summary>
        /// 计划ID Ids
        /// </summary>
        public List<long> CampaignIds
        {
            get { return _CampaignIds; }
            set { _CampaignIds = value; }
        }

        private bool _IsLocalAccount;

        /// <summary>
        /// 是否是本地账户
        /// </summary>
        public bool IsLocalAccount
        {
            get { return _IsLocalAccount; }
            set { _IsLocalAccount = value; }
        }
        #endregion
    }
}
