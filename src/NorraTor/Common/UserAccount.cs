using System.Collections.Generic;
using NorraTor.Entity;

namespace NorraTor.Common
{
    /// <summary>
    /// What a login hands on: the user (AuthHeader, LoginStatus, UserCID), the customer
    /// (CustomerCID, UserName, RoleID) and the customer's media accounts.
    /// </summary>
    public class UserAccount
    {
        public AGAuthHeader AuthHeader { get; set; }
        public LoginStatus LoginStatus { get; set; }
        public int UserCID { get; set; }
        public int CustomerCID { get; set; }
        public string UserName { get; set; }
        public int RoleID { get; set; }
        public List<ZallaBexInfo> CurUserAccountInfo { get; set; }

        /// <summary>
        /// The default accounts of each media, cached by DataReader.GetAGDefaultAccount.
        /// </summary>
        public Dictionary<int, List<ZallaBexInfo>> SuperAccoutInfo { get; } = new Dictionary<int, List<ZallaBexInfo>>();
    }
}
