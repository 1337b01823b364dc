/*
 * Holds one plan record in the value/flag style: each value property has a bool flag that starts
 * false and becomes true when that value's setter runs. Reads never change a flag, and each flag
 * can also be set or cleared directly without touching its value. The flags let a consumer tell a
 * field set to its default (0, empty string, DateTime.MinValue) from one never assigned. Values
 * are stored exactly as given, with no parsing of the string fields and no range checks on the
 * numbers.
 */
using System;

namespace AGBaseEntity {
    public class PlanInfo {
        /// <summary>
        /// Src1 defaults to 0. A 0 read while IsSrc1Specified is false says nothing about whether
        /// an assignment happened.
        /// </summary>
        private long src1 = 0;
        private bool isSrc1Specified = false;
        private string des1 = string.Empty;
        private bool isDes1Specified = false;
        private double budget = 0;
        private bool isBudgetSpecified = false;
        private int pause = 0;
        private bool isPauseSpecified = false;
        /// <summary>
        /// The word lists and IP exclusions are single strings. No separator or format is imposed
        /// here, so whatever text is assigned is kept whole.
        /// </summary>
        private string negativeWords = string.Empty;
        private bool isNegativeWordsSpecified = false;
        private string exactNegativeWords = string.Empty;
        private bool isExactNegativeWordsSpecified = false;
        private string excludeIp = string.Empty;
        private bool isExcludeIpSpecified = false;
        private string regionTarget = string.Empty;
        private bool isRegionTargetSpecified = false;
        private string schedule = string.Empty;
        private bool isScheduleSpecified = false;
        /// <summary>
        /// Device and ShowProb are bare ints with no check against a set of allowed codes.
        /// </summary>
        private int device = 0;
        private bool isDeviceSpecified = false;
        /// <summary>
        /// priceRatio defaults to 0. Assigning 0 explicitly still raises IsPriceRatioSpecified,
        /// which the stored value alone would not reveal.
        /// </summary>
        private double priceRatio = 0;
        private bool isPriceRatioSpecified = false;
        private int showProb = 0;
        private bool isShowProbSpecified = false;
        /// <summary>
        /// BudgetOffLineTime is held as text rather than a DateTime, so no parsing or validation
        /// happens when it is assigned.
        /// </summary>
        private string budgetOffLineTime = string.Empty;
        private bool isBudgetOffLineTimeSpecified = false;
        /// <summary>
        /// Both times start at DateTime.MinValue. Because MinValue can also be assigned on purpose,
        /// which raises the flag, the flags rather than a comparison with MinValue show whether a
        /// time was given.
        /// </summary>
        private DateTime beginTime = DateTime.MinValue;
        private bool isBeginTimeSpecified = false;
        private DateTime endTime = DateTime.MinValue;
        private bool isEndTimeSpecified = false;
        private string status = string.Empty;
        private bool isStatusSpecified = false;
        /// <summary>
        /// These three fields are declared apart from the rest but follow the same pattern;
        /// searchIntention is reached through the SearchIntetion property.
        /// </summary>
        private int searchIntention = 0;
        private int extendAdType = 0;
        private bool isExtendAdTypeSpecified = false;
        private bool isSearchIntentionSpecified = false;

        public bool IsStatusSpecified {
            get {
                return isStatusSpecified;
            }
            set {
                isStatusSpecified = value;
            }
        }
        /// <summary>
        /// Assigning Status raises IsStatusSpecified even when the new text equals the old.
        /// </summary>
        public string Status {
            get {
                return status;
            }
            set {
                isStatusSpecified = true;
                status = value;
            }
        }

        public string BudgetOffLineTime {
            get {
                return budgetOffLineTime;
            }
            set {
                isBudgetOffLineTimeSpecified = true;
                budgetOffLineTime = value;
            }
        }
        public bool IsBudgetOffLineTimeSpecified {
            get {
                return isBudgetOffLineTimeSpecified;
            }
            set {
                isBudgetOffLineTimeSpecified = value;
            }
        }

        /// <summary>
        /// For example, BeginTime = DateTime.MinValue leaves the stored value as it was but turns
        /// IsBeginTimeSpecified from false to true.
        /// </summary>
        public DateTime BeginTime {
            get {
                return beginTime;
            }
            set {
                isBeginTimeSpecified = true;
                beginTime = value;
            }
        }
        public bool IsBeginTimeSpecified {
            get {
                return isBeginTimeSpecified;
            }
            set {
                isBeginTimeSpecified = value;
            }
        }

        /// <summary>
        /// No comparison with BeginTime is made, so an EndTime earlier than BeginTime is stored as
        /// given.
        /// </summary>
        public DateTime EndTime {
            get {
                return endTime;
            }
            set {
                isEndTimeSpecified = true;
                endTime = value;
            }
        }
        public bool IsEndTimeSpecified {
            get {
                return isEndTimeSpecified;
            }
            set {
                isEndTimeSpecified = value;
            }
        }

        public int ShowProb {
            get {
                return showProb;
            }
            set {
                isShowProbSpecified = true;
                showProb = value;
            }
        }
        public bool IsShowProbSpecified {
            get {
                return isShowProbSpecified;
            }
            set {
                isShowProbSpecified = value;
            }
        }

        public double PriceRatio {
            get {
                return priceRatio;
            }
            set {
                isPriceRatioSpecified = true;
                priceRatio = value;
            }
        }
        public bool IsPriceRatioSpecified {
            get {
                return isPriceRatioSpecified;
            }
            set {
                isPriceRatioSpecified = value;
            }
        }

        public int Device {
            get {
                return device;
            }
            set {
                isDeviceSpecified = true;
                device = value;
            }
        }
        public bool IsDeviceSpecified {
            get {
                return isDeviceSpecified;
            }
            set {
                isDeviceSpecified = value;
            }
        }

        public string Schedule {
            get {
                return schedule;
            }
            set {
                isScheduleSpecified = true;
                schedule = value;
            }
        }
        public bool IsScheduleSpecified {
            get {
                return isScheduleSpecified;
            }
            set {
                isScheduleSpecified = value;
            }
        }

        public string RegionTarget {
            get {
                return regionTarget;
            }
            set {
                isRegionTargetSpecified = true;
                regionTarget = value;
            }
        }
        public bool IsRegionTargetSpecified {
            get {
                return isRegionTargetSpecified;
            }
            set {
                isRegionTargetSpecified = value;
            }
        }

        /// <summary>
        /// Assigning string.Empty keeps the default value but still raises IsExcludeIpSpecified,
        /// which lets an empty list be told apart from an untouched one.
        /// </summary>
        public string ExcludeIp {
            get {
                return excludeIp;
            }
            set {
                isExcludeIpSpecified = true;
                excludeIp = value;
            }
        }
        public bool IsExcludeIpSpecified {
            get {
                return isExcludeIpSpecified;
            }
            set {
                isExcludeIpSpecified = value;
            }
        }

        /// <summary>
        /// ExactNegativeWords and NegativeWords are separate fields with separate flags; setting
        /// one leaves the other's flag as it was.
        /// </summary>
        public string ExactNegativeWords {
            get {
                return exactNegativeWords;
            }
            set {
                isExactNegativeWordsSpecified = true;
                exactNegativeWords = value;
            }
        }
        public bool IsExactNegativeWordsSpecified {
            get {
                return isExactNegativeWordsSpecified;
            }
            set {
                isExactNegativeWordsSpecified = value;
            }
        }

        public string NegativeWords {
            get {
                return negativeWords;
            }
            set {
                isNegativeWordsSpecified = true;
                negativeWords = value;
            }
        }
        public bool IsNegativeWordsSpecified {
            get {
                return isNegativeWordsSpecified;
            }
            set {
                isNegativeWordsSpecified = value;
            }
        }

        /// <summary>
        /// Any int is accepted. For example, Pause = 0 stores 0 and sets IsPauseSpecified to true.
        /// </summary>
        public int Pause {
            get {
                return pause;
            }
            set {
                isPauseSpecified = true;
                pause = value;
            }
        }
        public bool IsPauseSpecified {
            get {
                return isPauseSpecified;
            }
            set {
                isPauseSpecified = value;
            }
        }

        /// <summary>
        /// Budget has no lower bound; a negative amount is stored unchanged and its flag raised.
        /// </summary>
        public double Budget {
            get {
                return budget;
            }
            set {
                isBudgetSpecified = true;
                budget = value;
            }
        }
        public bool IsBudgetSpecified {
            get {
                return isBudgetSpecified;
            }
            set {
                isBudgetSpecified = value;
            }
        }

        /// <summary>
        /// Null is accepted and still raises IsDes1Specified.
        /// </summary>
        public string Des1 {
            get {
                return des1;
            }
            set {
                isDes1Specified = true;
                des1 = value;
            }
        }
        public bool IsDes1Specified {
            get {
                return isDes1Specified;
            }
            set {
                isDes1Specified = value;
            }
        }

        public long Src1 {
            get {
                return src1;
            }
            set {
                isSrc1Specified = true;
                src1 = value;
            }
        }
        /// <summary>
        /// Clearing this flag after assigning Src1 marks it unset while keeping the value; a later
        /// Src1 assignment raises it again.
        /// </summary>
        public bool IsSrc1Specified {
            get {
                return isSrc1Specified;
            }
            set {
                isSrc1Specified = value;
            }
        }

        /// <summary>
        /// This property writes searchIntention and raises isSearchIntentionSpecified, which is
        /// read back through IsSearchIntentionSpecified.
        /// </summary>
        public int SearchIntetion {
            get { return searchIntention; }
            set { isSearchIntentionSpecified = true; searchIntention = value; }
        }
        public bool IsSearchIntentionSpecified {
            get { return isSearchIntentionSpecified; }
            set { isSearchIntentionSpecified = value; }
        }
        /// <summary>
        /// ExtendAdType follows the same pattern: any int is stored and its flag raised.
        /// </summary>
        public int ExtendAdType {
            get { return extendAdType; }
            set { isExtendAdTypeSpecified = true; extendAdType = value; }
        }
        public bool IsExtendAdTypeSpecified {
            get { return isExtendAdTypeSpecified; }
            set { isExtendAdTypeSpecified = value; }
        }
    }
}
