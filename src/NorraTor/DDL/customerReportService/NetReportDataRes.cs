namespace NorraTor.DDL.customerReportService {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.8662")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://tempuri.org/")]
    public partial class NetReportDataRes {
        private STAT_LEVEL statLevelField;
        
        private TIME_LEVEL reportTimeLevelField;
        
        private System.DateTime startDateField;
        
        private System.DateTime endDateField;
        
        private System.DateTime startDiffField;
        
        private System.DateTime endDiffField;
        
        private string channelnameField;
        
        private string medianameField;
        
        private string des1Field;
        
        private string des2Field;
        
        private string des3Field;
        
        private string des4Field;
        
        private string des5Field;
        
        private int channelidField;
        
        private int medialidField;
        
        private string src1Field;
        
        private string src2Field;
        
        private string src3Field;
        
        private int deviceField;
        
        private int cidField;
        
        private string accnameField;
        
        private int accidField;
        
        private int matchTypeField;
        
        private string seidField;
        
        private int tagField;
        
        private int uidField;
        
        private string unameField;
        
        private double qsField;
        
        private double mqsField;
        
        private int statusField;
        
        private int pauseField;
        
        private string kwurlField;
        
        private string kwtrackingurlField;
        
        private string murlField;
        
        private string mtrackingurlField;
        
        private string ideaurlField;
        
        private string ukeyField;
        
        private string regiontargetField;
        
        private string scheduletimeField;
        
        private double priceratioField;
        
        private string budgetofflinetimeField;
        
        private int arriveField;
        
        private int uvField;
        
        private int impField;
        
        private double costField;
        
        private int clickField;
        
        private double ctrField;
        
        private double cpcField;
        
        private double roiField;
        
        private double positionField;
        
        private double bidField;
        
        private int showprobField;
        
        private float budgetField;
        
        private float maxpriceField;
        
        private float minipriceField;
        
        private float priceField;
        
        private double orevField;
        
        private double[] revField;
        
        private int revSrcIdField;
        
        private string searchwordField;
        
        private System.DateTime createTimeField;
        
        private System.DateTime updateTimeField;
        
        private string errorMsgField;
        
        private int adTypeField;
        
        private int widthField;
        
        private int heightField;
        
        private string imageUrlField;
        
        private string ideaTrackUrlField;
        
        private string webSiteField;
        
        private int pvField;
        
        private int entryvisitField;
        
        private int da_uvField;
        
        private int ipField;
        
        private int bounceField;
        
        private float bouncerateField;
        
        private float pagenumField;
        
        private float avgdurationField;
        
        private int nuvField;
        
        private string domainField;

        private string luKwField;

        /// <remarks/>
        public STAT_LEVEL statLevel {
            get {
                return this.statLevelField;
            }
            set {
                this.statLevelField = value;
            }
        }
        
        /// <remarks/>
        public TIME_LEVEL reportTimeLevel {
            get {
                return this.reportTimeLevelField;
            }
            set {
                this.reportTimeLevelField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime startDate {
            get {
                return this.startDateField;
            }
            set {
                this.startDateField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime endDate {
            get {
                return this.endDateField;
            }
            set {
                this.endDateField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime startDiff {
            get {
                return this.startDiffField;
            }
            set {
                this.startDiffField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime endDiff {
            get {
                return this.endDiffField;
            }
            set {
                this.endDiffField = value;
            }
        }
        
        /// <remarks/>
        public string channelname {
            get {
                return this.channelnameField;
            }
            set {
                this.channelnameField = value;
            }
        }
        
        /// <remarks/>
        public string medianame {
            get {
                return this.medianameField;
            }
            set {
                this.medianameField = value;
            }
        }
        
        /// <remarks/>
        public string des1 {
            get {
                return this.des1Field;
            }
            set {
                this.des1Field = value;
            }
        }
        
        /// <remarks/>
        public string des2 {
            get {
                return this.des2Field;
            }
            set {
                this.des2Field = value;
            }
        }
        
        /// <remarks/>
        public string des3 {
            get {
                return this.des3Field;
            }
            set {
                this.des3Field = value;
            }
        }
        
        /// <remarks/>
        public string des4 {
            get {
                return this.des4Field;
            }
            set {
                this.des4Field = value;
            }
        }
        
        /// <remarks/>
        public string des5 {
            get {
                return this.des5Field;
            }
            set {
                this.des5Field = value;
            }
        }
        
        /// <remarks/>
        public int channelid {
            get {
                return this.channelidField;
            }
            set {
                this.channelidField = value;
            }
        }
        
        /// <remarks/>
        public int medialid {
            get {
                return this.medialidField;
            }
            set {
                this.medialidField = value;
            }
        }
        
        /// <remarks/>
        public string src1 {
            get {
                return this.src1Field;
            }
            set {
                this.src1Field = value;
            }
        }
        
        /// <remarks/>
        public string src2 {
            get {
                return this.src2Field;
            }
            set {
                this.src2Field = value;
            }
        }
        
        /// <remarks/>
        public string src3 {
            get {
                return this.src3Field;
            }
            set {
                this.src3Field = value;
            }
        }
        
        /// <remarks/>
        public int device {
            get {
                return this.deviceField;
            }
            set {
                this.deviceField = value;
            }
        }
        
        /// <remarks/>
        public int cid {
            get {
                return this.cidField;
            }
            set {
                this.cidField = value;
            }
        }
        
        /// <remarks/>
        public string accname {
            get {
                return this.accnameField;
            }
            set {
                this.accnameField = value;
            }
        }
        
        /// <remarks/>
        public int accid {
            get {
                return this.accidField;
            }
            set {
                this.accidField = value;
            }
        }
        
        /// <remarks/>
        public int matchType {
            get {
                return this.matchTypeField;
            }
            set {
                this.matchTypeField = value;
            }
        }
        
        /// <remarks/>
        public string seid {
            get {
                return this.seidField;
            }
            set {
                this.seidField = value;
            }
        }
        
        /// <remarks/>
        public int tag {
            get {
                return this.tagField;
            }
            set {
                this.tagField = value;
            }
        }
        
        /// <remarks/>
        public int uid {
            get {
                return this.uidField;
            }
            set {
                this.uidField = value;
            }
        }
        
        /// <remarks/>
        public string uname {
            get {
                return this.unameField;
            }
            set {
                this.unameField = value;
            }
        }
        
        /// <remarks/>
        public double qs {
            get {
                return this.qsField;
            }
            set {
                this.qsField = value;
            }
        }
        
        /// <remarks/>
        public double mqs {
            get {
                return this.mqsField;
            }
            set {
                this.mqsField = value;
            }
        }
        
        /// <remarks/>
        public int status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
            }
        }
        
        /// <remarks/>
        public int pause {
            get {
                return this.pauseField;
            }
            set {
                this.pauseField = value;
            }
        }
        
        /// <remarks/>
        public string kwurl {
            get {
                return this.kwurlField;
            }
            set {
                this.kwurlField = value;
            }
        }
        
        /// <remarks/>
        public string kwtrackingurl {
            get {
                return this.kwtrackingurlField;
            }
            set {
                this.kwtrackingurlField = value;
            }
        }
        
        /// <remarks/>
        public string murl {
            get {
                return this.murlField;
            }
            set {
                this.murlField = value;
            }
        }
        
        /// <remarks/>
        public string mtrackingurl {
            get {
                return this.mtrackingurlField;
            }
            set {
                this.mtrackingurlField = value;
            }
        }
        
        /// <remarks/>
        public string ideaurl {
            get {
                return this.ideaurlField;
            }
            set {
                this.ideaurlField = value;
            }
        }
        
        /// <remarks/>
        public string ukey {
            get {
                return this.ukeyField;
            }
            set {
                this.ukeyField = value;
            }
        }
        
        /// <remarks/>
        public string regiontarget {
            get {
                return this.regiontargetField;
            }
            set {
                this.regiontargetField = value;
            }
        }
        
        /// <remarks/>
        public string scheduletime {
            get {
                return this.scheduletimeField;
            }
            set {
                this.scheduletimeField = value;
            }
        }
        
        /// <remarks/>
        public double priceratio {
            get {
                return this.priceratioField;
            }
            set {
                this.priceratioField = value;
            }
        }
        
        /// <remarks/>
        public string budgetofflinetime {
            get {
                return this.budgetofflinetimeField;
            }
            set {
                this.budgetofflinetimeField = value;
            }
        }
        
        /// <remarks/>
        public int arrive {
            get {
                return this.arriveField;
            }
            set {
                this.arriveField = value;
            }
        }
        
        /// <remarks/>
        public int uv {
            get {
                return this.uvField;
            }
            set {
                this.uvField = value;
            }
        }
        
        /// <remarks/>
        public int imp {
            get {
                return this.impField;
            }
            set {
                this.impField = value;
            }
        }
        
        /// <remarks/>
        public double cost {
            get {
                return this.costField;
            }
            set {
                this.costField = value;
            }
        }
        
        /// <remarks/>
        public int click {
            get {
                return this.clickField;
            }
            set {
                this.clickField = value;
            }
        }
        
        /// <remarks/>
        public double ctr {
            get {
                return this.ctrField;
            }
            set {
                this.ctrField = value;
            }
        }
        
        /// <remarks/>
        public double cpc {
            get {
                return this.cpcField;
            }
            set {
                this.cpcField = value;
            }
        }
        
        /// <remarks/>
        public double roi {
            get {
                return this.roiField;
            }
            set {
                this.roiField = value;
            }
        }
        
        /// <remarks/>
        public double position {
            get {
                return this.positionField;
            }
            set {
                this.positionField = value;
            }
        }
        
        /// <remarks/>
        public double bid {
            get {
                return this.bidField;
            }
            set {
                this.bidField = value;
            }
        }
        
        /// <remarks/>
        public int showprob {
            get {
                return this.showprobField;
            }
            set {
                this.showprobField = value;
            }
        }
        
        /// <remarks/>
        public float budget {
            get {
                return this.budgetField;
            }
            set {
                this.budgetField = value;
            }
        }
        
        /// <remarks/>
        public float maxprice {
            get {
                return this.maxpriceField;
            }
            set {
                this.maxpriceField = value;
            }
        }
        
        /// <remarks/>
        public float miniprice {
            get {
                return this.minipriceField;
            }
            set {
                this.minipriceField = value;
            }
        }
        
        /// <remarks/>
        public float price {
            get {
                return this.priceField;
            }
            set {
                this.priceField = value;
            }
        }
        
        /// <remarks/>
        public double orev {
            get {
                return this.orevField;
            }
            set {
                this.orevField = value;
            }
        }
        
        /// <remarks/>
        public double[] rev {
            get {
                return this.revField;
            }
            set {
                this.revField = value;
            }
        }
        
        /// <remarks/>
        public int revSrcId {
            get {
                return this.revSrcIdField;
            }
            set {
                this.revSrcIdField = value;
            }
        }
        
        /// <remarks/>
        public string searchword {
            get {
                return this.searchwordField;
            }
            set {
                this.searchwordField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime createTime {
            get {
                return this.createTimeField;
            }
            set {
                this.createTimeField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime updateTime {
            get {
                return this.updateTimeField;
            }
            set {
                this.updateTimeField = value;
            }
        }
        
        /// <remarks/>
        public string errorMsg {
            get {
                return this.errorMsgField;
            }
            set {
                this.errorMsgField = value;
            }
        }
        
        /// <remarks/>
        public int AdType {
            get {
                return this.adTypeField;
            }
            set {
                this.adTypeField = value;
            }
        }
        
        /// <remarks/>
        public int Width {
            get {
                return this.widthField;
            }
            set {
                this.widthField = value;
            }
        }
        
        /// <remarks/>
        public int Height {
            get {
                return this.heightField;
            }
            set {
                this.heightField = value;
            }
        }
        
        /// <remarks/>
        public string ImageUrl {
            get {
                return this.imageUrlField;
            }
            set {
                this.imageUrlField = value;
            }
        }
        
        /// <remarks/>
        public string IdeaTrackUrl {
            get {
                return this.ideaTrackUrlField;
            }
            set {
                this.ideaTrackUrlField = value;
            }
        }
        
        /// <remarks/>
        public string WebSite {
            get {
                return this.webSiteField;
            }
            set {
                this.webSiteField = value;
            }
        }
        
        /// <remarks/>
        public int pv {
            get {
                return this.pvField;
            }
            set {
                this.pvField = value;
            }
        }
        
        /// <remarks/>
        public int entryvisit {
            get {
                return this.entryvisitField;
            }
            set {
                this.entryvisitField = value;
            }
        }
        
        /// <remarks/>
        public int da_uv {
            get {
                return this.da_uvField;
            }
            set {
                this.da_uvField = value;
            }
        }
        
        /// <remarks/>
        public int ip {
            get {
                return this.ipField;
            }
            set {
                this.ipField = value;
            }
        }
        
        /// <remarks/>
        public int bounce {
            get {
                return this.bounceField;
            }
            set {
                this.bounceField = value;
            }
        }
        
        /// <remarks/>
        public float bouncerate {
            get {
                return this.bouncerateField;
            }
            set {
                this.bouncerateField = value;
            }
        }
        
        /// <remarks/>
        public float pagenum {
            get {
                return this.pagenumField;
            }
            set {
                this.pagenumField = value;
            }
        }
        
        /// <remarks/>
        public float avgduration {
            get {
                return this.avgdurationField;
            }
            set {
                this.avgdurationField = value;
            }
        }
        
        /// <remarks/>
        public int nuv {
            get {
                return this.nuvField;
            }
            set {
                this.nuvField = value;
            }
        }
        
        /// <remarks/>
        public string domain {
            get {
                return this.domainField;
            }
            set {
                this.domainField = value;
            }
        }

        /// <remarks/>
        public string luKw {
            get {
                return this.luKwField;
            }
            set {
                this.luKwField = value;
            }
        }
    }
}
