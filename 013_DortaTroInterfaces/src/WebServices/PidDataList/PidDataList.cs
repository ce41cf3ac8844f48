/*
 * A named list of PIDs, read from a pids wrapper whose pid children each become a Pid.
 */
using System;
using System.Xml.Serialization;

namespace DortaTro.Interfaces.WebServices.PidDataList
{
    [Serializable]
    public class PidDataList
    {
        #region Properties

        [XmlElement("pidDataListName")]
        public string PidDataListName { get; set; }

        [XmlArray("pids"), XmlArrayItem("pid", IsNullable = false)]
        public Pid[] Pids { get; set; }

        #endregion Properties
    }
}
