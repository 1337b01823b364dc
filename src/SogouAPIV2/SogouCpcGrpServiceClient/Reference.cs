// The option map items the Sogou OptType in CpcGrpService.cs carries.
#pragma warning disable 1591

namespace SogouAPIV2.SogouCpcGrpServiceClient {
    using System.Xml.Schema;
    using System.Xml.Serialization;

    [XmlType(Namespace="http://api.sogou.com/sem/common/v1")]
    public partial class StringMapItemType {
        /// <summary>
        /// Unqualified form writes and reads the key element as a bare local name, without the
        /// type's namespace.
        /// </summary>
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string key;

        /// <summary>
        /// A string needs no Specified flag, because the serializer leaves out a null value.
        /// </summary>
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string value;
    }

    [XmlType(Namespace="http://api.sogou.com/sem/common/v1")]
    public partial class IntMapItemType {
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string key;

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public int value;

        /// <summary>
        /// This is the XmlSerializer Specified convention. The value element is written only while
        /// this is true, and reading sets it true when the element is present. Left false, even a
        /// value of 0 is not sent.
        /// </summary>
        [XmlIgnore]
        public bool valueSpecified;
    }

    [XmlType(Namespace="http://api.sogou.com/sem/common/v1")]
    public partial class LongMapItemType {
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string key;

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public long value;

        /// <summary>
        /// The same rule applies here: set this true, or the long value is never written.
        /// </summary>
        [XmlIgnore]
        public bool valueSpecified;
    }

    [XmlType(Namespace="http://api.sogou.com/sem/common/v1")]
    public partial class FloatMapItemType {
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string key;

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public float value;

        /// <summary>
        /// Without this flag set true, the float value is dropped from the request.
        /// </summary>
        [XmlIgnore]
        public bool valueSpecified;
    }

    [XmlType(Namespace="http://api.sogou.com/sem/common/v1")]
    public partial class DoubleMapItemType {
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string key;

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public double value;

        /// <summary>
        /// Reading the XML tells a missing double apart from 0.0 only through this flag.
        /// </summary>
        [XmlIgnore]
        public bool valueSpecified;
    }

}
