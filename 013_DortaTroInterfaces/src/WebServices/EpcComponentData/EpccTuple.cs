/*
 * One tuple whose term elements repeat directly inside it, with no wrapper.
 */
using System;
using System.Xml.Serialization;

namespace DortaTro.Interfaces.WebServices.EpcComponentData
{
    [Serializable]
    public class EpccTuple
    {
        [XmlElement("term")]
        public EpccTerm[] Terms { get; set; }
    }
}
