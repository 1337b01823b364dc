/*
 * Models a creative as value/flag pairs: three long Src fields, the Des3 to Des5 texts, the PC and
 * mobile destination and display URLs, pause, and the PC and mobile status. Each value setter
 * raises its own Is...Specified flag on every assignment, and each flag also has a public setter
 * of its own. All values start at 0 or string.Empty and every flag at false, so a new object marks
 * nothing as given.
 */
namespace AGBaseEntity
{
    /// <summary>
    /// 创意。Each value setter marks its flag true, so a flag tells a value set to its default from one never set.
    /// </summary>
    public class IdeaInfo
    {
        private long src1 = 0;
        private bool isSrc1Specified = false;
        private long src2 = 0;
        private bool isSrc2Specified = false;
        private long src3 = 0;
        private bool isSrc3Specified = false;
        /// <summary>
        /// The Des texts accept any string, null included, with no length check; an empty default
        /// and a given empty string differ only by their flag.
        /// </summary>
        private string des3 = string.Empty;
        private bool isDes3Specified = false;
        private string des4 = string.Empty;
        private bool isDes4Specified = false;
        private string des5 = string.Empty;
        private bool isDes5Specified = false;
        private string url = string.Empty;
        private bool isUrlSpecified = false;
        private string displayUrl = string.Empty;
        private bool isDisplayUrlSpecified = false;
        /// <summary>
        /// Url and MobileDestinationUrl are independent fields: setting Url leaves
        /// MobileDestinationUrl and its flag untouched, so a mobile URL counts as given only when
        /// assigned itself.
        /// </summary>
        private string mobileDestinationUrl = string.Empty;
        private bool isMobileDestinationUrlSpecified = false;
        private string mobileDisplayUrl = string.Empty;
        private bool isMobileDisplayUrlSpecified = false;
        private int pause = 0;
        private bool isPauseSpecified = false;
        private string status = string.Empty;
        private bool isStatusSpecified = false;
        private string mobileStatus = string.Empty;
        private bool isMobileStatusSpecified = false;

        public long Src1
        {
            get { return src1; }
            set
            {
                // The flag is raised on each assignment, even when the value equals the default or
                // the old value, so assigning Src1 = 0 still marks it given.
                isSrc1Specified = true;
                src1 = value;
            }
        }

        /// <summary>
        /// Clearing the flag keeps src1 as it was, so code that checks only the value, and not the
        /// flag, still sees the last assigned value.
        /// </summary>
        public bool IsSrc1Specified
        {
            get { return isSrc1Specified; }
            set { isSrc1Specified = value; }
        }

        public long Src2
        {
            get { return src2; }
            set
            {
                isSrc2Specified = true;
                src2 = value;
            }
        }

        public bool IsSrc2Specified
        {
            get { return isSrc2Specified; }
            set { isSrc2Specified = value; }
        }

        public long Src3
        {
            get { return src3; }
            set
            {
                isSrc3Specified = true;
                src3 = value;
            }
        }

        public bool IsSrc3Specified
        {
            get { return isSrc3Specified; }
            set { isSrc3Specified = value; }
        }

        public string Des3
        {
            get { return des3; }
            set
            {
                isDes3Specified = true;
                des3 = value;
            }
        }

        public bool IsDes3Specified
        {
            get { return isDes3Specified; }
            set { isDes3Specified = value; }
        }

        public string Des4
        {
            get { return des4; }
            set
            {
                isDes4Specified = true;
                des4 = value;
            }
        }

        public bool IsDes4Specified
        {
            get { return isDes4Specified; }
            set { isDes4Specified = value; }
        }

        public string Des5
        {
            get { return des5; }
            set
            {
                isDes5Specified = true;
                des5 = value;
            }
        }

        public bool IsDes5Specified
        {
            get { return isDes5Specified; }
            set { isDes5Specified = value; }
        }

        public string Url
        {
            get { return url; }
            set
            {
                // A null Url raises the flag just as a real one does, so a specified Url may still
                // be null.
                isUrlSpecified = true;
                url = value;
            }
        }

        public bool IsUrlSpecified
        {
            get { return isUrlSpecified; }
            set { isUrlSpecified = value; }
        }

        /// <summary>
        /// Display URLs are stored as given, with no check that they relate to the destination
        /// URLs.
        /// </summary>
        public string DisplayUrl
        {
            get { return displayUrl; }
            set
            {
                isDisplayUrlSpecified = true;
                displayUrl = value;
            }
        }

        public bool IsDisplayUrlSpecified
        {
            get { return isDisplayUrlSpecified; }
            set { isDisplayUrlSpecified = value; }
        }

        public string MobileDestinationUrl
        {
            get { return mobileDestinationUrl; }
            set
            {
                isMobileDestinationUrlSpecified = true;
                mobileDestinationUrl = value;
            }
        }

        public bool IsMobileDestinationUrlSpecified
        {
            get { return isMobileDestinationUrlSpecified; }
            set { isMobileDestinationUrlSpecified = value; }
        }

        public string MobileDisplayUrl
        {
            get { return mobileDisplayUrl; }
            set
            {
                isMobileDisplayUrlSpecified = true;
                mobileDisplayUrl = value;
            }
        }

        public bool IsMobileDisplayUrlSpecified
        {
            get { return isMobileDisplayUrlSpecified; }
            set { isMobileDisplayUrlSpecified = value; }
        }

        public int Pause
        {
            get { return pause; }
            set
            {
                isPauseSpecified = true;
                // Pause takes any int with no range check, and any assignment, 0 included, raises
                // the flag.
                pause = value;
            }
        }

        public bool IsPauseSpecified
        {
            get { return isPauseSpecified; }
            set { isPauseSpecified = value; }
        }

        public string Status
        {
            get { return status; }
            set
            {
                isStatusSpecified = true;
                status = value;
            }
        }

        public bool IsStatusSpecified
        {
            get { return isStatusSpecified; }
            set { isStatusSpecified = value; }
        }

        /// <summary>
        /// MobileStatus is separate from Status and has its own flag, so either can be marked given
        /// without the other.
        /// </summary>
        public string MobileStatus
        {
            get { return mobileStatus; }
            set
            {
                isMobileStatusSpecified = true;
                mobileStatus = value;
            }
        }

        public bool IsMobileStatusSpecified
        {
            get { return isMobileStatusSpecified; }
            set { isMobileStatusSpecified = value; }
        }
    }
}

