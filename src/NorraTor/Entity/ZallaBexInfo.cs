namespace NorraTor.Entity
{
    /// <summary>
    /// One engine account of the customer, as the account web service lists it, with the
    /// credentials the engine APIs are called with. MediaId is the engine: 1 Baidu, 2 Google,
    /// 3 Sogou, 10 360, 15 Shenma. Status 1 is a paused account, 0 an active one.
    /// </summary>
    public class ZallaBexInfo
    {
        public int Accid { get; set; }

        public string Accname { get; set; } = string.Empty;

        public string Accpass { get; set; } = string.Empty;

        public int Cid { get; set; }

        public int MediaId { get; set; }

        public string MediaName { get; set; } = string.Empty;

        public int ChannelId { get; set; }

        public int ChannelTypeId { get; set; }

        public string ChannelName { get; set; } = string.Empty;

        public int AccountType { get; set; }

        public int Status { get; set; }

        public int DelFlag { get; set; }

        public string Token { get; set; } = string.Empty;

        public string AuthToken { get; set; } = string.Empty;

        public string DeveloperToken { get; set; } = string.Empty;

        public string ClientID { get; set; } = string.Empty;

        public string Mcc { get; set; } = string.Empty;

        public string Mccpwd { get; set; } = string.Empty;

        public string Mccid { get; set; } = string.Empty;

        public string PwdQuestion { get; set; } = string.Empty;

        public string PwdAnswer { get; set; } = string.Empty;

        public string PwdMobile { get; set; } = string.Empty;

        /// <summary>An account kept on this machine only, not on the account service.</summary>
        public bool IsLocalAccount { get; set; }

        /// <summary>The engine, under the name the account data and API code use for it.</summary>
        public int SE
        {
            get { return MediaId; }
        }

        public bool IsPaused
        {
            get { return Status == 1; }
        }

        public string AccNameWithMediaTag
        {
            get { return string.Format("{0}({1})", Accname, MediaName); }
        }
    }
}
