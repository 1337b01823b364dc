namespace NorraTor.DDL.customerReportService {
    using System;
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.8662")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public class NewReportDataRes {
        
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
        
        private string ideatrackingurlField;

        private int entryvisitField;

        private int da_uvField;

        private int ipField;

        private int bounceField;

        private float bouncerateField;

        private float pagenumField;

        private float avgdurationField;
        
        private int nuvField;
        private string domainField;
        
        private int pvField;
        private int uidCountField;
        
        public STAT_LEVEL statLevel {
            get {
                return this.statLevelField;
            }
            set {
                this.statLevelField = value;
            }
        }
        
        public TIME_LEVEL reportTimeLevel {
            get {
                return this.reportTimeLevelField;
            }
            set {
                this.reportTimeLevelField = value;
            }
        }
        
        public System.DateTime startDate {
            get {
                return this.startDateField;
            }
            set {
                this.startDateField = value;
            }
        }
        
        public System.DateTime endDate {
            get {
                return this.endDateField;
            }
            set {
                this.endDateField = value;
            }
        }
        
        public System.DateTime startDiff {
            get {
                return this.startDiffField;
            }
            set {
                this.startDiffField = value;
            }
        }
        
        public System.DateTime endDiff {
            get {
                return this.endDiffField;
            }
            set {
                this.endDiffField = value;
            }
        }
        
        public string channelname {
            get {
                return this.channelnameField;
            }
            set {
                this.channelnameField = value;
            }
        }
        
        public string medianame {
            get {
                return this.medianameField;
            }
            set {
                this.medianameField = value;
            }
        }
        
        public string des1 {
            get {
                return this.des1Field;
            }
            set {
                this.des1Field = value;
            }
        }
        
        public string des2 {
            get {
                return this.des2Field;
            }
            set {
                this.des2Field = value;
            }
        }
        
        public string des3 {
            get {
                return this.des3Field;
            }
            set {
                this.des3Field = value;
            }
        }
        
        public string des4 {
            get {
                return this.des4Field;
            }
            set {
                this.des4Field = value;
            }
        }
        
        public string des5 {
            get {
                return this.des5Field;
            }
            set {
                this.des5Field = value;
            }
        }
        
        public int channelid {
            get {
                return this.channelidField;
            }
            set {
                this.channelidField = value;
            }
        }
        
        public int medialid {
            get {
                return this.medialidField;
            }
            set {
                this.medialidField = value;
            }
        }
        
        public string src1 {
            get {
                return this.src1Field;
            }
            set {
                this.src1Field = value;
            }
        }
        
        public string src2 {
            get {
                return this.src2Field;
            }
            set {
                this.src2Field = value;
            }
        }
        
        public string src3 {
            get {
                return this.src3Field;
            }
            set {
                this.src3Field = value;
            }
        }
        
        public int device {
            get {
                return this.deviceField;
            }
            set {
                this.deviceField = value;
            }
        }
        
        public int cid {
            get {
                return this.cidField;
            }
            set {
                this.cidField = value;
            }
        }
        
        public string accname {
            get {
                return this.accnameField;
            }
            set {
                this.accnameField = value;
            }
        }
        
        public int accid {
            get {
                return this.accidField;
            }
            set {
                this.accidField = value;
            }
        }
        
        public int matchType {
            get {
                return this.matchTypeField;
            }
            set {
                this.matchTypeField = value;
            }
        }
        
        public string seid {
            get {
                return this.seidField;
            }
            set {
                this.seidField = value;
            }
        }
        
        public int tag {
            get {
                return this.tagField;
            }
            set {
                this.tagField = value;
            }
        }
        
        public int uid {
            get {
                return this.uidField;
            }
            set {
                this.uidField = value;
            }
        }
        
        public string uname {
            get {
                return this.unameField;
            }
            set {
                this.unameField = value;
            }
        }
        
        public double qs {
            get {
                return this.qsField;
            }
            set {
                this.qsField = value;
            }
        }
        
        public double mqs {
            get {
                return this.mqsField;
            }
            set {
                this.mqsField = value;
            }
        }
        
        public int status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
            }
        }
        
        public int pause {
            get {
                return this.pauseField;
            }
            set {
                this.pauseField = value;
            }
        }
        
        public string kwurl {
            get {
                return this.kwurlField;
            }
            set {
                this.kwurlField = value;
            }
        }
        
        public string kwtrackingurl {
            get {
                return this.kwtrackingurlField;
            }
            set {
                this.kwtrackingurlField = value;
            }
        }
        
        public string murl {
            get {
                return this.murlField;
            }
            set {
                this.murlField = value;
            }
        }
        
        public string mtrackingurl {
            get {
                return this.mtrackingurlField;
            }
            set {
                this.mtrackingurlField = value;
            }
        }
        
        public string ideaurl {
            get {
                return this.ideaurlField;
            }
            set {
                this.ideaurlField = value;
            }
        }
        
        public string ukey {
            get {
                return this.ukeyField;
            }
            set {
                this.ukeyField = value;
            }
        }
        
        public string regiontarget {
            get {
                return this.regiontargetField;
            }
            set {
                this.regiontargetField = value;
            }
        }
        
        public string scheduletime {
            get {
                return this.scheduletimeField;
            }
            set {
                this.scheduletimeField = value;
            }
        }
        
        public double priceratio {
            get {
                return this.priceratioField;
            }
            set {
                this.priceratioField = value;
            }
        }
        
        public string budgetofflinetime {
            get {
                return this.budgetofflinetimeField;
            }
            set {
                this.budgetofflinetimeField = value;
            }
        }
        
        public int arrive {
            get {
                return this.arriveField;
            }
            set {
                this.arriveField = value;
            }
        }
        
        public int uv {
            get {
                return this.uvField;
            }
            set {
                this.uvField = value;
            }
        }
        
        public int imp {
            get {
                return this.impField;
            }
            set {
                this.impField = value;
            }
        }
        
        public double cost {
            get {
                return this.costField;
            }
            set {
                this.costField = value;
            }
        }
        
        public int click {
            get {
                return this.clickField;
            }
            set {
                this.clickField = value;
            }
        }
        
        public double ctr {
            get {
                return this.ctrField;
            }
            set {
                this.ctrField = value;
            }
        }
        
        public double cpc {
            get {
                return this.cpcField;
            }
            set {
                this.cpcField = value;
            }
        }
        
        public double roi {
            get {
                return this.roiField;
            }
            set {
                this.roiField = value;
            }
        }
        
        public double position {
            get {
                return this.positionField;
            }
            set {
                this.positionField = value;
            }
        }
        
        public double bid {
            get {
                return this.bidField;
            }
            set {
                this.bidField = value;
            }
        }
        
        public int showprob {
            get {
                return this.showprobField;
            }
            set {
                this.showprobField = value;
            }
        }
        
        public float budget {
            get {
                return this.budgetField;
            }
            set {
                this.budgetField = value;
            }
        }
        
        public float maxprice {
            get {
                return this.maxpriceField;
            }
            set {
                this.maxpriceField = value;
            }
        }
        
        public float miniprice {
            get {
                return this.minipriceField;
            }
            set {
                this.minipriceField = value;
            }
        }
        
        public float price {
            get {
                return this.priceField;
            }
            set {
                this.priceField = value;
            }
        }
        
        public double orev {
            get {
                return this.orevField;
            }
            set {
                this.orevField = value;
            }
        }
        
        public double[] rev {
            get {
                return this.revField;
            }
            set {
                this.revField = value;
            }
        }
        
        public int revSrcId {
            get {
                return this.revSrcIdField;
            }
            set {
                this.revSrcIdField = value;
            }
        }
        
        public string searchword {
            get {
                return this.searchwordField;
            }
            set {
                this.searchwordField = value;
            }
        }
        
        public System.DateTime createTime {
            get {
                return this.createTimeField;
            }
            set {
                this.createTimeField = value;
            }
        }
        
        public System.DateTime updateTime {
            get {
                return this.updateTimeField;
            }
            set {
                this.updateTimeField = value;
            }
        }
        
        public string errorMsg {
            get {
                return this.errorMsgField;
            }
            set {
                this.errorMsgField = value;
            }
        }
        
        public string ideatrackingurl {
            get {
                return this.ideatrackingurlField;
            }
            set {
                this.ideatrackingurlField = value;
            }
        }

        public int entryvisit {
            get {
                return this.entryvisitField;
            }
            set {
                this.entryvisitField = value;
            }
        }

        public int da_uv {
            get {
                return this.da_uvField;
            }
            set {
                this.da_uvField = value;
            }
        }

        public int ip {
            get {
                return this.ipField;
            }
            set {
                this.ipField = value;
            }
        }

        public int bounce {
            get {
                return this.bounceField;
            }
            set {
                this.bounceField = value;
            }
        }

        public float bouncerate {
            get {
                return this.bouncerateField;
            }
            set {
                this.bouncerateField = value;
            }
        }

        public float pagenum {
            get {
                return this.pagenumField;
            }
            set {
                this.pagenumField = value;
            }
        }

        public float avgduration {
            get {
                return this.avgdurationField;
            }
            set {
                this.avgdurationField = value;
            }
        }
        
        public int nuv {
            get {
                return this.nuvField;
            }
            set {
                this.nuvField = value;
            }
        }
        
        public string domain {
            get {
                return this.domainField;
            }
            set {
                this.domainField = value;
            }
        }
        
        public int pv {
            get {
                return this.pvField;
            }
            set {
                this.pvField = value;
            }
        }
        
        public int uidCount {
            get {
                return this.uidCountField;
            }
            set {
                this.uidCountField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.8662")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public class KwQsInfo {
        
        private int cidField;
        
        private int accidField;
        
        private int deviceField;
        
        private int qsField;
        
        private int kwAllCountField;
        
        private int kwImpCountField;
        
        private int kwClickCountField;
        
        private int impField;
        
        private int clickField;
        
        private double costField;
        
        private string impRateField;
        
        private string clickRateField;
        
        private string costRateField;
        
        private System.DateTime startDateField;
        
        private System.DateTime endDateField;
        
        private System.DateTime startDiffField;
        
        private System.DateTime endDiffField;
        
        public int cid {
            get {
                return this.cidField;
            }
            set {
                this.cidField = value;
            }
        }
        
        public int accid {
            get {
                return this.accidField;
            }
            set {
                this.accidField = value;
            }
        }
        
        public int device {
            get {
                return this.deviceField;
            }
            set {
                this.deviceField = value;
            }
        }
        
        public int qs {
            get {
                return this.qsField;
            }
            set {
                this.qsField = value;
            }
        }
        
        public int kwAllCount {
            get {
                return this.kwAllCountField;
            }
            set {
                this.kwAllCountField = value;
            }
        }
        
        public int kwImpCount {
            get {
                return this.kwImpCountField;
            }
            set {
                this.kwImpCountField = value;
            }
        }
        
        public int kwClickCount {
            get {
                return this.kwClickCountField;
            }
            set {
                this.kwClickCountField = value;
            }
        }
        
        public int imp {
            get {
                return this.impField;
            }
            set {
                this.impField = value;
            }
        }
        
        public int click {
            get {
                return this.clickField;
            }
            set {
                this.clickField = value;
            }
        }
        
        public double cost {
            get {
                return this.costField;
            }
            set {
                this.costField = value;
            }
        }
        
        public string impRate {
            get {
                return this.impRateField;
            }
            set {
                this.impRateField = value;
            }
        }
        
        public string clickRate {
            get {
                return this.clickRateField;
            }
            set {
                this.clickRateField = value;
            }
        }
        
        public string costRate {
            get {
                return this.costRateField;
            }
            set {
                this.costRateField = value;
            }
        }
        
        public System.DateTime startDate {
            get {
                return this.startDateField;
            }
            set {
                this.startDateField = value;
            }
        }
        
        public System.DateTime endDate {
            get {
                return this.endDateField;
            }
            set {
                this.endDateField = value;
            }
        }
        
        public System.DateTime startDiff {
            get {
                return this.startDiffField;
            }
            set {
                this.startDiffField = value;
            }
        }
        
        public System.DateTime endDiff {
            get {
                return this.endDiffField;
            }
            set {
                this.endDiffField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.8662")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public class KWsTopInfo {
        
        private int cidField;
        
        private int accidField;
        
        private int deviceField;
        
        private int requestTypeField;
        
        private int impField;
        
        private int clickField;
        
        private float costField;
        
        private string descField;
        
        private System.DateTime startDateField;
        
        private System.DateTime endDateField;
        
        private System.DateTime startDiffField;
        
        private System.DateTime endDiffField;
        
        public int cid {
            get {
                return this.cidField;
            }
            set {
                this.cidField = value;
            }
        }
        
        public int accid {
            get {
                return this.accidField;
            }
            set {
                this.accidField = value;
            }
        }
        
        public int device {
            get {
                return this.deviceField;
            }
            set {
                this.deviceField = value;
            }
        }
        
        public int requestType {
            get {
                return this.requestTypeField;
            }
            set {
                this.requestTypeField = value;
            }
        }
        
        public int imp {
            get {
                return this.impField;
            }
            set {
                this.impField = value;
            }
        }
        
        public int click {
            get {
                return this.clickField;
            }
            set {
                this.clickField = value;
            }
        }
        
        public float cost {
            get {
                return this.costField;
            }
            set {
                this.costField = value;
            }
        }
        
        public string desc {
            get {
                return this.descField;
            }
            set {
                this.descField = value;
            }
        }
        
        public System.DateTime startDate {
            get {
                return this.startDateField;
            }
            set {
                this.startDateField = value;
            }
        }
        
        public System.DateTime endDate {
            get {
                return this.endDateField;
            }
            set {
                this.endDateField = value;
            }
        }
        
        public System.DateTime startDiff {
            get {
                return this.startDiffField;
            }
            set {
                this.startDiffField = value;
            }
        }
        
        public System.DateTime endDiff {
            get {
                return this.endDiffField;
            }
            set {
                this.endDiffField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.8662")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public class KWReportDataRes {
        
        private string channeltypenameField;
        
        private int channeltypeidField;
        
        private string channelnameField;
        
        private string medianameField;
        
        private System.DateTime startDateField;
        
        private System.DateTime endDateField;
        
        private System.DateTime startDiffField;
        
        private System.DateTime endDiffField;
        
        private int channelidField;
        
        private int medialidField;
        
        private int cidField;
        
        private string accnameField;
        
        private int accidField;
        
        private int impField;
        
        private double costField;
        
        private int clickField;
        
        private string des1Field;
        
        private string des2Field;
        
        private string des3Field;
        
        private string src3Field;
        
        private int matchTypeField;
        
        private double cpcField;
        
        private double ctrField;
        
        private double roiField;
        
        private double orevField;
        
        private double[] revField;
        
        public string channeltypename {
            get {
                return this.channeltypenameField;
            }
            set {
                this.channeltypenameField = value;
            }
        }
        
        public int channeltypeid {
            get {
                return this.channeltypeidField;
            }
            set {
                this.channeltypeidField = value;
            }
        }
        
        public string channelname {
            get {
                return this.channelnameField;
            }
            set {
                this.channelnameField = value;
            }
        }
        
        public string medianame {
            get {
                return this.medianameField;
            }
            set {
                this.medianameField = value;
            }
        }
        
        public System.DateTime startDate {
            get {
                return this.startDateField;
            }
            set {
                this.startDateField = value;
            }
        }
        
        public System.DateTime endDate {
            get {
                return this.endDateField;
            }
            set {
                this.endDateField = value;
            }
        }
        
        public System.DateTime startDiff {
            get {
                return this.startDiffField;
            }
            set {
                this.startDiffField = value;
            }
        }
        
        public System.DateTime endDiff {
            get {
                return this.endDiffField;
            }
            set {
                this.endDiffField = value;
            }
        }
        
        public int channelid {
            get {
                return this.channelidField;
            }
            set {
                this.channelidField = value;
            }
        }
        
        public int medialid {
            get {
                return this.medialidField;
            }
            set {
                this.medialidField = value;
            }
        }
        
        public int cid {
            get {
                return this.cidField;
            }
            set {
                this.cidField = value;
            }
        }
        
        public string accname {
            get {
                return this.accnameField;
            }
            set {
                this.accnameField = value;
            }
        }
        
        public int accid {
            get {
                return this.accidField;
            }
            set {
                this.accidField = value;
            }
        }
        
        public int imp {
            get {
                return this.impField;
            }
            set {
                this.impField = value;
            }
        }
        
        public double cost {
            get {
                return this.costField;
            }
            set {
                this.costField = value;
            }
        }
        
        public int click {
            get {
                return this.clickField;
            }
            set {
                this.clickField = value;
            }
        }
        
        public string des1 {
            get {
                return this.des1Field;
            }
            set {
                this.des1Field = value;
            }
        }
        
        public string des2 {
            get {
                return this.des2Field;
            }
            set {
                this.des2Field = value;
            }
        }
        
        public string des3 {
            get {
                return this.des3Field;
            }
            set {
                this.des3Field = value;
            }
        }
        
        public string src3 {
            get {
                return this.src3Field;
            }
            set {
                this.src3Field = value;
            }
        }
        
        public int matchType {
            get {
                return this.matchTypeField;
            }
            set {
                this.matchTypeField = value;
            }
        }
        
        public double cpc {
            get {
                return this.cpcField;
            }
            set {
                this.cpcField = value;
            }
        }
        
        public double ctr {
            get {
                return this.ctrField;
            }
            set {
                this.ctrField = value;
            }
        }
        
        public double roi {
            get {
                return this.roiField;
            }
            set {
                this.roiField = value;
            }
        }
        
        public double orev {
            get {
                return this.orevField;
            }
            set {
                this.orevField = value;
            }
        }
        
        public double[] rev {
            get {
                return this.revField;
            }
            set {
                this.revField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.8662")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public class WebServiceError {
        
        private int errorCodeField;
        
        private string errmsgField;
        
        public int errorCode {
            get {
                return this.errorCodeField;
            }
            set {
                this.errorCodeField = value;
            }
        }
        
        public string errmsg {
            get {
                return this.errmsgField;
            }
            set {
                this.errmsgField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.8662")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AutoReportDataListResponse))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AccReportDataListResponse))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(UpdateTimeInfoListResponse))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ByteResponse))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(NetReportDataListResponse))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(NewReportDataListResponse))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GetPlanCostResp))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GetKwQsCostResp))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GetTopKwCostResp))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GetCostAndRevByKeywordResponse))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public class BaseResponse {
        
        private int statusField;
        
        private double oprtimeField;
        
        private WebServiceError[] errorsField;
        
        public int status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
            }
        }
        
        public double oprtime {
            get {
                return this.oprtimeField;
            }
            set {
                this.oprtimeField = value;
            }
        }
        
        public WebServiceError[] errors {
            get {
                return this.errorsField;
            }
            set {
                this.errorsField = value;
            }
        }
    }
}
