using System.CodeDom.Compiler;
using System.Configuration;
using System.Diagnostics;

namespace SogouAPIV2.Properties
{
    /// <summary>
    /// The addresses of the Sogou v1 SOAP services. An app config section
    /// applicationSettings/SogouAPIV2.Properties.Settings overrides them; the default points at the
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
        [DefaultSettingValue("http://127.0.0.1:18090/sem/sms/v1/AccountService")]
        public string SogouAPIV2_SogouAccountServiceClient_AccountService
        {
            get { return (string)(this["SogouAPIV2_SogouAccountServiceClient_AccountService"]); }
        }
    }
}
