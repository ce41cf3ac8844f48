/*
 * Status code and content of a link response, mapped to the same element names for XML and JSON;
 * ToString prints both, with null content shown as empty.
 */
using System;
using System.Xml.Serialization;
using Newtonsoft.Json;

namespace DortaTro.Interfaces.WebServices.SecureGateway
{
    [Serializable]
    [XmlRoot("link_data")]
    [JsonObject("link_data")]
    public class LinkData
    {
        [XmlElement("link_response_status_code")]
        [JsonProperty("link_response_status_code")]
        public int StatusCode { get; set; }

        [XmlElement("link_response_content")]
        [JsonProperty("link_response_content")]
        public string Content { get; set; }

        public override string ToString()
        {
            return $"{nameof(StatusCode)}: {StatusCode}, {nameof(Content)}: {Content}";
        }
    }
}
