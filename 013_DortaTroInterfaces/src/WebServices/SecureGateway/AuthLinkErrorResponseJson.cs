/*
 * JSON form of the error response: details as a dictionary and an optional status code. ToString
 * adds both, with the details flattened by the base class.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace DortaTro.Interfaces.WebServices.SecureGateway
{
    public class AuthLinkErrorResponseJson : AuthLinkErrorResponseBase
    {
        [JsonProperty("details")]
        public Dictionary<string, string> Details { get; set; }

        [JsonProperty("http_status_code")]
        public int? HttpStatusCode { get; set; }

        public override string ToString()
        {
            return $"{base.ToString()}, {nameof(HttpStatusCode)}: {HttpStatusCode}, {nameof(Details)}: {Flatten(Details)}";
        }
    }
}
