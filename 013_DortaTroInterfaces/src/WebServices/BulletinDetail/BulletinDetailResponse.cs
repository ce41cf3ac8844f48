/*
 * Deserialization root for a response whose single bulletin child is read into a BulletinDetail
 * through that class's custom ReadXml.
 */
using Dortatro.WebServices.Interfaces.Common;
using System;
using System.Xml.Serialization;

namespace DortaTro.Interfaces.WebServices.BulletinDetail
{
    [Serializable, XmlRoot("response")]
    public class BulletinDetailResponse : BaseResponse
    {
        [XmlElement("bulletin", IsNullable = false)]
        public BulletinDetail Bulletin { get; set; }
    }
}
