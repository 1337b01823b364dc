#pragma warning disable 1591

namespace BaiduAPIV3.KeywordServiceV3 {
    using System;
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.7905")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="KeywordServiceSOAP", Namespace="https://api.baidu.com/sem/sms/v3")]
    public class KeywordService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private AuthHeader authHeaderValueField;
        
        private ResHeader resHeaderValueField;
        
        private System.Threading.SendOrPostCallback addKeywordOperationCompleted;
        
        private System.Threading.SendOrPostCallback updateKeywordOperationCompleted;
        
        private System.Threading.SendOrPostCallback deleteKeywordOperationCompleted;
        
        private System.Threading.SendOrPostCallback activateKeywordOperationCompleted;
        
        private System.Threading.SendOrPostCallback getKeywordIdByAdgroupIdOperationCompleted;
        
        private System.Threading.SendOrPostCallback getKeywordByAdgroupIdOperationCompleted;
        
        private System.Threading.SendOrPostCallback getKeywordByKeywordIdOperationCompleted;
        
        private System.Threading.SendOrPostCallback getKeywordStatusOperationCompleted;
        
        private System.Threading.SendOrPostCallback getKeywordStatusZipOperationCompleted;
        
        private System.Threading.SendOrPostCallback getKeywordQualityOperationCompleted;
        
        private System.Threading.SendOrPostCallback getKeywordQualityZipOperationCompleted;
        
        private System.Threading.SendOrPostCallback getKeyword10QualityOperationCompleted;
        
        private bool useDefaultCredentialsSetExplicitly;
        
        /// <remarks/>
        public KeywordService() {
            this.Url = global::BaiduAPIV3.Properties.Settings.Default.BaiduAPIV3_KeywordServiceV3_KeywordService;
            if ((this.IsLocalFileSystemWebService(this.Url) == true)) {
                this.UseDefaultCredentials = true;
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else {
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        /// <remarks/>
        public AuthHeader AuthHeaderValue {
            get {
                return this.authHeaderValueField;
            }
            set {
                this.authHeaderValueField = value;
            }
        }
        
        /// <remarks/>
        public ResHeader ResHeaderValue {
            get {
                return this.resHeaderValueField;
            }
            set {
                this.resHeaderValueField = value;
            }
        }
        
        /// <remarks/>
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
        
        /// <remarks/>
        public new bool UseDefaultCredentials {
            get {
                return base.UseDefaultCredentials;
            }
            set {
                base.UseDefaultCredentials = value;
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        /// <remarks/>
        public event addKeywordCompletedEventHandler addKeywordCompleted;
        
        /// <remarks/>
        public event updateKeywordCompletedEventHandler updateKeywordCompleted;
        
        /// <remarks/>
        public event deleteKeywordCompletedEventHandler deleteKeywordCompleted;
        
        /// <remarks/>
        public event activateKeywordCompletedEventHandler activateKeywordCompleted;
        
        /// <remarks/>
        public event getKeywordIdByAdgroupIdCompletedEventHandler getKeywordIdByAdgroupIdCompleted;
        
        /// <remarks/>
        public event getKeywordByAdgroupIdCompletedEventHandler getKeywordByAdgroupIdCompleted;
        
        /// <remarks/>
        public event getKeywordByKeywordIdCompletedEventHandler getKeywordByKeywordIdCompleted;
        
        /// <remarks/>
        public event getKeywordStatusCompletedEventHandler getKeywordStatusCompleted;
        
        /// <remarks/>
        public event getKeywordStatusZipCompletedEventHandler getKeywordStatusZipCompleted;
        
        /// <remarks/>
        public event getKeywordQualityCompletedEventHandler getKeywordQualityCompleted;
        
        /// <remarks/>
        public event getKeywordQualityZipCompletedEventHandler getKeywordQualityZipCompleted;
        
        /// <remarks/>
        public event getKeyword10QualityCompletedEventHandler getKeyword10QualityCompleted;
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/sms/v3/KeywordService/addKeyword", RequestElementName="addKeywordRequest", RequestNamespace="https://api.baidu.com/sem/sms/v3", ResponseNamespace="https://api.baidu.com/sem/sms/v3", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void addKeyword([System.Xml.Serialization.XmlElementAttribute("keywordTypes", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref KeywordType[] keywordTypes, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] int extended, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [System.Xml.Serialization.XmlIgnoreAttribute()] bool extendedSpecified) {
            object[] results = this.Invoke("addKeyword", new object[] {
                        keywordTypes,
                        extended,
                        extendedSpecified});
            keywordTypes = ((KeywordType[])(results[0]));
        }
        
        /// <remarks/>
        public void addKeywordAsync(KeywordType[] keywordTypes, int extended, bool extendedSpecified) {
            this.addKeywordAsync(keywordTypes, extended, extendedSpecified, null);
        }
        
        /// <remarks/>
        public void addKeywordAsync(KeywordType[] keywordTypes, int extended, bool extendedSpecified, object userState) {
            if ((this.addKeywordOperationCompleted == null)) {
                this.addKeywordOperationCompleted = new System.Threading.SendOrPostCallback(this.OnaddKeywordOperationCompleted);
            }
            this.InvokeAsync("addKeyword", new object[] {
                        keywordTypes,
                        extended,
                        extendedSpecified}, this.addKeywordOperationCompleted, userState);
        }
        
        private void OnaddKeywordOperationCompleted(object arg) {
            if ((this.addKeywordCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.addKeywordCompleted(this, new addKeywordCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/sms/v3/KeywordService/updateKeyword", RequestElementName="updateKeywordRequest", RequestNamespace="https://api.baidu.com/sem/sms/v3", ResponseNamespace="https://api.baidu.com/sem/sms/v3", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void updateKeyword([System.Xml.Serialization.XmlElementAttribute("keywordTypes", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref KeywordType[] keywordTypes, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] int extended, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [System.Xml.Serialization.XmlIgnoreAttribute()] bool extendedSpecified) {
            object[] results = this.Invoke("updateKeyword", new object[] {
                        keywordTypes,
                        extended,
                        extendedSpecified});
            keywordTypes = ((KeywordType[])(results[0]));
        }
        
        /// <remarks/>
        public void updateKeywordAsync(KeywordType[] keywordTypes, int extended, bool extendedSpecified) {
            this.updateKeywordAsync(keywordTypes, extended, extendedSpecified, null);
        }
        
        /// <remarks/>
        public void updateKeywordAsync(KeywordType[] keywordTypes, int extended, bool extendedSpecified, object userState) {
            if ((this.updateKeywordOperationCompleted == null)) {
                this.updateKeywordOperationCompleted = new System.Threading.SendOrPostCallback(this.OnupdateKeywordOperationCompleted);
            }
            this.InvokeAsync("updateKeyword", new object[] {
                        keywordTypes,
                        extended,
                        extendedSpecified}, this.updateKeywordOperationCompleted, userState);
        }
        
        private void OnupdateKeywordOperationCompleted(object arg) {
            if ((this.updateKeywordCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.updateKeywordCompleted(this, new updateKeywordCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/sms/v3/KeywordService/deleteKeyword", RequestElementName="deleteKeywordRequest", RequestNamespace="https://api.baidu.com/sem/sms/v3", ResponseNamespace="https://api.baidu.com/sem/sms/v3", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("result", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int deleteKeyword([System.Xml.Serialization.XmlElementAttribute("keywordIds", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long[] keywordIds) {
            object[] results = this.Invoke("deleteKeyword", new object[] {
                        keywordIds});
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public void deleteKeywordAsync(long[] keywordIds) {
            this.deleteKeywordAsync(keywordIds, null);
        }
        
        /// <remarks/>
        public void deleteKeywordAsync(long[] keywordIds, object userState) {
            if ((this.deleteKeywordOperationCompleted == null)) {
                this.deleteKeywordOperationCompleted = new System.Threading.SendOrPostCallback(this.OndeleteKeywordOperationCompleted);
            }
            this.InvokeAsync("deleteKeyword", new object[] {
                        keywordIds}, this.deleteKeywordOperationCompleted, userState);
        }
        
        private void OndeleteKeywordOperationCompleted(object arg) {
            if ((this.deleteKeywordCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.deleteKeywordCompleted(this, new deleteKeywordCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/sms/v3/KeywordService/activateKeyword", RequestElementName="activateKeywordRequest", RequestNamespace="https://api.baidu.com/sem/sms/v3", ResponseNamespace="https://api.baidu.com/sem/sms/v3", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("keywordTypes", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public KeywordType[] activateKeyword([System.Xml.Serialization.XmlElementAttribute("keywordIds", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long[] keywordIds, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] int extended, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [System.Xml.Serialization.XmlIgnoreAttribute()] bool extendedSpecified) {
            object[] results = this.Invoke("activateKeyword", new object[] {
                        keywordIds,
                        extended,
                        extendedSpecified});
            return ((KeywordType[])(results[0]));
        }
        
        /// <remarks/>
        public void activateKeywordAsync(long[] keywordIds, int extended, bool extendedSpecified) {
            this.activateKeywordAsync(keywordIds, extended, extendedSpecified, null);
        }
        
        /// <remarks/>
        public void activateKeywordAsync(long[] keywordIds, int extended, bool extendedSpecified, object userState) {
            if ((this.activateKeywordOperationCompleted == null)) {
                this.activateKeywordOperationCompleted = new System.Threading.SendOrPostCallback(this.OnactivateKeywordOperationCompleted);
            }
            this.InvokeAsync("activateKeyword", new object[] {
                        keywordIds,
                        extended,
                        extendedSpecified}, this.activateKeywordOperationCompleted, userState);
        }
        
        private void OnactivateKeywordOperationCompleted(object arg) {
            if ((this.activateKeywordCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.activateKeywordCompleted(this, new activateKeywordCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/sms/v3/KeywordService/getKeywordIdByAdgroupId", RequestElementName="getKeywordIdByAdgroupIdRequest", RequestNamespace="https://api.baidu.com/sem/sms/v3", ResponseNamespace="https://api.baidu.com/sem/sms/v3", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [return: System.Xml.Serialization.XmlElementAttribute("groupKeywordIds", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public GroupKeywordId[] getKeywordIdByAdgroupId([System.Xml.Serialization.XmlElementAttribute("adgroupIds", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long[] adgroupIds, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] int getTemp, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [System.Xml.Serialization.XmlIgnoreAttribute()] bool getTempSpecified) {
            object[] results = this.Invoke("getKeywordIdByAdgroupId", new object[] {
                        adgroupIds,
                        getTemp,
                        getTempSpecified});
            return ((GroupKeywordId[])(results[0]));
        }
        
        /// <remarks/>
        public void getKeywordIdByAdgroupIdAsync(long[] adgroupIds, int getTemp, bool getTempSpecified) {
            this.getKeywordIdByAdgroupIdAsync(adgroupIds, getTemp, getTempSpecified, null);
        }
        
        /// <remarks/>
        public void getKeywordIdByAdgroupIdAsync(long[] adgroupIds, int getTemp, bool getTempSpecified, object userState) {
            if ((this.getKeywordIdByAdgroupIdOperationCompleted == null)) {
                this.getKeywordIdByAdgroupIdOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetKeywordIdByAdgroupIdOperationCompleted);
            }
            this.InvokeAsync("getKeywordIdByAdgroupId", new object[] {
                        adgroupIds,
                        getTemp,
                        getTempSpecified}, this.getKeywordIdByAdgroupIdOperationCompleted, userState);
        }
        
        private void OngetKeywordIdByAdgroupIdOperationCompleted(object arg) {
            if ((this.getKeywordIdByAdgroupIdCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getKeywordIdByAdgroupIdCompleted(this, new getKeywordIdByAdgroupIdCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/sms/v3/KeywordService/getKeywordByAdgroupId", RequestElementName="getKeywordByAdgroupIdRequest", RequestNamespace="https://api.baidu.com/sem/sms/v3", ResponseNamespace="https://api.baidu.com/sem/sms/v3", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("groupKeywords", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public GroupKeyword[] getKeywordByAdgroupId([System.Xml.Serialization.XmlElementAttribute("adgroupIds", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long[] adgroupIds, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] int getTemp, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [System.Xml.Serialization.XmlIgnoreAttribute()] bool getTempSpecified, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] int extended, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [System.Xml.Serialization.XmlIgnoreAttribute()] bool extendedSpecified) {
            object[] results = this.Invoke("getKeywordByAdgroupId", new object[] {
                        adgroupIds,
                        getTemp,
                        getTempSpecified,
                        extended,
                        extendedSpecified});
            return ((GroupKeyword[])(results[0]));
        }
        
        /// <remarks/>
        public void getKeywordByAdgroupIdAsync(long[] adgroupIds, int getTemp, bool getTempSpecified, int extended, bool extendedSpecified) {
            this.getKeywordByAdgroupIdAsync(adgroupIds, getTemp, getTempSpecified, extended, extendedSpecified, null);
        }
        
        /// <remarks/>
        public void getKeywordByAdgroupIdAsync(long[] adgroupIds, int getTemp, bool getTempSpecified, int extended, bool extendedSpecified, object userState) {
            if ((this.getKeywordByAdgroupIdOperationCompleted == null)) {
                this.getKeywordByAdgroupIdOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetKeywordByAdgroupIdOperationCompleted);
            }
            this.InvokeAsync("getKeywordByAdgroupId", new object[] {
                        adgroupIds,
                        getTemp,
                        getTempSpecified,
                        extended,
                        extendedSpecified}, this.getKeywordByAdgroupIdOperationCompleted, userState);
        }
        
        private void OngetKeywordByAdgroupIdOperationCompleted(object arg) {
            if ((this.getKeywordByAdgroupIdCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getKeywordByAdgroupIdCompleted(this, new getKeywordByAdgroupIdCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/sms/v3/KeywordService/getKeywordByKeywordId", RequestElementName="getKeywordByKeywordIdRequest", RequestNamespace="https://api.baidu.com/sem/sms/v3", ResponseNamespace="https://api.baidu.com/sem/sms/v3", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [return: System.Xml.Serialization.XmlElementAttribute("keywordTypes", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public KeywordType[] getKeywordByKeywordId([System.Xml.Serialization.XmlElementAttribute("keywordIds", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long[] keywordIds, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] int getTemp, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [System.Xml.Serialization.XmlIgnoreAttribute()] bool getTempSpecified, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] int extended, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [System.Xml.Serialization.XmlIgnoreAttribute()] bool extendedSpecified) {
            object[] results = this.Invoke("getKeywordByKeywordId", new object[] {
                        keywordIds,
                        getTemp,
                        getTempSpecified,
                        extended,
                        extendedSpecified});
            return ((KeywordType[])(results[0]));
        }
        
        /// <remarks/>
        public void getKeywordByKeywordIdAsync(long[] keywordIds, int getTemp, bool getTempSpecified, int extended, bool extendedSpecified) {
            this.getKeywordByKeywordIdAsync(keywordIds, getTemp, getTempSpecified, extended, extendedSpecified, null);
        }
        
        /// <remarks/>
        public void getKeywordByKeywordIdAsync(long[] keywordIds, int getTemp, bool getTempSpecified, int extended, bool extendedSpecified, object userState) {
            if ((this.getKeywordByKeywordIdOperationCompleted == null)) {
                this.getKeywordByKeywordIdOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetKeywordByKeywordIdOperationCompleted);
            }
            this.InvokeAsync("getKeywordByKeywordId", new object[] {
                        keywordIds,
                        getTemp,
                        getTempSpecified,
                        extended,
                        extendedSpecified}, this.getKeywordByKeywordIdOperationCompleted, userState);
        }
        
        private void OngetKeywordByKeywordIdOperationCompleted(object arg) {
            if ((this.getKeywordByKeywordIdCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getKeywordByKeywordIdCompleted(this, new getKeywordByKeywordIdCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/sms/v3/KeywordService/getKeywordStatus", RequestElementName="getKeywordStatusRequest", RequestNamespace="https://api.baidu.com/sem/sms/v3", ResponseNamespace="https://api.baidu.com/sem/sms/v3", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [return: System.Xml.Serialization.XmlElementAttribute("keywordStatus", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public StatusType[] getKeywordStatus([System.Xml.Serialization.XmlElementAttribute("ids", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long[] ids, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] int type) {
            object[] results = this.Invoke("getKeywordStatus", new object[] {
                        ids,
                        type});
            return ((StatusType[])(results[0]));
        }
        
        /// <remarks/>
        public void getKeywordStatusAsync(long[] ids, int type) {
            this.getKeywordStatusAsync(ids, type, null);
        }
        
        /// <remarks/>
        public void getKeywordStatusAsync(long[] ids, int type, object userState) {
            if ((this.getKeywordStatusOperationCompleted == null)) {
                this.getKeywordStatusOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetKeywordStatusOperationCompleted);
            }
            this.InvokeAsync("getKeywordStatus", new object[] {
                        ids,
                        type}, this.getKeywordStatusOperationCompleted, userState);
        }
        
        private void OngetKeywordStatusOperationCompleted(object arg) {
            if ((this.getKeywordStatusCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getKeywordStatusCompleted(this, new getKeywordStatusCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/sms/v3/KeywordService/getKeywordStatusZip", RequestElementName="getKeywordStatusZipRequest", RequestNamespace="https://api.baidu.com/sem/sms/v3", ResponseNamespace="https://api.baidu.com/sem/sms/v3", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [return: System.Xml.Serialization.XmlElementAttribute("keywordStatus", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="base64Binary")]
        public byte[] getKeywordStatusZip([System.Xml.Serialization.XmlElementAttribute("ids", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long[] ids, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] int type) {
            object[] results = this.Invoke("getKeywordStatusZip", new object[] {
                        ids,
                        type});
            return ((byte[])(results[0]));
        }
        
        /// <remarks/>
        public void getKeywordStatusZipAsync(long[] ids, int type) {
            this.getKeywordStatusZipAsync(ids, type, null);
        }
        
        /// <remarks/>
        public void getKeywordStatusZipAsync(long[] ids, int type, object userState) {
            if ((this.getKeywordStatusZipOperationCompleted == null)) {
                this.getKeywordStatusZipOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetKeywordStatusZipOperationCompleted);
            }
            this.InvokeAsync("getKeywordStatusZip", new object[] {
                        ids,
                        type}, this.getKeywordStatusZipOperationCompleted, userState);
        }
        
        private void OngetKeywordStatusZipOperationCompleted(object arg) {
            if ((this.getKeywordStatusZipCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getKeywordStatusZipCompleted(this, new getKeywordStatusZipCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/sms/v3/KeywordService/getKeywordQuality", RequestElementName="getKeywordQualityRequest", RequestNamespace="https://api.baidu.com/sem/sms/v3", ResponseNamespace="https://api.baidu.com/sem/sms/v3", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [return: System.Xml.Serialization.XmlElementAttribute("qualities", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public QualityType[] getKeywordQuality([System.Xml.Serialization.XmlElementAttribute("ids", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long[] ids, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] int type) {
            object[] results = this.Invoke("getKeywordQuality", new object[] {
                        ids,
                        type});
            return ((QualityType[])(results[0]));
        }
        
        /// <remarks/>
        public void getKeywordQualityAsync(long[] ids, int type) {
            this.getKeywordQualityAsync(ids, type, null);
        }
        
        /// <remarks/>
        public void getKeywordQualityAsync(long[] ids, int type, object userState) {
            if ((this.getKeywordQualityOperationCompleted == null)) {
                this.getKeywordQualityOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetKeywordQualityOperationCompleted);
            }
            this.InvokeAsync("getKeywordQuality", new object[] {
                        ids,
                        type}, this.getKeywordQualityOperationCompleted, userState);
        }
        
        private void OngetKeywordQualityOperationCompleted(object arg) {
            if ((this.getKeywordQualityCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getKeywordQualityCompleted(this, new getKeywordQualityCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/sms/v3/KeywordService/getKeywordQualityZip", RequestElementName="getKeywordQualityZipRequest", RequestNamespace="https://api.baidu.com/sem/sms/v3", ResponseNamespace="https://api.baidu.com/sem/sms/v3", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [return: System.Xml.Serialization.XmlElementAttribute("qualities", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="base64Binary")]
        public byte[] getKeywordQualityZip([System.Xml.Serialization.XmlElementAttribute("ids", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long[] ids, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] int type) {
            object[] results = this.Invoke("getKeywordQualityZip", new object[] {
                        ids,
                        type});
            return ((byte[])(results[0]));
        }
        
        /// <remarks/>
        public void getKeywordQualityZipAsync(long[] ids, int type) {
            this.getKeywordQualityZipAsync(ids, type, null);
        }
        
        /// <remarks/>
        public void getKeywordQualityZipAsync(long[] ids, int type, object userState) {
            if ((this.getKeywordQualityZipOperationCompleted == null)) {
                this.getKeywordQualityZipOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetKeywordQualityZipOperationCompleted);
            }
            this.InvokeAsync("getKeywordQualityZip", new object[] {
                        ids,
                        type}, this.getKeywordQualityZipOperationCompleted, userState);
        }
        
        private void OngetKeywordQualityZipOperationCompleted(object arg) {
            if ((this.getKeywordQualityZipCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getKeywordQualityZipCompleted(this, new getKeywordQualityZipCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/sms/v3/KeywordService/getKeyword10Quality", RequestElementName="getKeyword10QualityRequest", RequestNamespace="https://api.baidu.com/sem/sms/v3", ResponseNamespace="https://api.baidu.com/sem/sms/v3", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [return: System.Xml.Serialization.XmlElementAttribute("keyword10Quality", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public Quality10Type[] getKeyword10Quality([System.Xml.Serialization.XmlElementAttribute("ids", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long[] ids, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] int type, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] int device, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] bool hasScale) {
            object[] results = this.Invoke("getKeyword10Quality", new object[] {
                        ids,
                        type,
                        device,
                        hasScale});
            return ((Quality10Type[])(results[0]));
        }
        
        /// <remarks/>
        public void getKeyword10QualityAsync(long[] ids, int type, int device, bool hasScale) {
            this.getKeyword10QualityAsync(ids, type, device, hasScale, null);
        }
        
        /// <remarks/>
        public void getKeyword10QualityAsync(long[] ids, int type, int device, bool hasScale, object userState) {
            if ((this.getKeyword10QualityOperationCompleted == null)) {
                this.getKeyword10QualityOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetKeyword10QualityOperationCompleted);
            }
            this.InvokeAsync("getKeyword10Quality", new object[] {
                        ids,
                        type,
                        device,
                        hasScale}, this.getKeyword10QualityOperationCompleted, userState);
        }
        
        private void OngetKeyword10QualityOperationCompleted(object arg) {
            if ((this.getKeyword10QualityCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getKeyword10QualityCompleted(this, new getKeyword10QualityCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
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
            request.Headers.Add("UUID", this.AuthHeaderValue.clientId);
            return request;
        }
    }
}

#pragma warning restore 1591
