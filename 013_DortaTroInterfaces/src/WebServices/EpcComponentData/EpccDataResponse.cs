/*
 * Root response whose data child is read into an EpccData holding the tuples.
 */
using Dortatro.WebServices.Interfaces.Common;
using System;
using System.Xml.Serialization;

namespace DortaTro.Interfaces.WebServices.EpcComponentData
{
    [Serializable, XmlRoot("response")]
    public class EpccDataResponse : BaseResponse
    {
        [XmlElement("data")]
        public EpccData Data { get; set; }
    }
}
