/*
 * One tuple with a single term element; inside this namespace the name hides System.Tuple.
 */
using System;
using System.Xml.Serialization;

namespace DortaTro.Interfaces.WebServices.SmartJobsDetail
{
    [Serializable]
    public class Tuple
    {
        #region Properties

        [XmlElement("term")]
        public Term Term { get; set; }

        #endregion Properties
    }
}
