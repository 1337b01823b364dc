namespace NorraTor.DataController.Properties
{
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "9.0.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default
        {
            get
            {
                return defaultInstance;
            }
        }

        /// <summary>
        /// The task file server's download page (TaskConfigWithXml, FileZipAndUnzip): the local
        /// stand-in server.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://127.0.0.1:18090/fileserver/DownLoad.aspx")]
        public string TaskFileServerURL
        {
            get
            {
                return ((string)(this["TaskFileServerURL"]));
            }
        }

        /// <summary>
        /// The keyword segmentation service (BaseSEMKeywordGroup, POST /baidusplit): the local
        /// stand-in server.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://127.0.0.1:18090/wordsplit")]
        public string WordSplitServerURL
        {
            get
            {
                return ((string)(this["WordSplitServerURL"]));
            }
        }
    }
}
