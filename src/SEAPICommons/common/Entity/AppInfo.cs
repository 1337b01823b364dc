using System.Collections.Generic;

namespace SEAPICommons.common.Entity
{
    /// <summary>
    /// An Android app of the account and its download channels.
    /// </summary>
    public class AndroidApp
    {
        public string AppName { get; set; }

        public List<ChannelPackage> ChannelPackages { get; set; }
    }

    /// <summary>
    /// One download channel of an Android app.
    /// </summary>
    public class ChannelPackage
    {
        public string ChannelName { get; set; }

        public string ChannelDownUrl { get; set; }

        public string ChannelDetail { get; set; }
    }

    /// <summary>
    /// An iOS app of the store.
    /// </summary>
    public class IosApp
    {
        public long AppId { get; set; }

        public string AppName { get; set; }
    }
}
