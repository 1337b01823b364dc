namespace SEAPICommons.common.Entity
{
    /// <summary>
    /// A client account that a 360 manager (service provider) login may act for.
    /// </summary>
    public class ClientInfo
    {
        public string Username { get; set; }
    }
}
