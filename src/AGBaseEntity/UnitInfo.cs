/*
 * Holds one unit record as value/flag pairs. Src1, Src2, Des2, MaxPrice, Pause, the two
 * negative-word strings and Status each come with a bool flag that starts false and is set true by
 * that value's setter. The flag setters let a caller clear or force a flag on its own, so the
 * flag, not the value, shows what was assigned. No value is checked or converted.
 */
namespace AGBaseEntity {
    public class UnitInfo {
        /// <summary>
        /// The two numeric ids have separate flags; assigning Src2 leaves IsSrc1Specified as it
        /// was.
        /// </summary>
        private long src1 = 0;
        private bool isSrc1Specified = false;
        private long src2 = 0;
        private bool isSrc2Specified = false;
        private string des2 = string.Empty;
        private bool isDes2Specified = false;
        /// <summary>
        /// maxPrice defaults to 0. MaxPrice = 0 keeps that value but turns IsMaxPriceSpecified
        /// true.
        /// </summary>
        private double maxPrice = 0;
        private bool isMaxPriceSpecified = false;
        private int pause = 0;
        private bool isPauseSpecified = false;
        /// <summary>
        /// Strings default to string.Empty, so an unset one reads as empty rather than null.
        /// </summary>
        private string negativeWords = string.Empty;
        private bool isNegativeWordsSpecified = false;
        private string exactNegativeWords = string.Empty;
        private bool isExactNegativeWordsSpecified = false;
        private string status = string.Empty;
        private bool isStatusSpecified = false;

        public string Status {
            get {
                return status;
            }
            set {
                isStatusSpecified = true;
                status = value;
            }
        }
        public bool IsStatusSpecified {
            get {
                return isStatusSpecified;
            }
            set {
                isStatusSpecified = value;
            }
        }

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
        /// Any int is stored; no set of allowed pause codes is enforced here.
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
        /// A negative or very large MaxPrice is stored as given, with no bound applied.
        /// </summary>
        public double MaxPrice {
            get {
                return maxPrice;
            }
            set {
                isMaxPriceSpecified = true;
                maxPrice = value;
            }
        }
        public bool IsMaxPriceSpecified {
            get {
                return isMaxPriceSpecified;
            }
            set {
                isMaxPriceSpecified = value;
            }
        }

        /// <summary>
        /// Null is accepted and still raises IsDes2Specified.
        /// </summary>
        public string Des2 {
            get {
                return des2;
            }
            set {
                isDes2Specified = true;
                des2 = value;
            }
        }
        public bool IsDes2Specified {
            get {
                return isDes2Specified;
            }
            set {
                isDes2Specified = value;
            }
        }

        public long Src2 {
            get {
                return src2;
            }
            set {
                isSrc2Specified = true;
                src2 = value;
            }
        }
        public bool IsSrc2Specified {
            get {
                return isSrc2Specified;
            }
            set {
                isSrc2Specified = value;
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
        /// Setting this to false after Src1 was assigned keeps the stored id but marks it unset; a
        /// later Src1 assignment raises it again.
        /// </summary>
        public bool IsSrc1Specified {
            get {
                return isSrc1Specified;
            }
            set {
                isSrc1Specified = value;
            }
        }

    }
}
