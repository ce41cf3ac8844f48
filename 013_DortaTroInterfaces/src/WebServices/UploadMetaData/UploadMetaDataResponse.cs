using Dortatro.WebServices.Interfaces.Common;
using System;
using System.Xml.Serialization;

namespace DortaTro.Interfaces.WebServices.UploadMetaData
{
    /// <summary>
    /// Answer of the upload meta data service.
    /// </summary>
    [Serializable, XmlRoot("response")]
    public class UploadMetaDataResponse : BaseResponse
    {
    }
}
