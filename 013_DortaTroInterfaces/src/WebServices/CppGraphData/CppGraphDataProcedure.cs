/*
 * One procedure in the graph data: a total, component and operation text, and its intervals, read
 * from an intervals wrapper holding interval elements.
 */
using System;
using System.Xml.Serialization;

namespace DortaTro.Interfaces.WebServices.CppGraphData
{
    [Serializable]
    public class CppGraphDataProcedure
    {
        #region Properties

        [XmlElement("total")]
        public int Total { get; set; }

        [XmlElement("component")]
        public string Component { get; set; }

        [XmlElement("operation")]
        public string Operation { get; set; }

        [XmlArray("intervals"), XmlArrayItem("interval", IsNullable = false)]
        public CppGraphDataInterval[] Intervals { get; set; }
        #endregion Properties
    }
}
