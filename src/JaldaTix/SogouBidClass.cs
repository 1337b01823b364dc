/*
 * Defines two event-argument payloads: one pairs a keyword list with an integer id, the other
 * wraps a dictionary of plan info keyed by long; both store the caller's references as given.
 */
using System;
using System.Collections.Generic;
using AGBaseEntity.sogou;

namespace JaldaTix
{
    public class SogouBidCompleEventArgs : EventArgs
    {
        /// <summary>
        /// The -1 and null defaults never survive, since the only constructor overwrites both
        /// fields.
        /// </summary>
        private int id = -1;
        List<Keyword> keywordList = null;
        #region 构造函数
        public SogouBidCompleEventArgs(List<Keyword> keywordList, int id)
        {
            this.keywordList = keywordList;
            this.id = id;
        }
        #endregion

        /// <summary>
        /// Read-only, but it returns the caller's list instance, so handlers can still change its
        /// contents.
        /// </summary>
        public List<Keyword> KeywordList
        {
            get { return keywordList; }
        }


        public int Id
        {
            get { return id; }
        }
    }

    /// <summary>
    /// 事件参数
    /// </summary>
    public class AccTreeClickEventArgs : EventArgs
    {
        private Dictionary<long, AGBidHelper.Entity.AGEnterprisePlanInfo> accountInfo = null;
        /// <summary>
        /// Unlike KeywordList, this has a public setter, so a handler can replace the whole
        /// dictionary.
        /// </summary>
        public Dictionary<long, AGBidHelper.Entity.AGEnterprisePlanInfo> AccountInfo
        {
            get { return accountInfo; }
            set { accountInfo = value; }
        }

        #region 构造函数
        public AccTreeClickEventArgs(Dictionary<long, AGBidHelper.Entity.AGEnterprisePlanInfo> accountInfo)
        {
            AccountInfo = accountInfo;
        }
        #endregion

    }
}
