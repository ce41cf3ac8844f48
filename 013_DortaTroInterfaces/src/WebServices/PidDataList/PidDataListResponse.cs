/*
 * Root response holding a response version string and a data child that carries the system name
 * and the PID lists.
 */
using Dortatro.WebServices.Interfaces.Common;
using System;
using System.Xml.Serialization;

namespace DortaTro.Interfaces.WebServices.PidDataList
{
    [Serializable, XmlRoot("response")]
    public class PidDataListResponse : BaseResponse
    {
        #region Properties

        [XmlElement("responseVersion")]
        public string ResponseVersion { get; set; }

        [XmlElement("data")]
        public PidDataListResponseData Data { get; set; }

        #endregion Properties
    }
}
