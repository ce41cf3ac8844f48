/*
 * One PID entry mapped from XML: key, top and bottom of range, and units, all kept as strings.
 */
using System;
using System.Xml.Serialization;

namespace DortaTro.Interfaces.WebServices.PidDataList
{
    [Serializable]
    public class Pid
    {
        #region Properties

        [XmlElement("pidKey")]
        public string PidKey { get; set; }

        [XmlElement("rangeTop")]
        public string RangeTop { get; set; }

        [XmlElement("rangeBottom")]
        public string RangeBottom { get; set; }

        [XmlElement("units")]
        public string Units { get; set; }

        #endregion Properties

        /// <summary>
        /// Returns a new Pid with the same four values; strings are immutable, so changing the copy
        /// never affects the original.
        /// </summary>
        public Pid Copy()
        {
            return new Pid
            {
                PidKey = this.PidKey,
                RangeTop = this.RangeTop,
                RangeBottom = this.RangeBottom,
                Units = this.Units
            };
        }
    }
}
