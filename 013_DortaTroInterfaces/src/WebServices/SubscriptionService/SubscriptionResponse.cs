/*
 * Maps a subscription status response with its own root name and namespace. The status element may
 * carry xsi:nil, which reads as null, and a null status is written the same way.
 */
using Dortatro.WebServices.Interfaces.Common;
using System;
using System.Xml.Serialization;

namespace DortaTro.Interfaces.WebServices.SubscriptionService
{
    [Serializable, XmlRoot("device_nasub_information_read_response_v1", Namespace = "http://auth.renrizo.com/businessobjects/device/v1")]
    public class SubscriptionResponse : BaseResponse
    {

        [XmlElement("subscription_status", IsNullable = true)]
        public string SubscriptionStatus { get; set; }

    }
}
