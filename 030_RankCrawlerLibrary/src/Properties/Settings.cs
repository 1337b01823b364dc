using System.Configuration;
using System.Diagnostics;

namespace RankCrawlerLibrary.Properties
{
    /// <summary>
    /// The Sogou hosts SogouServerCrawler sends its requests to. An app config section
    /// applicationSettings/RankCrawlerLibrary.Properties.Settings overrides them; the defaults point
    /// at the local stand-in of the ad platforms.
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        private static Settings defaultInstance = ((Settings)(ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// The Sogou promotion login (auth.p4p.sogou.com).
        /// </summary>
        [ApplicationScopedSetting]
        [DebuggerNonUserCode]
        [DefaultSettingValue("http://127.0.0.1:18090/auth.p4p.sogou.com")]
        public string SogouAuthHost
        {
            get { return (string)(this["SogouAuthHost"]); }
        }

        /// <summary>
        /// The Sogou promotion back office (xuri.p4p.sogou.com).
        /// </summary>
        [ApplicationScopedSetting]
        [DebuggerNonUserCode]
        [DefaultSettingValue("http://127.0.0.1:18090/xuri.p4p.sogou.com")]
        public string SogouXuriHost
        {
            get { return (string)(this["SogouXuriHost"]); }
        }

        /// <summary>
        /// Sogou search (www.sogou.com), where a preview's result page is fetched.
        /// </summary>
        [ApplicationScopedSetting]
        [DebuggerNonUserCode]
        [DefaultSettingValue("http://127.0.0.1:18090/www.sogou.com")]
        public string SogouWebHost
        {
            get { return (string)(this["SogouWebHost"]); }
        }
    }
}
