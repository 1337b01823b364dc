// Stand-in for the remote services (see Program.cs): SOAP 1.1 as the project's proxies speak it
// (document/literal, wrapped): the operation and its parameters read from the envelope, the answer
// written as OperationResponse. Not the services' code.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace ServiceStandIn
{
    public class SoapCall
    {
        public static readonly XNamespace Env = "http://schemas.xmlsoap.org/soap/envelope/";

        private XElement header;
        /// <summary>The operation's element, holding the parameters.</summary>
        public XElement Operation;
        /// <summary>The operation's name (without the Request suffix some services add).</summary>
        public string Name;
        public XNamespace Ns;

        /// <summary>The SOAP call of a POST, or null when the body is no SOAP envelope.</summary>
        public static SoapCall Parse(Exchange x)
        {
            if (x.Method != "POST" || x.Body.Length == 0) return null;
            XElement envelope;
            try
            {
                envelope = XElement.Parse(x.BodyText);
            }
            catch (Exception)
            {
                return null;
            }
            XElement body = envelope.Element(Env + "Body");
            XElement operation = body == null ? null : body.Elements().FirstOrDefault();
            if (operation == null) return null;
            string name = operation.Name.LocalName;
            if (name.EndsWith("Request")) name = name.Substring(0, name.Length - "Request".Length);
            return new SoapCall { header = envelope.Element(Env + "Header"), Operation = operation, Name = name, Ns = operation.Name.Namespace };
        }

        /// <summary>A SOAP header's element (any namespace), or null.</summary>
        public XElement Header(string localName)
        {
            return header == null ? null : header.Elements().FirstOrDefault(e => e.Name.LocalName == localName);
        }

        /// <summary>The text of a parameter (any namespace), or null.</summary>
        public string Arg(string name)
        {
            XElement e = Args(name).FirstOrDefault();
            return e == null ? null : e.Value;
        }

        public IEnumerable<XElement> Args(string name)
        {
            return Child(Operation, name);
        }

        public static IEnumerable<XElement> Child(XElement parent, string localName)
        {
            return parent == null ? Enumerable.Empty<XElement>() : parent.Elements().Where(e => e.Name.LocalName == localName);
        }

        public static string Value(XElement parent, string localName)
        {
            XElement e = Child(parent, localName).FirstOrDefault();
            return e == null ? null : e.Value;
        }

        /// <summary>Answers the call: the header elements, then Operation + Response holding the results.</summary>
        public void Answer(Exchange x, XElement soapHeader, params object[] results)
        {
            XElement envelope = new XElement(Env + "Envelope", new XAttribute(XNamespace.Xmlns + "soap", Env.NamespaceName));
            if (soapHeader != null) envelope.Add(new XElement(Env + "Header", soapHeader));
            envelope.Add(new XElement(Env + "Body", new XElement(Ns + (Name + "Response"), results)));
            Send(x, envelope);
        }

        /// <summary>A SOAP fault (HTTP 500), which the proxies throw as SoapException.</summary>
        public static void Fault(Exchange x, string message)
        {
            x.Status = 500;
            Send(x, new XElement(Env + "Envelope", new XAttribute(XNamespace.Xmlns + "soap", Env.NamespaceName),
                new XElement(Env + "Body", new XElement(Env + "Fault", new XElement("faultcode", "soap:Server"), new XElement("faultstring", message)))));
        }

        private static void Send(Exchange x, XElement envelope)
        {
            x.Text("<?xml version=\"1.0\" encoding=\"utf-8\"?>" + envelope.ToString(SaveOptions.DisableFormatting), "text/xml; charset=utf-8");
        }

        /// <summary>
        /// An object of the data as the wire element name: each attribute a child element (unqualified),
        /// a list field one element per item.
        /// </summary>
        public static XElement Item(string name, XElement entity)
        {
            XElement item = new XElement(name);
            foreach (XAttribute a in entity.Attributes())
            {
                string field = a.Name.LocalName;
                if (Store.ListFields.Contains(field))
                {
                    foreach (string part in a.Value.Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries))
                        item.Add(new XElement(field, part));
                }
                else
                {
                    item.Add(new XElement(field, a.Value));
                }
            }
            return item;
        }

        /// <summary>
        /// Writes the fields an object sent on the wire carries into the data's object: the plain
        /// ones as they are, a list field as all its items; fields with inner elements and those in
        /// keep are left as they were.
        /// </summary>
        public static void Apply(XElement entity, XElement item, params string[] keep)
        {
            foreach (IGrouping<string, XElement> field in item.Elements().GroupBy(e => e.Name.LocalName))
            {
                if (keep.Contains(field.Key) || field.First().HasElements) continue;
                string value = Store.ListFields.Contains(field.Key) ? string.Join("|", field.Select(e => e.Value)) : field.First().Value;
                entity.SetAttributeValue(field.Key, value);
            }
        }
    }
}
