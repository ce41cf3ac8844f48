/*
 * Root response that reads the componentTests wrapper into an array of CtmSmartData, one entry per
 * componentTest child.
 */
using Dortatro.WebServices.Interfaces.Common;
using System;
using System.Xml.Serialization;

namespace DortaTro.Interfaces.WebServices.CtmSmartData
{
    [Serializable, XmlRoot("response")]
    public class CtmSmartDataResponse : BaseResponse
    {
        #region Properties

        [XmlArray("componentTests"), XmlArrayItem("componentTest", IsNullable = false)]
        public CtmSmartData[] ComponentTests { get; set; }

        #endregion Properties
    }
}
