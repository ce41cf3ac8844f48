/*
 * Root response whose procedures wrapper element is read into an array of CppGraphDataProcedure,
 * one entry per procedure child.
 */
using Dortatro.WebServices.Interfaces.Common;
using System;
using System.Xml.Serialization;

namespace DortaTro.Interfaces.WebServices.CppGraphData
{
    [Serializable, XmlRoot("response")]
    public class CppGraphDataResponse : BaseResponse
    {
        #region Properties
        [XmlArray("procedures"), XmlArrayItem("procedure", IsNullable = false)]
        public CppGraphDataProcedure[] Procedures { get; set; }
        #endregion Properties
    }
}
