using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace DortaTro.Interfaces.WebServices.SecureGateway
{
    /// <summary>
    /// XML form of the gateway error; unlike the JSON form, the status code is not nullable.
    /// </summary>
    [Serializable]
    [XmlRoot("error_response", Namespace = "http://auth.renrizo.com/businessobjects/errors/v1")]
    public class AuthLinkErrorResponseXml : AuthLinkErrorResponseBase
    {
        /// <summary>
        /// The details use the data-contract arrays namespace, and the name must match for the
        /// elements to be read.
        /// </summary>
        [XmlArray("details", Namespace = "http://schemas.microsoft.com/2003/10/Serialization/Arrays")]
        public KeyValuePair<string, string>[] Details { get; set; }

        [XmlElement("http_status_code")]
        public int HttpStatusCode { get; set; }

        public override string ToString()
        {
            return $"{base.ToString()}, {nameof(HttpStatusCode)}: {HttpStatusCode}, {nameof(Details)}: {Flatten(Details)}";
        }
    }
}
