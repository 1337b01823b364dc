/*
 * Finds configuration files embedded as manifest resources in the executing assembly and hands out
 * sets of display labels per configuration type. AGResource is a lazily created single instance.
 * Its three stream methods build a dotted resource name from the fixed "CALNOLIO.Config." prefix
 * plus a string tag or a part picked by an integer code (1 or 10), and all of them go through
 * GetStream, which returns null instead of throwing. The three name-config getters each build an
 * AGConfig on first call, override its ConfigType and some default labels, and cache it, so every
 * caller shares and can change the same object.
 */
using System;
using System.Reflection;
using System.Text;

namespace CALNOLIO
{
    public class AGResource
    {
        /// <summary>
        /// Null until the first Instance call; after that it is the one object every caller gets
        /// back.
        /// </summary>
        private static AGResource _res = null;
        /// <summary>
        /// Each cached config stays null until its getter first runs, then is reused for the life
        /// of the single instance.
        /// </summary>
        private AGConfig _baiduNameConfig = null;
        private AGConfig _360NameConfig = null;
        private AGConfig _smbNameConfig = null;

        /// <summary>
        /// Private so that instances come only from Instance.
        /// </summary>
        private AGResource()
        {  

        }

        public static AGResource Instance()
        {
            if (null == _res)
                _res = new AGResource();
            return _res;
        }

        public System.IO.Stream GetCommonSettingStream(string appTag)
        {
            // A null or empty tag returns null without a lookup, the same result a caller gets for
            // a missing resource.
            if (string.IsNullOrEmpty(appTag))
                return null;

            // For example, appTag "Baidu" gives "CALNOLIO.Config.Baidu.common.appconfig".
            string stResTag = "CALNOLIO.Config." + appTag + ".common.appconfig";
            return GetStream(stResTag);
        }

        /// <summary>
        /// se 1 gives "CALNOLIO.Config.Baidu.baidu.appconfig" and se 10 the Qihoo one. Any other
        /// value, including 0, appends nothing, so the lookup uses the bare prefix
        /// "CALNOLIO.Config.".
        /// </summary>
        public System.IO.Stream GetSettingStream(int se)
        {
            StringBuilder stResTag = new StringBuilder();
            stResTag.Append("CALNOLIO.Config."); 

            if(1 == se)
                stResTag.Append("Baidu.baidu.appconfig");
            else if (10 == se)
                stResTag.Append("Qihoo.qihoo.appconfig");

            return GetStream(stResTag.ToString());
        }

        public System.IO.Stream GetGridLayoutStream(int se, string filename)
        {
            // Only filename is checked here; se is not validated, and unknown values fall through
            // as the existing comment shows.
            if (string.IsNullOrEmpty(filename))
                return null;

            StringBuilder stResTag = new StringBuilder("CALNOLIO.Config.");
            // Same rule as GetSettingStream: an unknown se leaves the name as "CALNOLIO.Config."
            // plus filename, e.g. se 2 with "grid.xml" looks up "CALNOLIO.Config.grid.xml".
            if (1 == se)
                stResTag.Append("Baidu.");
            else if (10 == se)
                stResTag.Append("Qihoo.");


            // The filename is appended exactly as given, extension included. Manifest resource
            // names are case-sensitive, so the casing must match the embedded name.
            stResTag.Append(filename);
            return GetStream(stResTag.ToString());
        }

        /// <summary>
        /// ConfigType 1 with only the account error text replaced; every other label keeps the
        /// AGConfig default.
        /// </summary>
        public AGConfig GetBaiduNameConfig()
        {
            if (_baiduNameConfig == null)
            {
                _baiduNameConfig = new AGConfig();
                _baiduNameConfig.ConfigType = 1;
                _baiduNameConfig.DownloadAccErr = "请您修改百度账户后重试!";
            }

            return _baiduNameConfig;
        }

        /// <summary>
        /// ConfigType 10 replaces the unit name, all eight keyword and idea URL labels and
        /// IdeaDes1, and turns off DownloadErrAccSettingsVisible. IdeaDes2 keeps its default.
        /// </summary>
        public AGConfig Get360NameConfig()
        {
            if (_360NameConfig == null)
            {
                _360NameConfig = new AGConfig();
                _360NameConfig.ConfigType = 10;
                _360NameConfig.DownloadAccErr = "请确保您的媒体账号是正确的，稍后重试！";
                _360NameConfig.DownloadErrAccSettingsVisible = false;
                _360NameConfig.UnitName = "推广组";
                _360NameConfig.KeywordPCDisplayURL = "显示URL";
                _360NameConfig.KeywordPCDestinationURL = "访问网址";
                _360NameConfig.KeywordMobileDisplayURL = "移动显示URL";
                _360NameConfig.KeywordMobileDestinationURL = "移动访问网址";

                _360NameConfig.IdeaPCDisplayURL = "显示网址";
                _360NameConfig.IdeaPCDestinationURL = "链接网址";
                _360NameConfig.IdeaMobileDisplayURL = "移动显示网址";
                _360NameConfig.IdeaMobileDestinationURL = "移动链接网址";
                _360NameConfig.IdeaDes1 = "创意描述1";
            }
            return _360NameConfig;
        }
        /// <summary>
        /// ConfigType 0, unlike the codes 1 and 10 the stream methods accept; only the account
        /// error text differs from the defaults.
        /// </summary>
        public AGConfig GetSmbNameConfig()
        {
            if (_smbNameConfig == null)
            {
                _smbNameConfig = new AGConfig();
                _smbNameConfig.ConfigType = 0;
                _smbNameConfig.DownloadAccErr = "请您修改媒体账户后重试!";
            }

            return _smbNameConfig;
        }

        /// <summary>
        /// Single exit point for every stream lookup. Any exception from the reflection call is
        /// swallowed, so null means either a missing resource or a failed lookup. A returned stream
        /// belongs to the caller, who must dispose it.
        /// </summary>
        private System.IO.Stream GetStream(string resTag)
        {
            System.IO.Stream stream = null;
            try
            {
                // Searches only the assembly that contains this code, so the files must be
                // embedded there under the exact dotted name.
                stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(resTag);
            }
            catch (System.Exception)
            {
            }
            return stream;
        }
    }

    /// <summary>
    /// The field initializers hold the defaults, and the AGResource getters overwrite only some of
    /// them.
    /// </summary>
    public class AGConfig
    {
        private int configType=1;  //搜索引擎，1百度，10 奇虎 
        private string unitName = "推广单元"; //推广单元在不同搜索引擎各有不同，需要提供
        private string kwPCDisplayURL = "显示URL-PC端";//不同搜索引擎，相应键值不同
        private string kwPCDestinationURL = "访问URL-PC端";
        private string kwMobileDisplayURL = "显示URL-移动端";
        private string kwMobileDestinationURL = "访问URL-移动端";
        private string ideaPCDisplayURL = "显示URL-PC端";
        private string ideaPCDestinationURL = "访问URL-PC端";
        private string ideaMobileDisplayURL = "显示URL-移动端";
        private string ideaMobileDestinationURL = "访问URL-移动端";
        private string ideaDes1 = "创意描述1";
        private string ideaDes2 = "创意描述2";
        /// <summary>
        /// Empty by default; every AGResource getter sets its own text.
        /// </summary>
        private string downloadAccErr = string.Empty;
        /// <summary>
        /// True by default; only Get360NameConfig sets it to false.
        /// </summary>
        private bool downloadErrAccSettingsVisible = true;

        public int ConfigType
        {
            get { return configType; }
            set { configType = value; }
        }
        public string UnitName
        {
            get { return unitName; }
            set { unitName = value; }
        }

        public string KeywordPCDisplayURL
        {
            get { return kwPCDisplayURL; }
            set { kwPCDisplayURL = value; }
        }

        public string KeywordPCDestinationURL
        {
            get { return kwPCDestinationURL; }
            set { kwPCDestinationURL = value; }
        }

        public string KeywordMobileDisplayURL
        {
            get { return kwMobileDisplayURL; }
            set { kwMobileDisplayURL = value; }
        }

        public string KeywordMobileDestinationURL
        {
            get { return kwMobileDestinationURL; }
            set { kwMobileDestinationURL = value; }
        }

        public string IdeaPCDisplayURL
        {
            get { return ideaPCDisplayURL; }
            set { ideaPCDisplayURL = value; }
        }

        public string IdeaPCDestinationURL
        {
            get { return ideaPCDestinationURL; }
            set { ideaPCDestinationURL = value; }
        }

        public string IdeaMobileDisplayURL
        {
            get { return ideaMobileDisplayURL; }
            set { ideaMobileDisplayURL = value; }
        }

        public string IdeaMobileDestinationURL
        {
            get { return ideaMobileDestinationURL; }
            set { ideaMobileDestinationURL = value; }
        }

        public string IdeaDes1
        {
            get { return ideaDes1; }
            set { ideaDes1 = value; }
        }

        public string IdeaDes2
        {
            get { return ideaDes2; }
            set { ideaDes2 = value; }
        }

        public string DownloadAccErr
        {
            get { return downloadAccErr; }
            set { downloadAccErr = value; }
        }

        public bool DownloadErrAccSettingsVisible
        {
            get { return downloadErrAccSettingsVisible; }
            set { downloadErrAccSettingsVisible = value; }
        }
    }
}
