/*
 * Root response whose referenceMap child is read into a Detail holding that map's terms and
 * functional tests.
 */
using Dortatro.WebServices.Interfaces.Common;
using System;
using System.Xml.Serialization;

namespace DortaTro.Interfaces.WebServices.SmartJobsDetail
{
    #region Response

    [Serializable, XmlRoot("response")]
    public class SmartJobsDetailResponse : BaseResponse
    {
        #region Properties

        [XmlElement("referenceMap")]
        public Detail ReferenceMapDetail { get; set; }

        #endregion Properties
    }

    #endregion Response
}
