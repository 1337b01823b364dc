/*
 * Holds one app record's plan, ad group and app ids, names, logo, download and detail addresses,
 * pause flag and status, each as a property over its own private field with no checks or side
 * effects. Six boolean Specified properties sit beside AppName, AppLogo, the three address strings
 * and Pause. Nothing here ties a flag to its value, so a caller who sets a value must set its flag
 * separately. Fields start at the defaults declared at the bottom of the class.
 */
namespace SEAPICommons.common.Entity{
    public class SEAppType
    {
        /// <summary>
        /// Returns -1 until assigned; the setter accepts any long, including negative values.
        /// </summary>
        public long PlanId
        {
            get => this.planId;
            set => this.planId = value;
        }

        public long AdgroupId
        {
            get => this.adgroupId;
            set => this.adgroupId = value;
        }

        public long AppId
        {
            get => this.appId;
            set => this.appId = value;
        }

        /// <summary>
        /// Can return null because planName starts as null; UnitName and AppLogo behave the same
        /// way.
        /// </summary>
        public string PlanName
        {
            get => this.planName;
            set => this.planName = value;
        }

        public string UnitName
        {
            get => this.unitName;
            set => this.unitName = value;
        }

        /// <summary>
        /// Starts as an empty string rather than null, as do the three address properties below.
        /// </summary>
        public string AppName
        {
            get => this.appName;
            set => this.appName = value;
        }

        public string AppLogo
        {
            get => this.appLogo;
            set => this.appLogo = value;
        }

        public string DownloadAddrIOS
        {
            get => this.downloadAddrIOS;
            set => this.downloadAddrIOS = value;
        }

        public string DownloadAddrAndroid
        {
            get => this.downloadAddrAndroid;
            set => this.downloadAddrAndroid = value;
        }

        public string DetailAddrAndroid
        {
            get => this.detailAddrAndroid;
            set => this.detailAddrAndroid = value;
        }
      

        public bool Pause
        {
            get => this.pause;
            set => this.pause = value;
        }

        /// <summary>
        /// Starts at -1 and is stored as given, with no range check.
        /// </summary>
        public int Status
        {
            get => this.status;
            set => this.status = value;
        }

        /// <summary>
        /// Assigning AppName does not change this flag. If AppName is set and this flag is read, it
        /// still gives false until it is set too.
        /// </summary>
        public bool AppNameSpecified
        {
            get => this.appNameSpecified;
            set => this.appNameSpecified = value;
        }

        public bool AppLogoSpecified
        {
            get => this.appLogoSpecified;
            set => this.appLogoSpecified = value;
        }

        public bool DownloadAddrIOSSpecified
        {
            get => this.downloadAddrIOSSpecified;
            set => this.downloadAddrIOSSpecified = value;
        }

        public bool DownloadAddrAndroidSpecified
        {
            get => this.downloadAddrAndroidSpecified;
            set => this.downloadAddrAndroidSpecified = value;
        }

        public bool DetailAddrAndroidSpecified
        {
            get => this.detailAddrAndroidSpecified;
            set => this.detailAddrAndroidSpecified = value;
        }

        /// <summary>
        /// Pause defaults to false, so a false Pause alone cannot show whether it was ever set;
        /// this flag is the separate marker for that.
        /// </summary>
        public bool PauseSpecified
        {
            get => this.pauseSpecified;
            set => this.pauseSpecified = value;
        }

     
        private long planId = -1;
        private long adgroupId = -1;
        private long appId = -1; 
        private string planName = null;
        private string unitName = null;
        private string appName = string.Empty;
        private string appLogo = null;
        private string downloadAddrIOS = string.Empty;
        private string downloadAddrAndroid = string.Empty;
        private string detailAddrAndroid = string.Empty; 
        
        private bool pause = false;
        private int status = -1;
        private bool appNameSpecified = false;
        private bool appLogoSpecified = false;
        private bool downloadAddrIOSSpecified = false;
        private bool downloadAddrAndroidSpecified = false;
        private bool detailAddrAndroidSpecified = false;
        private bool pauseSpecified = false;
    }
}
