/*
 * One interval pairing an odometer reading with a count; deserialization fails if either element's
 * text is not an integer.
 */
using System;
using System.Xml.Serialization;

namespace DortaTro.Interfaces.WebServices.CppGraphData
{
    [Serializable]
    public class CppGraphDataInterval
    {
        #region Properties
        [XmlElement("odometer")]
        public int Odometer { get; set; }

        [XmlElement("count")]
        public int Count { get; set; }
        #endregion Properties
    }
}
