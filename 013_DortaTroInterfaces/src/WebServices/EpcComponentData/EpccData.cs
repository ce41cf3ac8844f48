/*
 * Wrapper holding the tuples list, each tuple child read into an EpccTuple.
 */
using System;
using System.Xml.Serialization;

namespace DortaTro.Interfaces.WebServices.EpcComponentData
{
    [Serializable]
    public class EpccData
    {
        [XmlArray("tuples"), XmlArrayItem("tuple", IsNullable = false)]
        public EpccTuple[] Tuples { get; set; }
    }
}
