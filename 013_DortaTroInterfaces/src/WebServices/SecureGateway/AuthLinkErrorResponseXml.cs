/*
 * XML form of the error response. Details are held as key/value pairs but exposed to XmlSerializer
 * through DetailEntries, which converts to and from a settable entry type because KeyValuePair's
 * properties are read-only. The element and namespace names follow the DataContractSerializer
 * layout for a string-to-string dictionary.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace DortaTro.Interfaces.WebServices.SecureGateway
{
    [Serializable]
    [XmlRoot("error_response", Namespace = "http://auth.renrizo.com/businessobjects/errors/v1")]
    public class AuthLinkErrorResponseXml : AuthLinkErrorResponseBase
    {
        [XmlArray("details", Namespace = "http://schemas.microsoft.com/2003/10/Serialization/Arrays")]
        [XmlArrayItem("KeyValueOfstringstring", Namespace = "http://schemas.microsoft.com/2003/10/Serialization/Arrays")]
        public DetailEntry[] DetailEntries
        {
            // Null Details gives null, so no detail entries are written; on read, the entries are
            // copied into Details in order, and null stays null.
            get => Details?.Select(d => new DetailEntry { Key = d.Key, Value = d.Value }).ToArray();
            set => Details = value?.Select(e => new KeyValuePair<string, string>(e.Key, e.Value)).ToArray();
        }

        [XmlIgnore]
        public KeyValuePair<string, string>[] Details { get; set; }

        public class DetailEntry
        {
            [XmlElement("Key", Namespace = "http://schemas.microsoft.com/2003/10/Serialization/Arrays")]
            public string Key { get; set; }

            [XmlElement("Value", Namespace = "http://schemas.microsoft.com/2003/10/Serialization/Arrays")]
            public string Value { get; set; }
        }

        [XmlElement("http_status_code")]
        public int HttpStatusCode { get; set; }

        public override string ToString()
        {
            return $"{base.ToString()}, {nameof(HttpStatusCode)}: {HttpStatusCode}, {nameof(Details)}: {Flatten(Details)}";
        }
    }
}
