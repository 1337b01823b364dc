namespace TeltaLix.BriroLio {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    using System.ServiceModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://webservice.welbetro/", ConfigurationName="BriroLio.previewService")]
    public interface previewService {
        
        [System.ServiceModel.OperationContractAttribute(Action="getPreviewAction", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(System.Exception), Action="getPreviewAction", Name="Exception")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [return: System.ServiceModel.MessageParameterAttribute(Name="responseHeader")]
        TeltaLix.BriroLio.getPreviewResponse getPreview(TeltaLix.BriroLio.getPreviewRequest request);
    }
}

namespace TeltaLix.BriroLio {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class previewServiceClient : System.ServiceModel.ClientBase<TeltaLix.BriroLio.previewService>, TeltaLix.BriroLio.previewService {
        
        public previewServiceClient() {
        }
        
        public previewServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public previewServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public previewServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public previewServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        TeltaLix.BriroLio.getPreviewResponse TeltaLix.BriroLio.previewService.getPreview(TeltaLix.BriroLio.getPreviewRequest request) {
            return base.Channel.getPreview(request);
        }

        public TeltaLix.BriroLio.resHeader getPreview(TeltaLix.BriroLio.authHeader authHeader, string[] keywords, int device, int region, int page, int display, int enableSEO) {
            TeltaLix.BriroLio.getPreviewRequest inValue = new TeltaLix.BriroLio.getPreviewRequest();
            inValue.authHeader = authHeader;
            inValue.keywords = keywords;
            inValue.device = device;
            inValue.region = region;
            inValue.page = page;
            inValue.display = display;
            inValue.enableSEO = enableSEO;
            TeltaLix.BriroLio.getPreviewResponse retVal = ((TeltaLix.BriroLio.previewService)(this)).getPreview(inValue);
            return retVal.responseHeader;
        }
    }
}
