namespace BaiduAPIV3.NewCreativeServiceV3 {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.7905")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="NewCreativeServiceSOAP", Namespace="https://api.baidu.com/sem/sms/v3")]
    public class NewCreativeService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private AuthHeader authHeaderValueField;

        private ResHeader resHeaderValueField;

        private System.Threading.SendOrPostCallback getSublinkIdByAdgroupIdOperationCompleted;

        private System.Threading.SendOrPostCallback getSublinkBySublinkIdOperationCompleted;
        
        private System.Threading.SendOrPostCallback addSublinkOperationCompleted;

        private System.Threading.SendOrPostCallback updateSublinkOperationCompleted;
        
        private System.Threading.SendOrPostCallback deleteSublinkOperationCompleted;
        
        private System.Threading.SendOrPostCallback addMobileSublinkOperationCompleted;
        
        private System.Threading.SendOrPostCallback updateMobileSublinkOperationCompleted;
        
        private System.Threading.SendOrPostCallback getMobileSublinkIdByAdgroupIdOperationCompleted;
        
        private System.Threading.SendOrPostCallback getMobileSublinkBySublinkIdOperationCompleted;
        
        private System.Threading.SendOrPostCallback addPhoneOperationCompleted;
        
        private System.Threading.SendOrPostCallback updatePhoneOperationCompleted;
        
        private System.Threading.SendOrPostCallback getPhoneIdByAdgroupIdOperationCompleted;
        
        private System.Threading.SendOrPostCallback getPhoneByPhoneIdOperationCompleted;
        
        private System.Threading.SendOrPostCallback addBridgeOperationCompleted;
        
        private System.Threading.SendOrPostCallback updateBridgeOperationCompleted;
        
        private System.Threading.SendOrPostCallback getBridgeIdByAdgroupIdOperationCompleted;
        
        private System.Threading.SendOrPostCallback getBridgeByBridgeIdOperationCompleted;

        private bool useDefaultCredentialsSetExplicitly;

        public NewCreativeService() {
            this.Url = global::BaiduAPIV3.Properties.Settings.Default.BaiduAPIV3_NewCreativeServiceV3_NewCreativeService;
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
        
        public event getSublinkIdByAdgroupIdCompletedEventHandler getSublinkIdByAdgroupIdCompleted;
        
        public event getSublinkBySublinkIdCompletedEventHandler getSublinkBySublinkIdCompleted;

        public event addSublinkCompletedEventHandler addSublinkCompleted;

        public event updateSublinkCompletedEventHandler updateSublinkCompleted;
        
        public event deleteSublinkCompletedEventHandler deleteSublinkCompleted;
        
        public event addMobileSublinkCompletedEventHandler addMobileSublinkCompleted;
        
        public event updateMobileSublinkCompletedEventHandler updateMobileSublinkCompleted;
        
        public event getMobileSublinkIdByAdgroupIdCompletedEventHandler getMobileSublinkIdByAdgroupIdCompleted;
        
        public event getMobileSublinkBySublinkIdCompletedEventHandler getMobileSublinkBySublinkIdCompleted;
        
        public event addPhoneCompletedEventHandler addPhoneCompleted;
        
        public event updatePhoneCompletedEventHandler updatePhoneCompleted;
        
        public event getPhoneIdByAdgroupIdCompletedEventHandler getPhoneIdByAdgroupIdCompleted;
        
        public event getPhoneByPhoneIdCompletedEventHandler getPhoneByPhoneIdCompleted;
        
        public event addBridgeCompletedEventHandler addBridgeCompleted;
        
        public event updateBridgeCompletedEventHandler updateBridgeCompleted;
        
        public event getBridgeIdByAdgroupIdCompletedEventHandler getBridgeIdByAdgroupIdCompleted;
        
        public event getBridgeByBridgeIdCompletedEventHandler getBridgeByBridgeIdCompleted;
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/sms/v3/NewCreativeService/getSublinkIdByAdgroupId", RequestElementName="GetSublinkIdByAdgroupIdRequest", RequestNamespace="https://api.baidu.com/sem/sms/v3", ResponseElementName="GetSublinkIdByAdgroupIdResponse", ResponseNamespace="https://api.baidu.com/sem/sms/v3", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("groupSublinkIds", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public GroupSublinkId[] getSublinkIdByAdgroupId([System.Xml.Serialization.XmlElementAttribute("adgroupIds", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long[] adgroupIds, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] int getTemp, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [System.Xml.Serialization.XmlIgnoreAttribute()] bool getTempSpecified) {
            object[] results = this.Invoke("getSublinkIdByAdgroupId", new object[] {
                        adgroupIds,
                        getTemp,
                        getTempSpecified});
            return ((GroupSublinkId[])(results[0]));
        }
        
        public void getSublinkIdByAdgroupIdAsync(long[] adgroupIds, int getTemp, bool getTempSpecified) {
            this.getSublinkIdByAdgroupIdAsync(adgroupIds, getTemp, getTempSpecified, null);
        }
        
        public void getSublinkIdByAdgroupIdAsync(long[] adgroupIds, int getTemp, bool getTempSpecified, object userState) {
            if ((this.getSublinkIdByAdgroupIdOperationCompleted == null)) {
                this.getSublinkIdByAdgroupIdOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetSublinkIdByAdgroupIdOperationCompleted);
            }
            this.InvokeAsync("getSublinkIdByAdgroupId", new object[] {
                        adgroupIds,
                        getTemp,
                        getTempSpecified}, this.getSublinkIdByAdgroupIdOperationCompleted, userState);
        }
        
        private void OngetSublinkIdByAdgroupIdOperationCompleted(object arg) {
            if ((this.getSublinkIdByAdgroupIdCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getSublinkIdByAdgroupIdCompleted(this, new getSublinkIdByAdgroupIdCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/sms/v3/NewCreativeService/getSublinkBySublinkId", RequestElementName="GetSublinkBySublinkIdRequest", RequestNamespace="https://api.baidu.com/sem/sms/v3", ResponseElementName="GetSublinkBySublinkIdResponse", ResponseNamespace="https://api.baidu.com/sem/sms/v3", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [return: System.Xml.Serialization.XmlElementAttribute("sublinkTypes", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public SublinkType[] getSublinkBySublinkId([System.Xml.Serialization.XmlElementAttribute("sublinkIds", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long[] sublinkIds, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] int getTemp, [System.Xml.Serialization.XmlIgnoreAttribute()] [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] bool getTempSpecified) {
            object[] results = this.Invoke("getSublinkBySublinkId", new object[] {
                        sublinkIds,
                        getTemp,
                        getTempSpecified});
            return ((SublinkType[])(results[0]));
        }
        
        public void getSublinkBySublinkIdAsync(long[] sublinkIds, int getTemp, bool getTempSpecified) {
            this.getSublinkBySublinkIdAsync(sublinkIds, getTemp, getTempSpecified, null);
        }
        
        public void getSublinkBySublinkIdAsync(long[] sublinkIds, int getTemp, bool getTempSpecified, object userState) {
            if ((this.getSublinkBySublinkIdOperationCompleted == null)) {
                this.getSublinkBySublinkIdOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetSublinkBySublinkIdOperationCompleted);
            }
            this.InvokeAsync("getSublinkBySublinkId", new object[] {
                        sublinkIds,
                        getTemp,
                        getTempSpecified}, this.getSublinkBySublinkIdOperationCompleted, userState);
        }
        
        private void OngetSublinkBySublinkIdOperationCompleted(object arg) {
            if ((this.getSublinkBySublinkIdCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getSublinkBySublinkIdCompleted(this, new getSublinkBySublinkIdCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/sms/v3/NewCreativeService/addSublink", RequestElementName="AddSublinkRequest", RequestNamespace="https://api.baidu.com/sem/sms/v3", ResponseElementName="AddSublinkResponse", ResponseNamespace="https://api.baidu.com/sem/sms/v3", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void addSublink([System.Xml.Serialization.XmlElementAttribute("sublinkTypes", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref SublinkType[] sublinkTypes) {
            object[] results = this.Invoke("addSublink", new object[] {
                        sublinkTypes});
            sublinkTypes = ((SublinkType[])(results[0]));
        }
        
        public void addSublinkAsync(SublinkType[] sublinkTypes) {
            this.addSublinkAsync(sublinkTypes, null);
        }
        
        public void addSublinkAsync(SublinkType[] sublinkTypes, object userState) {
            if ((this.addSublinkOperationCompleted == null)) {
                this.addSublinkOperationCompleted = new System.Threading.SendOrPostCallback(this.OnaddSublinkOperationCompleted);
            }
            this.InvokeAsync("addSublink", new object[] {
                        sublinkTypes}, this.addSublinkOperationCompleted, userState);
        }
        
        private void OnaddSublinkOperationCompleted(object arg) {
            if ((this.addSublinkCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.addSublinkCompleted(this, new addSublinkCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/sms/v3/NewCreativeService/updateSublink", RequestElementName="UpdateSublinkRequest", RequestNamespace="https://api.baidu.com/sem/sms/v3", ResponseElementName="UpdateSublinkResponse", ResponseNamespace="https://api.baidu.com/sem/sms/v3", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void updateSublink([System.Xml.Serialization.XmlElementAttribute("sublinkTypes", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref SublinkType[] sublinkTypes) {
            object[] results = this.Invoke("updateSublink", new object[] {
                        sublinkTypes});
            sublinkTypes = ((SublinkType[])(results[0]));
        }
        
        public void updateSublinkAsync(SublinkType[] sublinkTypes) {
            this.updateSublinkAsync(sublinkTypes, null);
        }
        
        public void updateSublinkAsync(SublinkType[] sublinkTypes, object userState) {
            if ((this.updateSublinkOperationCompleted == null)) {
                this.updateSublinkOperationCompleted = new System.Threading.SendOrPostCallback(this.OnupdateSublinkOperationCompleted);
            }
            this.InvokeAsync("updateSublink", new object[] {
                        sublinkTypes}, this.updateSublinkOperationCompleted, userState);
        }
        
        private void OnupdateSublinkOperationCompleted(object arg) {
            if ((this.updateSublinkCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.updateSublinkCompleted(this, new updateSublinkCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/sms/v3/NewCreativeService/deleteSublink", RequestElementName="DeleteSublinkRequest", RequestNamespace="https://api.baidu.com/sem/sms/v3", ResponseElementName="DeleteSublinkResponse", ResponseNamespace="https://api.baidu.com/sem/sms/v3", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void deleteSublink([System.Xml.Serialization.XmlElementAttribute("sublinkIds", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long[] sublinkIds, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] out int optResult, [System.Xml.Serialization.XmlIgnoreAttribute()] [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] out bool optResultSpecified) {
            object[] results = this.Invoke("deleteSublink", new object[] {
                        sublinkIds});
            optResult = ((int)(results[0]));
            optResultSpecified = ((bool)(results[1]));
        }
        
        public void deleteSublinkAsync(long[] sublinkIds) {
            this.deleteSublinkAsync(sublinkIds, null);
        }
        
        public void deleteSublinkAsync(long[] sublinkIds, object userState) {
            if ((this.deleteSublinkOperationCompleted == null)) {
                this.deleteSublinkOperationCompleted = new System.Threading.SendOrPostCallback(this.OndeleteSublinkOperationCompleted);
            }
            this.InvokeAsync("deleteSublink", new object[] {
                        sublinkIds}, this.deleteSublinkOperationCompleted, userState);
        }
        
        private void OndeleteSublinkOperationCompleted(object arg) {
            if ((this.deleteSublinkCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.deleteSublinkCompleted(this, new deleteSublinkCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/sms/v3/NewCreativeService/addMobileSublink", RequestElementName="AddMobileSublinkRequest", RequestNamespace="https://api.baidu.com/sem/sms/v3", ResponseElementName="AddMobileSublinkResponse", ResponseNamespace="https://api.baidu.com/sem/sms/v3", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        public void addMobileSublink([System.Xml.Serialization.XmlElementAttribute("mobileSublinkTypes", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref MobileSublinkType[] mobileSublinkTypes) {
            object[] results = this.Invoke("addMobileSublink", new object[] {
                        mobileSublinkTypes});
            mobileSublinkTypes = ((MobileSublinkType[])(results[0]));
        }
        
        public void addMobileSublinkAsync(MobileSublinkType[] mobileSublinkTypes) {
            this.addMobileSublinkAsync(mobileSublinkTypes, null);
        }
        
        public void addMobileSublinkAsync(MobileSublinkType[] mobileSublinkTypes, object userState) {
            if ((this.addMobileSublinkOperationCompleted == null)) {
                this.addMobileSublinkOperationCompleted = new System.Threading.SendOrPostCallback(this.OnaddMobileSublinkOperationCompleted);
            }
            this.InvokeAsync("addMobileSublink", new object[] {
                        mobileSublinkTypes}, this.addMobileSublinkOperationCompleted, userState);
        }
        
        private void OnaddMobileSublinkOperationCompleted(object arg) {
            if ((this.addMobileSublinkCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.addMobileSublinkCompleted(this, new addMobileSublinkCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/sms/v3/NewCreativeService/updateMobileSublink", RequestElementName="UpdateMobileSublinkRequest", RequestNamespace="https://api.baidu.com/sem/sms/v3", ResponseElementName="UpdateMobileSublinkResponse", ResponseNamespace="https://api.baidu.com/sem/sms/v3", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void updateMobileSublink([System.Xml.Serialization.XmlElementAttribute("mobileSublinkTypes", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref MobileSublinkType[] mobileSublinkTypes) {
            object[] results = this.Invoke("updateMobileSublink", new object[] {
                        mobileSublinkTypes});
            mobileSublinkTypes = ((MobileSublinkType[])(results[0]));
        }
        
        public void updateMobileSublinkAsync(MobileSublinkType[] mobileSublinkTypes) {
            this.updateMobileSublinkAsync(mobileSublinkTypes, null);
        }
        
        public void updateMobileSublinkAsync(MobileSublinkType[] mobileSublinkTypes, object userState) {
            if ((this.updateMobileSublinkOperationCompleted == null)) {
                this.updateMobileSublinkOperationCompleted = new System.Threading.SendOrPostCallback(this.OnupdateMobileSublinkOperationCompleted);
            }
            this.InvokeAsync("updateMobileSublink", new object[] {
                        mobileSublinkTypes}, this.updateMobileSublinkOperationCompleted, userState);
        }
        
        private void OnupdateMobileSublinkOperationCompleted(object arg) {
            if ((this.updateMobileSublinkCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.updateMobileSublinkCompleted(this, new updateMobileSublinkCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/sms/v3/NewCreativeService/getMobileSublinkIdByAdgroupId", RequestElementName="GetMobileSublinkIdByAdgroupIdRequest", RequestNamespace="https://api.baidu.com/sem/sms/v3", ResponseElementName="GetMobileSublinkIdByAdgroupIdResponse", ResponseNamespace="https://api.baidu.com/sem/sms/v3", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [return: System.Xml.Serialization.XmlElementAttribute("groupMobileSublinkIds", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public GroupMobileSublinkId[] getMobileSublinkIdByAdgroupId([System.Xml.Serialization.XmlElementAttribute("adgroupIds", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long[] adgroupIds, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] int getTemp, [System.Xml.Serialization.XmlIgnoreAttribute()] [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] bool getTempSpecified) {
            object[] results = this.Invoke("getMobileSublinkIdByAdgroupId", new object[] {
                        adgroupIds,
                        getTemp,
                        getTempSpecified});
            return ((GroupMobileSublinkId[])(results[0]));
        }
        
        public void getMobileSublinkIdByAdgroupIdAsync(long[] adgroupIds, int getTemp, bool getTempSpecified) {
            this.getMobileSublinkIdByAdgroupIdAsync(adgroupIds, getTemp, getTempSpecified, null);
        }
        
        public void getMobileSublinkIdByAdgroupIdAsync(long[] adgroupIds, int getTemp, bool getTempSpecified, object userState) {
            if ((this.getMobileSublinkIdByAdgroupIdOperationCompleted == null)) {
                this.getMobileSublinkIdByAdgroupIdOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetMobileSublinkIdByAdgroupIdOperationCompleted);
            }
            this.InvokeAsync("getMobileSublinkIdByAdgroupId", new object[] {
                        adgroupIds,
                        getTemp,
                        getTempSpecified}, this.getMobileSublinkIdByAdgroupIdOperationCompleted, userState);
        }
        
        private void OngetMobileSublinkIdByAdgroupIdOperationCompleted(object arg) {
            if ((this.getMobileSublinkIdByAdgroupIdCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getMobileSublinkIdByAdgroupIdCompleted(this, new getMobileSublinkIdByAdgroupIdCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/sms/v3/NewCreativeService/getMobileSublinkBySublinkId", RequestElementName="GetMobileSublinkBySublinkIdRequest", RequestNamespace="https://api.baidu.com/sem/sms/v3", ResponseElementName="GetMobileSublinkBySublinkIdResponse", ResponseNamespace="https://api.baidu.com/sem/sms/v3", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("mobileSublinkTypes", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public MobileSublinkType[] getMobileSublinkBySublinkId([System.Xml.Serialization.XmlElementAttribute("mobileSublinkIds", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long[] mobileSublinkIds, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] int getTemp, [System.Xml.Serialization.XmlIgnoreAttribute()] [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] bool getTempSpecified) {
            object[] results = this.Invoke("getMobileSublinkBySublinkId", new object[] {
                        mobileSublinkIds,
                        getTemp,
                        getTempSpecified});
            return ((MobileSublinkType[])(results[0]));
        }
        
        public void getMobileSublinkBySublinkIdAsync(long[] mobileSublinkIds, int getTemp, bool getTempSpecified) {
            this.getMobileSublinkBySublinkIdAsync(mobileSublinkIds, getTemp, getTempSpecified, null);
        }
        
        public void getMobileSublinkBySublinkIdAsync(long[] mobileSublinkIds, int getTemp, bool getTempSpecified, object userState) {
            if ((this.getMobileSublinkBySublinkIdOperationCompleted == null)) {
                this.getMobileSublinkBySublinkIdOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetMobileSublinkBySublinkIdOperationCompleted);
            }
            this.InvokeAsync("getMobileSublinkBySublinkId", new object[] {
                        mobileSublinkIds,
                        getTemp,
                        getTempSpecified}, this.getMobileSublinkBySublinkIdOperationCompleted, userState);
        }
        
        private void OngetMobileSublinkBySublinkIdOperationCompleted(object arg) {
            if ((this.getMobileSublinkBySublinkIdCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getMobileSublinkBySublinkIdCompleted(this, new getMobileSublinkBySublinkIdCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/sms/v3/NewCreativeService/addPhone", RequestElementName="AddPhoneRequest", RequestNamespace="https://api.baidu.com/sem/sms/v3", ResponseElementName="AddPhoneResponse", ResponseNamespace="https://api.baidu.com/sem/sms/v3", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        public void addPhone([System.Xml.Serialization.XmlElementAttribute("phoneTypes", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref PhoneType[] phoneTypes) {
            object[] results = this.Invoke("addPhone", new object[] {
                        phoneTypes});
            phoneTypes = ((PhoneType[])(results[0]));
        }
        
        public void addPhoneAsync(PhoneType[] phoneTypes) {
            this.addPhoneAsync(phoneTypes, null);
        }
        
        public void addPhoneAsync(PhoneType[] phoneTypes, object userState) {
            if ((this.addPhoneOperationCompleted == null)) {
                this.addPhoneOperationCompleted = new System.Threading.SendOrPostCallback(this.OnaddPhoneOperationCompleted);
            }
            this.InvokeAsync("addPhone", new object[] {
                        phoneTypes}, this.addPhoneOperationCompleted, userState);
        }
        
        private void OnaddPhoneOperationCompleted(object arg) {
            if ((this.addPhoneCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.addPhoneCompleted(this, new addPhoneCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/sms/v3/NewCreativeService/updatePhone", RequestElementName="UpdatePhoneRequest", RequestNamespace="https://api.baidu.com/sem/sms/v3", ResponseElementName="UpdatePhoneResponse", ResponseNamespace="https://api.baidu.com/sem/sms/v3", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        public void updatePhone([System.Xml.Serialization.XmlElementAttribute("phoneTypes", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref PhoneType[] phoneTypes) {
            object[] results = this.Invoke("updatePhone", new object[] {
                        phoneTypes});
            phoneTypes = ((PhoneType[])(results[0]));
        }
        
        public void updatePhoneAsync(PhoneType[] phoneTypes) {
            this.updatePhoneAsync(phoneTypes, null);
        }
        
        public void updatePhoneAsync(PhoneType[] phoneTypes, object userState) {
            if ((this.updatePhoneOperationCompleted == null)) {
                this.updatePhoneOperationCompleted = new System.Threading.SendOrPostCallback(this.OnupdatePhoneOperationCompleted);
            }
            this.InvokeAsync("updatePhone", new object[] {
                        phoneTypes}, this.updatePhoneOperationCompleted, userState);
        }
        
        private void OnupdatePhoneOperationCompleted(object arg) {
            if ((this.updatePhoneCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.updatePhoneCompleted(this, new updatePhoneCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/sms/v3/NewCreativeService/getPhoneIdByAdgroupId", RequestElementName="GetPhoneIdByAdgroupIdRequest", RequestNamespace="https://api.baidu.com/sem/sms/v3", ResponseElementName="GetPhoneIdByAdgroupIdResponse", ResponseNamespace="https://api.baidu.com/sem/sms/v3", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("groupPhoneIds", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public GroupPhoneId[] getPhoneIdByAdgroupId([System.Xml.Serialization.XmlElementAttribute("adgroupIds", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long[] adgroupIds) {
            object[] results = this.Invoke("getPhoneIdByAdgroupId", new object[] {
                        adgroupIds});
            return ((GroupPhoneId[])(results[0]));
        }
        
        public void getPhoneIdByAdgroupIdAsync(long[] adgroupIds) {
            this.getPhoneIdByAdgroupIdAsync(adgroupIds, null);
        }
        
        public void getPhoneIdByAdgroupIdAsync(long[] adgroupIds, object userState) {
            if ((this.getPhoneIdByAdgroupIdOperationCompleted == null)) {
                this.getPhoneIdByAdgroupIdOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetPhoneIdByAdgroupIdOperationCompleted);
            }
            this.InvokeAsync("getPhoneIdByAdgroupId", new object[] {
                        adgroupIds}, this.getPhoneIdByAdgroupIdOperationCompleted, userState);
        }
        
        private void OngetPhoneIdByAdgroupIdOperationCompleted(object arg) {
            if ((this.getPhoneIdByAdgroupIdCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getPhoneIdByAdgroupIdCompleted(this, new getPhoneIdByAdgroupIdCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/sms/v3/NewCreativeService/getPhoneByPhoneId", RequestElementName="GetPhoneByPhoneIdRequest", RequestNamespace="https://api.baidu.com/sem/sms/v3", ResponseElementName="GetPhoneByPhoneIdResponse", ResponseNamespace="https://api.baidu.com/sem/sms/v3", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [return: System.Xml.Serialization.XmlElementAttribute("phoneTypes", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public PhoneType[] getPhoneByPhoneId([System.Xml.Serialization.XmlElementAttribute("phoneIds", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long[] phoneIds) {
            object[] results = this.Invoke("getPhoneByPhoneId", new object[] {
                        phoneIds});
            return ((PhoneType[])(results[0]));
        }
        
        public void getPhoneByPhoneIdAsync(long[] phoneIds) {
            this.getPhoneByPhoneIdAsync(phoneIds, null);
        }
        
        public void getPhoneByPhoneIdAsync(long[] phoneIds, object userState) {
            if ((this.getPhoneByPhoneIdOperationCompleted == null)) {
                this.getPhoneByPhoneIdOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetPhoneByPhoneIdOperationCompleted);
            }
            this.InvokeAsync("getPhoneByPhoneId", new object[] {
                        phoneIds}, this.getPhoneByPhoneIdOperationCompleted, userState);
        }
        
        private void OngetPhoneByPhoneIdOperationCompleted(object arg) {
            if ((this.getPhoneByPhoneIdCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getPhoneByPhoneIdCompleted(this, new getPhoneByPhoneIdCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/sms/v3/NewCreativeService/addBridge", RequestElementName="addBridgeRequest", RequestNamespace="https://api.baidu.com/sem/sms/v3", ResponseNamespace="https://api.baidu.com/sem/sms/v3", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        public void addBridge([System.Xml.Serialization.XmlElementAttribute("bridgeTypes", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref BridgeType[] bridgeTypes) {
            object[] results = this.Invoke("addBridge", new object[] {
                        bridgeTypes});
            bridgeTypes = ((BridgeType[])(results[0]));
        }
        
        public void addBridgeAsync(BridgeType[] bridgeTypes) {
            this.addBridgeAsync(bridgeTypes, null);
        }
        
        public void addBridgeAsync(BridgeType[] bridgeTypes, object userState) {
            if ((this.addBridgeOperationCompleted == null)) {
                this.addBridgeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnaddBridgeOperationCompleted);
            }
            this.InvokeAsync("addBridge", new object[] {
                        bridgeTypes}, this.addBridgeOperationCompleted, userState);
        }
        
        private void OnaddBridgeOperationCompleted(object arg) {
            if ((this.addBridgeCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.addBridgeCompleted(this, new addBridgeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/sms/v3/NewCreativeService/updateBridge", RequestElementName="updateBridgeRequest", RequestNamespace="https://api.baidu.com/sem/sms/v3", ResponseNamespace="https://api.baidu.com/sem/sms/v3", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        public void updateBridge([System.Xml.Serialization.XmlElementAttribute("bridgeTypes", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref BridgeType[] bridgeTypes) {
            object[] results = this.Invoke("updateBridge", new object[] {
                        bridgeTypes});
            bridgeTypes = ((BridgeType[])(results[0]));
        }
        
        public void updateBridgeAsync(BridgeType[] bridgeTypes) {
            this.updateBridgeAsync(bridgeTypes, null);
        }
        
        public void updateBridgeAsync(BridgeType[] bridgeTypes, object userState) {
            if ((this.updateBridgeOperationCompleted == null)) {
                this.updateBridgeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnupdateBridgeOperationCompleted);
            }
            this.InvokeAsync("updateBridge", new object[] {
                        bridgeTypes}, this.updateBridgeOperationCompleted, userState);
        }
        
        private void OnupdateBridgeOperationCompleted(object arg) {
            if ((this.updateBridgeCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.updateBridgeCompleted(this, new updateBridgeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/sms/v3/NewCreativeService/getBridgeIdByAdgroupId", RequestElementName="getBridgeIdByAdgroupIdRequest", RequestNamespace="https://api.baidu.com/sem/sms/v3", ResponseNamespace="https://api.baidu.com/sem/sms/v3", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [return: System.Xml.Serialization.XmlElementAttribute("groupBridgeIds", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public GroupBridgeId[] getBridgeIdByAdgroupId([System.Xml.Serialization.XmlElementAttribute("adgroupIds", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long[] adgroupIds) {
            object[] results = this.Invoke("getBridgeIdByAdgroupId", new object[] {
                        adgroupIds});
            return ((GroupBridgeId[])(results[0]));
        }
        
        public void getBridgeIdByAdgroupIdAsync(long[] adgroupIds) {
            this.getBridgeIdByAdgroupIdAsync(adgroupIds, null);
        }
        
        public void getBridgeIdByAdgroupIdAsync(long[] adgroupIds, object userState) {
            if ((this.getBridgeIdByAdgroupIdOperationCompleted == null)) {
                this.getBridgeIdByAdgroupIdOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetBridgeIdByAdgroupIdOperationCompleted);
            }
            this.InvokeAsync("getBridgeIdByAdgroupId", new object[] {
                        adgroupIds}, this.getBridgeIdByAdgroupIdOperationCompleted, userState);
        }
        
        private void OngetBridgeIdByAdgroupIdOperationCompleted(object arg) {
            if ((this.getBridgeIdByAdgroupIdCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getBridgeIdByAdgroupIdCompleted(this, new getBridgeIdByAdgroupIdCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("ResHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://api.baidu.com/sem/sms/v3/NewCreativeService/getBridgeByBridgeId", RequestElementName="getBridgeByBridgeIdRequest", RequestNamespace="https://api.baidu.com/sem/sms/v3", ResponseNamespace="https://api.baidu.com/sem/sms/v3", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        [return: System.Xml.Serialization.XmlElementAttribute("bridgeTypes", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BridgeType[] getBridgeByBridgeId([System.Xml.Serialization.XmlElementAttribute("bridgeIds", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long[] bridgeIds) {
            object[] results = this.Invoke("getBridgeByBridgeId", new object[] {
                        bridgeIds});
            return ((BridgeType[])(results[0]));
        }
        
        public void getBridgeByBridgeIdAsync(long[] bridgeIds) {
            this.getBridgeByBridgeIdAsync(bridgeIds, null);
        }
        
        public void getBridgeByBridgeIdAsync(long[] bridgeIds, object userState) {
            if ((this.getBridgeByBridgeIdOperationCompleted == null)) {
                this.getBridgeByBridgeIdOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetBridgeByBridgeIdOperationCompleted);
            }
            this.InvokeAsync("getBridgeByBridgeId", new object[] {
                        bridgeIds}, this.getBridgeByBridgeIdOperationCompleted, userState);
        }
        
        private void OngetBridgeByBridgeIdOperationCompleted(object arg) {
            if ((this.getBridgeByBridgeIdCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getBridgeByBridgeIdCompleted(this, new getBridgeByBridgeIdCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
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
            System.Net.WebRequest webRequest = base.GetWebRequest(uri);
            webRequest.Headers.Add("UUID", AuthHeaderValue.clientId);
            return webRequest;
        }
    }
    

}

#pragma warning restore 1591
