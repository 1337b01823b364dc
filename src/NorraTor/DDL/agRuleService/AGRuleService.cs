/*
 * SOAP client for a rule-schema service, with its header, reply and schema types. Each operation
 * attaches MySoapHeaderValue, sends its arguments through Invoke as an object array in parameter
 * order, and casts element 0 of the reply. The schema set and file downloads come back as bytes
 * inside AGWebSerivceResponseOfByte, while the version, name, upload and add calls return plain
 * values. The header and RetCode types repeat those of the quota client under another namespace,
 * so objects of one cannot be passed to the other without copying.
 */
namespace NorraTor.DDL.agRuleService {
    using System;
    using System.Web.Services;
    using System.Web.Services.Description;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [WebServiceBinding(Name = "AGRuleServiceSoap", Namespace = "http://tempuri.org/")]
    public partial class AGRuleService : SoapHttpClientProtocol {

        /// <summary>
        /// Shared by every operation of this client; once set, each later call sends it.
        /// </summary>
        public MySoapHeader MySoapHeaderValue;

        public AGRuleService() {
            this.Url = global::NorraTor.DDL.Properties.Settings.Default.NorraTor_DDL_agRuleService_AGRuleService;
        }

        [SoapHeader("MySoapHeaderValue")]
        [SoapDocumentMethod("http://tempuri.org/GetAllAGSchema", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public AGWebSerivceResponseOfByte GetAllAGSchema(int cid) {
            // The schema set arrives as bytes in ResultByte of the reply; this client does not
            // decode them.
            object[] results = this.Invoke("GetAllAGSchema", new object[] { cid });
            return ((AGWebSerivceResponseOfByte)(results[0]));
        }

        [SoapHeader("MySoapHeaderValue")]
        [SoapDocumentMethod("http://tempuri.org/GetServiceVer", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public float GetServiceVer(int cid, string schemaKey) {
            // The version is a float, the same type as AGSchema.Version, so the two can be
            // compared without conversion.
            object[] results = this.Invoke("GetServiceVer", new object[] { cid, schemaKey });
            return ((float)(results[0]));
        }

        [SoapHeader("MySoapHeaderValue")]
        [SoapDocumentMethod("http://tempuri.org/GetName", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string GetName(int cid, string schemaKey) {
            object[] results = this.Invoke("GetName", new object[] { cid, schemaKey });
            return ((string)(results[0]));
        }

        [SoapHeader("MySoapHeaderValue")]
        [SoapDocumentMethod("http://tempuri.org/DownLoadfileDataZip", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public AGWebSerivceResponseOfByte DownLoadfileDataZip(int cid, string userName, string schemaKey) {
            // Unlike the other calls, this one also needs a user name besides cid and schemaKey;
            // the file content comes back in ResultByte.
            object[] results = this.Invoke("DownLoadfileDataZip", new object[] { cid, userName, schemaKey });
            return ((AGWebSerivceResponseOfByte)(results[0]));
        }

        [SoapHeader("MySoapHeaderValue")]
        [SoapDocumentMethod("http://tempuri.org/UpLoadfileData", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public int UpLoadfileData(int cid, byte[] data, string fileName) {
            // The whole file travels in this one request, and XmlSerializer encodes the byte array
            // as base64 text, which takes 4 characters for every 3 bytes. For example, 3 MB of
            // data becomes about 4 MB of message text.
            object[] results = this.Invoke("UpLoadfileData", new object[] { cid, data, fileName });
            return ((int)(results[0]));
        }

        [SoapHeader("MySoapHeaderValue")]
        [SoapDocumentMethod("http://tempuri.org/AddAGSchema", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public int AddAGSchema(int cid, AGSchema schema) {
            // The schema is sent whole; its CID property and the cid argument are separate values,
            // and both go into the request.
            object[] results = this.Invoke("AddAGSchema", new object[] { cid, schema });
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
        public RetCode RetCode { get; set; }
        public string RetMessage { get; set; }
        public string ErrorMessage { get; set; }
        /// <summary>
        /// Where the quota reply carries an int result, this reply type holds a byte array.
        /// </summary>
        public byte[] ResultByte { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "http://tempuri.org/")]
    public partial class AGSchema {
        public int CID { get; set; }
        public string SchemaKey { get; set; }
        public string Name { get; set; }
        public int ScopeCount { get; set; }
        public int RuleCount { get; set; }
        public float Version { get; set; }
        public string Status { get; set; }
        /// <summary>
        /// CreateTime and UpdateTime are serialised as xs:dateTime text; an unset value goes out as
        /// DateTime.MinValue.
        /// </summary>
        public DateTime CreateTime { get; set; }
        public DateTime UpdateTime { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "http://tempuri.org/")]
    public enum RetCode {
        /// <summary>
        /// Value 0, so a reply without a RetCode element is read as AG_RET_OK.
        /// </summary>
        AG_RET_OK,
        AG_RET_FAIL,
    }
}
