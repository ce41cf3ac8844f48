/*
 * Deserialization root for a response element whose message child is read into an AdHocMessage, on
 * top of BaseResponse's members.
 */
using Dortatro.WebServices.Interfaces.Common;
using System;
using System.Xml.Serialization;

namespace DortaTro.Interfaces.WebServices.AdHocMessaging
{
    [Serializable, XmlRoot("response")]
    public class AdHocMessageResponse : BaseResponse
    {
        [XmlElement("message")]
        public AdHocMessage AdHocMessage { get; set; }
    }
}
