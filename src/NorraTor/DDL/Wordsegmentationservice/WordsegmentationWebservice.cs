/*
 * SOAP client for a word-segmentation service, plus the header and result types its messages use.
 * All three operations work the same way: arguments go into an object array in parameter order,
 * and Invoke sends them with MySoapHeaderValue attached. Element 0 of the reply is then cast to
 * the return type. This MySoapHeader uses lower-case property names, unlike the similarly shaped
 * headers of the other clients. XmlSerializer names elements after the properties by default, so
 * the types cannot be swapped.
 */
namespace NorraTor.DDL.Wordsegmentationservice {
    using System;
    using System.Web.Services;
    using System.Web.Services.Description;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [WebServiceBinding(Name = "WordsegmentationWebserviceSoap", Namespace = "http://tempuri.org/")]
    public partial class WordsegmentationWebservice : SoapHttpClientProtocol {

        /// <summary>
        /// Carries user name, product id and token to the service on each of the three calls.
        /// </summary>
        public MySoapHeader MySoapHeaderValue;

        public WordsegmentationWebservice() {
            this.Url = global::NorraTor.DDL.Properties.Settings.Default.NorraTor_DDL_Wordsegmentationservice_WordsegmentationWebservice;
        }

        [SoapHeader("MySoapHeaderValue")]
        [SoapDocumentMethod("http://tempuri.org/GetSolrZipKeywordsByModeOrderLimit", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public byte[] GetSolrZipKeywordsByModeOrderLimit(string word, int mode, int limit, int orderby) {
            // The reply is returned as a raw byte array; this client does not unpack or interpret
            // it.
            object[] results = this.Invoke("GetSolrZipKeywordsByModeOrderLimit", new object[] { word, mode, limit, orderby });
            return ((byte[])(results[0]));
        }

        [SoapHeader("MySoapHeaderValue")]
        [SoapDocumentMethod("http://tempuri.org/GetTokenizedWordByMode", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public Segmention[] GetTokenizedWordByMode(string keyword, int mode, bool singleword, string[] wordtype) {
            object[] results = this.Invoke("GetTokenizedWordByMode", new object[] { keyword, mode, singleword, wordtype });
            return ((Segmention[])(results[0]));
        }

        [SoapHeader("MySoapHeaderValue")]
        [SoapDocumentMethod("http://tempuri.org/GetTokenizedWordsByMode", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public Segmention[][] GetTokenizedWordsByMode(string[] keywords, int mode, bool singleword, string[] wordtype) {
            // Sends several keywords in one request and returns a jagged array of Segmention
            // arrays, where the single-keyword call returns just one array.
            object[] results = this.Invoke("GetTokenizedWordsByMode", new object[] { keywords, mode, singleword, wordtype });
            return ((Segmention[][])(results[0]));
        }
    }

    [XmlType(Namespace = "http://tempuri.org/")]
    [XmlRoot(Namespace = "http://tempuri.org/", IsNullable = false)]
    public partial class MySoapHeader : SoapHeader {
        /// <summary>
        /// The lower-case names become the XML element names of the header, so renaming them
        /// changes what the service receives.
        /// </summary>
        public string userName { get; set; }
        public int productId { get; set; }
        public string token { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "http://tempuri.org/")]
    public partial class Segmention {
        /// <summary>
        /// Both properties are read-write so XmlSerializer can fill them from the reply.
        /// </summary>
        public string keyword { get; set; }
        public string wordtype { get; set; }
    }
}
