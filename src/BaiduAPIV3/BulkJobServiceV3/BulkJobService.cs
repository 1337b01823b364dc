#pragma warning disable 1591

namespace BaiduAPIV3.BulkJobServiceV3 {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.7905")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="BulkJobServiceSOAP", Namespace="https://api.baidu.com/sem/sms/v3")]
    public class BulkJobService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private AuthHeader authHeaderValueField;
        
        private ResHeader resHeaderValueField;
        
        private System.Threading.SendOrPostCallback getFileStateOperationCompleted;
        
        private System.Threading.SendOrPostCallback getAllChangedObjectsOperationCompleted;
        
        private System.Threading.SendOrPostCallback getChangedItemIdOperationCompleted;
        
        private System.Threading.SendOrPostCallback getFilePathOperationCompleted;
        
        private System.Threading.SendOrPostCallback getChangedCampaignIdOperationCompleted;
        
        private System.Threading.SendOrPostCallback getChangedIdOperationCompleted;
        
        private System.Threading.SendOrPostCallback getChangedNewCreativeIdOperationCompleted;
        
        private System.Threading.SendOrPostCallback getChangedScaleOperationCompleted;
        
        private System.Threading.SendOrPostCallback getAllObjectsOperationCompleted;
        
        private System.Threading.SendOrPostCallback getChangedAdgroupIdOperationCompleted;
        
        private System.Threading.SendOrPostCallback getSelectedObjectsOperationCompleted;
        
        private System.Threading.SendOrPostCallback cancelDownloadOperationCompleted;
        
        private System.Threading.SendOrPostCallback getChangedDynamicCreativeIdOperationCompleted;
        
        private bool useDefaultCredentialsSetExplicitly;
        
        public BulkJobService() {
            this.Url = global::BaiduAPIV3.Properties.Settings.Default.BaiduAPIV3_BulkJobServiceV3_BulkJobService;
            if ((this.IsLocalFileSystemWebService(this.Url) == true)) {
                this.UseDefaultCredentials = true;
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else {
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        public AuthHeader AuthHeaderValue {
            get {
                return this.authHeaderValueField;
            }
            set {
                this.authHeaderValueField = value;
            }
        }
        
        public ResHeader ResHeaderValue {
            get {
                return this.resHeaderValueField;
            }
            set {
                this.resHeaderValueField = value;
            }
        }
        
        public new string Url {
            get {
                return base.Url;
            }
            set {
                if ((((this.IsLocalFileSystemWebService(base.Url) == true) 
                            && (this.useDefaultCredentialsSetExplicitly == false)) 
                            && (this.IsLocalFileSystemWebService(value) == false))) {
                    base.UseDefaultCredentials = false;
                }
                base.Url = value;
            }
        }
        
        public new bool UseDefaultCredentials {
            get {
                return base.UseDefaultCredentials;
            }
            set {
                base.UseDefaultCredentials = value;
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        public event getFileStateCompletedEventHandler getFileStateCompleted;
        
        public event getAllChangedObjectsCompletedEventHandler getAllChangedObjectsCompleted;
        
        public event getChangedItemIdCompletedEventHandler getChangedItemIdCompleted;
        
        public event getFilePathCompletedEventHandler getFilePathCompleted;
        
        public event getChangedCampaignIdCompletedEventHandler getChangedCampaignIdCompleted;
        
        public event getChangedIdCompletedEventHandler getChangedIdCompleted;
        
        public event getChangedNewCreativeIdCompletedEventHandler getChangedNewCreativeIdCompleted;
        
        public event getChangedScaleCompletedEventHandler getChangedScaleCompleted;
        
        public event getAllObjectsCompletedEventHandler getAllObjectsCompleted;
        
        public event getChangedAdgroupIdCompletedEventHandler getChangedAdgroupIdCompleted;
        
        public event getSelectedObjectsCompletedEventHandler getSelectedObjectsCompleted;
        
        public event cancelDownloadCompletedEventHandler cancelDownloadCompleted;
        
        public event getChangedDynamicCreativeIdCompletedEventHandler getChangedDynamicCreativeIdCompleted;
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/sms/v3/BulkJobService/getFileState", RequestElementName="getFileStateRequest", RequestNamespace="https://api.baidu.com/sem/sms/v3", ResponseNamespace="https://api.baidu.com/sem/sms/v3", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        public void getFileState([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string fileId, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] out int isGenerated, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [System.Xml.Serialization.XmlIgnoreAttribute()] out bool isGeneratedSpecified) {
            object[] results = this.Invoke("getFileState", new object[] {
                        fileId});
            isGenerated = ((int)(results[0]));
            isGeneratedSpecified = ((bool)(results[1]));
        }
        
        public void getFileStateAsync(string fileId) {
            this.getFileStateAsync(fileId, null);
        }
        
        public void getFileStateAsync(string fileId, object userState) {
            if ((this.getFileStateOperationCompleted == null)) {
                this.getFileStateOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetFileStateOperationCompleted);
            }
            this.InvokeAsync("getFileState", new object[] {
                        fileId}, this.getFileStateOperationCompleted, userState);
        }
        
        private void OngetFileStateOperationCompleted(object arg) {
            if ((this.getFileStateCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getFileStateCompleted(this, new getFileStateCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/sms/v3/BulkJobService/getAllChangedObjects", RequestElementName="getAllChangedObjectsRequest", RequestNamespace="https://api.baidu.com/sem/sms/v3", ResponseNamespace="https://api.baidu.com/sem/sms/v3", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("fileId", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        public string getAllChangedObjects([System.Xml.Serialization.XmlElementAttribute("campaignIds", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long[] campaignIds, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] bool changedAdgroupFile, [System.Xml.Serialization.XmlIgnoreAttribute()] [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] bool changedAdgroupFileSpecified, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] bool changedCampaignFile, [System.Xml.Serialization.XmlIgnoreAttribute()] [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] bool changedCampaignFileSpecified, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] bool changedCreativeFile, [System.Xml.Serialization.XmlIgnoreAttribute()] [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] bool changedCreativeFileSpecified, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] bool changedKeywordFile, [System.Xml.Serialization.XmlIgnoreAttribute()] [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] bool changedKeywordFileSpecified, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] int changedNewCreativeFiles, [System.Xml.Serialization.XmlIgnoreAttribute()] [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] bool changedNewCreativeFilesSpecified, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] int format, [System.Xml.Serialization.XmlIgnoreAttribute()] [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] bool formatSpecified, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] bool includeTemp, [System.Xml.Serialization.XmlIgnoreAttribute()] [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] bool includeTempSpecified, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] int includeTempChangedNewCreatives, [System.Xml.Serialization.XmlIgnoreAttribute()] [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] bool includeTempChangedNewCreativesSpecified, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] System.DateTime startTime, [System.Xml.Serialization.XmlIgnoreAttribute()] [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] bool startTimeSpecified, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] bool changedDynamicCreativeFile, [System.Xml.Serialization.XmlIgnoreAttribute()] [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] bool changedDynamicCreativeFileSpecified, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] int includePhraseType, [System.Xml.Serialization.XmlIgnoreAttribute()] [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] bool includePhraseTypeSpecified, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] int extended, [System.Xml.Serialization.XmlIgnoreAttribute()] [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] bool extendedSpecified) {
            object[] results = this.Invoke("getAllChangedObjects", new object[] {
                        campaignIds,
                        changedAdgroupFile,
                        changedAdgroupFileSpecified,
                        changedCampaignFile,
                        changedCampaignFileSpecified,
                        changedCreativeFile,
                        changedCreativeFileSpecified,
                        changedKeywordFile,
                        changedKeywordFileSpecified,
                        changedNewCreativeFiles,
                        changedNewCreativeFilesSpecified,
                        format,
                        formatSpecified,
                        includeTemp,
                        includeTempSpecified,
                        includeTempChangedNewCreatives,
                        includeTempChangedNewCreativesSpecified,
                        startTime,
                        startTimeSpecified,
                        changedDynamicCreativeFile,
                        changedDynamicCreativeFileSpecified,
                        includePhraseType,
                        includePhraseTypeSpecified,
                        extended,
                        extendedSpecified});
            return ((string)(results[0]));
        }
        
        public void getAllChangedObjectsAsync(long[] campaignIds, bool changedAdgroupFile, bool changedAdgroupFileSpecified, bool changedCampaignFile, bool changedCampaignFileSpecified, bool changedCreativeFile, bool changedCreativeFileSpecified, bool changedKeywordFile, bool changedKeywordFileSpecified, int changedNewCreativeFiles, bool changedNewCreativeFilesSpecified, int format, bool formatSpecified, bool includeTemp, bool includeTempSpecified, int includeTempChangedNewCreatives, bool includeTempChangedNewCreativesSpecified, System.DateTime startTime, bool startTimeSpecified, bool changedDynamicCreativeFile, bool changedDynamicCreativeFileSpecified, int includePhraseType, bool includePhraseTypeSpecified, int extended, bool extendedSpecified) {
            this.getAllChangedObjectsAsync(campaignIds, changedAdgroupFile, changedAdgroupFileSpecified, changedCampaignFile, changedCampaignFileSpecified, changedCreativeFile, changedCreativeFileSpecified, changedKeywordFile, changedKeywordFileSpecified, changedNewCreativeFiles, changedNewCreativeFilesSpecified, format, formatSpecified, includeTemp, includeTempSpecified, includeTempChangedNewCreatives, includeTempChangedNewCreativesSpecified, startTime, startTimeSpecified, changedDynamicCreativeFile, changedDynamicCreativeFileSpecified, includePhraseType, includePhraseTypeSpecified, extended, extendedSpecified, null);
        }
        
        public void getAllChangedObjectsAsync(long[] campaignIds, bool changedAdgroupFile, bool changedAdgroupFileSpecified, bool changedCampaignFile, bool changedCampaignFileSpecified, bool changedCreativeFile, bool changedCreativeFileSpecified, bool changedKeywordFile, bool changedKeywordFileSpecified, int changedNewCreativeFiles, bool changedNewCreativeFilesSpecified, int format, bool formatSpecified, bool includeTemp, bool includeTempSpecified, int includeTempChangedNewCreatives, bool includeTempChangedNewCreativesSpecified, System.DateTime startTime, bool startTimeSpecified, bool changedDynamicCreativeFile, bool changedDynamicCreativeFileSpecified, int includePhraseType, bool includePhraseTypeSpecified, int extended, bool extendedSpecified, object userState) {
            if ((this.getAllChangedObjectsOperationCompleted == null)) {
                this.getAllChangedObjectsOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetAllChangedObjectsOperationCompleted);
            }
            this.InvokeAsync("getAllChangedObjects", new object[] {
                        campaignIds,
                        changedAdgroupFile,
                        changedAdgroupFileSpecified,
                        changedCampaignFile,
                        changedCampaignFileSpecified,
                        changedCreativeFile,
                        changedCreativeFileSpecified,
                        changedKeywordFile,
                        changedKeywordFileSpecified,
                        changedNewCreativeFiles,
                        changedNewCreativeFilesSpecified,
                        format,
                        formatSpecified,
                        includeTemp,
                        includeTempSpecified,
                        includeTempChangedNewCreatives,
                        includeTempChangedNewCreativesSpecified,
                        startTime,
                        startTimeSpecified,
                        changedDynamicCreativeFile,
                        changedDynamicCreativeFileSpecified,
                        includePhraseType,
                        includePhraseTypeSpecified,
                        extended,
                        extendedSpecified}, this.getAllChangedObjectsOperationCompleted, userState);
        }
        
        private void OngetAllChangedObjectsOperationCompleted(object arg) {
            if ((this.getAllChangedObjectsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getAllChangedObjectsCompleted(this, new getAllChangedObjectsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/sms/v3/BulkJobService/getChangedItemId", RequestElementName="getChangedItemIdRequest", RequestNamespace="https://api.baidu.com/sem/sms/v3", ResponseNamespace="https://api.baidu.com/sem/sms/v3", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        public void getChangedItemId([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] System.DateTime startTime, [System.Xml.Serialization.XmlIgnoreAttribute()] [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] bool startTimeSpecified, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] int type, [System.Xml.Serialization.XmlIgnoreAttribute()] [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] bool typeSpecified, [System.Xml.Serialization.XmlElementAttribute("ids", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long[] ids, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] out System.DateTime endTime, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [System.Xml.Serialization.XmlIgnoreAttribute()] out bool endTimeSpecified, [System.Xml.Serialization.XmlElementAttribute("changedKeywordIds", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] out ChangedItemType[] changedKeywordIds, [System.Xml.Serialization.XmlElementAttribute("changedCreativeIds", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] out ChangedItemType[] changedCreativeIds) {
            object[] results = this.Invoke("getChangedItemId", new object[] {
                        startTime,
                        startTimeSpecified,
                        type,
                        typeSpecified,
                        ids});
            endTime = ((System.DateTime)(results[0]));
            endTimeSpecified = ((bool)(results[1]));
            changedKeywordIds = ((ChangedItemType[])(results[2]));
            changedCreativeIds = ((ChangedItemType[])(results[3]));
        }
        
        public void getChangedItemIdAsync(System.DateTime startTime, bool startTimeSpecified, int type, bool typeSpecified, long[] ids) {
            this.getChangedItemIdAsync(startTime, startTimeSpecified, type, typeSpecified, ids, null);
        }
        
        public void getChangedItemIdAsync(System.DateTime startTime, bool startTimeSpecified, int type, bool typeSpecified, long[] ids, object userState) {
            if ((this.getChangedItemIdOperationCompleted == null)) {
                this.getChangedItemIdOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetChangedItemIdOperationCompleted);
            }
            this.InvokeAsync("getChangedItemId", new object[] {
                        startTime,
                        startTimeSpecified,
                        type,
                        typeSpecified,
                        ids}, this.getChangedItemIdOperationCompleted, userState);
        }
        
        private void OngetChangedItemIdOperationCompleted(object arg) {
            if ((this.getChangedItemIdCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getChangedItemIdCompleted(this, new getChangedItemIdCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/sms/v3/BulkJobService/getFilePath", RequestElementName="getFilePathRequest", RequestNamespace="https://api.baidu.com/sem/sms/v3", ResponseNamespace="https://api.baidu.com/sem/sms/v3", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("filePaths", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        public FilePathType getFilePath([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string fileId) {
            object[] results = this.Invoke("getFilePath", new object[] {
                        fileId});
            return ((FilePathType)(results[0]));
        }
        
        public void getFilePathAsync(string fileId) {
            this.getFilePathAsync(fileId, null);
        }
        
        public void getFilePathAsync(string fileId, object userState) {
            if ((this.getFilePathOperationCompleted == null)) {
                this.getFilePathOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetFilePathOperationCompleted);
            }
            this.InvokeAsync("getFilePath", new object[] {
                        fileId}, this.getFilePathOperationCompleted, userState);
        }
        
        private void OngetFilePathOperationCompleted(object arg) {
            if ((this.getFilePathCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getFilePathCompleted(this, new getFilePathCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/sms/v3/BulkJobService/getChangedCampaignId", RequestElementName="getChangedCampaignIdRequest", RequestNamespace="https://api.baidu.com/sem/sms/v3", ResponseNamespace="https://api.baidu.com/sem/sms/v3", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("changedCampaignIds", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        public ChangedCampaignIdType[] getChangedCampaignId([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] System.DateTime startTime, [System.Xml.Serialization.XmlIgnoreAttribute()] [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] bool startTimeSpecified, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] bool campaignLevel, [System.Xml.Serialization.XmlIgnoreAttribute()] [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] bool campaignLevelSpecified, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] bool adgroupLevel, [System.Xml.Serialization.XmlIgnoreAttribute()] [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] bool adgroupLevelSpecified, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] bool itemLevel, [System.Xml.Serialization.XmlIgnoreAttribute()] [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] bool itemLevelSpecified, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] int newCreativeLevel, [System.Xml.Serialization.XmlIgnoreAttribute()] [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] bool newCreativeLevelSpecified, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] bool dynamicCreativeLevel, [System.Xml.Serialization.XmlIgnoreAttribute()] [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] bool dynamicCreativeLevelSpecified, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] out System.DateTime endTime, [System.Xml.Serialization.XmlIgnoreAttribute()] [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] out bool endTimeSpecified) {
            object[] results = this.Invoke("getChangedCampaignId", new object[] {
                        startTime,
                        startTimeSpecified,
                        campaignLevel,
                        campaignLevelSpecified,
                        adgroupLevel,
                        adgroupLevelSpecified,
                        itemLevel,
                        itemLevelSpecified,
                        newCreativeLevel,
                        newCreativeLevelSpecified,
                        dynamicCreativeLevel,
                        dynamicCreativeLevelSpecified});
            endTime = ((System.DateTime)(results[1]));
            endTimeSpecified = ((bool)(results[2]));
            return ((ChangedCampaignIdType[])(results[0]));
        }
        
        public void getChangedCampaignIdAsync(System.DateTime startTime, bool startTimeSpecified, bool campaignLevel, bool campaignLevelSpecified, bool adgroupLevel, bool adgroupLevelSpecified, bool itemLevel, bool itemLevelSpecified, int newCreativeLevel, bool newCreativeLevelSpecified, bool dynamicCreativeLevel, bool dynamicCreativeLevelSpecified) {
            this.getChangedCampaignIdAsync(startTime, startTimeSpecified, campaignLevel, campaignLevelSpecified, adgroupLevel, adgroupLevelSpecified, itemLevel, itemLevelSpecified, newCreativeLevel, newCreativeLevelSpecified, dynamicCreativeLevel, dynamicCreativeLevelSpecified, null);
        }
        
        public void getChangedCampaignIdAsync(System.DateTime startTime, bool startTimeSpecified, bool campaignLevel, bool campaignLevelSpecified, bool adgroupLevel, bool adgroupLevelSpecified, bool itemLevel, bool itemLevelSpecified, int newCreativeLevel, bool newCreativeLevelSpecified, bool dynamicCreativeLevel, bool dynamicCreativeLevelSpecified, object userState) {
            if ((this.getChangedCampaignIdOperationCompleted == null)) {
                this.getChangedCampaignIdOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetChangedCampaignIdOperationCompleted);
            }
            this.InvokeAsync("getChangedCampaignId", new object[] {
                        startTime,
                        startTimeSpecified,
                        campaignLevel,
                        campaignLevelSpecified,
                        adgroupLevel,
                        adgroupLevelSpecified,
                        itemLevel,
                        itemLevelSpecified,
                        newCreativeLevel,
                        newCreativeLevelSpecified,
                        dynamicCreativeLevel,
                        dynamicCreativeLevelSpecified}, this.getChangedCampaignIdOperationCompleted, userState);
        }
        
        private void OngetChangedCampaignIdOperationCompleted(object arg) {
            if ((this.getChangedCampaignIdCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getChangedCampaignIdCompleted(this, new getChangedCampaignIdCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/sms/v3/BulkJobService/getChangedId", RequestElementName="getChangedIdRequest", RequestNamespace="https://api.baidu.com/sem/sms/v3", ResponseNamespace="https://api.baidu.com/sem/sms/v3", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        public void getChangedId([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] System.DateTime startTime, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] int extended, [System.Xml.Serialization.XmlIgnoreAttribute()] [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] bool extendedSpecified, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] out System.DateTime endTime, [System.Xml.Serialization.XmlIgnoreAttribute()] [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] out bool endTimeSpecified, [System.Xml.Serialization.XmlElementAttribute("changedCampaignIds", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] out ChangedCampaignIdType[] changedCampaignIds, [System.Xml.Serialization.XmlElementAttribute("changedAdgroupIds", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] out ChangedAdgroupIdType[] changedAdgroupIds, [System.Xml.Serialization.XmlElementAttribute("changedKeywordIds", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] out ChangedItemIdType[] changedKeywordIds, [System.Xml.Serialization.XmlElementAttribute("changedCreativeIds", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] out ChangedItemIdType[] changedCreativeIds, [System.Xml.Serialization.XmlElementAttribute("changedNewCreativeIds", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] out ChangedNewCreativeType[] changedNewCreativeIds, [System.Xml.Serialization.XmlElementAttribute("changedDynamicCreativeIds", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] out ChangedDynamicCreativeType[] changedDynamicCreativeIds) {
            object[] results = this.Invoke("getChangedId", new object[] {
                        startTime,
                        extended,
                        extendedSpecified});
            endTime = ((System.DateTime)(results[0]));
            endTimeSpecified = ((bool)(results[1]));
            changedCampaignIds = ((ChangedCampaignIdType[])(results[2]));
            changedAdgroupIds = ((ChangedAdgroupIdType[])(results[3]));
            changedKeywordIds = ((ChangedItemIdType[])(results[4]));
            changedCreativeIds = ((ChangedItemIdType[])(results[5]));
            changedNewCreativeIds = ((ChangedNewCreativeType[])(results[6]));
            changedDynamicCreativeIds = ((ChangedDynamicCreativeType[])(results[7]));
        }
        
        public void getChangedIdAsync(System.DateTime startTime, int extended, bool extendedSpecified) {
            this.getChangedIdAsync(startTime, extended, extendedSpecified, null);
        }
        
        public void getChangedIdAsync(System.DateTime startTime, int extended, bool extendedSpecified, object userState) {
            if ((this.getChangedIdOperationCompleted == null)) {
                this.getChangedIdOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetChangedIdOperationCompleted);
            }
            this.InvokeAsync("getChangedId", new object[] {
                        startTime,
                        extended,
                        extendedSpecified}, this.getChangedIdOperationCompleted, userState);
        }
        
        private void OngetChangedIdOperationCompleted(object arg) {
            if ((this.getChangedIdCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getChangedIdCompleted(this, new getChangedIdCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/sms/v3/BulkJobService/getChangedNewCreativeId", RequestElementName="getChangedNewCreativeIdRequest", RequestNamespace="https://api.baidu.com/sem/sms/v3", ResponseNamespace="https://api.baidu.com/sem/sms/v3", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        public void getChangedNewCreativeId([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] System.DateTime startTime, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] int type, [System.Xml.Serialization.XmlIgnoreAttribute()] [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] bool typeSpecified, [System.Xml.Serialization.XmlElementAttribute("ids", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long[] ids, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] int newCreativeType, [System.Xml.Serialization.XmlIgnoreAttribute()] [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] bool newCreativeTypeSpecified, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] out System.DateTime endTime, [System.Xml.Serialization.XmlIgnoreAttribute()] [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] out bool endTimeSpecified, [System.Xml.Serialization.XmlElementAttribute("changedNewCreativeIds", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] out ChangedNewCreativeType[] changedNewCreativeIds) {
            object[] results = this.Invoke("getChangedNewCreativeId", new object[] {
                        startTime,
                        type,
                        typeSpecified,
                        ids,
                        newCreativeType,
                        newCreativeTypeSpecified});
            endTime = ((System.DateTime)(results[0]));
            endTimeSpecified = ((bool)(results[1]));
            changedNewCreativeIds = ((ChangedNewCreativeType[])(results[2]));
        }
        
        public void getChangedNewCreativeIdAsync(System.DateTime startTime, int type, bool typeSpecified, long[] ids, int newCreativeType, bool newCreativeTypeSpecified) {
            this.getChangedNewCreativeIdAsync(startTime, type, typeSpecified, ids, newCreativeType, newCreativeTypeSpecified, null);
        }
        
        public void getChangedNewCreativeIdAsync(System.DateTime startTime, int type, bool typeSpecified, long[] ids, int newCreativeType, bool newCreativeTypeSpecified, object userState) {
            if ((this.getChangedNewCreativeIdOperationCompleted == null)) {
                this.getChangedNewCreativeIdOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetChangedNewCreativeIdOperationCompleted);
            }
            this.InvokeAsync("getChangedNewCreativeId", new object[] {
                        startTime,
                        type,
                        typeSpecified,
                        ids,
                        newCreativeType,
                        newCreativeTypeSpecified}, this.getChangedNewCreativeIdOperationCompleted, userState);
        }
        
        private void OngetChangedNewCreativeIdOperationCompleted(object arg) {
            if ((this.getChangedNewCreativeIdCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getChangedNewCreativeIdCompleted(this, new getChangedNewCreativeIdCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/sms/v3/BulkJobService/getChangedScale", RequestElementName="getChangedScaleRequest", RequestNamespace="https://api.baidu.com/sem/sms/v3", ResponseNamespace="https://api.baidu.com/sem/sms/v3", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("changedCampaignScale", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        public long[] getChangedScale([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] System.DateTime startTime, [System.Xml.Serialization.XmlElementAttribute("campaignIds", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long[] campaignIds, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] bool changedCampaignScale, [System.Xml.Serialization.XmlIgnoreAttribute()] [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] bool changedCampaignScaleSpecified, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] bool changedAdgroupScale, [System.Xml.Serialization.XmlIgnoreAttribute()] [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] bool changedAdgroupScaleSpecified, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] bool changedKeywordScale, [System.Xml.Serialization.XmlIgnoreAttribute()] [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] bool changedKeywordScaleSpecified, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] bool changedCreativeScale, [System.Xml.Serialization.XmlIgnoreAttribute()] [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] bool changedCreativeScaleSpecified, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] int changedNewCreativeScales, [System.Xml.Serialization.XmlIgnoreAttribute()] [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] bool changedNewCreativeScalesSpecified, [System.Xml.Serialization.XmlElementAttribute("changedAdgroupScale", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] out long[] changedAdgroupScale1, [System.Xml.Serialization.XmlElementAttribute("changedKeywordScale", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] out long[] changedKeywordScale1, [System.Xml.Serialization.XmlElementAttribute("changedCreativeScale", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] out long[] changedCreativeScale1, [System.Xml.Serialization.XmlElementAttribute("changedNewCreativeScales", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] out ChangedNewCreativeScaleType[] changedNewCreativeScales1) {
            object[] results = this.Invoke("getChangedScale", new object[] {
                        startTime,
                        campaignIds,
                        changedCampaignScale,
                        changedCampaignScaleSpecified,
                        changedAdgroupScale,
                        changedAdgroupScaleSpecified,
                        changedKeywordScale,
                        changedKeywordScaleSpecified,
                        changedCreativeScale,
                        changedCreativeScaleSpecified,
                        changedNewCreativeScales,
                        changedNewCreativeScalesSpecified});
            changedAdgroupScale1 = ((long[])(results[1]));
            changedKeywordScale1 = ((long[])(results[2]));
            changedCreativeScale1 = ((long[])(results[3]));
            changedNewCreativeScales1 = ((ChangedNewCreativeScaleType[])(results[4]));
            return ((long[])(results[0]));
        }
        
        public void getChangedScaleAsync(System.DateTime startTime, long[] campaignIds, bool changedCampaignScale, bool changedCampaignScaleSpecified, bool changedAdgroupScale, bool changedAdgroupScaleSpecified, bool changedKeywordScale, bool changedKeywordScaleSpecified, bool changedCreativeScale, bool changedCreativeScaleSpecified, int changedNewCreativeScales, bool changedNewCreativeScalesSpecified) {
            this.getChangedScaleAsync(startTime, campaignIds, changedCampaignScale, changedCampaignScaleSpecified, changedAdgroupScale, changedAdgroupScaleSpecified, changedKeywordScale, changedKeywordScaleSpecified, changedCreativeScale, changedCreativeScaleSpecified, changedNewCreativeScales, changedNewCreativeScalesSpecified, null);
        }
        
        public void getChangedScaleAsync(System.DateTime startTime, long[] campaignIds, bool changedCampaignScale, bool changedCampaignScaleSpecified, bool changedAdgroupScale, bool changedAdgroupScaleSpecified, bool changedKeywordScale, bool changedKeywordScaleSpecified, bool changedCreativeScale, bool changedCreativeScaleSpecified, int changedNewCreativeScales, bool changedNewCreativeScalesSpecified, object userState) {
            if ((this.getChangedScaleOperationCompleted == null)) {
                this.getChangedScaleOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetChangedScaleOperationCompleted);
            }
            this.InvokeAsync("getChangedScale", new object[] {
                        startTime,
                        campaignIds,
                        changedCampaignScale,
                        changedCampaignScaleSpecified,
                        changedAdgroupScale,
                        changedAdgroupScaleSpecified,
                        changedKeywordScale,
                        changedKeywordScaleSpecified,
                        changedCreativeScale,
                        changedCreativeScaleSpecified,
                        changedNewCreativeScales,
                        changedNewCreativeScalesSpecified}, this.getChangedScaleOperationCompleted, userState);
        }
        
        private void OngetChangedScaleOperationCompleted(object arg) {
            if ((this.getChangedScaleCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getChangedScaleCompleted(this, new getChangedScaleCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/sms/v3/BulkJobService/getAllObjects", RequestElementName="getAllObjectsRequest", RequestNamespace="https://api.baidu.com/sem/sms/v3", ResponseNamespace="https://api.baidu.com/sem/sms/v3", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("fileId", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        public string getAllObjects([System.Xml.Serialization.XmlElementAttribute("campaignIds", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long[] campaignIds, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] bool includeQuality, [System.Xml.Serialization.XmlIgnoreAttribute()] [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] bool includeQualitySpecified, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] bool includeTemp, [System.Xml.Serialization.XmlIgnoreAttribute()] [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] bool includeTempSpecified, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] int format, [System.Xml.Serialization.XmlIgnoreAttribute()] [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] bool formatSpecified, [System.Xml.Serialization.XmlElementAttribute("variableColumns", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] VariableColumn[] variableColumns, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] int newCreativeFiles, [System.Xml.Serialization.XmlIgnoreAttribute()] [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] bool newCreativeFilesSpecified, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] int includeTempNewCreatives, [System.Xml.Serialization.XmlIgnoreAttribute()] [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] bool includeTempNewCreativesSpecified, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] bool dynamicCreativeFiles, [System.Xml.Serialization.XmlIgnoreAttribute()] [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] bool dynamicCreativeFilesSpecified, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] int includePhraseType, [System.Xml.Serialization.XmlIgnoreAttribute()] [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] bool includePhraseTypeSpecified, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] int extended, [System.Xml.Serialization.XmlIgnoreAttribute()] [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] bool extendedSpecified) {
            object[] results = this.Invoke("getAllObjects", new object[] {
                        campaignIds,
                        includeQuality,
                        includeQualitySpecified,
                        includeTemp,
                        includeTempSpecified,
                        format,
                        formatSpecified,
                        variableColumns,
                        newCreativeFiles,
                        newCreativeFilesSpecified,
                        includeTempNewCreatives,
                        includeTempNewCreativesSpecified,
                        dynamicCreativeFiles,
                        dynamicCreativeFilesSpecified,
                        includePhraseType,
                        includePhraseTypeSpecified,
                        extended,
                        extendedSpecified});
            return ((string)(results[0]));
        }
        
        public void getAllObjectsAsync(long[] campaignIds, bool includeQuality, bool includeQualitySpecified, bool includeTemp, bool includeTempSpecified, int format, bool formatSpecified, VariableColumn[] variableColumns, int newCreativeFiles, bool newCreativeFilesSpecified, int includeTempNewCreatives, bool includeTempNewCreativesSpecified, bool dynamicCreativeFiles, bool dynamicCreativeFilesSpecified, int includePhraseType, bool includePhraseTypeSpecified, int extended, bool extendedSpecified) {
            this.getAllObjectsAsync(campaignIds, includeQuality, includeQualitySpecified, includeTemp, includeTempSpecified, format, formatSpecified, variableColumns, newCreativeFiles, newCreativeFilesSpecified, includeTempNewCreatives, includeTempNewCreativesSpecified, dynamicCreativeFiles, dynamicCreativeFilesSpecified, includePhraseType, includePhraseTypeSpecified, extended, extendedSpecified, null);
        }
        
        public void getAllObjectsAsync(long[] campaignIds, bool includeQuality, bool includeQualitySpecified, bool includeTemp, bool includeTempSpecified, int format, bool formatSpecified, VariableColumn[] variableColumns, int newCreativeFiles, bool newCreativeFilesSpecified, int includeTempNewCreatives, bool includeTempNewCreativesSpecified, bool dynamicCreativeFiles, bool dynamicCreativeFilesSpecified, int includePhraseType, bool includePhraseTypeSpecified, int extended, bool extendedSpecified, object userState) {
            if ((this.getAllObjectsOperationCompleted == null)) {
                this.getAllObjectsOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetAllObjectsOperationCompleted);
            }
            this.InvokeAsync("getAllObjects", new object[] {
                        campaignIds,
                        includeQuality,
                        includeQualitySpecified,
                        includeTemp,
                        includeTempSpecified,
                        format,
                        formatSpecified,
                        variableColumns,
                        newCreativeFiles,
                        newCreativeFilesSpecified,
                        includeTempNewCreatives,
                        includeTempNewCreativesSpecified,
                        dynamicCreativeFiles,
                        dynamicCreativeFilesSpecified,
                        includePhraseType,
                        includePhraseTypeSpecified,
                        extended,
                        extendedSpecified}, this.getAllObjectsOperationCompleted, userState);
        }
        
        private void OngetAllObjectsOperationCompleted(object arg) {
            if ((this.getAllObjectsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getAllObjectsCompleted(this, new getAllObjectsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/sms/v3/BulkJobService/getChangedAdgroupId", RequestElementName="getChangedAdgroupIdRequest", RequestNamespace="https://api.baidu.com/sem/sms/v3", ResponseNamespace="https://api.baidu.com/sem/sms/v3", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        public void getChangedAdgroupId([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] System.DateTime startTime, [System.Xml.Serialization.XmlElementAttribute("campaignIds", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long[] campaignIds, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] bool adgroupLevel, [System.Xml.Serialization.XmlIgnoreAttribute()] [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] bool adgroupLevelSpecified, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] bool itemLevel, [System.Xml.Serialization.XmlIgnoreAttribute()] [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] bool itemLevelSpecified, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] int newCreativeLevel, [System.Xml.Serialization.XmlIgnoreAttribute()] [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] bool newCreativeLevelSpecified, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] bool dynamicCreativeLevel, [System.Xml.Serialization.XmlIgnoreAttribute()] [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] bool dynamicCreativeLevelSpecified, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] out System.DateTime endTime, [System.Xml.Serialization.XmlIgnoreAttribute()] [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] out bool endTimeSpecified, [System.Xml.Serialization.XmlElementAttribute("changedAdgroupIds", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] out ChangedAdgroupIdType[] changedAdgroupIds) {
            object[] results = this.Invoke("getChangedAdgroupId", new object[] {
                        startTime,
                        campaignIds,
                        adgroupLevel,
                        adgroupLevelSpecified,
                        itemLevel,
                        itemLevelSpecified,
                        newCreativeLevel,
                        newCreativeLevelSpecified,
                        dynamicCreativeLevel,
                        dynamicCreativeLevelSpecified});
            endTime = ((System.DateTime)(results[0]));
            endTimeSpecified = ((bool)(results[1]));
            changedAdgroupIds = ((ChangedAdgroupIdType[])(results[2]));
        }
        
        public void getChangedAdgroupIdAsync(System.DateTime startTime, long[] campaignIds, bool adgroupLevel, bool adgroupLevelSpecified, bool itemLevel, bool itemLevelSpecified, int newCreativeLevel, bool newCreativeLevelSpecified, bool dynamicCreativeLevel, bool dynamicCreativeLevelSpecified) {
            this.getChangedAdgroupIdAsync(startTime, campaignIds, adgroupLevel, adgroupLevelSpecified, itemLevel, itemLevelSpecified, newCreativeLevel, newCreativeLevelSpecified, dynamicCreativeLevel, dynamicCreativeLevelSpecified, null);
        }
        
        public void getChangedAdgroupIdAsync(System.DateTime startTime, long[] campaignIds, bool adgroupLevel, bool adgroupLevelSpecified, bool itemLevel, bool itemLevelSpecified, int newCreativeLevel, bool newCreativeLevelSpecified, bool dynamicCreativeLevel, bool dynamicCreativeLevelSpecified, object userState) {
            if ((this.getChangedAdgroupIdOperationCompleted == null)) {
                this.getChangedAdgroupIdOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetChangedAdgroupIdOperationCompleted);
            }
            this.InvokeAsync("getChangedAdgroupId", new object[] {
                        startTime,
                        campaignIds,
                        adgroupLevel,
                        adgroupLevelSpecified,
                        itemLevel,
                        itemLevelSpecified,
                        newCreativeLevel,
                        newCreativeLevelSpecified,
                        dynamicCreativeLevel,
                        dynamicCreativeLevelSpecified}, this.getChangedAdgroupIdOperationCompleted, userState);
        }
        
        private void OngetChangedAdgroupIdOperationCompleted(object arg) {
            if ((this.getChangedAdgroupIdCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getChangedAdgroupIdCompleted(this, new getChangedAdgroupIdCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/sms/v3/BulkJobService/getSelectedObjects", RequestElementName="getSelectedObjectsRequest", RequestNamespace="https://api.baidu.com/sem/sms/v3", ResponseNamespace="https://api.baidu.com/sem/sms/v3", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("fileId", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        public string getSelectedObjects([System.Xml.Serialization.XmlElementAttribute("campaignIds", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long[] campaignIds, [System.Xml.Serialization.XmlElementAttribute("campaignSelectedColumn", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string[] campaignSelectedColumn, [System.Xml.Serialization.XmlElementAttribute("adgroupSelectedColumn", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string[] adgroupSelectedColumn, [System.Xml.Serialization.XmlElementAttribute("keywordSelectedColumn", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string[] keywordSelectedColumn, [System.Xml.Serialization.XmlElementAttribute("creativeSelectedColumn", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string[] creativeSelectedColumn, [System.Xml.Serialization.XmlElementAttribute("newCreativeSelectedColumn", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string[] newCreativeSelectedColumn, [System.Xml.Serialization.XmlElementAttribute("selectedRow", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] VariableColumn[] selectedRow, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] int format, [System.Xml.Serialization.XmlIgnoreAttribute()] [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] bool formatSpecified) {
            object[] results = this.Invoke("getSelectedObjects", new object[] {
                        campaignIds,
                        campaignSelectedColumn,
                        adgroupSelectedColumn,
                        keywordSelectedColumn,
                        creativeSelectedColumn,
                        newCreativeSelectedColumn,
                        selectedRow,
                        format,
                        formatSpecified});
            return ((string)(results[0]));
        }
        
        public void getSelectedObjectsAsync(long[] campaignIds, string[] campaignSelectedColumn, string[] adgroupSelectedColumn, string[] keywordSelectedColumn, string[] creativeSelectedColumn, string[] newCreativeSelectedColumn, VariableColumn[] selectedRow, int format, bool formatSpecified) {
            this.getSelectedObjectsAsync(campaignIds, campaignSelectedColumn, adgroupSelectedColumn, keywordSelectedColumn, creativeSelectedColumn, newCreativeSelectedColumn, selectedRow, format, formatSpecified, null);
        }
        
        public void getSelectedObjectsAsync(long[] campaignIds, string[] campaignSelectedColumn, string[] adgroupSelectedColumn, string[] keywordSelectedColumn, string[] creativeSelectedColumn, string[] newCreativeSelectedColumn, VariableColumn[] selectedRow, int format, bool formatSpecified, object userState) {
            if ((this.getSelectedObjectsOperationCompleted == null)) {
                this.getSelectedObjectsOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetSelectedObjectsOperationCompleted);
            }
            this.InvokeAsync("getSelectedObjects", new object[] {
                        campaignIds,
                        campaignSelectedColumn,
                        adgroupSelectedColumn,
                        keywordSelectedColumn,
                        creativeSelectedColumn,
                        newCreativeSelectedColumn,
                        selectedRow,
                        format,
                        formatSpecified}, this.getSelectedObjectsOperationCompleted, userState);
        }
        
        private void OngetSelectedObjectsOperationCompleted(object arg) {
            if ((this.getSelectedObjectsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getSelectedObjectsCompleted(this, new getSelectedObjectsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/sms/v3/BulkJobService/cancelDownload", RequestElementName="cancelDownloadRequest", RequestNamespace="https://api.baidu.com/sem/sms/v3", ResponseNamespace="https://api.baidu.com/sem/sms/v3", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("isCanceled", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="integer")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        public string cancelDownload([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string fileId) {
            object[] results = this.Invoke("cancelDownload", new object[] {
                        fileId});
            return ((string)(results[0]));
        }
        
        public void cancelDownloadAsync(string fileId) {
            this.cancelDownloadAsync(fileId, null);
        }
        
        public void cancelDownloadAsync(string fileId, object userState) {
            if ((this.cancelDownloadOperationCompleted == null)) {
                this.cancelDownloadOperationCompleted = new System.Threading.SendOrPostCallback(this.OncancelDownloadOperationCompleted);
            }
            this.InvokeAsync("cancelDownload", new object[] {
                        fileId}, this.cancelDownloadOperationCompleted, userState);
        }
        
        private void OncancelDownloadOperationCompleted(object arg) {
            if ((this.cancelDownloadCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.cancelDownloadCompleted(this, new cancelDownloadCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/sms/v3/BulkJobService/getChangedDynamicCreativeId", RequestElementName="getChangedDynamicCreativeIdRequest", RequestNamespace="https://api.baidu.com/sem/sms/v3", ResponseNamespace="https://api.baidu.com/sem/sms/v3", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        public void getChangedDynamicCreativeId([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] System.DateTime startTime, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] int type, [System.Xml.Serialization.XmlIgnoreAttribute()] [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] bool typeSpecified, [System.Xml.Serialization.XmlElementAttribute("ids", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long[] ids, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] out System.DateTime endTime, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [System.Xml.Serialization.XmlIgnoreAttribute()] out bool endTimeSpecified, [System.Xml.Serialization.XmlElementAttribute("changedDynamicCreativeIds", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] out ChangedDynamicCreativeType[] changedDynamicCreativeIds) {
            object[] results = this.Invoke("getChangedDynamicCreativeId", new object[] {
                        startTime,
                        type,
                        typeSpecified,
                        ids});
            endTime = ((System.DateTime)(results[0]));
            endTimeSpecified = ((bool)(results[1]));
            changedDynamicCreativeIds = ((ChangedDynamicCreativeType[])(results[2]));
        }
        
        public void getChangedDynamicCreativeIdAsync(System.DateTime startTime, int type, bool typeSpecified, long[] ids) {
            this.getChangedDynamicCreativeIdAsync(startTime, type, typeSpecified, ids, null);
        }
        
        public void getChangedDynamicCreativeIdAsync(System.DateTime startTime, int type, bool typeSpecified, long[] ids, object userState) {
            if ((this.getChangedDynamicCreativeIdOperationCompleted == null)) {
                this.getChangedDynamicCreativeIdOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetChangedDynamicCreativeIdOperationCompleted);
            }
            this.InvokeAsync("getChangedDynamicCreativeId", new object[] {
                        startTime,
                        type,
                        typeSpecified,
                        ids}, this.getChangedDynamicCreativeIdOperationCompleted, userState);
        }
        
        private void OngetChangedDynamicCreativeIdOperationCompleted(object arg) {
            if ((this.getChangedDynamicCreativeIdCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getChangedDynamicCreativeIdCompleted(this, new getChangedDynamicCreativeIdCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }
        
        private bool IsLocalFileSystemWebService(string url) {
            if (((url == null) 
                        || (url == string.Empty))) {
                return false;
            }
            System.Uri wsUri = new System.Uri(url);
            if (((wsUri.Port >= 1024) 
                        && (string.Compare(wsUri.Host, "localHost", System.StringComparison.OrdinalIgnoreCase) == 0))) {
                return true;
            }
            return false;
        }
        
        protected override System.Net.WebRequest GetWebRequest(System.Uri uri) {
            System.Net.WebRequest w = base.GetWebRequest(uri);
            //授权报文头部格式：UUID：XXXX。
            w.Headers.Add("UUID",this.AuthHeaderValue.clientId);
            return w;
        }
    }
}
#pragma warning restore 1591
