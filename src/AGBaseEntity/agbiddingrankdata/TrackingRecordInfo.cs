/*
 * Holds one tracking record for a target: three ids, a desktop and a mobile tracking URL, an int
 * result with its text, and three text fields. All properties are plain get/set with no validation
 * and no assigned-flags, so a new instance reads 0 for the ids and the result and null for every
 * string.
 */
namespace AGBaseEntity.agbiddingrankdata {
    public class TrackingRecordInfo {

        private long src1;
        private long src2;
        private long src3;
        /// <summary>
        /// The two URLs are stored separately; setting one never fills the other.
        /// </summary>
        private string trackingURL;
        private string trackingURL_Mobile;
        /// <summary>
        /// result defaults to 0. No code here maps its values to meanings, and ResultInfo is not
        /// derived from it.
        /// </summary>
        private int result;
        private string resultInfo;
        /// <summary>
        /// The three text fields start as null and are independent of the ids; assigning Src1 does
        /// not fill Des1.
        /// </summary>
        private string des1;
        private string des2;
        private string des3;

        public long Src1 {
            get {
                return this.src1;
            }
            set {
                this.src1 = value;
            }
        }
        public long Src2 {
            get {
                return this.src2;
            }
            set {
                this.src2 = value;
            }
        }
        public long Src3 {
            get {
                return this.src3;
            }
            set {
                this.src3 = value;
            }
        }
        public string TrackingURL {
            get {
                return this.trackingURL;
            }
            set {
                this.trackingURL = value;
            }
        }
        public string TrackingURL_Mobile {
            get {
                return this.trackingURL_Mobile;
            }
            set {
                this.trackingURL_Mobile = value;
            }
        }
        public int Result {
            get {
                return this.result;
            }
            set {
                this.result = value;
            }
        }
        public string ResultInfo {
            get {
                return this.resultInfo;
            }
            set {
                this.resultInfo = value;
            }
        }
        public string Des1 {
            get {
                return this.des1;
            }
            set {
                this.des1 = value;
            }
        }
        public string Des2 {
            get {
                return this.des2;
            }
            set {
                this.des2 = value;
            }
        }
        public string Des3 {
            get {
                return this.des3;
            }
            set {
                this.des3 = value;
            }
        }
    }
}
