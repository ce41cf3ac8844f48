using Dortatro.WebServices.Interfaces.Common;
using System;
using System.Xml.Serialization;

namespace DortaTro.Interfaces.WebServices.UploadFile
{
    /// <summary>
    /// Answer of the upload file service.
    /// </summary>
    [Serializable, XmlRoot("response")]
    public class UploadFileResponse : BaseResponse
    {
    }
}
