using System.CodeDom.Compiler;
using System.Configuration;
using System.Diagnostics;

namespace BaiduAPIV3.Properties
{
    /// <summary>
    /// The addresses of the Baidu v3 SOAP services. An app config section
    /// applicationSettings/BaiduAPIV3.Properties.Settings overrides them; the defaults point at the
    /// local stand-in of the ad platforms.
    /// </summary>
    [GeneratedCode("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "9.0.0.0")]
    internal sealed class Settings : ApplicationSettingsBase
    {
        private static Settings defaultInstance = ((Settings)(ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        [ApplicationScopedSetting]
        [DebuggerNonUserCode]
        [SpecialSetting(SpecialSetting.WebServiceUrl)]
        [DefaultSettingValue("http://127.0.0.1:18090/sem/sms/v3/BulkJobService")]
        public string BaiduAPIV3_BulkJobServiceV3_BulkJobService
        {
            get { return (string)(this["BaiduAPIV3_BulkJobServiceV3_BulkJobService"]); }
        }

        [ApplicationScopedSetting]
        [DebuggerNonUserCode]
        [SpecialSetting(SpecialSetting.WebServiceUrl)]
        [DefaultSettingValue("http://127.0.0.1:18090/sem/sms/v3/CreativeService")]
        public string BaiduAPIV3_CreativeServiceV3_CreativeService
        {
            get { return (string)(this["BaiduAPIV3_CreativeServiceV3_CreativeService"]); }
        }

        [ApplicationScopedSetting]
        [DebuggerNonUserCode]
        [SpecialSetting(SpecialSetting.WebServiceUrl)]
        [DefaultSettingValue("http://127.0.0.1:18090/sem/sms/v3/KRService")]
        public string BaiduAPIV3_KRServiceV3_KRService
        {
            get { return (string)(this["BaiduAPIV3_KRServiceV3_KRService"]); }
        }

        [ApplicationScopedSetting]
        [DebuggerNonUserCode]
        [SpecialSetting(SpecialSetting.WebServiceUrl)]
        [DefaultSettingValue("http://127.0.0.1:18090/sem/sms/v3/KeywordService")]
        public string BaiduAPIV3_KeywordServiceV3_KeywordService
        {
            get { return (string)(this["BaiduAPIV3_KeywordServiceV3_KeywordService"]); }
        }

        [ApplicationScopedSetting]
        [DebuggerNonUserCode]
        [SpecialSetting(SpecialSetting.WebServiceUrl)]
        [DefaultSettingValue("http://127.0.0.1:18090/sem/sms/v3/NewCreativeService")]
        public string BaiduAPIV3_NewCreativeServiceV3_NewCreativeService
        {
            get { return (string)(this["BaiduAPIV3_NewCreativeServiceV3_NewCreativeService"]); }
        }

        [ApplicationScopedSetting]
        [DebuggerNonUserCode]
        [SpecialSetting(SpecialSetting.WebServiceUrl)]
        [DefaultSettingValue("http://127.0.0.1:18090/sem/sms/v3/AccountService")]
        public string BaiduAPIV3_AccountServiceV3_AccountService
        {
            get { return (string)(this["BaiduAPIV3_AccountServiceV3_AccountService"]); }
        }

        [ApplicationScopedSetting]
        [DebuggerNonUserCode]
        [SpecialSetting(SpecialSetting.WebServiceUrl)]
        [DefaultSettingValue("http://127.0.0.1:18090/sem/sms/v3/CampaignService")]
        public string BaiduAPIV3_CampaignServiceV3_CampaignService
        {
            get { return (string)(this["BaiduAPIV3_CampaignServiceV3_CampaignService"]); }
        }

        [ApplicationScopedSetting]
        [DebuggerNonUserCode]
        [SpecialSetting(SpecialSetting.WebServiceUrl)]
        [DefaultSettingValue("http://127.0.0.1:18090/sem/sms/v3/AdgroupService")]
        public string BaiduAPIV3_AdgroupServiceV3_AdgroupService
        {
            get { return (string)(this["BaiduAPIV3_AdgroupServiceV3_AdgroupService"]); }
        }

        [ApplicationScopedSetting]
        [DebuggerNonUserCode]
        [SpecialSetting(SpecialSetting.WebServiceUrl)]
        [DefaultSettingValue("http://127.0.0.1:18090/sem/sms/v3/ReportService")]
        public string BaiduAPIV3_ReportServiceV3_ReportService
        {
            get { return (string)(this["BaiduAPIV3_ReportServiceV3_ReportService"]); }
        }

        [ApplicationScopedSetting]
        [DebuggerNonUserCode]
        [SpecialSetting(SpecialSetting.WebServiceUrl)]
        [DefaultSettingValue("http://127.0.0.1:18090/sem/sms/v3/FolderService")]
        public string BaiduAPIV3_FolderServiceV3_FolderService
        {
            get { return (string)(this["BaiduAPIV3_FolderServiceV3_FolderService"]); }
        }

        [ApplicationScopedSetting]
        [DebuggerNonUserCode]
        [SpecialSetting(SpecialSetting.WebServiceUrl)]
        [DefaultSettingValue("http://127.0.0.1:18090/sem/sms/v3/RankService")]
        public string BaiduAPIV3_RankServiceV3_RankService
        {
            get { return (string)(this["BaiduAPIV3_RankServiceV3_RankService"]); }
        }
    }
}
