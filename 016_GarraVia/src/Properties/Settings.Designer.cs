namespace GarraVia.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "9.0.0.0")]
    internal sealed class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("http://127.0.0.1:18090/CrawTaskService.asmx")]
        public string GarraVia_RemoteCrawlTaskService_CrawTaskService {
            get {
                return ((string)(this["GarraVia_RemoteCrawlTaskService_CrawTaskService"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("http://127.0.0.1:18090/secrawl/CrawTaskService.asmx")]
        public string GarraVia_com_welbetro_api_secrawl_CrawTaskService {
            get {
                return ((string)(this["GarraVia_com_welbetro_api_secrawl_CrawTaskService"]));
            }
        }

        /// <summary>
        /// Where Baidu result pages are fetched (host of /s?wd=).
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://127.0.0.1:18090/www.baidu.com")]
        public string BaiduSearchHost {
            get {
                return ((string)(this["BaiduSearchHost"]));
            }
        }

        /// <summary>
        /// Where Baidu mobile result pages are fetched (host of /s?word=).
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://127.0.0.1:18090/m.baidu.com")]
        public string BaiduMobileSearchHost {
            get {
                return ((string)(this["BaiduMobileSearchHost"]));
            }
        }

        /// <summary>
        /// Where Sogou result pages are fetched (host of /web?query=).
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://127.0.0.1:18090/www.sogou.com")]
        public string SogouSearchHost {
            get {
                return ((string)(this["SogouSearchHost"]));
            }
        }

        /// <summary>
        /// Where Sogou mobile result pages are fetched (host of /web/searchList.jsp?keyword=).
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://127.0.0.1:18090/wap.sogou.com")]
        public string SogouMobileSearchHost {
            get {
                return ((string)(this["SogouMobileSearchHost"]));
            }
        }

        /// <summary>
        /// The Baidu promotion back office that BaiduServerCrawler logs in to and previews keywords with.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://127.0.0.1:18090/fengchao.baidu.com")]
        public string BaiduHoutaiHost {
            get {
                return ((string)(this["BaiduHoutaiHost"]));
            }
        }
    }
}
