using Dortatro.WebServices.Interfaces.Common;
using System;
using System.Xml.Serialization;

namespace DortaTro.Interfaces.WebServices.SmartJobsList
{
    /// <summary>
    /// Smart jobs list returned by the lookup service.
    /// </summary>
    [Serializable, XmlRoot("response")]
    public class SmartJobsListResponse : BaseResponse
    {
    }
}
