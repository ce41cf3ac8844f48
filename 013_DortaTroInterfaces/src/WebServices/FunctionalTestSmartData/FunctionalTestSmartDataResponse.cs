/*
 * Root response that reads the functionalTests wrapper into an array of FunctionalTestSmartData,
 * one entry per functionalTest child.
 */
using Dortatro.WebServices.Interfaces.Common;
using System;
using System.Xml.Serialization;

namespace DortaTro.Interfaces.WebServices.FunctionalTestSmartData
{
    [Serializable, XmlRoot("response")]
    public class FunctionalTestSmartDataResponse : BaseResponse
    {
        #region Properties

        [XmlArray("functionalTests"), XmlArrayItem("functionalTest", IsNullable = false)]
        public FunctionalTestSmartData[] FunctionalTests { get; set; }

        #endregion Properties
    }
}
