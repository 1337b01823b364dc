/*
 * Carries one sub-link record: three long source values, an id, five link strings, five
 * description strings, a pause number, a device number and a status string. Every value property
 * has a paired Is…Specified flag; writing the value through its setter turns the flag on, while
 * the flag's own setter changes only the flag. A consumer can thus tell which fields a caller
 * touched and skip the rest, even when a value was set to 0 or an empty string. No property checks
 * its input, and nothing here ties the fields to each other.
 */
namespace AGBaseEntity
{
    /// <summary>
    /// 子链。Each value setter marks its flag true, so a flag tells a value set to its default from one never set.
    /// </summary>
    public class SublinkInfo
    {
        /// <summary>
        /// All flags start false and every value starts at its type's default (0 for numbers, an
        /// empty string for text), so a new instance reports no field as specified.
        /// </summary>
        private long src1 = 0;
        private bool isSrc1Specified = false;
        private long src2 = 0;
        private bool isSrc2Specified = false;
        private long src3 = 0;
        private bool isSrc3Specified = false;
        private long sublinkId = 0;
        private bool isSublinkIdSpecified = false;
        private string sublink1 = string.Empty;
        private bool isSublink1Specified = false;
        private string sublink2 = string.Empty;
        private bool isSublink2Specified = false;
        private string sublink3 = string.Empty;
        private bool isSublink3Specified = false;
        private string sublink4 = string.Empty;
        private bool isSublink4Specified = false;
        private string sublink5 = string.Empty;
        private bool isSublink5Specified = false;
        private string subdes1 = string.Empty;
        private bool isSubdes1Specified = false;
        private string subdes2 = string.Empty;
        private bool isSubdes2Specified = false;
        private string subdes3 = string.Empty;
        private bool isSubdes3Specified = false;
        private string subdes4 = string.Empty;
        private bool isSubdes4Specified = false;
        private string subdes5 = string.Empty;
        private bool isSubdes5Specified = false;
        private int pause = 0;
        private bool isPauseSpecified = false;
        private int device = 0;
        private bool isDeviceSpecified = false;
        private string status = string.Empty;
        private bool isStatusSpecified = false;

        public long Src1
        {
            get { return src1; }
            set
            {
                // The flag is set before the value, and both are plain field writes, so setting
                // Src1 to 0 still leaves IsSrc1Specified true.
                isSrc1Specified = true;
                src1 = value;
            }
        }

        public bool IsSrc1Specified
        {
            get { return isSrc1Specified; }
            // Writing false here unmarks the field without resetting src1, so the old value stays
            // readable; writing true marks the current value, even the default 0, as specified.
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
                // Src3 repeats the pattern; the three Src fields are independent, each with its
                // own flag.
                isSrc3Specified = true;
                src3 = value;
            }
        }

        public bool IsSrc3Specified
        {
            get { return isSrc3Specified; }
            set { isSrc3Specified = value; }
        }

        public long SublinkId
        {
            get { return sublinkId; }
            set
            {
                // Same pattern as Src1: any assignment, including 0, marks the id as specified.
                isSublinkIdSpecified = true;
                sublinkId = value;
            }
        }

        public bool IsSublinkIdSpecified
        {
            get { return isSublinkIdSpecified; }
            set { isSublinkIdSpecified = value; }
        }

        public string Sublink1
        {
            get { return sublink1; }
            set
            {
                isSublink1Specified = true;
                // A null assignment is stored as null and still marks the field specified, so the
                // empty-string default no longer applies afterwards.
                sublink1 = value;
            }
        }

        public bool IsSublink1Specified
        {
            get { return isSublink1Specified; }
            // Clearing this flag after a set is the way to exclude Sublink1 from whatever reads
            // the flags, since the value setter itself can never turn it off.
            set { isSublink1Specified = value; }
        }

        public string Sublink2
        {
            get { return sublink2; }
            set
            {
                isSublink2Specified = true;
                sublink2 = value;
            }
        }

        public bool IsSublink2Specified
        {
            get { return isSublink2Specified; }
            set { isSublink2Specified = value; }
        }

        public string Sublink3
        {
            get { return sublink3; }
            set
            {
                isSublink3Specified = true;
                sublink3 = value;
            }
        }

        public bool IsSublink3Specified
        {
            get { return isSublink3Specified; }
            set { isSublink3Specified = value; }
        }

        public string Sublink4
        {
            get { return sublink4; }
            set
            {
                isSublink4Specified = true;
                sublink4 = value;
            }
        }

        public bool IsSublink4Specified
        {
            get { return isSublink4Specified; }
            set { isSublink4Specified = value; }
        }

        public string Sublink5
        {
            get { return sublink5; }
            set
            {
                isSublink5Specified = true;
                sublink5 = value;
            }
        }

        public bool IsSublink5Specified
        {
            get { return isSublink5Specified; }
            set { isSublink5Specified = value; }
        }

        public string Subdes1
        {
            get { return subdes1; }
            set
            {
                // The five Subdes values follow the Sublink pattern one for one; each has its own
                // flag, so setting Subdes1 says nothing about Subdes2 to Subdes5.
                isSubdes1Specified = true;
                subdes1 = value;
            }
        }

        public bool IsSubdes1Specified
        {
            get { return isSubdes1Specified; }
            set { isSubdes1Specified = value; }
        }

        public string Subdes2
        {
            get { return subdes2; }
            set
            {
                isSubdes2Specified = true;
                subdes2 = value;
            }
        }

        public bool IsSubdes2Specified
        {
            get { return isSubdes2Specified; }
            set { isSubdes2Specified = value; }
        }

        public string Subdes3
        {
            get { return subdes3; }
            set
            {
                isSubdes3Specified = true;
                subdes3 = value;
            }
        }

        public bool IsSubdes3Specified
        {
            get { return isSubdes3Specified; }
            set { isSubdes3Specified = value; }
        }

        public string Subdes4
        {
            get { return subdes4; }
            set
            {
                isSubdes4Specified = true;
                subdes4 = value;
            }
        }

        public bool IsSubdes4Specified
        {
            get { return isSubdes4Specified; }
            set { isSubdes4Specified = value; }
        }

        public string Subdes5
        {
            get { return subdes5; }
            set
            {
                isSubdes5Specified = true;
                subdes5 = value;
            }
        }

        public bool IsSubdes5Specified
        {
            get { return isSubdes5Specified; }
            set { isSubdes5Specified = value; }
        }

        public int Pause
        {
            get { return pause; }
            set
            {
                // Pause is an int with no range check; any value, including 0 or a negative
                // number, is kept as given and flagged.
                isPauseSpecified = true;
                pause = value;
            }
        }

        public bool IsPauseSpecified
        {
            get { return isPauseSpecified; }
            set { isPauseSpecified = value; }
        }

        public int Device
        {
            get { return device; }
            set
            {
                // Device behaves the same way: the value is kept unchanged and the flag is set to
                // true.
                isDeviceSpecified = true;
                device = value;
            }
        }

        public bool IsDeviceSpecified
        {
            get { return isDeviceSpecified; }
            set { isDeviceSpecified = value; }
        }

        public string Status
        {
            get { return status; }
            set
            {
                // Status also accepts null or any text; an empty string assigned here counts as
                // specified even though it equals the default.
                isStatusSpecified = true;
                status = value;
            }
        }

        public bool IsStatusSpecified
        {
            get { return isStatusSpecified; }
            // Reading the flag is the only way to know whether Status came from a caller or is
            // still the default it started with.
            set { isStatusSpecified = value; }
        }
    }
}

