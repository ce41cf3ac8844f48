/*
 * JSON-only response pairing a UTC response time with link data; ToString embeds the LinkData's
 * own text, or nothing when it is null.
 */
using System;
using Newtonsoft.Json;

namespace DortaTro.Interfaces.WebServices.SecureGateway
{
    public class PortalTargetResponse
    {
        [JsonProperty("response_date_time_utc")]
        public DateTime ResponseDateTime { get; set; }

        [JsonProperty("link_data")]
        public LinkData LinkData { get; set; }

        public override string ToString()
        {
            return $"{nameof(ResponseDateTime)}: {ResponseDateTime}, {nameof(LinkData)}: {LinkData}";
        }
    }
}
