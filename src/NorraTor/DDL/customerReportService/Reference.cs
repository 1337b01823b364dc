namespace NorraTor.DDL.customerReportService {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.8662")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", IsNullable=false)]
    public class MySoapHeader : System.Web.Services.Protocols.SoapHeader {
        
        private string tokenField;
        
        private int productIdField;
        
        private string usernameField;
        
        private System.Xml.XmlAttribute[] anyAttrField;
        
        /// <remarks/>
        public string Token {
            get {
                return this.tokenField;
            }
            set {
                this.tokenField = value;
            }
        }
        
        /// <remarks/>
        public int ProductId {
            get {
                return this.productIdField;
            }
            set {
                this.productIdField = value;
            }
        }
        
        /// <remarks/>
        public string Username {
            get {
                return this.usernameField;
            }
            set {
                this.usernameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public System.Xml.XmlAttribute[] AnyAttr {
            get {
                return this.anyAttrField;
            }
            set {
                this.anyAttrField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.8662")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public class AutoReportOption {
        
        private int reportTypeField;
        
        private System.DateTime dateLineField;
        
        private int channeltypeField;
        
        /// <remarks/>
        public int reportType {
            get {
                return this.reportTypeField;
            }
            set {
                this.reportTypeField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime dateLine {
            get {
                return this.dateLineField;
            }
            set {
                this.dateLineField = value;
            }
        }
        
        /// <remarks/>
        public int channeltype {
            get {
                return this.channeltypeField;
            }
            set {
                this.channeltypeField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.8662")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public class AccoutReportOption {
        
        private ACC_STAT_LEVEL statLevelField;
        
        private ACC_TIME_LEVEL timeLevelField;
        
        private System.DateTime startDateField;
        
        private System.DateTime endDateField;
        
        private Device deviceField;
        
        private bool isSUMField;
        
        private int[] accidListField;
        
        private int[] mediaIdListField;
        
        private int[] channelIdListField;
        
        /// <remarks/>
        public ACC_STAT_LEVEL statLevel {
            get {
                return this.statLevelField;
            }
            set {
                this.statLevelField = value;
            }
        }
        
        /// <remarks/>
        public ACC_TIME_LEVEL timeLevel {
            get {
                return this.timeLevelField;
            }
            set {
                this.timeLevelField = value;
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
        public Device device {
            get {
                return this.deviceField;
            }
            set {
                this.deviceField = value;
            }
        }
        
        /// <remarks/>
        public bool isSUM {
            get {
                return this.isSUMField;
            }
            set {
                this.isSUMField = value;
            }
        }
        
        /// <remarks/>
        public int[] accidList {
            get {
                return this.accidListField;
            }
            set {
                this.accidListField = value;
            }
        }
        
        /// <remarks/>
        public int[] mediaIdList {
            get {
                return this.mediaIdListField;
            }
            set {
                this.mediaIdListField = value;
            }
        }
        
        /// <remarks/>
        public int[] channelIdList {
            get {
                return this.channelIdListField;
            }
            set {
                this.channelIdListField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.8662")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public class AnalysisOption {
        
        private int deviceField;
        
        private STAT_TYPE reportStatTypeField;
        
        private System.DateTime startDateField;
        
        private System.DateTime endDateField;
        
        private int[] accidListField;
        
        private bool isgroupbyaccidField;
        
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
        public STAT_TYPE reportStatType {
            get {
                return this.reportStatTypeField;
            }
            set {
                this.reportStatTypeField = value;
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
        public int[] accidList {
            get {
                return this.accidListField;
            }
            set {
                this.accidListField = value;
            }
        }
        
        /// <remarks/>
        public bool isgroupbyaccid {
            get {
                return this.isgroupbyaccidField;
            }
            set {
                this.isgroupbyaccidField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.8662")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public class NetReportOption {
        
        private int accidField;
        
        private int deviceField;
        
        private NET_STAT_LEVEL reportStatLevelField;
        
        private NET_TIME_LEVEL reportTimeLevelField;
        
        private System.DateTime startDateField;
        
        private System.DateTime endDateField;
        
        private string[] src1FilterListField;
        
        private string[] src2FilterListField;
        
        private string[] src3FilterListField;
        
        private string[] ideaFilterListField;
        
        private string[] des4FilterListField;
        
        private string[] des5FilterListField;
        
        private int revDateModeField;
        
        private int[] accidListField;
        
        private string[] mediaIdListField;
        
        private string[] channelIdListField;
        
        private string[] webSiteListField;
        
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
        public int device {
            get {
                return this.deviceField;
            }
            set {
                this.deviceField = value;
            }
        }
        
        /// <remarks/>
        public NET_STAT_LEVEL reportStatLevel {
            get {
                return this.reportStatLevelField;
            }
            set {
                this.reportStatLevelField = value;
            }
        }
        
        /// <remarks/>
        public NET_TIME_LEVEL reportTimeLevel {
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
        public string[] src1FilterList {
            get {
                return this.src1FilterListField;
            }
            set {
                this.src1FilterListField = value;
            }
        }
        
        /// <remarks/>
        public string[] src2FilterList {
            get {
                return this.src2FilterListField;
            }
            set {
                this.src2FilterListField = value;
            }
        }
        
        /// <remarks/>
        public string[] src3FilterList {
            get {
                return this.src3FilterListField;
            }
            set {
                this.src3FilterListField = value;
            }
        }
        
        /// <remarks/>
        public string[] ideaFilterList {
            get {
                return this.ideaFilterListField;
            }
            set {
                this.ideaFilterListField = value;
            }
        }
        
        /// <remarks/>
        public string[] des4FilterList {
            get {
                return this.des4FilterListField;
            }
            set {
                this.des4FilterListField = value;
            }
        }
        
        /// <remarks/>
        public string[] des5FilterList {
            get {
                return this.des5FilterListField;
            }
            set {
                this.des5FilterListField = value;
            }
        }
        
        /// <remarks/>
        public int revDateMode {
            get {
                return this.revDateModeField;
            }
            set {
                this.revDateModeField = value;
            }
        }
        
        /// <remarks/>
        public int[] accidList {
            get {
                return this.accidListField;
            }
            set {
                this.accidListField = value;
            }
        }
        
        /// <remarks/>
        public string[] mediaIdList {
            get {
                return this.mediaIdListField;
            }
            set {
                this.mediaIdListField = value;
            }
        }
        
        /// <remarks/>
        public string[] channelIdList {
            get {
                return this.channelIdListField;
            }
            set {
                this.channelIdListField = value;
            }
        }
        
        /// <remarks/>
        public string[] WebSiteList {
            get {
                return this.webSiteListField;
            }
            set {
                this.webSiteListField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.8662")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public class ReportOption {
        
        private int deviceField;
        
        private int accidField;
        
        private int uidField;
        
        private STAT_LEVEL reportStatLevelField;
        
        private STAT_LEVEL reportOptSetStatLevelField;
        
        private TIME_LEVEL reportTimeLevelField;
        
        private System.DateTime startDateField;
        
        private System.DateTime endDateField;
        
        private string[] src1FilterListField;
        
        private string[] src2FilterListField;
        
        private string[] src3FilterListField;
        
        private string[] ideaFilterListField;
        
        private string[] des4FilterListField;
        
        private string[] des5FilterListField;
        
        private int revDateModeField;
        
        private int matchTypeField;
        
        private string[] attriSetField;
        
        private int[] accidListField;
        
        private int[] uidListField;
        
        private string[] mediaIdListField;
        
        private string[] channelIdListField;
        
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
        public int accid {
            get {
                return this.accidField;
            }
            set {
                this.accidField = value;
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
        public STAT_LEVEL reportStatLevel {
            get {
                return this.reportStatLevelField;
            }
            set {
                this.reportStatLevelField = value;
            }
        }
        
        /// <remarks/>
        public STAT_LEVEL reportOptSetStatLevel {
            get {
                return this.reportOptSetStatLevelField;
            }
            set {
                this.reportOptSetStatLevelField = value;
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
        public string[] src1FilterList {
            get {
                return this.src1FilterListField;
            }
            set {
                this.src1FilterListField = value;
            }
        }
        
        /// <remarks/>
        public string[] src2FilterList {
            get {
                return this.src2FilterListField;
            }
            set {
                this.src2FilterListField = value;
            }
        }
        
        /// <remarks/>
        public string[] src3FilterList {
            get {
                return this.src3FilterListField;
            }
            set {
                this.src3FilterListField = value;
            }
        }
        
        /// <remarks/>
        public string[] ideaFilterList {
            get {
                return this.ideaFilterListField;
            }
            set {
                this.ideaFilterListField = value;
            }
        }
        
        /// <remarks/>
        public string[] des4FilterList {
            get {
                return this.des4FilterListField;
            }
            set {
                this.des4FilterListField = value;
            }
        }
        
        /// <remarks/>
        public string[] des5FilterList {
            get {
                return this.des5FilterListField;
            }
            set {
                this.des5FilterListField = value;
            }
        }
        
        /// <remarks/>
        public int revDateMode {
            get {
                return this.revDateModeField;
            }
            set {
                this.revDateModeField = value;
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
        public string[] attriSet {
            get {
                return this.attriSetField;
            }
            set {
                this.attriSetField = value;
            }
        }
        
        /// <remarks/>
        public int[] accidList {
            get {
                return this.accidListField;
            }
            set {
                this.accidListField = value;
            }
        }
        
        /// <remarks/>
        public int[] uidList {
            get {
                return this.uidListField;
            }
            set {
                this.uidListField = value;
            }
        }
        
        /// <remarks/>
        public string[] mediaIdList {
            get {
                return this.mediaIdListField;
            }
            set {
                this.mediaIdListField = value;
            }
        }
        
        /// <remarks/>
        public string[] channelIdList {
            get {
                return this.channelIdListField;
            }
            set {
                this.channelIdListField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.8662")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public class AutoReportDataRes {
        
        private int cidField;
        
        private int channeltypeField;
        
        private int reporttypeField;
        
        private System.DateTime datelineField;
        
        private string fileurlField;
        
        private int reportStatusField;
        
        private string descriptionField;
        
        private System.DateTime createtimeField;
        
        private System.DateTime updatetimeField;
        
        private AutoDevice deviceField;
        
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
        public int channeltype {
            get {
                return this.channeltypeField;
            }
            set {
                this.channeltypeField = value;
            }
        }
        
        /// <remarks/>
        public int reporttype {
            get {
                return this.reporttypeField;
            }
            set {
                this.reporttypeField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime dateline {
            get {
                return this.datelineField;
            }
            set {
                this.datelineField = value;
            }
        }
        
        /// <remarks/>
        public string fileurl {
            get {
                return this.fileurlField;
            }
            set {
                this.fileurlField = value;
            }
        }
        
        /// <remarks/>
        public int reportStatus {
            get {
                return this.reportStatusField;
            }
            set {
                this.reportStatusField = value;
            }
        }
        
        /// <remarks/>
        public string description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime createtime {
            get {
                return this.createtimeField;
            }
            set {
                this.createtimeField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime updatetime {
            get {
                return this.updatetimeField;
            }
            set {
                this.updatetimeField = value;
            }
        }
        
        /// <remarks/>
        public AutoDevice device {
            get {
                return this.deviceField;
            }
            set {
                this.deviceField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.8662")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public class AccReportDataRes {
        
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
        
        private double cpcField;
        
        private double ctrField;
        
        private double roiField;
        
        private double orevField;
        
        private double[] revField;
        
        private int impCountField;
        
        private int clickCountField;
        
        private System.DateTime createTimeField;
        
        private System.DateTime updateTimeField;
        
        private Device deviceField;
        
        /// <remarks/>
        public string channeltypename {
            get {
                return this.channeltypenameField;
            }
            set {
                this.channeltypenameField = value;
            }
        }
        
        /// <remarks/>
        public int channeltypeid {
            get {
                return this.channeltypeidField;
            }
            set {
                this.channeltypeidField = value;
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
        public double cpc {
            get {
                return this.cpcField;
            }
            set {
                this.cpcField = value;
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
        public double roi {
            get {
                return this.roiField;
            }
            set {
                this.roiField = value;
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
        public int impCount {
            get {
                return this.impCountField;
            }
            set {
                this.impCountField = value;
            }
        }
        
        /// <remarks/>
        public int clickCount {
            get {
                return this.clickCountField;
            }
            set {
                this.clickCountField = value;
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
        public Device device {
            get {
                return this.deviceField;
            }
            set {
                this.deviceField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.8662")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public class UpdateTimeInfo {
        
        private int cidField;
        
        private int accidField;
        
        private int deviceField;
        
        private System.DateTime rptDateField;
        
        private System.DateTime updateTimeField;
        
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
        public int accid {
            get {
                return this.accidField;
            }
            set {
                this.accidField = value;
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
        public System.DateTime rptDate {
            get {
                return this.rptDateField;
            }
            set {
                this.rptDateField = value;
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
    }
}
