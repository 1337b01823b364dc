/*
 * Synchronous SOAP client for a task-configuration service. Each method packs its arguments into
 * an object array and passes it, with the operation name, to the base class Invoke. It then casts
 * element 0 of the reply to the declared return type. Every operation is tagged to send
 * MySoapHeaderValue as a SOAP header, so that field should be filled before any call. The endpoint
 * comes from project settings in the constructor, and a SOAP fault or transport failure surfaces
 * as an exception from Invoke rather than as a return value.
 */
namespace NorraTor.DDL.TaskConfAndTrigger {
    using System;
    using System.Web.Services;
    using System.Web.Services.Description;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [WebServiceBinding(Name = "TaskConfAndTriggerSoap", Namespace = "http://tempuri.org/")]
    public partial class TaskConfAndTrigger : SoapHttpClientProtocol {

        /// <summary>
        /// Serialised into the header of every call in this class at the moment Invoke runs, so
        /// changing it between calls changes what the next request carries.
        /// </summary>
        public MySoapHeader MySoapHeaderValue;

        public TaskConfAndTrigger() {
            // This is the default address only; assigning Url afterwards redirects all later calls
            // made on this instance.
            this.Url = global::NorraTor.DDL.Properties.Settings.Default.NorraTor_DDL_TaskConfAndTrigger_TaskConfAndTrigger;
        }

        [SoapHeader("MySoapHeaderValue")]
        [SoapDocumentMethod("http://tempuri.org/GetTaskConfListByCid", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public TaskConfWithTriggerList[] GetTaskConfListByCid(int cid) {
            // The array must follow this method's own parameter order, because Invoke maps the
            // values onto the wrapped request elements by position.
            object[] results = this.Invoke("GetTaskConfListByCid", new object[] { cid });
            // A null reply element casts to a null array, so callers may receive null as well as
            // an empty array.
            return ((TaskConfWithTriggerList[])(results[0]));
        }

        [SoapHeader("MySoapHeaderValue")]
        [SoapDocumentMethod("http://tempuri.org/GetTaskConfWithTriggerList", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public TaskConfWithTriggerList GetTaskConfWithTriggerList(SchedKey taskConfKey) {
            object[] results = this.Invoke("GetTaskConfWithTriggerList", new object[] { taskConfKey });
            return ((TaskConfWithTriggerList)(results[0]));
        }

        [SoapHeader("MySoapHeaderValue")]
        [SoapDocumentMethod("http://tempuri.org/AddTaskConfWithTriggerList", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public int AddTaskConfWithTriggerList(TaskConfWithTriggerList taskConf) {
            object[] results = this.Invoke("AddTaskConfWithTriggerList", new object[] { taskConf });
            // The returned int is passed back exactly as the service sent it; its meaning is
            // decided by the service.
            return ((int)(results[0]));
        }

        [SoapHeader("MySoapHeaderValue")]
        [SoapDocumentMethod("http://tempuri.org/UpdateTaskConfWithTriggerList", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public int UpdateTaskConfWithTriggerList(TaskConfWithTriggerList taskConf) {
            object[] results = this.Invoke("UpdateTaskConfWithTriggerList", new object[] { taskConf });
            return ((int)(results[0]));
        }

        [SoapHeader("MySoapHeaderValue")]
        [SoapDocumentMethod("http://tempuri.org/TaskConfStatusChange", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public int TaskConfStatusChange(SchedKey taskConfKey, int status) {
            // The key and the new status travel together in one request, in this order.
            object[] results = this.Invoke("TaskConfStatusChange", new object[] { taskConfKey, status });
            return ((int)(results[0]));
        }

        [SoapHeader("MySoapHeaderValue")]
        [SoapDocumentMethod("http://tempuri.org/DeleteTaskConf", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public int DeleteTaskConf(SchedKey taskConfKey) {
            object[] results = this.Invoke("DeleteTaskConf", new object[] { taskConfKey });
            return ((int)(results[0]));
        }

        [SoapHeader("MySoapHeaderValue")]
        [SoapDocumentMethod("http://tempuri.org/GetInputFileUrl", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string GetInputFileUrl() {
            // An empty array is still passed, because Invoke always expects an argument array even
            // when the operation takes no parameters.
            object[] results = this.Invoke("GetInputFileUrl", new object[0]);
            return ((string)(results[0]));
        }
    }
}
