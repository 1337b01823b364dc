#pragma warning disable 1591

namespace BaiduAPIV3.KRServiceV3 {
    using System;
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.7905")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="KRServiceSOAP", Namespace="https://api.baidu.com/sem/sms/v3")]
    public class KRService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private AuthHeader authHeaderValueField;

        private ResHeader resHeaderValueField;

        private System.Threading.SendOrPostCallback getAdGroupBySeedWordsOperationCompleted;
        
        private System.Threading.SendOrPostCallback getKRbySeedWordOperationCompleted;
        
        private System.Threading.SendOrPostCallback getKRFileIdbySeedWordOperationCompleted;
        
        private System.Threading.SendOrPostCallback getKRFileStateOperationCompleted;
        
        private System.Threading.SendOrPostCallback getKRFilePathOperationCompleted;
        
        private System.Threading.SendOrPostCallback getKRQuotaOperationCompleted;
        
        private System.Threading.SendOrPostCallback getKRbySeedUrlOperationCompleted;
        
        private System.Threading.SendOrPostCallback getSeedWordOperationCompleted;
        
        private System.Threading.SendOrPostCallback getSeedUrlOperationCompleted;
        
        private System.Threading.SendOrPostCallback getKRCustomOperationCompleted;
        
        private System.Threading.SendOrPostCallback getKRByMultiSeedWordOperationCompleted;
        
        private bool useDefaultCredentialsSetExplicitly;
        
        public KRService() {
            this.Url = global::BaiduAPIV3.Properties.Settings.Default.BaiduAPIV3_KRServiceV3_KRService;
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
        
        public event getAdGroupBySeedWordsCompletedEventHandler getAdGroupBySeedWordsCompleted;
        
        public event getKRbySeedWordCompletedEventHandler getKRbySeedWordCompleted;
        
        public event getKRFileIdbySeedWordCompletedEventHandler getKRFileIdbySeedWordCompleted;
        
        public event getKRFileStateCompletedEventHandler getKRFileStateCompleted;
        
        public event getKRFilePathCompletedEventHandler getKRFilePathCompleted;
        
        public event getKRQuotaCompletedEventHandler getKRQuotaCompleted;
        
        public event getKRbySeedUrlCompletedEventHandler getKRbySeedUrlCompleted;
        
        public event getSeedWordCompletedEventHandler getSeedWordCompleted;
        
        public event getSeedUrlCompletedEventHandler getSeedUrlCompleted;
        
        public event getKRCustomCompletedEventHandler getKRCustomCompleted;
        
        public event getKRByMultiSeedWordCompletedEventHandler getKRByMultiSeedWordCompleted;
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/sms/v3/KRService/getAdGroupBySeedWords", RequestElementName="getAdGroupBySeedWordsRequest", RequestNamespace="https://api.baidu.com/sem/sms/v3", ResponseNamespace="https://api.baidu.com/sem/sms/v3", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("autoAdGroupResults", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public AutoAdGroupResult[] getAdGroupBySeedWords([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long[] adGroupIds, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string[] seedWords, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] int device, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [System.Xml.Serialization.XmlIgnoreAttribute()] bool deviceSpecified, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] out string sessionid) {
            object[] results = this.Invoke("getAdGroupBySeedWords", new object[] {
                        adGroupIds,
                        seedWords,
                        device,
                        deviceSpecified});
            sessionid = ((string)(results[1]));
            return ((AutoAdGroupResult[])(results[0]));
        }
        
        public void getAdGroupBySeedWordsAsync(long[] adGroupIds, string[] seedWords, int device, bool deviceSpecified) {
            this.getAdGroupBySeedWordsAsync(adGroupIds, seedWords, device, deviceSpecified, null);
        }
        
        public void getAdGroupBySeedWordsAsync(long[] adGroupIds, string[] seedWords, int device, bool deviceSpecified, object userState) {
            if ((this.getAdGroupBySeedWordsOperationCompleted == null)) {
                this.getAdGroupBySeedWordsOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetAdGroupBySeedWordsOperationCompleted);
            }
            this.InvokeAsync("getAdGroupBySeedWords", new object[] {
                        adGroupIds,
                        seedWords,
                        device,
                        deviceSpecified}, this.getAdGroupBySeedWordsOperationCompleted, userState);
        }
        
        private void OngetAdGroupBySeedWordsOperationCompleted(object arg) {
            if ((this.getAdGroupBySeedWordsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getAdGroupBySeedWordsCompleted(this, new getAdGroupBySeedWordsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/sms/v3/KRService/getKRbySeedWord", RequestElementName="getKRbySeedWordRequest", RequestNamespace="https://api.baidu.com/sem/sms/v3", ResponseNamespace="https://api.baidu.com/sem/sms/v3", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("krResult", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public KRResult[] getKRbySeedWord([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string seedWord, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] SeedFilter seedFilter, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] int device, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [System.Xml.Serialization.XmlIgnoreAttribute()] bool deviceSpecified) {
            object[] results = this.Invoke("getKRbySeedWord", new object[] {
                        seedWord,
                        seedFilter,
                        device,
                        deviceSpecified});
            return ((KRResult[])(results[0]));
        }
        
        public void getKRbySeedWordAsync(string seedWord, SeedFilter seedFilter, int device, bool deviceSpecified) {
            this.getKRbySeedWordAsync(seedWord, seedFilter, device, deviceSpecified, null);
        }
        
        public void getKRbySeedWordAsync(string seedWord, SeedFilter seedFilter, int device, bool deviceSpecified, object userState) {
            if ((this.getKRbySeedWordOperationCompleted == null)) {
                this.getKRbySeedWordOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetKRbySeedWordOperationCompleted);
            }
            this.InvokeAsync("getKRbySeedWord", new object[] {
                        seedWord,
                        seedFilter,
                        device,
                        deviceSpecified}, this.getKRbySeedWordOperationCompleted, userState);
        }
        
        private void OngetKRbySeedWordOperationCompleted(object arg) {
            if ((this.getKRbySeedWordCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getKRbySeedWordCompleted(this, new getKRbySeedWordCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/sms/v3/KRService/getKRFileIdbySeedWord", RequestElementName="getKRFileIdbySeedWordRequest", RequestNamespace="https://api.baidu.com/sem/sms/v3", ResponseNamespace="https://api.baidu.com/sem/sms/v3", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("krFileId", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string getKRFileIdbySeedWord([System.Xml.Serialization.XmlElementAttribute("seedWords", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string[] seedWords, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] SeedFilter seedFilter, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] int device, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [System.Xml.Serialization.XmlIgnoreAttribute()] bool deviceSpecified) {
            object[] results = this.Invoke("getKRFileIdbySeedWord", new object[] {
                        seedWords,
                        seedFilter,
                        device,
                        deviceSpecified});
            return ((string)(results[0]));
        }
        
        public void getKRFileIdbySeedWordAsync(string[] seedWords, SeedFilter seedFilter, int device, bool deviceSpecified) {
            this.getKRFileIdbySeedWordAsync(seedWords, seedFilter, device, deviceSpecified, null);
        }
        
        public void getKRFileIdbySeedWordAsync(string[] seedWords, SeedFilter seedFilter, int device, bool deviceSpecified, object userState) {
            if ((this.getKRFileIdbySeedWordOperationCompleted == null)) {
                this.getKRFileIdbySeedWordOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetKRFileIdbySeedWordOperationCompleted);
            }
            this.InvokeAsync("getKRFileIdbySeedWord", new object[] {
                        seedWords,
                        seedFilter,
                        device,
                        deviceSpecified}, this.getKRFileIdbySeedWordOperationCompleted, userState);
        }
        
        private void OngetKRFileIdbySeedWordOperationCompleted(object arg) {
            if ((this.getKRFileIdbySeedWordCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getKRFileIdbySeedWordCompleted(this, new getKRFileIdbySeedWordCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/sms/v3/KRService/getKRFileState", RequestElementName="getKRFileStateRequest", RequestNamespace="https://api.baidu.com/sem/sms/v3", ResponseNamespace="https://api.baidu.com/sem/sms/v3", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void getKRFileState([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string krFileId, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] out int isGenerated, [System.Xml.Serialization.XmlIgnoreAttribute()] [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] out bool isGeneratedSpecified) {
            object[] results = this.Invoke("getKRFileState", new object[] {
                        krFileId});
            isGenerated = ((int)(results[0]));
            isGeneratedSpecified = ((bool)(results[1]));
        }
        
        public void getKRFileStateAsync(string krFileId) {
            this.getKRFileStateAsync(krFileId, null);
        }
        
        public void getKRFileStateAsync(string krFileId, object userState) {
            if ((this.getKRFileStateOperationCompleted == null)) {
                this.getKRFileStateOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetKRFileStateOperationCompleted);
            }
            this.InvokeAsync("getKRFileState", new object[] {
                        krFileId}, this.getKRFileStateOperationCompleted, userState);
        }
        
        private void OngetKRFileStateOperationCompleted(object arg) {
            if ((this.getKRFileStateCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getKRFileStateCompleted(this, new getKRFileStateCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/sms/v3/KRService/getKRFilePath", RequestElementName="getKRFilePathRequest", RequestNamespace="https://api.baidu.com/sem/sms/v3", ResponseNamespace="https://api.baidu.com/sem/sms/v3", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("filePath", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string getKRFilePath([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string krFileId) {
            object[] results = this.Invoke("getKRFilePath", new object[] {
                        krFileId});
            return ((string)(results[0]));
        }
        
        public void getKRFilePathAsync(string krFileId) {
            this.getKRFilePathAsync(krFileId, null);
        }
        
        public void getKRFilePathAsync(string krFileId, object userState) {
            if ((this.getKRFilePathOperationCompleted == null)) {
                this.getKRFilePathOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetKRFilePathOperationCompleted);
            }
            this.InvokeAsync("getKRFilePath", new object[] {
                        krFileId}, this.getKRFilePathOperationCompleted, userState);
        }
        
        private void OngetKRFilePathOperationCompleted(object arg) {
            if ((this.getKRFilePathCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getKRFilePathCompleted(this, new getKRFilePathCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/sms/v3/KRService/getKRQuota", RequestElementName="getKRQuotaRequest", RequestNamespace="https://api.baidu.com/sem/sms/v3", ResponseNamespace="https://api.baidu.com/sem/sms/v3", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("total", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long getKRQuota([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] out long remain) {
            object[] results = this.Invoke("getKRQuota", new object[0]);
            remain = ((long)(results[1]));
            return ((long)(results[0]));
        }
        
        public void getKRQuotaAsync() {
            this.getKRQuotaAsync(null);
        }
        
        public void getKRQuotaAsync(object userState) {
            if ((this.getKRQuotaOperationCompleted == null)) {
                this.getKRQuotaOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetKRQuotaOperationCompleted);
            }
            this.InvokeAsync("getKRQuota", new object[0], this.getKRQuotaOperationCompleted, userState);
        }
        
        private void OngetKRQuotaOperationCompleted(object arg) {
            if ((this.getKRQuotaCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getKRQuotaCompleted(this, new getKRQuotaCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/sms/v3/KRService/getKRbySeedUrl", RequestElementName="getKRbySeedUrlRequest", RequestNamespace="https://api.baidu.com/sem/sms/v3", ResponseNamespace="https://api.baidu.com/sem/sms/v3", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("krResult", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public KRResult[] getKRbySeedUrl([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string url, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] SeedFilter seedFilter, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] int device, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [System.Xml.Serialization.XmlIgnoreAttribute()] bool deviceSpecified) {
            object[] results = this.Invoke("getKRbySeedUrl", new object[] {
                        url,
                        seedFilter,
                        device,
                        deviceSpecified});
            return ((KRResult[])(results[0]));
        }
        
        public void getKRbySeedUrlAsync(string url, SeedFilter seedFilter, int device, bool deviceSpecified) {
            this.getKRbySeedUrlAsync(url, seedFilter, device, deviceSpecified, null);
        }
        
        public void getKRbySeedUrlAsync(string url, SeedFilter seedFilter, int device, bool deviceSpecified, object userState) {
            if ((this.getKRbySeedUrlOperationCompleted == null)) {
                this.getKRbySeedUrlOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetKRbySeedUrlOperationCompleted);
            }
            this.InvokeAsync("getKRbySeedUrl", new object[] {
                        url,
                        seedFilter,
                        device,
                        deviceSpecified}, this.getKRbySeedUrlOperationCompleted, userState);
        }
        
        private void OngetKRbySeedUrlOperationCompleted(object arg) {
            if ((this.getKRbySeedUrlCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getKRbySeedUrlCompleted(this, new getKRbySeedUrlCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/sms/v3/KRService/getSeedWord", RequestElementName="getSeedWordRequest", RequestNamespace="https://api.baidu.com/sem/sms/v3", ResponseNamespace="https://api.baidu.com/sem/sms/v3", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("seedWords", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string[] getSeedWord([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long id, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [System.Xml.Serialization.XmlIgnoreAttribute()] bool idSpecified, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] int type, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] SeedFilter seedFilter, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] int device, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [System.Xml.Serialization.XmlIgnoreAttribute()] bool deviceSpecified) {
            object[] results = this.Invoke("getSeedWord", new object[] {
                        id,
                        idSpecified,
                        type,
                        seedFilter,
                        device,
                        deviceSpecified});
            return ((string[])(results[0]));
        }
        
        public void getSeedWordAsync(long id, bool idSpecified, int type, SeedFilter seedFilter, int device, bool deviceSpecified) {
            this.getSeedWordAsync(id, idSpecified, type, seedFilter, device, deviceSpecified, null);
        }
        
        public void getSeedWordAsync(long id, bool idSpecified, int type, SeedFilter seedFilter, int device, bool deviceSpecified, object userState) {
            if ((this.getSeedWordOperationCompleted == null)) {
                this.getSeedWordOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetSeedWordOperationCompleted);
            }
            this.InvokeAsync("getSeedWord", new object[] {
                        id,
                        idSpecified,
                        type,
                        seedFilter,
                        device,
                        deviceSpecified}, this.getSeedWordOperationCompleted, userState);
        }
        
        private void OngetSeedWordOperationCompleted(object arg) {
            if ((this.getSeedWordCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getSeedWordCompleted(this, new getSeedWordCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/sms/v3/KRService/getSeedUrl", RequestElementName="getSeedUrlRequest", RequestNamespace="https://api.baidu.com/sem/sms/v3", ResponseNamespace="https://api.baidu.com/sem/sms/v3", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("seedUrls", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public SeedUrl[] getSeedUrl([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long id, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [System.Xml.Serialization.XmlIgnoreAttribute()] bool idSpecified, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] int type, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] SeedFilter seedFilter, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] int device, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [System.Xml.Serialization.XmlIgnoreAttribute()] bool deviceSpecified) {
            object[] results = this.Invoke("getSeedUrl", new object[] {
                        id,
                        idSpecified,
                        type,
                        seedFilter,
                        device,
                        deviceSpecified});
            return ((SeedUrl[])(results[0]));
        }
        
        public void getSeedUrlAsync(long id, bool idSpecified, int type, SeedFilter seedFilter, int device, bool deviceSpecified) {
            this.getSeedUrlAsync(id, idSpecified, type, seedFilter, device, deviceSpecified, null);
        }
        
        public void getSeedUrlAsync(long id, bool idSpecified, int type, SeedFilter seedFilter, int device, bool deviceSpecified, object userState) {
            if ((this.getSeedUrlOperationCompleted == null)) {
                this.getSeedUrlOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetSeedUrlOperationCompleted);
            }
            this.InvokeAsync("getSeedUrl", new object[] {
                        id,
                        idSpecified,
                        type,
                        seedFilter,
                        device,
                        deviceSpecified}, this.getSeedUrlOperationCompleted, userState);
        }
        
        private void OngetSeedUrlOperationCompleted(object arg) {
            if ((this.getSeedUrlCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getSeedUrlCompleted(this, new getSeedUrlCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/sms/v3/KRService/getKRCustom", RequestElementName="getKRCustomRequest", RequestNamespace="https://api.baidu.com/sem/sms/v3", ResponseNamespace="https://api.baidu.com/sem/sms/v3", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("krResult", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public KRResult[] getKRCustom([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long id, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [System.Xml.Serialization.XmlIgnoreAttribute()] bool idSpecified, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] int type, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] SeedFilter seedFilter, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] int device, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [System.Xml.Serialization.XmlIgnoreAttribute()] bool deviceSpecified) {
            object[] results = this.Invoke("getKRCustom", new object[] {
                        id,
                        idSpecified,
                        type,
                        seedFilter,
                        device,
                        deviceSpecified});
            return ((KRResult[])(results[0]));
        }
        
        public void getKRCustomAsync(long id, bool idSpecified, int type, SeedFilter seedFilter, int device, bool deviceSpecified) {
            this.getKRCustomAsync(id, idSpecified, type, seedFilter, device, deviceSpecified, null);
        }
        
        public void getKRCustomAsync(long id, bool idSpecified, int type, SeedFilter seedFilter, int device, bool deviceSpecified, object userState) {
            if ((this.getKRCustomOperationCompleted == null)) {
                this.getKRCustomOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetKRCustomOperationCompleted);
            }
            this.InvokeAsync("getKRCustom", new object[] {
                        id,
                        idSpecified,
                        type,
                        seedFilter,
                        device,
                        deviceSpecified}, this.getKRCustomOperationCompleted, userState);
        }
        
        private void OngetKRCustomOperationCompleted(object arg) {
            if ((this.getKRCustomCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getKRCustomCompleted(this, new getKRCustomCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/sms/v3/KRService/getKRByMultiSeedWord", RequestElementName="GetKRByMultiSeedWordRequest", RequestNamespace="https://api.baidu.com/sem/sms/v3", ResponseElementName="GetKRByMultiSeedWordResponse", ResponseNamespace="https://api.baidu.com/sem/sms/v3", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("krResult", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public KRResult[] getKRByMultiSeedWord([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string[] seedWords, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] SeedFilter seedFilter, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] int device, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [System.Xml.Serialization.XmlIgnoreAttribute()] bool deviceSpecified) {
            object[] results = this.Invoke("getKRByMultiSeedWord", new object[] {
                        seedWords,
                        seedFilter,
                        device,
                        deviceSpecified});
            return ((KRResult[])(results[0]));
        }
        
        public void getKRByMultiSeedWordAsync(string[] seedWords, SeedFilter seedFilter, int device, bool deviceSpecified) {
            this.getKRByMultiSeedWordAsync(seedWords, seedFilter, device, deviceSpecified, null);
        }
        
        public void getKRByMultiSeedWordAsync(string[] seedWords, SeedFilter seedFilter, int device, bool deviceSpecified, object userState) {
            if ((this.getKRByMultiSeedWordOperationCompleted == null)) {
                this.getKRByMultiSeedWordOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetKRByMultiSeedWordOperationCompleted);
            }
            this.InvokeAsync("getKRByMultiSeedWord", new object[] {
                        seedWords,
                        seedFilter,
                        device,
                        deviceSpecified}, this.getKRByMultiSeedWordOperationCompleted, userState);
        }
        
        private void OngetKRByMultiSeedWordOperationCompleted(object arg) {
            if ((this.getKRByMultiSeedWordCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getKRByMultiSeedWordCompleted(this, new getKRByMultiSeedWordCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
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
        protected override System.Net.WebRequest GetWebRequest(Uri uri)
        {
            System.Net.WebRequest request = base.GetWebRequest(uri);
            request.Headers.Add("UUID", AuthHeaderValue.clientId);
            return request;
        }
    }
}

#pragma warning restore 1591
