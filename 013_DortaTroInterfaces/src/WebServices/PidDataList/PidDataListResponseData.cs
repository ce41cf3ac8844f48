/*
 * Payload of the PID list response: a system string and the pidDataLists wrapper, read into an
 * array of PidDataList.
 */
using System;
using System.Xml.Serialization;

namespace DortaTro.Interfaces.WebServices.PidDataList
{
    [Serializable]
    public class PidDataListResponseData
    {
        #region Properties

        [XmlElement("vcsSystem")]
        public string VcsSystem { get; set; }

        [XmlArray("pidDataLists"), XmlArrayItem("pidDataList", IsNullable = false)]
        public PidDataList[] PidDataLists { get; set; }

        #endregion Properties
    }
}
