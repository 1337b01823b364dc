/*
 * Client for a remote task service. It reads task groups, task results and result files as byte
 * payloads, and creates, updates, pauses and deletes tasks, task groups and schedule
 * configurations. Every operation follows one path: the method puts cid first and its other
 * arguments after it into an object array. The inherited Invoke then sends a wrapped
 * document/literal SOAP request with MySoapHeaderValue attached as a header, and the first reply
 * element is cast to the declared type. The byte-returning reads wrap their payload in
 * AGWebSerivceResponseOfByte with a RetCode and two messages. The write calls return a bare int,
 * or a string for AddTaskInfo.
 */
namespace NorraTor.DDL.taskService {
    using System;
    using System.Web.Services;
    using System.Web.Services.Description;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [WebServiceBinding(Name = "AGTaskServiceSoap", Namespace = "http://tempuri.org/")]
    public partial class AGTaskService : SoapHttpClientProtocol {

        /// <summary>
        /// Sent as the header of all thirteen operations below. This MySoapHeader is a distinct
        /// type from the same-named classes in the other service namespaces, so a header built for
        /// one client must be copied field by field before it can be used on another.
        /// </summary>
        public MySoapHeader MySoapHeaderValue;

        public AGTaskService() {
            // The address comes from the generated settings; changing Url later affects only this
            // instance.
            this.Url = global::NorraTor.DDL.Properties.Settings.Default.NorraTor_DDL_taskService_AGTaskService;
        }

        [SoapHeader("MySoapHeaderValue")]
        [SoapDocumentMethod("http://tempuri.org/GetAGTaskGroupZip", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public AGWebSerivceResponseOfByte GetAGTaskGroupZip(int cid) {
            // Only cid is sent. The payload arrives in ResultByte and is not decoded here, so read
            // RetCode and ErrorMessage alongside it.
            object[] results = this.Invoke("GetAGTaskGroupZip", new object[] { cid });
            return ((AGWebSerivceResponseOfByte)(results[0]));
        }

        [SoapHeader("MySoapHeaderValue")]
        [SoapDocumentMethod("http://tempuri.org/GetAGTaskResultZip", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public AGWebSerivceResponseOfByte GetAGTaskResultZip(int cid, string taskID) {
            // taskID is a string, which matches the string TaskID on AGTaskInfo and
            // AGTaskScheduleConfig rather than their int ID.
            object[] results = this.Invoke("GetAGTaskResultZip", new object[] { cid, taskID });
            return ((AGWebSerivceResponseOfByte)(results[0]));
        }

        [SoapHeader("MySoapHeaderValue")]
        [SoapDocumentMethod("http://tempuri.org/GetAllTaskInfoZip", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public AGWebSerivceResponseOfByte GetAllTaskInfoZip(int cid, string taskID) {
            // Same arguments as GetAGTaskResultZip, but a different operation. Invoke resolves the
            // method by the name string, so that string must equal the method name.
            object[] results = this.Invoke("GetAllTaskInfoZip", new object[] { cid, taskID });
            return ((AGWebSerivceResponseOfByte)(results[0]));
        }

        [SoapHeader("MySoapHeaderValue")]
        [SoapDocumentMethod("http://tempuri.org/ReadRusultFileZip", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public AGWebSerivceResponseOfByte ReadRusultFileZip(int cid, string fileName) {
            // The method name, the string passed to Invoke and the operation named in the
            // attribute all share one spelling. They must stay in step, since Invoke locates this
            // method's metadata by that string.
            object[] results = this.Invoke("ReadRusultFileZip", new object[] { cid, fileName });
            return ((AGWebSerivceResponseOfByte)(results[0]));
        }

        [SoapHeader("MySoapHeaderValue")]
        [SoapDocumentMethod("http://tempuri.org/AddTaskInfo", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string AddTaskInfo(int cid, AGTaskInfo taskInfo) {
            // The reply is cast straight to string and returned without inspection. A null reaches
            // the caller when the reply carries no text.
            object[] results = this.Invoke("AddTaskInfo", new object[] { cid, taskInfo });
            return ((string)(results[0]));
        }

        [SoapHeader("MySoapHeaderValue")]
        [SoapDocumentMethod("http://tempuri.org/UpdateTaskInfo", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public int UpdateTaskInfo(int cid, AGTaskInfo taskInfo) {
            // The reply is unboxed to int. The meaning of the number is decided by the service,
            // not by this code.
            object[] results = this.Invoke("UpdateTaskInfo", new object[] { cid, taskInfo });
            return ((int)(results[0]));
        }

        [SoapHeader("MySoapHeaderValue")]
        [SoapDocumentMethod("http://tempuri.org/AddTaskGroup", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public int AddTaskGroup(int cid, AGTaskGroup taskGroup) {
            // The whole AGTaskGroup is serialized into the request, including BeginTime, EndTime
            // and the comma-free or delimited TaskIDs string exactly as the caller built it.
            object[] results = this.Invoke("AddTaskGroup", new object[] { cid, taskGroup });
            return ((int)(results[0]));
        }

        [SoapHeader("MySoapHeaderValue")]
        [SoapDocumentMethod("http://tempuri.org/UpdateTaskGroup", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public int UpdateTaskGroup(int cid, AGTaskGroup taskGroup) {
            object[] results = this.Invoke("UpdateTaskGroup", new object[] { cid, taskGroup });
            return ((int)(results[0]));
        }

        [SoapHeader("MySoapHeaderValue")]
        [SoapDocumentMethod("http://tempuri.org/UpdateTaskGroupPause", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public int UpdateTaskGroupPause(int cid, int id, int pause) {
            // pause is a plain int, like the Pause fields on AGTaskInfo and AGTaskGroup, and
            // nothing here restricts its range.
            object[] results = this.Invoke("UpdateTaskGroupPause", new object[] { cid, id, pause });
            return ((int)(results[0]));
        }

        [SoapHeader("MySoapHeaderValue")]
        [SoapDocumentMethod("http://tempuri.org/DelTaskGroup", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public int DelTaskGroup(int cid, int id, string taskIDs) {
            // taskIDs is one string, as AGTaskGroup.TaskIDs is. Any separator inside it is left to
            // the caller and the service.
            object[] results = this.Invoke("DelTaskGroup", new object[] { cid, id, taskIDs });
            return ((int)(results[0]));
        }

        [SoapHeader("MySoapHeaderValue")]
        [SoapDocumentMethod("http://tempuri.org/AddTaskScheduleConfig", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public int AddTaskScheduleConfig(int cid, AGTaskScheduleConfig scheduleConfig) {
            // The full AGTaskScheduleConfig is sent, including ID, which is serialized as 0 when
            // the caller leaves it unset.
            object[] results = this.Invoke("AddTaskScheduleConfig", new object[] { cid, scheduleConfig });
            return ((int)(results[0]));
        }

        [SoapHeader("MySoapHeaderValue")]
        [SoapDocumentMethod("http://tempuri.org/UpdateTaskScheduleConfig", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public int UpdateTaskScheduleConfig(int cid, AGTaskScheduleConfig scheduleConfig) {
            object[] results = this.Invoke("UpdateTaskScheduleConfig", new object[] { cid, scheduleConfig });
            return ((int)(results[0]));
        }

        [SoapHeader("MySoapHeaderValue")]
        [SoapDocumentMethod("http://tempuri.org/DelTaskScheduleConfig", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public int DelTaskScheduleConfig(int cid, int id) {
            // Deletes by cid and id only, whereas the add and update calls send the whole
            // AGTaskScheduleConfig.
            object[] results = this.Invoke("DelTaskScheduleConfig", new object[] { cid, id });
            return ((int)(results[0]));
        }
    }

    [XmlType(Namespace = "http://tempuri.org/")]
    [XmlRoot(Namespace = "http://tempuri.org/", IsNullable = false)]
    public partial class MySoapHeader : SoapHeader {
        public string Token { get; set; }
        public int ProductId { get; set; }
        public string Username { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "http://tempuri.org/")]
    public partial class AGWebSerivceResponseOfByte {
        /// <summary>
        /// RetCode is serialized by enum member name. ResultByte carries the payload for the
        /// byte-returning reads.
        /// </summary>
        public AGRetCode RetCode { get; set; }
        public string RetMessage { get; set; }
        public string ErrorMessage { get; set; }
        public byte[] ResultByte { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "http://tempuri.org/")]
    public partial class AGTaskInfo {
        public int ID { get; set; }
        public int CID { get; set; }
        public string TaskID { get; set; }
        public string TaskName { get; set; }
        public string TaskType { get; set; }
        public string Status { get; set; }
        public int Pause { get; set; }
        /// <summary>
        /// Detail is a jagged array, serialized as nested string arrays, so its rows may differ in
        /// length.
        /// </summary>
        public string[][] Detail { get; set; }
        /// <summary>
        /// Embeds schedule configurations of the same class that the schedule-config calls send on
        /// their own.
        /// </summary>
        public AGTaskScheduleConfig[] AllTaskTime { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "http://tempuri.org/")]
    public partial class AGTaskGroup {
        public int ID { get; set; }
        public int CID { get; set; }
        public string TaskName { get; set; }
        public string TaskIDs { get; set; }
        public string GroupNames { get; set; }
        public int OprType { get; set; }
        public int Pause { get; set; }
        /// <summary>
        /// DateTime is a value type, so the XML serializer always writes it. An unset BeginTime or
        /// EndTime goes out as DateTime.MinValue.
        /// </summary>
        public DateTime BeginTime { get; set; }
        public DateTime EndTime { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "http://tempuri.org/")]
    public partial class AGTaskScheduleConfig {
        public int ID { get; set; }
        public string TaskID { get; set; }
        /// <summary>
        /// RunType, RecurringTimeLevel, RecurringDate, TaskBegin and TaskEnd are free strings, and
        /// nothing here checks their format.
        /// </summary>
        public string RunType { get; set; }
        public DateTime OneTimeBeginDate { get; set; }
        public DateTime OneTimeEndDate { get; set; }
        public string RecurringTimeLevel { get; set; }
        public string RecurringDate { get; set; }
        public string TaskBegin { get; set; }
        public string TaskEnd { get; set; }
    }

    /// <summary>
    /// Serialized by member name, so these names are the wire values for
    /// AGWebSerivceResponseOfByte.RetCode.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://tempuri.org/")]
    public enum AGRetCode {
        AG_RET_OK,
        AG_RET_FAIL,
    }
}
