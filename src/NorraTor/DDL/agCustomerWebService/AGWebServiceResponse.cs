/*
 * XML serialisation types for a customer web service. XmlInclude on the abstract response base
 * lists the two derived response types that may appear where the base is declared, so
 * XmlSerializer can read and write either of them in that place.
 */
namespace NorraTor.DDL.agCustomerWebService {
    using System;
    using System.Xml.Serialization;

    [Serializable]
    [XmlInclude(typeof(CustomerAGWebserviceResp))]
    [XmlInclude(typeof(CusProdRelListAGWebserviceResp))]
    [XmlType(Namespace = "http://tempuri.org/")]
    public abstract partial class AGWebServiceResponse {
    }

    [Serializable]
    [XmlType(Namespace = "http://tempuri.org/")]
    public partial class CustomerInfo {
    }

    [Serializable]
    [XmlType(Namespace = "http://tempuri.org/")]
    public partial class CusProdRel {
    }

    [Serializable]
    [XmlType(Namespace = "http://tempuri.org/")]
    public enum ErrorCodeOfCustomer {
    }

    [Serializable]
    [XmlType(Namespace = "http://tempuri.org/")]
    public enum ErrorCodeOfCusProdRelList {
    }
}
