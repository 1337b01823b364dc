/*
 * Describes a phone item as six values, each beside an Is...Specified flag, and every value setter
 * raises its flag on any assignment. All values start at 0 or string.Empty and all flags at false,
 * so a fresh object has nothing marked as given. Each flag also has a public setter that touches
 * only the flag, so clearing one keeps its value and raising one marks the default as given.
 */
namespace AGBaseEntity.Entity
{
    /// <summary>
    /// 电话。Each value setter marks its flag true, so a flag tells a value set to its default from one never set.
    /// </summary>
    public class PhoneInfo
    {
        private long src1 = 0;
        private bool isSrc1Specified = false;
        private long src2 = 0;
        private bool isSrc2Specified = false;
        private long phoneId = 0;
        private bool isPhoneIdSpecified = false;
        /// <summary>
        /// PhoneNumber is text with no format or length check; the empty default differs from a
        /// given empty number only by its flag.
        /// </summary>
        private string phoneNumber = string.Empty;
        private bool isPhoneNumberSpecified = false;
        private int pause = 0;
        private bool isPauseSpecified = false;
        private string status = string.Empty;
        private bool isStatusSpecified = false;

        public long Src1
        {
            get { return src1; }
            set
            {
                isSrc1Specified = true;
                src1 = value;
            }
        }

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

        public long PhoneId
        {
            get { return phoneId; }
            set
            {
                // Assigning 0 still raises the flag, so PhoneId 0 with the flag set is a given 0,
                // not an unset value.
                isPhoneIdSpecified = true;
                phoneId = value;
            }
        }

        public bool IsPhoneIdSpecified
        {
            get { return isPhoneIdSpecified; }
            set { isPhoneIdSpecified = value; }
        }

        public string PhoneNumber
        {
            get { return phoneNumber; }
            set
            {
                // Assigning null still raises the flag, so code reading a specified number should
                // allow for null.
                isPhoneNumberSpecified = true;
                phoneNumber = value;
            }
        }

        public bool IsPhoneNumberSpecified
        {
            get { return isPhoneNumberSpecified; }
            set { isPhoneNumberSpecified = value; }
        }

        public int Pause
        {
            get { return pause; }
            set
            {
                isPauseSpecified = true;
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
    }
}

