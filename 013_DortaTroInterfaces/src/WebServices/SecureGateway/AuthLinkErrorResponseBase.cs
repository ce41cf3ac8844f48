/*
 * Base for error responses that can be read from either XML or JSON through paired attributes on
 * the same properties. ToString lists the error, message and time, and Flatten turns key/value
 * pairs into one line for the subclasses' ToString.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml.Serialization;
using Newtonsoft.Json;

namespace DortaTro.Interfaces.WebServices.SecureGateway
{
    public abstract class AuthLinkErrorResponseBase
    {
        [XmlElement("error")]
        [JsonProperty("error")]
        public string Error { get; set; }

        [XmlElement("message")]
        [JsonProperty("message")]
        public string Message { get; set; }

        [XmlElement("response_date_time_utc")]
        [JsonProperty("response_date_time_utc")]
        public DateTime ResponseDateTime { get; set; }

        public override string ToString()
        {
            return $"{nameof(Error)}: {Error}, {nameof(Message)}: {Message}, {nameof(ResponseDateTime)}: {ResponseDateTime}";
        }

        /// <summary>
        /// Returns a string value by flattening the list (by separating by "-").
        /// </summary>
        /// <param name="list">An collection of key-value pairs.</param>
        /// <returns>A flattened string after traversing through the list.</returns>
        protected string Flatten(IEnumerable<KeyValuePair<string, string>> list)
        {
            // For pairs a/1 and b/2 the loop builds "a - 1, b - 2, " and TrimEnd removes the
            // trailing comma and space; a null or empty list gives an empty string. TrimEnd also
            // strips any commas or spaces that end the last value.
            var sb = new StringBuilder();

            if (list != null)
            {
                foreach (var keyValuePair in list)
                {
                    sb.Append($"{keyValuePair.Key} - {keyValuePair.Value}, ");
                }
            }

            return sb.ToString().TrimEnd(new[] {',', ' '});
        }
    }
}
