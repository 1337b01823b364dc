/*
 * Carries one phone-number record from an account, plan and unit hierarchy, extending OperateInfo
 * with the account name, media, plan and unit IDs and names, the phone's ID and number, and pause
 * and status values. Each property reads and writes its backing field directly with no checks. The
 * only behavior lies in the field defaults at the end of the class.
 */
namespace NorraTor.Entity
{
    public class IdeaPhoneInfo : OperateInfo
    {
        public string AccName
        {
            get
            {
                return this.accName;
            }
            set
            {
                this.accName = value;
            }
        }

        public int MediaId
        {
            get
            {
                return this.mediaId;
            }
            set
            {
                this.mediaId = value;
            }
        }

        public string PlanID
        {
            get
            {
                return this.planID;
            }
            set
            {
                this.planID = value;
            }
        }

        public string PlanName
        {
            get
            {
                return this.planName;
            }
            set
            {
                this.planName = value;
            }
        }

        public string UnitID
        {
            get
            {
                return this.unitID;
            }
            set
            {
                this.unitID = value;
            }
        }

        public string UnitName
        {
            get
            {
                return this.unitName;
            }
            set
            {
                this.unitName = value;
            }
        }

        public string PhoneId
        {
            get
            {
                return this.phoneId;
            }
            set
            {
                this.phoneId = value;
            }
        }
        public string PhoneNum
        {
            get
            {
                return this.phoneNum;
            }
            set
            {
                this.phoneNum = value;
            }
        }
        /// <summary>
        /// Pause and Status are kept as strings rather than flags, so any text passes through
        /// unchanged and callers must interpret it themselves.
        /// </summary>
        public string Pause
        {
            get
            {
                return this.pause;
            }
            set
            {
                this.pause = value;
            }
        }
        public string Status
        {
            get
            {
                return this.status;
            }
            set
            {
                this.status = value;
            }
        }
        /// <summary>
        /// Every string field starts as string.Empty, so a getter returns an empty string rather
        /// than null unless null is assigned explicitly.
        /// </summary>
        private string accName = string.Empty;
        private string planName = string.Empty;
        private string unitName = string.Empty;
        private string planID = string.Empty;
        private string unitID = string.Empty;
        private string phoneId = string.Empty;
        private string phoneNum = string.Empty;
        private string pause = string.Empty;
        private string status = string.Empty;
        /// <summary>
        /// mediaId starts at -1 instead of the int default of 0, so an unset media can be told
        /// apart from an assigned 0.
        /// </summary>
        private int mediaId = -1;
    }
}
