namespace SEAPICommons.common
{
    /// <summary>
    /// Credentials of one engine account, handed to every engine service. Se names the engine
    /// (1 Baidu, 3 Sogou, 10 360, 15 Shenma); Token is the API token (360: the access token, renewed
    /// by QihooBaseService.GetAccessToken), DeveloperToken the 360 API key.
    /// </summary>
    public class SEAuthHeader
    {
        public int Se { get; set; }

        public string User { get; set; }

        public string Password { get; set; }

        public string Token { get; set; }

        public string DeveloperToken { get; set; }

        /// <summary>The account an agent (manager) login acts for; empty acts for User itself.</summary>
        public string Target { get; set; }

        public string AgentUserName { get; set; }

        public string AgentPassword { get; set; }

        /// <summary>Name and version of the calling program, sent with 360 logins.</summary>
        public string ClientID { get; set; }
    }
}
